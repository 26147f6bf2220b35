/*
 * Converts the compiler's dynamic type descriptions into TypeRef tokens, a tagged hierarchy with
 * five token kinds: qualified names, type parameters, generic applications, tuples and unions.
 * typeReffromType switches on the description's tag and maps primitives to fixed names. It wraps
 * lists and tables in core::List or core::Map generics and recurses into element, key, value,
 * tuple and union members, the last two through singleton converter function objects. TypeRef
 * gives equality, hashing and ordering that compare tags first and then each case's payload,
 * mostly through static helpers further down. That lets tokens sit in F# sets and be compared
 * element by element inside F# lists.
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
    /// <summary>
    /// Tokens that reference types in the DyScript language, and their conversion from type descriptions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TypeEmitToken
    {
        /// <summary>
        /// Builds the token for one type description, recursing into nested descriptions. For
        /// example, a List whose element is Int32 becomes GenericTypeToken("core::List",
        /// [QualifiedTypeToken "int32"]). The surrounding loop exists only so that a resolved
        /// Deferred description can be unwrapped in place instead of by a recursive call; every
        /// other case returns on its first pass.
        /// </summary>
        public static TypeRef typeReffromType(Types.DynamicType dynamicType)
        {
            while (true)
            {
                switch (dynamicType.Tag)
                {
                    // Primitive tags map to fixed lowercase names, so two descriptions with the
                    // same primitive tag always yield equal QualifiedTypeTokens.
                    case Types.DynamicType.Tags.Unit:
                        return TypeRef.NewQualifiedTypeToken("unit");
                    case Types.DynamicType.Tags.Any:
                        return TypeRef.NewQualifiedTypeToken("any");
                    case Types.DynamicType.Tags.String:
                        return TypeRef.NewQualifiedTypeToken("string");
                    case Types.DynamicType.Tags.Int8:
                        return TypeRef.NewQualifiedTypeToken("int8");
                    case Types.DynamicType.Tags.Int16:
                        return TypeRef.NewQualifiedTypeToken("int16");
                    case Types.DynamicType.Tags.Int32:
                        return TypeRef.NewQualifiedTypeToken("int32");
                    case Types.DynamicType.Tags.Int64:
                        return TypeRef.NewQualifiedTypeToken("int64");
                    case Types.DynamicType.Tags.UInt8:
                        return TypeRef.NewQualifiedTypeToken("uint8");
                    case Types.DynamicType.Tags.UInt16:
                        return TypeRef.NewQualifiedTypeToken("uint16");
                    case Types.DynamicType.Tags.UInt32:
                        return TypeRef.NewQualifiedTypeToken("uint32");
                    case Types.DynamicType.Tags.UInt64:
                        return TypeRef.NewQualifiedTypeToken("uint64");
                    // The real types are emitted as float32 and float64, not under their Real tag
                    // names, so anything that parses these tokens must expect the float spelling.
                    case Types.DynamicType.Tags.Real32:
                        return TypeRef.NewQualifiedTypeToken("float32");
                    case Types.DynamicType.Tags.Real64:
                        return TypeRef.NewQualifiedTypeToken("float64");
                    case Types.DynamicType.Tags.Bool:
                        return TypeRef.NewQualifiedTypeToken("bool");
                    // Records, traits and enums become plain qualified names taken from their
                    // descriptions, so any structure they carry is dropped. Two records with the
                    // same qualified name produce equal tokens.
                    case Types.DynamicType.Tags.Record:
                        {
                            Types.RecordTy record = ((Types.DynamicType.Record)dynamicType).item;
                            return TypeRef.NewQualifiedTypeToken(record.qualifiedNameValue);
                        }
                    case Types.DynamicType.Tags.Trait:
                        {
                            Types.TraitTy trait = ((Types.DynamicType.Trait)dynamicType).item;
                            return TypeRef.NewQualifiedTypeToken(trait.TraitName);
                        }
                    case Types.DynamicType.Tags.Enum:
                        {
                            Types.EnumType enumType = ((Types.DynamicType.Enum)dynamicType).item;
                            return TypeRef.NewQualifiedTypeToken(enumType.EnumName);
                        }
                    // The element type is converted recursively and placed in a one-item argument
                    // list, so nested lists become nested GenericTypeTokens.
                    case Types.DynamicType.Tags.List:
                        {
                            Types.DynamicType elementType = ((Types.DynamicType.List)dynamicType).item;
                            return TypeRef.NewGenericTypeToken("core::List", FSharpList<TypeRef>.Cons(typeReffromType(elementType), FSharpList<TypeRef>.Empty));
                        }
                    // item1 is the key and item2 the value, and the argument list keeps key before
                    // value. Table(String, Int32) becomes GenericTypeToken("core::Map", ["string";
                    // "int32"]). Swapping the order would change both equality and ordering of the
                    // resulting token.
                    case Types.DynamicType.Tags.Table:
                        {
                            Types.DynamicType.Table table = (Types.DynamicType.Table)dynamicType;
                            Types.DynamicType valueType = table.item2;
                            Types.DynamicType keyType = table.item1;
                            return TypeRef.NewGenericTypeToken("core::Map", FSharpList<TypeRef>.Cons(typeReffromType(keyType), FSharpList<TypeRef>.Cons(typeReffromType(valueType), FSharpList<TypeRef>.Empty)));
                        }
                    // Mapping a set yields a set, so members that convert to equal tokens collapse
                    // into one. Any and ForeignPtr both become "any", so a union of just those two
                    // yields a UnionTypeToken with a single element. Building this set relies on
                    // TypeRef's ordering.
                    case Types.DynamicType.Tags.UnionType:
                        {
                            FSharpSet<Types.DynamicType> members = ((Types.DynamicType.UnionType)dynamicType).item;
                            return TypeRef.NewUnionTypeToken(SetModule.Map<Types.DynamicType, TypeRef>(UnionElementConverter.Instance, members));
                        }
                    // Tuple elements are mapped with a list map, which keeps their order and any
                    // duplicates, unlike the union case.
                    case Types.DynamicType.Tags.TupleType:
                        {
                            FSharpList<Types.DynamicType> elements = ((Types.DynamicType.TupleType)dynamicType).item;
                            return TypeRef.NewTupleTypeToken(ListModule.Map<Types.DynamicType, TypeRef>(TupleElementConverter.Instance, elements));
                        }
                    // A deferred description carries an optional resolved type. When that option
                    // is None it is represented as null here, and the deferred name is emitted as
                    // a qualified token.
                    case Types.DynamicType.Tags.Deferred:
                        {
                            Types.DeferredType deferred = ((Types.DynamicType.Deferred)dynamicType).item;
                            FSharpOption<Types.DynamicType> resolved = deferred.tyOption;
                            if (resolved == null)
                            {
                                return TypeRef.NewQualifiedTypeToken(deferred.nameValue);
                            }
                            // Once a deferred type is resolved, the loop restarts on the resolved
                            // description. A chain of resolved deferred types is therefore walked
                            // until a non-deferred description or an unresolved name is reached.
                            dynamicType = resolved.Value;
                            continue;
                        }
                    // Generic descriptions carry the parameter name as a string, which becomes a
                    // TypeParameterToken rather than a qualified name, so a parameter and a type
                    // with the same name stay distinct.
                    case Types.DynamicType.Tags.Generic:
                        return TypeRef.NewTypeParameterToken(((Types.DynamicType.Generic)dynamicType).item);
                    // Foreign pointers have no dedicated token and are emitted as "any", which
                    // makes them indistinguishable from Any in the output.
                    case Types.DynamicType.Tags.ForeignPtr:
                        return TypeRef.NewQualifiedTypeToken("any");
                    default:
                        throw new Exception("Not implemented");
                }
            }
        }
        /// <summary>
        /// Base of the five token cases. Each case is a nested subclass whose constructor passes a
        /// fixed tag from 0 to 4, and the tag is the first key for equality, ordering and hashing.
        /// Instances are built only through the New factory methods, because the constructors are
        /// internal.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public abstract class TypeRef : IEquatable<TypeRef>, IStructuralEquatable, IComparable<TypeRef>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The case discriminator: 0 qualified, 1 type parameter, 2 generic, 3 tuple, 4 union.
            /// It is set once by the subclass constructor and never changes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
            [DebuggerNonUserCode]
            internal TypeRef(int _tag)
            {
                this._tag = _tag;
            }
            /// <summary>
            /// Factory for a fully named type such as "int32" or "core::Map". Each New method
            /// returns the matching subclass, typed as the base.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static TypeRef NewQualifiedTypeToken(string item)
            {
                return new TypeRef.QualifiedTypeToken(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsQualifiedTypeToken
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }
            /// <summary>
            /// Factory for a type-parameter reference, which carries just the parameter's name.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            public static TypeRef NewTypeParameterToken(string item)
            {
                return new TypeRef.TypeParameterToken(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeParameterToken
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }
            /// <summary>
            /// Factory for a generic application: item1 is the generic's name, and item2 holds the
            /// type arguments in order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            public static TypeRef NewGenericTypeToken(string item1, FSharpList<TypeRef> item2)
            {
                return new TypeRef.GenericTypeToken(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGenericTypeToken
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }
            /// <summary>
            /// Factory for a tuple. Element order is significant for equality and ordering.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            public static TypeRef NewTupleTypeToken(FSharpList<TypeRef> item)
            {
                return new TypeRef.TupleTypeToken(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTupleTypeToken
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }
            /// <summary>
            /// Factory for a union. Because members are held in an F# set, they are deduplicated
            /// and kept sorted by TypeRef's own ordering.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            public static TypeRef NewUnionTypeToken(FSharpSet<TypeRef> item)
            {
                return new TypeRef.UnionTypeToken(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUnionTypeToken
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }
            /// <summary>
            /// Exposes the discriminator; the Is properties above are simply tests of this value
            /// against each case number.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }
            /// <summary>
            /// Text the debugger shows for a token, produced with F# structured %A formatting of
            /// the whole case with its fields.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeRef, string>>(new PrintfFormat<FSharpFunc<TypeRef, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Formats the token with F# structured printing, so nested arguments, tuple elements
            /// and union members appear recursively.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeRef, string>>(new PrintfFormat<FSharpFunc<TypeRef, string>, Unit, string, string, TypeRef>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders tokens by tag first, then by payload. A non-null token always sorts after
            /// null. Tags differ by at most 4, so subtracting them cannot overflow: a
            /// QualifiedTypeToken (0) against a UnionTypeToken (4) gives -4. Only tokens with equal
            /// tags reach CompareTypeReferences, which relies on both sides being the same
            /// subclass.
            /// </summary>
            public int CompareTo(TypeRef obj)
            {
                if (ReferenceEquals(this, obj))
                {
                    return 0;
                }
                else if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return TypeEmitToken.CompareTypeReferences(this, obj, null);
                    }
                    return tag - tag2;
                }
                else
                {
                    return 1;
                }
            }
            /// <summary>
            /// Non-generic IComparable entry. The cast throws for an object that is not a TypeRef,
            /// and a null argument falls through to the null branch and returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((TypeRef)obj);
            }
            /// <summary>
            /// Same tag-then-payload order as CompareTo(TypeRef), but the caller's comparer is
            /// passed down, so nested lists and sets are compared with it rather than with the
            /// default comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                TypeRef type = (TypeRef)obj;
                if (ReferenceEquals(this, type))
                {
                    return 0;
                }
                else if (type != null)
                {
                    int tag = _tag;
                    int tag2 = type._tag;
                    if (tag == tag2)
                    {
                        return TypeEmitToken.CompareTypeReferencesWithComparer(comp, this, type, null);
                    }
                    return tag - tag2;
                }
                else
                {
                    return 1;
                }
            }
            /// <summary>
            /// Hashes with the supplied comparer, which reaches only list and set payloads; string
            /// payloads always use string.GetHashCode.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return TypeEmitToken.GetTypeReferenceHashCode(comp, this, null);
            }
            /// <summary>
            /// Default hash, using F#'s generic equality comparer so it agrees with the
            /// comparer-based equality for the same payloads.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Reference-equal tokens short-circuit to true and null gives false. Otherwise the
            /// work goes to TypeReferencesEqual, which checks the tags again before comparing
            /// payloads.
            /// </summary>
            public bool Equals(TypeRef obj, IEqualityComparer comp)
            {
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                else if (obj != null)
                {
                    return TypeEmitToken.TypeReferencesEqual(this, obj, comp, null);
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// Any object that is not a TypeRef, including null, is simply unequal rather than an
            /// error.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is TypeRef type)
                {
                    return Equals(type, comp);
                }
                return false;
            }
            /// <summary>
            /// Equality without an external comparer. Tags must match, then payloads are compared
            /// case by case: strings with string.Equals, and lists and sets with F#'s structural
            /// equality, which recurses back into this method for nested tokens.
            /// </summary>
            public bool Equals(TypeRef obj)
            {
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                else if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        switch (Tag)
                        {
                            case 1:
                                {
                                    TypeRef.TypeParameterToken parameter = (TypeRef.TypeParameterToken)this;
                                    TypeRef.TypeParameterToken otherParameter = (TypeRef.TypeParameterToken)obj;
                                    return string.Equals(parameter.item, otherParameter.item);
                                }
                            case 2:
                                {
                                    TypeRef.GenericTypeToken generic = (TypeRef.GenericTypeToken)this;
                                    TypeRef.GenericTypeToken otherGeneric = (TypeRef.GenericTypeToken)obj;
                                    // A generic token equals another only if the names match and
                                    // the argument lists have the same length and pairwise equal
                                    // elements, so core::List[int32] differs from
                                    // core::List[int64].
                                    return string.Equals(generic.item1, otherGeneric.item1) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(generic.item2, otherGeneric.item2);
                                }
                            case 3:
                                {
                                    TypeRef.TupleTypeToken tuple = (TypeRef.TupleTypeToken)this;
                                    TypeRef.TupleTypeToken otherTuple = (TypeRef.TupleTypeToken)obj;
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(tuple.item, otherTuple.item);
                                }
                            case 4:
                                {
                                    TypeRef.UnionTypeToken union = (TypeRef.UnionTypeToken)this;
                                    TypeRef.UnionTypeToken otherUnion = (TypeRef.UnionTypeToken)obj;
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(union.item, otherUnion.item);
                                }
                            // Tag 0 and any other value fall here. Only tags 0 to 4 are ever
                            // assigned, so in practice this branch handles qualified tokens.
                            case 0:
                            default:
                                {
                                    TypeRef.QualifiedTypeToken qualified = (TypeRef.QualifiedTypeToken)this;
                                    TypeRef.QualifiedTypeToken otherQualified = (TypeRef.QualifiedTypeToken)obj;
                                    return string.Equals(qualified.item, otherQualified.item);
                                }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// Overrides object equality to route through the typed Equals, so collections and
            /// dictionaries see the same structural equality.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is TypeRef type)
                {
                    return Equals(type);
                }
                return false;
            }
            /// <summary>
            /// Case 0: a type referenced by its full name. item holds the name exactly as
            /// typeReffromType produced it.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(QualifiedTypeTokenProxy))]
            public class QualifiedTypeToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                internal QualifiedTypeToken(string item) : base(0)
                {
                    this.item = item;
                }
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
            }
            /// <summary>
            /// Case 1: a reference to a generic type parameter by name.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TypeParameterTokenProxy))]
            public class TypeParameterToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                internal TypeParameterToken(string item) : base(1)
                {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            /// <summary>
            /// Case 2: a named generic applied to an ordered list of type arguments, such as
            /// core::Map with key and value.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(GenericTypeTokenProxy))]
            public class GenericTypeToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<TypeRef> item2;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                internal GenericTypeToken(string item1, FSharpList<TypeRef> item2) : base(2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item1;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public FSharpList<TypeRef> Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item2;
                    }
                }
            }
            /// <summary>
            /// Case 3: a tuple of ordered element types.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TupleTypeTokenProxy))]
            public class TupleTypeToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<TypeRef> item;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                internal TupleTypeToken(FSharpList<TypeRef> item) : base(3)
                {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public FSharpList<TypeRef> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            /// <summary>
            /// Case 4: a union whose members are a sorted, duplicate-free set of tokens.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(UnionTypeTokenProxy))]
            public class UnionTypeToken : TypeRef
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpSet<TypeRef> item;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                internal UnionTypeToken(FSharpSet<TypeRef> item) : base(4)
                {
                    this.item = item;
                }
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public FSharpSet<TypeRef> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            /// <summary>
            /// Debugger view for QualifiedTypeToken. The DebuggerTypeProxy attribute on the case
            /// points here, so the debugger shows Item instead of the hidden field. The other
            /// proxies below do the same for their cases.
            /// </summary>
            [SpecialName]
            internal class QualifiedTypeTokenProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal QualifiedTypeToken _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                public QualifiedTypeTokenProxy(QualifiedTypeToken obj)
                {
                    _obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class TypeParameterTokenProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TypeParameterToken _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                public TypeParameterTokenProxy(TypeParameterToken obj)
                {
                    _obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class GenericTypeTokenProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal GenericTypeToken _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                public GenericTypeTokenProxy(GenericTypeToken obj)
                {
                    _obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public FSharpList<TypeRef> Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }
            }
            [SpecialName]
            internal class TupleTypeTokenProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TupleTypeToken _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                public TupleTypeTokenProxy(TupleTypeToken obj)
                {
                    _obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public FSharpList<TypeRef> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
            [SpecialName]
            internal class UnionTypeTokenProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal UnionTypeToken _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeRef))]
                [DebuggerNonUserCode]
                public UnionTypeTokenProxy(UnionTypeToken obj)
                {
                    _obj = obj;
                }
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public FSharpSet<TypeRef> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }
        /// <summary>
        /// Payload ordering for two tokens already known to share a tag. It casts both to the same
        /// subclass, so calling it with mismatched tags throws. Strings compare ordinally, so "Int"
        /// sorts before "int". The unitVar argument is never read, and the callers in this class
        /// pass null.
        /// </summary>
        internal static int CompareTypeReferences(TypeEmitToken.TypeRef @this, TypeEmitToken.TypeRef obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 1:
                    {
                        TypeEmitToken.TypeRef.TypeParameterToken type = (TypeEmitToken.TypeRef.TypeParameterToken)@this;
                        TypeEmitToken.TypeRef.TypeParameterToken typeParameterToken = (TypeEmitToken.TypeRef.TypeParameterToken)obj;
                        return string.CompareOrdinal(type.item, typeParameterToken.item);
                    }
                case 2:
                    {
                        TypeEmitToken.TypeRef.GenericTypeToken type = (TypeEmitToken.TypeRef.GenericTypeToken)@this;
                        TypeEmitToken.TypeRef.GenericTypeToken genericTypeToken = (TypeEmitToken.TypeRef.GenericTypeToken)obj;
                        // A generic sorts by name first and compares arguments only on a tie.
                        // core::List against core::Map is decided by 'L' before 'M', whatever the
                        // arguments are.
                        int num = string.CompareOrdinal(type.item1, genericTypeToken.item1);
                        if (num != 0)
                        {
                            return num;
                        }
                        // Argument lists compare element by element through F#'s generic comparer,
                        // which calls back into TypeRef.CompareTo for each token. When one list is
                        // a prefix of the other, the shorter one sorts first.
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        FSharpList<TypeEmitToken.TypeRef> item = type.item2;
                        FSharpList<TypeEmitToken.TypeRef> item2 = genericTypeToken.item2;
                        return item.CompareTo(item2, genericComparer);
                    }
                case 3:
                    {
                        TypeEmitToken.TypeRef.TupleTypeToken type = (TypeEmitToken.TypeRef.TupleTypeToken)@this;
                        TypeEmitToken.TypeRef.TupleTypeToken tupleTypeToken = (TypeEmitToken.TypeRef.TupleTypeToken)obj;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        FSharpList<TypeEmitToken.TypeRef> item = type.item;
                        FSharpList<TypeEmitToken.TypeRef> item2 = tupleTypeToken.item;
                        return item.CompareTo(item2, genericComparer);
                    }
                case 4:
                    {
                        TypeEmitToken.TypeRef.UnionTypeToken type = (TypeEmitToken.TypeRef.UnionTypeToken)@this;
                        TypeEmitToken.TypeRef.UnionTypeToken unionTypeToken = (TypeEmitToken.TypeRef.UnionTypeToken)obj;
                        // Union sets compare structurally through the generic comparer, so two
                        // unions with the same members in any construction order compare as 0.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, type.item, unionTypeToken.item);
                    }
                case 0:
                default:
                    {
                        TypeEmitToken.TypeRef.QualifiedTypeToken type = (TypeEmitToken.TypeRef.QualifiedTypeToken)@this;
                        TypeEmitToken.TypeRef.QualifiedTypeToken qualifiedTypeToken = (TypeEmitToken.TypeRef.QualifiedTypeToken)obj;
                        return string.CompareOrdinal(type.item, qualifiedTypeToken.item);
                    }
            }
        }

        internal static int CompareTypeReferencesWithComparer(IComparer comp, TypeEmitToken.TypeRef @this, TypeEmitToken.TypeRef objTemp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 1:
                    {
                        TypeEmitToken.TypeRef.TypeParameterToken type = (TypeEmitToken.TypeRef.TypeParameterToken)@this;
                        TypeEmitToken.TypeRef.TypeParameterToken typeParameterToken = (TypeEmitToken.TypeRef.TypeParameterToken)objTemp;
                        return string.CompareOrdinal(type.item, typeParameterToken.item);
                    }
                case 2:
                    {
                        TypeEmitToken.TypeRef.GenericTypeToken type = (TypeEmitToken.TypeRef.GenericTypeToken)@this;
                        TypeEmitToken.TypeRef.GenericTypeToken genericTypeToken = (TypeEmitToken.TypeRef.GenericTypeToken)objTemp;
                        int num = string.CompareOrdinal(type.item1, genericTypeToken.item1);
                        if (num != 0)
                        {
                            return num;
                        }
                        FSharpList<TypeEmitToken.TypeRef> item = type.item2;
                        FSharpList<TypeEmitToken.TypeRef> item2 = genericTypeToken.item2;
                        return item.CompareTo(item2, comp);
                    }
                case 3:
                    {
                        TypeEmitToken.TypeRef.TupleTypeToken type = (TypeEmitToken.TypeRef.TupleTypeToken)@this;
                        TypeEmitToken.TypeRef.TupleTypeToken tupleTypeToken = (TypeEmitToken.TypeRef.TupleTypeToken)objTemp;
                        FSharpList<TypeEmitToken.TypeRef> item = type.item;
                        FSharpList<TypeEmitToken.TypeRef> item2 = tupleTypeToken.item;
                        return item.CompareTo(item2, comp);
                    }
                case 4:
                    {
                        TypeEmitToken.TypeRef.UnionTypeToken type = (TypeEmitToken.TypeRef.UnionTypeToken)@this;
                        TypeEmitToken.TypeRef.UnionTypeToken unionTypeToken = (TypeEmitToken.TypeRef.UnionTypeToken)objTemp;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, type.item, unionTypeToken.item);
                    }
                case 0:
                default:
                    {
                        TypeEmitToken.TypeRef.QualifiedTypeToken type = (TypeEmitToken.TypeRef.QualifiedTypeToken)@this;
                        TypeEmitToken.TypeRef.QualifiedTypeToken qualifiedTypeToken = (TypeEmitToken.TypeRef.QualifiedTypeToken)objTemp;
                        return string.CompareOrdinal(type.item, qualifiedTypeToken.item);
                    }
            }
        }

        /// <summary>
        /// Mixes the tag into the payload hash so that different cases with the same string rarely
        /// collide. The step is num = constant + (payloadHash + (num &lt;&lt; 6) + (num &gt;&gt;
        /// 2)), starting from the tag. That adds 0 for tag 0, 64 for tag 1, 128 for tag 2, 192 for
        /// tag 3 and 257 for tag 4. A null string contributes 0.
        /// </summary>
        internal static int GetTypeReferenceHashCode(IEqualityComparer comp, TypeEmitToken.TypeRef @this, Unit unitVar)
        {
            int num;
            switch (@this.Tag)
            {
                case 1:
                    {
                        TypeEmitToken.TypeRef.TypeParameterToken obj = (TypeEmitToken.TypeRef.TypeParameterToken)@this;
                        num = 1;
                        string item = obj.item;
                        int itemHash = item == null ? 0 : item.GetHashCode();
                        num = -1640531527 + (itemHash + (num << 6) + (num >> 2));
                        return num;
                    }
                case 2:
                    {
                        TypeEmitToken.TypeRef.GenericTypeToken obj = (TypeEmitToken.TypeRef.GenericTypeToken)@this;
                        num = 2;
                        // For generics the argument list is hashed first, and its result becomes
                        // num for mixing in the name's hash. Swapping the two steps would change
                        // every generic token's hash, which does not matter for equality but would
                        // change hash-based ordering in any stored tables.
                        num = -1640531527 + (obj.item2.GetHashCode(comp) + (num << 6) + (num >> 2));
                        string item = obj.item1;
                        int itemHash = item == null ? 0 : item.GetHashCode();
                        num = -1640531527 + (itemHash + (num << 6) + (num >> 2));
                        return num;
                    }
                case 3:
                    {
                        TypeEmitToken.TypeRef.TupleTypeToken obj = (TypeEmitToken.TypeRef.TupleTypeToken)@this;
                        num = 3;
                        num = -1640531527 + (obj.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                        return num;
                    }
                case 4:
                    {
                        TypeEmitToken.TypeRef.UnionTypeToken obj = (TypeEmitToken.TypeRef.UnionTypeToken)@this;
                        num = 4;
                        // The set's hash is taken through the comparer, so it depends only on its
                        // members, and equal sets give equal hashes however they were built.
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj.item) + (num << 6) + (num >> 2));
                        return num;
                    }
                case 0:
                default:
                    {
                        TypeEmitToken.TypeRef.QualifiedTypeToken obj = (TypeEmitToken.TypeRef.QualifiedTypeToken)@this;
                        num = 0;
                        string item = obj.item;
                        int itemHash = item == null ? 0 : item.GetHashCode();
                        num = -1640531527 + (itemHash + (num << 6) + (num >> 2));
                        return num;
                    }
            }
        }

        /// <summary>
        /// Equality between two non-null tokens, using the supplied comparer for list and set
        /// payloads and string.Equals for names. Unlike the comparison helpers, it checks the tags
        /// itself, so tokens of different cases return false instead of failing a cast.
        /// </summary>
        internal static bool TypeReferencesEqual(TypeEmitToken.TypeRef @this, TypeEmitToken.TypeRef obj, IEqualityComparer comp, Unit unitVar)
        {
            int tag = @this._tag;
            int tag2 = obj._tag;
            if (tag != tag2)
            {
                return false;
            }
            switch (@this.Tag)
            {
                case 1:
                    {
                        TypeEmitToken.TypeRef.TypeParameterToken type = (TypeEmitToken.TypeRef.TypeParameterToken)@this;
                        TypeEmitToken.TypeRef.TypeParameterToken other = (TypeEmitToken.TypeRef.TypeParameterToken)obj;
                        return string.Equals(type.item, other.item);
                    }
                case 2:
                    {
                        TypeEmitToken.TypeRef.GenericTypeToken type = (TypeEmitToken.TypeRef.GenericTypeToken)@this;
                        TypeEmitToken.TypeRef.GenericTypeToken other = (TypeEmitToken.TypeRef.GenericTypeToken)obj;
                        // Names are checked before the argument lists, so a mismatch in the
                        // generic's name skips comparing the arguments entirely.
                        return string.Equals(type.item1, other.item1) && type.item2.Equals(other.item2, comp);
                    }
                case 3:
                    {
                        TypeEmitToken.TypeRef.TupleTypeToken type = (TypeEmitToken.TypeRef.TupleTypeToken)@this;
                        TypeEmitToken.TypeRef.TupleTypeToken other = (TypeEmitToken.TypeRef.TupleTypeToken)obj;
                        return type.item.Equals(other.item, comp);
                    }
                case 4:
                    {
                        TypeEmitToken.TypeRef.UnionTypeToken type = (TypeEmitToken.TypeRef.UnionTypeToken)@this;
                        TypeEmitToken.TypeRef.UnionTypeToken other = (TypeEmitToken.TypeRef.UnionTypeToken)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, type.item, other.item);
                    }
                case 0:
                default:
                    {
                        TypeEmitToken.TypeRef.QualifiedTypeToken type = (TypeEmitToken.TypeRef.QualifiedTypeToken)@this;
                        TypeEmitToken.TypeRef.QualifiedTypeToken other = (TypeEmitToken.TypeRef.QualifiedTypeToken)obj;
                        return string.Equals(type.item, other.item);
                    }
            }
        }

        /// <summary>
        /// Function object that converts one tuple element by calling typeReffromType. A single
        /// shared Instance is handed to the list map in the TupleType case.
        /// </summary>
        [Serializable]
        internal sealed class TupleElementConverter : FSharpFunc<Types.DynamicType, TypeRef>
        {
            [DebuggerNonUserCode]
            internal TupleElementConverter()
            {
            }
            public override TypeRef Invoke(Types.DynamicType dynamicType)
            {
                return TypeEmitToken.typeReffromType(dynamicType);
            }
            /// <summary>
            /// One shared converter; it holds no state, so reusing it across calls and threads
            /// changes nothing in the results.
            /// </summary>
            internal static readonly TupleElementConverter Instance = new TupleElementConverter();
        }
        /// <summary>
        /// Same conversion as TupleElementConverter, but used by the set map in the UnionType case,
        /// where equal results merge into one set member.
        /// </summary>
        [Serializable]
        internal sealed class UnionElementConverter : FSharpFunc<Types.DynamicType, TypeRef>
        {
            [DebuggerNonUserCode]
            internal UnionElementConverter()
            {
            }
            public override TypeRef Invoke(Types.DynamicType dynamicType)
            {
                return TypeEmitToken.typeReffromType(dynamicType);
            }
            /// <summary>
            /// Shared stateless instance passed to SetModule.Map for every union conversion.
            /// </summary>
            internal static readonly UnionElementConverter Instance = new UnionElementConverter();
        }
    }
}
