/*
 * Models type declarations in the abstract syntax tree as immutable values with structural
 * equality, hashing and ordering. TypeDeclaration is a record that pairs a TyDecl with the
 * SourcePos where it appears. TyDecl is a tagged union: each nested subclass passes a fixed
 * integer tag to the base constructor, and the static NewX factories are the public way to build a
 * case. Comparison and equality on TyDecl check the tag first and pass same-tag pairs to shared
 * AST helper methods. The debugger proxies show the single payload of the ProgramDecl and
 * ProgramStat cases when those nodes are inspected.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DyScriptCompiler
{
    public static partial class AST
    {
        public abstract partial class TypeDeclOrStat : IEquatable<AST.TypeDeclOrStat>, IStructuralEquatable, IComparable<AST.TypeDeclOrStat>, IComparable, IStructuralComparable
        {
            internal partial class ProgramDeclDebugProxy
            {
                /// <summary>
                /// Shows the wrapped TypeDeclaration as the proxy's only visible member, so a
                /// debugger shows the payload rather than the union's internals.
                /// </summary>
                [CompilationMapping( SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public AST.TypeDeclaration Item
                {
                    [DebuggerNonUserCode] get
                    {
                        // Reads the case's field directly, so the proxy stays valid only while the
                        // wrapped case object is alive.
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for the ProgramStat case; the DebuggerTypeProxy mechanism builds it by
            /// passing the inspected case to the constructor.
            /// </summary>
            [SpecialName]
            internal class ProgramStatDebugProxy
            {
                /// <summary>
                /// Hidden from the debugger so that only Item appears in the proxy's view.
                /// </summary>
                [DebuggerBrowsable( DebuggerBrowsableState.Never)]
                internal AST.TypeDeclOrStat.ProgramStat _obj;

                /// <summary>
                /// DynamicDependency keeps TypeDeclOrStat's fields and properties from being
                /// trimmed, because the debugger reaches them by reflection.
                /// </summary>
                [DynamicDependency( DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TypeDeclOrStat))]
                [DebuggerNonUserCode]
                public ProgramStatDebugProxy(AST.TypeDeclOrStat.ProgramStat obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// The mapping attribute records this as field 0 of union case 1, which is the
                /// ProgramStat case.
                /// </summary>
                [CompilationMapping( SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public AST.Statement Item
                {
                    [DebuggerNonUserCode] get
                    {
                        return this._obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Immutable record: both fields are set once in the constructor, and every equality, hash
        /// and comparison member reads both of them.
        /// </summary>
        [Serializable]
        [CompilationMapping( SourceConstructFlags.RecordType)]
        public sealed class TypeDeclaration : IEquatable<AST.TypeDeclaration>, IStructuralEquatable, IComparable<AST.TypeDeclaration>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing store for decl, hidden so the debugger shows only the public property.
            /// </summary>
            [DebuggerBrowsable( DebuggerBrowsableState.Never)]
            internal AST.TyDecl tyDecl;
            [DebuggerBrowsable( DebuggerBrowsableState.Never)]
            internal SourcePos sourcePos;

            /// <summary>
            /// Field 0 of the record; comparison and equality look at it before pos.
            /// </summary>
            [CompilationMapping( SourceConstructFlags.Field, 0)]
            public AST.TyDecl decl
            {
                [DebuggerNonUserCode] get
                {
                    return this.tyDecl;
                }
            }

            /// <summary>
            /// Field 1 of the record; it only decides ordering or equality once the declarations
            /// are equal.
            /// </summary>
            [CompilationMapping( SourceConstructFlags.Field, 1)]
            public SourcePos pos
            {
                [DebuggerNonUserCode] get
                {
                    return this.sourcePos;
                }
            }

            /// <summary>
            /// Stores both arguments as given, with no null checks; a null decl would make
            /// CompareTo, Equals and GetHashCode throw when they call into it.
            /// </summary>
            [DynamicDependency( DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TypeDeclaration))]
            public TypeDeclaration( AST.TyDecl decl, SourcePos pos)
            {
                this.tyDecl = decl;
                this.sourcePos = pos;
            }

            /// <summary>
            /// Uses F# structured formatting with "%+A", which prints the record's field names and
            /// values.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.TypeDeclaration, string>>( new PrintfFormat<FSharpFunc<AST.TypeDeclaration, string>, Unit, string, string, AST.TypeDeclaration>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders null before any instance by returning 1, then compares decl, and uses pos
            /// only to break ties, both through the generic comparer.
            /// </summary>
            public int CompareTo(AST.TypeDeclaration obj)
            {
              if (obj == null)
                return 1;
              // A non-zero result here is final; for example, two declarations of different union
              // cases never reach the position comparison.
              int num = this.tyDecl.CompareTo((object) obj.tyDecl, LanguagePrimitives.GenericComparer);
              if (num != 0)
                return num;
              return this.sourcePos.CompareTo((object) obj.sourcePos, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// A null argument casts to null and returns 1; a non-null object of another type makes
            /// the cast throw InvalidCastException instead of returning a value.
            /// </summary>
            public int CompareTo(object obj)
            {
              return this.CompareTo((AST.TypeDeclaration) obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but the caller's comparer is passed down to
            /// both field comparisons.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
              AST.TypeDeclaration obj1 = (AST.TypeDeclaration) obj;
              if (obj1 == null)
                return 1;
              int num = this.tyDecl.CompareTo((object) obj1.tyDecl, comp);
              if (num != 0)
                return num;
              return this.sourcePos.CompareTo((object) obj1.sourcePos, comp);
            }

            /// <summary>
            /// Combines the field hashes in a fixed order: pos first, then decl, the reverse of the
            /// order that Equals checks them. Starting from num = 0, the first step gives
            /// -1640531527 + h(pos), because both shifts of zero are zero. The second step adds
            /// h(decl) to that value shifted left by 6 plus the same value shifted right by 2, and
            /// then adds the constant again. The sums can overflow; in the default unchecked
            /// context they wrap around rather than throw.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
              int num = 0;
              num = -1640531527 + (this.sourcePos.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              num = -1640531527 + (this.tyDecl.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer so that this hash agrees with the parameterless
            /// Equals.
            /// </summary>
            public override int GetHashCode()
            {
              return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for null, checks decl first, and compares pos only when the
            /// declarations match.
            /// </summary>
            public bool Equals(TypeDeclaration obj, IEqualityComparer comp)
            {
              if (obj == null || !this.tyDecl.Equals(obj.tyDecl, comp))
                return false;
              return this.sourcePos.Equals(obj.sourcePos, comp);
            }

            /// <summary>
            /// The type pattern fails for null and for every other type, so both return false
            /// rather than throw.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
              switch (obj)
              {
                case AST.TypeDeclaration _:
                  return this.Equals((AST.TypeDeclaration) obj, comp);
                default:
                  return false;
              }
            }

            /// <summary>
            /// Compares decl with its own Equals and pos with F#'s equivalence-relation generic
            /// equality, so no comparer has to be supplied.
            /// </summary>
            public bool Equals(TypeDeclaration obj)
            {
              if (obj != null && this.tyDecl.Equals(obj.tyDecl))
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SourcePos>(this.sourcePos, obj.sourcePos);
              return false;
            }

            /// <summary>
            /// Like the comparer overload, this returns false for null or for a different type.
            /// </summary>
            public override bool Equals(object obj)
            {
              switch (obj)
              {
                case AST.TypeDeclaration _:
                  return this.Equals((AST.TypeDeclaration) obj);
                default:
                  return false;
              }
            }
          }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public abstract partial class TyDecl : IEquatable<AST.TyDecl>, IStructuralEquatable, IComparable<AST.TyDecl>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Identifies the union case; each subclass fixes it in its constructor, and it runs
            /// from 0 for RecordDecl to 6 for EnumConstantDecl.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Also keeps the nested case types, which are reached by reflection, from being
            /// trimmed.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.TyDecl))]
            [DebuggerNonUserCode]
            internal TyDecl(int _tag) => this._tag = _tag;

            /// <summary>
            /// Factory for tag 0; the case constructors are internal, so code outside the assembly
            /// builds cases through these static methods.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static AST.TyDecl NewRecordDecl(RecordDeclaration item)
                => new RecordDecl(item);

            /// <summary>
            /// Each IsX property is a plain tag test, so it costs one integer comparison and needs
            /// no type check.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsRecordDecl
            {
                get => this.Tag == 0;
            }

            /// <summary>
            /// Tag 1: a scope modifier, a name string and the referenced type.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static AST.TyDecl NewTypeAliasDecl(
              Modifiers.ScopeModifier item1,
              string item2,
              AST.TypeReference item3)
            {
                return new TypeAliasDecl(item1, item2, item3);
            }

            /// <summary>
            /// True only for tag 1.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeAliasDecl
            {
                get => this.Tag == 1;
            }

            /// <summary>
            /// Tag 2 wraps a complete TraitDeclaration rather than separate parts.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static AST.TyDecl NewTraitDecl(TraitDeclaration item)
                => new TraitDecl(item);

            /// <summary>
            /// True only for tag 2.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTraitDecl
            {
                get => this.Tag == 2;
            }

            /// <summary>
            /// Tag 3 has the same shape as a type alias, except that the third part is a
            /// ComplexTrait.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static AST.TyDecl NewComplexTraitDecl(
              Modifiers.ScopeModifier item1,
              string item2,
              ComplexTrait item3)
            {
                return new ComplexTraitDecl(item1, item2, item3);
            }

            /// <summary>
            /// True only for tag 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsComplexTraitDecl
            {
                get => this.Tag == 3;
            }

            /// <summary>
            /// Tag 4 takes the same three argument types as NewTypeAliasDecl; only the tag tells
            /// the two cases apart in equality and ordering.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static AST.TyDecl NewEnumKeyofDecl(
              Modifiers.ScopeModifier item1,
              string item2,
              AST.TypeReference item3)
            {
                return new EnumKeyofDecl(item1, item2, item3);
            }

            /// <summary>
            /// True only for tag 4.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsEnumKeyofDecl
            {
                get => this.Tag == 4;
            }

            /// <summary>
            /// Tag 5 holds its entries as an F# list of strings.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static AST.TyDecl NewEnumStringConstantDecl(
              Modifiers.ScopeModifier item1,
              string item2,
              FSharpList<string> item3)
            {
                return new EnumStringConstantDecl(item1, item2, item3);
            }

            /// <summary>
            /// True only for tag 5.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsEnumStringConstantDecl
            {
                get => this.Tag == 5;
            }

            /// <summary>
            /// Tag 6: each entry is a name paired with an optional int, so an entry can leave its
            /// value out by holding None.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            [DebuggerNonUserCode]
            public static AST.TyDecl NewEnumConstantDecl(
              Modifiers.ScopeModifier item1,
              string item2,
              FSharpList<Tuple<string, FSharpOption<int>>> item3)
            {
                return new EnumConstantDecl(item1, item2, item3);
            }

            /// <summary>
            /// True only for tag 6.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEnumConstantDecl
            {
                get => this.Tag == 6;
            }

            /// <summary>
            /// The case index that all the IsX properties and the equality and ordering members
            /// read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                get => this._tag;
            }

            /// <summary>
            /// Called from the DebuggerDisplay attribute, so the debugger shows the formatted union
            /// instead of the type name.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Uses the "%+0.8A" format string, unlike ToString, which uses "%+A".
                return (object)ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.TyDecl, string>>(new PrintfFormat<FSharpFunc<AST.TyDecl, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses F# structured formatting to print the case name and its fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.TyDecl, string>>(new PrintfFormat<FSharpFunc<AST.TyDecl, string>, Unit, string, string, AST.TyDecl>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag before content, so that cases sort in their declaration order. For
            /// example, a RecordDecl (tag 0) against a TraitDecl (tag 2) gives 0 - 2 = -2 without
            /// looking at either payload.
            /// </summary>
            public int CompareTo(AST.TyDecl obj)
            {
              if (obj == null)
                return 1;
              int tag = this._tag;
              int objTag = obj._tag;
              if (tag != objTag)
                return tag - objTag;
              // Only reached when both tags are equal; the shared AST helper compares the payloads
              // of that one case.
              return AST.CompareTyDecl(this, obj, null);
            }

            /// <summary>
            /// A null argument returns 1, and an argument of another type makes the cast throw.
            /// </summary>
            public int CompareTo(object obj)
            {
              return this.CompareTo((AST.TyDecl) obj);
            }

            /// <summary>
            /// Runs the same tag check as the typed overload, then passes the caller's comparer to
            /// the helper used for same-tag pairs.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
              AST.TyDecl obj1 = (AST.TyDecl) obj;
              if (obj1 == null)
                return 1;
              int tag = this._tag;
              int objTag = obj1._tag;
              if (tag != objTag)
                return tag - objTag;
              return AST.CompareTyDeclWithComparer(comp, this, obj1, null);
            }

            /// <summary>
            /// The whole hash comes from the shared AST helper, which is given the caller's
            /// comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
              return AST.GetTyDeclHashCode(comp, this, null);
            }

            /// <summary>
            /// Uses the generic comparer so that the hash agrees with the parameterless Equals.
            /// </summary>
            public override int GetHashCode()
            {
              return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// A tag mismatch returns false at once, so the helper is only ever called with two
            /// values of the same case.
            /// </summary>
            public bool Equals(AST.TyDecl obj, IEqualityComparer comp)
            {
              if (obj == null)
                return false;
              int tag = this._tag;
              int objTag = obj._tag;
              if (tag != objTag)
                return false;
              return AST.EqualsTyDecl(this, obj, comp, null);
            }

            /// <summary>
            /// Returns false for null and for objects that are not a TyDecl.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
              switch (obj)
              {
                case AST.TyDecl _:
                  return this.Equals((AST.TyDecl) obj, comp);
                default:
                  return false;
              }
            }

            /// <summary>
            /// Same as the comparer overload, but always passes F#'s generic equality comparer to
            /// the helper.
            /// </summary>
            public bool Equals(AST.TyDecl obj)
            {
              if (obj == null)
                return false;
              int tag = this._tag;
              int objTag = obj._tag;
              if (tag != objTag)
                return false;
              return AST.EqualsTyDecl(this, obj, LanguagePrimitives.GenericEqualityComparer, null);
            }

            /// <summary>
            /// The type pattern rejects null, so no null check is needed before the cast.
            /// </summary>
            public override bool Equals(object obj)
            {
              switch (obj)
              {
                case AST.TyDecl _:
                  return this.Equals((AST.TyDecl) obj);
                default:
                  return false;
              }
            }

            /// <summary>
            /// Case with tag 0; RecordDeclDebugView gives its debugger view.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(RecordDeclDebugView))]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class RecordDecl : TyDecl
            {
              /// <summary>
              /// Set once in the constructor and read-only afterwards, like every case field in
              /// this union.
              /// </summary>
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
              internal readonly AST.RecordDeclaration item;

              /// <summary>
              /// Internal, so outside code has to use NewRecordDecl; base(0) fixes the tag.
              /// </summary>
              [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TyDecl))]
              [DebuggerNonUserCode]
              internal RecordDecl(AST.RecordDeclaration item)
                : base(0)
              {
                this.item = item;
              }

              [CompilationMapping( SourceConstructFlags.Field, 0, 0)]
              [DebuggerNonUserCode]
              public AST.RecordDeclaration Item => this.item;
            }

            /// <summary>
            /// Case with tag 1, storing its three parts as separate read-only fields.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy( typeof (TypeAliasDeclDebugView))]
            [DebuggerDisplay( "{__DebugDisplay(),nq}")]
            public class TypeAliasDecl : AST.TyDecl
            {
              [DebuggerBrowsable( DebuggerBrowsableState.Never)]
              internal readonly Modifiers.ScopeModifier item1;
              [DebuggerBrowsable( DebuggerBrowsableState.Never)]
              internal readonly string item2;
              [DebuggerBrowsable( DebuggerBrowsableState.Never)]
              internal readonly AST.TypeReference item3;

              /// <summary>
              /// base(1) fixes the tag; the arguments are stored in order as item1 to item3.
              /// </summary>
              [DynamicDependency( DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TyDecl))]
              [DebuggerNonUserCode]
              internal TypeAliasDecl(
                Modifiers.ScopeModifier item1,
                string item2,
                AST.TypeReference item3)
                : base(1)
              {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
              }

              /// <summary>
              /// Field 0 of union case 1.
              /// </summary>
              [CompilationMapping( SourceConstructFlags.Field, 1, 0)]
              [DebuggerNonUserCode]
              public Modifiers.ScopeModifier Item1 => this.item1;

              /// <summary>
              /// Field 1 of union case 1.
              /// </summary>
              [DebuggerNonUserCode]
              [CompilationMapping( SourceConstructFlags.Field, 1, 1)]
              public string Item2 => this.item2;

              /// <summary>
              /// Field 2 of union case 1.
              /// </summary>
              [CompilationMapping( SourceConstructFlags.Field, 1, 2)]
              [DebuggerNonUserCode]
              public AST.TypeReference Item3 => this.item3;
            }

            /// <summary>
            /// Case with tag 2, wrapping a single TraitDeclaration.
            /// </summary>
            [SpecialName]
            [DebuggerTypeProxy( typeof (TraitDeclDebugView))]
            [Serializable]
            [DebuggerDisplay( "{__DebugDisplay(),nq}")]
            public class TraitDecl : AST.TyDecl
            {
              [DebuggerBrowsable( DebuggerBrowsableState.Never)]
              internal readonly AST.TraitDeclaration item;

              /// <summary>
              /// base(2) fixes the tag, which IsTraitDecl and the comparison members read.
              /// </summary>
              [DebuggerNonUserCode]
              [DynamicDependency( DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TyDecl))]
              internal TraitDecl(AST.TraitDeclaration item)
                : base(2)
              {
                this.item = item;
              }

              /// <summary>
              /// Field 0 of union case 2.
              /// </summary>
              [CompilationMapping( SourceConstructFlags.Field, 2, 0)]
              [DebuggerNonUserCode]
              public AST.TraitDeclaration Item => this.item;
            }

            [Serializable]
            [SpecialName]
            [DebuggerDisplay( "{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy( typeof (ComplexTraitDeclDebugView))]
            public partial class ComplexTraitDecl : AST.TyDecl
            {
              /// <summary>
              /// The scope modifier passed as the first argument of NewComplexTraitDecl.
              /// </summary>
              [DebuggerBrowsable( DebuggerBrowsableState.Never)]
              internal readonly Modifiers.ScopeModifier item1;

              /// <summary>
              /// base(3) fixes the tag before the three arguments are stored.
              /// </summary>
              [DebuggerNonUserCode]
              [DynamicDependency( DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AST.TyDecl))]
              internal ComplexTraitDecl(
                Modifiers.ScopeModifier item1,
                string item2,
                AST.ComplexTrait item3)
                : base(3)
              {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
              }

              /// <summary>
              /// Field 0 of union case 3.
              /// </summary>
              [CompilationMapping( SourceConstructFlags.Field, 3, 0)]
              [DebuggerNonUserCode]
              public Modifiers.ScopeModifier Item1 => this.item1;
            }
        }
    }
}
