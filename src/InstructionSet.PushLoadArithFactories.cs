namespace DyScriptCompiler
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;


    /// <summary>
    /// VM instruction set
    /// </summary>
    public static partial class InstructionSet {
        public partial class Instruction : IEquatable<Instruction>, IStructuralEquatable, IComparable<Instruction>, IComparable, IStructuralComparable {
            /// <summary>
            /// PushNull 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static Instruction PushNull => _unique_PushNull;
            /// <summary>
            /// Is PushNull
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushNull => Tag == InstructionSet.Instruction.Tags.PushNull;

            /// <summary>
            /// PushInt8 {item}
            /// </summary>
            /// <param name="item">sbyte</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static Instruction NewPushInt8(sbyte item) => new PushInt8(item);
            /// <summary>
            /// Is PushInt8
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushInt8 => Tag == InstructionSet.Instruction.Tags.PushInt8;

            /// <summary>
            /// PushInt16 {item}
            /// </summary>
            /// <param name="item">int16</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            public static Instruction NewPushInt16(short item) => new PushInt16(item);
            /// <summary>
            /// Is PushInt16
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushInt16 => Tag == InstructionSet.Instruction.Tags.PushInt16;

            /// <summary>
            /// PushInt32 {item}
            /// </summary>
            /// <param name="item">int</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            public static Instruction NewPushInt32(int item) => new PushInt32(item);
            /// <summary>
            /// Is PushInt32
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushInt32 => Tag == InstructionSet.Instruction.Tags.PushInt32;

            /// <summary>
            /// PushInt64 {item}
            /// </summary>
            /// <param name="item">int64</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            public static Instruction NewPushInt64(long item) => new PushInt64(item);
            /// <summary>
            /// Is PushInt64
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushInt64 => Tag == InstructionSet.Instruction.Tags.PushInt64;

            /// <summary>
            /// PushUInt8 {item}
            /// </summary>
            /// <param name="item">uint8</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            public static Instruction NewPushUInt8(byte item) => new PushUInt8(item);
            /// <summary>
            /// Is PushUInt8
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushUInt8 => Tag == InstructionSet.Instruction.Tags.PushUInt8;

            /// <summary>
            /// PushUInt16 {item}
            /// </summary>
            /// <param name="item">uint16</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            public static Instruction NewPushUInt16(ushort item) => new PushUInt16(item);
            /// <summary>
            /// Is PushUInt16
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushUInt16 => Tag == InstructionSet.Instruction.Tags.PushUInt16;

            /// <summary>
            /// PushUInt32 {item}
            /// </summary>
            /// <param name="item">uint32</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            public static Instruction NewPushUInt32(uint item) => new PushUInt32(item);
            /// <summary>
            /// Is PushUInt32
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushUInt32 => Tag == InstructionSet.Instruction.Tags.PushUInt32;

            /// <summary>
            /// PushUInt64 {item}
            /// </summary>
            /// <param name="item">uint64</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            public static Instruction NewPushUInt64(ulong item) => new PushUInt64(item);
            /// <summary>
            /// Is PushUInt64
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushUInt64 => Tag == InstructionSet.Instruction.Tags.PushUInt64;

            /// <summary>
            /// PushFloat32 {item}
            /// </summary>
            /// <param name="item">float32</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
            public static Instruction NewPushFloat32(float item) => new PushFloat32(item);
            /// <summary>
            /// Is PushFloat32
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushFloat32 => Tag == InstructionSet.Instruction.Tags.PushFloat32;

            /// <summary>
            /// PushFloat64 {item}
            /// </summary>
            /// <param name="item">float64</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
            public static Instruction NewPushFloat64(double item) => new PushFloat64(item);
            /// <summary>
            /// Is PushFloat64
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushFloat64 => Tag == InstructionSet.Instruction.Tags.PushFloat64;

            /// <summary>
            /// PushString {item}
            /// </summary>
            /// <param name="item">string</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
            public static Instruction NewPushString(string item) => new PushString(item);
            /// <summary>
            /// Is PushString
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPushString => Tag == InstructionSet.Instruction.Tags.PushString;

            /// <summary>
            /// StoreLocal {item}
            /// </summary>
            /// <param name="item">uint8</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
            public static Instruction NewStoreLocal(byte item) => new StoreLocal(item);
            /// <summary>
            /// Is StoreLocal
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsStoreLocal => Tag == InstructionSet.Instruction.Tags.StoreLocal;

            /// <summary>
            /// StoreModule {item}
            /// </summary>
            /// <param name="item">int</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            public static Instruction NewStoreModule(int item) => new StoreModule(item);
            /// <summary>
            /// Is StoreModule
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsStoreModule => Tag == InstructionSet.Instruction.Tags.StoreModule;

            /// <summary>
            /// StoreField {item}
            /// </summary>
            /// <param name="item">sbyte</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
            public static Instruction NewStoreField(sbyte item) => new StoreField(item);
            /// <summary>
            /// Is StoreField
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsStoreField => Tag == InstructionSet.Instruction.Tags.StoreField;

            /// <summary>
            /// StoreFieldI {item}
            /// </summary>
            /// <param name="item">string</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
            public static Instruction NewStoreFieldI(string item) => new StoreFieldI(item);
            /// <summary>
            /// Is StoreFieldI
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsStoreFieldI => Tag == InstructionSet.Instruction.Tags.StoreFieldI;

            /// <summary>
            /// LoadLocal {item}
            /// </summary>
            /// <param name="item">uint8</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
            public static Instruction NewLoadLocal(byte item) => new LoadLocal(item);
            /// <summary>
            /// Is LoadLocal
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsLoadLocal => Tag == InstructionSet.Instruction.Tags.LoadLocal;

            /// <summary>
            /// LoadModule {item}
            /// </summary>
            /// <param name="item">int</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
            public static Instruction NewLoadModule(int item) => new LoadModule(item);
            /// <summary>
            /// Is LoadModule
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsLoadModule => Tag == InstructionSet.Instruction.Tags.LoadModule;

            /// <summary>
            /// LoadField {item}
            /// </summary>
            /// <param name="item">sbyte</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
            public static Instruction NewLoadField(sbyte item) => new LoadField(item);
            /// <summary>
            /// Is LoadField
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsLoadField => Tag == InstructionSet.Instruction.Tags.LoadField;

            /// <summary>
            /// LoadFieldI {item}
            /// </summary>
            /// <param name="item">string</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
            public static Instruction NewLoadFieldI(string item) => new LoadFieldI(item);
            /// <summary>
            /// Is LoadFieldI
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsLoadFieldI => Tag == InstructionSet.Instruction.Tags.LoadFieldI;

            /// <summary>
            /// LoadMethodI {item}
            /// </summary>
            /// <param name="item">string</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
            public static Instruction NewLoadMethodI(string item) => new LoadMethodI(item);
            /// <summary>
            /// Is LoadMethodI
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsLoadMethodI => Tag == InstructionSet.Instruction.Tags.LoadMethodI;

            /// <summary>
            /// Load {item}
            /// </summary>
            /// <param name="item">string</param>
            /// <returns>Instruction</returns>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
            public static Instruction NewLoad(string item) => new Load(item);
            /// <summary>
            /// Is Load
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsLoad => Tag == InstructionSet.Instruction.Tags.Load;

            /// <summary>
            /// Add 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
            public static Instruction Add => _unique_Add;
            /// <summary>
            /// Is Add
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsAdd => Tag == InstructionSet.Instruction.Tags.Add;

            /// <summary>
            /// Sub 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
            public static Instruction Sub => _unique_Sub;
            /// <summary>
            /// Is Sub
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsSub => Tag == InstructionSet.Instruction.Tags.Sub;

            /// <summary>
            /// Mul 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
            public static Instruction Mul => _unique_Mul;
            /// <summary>
            /// Is Mul
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsMul => Tag == InstructionSet.Instruction.Tags.Mul;

            /// <summary>
            /// Div 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
            public static Instruction Div => _unique_Div;
            /// <summary>
            /// Is Div
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsDiv => Tag == InstructionSet.Instruction.Tags.Div;

            /// <summary>
            /// Mod 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
            public static Instruction Mod => _unique_Mod;
            /// <summary>
            /// Is Mod
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsMod => Tag == InstructionSet.Instruction.Tags.Mod;

            /// <summary>
            /// Addf 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
            public static Instruction Addf => _unique_Addf;
            /// <summary>
            /// Is Addf
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsAddf => Tag == InstructionSet.Instruction.Tags.Addf;

            /// <summary>
            /// Subf 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
            public static Instruction Subf => _unique_Subf;
            /// <summary>
            /// Is Subf
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsSubf => Tag == InstructionSet.Instruction.Tags.Subf;

            /// <summary>
            /// Mulf 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
            public static Instruction Mulf => _unique_Mulf;
            /// <summary>
            /// Is Mulf
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsMulf => Tag == InstructionSet.Instruction.Tags.Mulf;

            /// <summary>
            /// Divf 
            /// </summary>
            /// <returns>Instruction</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
            public static Instruction Divf => _unique_Divf;
            /// <summary>
            /// Is Divf
            /// </summary>
            /// <returns>bool</returns>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsDivf => Tag == InstructionSet.Instruction.Tags.Divf;
        }
    }
}
