/*
 * Translates if statements and C-style for loops from the parsed AST into semantic-tree
 * statements. Each translator returns a tuple holding the emitted statements, the functions
 * gathered from nested code, the environment that follows the statement, and the error messages. A
 * for loop becomes its declarations followed by a while loop whose body ends with the step
 * expression. An if whose condition is a type check that binds a name gets a statement before it
 * that evaluates the check. Nested bodies and expressions are analyzed by AnalyzeStatements,
 * AnalyzeExpression and AnalyzeDeclarationExpressions, which all receive the same dynamicTypes and
 * warnings references.
 */
using System;

using static DyScriptCompiler.Module;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using static DyScriptCompiler.SemTree;
using static DyScriptCompiler.Types;

namespace DyScriptCompiler
{
    public static partial class SemanticAnalysis
    {
        /// <summary>
        /// Builds the semantic if statement from a condition that has already been analyzed. The
        /// incoming hoisted functions and errors come first in the returned lists, and the
        /// then-branch results follow them.
        /// </summary>
        internal static Tuple<FSharpList<Statement>, FSharpList<Function>, Environment.Env, FSharpList<string>> TranslateIfStatement(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, AST.Statement stat, Environment.Env env, DynamicType allowedReturnTypes, FSharpList<AST.Statement> iftrue, FSharpOption<FSharpList<AST.Statement>> els, FSharpList<Function> hoisted, FSharpList<string> errors, Environment.Env conditionEnv, Expression condition, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Unit unitVar)
        {
            // The then-branch is analyzed in conditionEnv, the environment produced by analyzing
            // the condition, while the else-branch further down uses env.
            var thenResult = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, iftrue, conditionEnv, allowedReturnTypes);
            FSharpList<Statement> thenStatements = thenResult.Item1;
            FSharpList<Function> thenFunctions = thenResult.Item2;
            FSharpList<string> thenErrors = thenResult.Item3;
            FSharpList<Statement> preamble;
            Expression test;
            Environment.Env resultEnv;
            // F# None is null here, so this branch is taken only for a type check that carries a
            // bound name.
            if (condition.expr.IsIsTypeCheck && ((Expr.IsTypeCheck)condition.expr).item4 != null)
            {
                Expr.IsTypeCheck typeCheck = (Expr.IsTypeCheck)condition.expr;
                FSharpOption<string> boundName = typeCheck.item4;
                FSharpOption<bool> knownResult = typeCheck.item2;
                Expression checkedExpression = typeCheck.item1;
                DynamicType checkedType = typeCheck.item3;
                string value = boundName.Value;
                // The temporary name is drawn from conditionEnv, and the environment returned with
                // it becomes the result environment.
                var tempNameResult = Environment.NextTempName(conditionEnv);
                string tempName = tempNameResult.Item1;
                Environment.Env tempEnv = tempNameResult.Item2;
                // Rebuilds the type check with the same operands and bound name, typed Bool, at
                // the statement's position, so that it can be placed in the preamble.
                Expression checkExpression = new Expression(Expr.NewIsTypeCheck(checkedExpression, knownResult, checkedType, FSharpOption<string>.Some(value)), DynamicType.Bool, stat.Position);
                Statement checkStatement;
                Expression checkTest;
                // A known result means the check's outcome is already decided. The check is still
                // emitted as a plain expression statement so that it is still evaluated. The test
                // then becomes that literal, so Some(true) yields the preamble check followed by
                // if true.
                if (knownResult != null)
                {
                    bool knownValue = knownResult.Value;
                    checkStatement = new Statement(Stat.NewExprStatement(checkExpression), stat.Position, DynamicType.Unit);
                    checkTest = new Expression(Expr.NewBoolean(knownValue), DynamicType.Bool, checkStatement.sourcePosition);
                }
                else
                {
                    // With no known result, the check's value is bound once to the Bool temporary
                    // in an internal let, and the if tests that variable.
                    checkStatement = new Statement(Stat.NewLetStatement(Modifiers.ScopeModifier.Internal, FSharpList<Tuple<string, DynamicType>>.Cons(new Tuple<string, DynamicType>(tempName, DynamicType.Bool), FSharpList<Tuple<string, DynamicType>>.Empty), FSharpList<Expression>.Cons(checkExpression, FSharpList<Expression>.Empty)), stat.Position, DynamicType.Unit);
                    checkTest = new Expression(Expr.NewVar(new Variable(tempName, checkStatement.sourcePosition)), DynamicType.Bool, checkStatement.sourcePosition);
                }

                preamble = FSharpList<Statement>.Cons(checkStatement, FSharpList<Statement>.Empty);
                test = checkTest;
                resultEnv = tempEnv;
            }
            else
            {
                // Any other condition is used as the test unchanged, and the environment returned
                // is env rather than conditionEnv.
                preamble = FSharpList<Statement>.Empty;
                test = condition;
                resultEnv = env;
            }

            // With no else-branch the result is the preamble, if any, followed by the single if
            // statement.
            if (els == null)
            {
                return new Tuple<FSharpList<Statement>, FSharpList<Function>, Environment.Env, FSharpList<string>>(Microsoft.FSharp.Core.Operators.op_Append(preamble, FSharpList<Statement>.Cons(new Statement(Stat.NewIfStatement(test, thenStatements, null), stat.Position, DynamicType.Unit), FSharpList<Statement>.Empty)), Microsoft.FSharp.Core.Operators.op_Append(hoisted, thenFunctions), resultEnv, Microsoft.FSharp.Core.Operators.op_Append(errors, thenErrors));
            }

            FSharpList<AST.Statement> elseBody = els.Value;
            // The else-branch is analyzed against env, not conditionEnv or the temporary's
            // environment.
            var elseResult = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, elseBody, env, allowedReturnTypes);
            FSharpList<Function> elseFunctions = elseResult.Item2;
            FSharpList<string> elseErrors = elseResult.Item3;
            FSharpList<Statement> elseStatements = elseResult.Item1;
            // Functions are ordered hoisted, then-branch, else-branch, and errors follow the same
            // order.
            return new Tuple<FSharpList<Statement>, FSharpList<Function>, Environment.Env, FSharpList<string>>(Microsoft.FSharp.Core.Operators.op_Append(preamble, FSharpList<Statement>.Cons(new Statement(Stat.NewIfStatement(test, thenStatements, FSharpOption<FSharpList<Statement>>.Some(elseStatements)), stat.Position, DynamicType.Unit), FSharpList<Statement>.Empty)), Microsoft.FSharp.Core.Operators.op_Append(hoisted, Microsoft.FSharp.Core.Operators.op_Append(thenFunctions, elseFunctions)), resultEnv, Microsoft.FSharp.Core.Operators.op_Append(errors, Microsoft.FSharp.Core.Operators.op_Append(thenErrors, elseErrors)));
        }

        /// <summary>
        /// Translates a for loop into its declaration statements followed by a while loop. The
        /// environment after the condition is the one returned, so the loop's declared names stay
        /// in it after the loop.
        /// </summary>
        internal static Tuple<FSharpList<Statement>, FSharpList<Function>, Environment.Env, FSharpList<string>> TranslateForStatement(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, AST.Statement stat, Environment.Env env, DynamicType allowedReturnTypes, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> vars, FSharpOption<AST.Expression> step, bool isVar, FSharpList<AST.Expression> init, FSharpOption<AST.Expression> condition, FSharpList<AST.Statement> body, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Unit unitVar)
        {
            // isVar selects both how the declared names enter the environment (mutable or
            // constant) and whether the declaration statement is a var or a let.
            FSharpFunc<Tuple<DynamicType, string>, Environment.EnvVar> inVarEnv = isVar ? MutableVarTupleBuilder.MutableVarTupleBuilderInstance : ConstVarFactory.ConstVarFactoryInstance;
            FSharpFunc<Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, DynamicType>>, FSharpList<Expression>>, Stat> newMapping = isVar ? VarStatementFactory.VarStatementFactoryInstance : LetStatementFactory.LetStatementFactoryInstance;
            Modifiers.ScopeModifier scope = Modifiers.ScopeModifier.Internal;
            // Declarations are analyzed in env with internal scope, and their resulting
            // environment feeds the condition and body.
            var declResult = AnalyzeDeclarationExpressions(modulesByName, introduceDynamicVar, dynamicTypes, warnings, scope, stat.Position, vars, init, env, inVarEnv, newMapping);
            FSharpList<Statement> initStatements = declResult.Item1;
            FSharpList<Function> initFunctions = declResult.Item2;
            FSharpList<string> initErrors = declResult.Item4;
            Environment.Env initEnv = declResult.Item3;
            Expression loopCondition;
            Environment.Env loopEnv;
            FSharpList<string> conditionErrors;
            FSharpList<Function> conditionFunctions;
            // A missing condition becomes the literal true, so the loop runs until its body leaves
            // it. The environment is then initEnv.
            if (condition == null)
            {
                loopCondition = new Expression(Expr.NewBoolean(true), DynamicType.Bool, stat.Position);
                conditionFunctions = FSharpList<Function>.Empty;
                conditionErrors = FSharpList<string>.Empty;
                loopEnv = initEnv;
            }
            else
            {
                AST.Expression conditionExpression = condition.Value;
                var conditionResult = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, conditionExpression, initEnv, true);
                FSharpOption<Expression> analyzedCondition = conditionResult.Item1;
                // If condition analysis yields no expression, this throws instead of returning the
                // collected errors.
                if (analyzedCondition == null)
                {
                    throw new Exception("error handling not implemented");
                }

                loopCondition = analyzedCondition.Value;
                conditionFunctions = conditionResult.Item2;
                conditionErrors = conditionResult.Item3;
                loopEnv = conditionResult.Item4;
            }

            Tuple<FSharpList<Statement>, FSharpList<Function>, FSharpList<string>> bodyResult;
            // Without a step the body is analyzed as written.
            if (step == null)
            {
                bodyResult = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, body, loopEnv, allowedReturnTypes);
            }
            else
            {
                AST.Expression stepExpression = step.Value;
                // The step is wrapped as an expression statement at the end of the body. This
                // makes it run after each pass of the body, and it is analyzed together with the
                // body in loopEnv.
                bodyResult = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, Microsoft.FSharp.Core.Operators.op_Append(body, FSharpList<AST.Statement>.Cons(new AST.Statement(AST.Stat.NewExprStatement(stepExpression.InnerExpr), stepExpression.SourcePosition), FSharpList<AST.Statement>.Empty)), loopEnv, allowedReturnTypes);
            }

            FSharpList<Function> bodyFunctions = bodyResult.Item2;
            FSharpList<string> bodyErrors = bodyResult.Item3;
            FSharpList<Statement> bodyStatements = bodyResult.Item1;
            // The condition is checked before every pass, step included, the same order as a for
            // loop's condition, body, step.
            Statement whileStatement = new Statement(Stat.NewWhileStatement(loopCondition, bodyStatements), stat.Position, DynamicType.Unit);
            // Declarations come before the while loop. Functions and errors are ordered
            // declarations, condition, body.
            return new Tuple<FSharpList<Statement>, FSharpList<Function>, Environment.Env, FSharpList<string>>(Microsoft.FSharp.Core.Operators.op_Append(initStatements, FSharpList<Statement>.Cons(whileStatement, FSharpList<Statement>.Empty)), Microsoft.FSharp.Core.Operators.op_Append(initFunctions, Microsoft.FSharp.Core.Operators.op_Append(conditionFunctions, bodyFunctions)), loopEnv, Microsoft.FSharp.Core.Operators.op_Append(initErrors, Microsoft.FSharp.Core.Operators.op_Append(conditionErrors, bodyErrors)));
        }

        /// <summary>
        /// Unpacks a for-step AST node and translates it. matchValue must be a ForStepStatement,
        /// because the cast throws otherwise.
        /// </summary>
        internal static Tuple<FSharpList<Statement>, FSharpList<Function>, Environment.Env, FSharpList<string>> TranslateForStepStatement(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, AST.Statement stat, Environment.Env env, DynamicType allowedReturnTypes, AST.Stat matchValue, FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Unit unitVar)
        {
            AST.Stat.ForStepStatement forStepStatement = (AST.Stat.ForStepStatement)matchValue;
            // item1 is a triple holding the isVar flag, the declared names with optional types,
            // and their initializers.
            FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> vars = forStepStatement.item1.Item2;
            FSharpOption<AST.Expression> step = forStepStatement.item3;
            bool isVar = forStepStatement.item1.Item1;
            FSharpList<AST.Expression> init = forStepStatement.item1.Item3;
            FSharpOption<AST.Expression> condition = forStepStatement.item2;
            FSharpList<AST.Statement> body = forStepStatement.item4;
            // A header with no declarations, initializers, condition or step is an endless loop.
            // It becomes while true over the body, analyzed directly in env, and env is returned
            // unchanged.
            if (vars.Length == 0 && init.Length == 0 && condition == null && step == null)
            {
                var bodyResult = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, body, env, allowedReturnTypes);
                FSharpList<Function> bodyFunctions = bodyResult.Item2;
                FSharpList<string> bodyErrors = bodyResult.Item3;
                FSharpList<Statement> bodyStatements = bodyResult.Item1;
                Expression loopCondition = new Expression(Expr.NewBoolean(true), DynamicType.Bool, stat.Position);
                Statement whileStatement = new Statement(Stat.NewWhileStatement(loopCondition, bodyStatements), stat.Position, DynamicType.Unit);
                return new Tuple<FSharpList<Statement>, FSharpList<Function>, Environment.Env, FSharpList<string>>(FSharpList<Statement>.Cons(whileStatement, FSharpList<Statement>.Empty), bodyFunctions, env, bodyErrors);
            }

            // Every other shape goes through the general for translation, passing null for the
            // unit argument.
            return TranslateForStatement(modulesByName, introduceDynamicVar, stat, env, allowedReturnTypes, vars, step, isVar, init, condition, body, dynamicTypes, warnings, null);
        }

        /// <summary>
        /// Returns the shared OptionalListsAppender instance as a curried function. It takes a
        /// tuple of three lists plus a value of type D, then a tuple of an optional A, two lists
        /// and a value of type E, and it yields a tuple of three lists with the E value last.
        /// </summary>
        internal static FSharpFunc<Tuple<FSharpList<A>, FSharpList<B>, FSharpList<C>, D>, FSharpFunc<Tuple<FSharpOption<A>, FSharpList<B>, FSharpList<C>, E>, Tuple<FSharpList<A>, FSharpList<B>, FSharpList<C>, E>>> GetTupleCombiner<A, B, C, D, E>()
        {
            return OptionalListsAppender<A, B, C, D, E>.OptionalListsAppenderInstance;
        }
    }
}
