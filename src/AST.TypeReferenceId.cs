/*
 * Gives TypeReferenceId, a tagged union of type-reference shapes, its structural equality,
 * ordering, hashing and printing, and defines the TypeId case, which holds a single name string.
 * Each case object carries an integer tag in _tag, set through the base constructor; the NewX
 * factories build cases and the IsX properties test that tag. Ordering first compares tags, then
 * compares the case's fields in a fixed order and stops at the first difference. Equality and
 * hashing switch on the same tag, and nested TypeReference values and FSharpList values use their
 * own structural Equals, CompareTo and GetHashCode. Any new case or field must therefore be added
 * to every switch, or the methods will disagree about which values are equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using static DyScriptCompiler.Modifiers;

namespace DyScriptCompiler
{
    public static partial class AST
    {
        public abstract partial class TypeReferenceId : IEquatable<TypeReferenceId>, IStructuralEquatable, IComparable<TypeReferenceId>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The case that names a type by one string; it is the only case whose tag is 0, and
            /// the default branch of every switch below casts to it.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(TypeIdDebugView))]
            [DebuggerDisplay(@"{__DebugDisplay(),nq}")]
            public class TypeId : TypeReferenceId
            {
                /// <summary>
                /// Hidden from the debugger's member list so that the field is seen only through
                /// Item or the TypeIdDebugView proxy.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                /// <summary>
                /// Read-only view of the name; the field is readonly and set once in the
                /// constructor, so the name cannot change after construction.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }

                /// <summary>
                /// Passes tag 0 to the base class. The DynamicDependency attribute keeps the public
                /// and non-public fields and properties of TypeReferenceId from being trimmed,
                /// because generic printing and comparison read them by reflection.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields, typeof(TypeReferenceId))]
                [DebuggerNonUserCode]
                internal TypeId(string item) : base(0)
                {
                    this.item = item;
                }
            }

            /// <summary>
            /// Builds the generic case from a base TypeReference and its argument list; its case
            /// index 3 is also the seed its hash starts from in GetHashCode.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            public static TypeReferenceId NewTypeGenericId(TypeReference item1, FSharpList<TypeReference> item2)
            {
                return new TypeGenericId(item1, item2);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeGenericId
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tests the stored tag instead of the runtime type, the same test the switches
                    // below use.
                    return _tag == AST.TypeReferenceId.Tags.TypeGenericId;
                }
            }

            /// <summary>
            /// Builds a union case from a list of member types; the list order matters, because
            /// CompareTo and Equals compare lists element by element.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            public static TypeReferenceId NewTypeUnion(FSharpList<TypeReference> item)
            {
                return new TypeUnion(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeUnion
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == AST.TypeReferenceId.Tags.TypeUnion;
                }
            }

            /// <summary>
            /// Wraps one TypeReference; comparison, equality and hashing of this case look only at
            /// that inner value.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            [DebuggerNonUserCode]
            public static TypeReferenceId NewTypeNullable(TypeReference item)
            {
                return new TypeNullable(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeNullable
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == AST.TypeReferenceId.Tags.TypeNullable;
                }
            }

            /// <summary>
            /// Each tuple in the list holds a StorageModifier, a string, a TypeReference and a
            /// bool; the list as a whole is compared, hashed and tested for equality, never the
            /// tuples one by one here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            [DebuggerNonUserCode]
            public static TypeReferenceId NewTypeTrait(FSharpList<Tuple<StorageModifier, string, TypeReference, bool>> item)
            {
                return new TypeTrait(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeTrait
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == AST.TypeReferenceId.Tags.TypeTrait;
                }
            }

            /// <summary>
            /// Builds a function case from a parameter-type list and a single second TypeReference;
            /// CompareTo and Equals check the list before the single value.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            [DebuggerNonUserCode]
            public static TypeReferenceId NewTypeFunc(FSharpList<TypeReference> item1, TypeReference item2)
            {
                return new TypeFunc(item1, item2);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeFunc
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == AST.TypeReferenceId.Tags.TypeFunc;
                }
            }

            /// <summary>
            /// Exposes the raw tag that IsX, CompareTo, Equals and GetHashCode all switch on;
            /// TypeId yields 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute, whose nq specifier drops the quotes around the
            /// returned text; the "%+0.8A" format differs from ToString's only in its width and
            /// precision flags.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<TypeReferenceId, string>, Unit, string, string, TypeReferenceId>("%+0.8A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Formats the whole value with FSharp.Core's "%+A" structured printer, so nested
            /// TypeReference and list fields appear in the text.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<TypeReferenceId, string>, Unit, string, string, TypeReferenceId>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Orders two values using FSharp.Core's GenericComparer for nested fields: by tag
            /// first, then field by field. Returns negative, zero or positive like any CompareTo.
            /// </summary>
            public int CompareTo(TypeReferenceId obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var thisTag = _tag;
                        // A tag difference decides the order alone; for example a case with tag 4
                        // against one with tag 7 gives 4 - 7 = -3, and no field is read.
                        int c = thisTag - obj._tag;
                        if (c == 0)
                        {
                            // Only reached when the tags match. Nested TypeReference and
                            // FSharpList fields are compared through this comparer, so their
                            // elements are ordered structurally.
                            IComparer comp = LanguagePrimitives.GenericComparer;

                            switch (Tag)
                            {
                                case AST.TypeReferenceId.Tags.TypeMember:
                                { //TypeMember
                                    TypeMember x = (TypeMember)this;
                                    TypeMember y = (TypeMember)obj;

                                    // The first field outranks the second; the string field is
                                    // consulted only when the first field compares equal.
                                    c = x.item1.CompareTo(y.item1, comp);

                                    if (c < 0) return c;
                                    else if (c > 0) return c;

                                    // Ordinal comparison orders by UTF-16 code units, so the
                                    // result does not depend on culture; for example "B" sorts
                                    // before "a".
                                    c = string.CompareOrdinal(x.item2, y.item2);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeList:
                                { //TypeList
                                    TypeList x = (TypeList)this;
                                    TypeList y = (TypeList)obj;

                                    // A list compares element by element, and a list that is a
                                    // prefix of another sorts first.
                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeGenericId:
                                { //TypeGenericId
                                    TypeGenericId x = (TypeGenericId)this;
                                    TypeGenericId y = (TypeGenericId)obj;

                                    c = x.item1.CompareTo(y.item1, comp);

                                    if (c < 0) return c;
                                    else if (c > 0) return c;

                                    // The argument lists are compared only after the base types
                                    // compare equal.
                                    c = x.item2.CompareTo(y.item2, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeUnion:
                                { //TypeUnion
                                    TypeUnion x = (TypeUnion)this;
                                    TypeUnion y = (TypeUnion)obj;

                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeNullable:
                                { //TypeNullable
                                    TypeNullable x = (TypeNullable)this;
                                    TypeNullable y = (TypeNullable)obj;

                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeTrait:
                                { //TypeTrait
                                    TypeTrait x = (TypeTrait)this;
                                    TypeTrait y = (TypeTrait)obj;

                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeFunc:
                                { //TypeFunc
                                    TypeFunc x = (TypeFunc)this;
                                    TypeFunc y = (TypeFunc)obj;

                                    c = x.item1.CompareTo(y.item1, comp);

                                    if (c < 0) return c;
                                    else if (c > 0) return c;

                                    c = x.item2.CompareTo(y.item2, comp);

                                    return c;
                                }

                                // Any tag not listed above is treated as TypeId; names are
                                // compared ordinally, like the string field of TypeMember.
                                default:
                                { //TypeId
                                    TypeId x = (TypeId)this;
                                    TypeId y = (TypeId)obj;

                                    c = string.CompareOrdinal(x.item, y.item);

                                    return c;
                                }
                            }
                        }

                        return c;
                    }

                    // A non-null value sorts after a null one.
                    return 1;
                }

                // With a null receiver, any non-null argument sorts first and two nulls compare
                // equal; this mirrors the branch above.
                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The explicit cast passes null through but throws InvalidCastException for an object
            /// that is not a TypeReferenceId.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((TypeReferenceId)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(TypeReferenceId), except that nested fields use the
            /// caller's comparer instead of GenericComparer; both switches must be kept in step.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // Cast up front so that a wrong argument type fails before any tag is read; null
                // still reaches the null branches below.
                var other = (TypeReferenceId)obj;

                if (this != null)
                {
                    if (other != null)
                    {
                        var thisTag = _tag;
                        int c = thisTag - other._tag;
                        if (c == 0)
                        {
                            // The branches match CompareTo(TypeReferenceId): the tag decides
                            // first, then the fields in the same order.
                            switch (Tag)
                            {
                                case AST.TypeReferenceId.Tags.TypeMember:
                                { //TypeMember
                                    TypeMember x = (TypeMember)this;
                                    TypeMember y = (TypeMember)other;

                                    c = x.item1.CompareTo(y.item1, comp);

                                    if (c < 0) return c;
                                    else if (c > 0) return c;

                                    c = string.CompareOrdinal(x.item2, y.item2);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeList:
                                { //TypeList
                                    TypeList x = (TypeList)this;
                                    TypeList y = (TypeList)other;

                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeGenericId:
                                { //TypeGenericId
                                    TypeGenericId x = (TypeGenericId)this;
                                    TypeGenericId y = (TypeGenericId)other;

                                    c = x.item1.CompareTo(y.item1, comp);

                                    if (c < 0) return c;
                                    else if (c > 0) return c;

                                    c = x.item2.CompareTo(y.item2, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeUnion:
                                { //TypeUnion
                                    TypeUnion x = (TypeUnion)this;
                                    TypeUnion y = (TypeUnion)other;

                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeNullable:
                                { //TypeNullable
                                    TypeNullable x = (TypeNullable)this;
                                    TypeNullable y = (TypeNullable)other;

                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeTrait:
                                { //TypeTrait
                                    TypeTrait x = (TypeTrait)this;
                                    TypeTrait y = (TypeTrait)other;

                                    c = x.item.CompareTo(y.item, comp);

                                    return c;
                                }

                                case AST.TypeReferenceId.Tags.TypeFunc:
                                { //TypeFunc
                                    TypeFunc x = (TypeFunc)this;
                                    TypeFunc y = (TypeFunc)other;

                                    c = x.item1.CompareTo(y.item1, comp);

                                    if (c < 0) return c;
                                    else if (c > 0) return c;

                                    c = x.item2.CompareTo(y.item2, comp);

                                    return c;
                                }

                                default:
                                { //TypeId
                                    TypeId x = (TypeId)this;
                                    TypeId y = (TypeId)other;

                                    c = string.CompareOrdinal(x.item, y.item);

                                    return c;
                                }
                            }
                        }

                        return c;
                    }

                    return 1;
                }

                if (other != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Folds the case seed and each field hash into num with the step num = -1640531527 +
            /// fieldHash + ((num &lt;&lt; 6) + (num &gt;&gt; 2)); arithmetic wraps silently on
            /// overflow. Nested fields hash through comp, string fields through string.GetHashCode.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;

                    switch (Tag)
                    {
                        case AST.TypeReferenceId.Tags.TypeMember:
                        { //TypeMember
                            TypeMember x = (TypeMember)this;

                            // Seed 1 sets this case apart from the others even when their field
                            // hashes are equal.
                            num = 1;
                            // A null string contributes 0 instead of throwing.
                            num = (-1640531527 + ((x.item2 == null) ? 0 : x.item2.GetHashCode())) + ((num << 6) + (num >> 2));
                            // In the two-field cases the second field is folded in before the
                            // first, so swapping the folding order would change every stored hash.
                            num = (-1640531527 + x.item1.GetHashCode(comp)) + ((num << 6) + (num >> 2));

                            return num;
                        }

                        case AST.TypeReferenceId.Tags.TypeList:
                        { //TypeList
                            TypeList x = (TypeList)this;

                            // Worked example: with seed 2, (2 << 6) + (2 >> 2) = 128 + 0 = 128, so
                            // the result is -1640531527 + listHash + 128.
                            num = 2;
                            num = (-1640531527 + x.item.GetHashCode(comp)) + ((num << 6) + (num >> 2));

                            return num;
                        }

                        case AST.TypeReferenceId.Tags.TypeGenericId:
                        { //TypeGenericId
                            TypeGenericId x = (TypeGenericId)this;

                            num = 3;
                            // As in the other two-field cases, the argument list is folded in
                            // first and the base type second.
                            num = (-1640531527 + x.item2.GetHashCode(comp)) + ((num << 6) + (num >> 2));
                            num = (-1640531527 + x.item1.GetHashCode(comp)) + ((num << 6) + (num >> 2));

                            return num;
                        }

                        case AST.TypeReferenceId.Tags.TypeUnion:
                        { //TypeUnion
                            TypeUnion x = (TypeUnion)this;

                            // Seed 4; the single-field cases differ only in their seed and which
                            // field they hash.
                            num = 4;
                            num = (-1640531527 + x.item.GetHashCode(comp)) + ((num << 6) + (num >> 2));

                            return num;
                        }

                        case AST.TypeReferenceId.Tags.TypeNullable:
                        { //TypeNullable
                            TypeNullable x = (TypeNullable)this;

                            num = 5;
                            num = (-1640531527 + x.item.GetHashCode(comp)) + ((num << 6) + (num >> 2));

                            return num;
                        }

                        case AST.TypeReferenceId.Tags.TypeTrait:
                        { //TypeTrait
                            TypeTrait x = (TypeTrait)this;

                            // The trait list hashes through comp, which reaches into each tuple
                            // element.
                            num = 6;
                            num = (-1640531527 + x.item.GetHashCode(comp)) + ((num << 6) + (num >> 2));

                            return num;
                        }

                        case AST.TypeReferenceId.Tags.TypeFunc:
                        { //TypeFunc
                            TypeFunc x = (TypeFunc)this;

                            // The single second field is folded in before the parameter list.
                            num = 7;
                            num = (-1640531527 + x.item2.GetHashCode(comp)) + ((num << 6) + (num >> 2));
                            num = (-1640531527 + x.item1.GetHashCode(comp)) + ((num << 6) + (num >> 2));

                            return num;
                        }

                        default:
                        { //TypeId
                            TypeId x = (TypeId)this;

                            // Worked example: for a null name, num = -1640531527 + 0 + ((0 << 6) +
                            // (0 >> 2)) = -1640531527.
                            num = 0;
                            num = (-1640531527 + ((x.item == null) ? 0 : x.item.GetHashCode())) + ((num << 6) + (num >> 2));

                            return num;
                        }
                    }
                }

                // Same fallback value as the null-receiver branches of CompareTo and Equals.
                return 0;
            }

            /// <summary>
            /// Uses FSharp.Core's GenericEqualityComparer, so hashing without a comparer goes
            /// through the same per-field path as GetHashCode(IEqualityComparer).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality with the caller's comparer: the tags must match, then each field
            /// is compared in order and any mismatch gives false.
            /// </summary>
            public bool Equals(TypeReferenceId obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var thisTag = _tag;

                        // A tag difference means different cases, which are never equal; the
                        // fields are never read.
                        int c = thisTag - obj._tag;
                        if (c == 0)
                        {
                            switch (Tag)
                            {
                                case AST.TypeReferenceId.Tags.TypeMember:
                                { //TypeMember
                                    TypeMember x = (TypeMember)this;

                                    TypeMember y = (TypeMember)obj;

                                    // The string field is checked only when the first field is
                                    // equal; string.Equals is ordinal and treats two nulls as
                                    // equal.
                                    if (x.item1.Equals(y.item1, comp))
                                    {
                                        return string.Equals(x.item2, y.item2);
                                    }

                                    return false;
                                }

                                case AST.TypeReferenceId.Tags.TypeList:
                                { //TypeList
                                    TypeList x = (TypeList)this;

                                    TypeList y = (TypeList)obj;

                                    return x.item.Equals(y.item, comp);
                                }

                                case AST.TypeReferenceId.Tags.TypeGenericId:
                                { //TypeGenericId
                                    TypeGenericId x = (TypeGenericId)this;

                                    TypeGenericId y = (TypeGenericId)obj;

                                    if (x.item1.Equals(y.item1, comp))
                                    {
                                        return x.item2.Equals(y.item2, comp);
                                    }

                                    return false;
                                }

                                case AST.TypeReferenceId.Tags.TypeUnion:
                                { //TypeUnion
                                    TypeUnion x = (TypeUnion)this;

                                    TypeUnion y = (TypeUnion)obj;

                                    return x.item.Equals(y.item, comp);
                                }

                                case AST.TypeReferenceId.Tags.TypeNullable:
                                { //TypeNullable
                                    TypeNullable x = (TypeNullable)this;

                                    TypeNullable y = (TypeNullable)obj;

                                    return x.item.Equals(y.item, comp);
                                }

                                case AST.TypeReferenceId.Tags.TypeTrait:
                                { //TypeTrait
                                    TypeTrait x = (TypeTrait)this;

                                    TypeTrait y = (TypeTrait)obj;

                                    return x.item.Equals(y.item, comp);
                                }

                                case AST.TypeReferenceId.Tags.TypeFunc:
                                { //TypeFunc
                                    TypeFunc x = (TypeFunc)this;

                                    TypeFunc y = (TypeFunc)obj;

                                    if (x.item1.Equals(y.item1, comp))
                                    {
                                        return x.item2.Equals(y.item2, comp);
                                    }

                                    return false;
                                }

                                default:
                                { //TypeId
                                    TypeId x = (TypeId)this;

                                    TypeId y = (TypeId)obj;

                                    return string.Equals(x.item, y.item);
                                }
                            }
                        }
                        // Tags differ, so the values are of different cases.
                        return false;
                    }
                    // A non-null value never equals null.
                    return false;
                }

                // With a null receiver, true only when the argument is also null.
                return obj == null;
            }

            /// <summary>
            /// An argument that is null or not a TypeReferenceId gives false without calling the
            /// typed overload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is TypeReferenceId x)
                {
                    return Equals(x, comp);
                }
                return false;
            }

            /// <summary>
            /// Equality without a comparer: nested TypeReference fields call their own Equals, and
            /// list fields use FSharp.Core's GenericEqualityERIntrinsic, which compares elements
            /// structurally.
            /// </summary>
            public bool Equals(TypeReferenceId obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var thisTag = _tag;

                        int c = thisTag - obj._tag;
                        if (c == 0)
                        {
                            switch (Tag)
                            {
                                case AST.TypeReferenceId.Tags.TypeMember:
                                { //TypeMember
                                    TypeMember x = (TypeMember)this;

                                    TypeMember y = (TypeMember)obj;

                                    // Calls the TypeReference Equals overload without a comparer,
                                    // so the nested value uses its own equality.
                                    if (x.item1.Equals(y.item1))
                                    {
                                        return string.Equals(x.item2, y.item2);
                                    }

                                    return false;
                                }

                                case AST.TypeReferenceId.Tags.TypeList:
                                { //TypeList
                                    TypeList x = (TypeList)this;

                                    TypeList y = (TypeList)obj;

                                    // Lists are equal when they have the same length and every
                                    // pair of elements is equal, in order.
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                                }

                                case AST.TypeReferenceId.Tags.TypeGenericId:
                                { //TypeGenericId
                                    TypeGenericId x = (TypeGenericId)this;

                                    TypeGenericId y = (TypeGenericId)obj;

                                    if (x.item1.Equals(y.item1))
                                    {
                                        // The argument lists are checked only after the base types
                                        // match.
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item2, y.item2);
                                    }

                                    return false;
                                }

                                case AST.TypeReferenceId.Tags.TypeUnion:
                                { //TypeUnion
                                    TypeUnion x = (TypeUnion)this;

                                    TypeUnion y = (TypeUnion)obj;

                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                                }

                                case AST.TypeReferenceId.Tags.TypeNullable:
                                { //TypeNullable
                                    TypeNullable x = (TypeNullable)this;

                                    TypeNullable y = (TypeNullable)obj;

                                    // The single inner TypeReference decides equality for this
                                    // case.
                                    return x.item.Equals(y.item);
                                }

                                case AST.TypeReferenceId.Tags.TypeTrait:
                                { //TypeTrait
                                    TypeTrait x = (TypeTrait)this;

                                    TypeTrait y = (TypeTrait)obj;

                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                                }

                                case AST.TypeReferenceId.Tags.TypeFunc:
                                { //TypeFunc
                                    TypeFunc x = (TypeFunc)this;

                                    TypeFunc y = (TypeFunc)obj;

                                    // The parameter lists are compared first; the single second
                                    // field is checked only when they match.
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item1, y.item1))
                                    {
                                        return x.item2.Equals(y.item2);
                                    }

                                    return false;
                                }

                                default:
                                { //TypeId
                                    TypeId x = (TypeId)this;

                                    TypeId y = (TypeId)obj;

                                    // Ordinal comparison of names, as in CompareTo; case and
                                    // culture are not ignored.
                                    return string.Equals(x.item, y.item);
                                }
                            }
                        }
                        return false;
                    }
                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Sealed so every case shares this tag-based equality; it goes through the typed
            /// overload and returns false for null or foreign types.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is TypeReferenceId x)
                {
                    return Equals(x);
                }
                return false;
            }
        }
    }
}
