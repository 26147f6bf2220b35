/*
 * Holds the small function objects that the semantic analysis passes to F# list operations such as
 * map, mapi, fold and reduce. Most capture the same analysis context: the module map, the
 * dynamic-variable introducer, the shared reference cells for dynamic types and warnings, and
 * often an Env. Through these they call AnalyzeExpression, AnalyzeStatement, CheckCallArgument,
 * CheckValueAgainstType or IsValueValid. Results travel as tuples of an analysed expression or
 * statements, hoisted functions, message strings and sometimes the Env that follows. Fold steps
 * append each new part after the totals so that source order is kept. Classes with no captured
 * state expose one shared static Instance.
 */
using System;
using static DyScriptCompiler.Module;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class SemanticAnalysis
    {
        /// <summary>
        /// Takes the optional analysed expression out of the four-part result that
        /// AnalyzeExpression and CheckCallArgument produce. It drops the hoisted functions,
        /// messages and resulting Env.
        /// </summary>
        [Serializable]
        internal sealed class FirstExpressionSelector : FSharpFunc<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, FSharpOption<SemTree.Expression>>
        {
            [DebuggerNonUserCode]
            internal FirstExpressionSelector()
            {
            }

            public override FSharpOption<SemTree.Expression> Invoke(Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
            {
                return tupledArg.Item1;
            }

            /// <summary>
            /// It holds no state, so one shared instance serves every call.
            /// </summary>
            internal static readonly FirstExpressionSelector Instance = new FirstExpressionSelector();
        }

        /// <summary>
        /// Turns a four-part analysis result into (expression, functions, messages) and discards
        /// the Env that followed it.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionOfAnalysis : FSharpFunc<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>>
        {
            [DebuggerNonUserCode]
            internal ExpressionOfAnalysis()
            {
            }

            public override Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>> Invoke(Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
            {
                // OptionModule.GetValue throws when the option is None. This step must therefore
                // only see results whose expression was produced.
                SemTree.Expression expression = OptionModule.GetValue(tupledArg.Item1);
                return new Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>(expression, tupledArg.Item2, tupledArg.Item3);
            }

            internal static readonly ExpressionOfAnalysis Instance = new ExpressionOfAnalysis();
        }

        /// <summary>
        /// MapIndexed step over call arguments: CheckCallArgument on argument i against the
        /// callee's parameter types, in the caller's env.
        /// </summary>
        [Serializable]
        internal sealed class IndexedArgumentAnalyzer : OptimizedClosures.FSharpFunc<int, AST.Expression, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
        {
            /// <summary>
            /// The module map, passed on so that names qualified by module can be resolved while an
            /// argument is analysed.
            /// </summary>
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            /// <summary>
            /// A reference cell shared with the caller and every other closure built from it, so
            /// all of them read and update the same map.
            /// </summary>
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            /// <summary>
            /// The same shared warnings cell; warnings added during one argument's check remain
            /// visible after the map over all arguments.
            /// </summary>
            public FSharpRef<FSharpList<string>> warnings;
            public Environment.Env env;
            /// <summary>
            /// The callee's signature; Invoke reads only ParamTypes and IsVariadic from it.
            /// </summary>
            public Types.FunType functionType;

            internal IndexedArgumentAnalyzer(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env env, Types.FunType functionType)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
                this.env = env;
                this.functionType = functionType;
            }

            public override Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(int i, AST.Expression arg)
            {
                // Every argument is checked in the same captured env. The Env that
                // CheckCallArgument returns as Item4 is not passed on to the next argument, so
                // arguments do not see bindings from one another. The whole parameter list and the
                // variadic flag are passed along with index i, which lets CheckCallArgument pick
                // the parameter itself.
                return CheckCallArgument(modulesByName, introduceDynamicVar, dynamicTypes, warnings, i, arg, env, functionType.ParamTypes, functionType.IsVariadic);
            }
        }

        /// <summary>
        /// Checks one group of declared names against the expression assigned to them. A
        /// tuple-typed value (a call returning several values) gives one element type per name,
        /// in order; any other value types its single name, as SplitTupleValues grouped them.
        /// Each name's annotation, or a fresh Pending type when it has none, is checked against
        /// its actual type.
        /// </summary>
        [Serializable]
        internal sealed class ArgumentTypeChecker<TName> : FSharpFunc<Tuple<FSharpList<Tuple<TName, FSharpOption<AST.TypeReference>>>, SemTree.Expression>, FSharpList<Tuple<TName, FSharpResult<Types.DynamicType, string>>>>
        {
            /// <summary>
            /// The context captured here is passed unchanged to ResolveOptionalType and
            /// CheckValueAgainstType for each name in the group.
            /// </summary>
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            /// <summary>
            /// Supplies typeTable, which is the table annotations are resolved against and values
            /// are checked in.
            /// </summary>
            public Environment.Env env;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;

            [DebuggerNonUserCode]
            internal ArgumentTypeChecker(
                FSharpMap<string, DyModule> modulesByName,
                FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
                Environment.Env env,
                FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes,
                FSharpRef<FSharpList<string>> warnings)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.env = env;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
            }

            public override FSharpList<Tuple<TName, FSharpResult<Types.DynamicType, string>>> Invoke(Tuple<FSharpList<Tuple<TName, FSharpOption<AST.TypeReference>>>, SemTree.Expression> tupledArg)
            {
                FSharpList<Tuple<TName, FSharpOption<AST.TypeReference>>> names = tupledArg.Item1;
                SemTree.Expression value = tupledArg.Item2;
                // For example, a call of type TupleType [Int; String] assigned to a, b yields
                // [Int; String]. A value of type Int for a single name yields [Int].
                FSharpList<Types.DynamicType> actualTypes = value.type is Types.DynamicType.TupleType tupleType
                    ? tupleType.item
                    : FSharpList<Types.DynamicType>.Cons(value.type, FSharpList<Types.DynamicType>.Empty);
                // A mutable list gathers the results in zip order, and OfSeq turns it back into an
                // F# list with that order kept.
                System.Collections.Generic.List<Tuple<TName, FSharpResult<Types.DynamicType, string>>> results = new System.Collections.Generic.List<Tuple<TName, FSharpResult<Types.DynamicType, string>>>();
                // Zip throws when the counts differ; SplitTupleValues took exactly one name per
                // element type, so they match here.
                foreach (Tuple<Tuple<TName, FSharpOption<AST.TypeReference>>, Types.DynamicType> pair in ListModule.Zip(names, actualTypes))
                {
                    // The result gives back the name and its declared type. The name used as the
                    // result's key is the one returned here.
                    Tuple<TName, Types.DynamicType> declared = SemanticAnalysis.ResolveOptionalType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, pair.Item1.Item1, pair.Item1.Item2, env.typeTable);
                    // An unannotated name's Pending type is bound to the actual type here, so its
                    // Ok result is the actual type. Tuple elements share the whole value's node.
                    FSharpResult<Types.DynamicType, string> result = SemanticAnalysis.CheckValueAgainstType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, declared.Item2, pair.Item2, value.expr, env.typeTable);
                    // An Error result holds the message from CheckValueAgainstType and stays
                    // paired with its name.
                    results.Add(new Tuple<TName, FSharpResult<Types.DynamicType, string>>(declared.Item1, result));
                }
                return ListModule.OfSeq(results);
            }
        }

        /// <summary>
        /// Fold step of AnalyzeStatements: analyses one statement in the env left by the one
        /// before it and appends its statements, hoisted functions and errors to the totals.
        /// </summary>
        [Serializable]
        internal sealed class StatementAnalyzer : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>, AST.Statement, Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;
            /// <summary>
            /// The return type of the enclosing body, passed unchanged to the analysis of every
            /// statement.
            /// </summary>
            public Types.DynamicType returnTypes;

            [DebuggerNonUserCode]
            internal StatementAnalyzer(
                FSharpMap<string, DyModule> modulesByName,
                FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
                FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes,
                FSharpRef<FSharpList<string>> warnings,
                Types.DynamicType returnTypes)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
                this.returnTypes = returnTypes;
            }

            public override Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> Invoke(Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> tupledArg, AST.Statement stat)
            {
                // Only the Env (Item3) of the accumulator goes into the statement's analysis. The
                // statements, functions and messages gathered so far are not seen by it.
                var analysed = SemanticAnalysis.AnalyzeStatement(modulesByName, introduceDynamicVar, dynamicTypes, warnings, stat, tupledArg.Item3, returnTypes);
                // Earlier results come first in each appended list, so statement order and message
                // order follow the source. The Env from this statement replaces the accumulated
                // one and is used by the next statement.
                return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(
                    Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item1, analysed.Item1),
                    Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item2, analysed.Item2),
                    analysed.Item3,
                    Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item4, analysed.Item4));
            }
        }

        /// <summary>
        /// Stateless reducer for lists of (name, check result) groups.
        /// </summary>
        [Serializable]
        internal sealed class ResultListAppender : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpList<Tuple<string, FSharpResult<Types.DynamicType, string>>>, FSharpList<Tuple<string, FSharpResult<Types.DynamicType, string>>>, FSharpList<Tuple<string, FSharpResult<Types.DynamicType, string>>>>
        {
            [DebuggerNonUserCode]
            internal ResultListAppender() { }

            /// <summary>
            /// Reduce step over DeclareVariables' groups. GetTupleSplitter prepends, so the groups
            /// arrive last-declared first; putting each next group in front of the accumulated
            /// ones restores declaration order, which the names must share with the expressions.
            /// </summary>
            public override FSharpList<Tuple<string, FSharpResult<Types.DynamicType, string>>> Invoke(FSharpList<Tuple<string, FSharpResult<Types.DynamicType, string>>> acc, FSharpList<Tuple<string, FSharpResult<Types.DynamicType, string>>> next)
            {
                // Worked example: groups [[c]; [a; b]] reduce as Invoke([c], [a; b]), which gives
                // [a; b] @ [c] = [a; b; c].
                return Microsoft.FSharp.Core.Operators.op_Append(next, acc);
            }

            internal static readonly ResultListAppender Instance = new ResultListAppender();
        }

        /// <summary>
        /// Stateless map step that turns a per-name check result into a check result over the named
        /// pair.
        /// </summary>
        [Serializable]
        internal sealed class NamedResultLifter : FSharpFunc<Tuple<string, FSharpResult<Types.DynamicType, string>>, FSharpResult<Tuple<string, Types.DynamicType>, string>>
        {
            [DebuggerNonUserCode]
            internal NamedResultLifter() { }

            /// <summary>
            /// (name, Ok t) becomes Ok (name, t); (name, Error e) becomes Error e, dropping the name.
            /// </summary>
            public override FSharpResult<Tuple<string, Types.DynamicType>, string> Invoke(Tuple<string, FSharpResult<Types.DynamicType, string>> tupledArg)
            {
                FSharpResult<Types.DynamicType, string> result = tupledArg.Item2;
                // Only the Ok branch keeps the name. After this step an Error carries just its
                // message text.
                if (result.IsOk)
                {
                    return FSharpResult<Tuple<string, Types.DynamicType>, string>.NewOk(new Tuple<string, Types.DynamicType>(tupledArg.Item1, result.ResultValue));
                }

                return FSharpResult<Tuple<string, Types.DynamicType>, string>.NewError(result.ErrorValue);
            }

            internal static readonly NamedResultLifter Instance = new NamedResultLifter();
        }

        /// <summary>
        /// Predicate over (name, type) pairs, meant for filtering a list of successfully typed
        /// names.
        /// </summary>
        [Serializable]
        internal sealed class NullTypeFilter : FSharpFunc<Tuple<string, Types.DynamicType>, bool>
        {
            [DebuggerNonUserCode]
            internal NullTypeFilter() { }

            /// <summary>
            /// True for a name whose type came out as Null, e.g. an unannotated name initialised
            /// with null; its type cannot be known without an annotation.
            /// </summary>
            public override bool Invoke(Tuple<string, Types.DynamicType> tupledArg)
            {
                // IsNull tests for the Null case of DynamicType; it does not test for a null
                // reference.
                return tupledArg.Item2.IsNull;
            }

            internal static readonly NullTypeFilter Instance = new NullTypeFilter();
        }

        /// <summary>
        /// Projects the name out of a (name, type) pair.
        /// </summary>
        [Serializable]
        internal sealed class PairNameSelector : FSharpFunc<Tuple<string, Types.DynamicType>, string>
        {
            [DebuggerNonUserCode]
            internal PairNameSelector() { }

            public override string Invoke(Tuple<string, Types.DynamicType> tupledArg)
            {
                return tupledArg.Item1;
            }

            internal static readonly PairNameSelector Instance = new PairNameSelector();
        }

        /// <summary>
        /// Fold step that binds each (name, type) in the env table through makeEnvVar, which gets the
        /// pair as (type, name) and decides the kind of binding (ConstVar for let, MutableVar for
        /// var). Map.Add replaces an existing name, so a redeclared name takes the new binding.
        /// </summary>
        [Serializable]
        internal sealed class EnvironmentMapAdder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpMap<string, Environment.EnvVar>, Tuple<string, Types.DynamicType>, FSharpMap<string, Environment.EnvVar>>
        {
            /// <summary>
            /// Builds the binding for one name. It is captured once, so every name folded through
            /// one instance gets the same kind of binding.
            /// </summary>
            public FSharpFunc<Tuple<Types.DynamicType, string>, Environment.EnvVar> makeEnvVar;

            [DebuggerNonUserCode]
            internal EnvironmentMapAdder(FSharpFunc<Tuple<Types.DynamicType, string>, Environment.EnvVar> makeEnvVar)
            {
                this.makeEnvVar = makeEnvVar;
            }

            public override FSharpMap<string, Environment.EnvVar> Invoke(FSharpMap<string, Environment.EnvVar> e, Tuple<string, Types.DynamicType> tupledArg)
            {
                string name = tupledArg.Item1;
                // Worked example: ("x", Int) calls makeEnvVar (Int, "x") and adds "x" to the map.
                // Map.Add returns a new map, so the incoming table e is left unchanged.
                return e.Add(name, makeEnvVar.Invoke(new Tuple<Types.DynamicType, string>(tupledArg.Item2, name)));
            }
        }

        /// <summary>
        /// Checks one analysed argument at index i against the callee's parameters. The second and
        /// third tuple items are ignored, which lets it run over any triple that starts with the
        /// expression.
        /// </summary>
        [Serializable]
        internal sealed class ArgumentMatcher<TSecond, TThird> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Tuple<SemTree.Expression, TSecond, TThird>, FSharpResult<bool, string>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            /// <summary>
            /// Its TypeTable is used both to resolve the deferred parameter type and to validate
            /// the argument.
            /// </summary>
            public Environment.Env env;
            public Types.FunType functionType;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<FSharpList<string>> warnings;

            [DebuggerNonUserCode]
            internal ArgumentMatcher(
                FSharpMap<string, DyModule> modulesByName,
                FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
                Environment.Env env,
                Types.FunType functionType,
                FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes,
                FSharpRef<FSharpList<string>> warnings)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.env = env;
                this.functionType = functionType;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
            }

            public override FSharpResult<bool, string> Invoke(int i, Tuple<SemTree.Expression, TSecond, TThird> tupledArg)
            {
                SemTree.Expression argument = tupledArg.Item1;
                int paramIndex;
                // Worked example with ParamTypes [Int; String]: i = 1 uses String. If the function
                // is variadic, i = 3 also uses String, because the last parameter repeats. If it
                // is not variadic, i = 2 gives -1.
                if (i < functionType.ParamTypes.Length)
                {
                    paramIndex = i;
                }
                else if (functionType.IsVariadic)
                {
                    // With a variadic signature that has no parameters, Length - 1 is -1 too, so
                    // any argument to it reports a count mismatch.
                    paramIndex = functionType.ParamTypes.Length - 1;
                }
                else
                {
                    paramIndex = -1;
                }

                // Only surplus arguments are caught here. Too few arguments cannot be seen,
                // because the step runs only over arguments that exist.
                if (paramIndex == -1)
                {
                    return FSharpResult<bool, string>.NewError("Mismatching argument count");
                }

                // The parameter type may be a deferred reference. It is resolved through the type
                // table and modules before the argument is checked against it.
                var paramType = Environment.resolveDeferredType(env.TypeTable, modulesByName, functionType.ParamTypes[paramIndex]);
                // This splits failure into two kinds: Error means the argument count is wrong, and
                // Ok false means the argument's type does not fit the parameter.
                return FSharpResult<bool, string>.NewOk(SemanticAnalysis.IsValueValid(modulesByName, introduceDynamicVar, dynamicTypes, warnings, paramType, argument, env.TypeTable));
            }
        }

        /// <summary>
        /// True for an ArgumentMatcher-shaped result that is an Error, which here means a count
        /// mismatch.
        /// </summary>
        [Serializable]
        internal sealed class ErrorResultTest : FSharpFunc<FSharpResult<bool, string>, bool>
        {
            [DebuggerNonUserCode]
            internal ErrorResultTest()
            {
            }

            public override bool Invoke(FSharpResult<bool, string> result)
            {
                return result.IsError;
            }

            internal static readonly ErrorResultTest Instance = new ErrorResultTest();
        }

        /// <summary>
        /// Unwraps an optional bool. GetValue throws on None, so it must only see Some values.
        /// </summary>
        [Serializable]
        internal sealed class BoolOptionValue : FSharpFunc<FSharpOption<bool>, bool>
        {
            [DebuggerNonUserCode]
            internal BoolOptionValue()
            {
            }

            public override bool Invoke(FSharpOption<bool> option)
            {
                return OptionModule.GetValue(option);
            }

            internal static readonly BoolOptionValue Instance = new BoolOptionValue();
        }

        /// <summary>
        /// Keeps the validity flag of an Ok result and turns an Error into None.
        /// </summary>
        [Serializable]
        internal sealed class OkToOptionalBool : FSharpFunc<FSharpResult<bool, string>, FSharpOption<bool>>
        {
            [DebuggerNonUserCode]
            internal OkToOptionalBool()
            {
            }

            public override FSharpOption<bool> Invoke(FSharpResult<bool, string> result)
            {
                if (result.IsError)
                {
                    // FSharpOption represents None as a null reference, so returning null yields
                    // None.
                    return null;
                }

                return FSharpOption<bool>.Some(result.ResultValue);
            }

            internal static readonly OkToOptionalBool Instance = new OkToOptionalBool();
        }

        /// <summary>
        /// Returns its argument unchanged, for use where a bool-to-bool function is expected.
        /// </summary>
        [Serializable]
        internal sealed class BoolIdentity : FSharpFunc<bool, bool>
        {
            [DebuggerNonUserCode]
            internal BoolIdentity()
            {
            }

            public override bool Invoke(bool x)
            {
                return x;
            }

            internal static readonly BoolIdentity Instance = new BoolIdentity();
        }

        /// <summary>
        /// Closure over the totals gathered so far. Invoke adds one analysed argument's expression,
        /// hoisted functions and messages onto them.
        /// </summary>
        [Serializable]
        internal sealed class ArgumentAccumulator : FSharpFunc<Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>, Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>>
        {
            public FSharpList<SemTree.Expression> expressions;
            public FSharpList<SemTree.Function> functions;
            public FSharpList<string> messages;

            [DebuggerNonUserCode]
            internal ArgumentAccumulator(FSharpList<SemTree.Expression> expressions, FSharpList<SemTree.Function> functions, FSharpList<string> messages)
            {
                this.expressions = expressions;
                this.functions = functions;
                this.messages = messages;
            }

            public override Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>> Invoke(Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>> tupledArg)
            {
                // The single expression goes to the end as a one-element list, so expressions keep
                // argument order. Functions and messages are appended the same way.
                var allExpressions = Microsoft.FSharp.Core.Operators.op_Append(expressions, FSharpList<SemTree.Expression>.Cons(tupledArg.Item1, FSharpList<SemTree.Expression>.Empty));
                var allFunctions = Microsoft.FSharp.Core.Operators.op_Append(functions, tupledArg.Item2);
                var allMessages = Microsoft.FSharp.Core.Operators.op_Append(messages, tupledArg.Item3);
                return new Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>(allExpressions, allFunctions, allMessages);
            }
        }

        /// <summary>
        /// Curried form of the accumulate step: the totals come first, and the returned
        /// ArgumentAccumulator takes the next item.
        /// </summary>
        [Serializable]
        internal sealed class AccumulatorFactory : FSharpFunc<Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>, FSharpFunc<Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>, Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>>>
        {
            [DebuggerNonUserCode]
            internal AccumulatorFactory()
            {
            }

            public override FSharpFunc<Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>, Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>> Invoke(Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>> tupledArg)
            {
                // The totals tuple is split into the three captured fields. The tuple itself is
                // not kept.
                return new ArgumentAccumulator(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
            }

            internal static readonly AccumulatorFactory Instance = new AccumulatorFactory();
        }

        /// <summary>
        /// Reads the inferred type of an analysed expression.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionTypeOf : FSharpFunc<SemTree.Expression, Types.DynamicType>
        {
            [DebuggerNonUserCode]
            internal ExpressionTypeOf()
            {
            }

            public override Types.DynamicType Invoke(SemTree.Expression e)
            {
                return e.type;
            }

            internal static readonly ExpressionTypeOf Instance = new ExpressionTypeOf();
        }

        /// <summary>
        /// Last stage of a three-string curried function. It forwards the final string to the
        /// function that already holds the first two.
        /// </summary>
        [Serializable]
        internal sealed class PartialApplier : FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> innerFunction;

            [DebuggerNonUserCode]
            internal PartialApplier(FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> innerFunction)
            {
                this.innerFunction = innerFunction;
            }

            public override Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(string arg)
            {
                // Returns the inner function's four-part analysis result unchanged.
                return innerFunction.Invoke(arg);
            }
        }

        /// <summary>
        /// Middle stage. It applies the second string and wraps the function that results so the
        /// third string can still be supplied one step at a time.
        /// </summary>
        [Serializable]
        internal sealed class CurriedSecondArgWrapper : FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>> innerCurried;

            [DebuggerNonUserCode]
            internal CurriedSecondArgWrapper(FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>> innerCurried)
            {
                this.innerCurried = innerCurried;
            }

            public override FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> Invoke(string arg)
            {
                var applied = innerCurried.Invoke(arg);
                return new PartialApplier(applied);
            }
        }

        /// <summary>
        /// First stage. Worked example: Invoke("a") gives a CurriedSecondArgWrapper, its
        /// Invoke("b") gives a PartialApplier, and that one's Invoke("c") gives the result tuple of
        /// the wrapped function applied to "a", "b", "c".
        /// </summary>
        [Serializable]
        internal sealed class CurriedThirdArgWrapper : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>> innerCurried;

            [DebuggerNonUserCode]
            internal CurriedThirdArgWrapper(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>> innerCurried)
            {
                this.innerCurried = innerCurried;
            }

            public override FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>> Invoke(string arg)
            {
                var applied = innerCurried.Invoke(arg);
                return new CurriedSecondArgWrapper(applied);
            }
        }

        /// <summary>
        /// Fold step over a list of expressions. Unlike IndexedArgumentAnalyzer, it threads the
        /// Env, so each entry is analysed in the Env left by the entry before it.
        /// </summary>
        [Serializable]
        internal sealed class EntryAppender : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, AST.Expression, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;
            /// <summary>
            /// Passed unchanged to AnalyzeExpression for every entry.
            /// </summary>
            public bool saveNull;

            [DebuggerNonUserCode]
            internal EntryAppender(
                FSharpMap<string, DyModule> modulesByName,
                FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
                FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes,
                FSharpRef<FSharpList<string>> warnings,
                bool saveNull)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
                this.saveNull = saveNull;
            }

            public override Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg, AST.Expression entry)
            {
                // Item4 of the accumulator is the Env produced by the previous entry, or the
                // fold's starting Env for the first entry.
                var result = SemanticAnalysis.AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, entry, tupledArg.Item4, saveNull);
                // A failed entry is kept as None rather than dropped. The list therefore keeps one
                // slot per entry, in source order.
                var expressions = Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item1, FSharpList<FSharpOption<SemTree.Expression>>.Cons(result.Item1, FSharpList<FSharpOption<SemTree.Expression>>.Empty));
                var functions = Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item2, result.Item2);
                var messages = Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item3, result.Item3);
                // result.Item4 becomes the Env that the next entry is analysed in.
                return new Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(expressions, functions, messages, result.Item4);
            }
        }

        /// <summary>
        /// True when an entry's analysis produced no expression.
        /// </summary>
        [Serializable]
        internal sealed class IsNoneTest : FSharpFunc<FSharpOption<SemTree.Expression>, bool>
        {
            [DebuggerNonUserCode]
            internal IsNoneTest()
            {
            }

            public override bool Invoke(FSharpOption<SemTree.Expression> option)
            {
                // None is a null reference for FSharpOption, so an equality check with null is the
                // test for None.
                return option == null;
            }

            internal static readonly IsNoneTest Instance = new IsNoneTest();
        }

        /// <summary>
        /// Unwraps an entry's analysed expression. It throws on None, so it must only see entries
        /// that produced an expression.
        /// </summary>
        [Serializable]
        internal sealed class ListEntryUnwrapper : FSharpFunc<FSharpOption<SemTree.Expression>, SemTree.Expression>
        {
            [DebuggerNonUserCode]
            internal ListEntryUnwrapper()
            {
            }

            public override SemTree.Expression Invoke(FSharpOption<SemTree.Expression> option)
            {
                return OptionModule.GetValue(option);
            }

            internal static readonly ListEntryUnwrapper Instance = new ListEntryUnwrapper();
        }

        /// <summary>
        /// Reads the inferred type of an analysed expression, the same as ExpressionTypeOf.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionTypeGetter : FSharpFunc<SemTree.Expression, Types.DynamicType>
        {
            [DebuggerNonUserCode]
            internal ExpressionTypeGetter()
            {
            }

            public override Types.DynamicType Invoke(SemTree.Expression x)
            {
                return x.type;
            }

            internal static readonly ExpressionTypeGetter Instance = new ExpressionTypeGetter();
        }

        /// <summary>
        /// Second stage of a curried string-to-int-to-string function. It forwards the int to the
        /// function that already holds the string.
        /// </summary>
        [Serializable]
        internal sealed class IntToStringWrapper : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> innerIntToString;

            [DebuggerNonUserCode]
            internal IntToStringWrapper(FSharpFunc<int, string> innerIntToString)
            {
                this.innerIntToString = innerIntToString;
            }

            public override string Invoke(int arg)
            {
                return innerIntToString.Invoke(arg);
            }
        }

        /// <summary>
        /// First stage of that function. Invoke(s) applies the string and returns an
        /// IntToStringWrapper that waits for the int.
        /// </summary>
        [Serializable]
        internal sealed class LambdaNameFormatter : FSharpFunc<string, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<int, string>> innerStringFunc;

            [DebuggerNonUserCode]
            internal LambdaNameFormatter(FSharpFunc<string, FSharpFunc<int, string>> innerStringFunc)
            {
                this.innerStringFunc = innerStringFunc;
            }

            public override FSharpFunc<int, string> Invoke(string arg)
            {
                var applied = innerStringFunc.Invoke(arg);
                // The wrapper keeps the partly applied function, so the int can be supplied later
                // and more than once.
                return new IntToStringWrapper(applied);
            }
        }

        [Serializable]
        internal sealed partial class ExpressionAnalyzer2 : FSharpFunc<Tuple<string, AST.Expression>, Tuple<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;
            /// <summary>
            /// Each pair is analysed in this one captured Env. The Env returned for one pair is not
            /// used for the next pair.
            /// </summary>
            public Environment.Env env;
            public bool saveNull;

            [DebuggerNonUserCode]
            internal ExpressionAnalyzer2(
                FSharpMap<string, DyModule> modulesByName,
                FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
                FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes,
                FSharpRef<FSharpList<string>> warnings,
                Environment.Env env,
                bool saveNull)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
                this.env = env;
                this.saveNull = saveNull;
            }

            public override Tuple<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> Invoke(Tuple<string, AST.Expression> field)
            {
                // The field's name is kept next to its full four-part analysis result, so a failed
                // analysis (None) can still be matched to its name.
                return Tuple.Create(field.Item1, SemanticAnalysis.AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, field.Item2, env, saveNull));
            }
        }
    }
}
