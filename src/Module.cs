/*
 * Describes compiled modules for DyScript as immutable records: a module has a name, maps of type
 * members and value members keyed by name, and a list of dependency names. Each member record
 * carries its dynamic type, its export flag and its source position, and value members also carry
 * mutability. Every record gets structural equality, hashing and ordering that compare fields in
 * declaration order, with the name compared first. Static properties re-expose prebuilt built-in
 * modules and members from Build.BuiltinLibrary. mergeModules folds several module descriptions
 * into one, keeping the first module's name.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

[CompilationMapping(SourceConstructFlags.Module)]
public static class Module
{
    /// <summary>
    /// Record for one module, holding its types and members by name plus its dependencies.
    /// Equality, hashing and ordering are structural over all four fields, so two separately built
    /// modules with the same contents are equal and sort together.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DyModule : IEquatable<DyModule>, IStructuralEquatable, IComparable<DyModule>, IComparable,
        IStructuralComparable
    {
        internal string _name;
        /// <summary>
        /// Type members keyed by name; the key is expected to match the member's own name field,
        /// though nothing here checks that.
        /// </summary>
        internal FSharpMap<string, DyModuleTypeMember> _types;
        internal FSharpMap<string, DyModuleMember> _members;
        /// <summary>
        /// Dependency names in insertion order; merging appends lists, so duplicates and order are
        /// kept as given.
        /// </summary>
        internal FSharpList<string> _dependencies;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name => _name;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpMap<string, DyModuleTypeMember> types => _types;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpMap<string, DyModuleMember> members => _members;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<string> dependencies => _dependencies;

        /// <summary>
        /// Stores the four references exactly as passed, with no null checks; the F# map and list
        /// arguments are immutable, so sharing them between records is harmless.
        /// </summary>
        public DyModule(string name, FSharpMap<string, DyModuleTypeMember> types,
            FSharpMap<string, DyModuleMember> members, FSharpList<string> dependencies)
        {
            _name = name;
            _types = types;
            _members = members;
            _dependencies = dependencies;
        }

        /// <summary>
        /// Formats the record with F#'s "%+A" structured printer, which writes field names and
        /// nested values, so output can be long for large modules.
        /// </summary>
        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<DyModule, string>, Unit, string, string, DyModule>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DyModule, string>>(format).Invoke(this);
        }

        /// <summary>
        /// Orders modules by name, then types, then members, then dependencies, stopping at the
        /// first field that differs; a null argument sorts below this instance, so the result is 1.
        /// </summary>
        public int CompareTo(DyModule obj)
        {
            if (obj == null) return 1;

            // Ordinal comparison works on character codes, not culture rules: "Zeta" vs "alpha" is
            // negative because 'Z' (90) is below 'a' (97).
            var n = string.CompareOrdinal(_name, obj._name);
            if (n != 0) return n;

            // Maps compare structurally through the F# generic comparer, entry by entry in key
            // order.
            n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, _types, obj._types);
            if (n != 0) return n;

            n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, _members, obj._members);
            if (n != 0) return n;

            // Lists compare element by element, and a shorter list that is a prefix of the other
            // sorts first.
            return _dependencies.CompareTo(obj._dependencies, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Casts before delegating: a null argument reaches the typed overload and yields 1, while
        /// any non-DyModule object throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((DyModule)obj);
        }

        /// <summary>
        /// Same field order as the typed overload, but the caller's comparer is passed down into
        /// the map and list comparisons instead of the default generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DyModule)obj;
            if (other == null) return 1;

            var n = string.CompareOrdinal(_name, other._name);
            if (n != 0) return n;

            n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _types, other._types);
            if (n != 0) return n;

            n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _members, other._members);
            if (n != 0) return n;

            return _dependencies.CompareTo(other._dependencies, comp);
        }

        /// <summary>
        /// Folds the fields from last to first: dependencies, members, types, then name. Each step
        /// computes hash = -1640531527 + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). With
        /// hash starting at 0, the first step gives -1640531527 + depsHash, and every later step
        /// mixes in the running value through the shifts.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            hash = -1640531527 + (_dependencies.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _members) +
                                  ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _types) +
                                  ((hash << 6) + (hash >> 2)));
            // The name hash uses string.GetHashCode directly rather than comp, and a null name
            // contributes 0.
            var nameHash = _name == null ? 0 : _name.GetHashCode();
            hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Uses the F# generic equality comparer so that the result agrees with the parameterless
        /// Equals overloads.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks name with ordinal string equality, then types, members and dependencies using the
        /// supplied comparer; it short-circuits on the first mismatch, and a null argument is never
        /// equal.
        /// </summary>
        public bool Equals(DyModule obj, IEqualityComparer comp)
        {
            if (obj == null) return false;

            return string.Equals(_name, obj._name)
                   && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _types, obj._types)
                   && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _members, obj._members)
                   && _dependencies.Equals(obj._dependencies, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is DyModule other && Equals(other, comp);
        }

        /// <summary>
        /// Uses F# equivalence-relation equality for the collections, under which a floating NaN
        /// nested anywhere inside compares equal to itself; the comparer-based overload instead
        /// follows whatever comp does.
        /// </summary>
        public bool Equals(DyModule obj)
        {
            if (obj == null) return false;

            return string.Equals(_name, obj._name)
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_types, obj._types)
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_members, obj._members)
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_dependencies, obj._dependencies);
        }

        public override bool Equals(object obj)
        {
            return obj is DyModule other && Equals(other);
        }
    }

    /// <summary>
    /// Record for one value member of a module: its name, dynamic type, mutability, export flag and
    /// declaration position.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DyModuleMember : IEquatable<DyModuleMember>, IStructuralEquatable,
        IComparable<DyModuleMember>, IComparable, IStructuralComparable
    {
        internal string _name;
        internal Types.DynamicType _ty;
        internal bool _isMutable;
        internal bool _exported;
        /// <summary>
        /// Source position of the declaration; it takes part in equality and ordering, so the same
        /// member declared at two places counts as two different members.
        /// </summary>
        internal SourcePos _pos;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name => _name;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Types.DynamicType ty => _ty;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool isMutable => _isMutable;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public bool exported => _exported;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public SourcePos pos => _pos;

        public DyModuleMember(string name, Types.DynamicType ty, bool isMutable, bool exported, SourcePos pos)
        {
            _name = name;
            _ty = ty;
            _isMutable = isMutable;
            _exported = exported;
            _pos = pos;
        }

        public override string ToString()
        {
            var format =
                new PrintfFormat<FSharpFunc<DyModuleMember, string>, Unit, string, string, DyModuleMember>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DyModuleMember, string>>(format)
                .Invoke(this);
        }

        /// <summary>
        /// Compares names ordinally and returns straight away when this name sorts lower. Otherwise
        /// compareMemberRest returns a positive result as it is, or breaks a tie by comparing type,
        /// mutability, export flag and position. Example: "a" vs "b" gives a negative value,
        /// returned here; "b" vs "a" gives a positive value, returned from compareMemberRest.
        /// </summary>
        public int CompareTo(DyModuleMember obj)
        {
            if (obj == null) return 1;

            var n = string.CompareOrdinal(_name, obj._name);
            return n < 0 ? n : compareMemberRest(this, obj, n, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((DyModuleMember)obj);
        }

        /// <summary>
        /// A null argument yields 1; otherwise compareMemberWith runs the full field comparison
        /// with the caller's comparer, including the name step.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DyModuleMember)obj;
            return other == null ? 1 : compareMemberWith(comp, this, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            // Booleans enter the hash as 0 or 1. Fields are mixed from last to first (position,
            // exported, isMutable, type, name), using the same step formula as the module hash.
            hash = -1640531527 + (_pos.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((_exported ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((_isMutable ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (_ty.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            var nameHash = _name == null ? 0 : _name.GetHashCode();
            hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// All five fields must match; type and position are compared through comp, while the
        /// booleans use plain ==.
        /// </summary>
        public bool Equals(DyModuleMember obj, IEqualityComparer comp)
        {
            if (obj == null) return false;

            return string.Equals(_name, obj._name)
                   && _ty.Equals(obj._ty, comp)
                   && _isMutable == obj._isMutable
                   && _exported == obj._exported
                   && _pos.Equals(obj._pos, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is DyModuleMember other && Equals(other, comp);
        }

        /// <summary>
        /// Uses F# equivalence-relation equality for the type and the position, and plain equality
        /// for the name and the two flags.
        /// </summary>
        public bool Equals(DyModuleMember obj)
        {
            if (obj == null) return false;

            return string.Equals(_name, obj._name)
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ty, obj._ty)
                   && _isMutable == obj._isMutable
                   && _exported == obj._exported
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_pos, obj._pos);
        }

        public override bool Equals(object obj)
        {
            return obj is DyModuleMember other && Equals(other);
        }
    }

    /// <summary>
    /// Record for a type declared by a module: its name, dynamic type, export flag and declaration
    /// position, without a mutability flag.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DyModuleTypeMember : IEquatable<DyModuleTypeMember>, IStructuralEquatable,
        IComparable<DyModuleTypeMember>, IComparable, IStructuralComparable
    {
        internal string _name;
        internal Types.DynamicType _ty;
        internal bool _exported;
        internal SourcePos _pos;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name => _name;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Types.DynamicType ty => _ty;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool exported => _exported;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SourcePos pos => _pos;

        public DyModuleTypeMember(string name, Types.DynamicType ty, bool exported, SourcePos pos)
        {
            _name = name;
            _ty = ty;
            _exported = exported;
            _pos = pos;
        }

        public override string ToString()
        {
            var format =
                new PrintfFormat<FSharpFunc<DyModuleTypeMember, string>, Unit, string, string, DyModuleTypeMember>(
                    "%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DyModuleTypeMember, string>>(format)
                .Invoke(this);
        }

        /// <summary>
        /// A null argument yields 1; otherwise compareFields runs with the default F# generic
        /// comparer.
        /// </summary>
        public int CompareTo(DyModuleTypeMember obj)
        {
            return obj == null ? 1 : compareFields(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((DyModuleTypeMember)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DyModuleTypeMember)obj;
            return other == null ? 1 : compareFields(other, comp);
        }

        /// <summary>
        /// Shared by both comparison overloads: compares name ordinally, then type, then export
        /// flag, then position, returning the first non-zero result.
        /// </summary>
        private int compareFields(DyModuleTypeMember other, IComparer comp)
        {
            var n = string.CompareOrdinal(_name, other._name);
            if (n != 0) return n;

            n = _ty.CompareTo(other._ty, comp);
            if (n != 0) return n;

            // Subtracting 0/1 values orders unexported before exported: true vs false gives 1 - 0
            // = 1, and false vs true gives -1.
            n = (_exported ? 1 : 0) - (other._exported ? 1 : 0);
            if (n != 0) return n;

            return _pos.CompareTo(other._pos, comp);
        }

        /// <summary>
        /// Same field-folding hash as the other records, over position, exported, type and name in
        /// that order.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            hash = -1640531527 + (_pos.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((_exported ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (_ty.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            var nameHash = _name == null ? 0 : _name.GetHashCode();
            hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(DyModuleTypeMember obj, IEqualityComparer comp)
        {
            if (obj == null) return false;

            return string.Equals(_name, obj._name)
                   && _ty.Equals(obj._ty, comp)
                   && _exported == obj._exported
                   && _pos.Equals(obj._pos, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is DyModuleTypeMember other && Equals(other, comp);
        }

        public bool Equals(DyModuleTypeMember obj)
        {
            if (obj == null) return false;

            return string.Equals(_name, obj._name)
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ty, obj._ty)
                   && _exported == obj._exported
                   && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_pos, obj._pos);
        }

        public override bool Equals(object obj)
        {
            return obj is DyModuleTypeMember other && Equals(other);
        }
    }

    /// <summary>
    /// Two-argument F# function object that combines a pair of modules; mergeModules uses it as the
    /// folder.
    /// </summary>
    [Serializable]
    internal sealed class MergeClosure : OptimizedClosures.FSharpFunc<DyModule, DyModule, DyModule>
    {
        [DebuggerNonUserCode]
        internal MergeClosure()
        {
        }

        /// <summary>
        /// Builds a new module from the first argument's name, the unions of both type maps and
        /// both member maps, and x's dependencies followed by y's. Neither input is modified. How a
        /// key present in both maps is resolved depends on MapAux.union.
        /// </summary>
        public override DyModule Invoke(DyModule x, DyModule y)
        {
            var dyModule = new DyModule(
                x.name,
                MapAux.union<string, DyModuleTypeMember>(x.types, y.types),
                MapAux.union<string, DyModuleMember>(x.members, y.members),
                Microsoft.FSharp.Core.Operators.op_Append(x.dependencies, y.dependencies)
            );
            return dyModule;
        }

        /// <summary>
        /// Single shared instance; the closure holds no state, so reuse across calls is fine.
        /// </summary>
        internal static readonly MergeClosure Instance = new();
    }

    /// <summary>
    /// Second half of the typed DyModuleMember comparison. n is the name comparison result, already
    /// known not to be negative; a positive n is returned as is, and only a tie moves on to type,
    /// mutability, export flag and position with the default generic comparer.
    /// </summary>
    internal static int compareMemberRest(DyModuleMember @this, DyModuleMember obj, int n, Unit unitVar)
    {
        if (n > 0) return n;

        IComparer genericComparer;
        var ty = @this.ty;
        var dyTy = obj.ty;

        genericComparer = LanguagePrimitives.GenericComparer;
        n = ty.CompareTo(dyTy, genericComparer);
        // Any non-zero result ends the comparison; only zero falls through to the next field.
        switch (n)
        {
            case < 0:
                return n;
            case > 0:
                return n;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        var flag = @this.isMutable;
        var mutable = obj.isMutable;
        // Boolean comparison puts false before true, so an immutable member sorts ahead of an
        // otherwise identical mutable one.
        n = flag.CompareTo(mutable);
        switch (n)
        {
            case < 0:
                return n;
            case > 0:
                return n;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        flag = @this.exported;
        var flag2 = obj.exported;
        n = flag.CompareTo(flag2);
        switch (n)
        {
            case < 0:
                return n;
            case > 0:
                return n;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        var pos = @this.pos;
        var pos2 = obj.pos;
        // Position is the last tie-breaker, so two members differing only in declaration place
        // still get a definite order.
        return pos.CompareTo(pos2, genericComparer);
    }

    /// <summary>
    /// Full DyModuleMember comparison for the comparer-taking overload: the same field order as the
    /// typed path, but the caller's comparer is used for type and position.
    /// </summary>
    internal static int compareMemberWith(IComparer comp, DyModuleMember @this, DyModuleMember objTemp, Unit unitVar)
    {
        var str = @this.name;
        var num = objTemp.name;
        // Name comparison is ordinal regardless of comp, matching the typed overload.
        var n = string.CompareOrdinal(str, num);
        switch (n)
        {
            case < 0:
                return n;
            case > 0:
                return n;
        }

        var ty = @this.ty;
        var dyTy = objTemp.ty;
        n = ty.CompareTo(dyTy, comp);
        switch (n)
        {
            case < 0:
                return n;
            case > 0:
                return n;
        }

        var flag = @this.isMutable;
        var mutable = objTemp.isMutable;
        // Flags are compared with bool.CompareTo, false before true, with no comparer involved.
        n = flag.CompareTo(mutable);
        switch (n)
        {
            case < 0:
                return n;
            case > 0:
                return n;
        }

        flag = @this.exported;
        var flag2 = objTemp.exported;
        n = flag.CompareTo(flag2);
        switch (n)
        {
            case < 0:
                return n;
            case > 0:
                return n;
        }

        var pos = @this.pos;
        var pos2 = objTemp.pos;
        return pos.CompareTo(pos2, comp);
    }

    /// <summary>
    /// Each property below forwards to a value built in Build.BuiltinLibrary and reads it on every
    /// access; these properties hold no state of their own.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static SourcePos no_position => Build.BuiltinLibrary.StlSourcePos;

    /// <summary>
    /// Public entry to the prebuilt core module, a DyModule that can be merged with others through
    /// mergeModules.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule CoreModule => Build.BuiltinLibrary.CoreModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.ConstrainedType Str => Build.BuiltinLibrary.AnyTypeParameter;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.TraitTy probablyCall => Build.BuiltinLibrary.IteratorTrait;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType probablyCallTy => Build.BuiltinLibrary.IteratorType;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.TraitTy str => Build.BuiltinLibrary.IterableTrait;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy strTy => Build.BuiltinLibrary.IndexRecord;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType optionTy => Build.BuiltinLibrary.IndexRecordType;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DeferredType eTy => Build.BuiltinLibrary.RangeIteratorDeferred;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy indexTy => Build.BuiltinLibrary.RangeRecord;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType indexFuncTy => Build.BuiltinLibrary.RangeRecordType;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy lenTy => Build.BuiltinLibrary.RangeIteratorRecord;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy lenhTy => Build.BuiltinLibrary.ListIteratorRecord;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy revTy => Build.BuiltinLibrary.MapIteratorRecord;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType argTys => Build.BuiltinLibrary.IndexUnionType;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpList<Types.DynamicType> tupleTys => Build.BuiltinLibrary.IndexTypes;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember optionMember => Build.BuiltinLibrary.IteratorTypeMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember eMember => Build.BuiltinLibrary.RangeIteratorTypeMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember indexMember => Build.BuiltinLibrary.RangeTypeMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember indexFuncMember => Build.BuiltinLibrary.IndexTypeMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember lenMember => Build.BuiltinLibrary.ListIteratorTypeMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember lenhMember => Build.BuiltinLibrary.MapIteratorTypeMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember argsMember => Build.BuiltinLibrary.MapTypeMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember revMember => Build.BuiltinLibrary.ListTypeMember;

    /// <summary>
    /// Value-member properties from here on each return one prebuilt DyModuleMember from the
    /// built-in library under the name given here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Some => Build.BuiltinLibrary.StringPadEnd;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember None => Build.BuiltinLibrary.StringPadStart;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Ok => Build.BuiltinLibrary.StringIndexOf;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Err => Build.BuiltinLibrary.StringContains;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Indexing => Build.BuiltinLibrary.StringEndsWith;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IndexingFunc => Build.BuiltinLibrary.StringStartsWith;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember HasLength => Build.BuiltinLibrary.StringReplace;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember HasLengthH => Build.BuiltinLibrary.StringSplit;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Runnable => Build.BuiltinLibrary.StringToUpper;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Reversable => Build.BuiltinLibrary.StringToLower;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SomeF => Build.BuiltinLibrary.StringTrimStart;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember NoneF => Build.BuiltinLibrary.StringTrimEnd;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember OkF => Build.BuiltinLibrary.StringTrim;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ErrF => Build.BuiltinLibrary.StringRepeat;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IndexingF => Build.BuiltinLibrary.StringConcat;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IndexingFuncF => Build.BuiltinLibrary.StringLength;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember HasLengthF => Build.BuiltinLibrary.StringEquals;

    /// <summary>
    /// Prebuilt name-to-member maps, in the shape DyModule expects for its members field.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> coreMembers => Build.BuiltinLibrary.RangeMemberMap;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember RoundF => Build.BuiltinLibrary.RangeIteratorMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> mathMembers => Build.BuiltinLibrary.ListMemberMap;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryInt => Build.BuiltinLibrary.MapIteratorMethod;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryLong => Build.BuiltinLibrary.MapValues;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryHalf => Build.BuiltinLibrary.MapKeys;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryFloat => Build.BuiltinLibrary.MapLength;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryDouble => Build.BuiltinLibrary.MapRemove;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Exit => Build.BuiltinLibrary.MapPut;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Panic => Build.BuiltinLibrary.MapGet;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> ioMembers => Build.BuiltinLibrary.GlobalFunctionMap;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Regex => Build.BuiltinLibrary.ListIteratorMethod;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IsMatchF => Build.BuiltinLibrary.ListFilter;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember MatchF => Build.BuiltinLibrary.ListMap;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember MatchesF => Build.BuiltinLibrary.ListSlice;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAllF => Build.BuiltinLibrary.ListInsert;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceF => Build.BuiltinLibrary.ListConcat;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAll1F => Build.BuiltinLibrary.ListClear;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Replace1F => Build.BuiltinLibrary.ListLength;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitF => Build.BuiltinLibrary.ListRemove;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitWithConfigF => Build.BuiltinLibrary.ListAdd;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexF => Build.BuiltinLibrary.ListSet;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexWithConfigF => Build.BuiltinLibrary.ListGet;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitWith1F => Build.BuiltinLibrary.LenFunction;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitWithConfig1F => Build.BuiltinLibrary.StrFunction;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexWith1F => Build.BuiltinLibrary.AssertFunction;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexWithConfig1F => Build.BuiltinLibrary.PrintlnFunction;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceMappedF => Build.BuiltinLibrary.ListIteratorNext;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAllMappedF => Build.BuiltinLibrary.MapIteratorNext;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceMapped1F => Build.BuiltinLibrary.RangeIteratorNext;

    /// <summary>
    /// Public prebuilt module exposed alongside CoreModule, IOModule and RegexModule.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule MathModule => Build.BuiltinLibrary.MathModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> regexMembers => Build.BuiltinLibrary.MathMemberMap;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAllMapped1F => Build.BuiltinLibrary.MathAbs;

    /// <summary>
    /// Public prebuilt module, forwarded from BuiltinLibrary.IoModule.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule IOModule => Build.BuiltinLibrary.IoModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule RegexModule => Build.BuiltinLibrary.RegexModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy javaRegexTy => Build.BuiltinLibrary.CompiledRegexRecord;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Javaregex => Build.BuiltinLibrary.RegexFind;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IsMatchJava => Build.BuiltinLibrary.RegexMatch;

    /// <summary>
    /// Combines a list of modules left to right: the head is the starting accumulator and each
    /// later module is merged into it, so the result keeps the first module's name. Example: [A; B;
    /// C] gives merge(merge(A, B), C), with dependencies A, then B, then C. An empty list throws
    /// from ListModule.Head, and a single module is returned unchanged.
    /// </summary>
    public static DyModule mergeModules(FSharpList<DyModule> modules)
    {
        return ListModule.Fold(MergeClosure.Instance, ListModule.Head(modules), ListModule.Tail(modules));
    }
}
