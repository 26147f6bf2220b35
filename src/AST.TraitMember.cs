/*
 * Defines abstract syntax tree types for traits in the shape of F# unions, with structural
 * equality, hashing and ordering. TraitMember has two cases: TraitField holds a storage modifier,
 * a name, a type and an optional flag, and TraitMethod wraps one FunctionDeclaration. Code outside
 * the assembly creates cases only through NewTraitField and NewTraitMethod, because the
 * constructors are internal. Equality, hashing and comparison test the case first and then the
 * case's values, so a field never equals or ties with a method. The TraitDeclaration part orders
 * and hashes on Name, Scope, Constraints and Members, and the ComplexTrait part adds the
 * anonymous-trait factory and its case test.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DyScriptCompiler;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

/// <summary>Contains definitions of the types for the Abstract Syntax Tree</summary>
/// <namespacedoc><summary>Contains definitions of the types for the Abstract Syntax Tree</summary></namespacedoc>
public static partial class AST
{
    /// <summary>Represents trait members</summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class TraitMember : IEquatable<TraitMember>, IStructuralEquatable, IComparable<TraitMember>, IComparable, IStructuralComparable
    {
        // This type is logically immutable. This constructor is for internal use only.
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraitMember))]
        [DebuggerNonUserCode]
        internal TraitMember() { }

        /// <summary>
        /// Represents a trait field
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(TraitFieldDebugProxy))]
        public class TraitField : TraitMember
        {
            // This type is logically immutable. This constructor is for internal use only.
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraitMember))]
            [DebuggerNonUserCode]
            internal TraitField(Modifiers.StorageModifier item1, string item2, TypeReference item3, bool item4)
            {
                // The values are stored exactly as passed, with no null or range checks, and the
                // readonly fields never change after this point. A null name or type is therefore
                // kept as given; GetHashCode treats a null name or type as 0.
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }

            /// <summary>
            /// Represents a trait field
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Modifiers.StorageModifier item1;

            /// <summary>
            /// Represents a trait field
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            /// <summary>
            /// Represents a trait field
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TypeReference item3;

            /// <summary>
            /// Represents a trait field
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool item4;

            /// <summary>Storage modifier</summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Modifiers.StorageModifier Item1
            {
                // Item1 is read first by both Equals overloads, so two fields with different
                // storage modifiers are unequal before the name is compared.
                [DebuggerNonUserCode]
                get => item1;
            }

            /// <summary>Field name</summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public string Item2
            {
                // The name is compared with string.Equals, which is ordinal and case-sensitive, so
                // "x" and "X" are different fields.
                [DebuggerNonUserCode]
                get => item2;
            }

            /// <summary>Field type</summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            [DebuggerNonUserCode]
            public TypeReference Item3
            {
                // The field type is compared through its own Equals, and its structural hash is
                // mixed in second by GetHashCode.
                [DebuggerNonUserCode]
                get => item3;
            }

            /// <summary>Optional field</summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
            [DebuggerNonUserCode]
            public bool Item4
            {
                // The optional flag is the first value mixed into the hash and the last value
                // checked by Equals.
                [DebuggerNonUserCode]
                get => item4;
            }
        }

        /// <summary>Represents Trait Method</summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(TraitMethodDebugProxy))]
        public class TraitMethod : TraitMember
        {
            // This type is logically immutable. This constructor is for internal use only.
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraitMember))]
            [DebuggerNonUserCode]
            internal TraitMethod(FunctionDeclaration item)
            {
                // TraitMethod has no data of its own, so its equality, hash and ordering all come
                // from this one FunctionDeclaration.
                this.item = item;
            }

            /// <summary>Represents Trait Method</summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FunctionDeclaration item;

            /// <summary>Function declaration</summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FunctionDeclaration Item
            {
                [DebuggerNonUserCode]
                get => item;
            }
        }

        /// <summary>
        /// The debugger shows this proxy in place of a TraitField, so the four values appear as
        /// Item1 to Item4 while the raw fields stay hidden.
        /// </summary>
        [SpecialName]
        internal class TraitFieldDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TraitField _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraitMember))]
            [DebuggerNonUserCode]
            public TraitFieldDebugProxy(TraitField obj)
            {
                // The proxy only holds a reference to the inspected field and reads it on demand.
                // It copies nothing, so it always shows the field's current values.
                _obj = obj;
            }

            /// <summary>
            /// The mapping indexes repeat those on TraitField: case 0, positions 0 to 3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Modifiers.StorageModifier Item1
            {
                [DebuggerNonUserCode]
                get => _obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public string Item2
            {
                [DebuggerNonUserCode]
                get => _obj.item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            [DebuggerNonUserCode]
            public TypeReference Item3
            {
                [DebuggerNonUserCode]
                get => _obj.item3;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
            [DebuggerNonUserCode]
            public bool Item4
            {
                [DebuggerNonUserCode]
                get => _obj.item4;
            }
        }

        /// <summary>
        /// This proxy does the same job for TraitMethod and shows its one FunctionDeclaration as
        /// Item.
        /// </summary>
        [SpecialName]
        internal class TraitMethodDebugProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TraitMethod _obj;

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraitMember))]
            [DebuggerNonUserCode]
            public TraitMethodDebugProxy(TraitMethod obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FunctionDeclaration Item
            {
                // It reads the internal field directly, which is possible because the proxy is
                // nested in TraitMember.
                [DebuggerNonUserCode]
                get => _obj.item;
            }
        }

        /// <summary>Returns true if this is a TraitField</summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTraitField
        {
            // This is a type test, so it agrees with Tag: IsTraitField is true exactly when Tag is
            // 0.
            [DebuggerNonUserCode]
            get => this is TraitField;
        }

        /// <summary>Returns true if this is a TraitMethod</summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTraitMethod
        {
            // This is true exactly when Tag is 1. The two Is properties are never both true or
            // both false for a case created by the factories.
            [DebuggerNonUserCode]
            get => this is TraitMethod;
        }

        /// <summary>Represents a trait field</summary>
        /// <param name="item1">Storage modifier</param>
        /// <param name="item2">Field name</param>
        /// <param name="item3">Field type</param>
        /// <param name="item4">Optional field</param>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static TraitMember NewTraitField(Modifiers.StorageModifier item1, string item2, TypeReference item3, bool item4)
        {
            // The return type is the base TraitMember, so callers branch on Tag, the Is properties
            // or a type test instead of relying on the static type.
            return new TraitMember.TraitField(item1, item2, item3, item4);
        }

        /// <summary>Represents Trait Method</summary>
        /// <param name="item">Function declaration</param>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static TraitMember NewTraitMethod(FunctionDeclaration item)
        {
            // A null declaration is accepted here. GetHashCode hashes a null declaration as 0.
            return new TraitMember.TraitMethod(item);
        }

        /// <summary>The position in the encoding of the union cases of this object.</summary>
        /// <remarks>The tags are allocated by the F# compiler in the order of all the constructors laid out in order.</remarks>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            // The tag is worked out from the runtime type, not from a stored field. Any
            // TraitMember that is not a TraitMethod reports 0, the TraitField index.
            [DebuggerNonUserCode]
            get
            {
                if (this is TraitMethod) return 1;
                else return 0;
            }
        }

        /// <summary>
        /// The debugger display and ToString both format the whole union through F# structured
        /// printing. They use different format specifiers, so the text in the debugger may differ
        /// from ToString.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TraitMember, string>>(new PrintfFormat<FSharpFunc<TraitMember, string>, Unit, string, string, TraitMember>("%+0.8A")).Invoke(this);
        /// <summary>Prints formatted contents to a string via short/medium/long format (not .NET ToString conventions)</summary>
        /// <returns>A string of formatted contents</returns>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TraitMember, string>>(new PrintfFormat<FSharpFunc<TraitMember, string>, Unit, string, string, TraitMember>("%+A")).Invoke(this);
        /// <summary>
        /// The order is: null sorts before any value, then by case, then by the case's values. For
        /// example, comparing a TraitField (0) with a TraitMethod (1) returns 0 - 1 = -1, so fields
        /// sort before methods.
        /// </summary>
        public int CompareTo(TraitMember obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = ((!(this is TraitMethod)) ? 0 : 1);
                    int num2 = ((!(obj is TraitMethod)) ? 0 : 1);
                    if (num == num2)
                    {
                        // Only members of the same case reach CompareTraitMember, which is passed
                        // a null third argument.
                        return CompareTraitMember(this, obj, null);
                    }
                    return num - num2;
                }
                // A non-null member compared with null returns 1.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // Passing an object that is not a TraitMember throws InvalidCastException from the
            // cast. Passing null casts to null and gives 1.
            return CompareTo((TraitMember)obj);
        }

        /// <summary>
        /// This mirrors CompareTo(TraitMember) but passes the comparer on, so nested values are
        /// ordered by comp.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TraitMember traitMember = (TraitMember)obj;
            if (this != null)
            {
                // The cast is repeated here; it gives the same null test as traitMember.
                if ((TraitMember)obj != null)
                {
                    int num = ((!(this is TraitMethod)) ? 0 : 1);
                    int num2 = ((!(traitMember is TraitMethod)) ? 0 : 1);
                    if (num == num2)
                    {
                        // Same-case members go to CompareTraitMemberWithComparer with comp first,
                        // then both members, then null.
                        return CompareTraitMemberWithComparer(comp, this, traitMember, null);
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((TraitMember)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Each case starts from its tag and folds in its values with the same step: num =
        /// -1640531527 + (h + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Equal members therefore produce
        /// equal hashes under the same comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (this is TraitField traitField)
                {
                    num = 0;
                    // Starting from num = 0, the shift term is 0, so for item4 = true (bool hash
                    // 1) num becomes -1640531527 + 1 = -1640531526. The values are mixed in
                    // reverse order: item4, item3, item2, then item1.
                    num = -1640531527 + (traitField.item4.GetHashCode() + ((num << 6) + (num >> 2)));
                    // A null type adds 0 instead of throwing, so a field with a null type can
                    // still be hashed.
                    num = -1640531527 + (((traitField.item3 != null) ? traitField.item3.GetHashCode(comp) : 0) + ((num << 6) + (num >> 2)));
                    // The name uses plain string hashing, not comp, which matches the ordinal
                    // string.Equals test used for equality.
                    num = -1640531527 + ((((traitField.item2 != null) ? traitField.item2.GetHashCode() : 0) + ((num << 6) + (num >> 2))));
                    num = -1640531527 + ((traitField.item1.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                }
                else
                {
                    // Every non-field member is treated as a TraitMethod here, which matches the
                    // two factories.
                    TraitMethod traitMethod = (TraitMethod)this;
                    num = 1;
                    // With num = 1 the shift term is (1 << 6) + (1 >> 2) = 64 + 0, so the result
                    // is -1640531527 + h + 64, where h is the declaration's hash (0 if null).
                    num = -1640531527 + (((traitMethod.item != null) ? traitMethod.item.GetHashCode(comp) : 0) + ((num << 6) + (num >> 2)));
                }
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // The parameterless hash uses the F# generic equality comparer, so it agrees with the
            // structural GetHashCode(comp) path.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values are tested in declaration order and the method stops at the first mismatch.
        /// Nested values use comp; the name uses string.Equals.
        /// </summary>
        public bool Equals(TraitMember obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Tags are compared before any cast, which guarantees that the casts to
                    // TraitField or TraitMethod below cannot fail.
                    int num = ((!(this is TraitMethod)) ? 0 : 1);
                    int num2 = ((!(obj is TraitMethod)) ? 0 : 1);
                    if (num == num2)
                    {
                        if (this is TraitField traitField)
                        {
                            // The cast is valid because the tags matched, so obj is also a field.
                            TraitField traitField2 = (TraitField)obj;
                            if (traitField.item1.Equals(traitField2.item1, comp))
                            {
                                if (string.Equals(traitField.item2, traitField2.item2))
                                {
                                    if (traitField.item3.Equals(traitField2.item3, comp))
                                    {
                                        return traitField.item4 == traitField2.item4;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        TraitMethod traitMethod = (TraitMethod)this;
                        TraitMethod traitMethod2 = (TraitMethod)obj;
                        // Method equality depends entirely on the FunctionDeclaration's own
                        // structural Equals.
                        return traitMethod.item.Equals(traitMethod2.item, comp);
                    }
                    return false;
                }
                return false;
            }
            // This is reached only when this is null, and it returns true only when obj is null as
            // well.
            return !(obj != null);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null, or any object that is not a TraitMember, returns false without calling the
            // typed overload.
            if (obj is TraitMember)
            {
                return Equals((TraitMember)obj, comp);
            }
            return false;
        }

        /// <summary>
        /// This matches Equals(obj, comp) in order and result but uses no supplied comparer. The
        /// storage modifier goes through F# generic equality, and the nested values use their own
        /// IEquatable Equals.
        /// </summary>
        public bool Equals(TraitMember obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = ((!(this is TraitMethod)) ? 0 : 1);
                    int num2 = ((!(obj is TraitMethod)) ? 0 : 1);
                    if (num == num2)
                    {
                        if (this is TraitField traitField)
                        {
                            TraitField traitField2 = (TraitField)obj;
                            // GenericEqualityERIntrinsic is F# generic equality in its
                            // equivalence-relation form, the mode F# uses for plain = and for
                            // IEquatable.
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(traitField.item1, traitField2.item1))
                            {
                                if (string.Equals(traitField.item2, traitField2.item2))
                                {
                                    if (traitField.item3.Equals(traitField2.item3))
                                    {
                                        return traitField.item4 == traitField2.item4;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        TraitMethod traitMethod = (TraitMethod)this;
                        TraitMethod traitMethod2 = (TraitMethod)obj;
                        // The wrapped declaration decides method equality, as in the comparer
                        // overload.
                        return traitMethod.item.Equals(traitMethod2.item);
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        public sealed override bool Equals(object obj)
        {
            if (obj is TraitMember)
            {
                // Routes to the typed overload, so ==-style equality and the comparer form agree
                // on the same cases.
                return Equals((TraitMember)obj);
            }
            return false;
        }
    }

    /// <summary>
    /// Represents a typeclass_trait declaration
    /// </summary>
    public sealed partial class TraitDeclaration :
        IEquatable<TraitDeclaration>, IStructuralEquatable,
        IComparable<TraitDeclaration>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// ToString prints the whole declaration, including nested members, with F# %+A structured
        /// formatting.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TraitDeclaration, string>>(new PrintfFormat<FSharpFunc<TraitDeclaration, string>, Unit, string, string, TraitDeclaration>("%+A")).Invoke(this);

        public int CompareTo(TraitDeclaration obj)
        {
            if (this != null)
            {
                // A non-null declaration is compared by CompareTraitDeclaration with a null third
                // argument.
                return CompareTraitDeclaration(this, obj, null);
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // A non-TraitDeclaration argument fails the cast with InvalidCastException.
            return CompareTo((TraitDeclaration)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The order is: null before any value, then Name, Scope, Constraints and Members,
            // stopping at the first non-zero result.
            TraitDeclaration traitDeclaration = (TraitDeclaration)obj;
            if (this != null)
            {
                if ((TraitDeclaration)obj != null)
                {
                    // The ordinal comparison uses raw character codes, so "Zed" sorts before "abc"
                    // because 'Z' (90) is less than 'a' (97). The returned value can be any
                    // negative or positive number, not only -1 or 1, so callers must test only its
                    // sign.
                    int num = string.CompareOrdinal(this.Name, traitDeclaration.Name);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // Scope is reached only when the names are equal as ordinal strings, and it is
                    // compared with the same comp that is passed down.
                    int num2 = this.Scope.CompareTo(traitDeclaration.Scope, comp);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    // Constraints decide the order only when Name and Scope both tie.
                    int num3 = this.Constraints.CompareTo(traitDeclaration.Constraints, comp);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    // Members is the last tie-breaker, and its result is returned unchanged,
                    // including 0 when every part matches.
                    return (this.Members).CompareTo(traitDeclaration.Members, comp);
                }
                // A non-null declaration compared with null returns 1, so null values sort first.
                return 1;
            }
            if ((TraitDeclaration)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash mixes the parts in the reverse of the comparison order: Members, Constraints,
        /// Scope, then Name. It uses the same step as TraitMember, starting from 0 because
        /// TraitDeclaration has a single shape.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // On this first step num is 0, so the shift term adds nothing and the result is
                // -1640531527 plus the Members hash.
                num = -1640531527 + ((this.Members).GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.Constraints.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.Scope.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // A null Name adds 0, so a declaration with no name still hashes. The final step
                // is returned directly instead of being stored.
                return -1640531527 + ((((this.Name != null) ? this.Name.GetHashCode() : 0) + ((num << 6) + (num >> 2))));
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // This uses F# generic equality, so the hash agrees with the structural Equals
            // overloads.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The parts are checked in the same order as comparison, and the first difference returns
        /// false. The name uses ordinal string.Equals, and the other parts use comp.
        /// </summary>
        public bool Equals(TraitDeclaration obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(this.Name, obj.Name))
                    {
                        if (this.Scope.Equals(obj.Scope, comp))
                        {
                            if (this.Constraints.Equals(obj.Constraints, comp))
                            {
                                // Members equality is the final check, reached only when Name,
                                // Scope and Constraints all match.
                                return (this.Members).Equals(obj.Members, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // When this is null, the result is true only if obj is null as well.
            return !(obj != null);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is TraitDeclaration)
            {
                return Equals((TraitDeclaration)obj, comp);
            }
            return false;
        }

        /// <summary>
        /// Scope, Constraints and Members are compared with F# generic equality instead of a passed
        /// comparer. The two Equals paths therefore agree on ordinary values.
        /// </summary>
        public bool Equals(TraitDeclaration obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(this.Name, obj.Name))
                    {
                        // This comparison runs only after the names matched.
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Scope, obj.Scope))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Constraints, obj.Constraints))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic((this.Members), (obj.Members));
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        public sealed override bool Equals(object obj)
        {
            // Any object that is not a TraitDeclaration becomes null through as, and the typed
            // overload then returns false for a non-null this.
            return Equals(obj as TraitDeclaration);
        }
    }

    /// <summary>Represents how a typeclass_trait may be implemented</summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class ComplexTrait : IEquatable<ComplexTrait>, IStructuralEquatable, IComparable<ComplexTrait>, IComparable, IStructuralComparable
    {
        // This type is logically immutable. This constructor is for internal use only.
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        internal ComplexTrait(int _tag) { this._tag = _tag; }

        /// <summary>
        /// Holds the case index given to the constructor, so each case instance carries its tag as
        /// a stored number.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The anonymous trait takes a list of tuples with the same four values as TraitField:
        /// storage modifier, name, type and optional flag. It is case 0 in the union mapping.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static ComplexTrait NewAnonymousTrait(FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> item) => new ComplexTrait.AnonymousTrait(item);


        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAnonymousTrait
        {
            // The test uses Tag, so it is true only for instances whose tag is 0, the index given
            // to AnonymousTrait by its UnionCase mapping.
            [DebuggerNonUserCode]
            get => Tag == 0;
        }
    }
}
