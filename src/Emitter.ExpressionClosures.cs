/*
 * Provides the function objects that the emitter's folds and searches use to turn statements,
 * expressions, record fields and map entries into instruction lists. Fold steps are curried: a
 * step class takes the accumulated (instructions, context) and returns a closure that emits the
 * next item and appends its code. The EmitContext each emission returns therefore flows into the
 * next one in list order. Each emitting closure carries the module list and an FSharpRef<int>
 * counter; since that is a reference cell, a counter handed to several closures is shared, so
 * their emissions draw on one sequence. The remaining classes are name predicates for searches and
 * wrappers that pass two curried string arguments through to an inner function.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    using Instruction = InstructionSet.Instruction;
    using InstructionList = Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>;
    using InstructionPair = System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>>;
    using Emitted = System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext>;
    using EmittedWithCount = System.Tuple<Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>, Emitter.EmitContext, int>;
    using Expression = SemTree.Expression;
    using Statement = SemTree.Statement;

    public static partial class Emitter
    {
        internal sealed partial class EmitStatementFolder : OptimizedClosures.FSharpFunc<Emitted, Statement, Emitted>
        {
            /// <summary>
            /// Fold step over statements: emits s with the context from the previous step, appends
            /// its code after everything emitted so far and returns the new context. Example:
            /// accumulated ([a], c0) and a statement emitting ([b], c1) give ([a; b], c1).
            /// ListModule.Append copies the left list, so each step costs time in proportion to the
            /// code accumulated so far.
            /// </summary>
            public override Emitted Invoke(Emitted tupledArg, Statement s)
            {
                var instructions = tupledArg.Item1;
                var context = tupledArg.Item2;
                var emitted = EmitStatement(modules, uniqueVarCounter, context, s, ismain);
                return new Emitted(ListModule.Append(instructions, emitted.Item1), emitted.Item2);
            }
        }

        /// <summary>
        /// Emits one expression as a value against a context fixed at construction. The context
        /// each call returns goes back to the caller and is not stored, so mapping this over
        /// several expressions starts every one from the same context.
        /// </summary>
        internal sealed class ExpressionEmitter : FSharpFunc<Expression, Emitted>
        {
            public FSharpList<DyModule> modules;
            public FSharpRef<int> uniqueVarCounter;
            public EmitContext context;

            internal ExpressionEmitter(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext context)
            {
                this.modules = modules;
                this.uniqueVarCounter = uniqueVarCounter;
                this.context = context;
            }

            public override Emitted Invoke(Expression x)
            {
                return EmitValueExpression(modules, uniqueVarCounter, context, x);
            }
        }

        /// <summary>
        /// Second half of AccumulateCode: puts the captured prefix before the incoming instructions
        /// and keeps the incoming context, so the earlier code runs first while the later context
        /// wins.
        /// </summary>
        internal sealed class AppendInstructionsFunc : FSharpFunc<Emitted, Emitted>
        {
            public InstructionList prefix;

            internal AppendInstructionsFunc(InstructionList prefix)
            {
                this.prefix = prefix;
            }

            public override Emitted Invoke(Emitted tupledArg)
            {
                var instructions = tupledArg.Item1;
                var context = tupledArg.Item2;
                return new Emitted(ListModule.Append(prefix, instructions), context);
            }
        }

        /// <summary>
        /// Curried combiner for two emission results: the first argument contributes only its
        /// instructions, the second contributes its instructions and its context. Example: ([a],
        /// c1) then ([b], c2) gives ([a; b], c2); c1 is dropped.
        /// </summary>
        internal sealed class AccumulateCode : FSharpFunc<Emitted, FSharpFunc<Emitted, Emitted>>
        {
            internal AccumulateCode()
            {
            }

            public override FSharpFunc<Emitted, Emitted> Invoke(Emitted tupledArg)
            {
                var instructions = tupledArg.Item1;
                return new AppendInstructionsFunc(instructions);
            }

            /// <summary>
            /// Holds no state, so this one shared instance serves every use.
            /// </summary>
            internal static readonly AccumulateCode Instance = new AccumulateCode();
        }

        /// <summary>
        /// Second half of ExpressionSequenceStep: emits the expression with the captured context
        /// and places the captured prefix before its code. It calls EmitExpression, unlike
        /// ExpressionEmitter, which calls EmitValueExpression.
        /// </summary>
        internal sealed class ExpressionAppendFunc : FSharpFunc<Expression, Emitted>
        {
            public FSharpList<DyModule> modules;
            public FSharpRef<int> uniqueVarCounter;
            public InstructionList prefix;
            public EmitContext context;

            internal ExpressionAppendFunc(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, InstructionList prefix, EmitContext context)
            {
                this.modules = modules;
                this.uniqueVarCounter = uniqueVarCounter;
                this.prefix = prefix;
                this.context = context;
            }

            public override Emitted Invoke(Expression x)
            {
                var emitted = EmitExpression(modules, uniqueVarCounter, context, x);
                var instructions = emitted.Item1;
                var newContext = emitted.Item2;
                return new Emitted(ListModule.Append(prefix, instructions), newContext);
            }
        }

        /// <summary>
        /// Fold step over a sequence of expressions: splits the accumulated (instructions, context)
        /// into an ExpressionAppendFunc. That closure emits the next expression from that context,
        /// so each expression sees the changes made by the ones before it.
        /// </summary>
        internal sealed class ExpressionSequenceStep : FSharpFunc<Emitted, FSharpFunc<Expression, Emitted>>
        {
            public FSharpList<DyModule> modules;
            public FSharpRef<int> uniqueVarCounter;

            internal ExpressionSequenceStep(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter)
            {
                this.modules = modules;
                this.uniqueVarCounter = uniqueVarCounter;
            }

            public override FSharpFunc<Expression, Emitted> Invoke(Emitted tupledArg)
            {
                var instructions = tupledArg.Item1;
                var context = tupledArg.Item2;
                return new ExpressionAppendFunc(modules, uniqueVarCounter, instructions, context);
            }
        }

        /// <summary>
        /// Emits one named expression from the captured context and records its code under the name
        /// in the accumulated map, returning the new context for the next field.
        /// </summary>
        internal sealed class NamedExpressionEmitFunc : FSharpFunc<Tuple<string, Expression>, Tuple<FSharpMap<string, InstructionList>, EmitContext>>
        {
            public FSharpList<DyModule> modules;
            public FSharpRef<int> uniqueVarCounter;
            public FSharpMap<string, InstructionList> bindings;
            public EmitContext context;

            internal NamedExpressionEmitFunc(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, FSharpMap<string, InstructionList> bindings, EmitContext context)
            {
                this.modules = modules;
                this.uniqueVarCounter = uniqueVarCounter;
                this.bindings = bindings;
                this.context = context;
            }

            public override Tuple<FSharpMap<string, InstructionList>, EmitContext> Invoke(Tuple<string, Expression> tupledArg)
            {
                var name = tupledArg.Item1;
                var expression = tupledArg.Item2;
                var emitted = EmitExpression(modules, uniqueVarCounter, context, expression);
                var instructions = emitted.Item1;
                var newContext = emitted.Item2;
                // FSharpMap.Add replaces an existing key, so with a duplicated name only the later
                // expression's code is kept, although both emissions have already advanced the
                // context. The map is ordered by key, not by source order.
                return new Tuple<FSharpMap<string, InstructionList>, EmitContext>(bindings.Add(name, instructions), newContext);
            }
        }

        /// <summary>
        /// Fold step over (name, expression) pairs: splits the accumulated (map, context) into a
        /// NamedExpressionEmitFunc for the next pair.
        /// </summary>
        internal sealed class RecordFieldStep : FSharpFunc<Tuple<FSharpMap<string, InstructionList>, EmitContext>, FSharpFunc<Tuple<string, Expression>, Tuple<FSharpMap<string, InstructionList>, EmitContext>>>
        {
            public FSharpList<DyModule> modules;
            public FSharpRef<int> uniqueVarCounter;

            internal RecordFieldStep(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter)
            {
                this.modules = modules;
                this.uniqueVarCounter = uniqueVarCounter;
            }

            public override FSharpFunc<Tuple<string, Expression>, Tuple<FSharpMap<string, InstructionList>, EmitContext>> Invoke(Tuple<FSharpMap<string, InstructionList>, EmitContext> tupledArg)
            {
                var bindings = tupledArg.Item1;
                var context = tupledArg.Item2;
                return new NamedExpressionEmitFunc(modules, uniqueVarCounter, bindings, context);
            }
        }

        /// <summary>
        /// Search predicate: true when an entry's Name equals the captured name under
        /// string.Equals, which compares ordinally and is case-sensitive.
        /// </summary>
        internal sealed class FieldNameMatcher : FSharpFunc<LayoutEntry, bool>
        {
            public string name5;

            internal FieldNameMatcher(string name5)
            {
                this.name5 = name5;
            }

            public override bool Invoke(LayoutEntry x)
            {
                return string.Equals(x.Name, name5);
            }
        }

        /// <summary>
        /// Search predicate comparing a method entry's name to the captured name with the same
        /// ordinal, case-sensitive check.
        /// </summary>
        internal sealed class MethodNameMatch : FSharpFunc<MethodEntry, bool>
        {
            public string name;

            internal MethodNameMatch(string name)
            {
                this.name = name;
            }

            public override bool Invoke(MethodEntry x)
            {
                return string.Equals(x.name, name);
            }
        }

        /// <summary>
        /// Fold step that builds a record's field stores. For each field it appends Dup, the
        /// field's value code, then the store EmitStoreField produces for emitType and the field
        /// name. The int in each element is never read. Example: ls = [] and (0, ("x", [v])) give
        /// [Dup; v; store for x].
        /// </summary>
        internal sealed class RecordFieldInstructions : OptimizedClosures.FSharpFunc<InstructionList, Tuple<int, Tuple<string, InstructionList>>, InstructionList>
        {
            public EmitType emitType;

            internal RecordFieldInstructions(EmitType emitType)
            {
                this.emitType = emitType;
            }

            public override InstructionList Invoke(InstructionList ls, Tuple<int, Tuple<string, InstructionList>> tupledArg)
            {
                var field = tupledArg.Item2;
                var fieldInstructions = field.Item2;
                var fieldName = field.Item1;
                // Dup comes before the value code, so the copy it makes lies under the field value
                // when the store runs.
                return ListModule.Append(ls,
                    ListModule.Append(FSharpList<Instruction>.Cons(Instruction.Dup, fieldInstructions),
                        FSharpList<Instruction>.Cons(EmitStoreField(emitType, fieldName), FSharpList<Instruction>.Empty)));
            }
        }

        /// <summary>
        /// Emits a map entry's key, then its value with the context the key left.
        /// </summary>
        internal static Tuple<InstructionPair, EmitContext> EmitExpressionPair(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, Expression key, Expression value, EmitContext ctxt)
        {
            // The key is emitted first and its resulting context starts the value's emission, so
            // the value sees whatever the key's emission changed. Swapping the two calls would
            // change which context each part is emitted with.
            var keyEmitted = EmitValueExpression(modules, uniqueVarCounter, ctxt, key);
            var valueEmitted = EmitValueExpression(modules, uniqueVarCounter, keyEmitted.Item2, value);
            return new Tuple<InstructionPair, EmitContext>(new InstructionPair(keyEmitted.Item1, valueEmitted.Item1), valueEmitted.Item2);
        }

        /// <summary>
        /// Emits one (key, value) entry from the captured context and adds its code pair to the
        /// accumulated list.
        /// </summary>
        internal sealed class KeyValuePairEmitFunc : FSharpFunc<Tuple<Expression, Expression>, Tuple<FSharpList<InstructionPair>, EmitContext>>
        {
            public FSharpList<DyModule> modules;
            public FSharpRef<int> uniqueVarCounter;
            public FSharpList<InstructionPair> pairs;
            public EmitContext context;

            internal KeyValuePairEmitFunc(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, FSharpList<InstructionPair> pairs, EmitContext context)
            {
                this.modules = modules;
                this.uniqueVarCounter = uniqueVarCounter;
                this.pairs = pairs;
                this.context = context;
            }

            public override Tuple<FSharpList<InstructionPair>, EmitContext> Invoke(Tuple<Expression, Expression> kvp)
            {
                var emitted = EmitExpressionPair(modules, uniqueVarCounter, kvp.Item1, kvp.Item2, context);
                // Cons puts each new pair at the head, so a fold over entries [e1; e2; e3] yields
                // [p3; p2; p1], the reverse of source order.
                return new Tuple<FSharpList<InstructionPair>, EmitContext>(FSharpList<InstructionPair>.Cons(emitted.Item1, pairs), emitted.Item2);
            }
        }

        /// <summary>
        /// Fold step over map entries: splits the accumulated (pairs, context) into a
        /// KeyValuePairEmitFunc for the next entry.
        /// </summary>
        internal sealed class MapEntryStep : FSharpFunc<Tuple<FSharpList<InstructionPair>, EmitContext>, FSharpFunc<Tuple<Expression, Expression>, Tuple<FSharpList<InstructionPair>, EmitContext>>>
        {
            public FSharpList<DyModule> modules;
            public FSharpRef<int> uniqueVarCounter;

            internal MapEntryStep(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter)
            {
                this.modules = modules;
                this.uniqueVarCounter = uniqueVarCounter;
            }

            public override FSharpFunc<Tuple<Expression, Expression>, Tuple<FSharpList<InstructionPair>, EmitContext>> Invoke(Tuple<FSharpList<InstructionPair>, EmitContext> tupledArg)
            {
                var pairs = tupledArg.Item1;
                var context = tupledArg.Item2;
                return new KeyValuePairEmitFunc(modules, uniqueVarCounter, pairs, context);
            }
        }

        /// <summary>
        /// Fold step that turns each (key, value) code pair into Dup, the key code, the value code
        /// and a direct call to core::Map@put with 3 arguments, appended after the code so far.
        /// </summary>
        internal sealed class MapEntryConcatenator : OptimizedClosures.FSharpFunc<InstructionList, InstructionPair, InstructionList>
        {
            internal MapEntryConcatenator()
            {
            }

            public override InstructionList Invoke(InstructionList ls, InstructionPair tupledArg)
            {
                var key = tupledArg.Item1;
                var value = tupledArg.Item2;
                // Example: ls = [] and ([k], [v]) give [Dup; k; v; CallDirect(3, core::Map@put)].
                // The three arguments are the duplicated value followed by key and value.
                return ListModule.Append(ls,
                    ListModule.Append(FSharpList<Instruction>.Cons(Instruction.Dup, FSharpList<Instruction>.Empty),
                        ListModule.Append(key,
                            ListModule.Append(value,
                                FSharpList<Instruction>.Cons(Instruction.NewCallDirect(3, "core::Map@put"), FSharpList<Instruction>.Empty)))));
            }

            /// <summary>
            /// Holds no state, so this one shared instance serves every use.
            /// </summary>
            internal static readonly MapEntryConcatenator Instance = new MapEntryConcatenator();
        }

        internal sealed class CurriedStringEmitFunc : FSharpFunc<string, EmittedWithCount>
        {
            public FSharpFunc<string, EmittedWithCount> inner;

            internal CurriedStringEmitFunc(FSharpFunc<string, EmittedWithCount> inner)
            {
                this.inner = inner;
            }

            public override EmittedWithCount Invoke(string arg)
            {
                return inner.Invoke(arg);
            }
        }

        /// <summary>
        /// Forwards a curried two-string function: applying the first string calls outer once and
        /// wraps the partial result in CurriedStringEmitFunc, which passes the second string
        /// straight to it.
        /// </summary>
        internal sealed class MemberNotFoundFormatter : FSharpFunc<string, FSharpFunc<string, EmittedWithCount>>
        {
            public FSharpFunc<string, FSharpFunc<string, EmittedWithCount>> outer;

            internal MemberNotFoundFormatter(FSharpFunc<string, FSharpFunc<string, EmittedWithCount>> outer)
            {
                this.outer = outer;
            }

            public override FSharpFunc<string, EmittedWithCount> Invoke(string arg)
            {
                var applied = outer.Invoke(arg);
                return new CurriedStringEmitFunc(applied);
            }
        }

        /// <summary>
        /// Search predicate matching a record member by memberName with an ordinal, case-sensitive
        /// comparison.
        /// </summary>
        internal sealed class MatchRecordMemberName : FSharpFunc<Types.RecordMemberType, bool>
        {
            public string name6;

            internal MatchRecordMemberName(string name6)
            {
                this.name6 = name6;
            }

            public override bool Invoke(Types.RecordMemberType x)
            {
                return string.Equals(x.memberName, name6);
            }
        }

        /// <summary>
        /// Predicate over (name, int) pairs that compares only the name. The int is never read, so
        /// pairs that differ only in it all match.
        /// </summary>
        internal sealed class EnumValueMatcher : FSharpFunc<Tuple<string, int>, bool>
        {
            public string name7;

            internal EnumValueMatcher(string name7)
            {
                this.name7 = name7;
            }

            public override bool Invoke(Tuple<string, int> tupledArg)
            {
                var name = tupledArg.Item1;
                return string.Equals(name, name7);
            }
        }

        internal sealed class CurriedStringInvoker : FSharpFunc<string, EmittedWithCount>
        {
            public FSharpFunc<string, EmittedWithCount> inner;

            internal CurriedStringInvoker(FSharpFunc<string, EmittedWithCount> inner)
            {
                this.inner = inner;
            }

            public override EmittedWithCount Invoke(string arg)
            {
                return inner.Invoke(arg);
            }
        }

        /// <summary>
        /// Same two-step forwarding as MemberNotFoundFormatter; the partial result is wrapped in
        /// CurriedStringInvoker instead.
        /// </summary>
        internal sealed class IntegerCastErrorFormatter : FSharpFunc<string, FSharpFunc<string, EmittedWithCount>>
        {
            public FSharpFunc<string, FSharpFunc<string, EmittedWithCount>> outer;

            internal IntegerCastErrorFormatter(FSharpFunc<string, FSharpFunc<string, EmittedWithCount>> outer)
            {
                this.outer = outer;
            }

            public override FSharpFunc<string, EmittedWithCount> Invoke(string arg)
            {
                var applied = outer.Invoke(arg);
                return new CurriedStringInvoker(applied);
            }
        }

        internal sealed partial class SingleArgEmitClosure : FSharpFunc<string, EmittedWithCount>
        {
            /// <summary>
            /// Inner function held by this closure; the constructor stores it as given.
            /// </summary>
            public FSharpFunc<string, EmittedWithCount> Inner;

            internal SingleArgEmitClosure(FSharpFunc<string, EmittedWithCount> inner)
            {
                this.Inner = inner;
            }
        }
    }
}
