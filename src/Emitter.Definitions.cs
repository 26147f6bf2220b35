/*
 * Converts semantic definitions into emitter structures. Numeric literals become typed push
 * instructions, and record, trait and enum types become layouts, method entries and constant
 * sections. Functions become instruction lists that end in a return. An EmitContext is passed into
 * each definition step, and an updated copy is returned for the next step. The FSharpRef counter
 * is the one piece of mutable state, and every EnterUniqueLocal call that shares it advances it.
 * Byte sizes for field entries come from sizeOfTypeInBytes, which follows deferred types until it
 * reaches a concrete tag.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DynamicType = DyScriptCompiler.Types.DynamicType;
using Tags = DyScriptCompiler.Types.DynamicType.Tags;
using Instruction = DyScriptCompiler.InstructionSet.Instruction;

namespace DyScriptCompiler;

public static partial class Emitter
{
    /// <summary>
    /// Chooses one push-instruction factory per numeric target tag and passes it to
    /// mapIntegerLiteralValue together with the literal. Integer literals may therefore target
    /// Real32 and Real64 as well as every integer width. Bool, String and every other non-numeric
    /// tag throw.
    /// </summary>
    internal static Instruction coerceIntegerNumberOperation(AST.IntegerLiteralValue v, DynamicType targetType)
    {
        switch (targetType.Tag)
        {
            case Tags.Int8:
                return mapIntegerLiteralValue<Instruction>(LongPushInt8Factory.Instance, v);
            case Tags.Int16:
                return mapIntegerLiteralValue<Instruction>(LongPushInt16Factory.Instance, v);
            case Tags.Int32:
                return mapIntegerLiteralValue<Instruction>(LongPushInt32Factory.Instance, v);
            case Tags.Int64:
                return mapIntegerLiteralValue<Instruction>(LongPushInt64Factory.Instance, v);
            case Tags.UInt8:
                return mapIntegerLiteralValue<Instruction>(LongPushUInt8Factory.Instance, v);
            case Tags.UInt16:
                return mapIntegerLiteralValue<Instruction>(LongPushUInt16Factory.Instance, v);
            case Tags.UInt32:
                return mapIntegerLiteralValue<Instruction>(LongPushUInt32Factory.Instance, v);
            case Tags.UInt64:
                return mapIntegerLiteralValue<Instruction>(LongPushUInt64Factory.Instance, v);
            case Tags.Real32:
                return mapIntegerLiteralValue<Instruction>(LongPushFloat32Factory.Instance, v);
            case Tags.Real64:
                return mapIntegerLiteralValue<Instruction>(LongPushFloat64Factory.Instance, v);
            default:
                throw new Exception($"Invalid coercion - cannot coerce type of {Types.nameOfType(targetType)} into a numerical primitive");
        }
    }

    /// <summary>
    /// Calls f with the literal as a double. An F64 value is passed through unchanged. Any value
    /// that is not F64 is cast to F32 and widened, so for example an F32 of 1.5f reaches f as 1.5.
    /// </summary>
    internal static T mapRealLiteralValue<T>(FSharpFunc<double, T> f, AST.RealLiteralValue v)
    {
        if (v is AST.RealLiteralValue.F64 f64)
        {
            return f.Invoke(f64.Item);
        }
        AST.RealLiteralValue.F32 f32 = (AST.RealLiteralValue.F32)v;
        return f.Invoke((double)f32.Item);
    }

    /// <summary>
    /// Mirrors coerceIntegerNumberOperation tag for tag but uses the Double factories, so a real
    /// literal can target integer types too. The literal is read through mapRealLiteralValue first.
    /// </summary>
    internal static Instruction coerceRealNumberOperation(AST.RealLiteralValue v, DynamicType targetType)
    {
        switch (targetType.Tag)
        {
            case Tags.Int8:
                return mapRealLiteralValue<Instruction>(DoublePushInt8Factory.Instance, v);
            case Tags.Int16:
                return mapRealLiteralValue<Instruction>(DoublePushInt16Factory.Instance, v);
            case Tags.Int32:
                return mapRealLiteralValue<Instruction>(DoublePushInt32Factory.Instance, v);
            case Tags.Int64:
                return mapRealLiteralValue<Instruction>(DoublePushInt64Factory.Instance, v);
            case Tags.UInt8:
                return mapRealLiteralValue<Instruction>(DoublePushUInt8Factory.Instance, v);
            case Tags.UInt16:
                return mapRealLiteralValue<Instruction>(DoublePushUInt16Factory.Instance, v);
            case Tags.UInt32:
                return mapRealLiteralValue<Instruction>(DoublePushUInt32Factory.Instance, v);
            case Tags.UInt64:
                return mapRealLiteralValue<Instruction>(DoublePushUInt64Factory.Instance, v);
            case Tags.Real32:
                return mapRealLiteralValue<Instruction>(DoublePushFloat32Factory.Instance, v);
            case Tags.Real64:
                return mapRealLiteralValue<Instruction>(DoublePushFloat64Factory.Instance, v);
            default:
                throw new Exception($"Invalid coercion - cannot coerce type of {Types.nameOfType(targetType)} into a real primitive");
        }
    }

    /// <summary>
    /// Loops instead of recursing so that a chain of Deferred types is followed one link per pass.
    /// For example, a Deferred type resolved to another Deferred type resolved to Int16 takes two
    /// passes and returns 2.
    /// </summary>
    internal static byte sizeOfTypeInBytes(DynamicType type)
    {
        while (true)
        {
            switch (type.Tag)
            {
                case Tags.Bool:
                case Tags.Int8:
                case Tags.UInt8:
                    return 1;
                case Tags.Int16:
                case Tags.UInt16:
                    return 2;
                case Tags.Int32:
                case Tags.UInt32:
                case Tags.Real32:
                    return 4;
                case Tags.Int64:
                case Tags.UInt64:
                case Tags.Real64:
                    return 8;
                // Strings, lists, records, traits, functions and foreign pointers all count as 8
                // bytes, the same size as the 64-bit primitives.
                case Tags.String:
                case Tags.List:
                case Tags.Record:
                case Tags.Trait:
                case Tags.Func:
                case Tags.ForeignPtr:
                    return 8;
                case Tags.Deferred:
                    FSharpOption<DynamicType> resolved = ((DynamicType.Deferred)type).Item.ResolvedType;
                    // An F# None option is null at runtime, so this catches a Deferred type whose
                    // resolution has not been filled in.
                    if (resolved == null)
                    {
                        throw new Exception("Deferred type not resolved");
                    }
                    // Replaces the Deferred type with its resolved type and re-enters the switch;
                    // break only leaves the switch, not the loop.
                    type = resolved.Value;
                    break;
                default:
                    throw new Exception($"Sizeof type {Types.nameOfType(type)} not implemented");
            }
        }
    }

    /// <summary>
    /// Searches fields before methods, so a field and a method with the same name resolve to the
    /// field. A method is identified by its qualified name when it has one, otherwise by its plain
    /// name. A name found in neither list yields FieldNotFound rather than throwing.
    /// </summary>
    internal static EmitTypeMemberInfo lookupTypeField(EmitType et, string f)
    {
        FSharpOption<int> fieldIndex = ListModule.TryFindIndex<LayoutEntry>(new FieldNameMatcher(f), et.Fields);
        if (fieldIndex != null)
        {
            // The returned field number is the member's position in et.Fields, not its byte
            // offset.
            return EmitTypeMemberInfo.NewField((sbyte)fieldIndex.Value);
        }
        FSharpOption<MethodEntry> method = ListModule.TryFind<MethodEntry>(new MethodNameMatch(f), et.Methods);
        if (method != null)
        {
            MethodEntry entry = method.Value;
            string name = entry.qualifiedName != null ? entry.qualifiedName.Value : entry.name;
            return EmitTypeMemberInfo.NewMethod(name);
        }
        return EmitTypeMemberInfo.FieldNotFound;
    }

    /// <summary>
    /// A field placed at offset, with its type token and its size in bytes.
    /// </summary>
    internal static LayoutEntry MakeLayoutEntry(Types.RecordMemberType f, byte offset)
    {
        // The size is computed by sizeOfTypeInBytes, so a member with an unresolved deferred type
        // throws here.
        return new LayoutEntry(f.memberName, TypeEmitToken.typeReffromType(f.memberType), offset, sizeOfTypeInBytes(f.memberType));
    }

    /// <summary>
    /// A method member's entry; its type must be a function type. FunType has no parameter
    /// names, so each ParamEntry gets an empty name.
    /// </summary>
    internal static MethodEntry MakeMethodEntry(Types.RecordMemberType m, FSharpOption<string> qualifiedName)
    {
        // The check runs on actualSemType of the member type rather than on the raw type. Any
        // result other than Func throws with the member's name.
        if (!(actualSemType(m.memberType) is DynamicType.Func func))
        {
            throw new Exception($"Method {m.memberName} does not have a function type");
        }
        return new MethodEntry(m.memberName, qualifiedName,
            ListModule.Map<DynamicType, ParamEntry>(UnnamedParamMapper.Instance, func.Item.parameters),
            TypeEmitToken.typeReffromType(func.Item.returnType));
    }

    /// <summary>
    /// Subclasses FSharpFunc so that it can be handed directly to ListModule.Map. It holds no
    /// state, so a single shared Instance serves every call.
    /// </summary>
    [Serializable]
    internal sealed class UnnamedParamMapper : FSharpFunc<DynamicType, ParamEntry>
    {
        public override ParamEntry Invoke(DynamicType t)
        {
            return new ParamEntry("", TypeEmitToken.typeReffromType(t));
        }

        internal static readonly UnnamedParamMapper Instance = new UnnamedParamMapper();
    }

    /// <summary>
    /// Joins the two names with '@'; for example, ("Point", "len") gives "Point@len".
    /// </summary>
    internal static string methodQualifiedName(string n, string m)
    {
        return $"{n}@{m}";
    }

    /// <summary>
    /// Reads the shared counter and then advances it, so each call gets a distinct suffix. For
    /// example, with the counter at 3 and n = "tmp", the local is entered as "tmp#3" and the
    /// counter becomes 4.
    /// </summary>
    internal static Tuple<EmitContext, ContextVar> EnterUniqueLocal(FSharpRef<int> uniqueVarCounter, string n, DynamicType t, EmitContext ctxt)
    {
        int id = uniqueVarCounter.contents;
        uniqueVarCounter.contents = id + 1;
        return enterLocalAndGetEntry($"{n}#{id}", t, ctxt);
    }

    /// <summary>
    /// Splits at the first "::", so "io::print" looks up member "print" in module "io". With
    /// "a::b::c", the member name is "b::c". The result carries the member's type and keeps the
    /// full qualified string as its name. An unknown module or member throws. A name without "::"
    /// is looked up only in the variable environment and gives None when absent.
    /// </summary>
    internal static FSharpOption<ContextVar> ResolveQualifiedName(FSharpList<DyModule> modules, string n, EmitContext ctxt)
    {
        int separator = n.IndexOf("::");
        if (separator != -1)
        {
            string moduleName = n.Substring(0, separator);
            FSharpOption<DyModule> module = ListModule.TryFind<DyModule>(new SemanticAnalysis.ModuleNameMatcher(moduleName), modules);
            if (module == null)
            {
                throw new Exception("Invalid module");
            }
            DyModule foundModule = module.Value;
            string memberName = n.Substring(separator + 2);
            FSharpOption<DyModuleMember> member = MapModule.TryFind<string, DyModuleMember>(memberName, foundModule.members);
            if (member == null)
            {
                throw new Exception($"Module '{foundModule.name}' does not contain '{memberName}'");
            }
            return FSharpOption<ContextVar>.Some(ContextVar.NewQualifiedVar(member.Value.ty, n));
        }
        return MapModule.TryFind<string, ContextVar>(n, ctxt.VarEnvironment);
    }

    /// <summary>
    /// Builds one EmitType for a record, trait or enum and adds it to the type environment. For any
    /// other tag, the context comes back unchanged with an empty list. Records are registered under
    /// their qualified name and traits under their trait name. Enums are registered under t.name,
    /// not under the enum's own name.
    /// </summary>
    internal static Tuple<EmitContext, FSharpList<EmitType>> EmitTypeDefinition(string n, DyModuleTypeMember t, EmitContext ctxt)
    {
        DynamicType type = t.ty;
        switch (type.Tag)
        {
            case Tags.Record:
            {
                Types.RecordTy record = ((DynamicType.Record)type).Item;
                // Folds only the filtered field members, starting from an empty entry list and a
                // byte value of 0. Only the entry list is kept afterwards.
                Tuple<FSharpList<LayoutEntry>, byte> layout = ListModule.Fold<Types.RecordMemberType, Tuple<FSharpList<LayoutEntry>, byte>>(
                    FieldLayoutFolder.LayoutStepFactoryInstance,
                    Tuple.Create(FSharpList<LayoutEntry>.Empty, (byte)0),
                    ListModule.Filter<Types.RecordMemberType>(RecordFieldFilter.Instance, record.members));
                // The mapper is given the whole record for each method member. Only members that
                // pass RecordMethodFilter are mapped.
                FSharpList<MethodEntry> methods = ListModule.Map<Types.RecordMemberType, MethodEntry>(
                    new RecordMethodMapper(record),
                    ListModule.Filter<Types.RecordMemberType>(RecordMethodFilter.Instance, record.members));
                EmitType emitType = new EmitType(n, record.qualifiedName, layout.Item1, methods, true, false, false, false, FSharpList<ConstSection>.Empty);
                return Tuple.Create(
                    new EmitContext(ctxt.VarEnvironment, ctxt.TypeEnvironment.Add(record.qualifiedName, emitType), ctxt.localVarCount),
                    FSharpList<EmitType>.Cons(emitType, FSharpList<EmitType>.Empty));
            }
            case Tags.Trait:
            {
                Types.TraitTy trait = ((DynamicType.Trait)type).Item;
                // Same fold as for records, applied to the trait's members after TraitFieldFilter.
                Tuple<FSharpList<LayoutEntry>, byte> layout = ListModule.Fold<Types.RecordMemberType, Tuple<FSharpList<LayoutEntry>, byte>>(
                    FieldLayoutFolder.LayoutStepFactoryInstance,
                    Tuple.Create(FSharpList<LayoutEntry>.Empty, (byte)0),
                    ListModule.Filter<Types.RecordMemberType>(TraitFieldFilter.Instance, trait.MemberTypes));
                FSharpList<MethodEntry> methods = ListModule.Map<Types.RecordMemberType, MethodEntry>(
                    TraitMethodMapper.UnnamedMethodEntryMapperInstance,
                    ListModule.Filter<Types.RecordMemberType>(TraitMethodFilter.Instance, trait.MemberTypes));
                EmitType emitType = new EmitType(n, trait.TraitName, layout.Item1, methods, false, false, true, false, FSharpList<ConstSection>.Empty);
                return Tuple.Create(
                    new EmitContext(ctxt.VarEnvironment, ctxt.TypeEnvironment.Add(trait.TraitName, emitType), ctxt.localVarCount),
                    FSharpList<EmitType>.Cons(emitType, FSharpList<EmitType>.Empty));
            }
            case Tags.Enum:
            {
                Types.EnumType enumType = ((DynamicType.Enum)type).Item;
                FSharpList<ConstSection> constSections;
                // Constant sections come only from EnumPaired contents, one per name/number pair.
                // Every other kind of enum contents gets an empty list of sections.
                if (enumType.EnumContents is Types.EnumContents.EnumPaired paired)
                {
                    constSections = ListModule.Map<Tuple<string, int>, ConstSection>(EnumConstMapper.ConstEnumEntryBuilderInstance, paired.Item1);
                }
                else
                {
                    constSections = FSharpList<ConstSection>.Empty;
                }
                // An enum has no fields and no methods; its only contents are the constant
                // sections.
                EmitType emitType = new EmitType(n, enumType.EnumName, FSharpList<LayoutEntry>.Empty, FSharpList<MethodEntry>.Empty, false, true, false, false, constSections);
                return Tuple.Create(
                    new EmitContext(ctxt.VarEnvironment, ctxt.TypeEnvironment.Add(t.name, emitType), ctxt.localVarCount),
                    FSharpList<EmitType>.Cons(emitType, FSharpList<EmitType>.Empty));
            }
            default:
                return Tuple.Create(ctxt, FSharpList<EmitType>.Empty);
        }
    }

    /// <summary>
    /// Binds the parameters on top of the outer variable environment, with a byte counter that
    /// starts at 0. That counter's final value becomes the function context's local count.
    /// Statements are then folded left to right, and each one receives the instructions and context
    /// left by the previous one.
    /// </summary>
    internal static Tuple<EmitFunction, EmitContext> EmitFunctionBody(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, SemTree.Function f, EmitContext ctxt)
    {
        // The emitter closes over the module list, the shared unique-name counter and the
        // function. Each step takes the accumulated (instructions, context) pair and one
        // statement.
        FSharpFunc<Tuple<FSharpList<Instruction>, EmitContext>, FSharpFunc<SemTree.Statement, Tuple<FSharpList<Instruction>, EmitContext>>> emitStatement =
            new StatementEmitter(modules, uniqueVarCounter, f);
        Tuple<FSharpMap<string, ContextVar>, byte> locals = ListModule.Fold<Tuple<string, DynamicType>, Tuple<FSharpMap<string, ContextVar>, byte>>(
            LocalParamFolder.LocalVarBinderFactoryInstance,
            Tuple.Create(ctxt.VarEnvironment, (byte)0),
            f.parameters);
        EmitContext functionContext = new EmitContext(locals.Item1, ctxt.TypeEnvironment, locals.Item2);
        Tuple<FSharpList<Instruction>, EmitContext> emitted = ListModule.Fold<SemTree.Statement, Tuple<FSharpList<Instruction>, EmitContext>>(
            emitStatement,
            Tuple.Create(FSharpList<Instruction>.Empty, functionContext),
            f.body);
        FSharpList<Instruction> code = emitted.Item1;
        EmitContext bodyContext = emitted.Item2;
        FSharpList<Instruction> instructions;
        // Appends Ret only when the code does not already end in Ret, so a function never gets two
        // trailing returns. An empty body becomes a single Ret.
        if (!code.IsEmpty && ListModule.Last<Instruction>(code).Equals(Instruction.Ret, LanguagePrimitives.GenericEqualityComparer))
        {
            instructions = code;
        }
        else
        {
            instructions = ListModule.Append<Instruction>(code, FSharpList<Instruction>.Cons(Instruction.Ret, FSharpList<Instruction>.Empty));
        }
        // The function records the local count from the context left after the last statement. The
        // context returned to the caller is what unionModuleVars produces from the outer and body
        // contexts.
        return Tuple.Create(new EmitFunction(f.name, instructions, bodyContext.localVarCount), unionModuleVars(ctxt, bodyContext));
    }
}
