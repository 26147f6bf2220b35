/*
 * Gives the Expr syntax-tree union structural equality: two expressions are equal when they are
 * the same case and every field of that case matches. The Assignment and BinaryOperation classes
 * show how a case keeps its operands in readonly fields, set once by an internal constructor that
 * also passes the case number to the Expr base. Both typed Equals methods reject a null argument,
 * compare the stored _tag numbers, and only when they match cast both sides to the case class and
 * compare its fields in order, stopping at the first difference. The comparer overload passes its
 * IEqualityComparer into every nested comparison, while the plain overload uses the library's ER
 * equality; the object overloads cast with as and forward.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler {
  public static partial class AST {
    /// <summary>Expression.</summary>
    public partial class Expr : IEquatable<Expr>, IStructuralEquatable {
      /// <summary>Assignment operation.</summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Expr.AssignmentDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Assignment : Expr {
        /// <summary>
        /// First operand of the assignment. Both Equals methods compare it by calling its own
        /// Equals, so it must be non-null for an Assignment comparison to run. It is hidden from
        /// the debugger's member list because the class names a DebuggerTypeProxy for its view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Expression item1;

        /// <summary>
        /// Operator of the assignment. Equals compares it through the library's generic equality
        /// helpers rather than a direct call, so in the comparer overload the supplied comparer
        /// also reaches this value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Operators.AssignmentOperator item2;

        /// <summary>
        /// Second operand expression. Equals checks it last, after item1 and item2, so a difference
        /// here is seen only when both earlier fields already matched.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Expression item3;

        /// <summary>
        /// DynamicDependency tells the trimmer to keep Expr's public and non-public fields and
        /// properties whenever this constructor is kept. The base(0) argument is this case's
        /// number. Equals compares _tag before it casts, so each case class must pass a number no
        /// other case uses; BinaryOperation passes 1.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
        internal Assignment(Expression item1, Operators.AssignmentOperator item2, Expression item3) : base(0) {
          // The values are stored as given, with no null checks. They cannot change afterwards, so
          // an expression's equality with another one stays fixed once it is built.
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
        }
        /// <summary>
        /// CompilationMapping marks Item1 as field 0 of union case 0, matching the 0 passed to the
        /// base constructor, so F# reflection can map the property back to this case's first field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Expression Item1 {
          [DebuggerNonUserCode]
          get {
            return item1;
          }
        }
        /// <summary>
        /// Field 1 of case 0: read-only access to the assignment operator stored in item2.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public Operators.AssignmentOperator Item2 {
          [DebuggerNonUserCode]
          get {
            return item2;
          }
        }
        /// <summary>
        /// Field 2 of case 0: read-only access to the second operand stored in item3.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        [DebuggerNonUserCode]
        public Expression Item3 {
          [DebuggerNonUserCode]
          get {
            return item3;
          }
        }
      }
      /// <summary>Binary Operation.</summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Expr.BinaryOperationDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public partial class BinaryOperation : Expr {
        /// <summary>
        /// Left operand of the binary operation. Like Assignment, it is compared through its own
        /// Equals and must be non-null when instances are compared.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Expression item1;

        /// <summary>
        /// Operator of the binary operation, compared through generic equality in both Equals
        /// methods.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Operators.BinaryOperator item2;

        /// <summary>
        /// Right operand, checked only after item1 and the operator have matched.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Expression item3;

        /// <summary>
        /// Passes case number 1. An Assignment and a BinaryOperation with identical operand values
        /// still differ because their tags are 0 and 1.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
        internal BinaryOperation(Expression item1, Operators.BinaryOperator item2, Expression item3) : base(1) {
          // Stored once and never reassigned; the Equals methods read these fields directly rather
          // than through properties.
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
        }
      }

      /// <summary>
      /// Structural equality driven by an external comparer. Nested expressions receive comp
      /// through their own Equals, and lists, options, tuples and operators receive it through
      /// GenericEqualityWithComparerIntrinsic, so the comparer's rules apply at every depth of the
      /// tree.
      /// </summary>
      public bool Equals(Expr obj, IEqualityComparer comp) {
        if (this == null) {
          return !(obj != null);
        }
        else {
          // A null argument never equals an existing expression.
          if (obj == null) { return false; }
          else {
            // The other side's tag is read once. Comparing tags first lets mismatched cases fail
            // without any cast.
            var objTag = obj._tag;
            // The casts inside the switch are valid only because both tags match here. For
            // example, an Assignment (tag 0) against a BinaryOperation (tag 1) skips the switch
            // and reaches the final return false.
            if (_tag == objTag) {
              switch(Tag){
                // Fields are compared in declaration order, item1, item2, then item3, and each
                // check returns false at the first mismatch, so later fields are not visited.
                case AST.Expr.Tags.Assignment: {
                  var self = (Expr.Assignment)this;
                  var other = (Expr.Assignment)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  // The operator is compared with the caller's comparer passed through, rather
                  // than with its default equality.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Operators.AssignmentOperator>(comp, self.item2, other.item2)) { return false; };
                  if (!self.item3.Equals(other.item3, comp)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.BinaryOperation: {
                  var self = (Expr.BinaryOperation)this;
                  var other = (Expr.BinaryOperation)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Operators.BinaryOperator>(comp, self.item2, other.item2)) { return false; };
                  if (!self.item3.Equals(other.item3, comp)) { return false; };
                  return true;
                }
                // In this case the operator comes first and the operand second, the reverse of
                // UnaryPostfixOperation, so the field order follows each case's own layout.
                case AST.Expr.Tags.UnaryPrefixOperation: {
                  var self = (Expr.UnaryPrefixOperation)this;
                  var other = (Expr.UnaryPrefixOperation)obj;
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Operators.UnaryPrefixOperator>(comp, self.item1, other.item1)) { return false; };
                  if (!self.item2.Equals(other.item2, comp)) { return false; };
                  return true;
                }
                // The operand expression is checked first, then the postfix operator.
                case AST.Expr.Tags.UnaryPostfixOperation: {
                  var self = (Expr.UnaryPostfixOperation)this;
                  var other = (Expr.UnaryPostfixOperation)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Operators.UnaryPostfixOperator>(comp, self.item2, other.item2)) { return false; };
                  return true;
                }
                // The callee expression is compared first. The argument list is compared only if
                // the callee matched.
                case AST.Expr.Tags.FunctionCall: {
                  var self = (Expr.FunctionCall)this;
                  var other = (Expr.FunctionCall)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  // List equality is element by element, with lengths also required to match.
                  // Arguments [a; b] against [a] give false even though the first element matches.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Expression>>(comp, self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.FieldAccess: {
                  var self = (Expr.FieldAccess)this;
                  var other = (Expr.FieldAccess)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  // Static string.Equals compares ordinally and treats two null names as equal. It
                  // does not use comp, so the comparer never affects field-name comparison.
                  if (!string.Equals(self.item2, other.item2)) { return false; };
                  return true;
                }
                // The fields are the same as in FieldAccess, but the tags differ. A FieldAccess
                // and a NullSafeFieldAccess with the same target and name are therefore never
                // equal.
                case AST.Expr.Tags.NullSafeFieldAccess: {
                  var self = (Expr.NullSafeFieldAccess)this;
                  var other = (Expr.NullSafeFieldAccess)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  if (!string.Equals(self.item2, other.item2)) { return false; };
                  return true;
                }
                // Both fields are expressions, and each is compared recursively with comp passed
                // through.
                case AST.Expr.Tags.SubscriptAccess: {
                  var self = (Expr.SubscriptAccess)this;
                  var other = (Expr.SubscriptAccess)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  if (!self.item2.Equals(other.item2, comp)) { return false; };
                  return true;
                }
                // A Lambda is compared through its three fields: a list of name and optional
                // type-reference pairs, an optional type reference, and a statement list. None of
                // these is compared by reference.
                case AST.Expr.Tags.Lambda: {
                  var self = (Expr.Lambda)this;
                  var other = (Expr.Lambda)obj;
                  // Tuples are compared component by component. A pair whose type reference is
                  // None differs from a pair with the same name and Some type reference.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Tuple<string, FSharpOption<TypeReference>>>>(comp, self.item1, other.item1)) { return false; };
                  // For this option, None matches only None, and a Some value matches only a Some
                  // whose content is equal.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<TypeReference>>(comp, self.item2, other.item2)) { return false; };
                  // The statement lists are compared element by element, so equality goes down
                  // through the whole body of the lambda.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Statement>>(comp, self.item3, other.item3)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.List: {
                  var self = (Expr.List)this;
                  var other = (Expr.List)obj;
                  // The list payload is compared element by element, so element order matters.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Expression>>(comp, self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.RecordConstructor: {
                  var self = (Expr.RecordConstructor)this;
                  var other = (Expr.RecordConstructor)obj;
                  // Order matters for these name and expression pairs. [("a", x); ("b", y)] does
                  // not equal [("b", y); ("a", x)], even though both hold the same pairs.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Tuple<string, Expression>>>(comp, self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.RecordLiteral: {
                  var self = (Expr.RecordLiteral)this;
                  var other = (Expr.RecordLiteral)obj;
                  // The leading expression must match before the list of name and expression pairs
                  // is examined.
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Tuple<string, Expression>>>(comp, self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.MapLiteral: {
                  var self = (Expr.MapLiteral)this;
                  var other = (Expr.MapLiteral)obj;
                  // The key and value pairs are compared in list order as tuples, so the same
                  // entries in a different order are unequal.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Tuple<Expression, Expression>>>(comp, self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.Var: {
                  var self = (Expr.Var)this;
                  var other = (Expr.Var)obj;
                  // The single field is compared by calling its own Equals with comp.
                  if (!self.item.Equals(other.item, comp)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.WithValues: {
                  var self = (Expr.WithValues)this;
                  var other = (Expr.WithValues)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  // This pair list is compared the same way as in RecordLiteral: in order, with
                  // both the name and the expression required to match.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Tuple<string, Expression>>>(comp, self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.IsTypeOf: {
                  var self = (Expr.IsTypeOf)this;
                  var other = (Expr.IsTypeOf)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  if (!self.item2.Equals(other.item2, comp)) { return false; };
                  // The third field is an optional string, checked only after both leading fields
                  // matched. None and Some "" are unequal.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, self.item3, other.item3)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.CastOperation: {
                  var self = (Expr.CastOperation)this;
                  var other = (Expr.CastOperation)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  // The cast's two fields are both compared through their own Equals.
                  if (!self.item2.Equals(other.item2, comp)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.TypeOfExpr: {
                  var self = (Expr.TypeOfExpr)this;
                  var other = (Expr.TypeOfExpr)obj;
                  if (!self.item.Equals(other.item, comp)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.StringLiteral: {
                  var self = (Expr.StringLiteral)this;
                  var other = (Expr.StringLiteral)obj;
                  // The result is returned directly instead of through the early-return pattern
                  // used elsewhere. The comparison is ordinal, and comp is not consulted.
                  return string.Equals(self.item, other.item);
                }
                case AST.Expr.Tags.IntegerLiteral: {
                  var self = (Expr.IntegerLiteral)this;
                  var other = (Expr.IntegerLiteral)obj;
                  // The literal's value type decides equality through its own Equals(…, comp)
                  // overload.
                  if (!self.item.Equals(other.item, comp)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.RealLiteral: {
                  var self = (Expr.RealLiteral)this;
                  var other = (Expr.RealLiteral)obj;
                  // Same delegation as IntegerLiteral, so the comparer passed in can affect how
                  // the two values are judged.
                  if (!self.item.Equals(other.item, comp)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.BoolLiteral: {
                  var self = (Expr.BoolLiteral)this;
                  var other = (Expr.BoolLiteral)obj;
                  // The two values are compared directly with !=, without using comp.
                  if (self.item != other.item) { return false; };
                  return true;
                }
                // The payload type is the same as in List, but the tags differ, so a ListLiteral
                // never equals a List with the same elements.
                case AST.Expr.Tags.ListLiteral: {
                  var self = (Expr.ListLiteral)this;
                  var other = (Expr.ListLiteral)obj;
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Expression>>(comp, self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.InterpolatedStringLiteral: {
                  var self = (Expr.InterpolatedStringLiteral)this;
                  var other = (Expr.InterpolatedStringLiteral)obj;
                  // The string part is compared ordinally first; the expression list is compared
                  // only if it matches.
                  if (!string.Equals(self.item1, other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<Expression>>(comp, self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.WhenExpression: {
                  var self = (Expr.WhenExpression)this;
                  var other = (Expr.WhenExpression)obj;
                  if (!self.item1.Equals(other.item1, comp)) { return false; };
                  // The subject expression must match before the clause lists are compared element
                  // by element.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpList<WhenClause>>(comp, self.item2, other.item2)) { return false; };
                  return true;
                }
                // Any tag without a case above reaches this point. With matching tags and no
                // fields compared, such values count as equal.
                default:
                  return true;
              }
            };

            // Reached only when the tags differ.
            return false;
          }
        }
      }
      /// <summary>
      /// The as cast turns any non-Expr argument into null, which the typed overload then rejects
      /// with false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        return this.Equals(obj as Expr, comp);
      }
      /// <summary>
      /// The same walk as the comparer overload, but with no comparer passed. Nested expressions
      /// use their plain Equals, and other fields use GenericEqualityERIntrinsic, the library's
      /// equivalence-relation equality, under which a floating-point NaN equals itself.
      /// </summary>
      public bool Equals(Expr obj) {
        if (this == null) {
          return !(obj != null);
        }
        else {
          if (obj == null) { return false; }
          else {
            var objTag = obj._tag;
            // The same tag guard as in the comparer overload protects the casts in each case
            // below.
            if (_tag == objTag) {
              switch(Tag){
                case AST.Expr.Tags.Assignment: {
                  var self = (Expr.Assignment)this;
                  var other = (Expr.Assignment)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  // ER equality is used here instead of a comparer-driven check. The result does
                  // not depend on any outside comparer.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.AssignmentOperator>(self.item2, other.item2)) { return false; };
                  if (!self.item3.Equals(other.item3)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.BinaryOperation: {
                  var self = (Expr.BinaryOperation)this;
                  var other = (Expr.BinaryOperation)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.BinaryOperator>(self.item2, other.item2)) { return false; };
                  if (!self.item3.Equals(other.item3)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.UnaryPrefixOperation: {
                  var self = (Expr.UnaryPrefixOperation)this;
                  var other = (Expr.UnaryPrefixOperation)obj;
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.UnaryPrefixOperator>(self.item1, other.item1)) { return false; };
                  if (!self.item2.Equals(other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.UnaryPostfixOperation: {
                  var self = (Expr.UnaryPostfixOperation)this;
                  var other = (Expr.UnaryPostfixOperation)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.UnaryPostfixOperator>(self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.FunctionCall: {
                  var self = (Expr.FunctionCall)this;
                  var other = (Expr.FunctionCall)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  // The argument lists are compared element by element with ER semantics, so lists
                  // of different lengths are unequal.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Expression>>(self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.FieldAccess: {
                  var self = (Expr.FieldAccess)this;
                  var other = (Expr.FieldAccess)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  // The field names are compared ordinally, exactly as in the comparer overload.
                  if (!string.Equals(self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.NullSafeFieldAccess: {
                  var self = (Expr.NullSafeFieldAccess)this;
                  var other = (Expr.NullSafeFieldAccess)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!string.Equals(self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.SubscriptAccess: {
                  var self = (Expr.SubscriptAccess)this;
                  var other = (Expr.SubscriptAccess)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!self.item2.Equals(other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.Lambda: {
                  var self = (Expr.Lambda)this;
                  var other = (Expr.Lambda)obj;
                  // The parameter pairs, the optional type reference and the body statements are
                  // each compared with ER equality in turn, and the first mismatch ends the check.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<string, FSharpOption<TypeReference>>>>(self.item1, other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<TypeReference>>(self.item2, other.item2)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Statement>>(self.item3, other.item3)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.List: {
                  var self = (Expr.List)this;
                  var other = (Expr.List)obj;
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Expression>>(self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.RecordConstructor: {
                  var self = (Expr.RecordConstructor)this;
                  var other = (Expr.RecordConstructor)obj;
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<string, Expression>>>(self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.RecordLiteral: {
                  var self = (Expr.RecordLiteral)this;
                  var other = (Expr.RecordLiteral)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<string, Expression>>>(self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.MapLiteral: {
                  var self = (Expr.MapLiteral)this;
                  var other = (Expr.MapLiteral)obj;
                  // The map entries are compared as ordered pairs. Swapping two entries makes
                  // otherwise identical literals unequal.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<Expression, Expression>>>(self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.Var: {
                  var self = (Expr.Var)this;
                  var other = (Expr.Var)obj;
                  if (!self.item.Equals(other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.WithValues: {
                  var self = (Expr.WithValues)this;
                  var other = (Expr.WithValues)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<string, Expression>>>(self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.IsTypeOf: {
                  var self = (Expr.IsTypeOf)this;
                  var other = (Expr.IsTypeOf)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!self.item2.Equals(other.item2)) { return false; };
                  // An optional string compared with ER equality: None equals only None.
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(self.item3, other.item3)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.CastOperation: {
                  var self = (Expr.CastOperation)this;
                  var other = (Expr.CastOperation)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!self.item2.Equals(other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.TypeOfExpr: {
                  var self = (Expr.TypeOfExpr)this;
                  var other = (Expr.TypeOfExpr)obj;
                  if (!self.item.Equals(other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.StringLiteral: {
                  var self = (Expr.StringLiteral)this;
                  var other = (Expr.StringLiteral)obj;
                  // The string payloads decide the result directly, with ordinal comparison.
                  return string.Equals(self.item, other.item);
                }
                case AST.Expr.Tags.IntegerLiteral: {
                  var self = (Expr.IntegerLiteral)this;
                  var other = (Expr.IntegerLiteral)obj;
                  if (!self.item.Equals(other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.RealLiteral: {
                  var self = (Expr.RealLiteral)this;
                  var other = (Expr.RealLiteral)obj;
                  // The payload's own parameterless Equals decides equality here, not the
                  // comparer-aware overload used in the other method.
                  if (!self.item.Equals(other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.BoolLiteral: {
                  var self = (Expr.BoolLiteral)this;
                  var other = (Expr.BoolLiteral)obj;
                  // A direct comparison of the two payload values.
                  if (self.item != other.item) { return false; };
                  return true;
                }
                case AST.Expr.Tags.ListLiteral: {
                  var self = (Expr.ListLiteral)this;
                  var other = (Expr.ListLiteral)obj;
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Expression>>(self.item, other.item)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.InterpolatedStringLiteral: {
                  var self = (Expr.InterpolatedStringLiteral)this;
                  var other = (Expr.InterpolatedStringLiteral)obj;
                  if (!string.Equals(self.item1, other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Expression>>(self.item2, other.item2)) { return false; };
                  return true;
                }
                case AST.Expr.Tags.WhenExpression: {
                  var self = (Expr.WhenExpression)this;
                  var other = (Expr.WhenExpression)obj;
                  if (!self.item1.Equals(other.item1)) { return false; };
                  if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<WhenClause>>(self.item2, other.item2)) { return false; };
                  return true;
                }
                // As in the comparer overload, a tag without a case here is equal to another value
                // with the same tag.
                default:
                  return true;
              }
            };

            // Tags differ, so the two values are different union cases.
            return false;
          }
        }
      }
      /// <summary>
      /// This method is sealed, so no case class can replace it. Every call to object.Equals on an
      /// expression goes through the typed Equals above.
      /// </summary>
      public sealed override bool Equals(object obj) {
        // A non-Expr or null argument becomes null after the cast and compares as unequal to this
        // expression.
        return this.Equals(obj as Expr);
      }
    }
  }
}
