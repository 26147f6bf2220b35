/*
 * Defines three cases of the AST.TyDecl declaration union, part of a fourth, debugger views for
 * seven cases, and the RecordDeclaration record. The cases that have constructors here pass tags
 * 4, 5 and 6 to the TyDecl base constructor and store their payload in readonly fields. The
 * payload fields are hidden from the debugger. Each view class instead holds one case object and
 * reads that object's fields through properties whose mapping metadata repeats the case's tag and
 * field index. RecordDeclaration keeps four values in internal fields behind lowercase properties,
 * and orders instances through AST.CompareRecordDeclaration.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace DyScriptCompiler {
  public static partial class AST {
    public abstract partial class TyDecl : global::System.IEquatable<AST.TyDecl>, global::System.Collections.IStructuralEquatable, global::System.IComparable<AST.TyDecl>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      public partial class ComplexTraitDecl : AST.TyDecl {
        /// <summary>
        /// Second payload value of the case with tag 3. It is readonly, so it stays as set when the
        /// case object was built, and the debugger hides it so that only the property or view shows
        /// it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string item2;
        /// <summary>
        /// Third payload value of the tag 3 case, a ComplexTrait. Both Item3 here and
        /// ComplexTraitDeclDebugView.Item3 read this field.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly AST.ComplexTrait item3;
        /// <summary>
        /// The mapping arguments mark this property as field 1 of the case with tag 3. F#
        /// reflection uses them to rebuild the case's field order, so they must match the tag and
        /// position used everywhere else for this case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item2; }
        }
        /// <summary>
        /// Mapped as field 2 of tag 3, the last value of the case's payload.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.ComplexTrait Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item3; }
        }
      }
      /// <summary>
      /// Union case with tag 4, holding a scope modifier, a string and a type reference. The
      /// debugger shows it through EnumKeyofDeclarationProxy and labels it with the text returned
      /// by __DebugDisplay, without quotes because of the nq specifier.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(AST.TyDecl.EnumKeyofDeclarationProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class EnumKeyofDecl : AST.TyDecl {
        /// <summary>
        /// Scope modifier of the declaration, field 0 of tag 4. Like the other two payload fields
        /// it is readonly and hidden from the debugger.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Modifiers.ScopeModifier item1;
        /// <summary>
        /// String payload value, field 1 of tag 4, returned as stored by Item2.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string item2;
        /// <summary>
        /// Type reference payload value, field 2 of tag 4.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly AST.TypeReference item3;
        /// <summary>
        /// Asks the trimmer to keep every public and non-public field and property of TyDecl
        /// whenever this constructor is kept, so members that are reached only by reflection
        /// survive trimming.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumKeyofDecl(Modifiers.ScopeModifier item1, string item2, AST.TypeReference item3) : base(4) {
          // base(4) fixes the tag that identifies this case. The three arguments are stored as
          // given with no checks, so a null string or reference is kept as null and surfaces later
          // through the getters.
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
        }
        /// <summary>
        /// Field 0 of tag 4 in the mapping metadata, which ties this getter to the first value of
        /// the case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item1; }
        }
        /// <summary>
        /// Field 1 of tag 4 in the mapping metadata.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item2; }
        }
        /// <summary>
        /// Field 2 of tag 4, the last payload value of the case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.TypeReference Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item3; }
        }
      }
      /// <summary>
      /// Union case with tag 5, whose third value is a list of strings rather than a single value.
      /// The debugger shows it through EnumStringConstantDeclarationProxy.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(AST.TyDecl.EnumStringConstantDeclarationProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class EnumStringConstantDecl : AST.TyDecl {
        /// <summary>
        /// Scope modifier, field 0 of tag 5.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Modifiers.ScopeModifier item1;
        /// <summary>
        /// String payload value, field 1 of tag 5.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string item2;
        /// <summary>
        /// Immutable F# list of strings. An empty list is accepted like any other and stays empty,
        /// because nothing here adds to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<string> item3;
        /// <summary>
        /// Keeps all of TyDecl's fields and properties from being trimmed while this constructor is
        /// in use.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumStringConstantDecl(Modifiers.ScopeModifier item1, string item2, FSharpList<string> item3) : base(5) {
          // base(5) sets the case tag. The list reference is stored without copying, and since F#
          // lists are immutable, sharing it with the caller cannot change this case later.
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
        }
        /// <summary>
        /// Field 0 of tag 5.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item1; }
        }
        /// <summary>
        /// Field 1 of tag 5.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item2; }
        }
        /// <summary>
        /// Field 2 of tag 5, returned as the same list instance the constructor received.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<string> Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item3; }
        }
      }
      /// <summary>
      /// Union case with tag 6, whose third value lists string entries, each with an optional
      /// integer. The debugger shows it through EnumConstantDeclarationProxy.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(AST.TyDecl.EnumConstantDeclarationProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class EnumConstantDecl : AST.TyDecl {
        /// <summary>
        /// Scope modifier, field 0 of tag 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Modifiers.ScopeModifier item1;
        /// <summary>
        /// String payload value, field 1 of tag 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string item2;
        /// <summary>
        /// Each entry pairs a string with an FSharpOption of int, and F# represents None as null.
        /// For example, entries ("A", Some 1) and ("B", None) are held as Tuple("A", Some 1) and
        /// Tuple("B", null), so readers must check Item2 of each tuple for null before taking its
        /// Value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<global::System.Tuple<string, FSharpOption<int>>> item3;
        /// <summary>
        /// Keeps TyDecl's fields and properties from being trimmed while this constructor is kept.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EnumConstantDecl(Modifiers.ScopeModifier item1, string item2, FSharpList<global::System.Tuple<string, FSharpOption<int>>> item3) : base(6) {
          // base(6) sets the case tag. The list of tuples is stored as passed, and entry order is
          // kept exactly as the caller built it.
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
        }
        /// <summary>
        /// Field 0 of tag 6.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item1; }
        }
        /// <summary>
        /// Field 1 of tag 6.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item2; }
        }
        /// <summary>
        /// Field 2 of tag 6, the list of string and optional-int pairs.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<global::System.Tuple<string, FSharpOption<int>>> Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item3; }
        }
      }
      /// <summary>
      /// Debugger view for the tag 0 case. It reads that case's single item field on every access,
      /// so it always shows the current payload and holds no copy.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class RecordDeclDebugView {
        /// <summary>
        /// Case object being viewed. The constructor sets it, and no member here replaces it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AST.TyDecl.RecordDecl _obj;
        /// <summary>
        /// Keeps TyDecl's members from being trimmed while this view's constructor is kept.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public RecordDeclDebugView(AST.TyDecl.RecordDecl obj) {
          // Stores the reference without checking it. A null obj makes every getter throw
          // NullReferenceException.
          this._obj = obj;
        }
        /// <summary>
        /// Mapped as field 0 of tag 0, the only payload value of that case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.RecordDeclaration Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item; }
        }
      }
      /// <summary>
      /// Debugger view for the tag 1 case, exposing its three values in field order through the
      /// held object.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class TypeAliasDeclDebugView {
        /// <summary>
        /// Case object being viewed, set only by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AST.TyDecl.TypeAliasDecl _obj;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public TypeAliasDeclDebugView(AST.TyDecl.TypeAliasDecl obj) {
          // Keeps the reference as given. Getters fail with NullReferenceException if it is null.
          this._obj = obj;
        }
        /// <summary>
        /// Field 0 of tag 1, the scope modifier.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item1; }
        }
        /// <summary>
        /// Field 1 of tag 1, the string value.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item2; }
        }
        /// <summary>
        /// Field 2 of tag 1, the type reference.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.TypeReference Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item3; }
        }
      }
      /// <summary>
      /// Debugger view for the tag 2 case, which carries a single TraitDeclaration.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class TraitDeclDebugView {
        /// <summary>
        /// Case object being viewed, set only by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AST.TyDecl.TraitDecl _obj;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public TraitDeclDebugView(AST.TyDecl.TraitDecl obj) {
          // Stores the reference. A null obj makes Item throw on access.
          this._obj = obj;
        }
        /// <summary>
        /// Field 0 of tag 2.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.TraitDeclaration Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item; }
        }
      }
      /// <summary>
      /// Debugger view for the tag 3 case, reading item1, item2 and item3 of ComplexTraitDecl
      /// directly.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class ComplexTraitDeclDebugView {
        /// <summary>
        /// Case object being viewed, set only by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AST.TyDecl.ComplexTraitDecl _obj;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public ComplexTraitDeclDebugView(AST.TyDecl.ComplexTraitDecl obj) {
          // Stores the reference unchecked.
          this._obj = obj;
        }
        /// <summary>
        /// Field 0 of tag 3, the scope modifier.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item1; }
        }
        /// <summary>
        /// Field 1 of tag 3, the same value the case's own Item2 returns.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item2; }
        }
        /// <summary>
        /// Field 2 of tag 3, the same value the case's own Item3 returns.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.ComplexTrait Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item3; }
        }
      }
      /// <summary>
      /// Debugger view named by EnumKeyofDecl's DebuggerTypeProxy attribute. It stands in for the
      /// hidden fields when that case is expanded in a debugger.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class EnumKeyofDeclarationProxy {
        /// <summary>
        /// Case object being viewed, set only by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AST.TyDecl.EnumKeyofDecl _obj;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public EnumKeyofDeclarationProxy(AST.TyDecl.EnumKeyofDecl obj) {
          // Stores the reference. A null obj makes every getter throw.
          this._obj = obj;
        }
        /// <summary>
        /// Field 0 of tag 4.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item1; }
        }
        /// <summary>
        /// Field 1 of tag 4.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item2; }
        }
        /// <summary>
        /// Field 2 of tag 4.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.TypeReference Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item3; }
        }
      }
      /// <summary>
      /// Debugger view named by EnumStringConstantDecl's DebuggerTypeProxy attribute.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class EnumStringConstantDeclarationProxy {
        /// <summary>
        /// Case object being viewed, set only by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AST.TyDecl.EnumStringConstantDecl _obj;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public EnumStringConstantDeclarationProxy(AST.TyDecl.EnumStringConstantDecl obj) {
          // Stores the reference unchecked.
          this._obj = obj;
        }
        /// <summary>
        /// Field 0 of tag 5.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item1; }
        }
        /// <summary>
        /// Field 1 of tag 5.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item2; }
        }
        /// <summary>
        /// Field 2 of tag 5, the same list instance the case holds.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<string> Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item3; }
        }
      }
      /// <summary>
      /// Debugger view named by EnumConstantDecl's DebuggerTypeProxy attribute.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class EnumConstantDeclarationProxy {
        /// <summary>
        /// Case object being viewed, set only by the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AST.TyDecl.EnumConstantDecl _obj;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public EnumConstantDeclarationProxy(AST.TyDecl.EnumConstantDecl obj) {
          // Stores the reference unchecked.
          this._obj = obj;
        }
        /// <summary>
        /// Field 0 of tag 6.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Modifiers.ScopeModifier Item1 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item1; }
        }
        /// <summary>
        /// Field 1 of tag 6.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item2 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item2; }
        }
        /// <summary>
        /// Field 2 of tag 6, whose tuples hold null where the optional integer is None.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<global::System.Tuple<string, FSharpOption<int>>> Item3 {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._obj.item3; }
        }
      }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::System.Serializable]
    public sealed partial class RecordDeclaration : global::System.IEquatable<AST.RecordDeclaration>, global::System.Collections.IStructuralEquatable, global::System.IComparable<AST.RecordDeclaration>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing field for name. It is internal and not readonly, so code in this assembly can
      /// reassign it after construction, and the record's ordering and printing then see the new
      /// value.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string Name;
      /// <summary>
      /// Backing field for scope, second in the record's field order.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Modifiers.ScopeModifier Scope;
      /// <summary>
      /// Backing field read by the typeArguments property and filled from the constructor's
      /// typeArguments parameter. It is third in field order.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<AST.TypeConstraint> TypeConstraints;
      /// <summary>
      /// Backing field for members, the fourth and last field.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<AST.RecordMember> Members;
      /// <summary>
      /// Field index 0 in the mapping metadata fixes this property as the record's first field for
      /// F# reflection and structured printing.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string name {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this.Name;
        }
      }
      /// <summary>
      /// Field index 1, the scope modifier.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public Modifiers.ScopeModifier scope {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this.Scope;
        }
      }
      /// <summary>
      /// This property and the field it returns have different names. Code that reads typeArguments
      /// gets the TypeConstraints list.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public FSharpList<AST.TypeConstraint> typeArguments {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this.TypeConstraints;
        }
      }
      /// <summary>
      /// Field index 3, the list of record members.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public FSharpList<AST.RecordMember> members {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this.Members;
        }
      }
      /// <summary>
      /// Keeps every field and property of RecordDeclaration from being trimmed while this
      /// constructor is kept, which matters because ToString's formatting discovers fields at run
      /// time.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.RecordDeclaration))]
      public RecordDeclaration(string name, Modifiers.ScopeModifier scope, FSharpList<AST.TypeConstraint> typeArguments, FSharpList<AST.RecordMember> members) {
        // Arguments are assigned in the record's field order: name, scope, typeArguments, then
        // members. No value is checked, so null lists or a null name are stored as given.
        this.Name = name;
        this.Scope = scope;
        this.TypeConstraints = typeArguments;
        this.Members = members;
      }
      /// <summary>
      /// Builds a "%+A" format on every call and applies it to this record. The result is a
      /// structured rendering of all four fields, including the nested lists.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.RecordDeclaration, string>>(new PrintfFormat<FSharpFunc<AST.RecordDeclaration, string>, Unit, string, string, AST.RecordDeclaration>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders this record against obj by delegating to AST.CompareRecordDeclaration, passing null
      /// as its comparer argument.
      /// </summary>
      public int CompareTo(AST.RecordDeclaration obj) {
        // With a null receiver, the result is 0 when obj is also null and -1 otherwise, so a null
        // sorts before any record.
        if ((object)this == null) {
          return (object)obj == null ? 0 : -1;
        }
        // A null obj is passed through unchanged, and its ranking is left to
        // CompareRecordDeclaration.
        return AST.CompareRecordDeclaration(this, obj, null);
      }
      /// <summary>
      /// The cast throws InvalidCastException when obj is another type. A null obj casts to null
      /// and reaches the typed overload.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((AST.RecordDeclaration)obj);
      }
    }
  }
  
}
