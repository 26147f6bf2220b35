/*
 * Defines EnumContents, a union with three cases (EnumKeyOf, EnumConstants and EnumPaired), each
 * holding a payload and a string. It also gives EnumContents and the EnumType class that wraps one
 * their ordering, equality and hashing. Every comparison first ranks values by case tag (EnumKeyOf
 * 0, EnumConstants 1, EnumPaired 2). It then compares the first payload structurally and settles
 * ties with an ordinal comparison of the string. Equality and hashing branch on the case in the
 * same way. EnumType orders, tests and hashes its EnumContents first and its EnumName second, so
 * the two types' members call into each other in that order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    
    public static partial class Types
    {
        
        [CompilationMapping(SourceConstructFlags.SumType)]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public abstract partial class EnumContents : IEquatable<EnumContents>, IStructuralEquatable, System.IComparable<EnumContents>, System.IComparable, IStructuralComparable
        {
            /// <summary>
            /// Keeps the union's fields, properties and nested case classes from being removed by
            /// trimming. The internal constructor means only the case classes below can derive from
            /// EnumContents, and outside code must build values through the New* factories.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumContents))]
            [DebuggerNonUserCode]
            internal EnumContents()
            {
            }
            
            /// <summary>
            /// Factory for case 0. It pairs a DynamicType with a string, and the string settles
            /// ties in comparisons after the DynamicType.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static EnumContents NewEnumKeyOf(DynamicType item1, string item2)
            {
                // Both arguments are stored as given, with no null checks. A null item2 is handled
                // later by the null-aware string calls in Equals, CompareTo and GetHashCode.
                return new EnumContents.EnumKeyOf(item1, item2);
            }
            
            /// <summary>
            /// Type test only. It agrees with Tag == 0 because Tag maps anything that is not
            /// EnumPaired or EnumConstants to 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEnumKeyOf
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is EnumContents.EnumKeyOf;
                }
            }
            
            /// <summary>
            /// Factory for case 1. It takes an F# list of constant names plus a string.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            public static EnumContents NewEnumConstants(FSharpList<string> item1, string item2)
            {
                return new EnumContents.EnumConstants(item1, item2);
            }
            
            /// <summary>
            /// True exactly when Tag is 1.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEnumConstants
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is EnumContents.EnumConstants;
                }
            }
            
            /// <summary>
            /// Factory for case 2. It takes an F# list of (name, int) tuples plus a string.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            public static EnumContents NewEnumPaired(FSharpList<Tuple<string, int>> item1, string item2)
            {
                return new EnumContents.EnumPaired(item1, item2);
            }
            
            /// <summary>
            /// True exactly when Tag is 2.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEnumPaired
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is EnumContents.EnumPaired;
                }
            }
            
            /// <summary>
            /// Case index used for ordering across cases: EnumKeyOf 0, EnumConstants 1, EnumPaired
            /// 2. The same three-way test is repeated inline in CompareTo and Equals, so changing a
            /// case's number here alone would make Tag disagree with the ordering those methods
            /// produce.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int tag;
                    // EnumPaired is tested before EnumConstants, and anything else falls through
                    // to 0. Only the case classes can derive from EnumContents, so that
                    // fallthrough is the EnumKeyOf case.
                    if (this is EnumContents.EnumPaired)
                    {
                        tag = 2;
                    }
                    else if (this is EnumContents.EnumConstants)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    return tag;
                }
            }
            
            /// <summary>
            /// Backs the DebuggerDisplay attribute, where ",nq" shows the result without quotes. It
            /// formats the value with the F# structured printer using the "%+0.8A" spec, so
            /// debugger text follows F# %A layout rather than ToString.
            /// </summary>
            [DebuggerNonUserCode]
            [SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<EnumContents, string>, Unit, string, 
                        string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// Uses the F# structured "%+A" format, so the text shows the case name and its payload
            /// values in F# syntax.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<EnumContents, string>, Unit, string, 
                        string, EnumContents>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Orders by case tag first, then within a case by the first payload compared with F#
            /// generic comparison, then by ordinal comparison of item2. Example: EnumPaired against
            /// EnumKeyOf gives tag 2 minus tag 0, which is 2, so the paired value sorts after it
            /// whatever the payloads hold.
            /// </summary>
            public int CompareTo(EnumContents obj)
            {
                if (this != null)
                {
                    // A null argument sorts before any instance, so the method returns 1 below.
                    if (obj != null)
                    {
                        int num;
                        EnumContents enumContents = this;
                        int tag;
                        if (enumContents is EnumContents.EnumPaired)
                        {
                            tag = 2;
                        }
                        else if (enumContents is EnumContents.EnumConstants)
                        {
                            tag = 1;
                        }
                        else
                        {
                            tag = 0;
                        }
                        num = tag;
                        int num2;
                        EnumContents enumContents2 = obj;
                        int tag2;
                        if (enumContents2 is EnumContents.EnumPaired)
                        {
                            tag2 = 2;
                        }
                        else if (enumContents2 is EnumContents.EnumConstants)
                        {
                            tag2 = 1;
                        }
                        else
                        {
                            tag2 = 0;
                        }
                        num2 = tag2;
                        // The payload casts inside this branch are valid only because both tags
                        // are equal. Comparing the payloads of different cases would throw an
                        // InvalidCastException.
                        bool flag3 = num == num2;
                        int result;
                        if (flag3)
                        {
                            EnumContents enumContents3 = this;
                            int cmp;
                            if (enumContents3 is EnumContents.EnumConstants)
                            {
                                EnumContents.EnumConstants thisConstants = (EnumContents.EnumConstants)this;
                                EnumContents.EnumConstants objConstants = (EnumContents.EnumConstants)obj;
                                // Compares the two string lists structurally with F# generic
                                // comparison and returns on the first difference. The ordinal
                                // string tie-break runs only when the lists compare equal.
                                cmp = thisConstants.item1.CompareTo(objConstants.item1, LanguagePrimitives.GenericComparer);
                                if (cmp != 0)
                                {
                                    return cmp;
                                }
                                // Ordinal comparison ranks by character code with no culture
                                // rules, so "B" sorts before "a" (66 before 97).
                                // string.CompareOrdinal ranks a null string before any non-null
                                // one.
                                return string.CompareOrdinal(thisConstants.item2, objConstants.item2);
                            }
                            if (enumContents3 is EnumContents.EnumPaired)
                            {
                                EnumContents.EnumPaired thisPaired = (EnumContents.EnumPaired)this;
                                EnumContents.EnumPaired objPaired = (EnumContents.EnumPaired)obj;
                                cmp = thisPaired.item1.CompareTo(objPaired.item1, LanguagePrimitives.GenericComparer);
                                if (cmp != 0)
                                {
                                    return cmp;
                                }
                                return string.CompareOrdinal(thisPaired.item2, objPaired.item2);
                            }
                            // Reached only for tag 0, so both values are EnumKeyOf here. The
                            // DynamicType payloads are compared through their own structural
                            // CompareTo, and the string is compared after that.
                            EnumContents.EnumKeyOf thisKeyOf = (EnumContents.EnumKeyOf)this;
                            EnumContents.EnumKeyOf objKeyOf = (EnumContents.EnumKeyOf)obj;
                            cmp = thisKeyOf.item1.CompareTo(objKeyOf.item1, LanguagePrimitives.GenericComparer);
                            if (cmp != 0)
                            {
                                return cmp;
                            }
                            return string.CompareOrdinal(thisKeyOf.item2, objKeyOf.item2);
                        }
                        // The tag difference is at most 2 in size, so the subtraction cannot
                        // overflow. Callers should test only its sign.
                        result = num - num2;
                        return result;
                    }
                    return 1;
                }
                // This branch and the one below it apply null ordering: null before non-null, and
                // two nulls equal.
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            
            /// <summary>
            /// The cast throws InvalidCastException for an argument that is not an EnumContents. A
            /// null argument casts without error and then ranks below this instance.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((EnumContents)obj);
            }
            
            /// <summary>
            /// Same ordering as the typed CompareTo, but the caller's IComparer is passed down to
            /// the payload comparisons instead of F# generic comparison. The tag ranking and the
            /// ordinal string tie-break do not use comp.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // Casts once up front, so a non-EnumContents argument throws before any comparison
                // runs.
                EnumContents enumContents = (EnumContents)obj;
                if (this != null)
                {
                    if ((EnumContents)obj != null)
                    {
                        int num;
                        EnumContents enumContents2 = this;
                        int tag;
                        if (enumContents2 is EnumContents.EnumPaired)
                        {
                            tag = 2;
                        }
                        else if (enumContents2 is EnumContents.EnumConstants)
                        {
                            tag = 1;
                        }
                        else
                        {
                            tag = 0;
                        }
                        num = tag;
                        int num2;
                        EnumContents enumContents3 = enumContents;
                        int tag2;
                        if (enumContents3 is EnumContents.EnumPaired)
                        {
                            tag2 = 2;
                        }
                        else if (enumContents3 is EnumContents.EnumConstants)
                        {
                            tag2 = 1;
                        }
                        else
                        {
                            tag2 = 0;
                        }
                        num2 = tag2;
                        bool flag3 = num == num2;
                        int result;
                        if (flag3)
                        {
                            EnumContents enumContents4 = this;
                            int cmp;
                            if (enumContents4 is EnumContents.EnumConstants)
                            {
                                EnumContents.EnumConstants thisConstants = (EnumContents.EnumConstants)this;
                                EnumContents.EnumConstants objConstants = (EnumContents.EnumConstants)enumContents;
                                // The caller's comparer decides how list elements compare, which
                                // can differ from the typed overload's result for the same two
                                // values.
                                cmp = thisConstants.item1.CompareTo(objConstants.item1, comp);
                                if (cmp != 0)
                                {
                                    return cmp;
                                }
                                return string.CompareOrdinal(thisConstants.item2, objConstants.item2);
                            }
                            if (enumContents4 is EnumContents.EnumPaired)
                            {
                                EnumContents.EnumPaired thisPaired = (EnumContents.EnumPaired)this;
                                EnumContents.EnumPaired objPaired = (EnumContents.EnumPaired)enumContents;
                                cmp = thisPaired.item1.CompareTo(objPaired.item1, comp);
                                if (cmp != 0)
                                {
                                    return cmp;
                                }
                                return string.CompareOrdinal(thisPaired.item2, objPaired.item2);
                            }
                            EnumContents.EnumKeyOf thisKeyOf = (EnumContents.EnumKeyOf)this;
                            EnumContents.EnumKeyOf objKeyOf = (EnumContents.EnumKeyOf)enumContents;
                            cmp = thisKeyOf.item1.CompareTo(objKeyOf.item1, comp);
                            if (cmp != 0)
                            {
                                return cmp;
                            }
                            return string.CompareOrdinal(thisKeyOf.item2, objKeyOf.item2);
                        }
                        // Cross-case result, as in the typed overload: for example EnumConstants
                        // against EnumPaired gives 1 - 2, which is -1.
                        result = num - num2;
                        return result;
                    }
                    return 1;
                }
                if ((EnumContents)obj != null)
                {
                    return -1;
                }
                return 0;
            }
            
            /// <summary>
            /// Builds the hash from a per-case seed equal to the tag (0, 1 or 2). It mixes in the
            /// string's hash, then the payload's hash under comp, and each step adds a fixed
            /// constant plus the running value shifted left 6 and right 2. The seed keeps equal
            /// payloads in different cases from hashing alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    EnumContents enumContents = this;
                    if (enumContents is EnumContents.EnumConstants)
                    {
                        var item2 = ((EnumContents.EnumConstants)this).item2;
                        // Worked start for EnumConstants: seed 1 gives (1 << 6) + (1 >> 2), which
                        // is 64 + 0 = 64. So num becomes the constant plus hash(item2) plus 64.
                        // That value is then shifted and mixed with the list hash on the next
                        // line.
                        num = 1;
                        // A null item2 contributes 0 rather than throwing. These sums are meant to
                        // wrap around on int overflow.
                        num = -1640531527 + (((item2 == null) ? 0 : item2.GetHashCode()) + ((num << 6) + (num >> 2)));
                        // The list hash uses the passed comparer, which matches
                        // Equals(EnumContents, IEqualityComparer) comparing the lists with that
                        // same comparer.
                        num = -1640531527 + (((EnumContents.EnumConstants)this).item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    if (enumContents is EnumContents.EnumPaired)
                    {
                        var item = ((EnumContents.EnumPaired)this).item2;
                        num = 2;
                        num = -1640531527 + (((item == null) ? 0 : item.GetHashCode()) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (((EnumContents.EnumPaired)this).item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    // Reached only for EnumKeyOf, where the seed of 0 makes the first
                    // shift-and-add term zero.
                    var keyName = ((EnumContents.EnumKeyOf)this).item2;
                    num = 0;
                    num = -1640531527 + (((keyName == null) ? 0 : keyName.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (((EnumContents.EnumKeyOf)this).item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }
            
            /// <summary>
            /// Sealed so no case class can change hashing. It uses F# generic equality hashing for
            /// the payloads.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Equal only when both tags match, the payloads are equal under comp, and the strings
            /// are equal. The string check uses string.Equals, which is ordinal and counts two null
            /// strings as equal.
            /// </summary>
            public bool Equals(EnumContents obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num;
                        EnumContents enumContents = this;
                        int tag;
                        if (enumContents is EnumContents.EnumPaired)
                        {
                            tag = 2;
                        }
                        else if (enumContents is EnumContents.EnumConstants)
                        {
                            tag = 1;
                        }
                        else
                        {
                            tag = 0;
                        }
                        num = tag;
                        int num2;
                        EnumContents enumContents2 = obj;
                        int tag2;
                        if (enumContents2 is EnumContents.EnumPaired)
                        {
                            tag2 = 2;
                        }
                        else if (enumContents2 is EnumContents.EnumConstants)
                        {
                            tag2 = 1;
                        }
                        else
                        {
                            tag2 = 0;
                        }
                        num2 = tag2;
                        // Values of different cases are never equal, even when their payloads look
                        // alike.
                        bool flag3 = num == num2;
                        bool result;
                        if (flag3)
                        {
                            EnumContents enumContents3 = this;
                            if (enumContents3 is EnumContents.EnumConstants)
                            {
                                // The && operator skips the string check once the lists differ.
                                return ((EnumContents.EnumConstants)this).item1.Equals(((EnumContents.EnumConstants)obj).item1, comp) && string.Equals(((EnumContents.EnumConstants)this).item2, ((EnumContents.EnumConstants)obj).item2);
                            }
                            if (enumContents3 is EnumContents.EnumPaired)
                            {
                                return ((EnumContents.EnumPaired)this).item1.Equals(((EnumContents.EnumPaired)obj).item1, comp) && string.Equals(((EnumContents.EnumPaired)this).item2, ((EnumContents.EnumPaired)obj).item2);
                            }
                            // For EnumKeyOf, DynamicType's own comparer-taking Equals decides
                            // payload equality.
                            return ((EnumContents.EnumKeyOf)this).item1.Equals(((EnumContents.EnumKeyOf)obj).item1, comp) && string.Equals(((EnumContents.EnumKeyOf)this).item2, ((EnumContents.EnumKeyOf)obj).item2);
                        }
                        else
                        {
                            result = false;
                        }
                        return result;
                    }
                    return false;
                }
                // Two nulls count as equal. A null and a non-null never do.
                return obj is null;
            }
            
            /// <summary>
            /// Returns false for null and for any object that is not an EnumContents, so it never
            /// throws on a foreign type, unlike CompareTo(object).
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                EnumContents enumContents = obj as EnumContents;
                if (enumContents != null)
                {
                    return Equals(enumContents, comp);
                }
                return false;
            }
            
            /// <summary>
            /// Follows the same case-then-payload-then-string rules as the comparer overload. The
            /// string lists use F# generic equality here instead of a passed comparer.
            /// </summary>
            public bool Equals(EnumContents obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num;
                        EnumContents enumContents = this;
                        int tag;
                        if (enumContents is EnumContents.EnumPaired)
                        {
                            tag = 2;
                        }
                        else if (enumContents is EnumContents.EnumConstants)
                        {
                            tag = 1;
                        }
                        else
                        {
                            tag = 0;
                        }
                        num = tag;
                        int num2;
                        EnumContents enumContents2 = obj;
                        int tag2;
                        if (enumContents2 is EnumContents.EnumPaired)
                        {
                            tag2 = 2;
                        }
                        else if (enumContents2 is EnumContents.EnumConstants)
                        {
                            tag2 = 1;
                        }
                        else
                        {
                            tag2 = 0;
                        }
                        num2 = tag2;
                        bool flag3 = num == num2;
                        bool result;
                        if (flag3)
                        {
                            EnumContents enumContents3 = this;
                            if (enumContents3 is EnumContents.EnumConstants)
                            {
                                // GenericEqualityERIntrinsic applies F# generic equality with
                                // equivalence-relation semantics element by element over the two
                                // lists.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((EnumContents.EnumConstants)this).item1, ((EnumContents.EnumConstants)obj).item1) && string.Equals(((EnumContents.EnumConstants)this).item2, ((EnumContents.EnumConstants)obj).item2);
                            }
                            if (enumContents3 is EnumContents.EnumPaired)
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((EnumContents.EnumPaired)this).item1, ((EnumContents.EnumPaired)obj).item1) && string.Equals(((EnumContents.EnumPaired)this).item2, ((EnumContents.EnumPaired)obj).item2);
                            }
                            // EnumKeyOf payloads are compared with DynamicType's plain
                            // Equals(object), not a comparer.
                            return ((EnumContents.EnumKeyOf)this).item1.Equals(((EnumContents.EnumKeyOf)obj).item1) && string.Equals(((EnumContents.EnumKeyOf)this).item2, ((EnumContents.EnumKeyOf)obj).item2);
                        }
                        else
                        {
                            result = false;
                        }
                        return result;
                    }
                    return false;
                }
                return obj is null;
            }
             
            /// <summary>
            /// Sealed, and returns false for null or non-EnumContents arguments before using the
            /// typed Equals.
            /// </summary>
            public override sealed bool Equals(object obj)
            {
                EnumContents enumContents = obj as EnumContents;
                bool result;
                if (enumContents != null)
                {
                    result = Equals(enumContents);
                }
                else
                {
                    result = false;
                }
                return result;
            }
            
            /// <summary>
            /// Case 0 value. It holds a DynamicType and a string in readonly fields that are set
            /// once in the constructor.
            /// </summary>
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(EnumKeyOfView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class EnumKeyOf : EnumContents
            {
                
                /// <summary>
                /// Hidden from the debugger's field view, which shows the case through the
                /// EnumKeyOfView proxy instead.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DynamicType item1;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;
                
                /// <summary>
                /// Internal so values are created through EnumContents.NewEnumKeyOf. The
                /// DynamicDependency attribute keeps the union's members from being trimmed away
                /// when this constructor is kept.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumContents))]
                internal EnumKeyOf(DynamicType item1, string item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }
                
                /// <summary>
                /// The CompilationMapping (Field, 0, 0) marks this property as field 0 of case 0
                /// for F# reflection, and Item2 below is field 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item1;
                    }
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item2;
                    }
                }
            }
            /// <summary>
            /// Case 1 value. It holds a list of constant names and a string, both readonly.
            /// </summary>
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(EnumConstantsView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class EnumConstants : EnumContents
            {
                /// <summary>
                /// Declared before item1, but the constructor, the Item properties and all
                /// comparisons treat item1 as the first field.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<string> item1;
                
                /// <summary>
                /// Internal, so outside code creates values only through
                /// EnumContents.NewEnumConstants.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumContents))]
                internal EnumConstants(FSharpList<string> item1, string item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }
                
                /// <summary>
                /// Maps to field 0 of case 1 for F# reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public FSharpList<string> Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item1;
                    }
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item2;
                    }
                }
            }
            
            [SpecialName]
            [Serializable]
            [DebuggerTypeProxy(typeof(EnumPairedView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public partial class EnumPaired : EnumContents
            {
                /// <summary>
                /// Case 2 value. It holds a list of (name, int) tuples and a string, both readonly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                /// <summary>
                /// Each element pairs a name with an int. The comparisons above order and test
                /// these tuples element by element under F# structural rules.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Tuple<string, int>> item1;

                /// <summary>
                /// Internal, so outside code creates values only through
                /// EnumContents.NewEnumPaired.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnumContents))]
                internal EnumPaired(FSharpList<Tuple<string, int>> item1, string item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }
            }
        }
        
        public sealed partial class EnumType : IEquatable<EnumType>, IStructuralEquatable, System.IComparable<EnumType>, System.IComparable, IStructuralComparable
        {
            /// <summary>
            /// Orders EnumType values by their EnumContents (tag, then payload, then string) and
            /// only then by ordinal EnumName. Two types with the same name but different case kinds
            /// therefore sort by case kind.
            /// </summary>
            public int CompareTo(EnumType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Calls CompareTo on this instance's EnumContents, so that property must
                        // be non-null for any non-null EnumType being compared.
                        int num = EnumContents.CompareTo(obj.EnumContents, LanguagePrimitives.GenericComparer);
                        bool flag = num < 0;
                        int result;
                        if (flag)
                        {
                            result = num;
                        }
                        else if (num > 0)
                        {
                            result = num;
                        }
                        else
                        {
                            // Reached only when the contents compare equal. The ordinal comparison
                            // ranks names by character code.
                            result = string.CompareOrdinal(EnumName, obj.EnumName);
                        }
                        return result;
                    }
                    // A null argument sorts before any instance, in line with EnumContents.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            
            /// <summary>
            /// The cast throws InvalidCastException when the argument is not an EnumType.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((EnumType)obj);
            }
            
            /// <summary>
            /// Passes the caller's IComparer down into EnumContents so that nested payload
            /// comparisons use it. The EnumName tie-break stays ordinal.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                EnumType enumType = (EnumType)obj;
                if (this != null)
                {
                    if ((EnumType)obj != null)
                    {
                        int num = EnumContents.CompareTo(enumType.EnumContents, comp);
                        bool flag = num < 0;
                        int result;
                        if (flag)
                        {
                            result = num;
                        }
                        else if (num > 0)
                        {
                            result = num;
                        }
                        else
                        {
                            result = string.CompareOrdinal(EnumName, enumType.EnumName);
                        }
                        return result;
                    }
                    return 1;
                }
                if ((EnumType)obj != null)
                {
                    return -1;
                }
                return 0;
            }
            
            /// <summary>
            /// Mixes EnumName first, then the contents' hash under comp, using the same
            /// shift-and-add scheme as EnumContents.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    // With num at 0, the shift terms add nothing, so this step is the constant
                    // plus the name's hash. A null name contributes 0.
                    num = -1640531527 + ((EnumName == null) ? 0 : EnumName.GetHashCode()) + ((num << 6) + (num >> 2));
                    num = -1640531527 + (EnumContents.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }
            
            /// <summary>
            /// Sealed, and uses F# generic equality hashing for the nested contents.
            /// </summary>
            public override sealed int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Equal only when the contents are equal under comp and the names are equal by ordinal
            /// string.Equals. The contents check runs first and short-circuits.
            /// </summary>
            public bool Equals(EnumType obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return EnumContents.Equals(obj.EnumContents, comp) && string.Equals(EnumName, obj.EnumName);
                    }

                    return false;
                }
                return obj is null;
            }
            
            /// <summary>
            /// Returns false for null or non-EnumType arguments.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                EnumType enumType = obj as EnumType;
                if (enumType != null)
                {
                    return Equals(enumType, comp);
                }
                return false;
            }
            
            /// <summary>
            /// Uses the contents' typed Equals, so the F# generic equality rules there also apply
            /// to EnumType.
            /// </summary>
            public bool Equals(EnumType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return EnumContents.Equals(obj.EnumContents) && string.Equals(EnumName, obj.EnumName);
                    }

                    return false;
                }
                return obj is null;
            }
             
            /// <summary>
            /// Sealed, and returns false for null or foreign types, otherwise it defers to the
            /// typed Equals.
            /// </summary>
            public override sealed bool Equals(object obj)
            {
                EnumType enumType = obj as EnumType;
                bool result;
                if (enumType != null)
                {
                    result = Equals(enumType);
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
    }
}
