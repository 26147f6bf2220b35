/*
 * Defines the immutable descriptors the emitter builds for a type. EmitType carries a name, a
 * linked name, the field layout as LayoutEntry items, the methods as MethodEntry items (each with
 * ordered ParamEntry parameters and a return TypeRef), four kind flags, and a list of ConstSection
 * string/int pairs. Each descriptor gets its data through its constructor and exposes it through
 * read-only properties; no member here writes a field afterwards. All five types provide value
 * equality, hashing and ordering. EmitType hands that work to helper methods on Emitter, while the
 * other four compare field by field in a fixed order, so descriptors built from equal data compare
 * equal and sort side by side. ToString renders each one with F#'s %+A structured printer.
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

namespace DyScriptCompiler;

using TypeRef = TypeEmitToken.TypeRef;

public static partial class Emitter
{
    /// <summary>
    /// The emitted description of a record, trait or enum. The constructor takes the kind flags in
    /// the order record, enum, trait, builtin, the order EmitTypeDefinition passes them in.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class EmitType : IEquatable<EmitType>, IStructuralEquatable, IComparable<EmitType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are internal, so other code in the assembly can reach them without
        /// going through the properties. DebuggerBrowsable Never hides them so the debugger lists
        /// only the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string typeName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string linkedName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpList<LayoutEntry> fields;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpList<MethodEntry> methods;
        /// <summary>
        /// The four kind flags are independent bools. Nothing here checks that only one is set, so
        /// a combination such as record together with builtin is stored exactly as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal bool isRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal bool isEnum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal bool isTrait;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal bool isBuiltin;
        /// <summary>
        /// Each ConstSection pairs a string with an int; an empty list is a valid value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpList<ConstSection> constSections;

        /// <summary>
        /// The index in each CompilationMapping attribute gives the position F# reflection and %A
        /// printing use for the property, and it matches the order of the constructor parameters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)] public string Name => typeName;
        [CompilationMapping(SourceConstructFlags.Field, 1)] public string LinkedName => linkedName;
        [CompilationMapping(SourceConstructFlags.Field, 2)] public FSharpList<LayoutEntry> Fields => fields;
        [CompilationMapping(SourceConstructFlags.Field, 3)] public FSharpList<MethodEntry> Methods => methods;
        [CompilationMapping(SourceConstructFlags.Field, 4)] public bool IsRecord => isRecord;
        [CompilationMapping(SourceConstructFlags.Field, 5)] public bool IsEnum => isEnum;
        [CompilationMapping(SourceConstructFlags.Field, 6)] public bool IsTrait => isTrait;
        [CompilationMapping(SourceConstructFlags.Field, 7)] public bool IsBuiltin => isBuiltin;
        [CompilationMapping(SourceConstructFlags.Field, 8)] public FSharpList<ConstSection> ConstSections => constSections;

        /// <summary>
        /// DynamicDependency keeps every field and property of EmitType when the app is trimmed,
        /// since %A printing and F# reflection reach them by reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EmitType))]
        public EmitType(string name, string linkedName, FSharpList<LayoutEntry> fields, FSharpList<MethodEntry> methods, bool isRecord, bool isEnum, bool isTrait, bool isBuiltin, FSharpList<ConstSection> constSections)
        {
            // Arguments are stored as given, with no null or consistency checks. FSharpList is
            // immutable, so holding the caller's lists cannot expose later changes.
            typeName = name;
            this.linkedName = linkedName;
            this.fields = fields;
            this.methods = methods;
            this.isRecord = isRecord;
            this.isEnum = isEnum;
            this.isTrait = isTrait;
            this.isBuiltin = isBuiltin;
            this.constSections = constSections;
        }

        public override string ToString()
        {
            // A new PrintfFormat is built and run on every call, so this costs a full structured
            // print each time.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EmitType, string>, Unit, string, string, EmitType>("%+A")).Invoke(this);
        }

        // The six members below delegate to the helpers in Emitter.cs. A null other sorts first.
        public int CompareTo(EmitType obj)
        {
            return (obj == null) ? 1 : Emitter.CompareEmitTypes(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            // Throws InvalidCastException when obj is not an EmitType.
            return CompareTo((EmitType)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws InvalidCastException for a non-EmitType, and a null obj casts to
            // null and yields 1. comp is passed on unchanged to the helper.
            EmitType emitType = (EmitType)obj;
            return (emitType == null) ? 1 : Emitter.CompareEmitTypesWithComparer(comp, this, emitType, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return Emitter.GetEmitTypeHashCode(comp, this, null);
        }

        public sealed override int GetHashCode()
        {
            // F#'s generic equality comparer is used so that the plain hash matches the structural
            // hash taken through GetHashCode(comp).
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(EmitType obj, IEqualityComparer comp)
        {
            // A null obj returns false before the helper runs, so the helper never receives a null
            // right-hand side.
            return obj != null && Emitter.EmitTypesEqual(this, obj, comp, null);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as cast turns a value of another type into null, which then gives false instead
            // of throwing, unlike CompareTo(object).
            return Equals(obj as EmitType, comp);
        }

        public bool Equals(EmitType obj)
        {
            // This plain form uses GenericEmitTypesEqual with no comparer, while the overload
            // above uses EmitTypesEqual with the caller's comparer.
            return obj != null && Emitter.GenericEmitTypesEqual(this, obj, null);
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as EmitType);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class LayoutEntry 
        : IEquatable<LayoutEntry>, IStructuralEquatable, IComparable<LayoutEntry>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Describes one field of a type's layout: its name, its TypeRef, a byte offset and a byte
        /// size. Offset and Size are bytes, so each holds 0 to 255, and callers have to narrow
        /// larger values before constructing an entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string entryName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal TypeRef entryType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal byte entryOffset;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal byte entrySize;

        [CompilationMapping(SourceConstructFlags.Field, 0)] public string Name => entryName;
        [CompilationMapping(SourceConstructFlags.Field, 1)] public TypeRef Type => entryType;
        /// <summary>
        /// Offset together with Size takes part in equality, ordering and hashing, so two entries
        /// that differ only in placement are distinct.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)] public byte Offset => entryOffset;
        [CompilationMapping(SourceConstructFlags.Field, 3)] public byte Size => entrySize;

        /// <summary>
        /// DynamicDependency keeps all fields and properties of LayoutEntry when trimming, for the
        /// reflection-based printing and comparison.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LayoutEntry))]
        public LayoutEntry(string name, TypeRef type, byte offset, byte size)
        {
            entryName = name;
            entryType = type;
            entryOffset = offset;
            entrySize = size;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat < FSharpFunc<LayoutEntry, string>, Unit, string, string, LayoutEntry>("%+A")).Invoke(this);
        }

        public int CompareTo(LayoutEntry obj)
        {
            // The ordering itself lives in CompareLayoutEntries. A null obj is handed to that
            // helper as is.
            return this == null ? (obj == null ? 0 : -1) : Emitter.CompareLayoutEntries(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for a non-LayoutEntry argument, while null
            // passes through to the typed overload.
            return CompareTo((LayoutEntry)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            LayoutEntry layoutEntry = (LayoutEntry)obj;
            // The helper receives both the raw object and its cast form, along with the caller's
            // comparer.
            return this == null ? ((LayoutEntry)obj == null ? 0 : -1) : Emitter.CompareLayoutEntriesWithComparer(comp, this, obj, layoutEntry, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            // Fields are mixed in the order Offset, Size, Type, Name. Each step adds a fixed
            // constant, the field's hash, and num shifted left by 6 plus num shifted right by 2,
            // so changing the field order changes the result. Trace for Offset 4, starting from
            // num 0: both shift terms are 0, giving -1640531527 + 4 = -1640531523, and Size is
            // then mixed into that value. Sums wrap silently under C#'s default unchecked int
            // arithmetic.
            int num = 0;
            num = -1640531527 + (int)Offset + ((num << 6) + (num >> 2));
            num = -1640531527 + (int)Size + ((num << 6) + (num >> 2));
            num = -1640531527 + Type.GetHashCode(comp) + ((num << 6) + (num >> 2));
            // A null Name adds 0 instead of throwing. String hashes are randomized per process on
            // modern .NET, so this hash differs between runs and must not be stored.
            string? obj = Name;
            return -1640531527 + (object.ReferenceEquals(obj, null) ? 0 : obj.GetHashCode()) + ((num << 6) + (num >> 2));
        }

        public sealed override int GetHashCode()
        {
            // The call goes through the IStructuralEquatable overload with F#'s generic equality
            // comparer, so both hash forms give the same value.
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null obj or one of another type gives false; otherwise the work passes to the
            // typed comparer overload.
            LayoutEntry layoutEntry = this;
            LayoutEntry layoutEntry2 = obj as LayoutEntry;
            if (layoutEntry2 != null)
            {
                return layoutEntry.Equals(layoutEntry2, comp);
            }

            return false;
        }

        public bool Equals(LayoutEntry obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Fields are checked in the order Name, Type, Size, Offset, and the first
                    // mismatch returns false. The static string.Equals is ordinal and treats two
                    // null names as equal.
                    if (string.Equals(Name, obj.Name))
                    {
                        TypeRef item = Type;
                        TypeRef item2 = obj.Type;
                        // Type is compared with the caller's comparer through
                        // IStructuralEquatable, unlike Equals(LayoutEntry) below.
                        if (((IStructuralEquatable)item).Equals(item2, comp))
                        {
                            if (Size == obj.Size)
                                return Offset == obj.Offset;

                            return false;

                        }

                        return false;

                    }

                    return false;

                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        public bool Equals(LayoutEntry obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(Name, obj.Name))
                    {
                        // Uses the same field order as the comparer overload, but TypeRef is
                        // compared with F#'s generic equivalence-relation equality instead of a
                        // supplied comparer.
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Type, obj.Type))
                        {
                            if (Size == obj.Size)
                                return Offset == obj.Offset;

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as LayoutEntry);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MethodEntry : IEquatable<MethodEntry>, IStructuralEquatable, IComparable<MethodEntry>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Describes one method signature: a name, an optional qualified name, an ordered parameter
        /// list and a return TypeRef. Its properties are spelled in lowercase (name, qualifiedName,
        /// parameters, returns), unlike EmitType and LayoutEntry, so callers must use those exact
        /// names.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string MethodName;

        /// <summary>
        /// None stands for no qualified name. F# represents None as null, so the members below
        /// handle it through F#'s generic comparison, equality and hashing helpers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> Qualifier;

        /// <summary>
        /// Parameter order is significant: the same parameters in another order make an unequal,
        /// differently sorted entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<ParamEntry> ParamList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TypeRef ReturnType;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name
        {
            [DebuggerNonUserCode]
            get
            {
                return MethodName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<string> qualifiedName
        {
            [DebuggerNonUserCode]
            get
            {
                return Qualifier;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<ParamEntry> parameters
        {
            [DebuggerNonUserCode]
            get
            {
                return ParamList;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public TypeRef returns
        {
            [DebuggerNonUserCode]
            get
            {
                return ReturnType;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MethodEntry))]
        public MethodEntry(string name, FSharpOption<string> qualifiedName, FSharpList<ParamEntry> parameters, TypeRef returns)
        {
            // The values are stored unchecked, and nothing here writes these fields after
            // construction.
            MethodName = name;
            Qualifier = qualifiedName;
            ParamList = parameters;
            ReturnType = returns;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MethodEntry, string>, Unit, string, string, MethodEntry>("%+A")).Invoke(this);
        }

        public int CompareTo(MethodEntry obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = default(int);
                    // genericComparer is reassigned before each use but always holds F#'s
                    // GenericComparer. This typed overload never takes a comparer from the caller.
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // The order is lexicographic over MethodName, Qualifier, ParamList and
                    // ReturnType, and the first nonzero result is returned. CompareOrdinal
                    // compares UTF-16 code units, so "Zed" sorts before "add" ('Z' is 90, 'a' is
                    // 97). Its result can be any negative or positive int, not just -1 or 1.
                    num = string.CompareOrdinal(MethodName, obj.MethodName);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    // F#'s generic comparison on the options also decides how a missing qualifier
                    // orders against a present one.
                    int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, Qualifier, obj.Qualifier);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    genericComparer = LanguagePrimitives.GenericComparer;
                    // FSharpList compares element by element using ParamEntry's ordering, so a
                    // shorter list that is a prefix of a longer one orders first.
                    int num3 = ParamList.CompareTo((object)obj.ParamList, genericComparer);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    if (num3 > 0)
                    {
                        return num3;
                    }

                    genericComparer = LanguagePrimitives.GenericComparer;
                    TypeRef typeRef = ReturnType;
                    TypeRef typeRef2 = obj.ReturnType;
                    return typeRef.CompareTo((object)typeRef2, genericComparer);
                }

                // A non-null instance orders after a null argument.
                return 1;
            }

            return (obj == null) ? 0 : (-1);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((MethodEntry)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws for a non-MethodEntry, and a null argument passes through and
            // returns 1.
            MethodEntry methodEntry = (MethodEntry)obj;
            if (this != null)
            {
                if ((MethodEntry)obj != null)
                {
                    int num = string.CompareOrdinal(MethodName, methodEntry.MethodName);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    // Uses the same field order as CompareTo(MethodEntry), but every non-string
                    // field goes through the supplied comp.
                    int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Qualifier, methodEntry.Qualifier);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = ((IStructuralComparable)ParamList).CompareTo(methodEntry.ParamList, comp);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    if (num3 > 0)
                    {
                        return num3;
                    }

                    TypeRef typeRef = ReturnType;
                    TypeRef typeRef2 = methodEntry.ReturnType;
                    return ((IStructuralComparable)typeRef).CompareTo(typeRef2, comp);
                }

                return 1;
            }

            return ((MethodEntry)obj == null) ? 0 : (-1);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            // Fields are mixed in reverse declaration order: ReturnType, ParamList, Qualifier,
            // then MethodName last. Starting from num 0, the first step is just -1640531527 plus
            // the return type's hash. Each later field is added to the running value plus that
            // value shifted left by 6 and right by 2.
            int num = 0;
            int num2 = -1640531527;
            TypeRef typeRef = ReturnType;
            num = num2 + (((IStructuralEquatable)typeRef).GetHashCode(comp) + ((num << 6) + (num >> 2)));
            int num3 = -1640531527;
            FSharpList<ParamEntry> fSharpList = ParamList;
            num = num3 + (((IStructuralEquatable)fSharpList).GetHashCode(comp) + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            // The generic hash helper accepts the null that represents a None qualifier.
            num = num4 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Qualifier) + ((num << 6) + (num >> 2)));
            string? obj = MethodName;
            // A null MethodName adds 0 rather than throwing.
            return -1640531527 + (object.ReferenceEquals(obj, null) ? 0 : obj.GetHashCode()) + ((num << 6) + (num >> 2));
        }

        public sealed override int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(MethodEntry obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The checks stop at the first mismatch, in the order MethodName (ordinal),
                    // Qualifier, ParamList, ReturnType, with comp applied to every field but the
                    // name.
                    if (string.Equals(MethodName, obj.MethodName))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Qualifier, obj.Qualifier))
                        {
                            FSharpList<ParamEntry> item = ParamList;
                            FSharpList<ParamEntry> item2 = obj.ParamList;
                            if (((IStructuralEquatable)item).Equals(item2, comp))
                            {
                                TypeRef item3 = ReturnType;
                                TypeRef item4 = obj.ReturnType;
                                return ((IStructuralEquatable)item3).Equals(item4, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            else
            {
                return obj == null;
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as MethodEntry, comp);
        }

        public bool Equals(MethodEntry obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(MethodName, obj.MethodName))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Qualifier, obj.Qualifier))
                        {
                            // List equality checks the lengths and then each pair of ParamEntry
                            // values in order.
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ParamList, obj.ParamList))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ReturnType, obj.ReturnType);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            else
            {
                return obj == null;
            }
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as MethodEntry);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParamEntry : IEquatable<ParamEntry>, IStructuralEquatable, IComparable<ParamEntry>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Describes one parameter as a name and a TypeRef. Two parameters with the same type but
        /// different names are unequal, and they order by name first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ParamName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TypeRef ParamType;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name
        {
            [DebuggerNonUserCode]
            get
            {
                return ParamName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public TypeRef Type
        {
            [DebuggerNonUserCode]
            get
            {
                return ParamType;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParamEntry))]
        public ParamEntry(string name, TypeRef ty)
        {
            ParamName = name;
            ParamType = ty;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParamEntry, string>, Unit, string, string, ParamEntry>("%+A")).Invoke(this);
        }

        public int CompareTo(ParamEntry obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = default(int);
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // Entries order by ParamName ordinally and then by ParamType. For example, a
                    // parameter named "a" orders before one named "b" whatever their types.
                    num = string.CompareOrdinal(ParamName, obj.ParamName);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    genericComparer = LanguagePrimitives.GenericComparer;
                    TypeRef typeRef = ParamType;
                    TypeRef typeRef2 = obj.ParamType;
                    // Only when the names tie does the TypeRef comparison decide, using F#'s
                    // generic comparer.
                    return typeRef.CompareTo((object)typeRef2, genericComparer);
                }

                return 1;
            }

            return (obj == null) ? 0 : (-1);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((ParamEntry)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws for a non-ParamEntry argument, and null passes through and gives 1.
            ParamEntry paramEntry = (ParamEntry)obj;
            if (this != null)
            {
                if ((ParamEntry)obj != null)
                {
                    int num = string.CompareOrdinal(ParamName, paramEntry.ParamName);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    TypeRef typeRef = ParamType;
                    TypeRef typeRef2 = paramEntry.ParamType;
                    return ((IStructuralComparable)typeRef).CompareTo(typeRef2, comp);
                }

                return 1;
            }

            return ((ParamEntry)obj == null) ? 0 : (-1);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }

            // ParamType is hashed first and ParamName second; a null name adds 0. With num
            // starting at 0, the first step is -1640531527 plus the type's hash.
            int num = 0;
            int num2 = -1640531527;
            TypeRef typeRef = ParamType;
            num = num2 + (((IStructuralEquatable)typeRef).GetHashCode(comp) + ((num << 6) + (num >> 2)));
            string? obj = ParamName;
            return -1640531527 + (object.ReferenceEquals(obj, null) ? 0 : obj.GetHashCode()) + ((num << 6) + (num >> 2));
        }

        public sealed override int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ParamEntry obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The name must match ordinally before the type is compared with the caller's
                    // comparer.
                    if (string.Equals(ParamName, obj.ParamName))
                    {
                        TypeRef item = ParamType;
                        TypeRef item2 = obj.ParamType;
                        return ((IStructuralEquatable)item).Equals(item2, comp);
                    }
                    return false;
                }
                return false;
            }
            else
            {
                return obj == null;
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as ParamEntry, comp);
        }

        public bool Equals(ParamEntry obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(ParamName, obj.ParamName))
                    {
                        // TypeRef is compared with F#'s equivalence-relation equality, with no
                        // comparer from the caller.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ParamType, obj.ParamType);
                    }
                    return false;
                }
                return false;
            }
            else
            {
                return obj == null;
            }
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as ParamEntry);
        }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public sealed partial class ConstSection : IEquatable<ConstSection>, IStructuralEquatable, IComparable<ConstSection>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// A single-case union value: item1 is the entry's string and item2 its int. Both fields
        /// are readonly, so an instance never changes after construction. Instances are created
        /// through NewConstEnumEntry, since the constructor is internal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item2;

        /// <summary>
        /// This factory for the only case adds nothing beyond calling the constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static ConstSection NewConstEnumEntry(string item1, int item2)
        {
            return new ConstSection(item1, item2);
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConstSection))]
        [DebuggerNonUserCode]
        internal ConstSection(string item1, int item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item1
        {
            [DebuggerNonUserCode]
            get
            {
                return item1;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public int Item2
        {
            [DebuggerNonUserCode]
            get
            {
                return item2;
            }
        }

        /// <summary>
        /// There is only one case, so Tag is always 0, and code that switches on Tag has a single
        /// branch to handle.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attribute on the class, where nq drops the quotes around the
        /// returned text.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConstSection, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConstSection, string>, Unit, string, string, ConstSection>("%+A")).Invoke(this);
        }

        public int CompareTo(ConstSection obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    ConstSection constSection = this;
                    ConstSection constSection2 = obj;
                    int num = default(int);
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // Instances order by item1 ordinally and then by item2.
                    num = string.CompareOrdinal(constSection.item1, constSection2.item1);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    genericComparer = LanguagePrimitives.GenericComparer;
                    int num2 = constSection.item2;
                    int num3 = constSection2.item2;
                    // The int pair is compared with explicit tests rather than subtraction, so
                    // extreme values still give the right sign. For example, int.MinValue against
                    // 1 yields -1, whereas subtraction would wrap to a positive number.
                    return ((num2 < num3) ? (-1) : ((num2 > num3) ? 1 : 0));
                }

                return 1;
            }

            return (obj == null) ? 0 : (-1);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((ConstSection)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The cast throws for a non-ConstSection argument. The order is the same as in the
            // typed overload.
            ConstSection constSection = (ConstSection)obj;
            if (this != null)
            {
                if ((ConstSection)obj != null)
                {
                    ConstSection constSection2 = this;
                    ConstSection constSection3 = constSection;
                    int num = string.CompareOrdinal(constSection2.item1, constSection3.item1);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = constSection2.item2;
                    int num3 = constSection3.item2;
                    return ((num2 < num3) ? (-1) : ((num2 > num3) ? 1 : 0));
                }

                return 1;
            }

            return ((ConstSection)obj == null) ? 0 : (-1);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {

                int num = 0;
                ConstSection constSection = this;
                num = 0;
                // item2 is mixed first and item1 second. For item2 = 3 with num at 0, the shifts
                // add nothing, so num = -1640531527 + 3 = -1640531524; item1's hash then joins
                // with num's shifted copies.
                num = -1640531527 + ((constSection.item2 + ((num << 6) + (num >> 2))));
                string? obj = constSection.item1;
                // A null item1 adds 0. The string hash varies between processes, so this value
                // must not be stored.
                return -1640531527 + (object.ReferenceEquals(obj, null) ? 0 : obj.GetHashCode()) + ((num << 6) + (num >> 2));
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ConstSection obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    ConstSection constSection = this;
                    ConstSection constSection2 = obj;
                    // An ordinal string match comes first, then exact int equality.
                    if (string.Equals(constSection.item1, constSection2.item1))
                    {
                        return constSection.item2 == constSection2.item2;
                    }

                    return false;

                }

                return false;

            }

            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ConstSection constSection = this;
            ConstSection constSection2 = obj as ConstSection;
            // A null obj or one of another type returns false rather than throwing.
            if (constSection2 != null)
            {
                return constSection.Equals(constSection2, comp);
            }

            return false;
        }
    }
}
