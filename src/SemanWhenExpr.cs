/*
 * Checks and lowers `when` expressions. semantWhen compiles each clause's guard and body with a
 * caller-supplied expression compiler. It converts each AST pattern to a SemTree pattern while
 * threading the environment, and regex patterns add a generated Bool-returning checker function
 * along the way. It then zips patterns and bodies into SemTree clauses and runs
 * patternExhaustCheck before building the WhenExpression node. That check accepts an unguarded
 * variable pattern at once; otherwise it dispatches on the scrutinee's type: integer types get
 * interval coverage, enums get case-name set coverage, strings fail, and bool throws. Intermediate
 * values travel as F# Result and option values, and small FSharpFunc subclasses below act as the
 * lambdas handed to ListModule.
 */
using System;
using static DyScriptCompiler.Module;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using AstGuardBody = System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.AST.Expression>, DyScriptCompiler.AST.Expression>;
using GuardBody = System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>, DyScriptCompiler.SemTree.Expression>;
using OptionalGuardBody = System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>, Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>>;
using GuardBodyResult = Microsoft.FSharp.Core.FSharpResult<System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>, DyScriptCompiler.SemTree.Expression>, string>;
using ClauseAccumulator = System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>, Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>>>, Microsoft.FSharp.Collections.FSharpList<DyScriptCompiler.SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>>;
using ExpressionResult = System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<DyScriptCompiler.SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, DyScriptCompiler.Environment.Env>;
using ExpressionCompiler = Microsoft.FSharp.Core.FSharpFunc<DyScriptCompiler.AST.Expression, Microsoft.FSharp.Core.FSharpFunc<DyScriptCompiler.Environment.Env, System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<DyScriptCompiler.SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, DyScriptCompiler.Environment.Env>>>;
using Introducer = Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<DyScriptCompiler.Types.DynamicType, Microsoft.FSharp.Core.FSharpFunc<bool, DyScriptCompiler.Environment.EnvVar>>>;
using PatternWithFunctions = System.Tuple<DyScriptCompiler.SemTree.WhenPattern, Microsoft.FSharp.Collections.FSharpList<DyScriptCompiler.SemTree.Function>>;
using PatternResult = Microsoft.FSharp.Core.FSharpResult<System.Tuple<DyScriptCompiler.SemTree.WhenPattern, Microsoft.FSharp.Collections.FSharpList<DyScriptCompiler.SemTree.Function>>, string>;
using PatternMapping = System.Tuple<Microsoft.FSharp.Core.FSharpResult<System.Tuple<DyScriptCompiler.SemTree.WhenPattern, Microsoft.FSharp.Collections.FSharpList<DyScriptCompiler.SemTree.Function>>, string>, DyScriptCompiler.Environment.Env>;
using PatternAccumulator = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpResult<System.Tuple<DyScriptCompiler.SemTree.WhenPattern, Microsoft.FSharp.Collections.FSharpList<DyScriptCompiler.SemTree.Function>>, string>>, DyScriptCompiler.Environment.Env>;
using PatternClauseBody = System.Tuple<DyScriptCompiler.SemTree.WhenPattern, System.Tuple<Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>, DyScriptCompiler.SemTree.Expression>>;
using PatternGuard = System.Tuple<DyScriptCompiler.SemTree.WhenPattern, Microsoft.FSharp.Core.FSharpOption<DyScriptCompiler.SemTree.Expression>>;

namespace DyScriptCompiler;

public static partial class SemanWhenExpr
{
    /// <summary>
    /// Integer interval with both ends inclusive, built from one clause's pattern during coverage
    /// analysis. It has structural equality, and ordering compares the lower bound first and then
    /// the upper bound, so [3,7] &lt; [3,9] &lt; [4,0].
    /// </summary>
    [Serializable]
    internal sealed class IntervalRange<t> : IEquatable<IntervalRange<t>>, IComparable, IComparable<IntervalRange<t>>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable {
        /// <summary>
        /// Smallest covered value, inclusive. Sorting, merging and the final coverage test read
        /// this field directly instead of the property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal t lowerBound;
        /// <summary>
        /// Largest covered value, inclusive, so a single literal 5 becomes [5,5]. Merging widens
        /// this when a later interval reaches further.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal t upperBound;
        /// <summary>
        /// Read-only views of the bounds used by the CompareTo and typed Equals methods below.
        /// </summary>
        internal t lower {
            get { return lowerBound; }
        }
        internal t upper {
            get { return upperBound; }
        }
        /// <summary>
        /// Tells the .NET trimmer to keep this type's fields and properties, which the
        /// reflection-based %+A printing in ToString reads at run time.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntervalRange<>))]
        internal IntervalRange(t lower, t upper) {
            lowerBound = lower;
            upperBound = upper;
        }
        /// <summary>
        /// Formats the record with F# %+A structured printing, which includes the field names and
        /// values.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<IntervalRange<t>, string>, Unit, string, string, IntervalRange<t>>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Lexicographic order: the lower bounds decide unless equal, and then the upper bounds
        /// decide. For example, [0,5] vs [0,9] compares 5 with 9 and returns a negative number. A
        /// null argument ranks below any instance.
        /// </summary>
        public int CompareTo(IntervalRange<t> obj) {
            if (this == null) {
                return (obj == null) ? 0 : -1;
            } else if (obj == null) {
                return 1;
            } else {
                // F#'s generic comparer handles any bound type t; for the integer types used here
                // it is plain numeric order.
                int num = LanguagePrimitives.GenericComparer.Compare(lower, obj.lower);
                if (num < 0) {
                    return num;
                } else if (num > 0) {
                    return num;
                } else {
                    return LanguagePrimitives.GenericComparer.Compare(upper, obj.upper);
                }
            }
        }
        /// <summary>
        /// Untyped entry point. A null argument casts to null and ranks below this instance, while
        /// an object of another type makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((IntervalRange<t>)obj);
        }
        /// <summary>
        /// Same lower-then-upper ordering as the typed CompareTo, but each bound is compared with
        /// the supplied comparer, which structural comparison passes in.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            IntervalRange<t> intervalRange = (IntervalRange<t>)obj;
            if (this == null) {
                return (intervalRange == null) ? 0 : -1;
            } else if (intervalRange == null) {
                return 1;
            } else {
                int num = comp.Compare(lower, intervalRange.lower);
                if (num < 0) {
                    return num;
                } else if (num > 0) {
                    return num;
                } else {
                    return comp.Compare(upper, intervalRange.upper);
                }
            }
        }
        /// <summary>
        /// Mixes the upper bound's hash first and then the lower bound's, using the supplied
        /// comparer so the result agrees with Equals(object, IEqualityComparer).
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (this == null) {
                return 0;
            }
            int num = 0;
            // num is still 0 here, so the shifts add nothing and this step is just the constant
            // plus the upper bound's hash.
            num = -1640531527 + (comp.GetHashCode(upper) + (num << 6) + (num >> 2));
            return -1640531527 + (comp.GetHashCode(lower) + (num << 6) + (num >> 2));
        }
        /// <summary>
        /// Default hash uses F#'s generic equality comparer, matching the generic equality used by
        /// the typed Equals.
        /// </summary>
        public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Two ranges are equal only when both bounds are equal under comp. It checks lower first
        /// and stops at the first mismatch.
        /// </summary>
        internal bool Equals(IntervalRange<t> obj, System.Collections.IEqualityComparer comp) {
            if (this == null) {
                return obj == null;
            } else if (obj != null) {
                if (comp.Equals(lower, obj.lower)) {
                    return comp.Equals(upper, obj.upper);
                }
                return false;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Returns false for null or any object that is not an IntervalRange&lt;t&gt;, because the
        /// type pattern fails for both.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (obj is IntervalRange<t> obj2) {
                return Equals(obj2, comp);
            }
            return false;
        }
        /// <summary>
        /// Typed equality on both bounds using F# generic equality, lower bound first.
        /// </summary>
        public bool Equals(IntervalRange<t> obj) {
            if (this == null) {
                return obj == null;
            } else if (obj != null) {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lower, obj.lower)) {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(upper, obj.upper);
                }
                return false;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Delegates to the typed Equals after a type test, so null and foreign types compare
        /// unequal.
        /// </summary>
        public sealed override bool Equals(object obj) {
            if (obj is IntervalRange<t> other) {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Turns one SemTree integer pattern into the inclusive interval it matches. A literal maps to
    /// [v,v] and a range's end is exclusive. For an Int8 scrutinee, `3..7` becomes [3,6], `..0`
    /// becomes [-128,-1], and `100..` becomes [100,127]. conv throws when a literal's width differs
    /// from the scrutinee type, and any non-integer pattern yields an Error.
    /// </summary>
    internal static FSharpResult<IntervalRange<t>, string> ClauseToInterval<t>(t minValue, t maxValue, FSharpFunc<t, t> minusOne, FSharpFunc<AST.IntegerLiteralValue, t> conv, SemTree.WhenPattern pattern) {
        if (pattern.Tag == 0) {
            // Single literal: the interval starts and ends at the same value.
            t item = conv.Invoke((pattern as SemTree.WhenPattern.WhenIntegerLiteral).item);
            return FSharpResult<IntervalRange<t>, string>.NewOk(new IntervalRange<t>(item, item));
        }
        if (pattern.Tag == 1) {
            SemTree.WhenPattern.WhenRange whenRange = (SemTree.WhenPattern.WhenRange)pattern;
            AST.IntegerLiteralValue from = whenRange.item1;
            AST.IntegerLiteralValue to = whenRange.item2;
            // Both ends are converted, and the end is lowered by one so the stored upper bound is
            // inclusive: `0..10` becomes [0,9].
            return FSharpResult<IntervalRange<t>, string>.NewOk(new IntervalRange<t>(conv.Invoke(from), minusOne.Invoke(conv.Invoke(to))));
        }
        if (pattern.Tag == 2) {
            AST.IntegerLiteralValue to = (pattern as SemTree.WhenPattern.WhenUpToRange).item;
            // Open start: the interval begins at the type's minimum and ends just before the given
            // literal.
            return FSharpResult<IntervalRange<t>, string>.NewOk(new IntervalRange<t>(minValue, minusOne.Invoke(conv.Invoke(to))));
        }
        if (pattern.Tag == 3) {
            AST.IntegerLiteralValue from = (pattern as SemTree.WhenPattern.WhenFromRange).item;
            // Open end: the interval runs from the literal up to and including the type's maximum.
            return FSharpResult<IntervalRange<t>, string>.NewOk(new IntervalRange<t>(conv.Invoke(from), maxValue));
        }
        // Reached for every other pattern kind, such as string, member or regex-call patterns,
        // which have no numeric interval.
        return FSharpResult<IntervalRange<t>, string>.NewError("Invalid clause in when expression");
    }

    /// <summary>
    /// Decides whether the unguarded clauses cover every value of an integer type from minValue to
    /// maxValue. It converts each clause to an interval, sorts them by lower bound, and folds
    /// adjacent or overlapping intervals together. The match is exhaustive only if exactly one
    /// interval remains and it spans the whole type. For example, Int8 clauses `..0`, `0..10`,
    /// `10..` give [-128,-1], [0,9] and [10,127], which merge into [-128,127] and return Ok.
    /// </summary>
    internal static FSharpResult<Unit, string> intervalAnalysis<t>(FSharpList<SemTree.WhenClause> clauses, t minValue, t maxValue, FSharpFunc<t, t> plusOne, FSharpFunc<t, t> minusOne, FSharpFunc<AST.IntegerLiteralValue, t> conv)
    {
        // Guarded clauses are dropped first because their guard may reject a value, so they cannot
        // count toward coverage. Only unguarded patterns become intervals.
        FSharpList<FSharpResult<IntervalRange<t>, string>> ranges = ListModule.Map<SemTree.WhenClause, FSharpResult<IntervalRange<t>, string>>(new ClauseToRangeConverter<t>(minValue, maxValue, minusOne, conv), ListModule.Filter<SemTree.WhenClause>(UnguardedClauseFilter.UnguardedClauseFilterInstance, clauses));
        // A non-integer pattern among the unguarded clauses stops the analysis with an exception
        // rather than an Error result.
        if (ListModule.Exists<FSharpResult<IntervalRange<t>, string>>(IsErrorRangeResult<t>.IsErrorRangeResultInstance, ranges)) {
            throw new Exception("Error in range conversion handling not implemented");
        }
        // Error results are ruled out by the check above, so each result maps to Some and the
        // unwrapping GetValue cannot fail.
        FSharpList<IntervalRange<t>> converted = ListModule.Map<FSharpOption<IntervalRange<t>>, IntervalRange<t>>(UnwrapRangeOption<t>.UnwrapRangeOptionInstance, ListModule.Map<FSharpResult<IntervalRange<t>, string>, FSharpOption<IntervalRange<t>>>(OkRangeToOption<t>.OkRangeToOptionInstance, ranges));
        // Ascending lower bounds are what the merge fold relies on: each new interval can only
        // extend or follow the last merged one.
        FSharpList<IntervalRange<t>> sorted = ListModule.SortBy<IntervalRange<t>, t>(RangeLowerSelector<t>.RangeLowerSelectorInstance, converted);
        // The fold pushes results onto the head of its accumulator, which leaves them in
        // descending order, so Reverse restores ascending order. With [-128,-1], [0,9], [20,127]
        // the result is [-128,9] and [20,127].
        FSharpList<IntervalRange<t>> merged = ListModule.Reverse(ListModule.Fold<IntervalRange<t>, FSharpList<IntervalRange<t>>>(new RangeMergeFolder<t>(plusOne), FSharpList<IntervalRange<t>>.Empty, sorted));
        // One merged interval is necessary but not enough. [-128,9] alone still misses 10..127, so
        // both ends must also match the type's bounds.
        if (merged.Length == 1) {
            IntervalRange<t> range = ListModule.Head(merged);
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(range.lowerBound, minValue) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(range.upperBound, maxValue)) {
                return FSharpResult<Unit, string>.NewOk(null);
            }
        }
        // Covers gaps, partial coverage and an empty clause list: with no unguarded clauses the
        // merged list has length 0 and lands here.
        return FSharpResult<Unit, string>.NewError("Non-exhaustive patterns in when expression");
    }
    
    /// <summary>
    /// Checks that every case name of a paired enum is matched by an unguarded member pattern. The
    /// expected names are taken from the (name, number) pairs, and the numbers are ignored. Names
    /// matched but not in the enum are ignored too, since only expected minus covered matters.
    /// </summary>
    internal static FSharpResult<Unit, string> enumPairCaseAnalysis(FSharpList<SemTree.WhenClause> clauses, FSharpList<Tuple<string, int>> enumCases) {
        // Set of every case name the enum declares; duplicates collapse.
        FSharpSet<string> expected = new FSharpSet<string>(ListModule.Map<Tuple<string, int>, string>(EnumCaseNameSelector.EnumCaseNameSelectorInstance, enumCases));
        // Keeps unguarded clauses, takes the name from each member pattern, and discards clauses
        // with any other pattern kind.
        FSharpList<string> coveredNames = ListModule.Map<FSharpOption<string>, string>(UnwrapStringOption.UnwrapStringOptionInstance, ListModule.Filter<FSharpOption<string>>(IsSomeStringOption.IsSomeStringOptionInstance, ListModule.Map<SemTree.WhenClause, FSharpOption<string>>(MemberPatternNameSelector.MemberPatternNameSelectorInstance, ListModule.Filter<SemTree.WhenClause>(UnguardedClauseFilterTwo.UnguardedClauseFilterTwoInstance, clauses))));
        FSharpSet<string> covered = new FSharpSet<string>(coveredNames);
        // Set difference: with expected {A, B, C} and covered {A} the missing set is {B, C}.
        FSharpSet<string> missing = expected - covered;
        if (missing.IsEmpty) {
            return FSharpResult<Unit, string>.NewOk(null);
        }
        // Builds the message prefix; the missing names are appended as one string.
        FSharpFunc<string, string> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Non-exhaustive patterns in when expression, missing case(s): %s"));
        // F# sets enumerate in sorted order, so the names appear sorted and comma-separated: {C,
        // B} gives "missing case(s): B, C".
        return FSharpResult<Unit, string>.NewError(format.Invoke(StringModule.Concat(", ", SetModule.ToList(missing))));
    }
    /// <summary>
    /// Same set-difference check as enumPairCaseAnalysis, but the enum's cases are plain strings,
    /// and a case counts as covered when an unguarded clause uses that exact string literal as its
    /// pattern.
    /// </summary>
    internal static FSharpResult<Unit, string> enumStringConstantCaseAnalysis(FSharpList<SemTree.WhenClause> clauses, FSharpList<string> enumCases) {
        FSharpSet<string> expected = new FSharpSet<string>(enumCases);
        // Keeps unguarded clauses and collects the text of string-literal patterns; every other
        // pattern kind is dropped.
        FSharpList<string> coveredNames = ListModule.Map<FSharpOption<string>, string>(UnwrapStringOptionCase.UnwrapStringOptionCaseInstance, ListModule.Filter<FSharpOption<string>>(IsSomeStringOptionCase.IsSomeStringOptionCaseInstance, ListModule.Map<SemTree.WhenClause, FSharpOption<string>>(StringPatternValueSelector.StringPatternValueSelectorInstance, ListModule.Filter<SemTree.WhenClause>(UnguardedClauseFilterThree.UnguardedClauseFilterThreeInstance, clauses))));
        FSharpSet<string> covered = new FSharpSet<string>(coveredNames);
        // A missing case means no unguarded string pattern spells that constant exactly, so the
        // comparison is case-sensitive string equality.
        FSharpSet<string> missing = expected - covered;
        if (missing.IsEmpty) {
            return FSharpResult<Unit, string>.NewOk(null);
        }
        // Same message format as the paired-enum check, so both enum kinds report missing cases
        // the same way.
        FSharpFunc<string, string> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Non-exhaustive patterns in when expression, missing case(s): %s"));
        return FSharpResult<Unit, string>.NewError(format.Invoke(StringModule.Concat(", ", SetModule.ToList(missing))));
    }
    /// <summary>
    /// Unwraps an 8-bit signed literal. The literal must carry the I8 case (tag 0) or this throws,
    /// so the scrutinee type and literal width have to agree.
    /// </summary>
    internal static sbyte liti8(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 0) {
            return (literal as AST.IntegerLiteralValue.I8).item;
        }
        throw new Exception("Expected I8 literal");
    }
    /// <summary>
    /// Unwraps an I16 literal (tag 1); any other width throws.
    /// </summary>
    internal static short liti16(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 1) {
            return (literal as AST.IntegerLiteralValue.I16).item;
        }
        throw new Exception("Expected I16 literal");
    }
    /// <summary>
    /// Unwraps an I32 literal (tag 2); any other width throws.
    /// </summary>
    internal static int liti32(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 2) {
            return (literal as AST.IntegerLiteralValue.I32).item;
        }
        throw new Exception("Expected I32 literal");
    }
    /// <summary>
    /// Unwraps an I64 literal (tag 3); any other width throws.
    /// </summary>
    internal static long liti64(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 3) {
            return (literal as AST.IntegerLiteralValue.I64).item;
        }
        throw new Exception("Expected I64 literal");
    }
    /// <summary>
    /// Unwraps a U8 literal (tag 4); any other width throws.
    /// </summary>
    internal static byte litu8(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 4) {
            return (literal as AST.IntegerLiteralValue.U8).item;
        }
        throw new Exception("Expected U8 literal");
    }
    /// <summary>
    /// Unwraps a U16 literal (tag 5); any other width throws.
    /// </summary>
    internal static ushort litu16(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 5) {
            return (literal as AST.IntegerLiteralValue.U16).item;
        }
        throw new Exception("Expected U16 literal");
    }
    /// <summary>
    /// Unwraps a U32 literal (tag 6); any other width throws.
    /// </summary>
    internal static uint litu32(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 6) {
            return (literal as AST.IntegerLiteralValue.U32).item;
        }
        throw new Exception("Expected U32 literal");
    }
    /// <summary>
    /// Unwraps a U64 literal (tag 7); any other width throws.
    /// </summary>
    internal static ulong litu64(AST.IntegerLiteralValue literal) {
        if (literal.Tag == 7) {
            return (literal as AST.IntegerLiteralValue.U64).item;
        }
        throw new Exception("Expected U64 literal");
    }
    /// <summary>
    /// Exhaustiveness check for a `when` that has no unguarded variable clause, chosen by the
    /// scrutinee's type. Each of the eight integer types runs intervalAnalysis with its own bounds,
    /// step functions and literal converter. A string scrutinee and any other non-enum, non-bool
    /// type are reported as non-exhaustive. Enums are checked by case names, and bool throws. The
    /// unit parameter carries no data.
    /// </summary>
    internal static FSharpResult <Unit , string> CheckNumericExhaustiveness (SemTree.Expression expr , FSharpList <SemTree.WhenClause> clauses , Environment.Env env , FSharpMap <string , DyModule> modules , Unit  unitVar ) {
        Types.DynamicType type = expr.type;
        // The numeric branch returns from every path, so types reaching the checks below are
        // non-numeric.
        if (Types.isNumericType(type)) {
            // Each integer branch passes the type's full range plus matching step and conversion
            // closures. For Int8 that is -128..127 and conversion through liti8, so a literal of
            // another width throws.
            if (type.Tag == Types.DynamicType.Tags.Int8) {
                sbyte minValue = -128;
                sbyte maxValue = 127;
                FSharpFunc<sbyte, sbyte> plusOne = SByteIncrement.SByteIncrementInstance;
                FSharpFunc<sbyte, sbyte> minusOne = SByteDecrement.SByteDecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, sbyte> conv = LiteralToSByteConverter.LiteralToSByteConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // Int16: the full range -32768..32767 with 16-bit wrapping step functions.
            if (type.Tag == Types.DynamicType.Tags.Int16) {
                short minValue = -32768;
                short maxValue = 32767;
                FSharpFunc<short, short> plusOne = Int16Increment.Int16IncrementInstance;
                FSharpFunc<short, short> minusOne = Int16Decrement.Int16DecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, short> conv = LiteralToInt16Converter.LiteralToInt16ConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // Int32: int.MinValue..int.MaxValue.
            if (type.Tag == Types.DynamicType.Tags.Int32) {
                int minValue = int.MinValue;
                int maxValue = int.MaxValue;
                FSharpFunc<int, int> plusOne = Int32Increment.Int32IncrementInstance;
                FSharpFunc<int, int> minusOne = Int32Decrement.Int32DecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, int> conv = LiteralToInt32Converter.LiteralToInt32ConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // Int64: long.MinValue..long.MaxValue.
            if (type.Tag == Types.DynamicType.Tags.Int64) {
                long minValue = long.MinValue;
                long maxValue = long.MaxValue;
                FSharpFunc<long, long> plusOne = Int64Increment.Int64IncrementInstance;
                FSharpFunc<long, long> minusOne = Int64Decrement.Int64DecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, long> conv = LiteralToInt64Converter.LiteralToInt64ConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // UInt8: 0..255.
            if (type.Tag == Types.DynamicType.Tags.UInt8) {
                byte minValue = 0;
                byte maxValue = 255;
                FSharpFunc<byte, byte> plusOne = ByteIncrement.ByteIncrementInstance;
                FSharpFunc<byte, byte> minusOne = ByteDecrement.ByteDecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, byte> conv = LiteralToByteConverter.LiteralToByteConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // UInt16: 0..65535.
            if (type.Tag == Types.DynamicType.Tags.UInt16) {
                ushort minValue = 0;
                ushort maxValue = 65535;
                FSharpFunc<ushort, ushort> plusOne = UInt16Increment.UInt16IncrementInstance;
                FSharpFunc<ushort, ushort> minusOne = UInt16Decrement.UInt16DecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, ushort> conv = LiteralToUInt16Converter.LiteralToUInt16ConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // UInt32: 0..uint.MaxValue.
            if (type.Tag == Types.DynamicType.Tags.UInt32) {
                uint minValue = 0u;
                uint maxValue = uint.MaxValue;
                FSharpFunc<uint, uint> plusOne = UInt32Increment.UInt32IncrementInstance;
                FSharpFunc<uint, uint> minusOne = UInt32Decrement.UInt32DecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, uint> conv = LiteralToUInt32Converter.LiteralToUInt32ConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // UInt64: 0..ulong.MaxValue.
            if (type.Tag == Types.DynamicType.Tags.UInt64) {
                ulong minValue = 0uL;
                ulong maxValue = ulong.MaxValue;
                FSharpFunc<ulong, ulong> plusOne = UInt64Increment.UInt64IncrementInstance;
                FSharpFunc<ulong, ulong> minusOne = UInt64Decrement.UInt64DecrementInstance;
                FSharpFunc<AST.IntegerLiteralValue, ulong> conv = LiteralToUInt64Converter.LiteralToUInt64ConverterInstance;
                return intervalAnalysis(clauses, minValue, maxValue, plusOne, minusOne, conv);
            }
            // Any numeric type other than the eight integer types gets an error naming the type.
            return FSharpResult<Unit, string>.NewError(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Invalid numeric type %s")).Invoke(Types.qualifiedNameOfType(type)));
        }
        // Strings have no finite value set, so without a default clause the check always fails
        // here.
        if (type.Tag == Types.DynamicType.Tags.String) {
            return FSharpResult<Unit, string>.NewError("Non-exhaustive patterns in when expression");
        }
        // A bool scrutinee with no unguarded variable clause throws instead of returning a Result.
        if (type.Tag == Types.DynamicType.Tags.Bool) {
            throw new Exception("Exhaustive check for bool types not implemented");
        }
        // Enums compare expected case names against the names the clauses mention; the source of
        // the names depends on how the enum is declared.
        if (type.Tag == Types.DynamicType.Tags.Enum) {
            Types.EnumContents enumContents = ((Types.DynamicType.Enum)type).item.EnumContents;
            // Constant enums list their cases as strings, matched against string-literal patterns.
            if (enumContents is Types.EnumContents.EnumConstants enumConstants) {
                return enumStringConstantCaseAnalysis(clauses, enumConstants.item1);
            }
            // Key-of enums take their cases from another type. It must resolve to a record, whose
            // field names become the expected string cases.
            if (enumContents is Types.EnumContents.EnumKeyOf enumKeyOf) {
                // The target may be a deferred reference, so it is resolved against the current
                // type table and the loaded modules first.
                Types.DynamicType keyType = Environment.resolveDeferredType(env.typeTable, modules, enumKeyOf.item1);
                if (keyType.Tag == Types.DynamicType.Tags.Record) {
                    Types.RecordTy record = ((Types.DynamicType.Record)keyType).item;
                    return enumStringConstantCaseAnalysis(clauses, Types.getRecordFieldNames(record));
                }
                // A key-of enum over anything other than a record is reported as an error naming
                // the resolved type.
                return FSharpResult<Unit, string>.NewError(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Invalid key type %s")).Invoke(Types.qualifiedNameOfType(keyType)));
            }
            // The remaining content is treated as paired; a value of any other case makes this
            // cast throw InvalidCastException.
            Types.EnumContents.EnumPaired enumPaired = (Types.EnumContents.EnumPaired)enumContents;
            return enumPairCaseAnalysis(clauses, enumPaired.item1);
        }
        // Every other scrutinee type cannot be proven exhaustive without a default clause.
        return FSharpResult<Unit, string>.NewError("Non-exhaustive patterns in when expression");
    }
    /// <summary>
    /// Entry point for the exhaustiveness check. Any clause whose pattern is a plain variable with
    /// no guard matches everything, so the check succeeds at once. Otherwise the type-specific
    /// analysis runs.
    /// </summary>
    internal static FSharpResult <Unit , string> patternExhaustCheck (SemTree.Expression expr , FSharpList <SemTree.WhenClause> clauses , Environment.Env env , FSharpMap <string , DyModule> modules ) {
        // Pairs each clause's pattern with its guard so the default test can see both.
        if (ListModule.Exists<PatternGuard>(DefaultPatternChecker.DefaultPatternCheckerInstance, ListModule.Map<SemTree.WhenClause, PatternGuard>(ClauseToPatternBodyPair.ClauseToPatternBodyPairInstance, clauses))) {
            return FSharpResult<Unit, string>.NewOk(null);
        }
        return CheckNumericExhaustiveness(expr, clauses, env, modules, null);
    }
    /// <summary>
    /// Lowers a regex pattern into a generated Bool function of one String parameter. The pattern
    /// becomes a call of that function by its qualified name. The returned environment is the
    /// caller's variable table plus the new function, bound by its unqualified name, while the type
    /// table, context and counters come from the environment after generating the checker.
    /// </summary>
    internal static PatternMapping RegexPatternToSemantic (Environment.Env env , Introducer introducer , AST.WhenPattern pattern , Unit unitVar ) {
        // The caller only routes regex patterns here, so the cast succeeds.
        string regex = ((AST.WhenPattern.WhenRegex)pattern).item;
        // Taking a fresh lambda name also advances the counter in lambdaEnv, which the checker
        // generation continues from so later names stay unique.
        var (lambdaName, lambdaEnv) = Environment.NextLambdaName(env);
        // The function is named after the lambda with a "_regex" suffix.
        string functionName = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("%s_regex")).Invoke(lambdaName);

        FSharpFunc<string, FSharpFunc<string, string>> qualify = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s::%s"));
        // Prefixes the function name with the current name context: context "ctx" and lambda "L"
        // give "ctx::L_regex". This qualified name is what the pattern calls.
        string qualifiedName = FSharpFunc<string, string>.InvokeFast<string>(new StringFormatCurried(qualify), env.nameContextText, functionName);
        // Produces the checker's statements, the name it chose for the string parameter, and an
        // environment whose counters reflect any names it allocated.
        var (statements, parameterName, checkerEnv) = TreeCompilerGenerator.generateRegexChecker(lambdaEnv, introducer, regex);
        // Signature: one String parameter named by the generator, returning Bool, with the regex
        // checker statements as the body.
        SemTree.Function function = new SemTree.Function(functionName, FSharpList<Tuple<string, Types.DynamicType>>.Cons(new Tuple<string, Types.DynamicType>(parameterName, Types.DynamicType.String), FSharpList<Tuple<string, Types.DynamicType>>.Empty), Types.DynamicType.Bool, statements, false);
        // Matching function type with no type constraints, used to register the function as a
        // constant in the environment.
        Types.DynamicType functionType = Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, FSharpList<Types.DynamicType>.Cons(Types.DynamicType.String, FSharpList<Types.DynamicType>.Empty), Types.DynamicType.Bool, false));
        // The pattern becomes a call of the checker, and the checker travels with the pattern so
        // semantWhen can emit it among the helper functions.
        PatternResult result = PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenCallIsTrue(qualifiedName), FSharpList<SemTree.Function>.Cons(function, FSharpList<SemTree.Function>.Empty)));
        Environment.EnvVar envVar = Environment.EnvVar.NewConstVar(functionType, functionName);
        // Variable bindings come from the caller's env plus the new function, so locals added
        // while generating the checker do not leak. The counters come from checkerEnv so later
        // lambdas and temporaries get fresh names.
        return new PatternMapping(result, new Environment.Env(env.envVarTable.Add(functionName, envVar), checkerEnv.typeTable, checkerEnv.typeContextOption, checkerEnv.nameContextText, checkerEnv.lambdaCounterValue, checkerEnv.anonRecordCounterValue, checkerEnv.tempVarCounterValue));
    }
    /// <summary>
    /// Converts one AST pattern into its SemTree form. It returns the pattern with any helper
    /// functions it needs, plus the environment for the next pattern. Only the regex case adds
    /// functions and changes the environment. Every other supported case copies its data across
    /// unchanged, and an unrecognised tag gives an Error result.
    /// </summary>
    internal static PatternMapping mapToSemanticPattern(Environment.Env env, Introducer introducer, AST.WhenPattern pattern)
    {
        // AST and SemTree number their pattern cases differently; AST tags 3, 4 and 5 become
        // SemTree's range, up-to and from patterns, which ClauseToInterval reads as tags 1, 2 and
        // 3.
        switch (pattern.Tag)
        {
            case 0:
            {
                AST.IntegerLiteralValue i = ((AST.WhenPattern.WhenIntegerLiteral)pattern).item;
                return new PatternMapping(
                    PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenIntegerLiteral(i), FSharpList<SemTree.Function>.Empty)),
                    env);
            }

            // Both range ends are copied as literals; ClauseToInterval later treats the second end
            // as exclusive.
            case 3:
            {
                AST.WhenPattern.WhenRange j = (AST.WhenPattern.WhenRange)pattern;
                return new PatternMapping(
                    PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenRange(j.item1, j.item2), FSharpList<SemTree.Function>.Empty)),
                    env);
            }

            case 4:
            {
                AST.IntegerLiteralValue k = ((AST.WhenPattern.WhenUpToRange)pattern).item;
                return new PatternMapping(
                    PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenUpToRange(k), FSharpList<SemTree.Function>.Empty)),
                    env);
            }

            case 5:
            {
                AST.IntegerLiteralValue l = ((AST.WhenPattern.WhenFromRange)pattern).item;
                return new PatternMapping(
                    PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenFromRange(l), FSharpList<SemTree.Function>.Empty)),
                    env);
            }

            // A variable pattern stays a variable pattern; without a guard it is what
            // patternExhaustCheck treats as a default.
            case 2:
            {
                string m = ((AST.WhenPattern.WhenVariable)pattern).item;
                return new PatternMapping(
                    PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenVariable(m), FSharpList<SemTree.Function>.Empty)),
                    env);
            }

            // String literals become string patterns, which enumStringConstantCaseAnalysis reads
            // when checking constant and key-of enums.
            case 1:
            {
                string n = ((AST.WhenPattern.WhenStringLiteral)pattern).item;
                return new PatternMapping(
                    PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenString(n), FSharpList<SemTree.Function>.Empty)),
                    env);
            }

            // Member patterns keep both parts; paired-enum analysis reads the second as the case
            // name.
            case 7:
            {
                AST.WhenPattern.WhenMember o = (AST.WhenPattern.WhenMember)pattern;
                return new PatternMapping(
                    PatternResult.NewOk(new PatternWithFunctions(SemTree.WhenPattern.NewWhenMember(o.item1, o.item2), FSharpList<SemTree.Function>.Empty)),
                    env);
            }

            case 8:
                // Regex is the only case that generates code and advances the environment.
                return RegexPatternToSemantic(env, introducer, pattern, null);

            // Any other tag, including 6, is rejected with an Error, which semantWhen turns into
            // an exception.
            default:
                return new PatternMapping(PatternResult.NewError("Invalid pattern in when expression"), env);
        }
    }

    /// <summary>
    /// Compiles a `when` over an already compiled scrutinee. Clause guards and bodies go through
    /// the expression compiler, patterns through mapToSemanticPattern, and the coverage check
    /// through patternExhaustCheck. It returns the node (or None), all generated functions with
    /// pattern helpers first, accumulated errors, and the environment after the patterns. The
    /// attribute marks six curried argument groups for F# callers.
    /// </summary>
    [CompilationArgumentCounts(new int[]
    {
        1,
        1,
        1,
        1,
        1,
        1
    })]
    public static ExpressionResult semantWhen(
        SemTree.Expression expr, FSharpList<AST.WhenClause> clauses, Environment.Env env, 
        Introducer introducer, 
        ExpressionCompiler expression,
        FSharpMap<string, DyModule> modules)
    {
        // Folds over (guard, body) pairs, appending to the end of each accumulated list so clause
        // order, function order and error order follow the source. Each clause starts from the
        // caller's env; only the guard's environment reaches its own body.
        ClauseAccumulator compiled = ListModule.Fold<AstGuardBody, ClauseAccumulator>(
            new ClauseFolderFactory(env, expression),
            new ClauseAccumulator(FSharpList<OptionalGuardBody>.Empty,
                FSharpList<SemTree.Function>.Empty, FSharpList<string>.Empty),
            ListModule.Map<AST.WhenClause, AstGuardBody>(ClauseToExpressionPair.ClauseToExpressionPairInstance, clauses)
        );
        FSharpList<SemTree.Function> functions = compiled.Item2;
        FSharpList<string> errors = compiled.Item3;
        FSharpList<OptionalGuardBody> compiledClauses = compiled.Item1;

        // Clauses whose body failed to compile carry None. They become "No body" errors that the
        // filter drops, so bodyMapped can be shorter than the clause list.
        FSharpList<GuardBody> bodyMapped =
            ListModule.Map<FSharpOption<GuardBody>, GuardBody>(UnwrapBodyOption.UnwrapBodyOptionInstance,
                ListModule.Map<GuardBodyResult, FSharpOption<GuardBody>>(OkResultToOption.OkResultToOptionInstance,
                    ListModule.Filter<GuardBodyResult>(IsNotErrorResult.IsNotErrorResultInstance,
                        ListModule.Map<OptionalGuardBody, GuardBodyResult>(ExtractClauseBody.ExtractClauseBodyInstance, compiledClauses))));
        FSharpList<Types.DynamicType> bodyTypes = ListModule.Map<GuardBody, Types.DynamicType>(ExpressionTypeSelector.ExpressionTypeSelectorInstance, bodyMapped);
        // The `when`'s type is the union of the types of the bodies that compiled, in clause
        // order.
        Types.DynamicType resultType = Types.unionTypes(bodyTypes);
        // Patterns are converted in a second fold that threads the environment from one pattern to
        // the next, so each regex checker gets a fresh lambda name.
        PatternAccumulator patternFold = ListModule.Fold<AST.WhenPattern, PatternAccumulator>(new PatternMapperFold(introducer),
            new PatternAccumulator(FSharpList<PatternResult>.Empty, env),
            ListModule.Map<AST.WhenClause, AST.WhenPattern>(ClausePatternSelector.ClausePatternSelectorInstance, clauses));
        FSharpList<PatternResult> patternResults = patternFold.Item1;
        Environment.Env patternEnv = patternFold.Item2;

        // An unrecognised pattern stops compilation with an exception instead of adding to errors.
        if (ListModule.Exists<PatternResult>(IsErrorPatternResult.IsErrorPatternResultInstance, patternResults))
        {
            throw new Exception("Error in pattern conversion handling not implemented");
        }
        // Every result is Ok at this point, so the unwrap cannot fail; unzipping separates the
        // patterns from each pattern's helper functions.
        Tuple<FSharpList<SemTree.WhenPattern>, FSharpList<FSharpList<SemTree.Function>>> unzipped = ListModule.Unzip<SemTree.WhenPattern, FSharpList<SemTree.Function>>(
            ListModule.Map<FSharpOption<PatternWithFunctions>, PatternWithFunctions>(UnwrapPatternOption.UnwrapPatternOptionInstance,
                ListModule.Map<PatternResult, FSharpOption<PatternWithFunctions>>(OkPatternResultToOption.OkPatternResultToOptionInstance, patternResults)));
        FSharpList<SemTree.WhenPattern> patterns = unzipped.Item1;
        FSharpList<FSharpList<SemTree.Function>> patternFunctions = unzipped.Item2;
        // Flattens the per-pattern helper lists in clause order; non-regex patterns contribute
        // empty lists.
        FSharpList<SemTree.Function> helperFunctions = ListModule.Fold<FSharpList<SemTree.Function>, FSharpList<SemTree.Function>>(FunctionListAppender.FunctionListAppenderInstance, FSharpList<SemTree.Function>.Empty, patternFunctions);
        // A length mismatch means at least one body failed to compile. With three clauses and the
        // second body missing, bodyMapped has 2 entries against 3 patterns, so no node is built.
        // The body's own errors are already in errors, and helper functions and the pattern
        // environment are still returned.
        if (bodyMapped.Length != patterns.Length)
        {
            return new ExpressionResult(FSharpOption<SemTree.Expression>.None, ListModule.Append(helperFunctions, functions), errors, patternEnv);
        }
        // Lengths match, so zip pairs the i-th pattern with the i-th guard and body.
        FSharpList<SemTree.WhenClause> semanticClauses = ListModule.Map<PatternClauseBody, SemTree.WhenClause>(TupleToWhenClause.TupleToWhenClauseInstance, ListModule.Zip(patterns, bodyMapped));
        // Runs on the finished semantic clauses with the caller's env, whose type table resolves
        // key-of enum targets.
        FSharpResult<Unit, string> exhaustiveness = patternExhaustCheck(expr, semanticClauses, env, modules);
        string value;
        // A non-exhaustive match yields no node; its message is appended after the errors from
        // compiling guards and bodies.
        if (exhaustiveness.IsError)
        {
            value = exhaustiveness.ErrorValue;
            return new ExpressionResult(FSharpOption<SemTree.Expression>.None, ListModule.Append(helperFunctions, functions), ListModule.Append(errors, FSharpList<string>.Cons(value, FSharpList<string>.Empty)),
                patternEnv);
        }

        // The node keeps the scrutinee and clauses, takes the union of the body types as its type,
        // and reuses the scrutinee's position.
        return new ExpressionResult(FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(SemTree.Expr.NewWhenExpression(expr, semanticClauses), resultType, expr.position)), ListModule.Append(helperFunctions, functions), errors, patternEnv);
    }

    /// <summary>
    /// Closure for ListModule.Map that fixes the scrutinee type's bounds, decrement and literal
    /// converter, so each clause needs only its pattern to become an interval.
    /// </summary>
    internal sealed class ClauseToRangeConverter<t> : FSharpFunc<SemTree.WhenClause, FSharpResult<IntervalRange<t>, string>> {
        public t minValue;
        public t maxValue;
        public FSharpFunc<t, t> minusOne;
        public FSharpFunc<AST.IntegerLiteralValue, t> conv;
        internal ClauseToRangeConverter(t minValue, t maxValue, FSharpFunc<t, t> minusOne, FSharpFunc<AST.IntegerLiteralValue, t> conv) {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.minusOne = minusOne;
            this.conv = conv;
        }
        public override FSharpResult<IntervalRange<t>, string> Invoke(SemTree.WhenClause x) {
            // Only the pattern matters here; guarded clauses are filtered out before this runs.
            return ClauseToInterval(minValue, maxValue, minusOne, conv, x.Pattern);
        }
    }

    /// <summary>
    /// Keeps clauses without a guard; F# None is represented as null, so a null Guard means no
    /// guard.
    /// </summary>
    internal sealed class UnguardedClauseFilter : FSharpFunc<SemTree.WhenClause, bool> {
        internal UnguardedClauseFilter() {
        }
        public override bool Invoke(SemTree.WhenClause x) {
            return x.Guard == null;
        }
        internal static readonly UnguardedClauseFilter UnguardedClauseFilterInstance = new UnguardedClauseFilter();
    }

    /// <summary>
    /// Predicate for spotting a clause that could not become an interval.
    /// </summary>
    internal sealed class IsErrorRangeResult<t> : FSharpFunc<FSharpResult<IntervalRange<t>, string>, bool> {
        internal IsErrorRangeResult() {
        }
        public override bool Invoke(FSharpResult<IntervalRange<t>, string> result) {
            return result.IsError;
        }
        internal static readonly IsErrorRangeResult<t> IsErrorRangeResultInstance = new IsErrorRangeResult<t>();
    }

    /// <summary>
    /// Unwraps Some; GetValue throws on None, so it runs only after errors are ruled out.
    /// </summary>
    internal sealed class UnwrapRangeOption<t> : FSharpFunc<FSharpOption<IntervalRange<t>>, IntervalRange<t>> {
        internal UnwrapRangeOption() {
        }
        public override IntervalRange<t> Invoke(FSharpOption<IntervalRange<t>> option) {
            return OptionModule.GetValue(option);
        }
        internal static readonly UnwrapRangeOption<t> UnwrapRangeOptionInstance = new UnwrapRangeOption<t>();
    }

    /// <summary>
    /// Maps Ok to Some and Error to None, which is null at run time.
    /// </summary>
    internal sealed class OkRangeToOption<t> : FSharpFunc<FSharpResult<IntervalRange<t>, string>, FSharpOption<IntervalRange<t>>> {
        internal OkRangeToOption() {
        }
        public override FSharpOption<IntervalRange<t>> Invoke(FSharpResult<IntervalRange<t>, string> result) {
            if (result.IsOk) {
                return FSharpOption<IntervalRange<t>>.Some(result.ResultValue);
            }
            return null;
        }
        internal static readonly OkRangeToOption<t> OkRangeToOptionInstance = new OkRangeToOption<t>();
    }

    /// <summary>
    /// Sort key: the lower bound, so intervals are processed from the smallest start upward.
    /// </summary>
    internal sealed class RangeLowerSelector<t> : FSharpFunc<IntervalRange<t>, t> {
        internal RangeLowerSelector() {
        }
        public override t Invoke(IntervalRange<t> x) {
            return x.lowerBound;
        }
        internal static readonly RangeLowerSelector<t> RangeLowerSelectorInstance = new RangeLowerSelector<t>();
    }

        /// <summary>
        /// Whether b, which starts no lower than a (the intervals are sorted by lower bound),
        /// overlaps a or starts right after it, so the two are one interval. plusOne is only
        /// consulted when b starts past a, so its wrap at the type's maximum does no harm.
        /// </summary>
        internal static bool mayMerge<t>(FSharpFunc<t, t> plusOne, IntervalRange<t> a, IntervalRange<t> b)
        {
            // With a=[0,9]: b=[5,20] overlaps because 5 <= 9, b=[10,20] is adjacent because 10 ==
            // 9+1, and b=[11,20] leaves 10 uncovered and fails both tests.
            return LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic(b.lowerBound, a.upperBound)
                || LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(b.lowerBound, plusOne.Invoke(a.upperBound));
        }

        /// <summary>
        /// The interval covering a and b, for a pair mayMerge accepts: a's lower bound, the
        /// smaller by the sort, and the larger upper bound.
        /// </summary>
        internal static IntervalRange<t> merge<t>(IntervalRange<t> a, IntervalRange<t> b)
        {
            // For a=[0,9] and b=[5,20] the result is [0,20]; for a=[0,30] and b=[5,20] it stays
            // [0,30], because b lies inside a.
            return new IntervalRange<t>(a.lowerBound, LanguagePrimitives.HashCompare.GenericLessThanIntrinsic(a.upperBound, b.upperBound) ? b.upperBound : a.upperBound);
        }

        /// <summary>
        /// A clause is a default, and makes the when exhaustive, when its pattern is a bare
        /// variable (`_` or a name, which matches anything) and it has no guard.
        /// </summary>
        internal static bool isDefaultPattern<a>(SemTree.WhenPattern pattern, FSharpOption<a> guard)
        {
            // A null guard is F#'s None, so any guard at all disqualifies the clause as a default.
            return pattern.IsWhenVariable && guard == null;
        }

    /// <summary>
    /// Fold step that merges sorted intervals, keeping the most recent merged interval at the head
    /// of the accumulator. The plusOne it holds comes from the scrutinee's integer type.
    /// </summary>
    internal sealed class RangeMergeFolder<t> : OptimizedClosures.FSharpFunc<FSharpList<IntervalRange<t>>, IntervalRange<t>, FSharpList<IntervalRange<t>>> {
        public FSharpFunc<t, t> plusOne;
        internal RangeMergeFolder(FSharpFunc<t, t> plusOne) {
            this.plusOne = plusOne;
        }
        public override FSharpList<IntervalRange<t>> Invoke(FSharpList<IntervalRange<t>> acc, IntervalRange<t> x) {
            // The first interval starts the list as is; there is nothing to merge it with.
            if (acc.IsEmpty) {
                return FSharpList<IntervalRange<t>>.Cons(x, FSharpList<IntervalRange<t>>.Empty);
            }
            // When mayMerge accepts the newest kept interval and x, given plusOne, merge's result
            // replaces that head. Otherwise x is kept as a separate interval, which later makes
            // the check report a gap.
            if (mayMerge(plusOne, acc.Head, x)) {
                return FSharpList<IntervalRange<t>>.Cons(merge(acc.Head, x), acc.Tail);
            }
            return FSharpList<IntervalRange<t>>.Cons(x, acc);
        }
    }

    /// <summary>
    /// Takes the case name from a (name, number) enum pair; the number does not take part in
    /// coverage.
    /// </summary>
    internal sealed class EnumCaseNameSelector : FSharpFunc<Tuple<string, int>, string> {
        internal EnumCaseNameSelector() {
        }
        public override string Invoke(Tuple<string, int> tupledArg) {
            return tupledArg.Item1;
        }
        internal static readonly EnumCaseNameSelector EnumCaseNameSelectorInstance = new EnumCaseNameSelector();
    }

    /// <summary>
    /// Unwraps a Some name; runs only after IsSomeStringOption removed the Nones.
    /// </summary>
    internal sealed class UnwrapStringOption : FSharpFunc<FSharpOption<string>, string> {
        internal UnwrapStringOption() {
        }
        public override string Invoke(FSharpOption<string> option) {
            return OptionModule.GetValue(option);
        }
        internal static readonly UnwrapStringOption UnwrapStringOptionInstance = new UnwrapStringOption();
    }

    /// <summary>
    /// Some is a non-null option, so this keeps only clauses that produced a name.
    /// </summary>
    internal sealed class IsSomeStringOption : FSharpFunc<FSharpOption<string>, bool> {
        internal IsSomeStringOption() {
        }
        public override bool Invoke(FSharpOption<string> option) {
            return option != null;
        }
        internal static readonly IsSomeStringOption IsSomeStringOptionInstance = new IsSomeStringOption();
    }

    /// <summary>
    /// Yields the second part of a member pattern, the case name compared against the enum's names,
    /// and None for any other pattern kind.
    /// </summary>
    internal sealed class MemberPatternNameSelector : FSharpFunc<SemTree.WhenClause, FSharpOption<string>> {
        internal MemberPatternNameSelector() {
        }
        public override FSharpOption<string> Invoke(SemTree.WhenClause x) {
            SemTree.WhenPattern pattern = x.Pattern;
            if (pattern.Tag == 6) {
                SemTree.WhenPattern.WhenMember member = (SemTree.WhenPattern.WhenMember)pattern;
                return FSharpOption<string>.Some(member.item2);
            }
            return null;
        }
        internal static readonly MemberPatternNameSelector MemberPatternNameSelectorInstance = new MemberPatternNameSelector();
    }

    /// <summary>
    /// Same no-guard test as UnguardedClauseFilter, used by the paired-enum analysis.
    /// </summary>
    internal sealed class UnguardedClauseFilterTwo : FSharpFunc<SemTree.WhenClause, bool> {
        internal UnguardedClauseFilterTwo() {
        }
        public override bool Invoke(SemTree.WhenClause x) {
            return x.Guard == null;
        }
        internal static readonly UnguardedClauseFilterTwo UnguardedClauseFilterTwoInstance = new UnguardedClauseFilterTwo();
    }

    /// <summary>
    /// Unwraps a Some string value after the companion filter has removed the Nones.
    /// </summary>
    internal sealed class UnwrapStringOptionCase : FSharpFunc<FSharpOption<string>, string> {
        internal UnwrapStringOptionCase() {
        }
        public override string Invoke(FSharpOption<string> option) {
            return OptionModule.GetValue(option);
        }
        internal static readonly UnwrapStringOptionCase UnwrapStringOptionCaseInstance = new UnwrapStringOptionCase();
    }

    /// <summary>
    /// Keeps only clauses whose pattern yielded a string value.
    /// </summary>
    internal sealed class IsSomeStringOptionCase : FSharpFunc<FSharpOption<string>, bool> {
        internal IsSomeStringOptionCase() {
        }
        public override bool Invoke(FSharpOption<string> option) {
            return option != null;
        }
        internal static readonly IsSomeStringOptionCase IsSomeStringOptionCaseInstance = new IsSomeStringOptionCase();
    }

    /// <summary>
    /// Yields the text of a string-literal pattern and None for any other pattern, so only literals
    /// count toward constant and key-of enum coverage.
    /// </summary>
    internal sealed class StringPatternValueSelector : FSharpFunc<SemTree.WhenClause, FSharpOption<string>> {
        internal StringPatternValueSelector() {
        }
        public override FSharpOption<string> Invoke(SemTree.WhenClause x) {
            SemTree.WhenPattern pattern = x.Pattern;
            if (pattern.Tag == 5) {
                SemTree.WhenPattern.WhenString stringPattern = (SemTree.WhenPattern.WhenString)pattern;
                return FSharpOption<string>.Some(stringPattern.item);
            }
            return null;
        }
        internal static readonly StringPatternValueSelector StringPatternValueSelectorInstance = new StringPatternValueSelector();
    }

    /// <summary>
    /// Same no-guard test, used by the string-constant enum analysis.
    /// </summary>
    internal sealed class UnguardedClauseFilterThree : FSharpFunc<SemTree.WhenClause, bool> {
        internal UnguardedClauseFilterThree() {
        }
        public override bool Invoke(SemTree.WhenClause x) {
            return x.Guard == null;
        }
        internal static readonly UnguardedClauseFilterThree UnguardedClauseFilterThreeInstance = new UnguardedClauseFilterThree();
    }

    /// <summary>
    /// Adapts isDefaultPattern to the (pattern, guard) pairs built by ClauseToPatternBodyPair.
    /// </summary>
    internal sealed class DefaultPatternChecker : FSharpFunc<PatternGuard, bool> {
        internal DefaultPatternChecker() {
        }
        public override bool Invoke(PatternGuard tupledArg) {
            return isDefaultPattern<SemTree.Expression>(tupledArg.Item1, tupledArg.Item2);
        }
        internal static readonly DefaultPatternChecker DefaultPatternCheckerInstance = new DefaultPatternChecker();
    }

    /// <summary>
    /// Pairs a clause's pattern with its guard; the body is not needed for the default test.
    /// </summary>
    internal sealed class ClauseToPatternBodyPair : FSharpFunc<SemTree.WhenClause, PatternGuard> {
        internal ClauseToPatternBodyPair() {
        }
        public override PatternGuard Invoke(SemTree.WhenClause x) {
            return new PatternGuard(x.Pattern, x.Guard);
        }
        internal static readonly ClauseToPatternBodyPair ClauseToPatternBodyPairInstance = new ClauseToPatternBodyPair();
    }

    /// <summary>
    /// Adds one to an 8-bit signed value; the int result is cast back, so in the default unchecked
    /// context 127 wraps to -128.
    /// </summary>
    internal sealed class SByteIncrement : FSharpFunc<sbyte, sbyte> {
        internal SByteIncrement() {
        }
        public override sbyte Invoke(sbyte n) {
            return (sbyte)(n + 1);
        }
        internal static readonly SByteIncrement SByteIncrementInstance = new SByteIncrement();
    }

    /// <summary>
    /// Subtracts one; turns an exclusive range end into an inclusive one, and -128 wraps to 127 in
    /// the default unchecked context.
    /// </summary>
    internal sealed class SByteDecrement : FSharpFunc<sbyte, sbyte> {
        internal SByteDecrement() {
        }
        public override sbyte Invoke(sbyte n) {
            return (sbyte)(n - 1);
        }
        internal static readonly SByteDecrement SByteDecrementInstance = new SByteDecrement();
    }

    /// <summary>
    /// Literal converter for Int8 scrutinees; non-I8 literals throw.
    /// </summary>
    internal sealed class LiteralToSByteConverter : FSharpFunc<AST.IntegerLiteralValue, sbyte> {
        internal LiteralToSByteConverter() {
        }
        public override sbyte Invoke(AST.IntegerLiteralValue literal) {
            return liti8(literal);
        }
        internal static readonly LiteralToSByteConverter LiteralToSByteConverterInstance = new LiteralToSByteConverter();
    }

    /// <summary>
    /// 16-bit increment; 32767 wraps to -32768 in the default unchecked context.
    /// </summary>
    internal sealed class Int16Increment : FSharpFunc<short, short> {
        internal Int16Increment() {
        }
        public override short Invoke(short n) {
            return (short)(n + 1);
        }
        internal static readonly Int16Increment Int16IncrementInstance = new Int16Increment();
    }

    /// <summary>
    /// 16-bit decrement used for exclusive range ends.
    /// </summary>
    internal sealed class Int16Decrement : FSharpFunc<short, short> {
        internal Int16Decrement() {
        }
        public override short Invoke(short n) {
            return (short)(n - 1);
        }
        internal static readonly Int16Decrement Int16DecrementInstance = new Int16Decrement();
    }

    /// <summary>
    /// Literal converter for Int16 scrutinees; other widths throw.
    /// </summary>
    internal sealed class LiteralToInt16Converter : FSharpFunc<AST.IntegerLiteralValue, short> {
        internal LiteralToInt16Converter() {
        }
        public override short Invoke(AST.IntegerLiteralValue literal) {
            return liti16(literal);
        }
        internal static readonly LiteralToInt16Converter LiteralToInt16ConverterInstance = new LiteralToInt16Converter();
    }

    /// <summary>
    /// 32-bit increment; int.MaxValue wraps to int.MinValue in the default unchecked context.
    /// </summary>
    internal sealed class Int32Increment : FSharpFunc<int, int> {
        internal Int32Increment() {
        }
        public override int Invoke(int n) {
            return n + 1;
        }
        internal static readonly Int32Increment Int32IncrementInstance = new Int32Increment();
    }

    /// <summary>
    /// 32-bit decrement used for exclusive range ends.
    /// </summary>
    internal sealed class Int32Decrement : FSharpFunc<int, int> {
        internal Int32Decrement() {
        }
        public override int Invoke(int n) {
            return n - 1;
        }
        internal static readonly Int32Decrement Int32DecrementInstance = new Int32Decrement();
    }

    /// <summary>
    /// Literal converter for Int32 scrutinees; other widths throw.
    /// </summary>
    internal sealed class LiteralToInt32Converter : FSharpFunc<AST.IntegerLiteralValue, int> {
        internal LiteralToInt32Converter() {
        }
        public override int Invoke(AST.IntegerLiteralValue literal) {
            return liti32(literal);
        }
        internal static readonly LiteralToInt32Converter LiteralToInt32ConverterInstance = new LiteralToInt32Converter();
    }

    /// <summary>
    /// 64-bit increment; long.MaxValue wraps to long.MinValue in the default unchecked context.
    /// </summary>
    internal sealed class Int64Increment : FSharpFunc<long, long> {
        internal Int64Increment() {
        }
        public override long Invoke(long n) {
            return n + 1L;
        }
        internal static readonly Int64Increment Int64IncrementInstance = new Int64Increment();
    }

    /// <summary>
    /// 64-bit decrement used for exclusive range ends.
    /// </summary>
    internal sealed class Int64Decrement : FSharpFunc<long, long> {
        internal Int64Decrement() {
        }
        public override long Invoke(long n) {
            return n - 1L;
        }
        internal static readonly Int64Decrement Int64DecrementInstance = new Int64Decrement();
    }

    /// <summary>
    /// Literal converter for Int64 scrutinees; other widths throw.
    /// </summary>
    internal sealed class LiteralToInt64Converter : FSharpFunc<AST.IntegerLiteralValue, long> {
        internal LiteralToInt64Converter() {
        }
        public override long Invoke(AST.IntegerLiteralValue literal) {
            return liti64(literal);
        }
        internal static readonly LiteralToInt64Converter LiteralToInt64ConverterInstance = new LiteralToInt64Converter();
    }

    /// <summary>
    /// Unsigned 8-bit increment; 255 wraps to 0 in the default unchecked context.
    /// </summary>
    internal sealed class ByteIncrement : FSharpFunc<byte, byte> {
        internal ByteIncrement() {
        }
        public override byte Invoke(byte n) {
            return (byte)(n + 1);
        }
        internal static readonly ByteIncrement ByteIncrementInstance = new ByteIncrement();
    }

    /// <summary>
    /// Unsigned 8-bit decrement; 0 wraps to 255 in the default unchecked context.
    /// </summary>
    internal sealed class ByteDecrement : FSharpFunc<byte, byte> {
        internal ByteDecrement() {
        }
        public override byte Invoke(byte n) {
            return (byte)(n - 1);
        }
        internal static readonly ByteDecrement ByteDecrementInstance = new ByteDecrement();
    }

    /// <summary>
    /// Literal converter for UInt8 scrutinees; other widths throw.
    /// </summary>
    internal sealed class LiteralToByteConverter : FSharpFunc<AST.IntegerLiteralValue, byte> {
        internal LiteralToByteConverter() {
        }
        public override byte Invoke(AST.IntegerLiteralValue literal) {
            return litu8(literal);
        }
        internal static readonly LiteralToByteConverter LiteralToByteConverterInstance = new LiteralToByteConverter();
    }

    /// <summary>
    /// Unsigned 16-bit increment; 65535 wraps to 0.
    /// </summary>
    internal sealed class UInt16Increment : FSharpFunc<ushort, ushort> {
        internal UInt16Increment() {
        }
        public override ushort Invoke(ushort n) {
            return (ushort)(n + 1);
        }
        internal static readonly UInt16Increment UInt16IncrementInstance = new UInt16Increment();
    }

    /// <summary>
    /// Unsigned 16-bit decrement; 0 wraps to 65535.
    /// </summary>
    internal sealed class UInt16Decrement : FSharpFunc<ushort, ushort> {
        internal UInt16Decrement() {
        }
        public override ushort Invoke(ushort n) {
            return (ushort)(n - 1);
        }
        internal static readonly UInt16Decrement UInt16DecrementInstance = new UInt16Decrement();
    }

    /// <summary>
    /// Literal converter for UInt16 scrutinees; other widths throw.
    /// </summary>
    internal sealed class LiteralToUInt16Converter : FSharpFunc<AST.IntegerLiteralValue, ushort> {
        internal LiteralToUInt16Converter() {
        }
        public override ushort Invoke(AST.IntegerLiteralValue literal) {
            return litu16(literal);
        }
        internal static readonly LiteralToUInt16Converter LiteralToUInt16ConverterInstance = new LiteralToUInt16Converter();
    }

    /// <summary>
    /// Unsigned 32-bit increment; uint.MaxValue wraps to 0 in the default unchecked context.
    /// </summary>
    internal sealed class UInt32Increment : FSharpFunc<uint, uint> {
        internal UInt32Increment() {
        }
        public override uint Invoke(uint n) {
            return n + 1u;
        }
        internal static readonly UInt32Increment UInt32IncrementInstance = new UInt32Increment();
    }

    /// <summary>
    /// Unsigned 32-bit decrement; 0 wraps to uint.MaxValue.
    /// </summary>
    internal sealed class UInt32Decrement : FSharpFunc<uint, uint> {
        internal UInt32Decrement() {
        }
        public override uint Invoke(uint n) {
            return n - 1u;
        }
        internal static readonly UInt32Decrement UInt32DecrementInstance = new UInt32Decrement();
    }

    /// <summary>
    /// Literal converter for UInt32 scrutinees; other widths throw.
    /// </summary>
    internal sealed class LiteralToUInt32Converter : FSharpFunc<AST.IntegerLiteralValue, uint> {
        internal LiteralToUInt32Converter() {
        }
        public override uint Invoke(AST.IntegerLiteralValue literal) {
            return litu32(literal);
        }
        internal static readonly LiteralToUInt32Converter LiteralToUInt32ConverterInstance = new LiteralToUInt32Converter();
    }

    /// <summary>
    /// Unsigned 64-bit increment; ulong.MaxValue wraps to 0 in the default unchecked context.
    /// </summary>
    internal sealed class UInt64Increment : FSharpFunc<ulong, ulong> {
        internal UInt64Increment() {
        }
        public override ulong Invoke(ulong n) {
            return n + 1ul;
        }
        internal static readonly UInt64Increment UInt64IncrementInstance = new UInt64Increment();
    }

    /// <summary>
    /// Unsigned 64-bit decrement; 0 wraps to ulong.MaxValue.
    /// </summary>
    internal sealed class UInt64Decrement : FSharpFunc<ulong, ulong> {
        internal UInt64Decrement() {
        }
        public override ulong Invoke(ulong n) {
            return n - 1ul;
        }
        internal static readonly UInt64Decrement UInt64DecrementInstance = new UInt64Decrement();
    }

    /// <summary>
    /// Literal converter for UInt64 scrutinees; other widths throw.
    /// </summary>
    internal sealed class LiteralToUInt64Converter : FSharpFunc<AST.IntegerLiteralValue, ulong> {
        internal LiteralToUInt64Converter() {
        }
        public override ulong Invoke(AST.IntegerLiteralValue literal) {
            return litu64(literal);
        }
        internal static readonly LiteralToUInt64Converter LiteralToUInt64ConverterInstance = new LiteralToUInt64Converter();
    }

    /// <summary>
    /// Forwards the second argument of the curried "%s::%s" formatter to the partial application
    /// captured by StringFormatCurried.
    /// </summary>
    internal sealed class StringFormatClosure : FSharpFunc<string, string> {
        public FSharpFunc<string, string> InnerFunction;
        internal StringFormatClosure(FSharpFunc<string, string> innerFunction) {
            InnerFunction = innerFunction;
        }
        public override string Invoke(string value) {
            return InnerFunction.Invoke(value);
        }
    }

    /// <summary>
    /// Wraps the curried two-argument formatter so InvokeFast can apply the name context and
    /// function name in one call. Invoke takes the first string and returns a closure awaiting the
    /// second.
    /// </summary>
    internal sealed class StringFormatCurried : FSharpFunc<string, FSharpFunc<string, string>> {
        public FSharpFunc<string, FSharpFunc<string, string>> InnerCurriedFunction;
        internal StringFormatCurried(FSharpFunc<string, FSharpFunc<string, string>> innerCurriedFunction) {
            InnerCurriedFunction = innerCurriedFunction;
        }
        public override FSharpFunc<string, string> Invoke(string value) {
            FSharpFunc<string, string> partial = InnerCurriedFunction.Invoke(value);
            return new StringFormatClosure(partial);
        }
    }

    /// <summary>
    /// One fold step for semantWhen's clause compilation. It holds the accumulated clauses,
    /// functions and errors from ClauseFolderFactory and compiles one (guard, body) pair. The
    /// returned accumulator appends this clause's results after the earlier ones.
    /// </summary>
    internal sealed class ClauseFolder : FSharpFunc<AstGuardBody, ClauseAccumulator> {
        public Environment.Env env;
        public ExpressionCompiler expression;
        public FSharpList<OptionalGuardBody> clauses;
        public FSharpList<SemTree.Function> functions;
        public FSharpList<string> errors;
        internal ClauseFolder(Environment.Env env, ExpressionCompiler expression, FSharpList<OptionalGuardBody> clauses, FSharpList<SemTree.Function> functions, FSharpList<string> errors) {
            this.env = env;
            this.expression = expression;
            this.clauses = clauses;
            this.functions = functions;
            this.errors = errors;
        }
        public override ClauseAccumulator Invoke(AstGuardBody tupledArg) {
            FSharpOption<AST.Expression> guard = tupledArg.Item1;
            AST.Expression body = tupledArg.Item2;
            FSharpOption<SemTree.Expression> compiledGuard;
            FSharpList<SemTree.Function> guardFunctions;
            FSharpList<string> guardErrors;
            Environment.Env bodyEnv;
            // No guard: the body compiles in the caller's env and contributes no guard functions
            // or errors.
            if (guard == null) {
                compiledGuard = null;
                guardFunctions = FSharpList<SemTree.Function>.Empty;
                guardErrors = FSharpList<string>.Empty;
                bodyEnv = env;
            } else {
                // The guard compiles first, and its resulting environment is used for the body, so
                // whatever the guard's compilation adds is visible while the body compiles.
                ExpressionResult guardResult = FSharpFunc<AST.Expression, Environment.Env>.InvokeFast<ExpressionResult>(expression, guard.Value, env);
                compiledGuard = guardResult.Item1;
                guardFunctions = guardResult.Item2;
                guardErrors = guardResult.Item3;
                bodyEnv = guardResult.Item4;
            }
            // The environment returned by the body is discarded; the next clause starts again from
            // the factory's env.
            ExpressionResult bodyResult = FSharpFunc<AST.Expression, Environment.Env>.InvokeFast<ExpressionResult>(expression, body, bodyEnv);
            // Appends at the end to keep source order. Functions go as earlier ones, then the
            // guard's, then the body's, and errors follow the same order.
            return new ClauseAccumulator(
                ListModule.Append(clauses, FSharpList<OptionalGuardBody>.Cons(new OptionalGuardBody(compiledGuard, bodyResult.Item1), FSharpList<OptionalGuardBody>.Empty)),
                ListModule.Append(functions, ListModule.Append(guardFunctions, bodyResult.Item2)),
                ListModule.Append(errors, ListModule.Append(guardErrors, bodyResult.Item3)));
        }
    }

    /// <summary>
    /// Curried fold function: ListModule.Fold gives it the current accumulator, and the
    /// ClauseFolder it returns receives the next clause. env and the compiler are shared by every
    /// clause.
    /// </summary>
    internal sealed class ClauseFolderFactory : FSharpFunc<ClauseAccumulator, FSharpFunc<AstGuardBody, ClauseAccumulator>> {
        public Environment.Env env;
        public ExpressionCompiler expression;
        internal ClauseFolderFactory(Environment.Env env, ExpressionCompiler expression) {
            this.env = env;
            this.expression = expression;
        }
        public override FSharpFunc<AstGuardBody, ClauseAccumulator> Invoke(ClauseAccumulator tupledArg) {
            return new ClauseFolder(env, expression, tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
        }
    }

    /// <summary>
    /// Splits an AST clause into its optional guard and body, the input of the clause fold.
    /// </summary>
    internal sealed class ClauseToExpressionPair : FSharpFunc<AST.WhenClause, AstGuardBody> {
        internal ClauseToExpressionPair() {
        }
        public override AstGuardBody Invoke(AST.WhenClause x) {
            return new AstGuardBody(x.guardExpression, x.bodyExpression);
        }
        internal static readonly ClauseToExpressionPair ClauseToExpressionPairInstance = new ClauseToExpressionPair();
    }

    /// <summary>
    /// Unwraps Some; safe only after the error filter, which semantWhen applies first.
    /// </summary>
    internal sealed class UnwrapBodyOption : FSharpFunc<FSharpOption<GuardBody>, GuardBody> {
        internal UnwrapBodyOption() {
        }
        public override GuardBody Invoke(FSharpOption<GuardBody> option) {
            return OptionModule.GetValue(option);
        }
        internal static readonly UnwrapBodyOption UnwrapBodyOptionInstance = new UnwrapBodyOption();
    }

    /// <summary>
    /// Ok becomes Some and Error becomes None (null), mirroring OkRangeToOption for clause bodies.
    /// </summary>
    internal sealed class OkResultToOption : FSharpFunc<GuardBodyResult, FSharpOption<GuardBody>> {
        internal OkResultToOption() {
        }
        public override FSharpOption<GuardBody> Invoke(GuardBodyResult result) {
            if (result.IsOk) {
                return FSharpOption<GuardBody>.Some(result.ResultValue);
            }
            return null;
        }
        internal static readonly OkResultToOption OkResultToOptionInstance = new OkResultToOption();
    }

    /// <summary>
    /// Keeps clauses whose body compiled; removing the others is what makes bodyMapped shorter on
    /// failure.
    /// </summary>
    internal sealed class IsNotErrorResult : FSharpFunc<GuardBodyResult, bool> {
        internal IsNotErrorResult() {
        }
        public override bool Invoke(GuardBodyResult result) {
            return !result.IsError;
        }
        internal static readonly IsNotErrorResult IsNotErrorResultInstance = new IsNotErrorResult();
    }

    /// <summary>
    /// Turns a clause with a compiled body into Ok(guard, body). A None body becomes an Error whose
    /// message is dropped by the IsNotErrorResult filter, so the compiler's own errors are what get
    /// reported.
    /// </summary>
    internal sealed class ExtractClauseBody : FSharpFunc<OptionalGuardBody, GuardBodyResult> {
        internal ExtractClauseBody() {
        }
        public override GuardBodyResult Invoke(OptionalGuardBody tupledArg) {
            FSharpOption<SemTree.Expression> body = tupledArg.Item2;
            if (body != null) {
                return GuardBodyResult.NewOk(new GuardBody(tupledArg.Item1, body.Value));
            }
            return GuardBodyResult.NewError("No body");
        }
        internal static readonly ExtractClauseBody ExtractClauseBodyInstance = new ExtractClauseBody();
    }

    /// <summary>
    /// Picks the body's type so all bodies' types can be unioned into the `when`'s type.
    /// </summary>
    internal sealed class ExpressionTypeSelector : FSharpFunc<GuardBody, Types.DynamicType> {
        internal ExpressionTypeSelector() {
        }
        public override Types.DynamicType Invoke(GuardBody tupledArg) {
            return tupledArg.Item2.type;
        }
        internal static readonly ExpressionTypeSelector ExpressionTypeSelectorInstance = new ExpressionTypeSelector();
    }

    /// <summary>
    /// Fold step that converts one AST pattern and appends its result at the end, passing the
    /// environment returned by mapToSemanticPattern to the next pattern.
    /// </summary>
    internal sealed class PatternMapperFold : OptimizedClosures.FSharpFunc<PatternAccumulator, AST.WhenPattern, PatternAccumulator> {
        public Introducer introducer;
        internal PatternMapperFold(Introducer introducer) {
            this.introducer = introducer;
        }
        public override PatternAccumulator Invoke(PatternAccumulator tupledArg, AST.WhenPattern clause) {
            PatternMapping mapped = mapToSemanticPattern(tupledArg.Item2, introducer, clause);
            return new PatternAccumulator(ListModule.Append(tupledArg.Item1, FSharpList<PatternResult>.Cons(mapped.Item1, FSharpList<PatternResult>.Empty)), mapped.Item2);
        }
    }

    /// <summary>
    /// Extracts each clause's pattern in source order, which keeps patterns aligned with bodies for
    /// the later zip.
    /// </summary>
    internal sealed class ClausePatternSelector : FSharpFunc<AST.WhenClause, AST.WhenPattern> {
        internal ClausePatternSelector() {
        }
        public override AST.WhenPattern Invoke(AST.WhenClause x) {
            return x.whenPattern;
        }
        internal static readonly ClausePatternSelector ClausePatternSelectorInstance = new ClausePatternSelector();
    }

    /// <summary>
    /// Detects a pattern that could not be converted; semantWhen throws if any exist.
    /// </summary>
    internal sealed class IsErrorPatternResult : FSharpFunc<PatternResult, bool> {
        internal IsErrorPatternResult() {
        }
        public override bool Invoke(PatternResult result) {
            return result.IsError;
        }
        internal static readonly IsErrorPatternResult IsErrorPatternResultInstance = new IsErrorPatternResult();
    }

    /// <summary>
    /// Unwraps Some; runs only after semantWhen has thrown for any error, so None never reaches it.
    /// </summary>
    internal sealed class UnwrapPatternOption : FSharpFunc<FSharpOption<PatternWithFunctions>, PatternWithFunctions> {
        internal UnwrapPatternOption() {
        }
        public override PatternWithFunctions Invoke(FSharpOption<PatternWithFunctions> option) {
            return OptionModule.GetValue(option);
        }
        internal static readonly UnwrapPatternOption UnwrapPatternOptionInstance = new UnwrapPatternOption();
    }

    /// <summary>
    /// Ok becomes Some and Error becomes None (null).
    /// </summary>
    internal sealed class OkPatternResultToOption : FSharpFunc<PatternResult, FSharpOption<PatternWithFunctions>> {
        internal OkPatternResultToOption() {
        }
        public override FSharpOption<PatternWithFunctions> Invoke(PatternResult result) {
            if (result.IsOk) {
                return FSharpOption<PatternWithFunctions>.Some(result.ResultValue);
            }
            return null;
        }
        internal static readonly OkPatternResultToOption OkPatternResultToOptionInstance = new OkPatternResultToOption();
    }

    /// <summary>
    /// Fold step that concatenates helper-function lists, keeping earlier clauses' functions first.
    /// </summary>
    internal sealed class FunctionListAppender : OptimizedClosures.FSharpFunc<FSharpList<SemTree.Function>, FSharpList<SemTree.Function>, FSharpList<SemTree.Function>> {
        internal FunctionListAppender() {
        }
        public override FSharpList<SemTree.Function> Invoke(FSharpList<SemTree.Function> acc, FSharpList<SemTree.Function> x) {
            return ListModule.Append(acc, x);
        }
        internal static readonly FunctionListAppender FunctionListAppenderInstance = new FunctionListAppender();
    }

    /// <summary>
    /// Rebuilds a SemTree clause from the zipped pattern and its (guard, body) pair.
    /// </summary>
    internal sealed class TupleToWhenClause : FSharpFunc<PatternClauseBody, SemTree.WhenClause> {
        internal TupleToWhenClause() {
        }
        public override SemTree.WhenClause Invoke(PatternClauseBody tupledArg) {
            SemTree.WhenPattern pattern = tupledArg.Item1;
            GuardBody guardBody = tupledArg.Item2;
            return new SemTree.WhenClause(pattern, guardBody.Item1, guardBody.Item2);
        }
        internal static readonly TupleToWhenClause TupleToWhenClauseInstance = new TupleToWhenClause();
    }
}
