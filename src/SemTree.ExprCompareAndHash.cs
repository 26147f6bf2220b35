/*
 * Gives the semantic expression union value-based ordering, hashing and equality, each driven by
 * the case tag. Every method looks at the tags of the two values first. Different tags settle the
 * result at once: the tag difference for ordering, or inequality. Equal tags choose a case branch,
 * which casts both sides to that case class and walks its fields, stopping at the first field that
 * settles the answer. Nested expressions, lists, literal values, operators and types all receive
 * the caller's comparer, so one comparer governs the whole tree. The parameterless GetHashCode
 * goes through the comparer overload with F#'s generic equality comparer, so both hashes agree.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
   /// <summary>
   /// Represents the expression trees used in the semantic analysis.
   /// </summary>
   public static partial class SemTree
   {
      public partial class Expr :
         IEquatable<Expr>, IStructuralEquatable, IComparable<Expr>, IComparable, IStructuralComparable
      {
         /// <summary>
         /// Orders two expressions first by case tag and then field by field within the case, which
         /// gives a lexicographic order over the whole tree. The argument must be an Expr or null;
         /// any other object makes the cast below throw InvalidCastException. The comparer is
         /// passed on to the nested comparisons of lists, literal values, operators and types. It
         /// also reaches the F# generic comparison used for the two fields of IsTypeCheck that are
         /// not compared through a typed CompareTo call.
         /// </summary>
         public int CompareTo(object obj, IComparer comp)
         {
            Expr otherExpr = (Expr)obj;
            if (!(this is Expr))
            {
               if (!((Expr)obj is Expr))
               {
                  return 0;
               }
               return -1;
            }
            // A null argument sorts before every expression, so this value compares as greater and
            // the result is 1.
            if (!((Expr)obj is Expr))
            {
               return 1;
            }
            // Tags are compared before anything else, so values of two different cases never reach
            // a field comparison. The raw difference is returned: tags 3 and 7 give 3 - 7 = -4.
            // Callers should rely only on its sign.
            int thisTag = _tag;
            int otherTag = otherExpr._tag;
            if (thisTag != otherTag)
            {
               return thisTag - otherTag;
            }
            // The tags are equal here, so casting the other value to this value's case class in
            // each branch below cannot fail.
            switch (Tag)
            {
               case SemTree.Expr.Tags.String:
                  {
                     String thisCase = (String)this;
                     String expression = (String)otherExpr;
                     // Ordinal comparison works on UTF-16 code units with no culture rules, and a
                     // null string sorts before any non-null one. It returns 0 exactly when the
                     // ordinal string.Equals used in Equals reports a match.
                     return string.CompareOrdinal(thisCase.item, expression.item);
                  }
               case SemTree.Expr.Tags.InterpolatedString:
                  {
                     InterpolatedString thisCase = (InterpolatedString)this;
                     InterpolatedString otherInterpolated = (InterpolatedString)otherExpr;
                     // The string field decides first, and the list is consulted only when the
                     // strings tie. Returning on both a negative and a positive result is the same
                     // as returning on any nonzero result; this pattern repeats in every
                     // multi-field case below.
                     int comparison = string.CompareOrdinal(thisCase.item1, otherInterpolated.item1);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     FSharpList<Expression> item = thisCase.item2;
                     FSharpList<Expression> other = otherInterpolated.item2;
                     // F# lists compare element by element with the same comparer, and when one
                     // list is a prefix of the other the shorter sorts first, so [a] sorts before
                     // [a; b].
                     return item.CompareTo(other, comp);
                  }
               case SemTree.Expr.Tags.Integer:
                  {
                     Integer thisCase = (Integer)this;
                     Integer expression = (Integer)otherExpr;
                     AST.IntegerLiteralValue item = thisCase.item;
                     AST.IntegerLiteralValue other = expression.item;
                     // Integer literals defer to the literal value's own structural comparison,
                     // which receives the same comparer.
                     return item.CompareTo(other, comp);
                  }
               case SemTree.Expr.Tags.Boolean:
                  {
                     Boolean thisCase = (Boolean)this;
                     Boolean expression = (Boolean)otherExpr;
                     bool item = thisCase.item;
                     bool other = expression.item;
                     // Maps false to 0 and true to 1, so false sorts first. True against false
                     // gives 1 - 0 = 1, false against true gives -1, and equal values give 0.
                     return (item ? 1 : 0) - (other ? 1 : 0);
                  }
               case SemTree.Expr.Tags.Real:
                  {
                     Real thisCase = (Real)this;
                     Real expression = (Real)otherExpr;
                     AST.RealLiteralValue item = thisCase.item;
                     AST.RealLiteralValue other = expression.item;
                     return item.CompareTo(other, comp);
                  }
               case SemTree.Expr.Tags.List:
                  {
                     List thisCase = (List)this;
                     List expression = (List)otherExpr;
                     FSharpList<Expression> item = thisCase.item;
                     FSharpList<Expression> other = expression.item;
                     // List expressions compare their element lists element by element, with a
                     // shorter prefix sorting first.
                     return item.CompareTo(other, comp);
                  }
               case SemTree.Expr.Tags.BinaryOperation:
                  {
                     BinaryOperation operation = (BinaryOperation)this;
                     BinaryOperation newOperator = (BinaryOperation)otherExpr;
                     Expression left = operation.item1;
                     Expression other = newOperator.item1;
                     // Fields are compared in declaration order: left operand, then operator, then
                     // right operand. Two operations with equal left operands are therefore
                     // ordered by their operators before their right operands are looked at.
                     int comparison = left.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     Operators.BinaryOperator item = operation.item2;
                     Operators.BinaryOperator otherOperator = newOperator.item2;
                     comparison = item.CompareTo(otherOperator, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     Expression right = operation.item3;
                     Expression otherRight = newOperator.item3;
                     return right.CompareTo(otherRight, comp);
                  }
               case SemTree.Expr.Tags.UnaryPrefixOperation:
                  {
                     UnaryPrefixOperation newOperation = (UnaryPrefixOperation)this;
                     UnaryPrefixOperation otherOperation = (UnaryPrefixOperation)otherExpr;
                     Operators.UnaryPrefixOperator item = newOperation.item1;
                     Operators.UnaryPrefixOperator other = otherOperation.item1;
                     // The prefix case compares its operator first because the operator is its
                     // first field. The postfix case below compares its operand first for the same
                     // reason.
                     int comparison = item.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     Expression operand = newOperation.item2;
                     Expression otherOperand = otherOperation.item2;
                     return operand.CompareTo(otherOperand, comp);
                  }
               case SemTree.Expr.Tags.UnaryPostfixOperation:
                  {
                     UnaryPostfixOperation operation = (UnaryPostfixOperation)this;
                     UnaryPostfixOperation newOperator = (UnaryPostfixOperation)otherExpr;
                     Expression operand = operation.item1;
                     Expression other = newOperator.item1;
                     // The operand decides first, and the postfix operator is compared only when
                     // the operands tie.
                     int comparison = operand.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     Operators.UnaryPostfixOperator item = operation.item2;
                     Operators.UnaryPostfixOperator otherOperator = newOperator.item2;
                     return item.CompareTo(otherOperator, comp);
                  }
               case SemTree.Expr.Tags.IsTypeCheck:
                  {
                     IsTypeCheck isTypeCheck = (IsTypeCheck)this;
                     IsTypeCheck typeExpression = (IsTypeCheck)otherExpr;
                     Expression checkedExpression = isTypeCheck.item1;
                     Expression other = typeExpression.item1;
                     // The four fields are compared in order. The second and fourth go through
                     // F#'s generic comparison intrinsic with the same comparer rather than
                     // through a typed CompareTo call.
                     int comparison = checkedExpression.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     comparison = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                             comp, isTypeCheck.item2, typeExpression.item2
                        );
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     Types.DynamicType checkedType = isTypeCheck.item3;
                     Types.DynamicType otherType = typeExpression.item3;
                     // The DynamicType in the third field is reached only when the checked
                     // expression and the second field both tie.
                     comparison = checkedType.CompareTo(otherType, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                             comp, isTypeCheck.item4, typeExpression.item4
                        );
                  }
               case SemTree.Expr.Tags.TypeCast:
                  {
                     TypeCast cast = (TypeCast)this;
                     TypeCast typedCast = (TypeCast)otherExpr;
                     Expression castExpression = cast.item1;
                     Expression other = typedCast.item1;
                     // Casts order by the inner expression first and the target DynamicType
                     // second.
                     int comparison = castExpression.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     Types.DynamicType item = cast.item2;
                     Types.DynamicType otherType = typedCast.item2;
                     return item.CompareTo(otherType, comp);
                  }
               case SemTree.Expr.Tags.Assignment:
                  {
                     Assignment assignment = (Assignment)this;
                     Assignment otherAssignment = (Assignment)otherExpr;
                     Expression target = assignment.item1;
                     Expression other = otherAssignment.item1;
                     // The assignment target is compared before the assigned value, so the target
                     // alone orders two assignments whenever the targets differ.
                     int comparison = target.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     Expression item = assignment.item2;
                     Expression otherValue = otherAssignment.item2;
                     return item.CompareTo(otherValue, comp);
                  }
               case SemTree.Expr.Tags.Var:
                  {
                     Var variable = (Var)this;
                     Var otherVariable = (Var)otherExpr;
                     Variable item = variable.item;
                     Variable other = otherVariable.item;
                     // Variable references order by the Variable's own structural comparison with
                     // the same comparer.
                     return item.CompareTo(other, comp);
                  }
               case SemTree.Expr.Tags.FunctionCall:
                  {
                     FunctionCall thisCase = (FunctionCall)this;
                     FunctionCall expression = (FunctionCall)otherExpr;
                     Expression item = thisCase.item1;
                     Expression other = expression.item1;
                     // The callee expression orders two calls before the argument lists are
                     // consulted. The argument lists then compare element by element, with a
                     // shorter prefix sorting first.
                     int comparison = item.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     FSharpList<Expression> arguments = thisCase.item2;
                     FSharpList<Expression> otherArguments = expression.item2;
                     return arguments.CompareTo(otherArguments, comp);
                  }
               case SemTree.Expr.Tags.MemberAccess:
                  {
                     MemberAccess thisCase = (MemberAccess)this;
                     MemberAccess expression = (MemberAccess)otherExpr;
                     Expression item = thisCase.item1;
                     Expression other = expression.item1;
                     int comparison = item.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     // Once the target expressions tie, the member name is compared ordinally, as
                     // in the String case.
                     return string.CompareOrdinal(thisCase.item2, expression.item2);
                  }
               case SemTree.Expr.Tags.RecordLiteral:
                  {
                     RecordLiteral recordInstantiation = (RecordLiteral)this;
                     RecordLiteral otherRecord = (RecordLiteral)otherExpr;
                     Types.RecordTy item = recordInstantiation.item1;
                     Types.RecordTy other = otherRecord.item1;
                     // Record literals order by record type first, then by their list of
                     // name/expression pairs. Each tuple compares its name and then its
                     // expression, and the list compares pair by pair, so the order of fields in
                     // the literal affects the result.
                     int comparison = item.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     FSharpList<Tuple<string, Expression>> fields = recordInstantiation.item2;
                     FSharpList<Tuple<string, Expression>> otherFields = otherRecord.item2;
                     return fields.CompareTo(otherFields, comp);
                  }
               case SemTree.Expr.Tags.MapLiteral:
                  {
                     MapLiteral mapInstantiation = (MapLiteral)this;
                     MapLiteral otherMap = (MapLiteral)otherExpr;
                     FSharpList<Tuple<Expression, Expression>> item = mapInstantiation.item;
                     FSharpList<Tuple<Expression, Expression>> other = otherMap.item;
                     // Map literal entries are compared as an ordered list of key/value pairs. The
                     // same entries written in a different order therefore do not compare as
                     // equal.
                     return item.CompareTo(other, comp);
                  }
               case SemTree.Expr.Tags.EnumLiteral:
                  {
                     EnumLiteral enumLiteral = (EnumLiteral)this;
                     EnumLiteral enumInstantiation = (EnumLiteral)otherExpr;
                     Types.EnumType item = enumLiteral.item1;
                     Types.EnumType other = enumInstantiation.item1;
                     // Enum literals order by enum type, then ordinally by the string field.
                     int comparison = item.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     return string.CompareOrdinal(enumLiteral.item2, enumInstantiation.item2);
                  }
               case SemTree.Expr.Tags.WhenExpression:
                  {
                     WhenExpression whenExpression = (WhenExpression)this;
                     WhenExpression otherWhen = (WhenExpression)otherExpr;
                     Expression item = whenExpression.item1;
                     Expression other = otherWhen.item1;
                     // The matched expression decides first, and the clause lists are compared
                     // element by element only when it ties.
                     int comparison = item.CompareTo(other, comp);
                     if (comparison < 0)
                     {
                        return comparison;
                     }
                     if (comparison > 0)
                     {
                        return comparison;
                     }
                     FSharpList<WhenClause> clauses = whenExpression.item2;
                     FSharpList<WhenClause> otherClauses = otherWhen.item2;
                     return clauses.CompareTo(otherClauses, comp);
                  }
               // A tag without a branch above has no fields compared here. Since the tags already
               // matched, two such values compare as equal.
               default:
                  return 0;
            }
         }

         /// <summary>
         /// Hashes by seeding a per-case number and folding in each field with h = -1640531527 +
         /// fieldHash + ((h &lt;&lt; 6) + (h &gt;&gt; 2)). Fields are folded from last to first, so
         /// the first field is mixed in last. Nested values hash with the given comparer. Strings
         /// use their own GetHashCode, and a null string contributes 0. Values that Equals reports
         /// equal take the same branch with equal fields, so they hash alike provided each field's
         /// hash agrees with that field's equality.
         /// </summary>
         public int GetHashCode(IEqualityComparer comp)
         {
            if (!(this is Expr thisExpr))
            {
               return 0;
            }
            int hash = 0;
            switch (Tag)
            {
               case SemTree.Expr.Tags.String:
                  {
                     String thisCase = (String)thisExpr;
                     hash = 0;
                     // For a null string the seed 0 shifts to 0, so the hash is -1640531527 + 0 +
                     // 0 = -1640531527.
                     hash = -1640531527 +
                           ((thisCase.item == null) ? 0 : thisCase.item.GetHashCode()
                           ) +
                           ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.InterpolatedString:
                  {
                     InterpolatedString thisCase = (InterpolatedString)thisExpr;
                     hash = 1;
                     // Seed 1 gives (1 << 6) + (1 >> 2) = 64, so the first step yields -1640531527
                     // + listHash + 64. That sum is then shifted and added to the string's hash in
                     // the second step. The list goes in first, which is the reverse of the order
                     // Equals checks the fields.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + ((thisCase.item1 == null) ? 0 : thisCase.item1.GetHashCode()
                           ) +
                           ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.Integer:
                  {
                     Integer thisCase = (Integer)thisExpr;
                     // Seed 2 contributes (2 << 6) + (2 >> 2) = 128 before the literal's own
                     // structural hash is added.
                     hash = 2;
                     hash = -1640531527 + thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.Boolean:
                  {
                     Boolean thisCase = (Boolean)thisExpr;
                     hash = 3;
                     // Seed 3 gives (3 << 6) + (3 >> 2) = 192 + 0 = 192. True therefore hashes to
                     // -1640531527 + 1 + 192 = -1640531334, and false hashes to -1640531335.
                     hash = -1640531527 + ((thisCase.item ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                     return hash;
                  }
               case SemTree.Expr.Tags.Real:
                  {
                     Real thisCase = (Real)thisExpr;
                     hash = 4;
                     // Real literals mix their own structural hash into seed 4, computed with the
                     // same comparer.
                     hash = -1640531527 + thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.List:
                  {
                     List thisCase = (List)thisExpr;
                     hash = 5;
                     // The whole element list's structural hash is mixed into seed 5 in one step.
                     hash = -1640531527 + thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.BinaryOperation:
                  {
                     BinaryOperation thisCase = (BinaryOperation)thisExpr;
                     hash = 7;
                     // Folds the right operand, then the operator, then the left operand, last
                     // field first. Each step shifts the running sum before adding, so swapping
                     // the two operands generally changes the hash.
                     hash = -1640531527 + thisCase.item3.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.UnaryPrefixOperation:
                  {
                     UnaryPrefixOperation thisCase = (UnaryPrefixOperation)thisExpr;
                     hash = 8;
                     // Operand first, then operator: the prefix case's fields in reverse order.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.UnaryPostfixOperation:
                  {
                     UnaryPostfixOperation thisCase = (UnaryPostfixOperation)thisExpr;
                     hash = 9;
                     // Operator first, then operand: the postfix case's fields in reverse order.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.IsTypeCheck:
                  {
                     IsTypeCheck thisCase = (IsTypeCheck)thisExpr;
                     hash = 10;
                     // The fourth and second fields go through F#'s generic hash with the
                     // comparer, in step with the generic equality used for them in Equals. Equal
                     // values in those fields therefore give equal contributions.
                     hash = -1640531527 +
                           LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(
                              comp, thisCase.item4
                           ) +
                           ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item3.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 +
                           LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(
                              comp, thisCase.item2
                           ) +
                           ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.TypeCast:
                  {
                     TypeCast thisCase = (TypeCast)thisExpr;
                     hash = 11;
                     // The target DynamicType is folded in before the inner expression.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.Assignment:
                  {
                     Assignment thisCase = (Assignment)thisExpr;
                     hash = 12;
                     // The assigned value is folded in before the target.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.Var:
                  {
                     Var thisCase = (Var)thisExpr;
                     hash = 13;
                     // Seed 13 is mixed with the Variable's structural hash.
                     hash = -1640531527 + thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.FunctionCall:
                  {
                     FunctionCall thisCase = (FunctionCall)thisExpr;
                     hash = 14;
                     // The argument list's hash goes in first and the callee's hash last.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.MemberAccess:
                  {
                     MemberAccess thisCase = (MemberAccess)thisExpr;
                     hash = 15;
                     // A null member name contributes 0 instead of throwing, which matches
                     // string.Equals treating two nulls as equal.
                     hash = -1640531527 +
                           ((thisCase.item2 == null) ? 0 : thisCase.item2.GetHashCode()
                           ) +
                           ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.RecordLiteral:
                  {
                     RecordLiteral thisCase = (RecordLiteral)thisExpr;
                     hash = 16;
                     // The list of name/expression pairs is hashed first, then the record type.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.MapLiteral:
                  {
                     MapLiteral thisCase = (MapLiteral)thisExpr;
                     hash = 17;
                     // The entry list hashes in order, which is consistent with the
                     // order-sensitive comparison and equality of map entries.
                     hash = -1640531527 + thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.EnumLiteral:
                  {
                     EnumLiteral thisCase = (EnumLiteral)thisExpr;
                     hash = 18;
                     // A null enum member name contributes 0, as with member names above.
                     hash = -1640531527 +
                           ((thisCase.item2 == null) ? 0 : thisCase.item2.GetHashCode()
                           ) +
                           ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               case SemTree.Expr.Tags.WhenExpression:
                  {
                     WhenExpression thisCase = (WhenExpression)thisExpr;
                     hash = 19;
                     // The clause list is folded in first and the matched expression last.
                     hash = -1640531527 + thisCase.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     hash = -1640531527 + thisCase.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2));
                     return hash;
                  }
               default:
                  // A tag without a branch hashes to the tag number itself. All values of such a
                  // case share one hash, which is consistent with Equals reporting them equal.
                  return _tag;
            }
         }

         /// <summary>
         /// The plain object hash, as used by dictionaries and hash sets, is defined as the
         /// comparer overload with F#'s generic equality comparer, so both hashes give the same
         /// number for a value.
         /// </summary>
         public sealed override int GetHashCode()
         {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
         }

         /// <summary>
         /// Structural equality is true only when both values have the same tag and every field of
         /// the case matches, checked in field order with the same comparer passed down. Checking
         /// stops at the first mismatch, so later fields are not examined. A null argument gives
         /// false. Anyone who adds a field to a case must handle it here, in CompareTo and in
         /// GetHashCode, or equal values may hash or order differently.
         /// </summary>
         public bool Equals(Expr obj, IEqualityComparer comp)
         {
            if (this is Expr expr)
            {
               if (!(obj is Expr))
               {
                  return false;
               }
               int thisTag = _tag;
               // Different tags mean different cases, which are never equal, so no field is read.
               int otherTag = obj._tag;
               if (thisTag != otherTag)
               {
                  return false;
               }
               switch (Tag)
               {
                  case SemTree.Expr.Tags.String:
                     {
                        String thisCase = (String)expr;
                        String expression = (String)obj;
                        // Static string.Equals is ordinal and treats two nulls as equal, which
                        // matches the null-as-zero string hash above.
                        return string.Equals(thisCase.item, expression.item);
                     }
                  case SemTree.Expr.Tags.InterpolatedString:
                     {
                        InterpolatedString thisCase = (InterpolatedString)expr;
                        InterpolatedString otherInterpolated = (InterpolatedString)obj;
                        // The string field is tested first, and the list is compared only when the
                        // strings match.
                        if (string.Equals(thisCase.item1, otherInterpolated.item1))
                        {
                           FSharpList<Expression> item = thisCase.item2;
                           FSharpList<Expression> other = otherInterpolated.item2;
                           return item.Equals(other, comp);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.Integer:
                     {
                        Integer thisCase = (Integer)expr;
                        Integer expression = (Integer)obj;
                        AST.IntegerLiteralValue item = thisCase.item;
                        AST.IntegerLiteralValue other = expression.item;
                        // Integer literals defer to the literal value's structural equality with
                        // the same comparer.
                        return item.Equals(other, comp);
                     }
                  case SemTree.Expr.Tags.Boolean:
                     {
                        Boolean thisCase = (Boolean)expr;
                        Boolean expression = (Boolean)obj;
                        // Booleans are compared directly, with no comparer involved.
                        return thisCase.item == expression.item;
                     }
                  case SemTree.Expr.Tags.Real:
                     {
                        Real thisCase = (Real)expr;
                        Real expression = (Real)obj;
                        AST.RealLiteralValue item = thisCase.item;
                        AST.RealLiteralValue other = expression.item;
                        return item.Equals(other, comp);
                     }
                  case SemTree.Expr.Tags.List:
                     {
                        List thisCase = (List)expr;
                        List expression = (List)obj;
                        FSharpList<Expression> item = thisCase.item;
                        FSharpList<Expression> other = expression.item;
                        // Lists are equal only when they have the same length and each pair of
                        // elements is equal under the comparer.
                        return item.Equals(other, comp);
                     }
                  case SemTree.Expr.Tags.BinaryOperation:
                     {
                        BinaryOperation operation = (BinaryOperation)expr;
                        BinaryOperation newOperator = (BinaryOperation)obj;
                        Expression left = operation.item1;
                        Expression other = newOperator.item1;
                        // Left operand, operator and right operand are checked in that order. The
                        // tests are nested, so each later test runs only after the earlier one has
                        // passed.
                        if (left.Equals(other, comp))
                        {
                           Operators.BinaryOperator item = operation.item2;
                           Operators.BinaryOperator otherOperator = newOperator.item2;
                           if (item.Equals(otherOperator, comp))
                           {
                              Expression right = operation.item3;
                              Expression otherRight = newOperator.item3;
                              return right.Equals(otherRight, comp);
                           }
                           return false;
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.UnaryPrefixOperation:
                     {
                        UnaryPrefixOperation newOperation = (UnaryPrefixOperation)expr;
                        UnaryPrefixOperation otherOperation = (UnaryPrefixOperation)obj;
                        Operators.UnaryPrefixOperator item = newOperation.item1;
                        Operators.UnaryPrefixOperator other = otherOperation.item1;
                        // The prefix form checks its operator before its operand, following its
                        // field order.
                        if (item.Equals(other, comp))
                        {
                           Expression operand = newOperation.item2;
                           Expression otherOperand = otherOperation.item2;
                           return operand.Equals(otherOperand, comp);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.UnaryPostfixOperation:
                     {
                        UnaryPostfixOperation operation = (UnaryPostfixOperation)expr;
                        UnaryPostfixOperation newOperator = (UnaryPostfixOperation)obj;
                        Expression operand = operation.item1;
                        Expression other = newOperator.item1;
                        // The postfix form checks its operand before its operator.
                        if (operand.Equals(other, comp))
                        {
                           Operators.UnaryPostfixOperator item = operation.item2;
                           Operators.UnaryPostfixOperator otherOperator = newOperator.item2;
                           return item.Equals(otherOperator, comp);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.IsTypeCheck:
                     {
                        IsTypeCheck isTypeCheck = (IsTypeCheck)expr;
                        IsTypeCheck typeExpression = (IsTypeCheck)obj;
                        Expression checkedExpression = isTypeCheck.item1;
                        Expression other = typeExpression.item1;
                        if (checkedExpression.Equals(other, comp))
                        {
                           // The second field uses F#'s generic equality intrinsic with the
                           // comparer, the same helper family used to hash and compare that field.
                           if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(
                                  comp, isTypeCheck.item2, typeExpression.item2
                              ))
                           {
                              Types.DynamicType item = isTypeCheck.item3;
                              Types.DynamicType otherType = typeExpression.item3;
                              if (item.Equals(otherType, comp))
                              {
                                 // The fourth field is also checked through the generic equality
                                 // intrinsic, and only after the first three fields have matched.
                                 return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(
                                       comp, isTypeCheck.item4, typeExpression.item4
                                    );
                              }
                              return false;
                           }
                           return false;
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.TypeCast:
                     {
                        TypeCast cast = (TypeCast)expr;
                        TypeCast typedCast = (TypeCast)obj;
                        Expression castExpression = cast.item1;
                        Expression other = typedCast.item1;
                        // The inner expression must match before the target DynamicType is
                        // checked.
                        if (castExpression.Equals(other, comp))
                        {
                           Types.DynamicType item = cast.item2;
                           Types.DynamicType otherType = typedCast.item2;
                           return item.Equals(otherType, comp);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.Assignment:
                     {
                        Assignment assignment = (Assignment)expr;
                        Assignment otherAssignment = (Assignment)obj;
                        Expression target = assignment.item1;
                        Expression other = otherAssignment.item1;
                        // The target must match before the assigned value is checked.
                        if (target.Equals(other, comp))
                        {
                           Expression item = assignment.item2;
                           Expression otherValue = otherAssignment.item2;
                           return item.Equals(otherValue, comp);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.Var:
                     {
                        Var variable = (Var)expr;
                        Var otherVariable = (Var)obj;
                        Variable item = variable.item;
                        Variable other = otherVariable.item;
                        // Variable references are equal when the Variables are structurally equal
                        // under the comparer.
                        return item.Equals(other, comp);
                     }
                  case SemTree.Expr.Tags.FunctionCall:
                     {
                        FunctionCall thisCase = (FunctionCall)expr;
                        FunctionCall expression = (FunctionCall)obj;
                        Expression item = thisCase.item1;
                        Expression other = expression.item1;
                        // Calls are equal when the callees match and the argument lists have the
                        // same length with equal elements in order.
                        if (item.Equals(other, comp))
                        {
                           FSharpList<Expression> arguments = thisCase.item2;
                           FSharpList<Expression> otherArguments = expression.item2;
                           return arguments.Equals(otherArguments, comp);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.MemberAccess:
                     {
                        MemberAccess thisCase = (MemberAccess)expr;
                        MemberAccess expression = (MemberAccess)obj;
                        Expression item = thisCase.item1;
                        Expression other = expression.item1;
                        if (item.Equals(other, comp))
                        {
                           // The member name is compared ordinally once the targets match.
                           return string.Equals(thisCase.item2, expression.item2);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.RecordLiteral:
                     {
                        RecordLiteral recordInstantiation = (RecordLiteral)expr;
                        RecordLiteral otherRecord = (RecordLiteral)obj;
                        Types.RecordTy item = recordInstantiation.item1;
                        Types.RecordTy other = otherRecord.item1;
                        // The record type must match, then the name/expression pairs must match
                        // one for one in order. The same fields listed in a different order are
                        // therefore unequal.
                        if (item.Equals(other, comp))
                        {
                           FSharpList<Tuple<string, Expression>> fields = recordInstantiation.item2;
                           FSharpList<Tuple<string, Expression>> otherFields = otherRecord.item2;
                           return fields.Equals(otherFields, comp);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.MapLiteral:
                     {
                        MapLiteral mapInstantiation = (MapLiteral)expr;
                        MapLiteral otherMap = (MapLiteral)obj;
                        FSharpList<Tuple<Expression, Expression>> item = mapInstantiation.item;
                        FSharpList<Tuple<Expression, Expression>> other = otherMap.item;
                        // Map entries are compared as an ordered list of pairs, consistent with
                        // the order-sensitive hash and ordering.
                        return item.Equals(other, comp);
                     }
                  case SemTree.Expr.Tags.EnumLiteral:
                     {
                        EnumLiteral enumLiteral = (EnumLiteral)expr;
                        EnumLiteral enumInstantiation = (EnumLiteral)obj;
                        Types.EnumType item = enumLiteral.item1;
                        Types.EnumType other = enumInstantiation.item1;
                        if (item.Equals(other, comp))
                        {
                           // The enum type must match before the member name is compared
                           // ordinally.
                           return string.Equals(enumLiteral.item2, enumInstantiation.item2);
                        }
                        return false;
                     }
                  case SemTree.Expr.Tags.WhenExpression:
                     {
                        WhenExpression whenExpression = (WhenExpression)expr;
                        WhenExpression otherWhen = (WhenExpression)obj;
                        Expression item = whenExpression.item1;
                        Expression other = otherWhen.item1;
                        // The matched expression must match before the clause lists are compared
                        // element by element.
                        if (item.Equals(other, comp))
                        {
                           FSharpList<WhenClause> clauses = whenExpression.item2;
                           FSharpList<WhenClause> otherClauses = otherWhen.item2;
                           return clauses.Equals(otherClauses, comp);
                        }
                        return false;
                     }
                  default:
                     // A tag without a branch has no fields compared here, so matching tags alone
                     // make two such values equal.
                     return true;
               }
            }
            return obj is null;
         }
      }
   }
}
