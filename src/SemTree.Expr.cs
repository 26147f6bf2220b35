/*
 * Models the nodes of a checked expression tree as an F# union laid out as classes: Expr holds an
 * integer tag, and each case class passes its own tag to the base constructor and stores its
 * fields in readonly fields. Code builds nodes through the static New... factories, or the shared
 * Null instance, and branches on the Is... properties, which compare only the tag. Nodes nest
 * through Expression, a record that pairs an Expr with its DynamicType and SourcePos and compares,
 * hashes and tests equality field by field. The view classes read a case object's internal fields
 * and expose them under the same (case, field) mapping numbers. The Stat part adds statement tags
 * and views of the same kind, and WhenClause is the record that a WhenExpression lists for its
 * branches.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class SemTree
    {
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Expr
        {
            /// <summary>
            /// The case number, 0 to 19, that each case class passes to the base constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Being internal, this constructor cannot be called from outside the assembly, so
            /// other code gets nodes through the factories or Null. Each case class calls it with
            /// the number from Tags for its case, so a tag that does not match its class would make
            /// the Is... properties and any switch on the tag disagree with the object's real type.
            /// </summary>
            [DebuggerNonUserCode]
            internal Expr(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// The case tags by name, as F# emits them for a union.
            /// </summary>
            public static class Tags
            {
                /// <summary>
                /// These values must stay in step with the base(...) arguments in the case
                /// constructors and with the first number in each CompilationMapping attribute. For
                /// example, TypeCast calls base(11), and its fields are mapped as (11, 0) and (11,
                /// 1).
                /// </summary>
                public const int String = 0;
                public const int InterpolatedString = 1;
                public const int Integer = 2;
                public const int Boolean = 3;
                public const int Real = 4;
                public const int List = 5;
                /// <summary>
                /// Tag 6 has no fields, so it is served by the single _unique_Null object below
                /// rather than by a new object for each use.
                /// </summary>
                public const int Null = 6;
                public const int BinaryOperation = 7;
                public const int UnaryPrefixOperation = 8;
                public const int UnaryPostfixOperation = 9;
                public const int IsTypeCheck = 10;
                public const int TypeCast = 11;
                public const int Assignment = 12;
                public const int Var = 13;
                public const int FunctionCall = 14;
                public const int MemberAccess = 15;
                public const int RecordLiteral = 16;
                public const int MapLiteral = 17;
                public const int EnumLiteral = 18;
                public const int WhenExpression = 19;
            }

            /// <summary>
            /// Every use of Null returns this one object. Two Null nodes are therefore the same
            /// reference, and a Null node can be told apart from the others only by its tag of 6.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Expr _unique_Null = new Expr(6);

            /// <summary>
            /// Returns the shared instance, so reading this property allocates nothing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Expr Null
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get => _unique_Null;
            }

            /// <summary>
            /// Each New... factory allocates a fresh case object on every call and returns it typed
            /// as the base Expr. Callers get back the case through a type test or through the tag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static Expr NewString(string item) => new String(item);

            /// <summary>
            /// Each Is... property compares the stored tag with the matching Tags constant and does
            /// no type test, so it gives the right answer only as long as the case constructor
            /// passed that same constant.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsString => _tag == SemTree.Expr.Tags.String;

            /// <summary>
            /// The second argument is a list of nested Expression records. Their order is kept as
            /// given, and an empty list is allowed by the type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static Expr NewInterpolatedString(string item1, FSharpList<SemTree.Expression> item2) => new InterpolatedString(item1, item2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInterpolatedString => _tag == SemTree.Expr.Tags.InterpolatedString;

            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static Expr NewInteger(AST.IntegerLiteralValue item) => new Integer(item);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInteger => _tag == SemTree.Expr.Tags.Integer;

            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static Expr NewBoolean(bool item) => new Boolean(item);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBoolean => _tag == SemTree.Expr.Tags.Boolean;

            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static Expr NewReal(AST.RealLiteralValue item) => new Real(item);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsReal => _tag == SemTree.Expr.Tags.Real;

            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static Expr NewList(FSharpList<SemTree.Expression> item) => new List(item);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsList => _tag == SemTree.Expr.Tags.List;

            /// <summary>
            /// Null has no factory. Code that needs a Null node reads the Null property, and this
            /// check is true only for nodes whose tag is 6.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNull => _tag == SemTree.Expr.Tags.Null;

            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            public static Expr NewBinaryOperation(SemTree.Expression item1, Operators.BinaryOperator item2, SemTree.Expression item3) => new BinaryOperation(item1, item2, item3);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBinaryOperation => _tag == SemTree.Expr.Tags.BinaryOperation;

            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            public static Expr NewUnaryPrefixOperation(Operators.UnaryPrefixOperator item1, SemTree.Expression item2) => new UnaryPrefixOperation(item1, item2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUnaryPrefixOperation => _tag == SemTree.Expr.Tags.UnaryPrefixOperation;

            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            public static Expr NewUnaryPostfixOperation(SemTree.Expression item1, Operators.UnaryPostfixOperator item2) => new UnaryPostfixOperation(item1, item2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUnaryPostfixOperation => _tag == SemTree.Expr.Tags.UnaryPostfixOperation;

            /// <summary>
            /// The four arguments are stored in this order and come back through IsTypeCheckCase as
            /// Item1 to Item4: the tested expression, an optional bool, the DynamicType, and an
            /// optional string. Either option may be None.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            public static Expr NewIsTypeCheck(SemTree.Expression item1, FSharpOption<bool> item2, Types.DynamicType item3, FSharpOption<string> item4) => new IsTypeCheck(item1, item2, item3, item4);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsIsTypeCheck => _tag == SemTree.Expr.Tags.IsTypeCheck;

            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            public static Expr NewTypeCast(SemTree.Expression item1, Types.DynamicType item2) => new TypeCast(item1, item2);

            /// <summary>
            /// Carries an expression and a target DynamicType under tag 11. The fields are readonly
            /// and are set only in the constructor, so a node cannot be re-pointed after it is
            /// built.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class TypeCast : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item2;

                /// <summary>
                /// Tells the .NET trimmer that this constructor relies on the public and non-public
                /// fields and properties of Expr. Those members are then kept when the assembly is
                /// trimmed, and the tag stays readable through reflection.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal TypeCast(SemTree.Expression item1, Types.DynamicType item2) : base(11)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                /// <summary>
                /// FSharp.Core reflection and %+A printing find a case's fields through these
                /// (case, index) pairs. Changing an index or reordering fields changes how a node
                /// is taken apart and printed.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                public SemTree.Expression Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 11, 1)]
                public Types.DynamicType Item2 => item2;
            }

            /// <summary>
            /// Tag 12 holds two expressions in the order given to its constructor. Nothing in this
            /// class checks the first one, so any rule about which expressions may stand there has
            /// to be enforced where the node is built.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Assignment : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal Assignment(SemTree.Expression item1, SemTree.Expression item2) : base(12)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                public SemTree.Expression Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 12, 1)]
                public SemTree.Expression Item2 => item2;
            }

            /// <summary>
            /// A case with a single field exposes it as Item rather than Item1. Views and callers
            /// must use that name for this case.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Var : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Variable item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal Var(SemTree.Variable item) : base(13)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
                public SemTree.Variable Item => item;
            }

            /// <summary>
            /// Tag 14 keeps the called expression and its argument list apart. The argument list
            /// keeps its order and may be FSharpList.Empty.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class FunctionCall : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.Expression> item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal FunctionCall(SemTree.Expression item1, FSharpList<SemTree.Expression> item2) : base(14)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
                public SemTree.Expression Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 14, 1)]
                public FSharpList<SemTree.Expression> Item2 => item2;
            }

            /// <summary>
            /// The second field is a plain string. Nothing here checks it against the type of the
            /// first expression.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class MemberAccess : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal MemberAccess(SemTree.Expression item1, string item2) : base(15)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
                public SemTree.Expression Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 15, 1)]
                public string Item2 => item2;
            }

            /// <summary>
            /// Holds the RecordTy and a list of (name, expression) tuples in the order given. This
            /// constructor does not check that the names are distinct or that they cover the
            /// record's fields.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class RecordLiteral : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.RecordTy item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Tuple<string, SemTree.Expression>> item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal RecordLiteral(Types.RecordTy item1, FSharpList<Tuple<string, SemTree.Expression>> item2) : base(16)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
                public Types.RecordTy Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 16, 1)]
                public FSharpList<Tuple<string, SemTree.Expression>> Item2 => item2;
            }

            /// <summary>
            /// Each tuple pairs a key expression with a value expression. This class does not drop
            /// or merge duplicate keys, so the list keeps every pair it was built with.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class MapLiteral : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Tuple<SemTree.Expression, SemTree.Expression>> item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal MapLiteral(FSharpList<Tuple<SemTree.Expression, SemTree.Expression>> item) : base(17)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
                public FSharpList<Tuple<SemTree.Expression, SemTree.Expression>> Item => item;
            }

            /// <summary>
            /// Pairs the EnumType with a string. The string is stored as given, and nothing here
            /// checks it against the enum.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class EnumLiteral : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.EnumType item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal EnumLiteral(Types.EnumType item1, string item2) : base(18)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
                public Types.EnumType Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 18, 1)]
                public string Item2 => item2;
            }

            /// <summary>
            /// Keeps the subject expression and its WhenClause list in order. Each clause carries a
            /// pattern, an optional guard and a body, as defined by the WhenClause record below.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenExpression : Expr
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.WhenClause> item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
                [DebuggerNonUserCode]
                internal WhenExpression(SemTree.Expression item1, FSharpList<SemTree.WhenClause> item2) : base(19)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
                public SemTree.Expression Item1 => item1;
                [CompilationMapping(SourceConstructFlags.Field, 19, 1)]
                public FSharpList<SemTree.WhenClause> Item2 => item2;
            }

            /// <summary>
            /// Wraps a String case and hands back its field straight from the case's internal item,
            /// so renaming that field in the case class breaks this view. Its mapping (0, 0) must
            /// match tag 0.
            /// </summary>
            [SpecialName]
            internal class StringExprView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal String _obj;

                [DebuggerNonUserCode]
                public StringExprView(String obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public string Item => _obj.item;
            }

            /// <summary>
            /// Exposes the text and the nested expression list of an InterpolatedString case, under
            /// case number 1 to match Tags.InterpolatedString.
            /// </summary>
            [SpecialName]
            internal class InterpolatedStringExprView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InterpolatedString _obj;

                [DebuggerNonUserCode]
                public InterpolatedStringExprView(InterpolatedString obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public string Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                public FSharpList<SemTree.Expression> Item2 => _obj.item2;
            }

            /// <summary>
            /// Mirrors an Integer case. Item returns the stored AST.IntegerLiteralValue as held,
            /// with no conversion.
            /// </summary>
            [SpecialName]
            internal class IntegerExprView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Integer _obj;

                [DebuggerNonUserCode]
                public IntegerExprView(Integer obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public AST.IntegerLiteralValue Item => _obj.item;
            }

            /// <summary>
            /// Mirrors a Boolean case under case number 3.
            /// </summary>
            [SpecialName]
            internal class BooleanExprView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Boolean _obj;

                [DebuggerNonUserCode]
                public BooleanExprView(Boolean obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public bool Item => _obj.item;
            }

            /// <summary>
            /// Mirrors a Real case. Item returns the stored AST.RealLiteralValue as held.
            /// </summary>
            [SpecialName]
            internal class RealExprView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Real _obj;

                [DebuggerNonUserCode]
                public RealExprView(Real obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public AST.RealLiteralValue Item => _obj.item;
            }

            /// <summary>
            /// Views the List case, tag 5. Item is the same FSharpList object that the case holds.
            /// </summary>
            [SpecialName]
            internal class ListCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal List _obj;

                [DebuggerNonUserCode]
                public ListCase(List obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public FSharpList<SemTree.Expression> Item => _obj.item;
            }

            /// <summary>
            /// Exposes the three fields of a BinaryOperation in the factory's order: the first
            /// operand, the operator, then the second operand. The mappings run (7, 0) to (7, 2).
            /// </summary>
            [SpecialName]
            internal class BinaryCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal BinaryOperation _obj;

                [DebuggerNonUserCode]
                public BinaryCase(BinaryOperation obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public SemTree.Expression Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
                public Operators.BinaryOperator Item2 => _obj.item2;
                [CompilationMapping(SourceConstructFlags.Field, 7, 2)]
                public SemTree.Expression Item3 => _obj.item3;
            }

            /// <summary>
            /// The prefix case stores the operator before the operand, while the postfix view below
            /// stores the operand before the operator. Item1 and Item2 therefore have different
            /// types in the two views.
            /// </summary>
            [SpecialName]
            internal class UnaryPrefixCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal UnaryPrefixOperation _obj;

                [DebuggerNonUserCode]
                public UnaryPrefixCase(UnaryPrefixOperation obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public Operators.UnaryPrefixOperator Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
                public SemTree.Expression Item2 => _obj.item2;
            }

            /// <summary>
            /// Mirrors UnaryPostfixOperation under tag 9, with the expression as field 0 and the
            /// operator as field 1.
            /// </summary>
            [SpecialName]
            internal class UnaryPostfixCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal UnaryPostfixOperation _obj;

                [DebuggerNonUserCode]
                public UnaryPostfixCase(UnaryPostfixOperation obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                public SemTree.Expression Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 9, 1)]
                public Operators.UnaryPostfixOperator Item2 => _obj.item2;
            }

            /// <summary>
            /// Gives all four IsTypeCheck fields in the same order that NewIsTypeCheck takes them,
            /// under case number 10.
            /// </summary>
            [SpecialName]
            internal class IsTypeCheckCase
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IsTypeCheck _obj;

                [DebuggerNonUserCode]
                public IsTypeCheckCase(IsTypeCheck obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                public SemTree.Expression Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 10, 1)]
                public FSharpOption<bool> Item2 => _obj.item2;
                [CompilationMapping(SourceConstructFlags.Field, 10, 2)]
                public Types.DynamicType Item3 => _obj.item3;
                [CompilationMapping(SourceConstructFlags.Field, 10, 3)]
                public FSharpOption<string> Item4 => _obj.item4;
            }
        }

        public partial class Stat
        {
            /// <summary>
            /// The case tags by name, as F# emits them for a union.
            /// </summary>
            public static class Tags
            {
                /// <summary>
                /// The numbers run from 0 to 10 without gaps. The views below map their fields
                /// under these same numbers; for example, ReturnStatementView uses case 4.
                /// </summary>
                public const int LetStatement = 0;
                public const int VarStatement = 1;
                public const int BreakStatement = 2;
                public const int ContinueStatement = 3;
                public const int ReturnStatement = 4;
                public const int ExprStatement = 5;
                public const int ForEachItemStatement = 6;
                public const int WhileStatement = 7;
                public const int IfStatement = 8;
                public const int IfLetStatement = 9;
                public const int IfVarStatement = 10;
            }

            /// <summary>
            /// Item is a list of expressions, so a return carries zero or more values in order.
            /// </summary>
            [SpecialName]
            internal class ReturnStatementView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ReturnStatement _obj;

                [DebuggerNonUserCode]
                public ReturnStatementView(ReturnStatement obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public FSharpList<SemTree.Expression> Item => _obj.item;
            }

            [SpecialName]
            internal class ExprStatementView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ExprStatement _obj;

                [DebuggerNonUserCode]
                public ExprStatementView(ExprStatement obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public SemTree.Expression Item => _obj.item;
            }

            /// <summary>
            /// Its four fields come in this order: a name string, a DynamicType, an expression, and
            /// the body's statement list. The mapping indices (6, 0) to (6, 3) follow that order.
            /// </summary>
            [SpecialName]
            internal class ForEachStatementView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ForEachItemStatement _obj;

                [DebuggerNonUserCode]
                public ForEachStatementView(ForEachItemStatement obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public string Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                public Types.DynamicType Item2 => _obj.item2;
                [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
                public SemTree.Expression Item3 => _obj.item3;
                [CompilationMapping(SourceConstructFlags.Field, 6, 3)]
                public FSharpList<SemTree.Statement> Item4 => _obj.item4;
            }

            /// <summary>
            /// Maps the condition expression and the body list under case 7.
            /// </summary>
            [SpecialName]
            internal class WhileStatementView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WhileStatement _obj;

                [DebuggerNonUserCode]
                public WhileStatementView(WhileStatement obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public SemTree.Expression Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
                public FSharpList<SemTree.Statement> Item2 => _obj.item2;
            }

            /// <summary>
            /// Item3 is an option around a second statement list. None and Some of an empty list
            /// are different values.
            /// </summary>
            [SpecialName]
            internal class IfStatementView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IfStatement _obj;

                [DebuggerNonUserCode]
                public IfStatementView(IfStatement obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public SemTree.Expression Item1 => _obj.item1;
                [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
                public FSharpList<SemTree.Statement> Item2 => _obj.item2;
                [CompilationMapping(SourceConstructFlags.Field, 8, 2)]
                public FSharpOption<FSharpList<SemTree.Statement>> Item3 => _obj.item3;
            }
        }
        /// <summary>
        /// F# record: a checked expression with its type and source position. Equality, hashing and
        /// ordering go field by field, as in Statement.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Expression : IEquatable<Expression>, System.Collections.IStructuralEquatable, IComparable<Expression>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The three fields are readonly and set once by the constructor. Comparison, equality
            /// and hashing below all depend on them never changing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expr exprValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Types.DynamicType typeValue;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly SourcePos positionValue;

            public Expression(Expr expr, Types.DynamicType type, SourcePos position)
            {
                this.exprValue = expr;
                this.typeValue = type;
                this.positionValue = position;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public Expr expr => exprValue;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Types.DynamicType type => typeValue;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public SourcePos position => positionValue;

            /// <summary>
            /// Builds a PrintfFormat for "%+A" on each call and applies it to this record, giving
            /// F#'s structured text with field names. It is meant for reading, not for stable
            /// parsing.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Expression, string>, Unit, string, string, Expression>("%+A")).Invoke(this);

            /// <summary>
            /// Uses F#'s generic comparer, so the nested Expr, DynamicType and SourcePos are
            /// compared structurally rather than by reference.
            /// </summary>
            public int CompareTo(Expression obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

            /// <summary>
            /// The cast throws InvalidCastException if obj is another type. A null obj passes
            /// through as null and makes the overload below return 1, so null sorts before any
            /// Expression.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((Expression)obj);

            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The same cast is repeated here, so a non-Expression argument fails at this point
                // as well.
                var other = (Expression)obj;
                if (other == null)
                    return 1;
                // Compares lexicographically: expr first, then type, then position. For example,
                // two nodes with equal expr and type are ordered by SourcePos alone.
                int num = exprValue.CompareTo(other.exprValue, comp);
                if (num != 0)
                    return num;
                num = typeValue.CompareTo(other.typeValue, comp);
                if (num != 0)
                    return num;
                return positionValue.CompareTo(other.positionValue, comp);
            }

            /// <summary>
            /// Folds the field hashes into a running value. Each step adds the constant, the
            /// field's hash and (num &lt;&lt; 6) + (num &gt;&gt; 2) of the value so far. Starting
            /// from 0, the first step gives the constant plus the position hash.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                int num = 0;
                // Fields are folded in the reverse of their declared order: position, then type,
                // then expr. Equal records still produce equal hashes, because Equals checks the
                // same three fields.
                num = -1640531527 + positionValue.GetHashCode(comp) + ((num << 6) + (num >> 2));
                num = -1640531527 + typeValue.GetHashCode(comp) + ((num << 6) + (num >> 2));
                num = -1640531527 + exprValue.GetHashCode(comp) + ((num << 6) + (num >> 2));
                return num;
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// False for a null argument; otherwise true only when all three fields are equal under
            /// comp. The &amp;&amp; chain stops at the first field that differs.
            /// </summary>
            public bool Equals(Expression obj, System.Collections.IEqualityComparer comp)
                => obj != null && exprValue.Equals(obj.exprValue, comp) && typeValue.Equals(obj.typeValue, comp) && positionValue.Equals(obj.positionValue, comp);

            /// <summary>
            /// The as-cast turns any non-Expression argument into null, so this overload returns
            /// false for it instead of throwing.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) => Equals(obj as Expression, comp);

            /// <summary>
            /// Delegates to the comparer-taking overload with F#'s generic equality comparer,
            /// matching GetHashCode() above.
            /// </summary>
            public bool Equals(Expression obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Same delegation for object arguments, so Equals(object) and the typed Equals always
            /// agree.
            /// </summary>
            public override bool Equals(object obj) => Equals(obj as Expression);
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class WhenClause
        {
            /// <summary>
            /// The clause's pattern, matched against the subject of the WhenExpression that lists
            /// this clause.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WhenPattern pattern;
            /// <summary>
            /// The guard is optional; None means the clause carries no extra condition expression.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<Expression> guard;
            /// <summary>
            /// The body is a full Expression record, so it carries its own type and position.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression body;

            /// <summary>
            /// Stores the three parts in this order. The constructor does no checking, and each
            /// field stays fixed after construction.
            /// </summary>
            public WhenClause(WhenPattern pattern, FSharpOption<Expression> guard, Expression body)
            {
                this.pattern = pattern;
                this.guard = guard;
                this.body = body;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public WhenPattern Pattern => pattern;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpOption<Expression> Guard => guard;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public Expression Body => body;

            /// <summary>
            /// Prints the clause with the same "%+A" structured formatting as Expression.ToString.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WhenClause, string>, Unit, string, string, WhenClause>("%+A")).Invoke(this);

            /// <summary>
            /// Hands the comparison to the comparer-taking overload with F#'s generic comparer, so
            /// nested fields are compared structurally.
            /// </summary>
            public int CompareTo(WhenClause obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

            /// <summary>
            /// The cast throws InvalidCastException for an argument that is not a WhenClause. A
            /// null argument passes through to the typed overload.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((WhenClause)obj);
        }
    }
}
