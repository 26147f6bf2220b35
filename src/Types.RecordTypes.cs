/*
 * Defines how a record or trait type is described, along with small wrapper classes that expose
 * the payload of six DynamicType cases. Each wrapper keeps a reference to one case object and
 * hands back its item, unchanged, through a read-only Item property. RecordTy and RecordMemberType
 * store their values once in the constructor. They implement equality, ordering and hashing by
 * walking their fields in a fixed order. Nested lists and DynamicType values go through
 * FSharp.Core's structural comparers, and names are compared ordinally, so instances can serve as
 * keys in F# sets and maps. TraitTy has the same three fields as RecordTy and uses the same F#
 * formatting for ToString.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class Types
    {
        public partial class DynamicType : 
          IEquatable<DynamicType>,
          IStructuralEquatable,
          IComparable<DynamicType>,
          IComparable,
          IStructuralComparable
        {
            /// <summary>
            /// Wraps a DynamicType.Nullable case object so that its single payload can be read
            /// through Item. The wrapper stores a reference only and never copies the payload.
            /// </summary>
            [SpecialName]
            internal class NullableCase
            {
                /// <summary>
                /// Hidden from debugger variable windows, so an inspected wrapper shows just Item
                /// rather than the raw case object as well.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DynamicType.Nullable _obj;

                /// <summary>
                /// Tells the trimmer that keeping this constructor also requires keeping every
                /// field and property of DynamicType. Without it, members that are reached only
                /// reflectively, for example by F# structured printing, could be removed.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DynamicType))]
                [DebuggerNonUserCode]
                public NullableCase(DynamicType.Nullable obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Marks Item as field 0 of union case 22 for FSharp.Core reflection, which reads
                /// case fields by these variant and sequence numbers.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item
                {
                    [DebuggerNonUserCode] get
                    {
                        // No null check guards _obj, so a wrapper built from null throws
                        // NullReferenceException here rather than at construction.
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Wraps a DynamicType.UnionType case so that its set of member types can be read
            /// through Item.
            /// </summary>
            [SpecialName]
            internal class UnionCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DynamicType.UnionType _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DynamicType))]
                [DebuggerNonUserCode]
                public UnionCase(DynamicType.UnionType obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Field 0 of union case 23, as seen by FSharp.Core reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
                [DebuggerNonUserCode]
                public FSharpSet<DynamicType> Item
                {
                    [DebuggerNonUserCode] get
                    {
                        // Returns the stored FSharpSet itself. F# sets are immutable and ordered
                        // by their elements' comparison, so callers can enumerate it in a stable
                        // order without copying it.
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Wraps a DynamicType.TupleType case so that its element types can be read through
            /// Item.
            /// </summary>
            [SpecialName]
            internal class TupleCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DynamicType.TupleType _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DynamicType))]
                [DebuggerNonUserCode]
                public TupleCase(DynamicType.TupleType obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Field 0 of union case 24, as seen by FSharp.Core reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
                [DebuggerNonUserCode]
                public FSharpList<DynamicType> Item
                {
                    [DebuggerNonUserCode] get
                    {
                        // List order is significant here, because it gives the tuple's element
                        // positions. Structural equality and comparison of the list both follow
                        // that order.
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Wraps a DynamicType.Deferred case so that its DeferredType payload can be read
            /// through Item.
            /// </summary>
            [SpecialName]
            internal class DeferredCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DynamicType.Deferred _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DynamicType))]
                [DebuggerNonUserCode]
                public DeferredCase(DynamicType.Deferred obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Field 0 of union case 25, as seen by FSharp.Core reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
                [DebuggerNonUserCode]
                public DeferredType Item
                {
                    [DebuggerNonUserCode] get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Wraps a DynamicType.Pending case so that its mutable reference cell can be read
            /// through Item.
            /// </summary>
            [SpecialName]
            internal class PendingCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DynamicType.Pending _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DynamicType))]
                [DebuggerNonUserCode]
                public PendingCase(DynamicType.Pending obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Field 0 of union case 26, as seen by FSharp.Core reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 26, 0)]
                [DebuggerNonUserCode]
                public FSharpRef<PendingType> Item
                {
                    [DebuggerNonUserCode] get
                    {
                        // Hands out the shared FSharpRef cell rather than its current value. A
                        // write through the cell's Value is therefore seen by every holder of the
                        // same Pending case.
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Wraps a DynamicType.Generic case so that its string payload can be read through
            /// Item.
            /// </summary>
            [SpecialName]
            internal class GenericCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DynamicType.Generic _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DynamicType))]
                [DebuggerNonUserCode]
                public GenericCase(DynamicType.Generic obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Field 0 of union case 27, as seen by FSharp.Core reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 27, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode] get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Holds a record type description: its constrained type parameters, its member list and
        /// its qualified name. Instances are immutable after construction and marked serializable.
        /// Equality, hashing and ordering are structural over all three fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed class RecordTy : 
          IEquatable<RecordTy>,
          IStructuralEquatable,
          IComparable<RecordTy>,
          IComparable,
          IStructuralComparable
        {
            /// <summary>
            /// Constrained type parameters in declaration order. The order affects both equality
            /// and ordering.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<ConstrainedType> typeParameterList;
            /// <summary>
            /// Member descriptions in order. Two records with the same members in a different order
            /// are unequal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<RecordMemberType> memberList;
            /// <summary>
            /// May be null. Equality, hashing and name ordering all accept null here.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string qualifiedNameValue;

            /// <summary>
            /// Stores the arguments as given, with no validation. Both lists must be non-null,
            /// because comparison, hashing and the ER equality path call members on them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (RecordTy))]
            public RecordTy(
                FSharpList<ConstrainedType> typeParameters,
                FSharpList<RecordMemberType> members,
                string qualifiedName)
            {
                this.typeParameterList = typeParameters;
                this.memberList = members;
                this.qualifiedNameValue = qualifiedName;
            }

            /// <summary>
            /// Field index 0 sets where this value appears in F# reflection and in %+A printing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpList<ConstrainedType> typeParameters
            {
                [DebuggerNonUserCode] get
                {
                    return this.typeParameterList;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpList<RecordMemberType> members
            {
                [DebuggerNonUserCode] get
                {
                    return this.memberList;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string qualifiedName
            {
                [DebuggerNonUserCode] get
                {
                    return this.qualifiedNameValue;
                }
            }

            public override string ToString()
            {
                // Formats through F# structured printing with the %+A specifier, which lists the
                // record's fields. Output grows with the depth of the nested member types.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecordTy, string>>(new PrintfFormat<FSharpFunc<RecordTy, string>, Unit, string, string, RecordTy>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders lexicographically: type parameter lists first, then member lists, then names
            /// by ordinal comparison, stopping at the first nonzero result. A null argument gives
            /// 1, so null sorts before any instance. For example, with equal lists, "A.B" sorts
            /// before "A.a" because 'B' (66) is less than 'a' (97).
            /// </summary>
            public int CompareTo(RecordTy obj)
            {
                if (this != null)
                {
                    if (obj == null)
                        return 1;
                    int c;
                    // The F# generic comparer makes each list compare element by element through
                    // its elements' own structural comparison.
                    IComparer comparer1 = LanguagePrimitives.GenericComparer;
                    FSharpList<ConstrainedType> thisTypeParameters = this.typeParameterList;
                    FSharpList<ConstrainedType> otherTypeParameters = obj.typeParameterList;
                    c = thisTypeParameters.CompareTo((object)otherTypeParameters, comparer1);
                    if (c < 0)
                        return c;
                    if (c > 0)
                        return c;
                    IComparer comparer2 = LanguagePrimitives.GenericComparer;
                    int d;
                    FSharpList<RecordMemberType> thisMembers = this.memberList;
                    FSharpList<RecordMemberType> otherMembers = obj.memberList;
                    d = thisMembers.CompareTo((object)otherMembers, comparer2);
                    if (d < 0)
                        return d;
                    if (d > 0)
                        return d;
                    // Ordinal comparison is culture-independent, and a null name sorts before any
                    // non-null name. The magnitude can exceed 1, so callers should test only the
                    // sign.
                    return string.CompareOrdinal(this.qualifiedNameValue, obj.qualifiedNameValue);
                }
                else
                {
                    if (obj == null)
                        return 0;
                    return -1;
                }
            }

            /// <summary>
            /// A non-RecordTy argument throws InvalidCastException from the cast. A null argument
            /// casts to null and then compares as 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((RecordTy)obj);
            }

            /// <summary>
            /// Same field order as CompareTo(RecordTy), but the caller's comparer is passed down
            /// into both list comparisons so that it reaches nested elements. The name is still
            /// compared ordinally whatever comp is.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                RecordTy obj1 = (RecordTy)obj;
                if (this != null)
                {
                    if (obj == null)
                        return 1;
                    int num1;
                    FSharpList<ConstrainedType> thisTypeParameters = this.typeParameterList;
                    FSharpList<ConstrainedType> otherTypeParameters = obj1.typeParameterList;
                    num1 = thisTypeParameters.CompareTo((object)otherTypeParameters, comp);
                    if (num1 < 0)
                        return num1;
                    if (num1 > 0)
                        return num1;
                    int num2;
                    FSharpList<RecordMemberType> thisMembers = this.memberList;
                    FSharpList<RecordMemberType> otherMembers = obj1.memberList;
                    num2 = thisMembers.CompareTo((object)otherMembers, comp);
                    if (num2 < 0)
                        return num2;
                    if (num2 > 0)
                        return num2;
                    return string.CompareOrdinal(this.qualifiedNameValue, obj1.qualifiedNameValue);
                }
                else
                {
                    if (obj == null)
                        return 0;
                    return -1;
                }
            }

            /// <summary>
            /// Folds the fields in reverse of comparison order, name then members then type
            /// parameters. Each step computes constant + (fieldHash + (hash &lt;&lt; 6) + (hash
            /// &gt;&gt; 2)), with overflow wrapping in C#'s default unchecked context. With a null
            /// name, the first step gives -1640531527 + (0 + 0 + 0) = -1640531527.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    // The name's hash uses string.GetHashCode rather than comp, which matches the
                    // ordinal string.Equals used in equality. String hashes on .NET vary between
                    // processes, so this value should not be persisted.
                    hash = -1640531527 + ((this.qualifiedNameValue != null ? this.qualifiedNameValue.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (this.memberList.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (this.typeParameterList.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                return 0;
            }

            public override int GetHashCode()
            {
                // Uses the F# generic equality comparer, so the list elements hash structurally,
                // which keeps the hash consistent with Equals.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks fields in the same order as comparison and returns false at the first
            /// mismatch. Lists are compared through comp, while the name is compared ordinally by
            /// string.Equals.
            /// </summary>
            public bool Equals(RecordTy obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj == null)
                        return false;
                    FSharpList<ConstrainedType> thisTypeParameters = this.typeParameterList;
                    FSharpList<ConstrainedType> otherTypeParameters = obj.typeParameterList;
                    if (!thisTypeParameters.Equals((object)otherTypeParameters, comp))
                        return false;
                    FSharpList<RecordMemberType> thisMembers = this.memberList;
                    FSharpList<RecordMemberType> otherMembers = obj.memberList;
                    return thisMembers.Equals((object)otherMembers, comp) && string.Equals(this.qualifiedNameValue, obj.qualifiedNameValue);
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Returns false for null or for any object that is not a RecordTy, rather than
            /// throwing as the comparison overloads do.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                RecordTy recordTy = this;
                RecordTy obj1 = obj as RecordTy;
                return obj1 != null && recordTy.Equals(obj1, comp);
            }

            /// <summary>
            /// Compares the lists with F# generic equality under ER semantics, which treats each
            /// element structurally and is the equality relation used alongside hashing.
            /// </summary>
            public bool Equals(RecordTy obj)
            {
                if (this != null)
                {
                    if (obj == null)
                        return false;
                    if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ConstrainedType>>(this.typeParameterList, obj.typeParameterList))
                        return false;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<RecordMemberType>>(this.memberList, obj.memberList) && string.Equals(this.qualifiedNameValue, obj.qualifiedNameValue);
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Overrides object equality so that the record works as a dictionary or set key. It
            /// pairs with the structural GetHashCode override.
            /// </summary>
            public override bool Equals(object obj)
            {
                RecordTy obj1 = obj as RecordTy;
                return obj1 != null && this.Equals(obj1);
            }
        }

        /// <summary>
        /// Describes one member of a record or trait: its name, its type, whether it is mutable and
        /// whether it is a method. Like RecordTy, it is immutable and compared structurally over
        /// all four fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed class RecordMemberType : 
          IEquatable<RecordMemberType>,
          IStructuralEquatable,
          IComparable<RecordMemberType>,
          IComparable,
          IStructuralComparable
        {
            /// <summary>
            /// The member name, compared ordinally. Null is allowed by equality and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string memberName;
            /// <summary>
            /// Must be non-null, because comparison, hashing and equality all call members on it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DynamicType memberType;
            /// <summary>
            /// Takes part in equality, so two members that differ only in mutability are distinct.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool isMutable;
            /// <summary>
            /// Takes part in equality and ordering in the same way as the mutability flag.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool isMethodFlag;

            /// <summary>
            /// Stores all four values as given, with no checks.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (RecordMemberType))]
            public RecordMemberType(string name, DynamicType ty, bool mut, bool isMethod)
            {
                this.memberName = name;
                this.memberType = ty;
                this.isMutable = mut;
                this.isMethodFlag = isMethod;
            }

            /// <summary>
            /// Field index 0 for F# reflection and printing order. The next three properties carry
            /// indexes 1 to 3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string name
            {
                [DebuggerNonUserCode] get
                {
                    return this.memberName;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public DynamicType TypeInfo
            {
                [DebuggerNonUserCode] get
                {
                    return this.memberType;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public bool Mutable
            {
                [DebuggerNonUserCode] get
                {
                    return this.isMutable;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public bool isMethod
            {
                [DebuggerNonUserCode] get
                {
                    return this.isMethodFlag;
                }
            }

            public override string ToString()
            {
                // Prints the member's fields with F# %+A structured formatting, which includes the
                // nested DynamicType.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecordMemberType, string>>(new PrintfFormat<FSharpFunc<RecordMemberType, string>, Unit, string, string>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by name (ordinal), then by type, then by mutability, then by method flag. For
            /// the two flags, false sorts before true: with equal name and type, a mutable member
            /// against an immutable one gives 1 - 0 = 1, so the mutable member sorts after.
            /// </summary>
            public int CompareTo(RecordMemberType obj)
            {
                if (this != null)
                {
                    if (obj == null)
                        return 1;
                    int num1 = string.CompareOrdinal(this.memberName, obj.memberName);
                    if (num1 < 0)
                        return num1;
                    if (num1 > 0)
                        return num1;
                    // Delegates to DynamicType's structural comparison with the F# generic
                    // comparer, so a null memberType on this side throws.
                    int num2 = this.memberType.CompareTo((object)obj.memberType, LanguagePrimitives.GenericComparer);
                    if (num2 < 0)
                        return num2;
                    if (num2 > 0)
                        return num2;
                    bool flag = this.isMutable;
                    // The flags are mapped to 0 or 1 and subtracted, so these steps yield only -1,
                    // 0 or 1, while the name step may yield larger magnitudes.
                    int num3 = flag ? 1 : 0;
                    flag = obj.isMutable;
                    int num4 = flag ? 1 : 0;
                    int num5 = num3 - num4;
                    if (num5 < 0)
                        return num5;
                    if (num5 > 0)
                        return num5;
                    flag = this.isMethodFlag;
                    int num6 = flag ? 1 : 0;
                    flag = obj.isMethodFlag;
                    int num7 = flag ? 1 : 0;
                    return num6 - num7;
                }
                else
                {
                    if (obj == null)
                        return 0;
                    return -1;
                }
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((RecordMemberType)obj);
            }

            /// <summary>
            /// Same order as CompareTo(RecordMemberType), but the supplied comparer is passed into
            /// the DynamicType comparison. Name and flags do not depend on comp.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                RecordMemberType obj1 = (RecordMemberType)obj;
                if (this != null)
                {
                    if (obj == null)
                        return 1;
                    int num1;
                    string thisName = this.memberName;
                    string otherName = obj1.memberName;
                    num1 = string.CompareOrdinal(thisName, otherName);
                    if (num1 < 0)
                        return num1;
                    if (num1 > 0)
                        return num1;
                    int num2;
                    DynamicType thisType = this.memberType;
                    DynamicType otherType = obj1.memberType;
                    num2 = thisType.CompareTo((object)otherType, comp);
                    if (num2 < 0)
                        return num2;
                    if (num2 > 0)
                        return num2;
                    int num3;
                    bool flag = this.isMutable;
                    int num4 = flag ? 1 : 0;
                    flag = obj1.isMutable;
                    int num5 = flag ? 1 : 0;
                    num3 = num4 - num5;
                    if (num3 < 0)
                        return num3;
                    if (num3 > 0)
                        return num3;
                    flag = this.isMethodFlag;
                    int num6 = flag ? 1 : 0;
                    flag = obj1.isMethodFlag;
                    int num7 = flag ? 1 : 0;
                    return num6 - num7;
                }
                else
                {
                    if (obj == null)
                        return 0;
                    return -1;
                }
            }

            /// <summary>
            /// Folds the fields in reverse of comparison order: method flag, mutability, type, then
            /// name. Each uses the same mixing step as RecordTy. With isMethod true, the first step
            /// gives -1640531527 + (1 + 0 + 0) = -1640531526.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    hash = -1640531527 + ((this.isMethodFlag ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + ((this.isMutable ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (this.memberType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    // Uses string.GetHashCode with no comparer, which is consistent with the
                    // ordinal name check in equality.
                    hash = -1640531527 + ((this.memberName != null ? this.memberName.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                return 0;
            }

            /// <summary>
            /// Hashes with the F# generic equality comparer so that the nested type hashes
            /// structurally.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks name, type, mutability and method flag in that order, returning false at the
            /// first difference. Only the type check receives comp.
            /// </summary>
            public bool Equals(RecordMemberType obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj == null)
                        return false;
                    var thisName = this.memberName;
                    var otherName = obj.memberName;
                    if (!string.Equals(thisName, otherName))
                        return false;
                    var thisType = this.memberType;
                    var otherType = obj.memberType;
                    if (!thisType.Equals(otherType, comp))
                        return false;
                    var thisMutable = this.isMutable;
                    var otherMutable = obj.isMutable;
                    if (thisMutable != otherMutable)
                        return false;
                    var thisIsMethod = this.isMethodFlag;
                    var otherIsMethod = obj.isMethodFlag;
                    return thisIsMethod == otherIsMethod;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// A null argument, or one that is not a RecordMemberType, yields false instead of an
            /// exception.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                RecordMemberType recordMemberType = this;
                RecordMemberType obj1 = obj as RecordMemberType;
                return obj1 != null && recordMemberType.Equals(obj1, comp);
            }

            /// <summary>
            /// The type check here calls DynamicType's Equals(object) override rather than the
            /// comparer overload, so its result follows that override.
            /// </summary>
            public bool Equals(RecordMemberType obj)
            {
                if (this != null)
                {
                    if (obj == null)
                        return false;
                    if (!string.Equals(this.memberName, obj.memberName))
                        return false;
                    if (!this.memberType.Equals(obj.memberType))
                        return false;
                    if (this.isMutable != obj.isMutable)
                        return false;
                    return this.isMethodFlag == obj.isMethodFlag;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Overrides object equality to match the structural hash from GetHashCode().
            /// </summary>
            public override bool Equals(object obj)
            {
                RecordMemberType obj1 = obj as RecordMemberType;
                return obj1 != null && this.Equals(obj1);
            }
        }

        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed partial class TraitTy : 
          IEquatable<TraitTy>,
          IStructuralEquatable,
          IComparable<TraitTy>,
          IComparable,
          IStructuralComparable
        {
            /// <summary>
            /// Holds the list passed as typeParameters and returned by that property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<ConstrainedType> Constraints;
            /// <summary>
            /// Holds the member list passed as members, in order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<RecordMemberType> MemberTypes;
            /// <summary>
            /// Holds the string passed as qualifiedName. No null check is made.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string TraitName;

            /// <summary>
            /// Stores the three arguments unchanged, mirroring the RecordTy constructor.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (TraitTy))]
            public TraitTy(
                FSharpList<ConstrainedType> typeParameters,
                FSharpList<RecordMemberType> members,
                string qualifiedName)
            {
                this.Constraints = typeParameters;
                this.MemberTypes = members;
                this.TraitName = qualifiedName;
            }

            /// <summary>
            /// Field index 0 for F# reflection and printing. The members and qualifiedName
            /// properties follow as indexes 1 and 2.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpList<ConstrainedType> typeParameters
            {
                [DebuggerNonUserCode] get
                {
                    return this.Constraints;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpList<RecordMemberType> members
            {
                [DebuggerNonUserCode] get
                {
                    return this.MemberTypes;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string qualifiedName
            {
                [DebuggerNonUserCode] get
                {
                    return this.TraitName;
                }
            }

            public override string ToString()
            {
                // Formats through F# %+A structured printing, like RecordTy.ToString.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TraitTy, string>>(new PrintfFormat<FSharpFunc<TraitTy, string>, Unit, string, string, TraitTy>("%+A")).Invoke(this);
            }
        }
    }
}
