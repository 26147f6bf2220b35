/*
 * Represents a typed number literal as an abstract base carrying an integer tag, plus ten sealed
 * nested subclasses that each fix their tag through base(n) and hold one value. The New* factories
 * are how code outside this assembly creates values. The parser's NumberExpr switches on Tag and
 * casts to the matching subclass, so each tag must stay paired with its subclass. Comparison and
 * equality check the tag first and hand same-tag pairs to Build.NumberLiteralComparison; text
 * comes from NumberLiteralModule.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  /// <summary>
  /// F# union of the number literal kinds, tags 0 to 9: I8, I16, I32, I64, U8, U16, U32, U64, F32,
  /// F64, each case holding its value as `item`. Ordering, hashing and equality within a case are
  /// Build.NumberLiteralComparison's; different cases order by tag.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class NumberLiteral : IEquatable<NumberLiteral>, IStructuralEquatable, IComparable<NumberLiteral>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Set only by each case's constructor through the base constructor; the Is* properties and
    /// cross-case ordering read it.
    /// </summary>
    internal readonly int _tag;

    internal NumberLiteral(int _tag) { this._tag = _tag; }

    public int Tag => _tag;

    /// <summary>
    /// The factories return the base type. Code that needs the value tests Tag or an Is* property,
    /// then casts to the nested class, as I8 here, to read Item.
    /// </summary>
    public static NumberLiteral NewI8(sbyte item) => new I8(item);
    public bool IsI8 => _tag == 0;

    [Serializable]
    public sealed class I8 : NumberLiteral
    {
      internal readonly sbyte item;
      /// <summary>
      /// Passing 0 to the base is what makes Tag 0 and IsI8 true for this case.
      /// </summary>
      internal I8(sbyte item) : base(0) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public sbyte Item => item;
    }

    public static NumberLiteral NewI16(short item) => new I16(item);
    public bool IsI16 => _tag == 1;

    [Serializable]
    public sealed class I16 : NumberLiteral
    {
      internal readonly short item;
      internal I16(short item) : base(1) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public short Item => item;
    }

    public static NumberLiteral NewI32(int item) => new I32(item);
    public bool IsI32 => _tag == 2;

    [Serializable]
    public sealed class I32 : NumberLiteral
    {
      internal readonly int item;
      internal I32(int item) : base(2) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public int Item => item;
    }

    public static NumberLiteral NewI64(long item) => new I64(item);
    public bool IsI64 => _tag == 3;

    [Serializable]
    public sealed class I64 : NumberLiteral
    {
      internal readonly long item;
      internal I64(long item) : base(3) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      public long Item => item;
    }

    public static NumberLiteral NewU8(byte item) => new U8(item);
    public bool IsU8 => _tag == 4;

    [Serializable]
    public sealed class U8 : NumberLiteral
    {
      internal readonly byte item;
      internal U8(byte item) : base(4) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
      public byte Item => item;
    }

    public static NumberLiteral NewU16(ushort item) => new U16(item);
    public bool IsU16 => _tag == 5;

    [Serializable]
    public sealed class U16 : NumberLiteral
    {
      internal readonly ushort item;
      internal U16(ushort item) : base(5) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
      public ushort Item => item;
    }

    public static NumberLiteral NewU32(uint item) => new U32(item);
    public bool IsU32 => _tag == 6;

    [Serializable]
    public sealed class U32 : NumberLiteral
    {
      internal readonly uint item;
      internal U32(uint item) : base(6) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
      public uint Item => item;
    }

    public static NumberLiteral NewU64(ulong item) => new U64(item);
    public bool IsU64 => _tag == 7;

    [Serializable]
    public sealed class U64 : NumberLiteral
    {
      internal readonly ulong item;
      internal U64(ulong item) : base(7) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
      public ulong Item => item;
    }

    public static NumberLiteral NewF32(float item) => new F32(item);
    public bool IsF32 => _tag == 8;

    [Serializable]
    public sealed class F32 : NumberLiteral
    {
      internal readonly float item;
      internal F32(float item) : base(8) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
      public float Item => item;
    }

    public static NumberLiteral NewF64(double item) => new F64(item);
    public bool IsF64 => _tag == 9;

    [Serializable]
    public sealed class F64 : NumberLiteral
    {
      internal readonly double item;
      internal F64(double item) : base(9) { this.item = item; }
      [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
      public double Item => item;
    }

    public override string ToString() => NumberLiteralModule.stringOfNumberLiteral(this);

    /// <summary>
    /// A null argument gives 1. Values of different cases order by tag alone, whatever the values:
    /// NewI8(100) compared with NewF64(-1.0) is 0.CompareTo(9), which is -1. Only same-case pairs
    /// reach the comparison helper.
    /// </summary>
    public int CompareTo(NumberLiteral obj)
      => obj == null ? 1 : _tag != obj._tag ? _tag.CompareTo(obj._tag) : Build.NumberLiteralComparison.CompareTo(this, obj, null);

    /// <summary>
    /// The cast throws InvalidCastException for a non-NumberLiteral; null becomes the null case
    /// above.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((NumberLiteral)obj);

    public int CompareTo(object obj, IComparer comp)
    {
      var other = (NumberLiteral)obj;
      // The structural form orders cases the same way but passes the caller's comparer through for
      // same-case values.
      return other == null ? 1 : _tag != other._tag ? _tag.CompareTo(other._tag) : Build.NumberLiteralComparison.CompareWithComparer(comp, this, other, null);
    }

    public int GetHashCode(IEqualityComparer comp) => Build.NumberLiteralComparison.HashWithComparer(comp, this, null);

    /// <summary>
    /// The parameterless hash reuses the structural one with F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Typed equality, which Equals(object) also reaches, requires the same tag and then calls
    /// AreEqualNanAware. The structural Equals below ignores its comparer and calls AreEqual, so
    /// the two paths use different helpers.
    /// </summary>
    public bool Equals(NumberLiteral obj) => obj != null && _tag == obj._tag && Build.NumberLiteralComparison.AreEqualNanAware(this, obj, null);

    /// <summary>
    /// The `is` pattern makes null or a non-NumberLiteral return false here, whereas
    /// CompareTo(object) throws for the wrong type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
      => obj is NumberLiteral other && _tag == other._tag && Build.NumberLiteralComparison.AreEqual(this, other, null);

    /// <summary>
    /// An object of another type becomes null through `as`, so it compares unequal instead of
    /// raising an error.
    /// </summary>
    public override bool Equals(object obj) => Equals(obj as NumberLiteral);
  }
}
