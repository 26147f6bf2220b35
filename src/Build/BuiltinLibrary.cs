/*
 * Defines the built-in modules core, math, io and regex as immutable DyModule values, along with
 * the record, trait, union and function types their members use. The static constructor builds
 * everything in dependency order. It starts with the type parameter and traits, then the Index,
 * Range and iterator records, then the DyModuleTypeMember and DyModuleMember entries, all stamped
 * with StlSourcePos, and last the member maps. Those maps grow through chained F# Map.Add calls,
 * so GlobalFunctionMap, ListMemberMap, RangeMemberMap and the core member map are successively
 * larger snapshots of one sequence. Two comparison helpers order DyModuleMember values by type,
 * mutability, export flag and position, and one of them compares by name first.
 */
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DyScriptCompiler;
using static DyScriptCompiler.Types;
using DyModule = DyScriptCompiler.Module.DyModule;
using DyModuleMember = DyScriptCompiler.Module.DyModuleMember;
using DyModuleTypeMember = DyScriptCompiler.Module.DyModuleTypeMember;
using static DyScriptCompiler.DyModuleModule;

namespace Build
{
    /// <summary>
    /// Every field except Counter is static readonly and is assigned only in the static
    /// constructor, so code outside this class reads finished values. DebuggerBrowsable(Never)
    /// hides each field from debugger variable windows.
    /// </summary>
    internal static class BuiltinLibrary
    {
        /// <summary>
        /// Assigned first in the static constructor because every type member and member created
        /// after it is built with this same value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SourcePos StlSourcePos;
        /// <summary>
        /// Gets the nine core type members and a member map that extends RangeMemberMap with
        /// RangeIterator@next, every String@ member and String@substring. It therefore holds every
        /// member the constructor builds except the math and regex ones.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModule CoreModule;
        /// <summary>
        /// The single type parameter T, constrained only by IsAny, shared by the Iterator and
        /// Iterable traits and by ListIteratorRecord; MapIteratorRecord declares its own K and V
        /// instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ConstrainedType AnyTypeParameter;
        /// <summary>
        /// Trait over T with two function members: next, returning Bool, and current, returning T.
        /// Each of the three iterator records below also declares next returning Bool, followed by
        /// a current member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TraitTy IteratorTrait;
        /// <summary>
        /// The Iterator trait wrapped as a DynamicType so it can appear as a member or return type,
        /// as it does in Iterable's iterator member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DynamicType IteratorType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TraitTy IterableTrait;
        /// <summary>
        /// Record with an Int32 value and a Bool isStart; together with Int32 it makes up
        /// IndexUnionType, so index parameters accept either a plain integer or this record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecordTy IndexRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DynamicType IndexRecordType;
        /// <summary>
        /// Placeholder that lets Range declare an iterator member returning RangeIterator before
        /// RangeIteratorRecord exists, since RangeIterator itself has a range field of type Range.
        /// The static constructor sets its ResolvedType right after building that record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DeferredType RangeIteratorDeferred;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecordTy RangeRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DynamicType RangeRecordType;
        /// <summary>
        /// Members in declaration order are range, value, dir, next and current, and
        /// RangeIteratorNext reads its type by position from this list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecordTy RangeIteratorRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecordTy ListIteratorRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecordTy MapIteratorRecord;
        /// <summary>
        /// Union of Int32 and the Index record, built from an F# set, so a duplicate case would
        /// collapse into one. It is the index type used by String@substring and by the List get,
        /// set, insert and remove members.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DynamicType IndexUnionType;
        /// <summary>
        /// Int32 comes first, then IndexRecordType; this list only feeds the set behind
        /// IndexUnionType, and a set keeps its own sorted order rather than this one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpList<DynamicType> IndexTypes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember IteratorTypeMember;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember RangeIteratorTypeMember;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember RangeTypeMember;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember IndexTypeMember;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember ListIteratorTypeMember;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember MapIteratorTypeMember;
        /// <summary>
        /// Map and List are described directly as Table and List DynamicTypes over the bare generic
        /// names K, V and T, not as records with declared type parameters.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember MapTypeMember;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleTypeMember ListTypeMember;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringPadEnd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringPadStart;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringIndexOf;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringContains;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringEndsWith;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringStartsWith;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringReplace;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringSplit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringToUpper;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringToLower;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringTrimStart;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringTrimEnd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringTrim;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringRepeat;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringConcat;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringLength;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StringEquals;
        /// <summary>
        /// Contains every entry of ListMemberMap plus MapIterator@next and Range@iterator, 26
        /// entries in all, and is itself extended to form the core module's member map.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpMap<string, DyModuleMember> RangeMemberMap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember RangeIteratorMember;
        /// <summary>
        /// Built by adding to GlobalFunctionMap rather than starting from an empty map. It
        /// therefore holds GlobalFunctionMap's 16 entries plus ListIterator@next and the seven Map@
        /// members, 24 in all.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpMap<string, DyModuleMember> ListMemberMap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapIteratorMethod;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapValues;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapKeys;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapLength;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapRemove;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapPut;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapGet;
        /// <summary>
        /// Holds println, assert, str and len together with the twelve List@ members. Later maps
        /// are built from it, and because each F# Map.Add returns a new map, this one keeps its 16
        /// entries.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpMap<string, DyModuleMember> GlobalFunctionMap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListIteratorMethod;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListFilter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListMap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListSlice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListInsert;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListConcat;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListClear;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListLength;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListRemove;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListAdd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListSet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListGet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember LenFunction;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember StrFunction;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember AssertFunction;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember PrintlnFunction;
        /// <summary>
        /// The three iterator next members take their types from the records' own member lists
        /// rather than restating them, so each stays in step with its record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember ListIteratorNext;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MapIteratorNext;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember RangeIteratorNext;
        /// <summary>
        /// Has no type members and only abs and sqrt, both declared as functions from Real64 to
        /// Real64.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModule MathModule;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpMap<string, DyModuleMember> MathMemberMap;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember MathAbs;
        /// <summary>
        /// Both its type member map and its member map are empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModule IoModule;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModule RegexModule;
        /// <summary>
        /// Record type returned by the regex module's compile member; it carries its own match and
        /// find function members.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RecordTy CompiledRegexRecord;
        /// <summary>
        /// Module-level find takes two String parameters, while the find member of
        /// CompiledRegexRecord takes one; both return a List of String.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember RegexFind;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DyModuleMember RegexMatch;
        /// <summary>
        /// Not assigned by the static constructor, so it starts at 0 and changes only through other
        /// code.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Counter;
        /// <summary>
        /// Orders two members by type, then isMutable, then exported, then pos, using F#'s generic
        /// comparer at every step. n is an earlier comparison result: a positive n is returned
        /// without looking at either member. unitVar is not read.
        /// </summary>
        internal static int CompareMemberTypeFlagsPosition(DyModuleMember @this, DyModuleMember obj, int n, Unit unitVar)
        {
            // Only a positive n is returned here; an n of zero or below falls through to the key
            // comparison, and the result of that comparison is returned instead.
            if (n > 0)
            {
                return n;
            }
            else
            {
                // GenericComparer is the comparer F# structural comparison uses, handed to the
                // CompareTo(object, IComparer) overloads of DynamicType and SourcePos.
                IComparer comp = LanguagePrimitives.GenericComparer;
                DynamicType thisType = @this.ty;
                DynamicType otherType = obj.ty;
                // A non-zero sign from the type comparison decides the order by itself; only equal
                // types move on to the flags.
                int typeResult = thisType.CompareTo((object)otherType, comp);
                if (typeResult < 0)
                {
                    return typeResult;
                }
                else
                {
                    if (typeResult > 0)
                    {
                        return typeResult;
                    }
                    else
                    {
                        comp = LanguagePrimitives.GenericComparer;
                        bool thisMutable = @this.isMutable;
                        bool otherMutable = obj.isMutable;
                        // Each Bool becomes 0 or 1 before subtracting, so a false flag sorts
                        // before a true one. If this member is mutable and the other is not, 1 - 0
                        // = 1; the reverse gives -1; equal flags give 0.
                        int mutableResult = (thisMutable ? 1 : 0) - (otherMutable ? 1 : 0);
                        if (mutableResult < 0)
                        {
                            return mutableResult;
                        }
                        else
                        {
                            if (mutableResult > 0)
                            {
                                return mutableResult;
                            }
                            else
                            {
                                comp = LanguagePrimitives.GenericComparer;
                                bool thisPublic = @this.exported;
                                bool otherPublic = obj.exported;
                                // The same encoding applies to exported: two exported members give
                                // 1 - 1 = 0 and go on to the position comparison.
                                int publicResult = (thisPublic ? 1 : 0) - (otherPublic ? 1 : 0);
                                if (publicResult < 0)
                                {
                                    return publicResult;
                                }
                                else
                                {
                                    if (publicResult > 0)
                                    {
                                        return publicResult;
                                    }
                                    else
                                    {
                                        comp = LanguagePrimitives.GenericComparer;
                                        SourcePos thisPosition = @this.pos;
                                        SourcePos otherPosition = obj.pos;
                                        // Position is the last tie-breaker. Built-in members below
                                        // all use StlSourcePos, so they fall through to here
                                        // whenever every earlier key matches.
                                        return thisPosition.CompareTo((object)otherPosition, comp);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same key order as CompareMemberTypeFlagsPosition but compares the name
        /// first. It uses the caller's comparer for type and position and takes no earlier-result
        /// argument; unitVar is not read.
        /// </summary>
        internal static int CompareMemberNameTypeFlagsPosition(IComparer comp, DyModuleMember @this, DyModuleMember objTemp, Unit unitVar)
        {
            // Ordinal comparison works on UTF-16 code units, not culture rules, so "List@add"
            // sorts before "List@get" because 'a' is below 'g'. The result can be any signed
            // integer, so only its sign matters to callers.
            int nameResult = string.CompareOrdinal(@this.name, objTemp.name);
            if (nameResult < 0)
            {
                return nameResult;
            }
            else
            {
                if (nameResult > 0)
                {
                    return nameResult;
                }
                else
                {
                    DynamicType thisType = @this.ty;
                    DynamicType otherType = objTemp.ty;
                    // Types are compared only when the names are identical code unit for code
                    // unit.
                    int typeResult = thisType.CompareTo((object)otherType, comp);
                    if (typeResult < 0)
                    {
                        return typeResult;
                    }
                    else
                    {
                        if (typeResult > 0)
                        {
                            return typeResult;
                        }
                        else
                        {
                            bool thisMutable = @this.isMutable;
                            bool otherMutable = objTemp.isMutable;
                            int mutableResult = (thisMutable ? 1 : 0) - (otherMutable ? 1 : 0);
                            if (mutableResult < 0)
                            {
                                return mutableResult;
                            }
                            else
                            {
                                if (mutableResult > 0)
                                {
                                    return mutableResult;
                                }
                                else
                                {
                                    bool thisPublic = @this.exported;
                                    bool otherPublic = objTemp.exported;
                                    int publicResult = (thisPublic ? 1 : 0) - (otherPublic ? 1 : 0);
                                    if (publicResult < 0)
                                    {
                                        return publicResult;
                                    }
                                    else
                                    {
                                        if (publicResult > 0)
                                        {
                                            return publicResult;
                                        }
                                        else
                                        {
                                            SourcePos thisPosition = @this.pos;
                                            SourcePos otherPosition = objTemp.pos;
                                            // For members with the same name, type and flags, the
                                            // result comes from position alone; built-ins all
                                            // carry StlSourcePos, so such a pair returns 0.
                                            return thisPosition.CompareTo((object)otherPosition, comp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs once, before the first use of any field of this class, and assigns fields in
        /// dependency order. Each statement may use only fields assigned above it, because a static
        /// readonly field read earlier still holds its default value.
        /// </summary>
        static BuiltinLibrary()
        {
            // Every built-in member below takes this position.
            StlSourcePos = new SourcePos(0, 0, FSharpOption<string>.Some("Stl.dy"));
            // IsAny is the only constraint in the list, so T accepts any type.
            AnyTypeParameter = new ConstrainedType("T", FSharpList<ConstraintType>.Cons(ConstraintType.IsAny, FSharpList<ConstraintType>.Empty));
            // In each RecordMemberType built here, the last flag is true exactly for
            // function-typed members such as next and current, and false for data fields. Every
            // record and trait name uses the module::Type form, here core::Iterator.
            IteratorTrait = new TraitTy(FSharpList<ConstrainedType>.Cons(AnyTypeParameter, FSharpList<ConstrainedType>.Empty), FSharpList<RecordMemberType>.Cons(new RecordMemberType("next", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Bool, false)), false, true), FSharpList<RecordMemberType>.Cons(new RecordMemberType("current", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewGeneric("T"), false)), false, true), FSharpList<RecordMemberType>.Empty)), "core::Iterator");
            IteratorType = DynamicType.NewTrait(IteratorTrait);
            // Iterable's only member, iterator, returns IteratorType, which is why IteratorType
            // has to be assigned on the line above and not later.
            IterableTrait = new TraitTy(FSharpList<ConstrainedType>.Cons(AnyTypeParameter, FSharpList<ConstrainedType>.Empty), FSharpList<RecordMemberType>.Cons(new RecordMemberType("iterator", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, IteratorType, false)), false, true), FSharpList<RecordMemberType>.Empty), "core::Iterable");
            IndexRecord = new RecordTy(FSharpList<ConstrainedType>.Empty, FSharpList<RecordMemberType>.Cons(new RecordMemberType("value", DynamicType.Int32, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("isStart", DynamicType.Bool, false, false), FSharpList<RecordMemberType>.Empty)), "core::Index");
            IndexRecordType = DynamicType.NewRecord(IndexRecord);
            // The null first argument leaves the deferred type without a target. Only the
            // ResolvedType assignment after RangeIteratorRecord gives it one, so that assignment
            // has to stay after the record is built.
            RangeIteratorDeferred = new DeferredType(null, "core::RangeIterator");
            // Range's iterator member returns the deferred wrapper rather than the record, because
            // RangeIteratorRecord needs RangeRecordType and so cannot be built first. start and
            // end are Index records, not plain Int32 values.
            RangeRecord = new RecordTy(FSharpList<ConstrainedType>.Empty, FSharpList<RecordMemberType>.Cons(new RecordMemberType("start", IndexRecordType, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("end", IndexRecordType, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("iterator", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewDeferred(RangeIteratorDeferred), false)), false, true), FSharpList<RecordMemberType>.Empty))), "core::Range");
            RangeRecordType = DynamicType.NewRecord(RangeRecord);
            // value is the only record member in this file built with the third RecordMemberType
            // flag set. next comes after range, value and dir, which puts it at index 3.
            RangeIteratorRecord = new RecordTy(FSharpList<ConstrainedType>.Empty, FSharpList<RecordMemberType>.Cons(new RecordMemberType("range", RangeRecordType, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("value", DynamicType.Int32, true, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("dir", DynamicType.Int32, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("next", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Bool, false)), false, true), FSharpList<RecordMemberType>.Cons(new RecordMemberType("current", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Int32, false)), false, true), FSharpList<RecordMemberType>.Empty))))), "core::RangeIterator");
            // Closes the Range and RangeIterator cycle: the deferred type used by Range's iterator
            // member now points at a record DynamicType built from RangeIteratorRecord.
            RangeIteratorDeferred.ResolvedType = FSharpOption<DynamicType>.Some(DynamicType.NewRecord(RangeIteratorRecord));
            // Generic over the shared T parameter; next is declared first, and ListIteratorNext
            // relies on that position.
            ListIteratorRecord = new RecordTy(FSharpList<ConstrainedType>.Cons(AnyTypeParameter, FSharpList<ConstrainedType>.Empty), FSharpList<RecordMemberType>.Cons(new RecordMemberType("next", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Bool, false)), false, true), FSharpList<RecordMemberType>.Cons(new RecordMemberType("current", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewGeneric("T"), false)), false, true), FSharpList<RecordMemberType>.Empty)), "core::ListIterator");
            // Declares its own K and V parameters, each constrained by IsAny, and current returns
            // the tuple (K, V). next is again first, which MapIteratorNext relies on.
            MapIteratorRecord = new RecordTy(FSharpList<ConstrainedType>.Cons(new ConstrainedType("K", FSharpList<ConstraintType>.Cons(ConstraintType.IsAny, FSharpList<ConstraintType>.Empty)), FSharpList<ConstrainedType>.Cons(new ConstrainedType("V", FSharpList<ConstraintType>.Cons(ConstraintType.IsAny, FSharpList<ConstraintType>.Empty)), FSharpList<ConstrainedType>.Empty)), FSharpList<RecordMemberType>.Cons(new RecordMemberType("next", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Bool, false)), false, true), FSharpList<RecordMemberType>.Cons(new RecordMemberType("current", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewTupleType(FSharpList<DynamicType>.Cons(DynamicType.NewGeneric("K"), FSharpList<DynamicType>.Cons(DynamicType.NewGeneric("V"), FSharpList<DynamicType>.Empty))), false)), false, true), FSharpList<RecordMemberType>.Empty)), "core::MapIterator");
            IndexTypes = FSharpList<DynamicType>.Cons(DynamicType.Int32, FSharpList<DynamicType>.Cons(IndexRecordType, FSharpList<DynamicType>.Empty));
            IndexUnionType = DynamicType.NewUnionType(new FSharpSet<DynamicType>(IndexTypes));
            // The Iterable type member gets no field of its own, so it reaches the module only
            // through coreTypeMembers.
            DyModuleTypeMember iterableTypeMember = new DyModuleTypeMember("Iterable", DynamicType.NewTrait(IterableTrait), true, StlSourcePos);
            IteratorTypeMember = new DyModuleTypeMember("Iterator", IteratorType, true, StlSourcePos);
            RangeIteratorTypeMember = new DyModuleTypeMember("RangeIterator", DynamicType.NewRecord(RangeIteratorRecord), true, StlSourcePos);
            RangeTypeMember = new DyModuleTypeMember("Range", RangeRecordType, true, StlSourcePos);
            IndexTypeMember = new DyModuleTypeMember("Index", IndexRecordType, true, StlSourcePos);
            ListIteratorTypeMember = new DyModuleTypeMember("ListIterator", DynamicType.NewRecord(ListIteratorRecord), true, StlSourcePos);
            MapIteratorTypeMember = new DyModuleTypeMember("MapIterator", DynamicType.NewRecord(MapIteratorRecord), true, StlSourcePos);
            MapTypeMember = new DyModuleTypeMember("Map", DynamicType.NewTable(DynamicType.NewGeneric("K"), DynamicType.NewGeneric("V")), true, StlSourcePos);
            ListTypeMember = new DyModuleTypeMember("List", DynamicType.NewList(DynamicType.NewGeneric("T")), true, StlSourcePos);
            // Each key matches its type member's own name. With F# Map, adding a key that is
            // already present replaces its value, so a repeated key here would keep only the last
            // entry.
            FSharpMap<string, DyModuleTypeMember> coreTypeMembers = MapModule.Empty<string, DyModuleTypeMember>().Add("List", ListTypeMember).Add("Map", MapTypeMember).Add("MapIterator", MapIteratorTypeMember).Add("ListIterator", ListIteratorTypeMember).Add("Index", IndexTypeMember).Add("Range", RangeTypeMember).Add("RangeIterator", RangeIteratorTypeMember).Add("Iterator", IteratorTypeMember).Add("Iterable", iterableTypeMember);
            // substring lives only in this local and reaches the outside only through the core
            // member map. Its parameters are a String followed by two IndexUnionType bounds, so
            // each bound may be an Int32 or an Index record.
            DyModuleMember substringMember = new DyModuleMember("String@substring", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Cons(IndexUnionType, FSharpList<DynamicType>.Cons(IndexUnionType, FSharpList<DynamicType>.Empty))), DynamicType.String, false)), false, true, StlSourcePos);
            // Each String@ name puts the owning type before the @ sign. Every DyModuleMember built
            // in this constructor passes false then true as its two flags, followed by
            // StlSourcePos.
            StringPadEnd = new DyModuleMember("String@padEnd", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Int32, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty)), DynamicType.String, false)), false, true, StlSourcePos);
            StringPadStart = new DyModuleMember("String@padStart", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Int32, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty)), DynamicType.String, false)), false, true, StlSourcePos);
            StringIndexOf = new DyModuleMember("String@indexOf", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.Int32, false)), false, true, StlSourcePos);
            StringContains = new DyModuleMember("String@contains", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.Bool, false)), false, true, StlSourcePos);
            StringEndsWith = new DyModuleMember("String@endsWith", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.Bool, false)), false, true, StlSourcePos);
            StringStartsWith = new DyModuleMember("String@startsWith", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.Bool, false)), false, true, StlSourcePos);
            StringReplace = new DyModuleMember("String@replace", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty)), DynamicType.String, false)), false, true, StlSourcePos);
            StringSplit = new DyModuleMember("String@split", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.NewList(DynamicType.String), false)), false, true, StlSourcePos);
            StringToUpper = new DyModuleMember("String@toUpper", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.String, false)), false, true, StlSourcePos);
            StringToLower = new DyModuleMember("String@toLower", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.String, false)), false, true, StlSourcePos);
            StringTrimStart = new DyModuleMember("String@trimStart", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.String, false)), false, true, StlSourcePos);
            StringTrimEnd = new DyModuleMember("String@trimEnd", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.String, false)), false, true, StlSourcePos);
            StringTrim = new DyModuleMember("String@trim", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.String, false)), false, true, StlSourcePos);
            StringRepeat = new DyModuleMember("String@repeat", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.String, false)), false, true, StlSourcePos);
            StringConcat = new DyModuleMember("String@concat", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.String, false)), false, true, StlSourcePos);
            StringLength = new DyModuleMember("String@length", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Int32, false)), false, true, StlSourcePos);
            StringEquals = new DyModuleMember("String@equals", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty)), DynamicType.Bool, false)), false, true, StlSourcePos);
            // Range@iterator returns RangeIteratorRecord directly, not the deferred wrapper,
            // because the record already exists at this point.
            RangeIteratorMember = new DyModuleMember("Range@iterator", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewRecord(RangeIteratorRecord), false)), false, true, StlSourcePos);
            MapIteratorMethod = new DyModuleMember("Map@iterator", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewRecord(MapIteratorRecord), false)), false, true, StlSourcePos);
            MapValues = new DyModuleMember("Map@values", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewList(DynamicType.NewGeneric("V")), false)), false, true, StlSourcePos);
            MapKeys = new DyModuleMember("Map@keys", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewList(DynamicType.NewGeneric("K")), false)), false, true, StlSourcePos);
            MapLength = new DyModuleMember("Map@length", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Int32, false)), false, true, StlSourcePos);
            MapRemove = new DyModuleMember("Map@remove", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Unit, false)), false, true, StlSourcePos);
            MapPut = new DyModuleMember("Map@put", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Unit, false)), false, true, StlSourcePos);
            MapGet = new DyModuleMember("Map@get", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewGeneric("V"), false)), false, true, StlSourcePos);
            ListIteratorMethod = new DyModuleMember("List@iterator", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.NewRecord(ListIteratorRecord), false)), false, true, StlSourcePos);
            // map and filter declare no parameters and return Any, so their signatures carry no
            // element type.
            ListFilter = new DyModuleMember("List@filter", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Any, false)), false, true, StlSourcePos);
            ListMap = new DyModuleMember("List@map", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Any, false)), false, true, StlSourcePos);
            // slice takes the List of T and a Range record, and returns a List of the same element
            // type T.
            ListSlice = new DyModuleMember("List@slice", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.NewList(DynamicType.NewGeneric("T")), FSharpList<DynamicType>.Cons(RangeRecordType, FSharpList<DynamicType>.Empty)), DynamicType.NewList(DynamicType.NewGeneric("T")), false)), false, true, StlSourcePos);
            // insert takes an IndexUnionType index and then a T; remove takes only the index, and
            // add only the T.
            ListInsert = new DyModuleMember("List@insert", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(IndexUnionType, FSharpList<DynamicType>.Cons(DynamicType.NewGeneric("T"), FSharpList<DynamicType>.Empty)), DynamicType.Unit, false)), false, true, StlSourcePos);
            ListConcat = new DyModuleMember("List@concat", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.NewList(DynamicType.NewGeneric("T")), FSharpList<DynamicType>.Empty), DynamicType.NewList(DynamicType.NewGeneric("T")), false)), false, true, StlSourcePos);
            ListClear = new DyModuleMember("List@clear", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Unit, false)), false, true, StlSourcePos);
            ListLength = new DyModuleMember("List@length", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Empty, DynamicType.Int32, false)), false, true, StlSourcePos);
            ListRemove = new DyModuleMember("List@remove", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(IndexUnionType, FSharpList<DynamicType>.Empty), DynamicType.Unit, false)), false, true, StlSourcePos);
            ListAdd = new DyModuleMember("List@add", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.NewGeneric("T"), FSharpList<DynamicType>.Empty), DynamicType.Unit, false)), false, true, StlSourcePos);
            // set and get list the List of T itself as their first parameter, while the parameter
            // lists of add, insert and remove start without it.
            ListSet = new DyModuleMember("List@set", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.NewList(DynamicType.NewGeneric("T")), FSharpList<DynamicType>.Cons(IndexUnionType, FSharpList<DynamicType>.Cons(DynamicType.NewGeneric("T"), FSharpList<DynamicType>.Empty))), DynamicType.Unit, false)), false, true, StlSourcePos);
            ListGet = new DyModuleMember("List@get", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.NewList(DynamicType.NewGeneric("T")), FSharpList<DynamicType>.Cons(IndexUnionType, FSharpList<DynamicType>.Empty)), DynamicType.NewGeneric("T"), false)), false, true, StlSourcePos);
            LenFunction = new DyModuleMember("len", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Any, FSharpList<DynamicType>.Empty), DynamicType.Int32, false)), false, true, StlSourcePos);
            StrFunction = new DyModuleMember("str", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Any, FSharpList<DynamicType>.Empty), DynamicType.String, false)), false, true, StlSourcePos);
            AssertFunction = new DyModuleMember("assert", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Bool, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty)), DynamicType.Unit, false)), false, true, StlSourcePos);
            // println is the only FunType in this constructor whose final flag is true; its single
            // declared parameter is Any.
            PrintlnFunction = new DyModuleMember("println", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Any, FSharpList<DynamicType>.Empty), DynamicType.Unit, true)), false, true, StlSourcePos);
            // Starts from an empty map and is then extended in turn into ListMemberMap,
            // RangeMemberMap and the core member map; every key equals the member's name.
            GlobalFunctionMap = MapModule.Empty<string, DyModuleMember>().Add("println", PrintlnFunction).Add("assert", AssertFunction).Add("str", StrFunction).Add("len", LenFunction).Add("List@get", ListGet).Add("List@set", ListSet).Add("List@add", ListAdd).Add("List@remove", ListRemove).Add("List@length", ListLength).Add("List@clear", ListClear).Add("List@concat", ListConcat).Add("List@insert", ListInsert).Add("List@slice", ListSlice).Add("List@map", ListMap).Add("List@filter", ListFilter).Add("List@iterator", ListIteratorMethod);
            // memberList[0] is next, the first member declared in ListIteratorRecord, so this
            // member gets the parameterless function returning Bool. Reordering that record's
            // members would change the type taken here.
            ListIteratorNext = new DyModuleMember("ListIterator@next", ListIteratorRecord.memberList[0].memberType, false, true, StlSourcePos);
            // Adding to GlobalFunctionMap returns a new map, so the ListIterator and Map entries
            // never appear in GlobalFunctionMap itself.
            ListMemberMap = GlobalFunctionMap.Add("ListIterator@next", ListIteratorNext).Add("Map@get", MapGet).Add("Map@put", MapPut).Add("Map@remove", MapRemove).Add("Map@length", MapLength).Add("Map@keys", MapKeys).Add("Map@values", MapValues).Add("Map@iterator", MapIteratorMethod);
            // Index 0 is next again, because MapIteratorRecord declares next before current.
            MapIteratorNext = new DyModuleMember("MapIterator@next", MapIteratorRecord.memberList[0].memberType, false, true, StlSourcePos);
            RangeMemberMap = ListMemberMap.Add("MapIterator@next", MapIteratorNext).Add("Range@iterator", RangeIteratorMember);
            // Index 3 counts past range, value and dir to reach next; current sits at index 4.
            RangeIteratorNext = new DyModuleMember("RangeIterator@next", RangeIteratorRecord.memberList[3].memberType, false, true, StlSourcePos);
            // The member map here is RangeMemberMap's 26 entries plus RangeIterator@next plus 18
            // String members including substring, 45 in all, alongside the nine core type members.
            // The last argument is an empty string list.
            CoreModule = new DyModule("core", coreTypeMembers, RangeMemberMap.Add("RangeIterator@next", RangeIteratorNext).Add("String@equals", StringEquals).Add("String@length", StringLength).Add("String@concat", StringConcat).Add("String@repeat", StringRepeat).Add("String@trim", StringTrim).Add("String@trimEnd", StringTrimEnd).Add("String@trimStart", StringTrimStart).Add("String@toLower", StringToLower).Add("String@toUpper", StringToUpper).Add("String@split", StringSplit).Add("String@replace", StringReplace).Add("String@startsWith", StringStartsWith).Add("String@endsWith", StringEndsWith).Add("String@contains", StringContains).Add("String@indexOf", StringIndexOf).Add("String@padStart", StringPadStart).Add("String@padEnd", StringPadEnd).Add("String@substring", substringMember), FSharpList<string>.Empty);
            // sqrt has no field; like substring, it is reachable only through its module's member
            // map.
            DyModuleMember sqrtMember = new DyModuleMember("sqrt", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Real64, FSharpList<DynamicType>.Empty), DynamicType.Real64, false)), false, true, StlSourcePos);
            MathAbs = new DyModuleMember("abs", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.Real64, FSharpList<DynamicType>.Empty), DynamicType.Real64, false)), false, true, StlSourcePos);
            MathMemberMap = MapModule.Empty<string, DyModuleMember>().Add("abs", MathAbs).Add("sqrt", sqrtMember);
            MathModule = new DyModule("math", MapModule.Empty<string, DyModuleTypeMember>(), MathMemberMap, FSharpList<string>.Empty);
            // io gets empty maps for both types and members.
            IoModule = new DyModule("io", MapModule.Empty<string, DyModuleTypeMember>(), MapModule.Empty<string, DyModuleMember>(), FSharpList<string>.Empty);
            // Four data fields come first: pattern, flags, isCompiled, and ptr of type ForeignPtr.
            // They are followed by the function members match, from String to Bool, and find, from
            // String to a List of String.
            CompiledRegexRecord = new RecordTy(FSharpList<ConstrainedType>.Empty, FSharpList<RecordMemberType>.Cons(new RecordMemberType("pattern", DynamicType.String, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("flags", DynamicType.String, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("isCompiled", DynamicType.Bool, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("ptr", DynamicType.ForeignPtr, false, false), FSharpList<RecordMemberType>.Cons(new RecordMemberType("match", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.Bool, false)), false, true), FSharpList<RecordMemberType>.Cons(new RecordMemberType("find", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.NewList(DynamicType.String), false)), false, true), FSharpList<RecordMemberType>.Empty)))))), "regex::CompiledRegex");
            string regexModuleName = "regex";
            DyModuleTypeMember compiledRegexTypeMember = new DyModuleTypeMember("CompiledRegex", DynamicType.NewRecord(CompiledRegexRecord), true, StlSourcePos);
            FSharpMap<string, DyModuleTypeMember> regexTypeMembers = MapModule.Empty<string, DyModuleTypeMember>().Add("CompiledRegex", compiledRegexTypeMember);
            // compile takes one String and returns the CompiledRegex record; it lives only in this
            // local and in the regex member map.
            DyModuleMember compileMember = new DyModuleMember("compile", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty), DynamicType.NewRecord(CompiledRegexRecord), false)), false, true, StlSourcePos);
            RegexFind = new DyModuleMember("find", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty)), DynamicType.NewList(DynamicType.String), false)), false, true, StlSourcePos);
            RegexMatch = new DyModuleMember("match", DynamicType.NewFunc(new FunType(FSharpList<ConstrainedType>.Empty, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Cons(DynamicType.String, FSharpList<DynamicType>.Empty)), DynamicType.Bool, false)), false, true, StlSourcePos);
            // The regex module holds the single CompiledRegex type member and the members match,
            // find and compile, each keyed by its own name.
            RegexModule = new DyModule(regexModuleName, regexTypeMembers, MapModule.Empty<string, DyModuleMember>().Add("match", RegexMatch).Add("find", RegexFind).Add("compile", compileMember), FSharpList<string>.Empty);
        }
    }
}
