/*
 * Checks the type checker's assignability, generic binding and name resolution on types built by
 * hand. Small helpers build unions, records and traits with no type parameters, and AST type
 * references with no position.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static DyScriptCompiler.Types;

namespace DyScriptCompiler.Tests
{
  public class TypesTests
  {
    /// <summary>
    /// An empty list of constrained types, used where a type has no generic parameters.
    /// </summary>
    static readonly FSharpList<ConstrainedType> none = FSharpList<ConstrainedType>.Empty;

    /// <summary>
    /// Builds a union from a set, so the order and repeats of the arguments do not matter.
    /// </summary>
    static DynamicType Union(params DynamicType[] types) => DynamicType.NewUnionType(SetModule.OfArray(types));

    static DynamicType Record(string name, params RecordMemberType[] members) => DynamicType.NewRecord(new RecordTy(none, ListModule.OfArray(members), name));

    /// <summary>
    /// Every trait built here has the same name, so traits differ only by their members.
    /// </summary>
    static DynamicType Trait(params RecordMemberType[] members) => DynamicType.NewTrait(new TraitTy(none, ListModule.OfArray(members), "m::T"));

    static AST.TypeReference Ref(AST.TypeReferenceId id) => new AST.TypeReference(id, SourcePosModule.noPos);

    [Fact]
    public void AssignabilityOfPrimitivesNullablesAndUnions()
    {
      // The first argument is the target type and the second the type of the value being assigned.
      Assert.True(assignable(DynamicType.Int32, DynamicType.Int32));
      Assert.False(assignable(DynamicType.Int32, DynamicType.Int64));
      Assert.True(assignable(DynamicType.NewNullable(DynamicType.String), DynamicType.Null));
      Assert.True(assignable(DynamicType.NewNullable(DynamicType.String), DynamicType.String));
      // Null fits only a nullable target; a plain string target rejects it.
      Assert.False(assignable(DynamicType.String, DynamicType.Null));
      Assert.True(assignable(Union(DynamicType.Int32, DynamicType.String), DynamicType.String));
      Assert.False(assignable(Union(DynamicType.Int32, DynamicType.String), DynamicType.Bool));
      var nested = Union(Union(DynamicType.Int32, DynamicType.String), Union(DynamicType.Bool, DynamicType.Real32), DynamicType.Real64);
      // The source union holds Int64, which appears nowhere in the nested target, so the
      // assignment fails.
      Assert.False(assignable(nested, Union(Union(DynamicType.Int32, DynamicType.Bool), Union(DynamicType.String, DynamicType.Int64), DynamicType.Real64)));
    }

    [Fact]
    public void ARecordFitsATraitByItsMembers()
    {
      var x = new RecordMemberType("x", DynamicType.Int32, false, false);
      var mutableX = new RecordMemberType("x", DynamicType.Int32, true, false);
      var point = Record("m::P", x, new RecordMemberType("y", DynamicType.Int32, false, false));
      Assert.True(assignable(Trait(x), point));
      // The trait asks for a mutable x, but the record's x is not mutable, so the record does not
      // fit.
      Assert.False(assignable(Trait(mutableX), point));
      // A record missing a member the trait asks for does not fit either.
      Assert.False(assignable(Trait(new RecordMemberType("z", DynamicType.Int32, false, false)), point));
    }

    [Fact]
    public void AGenericBindsOnFirstUseThenMustMatch()
    {
      var t = new ConstrainedType("T", ListModule.OfArray(new[] { ConstraintType.IsAny }));
      // Maps T to its constraint and a ref cell that starts as None and holds the type T is bound
      // to.
      var genv = MapModule.OfArray(new[] { Tuple.Create("T", Tuple.Create(t, new FSharpRef<FSharpOption<DynamicType>>(null))) });
      var generic = DynamicType.NewGeneric("T");
      // The first call binds T to Int32, the second matches that binding, and the third fails
      // because String differs.
      Assert.True(TryUnifyGeneric(generic, DynamicType.Int32, genv).Item1);
      Assert.True(TryUnifyGeneric(generic, DynamicType.Int32, genv).Item1);
      Assert.False(TryUnifyGeneric(generic, DynamicType.String, genv).Item1);
    }

    [Fact]
    public void TypeNamesResolve()
    {
      Assert.Equal(DynamicType.Int32, typeOfAST(AST.TypeReferenceId.NewTypeId("int")));
      Assert.Equal(DynamicType.Real64, typeOfAST(AST.TypeReferenceId.NewTypeId("f64")));
      // An unknown name resolves to a deferred type rather than failing.
      Assert.True(typeOfAST(AST.TypeReferenceId.NewTypeId("Point")).IsDeferred);
      var list = AST.TypeReferenceId.NewTypeGenericId(Ref(AST.TypeReferenceId.NewTypeId("List")), ListModule.OfArray(new[] { Ref(AST.TypeReferenceId.NewTypeId("int")) }));
      Assert.Equal(DynamicType.NewList(DynamicType.Int32), typeOfAST(list));
      var map = AST.TypeReferenceId.NewTypeGenericId(Ref(AST.TypeReferenceId.NewTypeId("Map")), ListModule.OfArray(new[] { Ref(AST.TypeReferenceId.NewTypeId("string")), Ref(AST.TypeReferenceId.NewTypeId("bool")) }));
      // Map resolves to a table with the key type first and the value type second.
      Assert.Equal(DynamicType.NewTable(DynamicType.String, DynamicType.Bool), typeOfAST(map));
      var set = AST.TypeReferenceId.NewTypeGenericId(Ref(AST.TypeReferenceId.NewTypeId("Set")), ListModule.OfArray(new[] { Ref(AST.TypeReferenceId.NewTypeId("int")) }));
      // Set is not one of the handled generic names, so resolving it throws.
      Assert.Equal("Complex generic type not implemented", Assert.Throws<Exception>(() => typeOfAST(set)).Message);
    }
  }
}
