/*
 * Serializes compiled modules into one binary file: write_to_file writes the header and version
 * fields, then passes each module to write_module. write_module first writes a module's types,
 * variables and functions into a memory buffer. While doing so it interns every constant and type
 * reference it meets into per-module dictionaries, which hand out dense ids in order of first use.
 * It then writes the constant table, then the type-reference table (grown until every referenced
 * part has an entry), and last the buffered body, so a reader meets each table before the ids that
 * point into it. Strings are an int32 UTF-8 byte count followed by the bytes, and lists are an
 * int32 count followed by their entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Build;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TypeRef = DyScriptCompiler.TypeEmitToken.TypeRef;
using static DyScriptCompiler.InstructionSet;
using static DyScriptCompiler.TypeEmitToken;
using static DyScriptCompiler.Emitter;

namespace DyScriptCompiler;

[CompilationMapping(SourceConstructFlags.Module)]
public static class BinaryEmitter {
    /// <summary>
    /// Read from the assembly version; write_to_file stores its four parts as int32 values after
    /// FORMAT_VERSION.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Version COMPILER_VERSION => BuildInfo.AssemblyVersion;

    /// <summary>
    /// Written as an int32 straight after the header bytes.
    /// </summary>
    internal static int FORMAT_VERSION => 1000;

    /// <summary>
    /// Interns a type reference. A reference not yet in typeRefs gets the next id, typeRefs.Count,
    /// so ids run 0, 1, 2 in order of first use. Either way the int32 id is written. For example,
    /// the refs A, B, A write 0, 1, 0.
    /// </summary>
    internal static void write_type_ref_id(BinaryWriter writer, Dictionary<TypeRef, int> typeRefs, TypeRef typeRef) {
        if (typeRefs.ContainsKey(typeRef)) {
            writer.Write(typeRefs[typeRef]);
        } else {
            var id = typeRefs.Count;
            typeRefs.Add(typeRef, id);
            writer.Write(id);
        }
    }

    /// <summary>
    /// Same interning for constants, but the key is the boxed value, so equal numbers of different
    /// types stay separate. An int 5 and a long 5 get two ids, and each type later picks its own
    /// kind byte in write_constant_value.
    /// </summary>
    internal static void write_constant<a>(BinaryWriter writer, Dictionary<object, int> constants, a value) {
        if (constants.ContainsKey(value)) {
            writer.Write(constants[value]);
        } else {
            var id = constants.Count;
            constants.Add(value, id);
            writer.Write(id);
        }
    }

    /// <summary>
    /// Writes one instruction as its opcode byte from byteid, followed by its operand if it has
    /// one. Literals and the operands of the I, Load and call cases become int32 constant-table
    /// ids, and type operands become type-reference ids. Other operands are written directly by
    /// BinaryWriter, so their width follows their own type.
    /// </summary>
    [CompilationArgumentCounts(new[] { 1, 1, 1, 1 })]
    internal static void write_instruction(BinaryWriter writer, Dictionary<object, int> constants, Dictionary<TypeRef, int> typeRefs, Instruction ins) {
        // The opcode comes first so a reader knows which operand layout follows.
        writer.Write(byteid(ins));
        switch (ins) {
            case Instruction.PopAll popAll:
                writer.Write(popAll.item);
                break;
            case Instruction.PushInt8 pushInt8:
                write_constant(writer, constants, pushInt8.item);
                break;
            case Instruction.PushInt16 pushInt16:
                write_constant(writer, constants, pushInt16.item);
                break;
            case Instruction.PushInt32 pushInt32:
                write_constant(writer, constants, pushInt32.item);
                break;
            case Instruction.PushInt64 pushInt64:
                write_constant(writer, constants, pushInt64.item);
                break;
            case Instruction.PushUInt8 pushUInt8:
                write_constant(writer, constants, pushUInt8.item);
                break;
            case Instruction.PushUInt16 pushUInt16:
                write_constant(writer, constants, pushUInt16.item);
                break;
            case Instruction.PushUInt32 pushUInt32:
                write_constant(writer, constants, pushUInt32.item);
                break;
            case Instruction.PushUInt64 pushUInt64:
                write_constant(writer, constants, pushUInt64.item);
                break;
            case Instruction.PushFloat32 pushFloat32:
                write_constant(writer, constants, pushFloat32.item);
                break;
            case Instruction.PushFloat64 pushFloat64:
                write_constant(writer, constants, pushFloat64.item);
                break;
            case Instruction.PushString pushString:
                write_constant(writer, constants, pushString.item);
                break;
            case Instruction.StoreLocal storeLocal:
                writer.Write(storeLocal.item);
                break;
            case Instruction.StoreModule storeModule:
                writer.Write(storeModule.item);
                break;
            case Instruction.StoreField storeField:
                writer.Write(storeField.item);
                break;
            case Instruction.StoreFieldI storeFieldI:
                write_constant(writer, constants, storeFieldI.item);
                break;
            case Instruction.LoadLocal loadLocal:
                writer.Write(loadLocal.item);
                break;
            case Instruction.LoadModule loadModule:
                writer.Write(loadModule.item);
                break;
            case Instruction.LoadField loadField:
                writer.Write(loadField.item);
                break;
            case Instruction.LoadFieldI loadFieldI:
                write_constant(writer, constants, loadFieldI.item);
                break;
            case Instruction.LoadMethodI loadMethodI:
                write_constant(writer, constants, loadMethodI.item);
                break;
            case Instruction.Load load:
                write_constant(writer, constants, load.item);
                break;
            case Instruction.Call call:
                writer.Write(call.item);
                break;
            // Two operands in this order: item1 written directly, then item2 as a constant-table
            // id.
            case Instruction.CallDirect callDirect:
                writer.Write(callDirect.item1);
                write_constant(writer, constants, callDirect.item2);
                break;
            case Instruction.CallVirtual callVirtual:
                writer.Write(callVirtual.item1);
                write_constant(writer, constants, callVirtual.item2);
                break;
            case Instruction.JmpIfFalse jmpIfFalse:
                writer.Write(jmpIfFalse.item);
                break;
            case Instruction.JmpIfTrue jmpIfTrue:
                writer.Write(jmpIfTrue.item);
                break;
            case Instruction.Jmp jmp:
                writer.Write(jmp.item);
                break;
            case Instruction.Convert convert:
                write_type_ref_id(writer, typeRefs, convert.item);
                break;
            case Instruction.IsInstOf isInstOf:
                write_type_ref_id(writer, typeRefs, isInstOf.item);
                break;
            case Instruction.NewList newList:
                writer.Write(newList.item1);
                write_type_ref_id(writer, typeRefs, newList.item2);
                break;
            case Instruction.NewObj newObj:
                write_type_ref_id(writer, typeRefs, newObj.item);
                break;
            // Instructions not matched above carry no operand, so only the opcode byte is written.
            default:
                break;
        }
    }

    /// <summary>
    /// Lays out a type as name, kind byte, fields, methods and const sections, in that order. Every
    /// type reference it meets is interned into typeRefs, so writing a module's types assigns its
    /// first type-reference ids.
    /// </summary>
    internal static void write_type(BinaryWriter writer, EmitType ty, Dictionary<TypeRef, int> typeRefs) {
        byte[] @namebuf = Encoding.UTF8.GetBytes(ty.Name);
        writer.Write(@namebuf.Length);
        writer.Write(@namebuf);

        // The checks run in this order and the first true one wins, so a type that reports several
        // kinds gets the lowest code among them. A type matching none gets 0.
        if (ty.IsEnum) {
            writer.Write((byte)1);
        } else if (ty.IsRecord) {
            writer.Write((byte)2);
        } else if (ty.IsTrait) {
            writer.Write((byte)3);
        } else if (ty.IsBuiltin) {
            writer.Write((byte)4);
        } else {
            writer.Write((byte)0);
        }

        // Each field is its name, its type-reference id, then Offset and Size written directly.
        writer.Write(ty.Fields.Length);
        foreach (var entry in ty.Fields) {
            byte[] @entryNamebuf = Encoding.UTF8.GetBytes(entry.Name);
            writer.Write(@entryNamebuf.Length);
            writer.Write(@entryNamebuf);
            write_type_ref_id(writer, typeRefs, entry.Type);
            writer.Write(entry.Offset);
            writer.Write(entry.Size);
        }
        
        writer.Write(ty.Methods.Length);
        foreach (var method in ty.Methods) {
            byte[] @methodNamebuf = Encoding.UTF8.GetBytes(method.name);
            writer.Write(@methodNamebuf.Length);
            writer.Write(@methodNamebuf);
            // A None option is null at run time and fails this pattern, so it takes the else
            // branch. Some writes the qualified name as a length-prefixed string.
            if (method.qualifiedName is FSharpOption<string> assocName) {
                byte[] @assocNamebuf = Encoding.UTF8.GetBytes(assocName.Value);
                writer.Write(@assocNamebuf.Length);
                writer.Write(@assocNamebuf);
            } else {
                // A zero byte count marks no qualified name; an empty qualified name would produce
                // the same bytes.
                writer.Write(0);
            }
            // Each parameter is its name and type-reference id; the return type id follows the
            // whole list.
            writer.Write(method.parameters.Length);
            foreach (var parameter in method.parameters) {
                byte[] @parameterNamebuf = Encoding.UTF8.GetBytes(parameter.name);
                writer.Write(@parameterNamebuf.Length);
                writer.Write(@parameterNamebuf);
                write_type_ref_id(writer, typeRefs, parameter.Type);
            }
            write_type_ref_id(writer, typeRefs, method.ReturnType);
        }

        // Each const section is its name string followed by item2, written directly by
        // BinaryWriter.
        writer.Write(ty.ConstSections.Length);
        foreach (var section in ty.ConstSections) {
            var name = section.item1;
            var value = section.item2;

            byte[] sectionNamebuf = Encoding.UTF8.GetBytes(name);
            writer.Write(sectionNamebuf.Length);
            writer.Write(sectionNamebuf);

            writer.Write(value);
        }
    }

    /// <summary>
    /// Writes a string as an int32 byte count and its UTF-8 bytes, as write_type does.
    /// </summary>
    internal static void write_string(BinaryWriter writer, string value) {
        byte[] buf = Encoding.UTF8.GetBytes(value);
        writer.Write(buf.Length);
        writer.Write(buf);
    }

    /// <summary>
    /// One constant-table entry: a kind byte (0 int8, 1 int16, 2 int32, 3 int64, 4 uint8, 5 uint16,
    /// 6 uint32, 7 uint64, 8 float32, 9 float64, 10 string), then the value.
    /// </summary>
    internal static void write_constant_value(BinaryWriter writer, object value) {
        // The pattern order maps each boxed numeric type to its own kind byte. The value follows
        // in BinaryWriter's fixed-width little-endian form.
        switch (value) {
            case sbyte v: writer.Write((byte)0); writer.Write(v); break;
            case short v: writer.Write((byte)1); writer.Write(v); break;
            case int v: writer.Write((byte)2); writer.Write(v); break;
            case long v: writer.Write((byte)3); writer.Write(v); break;
            case byte v: writer.Write((byte)4); writer.Write(v); break;
            case ushort v: writer.Write((byte)5); writer.Write(v); break;
            case uint v: writer.Write((byte)6); writer.Write(v); break;
            case ulong v: writer.Write((byte)7); writer.Write(v); break;
            case float v: writer.Write((byte)8); writer.Write(v); break;
            case double v: writer.Write((byte)9); writer.Write(v); break;
            // Anything not matched above is cast to string, so a constant of any other type throws
            // InvalidCastException here.
            default: writer.Write((byte)10); write_string(writer, (string)value); break;
        }
    }

    /// <summary>
    /// One type-reference entry: the case tag byte, then its name and the ids of its parts
    /// (an int32 count before a list or set). A part seen first here gets the next id and is
    /// written later in the same table.
    /// </summary>
    internal static void write_type_ref(BinaryWriter writer, Dictionary<TypeRef, int> typeRefs, TypeRef typeRef) {
        // Tag is the F# union case number, written as one byte before the case's fields.
        writer.Write((byte)typeRef.Tag);
        switch (typeRef) {
            case TypeRef.QualifiedTypeToken t: write_string(writer, t.item); break;
            case TypeRef.TypeParameterToken t: write_string(writer, t.item); break;
            case TypeRef.GenericTypeToken t:
                write_string(writer, t.item1);
                writer.Write(t.item2.Length);
                foreach (var part in t.item2) write_type_ref_id(writer, typeRefs, part);
                break;
            case TypeRef.TupleTypeToken t:
                writer.Write(t.item.Length);
                foreach (var part in t.item) write_type_ref_id(writer, typeRefs, part);
                break;
            case TypeRef.UnionTypeToken t:
                // The union parts use Count where the other cases use Length; in every case an
                // int32 count precedes the ids.
                writer.Write(t.item.Count);
                foreach (var part in t.item) write_type_ref_id(writer, typeRefs, part);
                break;
        }
    }

    /// <summary>
    /// A module: its name, its constant and type-reference tables (in id order), its types, its
    /// module variables (name, index) and its functions (name, local count, instruction count,
    /// instructions). The body is written first to a buffer, since it assigns the table ids.
    /// </summary>
    internal static void write_module(BinaryWriter writer, EmitModule module) {
        // Both tables are new for each module, so ids restart at 0 and only index into that
        // module's own tables.
        var constants = new Dictionary<object, int>();
        var typeRefs = new Dictionary<TypeRef, int>();
        // The body goes to a buffer because writing it fills constants and typeRefs, and both
        // tables must come before it in the file.
        var body = new MemoryStream();
        var bodyWriter = new BinaryWriter(body, Encoding.UTF8);
        bodyWriter.Write(module.Types.Length);
        foreach (var ty in module.Types) write_type(bodyWriter, ty, typeRefs);
        bodyWriter.Write(module.Variables.Length);
        foreach (var variable in module.Variables) {
            write_string(bodyWriter, variable.name);
            bodyWriter.Write(variable.index);
        }
        bodyWriter.Write(module.Functions.Length);
        foreach (var function in module.Functions) {
            write_string(bodyWriter, function.name);
            bodyWriter.Write(function.localCount);
            bodyWriter.Write(function.code.Length);
            foreach (var ins in function.code) write_instruction(bodyWriter, constants, typeRefs, ins);
        }
        // Flush pushes all pending bytes into the MemoryStream before body.ToArray reads it below.
        bodyWriter.Flush();

        write_string(writer, module.name);
        // Sorting the (id, value) pairs by id puts entry i at position i, and ids are dense from
        // 0, so a reader can index the table by id. For example, constants {"a": 0, 7: 1} write
        // "a" and then 7.
        var constantTable = ListModule.SortBy(TupleFirstSelector.Instance, ListModule.OfSeq(System.Linq.Enumerable.Select(constants, kv => Tuple.Create(kv.Value, kv.Key))));
        writer.Write(constantTable.Length);
        foreach (var entry in constantTable) write_constant_value(writer, entry.Item2);
        // This table is also buffered because its entry count is only known once the parts found
        // while writing it have been added.
        var typeRefTable = new MemoryStream();
        var typeRefWriter = new BinaryWriter(typeRefTable, Encoding.UTF8);
        // Starts as the references seen in the body, ordered by id.
        var byId = new List<TypeRef>(System.Linq.Enumerable.Select(ListModule.SortBy(TypeRefTupleFirstSelector.Instance, ListModule.OfSeq(System.Linq.Enumerable.Select(typeRefs, kv => Tuple.Create(kv.Value, kv.Key)))), t => t.Item2));
        // byId.Count is read again on each pass, so references appended inside the loop are
        // written too. If byId holds a generic A (id 0) whose part B is new, writing A gives B id
        // 1 and appends it, and the next pass writes B.
        for (int id = 0; id < byId.Count; id++) {
            int known = typeRefs.Count;
            write_type_ref(typeRefWriter, typeRefs, byId[id]);
            // Entries whose ids are at or above the count taken before the write were added by
            // that write; they are appended in the dictionary's enumeration order.
            foreach (var added in typeRefs) if (added.Value >= known) byId.Add(added.Key);
        }
        typeRefWriter.Flush();
        // The count is written after the loop so it includes the added parts. The table bytes
        // follow with no length prefix of their own.
        writer.Write(byId.Count);
        writer.Write(typeRefTable.ToArray());
        // The body bytes are copied without a length, so a reader walks them by their counts.
        writer.Write(body.ToArray());
    }

    /// <summary>
    /// Writes the module file: HEADER, FORMAT_VERSION, the four parts of COMPILER_VERSION, the
    /// entry module's name, the module count and each module. A failed write comes back as its
    /// message.
    /// </summary>
    public static FSharpResult<Unit, string> write_to_file(string path, string entry, FSharpMap<string, EmitModule> modules) {
        try {
            // File.Create replaces any existing file. The using declaration closes the writer, and
            // with it the file, whether the method returns or throws.
            using var writer = new BinaryWriter(File.Create(path), Encoding.UTF8);
            // HEADER is written as raw bytes with no length prefix.
            writer.Write(HEADER);
            writer.Write(FORMAT_VERSION);
            writer.Write(COMPILER_VERSION.Major);
            writer.Write(COMPILER_VERSION.Minor);
            writer.Write(COMPILER_VERSION.Build);
            writer.Write(COMPILER_VERSION.Revision);
            write_string(writer, entry);
            writer.Write(modules.Count);
            // Iterating an F# map yields its entries in key order, so modules are written sorted
            // by map key. The key itself is not written; each module writes its own name.
            foreach (var module in modules) write_module(writer, module.Value);
            return FSharpResult<Unit, string>.NewOk(null);
        } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
            return FSharpResult<Unit, string>.NewError(e.Message);
        }
    }

    /// <summary>
    /// Read from BuildInfo on each access; the bytes are set once in its static constructor.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static byte[] HEADER => BuildInfo.HeaderBytes;

    /// <summary>
    /// Writing InitState makes BuildInfo's static constructor run no later than the first use of
    /// BinaryEmitter.
    /// </summary>
    static BinaryEmitter() {
        BuildInfo.InitState = 0;
    }

    /// <summary>
    /// An F# function object that returns the id of an (id, constant) pair; it is the sort key for
    /// the constant table. The shared Instance is reused on every call.
    /// </summary>
    [Serializable]
    internal sealed class TupleFirstSelector : FSharpFunc<Tuple<int, object>, int> {
        [DebuggerNonUserCode]
        internal TupleFirstSelector() { }
        
        public override int Invoke(Tuple<int, object> tupledArg) {
            return tupledArg.Item1;
        }   
            
        internal static readonly BinaryEmitter.TupleFirstSelector Instance = new BinaryEmitter.TupleFirstSelector();
    }

    /// <summary>
    /// The same key selector for (id, type reference) pairs, used to order the type-reference
    /// table.
    /// </summary>
    [Serializable]
    internal sealed class TypeRefTupleFirstSelector : FSharpFunc<Tuple<int, TypeEmitToken.TypeRef>, int> {
        [DebuggerNonUserCode]
        internal TypeRefTupleFirstSelector() { }
        
        public override int Invoke(Tuple<int, TypeRef> tupledArg) {
            return tupledArg.Item1;
        }
            
        internal static readonly BinaryEmitter.TypeRefTupleFirstSelector Instance = new BinaryEmitter.TypeRefTupleFirstSelector();
    }
}
