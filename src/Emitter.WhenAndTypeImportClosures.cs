/*
 * Provides the F# closure objects that the emitter passes to list folds and maps, so instruction
 * lists and the `EmitContext` can be threaded through sequences of expressions, when clauses,
 * module functions and imported types. `EmitStepFactory` and `EmitExpressionStep` together form a
 * fold step that emits each expression in the context left by the previous one and appends its
 * instructions. `WhenClauseEmitter` compiles one when clause into a test, an optional guard, a
 * conditional jump and a body. `JumpPatchAccumulator` then joins clause bodies with forward jumps.
 * Emission calls share one `FSharpRef<int>` counter, and the stateless closures are exposed as
 * static singleton instances.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Instruction = DyScriptCompiler.InstructionSet.Instruction;

namespace DyScriptCompiler;

public static partial class Emitter {
    internal sealed partial class SingleArgEmitClosure : FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>> {
        /// <summary>
        /// Forwards the string to the wrapped function and returns its instruction list, context
        /// and integer triple unchanged.
        /// </summary>
        public override Tuple<FSharpList<Instruction>, EmitContext, int> Invoke(string arg) {
            return Inner.Invoke(arg);
        }
    }

    /// <summary>
    /// Adapts a curried two-string emission function: applying the first string partially applies
    /// `Inner` and wraps the resulting one-argument function in a `SingleArgEmitClosure`.
    /// </summary>
    [Serializable]
    internal sealed class CurriedEmitClosure : FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>> {
        public FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>> Inner;

        internal CurriedEmitClosure(FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>> inner) {
            Inner = inner;
        }

        public override FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>> Invoke(string arg) {
            FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>> next = Inner.Invoke(arg);
            return new SingleArgEmitClosure(next);
        }
    }

    /// <summary>
    /// One step of a fold over expressions, carrying the instructions emitted so far and the
    /// context they left behind.
    /// </summary>
    [Serializable]
    internal sealed class EmitExpressionStep : FSharpFunc<SemTree.Expression, Tuple<FSharpList<Instruction>, EmitContext>> {
        public FSharpList<DyModule> modules;
        /// <summary>
        /// A ref cell, so every step built from the same factory reads and advances one shared
        /// counter, not a copy.
        /// </summary>
        public FSharpRef<int> uniqueVarCounter;
        public FSharpList<Instruction> PrecedingInstructions;
        public EmitContext Context;

        internal EmitExpressionStep(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, FSharpList<Instruction> precedingInstructions, EmitContext context) {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
            PrecedingInstructions = precedingInstructions;
            Context = context;
        }

        public override Tuple<FSharpList<Instruction>, EmitContext> Invoke(SemTree.Expression x) {
            // The expression is emitted in the context reached after the preceding instructions,
            // so names and temporaries they introduced are visible to it.
            Tuple<FSharpList<Instruction>, EmitContext> emitted = EmitValueExpression(modules, uniqueVarCounter, Context, x);
            FSharpList<Instruction> instructions = emitted.Item1;
            EmitContext nextContext = emitted.Item2;
            // New instructions go after the accumulated ones, keeping source order, and the
            // returned context becomes the starting context of the next step.
            return new Tuple<FSharpList<Instruction>, EmitContext>(Microsoft.FSharp.Core.Operators.op_Append(PrecedingInstructions, instructions), nextContext);
        }
    }

    /// <summary>
    /// Curried fold folder: given the (instructions, context) state, it returns the step that
    /// consumes the next expression. Folding a list of expressions through it emits them in order,
    /// each starting from the previous one's result.
    /// </summary>
    [Serializable]
    internal sealed class EmitStepFactory : FSharpFunc<Tuple<FSharpList<Instruction>, EmitContext>, FSharpFunc<SemTree.Expression, Tuple<FSharpList<Instruction>, EmitContext>>> {
        public FSharpList<DyModule> modules;
        public FSharpRef<int> uniqueVarCounter;

        internal EmitStepFactory(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter) {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
        }

        public override FSharpFunc<SemTree.Expression, Tuple<FSharpList<Instruction>, EmitContext>> Invoke(Tuple<FSharpList<Instruction>, EmitContext> tupledArg) {
            FSharpList<Instruction> instructions = tupledArg.Item1;
            EmitContext context = tupledArg.Item2;
            return new EmitExpressionStep(modules, uniqueVarCounter, instructions, context);
        }
    }

    /// <summary>
    /// Predicate that picks a const section by name, comparing its first item with `Name` ordinally
    /// and case-sensitively.
    /// </summary>
    [Serializable]
    internal sealed class ConstSectionNameMatcher : FSharpFunc<ConstSection, bool> {
        public string Name;

        internal ConstSectionNameMatcher(string name) {
            Name = name;
        }

        public override bool Invoke(ConstSection x) {
            return string.Equals(x.Item1, Name);
        }
    }

    /// <summary>
    /// Forwarding wrapper over a one-string function that yields an instruction list, with the same
    /// shape as `SingleArgEmitClosure`.
    /// </summary>
    [Serializable]
    internal sealed class InstructionListLookup : FSharpFunc<string, FSharpList<Instruction>> {
        public FSharpFunc<string, FSharpList<Instruction>> Inner;

        internal InstructionListLookup(FSharpFunc<string, FSharpList<Instruction>> inner) {
            Inner = inner;
        }

        public override FSharpList<Instruction> Invoke(string arg) {
            return Inner.Invoke(arg);
        }
    }

    /// <summary>
    /// Applies the first string to a curried two-string lookup and wraps the partial result in an
    /// `InstructionListLookup`.
    /// </summary>
    [Serializable]
    internal sealed class CurriedInstructionListLookup : FSharpFunc<string, FSharpFunc<string, FSharpList<Instruction>>> {
        public FSharpFunc<string, FSharpFunc<string, FSharpList<Instruction>>> Inner;

        internal CurriedInstructionListLookup(FSharpFunc<string, FSharpFunc<string, FSharpList<Instruction>>> inner) {
            Inner = inner;
        }

        public override FSharpFunc<string, FSharpList<Instruction>> Invoke(string arg) {
            FSharpFunc<string, FSharpList<Instruction>> next = Inner.Invoke(arg);
            return new InstructionListLookup(next);
        }
    }

    /// <summary>
    /// Compiles one when clause against a scrutinee already stored in `tmpVar`. Each test reloads
    /// that variable instead of re-evaluating `exprInit`, whose type is used only to coerce integer
    /// constants.
    /// </summary>
    [Serializable]
    internal sealed class WhenClauseEmitter : FSharpFunc<SemTree.WhenClause, FSharpList<Instruction>> {
        public FSharpList<DyModule> modules;
        public FSharpRef<int> uniqueVarCounter;
        /// <summary>
        /// Used only to resolve type names for member patterns; the guard and body are emitted in
        /// `BranchContext` instead.
        /// </summary>
        public EmitContext EnclosingContext;
        public SemTree.Expression exprInit;
        public ContextVar tmpVar;
        public EmitContext BranchContext;

        internal WhenClauseEmitter(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext enclosingContext, SemTree.Expression exprInit, ContextVar tmpVar, EmitContext branchContext) {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
            EnclosingContext = enclosingContext;
            this.exprInit = exprInit;
            this.tmpVar = tmpVar;
            BranchContext = branchContext;
        }

        /// <summary>
        /// Builds the pattern test, which leaves a truth value on the stack, then optionally
        /// combines a guard with it, and ends with a conditional jump over the body.
        /// </summary>
        public override FSharpList<Instruction> Invoke(SemTree.WhenClause @case) {
            FSharpList<Instruction> test;
            switch (@case.Pattern) {
                // The literal is coerced to the scrutinee's type so that `Eq` compares values of
                // the same numeric type.
                case SemTree.WhenPattern.WhenIntegerLiteral literal:
                    test = FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(coerceIntegerNumberOperation(literal.Item, exprInit.type),
                        FSharpList<Instruction>.Cons(Instruction.Eq, FSharpList<Instruction>.Empty)));
                    break;
                // Half-open range: the value must be at least the first bound and below the
                // second. For bounds 1 and 5, values 1 to 4 match and 5 does not. Both comparisons
                // are always evaluated and then joined with `And`.
                case SemTree.WhenPattern.WhenRange range:
                    test = FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(coerceIntegerNumberOperation(range.Item1, exprInit.type),
                        FSharpList<Instruction>.Cons(Instruction.Ge,
                        FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(coerceIntegerNumberOperation(range.Item2, exprInit.type),
                        FSharpList<Instruction>.Cons(Instruction.Lt,
                        FSharpList<Instruction>.Cons(Instruction.And, FSharpList<Instruction>.Empty)))))));
                    break;
                // The upper bound is exclusive, so a bound of 10 matches 9 but not 10.
                case SemTree.WhenPattern.WhenUpToRange upTo:
                    test = FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(coerceIntegerNumberOperation(upTo.Item, exprInit.type),
                        FSharpList<Instruction>.Cons(Instruction.Lt, FSharpList<Instruction>.Empty)));
                    break;
                // The lower bound is inclusive, so a bound of 10 matches 10 and above.
                case SemTree.WhenPattern.WhenFromRange from:
                    test = FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(coerceIntegerNumberOperation(from.Item, exprInit.type),
                        FSharpList<Instruction>.Cons(Instruction.Ge, FSharpList<Instruction>.Empty)));
                    break;
                // Only the wildcard name is accepted, and any other variable name throws. The
                // wildcard pushes the constant 1, so the clause matches whenever its guard, if
                // any, holds.
                case SemTree.WhenPattern.WhenVariable variable:
                    if (!string.Equals(variable.Item, "_")) {
                        throw new Exception("Not implemented");
                    }
                    test = FSharpList<Instruction>.Cons(Instruction.NewPushInt8(1), FSharpList<Instruction>.Empty);
                    break;
                case SemTree.WhenPattern.WhenString str:
                    test = FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(Instruction.NewPushString(str.Item),
                        FSharpList<Instruction>.Cons(Instruction.Eq, FSharpList<Instruction>.Empty)));
                    break;
                // Resolves the type by name in the enclosing type environment, then the named
                // const section within it, and compares the scrutinee with that section's stored
                // int32. A missing type or a missing section throws.
                case SemTree.WhenPattern.WhenMember member: {
                    string typeName = member.Item1;
                    string memberName = member.Item2;
                    FSharpOption<EmitType> foundType = MapModule.TryFind(typeName, EnclosingContext.TypeEnvironment);
                    if (foundType == null) {
                        throw new Exception($"Member {memberName} not found in context");
                    }
                    EmitType type = foundType.Value;
                    // `TryFind` returns the first section whose name matches, so with duplicate
                    // names the earliest one wins.
                    FSharpOption<ConstSection> section = ListModule.TryFind(new ConstSectionNameMatcher(memberName), type.ConstSections);
                    if (section == null) {
                        throw new Exception($"Member {memberName} not found in type {type.Name}");
                    }
                    int value = section.Value.Item2;
                    test = FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(Instruction.NewPushInt32(value),
                        FSharpList<Instruction>.Cons(Instruction.Eq, FSharpList<Instruction>.Empty)));
                    break;
                }
                // Calls the named function directly with the scrutinee as its single argument, and
                // that call's result serves as the test value.
                case SemTree.WhenPattern.WhenCallIsTrue call:
                    test = FSharpList<Instruction>.Cons(getLoadOperation(tmpVar),
                        FSharpList<Instruction>.Cons(Instruction.NewCallDirect(1, call.Item), FSharpList<Instruction>.Empty));
                    break;
                default:
                    throw new InvalidOperationException("Unknown when pattern");
            }

            FSharpList<Instruction> guardInstructions;
            EmitContext bodyContext;
            FSharpOption<SemTree.Expression> guard = @case.Guard;
            // An absent guard adds nothing, and the body starts from the branch context itself.
            if (guard == null) {
                guardInstructions = FSharpList<Instruction>.Empty;
                bodyContext = BranchContext;
            }
            else {
                // The guard is emitted after the test, and `And` joins the two values, so the
                // guard runs even when the pattern fails. Its resulting context carries into the
                // body.
                Tuple<FSharpList<Instruction>, EmitContext> emittedGuard = EmitValueExpression(modules, uniqueVarCounter, BranchContext, guard.Value);
                guardInstructions = Microsoft.FSharp.Core.Operators.op_Append(emittedGuard.Item1, FSharpList<Instruction>.Cons(Instruction.And, FSharpList<Instruction>.Empty));
                bodyContext = emittedGuard.Item2;
            }

            Tuple<FSharpList<Instruction>, EmitContext> emittedBody = EmitValueExpression(modules, uniqueVarCounter, bodyContext, @case.Body);
            FSharpList<Instruction> bodyInstructions = emittedBody.Item1;
            FSharpList<Instruction> condition = Microsoft.FSharp.Core.Operators.op_Append(test, guardInstructions);
            // The jump offset is two more than the body length: a 3-instruction body gives a skip
            // of 5. The cast to `short` limits how long a body may be.
            short skip = (short)(bodyInstructions.Length + 2);
            // Clause layout: the test, then the guard with `And`, then `JmpIfFalse`, then the
            // body.
            return Microsoft.FSharp.Core.Operators.op_Append(condition,
                Microsoft.FSharp.Core.Operators.op_Append(FSharpList<Instruction>.Cons(Instruction.NewJmpIfFalse(skip), FSharpList<Instruction>.Empty), bodyInstructions));
        }
    }

    /// <summary>
    /// Uncurried integer adder, held as a single shared instance for folds that total numbers such
    /// as instruction counts.
    /// </summary>
    [Serializable]
    internal sealed class IntAddition : OptimizedClosures.FSharpFunc<int, int, int> {
        internal IntAddition() {
        }

        public override int Invoke(int x, int y) {
            return x + y;
        }

        internal static readonly IntAddition AddInstance = new IntAddition();
    }

    [Serializable]
    internal sealed class InstructionCounter : FSharpFunc<FSharpList<Instruction>, int> {
        internal InstructionCounter() {
        }

        /// <summary>
        /// Returns the number of instructions in the list, which is what jump offsets are measured
        /// in.
        /// </summary>
        public override int Invoke(FSharpList<Instruction> list) {
            return list.Length;
        }

        internal static readonly InstructionCounter LengthInstance = new InstructionCounter();
    }

    /// <summary>
    /// Fold folder that concatenates clause bodies, appending a forward `Jmp` after each one while
    /// the pending count is above zero. The state holds the accumulated instructions, the remaining
    /// distance and the pending count. With remaining 10, pending 2 and body lengths 3, 4 and 3,
    /// the first body gets `Jmp(7)` and the state becomes (6, 1). The second gets `Jmp(2)` and the
    /// state becomes (1, 0). The third is appended bare.
    /// </summary>
    [Serializable]
    internal sealed class JumpPatchAccumulator : OptimizedClosures.FSharpFunc<Tuple<FSharpList<Instruction>, short, int>, FSharpList<Instruction>, Tuple<FSharpList<Instruction>, short, int>> {
        internal JumpPatchAccumulator() {
        }

        public override Tuple<FSharpList<Instruction>, short, int> Invoke(Tuple<FSharpList<Instruction>, short, int> tupledArg, FSharpList<Instruction> body) {
            FSharpList<Instruction> accumulated = tupledArg.Item1;
            short remaining = tupledArg.Item2;
            int pending = tupledArg.Item3;
            short bodyLength = (short)body.Length;
            // Each body's length is subtracted from the remaining distance, so later jumps are
            // shorter.
            short jumpOffset = (short)(remaining - bodyLength);
            if (pending > 0) {
                FSharpList<Instruction> withJump = Microsoft.FSharp.Core.Operators.op_Append(body, FSharpList<Instruction>.Cons(Instruction.NewJmp(jumpOffset), FSharpList<Instruction>.Empty));
                FSharpList<Instruction> combined = Microsoft.FSharp.Core.Operators.op_Append(accumulated, withJump);
                // Subtracting one more accounts for the `Jmp` instruction just emitted.
                return new Tuple<FSharpList<Instruction>, short, int>(combined, (short)(jumpOffset - 1), pending - 1);
            }
            // Once the pending count reaches zero, bodies are appended without a jump and the
            // state is zeroed, so any later bodies also get no jump.
            return new Tuple<FSharpList<Instruction>, short, int>(Microsoft.FSharp.Core.Operators.op_Append(accumulated, body), (short)0, 0);
        }

        internal static readonly JumpPatchAccumulator JumpPatchInstance = new JumpPatchAccumulator();
    }

    /// <summary>
    /// Folds over a map of type members, emitting each definition in the context returned by the
    /// previous one and collecting the resulting emit types.
    /// </summary>
    [Serializable]
    internal sealed class TypeEntryFold : OptimizedClosures.FSharpFunc<Tuple<EmitContext, FSharpList<EmitType>>, string, DyModuleTypeMember, Tuple<EmitContext, FSharpList<EmitType>>> {
        internal TypeEntryFold() {
        }

        public override Tuple<EmitContext, FSharpList<EmitType>> Invoke(Tuple<EmitContext, FSharpList<EmitType>> tupledArg, string n, DyModuleTypeMember v) {
            EmitContext context = tupledArg.Item1;
            FSharpList<EmitType> types = tupledArg.Item2;
            Tuple<EmitContext, FSharpList<EmitType>> defined = EmitTypeDefinition(n, v, context);
            FSharpList<EmitType> newTypes = defined.Item2;
            // Newly defined types are placed before the earlier ones, so the list ends up ordered
            // from the last map entry back to the first.
            return new Tuple<EmitContext, FSharpList<EmitType>>(defined.Item1, Microsoft.FSharp.Core.Operators.op_Append(newTypes, types));
        }

        internal static readonly TypeEntryFold ImportInstance = new TypeEntryFold();
    }

    /// <summary>
    /// Registers a function in the context under its own name, typed as a function type derived
    /// from its signature.
    /// </summary>
    [Serializable]
    internal sealed class FunctionModuleEntry : OptimizedClosures.FSharpFunc<EmitContext, SemTree.Function, EmitContext> {
        internal FunctionModuleEntry() {
        }

        public override EmitContext Invoke(EmitContext ctxt, SemTree.Function f) {
            return enterModule(f.name, Types.DynamicType.NewFunc(SemTree.typeOfFunction(f)), ctxt);
        }

        internal static readonly FunctionModuleEntry EnterInstance = new FunctionModuleEntry();
    }

    [Serializable]
    internal sealed class NotEntryFunctionFilter : FSharpFunc<SemTree.Function, bool> {
        internal NotEntryFunctionFilter() {
        }

        /// <summary>
        /// Keeps every function but the module entry function.
        /// </summary>
        public override bool Invoke(SemTree.Function x) {
            return !x.IsModuleEntryFunction;
        }

        internal static readonly NotEntryFunctionFilter Instance = new NotEntryFunctionFilter();
    }

    /// <summary>
    /// Registers a module member under the member's own `name` and `ty`; the map key passed in is
    /// ignored.
    /// </summary>
    [Serializable]
    internal sealed class ModuleMemberEnter : OptimizedClosures.FSharpFunc<EmitContext, string, DyModuleMember, EmitContext> {
        internal ModuleMemberEnter() {
        }

        public override EmitContext Invoke(EmitContext ctxt, string _, DyModuleMember v) {
            return enterModule(v.name, v.ty, ctxt);
        }

        internal static readonly ModuleMemberEnter EnterMemberInstance = new ModuleMemberEnter();
    }

    /// <summary>
    /// Emits a module's type map in the captured context and adds the resulting types to the list
    /// imported so far.
    /// </summary>
    [Serializable]
    internal sealed class ModuleTypesImporter : FSharpFunc<FSharpMap<string, DyModuleTypeMember>, Tuple<EmitContext, FSharpList<EmitType>>> {
        public EmitContext Context;
        public FSharpList<EmitType> imported;

        internal ModuleTypesImporter(EmitContext context, FSharpList<EmitType> imported) {
            Context = context;
            this.imported = imported;
        }

        public override Tuple<EmitContext, FSharpList<EmitType>> Invoke(FSharpMap<string, DyModuleTypeMember> moduleTypes) {
            Tuple<EmitContext, FSharpList<EmitType>> emitted = EmitTypes(Context, moduleTypes);
            FSharpList<EmitType> types = emitted.Item2;
            // Unlike `TypeEntryFold`, this places the new types after the previously imported
            // ones, so earlier imports stay at the front.
            return new Tuple<EmitContext, FSharpList<EmitType>>(emitted.Item1, Microsoft.FSharp.Core.Operators.op_Append(imported, types));
        }
    }

    [Serializable]
    internal sealed partial class ContextTypesCurried : FSharpFunc<Tuple<EmitContext, FSharpList<EmitType>>, FSharpFunc<FSharpMap<string, DyModuleTypeMember>, Tuple<EmitContext, FSharpList<EmitType>>>> {
        internal ContextTypesCurried() {
        }
    }
}
