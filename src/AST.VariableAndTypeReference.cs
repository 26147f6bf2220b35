/*
 * Defines two syntax-tree records and part of two tagged-union types for the compiler. Variable
 * pairs a name string with a SourcePos, and TypeReference pairs a TypeReferenceId with a
 * SourcePos. Both records order, compare and hash by their first field and then by position, so
 * two nodes with the same content at different places are unequal. TypeReferenceId keeps an
 * integer case tag that its Is properties test against the Tags constants. WhenPattern carries
 * small wrapper classes that each hold one case object and expose that case's fields as read-only
 * properties.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler
{
  public static partial class AST
  {
    /// <summary>
    /// Immutable record pairing a name with its source position; equality, hashing and ordering all
    /// use both fields, so the same name at two positions counts as two distinct values.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Variable : IEquatable<Variable>, IStructuralEquatable, IComparable<Variable>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Backing store for the var property; it may hold null, since the constructor does not check
      /// and the hash and compare code handle a null name.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string name4;

      /// <summary>
      /// Backing store for pos; it is the second key in ordering and equality, used only when the
      /// names match.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly SourcePos position;

      /// <summary>
      /// Field index 0 in the record mapping; this name is the primary sort key in CompareTo.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string @var
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this.name4;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public SourcePos pos
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this.position;
        }
      }

      /// <summary>
      /// Stores both values exactly as passed, with no validation; a null name is accepted.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Variable))]
      public Variable(string @var, SourcePos pos)
      {
        this.name4 = @var;
        this.position = pos;
      }

      public override string ToString()
      {
        // Formats with the structured "%+A" pattern, which prints the record with its field names
        // rather than the type name alone.
        return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Variable, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Variable, string>, Microsoft.FSharp.Core.Unit, string, string, Variable>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders first by name using ordinal character codes, then by position; a null argument
      /// sorts before any instance, so the result is 1.
      /// </summary>
      public int CompareTo(Variable obj)
      {
        if (this == null)
        {
          return obj != null ? -1 : 0;
        }
        if (obj == null)
        {
          return 1;
        }
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        // Ordinal comparison is case-sensitive and culture-free. For example, "Ab" against "ab"
        // compares 'A' (65) with 'a' (97), which is negative, so "Ab" sorts first whatever the
        // positions are. A null name sorts before any non-null name.
        int num = string.CompareOrdinal(this.name4, obj.name4);
        // The raw ordinal difference is returned instead of being clamped to -1 or 1, so callers
        // should test only the sign.
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        genericComparer = LanguagePrimitives.GenericComparer;
        SourcePos ownPos = this.position;
        SourcePos otherPos = obj.position;
        // The position is reached only when the names are equal, and it is compared with the F#
        // generic comparer.
        return ownPos.CompareTo((object)otherPos, genericComparer);
      }

      public int CompareTo(object obj)
      {
        // A non-Variable argument makes the cast throw InvalidCastException, while null casts to a
        // null Variable and returns 1.
        return CompareTo((Variable)obj);
      }

      /// <summary>
      /// Same ordering as CompareTo(Variable), except that the caller's comparer is passed on to
      /// the position comparison; the name still uses ordinal comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Variable variable = (Variable)obj;
        if (this == null)
        {
          return variable != null ? -1 : 0;
        }
        if (variable == null)
        {
          return 1;
        }
        // Ordinal name comparison, independent of comp, so the comparer affects only ties on the
        // name.
        int num = string.CompareOrdinal(this.name4, variable.name4);
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        SourcePos ownPos = this.position;
        SourcePos otherPos = variable.position;
        return ownPos.CompareTo((object)otherPos, comp);
      }

      /// <summary>
      /// Combines the two field hashes with a shift-and-add mix, position first and name second,
      /// which is the reverse of the order CompareTo uses.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }
        int num = 0;
        // With num still 0 both shift terms are 0. For example, a position hash of 5 gives
        // -1640531527 + 5 = -1640531522, which then feeds the shifts in the next step.
        num = -1640531527 + (this.position.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        string name = this.name4;
        // A null name contributes 0. The string's own hash is used rather than comp, so only the
        // position part follows the caller's comparer.
        int nameHash = name == null ? 0 : name.GetHashCode();
        num = -1640531527 + (nameHash + ((num << 6) + (num >> 2)));
        return num;
      }

      /// <summary>
      /// Routes through the structural overload with the F# generic equality comparer, so Equals
      /// and GetHashCode agree on what counts as equal.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares names first and checks positions with the caller's comparer only when the names
      /// match.
      /// </summary>
      public bool Equals(Variable obj, IEqualityComparer comp)
      {
        if (this == null)
        {
          return obj == null;
        }
        if (obj == null)
        {
          return false;
        }
        // string.Equals is ordinal and case-sensitive, and two null names count as equal.
        if (string.Equals(this.name4, obj.name4))
        {
          SourcePos ownPos = this.position;
          SourcePos otherPos = obj.position;
          return ownPos.Equals(otherPos, comp);
        }
        return false;
      }

      /// <summary>
      /// Anything that is not a Variable, including null, is unequal, so no exception is thrown
      /// here.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        Variable variable;
        if ((variable = (obj as Variable)) != null)
        {
          return this.Equals(variable, comp);
        }
        return false;
      }

      /// <summary>
      /// Same rule as the comparer overload, but the positions are checked with F# generic
      /// equality.
      /// </summary>
      public bool Equals(Variable obj)
      {
        return this != null
        ? obj != null && (string.Equals(this.name4, obj.name4) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SourcePos>(this.position, obj.position))
        : obj == null;
      }

      /// <summary>
      /// The as-cast turns null and foreign types into false before the typed Equals is called.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Variable variable;
        if ((variable = (obj as Variable)) != null)
        {
          return this.Equals(variable);
        }
        return false;
      }
    }

    /// <summary>
    /// Immutable record pairing a TypeReferenceId with its source position; like Variable it
    /// compares the identifier first and breaks ties with the position.
    /// </summary>
    [System.Serializable]
    [CompilationMapping((SourceConstructFlags.RecordType))]
    public sealed class TypeReference : IEquatable<TypeReference>, IStructuralEquatable, IComparable<TypeReference>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The first sort key; the hashing and equality code calls methods on it without a null
      /// check, so it is expected to be non-null.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly TypeReferenceId typeId;

      /// <summary>
      /// The second sort key, used only when the type identifiers compare equal.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly SourcePos position;

      [CompilationMapping((SourceConstructFlags.Field), 0)]
      public TypeReferenceId typeid
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this.typeId;
        }
      }

      [CompilationMapping((SourceConstructFlags.Field), 1)]
      public SourcePos pos
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this.position;
        }
      }

      /// <summary>
      /// Stores both arguments as given; nothing is checked or copied.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReference))]
      public TypeReference(TypeReferenceId typeid, SourcePos pos)
      {
        this.typeId = typeid;
        this.position = pos;
      }
      public override string ToString()
      {
        // Prints the record with field names through the "%+A" format, including the nested
        // TypeReferenceId.
        return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<AST.TypeReference, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AST.TypeReference, string>, Microsoft.FSharp.Core.Unit, string, string, AST.TypeReference>("%+A")).Invoke(this);
      }
      public int CompareTo(AST.TypeReference obj)
      {
        // A null argument is detected with a reference check, and a null argument sorts before any
        // instance, so the result is 1.
        if (this == null)
                {
                    return Microsoft.FSharp.Core.LanguagePrimitives.PhysicalEquality(null, obj) ? 0 : -1;
                }
                else if (Microsoft.FSharp.Core.LanguagePrimitives.PhysicalEquality(null, obj))
                {
                    return 1;
                }
                else
                {
                    int num = 0;
                    System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    TypeReferenceId tId = this.typeId;
                    TypeReferenceId b = obj.typeId;
                    // Type identifiers are compared through their structural CompareTo with the F#
                    // generic comparer, so the order follows the union's own ordering rules.
                    num = tId.CompareTo((object)b, genericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    else if (num > 0)
                    {
                        return num;
                    }
                    else
                    {
                        genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        SourcePos obj2 = this.position;
                        SourcePos b2 = obj.position;
                        // Reached only on an identifier tie; the position decides the final order.
                        return obj2.CompareTo((object)b2, genericComparer);
                    }
                }
            }

      /// <summary>
      /// Throws InvalidCastException for a non-TypeReference argument; null casts cleanly and
      /// returns 1 from the typed overload.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((AST.TypeReference)obj);
      }
      /// <summary>
      /// Same ordering as the typed CompareTo, but the caller's comparer is passed down to both the
      /// identifier and the position.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        TypeReference typeReference = (TypeReference)obj;
        if (this == null)
                {
                    return Microsoft.FSharp.Core.LanguagePrimitives.PhysicalEquality(null, typeReference) ? 0 : -1;
                }
                else if (Microsoft.FSharp.Core.LanguagePrimitives.PhysicalEquality(null, typeReference))
                {
                    return 1;
                }
                int num = 0;
                TypeReferenceId obj2 = this.typeId;
                TypeReferenceId typeReferenceId = typeReference.typeId;
                // A negative or positive result is returned unchanged, so only its sign is
                // meaningful.
                num = obj2.CompareTo((object)typeReferenceId, comp);
                if (num < 0)
                {
                    return num;
                }
                else if (num > 0)
                {
                    return num;
                }
                else
                {
                    SourcePos obj3 = this.position;
                    SourcePos b = typeReference.position;
                    return obj3.CompareTo((object)b, comp);
                }
            }

      /// <summary>
      /// Mixes the position hash and then the identifier hash with the same step Variable uses,
      /// passing comp to both. There is no null guard, so both fields are dereferenced.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int num = 0;
                SourcePos obj = this.position;
                // With num 0 this step reduces to -1640531527 plus the position hash; the next
                // step shifts that value before adding the identifier hash.
                num = -1640531527 + (obj.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                TypeReferenceId obj2 = this.typeId;
                // Including typeId here means references that differ only in type identifier
                // usually land in different buckets.
                num = -1640531527 + (obj2.GetHashCode(comp) + ((num << 6) + (num >> 2)));

                return num;
      }
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The identifier is tested first, and positions are compared only when the identifiers
      /// match, both through comp.
      /// </summary>
      public bool Equals(TypeReference obj, IEqualityComparer comp)
      {
         TypeReference typeReference = obj;
                bool result;
                if (this == null)
                {
                    result = Microsoft.FSharp.Core.LanguagePrimitives.PhysicalEquality(null, typeReference);
                }
                else if (Microsoft.FSharp.Core.LanguagePrimitives.PhysicalEquality(null, typeReference))
                {
                    result = false;
                }
                else
                {
                    TypeReferenceId obj2 = this.typeId;
                    TypeReferenceId other = typeReference.typeId;
                    if (obj2.Equals(other, comp))
                    {
                        SourcePos obj3 = this.position;
                        SourcePos other2 = typeReference.position;
                        result = obj3.Equals(other2, comp);
                    }
                    else
                    {
                        result = false;
                    }
                }
                return result;
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        TypeReference type;
        // Non-TypeReference values and null give false instead of throwing.
        if ((type = (obj as AST.TypeReference)) != null) {
          return this.Equals(type, comp);
        }
        return false;
      }
      /// <summary>
      /// Uses the identifier's typed Equals and F# generic equality on the positions; a null
      /// argument is false for an instance.
      /// </summary>
      public bool Equals(TypeReference obj)
      {
        return this != null
        ? obj != null && (this.typeId.Equals(obj.typeId) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SourcePos>(this.position, obj.position))
        : obj == null;
      }

      /// <summary>
      /// Follows the same path as the comparer overload but ends in the typed Equals without a
      /// comparer.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        TypeReference type;
        if ((type = (obj as AST.TypeReference)) != null) {
          return this.Equals(type);
        }
        return false;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping((SourceConstructFlags.SumType))]
    public abstract partial class TypeReferenceId : IEquatable<TypeReferenceId>, IStructuralEquatable, IComparable<TypeReferenceId>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The case tags by name, as F# emits them for a union.
        /// </summary>
        public static class Tags
        {
            /// <summary>
            /// Case numbers 0 to 7. The Is properties compare Tag against these constants, so they
            /// have to match the tag each case constructor passes in.
            /// </summary>
            public const int TypeId = 0;
            public const int TypeMember = 1;
            public const int TypeList = 2;
            public const int TypeGenericId = 3;
            public const int TypeUnion = 4;
            public const int TypeNullable = 5;
            public const int TypeTrait = 6;
            public const int TypeFunc = 7;
        }


      /// <summary>
      /// The case tag fixed at construction; it is the value the Is properties test.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Internal so that only case subclasses inside the assembly can create instances, each
      /// passing its own tag.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
      [DebuggerNonUserCode]
      internal TypeReferenceId(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// Case 0 factory; it wraps a single string item in a TypeId case object.
      /// </summary>
      [CompilationMapping((SourceConstructFlags.UnionCase), 0)]
      [DebuggerNonUserCode]
      public static TypeReferenceId NewTypeId(string item)
      {
        return new TypeReferenceId.TypeId(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTypeId
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // Tests the tag instead of the runtime type, so the check is a single integer compare.
          return this.Tag == AST.TypeReferenceId.Tags.TypeId;
        }
      }

      /// <summary>
      /// Case 1 factory, pairing a TypeReference with a string.
      /// </summary>
      [CompilationMapping((SourceConstructFlags.UnionCase), 1)]
      [DebuggerNonUserCode]
      public static TypeReferenceId NewTypeMember(TypeReference item1, string item2)
      {
        return new TypeReferenceId.TypeMember(item1, item2);
      }
     
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTypeMember
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only when the tag equals TypeMember (1).
          return Tag == AST.TypeReferenceId.Tags.TypeMember;
        }
      }

      /// <summary>
      /// Case 2 factory; it takes an immutable F# list of TypeReference values, which may be empty.
      /// </summary>
      [CompilationMapping((SourceConstructFlags.UnionCase), 2)]
      [DebuggerNonUserCode]
      public static AST.TypeReferenceId NewTypeList(FSharpList<AST.TypeReference> item)
      {
        return new AST.TypeReferenceId.TypeList(item);
      }

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsTypeList
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // True only when the tag equals TypeList (2).
          return Tag == AST.TypeReferenceId.Tags.TypeList;
        }
      }
    }

    public abstract partial class WhenPattern : IEquatable<WhenPattern>, IStructuralEquatable, IComparable<WhenPattern>, IComparable, IStructuralComparable
    {
      public partial class WhenRegex : WhenPattern
      {
        /// <summary>
        /// Mapped as case 8, field 0 of WhenPattern; it returns the stored string unchanged.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public string Item
        {
          [DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Wraps one integer-literal case in _obj and exposes its single field as Item; the mapping
      /// marks it as case 0, field 0.
      /// </summary>
      [SpecialName]
      internal class IntegerLiteralProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenIntegerLiteral _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public IntegerLiteralProxy(WhenPattern.WhenIntegerLiteral obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Reads the wrapped case's field directly, so a change to the case object's field shows up
        /// here.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public IntegerLiteralValue Item
        {
          get
          {
            return this._obj.item;
          }
        }
      }

      [SpecialName]
      internal class StringLiteralProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenStringLiteral _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public StringLiteralProxy(WhenPattern.WhenStringLiteral obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public string Item
        {
          get
          {
            return this._obj.item;
          }
        }
      }

      /// <summary>
      /// Wrapper for the variable case (case 2), whose only field is a string.
      /// </summary>
      [SpecialName]
      internal class VariableProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenVariable _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public VariableProxy(WhenPattern.WhenVariable obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public string Item
        {
          get
          {
            return this._obj.item;
          }
        }
      }

      /// <summary>
      /// Wrapper for the range case (case 3), which has two integer-literal fields; Item1 and Item2
      /// map to field indexes 0 and 1 in that order.
      /// </summary>
      [SpecialName]
      internal class RangeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenRange _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public RangeProxy(WhenPattern.WhenRange obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// The first range bound, stored as field 0.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public IntegerLiteralValue Item1
        {
          get
          {
            return this._obj.item1;
          }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        public IntegerLiteralValue Item2
        {
          get
          {
            return this._obj.item2;
          }
        }
      }

      /// <summary>
      /// Wrapper for case 4, which has one integer-literal bound exposed as Item.
      /// </summary>
      [SpecialName]
      internal class UpToRangeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenUpToRange _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public UpToRangeProxy(WhenPattern.WhenUpToRange obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public IntegerLiteralValue Item
        {
          get
          {
            return this._obj.item;
          }
        }
      }

      /// <summary>
      /// Wrapper for case 5, which has one integer-literal bound exposed as Item.
      /// </summary>
      [SpecialName]
      internal class FromRangeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenFromRange _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public FromRangeProxy(WhenPattern.WhenFromRange obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public IntegerLiteralValue Item
        {
          get
          {
            return this._obj.item;
          }
        }
      }

      /// <summary>
      /// Wrapper for case 6, which exposes its TypeReference field.
      /// </summary>
      [SpecialName]
      internal class TypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenType _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public TypeProxy(WhenPattern.WhenType obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public TypeReference Item
        {
          get
          {
            return this._obj.item;
          }
        }
      }

      /// <summary>
      /// Wrapper for case 7, which has two string fields; Item1 is field 0 and Item2 is field 1.
      /// </summary>
      [SpecialName]
      internal class MemberProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenMember _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public MemberProxy(WhenPattern.WhenMember obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public string Item1
        {
          get
          {
            return this._obj.item1;
          }
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
        public string Item2
        {
          get
          {
            return this._obj.item2;
          }
        }
      }

      /// <summary>
      /// Wrapper for case 8, exposing the same string field that WhenRegex.Item returns.
      /// </summary>
      [SpecialName]
      internal class RegexProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WhenPattern.WhenRegex _obj;
  
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
        [DebuggerNonUserCode]
        public RegexProxy(WhenPattern.WhenRegex obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public string Item
        {
          get
          {
            return this._obj.item;
          }
        }
      }
    }
  }
}
