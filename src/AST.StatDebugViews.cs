/*
 * Gives the Stat union cases and the Expression record their public read-only accessors and their
 * debugger views. Each case keeps its payload in internal fields, and the public Item or ItemN
 * properties return those fields unchanged. The CompilationMapping attribute on each property
 * records a case number and a field position; for example, (10, 0) is field 0 of the return case.
 * Each nested view class takes one case instance in its constructor, keeps it in a hidden _obj
 * field and exposes the same fields again as properties. A debugger that uses such a class as a
 * type proxy therefore shows the payload directly. None of the shown members write to a field
 * after construction.
 */
namespace DyScriptCompiler {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Operators = Microsoft.FSharp.Core.Operators;

    public static partial class AST {
        public partial class Stat : IEquatable<Stat>, IStructuralEquatable, IComparable<Stat>, IComparable, IStructuralComparable {
            /// <summary>
            /// The debugger shows the summary string from __DebugDisplay() without quotes (nq), and
            /// it expands the object through ReturnStatementWrapper instead of its raw fields.
            /// </summary>
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(ReturnStatementWrapper))]
            public class ReturnStatement : Stat {
                /// <summary>
                /// This is the only storage for the returned values. It is readonly and set once by
                /// the constructor, and it is hidden from the debugger so that the proxy's Item
                /// property is the single visible copy.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Expression> Values;

                /// <summary>
                /// The mapping (10, 0) ties this property to field 0 of case 10. That is the same
                /// number the constructor passes to the base class, so the two must change together
                /// if the cases are renumbered.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                [DebuggerNonUserCode]
                public FSharpList<Expression> Item {
                    [DebuggerNonUserCode]
                    get => this.Values;
                }

                /// <summary>
                /// DynamicDependency keeps every field and property of Stat when this constructor
                /// survives trimming, so reflection and debugger access to the case data still
                /// work.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal ReturnStatement(FSharpList<Expression> item) : base(10) {
                    // The list is stored as given, with no copy or null check. An empty FSharpList
                    // is a valid value and means a return with no expressions.
                    this.Values = item;
                }
            }

            public partial class ExprStatement : Stat {
                /// <summary>
                /// ExprStatement holds an Expr, not an Expression, so this case carries no
                /// SourcePos of its own; position data would have to come from elsewhere.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                [DebuggerNonUserCode]
                public Expr Item {
                    // This returns the backing Value field directly; ExprStatementView reads the
                    // same field, so the two always agree.
                    [DebuggerNonUserCode]
                    get => this.Value;
                }
            }

            /// <summary>
            /// This debugger view of a VarDecl copies none of its data. Every property reads
            /// through _obj on each access, so it always reflects the current object.
            /// </summary>
            [SpecialName]
            internal class VarDeclWrapper {
                /// <summary>
                /// This is hidden so that the debugger lists only Item1 to Item3, not the wrapped
                /// object a second time.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal VarDecl _obj;

                /// <summary>
                /// Like every view constructor here, it stores the reference without a null check.
                /// A null obj only fails later, when a property getter dereferences _obj.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public VarDeclWrapper(VarDecl obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Mapping (0, 0): case 0, field 0, the scope modifier that applies to every name
                /// in the declaration.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Modifiers.ScopeModifier Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                /// <summary>
                /// Each entry pairs a declared name with an optional type reference; None means no
                /// type was written for that name.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }

                /// <summary>
                /// Unlike LetDeclWrapper.Item3, this value list is wrapped in an option, so it can
                /// be absent entirely (None) as well as empty.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [DebuggerNonUserCode]
                public FSharpOption<FSharpList<Expression>> Item3 {
                    [DebuggerNonUserCode]
                    get => _obj.item3;
                }
            }

            /// <summary>
            /// This view of LetDecl mirrors VarDeclWrapper field for field, but its case number is
            /// 1 and its third field is a plain list.
            /// </summary>
            [SpecialName]
            internal class LetDeclWrapper {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal LetDecl _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public LetDeclWrapper(LetDecl obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Mapping (1, 0): the scope modifier of case 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Modifiers.ScopeModifier Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }

                /// <summary>
                /// This list is not optional, so every let declaration carries a value list, though
                /// the list itself may be empty.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode]
                public FSharpList<Expression> Item3 {
                    [DebuggerNonUserCode]
                    get => _obj.item3;
                }
            }

            /// <summary>
            /// This view of FunDecl has only two fields: a scope modifier and the whole function
            /// declaration.
            /// </summary>
            [SpecialName]
            internal class FunDeclWrapper {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FunDecl _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public FunDeclWrapper(FunDecl obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Mapping (2, 0): case 2, field 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public Modifiers.ScopeModifier Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                /// <summary>
                /// This returns the FunctionDeclaration object itself, so expanding it in the
                /// debugger goes on into that type's own view.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public FunctionDeclaration Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }
            }

            /// <summary>
            /// This view of IfStatement exposes a condition, a statement list and an optional
            /// second statement list (case 3).
            /// </summary>
            [SpecialName]
            internal class IfStatementView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IfStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public IfStatementView(IfStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The condition is an Expression, so it carries its SourcePos along with the
                /// syntax.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public Expression Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Statement> Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }

                /// <summary>
                /// When this is None there is no second branch at all, which is different from Some
                /// of an empty list.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
                [DebuggerNonUserCode]
                public FSharpOption<FSharpList<Statement>> Item3 {
                    [DebuggerNonUserCode]
                    get => _obj.item3;
                }
            }

            /// <summary>
            /// This view of IfLetStatement (case 4) shows five fields: typed names, value
            /// expressions, an expression, a body and an optional second statement list.
            /// </summary>
            [SpecialName]
            internal class IfLetStatementView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IfLetStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public IfLetStatementView(IfLetStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Each entry has the same name and optional type shape as in the variable and let
                /// declarations.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Expression> Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
                [DebuggerNonUserCode]
                public Expression Item3 {
                    [DebuggerNonUserCode]
                    get => _obj.item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
                [DebuggerNonUserCode]
                public FSharpList<Statement> Item4 {
                    [DebuggerNonUserCode]
                    get => _obj.item4;
                }

                /// <summary>
                /// When this is None, no alternative list exists.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 4, 4)]
                [DebuggerNonUserCode]
                public FSharpOption<FSharpList<Statement>> Item5 {
                    [DebuggerNonUserCode]
                    get => _obj.item5;
                }
            }

            /// <summary>
            /// IfVarStatement (case 5) has exactly the same field types and order as
            /// IfLetStatement; only the case number in each mapping differs.
            /// </summary>
            [SpecialName]
            internal class IfVarStatementView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IfVarStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public IfVarStatementView(IfVarStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Mapping (5, 0). The second number of each mapping in this class counts 0 to 4 in
                /// the same order as IfLetStatementView.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Expression> Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
                [DebuggerNonUserCode]
                public Expression Item3 {
                    [DebuggerNonUserCode]
                    get => _obj.item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 3)]
                [DebuggerNonUserCode]
                public FSharpList<Statement> Item4 {
                    [DebuggerNonUserCode]
                    get => _obj.item4;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 4)]
                [DebuggerNonUserCode]
                public FSharpOption<FSharpList<Statement>> Item5 {
                    [DebuggerNonUserCode]
                    get => _obj.item5;
                }
            }

            /// <summary>
            /// This view of WhileStatement (case 6) has two fields: an expression and a statement
            /// list.
            /// </summary>
            [SpecialName]
            internal class WhileStatementView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WhileStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public WhileStatementView(WhileStatement obj) {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public Expression Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Statement> Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }
            }

            /// <summary>
            /// This view of ForStatement (case 7) has a list of typed names, one Expression and a
            /// body list.
            /// </summary>
            [SpecialName]
            internal class ForStatementView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ForStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public ForStatementView(ForStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// This can name several variables, each with an optional type reference.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
                [DebuggerNonUserCode]
                public Expression Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 2)]
                [DebuggerNonUserCode]
                public FSharpList<Statement> Item3 {
                    [DebuggerNonUserCode]
                    get => _obj.item3;
                }
            }

            /// <summary>
            /// This view of ForStepStatement (case 8) has four fields. The first is a tuple that
            /// groups a flag, typed names and expressions, and fields 1 and 2 are optional
            /// expressions.
            /// </summary>
            [SpecialName]
            internal class ForStepStatementView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ForStepStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public ForStepStatementView(ForStepStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The tuple is returned whole. Its components are Item1 (bool), Item2 (names with
                /// optional types) and Item3 (expressions).
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                [DebuggerNonUserCode]
                public Tuple<bool, FSharpList<Tuple<string, FSharpOption<TypeReference>>>, FSharpList<Expression>> Item1 {
                    [DebuggerNonUserCode]
                    get => _obj.item1;
                }

                /// <summary>
                /// When this is None, the loop has no expression in this position; the same holds
                /// for Item3 below.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
                [DebuggerNonUserCode]
                public FSharpOption<Expression> Item2 {
                    [DebuggerNonUserCode]
                    get => _obj.item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 2)]
                [DebuggerNonUserCode]
                public FSharpOption<Expression> Item3 {
                    [DebuggerNonUserCode]
                    get => _obj.item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 3)]
                [DebuggerNonUserCode]
                public FSharpList<Statement> Item4 {
                    [DebuggerNonUserCode]
                    get => _obj.item4;
                }
            }

            /// <summary>
            /// This view of ExprStatement (case 9) has a single field.
            /// </summary>
            [SpecialName]
            internal class ExprStatementView {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ExprStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public ExprStatementView(ExprStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The property reads _obj.Value, the same field that ExprStatement.Item returns,
                /// so the view and the case always show the same Expr.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                [DebuggerNonUserCode]
                public Expr Item {
                    [DebuggerNonUserCode]
                    get => _obj.Value;
                }
            }

            /// <summary>
            /// ReturnStatement names this class in its DebuggerTypeProxy attribute, so the debugger
            /// builds one of these for each return statement it displays.
            /// </summary>
            [SpecialName]
            internal class ReturnStatementWrapper {
                /// <summary>
                /// This is hidden so that only Item appears when the return statement is expanded.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ReturnStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public ReturnStatementWrapper(ReturnStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Mapping (10, 0) matches ReturnStatement.Item. The getter reads the internal
                /// Values field directly, which works because this class is nested inside Stat.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                [DebuggerNonUserCode]
                public FSharpList<Expression> Item {
                    [DebuggerNonUserCode]
                    get => _obj.Values;
                }
            }
        }

        /// <summary>
        /// Wraps an expression with its source position
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed partial class Expression : IEquatable<Expression>, IStructuralEquatable, IComparable<Expression>, IComparable, IStructuralComparable {
            /// <summary>
            /// This holds the bare syntax tree that Syntax exposes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Expr InnerExpr;

            /// <summary>
            /// This stores where the expression appears in the source. It has no public accessor
            /// here, so the debugger hides it and only internal code reads it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SourcePos SourcePosition;

            /// <summary>
            /// Mapping field 0 marks Syntax as the record's first field. SourcePosition has no
            /// mapped property in this part of the class.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public Expr Syntax {
                [DebuggerNonUserCode]
                get => this.InnerExpr;
            }
        }
    }
}
