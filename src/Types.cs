/*
 * Turns parsed type references into DynamicType values and provides ordering, hashing, structural
 * equality and generic unification over that union. typeOfAST walks the AST recursively and uses
 * BuiltinTypeOf for plain names, which maps unrecognised names to a deferred type.
 * AreStructurallyEqual uses typeHash values as a visited set so that nested union types are not
 * compared forever. TryUnifyGeneric writes into the ref cell stored in the generic environment, so
 * the first successful binding of a generic name holds for every later call that shares that map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using String = System.String;

namespace DyScriptCompiler;

using GenericParameter = Tuple<Types.ConstrainedType, FSharpRef<FSharpOption<Types.DynamicType>>>;

public static partial class Types {
    internal static int CompareDyTy(DynamicType @this, DynamicType obj, Unit unitVar) {
        // The same generic comparer is passed into every payload's CompareTo, so nested types are
        // compared structurally all the way down.
        IComparer comparer = LanguagePrimitives.GenericComparer;
        if (@this.IsRecord) {
            Types.RecordTy left = ((DynamicType.Record)@this).item;
            Types.RecordTy right = ((DynamicType.Record)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsTrait) {
            Types.TraitTy left = ((DynamicType.Trait)@this).item;
            Types.TraitTy right = ((DynamicType.Trait)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsComplexTrait) {
            Types.ComplexTraitTy left = ((DynamicType.ComplexTrait)@this).item;
            Types.ComplexTraitTy right = ((DynamicType.ComplexTrait)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsFunc) {
            Types.FunType left = ((DynamicType.Func)@this).item;
            Types.FunType right = ((DynamicType.Func)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsEnum) {
            Types.EnumType left = ((DynamicType.Enum)@this).item;
            Types.EnumType right = ((DynamicType.Enum)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsList) {
            DynamicType left = ((DynamicType.List)@this).item;
            DynamicType right = ((DynamicType.List)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsTable) {
            DynamicType.Table left = (DynamicType.Table)@this;
            DynamicType.Table right = (DynamicType.Table)obj;
            // Tables compare lexicographically: the second component decides only when the first
            // components tie.
            int result = left.item1.CompareTo(right.item1, comparer);
            if (result != 0) {
                return result;
            }
            return left.item2.CompareTo(right.item2, comparer);
        } else if (@this.IsNullable) {
            DynamicType left = ((DynamicType.Nullable)@this).item;
            DynamicType right = ((DynamicType.Nullable)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsUnionType) {
            FSharpSet<DynamicType> left = ((DynamicType.UnionType)@this).item;
            FSharpSet<DynamicType> right = ((DynamicType.UnionType)obj).item;
            // Sets are compared through F#'s generic comparison with the comparer, not through a
            // CompareTo call on the set.
            return LanguagePrimitives.GenericComparisonWithComparer(comparer, left, right);
        } else if (@this.IsTupleType) {
            FSharpList<DynamicType> left = ((DynamicType.TupleType)@this).item;
            FSharpList<DynamicType> right = ((DynamicType.TupleType)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsDeferred) {
            Types.DeferredType left = ((DynamicType.Deferred)@this).item;
            Types.DeferredType right = ((DynamicType.Deferred)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsPending) {
            FSharpRef<Types.PendingType> left = ((DynamicType.Pending)@this).item;
            FSharpRef<Types.PendingType> right = ((DynamicType.Pending)obj).item;
            return left.CompareTo(right, comparer);
        } else if (@this.IsGeneric) {
            // Generic type names are compared by ordinal string comparison, so the result depends
            // on culture-independent character codes.
            return String.CompareOrdinal(((DynamicType.Generic)@this).item, ((DynamicType.Generic)obj).item);
        } else {
            // Cases without a payload (Unit, Any, the numeric types and so on) reach here, so any
            // two of the same case compare as equal.
            return 0;
        }
    }

    /// <summary>
    /// _arg1 must be a TypeId; any other case fails the cast. Name matching is exact and
    /// case-sensitive, and several aliases share a result: "int" and "int32" both give Int32,
    /// "byte" gives UInt8, and "float" gives Real32. A name such as "Int" or "Point" matches
    /// nothing and becomes a DeferredType that holds the name with a null first argument.
    /// </summary>
    internal static DynamicType BuiltinTypeOf(AST.TypeReferenceId _arg1, Unit unitVar) {
        AST.TypeReferenceId.TypeId bind = (AST.TypeReferenceId.TypeId)_arg1;
        String helper = bind.item;
        if (string.Equals(helper, "unit")) {
            return DynamicType.Unit;
        } else if (string.Equals(helper, "any")) {
            return DynamicType.Any;
        } else if (string.Equals(helper, "string")) {
            return DynamicType.String;
        } else if (string.Equals(helper, "int8")) {
            return DynamicType.Int8;
        } else if (string.Equals(helper, "int16")) {
            return DynamicType.Int16;
        } else if (string.Equals(helper, "int") || string.Equals(helper, "int32")) {
            return DynamicType.Int32;
        } else if (string.Equals(helper, "int64")) {
            return DynamicType.Int64;
        } else if (string.Equals(helper, "uint8") || string.Equals(helper, "byte")) {
            return DynamicType.UInt8;
        } else if (string.Equals(helper, "uint16")) {
            return DynamicType.UInt16;
        } else if (string.Equals(helper, "uint") || string.Equals(helper, "uint32")) {
            return DynamicType.UInt32;
        } else if (string.Equals(helper, "uint64")) {
            return DynamicType.UInt64;
        } else if (string.Equals(helper, "f32") || string.Equals(helper, "float")) {
            return DynamicType.Real32;
        } else if (string.Equals(helper, "f64") || string.Equals(helper, "double")) {
            return DynamicType.Real64;
        } else if (string.Equals(helper, "bool")) {
            return DynamicType.Bool;
        } else {
            return DynamicType.NewDeferred(new DeferredType(null, helper));
        }
    }

    /// <summary>
    /// Recursively turns an AST type reference into a DynamicType, descending through each nested
    /// TypeReference's typeId.
    /// </summary>
    public static DynamicType typeOfAST(AST.TypeReferenceId _arg1) {
        if (_arg1.IsTypeId) {
            return BuiltinTypeOf(_arg1, null);
        } else if (_arg1.IsTypeNullable) {
            AST.TypeReferenceId.TypeNullable bind = (AST.TypeReferenceId.TypeNullable)_arg1;
            AST.TypeReference item = bind.item;
            // A nullable reference wraps the converted inner type, so "int?"-style nesting yields
            // Nullable(Int32).
            return DynamicType.NewNullable(typeOfAST(item.typeId));
        } else if (_arg1.IsTypeUnion) {
            AST.TypeReferenceId.TypeUnion bind = (AST.TypeReferenceId.TypeUnion)_arg1;
            FSharpList<AST.TypeReference> item = bind.item;
            FSharpList<DynamicType> helper = ListModule.Map(TypeReferenceToDyTy.Instance, item);
            // Building a set drops duplicates and source order, so a union that names the same
            // type twice yields a set with one member.
            FSharpSet<DynamicType> set = SetModule.OfSeq(helper);
            return DynamicType.NewUnionType(set);
        } else if (_arg1.IsTypeTrait) {
            AST.TypeReferenceId.TypeTrait bind = (AST.TypeReferenceId.TypeTrait)_arg1;
            FSharpList<Tuple<Modifiers.StorageModifier, String, AST.TypeReference, bool>> item = bind.item;
            FSharpList<Types.RecordMemberType> members = ListModule.Map(TraitMemberFactory.Instance, item);
            // A trait written inline gets an empty constraint list and an empty name. typeHash and
            // AreStructurallyEqual treat traits with equal names alike, so all inline traits hash
            // and compare the same there.
            return DynamicType.NewTrait(new TraitTy(FSharpList<ConstrainedType>.Empty, members, ""));
        } else if (_arg1.IsTypeFunc) {
            AST.TypeReferenceId.TypeFunc bind = (AST.TypeReferenceId.TypeFunc)_arg1;
            AST.TypeReference item = bind.item2;
            FSharpList<AST.TypeReference> helper = bind.item1;
            FSharpList<DynamicType> helper2 = ListModule.Map(TypeReferenceToDyTyConverter.Instance, helper);
            // The parameter list is converted element by element; the return type is converted
            // recursively through typeOfAST.
            return DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, helper2, typeOfAST(item.typeId), false));
        } else if (_arg1.IsTypeGenericId) {
            // Only two generic forms are recognised: a plain name "Map" with exactly two arguments
            // and a plain name "List" with exactly one.
            AST.TypeReferenceId.TypeGenericId bind = (AST.TypeReferenceId.TypeGenericId)_arg1;
            AST.TypeReference typeReference = bind.item1;
            FSharpList<AST.TypeReference> helper = bind.item2;
            FSharpList<DynamicType> helper2 = ListModule.Map(TypeReferenceToDyTyMapper.Instance, helper);
            AST.TypeReferenceId helperId = typeReference.typeId;
            if (helperId.IsTypeId) {
                AST.TypeReferenceId.TypeId helper3 = (AST.TypeReferenceId.TypeId)helperId;
                // A null TailOrNull means the argument list is empty, so zero arguments fall
                // through to the exception.
                if (helper2.TailOrNull is not null) {
                    FSharpList<DynamicType> tkvp = helper2;
                    // For [A; B] the tail [B] has a non-null tail (the empty list), so this branch
                    // is taken. For a single [A] the tail is the empty list, whose TailOrNull is
                    // null, so the else branch handles it.
                    if (tkvp.TailOrNull.TailOrNull is not null) {
                        FSharpList<DynamicType> rest = tkvp.TailOrNull;
                        // rest.TailOrNull.TailOrNull is null only when exactly two arguments were
                        // given. Three or more arguments, or a name other than "Map", skip the
                        // return and end at the exception.
                        if (rest.TailOrNull.TailOrNull is null && String.Equals(helper3.item, "Map")) {
                            DynamicType key = rest.HeadOrDefault;
                            DynamicType value = tkvp.HeadOrDefault;
                            // Tracing Map<A, B>: tkvp is [A; B] and rest is [B], so value is A and
                            // key is B, and the result is Table(A, B), with the arguments in
                            // written order.
                            return DynamicType.NewTable(value, key);
                        }
                    } else {
                        // With exactly one argument, only the name "List" is accepted. "Set<int>",
                        // for example, throws below.
                        if (String.Equals(helper3.item, "List")) {
                            DynamicType typ = tkvp.HeadOrDefault;
                            return DynamicType.NewList(typ);
                        }
                    }
                }
            }
            // Reached by every generic form not matched above, including a generic whose base is
            // not a plain TypeId.
            throw new System.Exception("Complex generic type not implemented");
        } else {
            // Any other reference case has no conversion and throws.
            throw new System.Exception("Complex AST type resolution not supported");
        }
    }

    /// <summary>
    /// Payload-less cases hash as their shared case value. Named types hash by name alone, and a
    /// null name gives 0. Function types, and every case not listed here (tables, tuples, deferred,
    /// pending and generic types), throw.
    /// </summary>
    internal static int typeHash(DynamicType _arg1) {
        if (_arg1.IsUnit) {
            return DynamicType.Unit.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsAny) {
            return DynamicType.Any.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsNull) {
            return DynamicType.Null.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsString) {
            return DynamicType.String.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsInt8) {
            return DynamicType.Int8.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsInt16) {
            return DynamicType.Int16.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsInt32) {
            return DynamicType.Int32.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsInt64) {
            return DynamicType.Int64.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsUInt8) {
            return DynamicType.UInt8.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsUInt16) {
            return DynamicType.UInt16.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsUInt32) {
            return DynamicType.UInt32.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsUInt64) {
            return DynamicType.UInt64.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsReal32) {
            return DynamicType.Real32.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsReal64) {
            return DynamicType.Real64.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsBool) {
            return DynamicType.Bool.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsRecord) {
            DynamicType.Record bind = (DynamicType.Record)_arg1;
            Types.RecordTy record = bind.item;
            // Two records with the same qualified name hash equally whatever their members, which
            // matches how AreStructurallyEqual compares records.
            return record.qualifiedNameValue switch { var helper when helper is not null => helper.GetHashCode(), _ => 0 };
        } else if (_arg1.IsTrait) {
            DynamicType.Trait bind = (DynamicType.Trait)_arg1;
            Types.TraitTy trait = bind.item;
            return trait.TraitName switch { var helper when helper is not null => helper.GetHashCode(), _ => 0 };
        } else if (_arg1.IsComplexTrait) {
            DynamicType.ComplexTrait bind = (DynamicType.ComplexTrait)_arg1;
            Types.ComplexTraitTy trait = bind.item;
            return trait.TraitName switch { var helper when helper is not null => helper.GetHashCode(), _ => 0 };
        } else if (_arg1.IsFunc) {
            throw new System.Exception("Function type hash not implemented");
        } else if (_arg1.IsEnum) {
            DynamicType.Enum bind = (DynamicType.Enum)_arg1;
            Types.EnumType enum2 = bind.item;
            return enum2.EnumName switch { var helper when helper is not null => helper.GetHashCode(), _ => 0 };
        } else if (_arg1.IsList) {
            DynamicType.List bind = (DynamicType.List)_arg1;
            // A list hashes exactly as its element type would under F# structural hashing, so
            // List(T) and T collide.
            return bind.item.GetHashCode(LanguagePrimitives.GenericEqualityERComparer);
        } else if (_arg1.IsNullable) {
            DynamicType.Nullable bind = (DynamicType.Nullable)_arg1;
            // A nullable hashes the same as the type it wraps, so Nullable(Int32) and Int32 share
            // a hash.
            return typeHash(bind.item);
        } else if (_arg1.IsUnionType) {
            DynamicType.UnionType bind = (DynamicType.UnionType)_arg1;
            FSharpSet<DynamicType> set = bind.item;
            // Members kept by DyTyTagFilter are hashed and multiplied together. The product does
            // not depend on set order. List reduce throws ArgumentException when the filter leaves
            // no members.
            return ListModule.Reduce(IntMultiplier.Instance, ListModule.Map(DyTyHasher.Instance, ListModule.Filter(DyTyTagFilter.Instance, SetModule.ToList(set))));
        } else {
            throw new System.Exception("Type hash not implemented");
        }
    }

    /// <summary>
    /// Records, traits and complex traits are equal when their names match, without looking at
    /// members. Union types are compared member by member, and every other pairing, including mixed
    /// cases, falls back to F# generic equality.
    /// </summary>
    internal static bool AreStructurallyEqual(DynamicType a, DynamicType b, HashSet<int> visited) {
        if (a.IsRecord) {
            DynamicType.Record record1 = (DynamicType.Record)a;
            if (b.IsRecord) {
                DynamicType.Record record2 = (DynamicType.Record)b;
                return string.Equals((record1.item).qualifiedNameValue, (record2.item).qualifiedNameValue);
            } else {
                return a.Equals(b, LanguagePrimitives.GenericEqualityComparer);
            }
        } else if (a.IsTrait) {
            DynamicType.Trait trait1 = (DynamicType.Trait)a;
            if (b.IsTrait) {
                DynamicType.Trait trait2 = (DynamicType.Trait)b;
                return string.Equals((trait1.item).TraitName, (trait2.item).TraitName);
            } else {
                return a.Equals(b, LanguagePrimitives.GenericEqualityComparer);
            }
        } else if (a.IsComplexTrait) {
            DynamicType.ComplexTrait trait1 = (DynamicType.ComplexTrait)a;
            if (b.IsComplexTrait) {
                DynamicType.ComplexTrait trait2 = (DynamicType.ComplexTrait)b;
                return string.Equals((trait2.item).TraitName, (trait1.item).TraitName);
            } else {
                return a.Equals(b, LanguagePrimitives.GenericEqualityComparer);
            }
        } else if (a.IsUnionType) {
            DynamicType.UnionType item1 = (DynamicType.UnionType)a;
            if (b.IsUnionType) {
                DynamicType.UnionType item2 = (DynamicType.UnionType)b;
                FSharpSet<DynamicType> bMembers = item2.item;
                FSharpSet<DynamicType> aMembers = item1.item;
                // Both unions are hashed via typeHash, so a union containing a member that
                // typeHash cannot hash (a function type, for example) throws here.
                int aHash = Types.typeHash(a);
                int bHash = Types.typeHash(b);
                // A pair already on the current comparison path is treated as equal. This stops
                // recursion when a union reappears inside its own members.
                if (visited.Contains(aHash) || visited.Contains(bHash)) {
                    return true;
                } else {
                    visited.Add(aHash);
                    visited.Add(bHash);
                    // Unequal member counts rule equality out at once. The hashes are removed
                    // first so that visited holds only the active path for the caller.
                    if (SetModule.Count(aMembers) != SetModule.Count(bMembers)) {
                        visited.Remove(aHash);
                        visited.Remove(bHash);
                        return false;
                    } else {
                        // AnyStructurallyEqualCheck, built over visited and bMembers, is run on
                        // every member of a. The shared visited set carries the recursion guard
                        // into the nested comparisons.
                        bool result = SetModule.ForAll(new AnyStructurallyEqualCheck(visited, bMembers), aMembers);
                        // The hashes are removed after the check as well, so sibling comparisons
                        // that reach the same unions are not wrongly short-circuited to true.
                        visited.Remove(aHash);
                        visited.Remove(bHash);
                        return result;
                    }
                }
            } else {
                return a.Equals(b, LanguagePrimitives.GenericEqualityComparer);
            }
        } else {
            return a.Equals(b, LanguagePrimitives.GenericEqualityComparer);
        }
    }


    /// <summary>
    /// Checks tFound against tExpected and returns genv unchanged alongside the result. Any binding
    /// is made by writing into the ref cell stored in the map, not by returning a new map. A
    /// generic name missing from genv makes MapModule.Find throw KeyNotFoundException.
    /// </summary>
    internal static Tuple<bool, FSharpMap<String, GenericParameter>> TryUnifyGeneric(DynamicType tExpected, DynamicType tFound, FSharpMap<String, GenericParameter> genv) {
        if (tExpected.IsGeneric) {
            DynamicType.Generic bind = (DynamicType.Generic)tExpected;
            String helper = bind.item;
            GenericParameter helper1 = MapModule.Find(helper, genv);
            FSharpRef<FSharpOption<DynamicType>> helper2 = helper1.Item2;
            Types.ConstrainedType fst = helper1.Item1;
            FSharpOption<DynamicType> helper3 = helper2.contents;
            // A null option is F#'s None, meaning the parameter is still unbound. A found type
            // that passes validConstraint becomes its binding.
            if (helper3 == null) {
                if (validConstraint(tFound, fst)) {
                    // Every holder of this map sees the new binding. For example, once T is bound
                    // to Int32, a later check of T against String returns false.
                    helper2.contents = FSharpOption<DynamicType>.Some(tFound);
                    return new Tuple<bool, FSharpMap<string, GenericParameter>>(true, genv);
                } else {
                    return new Tuple<bool, FSharpMap<string, GenericParameter>>(false, genv);
                }
            } else {
                FSharpOption<DynamicType> helper4 = helper3;
                DynamicType value4 = helper4.Value;
                DynamicType t1 = value4;
                // Once bound, a generic matches only a type equal to its binding; assignability is
                // not considered here.
                return new Tuple<bool, FSharpMap<string, GenericParameter>>(t1.Equals(tFound, LanguagePrimitives.GenericEqualityComparer), genv);
            }
        } else {
            // Non-generic expected types are checked with assignable, and the environment is left
            // as it was.
            return new Tuple<bool, FSharpMap<string, GenericParameter>>(assignable(tExpected, tFound), genv);
        }
    }
}
