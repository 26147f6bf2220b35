/*
 * Gives the expression syntax-tree node a factory for when-expressions, tag accessors, debugger
 * and string formatting, and a structural ordering. CompareTo first orders two nodes by their case
 * tag. For two nodes of the same case, it compares their fields left to right and returns the
 * first nonzero result. Child nodes, lists and options are compared through their own structural
 * CompareTo with a shared F# generic comparer, so whole subtrees are ordered recursively. The
 * object overload of CompareTo passes its argument to the typed one.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
	public static partial class AST
	{
		public partial class Expr : IEquatable<AST.Expr>, IStructuralEquatable, IComparable<AST.Expr>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Builds the when-expression case from its subject expression and its list of clauses;
            /// the attribute records it as union case number 25.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
            [DebuggerNonUserCode]
            public static AST.Expr NewWhenExpression(AST.Expression item1, FSharpList<AST.WhenClause> item2) =>
                new AST.Expr.WhenExpression(item1, item2);

            /// <summary>
            /// True only when this node's tag equals the when-expression tag; hidden from the
            /// debugger's member view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsWhenExpression => Tag == AST.Expr.Tags.WhenExpression;

            /// <summary>
            /// Exposes the stored case tag, which CompareTo uses to order nodes of different cases
            /// before any field is examined.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => _tag;

            /// <summary>
            /// Renders the node with F# structured %A formatting for the debugger display.
            /// </summary>
            [DebuggerNonUserCode]
            internal object __DebugDisplay() =>
                Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<AST.Expr, System.String>>(
                        (new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AST.Expr, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, System.String>("%+0.8A"))
                    ).Invoke(this);

            /// <summary>
            /// Prints the whole node tree, nested fields included, with F# structured %A
            /// formatting.
            /// </summary>
            public override string ToString() =>
                Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<AST.Expr, System.String>>(
                        (new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AST.Expr, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, AST.Expr>("%+A"))
                    ).Invoke(this);

            /// <summary>
            /// A negative result means this node sorts first, and zero means every compared field
            /// matched.
            /// </summary>
            public int CompareTo(AST.Expr obj)
            {
                // A null argument sorts before any node, so this node compares greater.
                if (obj == null)
                    return 1;
                // Nodes of different cases order by tag difference alone; for example, tags 3 and
                // 7 give -4, and no fields are read.
                if (_tag != obj._tag)
                    return _tag - obj._tag;

                // A single comparer is passed down so that nested comparisons of child nodes,
                // lists and options all follow the same F# generic rules.
                IComparer comparer = LanguagePrimitives.GenericComparer;
                int result;
                // Tags are equal at this point, so each case pairs this node with an argument of
                // the same case and compares fields in declaration order.
                switch (this)
                {
                    case Assignment self when obj is Assignment other:
                        // If item1 already differs, item2 and item3 are never compared; the same
                        // short-circuit applies in every multi-field case below.
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        result = self.item2.CompareTo(other.item2, comparer);
                        if (result != 0) return result;
                        return self.item3.CompareTo(other.item3, comparer);

                    case BinaryOperation self when obj is BinaryOperation other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        result = self.item2.CompareTo(other.item2, comparer);
                        if (result != 0) return result;
                        return self.item3.CompareTo(other.item3, comparer);

                    case UnaryPrefixOperation self when obj is UnaryPrefixOperation other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case UnaryPostfixOperation self when obj is UnaryPostfixOperation other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case FunctionCall self when obj is FunctionCall other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case FieldAccess self when obj is FieldAccess other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        // Field names compare by ordinal UTF-16 code units, so letter case matters
                        // and uppercase letters sort before lowercase.
                        return string.CompareOrdinal(self.item2, other.item2);

                    case NullSafeFieldAccess self when obj is NullSafeFieldAccess other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return string.CompareOrdinal(self.item2, other.item2);

                    case SubscriptAccess self when obj is SubscriptAccess other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case Lambda self when obj is Lambda other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        // The optional type annotation uses F# generic comparison, under which
                        // None sorts before any Some value.
                        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<AST.TypeReference>>(comparer, self.item2, other.item2);
                        if (result != 0) return result;
                        return self.item3.CompareTo(other.item3, comparer);

                    case List self when obj is List other:
                        // The single wrapped field decides the whole result.
                        return self.item.CompareTo(other.item, comparer);

                    case RecordConstructor self when obj is RecordConstructor other:
                        return self.item.CompareTo(other.item, comparer);

                    case RecordLiteral self when obj is RecordLiteral other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case MapLiteral self when obj is MapLiteral other:
                        return self.item.CompareTo(other.item, comparer);

                    case Var self when obj is Var other:
                        return self.item.CompareTo(other.item, comparer);

                    case WithValues self when obj is WithValues other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case IsTypeOf self when obj is IsTypeOf other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        result = self.item2.CompareTo(other.item2, comparer);
                        if (result != 0) return result;
                        // The optional trailing string is compared last and only when both
                        // expression fields tie.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comparer, self.item3, other.item3);

                    case CastOperation self when obj is CastOperation other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case TypeOfExpr self when obj is TypeOfExpr other:
                        return self.item.CompareTo(other.item, comparer);

                    case StringLiteral self when obj is StringLiteral other:
                        // Literal text compares ordinally, so "B" sorts before "a".
                        return string.CompareOrdinal(self.item, other.item);

                    case IntegerLiteral self when obj is IntegerLiteral other:
                        return self.item.CompareTo(other.item, comparer);

                    case RealLiteral self when obj is RealLiteral other:
                        return self.item.CompareTo(other.item, comparer);

                    case BoolLiteral self when obj is BoolLiteral other:
                        // Maps false to 0 and true to 1, so false sorts first; comparing true
                        // against false gives 1.
                        return (self.item ? 1 : 0) - (other.item ? 1 : 0);

                    case ListLiteral self when obj is ListLiteral other:
                        return self.item.CompareTo(other.item, comparer);

                    case InterpolatedStringLiteral self when obj is InterpolatedStringLiteral other:
                        // The leading string is compared before the embedded parts, which are only
                        // examined when the strings are identical.
                        result = string.CompareOrdinal(self.item1, other.item1);
                        if (result != 0) return result;
                        return self.item2.CompareTo(other.item2, comparer);

                    case WhenExpression self when obj is WhenExpression other:
                        result = self.item1.CompareTo(other.item1, comparer);
                        if (result != 0) return result;
                        // Subjects are compared first, then the clause lists element by element.
                        return self.item2.CompareTo(other.item2, comparer);

                    default:
                        // Any same-tag pair not matched above returns 0, so such nodes count as
                        // equal.
                        return 0;
                }
            }

            /// <summary>
            /// Casts the argument to a node, so an argument of any other type throws
            /// InvalidCastException; a null argument still reaches the typed overload and yields 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((AST.Expr)obj);
        }
	}
}
