/*
 * Gives the semantic tree's Expr union value equality and declares most of its cases as nested
 * subclasses. Each case keeps readonly fields that its internal constructor sets once, and that
 * constructor passes a fixed tag number to the Expr base. The object overloads of Equals narrow
 * the argument to Expr and hand it on. The typed Equals rejects nulls and mismatched tags, then
 * switches on the tag and compares both sides' fields in declaration order, stopping at the first
 * difference. Child expressions use their own Equals, while lists, options, operators, types and
 * literal values use F# generic equality, so whole subtrees are compared structurally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  public static partial class SemTree
  {
    public partial class Expr : IEquatable<Expr>, IStructuralEquatable, IComparable<Expr>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// IStructuralEquatable overload. A null argument or one of another type gives false. An Expr
      /// is passed on, with the same comparer, to the Equals(Expr, IEqualityComparer) overload.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        Expr expr;

        // The as-cast yields null both for a null argument and for an object of another type, so
        // this one test rejects both before any Expr member is touched.
        if ((expr = obj as DyScriptCompiler.SemTree.Expr) != null)
        {
          return this.Equals(expr, comp);
        }
        else
        {
          return false;
        }
      }

      /// <summary>
      /// Typed equality. It serves the object override and the recursive Equals calls on child
      /// expressions. It runs in three steps: null checks, a tag comparison, then a field-by-field
      /// walk for the matching case. Example: Boolean(true) against Boolean(true) passes the tag
      /// test with 3 on both sides and returns the bool comparison, true. Boolean(true) against an
      /// Integer stops at the tags, 3 against 2, and returns false without reading a field.
      /// </summary>
      public bool Equals(Expr obj)
      {
        {
          // When the receiver is null, the else branch at the end decides, and it counts a null
          // receiver as equal only to a null argument.
          if (this != null)
          {
            Expr expr;

            // With a non-null receiver, a null argument skips every comparison and reaches the
            // false further down.
            if ((expr = obj) != null)
            {
              // Reading the raw _tag fields of both sides first lets differing cases be rejected
              // before any cast, so no cast below can see a foreign case.
              int _tag = this._tag;
              int _tag_ = expr._tag;

              if (_tag == _tag_)
              {
                // The switch uses this side's tag only. Both tags are already known to match, and
                // each case class passes one fixed tag to the base constructor, so casting either
                // side to the case's class cannot fail.
                switch (this.Tag)
                {
                  // Static string.Equals compares ordinally, character by character, and accepts
                  // nulls: two null strings count as equal, and a null against a non-null string
                  // does not.
                  case SemTree.Expr.Tags.String:
                    {
                      Expr.String obj_ = (Expr.String)this;
                      Expr.String item = ((Expr.String)expr);
                      var item1 = obj_.item;
                      var item1_ = item.item;
                      return string.Equals(item1, item1_);
                    }
                  // The string field is checked first. The expression list is read only when the
                  // strings match, so a mismatch there never walks the list.
                  case SemTree.Expr.Tags.InterpolatedString:
                    {
                      Expr.InterpolatedString obj_ = (Expr.InterpolatedString)this;
                      Expr.InterpolatedString item = ((Expr.InterpolatedString)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      if (string.Equals(item1, item1_))
                      {
                        var item2 = obj_.item2;
                        var item2_ = item.item2;
                        // GenericEqualityERIntrinsic is F# structural equality in
                        // equivalence-relation mode, where a floating-point NaN counts as equal to
                        // itself, so Equals stays reflexive for such values nested in the compared
                        // data. On lists it walks both element by element: different lengths or
                        // orders give false, and two empty lists are equal.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Expression>>(item2, item2_);
                      }
                      else
                      {
                        return false;
                      }
                    }
                  // The integer literal value is compared structurally by F# generic equality, so
                  // two separately built but equal values match.
                  case SemTree.Expr.Tags.Integer:
                    {
                      Expr.Integer obj_ = (Expr.Integer)this;
                      Expr.Integer item = ((Expr.Integer)expr);
                      var item1 = obj_.item;
                      var item1_ = item.item;
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.IntegerLiteralValue>(item1, item1_);
                    }
                  // A plain bool comparison; the primitive field needs no generic equality.
                  case SemTree.Expr.Tags.Boolean:
                    {
                      Expr.Boolean obj_ = (Expr.Boolean)this;
                      Expr.Boolean item = ((Expr.Boolean)expr);
                      var item1 = obj_.item;
                      var item1_ = item.item;
                      return item1 == item1_;
                    }
                  // Real literal values go through the same ER-mode generic equality. Any NaN held
                  // inside them therefore still equals itself, and an expression holding one
                  // remains equal to itself.
                  case SemTree.Expr.Tags.Real:
                    {
                      Expr.Real obj_ = (Expr.Real)this;
                      Expr.Real item = ((Expr.Real)expr);
                      var item1 = obj_.item;
                      var item1_ = item.item;
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.RealLiteralValue>(item1, item1_);
                    }
                  // Element expressions are compared pairwise in list order, so a list of a then b
                  // differs from a list of b then a, and any two empty lists are equal.
                  case SemTree.Expr.Tags.List:
                    {
                      Expr.List obj_ = (Expr.List)this;
                      Expr.List item = ((Expr.List)expr);
                      var item1 = obj_.item;
                      var item1_ = item.item;
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Expression>>(item1, item1_);
                    }
                  // Three fields are checked in order: left operand, operator, right operand. The
                  // first mismatch returns false, so the right operand is compared only when the
                  // other two already match. Operands are compared with their own Equals, which
                  // recurses through the subtrees, so cost grows with how much of the two trees
                  // matches before a difference.
                  case SemTree.Expr.Tags.BinaryOperation:
                    {
                      Expr.BinaryOperation obj_ = (Expr.BinaryOperation)this;
                      Expr.BinaryOperation item = ((Expr.BinaryOperation)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      {
                        if (item1.Equals(item1_))
                        {
                          var item2 = obj_.item2;
                          var item2_ = item.item2;

                          // The operator is compared with F# generic equality, after the left
                          // operand and before the right one.
                          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.BinaryOperator>(item2, item2_))
                          {
                            var item3 = obj_.item3;
                            var item3_ = item.item3;
                            return item3.Equals(item3_);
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
                    }
                  // The operator comes first and the operand second, the reverse of the postfix
                  // case. Each case follows the field order of its own class.
                  case SemTree.Expr.Tags.UnaryPrefixOperation:
                    {
                      Expr.UnaryPrefixOperation obj_ = (Expr.UnaryPrefixOperation)this;
                      Expr.UnaryPrefixOperation item = ((Expr.UnaryPrefixOperation)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      // A differing prefix operator returns false before the operand subtree is
                      // compared at all.
                      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.UnaryPrefixOperator>(item1, item1_))
                      {
                        var item2 = obj_.item2;
                        var item2_ = item.item2;
                        return item2.Equals(item2_);
                      }
                      else
                      {
                        return false;
                      }
                    }
                  // The operand comes first and the postfix operator second, following the item1
                  // and item2 order of UnaryPostfixOperation.
                  case SemTree.Expr.Tags.UnaryPostfixOperation:
                    {
                      Expr.UnaryPostfixOperation obj_ = (Expr.UnaryPostfixOperation)this;
                      Expr.UnaryPostfixOperation item = ((Expr.UnaryPostfixOperation)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      {
                        if (item1.Equals(item1_))
                        {
                          var item2 = obj_.item2;
                          var item2_ = item.item2;
                          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.UnaryPostfixOperator>(item2, item2_);
                        }
                        else
                        {
                          return false;
                        }
                      }
                    }
                  // Four fields are compared in sequence: the expression, an optional bool, a
                  // DynamicType and an optional string. Option equality counts None equal only to
                  // None and compares Some values by content. So Some(false) differs from None,
                  // and Some("x") differs from Some("y"), even when the first two fields match.
                  case SemTree.Expr.Tags.IsTypeCheck:
                    {
                      Expr.IsTypeCheck obj_ = (Expr.IsTypeCheck)this;
                      Expr.IsTypeCheck item = ((Expr.IsTypeCheck)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      {
                        if (item1.Equals(item1_))
                        {
                          var item2 = obj_.item2;
                          var item2_ = item.item2;

                          // The optional bool is compared before the type, so a type comparison
                          // happens only after the expression and this option both match.
                          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<bool>>(item2, item2_))
                          {
                            var item3 = obj_.item3;
                            var item3_ = item.item3;

                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(item3, item3_))
                            {
                              var item4 = obj_.item4;
                              var item4_ = item.item4;
                              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(item4, item4_);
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
                          return false;
                        }
                      }
                    }
                  // The expression is compared before the target DynamicType; the type is read
                  // only when the expressions are equal.
                  case SemTree.Expr.Tags.TypeCast:
                    {
                      Expr.TypeCast obj_ = (Expr.TypeCast)this;
                      Expr.TypeCast item = ((Expr.TypeCast)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      {
                        if (item1.Equals(item1_))
                        {
                          var item2 = obj_.item2;
                          var item2_ = item.item2;
                          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(item2, item2_);
                        }
                        else
                        {
                          return false;
                        }
                      }
                    }
                  // Both fields are compared with their own Equals. The second is visited only
                  // when the first matches.
                  case SemTree.Expr.Tags.Assignment:
                    {
                      Expr.Assignment obj_ = (Expr.Assignment)this;
                      Expr.Assignment item = ((Expr.Assignment)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      {
                        if (item1.Equals(item1_))
                        {
                          var item2 = obj_.item2;
                          var item2_ = item.item2;
                          return item2.Equals(item2_);
                        }
                        else
                        {
                          return false;
                        }
                      }
                    }
                  // The only field is compared with its own Equals, so the result depends entirely
                  // on that type's equality.
                  case SemTree.Expr.Tags.Var:
                    {
                      Expr.Var obj_ = (Expr.Var)this;
                      Expr.Var item = ((Expr.Var)expr);
                      var item1 = obj_.item;
                      var item1_ = item.item;
                      return item1.Equals(item1_);
                    }
                  // The first field is compared before the argument list. The lists are then
                  // walked element by element, so argument count and order both matter.
                  case SemTree.Expr.Tags.FunctionCall:
                    {
                      Expr.FunctionCall obj_ = (Expr.FunctionCall)this;
                      Expr.FunctionCall item = ((Expr.FunctionCall)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;
                      {
                        if (item1.Equals(item1_))
                        {
                          var item2 = obj_.item2;
                          var item2_ = item.item2;
                          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Expression>>(item2, item2_);
                        }
                        else
                        {
                          return false;
                        }
                      }
                    }
                  // The first field is compared structurally; the string that follows is compared
                  // ordinally and only when the first matches.
                  case SemTree.Expr.Tags.MemberAccess:
                    {
                      Expr.MemberAccess obj_ = (Expr.MemberAccess)this;
                      Expr.MemberAccess item = ((Expr.MemberAccess)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;

                      if (item1.Equals(item1_))
                      {
                        var item2 = obj_.item2;
                        var item2_ = item.item2;
                        return string.Equals(item2, item2_);
                      }
                      else
                      {
                        return false;
                      }
                    }
                  // The record type must match before the field list is compared. The list holds
                  // name and expression pairs compared as tuples in list order, so the same fields
                  // listed in another order make two literals unequal.
                  case SemTree.Expr.Tags.RecordLiteral:
                    {
                      Expr.RecordLiteral obj_ = (Expr.RecordLiteral)this;
                      Expr.RecordLiteral item = ((Expr.RecordLiteral)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;

                      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.RecordTy>(item1, item1_))
                      {
                        var item2 = obj_.item2;
                        var item2_ = item.item2;
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<string, Expression>>>(item2, item2_);
                      }
                      else
                      {
                        return false;
                      }
                    }
                  // Key and value pairs are compared in list order as tuples, so two literals with
                  // the same entries in a different order are unequal.
                  case SemTree.Expr.Tags.MapLiteral:
                    {
                      Expr.MapLiteral obj_ = (Expr.MapLiteral)this;
                      Expr.MapLiteral item = ((Expr.MapLiteral)expr);
                      var item1 = obj_.item;
                      var item1_ = item.item;
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<Expression, Expression>>>(item1, item1_);
                    }
                  // The enum type is compared first, then the string after it, ordinally.
                  case SemTree.Expr.Tags.EnumLiteral:
                    {
                      Expr.EnumLiteral obj_ = (Expr.EnumLiteral)this;
                      Expr.EnumLiteral item = ((Expr.EnumLiteral)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;

                      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.EnumType>(item1, item1_))
                      {
                        var item2 = obj_.item2;
                        var item2_ = item.item2;
                        return string.Equals(item2, item2_);
                      }
                      else
                      {
                        return false;
                      }
                    }
                  // The expression is compared first, then the clause list in order. Clause count
                  // and sequence both affect the result.
                  case SemTree.Expr.Tags.WhenExpression:
                    {
                      Expr.WhenExpression obj_ = (Expr.WhenExpression)this;
                      Expr.WhenExpression item = ((Expr.WhenExpression)expr);
                      var item1 = obj_.item1;
                      var item1_ = item.item1;

                      {
                        if (item1.Equals(item1_))
                        {
                          var item2 = obj_.item2;
                          var item2_ = item.item2;
                          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<WhenClause>>(item2, item2_);
                        }
                        else
                        {
                          return false;
                        }
                      }
                    }
                  // A tag with no case above is decided by the tag match alone: no fields are read
                  // and the result is true.
                  default:
                    {
                      return true;
                    }
                }
              }
              else
              {
                // Different tags mean different cases, so the fields are never inspected.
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
            // Reached only when the receiver itself is null.
            return obj is null;
          }
        }
      }

      /// <summary>
      /// Sealed object override. Anything that is not an Expr, null included, returns false;
      /// otherwise the typed Equals decides. Being sealed, no case class can replace this rule. Any
      /// hash code for Expr must agree with it and give equal hashes to expressions this method
      /// calls equal.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        {
          Expr expr;

          // The same as-cast pattern as the comparer overload: one null test covers a null
          // argument and one of an unrelated type.
          if ((expr = obj as DyScriptCompiler.SemTree.Expr) != null)
          {
            return this.Equals(expr);
          }
          else
          {
            return false;
          }
        }
      }

      /// <summary>
      /// Case holding a single string, built with tag 0. The debugger displays it through the view
      /// type named in DebuggerTypeProxy and uses the string from __DebugDisplay as its summary
      /// line.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.StringExprView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class String : Expr
      {
        /// <summary>
        /// Hidden from the debugger so that only the Item property shows up. Equals reads this
        /// field directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// DynamicDependency keeps the public and non-public fields and properties of Expr from
        /// being trimmed away for as long as this constructor is kept.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal String(string item) : base(0)
        {
          // Assigned only here. The field is readonly, so the value that Equals compares cannot
          // change after construction.
          this.item = item;
        }

        /// <summary>
        /// CompilationMapping marks this property as field 0 of union case 0. F# reflection reads
        /// this mapping to list a case's fields in order.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case holding a string and a list of expressions, built with tag 1. Equals compares the
      /// string before the list.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.InterpolatedStringExprView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class InterpolatedString : Expr
      {
        /// <summary>
        /// Compared ordinally by Equals, ahead of the list in item2.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string item1;

        /// <summary>
        /// Compared element by element through F# list equality, and only when item1 matches.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Expression> item2;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal InterpolatedString(string item1, FSharpList<Expression> item2) : base(1)
        {
          this.item1 = item1;
          this.item2 = item2;
        }

        /// <summary>
        /// Field indices 0 and 1 under tag 1 give the order in which F# reflection reports this
        /// case's fields.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public string Item1
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item1;
          }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<Expression> Item2
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item2;
          }
        }
      }

      /// <summary>
      /// Case holding an AST.IntegerLiteralValue, built with tag 2.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.IntegerExprView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class Integer : Expr
      {
        /// <summary>
        /// Compared by F# generic equality, so equality depends on that type's structural equality
        /// rather than on reference identity.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly AST.IntegerLiteralValue item;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Integer(AST.IntegerLiteralValue item) : base(2)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of union case 2.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.IntegerLiteralValue Item
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case holding a bool, built with tag 3. It is the one case whose field Equals compares with
      /// the == operator directly.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.BooleanExprView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class Boolean : Expr
      {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool item;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Boolean(bool item) : base(3)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of union case 3.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Item
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case holding an AST.RealLiteralValue, built with tag 4.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.RealExprView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class Real : Expr
      {
        /// <summary>
        /// Compared in ER mode, so any NaN inside counts as equal to itself during Equals.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly AST.RealLiteralValue item;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Real(AST.RealLiteralValue item) : base(4)
        {
          this.item = item;
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public AST.RealLiteralValue Item
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case holding a list of expressions, built with tag 5. Its debugger view is ListCase.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.ListCase))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class List : Expr
      {
        /// <summary>
        /// Element order and length both count in Equals; an empty list equals only another empty
        /// list.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Expression> item;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal List(FSharpList<Expression> item) : base(5)
        {
          this.item = item;
        }

        /// <summary>
        /// Field 0 of union case 5.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<Expression> Item
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case with two expressions around a binary operator, built with tag 7. Equals compares the
      /// three fields in their declared order and stops at the first mismatch.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.BinaryCase))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class BinaryOperation : Expr
      {
        /// <summary>
        /// Compared first by Equals, with the Expression type's own Equals.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::DyScriptCompiler.SemTree.Expression item1;

        /// <summary>
        /// Compared by F# generic equality, and only when item1 matches.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::DyScriptCompiler.Operators.BinaryOperator item2;

        /// <summary>
        /// Compared last, so this subtree is visited only when the left operand and the operator
        /// both match.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::DyScriptCompiler.SemTree.Expression item3;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal BinaryOperation(global::DyScriptCompiler.SemTree.Expression item1, global::DyScriptCompiler.Operators.BinaryOperator item2, global::DyScriptCompiler.SemTree.Expression item3) : base(7)
        {
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
        }

        /// <summary>
        /// Field indices 0, 1 and 2 under tag 7 follow the constructor's parameter order.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::DyScriptCompiler.SemTree.Expression Item1
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item1;
          }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::DyScriptCompiler.Operators.BinaryOperator Item2
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item2;
          }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::DyScriptCompiler.SemTree.Expression Item3
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item3;
          }
        }
      }

      /// <summary>
      /// Case pairing a prefix operator with one expression, built with tag 8. The operator is
      /// stored, and compared, before the operand.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.UnaryPrefixCase))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class UnaryPrefixOperation : Expr
      {
        /// <summary>
        /// Compared first, by F# generic equality.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::DyScriptCompiler.Operators.UnaryPrefixOperator item1;

        /// <summary>
        /// Compared with its own Equals, and only when the operators match.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::DyScriptCompiler.SemTree.Expression item2;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UnaryPrefixOperation(global::DyScriptCompiler.Operators.UnaryPrefixOperator item1, global::DyScriptCompiler.SemTree.Expression item2) : base(8)
        {
          this.item1 = item1;
          this.item2 = item2;
        }

        /// <summary>
        /// Field 0 of union case 8.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::DyScriptCompiler.Operators.UnaryPrefixOperator Item1
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item1;
          }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::DyScriptCompiler.SemTree.Expression Item2
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item2;
          }
        }
      }

      /// <summary>
      /// Case pairing one expression with a postfix operator, built with tag 9. Here the operand
      /// comes first in both storage and comparison.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.UnaryPostfixCase))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class UnaryPostfixOperation : Expr
      {
        /// <summary>
        /// Compared first, with its own Equals.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::DyScriptCompiler.SemTree.Expression item1;

        /// <summary>
        /// Compared by F# generic equality after the operand.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Operators.UnaryPostfixOperator item2;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UnaryPostfixOperation(global::DyScriptCompiler.SemTree.Expression item1, Operators.UnaryPostfixOperator item2) : base(9)
        {
          this.item1 = item1;
          this.item2 = item2;
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::DyScriptCompiler.SemTree.Expression Item1
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item1;
          }
        }

        /// <summary>
        /// Field 1 of union case 9.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public Operators.UnaryPostfixOperator Item2
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get
          {
            return this.item2;
          }
        }
      }

      [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.SemTree.Expr.IsTypeCheckCase))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      public partial class IsTypeCheck : Expr
      {
        /// <summary>
        /// First of four fields compared in order by Equals, and the only one compared with its own
        /// Equals rather than generic equality.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::DyScriptCompiler.SemTree.Expression item1;

        /// <summary>
        /// Optional bool. None and Some(false) differ in Equals, and both differ from Some(true).
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<bool> item2;

        /// <summary>
        /// Compared by F# generic equality once item1 and item2 both match.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Types.DynamicType item3;

        /// <summary>
        /// Optional string, compared last. None matches only None, and Some values match by
        /// content.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<string> item4;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.SemTree.Expr))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IsTypeCheck(global::DyScriptCompiler.SemTree.Expression item1, FSharpOption<bool> item2, Types.DynamicType item3, FSharpOption<string> item4) : base(10)
        {
          // All four fields are assigned once here and only read afterwards, so the values Equals
          // compares stay fixed for the life of the instance.
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
          this.item4 = item4;
        }
      }
    }
  }
}
