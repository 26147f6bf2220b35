/*
 * Turns operator and call nodes of the semantic tree into stack-machine instruction lists, plus
 * two helpers: one counts the stack slots a type occupies, the other builds a field store. Each
 * emitter receives a node that has already been matched to its case and casts it, so a node of
 * another case throws InvalidCastException. Each returns the instructions, the emit context after
 * them, and the number of values they leave on the stack. Where operands are emitted, the context
 * is passed from one emit to the next. Variables are found through ResolveQualifiedName and read
 * or written with getLoadOperation and getStoreOperation. A call's stack count comes from
 * GetTypeSlotCount applied to the callee's result type.
 */
using System;

using static DyScriptCompiler.Module;
namespace DyScriptCompiler
{
    public static partial class Emitter
    {
        /// <summary>
        /// Gets its result by emitting both operands first, left then right, and then choosing how
        /// to join them by operator; the expr parameter is only passed through to the other
        /// overload.
        /// </summary>
        internal static global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int> EmitBinaryOperation(Microsoft.FSharp.Collections.FSharpList<DyModule> modules, Microsoft.FSharp.Core.FSharpRef<int> uniqueVarCounter, Emitter.EmitContext ctxt, SemTree.Expression expr, SemTree.Expr matchValue, Microsoft.FSharp.Core.Unit unitVar)
        {
            SemTree.Expr.BinaryOperation operation = (SemTree.Expr.BinaryOperation)matchValue;
            SemTree.Expression r = operation.item3;
            Operators.BinaryOperator op = operation.item2;
            SemTree.Expression l = operation.item1;
            global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext> leftResult = EmitValueExpression(modules, uniqueVarCounter, ctxt, l);
            Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> lExpr = leftResult.Item1;
            EmitContext ctxt2 = leftResult.Item2;
            // The right operand is emitted from the context the left one produced, so anything the
            // left emit recorded is visible here, and ctxt3 is what every branch returns.
            global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext> rightResult = EmitValueExpression(modules, uniqueVarCounter, ctxt2, r);
            Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> rExpr = rightResult.Item1;
            EmitContext ctxt3 = rightResult.Item2;
            // The right operand code is always generated, even for the short-circuit operators;
            // those two cases place it behind a conditional jump rather than leaving it out.
            switch (op.Tag)
            {
                case Operators.BinaryOperator.Tags.LOr:
                    {
                        // This block is what runs only when the left value does not decide the
                        // result: Pop discards the duplicated left value, then the right operand
                        // computes the result.
                        Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> hd = Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Pop, rExpr);
                        // The jump offset is the size of the skipped block plus one. For example,
                        // a right operand of 2 instructions gives hd a length of 3 and an offset
                        // of 4, which, counted from the jump instruction, is the first instruction
                        // after the whole sequence.
                        short zIndex = (short)(hd.Length + 1);
                        // The layout is left, Dup, JmpIfTrue, Pop, right. When the left value is
                        // true, its copy stays on the stack as the result and the right operand is
                        // skipped; either way one value remains.
                        return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(lExpr, Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Dup, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmpIfTrue(zIndex), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty)), hd)), ctxt3, 1);
                    }

                // This case mirrors LOr but uses JmpIfFalse, so a false left value is kept as the
                // result and the right operand runs only when the left one is true.
                case Operators.BinaryOperator.Tags.LAnd:
                    {
                        Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> hd = Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Pop, rExpr);
                        short zIndex = (short)(hd.Length + 1);
                        return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(lExpr, Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Dup, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewJmpIfFalse(zIndex), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty)), hd)), ctxt3, 1);
                    }

                // Other operators get no short-circuiting; both operand lists and the final
                // context go to the other EmitBinaryOperation overload, which builds the combined
                // result.
                default:
                    {
                        return EmitBinaryOperation(expr, op, lExpr, rExpr, ctxt3, null);
                    }
            }
        }

        /// <summary>
        /// Handles only minus, logical not and pre-increment; any other prefix operator throws.
        /// Minus on a literal and pre-increment never call EmitValueExpression and return ctxt
        /// unchanged.
        /// </summary>
        internal static global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int> EmitUnaryPrefixOperation(Microsoft.FSharp.Collections.FSharpList<DyModule> modules, Microsoft.FSharp.Core.FSharpRef<int> uniqueVarCounter, Emitter.EmitContext ctxt, SemTree.Expr matchValue, Microsoft.FSharp.Core.Unit unitVar)
        {
            SemTree.Expr.UnaryPrefixOperation operation = (SemTree.Expr.UnaryPrefixOperation)matchValue;
            Operators.UnaryPrefixOperator op = operation.item1;
            SemTree.Expression expr = operation.item2;
            switch (op.Tag)
            {
                case Operators.UnaryPrefixOperator.Tags.UnaryMinus:
                    {
                        // The operand's node is inspected so that a literal can be negated at
                        // compile time instead of at run time.
                        SemTree.Expr operand = expr.expr;
                        switch (operand.Tag)
                        {
                            // The negated literal becomes one push instruction; no operand code
                            // and no Neg are emitted, and the stack count is 1.
                            case SemTree.Expr.Tags.Integer:
                                {
                                    AST.IntegerLiteralValue integerValue = ((SemTree.Expr.Integer)operand).item;
                                    return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(pushNegatedIntegerLiteral(integerValue), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty), ctxt, 1);
                                }

                            case SemTree.Expr.Tags.Real:
                                {
                                    AST.RealLiteralValue realValue = ((SemTree.Expr.Real)operand).item;
                                    return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(pushNegatedRealLiteral(realValue), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty), ctxt, 1);
                                }

                            default:
                                {
                                    // Any non-literal operand is evaluated first, and Neg is then
                                    // applied to the value it leaves.
                                    global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext> result = EmitValueExpression(modules, uniqueVarCounter, ctxt, expr);
                                    Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> instructions = result.Item1;
                                    EmitContext ctxt2 = result.Item2;
                                    return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(instructions, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Neg, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty)), ctxt2, 1);
                                }
                        }
                    }

                // Logical not compares the operand with an 8-bit zero using Eq, so the result is
                // the outcome of "operand equals 0". A zero operand gives true, and any other
                // value gives false.
                case Operators.UnaryPrefixOperator.Tags.Not:
                    {
                        global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext> result = EmitValueExpression(modules, uniqueVarCounter, ctxt, expr);
                        Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> instructions = result.Item1;
                        EmitContext ctxt2 = result.Item2;
                        return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(instructions, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewPushInt8(0), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Eq, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty))), ctxt2, 1);
                    }

                // Pre-increment is supported only when the operand is a plain variable reference;
                // any other operand, such as a field or an index, reaches the throw below.
                case Operators.UnaryPrefixOperator.Tags.PreIncrement:
                    {
                        SemTree.Expr operand = expr.expr;
                        if (operand.Tag == SemTree.Expr.Tags.Var)
                        {
                            SemTree.Variable variable = ((SemTree.Expr.Var)operand).item;
                            Microsoft.FSharp.Core.FSharpOption<ContextVar> found = ResolveQualifiedName(modules, variable.Name, ctxt);
                            // The name is resolved against the loaded modules and the current
                            // context; an unresolved name stops emission with an exception.
                            if (found == null)
                            {
                                throw new global::System.Exception("fff");
                            }

                            ContextVar contextVar = found.Value;
                            // The order is load, push 1, Add, Dup, store. Dup comes after Add, so
                            // the incremented value is both written back and left as the result.
                            // For example, x = 4 stores 5 and leaves 5.
                            return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(getLoadOperation(contextVar), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewPushInt32(1), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Add, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Dup, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(getStoreOperation(contextVar), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty))))), ctxt, 1);
                        }

                        // Reached only when the operand is not a variable.
                        throw new global::System.Exception("Operation not supported");
                    }

                default:
                    {
                        throw new global::System.Exception("Prefix operator is not implemented");
                    }
            }
        }

        /// <summary>
        /// Only Increment and Decrement are handled. Any other postfix operator throws.
        /// </summary>
        internal static global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int> EmitUnaryPostfixOperation(Microsoft.FSharp.Collections.FSharpList<DyModule> modules, Emitter.EmitContext ctxt, SemTree.Expr matchValue, Microsoft.FSharp.Core.Unit unitVar)
        {
            // Unlike the prefix emitter, this method takes no variable counter and never emits the
            // operand expression itself; it works only from a resolved variable.
            SemTree.Expr.UnaryPostfixOperation operation = (SemTree.Expr.UnaryPostfixOperation)matchValue;
            Operators.UnaryPostfixOperator op = operation.item2;
            SemTree.Expression expr = operation.item1;
            switch (op.Tag)
            {
                case Operators.UnaryPostfixOperator.Tags.Increment:
                    {
                        SemTree.Expr operand = expr.expr;
                        if (operand.Tag == SemTree.Expr.Tags.Var)
                        {
                            SemTree.Variable variable = ((SemTree.Expr.Var)operand).item;
                            // Resolution uses the same lookup as pre-increment. For example, x = 4
                            // leaves 4 on the stack and stores 5, and the context is returned
                            // unchanged.
                            Microsoft.FSharp.Core.FSharpOption<ContextVar> found = ResolveQualifiedName(modules, variable.Name, ctxt);
                            if (found == null)
                            {
                                throw new global::System.Exception("variable is undefined");
                            }

                            ContextVar contextVar = found.Value;
                            // The loaded value is duplicated before 1 is added, so the variable is
                            // stored back with the incremented value and the original value is what
                            // stays on the stack.
                            return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(getLoadOperation(contextVar), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Dup, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewPushInt32(1), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Add, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(getStoreOperation(contextVar), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty))))), ctxt, 1);
                        }

                        // Postfix increment of anything but a plain variable is rejected here.
                        throw new global::System.Exception("Operation not supported");
                    }

                case Operators.UnaryPostfixOperator.Tags.Decrement:
                    {
                        SemTree.Expr operand = expr.expr;
                        if (operand.Tag == SemTree.Expr.Tags.Var)
                        {
                            SemTree.Variable variable = ((SemTree.Expr.Var)operand).item;
                            Microsoft.FSharp.Core.FSharpOption<ContextVar> found = ResolveQualifiedName(modules, variable.Name, ctxt);
                            if (found == null)
                            {
                                throw new global::System.Exception("variable is undefined");
                            }

                            ContextVar contextVar = found.Value;
                            // This is the same as the increment sequence but uses Sub, so the
                            // decremented value is stored and the original value is left on the stack.
                            return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(getLoadOperation(contextVar), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Dup, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewPushInt32(1), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.Sub, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(getStoreOperation(contextVar), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty))))), ctxt, 1);
                        }

                        throw new global::System.Exception("Operation not supported");
                    }

                // Reached by any postfix operator other than Increment and Decrement.
                default:
                    {
                        throw new global::System.Exception("Postfix operator is not implemented");
                    }
            }
        }

        /// <summary>
        /// Returns how many stack values a value of the given type occupies. Unit takes 0, a tuple
        /// takes its element count, a pending type takes the count of the type it resolved to, and
        /// every other type takes 1.
        /// </summary>
        internal static int GetTypeSlotCount(Types.DynamicType type)
        {
            // The loop lets a pending type that resolves to another pending type be followed until
            // a concrete type is reached, without recursion.
            while (true)
            {
                switch (type.Tag)
                {
                    case Types.DynamicType.Tags.Unit:
                        {
                            return 0;
                        }

                    // Only top-level elements are counted. A tuple of three elements gives 3, even
                    // if one of those elements is itself a tuple.
                    case Types.DynamicType.Tags.TupleType:
                        {
                            Types.DynamicType.TupleType tupleType = (Types.DynamicType.TupleType)type;
                            return tupleType.item.Length;
                        }

                    // A pending type must already be resolved by the time code is emitted; if
                    // ResolvedType is still empty, emission fails rather than guessing a size.
                    case Types.DynamicType.Tags.Pending:
                        {
                            Types.DynamicType.Pending pending = (Types.DynamicType.Pending)type;
                            Microsoft.FSharp.Core.FSharpRef<Types.PendingType> pendingRef = pending.item;
                            Microsoft.FSharp.Core.FSharpOption<Types.DynamicType> resolved = pendingRef.contents.ResolvedType;
                            if (resolved == null)
                            {
                                throw new global::System.Exception("Unresolved type");
                            }

                            type = resolved.Value;
                            break;
                        }

                    // Every other type, including function and object types, is treated as a
                    // single value.
                    default:
                        {
                            return 1;
                        }
                }
            }
        }

        /// <summary>
        /// Emits the callee and the arguments and picks one of three call forms from the shape of
        /// the callee code. The argument code always comes before the call instruction.
        /// </summary>
        internal static global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int> EmitFunctionCall(Microsoft.FSharp.Collections.FSharpList<DyModule> modules, Microsoft.FSharp.Core.FSharpRef<int> uniqueVarCounter, Emitter.EmitContext ctxt, SemTree.Expr matchValue, Microsoft.FSharp.Core.Unit unitVar)
        {
            SemTree.Expr.FunctionCall call = (SemTree.Expr.FunctionCall)matchValue;
            SemTree.Expression exp = call.item1;
            Microsoft.FSharp.Collections.FSharpList<SemTree.Expression> args = call.item2;
            // The callee is emitted first only so its code shape can be examined; its context
            // becomes the base for the arguments.
            global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext> calleeResult = EmitValueExpression(modules, uniqueVarCounter, ctxt, exp);
            EmitContext ctxt2 = calleeResult.Item2;
            Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> expInstrs = calleeResult.Item1;
            // Every argument is emitted by ExpressionEmitter from the same context, ctxt2, not
            // from the context the previous argument produced; the number of results equals the
            // number of arguments.
            Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext>> emittedArgs = Microsoft.FSharp.Collections.ListModule.Map<SemTree.Expression, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext>>(new Emitter.ExpressionEmitter(modules, uniqueVarCounter, ctxt2), args);
            int argCount = emittedArgs.Length;
            // AccumulateCode folds the per-argument results, starting from an empty list and
            // ctxt2; the fold's final pair supplies the argument code and ctxt3.
            global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext> foldedArgs = Microsoft.FSharp.Collections.ListModule.Fold<global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext>, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext>>(Emitter.AccumulateCode.Instance, new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext>(Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty, ctxt2), emittedArgs);
            Emitter.EmitContext ctxt3 = foldedArgs.Item2;
            Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> argInstrs = foldedArgs.Item1;
            // The third item of the result is the number of values the call leaves: GetTypeSlotCount
            // of the type the callee returns.
            int stackSize = GetTypeSlotCount(Types.funResultType(exp.type));
            // An empty callee list skips both shortcuts and falls through to the generic Call.
            if (!expInstrs.IsEmpty)
            {
                Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction> rest = expInstrs.Tail;
                // When the callee compiles to a single Load, that Load is not emitted; its operand
                // moves into CallDirect together with the argument count.
                if (expInstrs.Head.Tag == InstructionSet.Instruction.Tags.Load && rest.IsEmpty)
                {
                    InstructionSet.Instruction.Load load = (InstructionSet.Instruction.Load)expInstrs.Head;
                    return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(argInstrs, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewCallDirect((sbyte)argCount, load.item), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty)), ctxt3, stackSize);
                }

                // When the callee compiles to exactly two instructions and the second is
                // LoadMethodI, neither instruction is emitted. The method operand is carried by
                // CallVirtual, and the first instruction is dropped from the output.
                if (!rest.IsEmpty && rest.Head.Tag == InstructionSet.Instruction.Tags.LoadMethodI && rest.Tail.IsEmpty)
                {
                    InstructionSet.Instruction.LoadMethodI loadMethod = (InstructionSet.Instruction.LoadMethodI)rest.Head;
                    return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(argInstrs, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewCallVirtual((sbyte)argCount, loadMethod.item), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty)), ctxt3, stackSize);
                }
            }

            // In the general case the callee value is computed after the arguments and Call takes
            // the argument count. For example, two arguments and a callee of three instructions
            // give the argument code, then those three instructions, then Call(2).
            return new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(argInstrs, Microsoft.FSharp.Core.Operators.op_Append<InstructionSet.Instruction>(expInstrs, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Cons(InstructionSet.Instruction.NewCall((sbyte)argCount), Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>.Empty))), ctxt3, stackSize);
        }

        /// <summary>
        /// Builds a single store instruction whose operand is the field's position in the type's
        /// layout, not its name.
        /// </summary>
        internal static InstructionSet.Instruction EmitStoreField(Emitter.EmitType emitType, string field)
        {
            // FindIndex returns the first matching entry in Fields and throws when no field
            // matches. For example, a field third in the layout gives StoreField(2).
            int index = Microsoft.FSharp.Collections.ListModule.FindIndex<LayoutEntry>(new Emitter.FieldNameMatcher(field), emitType.Fields);
            return InstructionSet.Instruction.NewStoreField((sbyte)index);
        }

        // end of class Emitter
    }

    // end of namespace
}
