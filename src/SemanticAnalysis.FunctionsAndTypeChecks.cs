/*
 * Checks and types the code inside functions for a compiled language. It analyses call arguments,
 * with lambdas passed where a function is expected getting typed parameters first. It analyses
 * function bodies and checks their inferred return type against a declared one. It checks values
 * and assignments against expected types, turns between type references and DynamicType values,
 * instantiates generic return types, matches records against traits and resolves assignment
 * targets. Pending types hold a shared FSharpRef cell that AnalyseFunction and
 * CheckValueAgainstType fill in place, so whichever check reaches an unresolved cell first fixes
 * its type for every holder of that cell. The modulesByName, introduceDynamicVar, dynamicTypes and
 * warnings arguments are passed along unchanged from method to method.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Environment;
using static DyScriptCompiler.Types;
using static DyScriptCompiler.SemantErrors;

namespace DyScriptCompiler;

public static partial class SemanticAnalysis
{
    /// <summary>
    /// Analyses the argument at position idx of a call against expectedCallParams and returns
    /// AnalyzeExpression's tuple of optional expression, closures, warnings and environment. The
    /// expected type matters only when it is a function type and the argument is a lambda: the
    /// lambda's parameters are then given types before analysis, so its body is checked with them.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Env> CheckCallArgument(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, int idx, AST.Expression expr, Env env, FSharpList<DynamicType> expectedCallParams, bool variadic)
    {
        // Chooses which expected parameter type applies to this argument. A variadic call reuses
        // the last parameter type for every extra argument. For example, with three expected
        // types, variadic, an idx of 5 gives index 2.
        int index;
        if (idx < ListModule.Length(expectedCallParams))
        {
            index = idx;
        }
        else
        {
            if (variadic)
            {
                index = ListModule.Length(expectedCallParams) - 1;
            }
            else
            {
                // An argument past the end of a non-variadic parameter list is thrown as an
                // exception, not reported as a warning.
                throw new Exception("Invalid index");
            }
        }
        int idx_1 = index;
        DynamicType paramTy = ListModule.Item(idx_1, expectedCallParams);
        if (paramTy.Tag == DynamicType.Tags.Func)
        {
            // The expected function type f.item supplies the parameter types given to the lambda.
            DynamicType.Func f = (DynamicType.Func)paramTy;
            FunType ty = f.item;
            AST.Expr argExpr = expr.Syntax;
            if (argExpr.Tag == AST.Expr.Tags.Lambda)
            {
                AST.Expr.Lambda lambda = (AST.Expr.Lambda)argExpr;
                FSharpOption<AST.TypeReference> returnTy = lambda.item2;
                FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> parameters = lambda.item1;
                FSharpList<AST.Statement> body = lambda.item3;
                // Zip pairs each lambda parameter with the expected parameter type at the same
                // position, so both lists must be the same length. A lambda with a different
                // parameter count is analysed as it stands.
                if (ListModule.Length(parameters) != ListModule.Length(ty.ParamTypes))
                {
                    return AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr, env, false);
                }
                // Each (parameter, expected type) pair is mapped back to a (name, optional type
                // reference) parameter, the shape the Lambda node holds.
                FSharpList<Tuple<Tuple<string, FSharpOption<AST.TypeReference>>, DynamicType>> paramTys = ListModule.Zip(parameters, ty.ParamTypes);
                FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> parameters2 = ListModule.Map(new TypedBindingMapper(expr), paramTys);
                // Rebuilds the lambda with only its parameter list changed. Its return type, body
                // and the original expression's position stay as they were, so errors point at the
                // source lambda.
                return AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, new AST.Expression(AST.Expr.NewLambda(parameters2, returnTy, body), expr.pos), env, false);
            }
            else
            {
                // A non-lambda argument where a function is expected is analysed the same way as
                // any other argument.
                return AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr, env, false);
            }
        }
        else
        {
            // When the expected type is not a function, no expected type is passed at all. Any
            // mismatch is left to the caller.
            return AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr, env, false);
        }
    }

    /// <summary>
    /// Analyses a named function. It binds the parameters, analyses the body in that environment
    /// and takes the return type from returnSemantics over the analysed body. The result is the
    /// function (None on a declared-return mismatch), closures found in the body, and the warnings.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Function>, FSharpList<SemTree.Function>, FSharpList<string>> AnalyseFunction(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, string name, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> parameters, FSharpOption<AST.TypeReference> returnTy, FSharpList<AST.Statement> body, Env env)
    {
        // Pairs each parameter name with its DynamicType. This list is both bound in the
        // environment and stored in the resulting SemTree.Function.
        FSharpList<Tuple<string, DynamicType>> paramTys = ListModule.Map(new BindingTypeMapper(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env), parameters);
        // env2 is env with the parameters folded into its variable table through ConstVarAdder.
        // The type table, contexts and counters are passed on unchanged, so the body shares them
        // with the enclosing scope.
        Env env2 = new Env(ListModule.Fold(ConstVarAdder.Instance, env.EnvVarTable, paramTys), env.TypeTable, env.typeContext, env.nameContext, env.lambdaCounter, env.anonymousRecordCounter, env.tempVarCounter);
        // FSharpOption None is null here, so this branch runs only when a return type was written.
        if (returnTy != null)
        {
            FSharpOption<AST.TypeReference> declared = returnTy;
            AST.TypeReference v = declared.Value;
            DynamicType retTy = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, v, env.TypeTable);
            // The resolved declared type goes to AnalyzeStatements as the expected return type.
            // The undeclared branch passes DynamicType.Any instead.
            Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, FSharpList<string>> tup = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, body, env2, retTy);
            FSharpList<SemTree.Function> closures = tup.Item2;
            FSharpList<string> warnings_1 = tup.Item3;
            FSharpList<SemTree.Statement> body_1 = tup.Item1;
            DynamicType returnTy_1 = returnSemantics(body_1);
            // The type inferred from the body is checked against the declared reference.
            // CheckAssignment resolves a Pending actual type before comparing.
            FSharpResult<DynamicType, string> checkResult = CheckAssignment(modulesByName, introduceDynamicVar, dynamicTypes, warnings, v, returnTy_1, env.TypeTable);
            if (checkResult.IsError)
            {
                string str = checkResult.ErrorValue;
                // The declared type is resolved again only to build the error text, together with
                // the inferred type and CheckAssignment's message.
                DynamicType t = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, v, env.TypeTable);
                // On mismatch no function is returned, but closures from the body are kept. The
                // error is appended after the body's own warnings.
                return new Tuple<FSharpOption<SemTree.Function>, FSharpList<SemTree.Function>, FSharpList<string>>(null, closures, ListModule.Append(warnings_1, FSharpList<string>.Cons(error_function_returnType(t, returnTy_1, str), FSharpList<string>.Empty)));
            }
            else
            {
                // The function records the declared type that CheckAssignment returns, not the
                // type inferred from the body.
                DynamicType returnTy_2 = checkResult.ResultValue;
                SemTree.Function fn = new SemTree.Function(name, paramTys, returnTy_2, body_1, false);
                return new Tuple<FSharpOption<SemTree.Function>, FSharpList<SemTree.Function>, FSharpList<string>>(FSharpOption<SemTree.Function>.Some(fn), closures, warnings_1);
            }
        }
        else
        {
            Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, FSharpList<string>> tup_1 = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, body, env2, DynamicType.Any);
            FSharpList<SemTree.Function> closures_1 = tup_1.Item2;
            FSharpList<string> warnings_2 = tup_1.Item3;
            FSharpList<SemTree.Statement> body_2 = tup_1.Item1;
            DynamicType returnTy_3 = returnSemantics(body_2);
            SemTree.Function f = new SemTree.Function(name, paramTys, returnTy_3, body_2, false);
            // Looks the function's own name up in env2, which already holds the parameters.
            FSharpOption<EnvVar> existing = MapModule.TryFind(name, env2.EnvVarTable);
            if (existing != null)
            {
                if (existing.Value.Tag == EnvVar.Tags.ConstVar)
                {
                    DynamicType t_1 = ((EnvVar.ConstVar)existing.Value).item1;
                    if (t_1.Tag == DynamicType.Tags.Func)
                    {
                        DynamicType.Func f2 = (DynamicType.Func)t_1;
                        FunType v_1 = f2.item;
                        DynamicType declaredRet = v_1.RetType;
                        // When the name is bound as a constant function whose return type is
                        // Pending, the inferred type is written into that shared cell. Every
                        // DynamicType holding the same reference then sees it through
                        // ResolvePendingType. The write happens whether or not the cell already
                        // held a type.
                        if (declaredRet.Tag == DynamicType.Tags.Pending)
                        {
                            DynamicType.Pending pending = (DynamicType.Pending)declaredRet;
                            pending.item.contents = new PendingType(FSharpOption<DynamicType>.Some(returnTy_3));
                        }
                    }
                }
            }
            return new Tuple<FSharpOption<SemTree.Function>, FSharpList<SemTree.Function>, FSharpList<string>>(FSharpOption<SemTree.Function>.Some(f), closures_1, warnings_2);
        }
    }

    /// <summary>
    /// Checks an actual type against a written type reference. Ok carries the resolved expected
    /// type, not the actual one. A Pending actual type is unwrapped one level first; an unresolved
    /// one reaches assignable as Pending.
    /// </summary>
    internal static FSharpResult<DynamicType, string> CheckAssignment(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, AST.TypeReference tyExpected, DynamicType tyActual, FSharpMap<string, DynamicType> tenv)
    {
        DynamicType tyActual_1 = ResolvePendingType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, tyActual);
        DynamicType ty = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, tyExpected, tenv);
        if (assignable(ty, tyActual_1))
        {
            return FSharpResult<DynamicType, string>.NewOk(ty);
        }
        else
        {
            FSharpFunc<string, FSharpFunc<string, string>> format = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("Cannot assign instance of %s to type of %s"));
            // The message names the actual type first and the expected type second, both through
            // nameOfType.
            return FSharpResult<DynamicType, string>.NewError(FSharpFunc<string, string>.InvokeFast(format, nameOfType(tyActual_1), nameOfType(ty)));
        }
    }

    /// <summary>
    /// Checks a value against an expected DynamicType. Pending, Enum and Table expected types get
    /// special handling that may look at the value expression itself. Every other case, and any
    /// special case that does not return, ends in plain assignability.
    /// </summary>
    internal static FSharpResult<DynamicType, string> CheckValueAgainstType(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, DynamicType tyExpected, DynamicType tyActual, SemTree.Expr valActual, FSharpMap<string, DynamicType> tenv)
    {
        DynamicType tyActual_1 = ResolvePendingType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, tyActual);
        switch (tyExpected.Tag)
        {
            case DynamicType.Tags.Pending:
                {
                    // The Pending cell is read and possibly written here. This check can therefore
                    // change the type seen by every other holder of the same reference.
                    FSharpRef<PendingType> pendingRef = ((DynamicType.Pending)tyExpected).item;
                    FSharpOption<DynamicType> resolved = pendingRef.contents.ResolvedType;
                    if (resolved != null)
                    {
                        DynamicType t = resolved.Value;
                        // A resolved pending type compares against its content. On success the
                        // Pending wrapper itself is returned, so callers keep the shared
                        // reference.
                        if (assignable(t, tyActual_1))
                        {
                            return FSharpResult<DynamicType, string>.NewOk(tyExpected);
                        }
                        else
                        {
                            return FSharpResult<DynamicType, string>.NewError("");
                        }
                    }
                    else
                    {
                        // An unresolved pending type takes the actual type of the first value
                        // checked against it. For example, checking an Int32 value sets the cell
                        // to Int32 and returns Int32. A later String value then meets the resolved
                        // branch and passes only if Int32 accepts String.
                        pendingRef.contents = new PendingType(FSharpOption<DynamicType>.Some(tyActual_1));
                        return FSharpResult<DynamicType, string>.NewOk(tyActual_1);
                    }
                }
            case DynamicType.Tags.Enum:
                {
                    DynamicType.Enum enumTy = (DynamicType.Enum)tyExpected;
                    EnumType et = enumTy.item;
                    // A constant enum accepts only a string literal value. Its text must be found
                    // among the enum's constant values by the predicate built from s.
                    if (et.EnumContents is EnumContents.EnumConstants)
                    {
                        if (valActual.Tag == SemTree.Expr.Tags.String)
                        {
                            SemTree.Expr.String str = (SemTree.Expr.String)valActual;
                            string s = str.item;
                            FSharpList<string> vals = getConstantEnumValues(et.EnumContents);
                            if (ListModule.Exists(new StringEqualsPredicate(s), vals))
                            {
                                return FSharpResult<DynamicType, string>.NewOk(tyExpected);
                            }
                            else
                            {
                                return FSharpResult<DynamicType, string>.NewError("Mismatching types");
                            }
                        }
                        else
                        {
                            // Any non-literal expression is rejected here, whatever its type. The
                            // message uses the unresolved actual type name.
                            FSharpFunc<string, FSharpFunc<string, string>> format = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("Cannot use '%s' in value-restricted type '%s'"));
                            return FSharpResult<DynamicType, string>.NewError(FSharpFunc<string, string>.InvokeFast(format, nameOfType(tyActual), nameOfType(tyExpected)));
                        }
                    }
                    else if (et.EnumContents is EnumContents.EnumKeyOf)
                    {
                        // A key-restricted enum first resolves the type it takes keys from,
                        // through deferred then pending resolution. Its key names are then listed
                        // by getEnumKeyOfTypeValues.
                        DynamicType ty = ResolvePendingType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, resolveDeferredType(tenv, modulesByName, getEnumKeyOf(et.EnumContents)));
                        if (valActual.Tag == SemTree.Expr.Tags.String)
                        {
                            SemTree.Expr.String str_1 = (SemTree.Expr.String)valActual;
                            string s_1 = str_1.item;
                            FSharpList<string> vals_1 = getEnumKeyOfTypeValues(ty, et.EnumContents);
                            if (ListModule.Exists(new StringEqualsMatcher(s_1), vals_1))
                            {
                                return FSharpResult<DynamicType, string>.NewOk(tyExpected);
                            }
                            else
                            {
                                return FSharpResult<DynamicType, string>.NewError("Mismatching types");
                            }
                        }
                        else
                        {
                            // As with constant enums, only a string literal can pass. Any other
                            // expression gets an error naming both types.
                            FSharpFunc<string, FSharpFunc<string, string>> format = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("Cannot use '%s' in key-restricted type '%s'"));
                            return FSharpResult<DynamicType, string>.NewError(FSharpFunc<string, string>.InvokeFast(format, nameOfType(tyActual), nameOfType(tyExpected)));
                        }
                    }
                    // Enum contents of any other kind fall through to the assignability check
                    // below.
                    break;
                }
            case DynamicType.Tags.Table:
                {
                    DynamicType.Table tableTy = (DynamicType.Table)tyExpected;
                    // Only a map literal with zero entries matches, by structural equality. It
                    // takes the expected key and value types, so an empty literal fits any
                    // declared map. A non-empty literal falls through to assignability.
                    if (valActual.Equals(SemTree.Expr.NewMapLiteral(FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>.Empty), LanguagePrimitives.GenericEqualityComparer))
                    {
                        DynamicType ty_1 = tableTy.item2;
                        DynamicType k = tableTy.item1;
                        return FSharpResult<DynamicType, string>.NewOk(DynamicType.NewTable(k, ty_1));
                    }
                    break;
                }
        }
        // The general case: Ok carries the expected type, and failure uses error_not_assignable
        // with both types.
        DynamicType ty_2 = tyExpected;
        if (assignable(ty_2, tyActual_1))
        {
            return FSharpResult<DynamicType, string>.NewOk(ty_2);
        }
        else
        {
            return FSharpResult<DynamicType, string>.NewError(error_not_assignable(ty_2, tyActual_1));
        }
    }

    internal static bool IsValueValid(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, DynamicType tyExpected, SemTree.Expression expr, FSharpMap<string, DynamicType> tenv)
    {
        // Reduces CheckValueAgainstType to a bool and drops the error text. Because that check can
        // fill an unresolved Pending expected type, asking for validity can still fix that type.
        FSharpResult<DynamicType, string> result = CheckValueAgainstType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, tyExpected, expr.type, expr.expr, tenv);
        if (result.IsOk)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    internal static DynamicType ResolveTypeReference(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, AST.TypeReference t, FSharpMap<string, DynamicType> tenv)
    {
        // A plain type name is looked up in tenv first, so a local type table entry takes priority
        // over resolving the name through typeOfAST and resolveDeferredType. Every other reference
        // form always takes the typeOfAST route.
        switch (t.typeid.Tag)
        {
            case AST.TypeReferenceId.Tags.TypeId:
            {
                AST.TypeReferenceId.TypeId typeIdRef = (AST.TypeReferenceId.TypeId)t.typeid;
                string typeId = typeIdRef.item;
                FSharpOption<DynamicType> found = MapModule.TryFind(typeId, tenv);
                return found == null ? resolveDeferredType(tenv, modulesByName, typeOfAST(t.typeid)) : found.Value;
            }
            default:
            {
                return resolveDeferredType(tenv, modulesByName, typeOfAST(t.typeid));
            }
        }
    }

    /// <summary>
    /// Unwraps a Pending type one level: a filled cell yields its content, and an unfilled one is
    /// returned unchanged. Callers must therefore still be ready for a Pending result.
    /// </summary>
    internal static DynamicType ResolvePendingType(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, DynamicType t)
    {
        if (t.Tag == DynamicType.Tags.Pending)
        {
            DynamicType.Pending pending = (DynamicType.Pending)t;
            FSharpRef<PendingType> pendingRef = pending.item;
            FSharpOption<DynamicType> resolved = pendingRef.contents.ResolvedType;
            if (resolved != null)
            {
                return resolved.Value;
            }
            else
            {
                return t;
            }
        }
        else
        {
            return t;
        }
    }

    internal static DynamicType FunctionTypeOf(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, SemTree.Function f)
    {
        // Builds a function type from an analysed function. It has no type parameters, is not
        // variadic, maps each parameter through TypeReferenceResolver and copies the stored return
        // type as it is.
        return DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, ListModule.Map(new TypeReferenceResolver(modulesByName, introduceDynamicVar, dynamicTypes, warnings), f.parameters), f.returnType, false));
    }

        /// <summary>
        /// The type bound to generic parameter n by the first (declared, actual) pair that binds
        /// it, or None. Every pair is tried, so a pair GenericBindingMatcher rejects by throwing
        /// still throws after an earlier match.
        /// </summary>
        internal static FSharpOption<Types.DynamicType> FindGenericBinding(string n, FSharpList<Tuple<Types.DynamicType, Types.DynamicType>> typeVars)
        {
            // An empty typeVars list, or one where no pair binds n, leaves found empty and gives
            // None.
            FSharpList<FSharpOption<Types.DynamicType>> found = ListModule.Filter<FSharpOption<Types.DynamicType>>(IsSomePredicate.Instance, ListModule.Map<Tuple<Types.DynamicType, Types.DynamicType>, FSharpOption<Types.DynamicType>>(GenericBindingMatcher(n), typeVars));
            return found.IsEmpty ? null : found.Head;
        }

        /// <summary>
        /// A lambda parameter passed where a function is expected: a declared type is kept; an
        /// undeclared one gets the expected parameter type, written as a type reference at the
        /// lambda's position. A type no reference can spell stays undeclared.
        /// </summary>
        internal static Tuple<string, FSharpOption<AST.TypeReference>> TypedLambdaParameter(AST.Expression expr, string name, FSharpOption<AST.TypeReference> declared, Types.DynamicType expected)
        {
            // None is null, so ?? keeps a written type reference. Only an unwritten one takes the
            // reference built from the expected type, which may itself be None.
            return new Tuple<string, FSharpOption<AST.TypeReference>>(name, declared ?? TypeReferenceOfType(expected, expr.pos));
        }

        /// <summary>
        /// A type reference that ResolveTypeReference turns back into t: builtin names as
        /// Types.BuiltinTypeOf reads them, List/Map/nullable/function forms, and records, traits
        /// and enums by name. None for unions, generics and the other cases.
        /// </summary>
        internal static FSharpOption<AST.TypeReference> TypeReferenceOfType(Types.DynamicType t, SourcePos pos)
        {
            // named wraps a single name as a TypeId at the lambda's position.
            FSharpOption<AST.TypeReference> named(string n) => FSharpOption<AST.TypeReference>.Some(new AST.TypeReference(AST.TypeReferenceId.NewTypeId(n), pos));
            // generic gives None as soon as any argument is None. Otherwise it builds a
            // TypeGenericId from the named base and the unwrapped arguments. For example, a List
            // of Real64 becomes List with the single argument f64, while a List whose element
            // cannot be spelled gives None overall.
            FSharpOption<AST.TypeReference> generic(string n, FSharpList<FSharpOption<AST.TypeReference>> args) =>
                ListModule.Exists<FSharpOption<AST.TypeReference>>(FuncConvert.FromFunc((FSharpOption<AST.TypeReference> a) => a == null), args) ? null
                : FSharpOption<AST.TypeReference>.Some(new AST.TypeReference(AST.TypeReferenceId.NewTypeGenericId(named(n).Value, ListModule.Map<FSharpOption<AST.TypeReference>, AST.TypeReference>(FuncConvert.FromFunc((FSharpOption<AST.TypeReference> a) => a.Value), args)), pos));
            switch (t.Tag)
            {
                case Types.DynamicType.Tags.Real32: return named("f32");
                case Types.DynamicType.Tags.Real64: return named("f64");
                case Types.DynamicType.Tags.List: return generic("List", FSharpList<FSharpOption<AST.TypeReference>>.Cons(TypeReferenceOfType(((Types.DynamicType.List)t).item, pos), FSharpList<FSharpOption<AST.TypeReference>>.Empty));
                case Types.DynamicType.Tags.Table:
                {
                    Types.DynamicType.Table table = (Types.DynamicType.Table)t;
                    // A Table becomes Map with key then value arguments. If either side cannot be
                    // spelled, the whole reference is None.
                    return generic("Map", FSharpList<FSharpOption<AST.TypeReference>>.Cons(TypeReferenceOfType(table.item1, pos), FSharpList<FSharpOption<AST.TypeReference>>.Cons(TypeReferenceOfType(table.item2, pos), FSharpList<FSharpOption<AST.TypeReference>>.Empty)));
                }
                case Types.DynamicType.Tags.Nullable:
                {
                    FSharpOption<AST.TypeReference> inner = TypeReferenceOfType(((Types.DynamicType.Nullable)t).item, pos);
                    // Nullable wraps its inner reference, and None inside gives None.
                    return inner == null ? null : FSharpOption<AST.TypeReference>.Some(new AST.TypeReference(AST.TypeReferenceId.NewTypeNullable(inner.Value), pos));
                }
                case Types.DynamicType.Tags.Func:
                {
                    Types.FunType fun = ((Types.DynamicType.Func)t).item;
                    FSharpList<FSharpOption<AST.TypeReference>> parameters = ListModule.Map<Types.DynamicType, FSharpOption<AST.TypeReference>>(FuncConvert.FromFunc((Types.DynamicType p) => TypeReferenceOfType(p, pos)), fun.ParamTypes);
                    FSharpOption<AST.TypeReference> ret = TypeReferenceOfType(fun.RetType, pos);
                    // A function type is spelled only if it has no type parameters, is not
                    // variadic, and has a return type and every parameter that can themselves be
                    // spelled. For example, Int32 and String to Bool becomes a TypeFunc whose
                    // three parts are each named by nameOfType.
                    if (ret == null || fun.TypeParams.Length > 0 || fun.IsVariadic || ListModule.Exists<FSharpOption<AST.TypeReference>>(FuncConvert.FromFunc((FSharpOption<AST.TypeReference> p) => p == null), parameters))
                        return null;
                    return FSharpOption<AST.TypeReference>.Some(new AST.TypeReference(AST.TypeReferenceId.NewTypeFunc(ListModule.Map<FSharpOption<AST.TypeReference>, AST.TypeReference>(FuncConvert.FromFunc((FSharpOption<AST.TypeReference> p) => p.Value), parameters), ret.Value), pos));
                }
                // These tags are written as the name nameOfType gives them. Turning them back
                // depends on ResolveTypeReference finding that name in tenv or through typeOfAST.
                case Types.DynamicType.Tags.Unit: case Types.DynamicType.Tags.Any: case Types.DynamicType.Tags.String: case Types.DynamicType.Tags.Bool:
                case Types.DynamicType.Tags.Int8: case Types.DynamicType.Tags.Int16: case Types.DynamicType.Tags.Int32: case Types.DynamicType.Tags.Int64:
                case Types.DynamicType.Tags.UInt8: case Types.DynamicType.Tags.UInt16: case Types.DynamicType.Tags.UInt32: case Types.DynamicType.Tags.UInt64:
                case Types.DynamicType.Tags.Record: case Types.DynamicType.Tags.Trait: case Types.DynamicType.Tags.Enum: case Types.DynamicType.Tags.Deferred:
                    return named(Types.nameOfType(t));
                // Any tag not listed above, Pending and Generic included, yields None, and the
                // lambda parameter stays untyped.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Checks a record against a trait, member by member and by name, binding the trait's
        /// generic parameters on the way (Iterable's T from the record's iterator().current()).
        /// resolve turns deferred type names into their types. Ok carries the bindings; Error
        /// names the first member that is missing or does not fit.
        /// </summary>
        internal static class TraitSemantHelper
        {
            internal static FSharpResult<FSharpMap<string, Types.DynamicType>, string> fullfillsTraitContract(FSharpFunc<Types.DynamicType, Types.DynamicType> resolve, Types.TraitTy trait, Types.RecordTy record)
            {
                // Matching starts with no generic bindings. The trait's generic parameters are
                // bound as its members are matched.
                FSharpOption<FSharpMap<string, Types.DynamicType>> bindings = MatchMembers(resolve, trait, record, MapModule.Empty<string, Types.DynamicType>());
                // Any None from MatchMembers becomes one Error whose text carries the record's and
                // the trait's qualified names.
                if (bindings == null)
                    return FSharpResult<FSharpMap<string, Types.DynamicType>, string>.NewError("Record " + record.qualifiedName + " does not fulfil trait " + trait.qualifiedName);
                return FSharpResult<FSharpMap<string, Types.DynamicType>, string>.NewOk(bindings.Value);
            }

            /// <summary>
            /// The bindings grown by every trait member that the record's member of the same
            /// name fits, or None at the first member missing or unfit.
            /// </summary>
            internal static FSharpOption<FSharpMap<string, Types.DynamicType>> MatchMembers(FSharpFunc<Types.DynamicType, Types.DynamicType> resolve, Types.TraitTy trait, Types.RecordTy record, FSharpMap<string, Types.DynamicType> bindings)
            {
                // Members are taken in the trait's order, and each match gets the bindings grown
                // by the ones before. A generic bound by an earlier member therefore constrains
                // later ones. Record members the trait does not list are ignored.
                foreach (Types.RecordMemberType expected in trait.members)
                {
                    // The record's member is found through RecordMemberNamed, built from the trait
                    // member's name.
                    FSharpOption<Types.RecordMemberType> actual = ListModule.TryFind<Types.RecordMemberType>(new RecordMemberNamed(expected.name), record.members);
                    if (actual == null)
                        return null;
                    // For example, a trait with next and peek both returning T meets a record
                    // whose next returns Int32 and whose peek returns String. next binds T to
                    // Int32, and peek then fails against that binding, giving None.
                    FSharpOption<FSharpMap<string, Types.DynamicType>> matched = MatchType(resolve, expected.TypeInfo, actual.Value.TypeInfo, bindings);
                    if (matched == null)
                        return null;
                    bindings = matched.Value;
                }
                return FSharpOption<FSharpMap<string, Types.DynamicType>>.Some(bindings);
            }

            /// <summary>
            /// A generic binds on first sight and must then match exactly; functions match
            /// parameter by parameter and by return type; a trait matches a record through its
            /// members; anything else must be assignable.
            /// </summary>
            internal static FSharpOption<FSharpMap<string, Types.DynamicType>> MatchType(FSharpFunc<Types.DynamicType, Types.DynamicType> resolve, Types.DynamicType expected, Types.DynamicType actual, FSharpMap<string, Types.DynamicType> bindings)
            {
                // Both sides pass through resolve first, so deferred names are compared as the
                // types they stand for.
                expected = resolve.Invoke(expected);
                actual = resolve.Invoke(actual);
                // Only a generic on the expected side is bound. A generic on the actual side is
                // compared as an ordinary type.
                if (expected is Types.DynamicType.Generic generic)
                {
                    FSharpOption<Types.DynamicType> bound = MapModule.TryFind<string, Types.DynamicType>(generic.item, bindings);
                    if (bound == null)
                        return FSharpOption<FSharpMap<string, Types.DynamicType>>.Some(bindings.Add(generic.item, actual));
                    // Once bound, a generic needs structural equality, not assignability. With T
                    // bound to Int32, only another Int32 keeps the bindings.
                    return bound.Value.Equals(actual, LanguagePrimitives.GenericEqualityComparer) ? FSharpOption<FSharpMap<string, Types.DynamicType>>.Some(bindings) : null;
                }
                if (expected is Types.DynamicType.Func expectedFun && actual is Types.DynamicType.Func actualFun)
                {
                    // Function types with different parameter counts fail before ListModule.Zip,
                    // which needs lists of equal length.
                    if (expectedFun.item.ParamTypes.Length != actualFun.item.ParamTypes.Length)
                        return null;
                    FSharpOption<FSharpMap<string, Types.DynamicType>> result = FSharpOption<FSharpMap<string, Types.DynamicType>>.Some(bindings);
                    foreach (Tuple<Types.DynamicType, Types.DynamicType> pair in ListModule.Zip(expectedFun.item.ParamTypes, actualFun.item.ParamTypes))
                    {
                        // Bindings are threaded through each parameter pair in order. The first
                        // failing pair ends the match.
                        result = MatchType(resolve, pair.Item1, pair.Item2, result.Value);
                        if (result == null)
                            return null;
                    }
                    // The return types are matched last, with every binding from the parameters.
                    return MatchType(resolve, expectedFun.item.RetType, actualFun.item.RetType, result.Value);
                }
                if (expected is Types.DynamicType.Trait expectedTrait && actual is Types.DynamicType.Record actualRecord)
                    return MatchMembers(resolve, expectedTrait.item, actualRecord.item, bindings);
                // Every other pair of types needs Types.assignable, and it adds no bindings.
                return Types.assignable(expected, actual) ? FSharpOption<FSharpMap<string, Types.DynamicType>>.Some(bindings) : null;
            }
        }

    /// <summary>
    /// Gives FindGenericBinding a function from one (declared, actual) pair to the type that pair
    /// binds to generic n, if any, through GenericTypeMatcher.
    /// </summary>
    internal static FSharpFunc<Tuple<DynamicType, DynamicType>, FSharpOption<DynamicType>> GenericBindingMatcher(string n)
    {
        return new GenericTypeMatcher(n);
    }

    /// <summary>
    /// Works out a call's result type from the callee's function type and the argument types. A
    /// non-generic function gets its return type resolved through resolveDeferredType. A generic
    /// one has a binding looked up only when it returns a List of a generic.
    /// </summary>
    internal static DynamicType InstantiateFunctionType(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, FunType f, FSharpList<DynamicType> argTypes, FSharpMap<string, DynamicType> tenv)
    {
        // TypeParams.Length of 0 marks a non-generic function type.
        if (f.TypeParams.Length == 0)
        {
            return resolveDeferredType(tenv, modulesByName, f.RetType);
        }
        else
        {
            DynamicType retTy = f.RetType;
            switch (retTy.Tag)
            {
                case DynamicType.Tags.Generic:
                    throw new Exception("Not implemented");
                case DynamicType.Tags.List:
                    {
                        DynamicType.List listTy = (DynamicType.List)retTy;
                        if (listTy.item.Tag == DynamicType.Tags.Generic)
                        {
                            string n_1 = ((DynamicType.Generic)listTy.item).item;
                            // ListModule.Zip throws when argTypes and f.ParamTypes differ in
                            // length, so callers must pass exactly one argument type per declared
                            // parameter.
                            FSharpList<Tuple<DynamicType, DynamicType>> typeVars = ListModule.Zip(f.ParamTypes, argTypes);
                            // If the pairs bind the element generic to X, the call's type is a
                            // List of X.
                            FSharpOption<DynamicType> binding = FindGenericBinding(n_1, typeVars);
                            if (binding == null)
                            {
                                throw new Exception("Not implemented");
                            }
                            else
                            {
                                DynamicType ty = binding.Value;
                                return DynamicType.NewList(ty);
                            }
                        }
                        break;
                    }
            }
            // A generic function with any other return type gets that type back unchanged, without
            // deferred resolution.
            return f.RetType;
        }
    }

    /// <summary>
    /// Finds what an assignment target names. Only a plain variable can be a target; any other
    /// expression form throws. A name is first looked up as a variable, then as an enum type; if
    /// neither is found, an Error is returned.
    /// </summary>
    internal static FSharpResult<EnvVar, string> ResolveLValue(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Env env, AST.Expr lvalue)
    {
        if (lvalue.Tag == AST.Expr.Tags.Var)
        {
            AST.Expr.Var varExpr = (AST.Expr.Var)lvalue;
            AST.Variable variable = varExpr.item;
            // The variable table is searched before the type table. A variable therefore hides a
            // type of the same name.
            FSharpOption<EnvVar> found = MapModule.TryFind(variable.var, env.EnvVarTable);
            if (found != null)
            {
                return FSharpResult<EnvVar, string>.NewOk(found.Value);
            }
            else
            {
                FSharpOption<DynamicType> foundType = MapModule.TryFind(variable.var, env.TypeTable);
                if (foundType != null)
                {
                    if (foundType.Value.Tag == DynamicType.Tags.Enum)
                    {
                        EnumType et = ((DynamicType.Enum)foundType.Value).item;
                        // An enum type name used as a target becomes an EnumVar carrying the enum
                        // type and the name as written.
                        return FSharpResult<EnvVar, string>.NewOk(EnvVar.NewEnumVar(et, variable.var));
                    }
                    else
                    {
                        throw new Exception("Not implemented");
                    }
                }
                else
                {
                    // Unknown names are reported as an Error value, with the variable's name in
                    // the message.
                    return FSharpResult<EnvVar, string>.NewError(PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Variable %s not found")).Invoke(variable.var));
                }
            }
        }
        else
        {
            // Non-variable targets raise an exception instead of returning an Error, so the
            // caller's error handling does not see them as results.
            throw new Exception("invalid lvalue expression");
        }
    }
}
