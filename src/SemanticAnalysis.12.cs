using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class SemanticAnalysis
    {
        [Serializable]
        internal sealed class FirstExpressionSelector : FSharpFunc<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, FSharpOption<SemTree.Expression>>
        {
            [DebuggerNonUserCode]
            internal FirstExpressionSelector()
            {
            }

            /// <summary>
            /// Keeps only the optional expression and discards the functions, warnings and
            /// environment.
            /// </summary>
            public override FSharpOption<SemTree.Expression> Invoke(Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
            {
                return tupledArg.Item1;
            }

            internal static readonly FirstExpressionSelector Instance = new FirstExpressionSelector();
        }

        [Serializable]
        internal sealed class ExpressionOfAnalysis : FSharpFunc<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>>
        {
            [DebuggerNonUserCode]
            internal ExpressionOfAnalysis()
            {
            }

            public override Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>> Invoke(Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
            {
                // Throws when the analysis produced no expression. Callers must only pass results
                // whose first item is Some. The environment in Item4 is dropped.
                SemTree.Expression expression = OptionModule.GetValue(tupledArg.Item1);
                return new Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>(expression, tupledArg.Item2, tupledArg.Item3);
            }

            internal static readonly ExpressionOfAnalysis Instance = new ExpressionOfAnalysis();
        }

        /// <summary>
        /// Closure invoked as (index, argument tuple) for each call argument; it checks one
        /// argument against the callee's FunType. The second and third tuple items are ignored.
        /// </summary>
        [Serializable]
        internal sealed class ArgumentMatcher<TSecond, TThird> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Tuple<SemTree.Expression, TSecond, TThird>, FSharpResult<bool, string>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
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
                // Argument index i maps to a parameter slot. Within the declared count it is used
                // directly. Past the end, a variadic function reuses its last parameter type for
                // every extra argument. Example: with 2 params and variadic, arguments 0, 1, 2 and
                // 3 map to slots 0, 1, 1 and 1.
                if (i < functionType.ParamTypes.Length)
                {
                    paramIndex = i;
                }
                else if (functionType.IsVariadic)
                {
                    // A variadic function with zero declared parameters would give -1 here and be
                    // reported as a count mismatch rather than indexing ParamTypes.
                    paramIndex = functionType.ParamTypes.Length - 1;
                }
                else
                {
                    // -1 marks an argument beyond the declared parameters of a non-variadic
                    // function. The check below turns it into an error before ParamTypes is
                    // indexed, so the index is never out of range.
                    paramIndex = -1;
                }

                // Only too many arguments is caught here; too few arguments never reaches this
                // closure, because it runs once per supplied argument.
                if (paramIndex == -1)
                {
                    return FSharpResult<bool, string>.NewError("Mismatching argument count");
                }

                // The parameter type may be deferred, so it is resolved against the current
                // environment and module map before the argument is checked against it.
                var paramType = Environment.resolveDeferredType(env.axe, modulesByName, functionType.ParamTypes[paramIndex]);
                // Ok carries whether the argument fits the parameter; Ok(false) is a type
                // mismatch, distinct from the Error used for a count mismatch. IsValueValid may
                // update the shared dynamicTypes and warnings refs, so calling this closure has
                // side effects.
                return FSharpResult<bool, string>.NewOk(SemanticAnalysis.IsValueValid(modulesByName, introduceDynamicVar, dynamicTypes, warnings, paramType, argument, env.axe));
            }
        }

        [Serializable]
        internal sealed class ErrorResultTest : FSharpFunc<FSharpResult<bool, string>, bool>
        {
            [DebuggerNonUserCode]
            internal ErrorResultTest()
            {
            }

            /// <summary>
            /// Tag 1 is the Error case of FSharpResult; Tag 0 is Ok.
            /// </summary>
            public override bool Invoke(FSharpResult<bool, string> result)
            {
                return result.Tag == 1;
            }

            internal static readonly ErrorResultTest Instance = new ErrorResultTest();
        }

        [Serializable]
        internal sealed class BoolOptionValue : FSharpFunc<FSharpOption<bool>, bool>
        {
            [DebuggerNonUserCode]
            internal BoolOptionValue()
            {
            }

            /// <summary>
            /// Throws if the option is None, so callers must filter out None entries first.
            /// </summary>
            public override bool Invoke(FSharpOption<bool> option)
            {
                return OptionModule.GetValue(option);
            }

            internal static readonly BoolOptionValue Instance = new BoolOptionValue();
        }

        [Serializable]
        internal sealed class OkToOptionalBool : FSharpFunc<FSharpResult<bool, string>, FSharpOption<bool>>
        {
            [DebuggerNonUserCode]
            internal OkToOptionalBool()
            {
            }

            public override FSharpOption<bool> Invoke(FSharpResult<bool, string> result)
            {
                // Any Error result becomes None (null for FSharpOption), so callers cannot tell an
                // error from a missing value after this step.
                if (result.Tag != 0)
                {
                    return null;
                }

                return FSharpOption<bool>.Some(result.ResultValue);
            }

            internal static readonly OkToOptionalBool Instance = new OkToOptionalBool();
        }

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
        /// Captures the running (expressions, functions, messages) so that AccumulatorFactory can
        /// build it as a curried fold step.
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

            /// <summary>
            /// Appends one analyzed argument to the accumulated state. The expression is added at
            /// the end to keep argument order, and generated functions and messages are
            /// concatenated after the earlier ones. Each append copies the left list, so folding n
            /// arguments costs O(n²).
            /// </summary>
            public override Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>> Invoke(Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>> tupledArg)
            {
                var allExpressions = Microsoft.FSharp.Core.Operators.op_Append(expressions, FSharpList<SemTree.Expression>.Cons(tupledArg.Item1, FSharpList<SemTree.Expression>.Empty));
                var allFunctions = Microsoft.FSharp.Core.Operators.op_Append(functions, tupledArg.Item2);
                var allMessages = Microsoft.FSharp.Core.Operators.op_Append(messages, tupledArg.Item3);
                return new Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>(allExpressions, allFunctions, allMessages);
            }
        }

        [Serializable]
        internal sealed class AccumulatorFactory : FSharpFunc<Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>, FSharpFunc<Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>, Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>>>
        {
            [DebuggerNonUserCode]
            internal AccumulatorFactory()
            {
            }

            /// <summary>
            /// Curried form of the fold step: the state comes first and the returned closure takes
            /// the next analysis result.
            /// </summary>
            public override FSharpFunc<Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>>, Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>>> Invoke(Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>> tupledArg)
            {
                return new ArgumentAccumulator(tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
            }

            internal static readonly AccumulatorFactory Instance = new AccumulatorFactory();
        }

        [Serializable]
        internal sealed class ExpressionTypeOf : FSharpFunc<SemTree.Expression, Types.DynamicType>
        {
            [DebuggerNonUserCode]
            internal ExpressionTypeOf()
            {
            }

            public override Types.DynamicType Invoke(SemTree.Expression e)
            {
                // Gives the expression's type; same behaviour as ExpressionTypeGetter.
                return e.ayn;
            }

            internal static readonly ExpressionTypeOf Instance = new ExpressionTypeOf();
        }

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
                return innerFunction.Invoke(arg);
            }
        }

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

            /// <summary>
            /// Applies the first string and wraps the remaining curried function, so each stage
            /// stays a separate FSharpFunc object.
            /// </summary>
            public override FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> Invoke(string arg)
            {
                var applied = innerCurried.Invoke(arg);
                return new PartialApplier(applied);
            }
        }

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

            /// <summary>
            /// Three-stage curried wrapper: each Invoke applies one string and returns the next
            /// wrapper, until PartialApplier yields the analysis tuple.
            /// </summary>
            public override FSharpFunc<string, FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>> Invoke(string arg)
            {
                var applied = innerCurried.Invoke(arg);
                return new CurriedSecondArgWrapper(applied);
            }
        }

        /// <summary>
        /// Fold step over a sequence of AST expressions, threading the environment and collecting
        /// the results and generated functions. The shared dynamicTypes and warnings refs are
        /// mutated through AnalyzeExpression.
        /// </summary>
        [Serializable]
        internal sealed class EntryAppender : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, AST.Expression, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;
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

            /// <summary>
            /// Analyzes one AST entry in the environment left by the previous entry, then passes on
            /// the environment it returns. Entries must therefore be folded left to right.
            /// </summary>
            public override Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg, AST.Expression entry)
            {
                var result = SemanticAnalysis.AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, entry, tupledArg.Item4, saveNull);
                // A None result is kept in place rather than skipped, so positions still line up
                // with the source entries. IsNoneTest can then find failed entries afterwards.
                var expressions = Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item1, FSharpList<FSharpOption<SemTree.Expression>>.Cons(result.Item1, FSharpList<FSharpOption<SemTree.Expression>>.Empty));
                var functions = Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item2, result.Item2);
                var messages = Microsoft.FSharp.Core.Operators.op_Append(tupledArg.Item3, result.Item3);
                return new Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(expressions, functions, messages, result.Item4);
            }
        }

        [Serializable]
        internal sealed class IsNoneTest : FSharpFunc<FSharpOption<SemTree.Expression>, bool>
        {
            [DebuggerNonUserCode]
            internal IsNoneTest()
            {
            }

            public override bool Invoke(FSharpOption<SemTree.Expression> option)
            {
                // FSharpOption represents None as null, so a null check is the None test.
                return option == null;
            }

            internal static readonly IsNoneTest Instance = new IsNoneTest();
        }

        [Serializable]
        internal sealed class ListEntryUnwrapper : FSharpFunc<FSharpOption<SemTree.Expression>, SemTree.Expression>
        {
            [DebuggerNonUserCode]
            internal ListEntryUnwrapper()
            {
            }

            public override SemTree.Expression Invoke(FSharpOption<SemTree.Expression> option)
            {
                // Throws on None; use only after IsNoneTest has ruled out failed entries.
                return OptionModule.GetValue(option);
            }

            internal static readonly ListEntryUnwrapper Instance = new ListEntryUnwrapper();
        }

        [Serializable]
        internal sealed class ExpressionTypeGetter : FSharpFunc<SemTree.Expression, Types.DynamicType>
        {
            [DebuggerNonUserCode]
            internal ExpressionTypeGetter()
            {
            }

            public override Types.DynamicType Invoke(SemTree.Expression x)
            {
                return x.ayn;
            }

            internal static readonly ExpressionTypeGetter Instance = new ExpressionTypeGetter();
        }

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

            /// <summary>
            /// Applies the string argument and wraps the resulting int-to-string function; it does
            /// no formatting itself.
            /// </summary>
            public override FSharpFunc<int, string> Invoke(string arg)
            {
                var applied = innerStringFunc.Invoke(arg);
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
        }
    }
}
