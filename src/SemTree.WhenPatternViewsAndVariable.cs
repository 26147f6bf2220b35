/*
 * Defines the WhenCallIsTrue case of the WhenPattern union, a set of debugger view classes for
 * WhenPattern cases, a Variable record, and a function object that selects the second element of a
 * pair. Each view class holds one case object and reads that case's internal fields directly, so
 * the debugger can show named properties in place of hidden fields. Variable pairs a name with a
 * SourcePos and supplies structural equality, ordering and hashing. All of these compare the name
 * first and then the position. SecondItemSelector lets F#-style code pass "take the DynamicType
 * out of a (name, type) tuple" as a first-class function value.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

public static partial class SemTree
{
    public abstract partial class WhenPattern : IEquatable<WhenPattern>, IStructuralEquatable, IComparable<WhenPattern>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Union case carrying one string; it passes 7 to the base constructor, the same case index
        /// used by the CompilationMapping attributes on its Item and on CallIsTrueCase.Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(CallIsTrueCase))]
        public class WhenCallIsTrue : WhenPattern
        {
            /// <summary>
            /// Hidden from the debugger; CallIsTrueCase reads this field through internal access,
            /// so renaming it also means changing that view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            internal WhenCallIsTrue(string item) : base(7)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapping (7, 0) marks this as field 0 of case 7.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public string Item => item;
        }

        /// <summary>
        /// Debugger view for WhenIntegerLiteral that exposes its single integer literal value as
        /// Item; mapping index 0 ties it to case 0.
        /// </summary>
        [SpecialName]
        internal class IntegerLiteralCase
        {
            /// <summary>
            /// Holds the wrapped case; the view only reads it and never copies or changes it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenIntegerLiteral _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public IntegerLiteralCase(WhenPattern.WhenIntegerLiteral obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item => _obj.item;
        }

        /// <summary>
        /// Debugger view for WhenRange that shows the case's two integer literal values as Item1
        /// and Item2, mapped as fields 0 and 1 of case 1.
        /// </summary>
        [SpecialName]
        internal class RangeCase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenRange _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public RangeCase(WhenPattern.WhenRange obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item1 => _obj.item1;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item2 => _obj.item2;
        }

        /// <summary>
        /// Debugger view for WhenUpToRange that shows its single integer literal value as Item,
        /// mapped as field 0 of case 2.
        /// </summary>
        [SpecialName]
        internal class UpToRangeCase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenUpToRange _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public UpToRangeCase(WhenPattern.WhenUpToRange obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item => _obj.item;
        }

        /// <summary>
        /// Debugger view for WhenFromRange that shows its single integer literal value as Item,
        /// mapped as field 0 of case 3.
        /// </summary>
        [SpecialName]
        internal class FromRangeCase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenFromRange _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public FromRangeCase(WhenPattern.WhenFromRange obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item => _obj.item;
        }

        /// <summary>
        /// Debugger view for WhenVariable that shows the case's string as Item, mapped as field 0
        /// of case 4.
        /// </summary>
        [SpecialName]
        internal class VariableCase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenVariable _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public VariableCase(WhenPattern.WhenVariable obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public string Item => _obj.item;
        }

        /// <summary>
        /// Debugger view for WhenString that shows the case's string as Item, mapped as field 0 of
        /// case 5.
        /// </summary>
        [SpecialName]
        internal class StringCase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenString _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public StringCase(WhenPattern.WhenString obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public string Item => _obj.item;
        }

        /// <summary>
        /// Debugger view for WhenMember that shows the case's two strings as Item1 and Item2,
        /// mapped as fields 0 and 1 of case 6.
        /// </summary>
        [SpecialName]
        internal class MemberCase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenMember _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public MemberCase(WhenPattern.WhenMember obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public string Item1 => _obj.item1;

            [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
            [DebuggerNonUserCode]
            public string Item2 => _obj.item2;
        }

        /// <summary>
        /// Named in WhenCallIsTrue's DebuggerTypeProxy, so the debugger shows this view's Item
        /// instead of the case's hidden field.
        /// </summary>
        [SpecialName]
        internal class CallIsTrueCase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WhenPattern.WhenCallIsTrue _obj;
            [DebuggerNonUserCode,
            DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            public CallIsTrueCase(WhenPattern.WhenCallIsTrue obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public string Item => _obj.item;
        }
    }

    /// <summary>
    /// Record of a name and a source position; two Variables are equal only when both parts match.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags
        .RecordType)]
    public sealed class Variable : IEquatable<Variable>, IStructuralEquatable, IComparable<Variable>, IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Backing field for Name; it takes part in equality, hashing and ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string VarName;

        /// <summary>
        /// Backing field for pos; it is compared only after the names tie.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SourcePos SourcePosition;

        [CompilationMapping(SourceConstructFlags
            .Field, 0)]
        public string Name
        {
            [DebuggerNonUserCode]
            get => VarName;
        }

        [CompilationMapping(SourceConstructFlags
            .Field, 1)]
        public SourcePos pos
        {
            [DebuggerNonUserCode]
            get => SourcePosition;
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes
            .PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Variable))]
        public Variable(string @var, SourcePos pos)
        {
            VarName = @var;
            SourcePosition = pos;
        }

        /// <summary>
        /// Formats with the F# "%+A" structured printer, so the output lists both fields by name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Variable, string>, Unit,
                string, string, Variable>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument sorts before any Variable, so this returns 1 in that case; otherwise it
        /// defers to the comparer overload using F#'s generic comparer.
        /// </summary>
        public int CompareTo(Variable obj)
        {
            if (this != null) return obj != null ? CompareTo(obj, LanguagePrimitives.GenericComparer) : 1;

            if (obj != null) return -1;

            return 0;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException for an argument that is not a Variable,
        /// while null passes through and sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((Variable)obj);
        }

        /// <summary>
        /// Orders by name, then by position. For example, "x" at any position sorts before "y", and
        /// two "x" entries are ordered by SourcePos.CompareTo with the given comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var tmp = (Variable)obj;
            if (this != null)
            {
                if ((Variable)obj != null)
                {
                    // The ordinal comparison works on UTF-16 code units, so "B" (66) sorts before
                    // "a" (97), and the result is culture-independent.
                    var num = string.CompareOrdinal(VarName, tmp.VarName);
                    // The raw ordinal difference is returned, not clamped to -1 or 1, so callers
                    // must test only the sign.
                    if (num < 0) return num;
                    if (num > 0) return num;
                    return SourcePosition.CompareTo(tmp.SourcePosition, comp);
                }

                return 1;
            }

            if ((Variable)obj != null) return -1;

            return 0;
        }

        /// <summary>
        /// Mixes the position hash first and the name hash second, using the same fields Equals
        /// checks, so equal Variables hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                var num = 0;
                // Because num starts at 0, the shift terms vanish here and num becomes -1640531527
                // plus the position hash.
                num = -1640531527 + (SourcePosition.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                var num2 = -1640531527;
                var obj = VarName;
                int hashCode;
                // A null name contributes 0 to the hash instead of throwing.
                if (obj == null)
                    hashCode = 0;
                else
                    hashCode = obj.GetHashCode();

                // string.GetHashCode is randomized per process on modern .NET, so these hashes
                // must not be stored or compared across runs.
                num = num2 + (hashCode + ((num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer so that hashing matches the comparer-free Equals
            // below.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Names match by ordinal, case-sensitive string.Equals; the position check uses the
        /// supplied comparer and runs only when the names are equal.
        /// </summary>
        public bool Equals(Variable obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                    if (string.Equals(VarName, obj.VarName))
                        return SourcePosition.Equals(obj.SourcePosition, comp);

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// A null argument or any non-Variable yields false rather than an exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var variable = obj as Variable;
            if (variable != null) return Equals(variable, comp);

            return false;
        }

        /// <summary>
        /// Same as the comparer overload, except positions are compared with F#'s generic intrinsic
        /// equality instead of a passed comparer.
        /// </summary>
        public bool Equals(Variable obj)
        {
            if (this != null)
            {
                if (obj != null)
                    if (string.Equals(VarName, obj.VarName))
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(SourcePosition, obj.SourcePosition);

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// A null argument or any object of another type returns false; otherwise the typed
        /// overload decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var variable = obj as Variable;
            if (variable != null) return Equals(variable);

            return false;
        }
    }

    /// <summary>
    /// Function value mapping a (name, DynamicType) tuple to its DynamicType, usable wherever an
    /// FSharpFunc is expected, such as a map over pairs.
    /// </summary>
    [Serializable]
    internal sealed class SecondItemSelector : FSharpFunc<Tuple<string, Types.DynamicType>, Types.DynamicType>
    {
        [DebuggerNonUserCode]
        internal SecondItemSelector()
        {
        }

        /// <summary>
        /// Reads Item2 only; the string element is ignored, and a null tuple throws
        /// NullReferenceException.
        /// </summary>
        public override Types.DynamicType Invoke(Tuple<string, Types.DynamicType> tupledArg)
        {
            var item2 = tupledArg.Item2;
            var value = item2;
            return value;
        }

        /// <summary>
        /// The selector holds no state, so one shared instance serves every caller.
        /// </summary>
        internal static readonly SecondItemSelector Instance = new();
    }
}
