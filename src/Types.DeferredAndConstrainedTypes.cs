/*
 * Defines record-like types that describe types for the compiler: DeferredType pairs an optional
 * DynamicType with a name that never changes, PendingType holds only an optional DynamicType, and
 * ConstrainedType pairs an identifier with a list of ConstraintType values. Each record compares,
 * equates and hashes its fields one after another, and the overloads that take an IComparer or
 * IEqualityComparer pass that comparer on to the nested values. Debugger view classes expose the
 * two fields of three EnumContents cases as Item1 and Item2. ConstraintType is a union whose
 * field-less cases are shared singleton instances and whose IsImplementing case is built through a
 * factory method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace DyScriptCompiler
{
  public static partial class Types
  {
    public abstract partial class EnumContents : IEquatable<EnumContents>, IStructuralEquatable, IComparable<EnumContents>, IComparable, IStructuralComparable
    {
      public partial class EnumPaired : EnumContents
      {
        /// <summary>
        /// Field index 2, 0 marks this as the first field of union case 2. It matches the
        /// CompilationMapping on EnumPairedView, so the case and its view agree on field positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FSharpList<Tuple<string, int>> Item1 => this.item1;
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public string Item2 => this.item2;
      }
      /// <summary>
      /// Debugger proxy for the EnumKeyOf case (case 0). It holds the case object and re-exposes
      /// its two fields as properties, so a debugger can show them without reaching into internal
      /// fields.
      /// </summary>
      [SpecialName]
      internal class EnumKeyOfView
      {
        /// <summary>
        /// Wrapped case instance. It is hidden from the debugger so that only the Item1 and Item2
        /// projections appear.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EnumContents.EnumKeyOf _obj;
        /// <summary>
        /// DynamicDependency keeps the fields and properties of EnumContents from being trimmed,
        /// because the view reads them only through this wrapper.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (EnumContents))]
        [DebuggerNonUserCode]
        public EnumKeyOfView(EnumContents.EnumKeyOf obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Reads the case's internal field on each access, so the view reflects the wrapped object
        /// and keeps no copy of its own.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public DynamicType Item1 => this._obj.item1;

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public string Item2 => this._obj.item2;
      }

      /// <summary>
      /// Debugger proxy for the EnumConstants case (case 1), whose first field is a list of
      /// strings.
      /// </summary>
      [SpecialName]
      internal class EnumConstantsView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EnumContents.EnumConstants _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (EnumContents))]
        [DebuggerNonUserCode]
        public EnumConstantsView(EnumContents.EnumConstants obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public FSharpList<string> Item1 => this._obj.item1;

        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public string Item2 => this._obj.item2;
      }

      /// <summary>
      /// Debugger proxy for the EnumPaired case (case 2), whose first field is a list of string and
      /// int pairs.
      /// </summary>
      [SpecialName]
      internal class EnumPairedView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EnumContents.EnumPaired _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (EnumContents))]
        [DebuggerNonUserCode]
        public EnumPairedView(EnumContents.EnumPaired obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FSharpList<Tuple<string, int>> Item1 => this._obj.item1;

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public string Item2 => this._obj.item2;
      }
    }
    /// <summary>
    /// A named type whose concrete DynamicType may be unknown when the record is created (None) and
    /// filled in later through ResolvedType.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DeferredType : IEquatable<DeferredType>, IStructuralEquatable, IComparable<DeferredType>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Public backing field. Writing it directly has the same effect as the ResolvedType setter.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<DynamicType> tyOption;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string nameValue;

      /// <summary>
      /// The only mutable part of the record. Equality, hashing and ordering all read this value,
      /// so assigning it changes those results for an instance already held in a hash-based or
      /// sorted collection.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<DynamicType> ResolvedType
      {
        [DebuggerNonUserCode] get => this.tyOption;
        [DebuggerNonUserCode] set => this.tyOption = value;
      }

      /// <summary>
      /// Read-only after construction. It is the second key in ordering and equality, after
      /// ResolvedType.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string name
      {
        [DebuggerNonUserCode] get => this.nameValue;
      }

      /// <summary>
      /// Sets the option through the property setter and the name through its field. The name is
      /// never validated, so null is allowed; the comparison and hashing code below handle a null
      /// name.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DeferredType))]
      public DeferredType(FSharpOption<DynamicType> ty, string name)
      {
        this.ResolvedType = ty;
        this.nameValue = name;
      }

      /// <summary>
      /// Formats the record with F#'s %+A structured printing, which shows the field names along
      /// with their values.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DeferredType, string>>(new PrintfFormat<FSharpFunc<DeferredType, string>, Unit, string, string, DeferredType>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders first by the resolved-type option, using F# generic comparison, in which None sorts
      /// before any Some, and then by the name. A null argument makes this instance sort after it.
      /// </summary>
      public int CompareTo(DeferredType obj)
      {
        if ((object) this == null)
          return (object) obj == null ? 0 : -1;
        if (obj == null)
          return 1;
        // The early returns on a non-zero result mean the name decides the order only when both
        // resolved types compare equal.
        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DynamicType>>(LanguagePrimitives.GenericComparer, this.tyOption, (obj).tyOption);
        if (num < 0)
          return num;
        if (num > 0)
          return num;
        // Ordinal comparison of UTF-16 code units, so the result does not depend on culture. A
        // null name sorts before a non-null one, and "a" against "b" gives a negative result.
        return string.CompareOrdinal(this.nameValue, (obj).nameValue);
      }

      /// <summary>
      /// The cast throws InvalidCastException when obj is of another type. A null obj passes
      /// through and yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((DeferredType) obj);
      }

      /// <summary>
      /// Same order as CompareTo(DeferredType), but the supplied comparer is used for the
      /// resolved-type option in place of the default generic comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        DeferredType source = (DeferredType) obj;
        if ((object) this == null)
          return (DeferredType) obj == null ? 0 : -1;
        if ((DeferredType) obj == null)
          return 1;
        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DynamicType>>(comp, this.tyOption, source.tyOption);
        if (num < 0)
          return num;
        return num <= 0 ? string.CompareOrdinal(this.nameValue, source.nameValue) : num;
      }

      /// <summary>
      /// Mixes the name hash and then the resolved-type hash, using num = C + (h + (num &lt;&lt; 6)
      /// + (num &gt;&gt; 2)) at each step. Equal records under comp produce equal hashes because
      /// both fields take part in equality.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if ((object) this != null)
        {
          int num = 0;
          // Seed constant that is added at every mixing step.
          int num1 = -1640531527;
          string nameText = this.nameValue;
          int num2;
          if (nameText == null)
            num2 = 0;
          else
            num2 = ((object) nameText).GetHashCode();
          // Here num is still 0, so this step reduces to C + hash(name). A null name gives num =
          // C.
          num = num1 + (num2 + ((num << 6) + (num >> 2)));
          // Folds in the option hash computed with comp. A None option is hashed through the same
          // call, so an unresolved and a resolved type with the same name usually hash
          // differently.
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DynamicType>>(comp, this.tyOption) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }

      /// <summary>
      /// Delegates to the comparer overload with F#'s default generic equality comparer, which
      /// keeps it consistent with Equals(object).
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality: the options are compared with comp first, and names are compared only
      /// when the options match.
      /// </summary>
      public bool Equals(DeferredType obj, IEqualityComparer comp)
      {
        if ((object) this == null)
          return obj == null;
        if (obj == null || !LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DynamicType>>(comp, this.tyOption, (obj).tyOption))
          return false;
        // Ordinal, case-sensitive string equality. Two null names are equal.
        return string.Equals(this.nameValue, (obj).nameValue);
      }

      /// <summary>
      /// Any object that is not a DeferredType, including null, gives false rather than an
      /// exception.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        DeferredType source = this;
        return !(obj is DeferredType deferredType) ? false : source.Equals(deferredType, comp);
      }

      /// <summary>
      /// Uses F#'s equivalence-relation equality for the option, in which a floating NaN counts as
      /// equal to itself, so this overload and GetHashCode stay consistent.
      /// </summary>
      public bool Equals(DeferredType obj)
      {
        if ((object) this == null)
          return obj == null;
        if (obj == null || !LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DynamicType>>(this.tyOption, (obj).tyOption))
          return false;
        return string.Equals(this.nameValue, (obj).nameValue);
      }

      /// <summary>
      /// Type test followed by the typed overload, so a null or a foreign type returns false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return obj is DeferredType deferredType && this.Equals(deferredType);
      }
    }
    /// <summary>
    /// Holds only an optional DynamicType and, unlike DeferredType, offers no setter, so its value
    /// is fixed at construction.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PendingType : IEquatable<PendingType>, IStructuralEquatable, IComparable<PendingType>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<DynamicType> tyOption;

      /// <summary>
      /// Read-only view of the option. None means the type is not yet known.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<DynamicType> ResolvedType
      {
        [DebuggerNonUserCode] get => this.tyOption;
      }

      /// <summary>
      /// Stores the option as given. None and Some are both accepted.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (PendingType))]
      public PendingType(FSharpOption<DynamicType> ty)
      {
        this.tyOption = ty;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PendingType, string>>(new PrintfFormat<FSharpFunc<PendingType, string>, Unit, string, string, PendingType>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Ordering is the F# generic comparison of the single option field, with a null argument
      /// sorting first.
      /// </summary>
      public int CompareTo(PendingType obj)
      {
        return (object) this == null ? ((object) obj == null ? 0 : -1) : (obj != null ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DynamicType>>(LanguagePrimitives.GenericComparer, this.tyOption, (obj).tyOption) : 1);
      }

      public int CompareTo(object obj)
      {
        return this.CompareTo((PendingType) obj);
      }

      /// <summary>
      /// Uses the supplied comparer for the option. A non-PendingType argument throws
      /// InvalidCastException in the cast.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        return (object) this == null ? ((PendingType) obj == null ? 0 : -1) : ((PendingType) obj != null ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DynamicType>>(comp, this.tyOption, (((PendingType)obj)).tyOption) : 1);
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        // The shift terms act on a constant 0 and add nothing, so the hash is C + hash(option)
        // under comp.
        return (object) this != null ? -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DynamicType>>(comp, this.tyOption) + ((0 << 6) + (0 >> 2))) : 0;
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal exactly when both options are equal under comp. A null argument returns false.
      /// </summary>
      public bool Equals(PendingType obj, IEqualityComparer comp)
      {
        return (object) this == null ? obj == null : !(obj == null) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DynamicType>>(comp, this.tyOption, (obj).tyOption);
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        // The as-cast turns a foreign type into null, which then yields false.
        PendingType pendingType = obj as PendingType;
        return pendingType != null && this.Equals(pendingType, comp);
      }

      /// <summary>
      /// Same test as the comparer overload, but with F#'s equivalence-relation equality for the
      /// option.
      /// </summary>
      public bool Equals(PendingType obj)
      {
        return (object) this == null ? obj == null : !(obj == null) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DynamicType>>(this.tyOption, (obj).tyOption);
      }

      public sealed override bool Equals(object obj)
      {
        return obj is PendingType pendingType && this.Equals(pendingType);
      }
    }
    /// <summary>
    /// An identifier together with the list of ConstraintType restrictions attached to it. Both
    /// fields are fixed at construction.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ConstrainedType : IEquatable<ConstrainedType>, IStructuralEquatable, IComparable<ConstrainedType>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string identifierText;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<ConstraintType> restrictionList;

      /// <summary>
      /// First key for ordering and equality.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string identifier
      {
        [DebuggerNonUserCode] get => this.identifierText;
      }

      /// <summary>
      /// An F# list, compared element by element. Order matters, so [IsAny; IsNullable] and
      /// [IsNullable; IsAny] are different values.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpList<ConstraintType> restrictions
      {
        [DebuggerNonUserCode] get => this.restrictionList;
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ConstrainedType))]
      public ConstrainedType(string identifier, FSharpList<ConstraintType> restrictions)
      {
        this.identifierText = identifier;
        this.restrictionList = restrictions;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConstrainedType, string>>(new PrintfFormat<FSharpFunc<ConstrainedType, string>, Unit, string, string, ConstrainedType>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by identifier using ordinal comparison and, on a tie, by the restriction lists
      /// through their structural comparison, which compares elements in order and places a shorter
      /// prefix first.
      /// </summary>
      public int CompareTo(ConstrainedType obj)
      {
        if ((object) this == null)
          return (object) obj == null ? 0 : -1;
        if (obj == null)
          return 1;
        // A null identifier sorts before any non-null identifier.
        int num = string.CompareOrdinal(this.identifierText, (obj).identifierText);
        if (num < 0)
          return num;
        if (num > 0)
          return num;
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        FSharpList<ConstraintType> ownRestrictions = this.restrictionList;
        FSharpList<ConstraintType> restrictions = (obj).restrictions;
        // Passes the default generic comparer, so the ConstraintType elements compare through
        // their own IStructuralComparable implementation.
        return ((IStructuralComparable) ownRestrictions).CompareTo((object) restrictions, genericComparer);
      }

      public int CompareTo(object obj)
      {
        return this.CompareTo((ConstrainedType) obj);
      }

      /// <summary>
      /// Same two-key order as CompareTo(ConstrainedType), with comp used for the list elements.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        ConstrainedType source = (ConstrainedType) obj;
        if ((object) this == null)
          return (ConstrainedType) obj == null ? 0 : -1;
        if ((ConstrainedType) obj == null)
          return 1;
        int num = string.CompareOrdinal(this.identifierText, source.identifierText);
        if (num < 0)
          return num;
        if (num > 0)
          return num;
        FSharpList<ConstraintType> ownRestrictions = this.restrictionList;
        FSharpList<ConstraintType> restrictions = source.restrictions;
        return ((IStructuralComparable) ownRestrictions).CompareTo((object) restrictions, comp);
      }

      /// <summary>
      /// Unlike the field order used by Equals, the list is hashed first and the identifier second.
      /// Both fields still take part, so equal values hash equally.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if ((object) this != null)
        {
          int num = 0;
          // With num starting at 0, this gives C + listHash.
          num = -1640531527 + (this.restrictionList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          int num1 = -1640531527;
          string text = this.identifierText;
          int num2;
          if (text == null)
            num2 = 0;
          else
            num2 = ((object) text).GetHashCode();
          // Folds the identifier hash into the list-based value. A null identifier contributes 0.
          return num1 + (num2 + ((num << 6) + (num >> 2)));
        }
        return 0;
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares identifiers ordinally first and looks at the restriction lists only when they
      /// match, comparing those structurally with comp.
      /// </summary>
      public bool Equals(ConstrainedType obj, IEqualityComparer comp)
      {
        if ((object) this == null)
          return obj == null;
        if (obj == null || !string.Equals(this.identifierText, (obj).identifierText))
          return false;
        FSharpList<ConstraintType> ownRestrictions = this.restrictionList;
        FSharpList<ConstraintType> restrictions = (obj).restrictions;
        return ((IStructuralEquatable) ownRestrictions).Equals((object) restrictions, comp);
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        ConstrainedType source = this;
        return !(obj is ConstrainedType constrainedType) ? false : source.Equals(constrainedType, comp);
      }

      /// <summary>
      /// The identifier test short-circuits, so the list equality runs only for records with
      /// matching identifiers.
      /// </summary>
      public bool Equals(ConstrainedType obj)
      {
        if ((object) this == null)
          return obj == null;
        // Equivalence-relation equality over the whole list, which matches the hashing done in
        // GetHashCode().
        return !(obj == null) && string.Equals(this.identifierText, (obj).identifierText) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ConstraintType>>(this.restrictionList, (obj).restrictionList);
      }

      public sealed override bool Equals(object obj)
      {
        return obj is ConstrainedType constrainedType && this.Equals(constrainedType);
      }
    }
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class ConstraintType : IEquatable<ConstraintType>, IStructuralEquatable, IComparable<ConstraintType>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Shared instances for the cases that carry no data. The IsAny property returns this same
      /// object on every access.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly ConstraintType _unique_IsAny = new ConstraintType._IsAny();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly ConstraintType _unique_IsNullable = new ConstraintType._IsNullable();

      /// <summary>
      /// The internal constructor keeps subclassing inside this assembly, so the set of cases stays
      /// closed.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (ConstraintType))]
      [DebuggerNonUserCode]
      internal ConstraintType()
      {
      }

      /// <summary>
      /// Case 0 of the union. It returns the cached singleton, so no allocation happens per use.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static ConstraintType IsAny
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] [DebuggerNonUserCode] get => Types.ConstraintType._unique_IsAny;
      }

      /// <summary>
      /// Tests by runtime type rather than by reference, so it is true for any _IsAny instance, not
      /// only the cached one.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIsAny => this is Types.ConstraintType._IsAny;

      /// <summary>
      /// Case 1 builds a new IsImplementing on every call, carrying the given DynamicType. Equal
      /// arguments therefore give separate objects, which compare equal through structural equality
      /// rather than by reference.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static ConstraintType NewIsImplementing(DynamicType item)
      {
        return new Types.ConstraintType.IsImplementing(item);
      }
    }
  }
}
