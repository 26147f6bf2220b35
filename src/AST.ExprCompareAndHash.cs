/*
 * Gives the expression tree type an ordering and a hash based on its structure rather than on
 * object identity. CompareTo orders two expressions first by their case tag. When the tags match,
 * it compares that case's fields left to right, returns the first non-zero result, and passes the
 * same comparer down into sub-expressions. GetHashCode(comp) folds each listed case's fields into
 * an integer that starts from a constant specific to that case, taking the fields from last to
 * first. The parameterless GetHashCode calls it with the F# generic equality comparer. String
 * fields are compared and hashed ordinally without the supplied comparer, while other fields use
 * their own comparer-aware members or F# generic comparison and hashing.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

public static partial class AST
{
    public partial class Expr : IEquatable<Expr>, System.Collections.IStructuralEquatable, IComparable<Expr>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Returns a negative number, zero or a positive number as this expression sorts before,
        /// equal to or after obj. The comparer is passed unchanged to every nested comparison, so a
        /// custom comparer applies all the way down the tree, not only at the top level. The
        /// result's sign is meaningful, but its size is not limited to -1, 0 and 1.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // A plain cast, so a non-null obj of any other type throws InvalidCastException
            // instead of returning a result; a null obj passes through and is handled below.
            Expr expr = (Expr)obj;

            if (this != null)
            {
                if (expr != null)
                {
                    // Raw tag values of both sides; they decide the order whenever the two
                    // expressions are different cases, and only equal tags go on to compare
                    // fields.
                    int num = _tag;
                    int num2 = expr._tag;

                    if (num == num2)
                    {
                        // Tags are known to be equal here, so casting both this and expr to the
                        // same case type below cannot fail.
                        switch (Tag)
                        {
                            case AST.Expr.Tags.Assignment:
                                {
                                    Expr.Assignment assignment = (Expr.Assignment)this;
                                    Expr.Assignment assignment2 = (Expr.Assignment)expr;
                                    // Fields are compared lexicographically: the first field that
                                    // differs decides the result, and later fields are only looked
                                    // at when every earlier one compared equal. The paired checks
                                    // for less than zero and greater than zero together mean
                                    // "return if not equal".
                                    int num3 = assignment.item1.CompareTo(assignment2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    // Only reached when the first fields compare equal, so the
                                    // second field acts as a tie-breaker.
                                    num3 = assignment.item2.CompareTo(assignment2.item2, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    // The last field's result is returned as is, since equal
                                    // results on every field mean the whole expressions are equal.
                                    return assignment.item3.CompareTo(assignment2.item3, comp);
                                }

                            case AST.Expr.Tags.BinaryOperation:
                                {
                                    Expr.BinaryOperation binaryOperation = (Expr.BinaryOperation)this;
                                    Expr.BinaryOperation binaryOperation2 = (Expr.BinaryOperation)expr;
                                    int num3 = binaryOperation.item1.CompareTo(binaryOperation2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    num3 = binaryOperation.item2.CompareTo(binaryOperation2.item2, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return binaryOperation.item3.CompareTo(binaryOperation2.item3, comp);
                                }

                            // Two-field cases follow the same pattern as three-field ones: compare
                            // the first field, fall through on zero, and return the second field's
                            // comparison.
                            case AST.Expr.Tags.UnaryPrefixOperation:
                                {
                                    Expr.UnaryPrefixOperation unaryPrefixOperation = (Expr.UnaryPrefixOperation)this;
                                    Expr.UnaryPrefixOperation unaryPrefixOperation2 = (Expr.UnaryPrefixOperation)expr;
                                    int num3 = unaryPrefixOperation.item1.CompareTo(unaryPrefixOperation2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return unaryPrefixOperation.item2.CompareTo(unaryPrefixOperation2.item2, comp);
                                }

                            case AST.Expr.Tags.UnaryPostfixOperation:
                                {
                                    Expr.UnaryPostfixOperation unaryPostfixOperation = (Expr.UnaryPostfixOperation)this;
                                    Expr.UnaryPostfixOperation unaryPostfixOperation2 = (Expr.UnaryPostfixOperation)expr;
                                    int num3 = unaryPostfixOperation.item1.CompareTo(unaryPostfixOperation2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return unaryPostfixOperation.item2.CompareTo(unaryPostfixOperation2.item2, comp);
                                }

                            case AST.Expr.Tags.FunctionCall:
                                {
                                    Expr.FunctionCall functionCall = (Expr.FunctionCall)this;
                                    Expr.FunctionCall functionCall2 = (Expr.FunctionCall)expr;
                                    int num3 = functionCall.item1.CompareTo(functionCall2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return functionCall.item2.CompareTo(functionCall2.item2, comp);
                                }

                            case AST.Expr.Tags.FieldAccess:
                                {
                                    Expr.FieldAccess fieldAccess = (Expr.FieldAccess)this;
                                    Expr.FieldAccess fieldAccess2 = (Expr.FieldAccess)expr;
                                    int num3 = fieldAccess.item1.CompareTo(fieldAccess2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    // The field name is compared with string.CompareOrdinal, which
                                    // orders by character code, is culture-independent and ignores
                                    // comp. For example, "B" sorts before "a" because 'B' is 66
                                    // and 'a' is 97.
                                    return string.CompareOrdinal(fieldAccess.item2, fieldAccess2.item2);
                                }

                            case AST.Expr.Tags.NullSafeFieldAccess:
                                {
                                    Expr.NullSafeFieldAccess nullSafeFieldAccess = (Expr.NullSafeFieldAccess)this;
                                    Expr.NullSafeFieldAccess nullSafeFieldAccess2 = (Expr.NullSafeFieldAccess)expr;
                                    int num3 = nullSafeFieldAccess.item1.CompareTo(nullSafeFieldAccess2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    // Same ordering as FieldAccess, but this only compares two
                                    // NullSafeFieldAccess values. A FieldAccess and a
                                    // NullSafeFieldAccess with equal fields still differ by tag.
                                    return string.CompareOrdinal(nullSafeFieldAccess.item2, nullSafeFieldAccess2.item2);
                                }

                            case AST.Expr.Tags.SubscriptAccess:
                                {
                                    Expr.SubscriptAccess subscriptAccess = (Expr.SubscriptAccess)this;
                                    Expr.SubscriptAccess subscriptAccess2 = (Expr.SubscriptAccess)expr;
                                    int num3 = subscriptAccess.item1.CompareTo(subscriptAccess2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return subscriptAccess.item2.CompareTo(subscriptAccess2.item2, comp);
                                }

                            case AST.Expr.Tags.Lambda:
                                {
                                    Expr.Lambda lambda = (Expr.Lambda)this;
                                    Expr.Lambda lambda2 = (Expr.Lambda)expr;

                                    // The first field has its own comparer-aware CompareTo, like
                                    // the sub-expressions in other cases.
                                    int num3 = lambda.item1.CompareTo(lambda2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    // The middle field goes through F# generic structural
                                    // comparison with comp, which handles any value type,
                                    // including tuples, lists and null, without that field needing
                                    // its own CompareTo overload.
                                    num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, lambda.item2, lambda2.item2);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return lambda.item3.CompareTo(lambda2.item3, comp);
                                }

                            case AST.Expr.Tags.List:
                                {
                                    Expr.List list = (Expr.List)this;
                                    Expr.List list2 = (Expr.List)expr;
                                    // Single-field cases return their one field's comparison
                                    // directly, with no tie-breaking.
                                    return list.item.CompareTo(list2.item, comp);
                                }

                            case AST.Expr.Tags.RecordConstructor:
                                {
                                    Expr.RecordConstructor recordConstructor = (Expr.RecordConstructor)this;
                                    Expr.RecordConstructor recordConstructor2 = (Expr.RecordConstructor)expr;
                                    return recordConstructor.item.CompareTo(recordConstructor2.item, comp);
                                }

                            case AST.Expr.Tags.RecordLiteral:
                                {
                                    Expr.RecordLiteral recordLiteral = (Expr.RecordLiteral)this;
                                    Expr.RecordLiteral recordLiteral2 = (Expr.RecordLiteral)expr;
                                    int num3 = recordLiteral.item1.CompareTo(recordLiteral2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return recordLiteral.item2.CompareTo(recordLiteral2.item2, comp);
                                }

                            case AST.Expr.Tags.MapLiteral:
                                {
                                    Expr.MapLiteral mapLiteral = (Expr.MapLiteral)this;
                                    Expr.MapLiteral mapLiteral2 = (Expr.MapLiteral)expr;
                                    return mapLiteral.item.CompareTo(mapLiteral2.item, comp);
                                }

                            case AST.Expr.Tags.Var:
                                {
                                    Expr.Var var = (Expr.Var)this;
                                    Expr.Var var2 = (Expr.Var)expr;
                                    return var.item.CompareTo(var2.item, comp);
                                }

                            case AST.Expr.Tags.WithValues:
                                {
                                    Expr.WithValues withValues = (Expr.WithValues)this;
                                    Expr.WithValues withValues2 = (Expr.WithValues)expr;

                                    int num3 = withValues.item1.CompareTo(withValues2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return withValues.item2.CompareTo(withValues2.item2, comp);
                                }

                            case AST.Expr.Tags.IsTypeOf:
                                {
                                    Expr.IsTypeOf isTypeOf = (Expr.IsTypeOf)this;
                                    Expr.IsTypeOf isTypeOf2 = (Expr.IsTypeOf)expr;

                                    int num3 = isTypeOf.item1.CompareTo(isTypeOf2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    num3 = isTypeOf.item2.CompareTo(isTypeOf2.item2, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    // The third field uses F# generic comparison, the same way
                                    // Lambda's middle field does.
                                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, isTypeOf.item3, isTypeOf2.item3);
                                }

                            case AST.Expr.Tags.CastOperation:
                                {
                                    Expr.CastOperation castOperation = (Expr.CastOperation)this;
                                    Expr.CastOperation castOperation2 = (Expr.CastOperation)expr;
                                    int num3 = castOperation.item1.CompareTo(castOperation2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return castOperation.item2.CompareTo(castOperation2.item2, comp);
                                }

                            case AST.Expr.Tags.TypeOfExpr:
                                {
                                    Expr.TypeOfExpr typeOfExpr = (Expr.TypeOfExpr)this;
                                    Expr.TypeOfExpr typeOfExpr2 = (Expr.TypeOfExpr)expr;
                                    return typeOfExpr.item.CompareTo(typeOfExpr2.item, comp);
                                }

                            case AST.Expr.Tags.StringLiteral:
                                {
                                    Expr.StringLiteral stringLiteral = (Expr.StringLiteral)this;
                                    Expr.StringLiteral stringLiteral2 = (Expr.StringLiteral)expr;
                                    // Ordinal comparison again, so string literals order by
                                    // character codes, not culture rules. CompareOrdinal also
                                    // treats a null string as less than any non-null string.
                                    return string.CompareOrdinal(stringLiteral.item, stringLiteral2.item);
                                }

                            case AST.Expr.Tags.IntegerLiteral:
                                {
                                    Expr.IntegerLiteral integerLiteral = (Expr.IntegerLiteral)this;
                                    Expr.IntegerLiteral integerLiteral2 = (Expr.IntegerLiteral)expr;
                                    return integerLiteral.item.CompareTo(integerLiteral2.item, comp);
                                }

                            case AST.Expr.Tags.RealLiteral:
                                {
                                    Expr.RealLiteral realLiteral = (Expr.RealLiteral)this;
                                    Expr.RealLiteral realLiteral2 = (Expr.RealLiteral)expr;
                                    return realLiteral.item.CompareTo(realLiteral2.item, comp);
                                }

                            case AST.Expr.Tags.BoolLiteral:
                                {
                                    Expr.BoolLiteral boolLiteral = (Expr.BoolLiteral)this;
                                    Expr.BoolLiteral boolLiteral2 = (Expr.BoolLiteral)expr;
                                    // bool.CompareTo orders false before true and does not use
                                    // comp, so the supplied comparer has no effect on this case.
                                    return boolLiteral.item.CompareTo(boolLiteral2.item);
                                }

                            case AST.Expr.Tags.ListLiteral:
                                {
                                    Expr.ListLiteral listLiteral = (Expr.ListLiteral)this;
                                    Expr.ListLiteral listLiteral2 = (Expr.ListLiteral)expr;
                                    return listLiteral.item.CompareTo(listLiteral2.item, comp);
                                }

                            case AST.Expr.Tags.InterpolatedStringLiteral:
                                {
                                    Expr.InterpolatedStringLiteral interpolatedStringLiteral = (Expr.InterpolatedStringLiteral)this;
                                    Expr.InterpolatedStringLiteral interpolatedStringLiteral2 = (Expr.InterpolatedStringLiteral)expr;
                                    // The string part is compared first, ordinally. The second
                                    // field is only compared when the strings are identical.
                                    int num3 = string.CompareOrdinal(interpolatedStringLiteral.item1, interpolatedStringLiteral2.item1);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return interpolatedStringLiteral.item2.CompareTo(
                                        interpolatedStringLiteral2.item2, comp);
                                }

                            case AST.Expr.Tags.WhenExpression:
                                {
                                    Expr.WhenExpression whenExpression = (Expr.WhenExpression)this;
                                    Expr.WhenExpression whenExpression2 = (Expr.WhenExpression)expr;
                                    int num3 = whenExpression.item1.CompareTo(whenExpression2.item1, comp);
                                    if (num3 < 0) return num3;
                                    if (num3 > 0) return num3;

                                    return whenExpression.item2.CompareTo(whenExpression2.item2, comp);
                                }

                            default:
                                // Any case not listed above carries no fields to compare, so two
                                // values with the same such tag are equal.
                                return 0;
                        }
                    }

                    // Tags differ, so their difference fixes the order. For example, tags 3 and 7
                    // give 3 - 7 = -4: the smaller tag sorts first.
                    return num - num2;
                }

                // A non-null expression compared with null returns 1, so null sorts before every
                // expression.
                return 1;
            }
            else
            {
                // With this null, a non-null argument sorts after it (-1), and two nulls compare
                // equal (0). This keeps the ordering antisymmetric with the branch above.
                if (expr != null)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Builds a structural hash. Expressions that compare equal through the members in this
        /// file end up with equal hashes, because strings use ordinal hashing here and ordinal
        /// comparison above, and other fields hash through the comparer they also compare with.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                // Unused by the cases below: each listed case builds its hash in its own local,
                // and the default case returns the tag.
                int num = 0;
                switch (Tag)
                {
                    case AST.Expr.Tags.Assignment:
                        {
                            Expr.Assignment assignment = (Expr.Assignment)this;
                            // Seed for this case. Each case starts from a different constant, so
                            // two cases with identical field values still tend to hash apart.
                            int num2 = 0;
                            // Mixing step used by every case: shift the running value left by 6
                            // and right by 2, add both results and the field's hash, then add a
                            // fixed constant. Fields are folded in from last to first. In C#'s
                            // default unchecked context the additions wrap around instead of
                            // throwing on overflow.
                            num2 = -1640531527 + (assignment.item3.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (assignment.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            // Folding the first field last gives it the least mixing, but swapping
                            // two fields' values still changes the result, because earlier values
                            // have been shifted.
                            num2 = -1640531527 + (assignment.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.BinaryOperation:
                        {
                            Expr.BinaryOperation binaryOperation = (Expr.BinaryOperation)this;
                            // BinaryOperation has the same field shape as Assignment; only this
                            // seed and the tag keep their hashes and comparisons apart.
                            int num2 = 1;
                            num2 = -1640531527 + (binaryOperation.item3.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (binaryOperation.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (binaryOperation.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.UnaryPrefixOperation:
                        {
                            Expr.UnaryPrefixOperation unaryPrefixOperation = (Expr.UnaryPrefixOperation)this;
                            int num2 = 2;
                            num2 = -1640531527 + (unaryPrefixOperation.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (unaryPrefixOperation.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.UnaryPostfixOperation:
                        {
                            Expr.UnaryPostfixOperation unaryPostfixOperation = (Expr.UnaryPostfixOperation)this;
                            int num2 = 3;
                            num2 = -1640531527 + (unaryPostfixOperation.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (unaryPostfixOperation.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.FunctionCall:
                        {
                            Expr.FunctionCall functionCall = (Expr.FunctionCall)this;
                            int num2 = 4;
                            num2 = -1640531527 + (functionCall.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (functionCall.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.FieldAccess:
                        {
                            Expr.FieldAccess fieldAccess = (Expr.FieldAccess)this;
                            int num2 = 5;
                            // The field name hashes with string.GetHashCode, or 0 when it is null,
                            // and comp is ignored. On .NET Core string hashes are randomized per
                            // process, so this value is not stable across runs.
                            num2 = -1640531527 + ((fieldAccess.item2?.GetHashCode() ?? 0) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (fieldAccess.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.NullSafeFieldAccess:
                        {
                            Expr.NullSafeFieldAccess nullSafeFieldAccess = (Expr.NullSafeFieldAccess)this;
                            int num2 = 6;
                            num2 = -1640531527 + ((nullSafeFieldAccess.item2?.GetHashCode() ?? 0) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (nullSafeFieldAccess.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.SubscriptAccess:
                        {
                            Expr.SubscriptAccess subscriptAccess = (Expr.SubscriptAccess)this;
                            int num2 = 7;
                            num2 = -1640531527 + (subscriptAccess.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (subscriptAccess.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.Lambda:
                        {
                            Expr.Lambda lambda = (Expr.Lambda)this;
                            int num2 = 8;
                            num2 = -1640531527 + (lambda.item3.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            // The middle field uses F# generic hashing with comp, to match the
                            // generic comparison CompareTo uses for the same field.
                            num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lambda.item2) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (lambda.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.List:
                        {
                            Expr.List list = (Expr.List)this;
                            int num2 = 9;
                            // Single-field cases apply the mixing step once. With seed 9 the
                            // running part is (9 << 6) + (9 >> 2) = 576 + 2 = 578, plus the list's
                            // hash and the constant.
                            num2 = -1640531527 + (list.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.RecordConstructor:
                        {
                            Expr.RecordConstructor recordConstructor = (Expr.RecordConstructor)this;
                            int num2 = 10;
                            num2 = -1640531527 + (recordConstructor.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.RecordLiteral:
                        {
                            Expr.RecordLiteral recordLiteral = (Expr.RecordLiteral)this;
                            int num2 = 11;
                            num2 = -1640531527 + (recordLiteral.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (recordLiteral.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.MapLiteral:
                        {
                            Expr.MapLiteral mapLiteral = (Expr.MapLiteral)this;
                            int num2 = 12;
                            num2 = -1640531527 + (mapLiteral.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.Var:
                        {
                            Expr.Var var = (Expr.Var)this;
                            int num2 = 13;
                            num2 = -1640531527 + (var.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.WithValues:
                        {
                            Expr.WithValues withValues = (Expr.WithValues)this;
                            int num2 = 14;
                            num2 = -1640531527 + (withValues.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (withValues.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.IsTypeOf:
                        {
                            Expr.IsTypeOf isTypeOf = (Expr.IsTypeOf)this;
                            int num2 = 15;
                            // Folding starts with the third field, through F# generic hashing, to
                            // match the generic comparison CompareTo uses for that field.
                            num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, isTypeOf.item3) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (isTypeOf.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (isTypeOf.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.CastOperation:
                        {
                            Expr.CastOperation castOperation = (Expr.CastOperation)this;
                            int num2 = 16;
                            num2 = -1640531527 + (castOperation.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (castOperation.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.TypeOfExpr:
                        {
                            Expr.TypeOfExpr typeOfExpr = (Expr.TypeOfExpr)this;
                            int num2 = 17;
                            num2 = -1640531527 + (typeOfExpr.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.StringLiteral:
                        {
                            Expr.StringLiteral stringLiteral = (Expr.StringLiteral)this;
                            int num2 = 18;
                            // A null literal string contributes 0, the same as its absence, rather
                            // than throwing.
                            num2 = -1640531527 + ((stringLiteral.item?.GetHashCode() ?? 0) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.IntegerLiteral:
                        {
                            Expr.IntegerLiteral integerLiteral = (Expr.IntegerLiteral)this;
                            int num2 = 19;
                            // The integer value supplies its own comparer-aware hash, like
                            // sub-expressions do.
                            num2 = -1640531527 + (integerLiteral.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.RealLiteral:
                        {
                            Expr.RealLiteral realLiteral = (Expr.RealLiteral)this;
                            int num2 = 20;
                            num2 = -1640531527 + (realLiteral.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.BoolLiteral:
                        {
                            Expr.BoolLiteral boolLiteral = (Expr.BoolLiteral)this;
                            int num2 = 21;
                            // A bool contributes 1 or 0. For example, for true: (21 << 6) + (21 >>
                            // 2) = 1344 + 5 = 1349, plus 1 gives 1350, plus -1640531527 gives
                            // -1640530177.
                            num2 = -1640531527 + ((boolLiteral.item ? 1 : 0) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.ListLiteral:
                        {
                            Expr.ListLiteral listLiteral = (Expr.ListLiteral)this;
                            int num2 = 22;
                            num2 = -1640531527 + (listLiteral.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.InterpolatedStringLiteral:
                        {
                            Expr.InterpolatedStringLiteral interpolatedStringLiteral = (Expr.InterpolatedStringLiteral)this;
                            int num2 = 24;
                            num2 = -1640531527 + (interpolatedStringLiteral.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            // The string part is folded in last, and null counts as 0, so a null
                            // string and an empty list of parts still produce a defined hash.
                            num2 = -1640531527 + ((interpolatedStringLiteral.item1?.GetHashCode() ?? 0) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    case AST.Expr.Tags.WhenExpression:
                        {
                            Expr.WhenExpression whenExpression = (Expr.WhenExpression)this;
                            int num2 = 25;
                            num2 = -1640531527 + (whenExpression.item2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            num2 = -1640531527 + (whenExpression.item1.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                            return num2;
                        }

                    default:
                        // Cases without fields hash to their raw tag value, so such values are
                        // equal in hash exactly when their tags are equal.
                        return _tag;
                }
            }

            // Returned on the null path, which keeps it consistent with two nulls comparing equal
            // in CompareTo.
            return 0;
        }

        public override sealed int GetHashCode()
        {
            // Delegates to the comparer-taking overload with the F# generic equality comparer.
            // Hashing an expression directly, or through a comparer-free dictionary, therefore
            // gives the same value as the structural path with that comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
    }
}
