/*
 * Compiles semantic-tree statements into flat lists of stack-machine instructions. Each method
 * returns its list together with the EmitContext that the next step continues from. EmitStatement
 * dispatches on the statement tag and hands if statements, declarations and range loops to their
 * own methods. EmitStatements folds a statement list through EmitStatementFolder, and nested
 * bodies come back through EmitStatements, so the calls recurse. The module list and the
 * uniqueVarCounter reference are handed down the recursion, so nested loops use the same counter
 * object as their callers. Jump offsets are counted from the jump instruction itself, so each one
 * is computed from the lengths of the lists it must skip.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FSharpOperators = Microsoft.FSharp.Core.Operators;

namespace DyScriptCompiler
{
    public static partial class Emitter
    {
        /// <summary>
        /// Lays out the condition code, a JmpIfFalse and the item2 list. When the item3 option
        /// holds a list, a Jmp and that list follow. With item2 compiled to 4 instructions and
        /// item3 to 3, the layout is cond, JmpIfFalse(6), four instructions, Jmp(4), three
        /// instructions. The JmpIfFalse lands on the first item3 instruction, and the Jmp lands
        /// just past the end.
        /// </summary>
        internal static Tuple<FSharpList<InstructionSet.Instruction>, EmitContext> EmitIfStatement(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, SemTree.Stat matchValue, Unit unitVar)
        {
            SemTree.Stat.IfStatement tupledArg = (SemTree.Stat.IfStatement)matchValue;
            FSharpList<SemTree.Statement> elseStat = tupledArg.item2;
            FSharpOption<FSharpList<SemTree.Statement>> elseifStats = tupledArg.item3;
            SemTree.Expression cond = tupledArg.item1;
            var forCond = EmitExpression(modules, uniqueVarCounter, ctxt, cond);
            var ctx = forCond.Item2;
            var l = forCond.Item1;

            // Both branch lists are compiled from the same context ctx, the one after the
            // condition, not from each other's result.
            var forElse = EmitStatements(modules, uniqueVarCounter, ctx, elseStat, false);
            var l2 = forElse.Item1;
            var ctxElse = forElse.Item2;
            if (elseifStats != null)
            {
                var stats = elseifStats.Value;
                var forElseIf = EmitStatements(modules, uniqueVarCounter, ctx, stats, false);
                var l3 = forElseIf.Item1;
                var ctxElseIf = forElseIf.Item2;
                // Skips the item2 code plus the Jmp, landing on the first item3 instruction.
                var i1 = (short)(l2.Length + 2);
                // Skips the item3 code, landing on the instruction after the whole statement.
                var j1 = (short)(l3.Length + 1);
                // The returned context comes from unionLocalCount over the condition context and
                // both branch contexts, not from either branch alone.
                var ctx2 = unionLocalCount(ctx, unionLocalCount(ctxElse, ctxElseIf));
                return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(l, FSharpOperators.op_Append(FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmpIfFalse(i1), FSharpList<InstructionSet.Instruction>.Empty), FSharpOperators.op_Append(l2, FSharpOperators.op_Append(FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmp(j1), FSharpList<InstructionSet.Instruction>.Empty), l3)))), ctx2);
            }
            else
            {
                // Without an item3 list there is no Jmp, so the JmpIfFalse skips only the item2
                // code: 4 instructions give JmpIfFalse(5).
                var i1 = (short)(l2.Length + 1);
                return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(l, FSharpOperators.op_Append(FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmpIfFalse(i1), FSharpList<InstructionSet.Instruction>.Empty), l2)), unionLocalCount(ctx, ctxElse));
            }
        }

        /// <summary>
        /// Dispatches on the statement tag and returns the instruction list with the updated
        /// context. The ismain flag reaches only the declaration paths; the while and range-loop
        /// bodies are compiled with ismain false, and the if path does not receive it.
        /// </summary>
        internal static Tuple<FSharpList<InstructionSet.Instruction>, EmitContext> EmitStatement(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, SemTree.Statement stat, bool ismain)
        {
            var matchValue = stat.stat;
            switch (matchValue.Tag)
            {
                case SemTree.Stat.Tags.LetStatement:
                    var tupledArg = (SemTree.Stat.LetStatement)matchValue;
                    return EmitVarDeclarations(modules, uniqueVarCounter, tupledArg.item1, tupledArg.item2, tupledArg.item3, ismain, ctxt);
                case SemTree.Stat.Tags.VarStatement:
                    {
                        var tupledArg1 = (SemTree.Stat.VarStatement)matchValue;
                        var varName = tupledArg1.item2;
                        var scope = tupledArg1.item1;
                        var list = tupledArg1.item3;
                        // A var statement with initial expressions is compiled like a let
                        // statement. Without any, no instructions are emitted, and each name is
                        // only entered into the context through EmitVarDeclFolder with the same
                        // scope and ismain.
                        if (list.Length > 0)
                        {
                            return EmitVarDeclarations(modules, uniqueVarCounter, scope, varName, list, ismain, ctxt);
                        }
                        else
                        {
                            return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpList<InstructionSet.Instruction>.Empty, ListModule.Fold(new EmitVarDeclFolder(ismain, scope), ctxt, varName));
                        }
                    }
                case SemTree.Stat.Tags.IfStatement:
                    {
                        return EmitIfStatement(modules, uniqueVarCounter, ctxt, matchValue, null);
                    }
                case SemTree.Stat.Tags.WhileStatement:
                    {
                        var tupledArg1 = (SemTree.Stat.WhileStatement)matchValue;
                        var cond = tupledArg1.item1;
                        var stats = tupledArg1.item2;
                        var forCond = EmitExpression(modules, uniqueVarCounter, ctxt, cond);
                        var ctx = forCond.Item2;
                        var l = forCond.Item1;

                        // The body is compiled from the context after the condition.
                        var forBody = EmitStatements(modules, uniqueVarCounter, ctx, stats, false);
                        var ctx2 = forBody.Item2;
                        var l2 = forBody.Item1;
                        // Take a 3-instruction condition and a 5-instruction body: i = 6 and j =
                        // 9. JmpIfFalse(7) at position 3 lands on 10, just past the final Jmp.
                        // Jmp(-9) at position 9 lands on 0, so the condition code runs again
                        // before each pass.
                        var i = (short)(l2.Length + 1);
                        var j = (short)(i + l.Length);
                        // The body context ctx2 is returned directly; unionLocalCount is not
                        // applied here as it is in the if and range-loop paths.
                        return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(l, FSharpOperators.op_Append(FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmpIfFalse((short)(i + 1)), FSharpList<InstructionSet.Instruction>.Empty), FSharpOperators.op_Append(l2, FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmp((short)(-j)), FSharpList<InstructionSet.Instruction>.Empty)))), ctx2);
                    }
                case SemTree.Stat.Tags.ForEachItemStatement:
                    {
                        var tupledArg1 = (SemTree.Stat.ForEachItemStatement)matchValue;
                        var ty = tupledArg1.item2;
                        var identifier = tupledArg1.item1;
                        var arrayExpr = tupledArg1.item3;
                        var stats = tupledArg1.item4;
                        var matchValue1 = arrayExpr.expr;
                        // Only a foreach over a BinaryOperation with the Range operator is
                        // compiled, and it becomes a counted loop. Any other iterated expression
                        // or operator reaches the exception below.
                        if (matchValue1.Tag == SemTree.Expr.Tags.BinaryOperation)
                        {
                            var tupledArg2 = (SemTree.Expr.BinaryOperation)matchValue1;
                            var expr = tupledArg2.item2;
                            var expr2 = tupledArg2.item3;
                            var expr3 = tupledArg2.item1;
                            if (expr.Tag == Operators.BinaryOperator.Tags.Range)
                            {
                                // BinaryOperation is (left, op, right): item1 is the range start
                                // and item3 the range end.
                                var rangeStart = expr3;
                                var rangeEnd = expr2;
                                return EmitForRangeLoop(modules, uniqueVarCounter, ctxt, ty, identifier, stats, rangeStart, rangeEnd, null);
                            }
                        }

                        throw new Exception("Foreach loop not supported");
                    }
                case SemTree.Stat.Tags.ReturnStatement:
                    var tupledArg3 = (SemTree.Stat.ReturnStatement)matchValue;
                    var list1 = tupledArg3.item;
                    // EmitExprFolder compiles the returned expressions in order, starting from an
                    // empty list and the incoming context, and a single Ret follows all their
                    // code. An empty expression list yields a lone Ret.
                    var tupledArg4 = ListModule.Fold(new EmitExprFolder(modules, uniqueVarCounter), new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpList<InstructionSet.Instruction>.Empty, ctxt), list1);
                    var l3 = tupledArg4.Item1;
                    var ctx3 = tupledArg4.Item2;
                    return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(l3, FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Ret, FSharpList<InstructionSet.Instruction>.Empty)), ctx3);
                case SemTree.Stat.Tags.ExprStatement:
                    {
                        var tupledArg1 = (SemTree.Stat.ExprStatement)matchValue;
                        var expression = tupledArg1.item;
                        var forExpr = EmitExpression(modules, uniqueVarCounter, ctxt, expression);
                        // Item3 is the count of values the expression leaves behind;
                        // EmitBinaryOperation reports 1. An expression statement discards them:
                        // nothing for 0, one Pop for 1, and a single PopAll carrying the count as
                        // an sbyte for larger counts.
                        var i = forExpr.Item3;
                        var l = forExpr.Item1;
                        var ctx = forExpr.Item2;
                        switch (i)
                        {
                            case 0:
                                {
                                    return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(l, ctx);
                                }
                            case 1:
                                {
                                    return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(l, FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Pop, FSharpList<InstructionSet.Instruction>.Empty)), ctx);
                                }
                            default:
                                {
                                    return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(l, FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewPopAll((sbyte)i), FSharpList<InstructionSet.Instruction>.Empty)), ctx);
                                }
                        }
                    }
                default:
                    // Any other statement tag raises an exception whose message contains the
                    // statement formatted with %A.
                    return PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<SemTree.Stat, Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>>, Unit, string, Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>>("Statement type not implemented %A")).Invoke(stat.stat);
            }
        }

        /// <summary>
        /// Compiles all initial expressions first, then pairs their results with the names in vars
        /// through ScopedVarFolder. The output is laid out as value code, then Pops, then the
        /// stores.
        /// </summary>
        internal static Tuple<FSharpList<InstructionSet.Instruction>, EmitContext> EmitVarDeclarations(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, Modifiers.ScopeModifier scope, FSharpList<Tuple<string, Types.DynamicType>> vars, FSharpList<SemTree.Expression> exprs, bool ismain, EmitContext ctxt)
        {
            // EmitArgFolder threads the context through each expression in order. For each one it
            // collects a tuple of its instructions, an int and the expression itself, and this
            // list is what ScopedVarFolder consumes.
            var tupledArg = ListModule.Fold(new EmitArgFolder(modules, uniqueVarCounter), new Tuple<EmitContext, FSharpList<Tuple<FSharpList<InstructionSet.Instruction>, int, SemTree.Expression>>>(ctxt, FSharpList<Tuple<FSharpList<InstructionSet.Instruction>, int, SemTree.Expression>>.Empty), exprs);
            var cm = tupledArg.Item2;
            var ctx = tupledArg.Item1;
            var forEachExpr = new ScopedVarFolder(scope, ismain);
            // The fold state is (context, (value code, store list), names still unassigned),
            // seeded by InitVarFoldState with all of vars. ScopedVarFolder is built from the scope
            // and ismain flag.
            var folderState = ListModule.Fold(forEachExpr, InitVarFoldState<InstructionSet.Instruction, InstructionSet.Instruction>(vars, ctx), cm);
            var recList = folderState.Item2.Item2;
            var varsWithindex = folderState.Item3;
            var l = folderState.Item2.Item1;
            var ctx2 = folderState.Item1;
            // The folder appends the stores in name order; reversed, they store the last pushed
            // value first, as the stack gives the values back.
            var l2 = ListModule.Reverse(recList);
            // One Pop is emitted for each name left in the third slot of the fold state, and these
            // Pops sit between the value code and the stores.
            var l3 = ListModule.Replicate(varsWithindex.Length, InstructionSet.Instruction.Pop);
            return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(l, FSharpOperators.op_Append(l3, l2)), ctx2);
        }

        /// <summary>
        /// Fold seed for ScopedVarFolder: the context, empty value and store lists, and every name
        /// still to be assigned.
        /// </summary>
        internal static Tuple<EmitContext, Tuple<FSharpList<T1>, FSharpList<T2>>, FSharpList<Tuple<string, Types.DynamicType>>> InitVarFoldState<T1, T2>(FSharpList<Tuple<string, Types.DynamicType>> vars, EmitContext ctxt)
        {
            return new Tuple<EmitContext, Tuple<FSharpList<T1>, FSharpList<T2>>, FSharpList<Tuple<string, Types.DynamicType>>>(ctxt, new Tuple<FSharpList<T1>, FSharpList<T2>>(FSharpList<T1>.Empty, FSharpList<T2>.Empty), vars);
        }

        /// <summary>
        /// for (identifier in rangeStart..rangeEnd): the end is evaluated once into a unique local,
        /// and the loop runs while identifier &lt; end (end exclusive, as in the when range pattern).
        /// Layout: start, Store i, end, Store end, [Load i, Load end, Lt, JmpIfFalse, body, Load i,
        /// PushInt32 1, Add, Store i, Jmp back to Load i].
        /// </summary>
        internal static Tuple<FSharpList<InstructionSet.Instruction>, EmitContext> EmitForRangeLoop(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, Types.DynamicType ty, string identifier, FSharpList<SemTree.Statement> stats, SemTree.Expression rangeStart, SemTree.Expression rangeEnd, Unit unitVar)
        {
            // The start expression is compiled in the outer context before the loop variable is
            // entered. The end expression is compiled after that entry, and its code runs once the
            // start value has been stored.
            var forStart = EmitValueExpression(modules, uniqueVarCounter, ctxt, rangeStart);
            var forVar = enterLocalAndGetEntry(identifier, ty, forStart.Item2);
            var loopVar = forVar.Item2;
            var forEnd = EmitValueExpression(modules, uniqueVarCounter, forVar.Item1, rangeEnd);
            // The end value is kept in a local entered through EnterUniqueLocal with the shared
            // uniqueVarCounter. The end expression therefore runs once in init, and each test only
            // loads it.
            var forEndVar = EnterUniqueLocal(uniqueVarCounter, "end", ty, forEnd.Item2);
            var endVar = forEndVar.Item2;
            // The body is compiled in the context that holds both the loop variable and the end
            // local, with ismain false.
            var forBody = EmitStatements(modules, uniqueVarCounter, forEndVar.Item1, stats, false);
            var body = forBody.Item1;
            var init = FSharpOperators.op_Append(forStart.Item1, FSharpOperators.op_Append(FSharpList<InstructionSet.Instruction>.Cons(getStoreOperation(loopVar), FSharpList<InstructionSet.Instruction>.Empty), FSharpOperators.op_Append(forEnd.Item1, FSharpList<InstructionSet.Instruction>.Cons(getStoreOperation(endVar), FSharpList<InstructionSet.Instruction>.Empty))));
            var test = FSharpList<InstructionSet.Instruction>.Cons(getLoadOperation(loopVar), FSharpList<InstructionSet.Instruction>.Cons(getLoadOperation(endVar), FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Lt, FSharpList<InstructionSet.Instruction>.Empty)));
            var step = FSharpList<InstructionSet.Instruction>.Cons(getLoadOperation(loopVar), FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewPushInt32(1), FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Add, FSharpList<InstructionSet.Instruction>.Cons(getStoreOperation(loopVar), FSharpList<InstructionSet.Instruction>.Empty))));
            // JmpIfFalse passes the body, the 4-instruction step and the Jmp; the Jmp goes back over
            // the step, the body, the JmpIfFalse and the 3-instruction test.
            var exit = (short)(body.Length + step.Length + 2);
            // With a 5-instruction body, exit = 5 + 4 + 2 = 11 and back = -(3 + 1 + 5 + 4) = -13.
            // The JmpIfFalse at position 3 lands on 14, just past the Jmp at 13. That Jmp lands on
            // 0, the Load of the loop variable.
            var back = (short)(-(test.Length + 1 + body.Length + step.Length));
            var loop = FSharpOperators.op_Append(test, FSharpOperators.op_Append(FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmpIfFalse(exit), FSharpList<InstructionSet.Instruction>.Empty), FSharpOperators.op_Append(body, FSharpOperators.op_Append(step, FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmp(back), FSharpList<InstructionSet.Instruction>.Empty)))));
            // The loop variable and the end local go out of scope; their slots stay counted.
            return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpOperators.op_Append(init, loop), unionLocalCount(ctxt, forBody.Item2));
        }

        /// <summary>
        /// Folds EmitStatementFolder over the statements in order, starting from an empty
        /// instruction list and ctxt. An empty body returns that seed unchanged: no instructions
        /// and the incoming context.
        /// </summary>
        internal static Tuple<FSharpList<InstructionSet.Instruction>, EmitContext> EmitStatements(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, FSharpList<SemTree.Statement> body, bool ismain)
        {
            return ListModule.Fold(new EmitStatementFolder(modules, uniqueVarCounter, ismain), new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext>(FSharpList<InstructionSet.Instruction>.Empty, ctxt), body);
        }

        /// <summary>
        /// Emits the left operand code, the right operand code, then one operator instruction. The
        /// instruction is chosen from the operator and the type stored on expr itself, not on the
        /// operands. An Int32 a - b gives l, r, Sub; with Real64 it gives l, r, Subf. The context
        /// comes back unchanged with a count of 1, which an expression statement turns into one
        /// Pop.
        /// </summary>
        internal static Tuple<FSharpList<InstructionSet.Instruction>, EmitContext, int> EmitBinaryOperation(SemTree.Expression expr, Operators.BinaryOperator op, FSharpList<InstructionSet.Instruction> l, FSharpList<InstructionSet.Instruction> r, EmitContext ctxt, Unit unitVar)
        {
            FSharpList<InstructionSet.Instruction> instructions;
            var matchValue = expr.type;
            FSharpList<InstructionSet.Instruction> instructions2;
            switch (op.Tag)
            {
                case Operators.BinaryOperator.Tags.Add:
                    // Add, Sub, Mul and Div each accept only Int32 and Real64; any other type of
                    // expr throws.
                    switch (matchValue.Tag)
                    {
                        case Types.DynamicType.Tags.Int32:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Add, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        case Types.DynamicType.Tags.Real64:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Addf, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        default:
                            throw new Exception("Operator and type not implemented");
                    }
                    break;
                case Operators.BinaryOperator.Tags.Sub:
                    switch (matchValue.Tag)
                    {
                        case Types.DynamicType.Tags.Int32:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Sub, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        case Types.DynamicType.Tags.Real64:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Subf, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        default:
                            throw new Exception("Operator and type not implemented");
                    }
                    break;
                case Operators.BinaryOperator.Tags.Mul:
                    switch (matchValue.Tag)
                    {
                        case Types.DynamicType.Tags.Int32:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Mul, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        case Types.DynamicType.Tags.Real64:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Mulf, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        default:
                            throw new Exception("Operator and type not implemented");
                    }
                    break;
                case Operators.BinaryOperator.Tags.Div:
                    switch (matchValue.Tag)
                    {
                        case Types.DynamicType.Tags.Int32:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Div, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        case Types.DynamicType.Tags.Real64:
                            instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Divf, FSharpList<InstructionSet.Instruction>.Empty);
                            break;
                        default:
                            throw new Exception("Operator and type not implemented");
                    }
                    break;
                // Mod has only an Int32 form; Real64 or any other type throws.
                case Operators.BinaryOperator.Tags.Mod:
                    if (matchValue.Tag == Types.DynamicType.Tags.Int32)
                    {
                        instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Mod, FSharpList<InstructionSet.Instruction>.Empty);
                    }
                    else
                    {
                        throw new Exception("Operator and type not implemented");
                    }

                    break;
                // The comparison operators emit one instruction regardless of the type of expr.
                case Operators.BinaryOperator.Tags.Eq:
                    instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Eq, FSharpList<InstructionSet.Instruction>.Empty);
                    break;
                case Operators.BinaryOperator.Tags.Neq:
                    instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Neq, FSharpList<InstructionSet.Instruction>.Empty);
                    break;
                case Operators.BinaryOperator.Tags.Lt:
                    instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Lt, FSharpList<InstructionSet.Instruction>.Empty);
                    break;
                case Operators.BinaryOperator.Tags.Le:
                    instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Le, FSharpList<InstructionSet.Instruction>.Empty);
                    break;
                case Operators.BinaryOperator.Tags.Gt:
                    instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Gt, FSharpList<InstructionSet.Instruction>.Empty);
                    break;
                case Operators.BinaryOperator.Tags.Ge:
                    instructions2 = FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Ge, FSharpList<InstructionSet.Instruction>.Empty);
                    break;
                default:
                    {
                        throw new Exception("Operator and type not implemented");
                    }
            }
            instructions = instructions2;
            return new Tuple<FSharpList<InstructionSet.Instruction>, EmitContext, int>(FSharpOperators.op_Append(l, FSharpOperators.op_Append(r, instructions)), ctxt, 1);
        }

    }
}
