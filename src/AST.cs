/*
 * Compares, equality-tests and hashes integer literals, real literals and import directives,
 * branching on each value's case tag or runtime case type. The integer methods cast the second
 * operand to the first operand's case, so both operands must be the same case. The real-literal
 * and import-directive comparisons first rank the two cases and only look at payloads when the
 * ranks match. Each hash seeds an accumulator with a case index and folds in each payload hash
 * with the same shift-and-add step around a fixed constant.
 */
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class AST
  {
    internal static int CompareIntegerLiterals(IntegerLiteralValue @this, IntegerLiteralValue obj, Unit unitVar)
    {
      switch (@this.Tag)
      {
      case 1:
      {
        short left = ((IntegerLiteralValue.I16)@this).item;
        short right = ((IntegerLiteralValue.I16)obj).item;
        // Two boolean tests give the sign without subtracting, so the wide cases below cannot
        // overflow. For example, left = 5 and right = 3 give 1 - 0 = 1, and equal values give 0 -
        // 0 = 0.
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 2:
      {
        int left = ((IntegerLiteralValue.I32)@this).item;
        int right = ((IntegerLiteralValue.I32)obj).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 3:
      {
        long left = ((IntegerLiteralValue.I64)@this).item;
        long right = ((IntegerLiteralValue.I64)obj).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 4:
      {
        byte left = ((IntegerLiteralValue.U8)@this).item;
        byte right = ((IntegerLiteralValue.U8)obj).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 5:
      {
        ushort left = ((IntegerLiteralValue.U16)@this).item;
        ushort right = ((IntegerLiteralValue.U16)obj).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 6:
      {
        uint left = ((IntegerLiteralValue.U32)@this).item;
        uint right = ((IntegerLiteralValue.U32)obj).item;
        // Unsigned values are compared as unsigned. For example, 4000000000 against 1 gives 1,
        // even though 4000000000 does not fit in an int.
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 7:
      {
        ulong left = ((IntegerLiteralValue.U64)@this).item;
        ulong right = ((IntegerLiteralValue.U64)obj).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      default:
      {
        sbyte left = ((IntegerLiteralValue.I8)@this).item;
        sbyte right = ((IntegerLiteralValue.I8)obj).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      }
    }

    internal static int CompareIntegerLiteralsByValue(IntegerLiteralValue @this, IntegerLiteralValue objTemp, Unit unitVar)
    {
      switch (@this.Tag)
      {
      case 1:
      {
        short left = ((IntegerLiteralValue.I16)@this).item;
        short right = ((IntegerLiteralValue.I16)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 2:
      {
        int left = ((IntegerLiteralValue.I32)@this).item;
        int right = ((IntegerLiteralValue.I32)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 3:
      {
        long left = ((IntegerLiteralValue.I64)@this).item;
        long right = ((IntegerLiteralValue.I64)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 4:
      {
        byte left = ((IntegerLiteralValue.U8)@this).item;
        byte right = ((IntegerLiteralValue.U8)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 5:
      {
        ushort left = ((IntegerLiteralValue.U16)@this).item;
        ushort right = ((IntegerLiteralValue.U16)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 6:
      {
        uint left = ((IntegerLiteralValue.U32)@this).item;
        uint right = ((IntegerLiteralValue.U32)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      case 7:
      {
        ulong left = ((IntegerLiteralValue.U64)@this).item;
        ulong right = ((IntegerLiteralValue.U64)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      default:
      {
        sbyte left = ((IntegerLiteralValue.I8)@this).item;
        sbyte right = ((IntegerLiteralValue.I8)objTemp).item;
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      }
    }

    /// <summary>
    /// The hash is the case index, used as the seed, plus one mixing step with a 32-bit value taken
    /// from the payload. For example, I32 holding 10 gives seed 2, then (2 &lt;&lt; 6) + (2
    /// &gt;&gt; 2) = 128, then -1640531527 + (10 + 128) = -1640531389.
    /// </summary>
    internal static int HashIntegerLiteral(IntegerLiteralValue @this, Unit unitVar)
    {
      int num = 0;
      switch (@this.Tag)
      {
      case 1:
      {
        num = 1;
        short value = ((IntegerLiteralValue.I16)@this).item;
        // The short is packed into both 16-bit halves before mixing. For example, 1 becomes 1 |
        // 65536 = 65537.
        num = -1640531527 + (((ushort)value | value << 16) + ((num << 6) + (num >> 2)));
        return num;
      }
      case 2:
        num = 2;
        num = -1640531527 + (((IntegerLiteralValue.I32)@this).item + ((num << 6) + (num >> 2)));
        return num;
      case 3:
      {
        num = 3;
        long value = ((IntegerLiteralValue.I64)@this).item;
        // The 64-bit payload is folded to 32 bits by XOR-ing its low and high halves. For example,
        // 1L << 32 gives 0 ^ 1 = 1.
        num = -1640531527 + (((int)value ^ (int)(value >> 32)) + ((num << 6) + (num >> 2)));
        return num;
      }
      case 4:
        num = 4;
        num = -1640531527 + (((IntegerLiteralValue.U8)@this).item + ((num << 6) + (num >> 2)));
        return num;
      case 5:
        num = 5;
        num = -1640531527 + (((IntegerLiteralValue.U16)@this).item + ((num << 6) + (num >> 2)));
        return num;
      case 6:
        num = 6;
        num = -1640531527 + ((int)((IntegerLiteralValue.U32)@this).item + ((num << 6) + (num >> 2)));
        return num;
      case 7:
      {
        num = 7;
        ulong value = ((IntegerLiteralValue.U64)@this).item;
        // Uses the same low-half XOR high-half fold as the I64 case, applied to the unsigned
        // payload.
        num = -1640531527 + (((int)value ^ (int)(value >> 32)) + ((num << 6) + (num >> 2)));
        return num;
      }
      default:
      {
        // Seed 0 marks the I8 case. The byte is repeated into the next 8 bits, so 3 becomes (3 <<
        // 8) ^ 3 = 771.
        num = 0;
        sbyte value = ((IntegerLiteralValue.I8)@this).item;
        num = -1640531527 + ((value << 8 ^ value) + ((num << 6) + (num >> 2)));
        return num;
      }
      }
    }

    internal static bool IntegerLiteralEquals(IntegerLiteralValue @this, IntegerLiteralValue obj, Unit unitVar)
    {
      switch (@this.Tag)
      {
      case 1:
        return ((IntegerLiteralValue.I16)@this).item == ((IntegerLiteralValue.I16)obj).item;
      case 2:
        return ((IntegerLiteralValue.I32)@this).item == ((IntegerLiteralValue.I32)obj).item;
      case 3:
        return ((IntegerLiteralValue.I64)@this).item == ((IntegerLiteralValue.I64)obj).item;
      case 4:
        return ((IntegerLiteralValue.U8)@this).item == ((IntegerLiteralValue.U8)obj).item;
      case 5:
        return ((IntegerLiteralValue.U16)@this).item == ((IntegerLiteralValue.U16)obj).item;
      case 6:
        return ((IntegerLiteralValue.U32)@this).item == ((IntegerLiteralValue.U32)obj).item;
      case 7:
        return ((IntegerLiteralValue.U64)@this).item == ((IntegerLiteralValue.U64)obj).item;
      default:
        return ((IntegerLiteralValue.I8)@this).item == ((IntegerLiteralValue.I8)obj).item;
      }
    }

    /// <summary>
    /// Orders real literals. A null obj counts as smaller, so the method returns 1. Any literal
    /// that is not F64 ranks 0 and F64 ranks 1, so an F32 sorts before an F64 through v - v2 = -1.
    /// </summary>
    internal static int CompareRealLiterals(RealLiteralValue @this, RealLiteralValue obj, Unit unitVar)
    {
      if (obj == null)
      {
        return 1;
      }
      int v = @this is RealLiteralValue.F64 ? 1 : 0;
      int v2 = obj is RealLiteralValue.F64 ? 1 : 0;
      if (v == v2)
      {
        if (@this is RealLiteralValue.F32)
        {
          float item = ((RealLiteralValue.F32)@this).item;
          float item2 = ((RealLiteralValue.F32)obj).item;
          // The less-than, greater-than and equals tests settle every pair of ordinary numbers.
          // All three fail only when a NaN is involved, and that pair is then handed to F#'s
          // generic comparison.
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
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(LanguagePrimitives.GenericComparer, item, item2);
        }
        // Reaching here means the ranks match and @this is not F32, so both operands are treated
        // as F64.
        double item3 = ((RealLiteralValue.F64)@this).item;
        double item4 = ((RealLiteralValue.F64)obj).item;
        if (item3 < item4)
        {
          return -1;
        }
        if (item3 > item4)
        {
          return 1;
        }
        if (item3 == item4)
        {
          return 0;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(LanguagePrimitives.GenericComparer, item3, item4);
      }
      return v - v2;
    }

    /// <summary>
    /// Follows the same ranking and payload steps as CompareRealLiterals. The null check reads the
    /// untyped obj, the cast of obj throws if it is not a RealLiteralValue, and the payloads are
    /// read from objTemp. The comp argument is used only for the NaN fallback.
    /// </summary>
    internal static int CompareRealLiteralsWithComparer(IComparer comp, RealLiteralValue @this, object obj, RealLiteralValue objTemp, Unit unitVar)
    {
      if ((RealLiteralValue)obj == null)
      {
        return 1;
      }
      int v = @this is RealLiteralValue.F64 ? 1 : 0;
      int v2 = objTemp is RealLiteralValue.F64 ? 1 : 0;
      if (v == v2)
      {
        if (@this is RealLiteralValue.F32)
        {
          float item = ((RealLiteralValue.F32)@this).item;
          float item2 = ((RealLiteralValue.F32)objTemp).item;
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
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comp, item, item2);
        }
        double item3 = ((RealLiteralValue.F64)@this).item;
        double item4 = ((RealLiteralValue.F64)objTemp).item;
        if (item3 < item4)
        {
          return -1;
        }
        if (item3 > item4)
        {
          return 1;
        }
        if (item3 == item4)
        {
          return 0;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, item3, item4);
      }
      return v - v2;
    }

    internal static bool IntegerLiteralValuesEqual(IntegerLiteralValue @this, IntegerLiteralValue obj, Unit unitVar)
    {
      switch (@this.Tag)
      {
      case 1:
        return ((IntegerLiteralValue.I16)@this).item == ((IntegerLiteralValue.I16)obj).item;
      case 2:
        return ((IntegerLiteralValue.I32)@this).item == ((IntegerLiteralValue.I32)obj).item;
      case 3:
        return ((IntegerLiteralValue.I64)@this).item == ((IntegerLiteralValue.I64)obj).item;
      case 4:
        return ((IntegerLiteralValue.U8)@this).item == ((IntegerLiteralValue.U8)obj).item;
      case 5:
        return ((IntegerLiteralValue.U16)@this).item == ((IntegerLiteralValue.U16)obj).item;
      case 6:
        return ((IntegerLiteralValue.U32)@this).item == ((IntegerLiteralValue.U32)obj).item;
      case 7:
        return ((IntegerLiteralValue.U64)@this).item == ((IntegerLiteralValue.U64)obj).item;
      default:
        return ((IntegerLiteralValue.I8)@this).item == ((IntegerLiteralValue.I8)obj).item;
      }
    }

    /// <summary>
    /// Ranks import directives as ImportAllDirective 0, ImportSubsetDirective 1 and ImportAs 2.
    /// Different cases return the rank difference, so ImportAs against ImportAllDirective gives 2.
    /// Results are not clamped to -1, 0 or 1, so callers should test only the sign.
    /// </summary>
    internal static int CompareImportDirectives(ImportDirective @this, ImportDirective obj, Unit unitVar)
    {
      int v = ((@this is ImportDirective.ImportAs) ? 2 : ((@this is ImportDirective.ImportSubsetDirective) ? 1 : 0));
      int v2 = ((obj is ImportDirective.ImportAs) ? 2 : ((obj is ImportDirective.ImportSubsetDirective) ? 1 : 0));
      if (v == v2)
      {
        if (@this is ImportDirective.ImportSubsetDirective)
        {
          var i2 = (ImportDirective.ImportSubsetDirective)@this;
          var o2 = (ImportDirective.ImportSubsetDirective)obj;
          // The first string decides the order. The ordinal comparison compares character codes
          // and ignores culture.
          int num = string.CompareOrdinal(i2.item1, o2.item1);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          FSharpList<string> item3 = i2.item2;
          FSharpList<string> item2 = o2.item2;
          // The string lists are compared only when the first strings tie, element by element,
          // using F#'s generic comparer.
          return item3.CompareTo(item2, LanguagePrimitives.GenericComparer);
        }
        if (@this is ImportDirective.ImportAs)
        {
          var i3 = (ImportDirective.ImportAs)@this;
          var o3 = (ImportDirective.ImportAs)obj;
          int num2 = string.CompareOrdinal(i3.item1, o3.item1);
          if (num2 < 0)
          {
            return num2;
          }
          if (num2 > 0)
          {
            return num2;
          }
          // The alias string breaks ties between ImportAs directives that share the same first
          // string.
          return string.CompareOrdinal(i3.item2, o3.item2);
        }
        // Only ImportAllDirective is left at this point, since the ranks match and the other two
        // cases have returned.
        var i = (ImportDirective.ImportAllDirective)@this;
        return string.CompareOrdinal(i.item, ((ImportDirective.ImportAllDirective)obj).item);
      }
      return v - v2;
    }

    /// <summary>
    /// Matches CompareImportDirectives, except that the supplied comparer orders the
    /// ImportSubsetDirective lists. Every string is still compared ordinally.
    /// </summary>
    internal static int CompareImportDirectivesWithComparer(IComparer comp, ImportDirective @this, ImportDirective objTemp, Unit unitVar)
    {
      int v = ((@this is ImportDirective.ImportAs) ? 2 : ((@this is ImportDirective.ImportSubsetDirective) ? 1 : 0));
      int v2 = ((objTemp is ImportDirective.ImportAs) ? 2 : ((objTemp is ImportDirective.ImportSubsetDirective) ? 1 : 0));
      if (v == v2)
      {
        if (@this is ImportDirective.ImportSubsetDirective)
        {
          var i2 = (ImportDirective.ImportSubsetDirective)@this;
          var o2 = (ImportDirective.ImportSubsetDirective)objTemp;
          int num = string.CompareOrdinal(i2.item1, o2.item1);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          FSharpList<string> item3 = i2.item2;
          FSharpList<string> item2 = o2.item2;
          return item3.CompareTo(item2, comp);
        }
        if (@this is ImportDirective.ImportAs)
        {
          var i3 = (ImportDirective.ImportAs)@this;
          var o3 = (ImportDirective.ImportAs)objTemp;
          int num2 = string.CompareOrdinal(i3.item1, o3.item1);
          if (num2 < 0)
          {
            return num2;
          }
          if (num2 > 0)
          {
            return num2;
          }
          return string.CompareOrdinal(i3.item2, o3.item2);
        }
        var i = (ImportDirective.ImportAllDirective)@this;
        return string.CompareOrdinal(i.item, ((ImportDirective.ImportAllDirective)objTemp).item);
      }
      return v - v2;
    }

    /// <summary>
    /// Seeds the hash with the rank used by the comparison methods and folds in each field. A null
    /// string contributes 0. ImportSubsetDirective mixes in the list hash, computed with comp,
    /// before the module string. ImportAs mixes in item2 before item1, so swapping these steps
    /// would change every hash.
    /// </summary>
    internal static int GetImportDirectiveHash(IEqualityComparer comp, ImportDirective @this, Unit unitVar)
    {
      int num = 0;
      if (@this is ImportDirective.ImportSubsetDirective)
      {
        var i2 = (ImportDirective.ImportSubsetDirective)@this;
        num = 1;
        // With seed 1, the shift term is (1 << 6) + (1 >> 2) = 64, so this step gives -1640531527
        // + (list hash + 64).
        num = -1640531527 + (i2.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        string item3 = i2.item1;
        int num5 = item3 == null ? 0 : item3.GetHashCode();
        num = -1640531527 + (num5 + ((num << 6) + (num >> 2)));
        return num;
      }
      if (@this is ImportDirective.ImportAs)
      {
        var i3 = (ImportDirective.ImportAs)@this;
        num = 2;
        string item4 = i3.item2;
        int num7 = item4 == null ? 0 : item4.GetHashCode();
        // With seed 2, the shift term is 128. The next step then uses the updated num, so each
        // field's contribution depends on the fields already mixed in.
        num = -1640531527 + (num7 + ((num << 6) + (num >> 2)));
        string item5 = i3.item1;
        int num9 = item5 == null ? 0 : item5.GetHashCode();
        num = -1640531527 + (num9 + ((num << 6) + (num >> 2)));
        return num;
      }
      var i = (ImportDirective.ImportAllDirective)@this;
      // Seed 0 makes the shift term 0, so this hash is -1640531527 plus the string's hash code, or
      // exactly -1640531527 when item is null.
      num = 0;
      string item = i.item;
      int num3 = item == null ? 0 : item.GetHashCode();
      num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
      return num;
    }
  }
}
