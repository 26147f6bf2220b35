/*
 * Supplies ordering, hashing and equality for NumberLiteral values. Each value holds one numeric
 * item in a case chosen by Tag: 0–3 are signed integers of 8 to 64 bits, 4–7 are the unsigned
 * ones, 8 is single, and any other tag is read as double. Every method switches only on the left
 * operand's Tag and casts the other operand to that same case, so callers must pass two literals
 * of one case; a mismatch throws InvalidCastException. Integer cases compare and hash directly.
 * Float cases hand NaN comparisons and all float hashing to F# HashCompare, with either the
 * default GenericComparer or a comparer the caller supplies.
 */
#nullable enable
using Microsoft.FSharp.Core;
using System.Collections;
using DyScriptCompiler;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using HashCompare = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace Build {
    internal static class NumberLiteralComparison {
        /// <summary>
        /// Returns -1, 0 or 1 by the natural order of the two items. F#'s default GenericComparer
        /// is used only when a float comparison is unordered.
        /// </summary>
        internal static int CompareTo(DyScriptCompiler.NumberLiteral @this, DyScriptCompiler.NumberLiteral obj, Unit unitVar) {
            switch (@this.Tag) {
                case 0: {
                    sbyte left = ((NumberLiteral.I8)@this).item;
                    sbyte right = ((NumberLiteral.I8)obj).item;
                    // The sbyte operands widen to int for the tests; for -3 vs 5 the flags give 0
                    // - 1 = -1.
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 1: {
                    short left = ((NumberLiteral.I16)@this).item;
                    short right = ((NumberLiteral.I16)obj).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 2: {
                    int left = ((NumberLiteral.I32)@this).item;
                    int right = ((NumberLiteral.I32)obj).item;
                    // Subtracting two 0/1 flags yields -1, 0 or 1 and cannot overflow the way left
                    // - right could; int.MinValue vs 1 gives 0 - 1 = -1.
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 3: {
                    long left = ((NumberLiteral.I64)@this).item;
                    long right = ((NumberLiteral.I64)obj).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 4: {
                    byte left = ((NumberLiteral.U8)@this).item;
                    byte right = ((NumberLiteral.U8)obj).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 5: {
                    ushort left = ((NumberLiteral.U16)@this).item;
                    ushort right = ((NumberLiteral.U16)obj).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 6: {
                    uint left = ((NumberLiteral.U32)@this).item;
                    uint right = ((NumberLiteral.U32)obj).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 7: {
                    ulong left = ((NumberLiteral.U64)@this).item;
                    ulong right = ((NumberLiteral.U64)obj).item;
                    // ulong operators compare unsigned, so ulong.MaxValue vs 1 gives 1 - 0 = 1
                    // rather than a negative result.
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 8: {
                    float left = ((NumberLiteral.F32)@this).item;
                    float right = ((NumberLiteral.F32)obj).item;
                    // -0.0f and 0.0f reach the equality branch and compare as 0; all three tests
                    // fail only when either side is NaN.
                    if (left < right) {
                        return -1;
                    }
                    else if (left > right) {
                        return 1;
                    }
                    else if (left == right) {
                        return 0;
                    }
                    else {
                        // Handles NaN operands, which none of the ordered operators matched,
                        // through F# generic comparison with its default comparer.
                        return HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, left, right);
                    }
                }
                // Any Tag other than 0 through 8 is treated as the double case, and the cast fails
                // if the literal is of some other case.
                default: {
                    double left = ((NumberLiteral.F64)@this).item;
                    double right = ((NumberLiteral.F64)obj).item;
                    if (left < right) {
                        return -1;
                    }
                    else if (left > right) {
                        return 1;
                    }
                    else if (left == right) {
                        return 0;
                    }
                    else {
                        return HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, left, right);
                    }
                }
            }
        }
        internal static int CompareWithComparer(IComparer comp, DyScriptCompiler.NumberLiteral @this, DyScriptCompiler.NumberLiteral objTemp, Unit unitVar) {
            switch (@this.Tag) {
                case 0: {
                    sbyte left = ((NumberLiteral.I8)@this).item;
                    sbyte right = ((NumberLiteral.I8)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 1: {
                    short left = ((NumberLiteral.I16)@this).item;
                    short right = ((NumberLiteral.I16)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 2: {
                    int left = ((NumberLiteral.I32)@this).item;
                    int right = ((NumberLiteral.I32)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 3: {
                    long left = ((NumberLiteral.I64)@this).item;
                    long right = ((NumberLiteral.I64)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 4: {
                    byte left = ((NumberLiteral.U8)@this).item;
                    byte right = ((NumberLiteral.U8)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 5: {
                    ushort left = ((NumberLiteral.U16)@this).item;
                    ushort right = ((NumberLiteral.U16)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 6: {
                    uint left = ((NumberLiteral.U32)@this).item;
                    uint right = ((NumberLiteral.U32)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 7: {
                    ulong left = ((NumberLiteral.U64)@this).item;
                    ulong right = ((NumberLiteral.U64)objTemp).item;
                    return (left > right ? 1 : 0) - (left < right ? 1 : 0);
                }
                case 8: {
                    float left = ((NumberLiteral.F32)@this).item;
                    float right = ((NumberLiteral.F32)objTemp).item;
                    if (left < right) {
                        return -1;
                    }
                    else if (left > right) {
                        return 1;
                    }
                    else if (left == right) {
                        return 0;
                    }
                    else {
                        // This is the only place comp affects the result for singles; integer
                        // cases and ordered floats ignore it.
                        return HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right);
                    }
                }
                default: {
                    double left = ((NumberLiteral.F64)@this).item;
                    double right = ((NumberLiteral.F64)objTemp).item;
                    if (left < right) {
                        return -1;
                    }
                    else if (left > right) {
                        return 1;
                    }
                    else if (left == right) {
                        return 0;
                    }
                    else {
                        return HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the hash as the fixed seed plus the item's hash plus (tag &lt;&lt; 6) + (tag
        /// &gt;&gt; 2), so equal items in different cases usually hash apart. Tag 2 adds 128 and
        /// tag 4 adds 257, so I32 5 and U8 5 differ. Only the float cases consult comp.
        /// </summary>
        internal static int HashWithComparer(IEqualityComparer comp, DyScriptCompiler.NumberLiteral @this, Unit unitVar) {
            // Every branch reassigns this, so each case adds its own tag number.
            int tag = 0;
            switch (@this.Tag) {
                case 0: {
                    tag = 0;
                    int seed = -1640531527;
                    sbyte value = ((NumberLiteral.I8)@this).item;
                    // Mixes the sbyte by XORing it with itself shifted 8 bits. 1 becomes 256 ^ 1 =
                    // 257, and the sign-extended -1 becomes -256 ^ -1 = 255.
                    return seed + (((value << 8) ^ value) + ((tag << 6) + (tag >> 2)));
                }
                case 1: {
                    tag = 1;
                    int seed = -1640531527;
                    short value = ((NumberLiteral.I16)@this).item;
                    // Places the 16-bit pattern in both halves: 1 becomes 65537, and -1 stays -1
                    // because the sign-extended shift fills the upper bits.
                    return seed + ((((ushort)value) | (value << 16)) + ((tag << 6) + (tag >> 2)));
                }
                case 2: {
                    tag = 2;
                    int seed = -1640531527;
                    int value = ((NumberLiteral.I32)@this).item;
                    // int items are used as they are; the additions wrap rather than throw in C#'s
                    // default unchecked context.
                    return seed + (value + ((tag << 6) + (tag >> 2)));
                }
                case 3: {
                    tag = 3;
                    int seed = -1640531527;
                    long value = ((NumberLiteral.I64)@this).item;
                    // Folds 64 bits by XORing the low and high halves, so 1L and 1L << 32 both
                    // contribute 1. Equal hashes there are allowed because AreEqual still tells
                    // them apart.
                    return seed + (((int)value ^ (int)(value >> 32)) + ((tag << 6) + (tag >> 2)));
                }
                case 4: {
                    tag = 4;
                    int seed = -1640531527;
                    byte value = ((NumberLiteral.U8)@this).item;
                    return seed + (value + ((tag << 6) + (tag >> 2)));
                }
                case 5: {
                    tag = 5;
                    int seed = -1640531527;
                    ushort value = ((NumberLiteral.U16)@this).item;
                    return seed + (value + ((tag << 6) + (tag >> 2)));
                }
                case 6: {
                    tag = 6;
                    int seed = -1640531527;
                    uint value = ((NumberLiteral.U32)@this).item;
                    // The uint is reinterpreted as int, so uint.MaxValue contributes -1.
                    return seed + ((int)value + ((tag << 6) + (tag >> 2)));
                }
                case 7: {
                    tag = 7;
                    int seed = -1640531527;
                    ulong value = ((NumberLiteral.U64)@this).item;
                    // Uses the same low/high fold as the long case, but the shift on ulong is
                    // logical, so no sign bits enter the high half.
                    return seed + (((int)value ^ (int)(value >> 32)) + ((tag << 6) + (tag >> 2)));
                }
                case 8: {
                    tag = 8;
                    int seed = -1640531527;
                    float value = ((NumberLiteral.F32)@this).item;
                    // Float hashing is delegated to comp through F# HashCompare, so the hash
                    // follows comp's view of the value.
                    return seed + (HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((tag << 6) + (tag >> 2)));
                }
                default: {
                    // The double case uses tag 9, adding (9 << 6) + (9 >> 2) = 576 + 2 = 578.
                    tag = 9;
                    int seed = -1640531527;
                    double value = ((NumberLiteral.F64)@this).item;
                    return seed + (HashCompare.GenericHashWithComparerIntrinsic(comp, value) + ((tag << 6) + (tag >> 2)));
                }
            }
        }
        /// <summary>
        /// Uses plain == for each case, so NaN equals nothing, not even itself, while -0.0 equals
        /// 0.0. obj must be of the same case.
        /// </summary>
        internal static bool AreEqual(DyScriptCompiler.NumberLiteral @this, DyScriptCompiler.NumberLiteral obj, Unit unitVar) {
            switch (@this.Tag) {
                case 0:
                    return ((NumberLiteral.I8)@this).item == ((NumberLiteral.I8)obj).item;
                case 1:
                    return ((NumberLiteral.I16)@this).item == ((NumberLiteral.I16)obj).item;
                case 2:
                    return ((NumberLiteral.I32)@this).item == ((NumberLiteral.I32)obj).item;
                case 3:
                    return ((NumberLiteral.I64)@this).item == ((NumberLiteral.I64)obj).item;
                case 4:
                    return ((NumberLiteral.U8)@this).item == ((NumberLiteral.U8)obj).item;
                case 5:
                    return ((NumberLiteral.U16)@this).item == ((NumberLiteral.U16)obj).item;
                case 6:
                    return ((NumberLiteral.U32)@this).item == ((NumberLiteral.U32)obj).item;
                case 7:
                    return ((NumberLiteral.U64)@this).item == ((NumberLiteral.U64)obj).item;
                case 8:
                    return ((NumberLiteral.F32)@this).item == ((NumberLiteral.F32)obj).item;
                default:
                    return ((NumberLiteral.F64)@this).item == ((NumberLiteral.F64)obj).item;
            }
        }
        /// <summary>
        /// Works like AreEqual but treats two NaNs as equal, which makes float equality reflexive.
        /// The integer cases are identical to AreEqual.
        /// </summary>
        internal static bool AreEqualNanAware(DyScriptCompiler.NumberLiteral @this, DyScriptCompiler.NumberLiteral obj, Unit unitVar) {
            switch (@this.Tag) {
                case 0:
                    return ((NumberLiteral.I8)@this).item == ((NumberLiteral.I8)obj).item;
                case 1:
                    return ((NumberLiteral.I16)@this).item == ((NumberLiteral.I16)obj).item;
                case 2:
                    return ((NumberLiteral.I32)@this).item == ((NumberLiteral.I32)obj).item;
                case 3:
                    return ((NumberLiteral.I64)@this).item == ((NumberLiteral.I64)obj).item;
                case 4:
                    return ((NumberLiteral.U8)@this).item == ((NumberLiteral.U8)obj).item;
                case 5:
                    return ((NumberLiteral.U16)@this).item == ((NumberLiteral.U16)obj).item;
                case 6:
                    return ((NumberLiteral.U32)@this).item == ((NumberLiteral.U32)obj).item;
                case 7:
                    return ((NumberLiteral.U64)@this).item == ((NumberLiteral.U64)obj).item;
                case 8: {
                    float left = ((NumberLiteral.F32)@this).item;
                    float right = ((NumberLiteral.F32)obj).item;
                    if (left == right) {
                        return true;
                    }
                    else if (left != left) {
                        return !(right == right);
                    }
                    else {
                        // Reached when left is a number and right differs from it, including when
                        // right is NaN.
                        return false;
                    }
                }
                default: {
                    double left = ((NumberLiteral.F64)@this).item;
                    double right = ((NumberLiteral.F64)obj).item;
                    if (left == right) {
                        return true;
                    }
                    else if (left != left) {
                        return !(right == right);
                    }
                    else {
                        return false;
                    }
                }
            }
        }
    }
}
