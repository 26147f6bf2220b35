/*
 * Defines the expression nodes of the syntax tree. Expression pairs an Expr node with the
 * SourcePos where it appears, and Expr is an F# discriminated union whose integer tag selects one
 * of the cases listed in Tags. Cases are built through static New... factories that return a
 * case-specific subclass typed as Expr, except NullLiteral, which is one shared instance built
 * with tag 23. Is... properties read a node's case by comparing its tag with the matching Tags
 * constant. Expression's equality, hashing and ordering look at the inner Expr first and the
 * SourcePos second, passing a supplied comparer down or falling back to F#'s generic comparers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler
{
    public static partial class AST
    {
        public sealed partial class Expression : IEquatable<Expression>, IStructuralEquatable, IComparable<Expression>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// CompilationMapping marks pos as field index 1 of an F# record, so F# reflection and
            /// printing treat it as a record field; the getter only exposes SourcePosition.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public SourcePos pos
            {
                [DebuggerNonUserCode]
                get
                {
                    return SourcePosition;
                }
            }
            /// <summary>
            /// DynamicDependency tells the .NET trimmer to keep Expression's fields and properties,
            /// which reflection-based code such as the %A printer reads. Neither argument is
            /// checked, so a null expr is only noticed when equality, hashing or comparison calls a
            /// method on InnerExpr and throws NullReferenceException.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.Expression))]
            public Expression(AST.Expr expr, SourcePos pos)
            {
                InnerExpr = expr;
                SourcePosition = pos;
            }
            public override string ToString()
            {
                // Builds the printf format "%+A" typed as a function from Expression to string and
                // invokes it on this, so the text comes from F#'s structured printer walking the
                // whole subtree; deep trees give long output.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.Expression, string>>(
                    new PrintfFormat<FSharpFunc<AST.Expression, string>, Unit, string, string,
                    AST.Expression>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by the inner Expr first and uses the source position only to break ties, so
            /// identical content at two places is ordered by SourcePos.CompareTo alone. A null obj
            /// returns 1, which places null before any node.
            /// </summary>
            public int CompareTo(AST.Expression obj)
            {
                if ((this == null))
                {
                    if ((obj == null))
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if ((obj == null))
                        return 1;
                    else
                    {
                        int a;

                        // GenericComparer is F#'s default structural comparer; handing it to
                        // Expr.CompareTo lets nested Expressions deeper in the tree compare by the
                        // same rules.
                        var b = LanguagePrimitives.GenericComparer;
                        AST.Expr c = InnerExpr;
                        AST.Expr d = obj.InnerExpr;

                        a = c.CompareTo(d, b);

                        // Any nonzero result from the inner expressions decides the order; only 0
                        // falls through to the position comparison.
                        if (a < 0)
                            return a;
                        if (a > 0)
                            return a;

                        // The same generic comparer is fetched again so the position comparison
                        // follows the same rules as the content comparison.
                        b = LanguagePrimitives.GenericComparer;
                        SourcePos e = SourcePosition;
                        SourcePos f = obj.SourcePosition;

                        return e.CompareTo(f, b);
                    }
                }
            }
            /// <summary>
            /// Hard cast: a null obj becomes a null Expression and gets 1 from the typed overload,
            /// while an object of any other type throws InvalidCastException instead of returning a
            /// value.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Expression)obj);
            }
            /// <summary>
            /// Same ordering as CompareTo(Expression), but the caller's comparer is threaded into
            /// both parts, so an outer structural comparison, such as one over a list of
            /// Expressions, keeps its comparer all the way down the tree.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // The cast runs before any null check, so a non-Expression argument throws
                // InvalidCastException here, while null stays null and reaches the branch that
                // returns 1.
                AST.Expression a = (AST.Expression)obj;

                if ((this == null))
                {
                    if (((AST.Expression)obj == null))
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (((AST.Expression)obj == null))
                        return 1;
                    else
                    {
                        int b;

                        AST.Expr c = InnerExpr;
                        AST.Expr d = a.InnerExpr;

                        b = c.CompareTo(d, comp);

                        if (b < 0)
                            return b;
                        if (b > 0)
                            return b;

                        SourcePos e = SourcePosition;
                        SourcePos f = a.SourcePosition;

                        return e.CompareTo(f, comp);
                    }
                }
            }
            /// <summary>
            /// Starts from 0 and folds in the position hash, then the Expr hash. Each step computes
            /// the constant plus the part's hash plus (h &lt;&lt; 6) plus (h &gt;&gt; 2), wrapping
            /// on int overflow. With h = 0 the shifted terms vanish, so after the first step h is
            /// the constant plus the position hash. The second step mixes that value into the Expr
            /// hash. Swapping the two steps changes every hash, and both parts must stay hashed
            /// because Equals compares both.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if ((this != null))
                {
                    var hashCode = 0;

                    hashCode = -1640531527 + (SourcePosition.GetHashCode(comp) + (((hashCode << 6) + (hashCode >> 2))));
                    hashCode = -1640531527 + (InnerExpr.GetHashCode(comp) + (((hashCode << 6) + (hashCode >> 2))));

                    return hashCode;
                }
                else return 0;
            }
            /// <summary>
            /// Uses F#'s generic equality comparer, so the hash agrees with Equals(Expression,
            /// IEqualityComparer) called with that same comparer.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// Two nodes are equal only when both InnerExpr and SourcePosition are equal under
            /// comp. The position is checked only after the Exprs match, and the same content at
            /// two different positions is unequal.
            /// </summary>
            public bool Equals(AST.Expression obj, IEqualityComparer comp)
            {
                if ((this == null))
                {
                    if ((obj == null))
                        return true;
                    else
                        return false;
                }
                else
                {
                    if ((obj == null))
                        return false;
                    else
                    {
                        AST.Expr a = InnerExpr;
                        AST.Expr b = obj.InnerExpr;

                        if (a.Equals(b, comp))
                        {
                            SourcePos c = SourcePosition;
                            SourcePos d = obj.SourcePosition;

                            return c.Equals(d, comp);
                        }
                        else return false;
                    }
                }
            }
            /// <summary>
            /// Any object that is not an Expression, null included, is reported unequal instead of
            /// throwing, unlike CompareTo(object, IComparer).
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is Expression a)
                {
                    return this.Equals(a, comp);
                }
                else return false;
            }
            /// <summary>
            /// IEquatable path: InnerExpr is compared with its own parameterless Equals and the
            /// position with F#'s equivalence-relation equality intrinsic, so no IEqualityComparer
            /// is involved. A null obj is unequal to a non-null this.
            /// </summary>
            public bool Equals(AST.Expression obj)
            {
                if ((this != null))
                {
                    if ((obj != null))
                    {
                        if ((this.InnerExpr.Equals(obj.InnerExpr) &&
                                                                LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SourcePos>(this.SourcePosition, obj.SourcePosition)))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return !((object)obj != null);
                }
            }
            /// <summary>
            /// Non-Expression arguments, including null, give false; Expression arguments go to the
            /// IEquatable overload, which matches the parameterless GetHashCode.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is Expression a)
                {
                    return this.Equals(a);
                }
                else return false;
            }
        }
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Expr : IEquatable<Expr>, IStructuralEquatable, IComparable<Expr>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The case tags by name, as F# emits them for a union.
            /// </summary>
            public static class Tags
            {
                /// <summary>
                /// Each value must equal the CompilationMapping index on its case's factory, for
                /// example Lambda is 8 and NewLambda carries index 8. Renumbering one without the
                /// other makes the Is... properties and F# reflection disagree about which case a
                /// node is.
                /// </summary>
                public const int Assignment = 0;
                public const int BinaryOperation = 1;
                public const int UnaryPrefixOperation = 2;
                public const int UnaryPostfixOperation = 3;
                public const int FunctionCall = 4;
                public const int FieldAccess = 5;
                public const int NullSafeFieldAccess = 6;
                public const int SubscriptAccess = 7;
                public const int Lambda = 8;
                public const int List = 9;
                public const int RecordConstructor = 10;
                public const int RecordLiteral = 11;
                public const int MapLiteral = 12;
                public const int Var = 13;
                public const int WithValues = 14;
                public const int IsTypeOf = 15;
                public const int CastOperation = 16;
                public const int TypeOfExpr = 17;
                public const int StringLiteral = 18;
                public const int IntegerLiteral = 19;
                public const int RealLiteral = 20;
                public const int BoolLiteral = 21;
                public const int ListLiteral = 22;
                public const int NullLiteral = 23;
                public const int InterpolatedStringLiteral = 24;
                public const int WhenExpression = 25;
            }

            /// <summary>
            /// Set only in the constructor and readonly afterwards, so a node's case cannot change
            /// after creation. It is hidden from the debugger, and DebuggerDisplay presents the
            /// node instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Internal, so outside code creates nodes only through the factories and NullLiteral;
            /// DynamicDependency also keeps the nested case types and their members from being
            /// trimmed.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AST.Expr))]
            [DebuggerNonUserCode]
            internal Expr(int _tag)
            {
                this._tag = _tag;
            }
            /// <summary>
            /// Returns an Assignment subclass typed as the base Expr. Both sides, item1 and item3,
            /// are full Expressions carrying their own positions, while the operator in item2
            /// carries none.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static AST.Expr NewAssignment(AST.Expression item1, Operators.AssignmentOperator item2, AST.Expression item3)
            {
                return new AST.Expr.Assignment(item1, item2, item3);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAssignment
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads Tag rather than testing the runtime type; a node built by
                    // NewAssignment has tag 0 and reports true only here.
                    return this.Tag == AST.Expr.Tags.Assignment;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            public static AST.Expr NewBinaryOperation(AST.Expression item1, Operators.BinaryOperator item2, AST.Expression item3)
            {
                // Operands keep their order: item1 is the left Expression and item3 the right,
                // with the operator between them as in the source order.
                return new AST.Expr.BinaryOperation(item1, item2, item3);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBinaryOperation
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.BinaryOperation;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            public static AST.Expr NewUnaryPrefixOperation(Operators.UnaryPrefixOperator item1, AST.Expression item2)
            {
                // Prefix form takes the operator first and the operand second; the postfix factory
                // below takes them in the opposite order.
                return new AST.Expr.UnaryPrefixOperation(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUnaryPrefixOperation
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.UnaryPrefixOperation;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            public static AST.Expr NewUnaryPostfixOperation(AST.Expression item1, Operators.UnaryPostfixOperator item2)
            {
                // Operand first, operator second, so swapping it with the prefix case also swaps
                // the argument order.
                return new AST.Expr.UnaryPostfixOperation(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUnaryPostfixOperation
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.UnaryPostfixOperation;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            public static AST.Expr NewFunctionCall(AST.Expression item1, FSharpList<AST.Expression> item2)
            {
                // The callee is itself an Expression, and the arguments are an immutable F# list
                // that may be empty.
                return new AST.Expr.FunctionCall(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFunctionCall
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.FunctionCall;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            [DebuggerNonUserCode]
            public static AST.Expr NewFieldAccess(AST.Expression item1, string item2)
            {
                // Same payload shape as NullSafeFieldAccess; only the tag, 5 here against 6, tells
                // the two kinds of access apart.
                return new AST.Expr.FieldAccess(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFieldAccess
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.FieldAccess;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            [DebuggerNonUserCode]
            public static AST.Expr NewNullSafeFieldAccess(AST.Expression item1, string item2)
            {
                // Identical payload to FieldAccess; code handling field access has to test
                // IsNullSafeFieldAccess to tell the forms apart.
                return new AST.Expr.NullSafeFieldAccess(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNullSafeFieldAccess
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.NullSafeFieldAccess;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            [DebuggerNonUserCode]
            public static AST.Expr NewSubscriptAccess(AST.Expression item1, AST.Expression item2)
            {
                // Both the subscripted value and the subscript are full Expressions, so either can
                // be an arbitrary nested tree.
                return new AST.Expr.SubscriptAccess(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSubscriptAccess
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.SubscriptAccess;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            [DebuggerNonUserCode]
            public static AST.Expr NewLambda(FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> item1,
                FSharpOption<AST.TypeReference> item2, FSharpList<AST.Statement> item3)
            {
                // Each parameter is a name paired with an optional TypeReference, item2 is a
                // further optional TypeReference, and the body is a list of Statements rather than
                // a single Expression.
                return new AST.Expr.Lambda(item1, item2, item3);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLambda
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.Lambda;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            [DebuggerNonUserCode]
            public static AST.Expr NewList(FSharpList<AST.Expression> item)
            {
                // Holds the same payload type as ListLiteral but carries tag 9 instead of 22, so
                // the two are distinct cases and never compare equal.
                return new AST.Expr.List(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsList
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.List;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            [DebuggerNonUserCode]
            public static AST.Expr NewRecordConstructor(FSharpList<Tuple<string, AST.Expression>> item)
            {
                // A list of name and Expression pairs with no type attached, unlike RecordLiteral,
                // which pairs the same list with a TypeReference.
                return new AST.Expr.RecordConstructor(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRecordConstructor
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.RecordConstructor;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            [DebuggerNonUserCode]
            public static AST.Expr NewRecordLiteral(AST.TypeReference item1, FSharpList<Tuple<string, AST.Expression>> item2)
            {
                // Same field list shape as RecordConstructor plus a TypeReference in item1.
                return new AST.Expr.RecordLiteral(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRecordLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.RecordLiteral;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            [DebuggerNonUserCode]
            public static AST.Expr NewMapLiteral(FSharpList<Tuple<AST.Expression, AST.Expression>> item)
            {
                // Keys and values are both Expressions kept in list order; duplicate keys are
                // neither checked nor merged here.
                return new AST.Expr.MapLiteral(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMapLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.MapLiteral;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
            [DebuggerNonUserCode]
            public static AST.Expr NewVar(AST.Variable item)
            {
                // Wraps an AST.Variable directly, with no position of its own beyond the enclosing
                // Expression.
                return new AST.Expr.Var(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsVar
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.Var;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
            [DebuggerNonUserCode]
            public static AST.Expr NewWithValues(AST.Expression item1, FSharpList<Tuple<string, AST.Expression>> item2)
            {
                // A base Expression plus name and Expression pairs, the same pair shape the record
                // cases use.
                return new AST.Expr.WithValues(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsWithValues
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.WithValues;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
            [DebuggerNonUserCode]
            public static AST.Expr NewIsTypeOf(AST.Expression item1, TypeReference item2, FSharpOption<string> item3)
            {
                // Takes the tested Expression, a TypeReference and an optional string in item3.
                return new AST.Expr.IsTypeOf(item1, item2, item3);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsIsTypeOf
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.IsTypeOf;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
            [DebuggerNonUserCode]
            public static AST.Expr NewCastOperation(AST.TypeReference item1, AST.Expression item2)
            {
                // Type first and Expression second, the reverse of the argument order in
                // NewIsTypeOf.
                return new AST.Expr.CastOperation(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCastOperation
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.CastOperation;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            [DebuggerNonUserCode]
            public static AST.Expr NewTypeOfExpr(AST.Expression item)
            {
                // Carries a single Expression and nothing else.
                return new AST.Expr.TypeOfExpr(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTypeOfExpr
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.TypeOfExpr;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
            [DebuggerNonUserCode]
            public static AST.Expr NewStringLiteral(string item)
            {
                // Stores the string as given, with no validation or copying done here.
                return new AST.Expr.StringLiteral(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStringLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.StringLiteral;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
            [DebuggerNonUserCode]
            public static AST.Expr NewIntegerLiteral(AST.IntegerLiteralValue item)
            {
                // The value is wrapped in an IntegerLiteralValue, not a raw .NET integer, so its
                // range and form depend on that type.
                return new AST.Expr.IntegerLiteral(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsIntegerLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.IntegerLiteral;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
            [DebuggerNonUserCode]
            public static AST.Expr NewRealLiteral(AST.RealLiteralValue item)
            {
                // Like IntegerLiteral, the number arrives already wrapped in a RealLiteralValue.
                return new AST.Expr.RealLiteral(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRealLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.RealLiteral;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
            [DebuggerNonUserCode]
            public static AST.Expr NewBoolLiteral(bool item)
            {
                // Carries a plain bool, so the case has exactly two possible payloads.
                return new AST.Expr.BoolLiteral(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBoolLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.BoolLiteral;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
            [DebuggerNonUserCode]
            public static AST.Expr NewListLiteral(FSharpList<AST.Expression> item)
            {
                return new AST.Expr.ListLiteral(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsListLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.ListLiteral;
                }
            }
            /// <summary>
            /// A property rather than a New... factory because the case has no payload; every read
            /// returns the same shared instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AST.Expr NullLiteral
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
                [DebuggerNonUserCode]
                get
                {
                    return AST.Expr._unique_NullLiteral;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNullLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    // True for the shared NullLiteral instance because it was built with tag 23.
                    return this.Tag == AST.Expr.Tags.NullLiteral;
                }
            }
            [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
            [DebuggerNonUserCode]
            public static AST.Expr NewInterpolatedStringLiteral(string item1, FSharpList<AST.Expression> item2)
            {
                // Takes a string in item1 and a list of Expressions in item2; the list may be
                // empty.
                return new AST.Expr.InterpolatedStringLiteral(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInterpolatedStringLiteral
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == AST.Expr.Tags.InterpolatedStringLiteral;
                }
            }
            /// <summary>
            /// Built with the base constructor and tag 23 instead of a subclass; being static
            /// readonly, it is created once at type initialization and shared by every NullLiteral
            /// read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AST.Expr _unique_NullLiteral = new AST.Expr(23);
        }
    }
}
