/*
 * Converts numeric literal values into text, classifies them as float or integer, narrows them to
 * a 32-bit int and negates them. The literal is a tagged union of signed and unsigned integers
 * from 8 to 64 bits, plus 32- and 64-bit floats. Each function switches on Tag, where 0 to 7 are
 * I8, I16, I32, I64, U8, U16, U32 and U64, and 8 and 9 are F32 and F64. It then casts to the
 * matching case class to read its item. The functions share no state and can be called in any
 * order.
 */
using System;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class NumberLiteralModule
  {
    /// <summary>
    /// Formats with F# printf and appends a suffix only for I64 ("L"), U64 ("UL") and F32 ("F").
    /// For example, 5 as I64 gives "5L", and 5 as any other integer kind gives plain "5".
    /// </summary>
    public static string stringOfNumberLiteral(NumberLiteral _arg1)
    {
      switch (_arg1.Tag)
      {
        case 1:
        {
          var _0 = (NumberLiteral.I16)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<short, string>>(new PrintfFormat<FSharpFunc<short, string>, Unit, string, string, short>("%d")).Invoke(x);
        }

        case 2:
        {
          var _0 = (NumberLiteral.I32)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<int, string>>(new PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>("%d")).Invoke(x);
        }

        case 3:
        {
          var _0 = (NumberLiteral.I64)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<long, string>>(new PrintfFormat<FSharpFunc<long, string>, Unit, string, string, long>("%dL")).Invoke(x);
        }

        case 4:
        {
          var _0 = (NumberLiteral.U8)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<byte, string>>(new PrintfFormat<FSharpFunc<byte, string>, Unit, string, string, byte>("%u")).Invoke(x);
        }

        case 5:
        {
          var _0 = (NumberLiteral.U16)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<ushort, string>>(new PrintfFormat<FSharpFunc<ushort, string>, Unit, string, string, ushort>("%u")).Invoke(x);
        }

        case 6:
        {
          var _0 = (NumberLiteral.U32)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<uint, string>>(new PrintfFormat<FSharpFunc<uint, string>, Unit, string, string, uint>("%u")).Invoke(x);
        }

        case 7:
        {
          var _0 = (NumberLiteral.U64)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<ulong, string>>(new PrintfFormat<FSharpFunc<ulong, string>, Unit, string, string, ulong>("%uUL")).Invoke(x);
        }

        case 8:
        {
          var _0 = (NumberLiteral.F32)_arg1;
          var item = _0.item;
          var x = item;
          // %f prints six decimals by default, so 1.5 as F32 gives "1.500000F"; the F64 case uses
          // the same precision with no suffix, giving "1.500000".
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<float, string>>(new PrintfFormat<FSharpFunc<float, string>, Unit, string, string, float>("%fF")).Invoke(x);
        }

        case 9:
        {
          var _0 = (NumberLiteral.F64)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%f")).Invoke(x);
        }

        default:
        {
          // Tag 0 (I8) lands here; a tag outside 0 to 9 would also reach this cast and throw
          // InvalidCastException.
          var _0 = (NumberLiteral.I8)_arg1;
          var item = _0.item;
          var x = item;
          return PrintfModule.PrintFormatToStringThen<FSharpFunc<sbyte, string>>(new PrintfFormat<FSharpFunc<sbyte, string>, Unit, string, string, sbyte>("%d")).Invoke(x);
        }
      }
    }

    /// <summary>
    /// True only for tags 8 and 9 (F32 and F64); isInteger below returns the exact opposite for
    /// every tag.
    /// </summary>
    public static bool isFloat(NumberLiteral _arg1)
    {
      switch (_arg1.Tag)
      {
        case 8:
        {
          return true;
        }

        case 9:
        {
          return true;
        }

        default:
        {
          return false;
        }
      }
    }

    public static bool isInteger(NumberLiteral x)
    {
      switch (x.Tag)
      {
        case 8:
        {
          return false;
        }

        case 9:
        {
          return false;
        }

        default:
        {
          return true;
        }
      }
    }

    /// <summary>
    /// Narrower kinds widen without loss, but I64, U32 and U64 go through explicit casts that keep
    /// only the low 32 bits in the default unchecked context. For example, U32 4294967295 becomes
    /// -1 and I64 4294967296 becomes 0.
    /// </summary>
    public static int asInt32(NumberLiteral _arg1)
    {
      switch (_arg1.Tag)
      {
        case 0:
        {
          var _0 = (NumberLiteral.I8)_arg1;
          var item = _0.item;
          return item;
        }

        case 1:
        {
          var _0 = (NumberLiteral.I16)_arg1;
          var item = _0.item;
          return item;
        }

        case 2:
        {
          var item = ((NumberLiteral.I32)_arg1).item;
          return item;
        }

        case 3:
        {
          var _0 = (NumberLiteral.I64)_arg1;
          var item = _0.item;
          return (int)item;
        }

        case 4:
        {
          var _0 = (NumberLiteral.U8)_arg1;
          var item = _0.item;
          return item;
        }

        case 5:
        {
          var _0 = (NumberLiteral.U16)_arg1;
          var item = _0.item;
          return item;
        }

        case 6:
        {
          var _0 = (NumberLiteral.U32)_arg1;
          var item = _0.item;
          return (int)item;
        }

        case 7:
        {
          var _0 = (NumberLiteral.U64)_arg1;
          var item = _0.item;
          return (int)item;
        }

        default:
        {
          // Tags 8 and 9 reach here, so a float literal throws instead of being rounded; test
          // isInteger first to avoid this.
          throw new Exception("Cannot convert float to int32");
        }
      }
    }

    /// <summary>
    /// Keeps the literal's kind: each signed or float case is negated and wrapped again in the same
    /// case.
    /// </summary>
    public static NumberLiteral neg(NumberLiteral _arg1)
    {
      switch (_arg1.Tag)
      {
        case 0:
        {
          var _0 = (NumberLiteral.I8)_arg1;
          var item = _0.item;
          var n = item;
          // The sbyte is promoted to int, negated and cast back, so -128 wraps to -128 rather than
          // becoming 128. The short case does the same with -32768, and I32 and I64 MinValue also
          // negate to themselves when unchecked.
          var x = (sbyte)-n;
          return NumberLiteral.NewI8(x);
        }

        case 1:
        {
          var _0 = (NumberLiteral.I16)_arg1;
          var item = _0.item;
          var n = item;
          var x = (short)-n;
          return NumberLiteral.NewI16(x);
        }

        case 2:
        {
          var _0 = (NumberLiteral.I32)_arg1;
          var item = _0.item;
          var n = item;
          var x = -n;
          return NumberLiteral.NewI32(x);
        }

        case 3:
        {
          var _0 = (NumberLiteral.I64)_arg1;
          var item = _0.item;
          var n = item;
          var x = -n;
          return NumberLiteral.NewI64(x);
        }

        case 8:
        {
          var _0 = (NumberLiteral.F32)_arg1;
          var item = _0.item;
          var n = item;
          // Float negation flips the sign, so 0.0 becomes -0.0 and NaN stays NaN.
          var x = -n;
          return NumberLiteral.NewF32(x);
        }

        case 9:
        {
          var _0 = (NumberLiteral.F64)_arg1;
          var item = _0.item;
          var n = item;
          var x = -n;
          return NumberLiteral.NewF64(x);
        }

        // Tags 4 to 7 (U8 to U64) land here and throw, because a negated unsigned value could not
        // be stored in the same kind.
        default:
        {
          throw new Exception("Cannot negate unsigned literals");
        }
      }
    }
  }
}
