/*
 * Models trait expressions as a closed set of cases told apart by an integer tag: 0 is an
 * anonymous list of field tuples, 1, 2 and 3 are union, intersection and difference cases that
 * each hold a list of nested traits, and 4 is a named reference. Static New* methods build the
 * union, intersection, difference and named cases, and the Is* properties test the tag. Equality,
 * ordering and hashing look at the tag first and then at the case payload, passing deeper work to
 * the AST helper methods. Proxy classes show each payload in the debugger, and Statement pairs a
 * Stat node with a SourcePos, ordering by node and then by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler {
  public static partial class AST {
    public abstract partial class ComplexTrait : IEquatable<ComplexTrait>, IStructuralEquatable, IComparable<ComplexTrait>, IComparable, IStructuralComparable {
      /// <summary>
      /// Stores the given list as it is, with no check for null or emptiness, so an empty union is
      /// a valid value that compares like any other tag-1 value.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static ComplexTrait NewUnionTrait(FSharpList<ComplexTrait> item) {
        return new ComplexTrait.UnionTrait(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnionTrait {
        [DebuggerNonUserCode]
        get {
          // The value 1 matches the base(1) call in the UnionTrait constructor, so the tag and the
          // runtime subclass always agree for values built through the constructors.
          return Tag == 1;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerNonUserCode]
      public static ComplexTrait NewIntersectionTrait(FSharpList<ComplexTrait> item) {
        return new ComplexTrait.IntersectionTrait(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIntersectionTrait {
        [DebuggerNonUserCode]
        get {
          return Tag == 2;
        }
      }

      /// <summary>
      /// Builds the tag-3 case; the list order is kept, and equality and ordering walk the list in
      /// that order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      [DebuggerNonUserCode]
      public static ComplexTrait NewDifferenceTrait(FSharpList<ComplexTrait> item) {
        return new ComplexTrait.DifferenceTrait(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDifferenceTrait {
        [DebuggerNonUserCode]
        get {
          return Tag == 3;
        }
      }

      /// <summary>
      /// Builds the only case whose payload is a single TypeReferenceId rather than a list.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      [DebuggerNonUserCode]
      public static ComplexTrait NewNamedTrait(TypeReferenceId item) {
        return new ComplexTrait.NamedTrait(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNamedTrait {
        [DebuggerNonUserCode]
        get {
          return Tag == 4;
        }
      }

      /// <summary>
      /// Tag is read both by the Is* tests and by CompareTo, where it sets the order between
      /// different cases.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          return _tag;
        }
      }

      [CompilerGenerated]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        // Feeds the DebuggerDisplay attribute on every case class, using F# structured %A printing
        // with extra format options so the debugger shows the whole trait tree as text.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ComplexTrait, string>>(new PrintfFormat<FSharpFunc<ComplexTrait, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        // Uses the same structured %A printing, so nested traits appear recursively in the output.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ComplexTrait, string>>(new PrintfFormat<FSharpFunc<ComplexTrait, string>, Unit, string, string, ComplexTrait>("%+A")).Invoke(this);
      }

      public sealed override int GetHashCode() {
        // Routes through the comparer overload with the F# generic equality comparer, so the plain
        // hash and the structural hash both come from ComplexTraitHashCode.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      public int CompareTo(ComplexTrait obj) {
        if (this != null) {
          // A null argument sorts before any value, which gives 1 here and -1 in the mirrored
          // branch below.
          if (obj != null) {
            int tag = _tag;
            int tag2 = obj._tag;
            // Only values with the same case need their payloads compared, so that work goes to
            // AST.CompareComplexTrait.
            if (tag == tag2) {
              return AST.CompareComplexTrait(this, obj, null);
            }
            // Cases from different tags are ordered by tag alone, so anonymous < union <
            // intersection < difference < named. For example, a NamedTrait (4) against a
            // UnionTrait (1) gives 4 - 1 = 3, so the named trait sorts after the union.
            return tag - tag2;
          }
          return 1;
        }
        if (obj != null) {
          return -1;
        }
        return 0;
      }

      public int CompareTo(object obj) {
        // The cast throws InvalidCastException for a non-null object that is not a ComplexTrait,
        // while a null object becomes a null ComplexTrait and yields 1.
        return CompareTo((ComplexTrait)obj);
      }

      public int CompareTo(object obj, IComparer comp) {
        // Unlike the typed overload, this one does not look at the tags itself. The whole
        // comparison, tag order included, is left to CompareComplexTraitWithComparer using the
        // supplied comparer.
        ComplexTrait obj2 = (ComplexTrait)obj;
        if (this != null) {
          if ((ComplexTrait)obj != null) {
            return AST.CompareComplexTraitWithComparer(comp, this, obj2, null);
          }
          return 1;
        }
        if ((ComplexTrait)obj != null) {
          return -1;
        }
        return 0;
      }

      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          // The comparer is passed down so nested traits and payloads are hashed with the same
          // comparer the caller chose.
          return AST.ComplexTraitHashCode(comp, this, null);
        }
        return 0;
      }

      public sealed override bool Equals(object obj) {
        // A null argument or one of another type gives false rather than throwing, which differs
        // from CompareTo(object).
        ComplexTrait obj3 = obj as ComplexTrait;
        if (obj3 != null) {
          return Equals(obj3);
        }
        return false;
      }

      public bool Equals(ComplexTrait obj, IEqualityComparer comp) {
        if (this != null) {
          if (obj != null) {
            // Payload equality under the caller's comparer is left entirely to
            // AST.ComplexTraitEquals.
            return AST.ComplexTraitEquals(this, obj, comp, null);
          }
          return false;
        }
        return obj == null;
      }

      public bool Equals(object obj, IEqualityComparer comp) {
        // Objects of any other type give false, and a ComplexTrait goes to the comparer-aware
        // typed overload.
        ComplexTrait obj2 = obj as ComplexTrait;
        if (obj2 != null) {
          return Equals(obj2, comp);
        }
        return false;
      }

      public bool Equals(ComplexTrait obj) {
        if (this != null) {
          if (obj != null) {
            int tag = _tag;
            int tag2 = obj._tag;
            // A tag mismatch returns false without looking at payloads, so a union and an
            // intersection with identical lists are never equal.
            if (tag == tag2) {
              switch (Tag) {
                case 0: {
                  AnonymousTrait anonymousTrait2 = (AnonymousTrait)this;
                  AnonymousTrait anonymousTrait3 = (AnonymousTrait)obj;
                  // The field lists are equal when they have the same length and each pair of
                  // tuples matches in storage modifier, name, type reference and flag, in order.
                  // Lists holding the same fields in another order are not equal.
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>>>(anonymousTrait2.Fields, anonymousTrait3.Fields);
                  }
                case 1: {
                  UnionTrait unionTrait2 = (UnionTrait)this;
                  UnionTrait unionTrait3 = (UnionTrait)obj;
                  // Nested traits are compared element by element. This recurses through the
                  // GenericEqualityERIntrinsic call back into these Equals methods for each child.
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ComplexTrait>>(unionTrait2.Traits, unionTrait3.Traits);
                  }
                case 2: {
                  IntersectionTrait intersectionTrait2 = (IntersectionTrait)this;
                  IntersectionTrait intersectionTrait3 = (IntersectionTrait)obj;
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ComplexTrait>>(intersectionTrait2.Traits, intersectionTrait3.Traits);
                  }
                case 3: {
                  DifferenceTrait differenceTrait2 = (DifferenceTrait)this;
                  DifferenceTrait differenceTrait3 = (DifferenceTrait)obj;
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ComplexTrait>>(differenceTrait2.Traits, differenceTrait3.Traits);
                  }
                case 4: {
                  NamedTrait namedTrait2 = (NamedTrait)this;
                  NamedTrait namedTrait3 = (NamedTrait)obj;
                  // Named traits defer entirely to TypeReferenceId's own Equals.
                  return namedTrait2.Reference.Equals(namedTrait3.Reference);
                  }
                default: {
                  // Any tag outside 1 to 4 is handled as an anonymous field list, the same way as
                  // tag 0.
                  AnonymousTrait anonymousTrait = (AnonymousTrait)this;
                  AnonymousTrait anonymousTrait2 = (AnonymousTrait)obj;
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>>>(anonymousTrait.Fields, anonymousTrait2.Fields);
                  }
              }
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated]
      [DebuggerTypeProxy(typeof(AnonymousTraitProxy))]
      public class AnonymousTrait : ComplexTrait {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>> Fields;

        /// <summary>
        /// Tells the .NET trimmer to keep ComplexTrait's fields and properties, which
        /// reflection-based F# printing and comparison read at run time.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        internal AnonymousTrait(FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> item): base(0) {
          // The list is kept by reference, so two traits built from the same list share it. F#
          // lists are immutable, so sharing cannot change either value.
          this.Fields = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> Item {
          [DebuggerNonUserCode]
          get {
            return Fields;
          }
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated]
      [DebuggerTypeProxy(typeof(UnionTraitProxy))]
      public class UnionTrait : ComplexTrait {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<ComplexTrait> Traits;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        internal UnionTrait(FSharpList<ComplexTrait> item): base(1) {
          this.Traits = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpList<ComplexTrait> Item {
          [DebuggerNonUserCode]
          get {
            return Traits;
          }
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated]
      [DebuggerTypeProxy(typeof(IntersectionTraitProxy))]
      public class IntersectionTrait : ComplexTrait {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<ComplexTrait> Traits;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        internal IntersectionTrait(FSharpList<ComplexTrait> item): base(2) {
          this.Traits = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public FSharpList<ComplexTrait> Item {
          [DebuggerNonUserCode]
          get {
            return Traits;
          }
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated]
      [DebuggerTypeProxy(typeof(DifferenceTraitProxy))]
      public class DifferenceTrait : ComplexTrait {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<ComplexTrait> Traits;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        internal DifferenceTrait(FSharpList<ComplexTrait> item): base(3) {
          this.Traits = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public FSharpList<ComplexTrait> Item {
          [DebuggerNonUserCode]
          get {
            return Traits;
          }
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilerGenerated]
      [DebuggerTypeProxy(typeof(NamedTraitProxy))]
      public class NamedTrait : ComplexTrait {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TypeReferenceId Reference;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        internal NamedTrait(TypeReferenceId item): base(4) {
          this.Reference = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public TypeReferenceId Item {
          [DebuggerNonUserCode]
          get {
            return Reference;
          }
        }
      }

      /// <summary>
      /// DebuggerTypeProxy on AnonymousTrait points here, so the debugger shows Item instead of the
      /// hidden Fields field.
      /// </summary>
      [CompilerGenerated]
      internal class AnonymousTraitProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AnonymousTrait _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        public AnonymousTraitProxy(AnonymousTrait obj) {
          // The proxy only holds the case object and reads its payload lazily when the debugger
          // asks.
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> Item {
          [DebuggerNonUserCode]
          get {
            return _obj.Fields;
          }
        }
      }

      /// <summary>
      /// Exposes a union's Traits list to the debugger, since the field itself is marked never
      /// browsable.
      /// </summary>
      [CompilerGenerated]
      internal class UnionTraitProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UnionTrait _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        public UnionTraitProxy(UnionTrait obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FSharpList<ComplexTrait> Item {
          [DebuggerNonUserCode]
          get {
            return _obj.Traits;
          }
        }
      }

      [CompilerGenerated]
      internal class IntersectionTraitProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntersectionTrait _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        public IntersectionTraitProxy(IntersectionTrait obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FSharpList<ComplexTrait> Item {
          [DebuggerNonUserCode]
          get {
            return _obj.Traits;
          }
        }
      }

      [CompilerGenerated]
      internal class DifferenceTraitProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DifferenceTrait _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        public DifferenceTraitProxy(DifferenceTrait obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public FSharpList<ComplexTrait> Item {
          [DebuggerNonUserCode]
          get {
            return _obj.Traits;
          }
        }
      }

      /// <summary>
      /// Exposes only the named reference, the single payload of tag 4.
      /// </summary>
      [CompilerGenerated]
      internal class NamedTraitProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal NamedTrait _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ComplexTrait))]
        [DebuggerNonUserCode]
        public NamedTraitProxy(NamedTrait obj) {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public TypeReferenceId Item {
          [DebuggerNonUserCode]
          get {
            return _obj.Reference;
          }
        }
      }
    }
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class Statement : IEquatable<Statement>, IStructuralEquatable, IComparable<Statement>, IComparable, IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Stat Node;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SourcePos Position;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public Stat stat {
        [DebuggerNonUserCode]
        get {
          return Node;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public SourcePos pos {
        [DebuggerNonUserCode]
        get {
          return Position;
        }
      }
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Statement))]
      public Statement(Stat stat, SourcePos pos) {
        Node = stat;
        Position = pos;
      }
      public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Statement, string>>(new PrintfFormat<FSharpFunc<Statement, string>, Unit, string, string, Statement>("%+A")).Invoke(this);
      public int CompareTo(Statement obj) {
        if (this != null) {
          if (obj != null) {
            int c;
            // The node is compared first with the F# generic comparer. Any non-zero result decides
            // the order, and the two checks below together amount to returning c when it is not
            // zero.
            c = ((IStructuralComparable)this.stat).CompareTo(obj.stat, LanguagePrimitives.GenericComparer);
            if (c < 0)
              return c;
            if (c > 0)
              return c;
            // Reached only when the nodes compare equal. For example, two identical nodes at
            // different positions are ordered purely by their SourcePos.
            c = ((IStructuralComparable)this.pos).CompareTo(obj.pos, LanguagePrimitives.GenericComparer);
            return c;
          }
          else
            return 1;
        }
        else
          return obj == null ? 0 : -1;
      }

      public int CompareTo(object obj) =>
        this.CompareTo((Statement)obj);
      public int CompareTo(object obj, IComparer comp) {
        var o = (Statement)obj;
        if (this != null) {
          if ((Statement)obj != null) {
            int c;
            // Same two-key order as the typed CompareTo, but the caller's comparer is passed to
            // both the node and the position comparison instead of GenericComparer.
            c = ((IStructuralComparable)this.stat).CompareTo(o.stat, comp);
            if (c < 0)
              return c;
            if (c > 0)
              return c;
            c = ((IStructuralComparable)this.pos).CompareTo(o.pos, comp);
            return c;
          }
          else
            return 1;
        }
        else
          return (Statement)obj == null ? 0 : -1;
      }
    }
  }
}
