/*
 * Defines the syntax-tree nodes for import directives, the module directive and top-level program
 * items. Each node carries structural equality, ordering and hashing in the style of F# unions and
 * records. TypeDeclOrStat is a two-case union: ProgramDecl wraps a TypeDeclaration and ProgramStat
 * wraps a Statement. Values are built through NewProgramDecl or NewProgramStat, told apart by Tag
 * or the Is properties, and compared by case first, then by payload. ModuleDirective holds one
 * name that it compares ordinally. The debug proxy classes show payload fields to the debugger,
 * while the backing fields themselves are hidden from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class AST
    {
      public abstract partial class ImportDirective : global::System.IEquatable<ImportDirective>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ImportDirective>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        public partial class ImportSubsetDirective : ImportDirective
        {
          /// <summary>
          /// Second payload of the subset import, a list of strings. ImportSubsetDebugProxy.Item2
          /// reads the same item2 field directly.
          /// </summary>
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
          [DebuggerNonUserCode]
          public FSharpList<string> Item2 => this.item2;
        }

        /// <summary>
        /// Import case carrying two strings. The debugger shows it through ImportAsDebugProxy, and
        /// its one-line summary comes from __DebugDisplay.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof (AST.ImportDirective.ImportAsDebugProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ImportAs : ImportDirective
        {
          /// <summary>
          /// Hidden from the debugger so each value is listed once, through the proxy's Item1,
          /// rather than twice.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly string item1;
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly string item2;

          /// <summary>
          /// Internal, so code outside the assembly cannot build this case directly.
          /// DynamicDependency asks the trimmer to keep ImportDirective's fields and properties
          /// whenever this constructor is kept.
          /// </summary>
          [DebuggerNonUserCode]
          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.ImportDirective))]
          internal ImportAs(string item1, string item2)
          {
            this.item1 = item1;
            this.item2 = item2;
          }

          /// <summary>
          /// In CompilationMapping, the arguments (2, 0) mark field 0 of union case 2. The proxies
          /// below use case 0 for ImportAllDirective and case 1 for ImportSubsetDirective, which
          /// gives the case numbering of ImportDirective.
          /// </summary>
          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
          public string Item1 => this.item1;

          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
          public string Item2 => this.item2;
        }

        /// <summary>
        /// Debugger view of ImportAllDirective, listing its single string payload as Item.
        /// </summary>
        internal class ImportAllDebugProxy
        {
          /// <summary>
          /// The inspected node. It is hidden so that the debugger lists only the forwarded
          /// properties.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal AST.ImportDirective.ImportAllDirective _obj;

          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.ImportDirective))]
          [DebuggerNonUserCode]
          public ImportAllDebugProxy(AST.ImportDirective.ImportAllDirective obj)
          {
            this._obj = obj;
          }

          /// <summary>
          /// Reads the internal field directly instead of going through a property on the case.
          /// </summary>
          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
          public string Item => this._obj.item;
        }

        /// <summary>
        /// Debugger view of ImportSubsetDirective, listing its string and its list of strings as
        /// Item1 and Item2.
        /// </summary>
        internal class ImportSubsetDebugProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal AST.ImportDirective.ImportSubsetDirective _obj;

          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.ImportDirective))]
          [DebuggerNonUserCode]
          public ImportSubsetDebugProxy(AST.ImportDirective.ImportSubsetDirective obj)
          {
            this._obj = obj;
          }

          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          public string Item1 => this._obj.item1;

          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
          public FSharpList<string> Item2 => this._obj.item2;
        }

        /// <summary>
        /// Debugger view of ImportAs, forwarding both string fields.
        /// </summary>
        internal class ImportAsDebugProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal AST.ImportDirective.ImportAs _obj;

          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.ImportDirective))]
          [DebuggerNonUserCode]
          public ImportAsDebugProxy(AST.ImportDirective.ImportAs obj)
          {
            this._obj = obj;
          }

          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
          public string Item1 => this._obj.item1;

          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
          public string Item2 => this._obj.item2;
        }
      }

      /// <summary>
      /// Record with a single string field. Equality, ordering and hashing all depend only on that
      /// string.
      /// </summary>
      [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
      [Serializable]
      public sealed class ModuleDirective : global::System.IEquatable<ModuleDirective>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ModuleDirective>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Backing field for name. It is exposed read-only, and every comparison and hash in this
        /// class reads it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string moduleName2;

        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string name
        {
          [DebuggerNonUserCode] get => this.moduleName2;
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ModuleDirective))]
        public ModuleDirective(string name) => this.moduleName2 = name;

        public override string ToString()
        {
          // Uses F# structured %A formatting, so the output shows the record layout rather than
          // the bare name.
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.ModuleDirective, string>>(new PrintfFormat<FSharpFunc<AST.ModuleDirective, string>, Unit, string, string, AST.ModuleDirective>("%+A")).Invoke(this);
        }
        /// <summary>
        /// A null argument sorts after this instance. Two instances compare with
        /// string.CompareOrdinal, which works by UTF-16 code unit, so "B" (66) sorts before "a"
        /// (97). A null name sorts before any non-null name.
        /// </summary>
        public int CompareTo(ModuleDirective obj)
        {
          if (this == null)
            return obj == null ? 0 : -1;
          if (obj == null)
            return 1;
          IComparer gcomparer = LanguagePrimitives.GenericComparer;
          return string.CompareOrdinal(this.moduleName2, obj.moduleName2);
        }

        /// <summary>
        /// Casts first, so an argument of another type throws InvalidCastException. A null argument
        /// passes the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((ModuleDirective) obj);

        /// <summary>
        /// The comparer argument is not consulted, so the result is the same ordinal comparison as
        /// CompareTo(ModuleDirective).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          ModuleDirective moduleDirective = (ModuleDirective) obj;
          if (this == null)
            return (ModuleDirective) obj == null ? 0 : -1;
          return (ModuleDirective) obj == null ? 1 : string.CompareOrdinal(this.moduleName2, moduleDirective.moduleName2);
        }

        /// <summary>
        /// num1 starts at 0, so the mixing term (0&lt;&lt;6)+(0&gt;&gt;2) is 0. The hash is
        /// therefore -1640531527 plus the name's string hash, and a null name gives exactly
        /// -1640531527. The comparer argument is not used.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          int num1 = 0;
          if (this == null)
            return num1;
          int num2 = -1640531527;
          string moduleName2 = this.moduleName2;
          int hashCode = moduleName2 != null ? moduleName2.GetHashCode() : 0;
          int num3 = (num1 << 6) + (num1 >> 2);
          int num4;
          num1 = num4 = num2 + (hashCode + num3);
          return num4;
        }

        public override int GetHashCode()
        {
          // Equal names give equal string hashes, so this matches Equals, which compares names
          // with ordinal string.Equals.
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Ignores comp. Names are matched with string.Equals, which is ordinal and case-sensitive,
        /// so "Main" and "main" differ.
        /// </summary>
        public bool Equals(ModuleDirective obj, IEqualityComparer comp)
        {
          if (this == null)
            return obj == null;
          if (obj == null)
            return false;

          return string.Equals(this.moduleName2, obj.moduleName2);
        }

        /// <summary>
        /// Returns false for null or for any other type instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is ModuleDirective && this.Equals((ModuleDirective) obj, comp);

        public bool Equals(ModuleDirective obj)
        {
          if (this == null)
            return obj == null;
          return obj != null &&
          string.Equals(this.moduleName2, obj.moduleName2);
        }

        public override bool Equals(object obj) => obj is ModuleDirective other && this.Equals(other);
      }

      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
      public abstract partial class TypeDeclOrStat : IEquatable<TypeDeclOrStat>, IStructuralEquatable, IComparable<TypeDeclOrStat>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Internal, so no type outside the assembly can derive from this class. The cases shown
        /// are ProgramDecl and ProgramStat.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TypeDeclOrStat))]
        [DebuggerNonUserCode]
        internal TypeDeclOrStat()
        {
        }

        /// <summary>
        /// Union case 0. The declaration is stored as given, with no null check.
        /// </summary>
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static AST.TypeDeclOrStat NewProgramDecl(TypeDeclaration item) => new AST.TypeDeclOrStat.ProgramDecl(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsProgramDecl => this is AST.TypeDeclOrStat.ProgramDecl;

        /// <summary>
        /// Union case 1, wrapping a statement as a top-level program item.
        /// </summary>
        [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static AST.TypeDeclOrStat NewProgramStat(Statement item) => new AST.TypeDeclOrStat.ProgramStat(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsProgramStat => this is AST.TypeDeclOrStat.ProgramStat;

        /// <summary>
        /// Any instance that is not a ProgramStat reports 0, so ProgramDecl is 0 and ProgramStat is
        /// 1. The comparison, equality and hashing methods below repeat this same two-way split.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => !(this is AST.TypeDeclOrStat.ProgramStat) ? 0 : 1;

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          // Summary text for the DebuggerDisplay attributes on this type and both cases. It uses a
          // %A format with a precision modifier, which ToString does not use.
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.TypeDeclOrStat, string>>(new PrintfFormat<FSharpFunc<AST.TypeDeclOrStat, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.TypeDeclOrStat, string>>(new PrintfFormat<FSharpFunc<AST.TypeDeclOrStat, string>, Unit, string, string, AST.TypeDeclOrStat>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case first, then by payload. ProgramDecl maps to 0 and ProgramStat to 1, so
        /// comparing a declaration with a statement returns 0 - 1 = -1. Every declaration therefore
        /// sorts before every statement.
        /// </summary>
        public int CompareTo(AST.TypeDeclOrStat obj)
        {
          if (this == null)
            return obj == null ? 0 : -1;
          if (obj == null)
            return 1;
          int num1 = this is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          int num2 = obj is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          if (num1 != num2)
            return num1 - num2;
          // Both sides are now known to be the same case, so the cast of obj cannot fail. The
          // payloads compare through F#'s GenericComparer.
          if (this is AST.TypeDeclOrStat.ProgramDecl programDecl1)
          {
            AST.TypeDeclOrStat.ProgramDecl programDecl2 = (AST.TypeDeclOrStat.ProgramDecl) obj;
            IComparer gcomparer = LanguagePrimitives.GenericComparer;
            TypeDeclaration obj1 = programDecl1.item;
            TypeDeclaration obj2 = programDecl2.item;
            return obj1.CompareTo((object) obj2, gcomparer);
          }
          // Reaching this point means both values are ProgramStat.
          AST.TypeDeclOrStat.ProgramStat programStat1 = (AST.TypeDeclOrStat.ProgramStat) this;
          AST.TypeDeclOrStat.ProgramStat programStat2 = (AST.TypeDeclOrStat.ProgramStat) obj;
          IComparer gcomparer1 = LanguagePrimitives.GenericComparer;
          Statement obj3 = programStat1.item;
          Statement obj4 = programStat2.item;
          return obj3.CompareTo((object) obj4, gcomparer1);
        }

        /// <summary>
        /// A wrong argument type throws InvalidCastException. A null argument passes the cast and
        /// yields 1.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((AST.TypeDeclOrStat) obj);

        /// <summary>
        /// Uses the same case-then-payload ordering, but passes the caller's comparer into the
        /// payload comparison instead of GenericComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          AST.TypeDeclOrStat typeDeclOrStat = (AST.TypeDeclOrStat) obj;
          if (this == null)
            return (AST.TypeDeclOrStat) obj == null ? 0 : -1;
          if ((AST.TypeDeclOrStat) obj == null)
            return 1;
          int num1 = this is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          int num2 = typeDeclOrStat is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          if (num1 != num2)
            return num1 - num2;
          if (this is AST.TypeDeclOrStat.ProgramDecl programDecl1)
          {
            AST.TypeDeclOrStat.ProgramDecl programDecl2 = (AST.TypeDeclOrStat.ProgramDecl) typeDeclOrStat;
            TypeDeclaration obj1 = programDecl1.item;
            TypeDeclaration obj2 = programDecl2.item;
            return obj1.CompareTo((object) obj2, comp);
          }
          AST.TypeDeclOrStat.ProgramStat programStat1 = (AST.TypeDeclOrStat.ProgramStat) this;
          AST.TypeDeclOrStat.ProgramStat programStat2 = (AST.TypeDeclOrStat.ProgramStat) typeDeclOrStat;
          Statement obj3 = programStat1.item;
          Statement obj4 = programStat2.item;
          return obj3.CompareTo((object) obj4, comp);
        }

        /// <summary>
        /// Mixes the case number into the payload hash. For ProgramDecl the case value 0 gives a
        /// term of (0&lt;&lt;6)+(0&gt;&gt;2) = 0, so the result is -1640531527 plus the payload
        /// hash. For ProgramStat the value 1 gives (1&lt;&lt;6)+(1&gt;&gt;2) = 64, so the result is
        /// -1640531527 + payload hash + 64. Equal payload hashes in different cases therefore
        /// differ.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          int num1 = 0;
          if (this == null)
            return num1;
          if (this is AST.TypeDeclOrStat.ProgramDecl programDecl)
          {
            int num2 = 0;
            int num3 = -1640531527;
            TypeDeclaration obj = programDecl.item;
            // The payload hashes through IStructuralEquatable, so comp reaches nested nodes.
            int num4 = ((IStructuralEquatable) obj).GetHashCode(comp);
            int num5 = (num2 << 6) + (num2 >> 2);
            int num6;
            num1 = num6 = num3 + (num4 + num5);
            return num6;
          }
          AST.TypeDeclOrStat.ProgramStat programStat = (AST.TypeDeclOrStat.ProgramStat) this;
          int num7 = 1;
          int num8 = -1640531527;
          Statement obj1 = programStat.item;
          int num9 = ((IStructuralEquatable) obj1).GetHashCode(comp);
          int num10 = (num7 << 6) + (num7 >> 2);
          int num11;
          num1 = num11 = num8 + (num9 + num10);
          return num11;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer so that plain hashing agrees with structural Equals.
        /// </summary>
        public override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values of different cases are never equal. Values of the same case compare their
        /// payloads through IStructuralEquatable with comp.
        /// </summary>
        public bool Equals(AST.TypeDeclOrStat obj, IEqualityComparer comp)
        {
          if (this == null)
            return obj == null;
          if (obj == null)
            return false;
          int num1 = this is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          int num2 = obj is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          if (num1 != num2)
            return false;
          if (this is AST.TypeDeclOrStat.ProgramDecl programDecl1)
          {
            AST.TypeDeclOrStat.ProgramDecl programDecl2 = (AST.TypeDeclOrStat.ProgramDecl) obj;
            return ((IStructuralEquatable) programDecl1.item).Equals((object) programDecl2.item, comp);
          }
          AST.TypeDeclOrStat.ProgramStat programStat1 = (AST.TypeDeclOrStat.ProgramStat) this;
          AST.TypeDeclOrStat.ProgramStat programStat2 = (AST.TypeDeclOrStat.ProgramStat) obj;
          return ((IStructuralEquatable) programStat1.item).Equals((object) programStat2.item, comp);
        }

        /// <summary>
        /// Returns false for null or for any other type instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => obj is AST.TypeDeclOrStat && this.Equals((AST.TypeDeclOrStat) obj, comp);

        /// <summary>
        /// Unlike the comparer overload, payloads are compared with their own Equals method.
        /// </summary>
        public bool Equals(AST.TypeDeclOrStat obj)
        {
          if (this == null)
            return obj == null;
          if (obj == null)
            return false;
          int num1 = this is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          int num2 = obj is AST.TypeDeclOrStat.ProgramStat ? 1 : 0;
          if (num1 != num2)
            return false;
          if (this is AST.TypeDeclOrStat.ProgramDecl programDecl1)
          {
            AST.TypeDeclOrStat.ProgramDecl programDecl2 = (AST.TypeDeclOrStat.ProgramDecl) obj;
            return programDecl1.item.Equals(programDecl2.item);
          }
          AST.TypeDeclOrStat.ProgramStat programStat1 = (AST.TypeDeclOrStat.ProgramStat) this;
          AST.TypeDeclOrStat.ProgramStat programStat2 = (AST.TypeDeclOrStat.ProgramStat) obj;
          return programStat1.item.Equals(programStat2.item);
        }

        public override bool Equals(object obj) => obj is AST.TypeDeclOrStat other && this.Equals(other);

        /// <summary>
        /// Case 0. It holds a TypeDeclaration, exposed as Item, and shows in the debugger through
        /// ProgramDeclDebugProxy.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof (AST.TypeDeclOrStat.ProgramDeclDebugProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ProgramDecl : TypeDeclOrStat
        {
          /// <summary>
          /// Hidden from the debugger so the value shows only through Item or the proxy. The
          /// comparison methods read it directly.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly TypeDeclaration item;

          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TypeDeclOrStat))]
          [DebuggerNonUserCode]
          internal ProgramDecl(TypeDeclaration item)
            : base()
          {
            this.item = item;
          }

          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
          public TypeDeclaration Item => this.item;
        }

        /// <summary>
        /// Case 1. It holds a Statement, exposed as Item, and shows in the debugger through
        /// ProgramStatDebugProxy.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof (AST.TypeDeclOrStat.ProgramStatDebugProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ProgramStat : TypeDeclOrStat
        {
          /// <summary>
          /// Read directly by the comparison, equality and hashing code in TypeDeclOrStat.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly Statement item;

          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TypeDeclOrStat))]
          [DebuggerNonUserCode]
          internal ProgramStat(Statement item)
            : base()
          {
            this.item = item;
          }

          [DebuggerNonUserCode]
          [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          public Statement Item => this.item;
        }

        internal partial class ProgramDeclDebugProxy
        {
          /// <summary>
          /// The ProgramDecl that this proxy wraps. It is hidden from the debugger's member list.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal AST.TypeDeclOrStat.ProgramDecl _obj;

          /// <summary>
          /// Stores the inspected node. DynamicDependency keeps TypeDeclOrStat's fields and
          /// properties available for the debugger view.
          /// </summary>
          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TypeDeclOrStat))]
          [DebuggerNonUserCode]
          public ProgramDeclDebugProxy(AST.TypeDeclOrStat.ProgramDecl obj) => this._obj = obj;
        }
      }
    }
}
