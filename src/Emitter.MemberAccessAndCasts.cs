/*
 * Compiles member access, type tests, type casts and `when` expressions into instruction lists.
 * Each method returns a tuple of the instructions, the updated EmitContext and an int that is 1
 * when the code leaves a value (0 only for a Unit-typed `when`). Operands are compiled through
 * EmitValueExpression, and the context it returns is passed forward so later steps see locals it
 * declared. The shared uniqueVarCounter supplies fresh local names. Record members resolve through
 * ctxt.TypeEnvironment, trait members through the trait's member list, and nullable types are
 * unwrapped to their inner type before either lookup.
 */
using System;
using static DyScriptCompiler.Module;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

using Microsoft.FSharp.Collections;

namespace DyScriptCompiler;

using Instruction = InstructionSet.Instruction;
using Expression = SemTree.Expression;
using Expr = SemTree.Expr;
using WhenClause = SemTree.WhenClause;
using DynamicType = Types.DynamicType;
using RecordTy = Types.RecordTy;
using TraitTy = Types.TraitTy;
using RecordMemberType = Types.RecordMemberType;
using TypeRef = TypeEmitToken.TypeRef;
using IntegerLiteralValue = AST.IntegerLiteralValue;
using RealLiteralValue = AST.RealLiteralValue;
using IntegerLiteralValueModule = AST.IntegerLiteralValueModule;
using RealLiteralValueModule = AST.RealLiteralValueModule;

public static partial class Emitter
{
    /// <summary>
    /// Emits a read of member f on receiver e, choosing the instructions from the receiver's static
    /// type _arg3. A record field evaluates e and then loads the field by index, while a record
    /// method loads the method by its full name. A trait member evaluates e and then loads the
    /// member by name. A Nullable is unwrapped and handled as its inner type, and any other type
    /// throws "Not implemented". Every path that returns reports a size of 1.
    /// </summary>
    internal static Tuple<FSharpList<Instruction>, EmitContext, int> EmitMemberAccess(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, string f, Expression e, DynamicType _arg3)
    {
        // The loop stands in for a recursive call on the nullable's inner type: each pass removes
        // one Nullable layer, so Nullable(Nullable(Record r)) takes three passes and then emits
        // exactly what r would.
        while (true)
        {
            switch (_arg3.Tag)
            {
                case Types.DynamicType.Tags.Record:
                    {
                        RecordTy fields = ((DynamicType.Record)_arg3).item;
                        // Record types are looked up by the record's qualifiedName in ctxt.TypeEnvironment; an
                        // unknown key fails compilation with the key in the message.
                        FSharpOption<EmitType> matchValue = MapModule.TryFind<string, EmitType>(fields.qualifiedName, ctxt.TypeEnvironment);
                        if (!(matchValue != null))
                        {
                            return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>, Tuple<FSharpList<Instruction>, EmitContext, int>>(
                                new PrintfFormat<FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>, Unit, string, Tuple<FSharpList<Instruction>, EmitContext, int>, string>("Record type '%s' not found"))
                                .Invoke(fields.qualifiedName);
                        }

                        FSharpOption<EmitType> _ = matchValue;
                        EmitType recordTy = _.Value;
                        // lookupTypeField resolves f to a Field case carrying an sbyte slot index
                        // or to a Method case carrying a full method name; any other result fails
                        // below with a member-not-found message.
                        EmitTypeMemberInfo memberInfo = lookupTypeField(recordTy, f);
                        EmitTypeMemberInfo _2 = memberInfo;

                        if (!(_2 is EmitTypeMemberInfo.Field))
                        {
                            if (!(_2 is EmitTypeMemberInfo.Method))
                            {
                                // The formatter gets f first and the record's qualified name
                                // second, matching the order of the two %s holes in the message.
                                return FSharpFunc<string, string>.InvokeFast<Tuple<FSharpList<Instruction>, EmitContext, int>>(new MemberNotFoundFormatter(
                                    PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>>, Tuple<FSharpList<Instruction>, EmitContext, int>>(
                                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>>, Unit, string, Tuple<FSharpList<Instruction>, EmitContext, int>, Tuple<string, string>>("Member %s not found on type %s"))),
                                f, fields.qualifiedName);
                            }

                            EmitTypeMemberInfo.Method method = ((EmitTypeMemberInfo.Method)_2);
                            string fullMethodName = method.item;
                            // Method access emits only a Load of the resolved name: e is not
                            // compiled, so none of its instructions or context changes appear, and
                            // the incoming ctxt is returned unchanged.
                            return new Tuple<FSharpList<Instruction>, EmitContext, int>(FSharpList<Instruction>.Cons(Instruction.NewLoad(fullMethodName), FSharpList<Instruction>.Empty), ctxt, 1);
                        }

                        EmitTypeMemberInfo.Field field = ((EmitTypeMemberInfo.Field)_2);
                        sbyte index = field.item;
                        // The receiver's code comes before LoadField so the record value is on the
                        // stack when the field is read, and the context from compiling e is what
                        // gets returned.
                        Tuple<FSharpList<Instruction>, EmitContext> matchValue_5 = EmitValueExpression(modules, uniqueVarCounter, ctxt, e);
                        FSharpList<Instruction> subCode = matchValue_5.Item1;
                        EmitContext ectxt = matchValue_5.Item2;
                        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
                            Microsoft.FSharp.Core.Operators.op_Append<Instruction>(subCode, FSharpList<Instruction>.Cons(Instruction.NewLoadField(index), FSharpList<Instruction>.Empty)),
                            ectxt,
                            1);
                    }
                case Types.DynamicType.Tags.Trait:
                    {
                        TraitTy traitTy = ((DynamicType.Trait)_arg3).item;
                        // Takes the first entry of traitTy.MemberTypes accepted by the
                        // MatchRecordMemberName predicate built from f; later entries that would
                        // also match are never seen.
                        FSharpOption<RecordMemberType> matchValue_3 = ListModule.TryFind<RecordMemberType>(
                            new MatchRecordMemberName(f),
                            traitTy.MemberTypes);
                        // A None result leaves this if/else with no return and falls through to
                        // the exception below.
                        if (matchValue_3 == null) ;
                        else
                        {
                            FSharpOption<RecordMemberType> _3 = matchValue_3;
                            RecordMemberType memberType = _3.Value;
                            // Trait members go through the interface-style instructions: isMethod true
                            // selects a method slot load, otherwise a field slot load, both
                            // looked up by the member's name on the evaluated receiver.
                            if (memberType.isMethod == true)
                            {
                                Tuple<FSharpList<Instruction>, EmitContext> matchValue_5 = EmitValueExpression(modules, uniqueVarCounter, ctxt, e);
                                FSharpList<Instruction> subCode = matchValue_5.Item1;
                                EmitContext ectxt = matchValue_5.Item2;
                                return new Tuple<FSharpList<Instruction>, EmitContext, int>(
                                    Microsoft.FSharp.Core.Operators.op_Append<Instruction>(subCode,
                                        FSharpList<Instruction>.Cons(Instruction.NewLoadMethodI(memberType.name), FSharpList<Instruction>.Empty)),
                                    ectxt, 1);
                            }
                            else
                            {
                                Tuple<FSharpList<Instruction>, EmitContext> matchValue_5 = EmitValueExpression(modules, uniqueVarCounter, ctxt, e);
                                FSharpList<Instruction> subCode = matchValue_5.Item1;
                                EmitContext ectxt = matchValue_5.Item2;
                                return new Tuple<FSharpList<Instruction>, EmitContext, int>(
                                    Microsoft.FSharp.Core.Operators.op_Append<Instruction>(subCode,
                                        FSharpList<Instruction>.Cons(Instruction.NewLoadFieldI(memberType.name), FSharpList<Instruction>.Empty)),
                                    ectxt, 1);
                            }
                        }

                        // Reached only when no trait member matched f.
                        throw new Exception("Member not found");
                    }
                case Types.DynamicType.Tags.Nullable:
                    {
                        // Every other parameter is copied out and reassigned unchanged; only _arg3
                        // is replaced by the inner type before the loop restarts.
                        DynamicType internalType = ((DynamicType.Nullable)_arg3).item;
                        FSharpList<DyModule> modules2 = modules;
                        FSharpRef<int> uniqueVarCounter2 = uniqueVarCounter;
                        EmitContext ctxt2 = ctxt;
                        string f2 = f;
                        Expression e2 = e;
                        _arg3 = internalType;
                        e = e2;
                        f = f2;
                        ctxt = ctxt2;
                        uniqueVarCounter = uniqueVarCounter2;
                        modules = modules2;
                        continue;
                    }

            }
            // Reached for any type tag other than Record, Trait or Nullable, and leads to the
            // exception below.
            break;
        }

        throw new Exception("Not implemented");
    }

    /// <summary>
    /// Emits an `is` test whose result is pushed as a single value, so the reported size is always
    /// 1. matchValue must be an IsTypeCheck, or the cast on the first line throws
    /// InvalidCastException. item1 is the tested expression, item2 an optional negator flag, item3
    /// the target type and item4 an optional name to bind the value to.
    /// </summary>
    internal static Tuple<FSharpList<Instruction>, EmitContext, int> EmitTypeCheck(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, Expr matchValue, Unit unitVar)
    {
        Expr.IsTypeCheck check = (Expr.IsTypeCheck)matchValue;
        DynamicType t = check.item3;

        FSharpOption<bool> negator = check.item2;
        FSharpOption<string> binding = check.item4;
        Expression expr = check.item1;
        Tuple<FSharpList<Instruction>, EmitContext> matchValue_5 = EmitValueExpression(modules, uniqueVarCounter, ctxt, expr);
        FSharpList<Instruction> checkedValueCode = matchValue_5.Item1;
        EmitContext ectxt1 = matchValue_5.Item2;
        FSharpList<Instruction> isTypeCheckCode;
        FSharpList<Instruction> _ = checkedValueCode;
        // Constant folding for a type test: when the tested value compiles to exactly one
        // LoadLocal, LoadModule or Load instruction and a negator is present, no runtime test is
        // emitted and the negator flag alone decides the pushed 1 or 0.
        if (!_.IsEmpty && _.Tail.IsEmpty && negator != null
            && (_.Head.Tag == InstructionSet.Instruction.Tags.LoadLocal || _.Head.Tag == InstructionSet.Instruction.Tags.LoadModule || _.Head.Tag == InstructionSet.Instruction.Tags.Load))
        {
            // Example: testing a plain local with negator Some true yields just [PushInt8 1]; the
            // local's load instruction is dropped, and Some false yields [PushInt8 0].
            isTypeCheckCode = OptionModule.GetValue<bool>(negator)
                ? FSharpList<Instruction>.Cons(Instruction.NewPushInt8(1), FSharpList<Instruction>.Empty)
                : FSharpList<Instruction>.Cons(Instruction.NewPushInt8(0), FSharpList<Instruction>.Empty);
        }
        else
        {
            // The general test runs the value's code followed by IsInstOf with a type reference
            // derived from t.
            TypeRef tref = TypeEmitToken.typeReffromType(t);
            isTypeCheckCode = Microsoft.FSharp.Core.Operators.op_Append<Instruction>(checkedValueCode, FSharpList<Instruction>.Cons(Instruction.NewIsInstOf(tref), FSharpList<Instruction>.Empty));
        }

        FSharpList<Instruction> variableStatement;
        // Without a binding, whichever test was chosen is the whole result, returned with the
        // context from compiling the tested value.
        if (binding == null)
        {
            variableStatement = isTypeCheckCode;
        }
        else
        {
            FSharpOption<string> _2 = binding;
            string varName = _2.Value;
            // Declares varName as a local of the tested type t, giving the context that contains
            // it and the variable entry used for the store and load instructions.
            Tuple<EmitContext, ContextVar> matchValue_7 = enterLocalAndGetEntry(varName, t, ectxt1);
            ContextVar varRef = matchValue_7.Item2;
            EmitContext ectxt2 = matchValue_7.Item1;
            // The value is stored into the new local before the test, so the binding is assigned
            // whether or not the test succeeds.
            FSharpList<Instruction> initCode = Microsoft.FSharp.Core.Operators.op_Append<Instruction>(checkedValueCode, FSharpList<Instruction>.Cons(getStoreOperation(varRef), FSharpList<Instruction>.Empty));
            // With a binding, the value is computed once to store into the new local; the
            // non-folded test (longer than the value's code) keeps its IsInstOf but reads that
            // local, so the expression's side effects run once.
            if (isTypeCheckCode.Length > checkedValueCode.Length)
            {
                // Example: value code [Call f] becomes test code [Call f; IsInstOf T], which is
                // rewritten to [load var; IsInstOf T]; ListModule.Last picks the IsInstOf. A
                // folded test is one push against one-instruction value code, so the lengths are
                // equal and it stays as is.
                isTypeCheckCode = FSharpList<Instruction>.Cons(getLoadOperation(varRef), FSharpList<Instruction>.Cons(ListModule.Last(isTypeCheckCode), FSharpList<Instruction>.Empty));
            }
            // Returns the stored value's code followed by the test, together with ectxt2 so that
            // code after this expression can see the bound name.
            return new Tuple<FSharpList<Instruction>, EmitContext, int>(Microsoft.FSharp.Core.Operators.op_Append<Instruction>(initCode, isTypeCheckCode), ectxt2, 1);
        }

        return new Tuple<FSharpList<Instruction>, EmitContext, int>(variableStatement, ectxt1, 1);
    }

    /// <summary>
    /// Emits a conversion of an expression to type t, reporting size 1. matchValue must be a
    /// TypeCast, with the operand in item1 and the target type in item2. An integer or real literal
    /// is converted while compiling into one instruction and uses the incoming ctxt unchanged. Any
    /// other expression is evaluated and followed by a runtime Convert.
    /// </summary>
    internal static Tuple<FSharpList<Instruction>, EmitContext, int> EmitTypeCast(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, Expr matchValue, Unit unitVar)
    {
        Expr.TypeCast cast = (Expr.TypeCast)matchValue;
        DynamicType t = cast.item2;
        Expression expr = cast.item1;
        switch (expr.expr.Tag)
        {
            case SemTree.Expr.Tags.Integer:
                {
                    Expr.Integer integerValue = (Expr.Integer)expr.expr;
                    IntegerLiteralValue value = integerValue.item;
                    // Only the nine numeric tags listed and Bool are accepted as targets for an
                    // integer literal; every other target fails compilation.
                    switch (t.Tag)
                    {
                        case Types.DynamicType.Tags.Int8:
                        case Types.DynamicType.Tags.Int16:
                        case Types.DynamicType.Tags.Int32:
                        case Types.DynamicType.Tags.UInt8:
                        case Types.DynamicType.Tags.UInt16:
                        case Types.DynamicType.Tags.UInt32:
                        case Types.DynamicType.Tags.UInt64:
                        case Types.DynamicType.Tags.Real32:
                        case Types.DynamicType.Tags.Real64:
                            {
                                // coerceIntegerNumberOperation turns the literal and target type
                                // into one push instruction; nothing is evaluated at run time, so
                                // ctxt is returned as it came in.
                                return new Tuple<FSharpList<Instruction>, EmitContext, int>(
                                    FSharpList<Instruction>.Cons(coerceIntegerNumberOperation(value, t),
                                        FSharpList<Instruction>.Empty),
                                    ctxt, 1);
                            }
                        // A Bool folds to 0 or 1: zero maps to 0 and every other literal, negative
                        // included, maps to 1.
                        case Types.DynamicType.Tags.Bool:
                            {
                                Instruction boolPush;
                                if (IntegerLiteralValueModule.isZero(value))
                                {
                                    boolPush = Instruction.NewPushInt8(0);
                                }
                                else
                                {
                                    boolPush = Instruction.NewPushInt8(1);
                                }

                                return new Tuple<FSharpList<Instruction>, EmitContext, int>(
                                    FSharpList<Instruction>.Cons(boolPush, FSharpList<Instruction>.Empty),
                                    ctxt, 1);
                            }
                        default:
                            // The message shows the literal's text and the target's qualified
                            // name, in that order.
                            return FSharpFunc<string, string>.InvokeFast<Tuple<FSharpList<Instruction>, EmitContext, int>>(new IntegerCastErrorFormatter(
                                    PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>>, Tuple<FSharpList<Instruction>, EmitContext, int>>(
                                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>>, Unit, string, Tuple<FSharpList<Instruction>, EmitContext, int>, Tuple<string, string>>("Cannot cast constant value %s to type %s"))),
                                IntegerLiteralValueModule.stringOfIntegerLiteralValue(value), Types.qualifiedNameOfType(t));
                    }
                }

            case SemTree.Expr.Tags.Real:
                {
                    Expr.Real realValue = (Expr.Real)expr.expr;
                    RealLiteralValue value = realValue.item;
                    // A real literal accepts the same targets as an integer literal, but the
                    // numeric cases use coerceRealNumberOperation instead.
                    switch (t.Tag)
                    {
                        case Types.DynamicType.Tags.Int8:
                        case Types.DynamicType.Tags.Int16:
                        case Types.DynamicType.Tags.Int32:
                        case Types.DynamicType.Tags.UInt8:
                        case Types.DynamicType.Tags.UInt16:
                        case Types.DynamicType.Tags.UInt32:
                        case Types.DynamicType.Tags.UInt64:
                        case Types.DynamicType.Tags.Real32:
                        case Types.DynamicType.Tags.Real64:
                            {
                                return new Tuple<FSharpList<Instruction>, EmitContext, int>(
                                    FSharpList<Instruction>.Cons(coerceRealNumberOperation(value, t),
                                        FSharpList<Instruction>.Empty),
                                    ctxt, 1);
                            }
                        case Types.DynamicType.Tags.Bool:
                            {
                                ListCollector<Instruction> collector;
                                collector = new ListCollector<Instruction>();

                                // As with integers, a zero real becomes 0 and any other value
                                // becomes 1; the collector closes into a one-element list.
                                if (RealLiteralValueModule.isZero(value))
                                {
                                    collector.Add(Instruction.NewPushInt8(0));
                                }
                                else
                                {
                                    collector.Add(Instruction.NewPushInt8(1));
                                }

                                return new Tuple<FSharpList<Instruction>, EmitContext, int>(collector.Close(), ctxt, 1);
                            }
                        default:
                            return FSharpFunc<string, string>.InvokeFast<Tuple<FSharpList<Instruction>, EmitContext, int>>(new CurriedEmitClosure(
                                    PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>>, Tuple<FSharpList<Instruction>, EmitContext, int>>(
                                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>>, Unit, string, Tuple<FSharpList<Instruction>, EmitContext, int>, Tuple<string, string>>("Cannot cast constant value %s to type %s"))),
                                RealLiteralValueModule.stringOfRealLiteralValue(value), Types.qualifiedNameOfType(t));
                    }
                }

            default:
                {
                    // The operand is evaluated first, and Convert then changes the value on the
                    // stack to the type reference built from t at run time.
                    Tuple<FSharpList<Instruction>, EmitContext> matchValue_5 = EmitValueExpression(modules, uniqueVarCounter, ctxt, expr);
                    FSharpList<Instruction> code = matchValue_5.Item1;
                    EmitContext ectxt = matchValue_5.Item2;
                    TypeRef treference = TypeEmitToken.typeReffromType(t);
                    return new Tuple<FSharpList<Instruction>, EmitContext, int>(
                        Microsoft.FSharp.Core.Operators.op_Append<Instruction>(code, FSharpList<Instruction>.Cons(Instruction.NewConvert(treference), FSharpList<Instruction>.Empty)),
                        ectxt, 1);
                }
        }
    }

    /// <summary>
    /// Emits a `when` expression. The condition is evaluated once and stored in a fresh local of
    /// the condition's type, and each clause is then compiled against that local. The clause code
    /// is joined by a fold that is given a starting jump offset and a counter. The reported size is
    /// 0 for a Unit-typed expression and 1 otherwise.
    /// </summary>
    internal static Tuple<FSharpList<Instruction>, EmitContext, int> EmitWhenExpression(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, EmitContext ctxt, Expression expr, Expr matchValue, Unit unitVar)
    {
        Expr.WhenExpression when = (Expr.WhenExpression)matchValue;
        Expression condition = when.item1;
        FSharpList<WhenClause> matches = when.item2;
        Tuple<FSharpList<Instruction>, EmitContext> matchValue_5 = EmitValueExpression(modules, uniqueVarCounter, ctxt, condition);
        FSharpList<Instruction> conditionCode = matchValue_5.Item1;
        EmitContext ectxt1 = matchValue_5.Item2;
        // The unique local gets its name from the "when" prefix through the shared counter, so
        // nested `when` expressions do not reuse a slot.
        Tuple<EmitContext, ContextVar> matchValue_7 = EnterUniqueLocal(uniqueVarCounter, "when", condition.type, ectxt1);
        ContextVar resVar = matchValue_7.Item2;
        EmitContext ectxt2 = matchValue_7.Item1;
        // The clause emitter captures both the original ctxt and ectxt2, along with the condition
        // and the result variable, and returns only instruction lists, so context changes made
        // while compiling clauses are not returned.
        FSharpFunc<WhenClause, FSharpList<Instruction>> generatePatternCode = new WhenClauseEmitter(modules, uniqueVarCounter, ctxt, condition, resVar, ectxt2);
        FSharpList<FSharpList<Instruction>> patternsCode = ListModule.Map<WhenClause, FSharpList<Instruction>>(generatePatternCode, matches);
        // jumpAhead is the clause count minus one. With no clauses it is -1, and the Reduce on the
        // next line throws ArgumentException on the empty list.
        int jumpAhead = patternsCode.Length - 1;
        // Sums the clause lengths; the cast to short is unchecked, so a total above 32767 wraps to
        // a negative value.
        short totalPatternSize = (short)ListModule.Reduce<int>(IntAddition.AddInstance, ListModule.Map<FSharpList<Instruction>, int>(InstructionCounter.LengthInstance, patternsCode));
        // Example: three clauses of 4, 5 and 6 instructions give jumpAhead 2 and total 15, so the
        // fold starts with offset 17, which is the total plus one instruction for each clause
        // except the last, and counter 2.
        Tuple<FSharpList<Instruction>, short, int> matchValue_28 = ListModule.Fold<FSharpList<Instruction>, Tuple<FSharpList<Instruction>, short, int>>(
            JumpPatchAccumulator.JumpPatchInstance,
            new Tuple<FSharpList<Instruction>, short, int>(FSharpList<Instruction>.Empty, (short)(totalPatternSize + ((short)jumpAhead)), jumpAhead), patternsCode);
        // Only the instruction list built by the fold is kept; the offset and counter it ends with
        // are discarded.
        FSharpList<Instruction> cases = matchValue_28.Item1;
        // The condition code and the store into the result local come before the clauses, so every
        // clause reads the stored value instead of evaluating the condition again.
        FSharpList<Instruction> storeResultCode = Microsoft.FSharp.Core.Operators.op_Append<Instruction>(conditionCode, FSharpList<Instruction>.Cons(getStoreOperation(resVar), FSharpList<Instruction>.Empty));
        FSharpList<Instruction> allCode = Microsoft.FSharp.Core.Operators.op_Append<Instruction>(storeResultCode, cases);
        // The returned context is the one that includes the unique local.
        EmitContext ectxt = ectxt2;
        DynamicType ety = expr.type;
        DynamicType tyVoid = DynamicType.Unit;
        int size;
        // Unit is compared with generic structural equality; only an exact match gives size 0.
        if (ety.Equals(tyVoid, LanguagePrimitives.GenericEqualityComparer))
        {
            size = 0;
        }
        else
        {
            size = 1;
        }

        return new Tuple<FSharpList<Instruction>, EmitContext, int>(allCode, ectxt, size);
    }
}
