/*
 * Defines one group of expression node kinds for the script syntax tree, each a subclass of Expr.
 * Each kind stores its parts in internal readonly fields, sets them once in an internal
 * constructor and exposes them through Item or ItemN properties. Each constructor passes a fixed
 * integer tag to the Expr base. The CompilationMapping attributes repeat that tag together with
 * each field's position, so FSharp.Core reflection can match properties to cases. The DebugView
 * and Case classes are debugger proxies: a node's DebuggerTypeProxy attribute names one, the
 * debugger builds it from the node, and it shows the proxy's own members instead of the node's.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

public static partial class AST
{
    public partial class Expr
    {
        public partial class WithValues : Expr
        {
            /// <summary>
            /// Returns the first stored part of a WithValues node. The mapping (14, 0) marks it as
            /// field 0 of case tag 14, so reflection that walks a case's fields by position finds
            /// it first.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
            public Expression Item1 { [DebuggerNonUserCode] get { return this.item1; } }

            /// <summary>
            /// Holds name and expression pairs in an immutable FSharpList, so the order given at
            /// construction is kept and cannot be changed through this property. An empty list is
            /// an ordinary value here, not null. The mapping (14, 1) makes this the second field of
            /// the same case.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 14, 1)]
            public FSharpList<Tuple<string, Expression>> Item2 { [DebuggerNonUserCode] get { return this.item2; } }
        }

        /// <summary>
        /// Three-part node made of an expression, a type reference and an optional string. In the
        /// debugger its summary line is the result of __DebugDisplay(), and the nq specifier shows
        /// that string without quotes. Expanding the node shows the members of IsTypeOfCase in
        /// place of these fields.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(IsTypeOfCase))]
        [SpecialName]
        public class IsTypeOf : Expr
        {
            /// <summary>
            /// Set to Never so the debugger lists the proxy's members instead of raw fields. The
            /// field is internal, so proxy classes in this assembly can read it directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            /// <summary>
            /// Second part, kept as the TypeReference passed to the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TypeReference item2;

            /// <summary>
            /// An empty FSharpOption is represented as null, so code reading this field must treat
            /// null as "no value" and not dereference it. A Some value carries the string.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<string> item3;

            /// <summary>
            /// Internal, so nodes of this kind can only be built inside this assembly. The tag 15
            /// passed to the base must equal the first number in every CompilationMapping on this
            /// class's properties, or reflection would pair the fields with the wrong case.
            /// DynamicDependency keeps all of Expr's public and non-public fields and properties
            /// whenever trimming keeps this constructor.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal IsTypeOf(Expression item1, TypeReference item2, FSharpOption<string> item3) : base(15)
            {
                // The arguments are stored exactly as given, with no null checks. Because the
                // fields are readonly, the node cannot change after these three assignments.
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            /// <summary>
            /// Returns the expression passed first to the constructor, as field 0 of tag 15.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
            public Expression Item1 { [DebuggerNonUserCode] get { return this.item1; } }

            /// <summary>
            /// Returns the type reference, as field 1 of tag 15.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 15, 1)]
            public TypeReference Item2 { [DebuggerNonUserCode] get { return this.item2; } }

            /// <summary>
            /// Returns the optional string, as field 2 of tag 15. It may be null when the option is
            /// empty.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 15, 2)]
            public FSharpOption<string> Item3 { [DebuggerNonUserCode] get { return this.item3; } }
        }

        /// <summary>
        /// Two-part node whose order is the reverse of IsTypeOf's: the type reference is Item1 and
        /// the expression is Item2. Code that handles both kinds therefore cannot read them by the
        /// same positions.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(CastOperationCase))]
        [SpecialName]
        public class CastOperation : Expr
        {
            /// <summary>
            /// Type reference, stored first and exposed as field 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TypeReference item1;

            /// <summary>
            /// Expression, stored second and exposed as field 1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item2;

            /// <summary>
            /// Passes tag 16 to the Expr base, and both properties below are mapped under 16 to
            /// match. The argument order here is type then expression, the same order the
            /// properties use.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal CastOperation(TypeReference item1, Expression item2) : base(16)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Field 0 of tag 16, which returns the type reference.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
            public TypeReference Item1 { [DebuggerNonUserCode] get { return this.item1; } }

            /// <summary>
            /// Field 1 of tag 16, which returns the expression.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 16, 1)]
            public Expression Item2 { [DebuggerNonUserCode] get { return this.item2; } }
        }

        /// <summary>
        /// Single-part node that wraps one expression. With only one part, the property is named
        /// Item rather than Item1, and the same holds for the literal nodes below.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(TypeOfExprCase))]
        [SpecialName]
        public class TypeOfExpr : Expr
        {
            /// <summary>
            /// The wrapped expression, assigned only by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item;

            /// <summary>
            /// Passes tag 17, which matches the mapping (17, 0) on Item.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal TypeOfExpr(Expression item) : base(17)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the wrapped expression, as the only field of tag 17.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
            public Expression Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Node holding one .NET string. The constructor does not reject null, so a null string
        /// would be stored as-is.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(StringLiteralCase))]
        [SpecialName]
        public class StringLiteral : Expr
        {
            /// <summary>
            /// The string value as passed in. Strings are immutable, so sharing this reference is
            /// enough to fix the node's text.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes tag 18, which matches the mapping (18, 0) on Item.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal StringLiteral(string item) : base(18)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the stored string, as field 0 of tag 18.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
            public string Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Node holding an IntegerLiteralValue. This class only stores the value and does no
        /// conversion or range checking of its own.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(IntegerLiteralCase))]
        [SpecialName]
        public class IntegerLiteral : Expr
        {
            /// <summary>
            /// The value object passed to the constructor, held unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IntegerLiteralValue item;

            /// <summary>
            /// Passes tag 19, which matches the mapping (19, 0).
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal IntegerLiteral(IntegerLiteralValue item) : base(19)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the stored value, as field 0 of tag 19.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
            public IntegerLiteralValue Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Node holding a RealLiteralValue, laid out the same way as IntegerLiteral but under tag
        /// 20.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(RealLiteralCase))]
        [SpecialName]
        public class RealLiteral : Expr
        {
            /// <summary>
            /// The value object passed to the constructor, held unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly RealLiteralValue item;

            /// <summary>
            /// Passes tag 20, which matches the mapping (20, 0).
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal RealLiteral(RealLiteralValue item) : base(20)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the stored value, as field 0 of tag 20.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
            public RealLiteralValue Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Node holding a bool. Because bool is a value type, Item is always true or false and
        /// never null, unlike the reference-typed parts of the other cases.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BoolLiteralCase))]
        [SpecialName]
        public class BoolLiteral : Expr
        {
            /// <summary>
            /// Stored by value, so the node keeps its own copy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes tag 21, which matches the mapping (21, 0).
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal BoolLiteral(bool item) : base(21)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the stored flag, as field 0 of tag 21.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
            public bool Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Node holding an ordered, immutable FSharpList of expressions. A list with zero elements
        /// is represented by FSharpList's empty value, not by null.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ListLiteralCase))]
        [SpecialName]
        public class ListLiteral : Expr
        {
            /// <summary>
            /// The element expressions, in the order they were given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Expression> item;

            /// <summary>
            /// Passes tag 22, which matches the mapping (22, 0).
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal ListLiteral(FSharpList<Expression> item) : base(22)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the element list, as field 0 of tag 22.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
            public FSharpList<Expression> Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Two-part node made of a string and a list of expressions, built under tag 24.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(InterpolatedStringLiteralCase))]
        [SpecialName]
        public class InterpolatedStringLiteral : Expr
        {
            /// <summary>
            /// Text part, stored as passed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item1;

            /// <summary>
            /// Expression list, kept in the order given. It may be the empty list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Expression> item2;

            /// <summary>
            /// Passes tag 24, and both properties are mapped as (24, 0) and (24, 1) to match.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal InterpolatedStringLiteral(string item1, FSharpList<Expression> item2) : base(24)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Returns the string part, as field 0 of tag 24.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
            public string Item1 { [DebuggerNonUserCode] get { return this.item1; } }

            /// <summary>
            /// Returns the expression list, as field 1 of tag 24.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 24, 1)]
            public FSharpList<Expression> Item2 { [DebuggerNonUserCode] get { return this.item2; } }
        }

        /// <summary>
        /// Node made of one expression and an ordered list of WhenClause values, under tag 25. Its
        /// debugger proxy is WhenExpressionView rather than a Case-named class.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(WhenExpressionView))]
        [SpecialName]
        public class WhenExpression : Expr
        {
            /// <summary>
            /// The single expression, stored first.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            /// <summary>
            /// The clause list, which keeps the order given at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<WhenClause> item2;

            /// <summary>
            /// Passes tag 25, which matches both mappings, (25, 0) and (25, 1).
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            internal WhenExpression(Expression item1, FSharpList<WhenClause> item2) : base(25)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Returns the expression, as field 0 of tag 25.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
            public Expression Item1 { [DebuggerNonUserCode] get { return this.item1; } }

            /// <summary>
            /// Returns the clause list, as field 1 of tag 25.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 25, 1)]
            public FSharpList<WhenClause> Item2 { [DebuggerNonUserCode] get { return this.item2; } }
        }

        /// <summary>
        /// Debugger proxy for Assignment nodes. Each property reads the node's internal field
        /// through _obj when evaluated, so the view reflects the node itself rather than a copy
        /// taken at construction. Its mappings use tag 0.
        /// </summary>
        [SpecialName]
        internal class AssignmentDebugView
        {
            /// <summary>
            /// Hidden, so the debugger shows only Item1 to Item3 rather than this reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Assignment _obj;

            /// <summary>
            /// The debugger calls this with the node being inspected. The constructor only keeps
            /// the reference and does not check it for null.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public AssignmentDebugView(Assignment obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Left-hand expression of the assignment, read from item1 and mapped as (0, 0).
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Expression Item1 { [DebuggerNonUserCode] get { return this._obj.item1; } }

            /// <summary>
            /// The AssignmentOperator stored between the two expressions, mapped as (0, 1).
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            public Operators.AssignmentOperator Item2 { [DebuggerNonUserCode] get { return this._obj.item2; } }

            /// <summary>
            /// Right-hand expression, read from item3 and mapped as (0, 2).
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            public Expression Item3 { [DebuggerNonUserCode] get { return this._obj.item3; } }
        }

        /// <summary>
        /// Debugger proxy for BinaryOperation that shows operand, operator and operand in that
        /// order, under mapping tag 1.
        /// </summary>
        [SpecialName]
        internal class BinaryOperationDebugView
        {
            /// <summary>
            /// Hidden node reference that backs the three properties below.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BinaryOperation _obj;

            /// <summary>
            /// Keeps the node passed in by the debugger, without checks.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public BinaryOperationDebugView(BinaryOperation obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// First operand, read from item1.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Expression Item1 { [DebuggerNonUserCode] get { return this._obj.item1; } }

            /// <summary>
            /// The BinaryOperator, read from item2, which sits between the two operands.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public Operators.BinaryOperator Item2 { [DebuggerNonUserCode] get { return this._obj.item2; } }

            /// <summary>
            /// Second operand, read from item3.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
            public Expression Item3 { [DebuggerNonUserCode] get { return this._obj.item3; } }
        }

        /// <summary>
        /// Debugger proxy for UnaryPrefixOperation under tag 2. In this view the operator comes
        /// first as Item1 and the operand second as Item2.
        /// </summary>
        [SpecialName]
        internal class UnaryPrefixOperationDebugView
        {
            /// <summary>
            /// Hidden node reference that backs Item1 and Item2.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UnaryPrefixOperation _obj;

            /// <summary>
            /// Keeps the node passed in by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public UnaryPrefixOperationDebugView(UnaryPrefixOperation obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// The prefix operator, read from the node's item1.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public Operators.UnaryPrefixOperator Item1 { [DebuggerNonUserCode] get { return this._obj.item1; } }

            /// <summary>
            /// The operand expression, read from the node's item2.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public Expression Item2 { [DebuggerNonUserCode] get { return this._obj.item2; } }
        }

        /// <summary>
        /// Debugger proxy for UnaryPostfixOperation under tag 3. Its order is the reverse of the
        /// prefix view: the expression is Item1 and the operator is Item2.
        /// </summary>
        [SpecialName]
        internal class UnaryPostfixOperationDebugView
        {
            /// <summary>
            /// Hidden node reference that backs Item1 and Item2.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UnaryPostfixOperation _obj;

            /// <summary>
            /// Keeps the node passed in by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public UnaryPostfixOperationDebugView(UnaryPostfixOperation obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// The operand expression, read from item1.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public Expression Item1 { [DebuggerNonUserCode] get { return this._obj.item1; } }

            /// <summary>
            /// The postfix operator, read from item2.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public Operators.UnaryPostfixOperator Item2 { [DebuggerNonUserCode] get { return this._obj.item2; } }
        }

        [SpecialName]
        internal partial class FunctionCallCase
        {
            /// <summary>
            /// Holds the FunctionCall node this proxy was built for. It is hidden so it does not
            /// appear as a member of the view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FunctionCall _obj;

            /// <summary>
            /// The debugger passes the inspected FunctionCall here. DynamicDependency keeps Expr's
            /// members that are reached through this node from being trimmed.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public FunctionCallCase(FunctionCall obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a FieldAccess node, which it keeps in _obj.
        /// </summary>
        [SpecialName]
        internal class FieldAccessCase
        {
            /// <summary>
            /// The inspected FieldAccess node, hidden from the view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FieldAccess _obj;

            /// <summary>
            /// Stores the node given by the debugger, with no null check.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public FieldAccessCase(FieldAccess obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a NullSafeFieldAccess node.
        /// </summary>
        [SpecialName]
        internal class NullSafeFieldAccessCase
        {
            /// <summary>
            /// The inspected node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NullSafeFieldAccess _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public NullSafeFieldAccessCase(NullSafeFieldAccess obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a SubscriptAccess node.
        /// </summary>
        [SpecialName]
        internal class SubscriptAccessCase
        {
            /// <summary>
            /// The inspected node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SubscriptAccess _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public SubscriptAccessCase(SubscriptAccess obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a Lambda node.
        /// </summary>
        [SpecialName]
        internal class LambdaCase
        {
            /// <summary>
            /// The inspected Lambda, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Lambda _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public LambdaCase(Lambda obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a List node, which is a separate node type from
        /// ListLiteral and has its own proxy.
        /// </summary>
        [SpecialName]
        internal class ListCase
        {
            /// <summary>
            /// The inspected List node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal List _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public ListCase(List obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a RecordConstructor node.
        /// </summary>
        [SpecialName]
        internal class RecordConstructorCase
        {
            /// <summary>
            /// The inspected node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal RecordConstructor _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public RecordConstructorCase(RecordConstructor obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a RecordLiteral node.
        /// </summary>
        [SpecialName]
        internal class RecordLiteralCase
        {
            /// <summary>
            /// The inspected node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal RecordLiteral _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public RecordLiteralCase(RecordLiteral obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a MapLiteral node.
        /// </summary>
        [SpecialName]
        internal class MapLiteralCase
        {
            /// <summary>
            /// The inspected node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MapLiteral _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public MapLiteralCase(MapLiteral obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class built with a Var node.
        /// </summary>
        [SpecialName]
        internal class VarCase
        {
            /// <summary>
            /// The inspected node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Var _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public VarCase(Var obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy class for WithValues nodes, whose properties Item1 and Item2 are mapped
        /// under tag 14.
        /// </summary>
        [SpecialName]
        internal class WithValuesCase
        {
            /// <summary>
            /// The inspected node, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WithValues _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public WithValuesCase(WithValues obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by IsTypeOf's DebuggerTypeProxy attribute, so the debugger builds one
        /// each time it expands an IsTypeOf node.
        /// </summary>
        [SpecialName]
        internal class IsTypeOfCase
        {
            /// <summary>
            /// The IsTypeOf node being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IsTypeOf _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public IsTypeOfCase(IsTypeOf obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by CastOperation's DebuggerTypeProxy attribute.
        /// </summary>
        [SpecialName]
        internal class CastOperationCase
        {
            /// <summary>
            /// The CastOperation being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CastOperation _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public CastOperationCase(CastOperation obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by TypeOfExpr's DebuggerTypeProxy attribute.
        /// </summary>
        [SpecialName]
        internal class TypeOfExprCase
        {
            /// <summary>
            /// The TypeOfExpr being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TypeOfExpr _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public TypeOfExprCase(TypeOfExpr obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by StringLiteral's DebuggerTypeProxy attribute.
        /// </summary>
        [SpecialName]
        internal class StringLiteralCase
        {
            /// <summary>
            /// The StringLiteral being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal StringLiteral _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public StringLiteralCase(StringLiteral obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by IntegerLiteral's DebuggerTypeProxy attribute.
        /// </summary>
        [SpecialName]
        internal class IntegerLiteralCase
        {
            /// <summary>
            /// The IntegerLiteral being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IntegerLiteral _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public IntegerLiteralCase(IntegerLiteral obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by RealLiteral's DebuggerTypeProxy attribute.
        /// </summary>
        [SpecialName]
        internal class RealLiteralCase
        {
            /// <summary>
            /// The RealLiteral being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal RealLiteral _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public RealLiteralCase(RealLiteral obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by BoolLiteral's DebuggerTypeProxy attribute.
        /// </summary>
        [SpecialName]
        internal class BoolLiteralCase
        {
            /// <summary>
            /// The BoolLiteral being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoolLiteral _obj;

            /// <summary>
            /// Stores the node given by the debugger.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public BoolLiteralCase(BoolLiteral obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// The proxy named by ListLiteral's DebuggerTypeProxy attribute.
        /// </summary>
        [SpecialName]
        internal class ListLiteralCase
        {
            /// <summary>
            /// The ListLiteral being shown, hidden from the member list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ListLiteral _obj;

            /// <summary>
            /// Stores the node given by the debugger. Like every proxy constructor in this group,
            /// it is public so the debugger can create the proxy.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties |
                DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            [DebuggerNonUserCode]
            public ListLiteralCase(ListLiteral obj)
            {
                this._obj = obj;
            }
        }
    }
}
