// InstructionSet.TypeRef: the two-case type reference that TypeEmitToken.TypeRef (five cases) repeats in
// full. Kept in the repo out of the build (see README); moved here whole from InstructionSet.EqualityAndByteId.cs
// and InstructionSet.Instruction.cs.
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class InstructionSet
    {
        internal abstract partial class TypeRef :
            IEquatable<TypeRef>,
            IStructuralEquatable,
            IComparable<TypeRef>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Formats the value with F#'s printf engine using the "%+A" structured format, so the
            /// text shows the case name with its fields; both cases share this one override.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeRef, string>>(
                    new PrintfFormat<FSharpFunc<TypeRef, string>, Unit, string, string, TypeRef>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders qualified tokens before generic ones, and orders by fields within a case. Two
            /// qualified tokens compare their names; two generic tokens compare their names first
            /// and their argument lists only on a tie. A null argument sorts before any value.
            /// </summary>
            public int CompareTo(TypeRef obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        TypeRef x = this;
                        // 1 for the generic case and 0 for the qualified case, the same numbering
                        // Tag uses. The equal-case test below is what makes the later casts of obj
                        // to this one's case hold.
                        int num = (x is TypeRef.GenericTypeToken) ? 1 : 0;
                        TypeRef y = obj;
                        int num2 = (y is TypeRef.GenericTypeToken) ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is TypeRef.QualifiedTypeToken)
                            {
                                TypeRef.QualifiedTypeToken other = (TypeRef.QualifiedTypeToken)obj;
                                // Ordinal comparison works on UTF-16 code units and ignores
                                // culture, so "List" sorts before "list" because 'L' (76) is below
                                // 'l' (108).
                                return string.CompareOrdinal(((TypeRef.QualifiedTypeToken)this).item, other.item);
                            }
                            TypeRef.GenericTypeToken other2 = (TypeRef.GenericTypeToken)obj;
                            TypeRef.GenericTypeToken genericTypeToken = (TypeRef.GenericTypeToken)this;
                            int num3 = string.CompareOrdinal(genericTypeToken.item1, other2.item1);
                            // A nonzero name result is returned as it is, so the argument lists
                            // only decide between tokens that have the same name.
                            if (num3 < 0)
                                return num3;
                            if (num3 > 0)
                                return num3;
                            FSharpList<TypeRef> item = genericTypeToken.item2;
                            FSharpList<TypeRef> item2 = other2.item2;
                            // F# lists compare element by element, and a list that is a prefix of
                            // another sorts first. Each element is a TypeRef, so nested generic
                            // arguments recurse through this method.
                            return ((IStructuralComparable)item).CompareTo(item2, LanguagePrimitives.GenericComparer);
                        }
                        // The cases differ here, so the result is 0 - 1 = -1 when this is
                        // qualified and obj is generic, and 1 the other way round.
                        return num - num2;
                    }
                    return 1;
                }
                if (obj != null)
                    return -1;
                return 0;
            }

            /// <summary>
            /// Casts obj, so an argument that is not a TypeRef throws InvalidCastException, and a
            /// null argument reaches the typed overload, which returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((TypeRef)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(TypeRef), except that the caller's comparer is passed
            /// down to the argument lists in place of F#'s generic comparer. Case and name
            /// comparisons never use it.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                TypeRef x = (TypeRef)obj;
                if (this != null)
                {
                    if ((TypeRef)obj != null)
                    {
                        TypeRef x2 = this;
                        int num = (x2 is TypeRef.GenericTypeToken) ? 1 : 0;
                        TypeRef y = x;
                        int num2 = (y is TypeRef.GenericTypeToken) ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is TypeRef.QualifiedTypeToken)
                            {
                                TypeRef.QualifiedTypeToken other = (TypeRef.QualifiedTypeToken)obj;
                                return string.CompareOrdinal(((TypeRef.QualifiedTypeToken)this).item, other.item);
                            }
                            TypeRef.GenericTypeToken other2 = (TypeRef.GenericTypeToken)obj;
                            TypeRef.GenericTypeToken genericTypeToken = (TypeRef.GenericTypeToken)this;
                            int num3 = string.CompareOrdinal(genericTypeToken.item1, other2.item1);
                            if (num3 < 0)
                                return num3;
                            if (num3 > 0)
                                return num3;
                            FSharpList<TypeRef> item = genericTypeToken.item2;
                            FSharpList<TypeRef> item2 = other2.item2;
                            return ((IStructuralComparable)item).CompareTo(item2, comp);
                        }
                        return num - num2;
                    }
                    return 1;
                }
                if ((TypeRef)obj != null)
                    return -1;
                return 0;
            }

            /// <summary>
            /// Folds each field into an accumulator as C + (fieldHash + (acc &lt;&lt; 6) + (acc
            /// &gt;&gt; 2)), where C is the fixed constant -1640531527. The accumulator starts from
            /// the case number, so the two cases start from different seeds. Strings use their own
            /// GetHashCode; only the argument list uses comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                TypeRef typeRef = this;
                if (typeRef != null)
                {
                    int num = 0;
                    if (typeRef is TypeRef.QualifiedTypeToken)
                    {
                        TypeRef.QualifiedTypeToken qualifiedTypeToken = (TypeRef.QualifiedTypeToken)typeRef;
                        num = 0;
                        string item = qualifiedTypeToken.item;
                        // With acc 0 the shift terms add nothing, so the result is C plus the
                        // name's hash; a null name gives C itself, -1640531527.
                        return -1640531527 + ((item == null ? 0 : item.GetHashCode()) + ((num << 6) + (num >> 2)));
                    }
                    TypeRef.GenericTypeToken genericTypeToken = (TypeRef.GenericTypeToken)typeRef;
                    num = 1;
                    // With acc 1, (1 << 6) + (1 >> 2) = 64, so acc becomes C + listHash + 64
                    // before the name's hash is folded in the same way.
                    num = -1640531527 + (((IStructuralEquatable)genericTypeToken.item2).GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    string item1 = genericTypeToken.item1;
                    return -1640531527 + ((item1 == null ? 0 : item1.GetHashCode()) + ((num << 6) + (num >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s GenericEqualityComparer for the argument list, so values that
            /// Equals(TypeRef) treats as equal hash alike. Being sealed keeps both cases on this
            /// hash.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tokens are equal when they are the same case, have names equal under string.Equals
            /// (ordinal and case-sensitive) and, for generic tokens, have argument lists equal
            /// under comp. Tokens of different cases are never equal.
            /// </summary>
            internal bool Equals(TypeRef obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        TypeRef x = this;
                        int num = (x is TypeRef.GenericTypeToken) ? 1 : 0;
                        TypeRef y = obj;
                        int num2 = (y is TypeRef.GenericTypeToken) ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is TypeRef.QualifiedTypeToken)
                            {
                                TypeRef.QualifiedTypeToken qualifiedTypeToken = (TypeRef.QualifiedTypeToken)this;
                                TypeRef.QualifiedTypeToken qualifiedTypeToken2 = (TypeRef.QualifiedTypeToken)obj;
                                return string.Equals(qualifiedTypeToken.item, qualifiedTypeToken2.item);
                            }
                            TypeRef.GenericTypeToken genericTypeToken = (TypeRef.GenericTypeToken)this;
                            TypeRef.GenericTypeToken genericTypeToken2 = (TypeRef.GenericTypeToken)obj;
                            return string.Equals(genericTypeToken.item1, genericTypeToken2.item1) && ((IStructuralEquatable)genericTypeToken.item2).Equals(genericTypeToken2.item2, comp);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// IStructuralEquatable entry: null or any object that is not a TypeRef is unequal;
            /// otherwise the comparer is handed to the typed overload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                TypeRef typeRef;
                typeRef = obj as TypeRef;
                if (typeRef != null)
                    return Equals(typeRef, comp);
                return false;
            }

            /// <summary>
            /// Same rules as the comparer overload, with the argument lists checked by F#'s generic
            /// equality. For example, a generic "Map" with arguments "string" then "int" equals
            /// another built from the same names in the same order, but not one with the arguments
            /// swapped.
            /// </summary>
            public bool Equals(TypeRef obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        TypeRef x = this;
                        int num = (x is TypeRef.GenericTypeToken) ? 1 : 0;
                        TypeRef y = obj;
                        int num2 = (y is TypeRef.GenericTypeToken) ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is TypeRef.QualifiedTypeToken)
                            {
                                TypeRef.QualifiedTypeToken qualifiedTypeToken = (TypeRef.QualifiedTypeToken)this;
                                TypeRef.QualifiedTypeToken qualifiedTypeToken2 = (TypeRef.QualifiedTypeToken)obj;
                                return string.Equals(qualifiedTypeToken.item, qualifiedTypeToken2.item);
                            }
                            TypeRef.GenericTypeToken genericTypeToken = (TypeRef.GenericTypeToken)this;
                            TypeRef.GenericTypeToken genericTypeToken2 = (TypeRef.GenericTypeToken)obj;
                            return string.Equals(genericTypeToken.item1, genericTypeToken2.item1) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(genericTypeToken.item2, genericTypeToken2.item2);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Null or an object of another type gives false, so a qualified token never equals a
            /// bare string that holds its name.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                TypeRef typeRef;
                typeRef = obj as TypeRef;
                if (typeRef != null)
                    return Equals(typeRef);
                return false;
            }

            /// <summary>
            /// Case 0: a type named by the single string item. The debugger shows it through
            /// QualifiedTypeDebugView and the __DebugDisplay text.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(TypeRef.QualifiedTypeDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class QualifiedTypeToken : TypeRef
            {
                /// <summary>
                /// Hidden from the debugger's field view because the proxy shows the same value as
                /// Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                /// <summary>
                /// Built through NewQualifiedTypeToken. The DynamicDependency keeps TypeRef's
                /// fields and properties from being removed by trimming. A null name is accepted:
                /// the hash treats it as 0 and string.Equals compares it.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                internal QualifiedTypeToken(string item)
                    :
                    base()
                {
                    this.item = item;
                }

                /// <summary>
                /// Marks Item as field 0 of union case 0 for F# reflection; the field index matches
                /// the constructor parameter order.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                internal string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case 1: a generic type named item1 applied to the arguments in item2. Because the
            /// arguments are TypeRef values again, a reference such as a map from string to a list
            /// of int forms a tree that CompareTo, Equals and GetHashCode walk recursively.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(TypeRef.GenericTypeDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class GenericTypeToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;
                /// <summary>
                /// Argument order matters for both equality and ordering; an empty list sorts
                /// before any non-empty list.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<TypeRef> item2;

                /// <summary>
                /// Built through NewGenericTypeToken; both arguments are stored unchanged.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                internal GenericTypeToken(string item1, FSharpList<TypeRef> item2)
                    :
                    base()
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                /// <summary>
                /// Field 0 of union case 1, the name.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item1;
                    }
                }

                /// <summary>
                /// Field 1 of union case 1, the argument list.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                internal FSharpList<TypeRef> Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item2;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy named by QualifiedTypeToken's DebuggerTypeProxy; it shows the hidden
            /// name field as Item.
            /// </summary>
            internal class QualifiedTypeDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TypeRef.QualifiedTypeToken _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                public QualifiedTypeDebugView(TypeRef.QualifiedTypeToken obj) : base() =>
                    this._obj = obj;

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public string Item => this._obj.item;
            }

            /// <summary>
            /// Debugger proxy for GenericTypeToken. It shows Item1 and Item2, and each element of
            /// the list expands through its own case's proxy.
            /// </summary>
            internal class GenericTypeDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TypeRef.GenericTypeToken _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                public GenericTypeDebugView(TypeRef.GenericTypeToken obj) : base() =>
                    this._obj = obj;

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item1 => this._obj.item1;

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public FSharpList<TypeRef> Item2 => this._obj.item2;
            }
        }

  // From InstructionSet.EqualityAndByteId.cs:
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
  internal abstract partial class TypeRef : System.IEquatable<TypeRef>, System.Collections.IStructuralEquatable, System.IComparable<TypeRef>, System.IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// The class is abstract and this constructor is internal, so only the nested cases derive from
    /// it. That is why the case tests in CompareTo, Equals and GetHashCode handle exactly two
    /// cases.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
    [System.Diagnostics.DebuggerNonUserCode]
    internal TypeRef() { }
    /// <summary>
    /// Factory for case 0; the UnionCase index 0 matches the value Tag gives for this case.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal static InstructionSet.TypeRef NewQualifiedTypeToken(string item) { return new InstructionSet.TypeRef.QualifiedTypeToken(item); }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool IsQualifiedTypeToken { [System.Diagnostics.DebuggerNonUserCode] get { return this is InstructionSet.TypeRef.QualifiedTypeToken; } }
    /// <summary>
    /// Factory for case 1; the list is stored as given.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal static InstructionSet.TypeRef NewGenericTypeToken(string item1, global::Microsoft.FSharp.Collections.FSharpList<InstructionSet.TypeRef> item2) { return new InstructionSet.TypeRef.GenericTypeToken(item1, item2); }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool IsGenericTypeToken { [System.Diagnostics.DebuggerNonUserCode] get { return this is InstructionSet.TypeRef.GenericTypeToken; } }
    /// <summary>
    /// 0 for qualified tokens and 1 for generic tokens, the same numbering CompareTo computes
    /// inline, so it also decides the ordering between cases.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int Tag
    {
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        int tag = this is InstructionSet.TypeRef.GenericTypeToken ? 1 : 0;
        return tag;
      }
    }
    /// <summary>
    /// Supplies the text that both cases' DebuggerDisplay attributes show without quotes; it uses
    /// "%+0.8A" where ToString uses "%+A".
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<InstructionSet.TypeRef, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<InstructionSet.TypeRef, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }
  }
    }
}
