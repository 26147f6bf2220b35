/*
 * Holds helpers for semantic analysis: debugger views for BinaryOpTypeSwitch cases, small F#
 * function objects, and the ReturnSemantics union of two cases, AlwaysReturns and
 * ConditionalReturns, each carrying a DynamicType. The function objects derive from FSharpFunc so
 * they can be passed wherever F# code expects a function value: two name predicates over record
 * members and modules, a curried two-string expression factory, an expression-to-type mapper, and
 * a statement-to-ReturnSemantics mapper that defers to blockReturnType. The stateless mappers are
 * shared through static Instance singletons. ReturnSemantics equality, hashing and ordering all
 * branch first on Tag and then hand the carried DynamicType to its own structural Equals,
 * GetHashCode or CompareTo. So two values match only when both the case and the type agree.
 */
using System;
using static DyScriptCompiler.Module;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Types;
using static DyScriptCompiler.Operators;

namespace DyScriptCompiler
{
    public static partial class SemanticAnalysis
    {
        internal abstract partial class BinaryOpTypeSwitch
        {
            internal partial class ValidBinopWithBehaviourDebugView
            {
                /// <summary>
                /// DynamicDependency tells the trimmer to keep the fields and properties of
                /// BinaryOpTypeSwitch, because the debugger reaches them through reflection when it
                /// shows this proxy.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.BinaryOpTypeSwitch))]
                [DebuggerNonUserCode]
                public ValidBinopWithBehaviourDebugView(SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour obj)
                {
                    // Keeps a reference to the case object, and Item reads through it on every
                    // access.
                    this._obj = obj;
                }

                /// <summary>
                /// Marks Item as field 0 of union case 1, which lets F# reflection and printing tie
                /// the property back to the case's first field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public SemTree.Expression Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for a ValidBinopNotNull case. Hiding _obj leaves Item1 (a string) and
            /// Item2 (a DynamicType) as the only members the debugger lists.
            /// </summary>
            internal class ValidBinopNotNullView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.BinaryOpTypeSwitch))]
                [DebuggerNonUserCode]
                public ValidBinopNotNullView(SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull obj)
                {
                    // The proxy owns no data of its own; both properties below read the stored
                    // case's fields.
                    this._obj = obj;
                }

                /// <summary>
                /// Field 0 of union case 2; the next property is field 1 of the same case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public DynamicType Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for an InvalidBinop case, showing its two DynamicType fields and its
            /// BinaryOperator as Item1 to Item3.
            /// </summary>
            internal class InvalidBinopView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.BinaryOpTypeSwitch))]
                [DebuggerNonUserCode]
                public InvalidBinopView(SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Indices 3,0 through 3,2 on these three properties map them to fields 0, 1 and 2
                /// of union case 3, in declaration order.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public DynamicType Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
                [DebuggerNonUserCode]
                public BinaryOperator Item3
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item3;
                    }
                }
            }
        }

        /// <summary>
        /// Acts as an F# predicate of type RecordMemberType -&gt; bool. It answers whether a record
        /// member carries the captured field name.
        /// </summary>
        [Serializable]
        internal sealed class FieldNameMatcher : FSharpFunc<RecordMemberType, bool>
        {
            /// <summary>
            /// Set once by the constructor; Invoke reads it on every call.
            /// </summary>
            public string field;

            [DebuggerNonUserCode]
            internal FieldNameMatcher(string field)
            {
                this.field = field;
            }

            public override bool Invoke(RecordMemberType m)
            {
                // string.Equals(string, string) is ordinal and case-sensitive, so "Count" against
                // "count" gives false. Two nulls compare equal, while one null gives false.
                return string.Equals(m.name, this.field);
            }
        }

        /// <summary>
        /// Wraps a string -&gt; Expression function so that CurriedExpressionFactory can hand back
        /// its partial application as a distinct object.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionBinder : FSharpFunc<string, SemTree.Expression>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, SemTree.Expression> Inner;

            [DebuggerNonUserCode]
            internal ExpressionBinder(FSharpFunc<string, SemTree.Expression> inner)
            {
                this.Inner = inner;
            }

            public override SemTree.Expression Invoke(string second)
            {
                // Adds no logic of its own; the result, and any exception, comes straight from
                // Inner.
                return this.Inner.Invoke(second);
            }
        }

        /// <summary>
        /// Curried two-string expression builder. Invoke takes the first name and returns an
        /// ExpressionBinder that waits for the second.
        /// </summary>
        [Serializable]
        internal sealed class CurriedExpressionFactory : FSharpFunc<string, FSharpFunc<string, SemTree.Expression>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, SemTree.Expression>> Inner;

            [DebuggerNonUserCode]
            internal CurriedExpressionFactory(FSharpFunc<string, FSharpFunc<string, SemTree.Expression>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<string, SemTree.Expression> Invoke(string first)
            {
                // Example: factory.Invoke("a").Invoke("b") first runs Inner.Invoke("a") here, then
                // the returned binder runs that function's Invoke("b"). The final expression is
                // therefore Inner applied to both names in turn.
                FSharpFunc<string, SemTree.Expression> applied = this.Inner.Invoke(first);
                return new SemanticAnalysis.ExpressionBinder(applied);
            }
        }

        /// <summary>
        /// Maps an expression to its type field. It has no state, so one shared Instance serves
        /// every caller.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionTypeMapper : FSharpFunc<SemTree.Expression, DynamicType>
        {
            [DebuggerNonUserCode]
            internal ExpressionTypeMapper() { }

            public override DynamicType Invoke(SemTree.Expression e)
            {
                return e.type;
            }

            internal static readonly SemanticAnalysis.ExpressionTypeMapper Instance = new SemanticAnalysis.ExpressionTypeMapper();
        }

        /// <summary>
        /// Tagged result with two cases, AlwaysReturns and ConditionalReturns, each holding one
        /// DynamicType. Values are built only through the NewAlwaysReturns and
        /// NewConditionalReturns factories, and they are compared by case first and carried type
        /// second.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal abstract class ReturnSemantics : IEquatable<ReturnSemantics>, IStructuralEquatable, IComparable<ReturnSemantics>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The constructor is internal and takes no data; each nested case class stores its own
            /// item.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.ReturnSemantics))]
            [DebuggerNonUserCode]
            internal ReturnSemantics() { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            internal static ReturnSemantics NewAlwaysReturns(DynamicType item)
            {
                return new ReturnSemantics.AlwaysReturns(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsAlwaysReturns => this is ReturnSemantics.AlwaysReturns;

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            internal static ReturnSemantics NewConditionalReturns(DynamicType item)
            {
                return new ReturnSemantics.ConditionalReturns(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsConditionalReturns => this is ReturnSemantics.ConditionalReturns;

            /// <summary>
            /// Gives 1 for ConditionalReturns and 0 otherwise. Comparison and equality test this
            /// value before looking at the carried type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal int Tag => this is ReturnSemantics.ConditionalReturns ? 1 : 0;

            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Formats the value with F#'s %A structured printing for the debugger's display
                // string; ToString below uses a different format string.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SemanticAnalysis.ReturnSemantics, string>>(new PrintfFormat<FSharpFunc<SemanticAnalysis.ReturnSemantics, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SemanticAnalysis.ReturnSemantics, string>>(new PrintfFormat<FSharpFunc<SemanticAnalysis.ReturnSemantics, string>, Unit, string, string, SemanticAnalysis.ReturnSemantics>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case first, then by carried type, and places null below any value.
            /// </summary>
            public int CompareTo(ReturnSemantics obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int thisTag = this.Tag;
                        int objTag = obj.Tag;
                        if (thisTag == objTag)
                        {
                            // GenericComparer is passed so that DynamicType compares itself
                            // structurally with F#'s default semantics.
                            IComparer comparer = LanguagePrimitives.GenericComparer;
                            if (this is ReturnSemantics.AlwaysReturns)
                            {
                                var x = (ReturnSemantics.AlwaysReturns)this;
                                var y = (ReturnSemantics.AlwaysReturns)obj;
                                DynamicType item = x.item;
                                DynamicType item2 = y.item;
                                return item.CompareTo(item2, comparer);
                            }
                            // Equal tags with this not AlwaysReturns means both are
                            // ConditionalReturns, so both casts succeed.
                            var x2 = (ReturnSemantics.ConditionalReturns)this;
                            var y2 = (ReturnSemantics.ConditionalReturns)obj;
                            DynamicType left = x2.item;
                            DynamicType right = y2.item;
                            return left.CompareTo(right, comparer);
                        }
                        // Example: AlwaysReturns (tag 0) against ConditionalReturns (tag 1) gives
                        // 0 - 1 = -1, so every AlwaysReturns sorts before every
                        // ConditionalReturns.
                        return thisTag - objTag;
                    }
                    // A non-null value sorts after a null argument.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an argument of another type. A null
                // argument passes through and compares as smaller.
                return this.CompareTo((ReturnSemantics)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(ReturnSemantics), but the caller's comparer reaches
            /// DynamicType, as IStructuralComparable requires.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ReturnSemantics other = (ReturnSemantics)obj;
                if (this != null)
                {
                    if ((ReturnSemantics)obj != null)
                    {
                        int thisTag = this.Tag;
                        int otherTag = other.Tag;
                        if (thisTag == otherTag)
                        {
                            if (this is ReturnSemantics.AlwaysReturns)
                            {
                                var x = (ReturnSemantics.AlwaysReturns)this;
                                var y = (ReturnSemantics.AlwaysReturns)other;
                                DynamicType item = x.item;
                                DynamicType item2 = y.item;
                                return item.CompareTo(item2, comp);
                            }
                            var x2 = (ReturnSemantics.ConditionalReturns)this;
                            var y2 = (ReturnSemantics.ConditionalReturns)other;
                            DynamicType left = x2.item;
                            DynamicType right = y2.item;
                            return left.CompareTo(right, comp);
                        }
                        return thisTag - otherTag;
                    }
                    return 1;
                }
                if ((ReturnSemantics)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Mixes the tag into the carried type's hash so that the two cases holding the same
            /// type hash differently.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    if (this is ReturnSemantics.AlwaysReturns)
                    {
                        var x = (ReturnSemantics.AlwaysReturns)this;
                        num = 0;
                        // With num = 0 the shift term is (0 << 6) + (0 >> 2) = 0, so the result is
                        // the item hash plus -1640531527. The sum wraps on overflow, because C#
                        // arithmetic is unchecked by default.
                        num = -1640531527 + (x.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    var x2 = (ReturnSemantics.ConditionalReturns)this;
                    num = 1;
                    // With num = 1 the shift term is (1 << 6) + (1 >> 2) = 64 + 0 = 64. The result
                    // is the item hash + 64 - 1640531527, which is 64 away from an AlwaysReturns
                    // holding the same type.
                    num = -1640531527 + (x2.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                // Uses F#'s generic equality comparer, so the default hash goes through the same
                // structural path as Equals(object, IEqualityComparer).
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality that lets the caller choose the comparer used for the carried
            /// DynamicType.
            /// </summary>
            internal bool Equals(ReturnSemantics obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.Tag == obj.Tag)
                        {
                            if (this is ReturnSemantics.AlwaysReturns)
                            {
                                var x = (ReturnSemantics.AlwaysReturns)this;
                                var y = (ReturnSemantics.AlwaysReturns)obj;
                                DynamicType item = x.item;
                                DynamicType item2 = y.item;
                                return item.Equals(item2, comp);
                            }
                            var x2 = (ReturnSemantics.ConditionalReturns)this;
                            var y2 = (ReturnSemantics.ConditionalReturns)obj;
                            DynamicType left = x2.item;
                            DynamicType right = y2.item;
                            return left.Equals(right, comp);
                        }
                        // Different cases are never equal, even with equal items: AlwaysReturns(t)
                        // differs from ConditionalReturns(t).
                        return false;
                    }
                    return false;
                }
                // Reached only when this is null: it is then equal only to another null.
                return !(obj != null);
            }

            /// <summary>
            /// Implements IStructuralEquatable. A null argument, or one of another type, yields
            /// false without calling the typed overload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                ReturnSemantics returnSemantics = obj as ReturnSemantics;
                if (returnSemantics != null)
                {
                    return this.Equals(returnSemantics, comp);
                }
                return false;
            }

            /// <summary>
            /// Uses F#'s generic equality in equivalence-relation mode on the carried DynamicType
            /// instead of a caller-supplied comparer.
            /// </summary>
            public bool Equals(ReturnSemantics obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.Tag == obj.Tag)
                        {
                            if (this is ReturnSemantics.AlwaysReturns)
                            {
                                var x = (ReturnSemantics.AlwaysReturns)this;
                                var y = (ReturnSemantics.AlwaysReturns)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DynamicType>(x.item, y.item);
                            }
                            var x2 = (ReturnSemantics.ConditionalReturns)this;
                            var y2 = (ReturnSemantics.ConditionalReturns)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DynamicType>(x2.item, y2.item);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Routes object equality to the typed overload. Any argument that is not a
            /// ReturnSemantics, null included, gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ReturnSemantics returnSemantics = obj as ReturnSemantics;
                if (returnSemantics != null)
                {
                    return this.Equals(returnSemantics);
                }
                return false;
            }

            /// <summary>
            /// Case 0, tag 0: wraps the DynamicType passed to NewAlwaysReturns.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(ReturnSemantics.AlwaysReturnsView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class AlwaysReturns : ReturnSemantics
            {
                /// <summary>
                /// Readonly and set only in the constructor, so a value's hash and ordering stay
                /// fixed after it is built.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DynamicType item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.ReturnSemantics))]
                [DebuggerNonUserCode]
                internal AlwaysReturns(DynamicType item) : base()
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                internal DynamicType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 1, tag 1: wraps the DynamicType passed to NewConditionalReturns.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(ReturnSemantics.ConditionalReturnsView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ConditionalReturns : ReturnSemantics
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DynamicType item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.ReturnSemantics))]
                [DebuggerNonUserCode]
                internal ConditionalReturns(DynamicType item) : base()
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal DynamicType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy named by DebuggerTypeProxy on AlwaysReturns. It exposes the hidden
            /// item field as Item.
            /// </summary>
            internal class AlwaysReturnsView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SemanticAnalysis.ReturnSemantics.AlwaysReturns _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.ReturnSemantics))]
                [DebuggerNonUserCode]
                public AlwaysReturnsView(SemanticAnalysis.ReturnSemantics.AlwaysReturns obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for ConditionalReturns, laid out like AlwaysReturnsView but mapped to
            /// field 0 of case 1.
            /// </summary>
            internal class ConditionalReturnsView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SemanticAnalysis.ReturnSemantics.ConditionalReturns _obj;
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemanticAnalysis.ReturnSemantics))]
                [DebuggerNonUserCode]
                public ConditionalReturnsView(SemanticAnalysis.ReturnSemantics.ConditionalReturns obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a statement to its ReturnSemantics by passing the statement's stat to
        /// blockReturnType. It keeps no state, so the static Instance is shared.
        /// </summary>
        [Serializable]
        internal sealed class StatementReturnMapper : FSharpFunc<SemTree.Statement, SemanticAnalysis.ReturnSemantics>
        {
            [DebuggerNonUserCode]
            internal StatementReturnMapper() { }

            public override SemanticAnalysis.ReturnSemantics Invoke(SemTree.Statement x)
            {
                // Only the inner stat is forwarded; other members of the Statement are not looked
                // at.
                return SemanticAnalysis.blockReturnType(x.stat);
            }

            internal static readonly SemanticAnalysis.StatementReturnMapper Instance = new SemanticAnalysis.StatementReturnMapper();
        }

        /// <summary>
        /// F# predicate over DyModule that tests for the module name captured at construction.
        /// </summary>
        [Serializable]
        internal sealed class ModuleNameMatcher : FSharpFunc<DyModule, bool>
        {
            public string name;

            [DebuggerNonUserCode]
            internal ModuleNameMatcher(string name)
            {
                this.name = name;
            }

            public override bool Invoke(DyModule x)
            {
                // The comparison is ordinal and case-sensitive, so modules whose names differ only
                // in case do not match.
                return string.Equals(x.name, this.name);
            }
        }
    }
}
