/*
 * Resolves member access on typed expressions and binds declarations (record fields and methods,
 * functions, traits, type aliases, imports) into the immutable Environment.Env that the rest of
 * semantic analysis threads through. Member access first settles pending and deferred types, then
 * dispatches on the type's tag: lists, tables and strings go to dedicated helpers, records and
 * traits look up the named member, and enums yield literals. Each env change builds a new Env and
 * copies every other component, so callers must keep using the returned env. Type declarations
 * expect their type to be registered in env.TypeTable already. For records, all fields and all
 * method signatures are bound before any method body is analysed.
 */
using System;
using static DyScriptCompiler.Module;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;



namespace DyScriptCompiler{
public static partial class SemanticAnalysis
{
  /// <summary>
  /// Returns the typed access expression, if any, together with the hoisted functions, the errors
  /// and the env. Apart from the nullable case, the hoisted list, error list and env are passed
  /// through unchanged. Unsupported shapes and unknown record or trait members throw instead of
  /// adding to the error list.
  /// </summary>
  internal static Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> ResolveMemberAccess(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, string fld, SemTree.Expression expr, FSharpList<SemTree.Function> hoisted, FSharpList<string> errors, Types.DynamicType targetTy, Environment.Env env)
  {
    // The pending type is resolved first, and any deferred reference is then resolved against
    // env.TypeTable and modulesByName. This gives the switch a concrete tag, so a Pending cell
    // already filled with a record type is handled as Record.
    Types.DynamicType recordTy = Environment.resolveDeferredType(env.TypeTable, modulesByName, ResolvePendingType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, targetTy));
    switch(recordTy.Tag)
    {
      case Types.DynamicType.Tags.List:
      {
        // Lists, tables and strings use their own helpers, which return the same four-part tuple,
        // so every case hands back one shape.
        return ResolveListMember(fld, expr, hoisted, errors, env, recordTy, null);
      }
      case Types.DynamicType.Tags.Table:
      {
        return ResolveMapMember(fld, expr, hoisted, errors, env, recordTy, null);
      }
      case Types.DynamicType.Tags.String:
      {
        return ResolveStringMember(fld, expr, hoisted, errors, env, null);
      }
      case Types.DynamicType.Tags.Record:
      {
        Types.RecordTy recTy = ((Types.DynamicType.Record)recordTy).item;
        // The first member whose name equals fld is used, searched in the record's declared member
        // order.
        FSharpOption<Types.RecordMemberType> matchValue = ListModule.TryFind<Types.RecordMemberType>(new RecordMemberNamed(fld), recTy.members);
        if(matchValue != null)
        {
          Types.RecordMemberType mem = matchValue.Value;
          SemTree.Expr expr2 = SemTree.Expr.NewMemberAccess(expr, fld);
          // The member's stored type may itself be a deferred name, so it is resolved here. That
          // way the access expression carries a concrete type and keeps the position of the object
          // expression.
          Types.DynamicType fieldType = Environment.resolveDeferredType(env.TypeTable, modulesByName, mem.memberType);
          return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(expr2, fieldType, expr.position)), hoisted, errors, env);
        }
        else
        {
          // This formats the message and throws, so the return never completes normally; for fld
          // "x" the exception reads "Record member 'x' not found".
          return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>(new PrintfFormat<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Unit, string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, string>("Record member '%s' not found")).Invoke(fld);
        }
      }
      case Types.DynamicType.Tags.Enum:
      {
        Types.EnumType enum_ = ((Types.DynamicType.Enum)recordTy).item;
        Types.EnumContents underlying = enum_.EnumContents;
        // Only paired enum contents, a list of (name, int) pairs, support access by name. Any
        // other contents kind falls through to the throw below.
        if(underlying is Types.EnumContents.EnumPaired paired)
        {
          // The index is -1 when no pair carries this name, which is the only "not found"
          // signal checked.
          FSharpOption<int> foundIndex = ListModule.TryFindIndex<Tuple<string, int>>(new EnumLiteralNamed(fld), paired.item1);
          int index = foundIndex != null ? foundIndex.Value : -1;
          if(index == -1)
          {
            // An unknown literal name yields no expression and adds no error, so the caller has to
            // handle the empty option itself.
            return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(null, hoisted, errors, env);
          }
          // The literal is recorded by name, not by its paired int, and its type is the enum type
          // itself.
          return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(SemTree.Expr.NewEnumLiteral(enum_, fld), Types.DynamicType.NewEnum(enum_), expr.position)), hoisted, errors, env);
        }
        throw new System.Exception("Enum field access not implemented");
      }
      case Types.DynamicType.Tags.Trait:
      {
        Types.TraitTy traitTy = ((Types.DynamicType.Trait)recordTy).item;
        // Trait members are matched by name in the same way as record members, against the trait's
        // flattened member list.
        FSharpOption<Types.RecordMemberType> fieldType2 = ListModule.TryFind<Types.RecordMemberType>(new RecordFieldNamePredicate(fld), traitTy.MemberTypes);
        if(fieldType2 != null)
        {
          Types.RecordMemberType mem2 = fieldType2.Value;
          SemTree.Expr expr3 = SemTree.Expr.NewMemberAccess(expr, fld);
          // As with records, the member type is resolved so a deferred name does not reach later
          // stages.
          Types.DynamicType fieldType3 = Environment.resolveDeferredType(env.TypeTable, modulesByName, mem2.memberType);
          return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(expr3, fieldType3, expr.position)), hoisted, errors, env);
        }
        else
        {
          // This throws with the message "Trait member 'x' not found" when fld is "x".
          return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>(new PrintfFormat<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Unit, string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, string>("Trait member '%s' not found")).Invoke(fld);
        }
      }
      case Types.DynamicType.Tags.Nullable:
      {
        Types.DynamicType dt = ((Types.DynamicType.Nullable)recordTy).item;
        // Access through a nullable type is reported, not thrown. The result has no expression, an
        // empty function list and a one-element error list built from the inner type and the field
        // name, in place of the incoming lists.
        return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(null, FSharpList<SemTree.Function>.Empty, FSharpList<string>.Cons(SemantErrors.error_access_field_of_nullable(dt, fld), FSharpList<string>.Empty), env);
      }
      default:
      {
        // Any tag not listed above ends analysis with an exception.
        throw new System.Exception("Not Implemented");
      }
    }
  }

        /// <summary>
        /// Binds one record field for the analysis of the record's methods: a var field becomes a
        /// MutableField, any other a ConstField, so ResolveIdentifier reads it as self.name. The
        /// type is resolved in e's type table; the last tuple item (the method flag, false for a
        /// field) is not needed.
        /// </summary>
        internal static Environment.Env BindRecordField(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env e, Modifiers.StorageModifier modifier, string name, AST.TypeReference typeRef, bool isMethod)
        {
            Types.DynamicType ty = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, typeRef, e.TypeTable);
            Environment.EnvVar field = modifier.Tag == 1 ? Environment.EnvVar.NewMutableField(ty, name) : Environment.EnvVar.NewConstField(ty, name);
            // FSharpMap.Add replaces an existing key, so a field shadows any outer binding of the
            // same name within the record's method scope.
            return new Environment.Env(e.EnvVarTable.Add(name, field), e.TypeTable, e.typeContext, e.nameContext, e.lambdaCounter, e.anonymousRecordCounter, e.tempVarCounter);
        }

        /// <summary>
        /// A function declaration yields no statement, only its function. The signature is bound
        /// first, as a ConstVar under f.name, so the body can call f and later code reaches it by
        /// name (BindFunctionDeclaration's ConstField would be read as self.f). An undeclared
        /// return type is bound Pending, and AnalyseFunction fills it from the body. The env
        /// with the binding is returned.
        /// </summary>
        internal static Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> AnalyzeFunctionDeclaration(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, AST.FunctionDeclaration f, Environment.Env env)
        {
            Types.DynamicType retTy = f.returnType != null
                ? ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, f.returnType.Value, env.TypeTable)
                : Types.DynamicType.NewPending(new FSharpRef<Types.PendingType>(new Types.PendingType(null)));
            // Parameter types are resolved in the env from before the function's own binding was
            // added.
            FSharpList<Types.DynamicType> paramTys = ListModule.Map<Tuple<string, FSharpOption<AST.TypeReference>>, Types.DynamicType>(new ParameterTypeResolver(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env), f.parameters);
            // No type constraints are attached, and the variadic flag is copied from the
            // declaration.
            Types.DynamicType funTy = Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, paramTys, retTy, f.isVariadic));
            Environment.Env env2 = new Environment.Env(env.EnvVarTable.Add(f.name, Environment.EnvVar.NewConstVar(funTy, f.name)), env.TypeTable, env.typeContext, env.nameContext, env.lambdaCounter, env.anonymousRecordCounter, env.tempVarCounter);
            Tuple<FSharpOption<SemTree.Function>, FSharpList<SemTree.Function>, FSharpList<string>> analysed = AnalyseFunction(modulesByName, introduceDynamicVar, dynamicTypes, warnings, f.name, f.parameters, f.returnType, f.body, env2);
            // The function itself is placed ahead of any functions hoisted from its body; if
            // analysis yields no function, only the hoisted ones are returned.
            FSharpList<SemTree.Function> functions = analysed.Item1 == null ? analysed.Item2 : FSharpList<SemTree.Function>.Cons(analysed.Item1.Value, analysed.Item2);
            // Errors come only from analysing the body, and the statement list is always empty.
            return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Empty, functions, env2, analysed.Item3);
        }

  /// <summary>
  /// Binds a record method's signature so the record's other methods can call it as a member. A
  /// missing return type becomes Any here, unlike AnalyzeFunctionDeclaration's Pending type. Calls
  /// to a sibling method without a declared return type therefore type as Any.
  /// </summary>
  internal static Environment.Env BindFunctionDeclaration(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env env, AST.FunctionDeclaration f)
  {
    Types.DynamicType retTy;
    FSharpOption<AST.TypeReference> returnTypeOption = f.returnType;
    if(returnTypeOption != null)
    {
      AST.TypeReference tyRef = returnTypeOption.Value;
      retTy = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, tyRef, env.TypeTable);
    }
    else
    {
      retTy = Types.DynamicType.Any;
    }
    Types.DynamicType funTy = Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.Map<Tuple<string, FSharpOption<AST.TypeReference>>, Types.DynamicType>(new ParameterTypeResolver(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env), f.parameters), retTy, f.isVariadic));
    string name = f.name;
    // The method is bound as a ConstField, the same kind of binding BindRecordField gives a
    // non-var field.
    Environment.EnvVar funEnvVar = Environment.EnvVar.NewConstField(funTy, f.name);
    return new Environment.Env(env.EnvVarTable.Add(name, funEnvVar), env.TypeTable, env.typeContext, env.nameContext, env.lambdaCounter, env.anonymousRecordCounter, env.tempVarCounter);
  }

  /// <summary>
  /// Analyses record methods, flattens complex traits and resolves union aliases. It returns the
  /// generated functions, the env to continue with and the errors.
  /// </summary>
  internal static Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> AnalyseTypeDeclaration(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, AST.TypeDeclaration d, Environment.Env env)
  {
    // The folder is created once and used only for record methods. Its state is the accumulated
    // functions, the env, the errors and the (record name, record type) pair.
    FSharpFunc<Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>, FSharpFunc<AST.FunctionDeclaration, Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>>> folder = new FunctionDeclarationFolder(modulesByName, introduceDynamicVar, dynamicTypes, warnings);
    AST.TyDecl tyDecl = d.tyDecl;
    switch(tyDecl)
    {
      case AST.TyDecl.RecordDecl recordDecl:
        {
          AST.RecordDeclaration rec = recordDecl.item;
          // The record type must already be registered in env.TypeTable by an earlier pass. This
          // step only checks members and never creates the type.
          FSharpOption<Types.DynamicType> matchValue = MapModule.TryFind<string, Types.DynamicType>(rec.name, env.TypeTable);
          Types.DynamicType recTy;
          if(matchValue != null)
          {
            recTy = matchValue.Value;
          }
          else
          {
            throw new System.Exception("Cannot semant record without type");
          }
          // The registered type is converted to its record form, which the folder carries
          // alongside the record name.
          Types.RecordTy recordTy = Types.toRecordType(recTy);
          // Members are split into fields, as (modifier, name, type, flag) tuples, and method
          // declarations, each kept in declaration order.
          FSharpList<Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>> fields = ListModule.Map<AST.RecordMember, Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>>(RecordFieldSelector.Instance, ListModule.Filter<AST.RecordMember>(IsRecordFieldTest.Instance, rec.members));
          FSharpList<AST.FunctionDeclaration> funs = ListModule.Map<AST.RecordMember, AST.FunctionDeclaration>(RecordMethodSelector.Instance, ListModule.Filter<AST.RecordMember>(IsRecordMethodTest.Instance, rec.members));
          // Fields are bound before method signatures. If a method shares a field's name, the
          // method binding replaces the field's because it is added later.
          Environment.Env extEnv = ListModule.Fold<Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>, Environment.Env>(new RecordFieldBinder(modulesByName, introduceDynamicVar, dynamicTypes, warnings), env, fields);
          Environment.Env extEnv2 = ListModule.Fold<AST.FunctionDeclaration, Environment.Env>(new FunctionEnvBinder(modulesByName, introduceDynamicVar, dynamicTypes, warnings), extEnv, funs);
          // Method bodies are folded over an env that already holds every field and every method
          // signature. This lets a method call a sibling declared after it.
          Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>> folded = ListModule.Fold<AST.FunctionDeclaration, Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>>(folder, new Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>(FSharpList<SemTree.Function>.Empty, extEnv2, FSharpList<string>.Empty, new Tuple<string, Types.RecordTy>(rec.name, recordTy)), funs);
          FSharpList<SemTree.Function> typedDecls = folded.Item1;
          FSharpList<string> errors = folded.Item3;
          // The original env is returned, not the extended one, so fields and method names stay
          // visible only inside the record's methods.
          return new Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(typedDecls, env, errors);
        }
      case AST.TyDecl.ComplexTraitDecl trait:
        {
          string name = trait.item2;
          FSharpOption<Types.DynamicType> traitTypeOption = MapModule.TryFind<string, Types.DynamicType>(name, env.TypeTable);
          Types.DynamicType traitTy;
          if(traitTypeOption != null)
          {
            traitTy = traitTypeOption.Value;
          }
          else
          {
            throw new System.Exception("Cannot semant trait without type");
          }
          Types.ComplexTraitTy complexTraitTy = Types.toComplexTraitType(traitTy);
          // The complex trait is resolved against the current type table, so traits it refers to
          // must be registered already.
          Types.DynamicType resolvedTraitTy = Types.DynamicType.NewTrait(Types.resolveComplexTrait(env.TypeTable, complexTraitTy));
          // The trait's entry in env.TypeTable is replaced by its resolved form. Later lookups
          // then see the flattened trait, not the complex declaration.
          return new Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(FSharpList<SemTree.Function>.Empty, new Environment.Env(env.EnvVarTable, env.TypeTable.Add(name, resolvedTraitTy), env.typeContext, env.nameContext, env.lambdaCounter, env.anonymousRecordCounter, env.tempVarCounter), FSharpList<string>.Empty);
        }
      case AST.TyDecl.TypeAliasDecl alias:
        {
          string aliasName = alias.item2;
          FSharpOption<Types.DynamicType> aliasTypeOption = MapModule.TryFind<string, Types.DynamicType>(aliasName, env.TypeTable);
          if(aliasTypeOption != null)
          {
            Types.DynamicType val = aliasTypeOption.Value;
            // Only union aliases are rewritten; any other registered alias falls through and
            // leaves the env unchanged.
            if(val is Types.DynamicType.UnionType unionType)
            {
              FSharpSet<Types.DynamicType> u = unionType.item;
              // Each union member is resolved through deferred types. Because this is a set map,
              // two members that resolve to the same type merge into one.
              FSharpSet<Types.DynamicType> resolvedTypes = SetModule.Map<Types.DynamicType, Types.DynamicType>(new DeferredTypeResolver(modulesByName, env), u);
              FSharpList<SemTree.Function> typedDecls = FSharpList<SemTree.Function>.Empty;
              FSharpMap<string, Environment.EnvVar> values = env.EnvVarTable;
              Types.DynamicType resolvedUnionTy = Types.DynamicType.NewUnionType(resolvedTypes);
              return new Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(typedDecls, new Environment.Env(values, env.TypeTable.Add(aliasName, resolvedUnionTy), env.typeContext, env.nameContext, env.lambdaCounter, env.anonymousRecordCounter, env.tempVarCounter), FSharpList<string>.Empty);
            }
          }
          else
          {
            throw new System.Exception("Cannot semant type alias without type");
          }
          return new Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(FSharpList<SemTree.Function>.Empty, env, FSharpList<string>.Empty);
        }
      default:
        {
          // Other declaration kinds generate no functions and change nothing.
          return new Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(FSharpList<SemTree.Function>.Empty, env, FSharpList<string>.Empty);
        }
    }
  }

  /// <summary>
  /// Each directive form needs its module to be present in modules, and a missing module throws
  /// "Module not found".
  /// </summary>
  internal static Environment.Env ProcessImport(FSharpList<DyModule> modules, Environment.Env env, AST.ImportDirective directive)
  {
    string moduleName;
    if(directive.IsImportAs)
    {
      AST.ImportDirective.ImportAs importAs = (AST.ImportDirective.ImportAs)directive;
      moduleName = importAs.item1;
      if(SemanticAnalysis.getModule(moduleName, modules) == null)
      {
        throw new System.Exception("Module not found");
      }
      throw new System.Exception("Not implemented");
    }
    else if(directive.IsImportSubsetDirective)
    {
      AST.ImportDirective.ImportSubsetDirective subset = (AST.ImportDirective.ImportSubsetDirective)directive;
      FSharpList<string> members = subset.item2;
      moduleName = subset.item1;
      FSharpOption<DyModule> moduleOption = SemanticAnalysis.getModule(moduleName, modules);
      DyModule dm;
      if(moduleOption != null)
      {
        dm = moduleOption.Value;
      }
      else
      {
        throw new System.Exception("Module not found");
      }
      // Only the listed members are loaded into the env.
      return Environment.LoadPartialModule(dm, env, members);
    }
    else
    {
      // Any directive that is neither ImportAs nor a subset import is treated as import-all, so
      // the cast assumes exactly these three forms.
      AST.ImportDirective.ImportAllDirective importAll = (AST.ImportDirective.ImportAllDirective)directive;
      moduleName = importAll.item;
      FSharpOption<DyModule> moduleOption = SemanticAnalysis.getModule(moduleName, modules);
      DyModule dm;
      if(moduleOption != null)
      {
        dm = moduleOption.Value;
      }
      else
      {
        throw new System.Exception("Module not found");
      }
      // The whole module is loaded into the env.
      return Environment.LoadModule(dm, env);
    }
  }

  /// <summary>
  /// Converts one env binding into a module member under the name n, using the variable's type.
  /// Only MutableVar bindings are handled.
  /// </summary>
  internal static DyModuleMember ToModuleMember(string n, Environment.EnvVar v)
  {
    if(v is Environment.EnvVar.MutableVar var_)
    {
      return new DyModuleMember(n, var_.item1, true, false, dummy_pos);
    }
    else
    {
      // Any other binding kind throws, and the message renders the binding with F#'s %A
      // formatting.
      return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<Environment.EnvVar, DyModuleMember>, DyModuleMember>(new PrintfFormat<FSharpFunc<Environment.EnvVar, DyModuleMember>, Unit, string, DyModuleMember, Environment.EnvVar>("Dynamic variable object %A not implemented")).Invoke(v);
    }
  }
}
}
