/*
 * Gives the instruction union a structural ordering and a structural hash, so two instructions can
 * be compared or used as keys by the values they carry. CompareInstructions switches on the tag of
 * the first instruction and compares the payloads pairwise. Integers are ordered by value, strings
 * ordinally, floats by value with a comparer fallback, and type references through their own
 * CompareTo. HashInstruction starts each case from a fixed per-case seed and folds each payload
 * field into it with the same shift-and-add mixing step. Both methods assume the tag has already
 * been settled: comparison needs two instructions of the same case, and hashing treats tags with
 * no branch as their raw tag value.
 */
namespace DyScriptCompiler;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Microsoft.FSharp.Core;

#nullable enable

public static partial class InstructionSet
{
    internal static int CompareInstructions(IComparer comp, Instruction @this, Instruction objTemp, Unit unitVar)
    {
        // Every branch below casts both operands to the case type named by this tag, so the tag
        // check that makes that cast valid has to happen before this method is entered.
        switch (@this.Tag)
        {
            case InstructionSet.Instruction.Tags.PopAll:
            {
                Instruction.PopAll popAll = (Instruction.PopAll)@this;
                // This cast is the one that fails when objTemp carries a different tag, since
                // nothing in this method checks objTemp.Tag.
                Instruction.PopAll popAll2 = (Instruction.PopAll)objTemp;
                sbyte item = popAll.item;
                sbyte item2 = popAll2.item;
                // The explicit three-way test yields exactly -1, 0 or 1 and cannot overflow.
                // Subtraction would also work for sbyte, but the same pattern is kept for int,
                // long and the unsigned types below, where a - b can wrap and flip the sign.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushInt8:
            {
                Instruction.PushInt8 pushInt = (Instruction.PushInt8)@this;
                Instruction.PushInt8 pushInt2 = (Instruction.PushInt8)objTemp;
                sbyte item = pushInt.item;
                sbyte item2 = pushInt2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushInt16:
            {
                Instruction.PushInt16 pushInt = (Instruction.PushInt16)@this;
                Instruction.PushInt16 pushInt2 = (Instruction.PushInt16)objTemp;
                short item = pushInt.item;
                short item2 = pushInt2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushInt32:
            {
                Instruction.PushInt32 pushInt = (Instruction.PushInt32)@this;
                Instruction.PushInt32 pushInt2 = (Instruction.PushInt32)objTemp;
                int item = pushInt.item;
                int item2 = pushInt2.item;
                // For int, subtracting instead of testing would give the wrong sign at the
                // extremes: int.MinValue - 1 wraps to int.MaxValue, which would claim MinValue is
                // greater.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushInt64:
            {
                Instruction.PushInt64 pushInt = (Instruction.PushInt64)@this;
                Instruction.PushInt64 pushInt2 = (Instruction.PushInt64)objTemp;
                long item = pushInt.item;
                long item2 = pushInt2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushUInt8:
            {
                Instruction.PushUInt8 pushUInt = (Instruction.PushUInt8)@this;
                Instruction.PushUInt8 pushUInt2 = (Instruction.PushUInt8)objTemp;
                byte item = pushUInt.item;
                byte item2 = pushUInt2.item;
                // Bytes are compared as unsigned values, so 200 sorts above 100. The sbyte cases
                // above would order the same bit pattern as -56, below 100.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushUInt16:
            {
                Instruction.PushUInt16 pushUInt = (Instruction.PushUInt16)@this;
                Instruction.PushUInt16 pushUInt2 = (Instruction.PushUInt16)objTemp;
                ushort item = pushUInt.item;
                ushort item2 = pushUInt2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushUInt32:
            {
                Instruction.PushUInt32 pushUInt = (Instruction.PushUInt32)@this;
                Instruction.PushUInt32 pushUInt2 = (Instruction.PushUInt32)objTemp;
                uint item = pushUInt.item;
                uint item2 = pushUInt2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushUInt64:
            {
                Instruction.PushUInt64 pushUInt = (Instruction.PushUInt64)@this;
                Instruction.PushUInt64 pushUInt2 = (Instruction.PushUInt64)objTemp;
                ulong item = pushUInt.item;
                ulong item2 = pushUInt2.item;
                // Comparison is unsigned, so ulong.MaxValue sorts above 1. Subtracting and casting
                // to a signed type would report it as less.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.PushFloat32:
            {
                Instruction.PushFloat32 pushFloat = (Instruction.PushFloat32)@this;
                Instruction.PushFloat32 pushFloat2 = (Instruction.PushFloat32)objTemp;
                float item = pushFloat.item;
                float item2 = pushFloat2.item;
                // Each ordered relation is tested directly so that ordinary numbers return
                // quickly. If neither <, > nor == holds, at least one operand is NaN.
                if (item < item2)
                {
                    return -1;
                }
                if (item > item2)
                {
                    return 1;
                }
                // For finite values and infinities, exactly one of the three tests holds. Note
                // that 0.0f == -0.0f here, so positive and negative zero compare equal.
                if (item == item2)
                {
                    return 0;
                }
                // Reached only when a NaN is involved, because every comparison with NaN is false.
                // The F# generic comparison with the supplied comparer then decides the result, so
                // how NaN is ordered depends on comp.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
            }
            case InstructionSet.Instruction.Tags.PushFloat64:
            {
                Instruction.PushFloat64 pushFloat = (Instruction.PushFloat64)@this;
                Instruction.PushFloat64 pushFloat2 = (Instruction.PushFloat64)objTemp;
                double item = pushFloat.item;
                double item2 = pushFloat2.item;
                if (item < item2)
                {
                    return -1;
                }
                if (item > item2)
                {
                    return 1;
                }
                if (item == item2)
                {
                    return 0;
                }
                // Same NaN path as the float case: a double NaN falls through all three tests and
                // the comparer-driven generic comparison settles it.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
            }
            case InstructionSet.Instruction.Tags.PushString:
            {
                Instruction.PushString pushString = (Instruction.PushString)@this;
                Instruction.PushString pushString2 = (Instruction.PushString)objTemp;
                // string.CompareOrdinal compares UTF-16 code units and may return any negative or
                // positive int, not only -1 or 1, so callers must test the sign. A null string
                // sorts before any non-null one, and two nulls compare equal.
                return string.CompareOrdinal(pushString.item, pushString2.item);
            }
            case InstructionSet.Instruction.Tags.StoreLocal:
            {
                Instruction.StoreLocal storeLocal = (Instruction.StoreLocal)@this;
                Instruction.StoreLocal storeLocal2 = (Instruction.StoreLocal)objTemp;
                byte item = storeLocal.item;
                byte item2 = storeLocal2.item;
                // Local slots are unsigned bytes, so slot 255 sorts after slot 0.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.StoreModule:
            {
                Instruction.StoreModule storeModule = (Instruction.StoreModule)@this;
                Instruction.StoreModule storeModule2 = (Instruction.StoreModule)objTemp;
                int item = storeModule.item;
                int item2 = storeModule2.item;
                // Module indices are full ints and use the same overflow-free three-way test.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.StoreField:
            {
                Instruction.StoreField storeField = (Instruction.StoreField)@this;
                Instruction.StoreField storeField2 = (Instruction.StoreField)objTemp;
                sbyte item = storeField.item;
                sbyte item2 = storeField2.item;
                // Field operands are signed bytes, so a negative index orders before zero.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.StoreFieldI:
            {
                Instruction.StoreFieldI storeFieldI = (Instruction.StoreFieldI)@this;
                Instruction.StoreFieldI storeFieldI2 = (Instruction.StoreFieldI)objTemp;
                // Named field access orders by the name's ordinal comparison, which is
                // case-sensitive: "B" sorts before "a".
                return string.CompareOrdinal(storeFieldI.item, storeFieldI2.item);
            }
            case InstructionSet.Instruction.Tags.LoadLocal:
            {
                Instruction.LoadLocal loadLocal = (Instruction.LoadLocal)@this;
                Instruction.LoadLocal loadLocal2 = (Instruction.LoadLocal)objTemp;
                byte item = loadLocal.item;
                byte item2 = loadLocal2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.LoadModule:
            {
                Instruction.LoadModule loadModule = (Instruction.LoadModule)@this;
                Instruction.LoadModule loadModule2 = (Instruction.LoadModule)objTemp;
                int item = loadModule.item;
                int item2 = loadModule2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.LoadField:
            {
                Instruction.LoadField loadField = (Instruction.LoadField)@this;
                Instruction.LoadField loadField2 = (Instruction.LoadField)objTemp;
                sbyte item = loadField.item;
                sbyte item2 = loadField2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.LoadFieldI:
            {
                Instruction.LoadFieldI loadFieldI = (Instruction.LoadFieldI)@this;
                Instruction.LoadFieldI loadFieldI2 = (Instruction.LoadFieldI)objTemp;
                // Same ordinal rule as the other name-carrying cases, so two instructions with
                // names that differ only in culture-sensitive ways still compare as different.
                return string.CompareOrdinal(loadFieldI.item, loadFieldI2.item);
            }
            case InstructionSet.Instruction.Tags.LoadMethodI:
            {
                Instruction.LoadMethodI loadMethodI = (Instruction.LoadMethodI)@this;
                Instruction.LoadMethodI loadMethodI2 = (Instruction.LoadMethodI)objTemp;
                return string.CompareOrdinal(loadMethodI.item, loadMethodI2.item);
            }
            case InstructionSet.Instruction.Tags.Load:
            {
                Instruction.Load load = (Instruction.Load)@this;
                Instruction.Load load2 = (Instruction.Load)objTemp;
                // Load carries only a name, so two Loads are equal exactly when their names are
                // ordinally equal.
                return string.CompareOrdinal(load.item, load2.item);
            }
            case InstructionSet.Instruction.Tags.Call:
            {
                Instruction.Call call = (Instruction.Call)@this;
                Instruction.Call call2 = (Instruction.Call)objTemp;
                sbyte item = call.item;
                sbyte item2 = call2.item;
                // Call compares only its signed byte operand.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.CallDirect:
            {
                Instruction.CallDirect callDirect = (Instruction.CallDirect)@this;
                Instruction.CallDirect callDirect2 = (Instruction.CallDirect)objTemp;
                sbyte item = callDirect.item1;
                sbyte item2 = callDirect2.item1;
                // Two-field cases are ordered lexicographically: the sbyte item1 decides first,
                // and item2 is consulted only on a tie. For example, (1, "z") sorts before (2,
                // "a"), while (1, "a") sorts before (1, "b").
                int num = ((item > item2) ? 1 : ((item < item2) ? (-1) : 0));
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Reached only when both item1 values are equal, so the name breaks the tie
                // ordinally.
                return string.CompareOrdinal(callDirect.item2, callDirect2.item2);
            }
            case InstructionSet.Instruction.Tags.CallVirtual:
            {
                Instruction.CallVirtual callVirtual = (Instruction.CallVirtual)@this;
                Instruction.CallVirtual callVirtual2 = (Instruction.CallVirtual)objTemp;
                sbyte item = callVirtual.item1;
                sbyte item2 = callVirtual2.item1;
                // Same lexicographic rule as CallDirect: item1 first, then the ordinal comparison
                // of item2.
                int num = ((item > item2) ? 1 : ((item < item2) ? (-1) : 0));
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return string.CompareOrdinal(callVirtual.item2, callVirtual2.item2);
            }
            case InstructionSet.Instruction.Tags.JmpIfFalse:
            {
                Instruction.JmpIfFalse jmpIfFalse = (Instruction.JmpIfFalse)@this;
                Instruction.JmpIfFalse jmpIfFalse2 = (Instruction.JmpIfFalse)objTemp;
                short item = jmpIfFalse.item;
                short item2 = jmpIfFalse2.item;
                // Jump operands are signed 16-bit values, so a backward offset such as -3 sorts
                // before a forward offset such as 2.
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.JmpIfTrue:
            {
                Instruction.JmpIfTrue jmpIfTrue = (Instruction.JmpIfTrue)@this;
                Instruction.JmpIfTrue jmpIfTrue2 = (Instruction.JmpIfTrue)objTemp;
                short item = jmpIfTrue.item;
                short item2 = jmpIfTrue2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.Jmp:
            {
                Instruction.Jmp jmp = (Instruction.Jmp)@this;
                Instruction.Jmp jmp2 = (Instruction.Jmp)objTemp;
                short item = jmp.item;
                short item2 = jmp2.item;
                return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
            }
            case InstructionSet.Instruction.Tags.NewList:
            {
                Instruction.NewList newList = (Instruction.NewList)@this;
                Instruction.NewList newList2 = (Instruction.NewList)objTemp;
                sbyte item = newList.item1;
                sbyte item2 = newList2.item1;
                // NewList follows the same lexicographic rule. The sbyte first, and the TypeRef is
                // compared only when the bytes match.
                int num = ((item > item2) ? 1 : ((item < item2) ? (-1) : 0));
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                TypeEmitToken.TypeRef typeRef = newList.item2;
                TypeEmitToken.TypeRef typeRef2 = newList2.item2;
                // TypeRef ordering is delegated to that type's own comparison, passing the same
                // comparer along so nested values use consistent rules.
                return typeRef.CompareTo(typeRef2, comp);
            }
            case InstructionSet.Instruction.Tags.NewObj:
            {
                Instruction.NewObj newObj = (Instruction.NewObj)@this;
                Instruction.NewObj newObj2 = (Instruction.NewObj)objTemp;
                TypeEmitToken.TypeRef typeRef = newObj.item;
                TypeEmitToken.TypeRef typeRef2 = newObj2.item;
                // NewObj has only a TypeRef payload, so its ordering is exactly the TypeRef
                // ordering.
                return typeRef.CompareTo(typeRef2, comp);
            }
            case InstructionSet.Instruction.Tags.IsInstOf:
            {
                Instruction.IsInstOf isInstOf = (Instruction.IsInstOf)@this;
                Instruction.IsInstOf isInstOf2 = (Instruction.IsInstOf)objTemp;
                TypeEmitToken.TypeRef typeRef = isInstOf.item;
                TypeEmitToken.TypeRef typeRef2 = isInstOf2.item;
                // IsInstOf delegates entirely to the TypeRef comparison, with the same comparer
                // threaded through.
                return typeRef.CompareTo(typeRef2, comp);
            }
            case InstructionSet.Instruction.Tags.Convert:
            {
                Instruction.Convert convert = (Instruction.Convert)@this;
                Instruction.Convert convert2 = (Instruction.Convert)objTemp;
                TypeEmitToken.TypeRef typeRef = convert.item;
                TypeEmitToken.TypeRef typeRef2 = convert2.item;
                // Convert orders by its target TypeRef in the same way.
                return typeRef.CompareTo(typeRef2, comp);
            }
            // Any tag without a branch here compares as equal to another instruction of the same
            // tag, so such instructions are told apart by their tag alone.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Computes a structural hash that matches CompareInstructions: instructions that compare equal
    /// get the same hash. Each branch seeds num with a constant of its own, then mixes in each
    /// payload field as num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). In
    /// C#'s default unchecked context, these int additions and shifts wrap instead of throwing.
    /// </summary>
    internal static int HashInstruction(IEqualityComparer comp, Instruction @this, Unit unitVar)
    {
        // This local only holds the running value. Each branch overwrites it with its own seed
        // before mixing anything in.
        int num = 0;
        switch (@this.Tag)
        {
            case InstructionSet.Instruction.Tags.PopAll:
            {
                Instruction.PopAll popAll = (Instruction.PopAll)@this;
                // The seed differs from case to case, so PopAll 2 and PushInt8 2 get different
                // hashes even though their payloads are equal.
                num = 3;
                sbyte b = popAll.item;
                // The sbyte is spread as (b << 8) ^ b before mixing. Worked example for PopAll
                // with item 2: the payload term is 512 ^ 2 = 514, and the seed term is (3 << 6) +
                // (3 >> 2) = 192 + 0 = 192. That gives -1640531527 + 706 = -1640530821. For b = -1
                // the payload term is -256 ^ -1 = 255.
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushInt8:
            {
                Instruction.PushInt8 pushInt = (Instruction.PushInt8)@this;
                num = 5;
                sbyte b = pushInt.item;
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushInt16:
            {
                Instruction.PushInt16 pushInt = (Instruction.PushInt16)@this;
                num = 6;
                short item = pushInt.item;
                // The short is packed into both halves of an int: its unsigned low 16 bits, ORed
                // with the value shifted left by 16. For item 3 this is 3 | 196608 = 196611. For
                // item -2 it is 0xFFFE | 0xFFFE0000, which is -65538 as an int.
                num = -1640531527 + (((ushort)item | item << 16) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushInt32:
            {
                Instruction.PushInt32 pushInt = (Instruction.PushInt32)@this;
                num = 7;
                // A 32-bit int already fits the mixing step, so it is added directly with no
                // spreading.
                num = -1640531527 + (pushInt.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushInt64:
            {
                Instruction.PushInt64 pushInt = (Instruction.PushInt64)@this;
                num = 8;
                long item = pushInt.item;
                // The 64-bit value is folded to 32 bits by XORing its low and high halves. For
                // example, (1L << 32) | 5 gives 5 ^ 1 = 4. Values whose halves cancel out
                // therefore share a hash term.
                num = -1640531527 + (((int)item ^ (int)(item >> 32)) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushUInt8:
            {
                Instruction.PushUInt8 pushUInt = (Instruction.PushUInt8)@this;
                num = 9;
                // byte and ushort widen to non-negative ints, so their value is used as is.
                num = -1640531527 + (pushUInt.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushUInt16:
            {
                Instruction.PushUInt16 pushUInt = (Instruction.PushUInt16)@this;
                num = 10;
                num = -1640531527 + (pushUInt.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushUInt32:
            {
                Instruction.PushUInt32 pushUInt = (Instruction.PushUInt32)@this;
                num = 11;
                // The uint is reinterpreted as int. Values above int.MaxValue become negative,
                // which only changes the bits that get mixed in.
                num = -1640531527 + ((int)pushUInt.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushUInt64:
            {
                Instruction.PushUInt64 pushUInt = (Instruction.PushUInt64)@this;
                num = 12;
                ulong item = pushUInt.item;
                // Uses the same low-half XOR high-half fold as the signed 64-bit case, applied to
                // the unsigned bits.
                num = -1640531527 + (((int)item ^ (int)(item >> 32)) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushFloat32:
            {
                Instruction.PushFloat32 pushFloat = (Instruction.PushFloat32)@this;
                num = 13;
                // Float hashing goes through the F# generic hash with the supplied comparer, the
                // counterpart to the comparer-based fallback used for NaN in comparison.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pushFloat.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushFloat64:
            {
                Instruction.PushFloat64 pushFloat = (Instruction.PushFloat64)@this;
                num = 14;
                // Double uses the same comparer-driven generic hash as float.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pushFloat.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.PushString:
            {
                Instruction.PushString pushString = (Instruction.PushString)@this;
                num = 15;
                string item = pushString.item;
                // A null string contributes 0 instead of throwing. Non-null strings use
                // string.GetHashCode, which is ordinal and so agrees with CompareOrdinal, but on
                // modern .NET its result can differ between processes, so these hashes should not
                // be stored.
                int stringHash = (item != null) ? item.GetHashCode() : 0;
                num = -1640531527 + (stringHash + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.StoreLocal:
            {
                Instruction.StoreLocal storeLocal = (Instruction.StoreLocal)@this;
                num = 16;
                // Local slot bytes are added directly as non-negative ints.
                num = -1640531527 + (storeLocal.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.StoreModule:
            {
                Instruction.StoreModule storeModule = (Instruction.StoreModule)@this;
                num = 17;
                num = -1640531527 + (storeModule.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.StoreField:
            {
                Instruction.StoreField storeField = (Instruction.StoreField)@this;
                num = 18;
                sbyte b = storeField.item;
                // Signed field indices get the same (b << 8) ^ b spreading used for the other
                // sbyte payloads.
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.StoreFieldI:
            {
                Instruction.StoreFieldI storeFieldI = (Instruction.StoreFieldI)@this;
                num = 19;
                string item = storeFieldI.item;
                int stringHash = (item != null) ? item.GetHashCode() : 0;
                // Named field stores hash only the name, under the null-to-zero rule.
                num = -1640531527 + (stringHash + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.LoadLocal:
            {
                Instruction.LoadLocal loadLocal = (Instruction.LoadLocal)@this;
                num = 20;
                num = -1640531527 + (loadLocal.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.LoadModule:
            {
                Instruction.LoadModule loadModule = (Instruction.LoadModule)@this;
                num = 21;
                // Module indices are whole ints and are added directly.
                num = -1640531527 + (loadModule.item + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.LoadField:
            {
                Instruction.LoadField loadField = (Instruction.LoadField)@this;
                num = 22;
                sbyte b = loadField.item;
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.LoadFieldI:
            {
                Instruction.LoadFieldI loadFieldI = (Instruction.LoadFieldI)@this;
                num = 23;
                string item = loadFieldI.item;
                int stringHash = (item != null) ? item.GetHashCode() : 0;
                num = -1640531527 + (stringHash + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.LoadMethodI:
            {
                Instruction.LoadMethodI loadMethodI = (Instruction.LoadMethodI)@this;
                num = 24;
                string item = loadMethodI.item;
                int stringHash = (item != null) ? item.GetHashCode() : 0;
                // Method names follow the same string rule: 0 for null, otherwise the string's own
                // hash.
                num = -1640531527 + (stringHash + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.Load:
            {
                Instruction.Load load = (Instruction.Load)@this;
                num = 25;
                string item = load.item;
                int stringHash = (item != null) ? item.GetHashCode() : 0;
                num = -1640531527 + (stringHash + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.Call:
            {
                Instruction.Call call = (Instruction.Call)@this;
                // Call has only its sbyte operand, mixed onto this case's seed.
                num = 45;
                sbyte b = call.item;
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.CallDirect:
            {
                Instruction.CallDirect callDirect = (Instruction.CallDirect)@this;
                num = 46;
                // Two-field cases mix item2 first and item1 second. Because each step feeds num
                // back through the shifts, swapping this order would change every resulting hash,
                // so any change here must stay consistent wherever these hashes are compared.
                string item = callDirect.item2;
                int stringHash = (item != null) ? item.GetHashCode() : 0;
                num = -1640531527 + (stringHash + ((num << 6) + (num >> 2)));
                sbyte b = callDirect.item1;
                // The second mixing step takes the hash already including the name as its running
                // value, so the byte and the name both influence the result.
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.CallVirtual:
            {
                Instruction.CallVirtual callVirtual = (Instruction.CallVirtual)@this;
                num = 47;
                string item = callVirtual.item2;
                int stringHash = (item != null) ? item.GetHashCode() : 0;
                num = -1640531527 + (stringHash + ((num << 6) + (num >> 2)));
                sbyte b = callVirtual.item1;
                // Same two-step order as CallDirect: the name is mixed first, then the signed
                // byte.
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.JmpIfFalse:
            {
                Instruction.JmpIfFalse jmpIfFalse = (Instruction.JmpIfFalse)@this;
                num = 48;
                short item = jmpIfFalse.item;
                // Jump offsets use the same 16-bit packing as PushInt16. Only the seed keeps
                // JmpIfFalse, JmpIfTrue and Jmp with equal offsets apart.
                num = -1640531527 + (((ushort)item | item << 16) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.JmpIfTrue:
            {
                Instruction.JmpIfTrue jmpIfTrue = (Instruction.JmpIfTrue)@this;
                num = 49;
                short item = jmpIfTrue.item;
                num = -1640531527 + (((ushort)item | item << 16) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.Jmp:
            {
                Instruction.Jmp jmp = (Instruction.Jmp)@this;
                num = 50;
                short item = jmp.item;
                num = -1640531527 + (((ushort)item | item << 16) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.NewList:
            {
                Instruction.NewList newList = (Instruction.NewList)@this;
                num = 51;
                // TypeRef hashes through its own comparer-aware GetHashCode, matching the
                // comparer-aware CompareTo used in CompareInstructions. The list's sbyte is then
                // mixed in on top.
                num = -1640531527 + (newList.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                sbyte b = newList.item1;
                num = -1640531527 + ((b << 8 ^ b) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.NewObj:
            {
                Instruction.NewObj newObj = (Instruction.NewObj)@this;
                num = 52;
                // NewObj hashes its TypeRef once onto its seed.
                num = -1640531527 + (newObj.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.IsInstOf:
            {
                Instruction.IsInstOf isInstOf = (Instruction.IsInstOf)@this;
                num = 54;
                // IsInstOf mixes only its TypeRef hash.
                num = -1640531527 + (isInstOf.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            case InstructionSet.Instruction.Tags.Convert:
            {
                Instruction.Convert convert = (Instruction.Convert)@this;
                num = 55;
                // Convert mixes only its TypeRef hash.
                num = -1640531527 + (convert.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Tags with no branch hash to their raw tag value. This agrees with comparison
                // returning 0 for those tags: equal tags give equal hashes.
                return @this._tag;
        }
    }
}
