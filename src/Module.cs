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
    /// This is the module record: name, exported types, value members and names of modules it
    /// depends on. Equality, hashing and ordering are all structural over those four fields in that
    /// order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DyModule : IEquatable<DyModule>, IStructuralEquatable, IComparable<DyModule>, IComparable,
        IStructuralComparable
    {
        internal string _name;
        internal FSharpMap<string, DyModuleTypeMember> _types;
        internal FSharpMap<string, DyModuleMember> _members;
        internal FSharpList<string> _dependencies;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name => _name;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpMap<string, DyModuleTypeMember> types => _types;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpMap<string, DyModuleMember> members => _members;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<string> dependencies => _dependencies;

        public DyModule(string name, FSharpMap<string, DyModuleTypeMember> types,
            FSharpMap<string, DyModuleMember> members, FSharpList<string> dependencies)
        {
            _name = name;
            _types = types;
            _members = members;
            _dependencies = dependencies;
        }

        public override string ToString()
        {
            // The %+A format prints the record with its field names through F# structural
            // formatting. The output depends on the FSharp.Core printer and is meant for
            // diagnostics, not for parsing.
            var format = new PrintfFormat<FSharpFunc<DyModule, string>, Unit, string, string, DyModule>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DyModule, string>>(format).Invoke(this);
        }

        public int CompareTo(DyModule obj)
        {
            // A null argument sorts before this instance. CompareTo(object) casts first, so
            // passing an object of another type throws InvalidCastException instead of returning a
            // result.
            if (obj == null) return 1;

            // Names are compared ordinally, so the order is culture-independent and
            // case-sensitive. Because it is the first key, modules sort by name first.
            var n = string.CompareOrdinal(_name, obj._name);
            if (n != 0) return n;

            n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, _types, obj._types);
            if (n != 0) return n;

            n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer, _members, obj._members);
            if (n != 0) return n;

            // Dependencies are compared as an F# list, element by element. A shorter list that is
            // a prefix of the other sorts first.
            return _dependencies.CompareTo(obj._dependencies, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((DyModule)obj);
        }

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
        /// Fields are hashed in reverse declaration order, and each step mixes in the running value
        /// with the golden-ratio constant (-1640531527 is 0x9E3779B9 as a signed int). The name
        /// hash uses string.GetHashCode, which is randomised per process in .NET, so the hash must
        /// not be persisted or compared across runs.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            hash = -1640531527 + (_dependencies.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _members) +
                                  ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _types) +
                                  ((hash << 6) + (hash >> 2)));
            // A null name hashes to 0 rather than throwing. Equality likewise treats two null
            // names as equal through string.Equals.
            var nameHash = _name == null ? 0 : _name.GetHashCode();
            hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// This is structural equality using the supplied comparer for the maps and the dependency
        /// list. Names are compared ordinally with string.Equals, consistent with CompareOrdinal in
        /// CompareTo.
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
        /// This overload uses ER (equivalence-relation) equality, so NaN values nested in types
        /// compare equal to themselves. That keeps Equals consistent with GetHashCode for use as
        /// dictionary keys.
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
    /// This is a value binding offered by a module, with its type, whether it can be reassigned,
    /// whether it is visible to importers, and where it was declared. The position takes part in
    /// equality, so the same binding declared at two places compares unequal.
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

        public int CompareTo(DyModuleMember obj)
        {
            if (obj == null) return 1;

            var n = string.CompareOrdinal(_name, obj._name);
            // A negative name comparison returns immediately. A zero or positive result goes to
            // compareMemberRest, which returns positive values itself and continues to the
            // remaining fields only on zero. Both paths together give the usual field-by-field
            // order: name, ty, isMutable, exported, pos.
            return n < 0 ? n : compareMemberRest(this, obj, n, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((DyModuleMember)obj);
        }

        /// <summary>
        /// A null after the cast sorts before this instance. A non-DyModuleMember argument throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DyModuleMember)obj;
            return other == null ? 1 : compareMemberWith(comp, this, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            var hash = 0;
            // Position is part of the hash, so two members that differ only by declaration site
            // land in different buckets, matching Equals.
            hash = -1640531527 + (_pos.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // Booleans contribute 0 or 1 before mixing.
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
    /// This is a type binding offered by a module. It has the same shape as DyModuleMember but no
    /// mutability flag, and its ordering is kept inside the class rather than in module-level
    /// helpers.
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
        /// The order is name by ordinal, then type, then the exported flag, then source position.
        /// The first non-zero result decides.
        /// </summary>
        private int compareFields(DyModuleTypeMember other, IComparer comp)
        {
            var n = string.CompareOrdinal(_name, other._name);
            if (n != 0) return n;

            n = _ty.CompareTo(other._ty, comp);
            if (n != 0) return n;

            // This gives false before true, matching bool.CompareTo in the member comparison, so
            // both record types order their exported flag the same way.
            n = (_exported ? 1 : 0) - (other._exported ? 1 : 0);
            if (n != 0) return n;

            return _pos.CompareTo(other._pos, comp);
        }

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
    /// This is a single shared, stateless two-argument closure used as the folder in mergeModules.
    /// Deriving from the optimized closure base lets Fold call Invoke with both arguments at once
    /// instead of building a partial application.
    /// </summary>
    [Serializable]
    internal sealed class MergeClosure : OptimizedClosures.FSharpFunc<DyModule, DyModule, DyModule>
    {
        [DebuggerNonUserCode]
        internal MergeClosure()
        {
        }

        public override DyModule Invoke(DyModule x, DyModule y)
        {
            // The name always comes from x, never from y. Dependencies are appended in order
            // without removing duplicates, so merging [a; b] with [b; c] gives [a; b; b; c].
            var dyModule = new DyModule(
                x.name,
                MapAux.union<string, DyModuleTypeMember>(x.types, y.types),
                MapAux.union<string, DyModuleMember>(x.members, y.members),
                Operators.op_Append(x.dependencies, y.dependencies)
            );
            return dyModule;
        }

        internal static readonly MergeClosure Instance = new();
    }

    /// <summary>
    /// The n parameter is the ordinal name comparison already computed by the caller, and is
    /// expected to be zero or positive here. The genericComparer local is assigned but every
    /// comparison passes GenericComparer directly, so the comparer argument of the structural
    /// overload never reaches this path.
    /// </summary>
    internal static int compareMemberRest(DyModuleMember @this, DyModuleMember obj, int n, Unit unitVar)
    {
        if (n > 0) return n;

        IComparer genericComparer;
        var ty = @this.ty;
        var dyTy = obj.ty;

        genericComparer = LanguagePrimitives.GenericComparer;
        n = ty.CompareTo(dyTy, genericComparer);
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
        // bool.CompareTo orders false before true, so an immutable member sorts before a mutable
        // one with the same name and type.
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
        return pos.CompareTo(pos2, genericComparer);
    }

    /// <summary>
    /// This is the same field order as compareMemberRest, but the caller's comparer is passed down
    /// to the type and position comparisons. The boolean fields compare the same way whatever
    /// comparer is given.
    /// </summary>
    internal static int compareMemberWith(IComparer comp, DyModuleMember @this, DyModuleMember objTemp, Unit unitVar)
    {
        var str = @this.name;
        var num = objTemp.name;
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

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static SourcePos no_position => FunctionalExtensions2.no_position;

    /// <summary>
    /// The built-in modules and their members are defined elsewhere and exposed here as read-only
    /// properties. Only CoreModule, MathModule, IOModule and RegexModule are public. Each getter
    /// returns whatever the backing static holds, without copying it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule CoreModule => FunctionalExtensions2.CoreModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.ConstrainedType Str => FunctionalExtensions2.CSharp_Str;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.TraitTy probablyCall => FunctionalExtensions2.CSharp_probablyCall;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType probablyCallTy => FunctionalExtensions2.CSharp_probablyCallTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.TraitTy str => FunctionalExtensions2.CSharp_str;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy strTy => FunctionalExtensions2.CSharp_strTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType optionTy => FunctionalExtensions2.CSharp_optionTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DeferredType eTy => FunctionalExtensions2.CSharp_eTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy indexTy => FunctionalExtensions2.CSharp_indexTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType indexFuncTy => FunctionalExtensions2.CSharp_indexFuncTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy lenTy => FunctionalExtensions2.CSharp_lenTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy lenhTy => FunctionalExtensions2.CSharp_lenhTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy revTy => FunctionalExtensions2.CSharp_revTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.DynamicType argTys => FunctionalExtensions2.CSharp_argTys;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpList<Types.DynamicType> tupleTys => FunctionalExtensions2.CSharp_tupleTys;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember optionMember => FunctionalExtensions2.CSharp_optionMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember eMember => FunctionalExtensions2.CSharp_eMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember indexMember => FunctionalExtensions2.CSharp_indexMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember indexFuncMember => FunctionalExtensions2.CSharp_indexFuncMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember lenMember => FunctionalExtensions2.CSharp_lenMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember lenhMember => FunctionalExtensions2.CSharp_lenhMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember argsMember => FunctionalExtensions2.CSharp_argsMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleTypeMember revMember => FunctionalExtensions2.CSharp_revMember;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Some => FunctionalExtensions2.CSharp_Some;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember None => FunctionalExtensions2.CSharp_None;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Ok => FunctionalExtensions2.CSharp_Ok;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Err => FunctionalExtensions2.CSharp_Err;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Indexing => FunctionalExtensions2.CSharp_Indexing;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IndexingFunc => FunctionalExtensions2.CSharp_IndexingFunc;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember HasLength => FunctionalExtensions2.CSharp_HasLength;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember HasLengthH => FunctionalExtensions2.CSharp_HasLengthH;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Runnable => FunctionalExtensions2.CSharp_Runnable;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Reversable => FunctionalExtensions2.CSharp_Reversable;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SomeF => FunctionalExtensions2.CSharp_SomeF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember NoneF => FunctionalExtensions2.CSharp_NoneF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember OkF => FunctionalExtensions2.CSharp_OkF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ErrF => FunctionalExtensions2.CSharp_ErrF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IndexingF => FunctionalExtensions2.CSharp_IndexingF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IndexingFuncF => FunctionalExtensions2.CSharp_IndexingFuncF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember HasLengthF => FunctionalExtensions2.CSharp_HasLengthF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> coreMembers => FunctionalExtensions2.CSharp_coreMembers;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember RoundF => FunctionalExtensions2.CSharp_RoundF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> mathMembers => FunctionalExtensions2.CSharp_mathMembers;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryInt => FunctionalExtensions2.CSharp_TryInt;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryLong => FunctionalExtensions2.CSharp_TryLong;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryHalf => FunctionalExtensions2.CSharp_TryHalf;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryFloat => FunctionalExtensions2.CSharp_TryFloat;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember TryDouble => FunctionalExtensions2.CSharp_TryDouble;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Exit => FunctionalExtensions2.CSharp_Exit;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Panic => FunctionalExtensions2.CSharp_Panic;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> ioMembers => FunctionalExtensions2.CSharp_ioMembers;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Regex => FunctionalExtensions2.CSharp_Regex;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IsMatchF => FunctionalExtensions2.CSharp_IsMatchF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember MatchF => FunctionalExtensions2.CSharp_MatchF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember MatchesF => FunctionalExtensions2.CSharp_MatchesF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAllF => FunctionalExtensions2.CSharp_ReplaceAllF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceF => FunctionalExtensions2.CSharp_ReplaceF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAll1F => FunctionalExtensions2.CSharp_ReplaceAll1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Replace1F => FunctionalExtensions2.CSharp_Replace1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitF => FunctionalExtensions2.CSharp_SplitF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitWithConfigF => FunctionalExtensions2.CSharp_SplitWithConfigF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexF => FunctionalExtensions2.CSharp_SplitRegexF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexWithConfigF => FunctionalExtensions2.CSharp_SplitRegexWithConfigF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitWith1F => FunctionalExtensions2.CSharp_SplitWith1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitWithConfig1F => FunctionalExtensions2.CSharp_SplitWithConfig1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexWith1F => FunctionalExtensions2.CSharp_SplitRegexWith1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember SplitRegexWithConfig1F => FunctionalExtensions2.CSharp_SplitRegexWithConfig1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceMappedF => FunctionalExtensions2.CSharp_ReplaceMappedF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAllMappedF => FunctionalExtensions2.CSharp_ReplaceAllMappedF;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceMapped1F => FunctionalExtensions2.CSharp_ReplaceMapped1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule MathModule => FunctionalExtensions2.CSharp_MathModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpMap<string, DyModuleMember> regexMembers => FunctionalExtensions2.CSharp_regexMembers;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember ReplaceAllMapped1F => FunctionalExtensions2.CSharp_ReplaceAllMapped1F;

    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule IOModule => FunctionalExtensions2.CSharp_IOModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    public static DyModule RegexModule => FunctionalExtensions2.CSharp_RegexModule;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.RecordTy javaRegexTy => FunctionalExtensions2.CSharp_javaRegexTy;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember Javaregex => FunctionalExtensions2.CSharp_Javaregex;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static DyModuleMember IsMatchJava => FunctionalExtensions2.CSharp_IsMatch_;

    public static DyModule mergeModules(FSharpList<DyModule> modules)
    {
        // Fold starts from the head and merges each later module into the running result, so the
        // merged module keeps the first module's name. An empty list throws in ListModule.Head
        // before any merge happens. A single-element list returns that module unchanged.
        return ListModule.Fold(MergeClosure.Instance, ListModule.Head(modules), ListModule.Tail(modules));
    }
}
