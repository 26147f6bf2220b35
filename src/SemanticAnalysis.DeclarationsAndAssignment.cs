/*
 * Analyses variable declarations, assignments and statement lists during semantic analysis,
 * turning AST nodes into SemTree nodes while threading an environment. For a declaration,
 * AnalyzeDeclarationExpressions first analyses every initialiser and stops on errors. It then
 * hands the analysed expressions to DeclareVariables, which pairs names with expressions,
 * type-checks each pair with the checker from CreateArgumentTypeChecker, and either reports errors
 * or emits one statement with an extended environment. AnalyzeAssignment accepts only a plain '='
 * to a mutable variable, and AnalyzeStatements folds a statement list left to right. The
 * dynamicTypes and warnings reference cells are passed unchanged to every helper, so all helpers
 * share them.
 */
namespace DyScriptCompiler;

using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;

public static partial class SemanticAnalysis {
    /// <summary>
    /// Returns a curried function that takes a group of names, each with an optional type
    /// annotation, and one analysed expression, and yields each name with either its checked type
    /// or an error message. DeclareVariables applies it to every group, always with TName set to
    /// string.
    /// </summary>
    internal static Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<TName, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>, SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<TName, Microsoft.FSharp.Core.FSharpResult<Types.DynamicType, string>>>> CreateArgumentTypeChecker<TName>(Microsoft.FSharp.Collections.FSharpMap<string, DyModule> modulesByName, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, Environment.Env env, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType>> dynamicTypes, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpList<string>> warnings) {
        return new ArgumentTypeChecker<TName>(modulesByName, introduceDynamicVar, env, dynamicTypes, warnings);
    }

    /// <summary>
    /// Results come back as (statements, hoisted functions, environment, errors). Type-checking and
    /// error returns use env, but the extended environment is built from analyzedEnv, the
    /// environment left after the initialisers were analysed. unitVar is the F# unit value, which
    /// is null, as AnalyzeDeclarationExpressions passes it.
    /// </summary>
    internal static System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>> DeclareVariables(Microsoft.FSharp.Collections.FSharpMap<string, DyModule> modulesByName, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, Modifiers.ScopeModifier scope, SourcePos pos, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>> vars, Environment.Env env, Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Types.DynamicType, string>, Environment.EnvVar> makeEnvVar, Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Modifiers.ScopeModifier, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Types.DynamicType>>, Microsoft.FSharp.Collections.FSharpList<SemTree.Expression>>, SemTree.Stat> makeStatement, Microsoft.FSharp.Collections.FSharpList<SemTree.Function> hoisted, Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>> optionalExpressions, Microsoft.FSharp.Collections.FSharpList<string> errors, Environment.Env analyzedEnv, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType>> dynamicTypes, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpList<string>> warnings, Microsoft.FSharp.Core.Unit unitVar) {
        // AnalyzeDeclarationExpressions throws before calling here if any expression is None, so
        // on that path every entry is Some when it is unwrapped.
        Microsoft.FSharp.Collections.FSharpList<SemTree.Expression> expressions = ListModule.Map<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, SemTree.Expression>(ExpressionOptionUnwrapper.UnwrapOptionalExpression, optionalExpressions);
        // The fold's state is the list of (name group, expression) pairs built so far plus the
        // names not yet consumed. It starts as (empty, vars) and is given one expression at a
        // time, so GetTupleSplitter decides how many names each expression takes.
        System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>, SemTree.Expression>>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>> splitResult = ListModule.Fold<SemTree.Expression, System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>, SemTree.Expression>>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>>>(GetTupleSplitter<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>(), new System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>, SemTree.Expression>>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>>(Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>, SemTree.Expression>>.Empty, vars), expressions);
        // Only the pairs are kept; any names left unconsumed in Item2 are dropped here.
        Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>, SemTree.Expression>> pairedVars = splitResult.Item1;
        // Each pair is checked, giving one list of named results per expression, and
        // ResultListAppender reduces these into a single list. ListModule.Reduce needs at least
        // one element, so an empty expression list makes this line throw.
        Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpResult<Types.DynamicType, string>>> typeResults = ListModule.Reduce<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpResult<Types.DynamicType, string>>>>(ResultListAppender.Instance, ListModule.Map<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>>, SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpResult<Types.DynamicType, string>>>>(CreateArgumentTypeChecker<string>(modulesByName, introduceDynamicVar, env, dynamicTypes, warnings), pairedVars));
        // NamedResultLifter turns each (name, result) into a result over the pair, and
        // ListAux.cases splits the successes from the error messages, so one bad name does not
        // hide the others.
        System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Types.DynamicType>>, Microsoft.FSharp.Collections.FSharpList<string>> partitioned = ListAux.cases<System.Tuple<string, Types.DynamicType>, string>(ListModule.Map<System.Tuple<string, Microsoft.FSharp.Core.FSharpResult<Types.DynamicType, string>>, Microsoft.FSharp.Core.FSharpResult<System.Tuple<string, Types.DynamicType>, string>>(NamedResultLifter.Instance, typeResults));
        Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Types.DynamicType>> typedVars = partitioned.Item1;
        Microsoft.FSharp.Collections.FSharpList<string> typeErrors = partitioned.Item2;
        // On any type error nothing is declared. The caller receives the unchanged input env, no
        // statements and no hoisted functions, even if initialisers produced some, and every type
        // error is appended after the incoming errors.
        if (typeErrors.Length > 0) {
            return new System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>(Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>.Empty, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>.Empty, env, Microsoft.FSharp.Core.Operators.op_Append<string>(errors, typeErrors));
        }

        Microsoft.FSharp.Collections.FSharpList<string> unresolvedNames;
        // Names are reported as missing type annotations only after every group has type-checked
        // without errors. The variables that NullTypeFilter selects are listed in a single
        // message.
        if (ListModule.Exists<System.Tuple<string, Types.DynamicType>>(NullTypeFilter.Instance, typedVars)) {
            // Only the names are kept so that the single message lists all of them. As with type
            // errors, the original env is returned, so none of the group's variables become
            // visible.
            unresolvedNames = ListModule.Map<System.Tuple<string, Types.DynamicType>, string>(PairNameSelector.Instance, ListModule.Filter<System.Tuple<string, Types.DynamicType>>(NullTypeFilter.Instance, typedVars));
            return new System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>(Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>.Empty, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>.Empty, env, Microsoft.FSharp.Core.Operators.op_Append<string>(errors, Microsoft.FSharp.Collections.FSharpList<string>.Cons(SemantErrors.error_missing_type_anotations(unresolvedNames), Microsoft.FSharp.Collections.FSharpList<string>.Empty)));
        }

        // EnvironmentMapAdder is the fold step: it takes the current variable table and a (name,
        // type) pair and returns a table with an entry built by makeEnvVar.
        Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpMap<string, Environment.EnvVar>, Microsoft.FSharp.Core.FSharpFunc<System.Tuple<string, Types.DynamicType>, Microsoft.FSharp.Collections.FSharpMap<string, Environment.EnvVar>>> addVar = new EnvironmentMapAdder(makeEnvVar);
        // Only the variable table changes. The type table, type context, name context and the
        // lambda, anonymous-record and temp-variable counters are carried over from analyzedEnv,
        // so counters advanced while analysing initialisers are not reset.
        Environment.Env newEnv = new Environment.Env(ListModule.Fold<System.Tuple<string, Types.DynamicType>, Microsoft.FSharp.Collections.FSharpMap<string, Environment.EnvVar>>(addVar, analyzedEnv.envVarTable, typedVars), analyzedEnv.typeTable, analyzedEnv.typeContextOption, analyzedEnv.nameContextText, analyzedEnv.lambdaCounterValue, analyzedEnv.anonRecordCounterValue, analyzedEnv.tempVarCounterValue);
        // The whole declaration becomes one statement, and every name in typedVars goes into it
        // together. The statement itself has type Unit, whatever the declared types are.
        SemTree.Statement statement = new SemTree.Statement(makeStatement.Invoke(new System.Tuple<Modifiers.ScopeModifier, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Types.DynamicType>>, Microsoft.FSharp.Collections.FSharpList<SemTree.Expression>>(scope, typedVars, expressions)), pos, Types.DynamicType.Unit);
        // errors is passed back as received; on the AnalyzeDeclarationExpressions path it is
        // always empty by this point.
        return new System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>(Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>.Cons(statement, Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>.Empty), hoisted, newEnv, errors);
    }

    /// <summary>
    /// Analyses the initialiser expressions of a declaration, then delegates to DeclareVariables.
    /// makeStatement builds the statement node from the scope, the typed names and the expressions, and
    /// makeEnvVar builds each environment entry.
    /// </summary>
    internal static System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>> AnalyzeDeclarationExpressions(Microsoft.FSharp.Collections.FSharpMap<string, DyModule> modulesByName, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType>> dynamicTypes, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpList<string>> warnings, Modifiers.ScopeModifier scope, SourcePos pos, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference>>> vars, Microsoft.FSharp.Collections.FSharpList<AST.Expression> exprs, Environment.Env env, Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Types.DynamicType, string>, Environment.EnvVar> makeEnvVar, Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Modifiers.ScopeModifier, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Types.DynamicType>>, Microsoft.FSharp.Collections.FSharpList<SemTree.Expression>>, SemTree.Stat> makeStatement) {
        // The analyser is built once with the starting env, so each initialiser is analysed
        // against that env and not against one extended by earlier initialisers of the same
        // declaration.
        Microsoft.FSharp.Core.FSharpFunc<AST.Expression, System.Tuple<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>> analyzeExpression = new ExpressionAnalyzer3(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env);
        // The map yields one (optional expression, hoisted functions, errors, environment) tuple
        // for each initialiser, in source order.
        Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>> analyzedResults = ListModule.Map<AST.Expression, System.Tuple<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>>(analyzeExpression, exprs);
        // ResultAccumulatorFactory merges the per-expression tuples into one, starting from empty
        // lists and the starting env. Item4 of the result is the environment handed on as
        // analyzedEnv.
        System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env> accumulated = ListModule.Fold<System.Tuple<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>>(ResultAccumulatorFactory.ResultAccumulatorFactoryInstance, new System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>(Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>.Empty, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>.Empty, Microsoft.FSharp.Collections.FSharpList<string>.Empty, env), analyzedResults);
        Microsoft.FSharp.Collections.FSharpList<SemTree.Function> hoistedFunctions = accumulated.Item2;
        Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>> optionalExpressions = accumulated.Item1;
        Microsoft.FSharp.Collections.FSharpList<string> errors = accumulated.Item3;
        Environment.Env resultEnv = accumulated.Item4;
        // Any initialiser error stops the declaration before type-checking. The accumulated
        // environment is returned together with the errors, and no statement is produced.
        if (errors.Length > 0) {
            return new System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>(Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>.Empty, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>.Empty, resultEnv, errors);
        }

        // With no errors reported, every initialiser is expected to have produced an expression. A
        // None at this point is treated as an internal failure and thrown, not reported as an
        // error message.
        if (ListModule.Exists<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>(IsNoneTest2.IsNoneTestInstance, optionalExpressions)) {
            throw new System.Exception("Not all expressions are valid (Unhandled)");
        }

        // env is passed for type-checking and resultEnv as the base of the new environment. errors
        // is empty here, because any non-empty list returned above.
        return DeclareVariables(modulesByName, introduceDynamicVar, scope, pos, vars, env, makeEnvVar, makeStatement, hoistedFunctions, optionalExpressions, errors, resultEnv, dynamicTypes, warnings, null);
    }

    /// <summary>
    /// Maps a name and its optional annotation to a concrete type. For example, an annotation that
    /// resolves to an enum with EnumConstants or EnumKeyOf contents yields (name, String). Any
    /// other resolved type is returned as it is, and a missing annotation yields a Pending type.
    /// </summary>
    internal static System.Tuple<TName, Types.DynamicType> ResolveOptionalType<TName>(Microsoft.FSharp.Collections.FSharpMap<string, DyModule> modulesByName, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType>> dynamicTypes, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpList<string>> warnings, TName name, Microsoft.FSharp.Core.FSharpOption<AST.TypeReference> typeRef, Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType> tenv) {
        // An F# None option is represented as null, so a non-null typeRef means an annotation was
        // written.
        if (typeRef is not null) {
            Microsoft.FSharp.Core.FSharpOption<AST.TypeReference> someTypeRef = typeRef;
            AST.TypeReference typeReference = someTypeRef.Value;
            Types.DynamicType resolvedType = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, typeReference, tenv);
            // Enums whose contents are EnumConstants or EnumKeyOf are typed as String; an enum
            // with any other contents falls through and keeps its enum type.
            if (resolvedType.IsEnum) {
                Types.DynamicType.Enum enumType = (Types.DynamicType.Enum)resolvedType;
                Types.EnumType enumInfo;
                enumInfo = enumType.item;
                if (enumInfo.EnumContents is Types.EnumContents.EnumConstants) {
                    enumInfo = enumType.item;
                    return new System.Tuple<TName, Types.DynamicType>(name, Types.DynamicType.String);
                } else {
                    enumInfo = enumType.item;
                    if (enumInfo.EnumContents is Types.EnumContents.EnumKeyOf) {
                        enumInfo = enumType.item;
                        return new System.Tuple<TName, Types.DynamicType>(name, Types.DynamicType.String);
                    }
                }
            }

            return new System.Tuple<TName, Types.DynamicType>(name, resolvedType);
        }

        // Each unannotated name gets its own fresh reference cell holding an empty PendingType, so
        // filling in one pending type never changes another.
        return new System.Tuple<TName, Types.DynamicType>(name, Types.DynamicType.NewPending(new Microsoft.FSharp.Core.FSharpRef<Types.PendingType>(new Types.PendingType(null))));
    }

    /// <summary>
    /// Returns (statements, hoisted functions, errors). The final environment is dropped, so
    /// declarations made in stats stay invisible to the caller.
    /// </summary>
    internal static System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>> AnalyzeStatements(Microsoft.FSharp.Collections.FSharpMap<string, DyModule> modulesByName, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType>> dynamicTypes, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpList<string>> warnings, Microsoft.FSharp.Collections.FSharpList<AST.Statement> stats, Environment.Env env, Types.DynamicType returnTypes) {
        // returnTypes is captured once, so every statement in the list is checked against the same
        // expected return type.
        Microsoft.FSharp.Core.FSharpFunc<System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>, Microsoft.FSharp.Core.FSharpFunc<AST.Statement, System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>>> analyzeStatement = new StatementAnalyzer(modulesByName, introduceDynamicVar, dynamicTypes, warnings, returnTypes);
        // A left fold: with three statements the analyser runs three times, and each run receives
        // the statements, functions, environment and errors returned by the one before. A
        // declaration is therefore visible to later statements in the list.
        System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>> folded = ListModule.Fold<AST.Statement, System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>>(analyzeStatement, new System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Environment.Env, Microsoft.FSharp.Collections.FSharpList<string>>(Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>.Empty, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>.Empty, env, Microsoft.FSharp.Collections.FSharpList<string>.Empty), stats);
        // Item3, the environment, is the only component not returned.
        System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>> result = new System.Tuple<Microsoft.FSharp.Collections.FSharpList<SemTree.Statement>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>>(folded.Item1, folded.Item2, folded.Item4);
        return result;
    }

    /// <summary>
    /// Checks an assignment whose value has already been analysed. Most failures are raised as
    /// exceptions with fixed messages, not added to the error list. On success the target and value
    /// are wrapped in an Assignment node, and the environment is returned unchanged.
    /// </summary>
    internal static System.Tuple<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env> AnalyzeAssignment(Microsoft.FSharp.Collections.FSharpMap<string, DyModule> modulesByName, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, AST.Expression expr, Environment.Env env, Operators.AssignmentOperator op, Microsoft.FSharp.Collections.FSharpList<string> errors, SemTree.Expression target, Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> valueOption, Microsoft.FSharp.Collections.FSharpList<SemTree.Function> hoisted, Microsoft.FSharp.Collections.FSharpList<string> valueErrors, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType>> dynamicTypes, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpList<string>> warnings, Microsoft.FSharp.Core.Unit unitVar) {
        Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> valueOpt = valueOption;
        // valueOption must be Some. None is null in F#, so reading Value on it throws.
        SemTree.Expression value = valueOpt.Value;
        SemTree.Expr targetNode;
        targetNode = target.expr;
        // Only a plain variable can be a target; any other target kind skips this block and
        // reaches the final throw.
        if (targetNode.IsVar) {
            SemTree.Expr.Var varNode = (SemTree.Expr.Var)targetNode;
            SemTree.Variable variable;
            variable = varNode.item;
            // The lookup uses only the variable's name in env's variable table, so the innermost
            // entry stored under that name decides mutability and declared type.
            Microsoft.FSharp.Core.FSharpOption<Environment.EnvVar> foundVar = MapModule.TryFind<string, Environment.EnvVar>(variable.VarName, env.envVarTable);
            if (foundVar is null) {
                throw new System.Exception("Undefined variable 'v'");
            }

            Microsoft.FSharp.Core.FSharpOption<Environment.EnvVar> someVar = foundVar;
            Environment.EnvVar envVar = someVar.Value;
            // Only MutableVar passes. ConstVar and every other tag throw, with different messages.
            switch (envVar.Tag) {
                case Environment.EnvVar.Tags.MutableVar:
                    break;
                case Environment.EnvVar.Tags.ConstVar:
                    throw new System.Exception("Illegal operation, cannot reassign to an immutable value");
                default:
                    throw new System.Exception("Illegal operation, cannot assign to a module or enum");
            }

            Environment.EnvVar.MutableVar mutableVar = (Environment.EnvVar.MutableVar)envVar;
            Types.DynamicType declaredType = mutableVar.item1;
            // The value's type and expression are checked against the type the variable was
            // declared with, using env's type table.
            Microsoft.FSharp.Core.FSharpResult<Types.DynamicType, string> checkResult = CheckValueAgainstType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, declaredType, value.type, value.expr, env.typeTable);
            if (!checkResult.IsOk) {
                throw new System.Exception("Cannot assign A to B");
            }

            // The type returned by the check, not the value's own type, becomes the type of the
            // assignment expression.
            Types.DynamicType resultType = checkResult.ResultValue;
            // Only the '=' operator is accepted; every compound assignment operator throws.
            if (op.IsEqual) {
                // errors and valueErrors are appended in that order, and expr supplies the source
                // position of the new node.
                return new System.Tuple<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>(Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(SemTree.Expr.NewAssignment(target, value), resultType, expr.SourcePosition)), hoisted, Microsoft.FSharp.Core.Operators.op_Append<string>(errors, valueErrors), env);
            } else {
                throw new System.Exception("Unsupported assignment operator");
            }
        }

        // Reached only when the target is not a Var.
        throw new System.Exception("Invalid assignment operation");
    }

    /// <summary>
    /// Returns a curried function built from the function type fty. It takes an int, then a triple
    /// of an analysed expression and two caller-chosen values, and yields either a bool or an error
    /// message.
    /// </summary>
    internal static Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<System.Tuple<SemTree.Expression, TArg, TExtra>, Microsoft.FSharp.Core.FSharpResult<bool, string>>> CreateParameterValidator<TArg, TExtra>(Microsoft.FSharp.Collections.FSharpMap<string, DyModule> modulesByName, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, Environment.Env env, Types.FunType fty, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpMap<string, Types.DynamicType>> dynamicTypes, Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Collections.FSharpList<string>> warnings) {
        return new ArgumentMatcher<TArg, TExtra>(modulesByName, introduceDynamicVar, env, fty, dynamicTypes, warnings);
    }
}
