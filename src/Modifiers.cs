/*
 * Defines two two-case modifier unions, each case a single shared instance created by a static
 * property initializer. Every equality, hash and ordering member reduces to comparing the integer
 * tag, so two instances with the same tag are interchangeable. The parser picks
 * ScopeModifier.Internal when `internal` precedes a top-level item and StorageModifier.Mutable for
 * a `var` field.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  /// <summary>
  /// F# module of the two declaration modifiers, each a union of field-less cases backed by one
  /// shared instance per case; equality and ordering follow the tag.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Modifiers
  {
    /// <summary>
    /// Tag 0 immutable (let, plain record field), tag 1 mutable (var).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class StorageModifier : IEquatable<StorageModifier>, IStructuralEquatable, IComparable<StorageModifier>, IComparable, IStructuralComparable
    {
      internal readonly int _tag;
      internal StorageModifier(int _tag) { this._tag = _tag; }
      public int Tag => _tag;
      /// <summary>
      /// These two properties hold the shared cases. Equals compares tags, so a separately
      /// constructed StorageModifier(1) inside this assembly still equals Mutable.
      /// </summary>
      public static StorageModifier Immutable { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new StorageModifier(0);
      public static StorageModifier Mutable { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get; } = new StorageModifier(1);
      public bool IsImmutable => _tag == 0;
      public bool IsMutable => _tag == 1;
      public bool Equals(StorageModifier obj) => obj != null && _tag == obj._tag;
      public override bool Equals(object obj) => Equals(obj as StorageModifier);
      public override int GetHashCode() => _tag;
      /// <summary>
      /// Null sorts first: Immutable.CompareTo(null) is 1, and Immutable.CompareTo(Mutable) is
      /// 0.CompareTo(1), which is -1.
      /// </summary>
      public int CompareTo(StorageModifier obj) => obj == null ? 1 : _tag.CompareTo(obj._tag);
      /// <summary>
      /// The cast throws InvalidCastException for an object of another type; null casts to null and
      /// gives 1.
      /// </summary>
      public int CompareTo(object obj) => CompareTo((StorageModifier)obj);
      /// <summary>
      /// The comparer argument is ignored here and in the structural Equals and GetHashCode, so
      /// they agree with the plain members.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) => CompareTo((StorageModifier)obj);
      public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as StorageModifier);
      public int GetHashCode(IEqualityComparer comp) => _tag;
      /// <summary>
      /// Any tag other than 1 prints as "Immutable".
      /// </summary>
      public override string ToString() => IsMutable ? "Mutable" : "Immutable";
    }

    /// <summary>
    /// Tag 0 exported (the default), tag 1 internal (declared with `internal`).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ScopeModifier : IEquatable<ScopeModifier>, IStructuralEquatable, IComparable<ScopeModifier>, IComparable, IStructuralComparable
    {
      internal readonly int _tag;
      internal ScopeModifier(int _tag) { this._tag = _tag; }
      public int Tag => _tag;
      public static ScopeModifier Exported { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new ScopeModifier(0);
      public static ScopeModifier Internal { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get; } = new ScopeModifier(1);
      public bool IsExported => _tag == 0;
      public bool IsInternal => _tag == 1;
      public bool Equals(ScopeModifier obj) => obj != null && _tag == obj._tag;
      public override bool Equals(object obj) => Equals(obj as ScopeModifier);
      public override int GetHashCode() => _tag;
      /// <summary>
      /// Ordering is by tag as in StorageModifier: Exported (0) before Internal (1), and any
      /// instance after null.
      /// </summary>
      public int CompareTo(ScopeModifier obj) => obj == null ? 1 : _tag.CompareTo(obj._tag);
      public int CompareTo(object obj) => CompareTo((ScopeModifier)obj);
      public int CompareTo(object obj, IComparer comp) => CompareTo((ScopeModifier)obj);
      public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as ScopeModifier);
      public int GetHashCode(IEqualityComparer comp) => _tag;
      /// <summary>
      /// Any tag other than 1 prints as "Exported".
      /// </summary>
      public override string ToString() => IsInternal ? "Internal" : "Exported";
    }
  }
}
