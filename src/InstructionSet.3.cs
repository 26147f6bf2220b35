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
            /// Renders the value with F#'s structured "%+A" format, which walks the case and its
            /// fields by reflection, so the output follows the case layout rather than any custom
            /// text.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeRef, string>>(
                    new PrintfFormat<FSharpFunc<TypeRef, string>, Unit, string, string, TypeRef>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders QualifiedTypeToken before GenericTypeToken, then by ordinal name, then by
            /// type arguments. A null argument sorts before any instance.
            /// </summary>
            public int CompareTo(TypeRef obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        TypeRef x = this;
                        // Case rank: 0 for a qualified name, 1 for a generic type. The comparison
                        // below relies on these two being the only subclasses.
                        int num = (x is TypeRef.GenericTypeToken) ? 1 : 0;
                        TypeRef y = obj;
                        int num2 = (y is TypeRef.GenericTypeToken) ? 1 : 0;
                        if (num == num2)
                        {
                            if (this is TypeRef.QualifiedTypeToken)
                            {
                                TypeRef.QualifiedTypeToken other = (TypeRef.QualifiedTypeToken)obj;
                                // Ordinal comparison is culture-independent. For example, "B"
                                // sorts before "a" because 'B' is 66 and 'a' is 97, and a null
                                // name sorts first.
                                return string.CompareOrdinal(((TypeRef.QualifiedTypeToken)this).item, other.item);
                            }
                            TypeRef.GenericTypeToken other2 = (TypeRef.GenericTypeToken)obj;
                            TypeRef.GenericTypeToken genericTypeToken = (TypeRef.GenericTypeToken)this;
                            // The name decides first, so "List<Z>" sorts before "Map<A>" whatever
                            // the arguments are.
                            int num3 = string.CompareOrdinal(genericTypeToken.item1, other2.item1);
                            if (num3 < 0)
                                return num3;
                            if (num3 > 0)
                                return num3;
                            FSharpList<TypeRef> item = genericTypeToken.item2;
                            FSharpList<TypeRef> item2 = other2.item2;
                            // Argument lists compare element by element, recursing into this
                            // method. When one list is a prefix of the other, the shorter list
                            // sorts first.
                            return ((IStructuralComparable)item).CompareTo(item2, LanguagePrimitives.GenericComparer);
                        }
                        // Only reached when the ranks differ, so the result is -1 (qualified
                        // before generic) or 1.
                        return num - num2;
                    }
                    // A non-null instance sorts after null.
                    return 1;
                }
                if (obj != null)
                    return -1;
                return 0;
            }

            public int CompareTo(object obj)
            {
                // Throws InvalidCastException when obj is not a TypeRef. A null obj casts cleanly
                // and yields 1.
                return CompareTo((TypeRef)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(TypeRef). The only difference is that argument lists use
            /// the supplied comparer instead of the generic one.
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
            /// The hash covers exactly the parts that Equals compares: the case, the name and the
            /// arguments. Any change to one of them must be mirrored in the other. String hashes
            /// differ between process runs, so these values must not be persisted.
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
                        // The seed is the case rank, 0, so the mixing term (0 << 6) + (0 >> 2) is
                        // 0. The result is -1640531527 plus the name's hash.
                        num = 0;
                        string item = qualifiedTypeToken.item;
                        // A null name contributes 0. The addition wraps silently on overflow,
                        // since the code is unchecked.
                        return -1640531527 + ((item == null ? 0 : item.GetHashCode()) + ((num << 6) + (num >> 2)));
                    }
                    TypeRef.GenericTypeToken genericTypeToken = (TypeRef.GenericTypeToken)typeRef;
                    num = 1;
                    // With seed 1, the mixing term is (1 << 6) + (1 >> 2) = 64. So this step gives
                    // -1640531527 + argsHash + 64, and that sum is mixed in turn with the name's
                    // hash below.
                    num = -1640531527 + (((IStructuralEquatable)genericTypeToken.item2).GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    string item1 = genericTypeToken.item1;
                    return -1640531527 + ((item1 == null ? 0 : item1.GetHashCode()) + ((num << 6) + (num >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Sealed so that subclasses cannot break the match between this hash and Equals.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality. Both values must be the same case, with equal names and
            /// element-wise equal argument lists checked through comp.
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
                            // The name is checked first, so argument lists are only walked when
                            // the names already match.
                            return string.Equals(genericTypeToken.item1, genericTypeToken2.item1) && ((IStructuralEquatable)genericTypeToken.item2).Equals(genericTypeToken2.item2, comp);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Any obj that is not a TypeRef, including null, is unequal.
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
            /// Same rule as Equals(TypeRef, IEqualityComparer). Here the argument lists use F#'s
            /// generic equality instead of a supplied comparer.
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
            /// Sealed for the same reason as GetHashCode. A null obj or one of another type gives
            /// false.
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
            /// A plain named type reference, held as a single string. The string may be null;
            /// comparison and hashing treat null as the lowest value and as hash 0.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(TypeRef.QualifiedTypeDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class QualifiedTypeToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                /// <summary>
                /// Keeps TypeRef's fields and properties from being removed by trimming, because
                /// "%+A" printing reaches them only through reflection.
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
                /// Marks this as field 0 of case 0. F# reflection and printing read the case layout
                /// from these numbers, so they must match the CompareTo and Equals ranks.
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
            /// A generic type reference: a name plus its argument list. The arguments may
            /// themselves be generic, which makes every operation on this class recursive.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(TypeRef.GenericTypeDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class GenericTypeToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<TypeRef> item2;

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
                /// Field 0 of case 1. Case 1 must stay the generic case, matching rank 1 in
                /// comparison and hashing.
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
            /// Debugger proxy. The raw fields are hidden with DebuggerBrowsable(Never), so the
            /// debugger shows only the named properties declared here.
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

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Instruction :
            IEquatable<Instruction>,
            IStructuralEquatable,
            IComparable<Instruction>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// The case number. Every Is* property tests this value, so a case's tag must equal the
            /// UnionCase index on its property or factory.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Cases with no data share one preallocated instance each. Tags missing from this
            /// list, such as 3 for PopAll, carry data and get a new object per construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Nop = new InstructionSet.Instruction(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Pop = new InstructionSet.Instruction(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Dup = new InstructionSet.Instruction(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_PushNull = new InstructionSet.Instruction(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Add = new InstructionSet.Instruction(26);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Sub = new InstructionSet.Instruction(27);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Mul = new InstructionSet.Instruction(28);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Div = new InstructionSet.Instruction(29);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Mod = new InstructionSet.Instruction(30);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Addf = new InstructionSet.Instruction(31);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Subf = new InstructionSet.Instruction(32);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Mulf = new InstructionSet.Instruction(33);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Divf = new InstructionSet.Instruction(34);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Lt = new InstructionSet.Instruction(35);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Le = new InstructionSet.Instruction(36);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Gt = new InstructionSet.Instruction(37);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Ge = new InstructionSet.Instruction(38);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Eq = new InstructionSet.Instruction(39);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Neq = new InstructionSet.Instruction(40);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_And = new InstructionSet.Instruction(41);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Or = new InstructionSet.Instruction(42);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Not = new InstructionSet.Instruction(43);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Neg = new InstructionSet.Instruction(44);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Ret = new InstructionSet.Instruction(53);

            /// <summary>
            /// Keeps members and nested case types from being removed by trimming, because F#
            /// reflection discovers the cases through them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
            [DebuggerNonUserCode]
            internal Instruction(int _tag)
                :
                base()
            {
                this._tag = _tag;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static Instruction Nop
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_Nop;
                }
            }

            /// <summary>
            /// True only for tag 0. This holds for the shared Nop instance and for any other
            /// Instruction constructed with tag 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsNop
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static Instruction Pop
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_Pop;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPop
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static Instruction Dup
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_Dup;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsDup
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// PopAll carries a signed byte, so its operand is limited to -128 through 127.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            public static Instruction NewPopAll(sbyte item)
            {
                // Each call allocates a new object. Because of that, two PopAll values can only be
                // compared through Equals or the IsPopAll and Tag members, never by reference.
                return new Instruction.PopAll(item);
            }

            /// <summary>
            /// Tests the tag rather than the runtime type. A value counts as PopAll exactly when
            /// its Tag is 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPopAll
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }
        }
    }
}
