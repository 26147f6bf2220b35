/*
 * Gives a source position its structural equality, hashing and ordering. Comparison orders by
 * line, then column, then file, so positions in one file sort in reading order. Equality and
 * hashing use the same three fields, so equal positions hash alike.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  /// <summary>
  /// F# record compiled to a class: a 1-based line and column in a source file (no file for
  /// built-in positions). Equality, hashing and ordering are structural, field by field.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class SourcePos : IEquatable<SourcePos>, IStructuralEquatable, IComparable<SourcePos>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Lines and columns start at 1, as the lexer tests show for the first token.
    /// </summary>
    internal readonly int line;
    internal readonly int column;
    /// <summary>
    /// None is null at run time, which the hash and equality code below tests for directly.
    /// </summary>
    internal readonly FSharpOption<string> file;

    public SourcePos(int line, int column, FSharpOption<string> file)
    {
      this.line = line;
      this.column = column;
      this.file = file;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int Line => line;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int Column => column;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<string> File => file;

    public override string ToString() => SourcePosModule.toString(this);

    public int CompareTo(SourcePos obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((SourcePos)obj);

    public int CompareTo(object obj, IComparer comp)
    {
      // A null argument sorts before every position.
      if (obj == null)
        return 1;
      var other = (SourcePos)obj;
      int c = line.CompareTo(other.line);
      if (c != 0)
        return c;
      c = column.CompareTo(other.column);
      if (c != 0)
        return c;
      // Reached only when line and column both tie, so the file name decides the order last.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, file, other.file);
    }

    public int GetHashCode(IEqualityComparer comp)
      => (line * 31 + column) * 31 + (file == null ? 0 : file.Value.GetHashCode());

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(SourcePos obj)
      => obj != null && line == obj.line && column == obj.column && FSharpOption<string>.GetTag(file) == FSharpOption<string>.GetTag(obj.file) && (file == null || file.Value == obj.file.Value);

    /// <summary>
    /// The comparer argument is not used, so this always gives the same answer as plain Equals.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as SourcePos);

    public override bool Equals(object obj) => Equals(obj as SourcePos);
  }
}
