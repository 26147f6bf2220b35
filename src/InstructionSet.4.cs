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
            public bool IsPushNull => Tag == 4;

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
            public bool IsPushInt8 => Tag == 5;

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
            public bool IsPushInt16 => Tag == 6;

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
            public bool IsPushInt32 => Tag == 7;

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
            public bool IsPushInt64 => Tag == 8;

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
            public bool IsPushUInt8 => Tag == 9;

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
            public bool IsPushUInt16 => Tag == 10;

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
            public bool IsPushUInt32 => Tag == 11;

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
            public bool IsPushUInt64 => Tag == 12;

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
            public bool IsPushFloat32 => Tag == 13;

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
            public bool IsPushFloat64 => Tag == 14;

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
            public bool IsPushString => Tag == 15;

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
            public bool IsStoreLocal => Tag == 16;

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
            public bool IsStoreModule => Tag == 17;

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
            public bool IsStoreField => Tag == 18;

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
            public bool IsStoreFieldI => Tag == 19;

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
            public bool IsLoadLocal => Tag == 20;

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
            public bool IsLoadModule => Tag == 21;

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
            public bool IsLoadField => Tag == 22;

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
            public bool IsLoadFieldI => Tag == 23;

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
            public bool IsLoadMethodI => Tag == 24;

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
            public bool IsLoad => Tag == 25;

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
            public bool IsAdd => Tag == 26;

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
            public bool IsSub => Tag == 27;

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
            public bool IsMul => Tag == 28;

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
            public bool IsDiv => Tag == 29;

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
            public bool IsMod => Tag == 30;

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
            public bool IsAddf => Tag == 31;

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
            public bool IsSubf => Tag == 32;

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
            public bool IsMulf => Tag == 33;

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
            public bool IsDivf => Tag == 34;
        }
    }
}
