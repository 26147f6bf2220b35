/*
 * Function objects that let F# folds, filters and maps drive semantic analysis over a program's
 * top level and its record types. TopLevelDeclFolder threads a (statements, functions, env,
 * messages) accumulator through each top-level item, sending statements to AnalyzeStatement and
 * type declarations to AnalyseTypeDeclaration. FunctionDeclarationFolder turns record methods into
 * standalone functions that take an explicit self argument. The test and selector pairs split
 * record members into fields and methods, and the binders fold fields, function declarations and
 * imports into an Env. The dynamicTypes and warnings arguments are FSharpRef cells, so every
 * object built from the same cells shares them.
 */
#nullable disable
namespace DyScriptCompiler;

using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static SemTree;
using static AST;
using static Types;
using static Modifiers;
using static Environment;

public static partial class SemanticAnalysis
{
  internal sealed partial class FunctionDeclarationFolder : OptimizedClosures.FSharpFunc<
    Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>,
    AST.FunctionDeclaration,
    Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>>
  {
    /// <summary>
    /// Keeps the analysis context, which each Invoke passes unchanged to
    /// AnalyzeFunctionDeclaration.
    /// </summary>
    internal FunctionDeclarationFolder(FSharpMap<string, DyModule> modulesByName,
      FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
      FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
    }

    /// <summary>
    /// Fold step over one record's method declarations; the accumulator's last item, (typeName,
    /// recordTy), names the owning record and is passed through untouched.
    /// </summary>
    public override Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>> Invoke(
      Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>> tupledArg,
      AST.FunctionDeclaration f)
    {
      FSharpList<SemTree.Function> functions = tupledArg.Item1;
      Environment.Env env = tupledArg.Item2;
      FSharpList<string> messages = tupledArg.Item3;
      string typeName = tupledArg.Item4.Item1;
      Types.RecordTy recordTy = tupledArg.Item4.Item2;

      // The synthesized self type refers to the record by name and is positioned at dummy_pos, as
      // it comes from no source text.
      AST.TypeReference selfType = new AST.TypeReference(AST.TypeReferenceId.NewTypeId(typeName), dummy_pos);

      // Rewrites the method as a plain function: "area" on type "Circle" becomes "Circle@area"
      // with parameters (self: Circle, then the original ones), keeping type arguments, return
      // type, body and variadic flag.
      AST.FunctionDeclaration method = new AST.FunctionDeclaration(
        $"{typeName}@{f.name}",
        f.typeArguments,
        FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Cons(
          new Tuple<string, FSharpOption<AST.TypeReference>>("self", FSharpOption<AST.TypeReference>.Some(selfType)),
          f.parameters),
        f.returnType,
        f.body,
        f.isVariadic);

      // Only the produced functions (Item2) and messages (Item4) are used below; the returned
      // statements and Env are dropped.
      Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> analysed =
        AnalyzeFunctionDeclaration(modulesByName, introduceDynamicVar, dynamicTypes, warnings, method, env);

      // The incoming env is returned rather than analysed.Item3, so each method is analysed
      // against the same Env. New functions go in front of earlier ones: after methods a then b
      // the list is b's functions followed by a's. Messages keep source order.
      return new Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>(
        ListModule.Append(analysed.Item2, functions),
        env,
        ListModule.Append(messages, analysed.Item4),
        new Tuple<string, Types.RecordTy>(typeName, recordTy));
    }
  }

  /// <summary>
  /// Maps a record member to its field tuple (storage modifier, name, type reference, flag) through
  /// AST.asRecordField; IsRecordFieldTest is the matching check for which members are fields.
  /// </summary>
  internal sealed class RecordFieldSelector : FSharpFunc<AST.RecordMember, Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>>
  {
    internal RecordFieldSelector()
    {
    }

    public override Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool> Invoke(AST.RecordMember member)
    {
      return AST.asRecordField(member);
    }

    /// <summary>
    /// Has no state, so one shared instance serves every call.
    /// </summary>
    internal static readonly RecordFieldSelector Instance = new RecordFieldSelector();
  }

  internal sealed class IsRecordFieldTest : FSharpFunc<AST.RecordMember, bool>
  {
    internal IsRecordFieldTest()
    {
    }

    public override bool Invoke(AST.RecordMember member)
    {
      // A type test on the RecordField union case; every other member kind yields false.
      return member is AST.RecordMember.RecordField;
    }

    internal static readonly IsRecordFieldTest Instance = new IsRecordFieldTest();
  }

  /// <summary>
  /// Maps a record member to its FunctionDeclaration through AST.asRecordMethod; IsRecordMethodTest
  /// is the matching check.
  /// </summary>
  internal sealed class RecordMethodSelector : FSharpFunc<AST.RecordMember, AST.FunctionDeclaration>
  {
    internal RecordMethodSelector()
    {
    }

    public override AST.FunctionDeclaration Invoke(AST.RecordMember member)
    {
      return AST.asRecordMethod(member);
    }

    internal static readonly RecordMethodSelector Instance = new RecordMethodSelector();
  }

  internal sealed class IsRecordMethodTest : FSharpFunc<AST.RecordMember, bool>
  {
    internal IsRecordMethodTest()
    {
    }

    public override bool Invoke(AST.RecordMember member)
    {
      // True only for the RecordMethod case.
      return member is AST.RecordMember.RecordMethod;
    }

    internal static readonly IsRecordMethodTest Instance = new IsRecordMethodTest();
  }

  /// <summary>
  /// Fold step that adds one record field to an Env, unpacking the field tuple into
  /// BindRecordField's separate arguments in the same order.
  /// </summary>
  internal sealed class RecordFieldBinder : OptimizedClosures.FSharpFunc<Environment.Env, Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>, Environment.Env>
  {
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpRef<FSharpList<string>> warnings;

    internal RecordFieldBinder(FSharpMap<string, DyModule> modulesByName,
      FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
      FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
    }

    public override Environment.Env Invoke(Environment.Env e, Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool> f)
    {
      // The Env returned here is the accumulator for the next field, so later fields are bound in
      // an Env that already holds earlier ones.
      return BindRecordField(modulesByName, introduceDynamicVar, dynamicTypes, warnings, e, f.Item1, f.Item2, f.Item3, f.Item4);
    }
  }

  /// <summary>
  /// Fold step that binds one function declaration into an Env through BindFunctionDeclaration,
  /// with the same shared context as the other binders.
  /// </summary>
  internal sealed class FunctionEnvBinder : OptimizedClosures.FSharpFunc<Environment.Env, AST.FunctionDeclaration, Environment.Env>
  {
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpRef<FSharpList<string>> warnings;

    internal FunctionEnvBinder(FSharpMap<string, DyModule> modulesByName,
      FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
      FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
    }

    public override Environment.Env Invoke(Environment.Env e, AST.FunctionDeclaration f)
    {
      return BindFunctionDeclaration(modulesByName, introduceDynamicVar, dynamicTypes, warnings, e, f);
    }
  }

  /// <summary>
  /// Maps a possibly deferred DynamicType to a resolved one, using the TypeTable of the Env
  /// captured at construction and the module map.
  /// </summary>
  internal sealed class DeferredTypeResolver : FSharpFunc<Types.DynamicType, Types.DynamicType>
  {
    public FSharpMap<string, DyModule> modulesByName;
    public Environment.Env env;

    internal DeferredTypeResolver(FSharpMap<string, DyModule> modulesByName, Environment.Env env)
    {
      this.modulesByName = modulesByName;
      this.env = env;
    }

    public override Types.DynamicType Invoke(Types.DynamicType x)
    {
      // Only env.TypeTable is read, so resolution sees the types of the Env given to the
      // constructor, not of any Env built later.
      return Environment.resolveDeferredType(env.TypeTable, modulesByName, x);
    }
  }

  /// <summary>
  /// Fold step that applies one import directive to an Env through ProcessImport, against the fixed
  /// module list; each import sees the Env left by the previous one.
  /// </summary>
  internal sealed class ImportApplier : OptimizedClosures.FSharpFunc<Environment.Env, AST.ImportDirective, Environment.Env>
  {
    public FSharpList<DyModule> modules;

    internal ImportApplier(FSharpList<DyModule> modules)
    {
      this.modules = modules;
    }

    public override Environment.Env Invoke(Environment.Env env, AST.ImportDirective imp)
    {
      return ProcessImport(modules, env, imp);
    }
  }

  /// <summary>
  /// Main fold over top-level items; the accumulator is (statements, functions, env, messages), and
  /// each step's Env becomes the next step's input, so later items see earlier bindings.
  /// </summary>
  internal sealed class TopLevelDeclFolder : OptimizedClosures.FSharpFunc<
    Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>,
    AST.TypeDeclOrStat,
    Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>>
  {
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpList<string>> warnings;

    internal TopLevelDeclFolder(FSharpMap<string, DyModule> modulesByName,
      FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes,
      FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
      FSharpRef<FSharpList<string>> warnings)
    {
      this.modulesByName = modulesByName;
      this.dynamicTypes = dynamicTypes;
      this.introduceDynamicVar = introduceDynamicVar;
      this.warnings = warnings;
    }

    public override Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> Invoke(
      Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> tupledArg,
      AST.TypeDeclOrStat declOrStat)
    {
      FSharpList<SemTree.Statement> statements = tupledArg.Item1;
      FSharpList<SemTree.Function> functions = tupledArg.Item2;
      Environment.Env env = tupledArg.Item3;
      FSharpList<string> messages = tupledArg.Item4;

      // Statements are analysed with Any as the expected type; their statements, functions and
      // messages are appended after the accumulated ones, and the returned Env replaces the
      // current one.
      if (declOrStat is AST.TypeDeclOrStat.ProgramStat programStat)
      {
        Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> analysedStat =
          AnalyzeStatement(modulesByName, introduceDynamicVar, dynamicTypes, warnings, programStat.item, env, Types.DynamicType.Any);

        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(
          ListModule.Append(statements, analysedStat.Item1),
          ListModule.Append(functions, analysedStat.Item2),
          analysedStat.Item3,
          ListModule.Append(messages, analysedStat.Item4));
      }

      // Any item that is not a ProgramStat is handled as a ProgramDecl by direct cast.
      AST.TypeDeclOrStat.ProgramDecl programDecl = (AST.TypeDeclOrStat.ProgramDecl)declOrStat;
      Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> analysedDecl =
        AnalyseTypeDeclaration(modulesByName, introduceDynamicVar, dynamicTypes, warnings, programDecl.item, env);

      // A type declaration adds no statements, only functions and messages, and its returned Env
      // is carried forward.
      return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(
        statements,
        ListModule.Append(functions, analysedDecl.Item1),
        analysedDecl.Item2,
        ListModule.Append(messages, analysedDecl.Item3));
    }
  }

  /// <summary>
  /// Fold step over a name-to-DynamicType map that builds module type members, each with its flag
  /// set to false and positioned at dummy_pos.
  /// </summary>
  internal sealed class TypeMemberAccumulator : OptimizedClosures.FSharpFunc<FSharpMap<string, DyModuleTypeMember>, string, Types.DynamicType, FSharpMap<string, DyModuleTypeMember>>
  {
    internal TypeMemberAccumulator()
    {
    }

    public override FSharpMap<string, DyModuleTypeMember> Invoke(FSharpMap<string, DyModuleTypeMember> acc, string k, Types.DynamicType v)
    {
      DyModuleTypeMember member = new DyModuleTypeMember(k, v, false, dummy_pos);
      // Map.Add replaces an existing entry, so when two folds insert the same key the later value
      // wins.
      return acc.Add(k, member);
    }

    internal static readonly TypeMemberAccumulator Instance = new TypeMemberAccumulator();
  }

  /// <summary>
  /// Fold step that turns each named Env variable into a module member through ToModuleMember,
  /// keyed by the same name.
  /// </summary>
  internal sealed class ModuleMemberAccumulator : OptimizedClosures.FSharpFunc<FSharpMap<string, DyModuleMember>, string, Environment.EnvVar, FSharpMap<string, DyModuleMember>>
  {
    internal ModuleMemberAccumulator()
    {
    }

    public override FSharpMap<string, DyModuleMember> Invoke(FSharpMap<string, DyModuleMember> acc, string k, Environment.EnvVar v)
    {
      DyModuleMember member = ToModuleMember(k, v);
      // As with type members, a repeated key keeps only the last member added.
      return acc.Add(k, member);
    }

    internal static readonly ModuleMemberAccumulator Instance = new ModuleMemberAccumulator();
  }
}
