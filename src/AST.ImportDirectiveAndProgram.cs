/*
 * Defines immutable-looking syntax tree nodes for import directives and whole programs, with
 * debugger views and structural equality, ordering and hashing. ImportDirective is a closed set of
 * cases told apart by Tag: a case holding one string, a case holding a string plus a list of
 * strings, and an ImportAs case holding two strings. Outside the assembly, values come only from
 * the static New… factories. Program bundles an import list, an optional module name, a body and
 * the source text, and compares, hashes and equates itself field by field through FSharp.Core list
 * and option helpers. The proxies nested in RealLiteralValue give the debugger a view of its F32
 * and F64 cases.
 */
namespace DyScriptCompiler
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;

  public static partial class AST
  {
    public abstract partial class RealLiteralValue : IEquatable<AST.RealLiteralValue>, IStructuralEquatable, IComparable<AST.RealLiteralValue>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Debugger view for the F32 case: it wraps the case object and shows its float payload as
      /// Item, while the raw reference stays hidden.
      /// </summary>
      [SpecialName]
      internal class F32DebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AST.RealLiteralValue.F32 _obj;
        /// <summary>
        /// DynamicDependency keeps RealLiteralValue's fields and properties from being trimmed
        /// away, so the proxy can still read them at run time.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DyScriptCompiler.AST.RealLiteralValue))]
        [DebuggerNonUserCode]
        public F32DebugProxy(AST.RealLiteralValue.F32 _obj)
          : base()
        {
          // Only the reference is kept, and Item reads through it on each access, so the view
          // always reflects the wrapped object.
          this._obj = _obj;
        }
        /// <summary>
        /// The mapping marks this as variant 0, field 0: the first field of the first case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public float Item => this._obj.Item;
      }
      /// <summary>
      /// Same shape as F32DebugProxy, for the F64 case and its double payload.
      /// </summary>
      [SpecialName]
      internal class F64DebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AST.RealLiteralValue.F64 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DyScriptCompiler.AST.RealLiteralValue))]
        [DebuggerNonUserCode]
        public F64DebugProxy(AST.RealLiteralValue.F64 _obj)
          : base()
        {
          this._obj = _obj;
        }
        /// <summary>
        /// Variant 1, field 0 in the mapping, matching the F64 case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public double Item => this._obj.Item;
      }
    }
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class ImportDirective : IEquatable<ImportDirective>, IStructuralEquatable, IComparable<ImportDirective>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case with Tag 0, carrying one string that is exposed read-only as Item.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(DyScriptCompiler.AST.ImportDirective.ImportAllDebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ImportAllDirective : DyScriptCompiler.AST.ImportDirective
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DyScriptCompiler.AST.ImportDirective))]
        [DebuggerNonUserCode]
        internal ImportAllDirective(string item)
          : base()
        {
          // There is no null check, and Equals compares this field with ==, so two cases holding
          // null items count as equal.
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item => this.item;
      }
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(DyScriptCompiler.AST.ImportDirective.ImportSubsetDebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public partial class ImportSubsetDirective : DyScriptCompiler.AST.ImportDirective
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item1;
        /// <summary>
        /// An immutable FSharpList, which Equals compares element by element rather than by
        /// reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<string> item2;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DyScriptCompiler.AST.ImportDirective))]
        [DebuggerNonUserCode]
        internal ImportSubsetDirective(string item1, FSharpList<string> item2)
          : base()
        {
          this.item1 = item1;
          this.item2 = item2;
        }
        /// <summary>
        /// Variant 1, field 0 in the mapping: the first field of the Tag 1 case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item1 => this.item1;
      }
      /// <summary>
      /// Because the base constructor is internal, code outside the assembly cannot add new cases,
      /// which keeps the Tag values 0 to 2 exhaustive.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DyScriptCompiler.AST.ImportDirective))]
      [DebuggerNonUserCode]
      internal ImportDirective()
        : base()
      {
      }
      /// <summary>
      /// Returns the base type, so callers tell cases apart through Tag or the Is… properties
      /// rather than the concrete class.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      public static AST.ImportDirective NewImportAllDirective(string item) => new AST.ImportDirective.ImportAllDirective(item);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsImportAllDirective => this is AST.ImportDirective.ImportAllDirective;
      /// <summary>
      /// The list is stored as passed; since FSharpList is immutable, later changes cannot reach
      /// the directive through it.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static AST.ImportDirective NewImportSubsetDirective(string item1, FSharpList<string> item2) => new AST.ImportDirective.ImportSubsetDirective(item1, item2);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsImportSubsetDirective => this is AST.ImportDirective.ImportSubsetDirective;
      /// <summary>
      /// Both strings are stored in order as item1 and item2, and Equals compares them in that same
      /// order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerNonUserCode]
      public static AST.ImportDirective NewImportAs(string item1, string item2) => new AST.ImportDirective.ImportAs(item1, item2);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsImportAs => this is AST.ImportDirective.ImportAs;
      /// <summary>
      /// Tag is worked out by type tests: ImportAs gives 2, ImportSubsetDirective gives 1, and
      /// anything else gives 0. For example, NewImportSubsetDirective("m", list) yields 1. Both
      /// Equals methods repeat this test to check that the cases match before reading fields.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag => this is AST.ImportDirective.ImportAs ? 2 : (this is AST.ImportDirective.ImportSubsetDirective ? 1 : 0);
      /// <summary>
      /// Backs the DebuggerDisplay attribute, using the "%+0.8A" structured format rather than
      /// ToString's "%+A".
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.ImportDirective, string>>(new PrintfFormat<FSharpFunc<AST.ImportDirective, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      /// <summary>
      /// A new format object is built on each call, so ToString allocates every time it runs.
      /// </summary>
      [DebuggerNonUserCode]
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.ImportDirective, string>>(new PrintfFormat<FSharpFunc<AST.ImportDirective, string>, Unit, string, string, AST.ImportDirective>("%+A")).Invoke(this);
      /// <summary>
      /// A non-null value sorts after a null argument by returning 1. Otherwise the work goes to
      /// AST.CompareImportDirectives, with null as its third argument.
      /// </summary>
      public int CompareTo(AST.ImportDirective obj) => this == null ? (obj != null ? -1 : 0) : (obj == null ? 1 : AST.CompareImportDirectives(this, obj, null));
      /// <summary>
      /// The cast throws InvalidCastException for another type, while a null argument passes
      /// through and sorts first.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((AST.ImportDirective) obj);
      public int CompareTo(object obj, IComparer comp)
      {
        AST.ImportDirective other = (AST.ImportDirective) obj;
        // Follows the same null rules as CompareTo(ImportDirective), but passes comp on to the
        // comparer-aware helper.
        return this == null ? (other != null ? -1 : 0) : (other == null ? 1 : AST.CompareImportDirectivesWithComparer(comp, this, other, null));
      }
      /// <summary>
      /// A null receiver hashes to 0. Otherwise hashing is delegated to AST.GetImportDirectiveHash
      /// with the caller's comparer.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : AST.GetImportDirectiveHash(comp, this, null);
      /// <summary>
      /// Uses GenericEqualityComparer, so this agrees with GetHashCode(comp) when that comparer is
      /// passed. It is sealed so that cases cannot change it.
      /// </summary>
      [DebuggerNonUserCode]
      public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      public bool Equals(AST.ImportDirective obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            // Both sides are reduced to the same tag numbers as Tag, so mismatched cases fail
            // before any field cast.
            int num1 = this is AST.ImportDirective.ImportAs ? 2 : (this is AST.ImportDirective.ImportSubsetDirective ? 1 : 0);
            int num2 = obj is AST.ImportDirective.ImportAs ? 2 : (obj is AST.ImportDirective.ImportSubsetDirective ? 1 : 0);
            // Once the tags match, each case compares its own fields. ImportSubsetDirective
            // compares item1 ordinally and its lists element by element through comp. ImportAs
            // compares both strings, and the remaining case compares its single item. For example,
            // ("m", ["x"]) against ("m", ["x"; "y"]) fails on the list.
            return num1 == num2 && (!(this is AST.ImportDirective.ImportAllDirective) ? (!(this is AST.ImportDirective.ImportSubsetDirective) ? (!(this is AST.ImportDirective.ImportAs) ? ((AST.ImportDirective.ImportAllDirective) this).item == ((AST.ImportDirective.ImportAllDirective) obj).item : string.Equals(((AST.ImportDirective.ImportAs) this).item1, ((AST.ImportDirective.ImportAs) obj).item1) && string.Equals(((AST.ImportDirective.ImportAs) this).item2, ((AST.ImportDirective.ImportAs) obj).item2)) : string.Equals(((AST.ImportDirective.ImportSubsetDirective) this).item1, ((AST.ImportDirective.ImportSubsetDirective) obj).item1) && ((AST.ImportDirective.ImportSubsetDirective) this).item2.Equals((object) ((AST.ImportDirective.ImportSubsetDirective) obj).item2, comp)) : ((AST.ImportDirective.ImportAllDirective) this).item == ((AST.ImportDirective.ImportAllDirective) obj).item);
          }
          // A non-null value never equals null.
          return false;
        }
        // Two nulls are equal.
        return obj == null;
      }
      /// <summary>
      /// A null argument or any other type gives false without attempting the cast.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) => obj is AST.ImportDirective && this.Equals((AST.ImportDirective) obj, comp);
      /// <summary>
      /// This mirrors Equals(obj, comp), except that the lists are compared with
      /// GenericEqualityERIntrinsic instead of a caller-supplied comparer.
      /// </summary>
      public bool Equals(AST.ImportDirective obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num1 = this is AST.ImportDirective.ImportAs ? 2 : (this is AST.ImportDirective.ImportSubsetDirective ? 1 : 0);
            int num2 = obj is AST.ImportDirective.ImportAs ? 2 : (obj is AST.ImportDirective.ImportSubsetDirective ? 1 : 0);
            // The case-by-case comparison is the same as in the comparer overload; only the list
            // equality differs.
            return num1 == num2 && (!(this is AST.ImportDirective.ImportAllDirective) ? (!(this is AST.ImportDirective.ImportSubsetDirective) ? (!(this is AST.ImportDirective.ImportAs) ? ((AST.ImportDirective.ImportAllDirective) this).item == ((AST.ImportDirective.ImportAllDirective) obj).item : string.Equals(((AST.ImportDirective.ImportAs) this).item1, ((AST.ImportDirective.ImportAs) obj).item1) && string.Equals(((AST.ImportDirective.ImportAs) this).item2, ((AST.ImportDirective.ImportAs) obj).item2)) : string.Equals(((AST.ImportDirective.ImportSubsetDirective) this).item1, ((AST.ImportDirective.ImportSubsetDirective) obj).item1) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(((AST.ImportDirective.ImportSubsetDirective) this).item2, ((AST.ImportDirective.ImportSubsetDirective) obj).item2)) : ((AST.ImportDirective.ImportAllDirective) this).item == ((AST.ImportDirective.ImportAllDirective) obj).item);
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Routes to the typed Equals, so it uses the same non-comparer list equality.
      /// </summary>
      [DebuggerNonUserCode]
      public sealed override bool Equals(object obj) => obj is AST.ImportDirective && this.Equals((AST.ImportDirective) obj);
    }
    /// <summary>
    /// Record of four fields, filled once by the constructor and read through lower-case
    /// properties. Ordering, hashing and equality all use every field.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Program : IEquatable<AST.Program>, IStructuralEquatable, IComparable<AST.Program>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<AST.ImportDirective> importList;
      /// <summary>
      /// Optional module name, compared and hashed through the generic option helpers rather than
      /// directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<string> moduleNameOption;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<AST.TypeDeclOrStat> programBody;
      /// <summary>
      /// Source text, used as the final tie-breaker in CompareTo and as the first input to the
      /// hash.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string sourceText;
      /// <summary>
      /// Arguments are stored as given, with no validation or copying.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DyScriptCompiler.AST.Program))]
      public Program(FSharpList<AST.ImportDirective> imports, FSharpOption<string> moduleName, FSharpList<AST.TypeDeclOrStat> program, string source)
        : base()
      {
        this.importList = imports;
        this.moduleNameOption = moduleName;
        this.programBody = program;
        this.sourceText = source;
      }
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpList<AST.ImportDirective> imports => this.importList;
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpOption<string> moduleName => this.moduleNameOption;
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpList<AST.TypeDeclOrStat> program => this.programBody;
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public string source => this.sourceText;
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.Program, string>>(new PrintfFormat<FSharpFunc<AST.Program, string>, Unit, string, string, AST.Program>("%+A")).Invoke(this);
      /// <summary>
      /// Fields are compared in declaration order (imports, module name, body, then source), and
      /// the first nonzero result wins. For example, two programs with equal imports and module
      /// name are ordered by their bodies, and source text only breaks a remaining tie.
      /// </summary>
      public int CompareTo(AST.Program obj)
      {
        if (this == null)
          return obj != null ? -1 : 0;
        if (obj == null)
          return 1;
        int importsOrder = this.importList.CompareTo((object) obj.importList, LanguagePrimitives.GenericComparer);
        if (importsOrder != 0)
          return importsOrder;
        int moduleOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, this.moduleNameOption, obj.moduleNameOption);
        if (moduleOrder != 0)
          return moduleOrder;
        int bodyOrder = this.programBody.CompareTo((object) obj.programBody, LanguagePrimitives.GenericComparer);
        if (bodyOrder != 0)
          return bodyOrder;
        // An ordinal comparison uses character codes, so "B" sorts before "a" (66 against 97),
        // whatever the culture.
        return string.CompareOrdinal(this.sourceText, obj.sourceText);
      }
      public int CompareTo(object obj) => this.CompareTo((AST.Program) obj);
      /// <summary>
      /// Uses the same field order as CompareTo(Program), but with comp for the lists and the
      /// option. The source text is still compared ordinally, whatever comp is.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // Throws InvalidCastException when obj is not a Program.
        AST.Program program = (AST.Program) obj;
        if (this == null)
          return program != null ? -1 : 0;
        if (program == null)
          return 1;
        int importsOrder = this.importList.CompareTo((object) program.importList, comp);
        if (importsOrder != 0)
          return importsOrder;
        int moduleOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this.moduleNameOption, program.moduleNameOption);
        if (moduleOrder != 0)
          return moduleOrder;
        int bodyOrder = this.programBody.CompareTo((object) program.programBody, comp);
        if (bodyOrder != 0)
          return bodyOrder;
        return string.CompareOrdinal(this.sourceText, program.sourceText);
      }
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        // Hashes are folded as h = C + (fieldHash + (prev << 6) + (prev >> 2)), starting from prev
        // = 0 and running in reverse field order: source, body, module, imports. For a null
        // source, num1 is just C. The source text uses string.GetHashCode rather than comp, so the
        // result can vary between processes.
        int num1 = -1640531527 + ((this.sourceText != null ? this.sourceText.GetHashCode() : 0) + ((0 << 6) + (0 >> 2)));
        // The body hash is mixed with the shifted num1 to give the running value num2.
        int num2 = -1640531527 + (this.programBody.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
        int num3 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this.moduleNameOption) + ((num2 << 6) + (num2 >> 2)));
        // The import list is folded in last, so its hash sees the most mixing from the other
        // fields.
        return -1640531527 + (this.importList.GetHashCode(comp) + ((num3 << 6) + (num3 >> 2)));
      }
      [DebuggerNonUserCode]
      public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      /// <summary>
      /// Compares fields in the same order as CompareTo, stopping at the first mismatch. The lists
      /// and the option use comp, while the source text uses ordinal string.Equals.
      /// </summary>
      public bool Equals(AST.Program obj, IEqualityComparer comp) => this != null ? obj != null && this.importList.Equals((object) obj.importList, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this.moduleNameOption, obj.moduleNameOption) && this.programBody.Equals((object) obj.programBody, comp) && string.Equals(this.sourceText, obj.sourceText) : obj == null;
      public bool Equals(object obj, IEqualityComparer comp) => obj is AST.Program && this.Equals((AST.Program) obj, comp);
      /// <summary>
      /// Without a comparer, each list and the option go through GenericEqualityERIntrinsic, while
      /// the source text is still compared ordinally.
      /// </summary>
      public bool Equals(AST.Program obj) => this != null ? obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<AST.ImportDirective>>(this.importList, obj.importList) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.moduleNameOption, obj.moduleNameOption) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<AST.TypeDeclOrStat>>(this.programBody, obj.programBody) && string.Equals(this.sourceText, obj.sourceText) : obj == null;
      /// <summary>
      /// A null argument or any other type gives false. Otherwise this routes to Equals(Program).
      /// </summary>
      [DebuggerNonUserCode]
      public sealed override bool Equals(object obj) => obj is AST.Program && this.Equals((AST.Program) obj);
    }
  }
}
