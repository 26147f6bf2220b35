/*
 * Type-level helpers of the compiler's Types module, plus the head of the DynamicType union.
 * ResolveComplexTrait turns an AST trait expression into one flat TraitTy. It resolves each part
 * against a name-to-type map and merges their member sets; resolveComplexTrait wraps it and throws
 * when that fails. staticCheckIsOfType gives a three-way answer on whether one type fits another,
 * substituteGenericTypeParameter rewrites Generic names through a map recursively, and unionTypes
 * and the two Nullable helpers build or take apart combined types. DynamicType is a tagged union:
 * every value carries an int tag from Tags, nullary cases are shared singletons, and the Is
 * properties test that tag.
 */
namespace DyScriptCompiler {
  public static partial class Types {
    /// <summary>
    /// Returns Some(TraitTy) with an empty constraint list, the trait's members and ct.TraitName as
    /// its name. It returns None (null, as F# represents it) when any part cannot be resolved.
    /// Combining cases resolve every sub-trait through one resolver built from tenv and ct, then
    /// merge their member sets, so the result is flat: members follow the set ordering of
    /// RecordMemberType rather than declaration order, and equal members collapse into one.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy> ResolveComplexTrait(global::Microsoft.FSharp.Collections.FSharpMap<string, global::DyScriptCompiler.Types.DynamicType> tenv, global::DyScriptCompiler.Types.ComplexTraitTy ct, global::DyScriptCompiler.AST.ComplexTrait trait) {
      // One resolver object serves all three combining branches; it holds tenv and ct, so each
      // sub-trait is resolved against the same environment.
      global::Microsoft.FSharp.Core.FSharpFunc<global::DyScriptCompiler.AST.ComplexTrait, global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>> resolve = new global::DyScriptCompiler.Types.ComplexTraitResolver(tenv, ct);
      // Anonymous traits need no lookup, since their members are written inline, so the resolver
      // is not used on this path.
      if (trait is global::DyScriptCompiler.AST.ComplexTrait.AnonymousTrait anonymous) {
        // Each declared member is a tuple of storage modifier, name, type reference and a flag,
        // and TraitMemberFactory turns each into a RecordMemberType. Unlike the combining cases,
        // this list keeps declaration order and goes through no set.
        global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<global::DyScriptCompiler.Modifiers.StorageModifier, string, global::DyScriptCompiler.AST.TypeReference, bool>> declaredMembers = anonymous.Fields;
        return global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>.Some(new global::DyScriptCompiler.Types.TraitTy(global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.Types.ConstrainedType>.Empty, global::Microsoft.FSharp.Collections.ListModule.Map<global::System.Tuple<global::DyScriptCompiler.Modifiers.StorageModifier, string, global::DyScriptCompiler.AST.TypeReference, bool>, global::DyScriptCompiler.Types.RecordMemberType>(global::DyScriptCompiler.Types.TraitMemberFactory.Instance, declaredMembers), ct.TraitName));
      }
      if (trait is global::DyScriptCompiler.AST.ComplexTrait.UnionTrait union) {
        // Every sub-trait is resolved before the None check below, so one failing part does not
        // stop the others from being resolved.
        global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>> resolvedUnion = global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.AST.ComplexTrait, global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>>(resolve, union.Traits);
        // One unresolved part makes the whole union unresolved; no partial union is built from the
        // parts that did resolve.
        if (global::Microsoft.FSharp.Collections.ListModule.Exists<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>>(global::DyScriptCompiler.Types.IsNoneTraitOption.Instance, resolvedUnion)) {
          return null;
        }
        // Once no entry is None, TraitOptionValueGetter unwraps each option and
        // TraitMemberSetSelector takes each trait's members as a set.
        global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>> unionSets = global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.Types.TraitTy, global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(global::DyScriptCompiler.Types.TraitMemberSetSelector.Instance, global::Microsoft.FSharp.Collections.ListModule.Map<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>, global::DyScriptCompiler.Types.TraitTy>(global::DyScriptCompiler.Types.TraitOptionValueGetter.Instance, resolvedUnion));
        // The fold seeds with the first set and applies SetUnionReducer to the running result and
        // each later set in order: for sets S1, S2, S3 it computes reducer(reducer(S1, S2), S3).
        // An empty Traits list passes the Exists check, which is false on an empty list, and then
        // ListModule.Head throws.
        global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType> unionMembers = global::Microsoft.FSharp.Collections.ListModule.Fold<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>, global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(global::DyScriptCompiler.Types.SetUnionReducer.Instance, global::Microsoft.FSharp.Collections.ListModule.Head<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(unionSets), global::Microsoft.FSharp.Collections.ListModule.Tail<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(unionSets));
        // Turning the set into a list orders members by their comparison, so two unions that yield
        // the same member set produce equal lists whatever order their parts came in.
        return global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>.Some(new global::DyScriptCompiler.Types.TraitTy(global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.Types.ConstrainedType>.Empty, global::Microsoft.FSharp.Collections.SetModule.ToList<global::DyScriptCompiler.Types.RecordMemberType>(unionMembers), ct.TraitName));
      }
      if (trait is global::DyScriptCompiler.AST.ComplexTrait.IntersectionTrait intersection) {
        global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>> resolvedIntersection = global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.AST.ComplexTrait, global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>>(resolve, intersection.Traits);
        // Same rule as the union branch: any unresolved part yields None for the whole
        // intersection.
        if (global::Microsoft.FSharp.Collections.ListModule.Exists<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>>(global::DyScriptCompiler.Types.IsNoneTraitOption.Instance, resolvedIntersection)) {
          return null;
        }
        global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>> intersectionSets = global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.Types.TraitTy, global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(global::DyScriptCompiler.Types.TraitMemberSetSelector.Instance, global::Microsoft.FSharp.Collections.ListModule.Map<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>, global::DyScriptCompiler.Types.TraitTy>(global::DyScriptCompiler.Types.TraitOptionValueGetter.Instance, resolvedIntersection));
        // Same left fold with SetIntersectReducer and the first sub-trait's set as seed; with a
        // single sub-trait the tail is empty and that set comes back unchanged.
        global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType> intersectionMembers = global::Microsoft.FSharp.Collections.ListModule.Fold<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>, global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(global::DyScriptCompiler.Types.SetIntersectReducer.Instance, global::Microsoft.FSharp.Collections.ListModule.Head<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(intersectionSets), global::Microsoft.FSharp.Collections.ListModule.Tail<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(intersectionSets));
        // The result is named after ct, not after any sub-trait, so every combined trait takes the
        // outer trait's name.
        return global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>.Some(new global::DyScriptCompiler.Types.TraitTy(global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.Types.ConstrainedType>.Empty, global::Microsoft.FSharp.Collections.SetModule.ToList<global::DyScriptCompiler.Types.RecordMemberType>(intersectionMembers), ct.TraitName));
      }
      if (trait is global::DyScriptCompiler.AST.ComplexTrait.DifferenceTrait difference) {
        global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>> resolvedDifference = global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.AST.ComplexTrait, global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>>(resolve, difference.Traits);
        // Same all-or-nothing rule: one unresolved part makes the whole difference None.
        if (global::Microsoft.FSharp.Collections.ListModule.Exists<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>>(global::DyScriptCompiler.Types.IsNoneTraitOption.Instance, resolvedDifference)) {
          return null;
        }
        global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>> differenceSets = global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.Types.TraitTy, global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(global::DyScriptCompiler.Types.TraitMemberSetSelector.Instance, global::Microsoft.FSharp.Collections.ListModule.Map<global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>, global::DyScriptCompiler.Types.TraitTy>(global::DyScriptCompiler.Types.TraitOptionValueGetter.Instance, resolvedDifference));
        // The first sub-trait's set is the seed, and Fold always passes the running result to
        // SetDifferenceReducer first and each later set second, so the position of each trait in
        // Traits decides which argument it fills.
        global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType> differenceMembers = global::Microsoft.FSharp.Collections.ListModule.Fold<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>, global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(global::DyScriptCompiler.Types.SetDifferenceReducer.Instance, global::Microsoft.FSharp.Collections.ListModule.Head<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(differenceSets), global::Microsoft.FSharp.Collections.ListModule.Tail<global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.RecordMemberType>>(differenceSets));
        return global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy>.Some(new global::DyScriptCompiler.Types.TraitTy(global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.Types.ConstrainedType>.Empty, global::Microsoft.FSharp.Collections.SetModule.ToList<global::DyScriptCompiler.Types.RecordMemberType>(differenceMembers), ct.TraitName));
      }
      // Any trait that is none of the four cases above must be NamedTrait; any other case would
      // make this cast throw InvalidCastException.
      global::DyScriptCompiler.AST.ComplexTrait.NamedTrait named = (global::DyScriptCompiler.AST.ComplexTrait.NamedTrait) trait;
      global::DyScriptCompiler.AST.TypeReferenceId reference = named.Reference;
      // A named trait is resolved as an ordinary type reference in tenv, and the option from
      // tryToTraitType is returned as it is.
      return tryToTraitType(ResolveTypeReference(tenv, reference));
    }
    
    /// <summary>
    /// Adds one Nullable layer unless typ already has one, so the result is never doubly
    /// nullable: Int32 gives Nullable(Int32), Nullable(Int32) is returned as it is.
    /// </summary>
    public static global::DyScriptCompiler.Types.DynamicType asNullableIfNotNullable(global::DyScriptCompiler.Types.DynamicType typ) {
      if (typ is global::DyScriptCompiler.Types.DynamicType.Nullable) {
        return typ;
      }
      return global::DyScriptCompiler.Types.DynamicType.NewNullable(typ);
    }

    /// <summary>
    /// Public two-argument form of ResolveComplexTrait: resolves ct's own definition. An
    /// unresolvable trait (None) throws a plain System.Exception, since callers need a TraitTy.
    /// </summary>
    public static global::DyScriptCompiler.Types.TraitTy resolveComplexTrait(global::Microsoft.FSharp.Collections.FSharpMap<string, global::DyScriptCompiler.Types.DynamicType> tenv, global::DyScriptCompiler.Types.ComplexTraitTy ct) {
      // The trait's own definition is the expression resolved, and ct supplies both the resolver's
      // context and the TraitName of the result.
      global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.TraitTy> resolved = ResolveComplexTrait(tenv, ct, ct.definition);
      // Null here is F#'s None, meaning some part of the definition did not resolve.
      if (resolved == null) {
        throw new global::System.Exception("Cannot resolve complex trait " + ct.qualifiedName);
      }
      return resolved.Value;
    }

    /// <summary>
    /// Returns Some(true) or Some(false) when the types settle the question, and None when this
    /// check reaches no verdict. CompilationArgumentCounts {1, 1} marks it as a curried F# function
    /// taking expected, then actual. Some(false) can only come from the primitive and record
    /// branches; trait and union mismatches give None, never a definite no.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1})]
    public static global::Microsoft.FSharp.Core.FSharpOption<bool> staticCheckIsOfType(global::DyScriptCompiler.Types.DynamicType expected, global::DyScriptCompiler.Types.DynamicType actual) {
      // An actual of Any gives None whatever expected is, even when expected is Any as well.
      if (actual.IsAny) {
        return null;
      }
      // Both sides must pass isPrimitiveType to get a plain equality test; a primitive expected
      // with a non-primitive actual falls through to the later branches.
      bool bothPrimitive;
      if (isPrimitiveType(expected)) {
        bothPrimitive = isPrimitiveType(actual);
      } else {
        bothPrimitive = false;
      }
      if (bothPrimitive) {
        // Structural equality with F#'s generic comparer, with no widening: Int32 against Int32
        // gives Some(true), and Int32 against Int64 gives Some(false).
        return global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(expected.Equals(actual, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer));
      }
      // A trait actual gives Some(true) only when expected is also a Trait and
      // isTraitSubsetOfTrait(super, sub) holds; every other outcome, including a non-trait
      // expected, is None.
      if (actual is global::DyScriptCompiler.Types.DynamicType.Trait actualTrait) {
        if (expected is global::DyScriptCompiler.Types.DynamicType.Trait expectedTrait) {
          global::DyScriptCompiler.Types.TraitTy sub = actualTrait.Item;
          global::DyScriptCompiler.Types.TraitTy super = expectedTrait.Item;
          if (isTraitSubsetOfTrait(super, sub)) {
            return global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(true);
          }
        }
        return null;
      }
      // Records must be structurally equal as a whole, with no width or subtype rule, so any
      // difference gives Some(false); a record actual against a non-record expected gives None.
      if (actual is global::DyScriptCompiler.Types.DynamicType.Record actualRecord) {
        if (expected is global::DyScriptCompiler.Types.DynamicType.Record expectedRecord) {
          global::DyScriptCompiler.Types.RecordTy r1 = actualRecord.Item;
          global::DyScriptCompiler.Types.RecordTy r2 = expectedRecord.Item;
          return global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(r2.Equals(r1, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer));
        }
        return null;
      }
      if (actual is global::DyScriptCompiler.Types.DynamicType.UnionType actualUnion) {
        if (expected is global::DyScriptCompiler.Types.DynamicType.UnionType expectedUnion) {
          global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.DynamicType> set1 = actualUnion.Item;
          global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.DynamicType> set2 = expectedUnion.Item;
          // IsSubset(set1, set2) holds when every member of the actual union also appears in the
          // expected union. Example: expected {Int32, String, Bool} and actual {Int32, String} give
          // Some(true); expected {Int32, String} and actual {Int32, Bool} leave it to the running
          // value, so give None.
          if (global::Microsoft.FSharp.Collections.SetModule.IsSubset<global::DyScriptCompiler.Types.DynamicType>(set1, set2)) {
            return global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(true);
          }
          return null;
        }
        // A union actual against a non-union expected gives None, even when expected is one of the
        // union's own members.
        return null;
      }
      // All remaining actual cases, such as Func, List, Table, Nullable or Generic, reach no
      // verdict here.
      return null;
    }
    
    /// <summary>
    /// Replaces every Generic whose name is a key of typeParams with the mapped type, rebuilding
    /// List, Table, TupleType, Func and Record around the substituted parts. Example: with {T -&gt;
    /// Int32}, Table(String, List(Generic T)) becomes Table(String, List(Int32)). Every other case,
    /// Nullable and UnionType included, is returned as the same object without looking inside.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 1})]
    public static global::DyScriptCompiler.Types.DynamicType substituteGenericTypeParameter(global::Microsoft.FSharp.Collections.FSharpMap<string, global::DyScriptCompiler.Types.DynamicType> typeParams, global::DyScriptCompiler.Types.DynamicType typ) {
      if (typ is global::DyScriptCompiler.Types.DynamicType.Generic generic) {
        string name = generic.Item;
        // A name missing from the map is not an error: an equal Generic with the same name comes
        // back, so Generic U stays Generic U under {T -> Int32}.
        global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.Types.DynamicType> found = global::Microsoft.FSharp.Collections.MapModule.TryFind<string, global::DyScriptCompiler.Types.DynamicType>(name, typeParams);
        if (found != null) {
          return found.Value;
        }
        return global::DyScriptCompiler.Types.DynamicType.NewGeneric(name);
      }
      if (typ is global::DyScriptCompiler.Types.DynamicType.List list) {
        global::DyScriptCompiler.Types.DynamicType elementType = list.Item;
        return global::DyScriptCompiler.Types.DynamicType.NewList(substituteGenericTypeParameter(typeParams, elementType));
      }
      if (typ is global::DyScriptCompiler.Types.DynamicType.Table table) {
        global::DyScriptCompiler.Types.DynamicType valueType = table.Item2;
        // Key and value go through separate recursive calls, so Table(Generic K, Generic V) needs
        // both names in the map to become fully concrete.
        global::DyScriptCompiler.Types.DynamicType keyType = table.Item1;
        return global::DyScriptCompiler.Types.DynamicType.NewTable(substituteGenericTypeParameter(typeParams, keyType), substituteGenericTypeParameter(typeParams, valueType));
      }
      if (typ is global::DyScriptCompiler.Types.DynamicType.TupleType tuple) {
        global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.Types.DynamicType> items = tuple.Item;
        // TypeParameterSubstitution carries the same map and is applied to each item in order, so
        // the tuple keeps its length and positions.
        return global::DyScriptCompiler.Types.DynamicType.NewTupleType(global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.Types.DynamicType, global::DyScriptCompiler.Types.DynamicType>(new global::DyScriptCompiler.Types.TypeParameterSubstitution(typeParams), items));
      }
      if (typ is global::DyScriptCompiler.Types.DynamicType.Func func) {
        global::DyScriptCompiler.Types.FunType funType = func.Item;
        // Only parameter types and the return type are substituted; the function's own TypeParams
        // list and its IsVariadic flag are copied as they are.
        return global::DyScriptCompiler.Types.DynamicType.NewFunc(new global::DyScriptCompiler.Types.FunType(funType.TypeParams, global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.Types.DynamicType, global::DyScriptCompiler.Types.DynamicType>(new global::DyScriptCompiler.Types.TypeParameterSubstitution(typeParams), funType.ParamTypes), substituteGenericTypeParameter(typeParams, funType.RetType), funType.IsVariadic));
      }
      if (typ is global::DyScriptCompiler.Types.DynamicType.Record record) {
        global::DyScriptCompiler.Types.RecordTy recordTy = record.Item;
        // The rebuilt record gets an empty constraint list whatever recordTy had, while
        // RecordMemberTypeSubstitution rewrites the member types and the qualified name is kept.
        return global::DyScriptCompiler.Types.DynamicType.NewRecord(new global::DyScriptCompiler.Types.RecordTy(global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.Types.ConstrainedType>.Empty, global::Microsoft.FSharp.Collections.ListModule.Map<global::DyScriptCompiler.Types.RecordMemberType, global::DyScriptCompiler.Types.RecordMemberType>(new global::DyScriptCompiler.Types.RecordMemberTypeSubstitution(typeParams), recordTy.memberList), recordTy.qualifiedNameValue));
      }
      return typ;
    }
    
    /// <summary>
    /// Hands back the shared SetAddReducer instance as a curried folder that takes the running set
    /// and then one element; unionTypes passes it to ListModule.Fold.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Collections.FSharpSet<T>, global::Microsoft.FSharp.Core.FSharpFunc<T, global::Microsoft.FSharp.Collections.FSharpSet<T>>> GetSetUnionFunction<T>() {
      return global::DyScriptCompiler.Types.SetAddReducer<T>.Instance;
    }
    
    /// <summary>
    /// Collapses a list of types into one type: the fold gathers them into a set, and the number of
    /// distinct types picks the shape. Empty gives Any, one gives that type, two or three give
    /// UnionType, and more than three give Any.
    /// </summary>
    public static global::DyScriptCompiler.Types.DynamicType unionTypes(global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.Types.DynamicType> typs) {
      global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.DynamicType> distinct = global::Microsoft.FSharp.Collections.ListModule.Fold<global::DyScriptCompiler.Types.DynamicType, global::Microsoft.FSharp.Collections.FSharpSet<global::DyScriptCompiler.Types.DynamicType>>(GetSetUnionFunction<global::DyScriptCompiler.Types.DynamicType>(), global::Microsoft.FSharp.Collections.SetModule.Empty<global::DyScriptCompiler.Types.DynamicType>(), typs);
      // The count is taken from the set, so equal types count once no matter how often they appear
      // in typs.
      int count = distinct.Count;
      switch (count) {
      case 0:
        return global::DyScriptCompiler.Types.DynamicType.Any;
      case 1:
        // Converting to a list and taking its head is how the single element is pulled out of the
        // set.
        return global::Microsoft.FSharp.Collections.ListModule.Head<global::DyScriptCompiler.Types.DynamicType>(global::Microsoft.FSharp.Collections.SetModule.ToList<global::DyScriptCompiler.Types.DynamicType>(distinct));
      default:
        bool tooMany;
        // SetModule.Count of distinct equals count, since both measure the same set, so tooMany is
        // true for every count above three. Three distinct types therefore stay a UnionType, while
        // a fourth turns the result into Any.
        if (count > 3) {
          tooMany = global::Microsoft.FSharp.Collections.SetModule.Count<global::DyScriptCompiler.Types.DynamicType>(distinct) == count;
        } else {
          tooMany = false;
        }
        if (tooMany) {
          return global::DyScriptCompiler.Types.DynamicType.Any;
        }
        // The set itself becomes the union's payload, so two unions built from the same types in
        // different orders compare equal.
        return global::DyScriptCompiler.Types.DynamicType.NewUnionType(distinct);
      }
    }
    
    /// <summary>
    /// Strips exactly one Nullable layer and throws a plain System.Exception for any other case, so
    /// callers must know typ is Nullable first. Paired with asNullableIfNotNullable it round-trips:
    /// Int32 becomes Nullable(Int32) and then Int32 again.
    /// </summary>
    public static global::DyScriptCompiler.Types.DynamicType notNullable(global::DyScriptCompiler.Types.DynamicType typ) {
      if (typ is global::DyScriptCompiler.Types.DynamicType.Nullable nullable) {
        return nullable.Item;
      } else {
        throw new global::System.Exception("Not a nullable type");
      }
    }
    
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public partial class DynamicType : global::System.IEquatable<global::DyScriptCompiler.Types.DynamicType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::DyScriptCompiler.Types.DynamicType>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// The case tags by name, as F# emits them for a union.
      /// </summary>
      public static class Tags
      {
        /// <summary>
        /// Each number is the _tag carried by a value of that case. The singleton fields below pass
        /// the same literals to the constructor, so a number changed here must be changed there
        /// too.
        /// </summary>
        public const int Unit = 0;
        public const int Any = 1;
        public const int Null = 2;
        public const int String = 3;
        public const int Int8 = 4;
        public const int Int16 = 5;
        public const int Int32 = 6;
        public const int Int64 = 7;
        public const int UInt8 = 8;
        public const int UInt16 = 9;
        public const int UInt32 = 10;
        public const int UInt64 = 11;
        public const int Real32 = 12;
        public const int Real64 = 13;
        public const int Bool = 14;
        /// <summary>
        /// Several cases from Record onward carry data and are built by factories such as NewRecord
        /// or NewNullable; none of the numbers 15 to 27 has a singleton here.
        /// </summary>
        public const int Record = 15;
        public const int Trait = 16;
        public const int ComplexTrait = 17;
        public const int Func = 18;
        public const int Enum = 19;
        public const int List = 20;
        public const int Table = 21;
        public const int Nullable = 22;
        public const int UnionType = 23;
        public const int TupleType = 24;
        public const int Deferred = 25;
        public const int Pending = 26;
        public const int Generic = 27;
        public const int ForeignPtr = 28;
      }

      /// <summary>
      /// Case number from Tags, set once by the constructor and never changed; the Is properties
      /// compare Tag against the Tags constants.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      
      /// <summary>
      /// DynamicDependency tells the .NET trimmer to keep DynamicType's public and non-public
      /// fields, properties and nested types whenever this constructor is kept. The constructor is
      /// internal and accepts any int; nothing here checks it against Tags.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.Types.DynamicType))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DynamicType(int _tag) {
        this._tag = _tag;
      }
      
      /// <summary>
      /// One shared instance per nullary case: Unit always returns this object, so every Unit
      /// obtained through the property is the same reference.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Unit = new global::DyScriptCompiler.Types.DynamicType(0);
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::DyScriptCompiler.Types.DynamicType Unit {
        // CompilationMapping with UnionCase 0 marks this getter as case 0 for F# reflection,
        // matching Tags.Unit.
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return _unique_Unit;
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUnit {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          // Compares Tag with the constant rather than testing the reference, so any value whose
          // tag is 0 answers true, not only the shared singleton.
          return Tag == Types.DynamicType.Tags.Unit;
        }
      }
      
      /// <summary>
      /// Any is what unionTypes returns for an empty or too wide list.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Any = new global::DyScriptCompiler.Types.DynamicType(1);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::DyScriptCompiler.Types.DynamicType Any {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return _unique_Any;
        }
      }
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsAny {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          // IsAny is the test staticCheckIsOfType uses to return None before any other check.
          return Tag == Types.DynamicType.Tags.Any;
        }
      }
      
      /// <summary>
      /// Null is a case of its own, separate from Nullable: Null carries no inner type, while
      /// Nullable wraps one, as NewNullable(typ) shows.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Null = new global::DyScriptCompiler.Types.DynamicType(2);
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::DyScriptCompiler.Types.DynamicType Null {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return _unique_Null;
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNull {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return Tag == Types.DynamicType.Tags.Null;
        }
      }
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_String = new global::DyScriptCompiler.Types.DynamicType(3);
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::DyScriptCompiler.Types.DynamicType String {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return _unique_String;
        }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsString {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return Tag == Types.DynamicType.Tags.String;
        }
      }
      
      /// <summary>
      /// Int8 through Bool, tags 4 to 14, are nullary cases each backed by one shared instance like
      /// the cases above.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Int8 = new global::DyScriptCompiler.Types.DynamicType(4);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::DyScriptCompiler.Types.DynamicType Int8 {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return _unique_Int8;
        }
      }
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsInt8 {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return Tag == Types.DynamicType.Tags.Int8;
        }
      }
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Int16 = new global::DyScriptCompiler.Types.DynamicType(5);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static global::DyScriptCompiler.Types.DynamicType Int16 {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return _unique_Int16;
        }
      }
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsInt16 {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return Tag == Types.DynamicType.Tags.Int16;
        }
      }
      
      /// <summary>
      /// From Int32 on, only the singleton fields appear; each constructor literal is the matching
      /// Tags number, from Int32 = 6 through Bool = 14.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Int32 = new global::DyScriptCompiler.Types.DynamicType(6);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Int64 = new global::DyScriptCompiler.Types.DynamicType(7);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_UInt8 = new global::DyScriptCompiler.Types.DynamicType(8);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_UInt16 = new global::DyScriptCompiler.Types.DynamicType(9);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_UInt32 = new global::DyScriptCompiler.Types.DynamicType(10);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_UInt64 = new global::DyScriptCompiler.Types.DynamicType(11);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Real32 = new global::DyScriptCompiler.Types.DynamicType(12);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Real64 = new global::DyScriptCompiler.Types.DynamicType(13);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_Bool = new global::DyScriptCompiler.Types.DynamicType(14);
      
      /// <summary>
      /// ForeignPtr takes tag 28, the last number in Tags, though it is listed right after Bool;
      /// the numbers between them have no singleton field.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::DyScriptCompiler.Types.DynamicType _unique_ForeignPtr = new global::DyScriptCompiler.Types.DynamicType(28);
    }
  }
}
