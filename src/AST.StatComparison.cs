/*
 * Implements structural comparison, equality and hashing for the ComplexTrait and Stat unions and
 * for FunctionDeclaration, built on F# LanguagePrimitives. Each union method picks a case by Tag,
 * casts both operands to that case and compares fields in order, returning the first nonzero
 * result. Among these case-switching methods, only CompareComplexTraitWithComparer and
 * ComplexTraitEquals check the tags themselves, so the others expect the caller to have matched
 * them already. The Stat code has two sets of methods. One set uses GenericComparer. The other
 * takes a comparer and shares StatFields, so comparison, hashing and equality all walk the same
 * field values. CompareFunctionDeclarationRest hands its zero case to the comparer form.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler
{
  public static partial class AST
  {
    /// <summary>
    /// Compares two traits of one case with the F# generic comparer. obj is cast to this's case
    /// without a tag check, so a caller passing a different case gets an InvalidCastException. Tag
    /// 0 and any unlisted tag take the AnonymousTrait branch.
    /// </summary>
    internal static int CompareComplexTrait(ComplexTrait @this, ComplexTrait obj, Unit unitVar)
    {
      IComparer comparer = LanguagePrimitives.GenericComparer;
      switch (@this.Tag)
      {
        case 1:
          return ((ComplexTrait.UnionTrait)@this).Traits.CompareTo(((ComplexTrait.UnionTrait)obj).Traits, comparer);
        case 2:
          return ((ComplexTrait.IntersectionTrait)@this).Traits.CompareTo(((ComplexTrait.IntersectionTrait)obj).Traits, comparer);
        case 3:
          return ((ComplexTrait.DifferenceTrait)@this).Traits.CompareTo(((ComplexTrait.DifferenceTrait)obj).Traits, comparer);
        case 4:
          return ((ComplexTrait.NamedTrait)@this).Reference.CompareTo(((ComplexTrait.NamedTrait)obj).Reference, comparer);
        case 0:
        default:
          return ((ComplexTrait.AnonymousTrait)@this).Fields.CompareTo(((ComplexTrait.AnonymousTrait)obj).Fields, comparer);
      }
    }

    /// <summary>
    /// Unlike CompareComplexTrait, this orders different cases by tag before looking at any field,
    /// and it uses the caller's comparer for the fields.
    /// </summary>
    internal static int CompareComplexTraitWithComparer(IComparer comp, ComplexTrait @this, ComplexTrait objTemp, Unit unitVar)
    {
      int thisTag = @this._tag;
      int objTag = objTemp._tag;
      if (thisTag != objTag)
      {
        // The tag difference is the result. UnionTrait (1) against NamedTrait (4) gives 1 - 4 =
        // -3, so a case always sorts before every case with a higher tag.
        return thisTag - objTag;
      }
      switch (@this.Tag)
      {
        case 1:
          // Uses the same field choice per case as CompareComplexTrait, but passes comp, so the
          // caller's comparison mode reaches the nested values.
          return ((ComplexTrait.UnionTrait)@this).Traits.CompareTo(((ComplexTrait.UnionTrait)objTemp).Traits, comp);
        case 2:
          return ((ComplexTrait.IntersectionTrait)@this).Traits.CompareTo(((ComplexTrait.IntersectionTrait)objTemp).Traits, comp);
        case 3:
          return ((ComplexTrait.DifferenceTrait)@this).Traits.CompareTo(((ComplexTrait.DifferenceTrait)objTemp).Traits, comp);
        case 4:
          return ((ComplexTrait.NamedTrait)@this).Reference.CompareTo(((ComplexTrait.NamedTrait)objTemp).Reference, comp);
        case 0:
        default:
          return ((ComplexTrait.AnonymousTrait)@this).Fields.CompareTo(((ComplexTrait.AnonymousTrait)objTemp).Fields, comp);
      }
    }

    /// <summary>
    /// Hashes the case's single field with comp and then mixes in the case tag, so equal fields in
    /// different cases usually get different hashes.
    /// </summary>
    internal static int ComplexTraitHashCode(IEqualityComparer comp, ComplexTrait @this, Unit unitVar)
    {
      int tag;
      int itemHash;
      switch (@this.Tag)
      {
        case 1:
          tag = 1;
          itemHash = ((ComplexTrait.UnionTrait)@this).Traits.GetHashCode(comp);
          break;
        case 2:
          tag = 2;
          itemHash = ((ComplexTrait.IntersectionTrait)@this).Traits.GetHashCode(comp);
          break;
        case 3:
          tag = 3;
          itemHash = ((ComplexTrait.DifferenceTrait)@this).Traits.GetHashCode(comp);
          break;
        case 4:
          tag = 4;
          itemHash = ((ComplexTrait.NamedTrait)@this).Reference.GetHashCode(comp);
          break;
        case 0:
        default:
          tag = 0;
          itemHash = ((ComplexTrait.AnonymousTrait)@this).Fields.GetHashCode(comp);
          break;
      }
      // Mixes as constant + itemHash + (tag << 6) + (tag >> 2). For NamedTrait, tag 4 adds 256 + 1
      // = 257. For AnonymousTrait, tag 0 adds nothing beyond the constant.
      return -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));
    }

    /// <summary>
    /// Different cases are never equal. For the same case, the one field is compared with comp, so
    /// the caller's equality mode decides.
    /// </summary>
    internal static bool ComplexTraitEquals(ComplexTrait @this, ComplexTrait obj, IEqualityComparer comp, Unit unitVar)
    {
      if (@this._tag != obj._tag)
      {
        return false;
      }
      switch (@this.Tag)
      {
        case 1:
          return ((ComplexTrait.UnionTrait)@this).Traits.Equals(((ComplexTrait.UnionTrait)obj).Traits, comp);
        case 2:
          return ((ComplexTrait.IntersectionTrait)@this).Traits.Equals(((ComplexTrait.IntersectionTrait)obj).Traits, comp);
        case 3:
          return ((ComplexTrait.DifferenceTrait)@this).Traits.Equals(((ComplexTrait.DifferenceTrait)obj).Traits, comp);
        case 4:
          return ((ComplexTrait.NamedTrait)@this).Reference.Equals(((ComplexTrait.NamedTrait)obj).Reference, comp);
        case 0:
        default:
          return ((ComplexTrait.AnonymousTrait)@this).Fields.Equals(((ComplexTrait.AnonymousTrait)obj).Fields, comp);
      }
    }

    /// <summary>
    /// Finishes an if-let comparison after item1. n is item1's result, which CompareStatement
    /// passes here only when it is not negative.
    /// </summary>
    internal static int CompareIfLet(Stat.IfLetStatement thisCast, Stat.IfLetStatement objCast, int n, Unit unitVar)
    {
      // A positive n already decides the order. Only n == 0 goes on to item2, item3 and item4,
      // stopping at the first nonzero result.
      if (n > 0)
      {
        return n;
      }
      IComparer comparer = LanguagePrimitives.GenericComparer;
      int result = thisCast.item2.CompareTo(objCast.item2, comparer);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item3.CompareTo(objCast.item3, comparer);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item4.CompareTo(objCast.item4, comparer);
      if (result != 0)
      {
        return result;
      }
      // item5 goes through the generic comparison intrinsic instead of a CompareTo call on the
      // field, so it is compared as an arbitrary object with GenericComparer.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, thisCast.item5, objCast.item5);
    }

    /// <summary>
    /// Runs the same chain as CompareIfLet for the IfVarStatement case: a positive n is returned,
    /// and zero moves on through item2 to item5.
    /// </summary>
    internal static int CompareIfVar(Stat.IfVarStatement thisCast, Stat.IfVarStatement objCast, int n, Unit unitVar)
    {
      if (n > 0)
      {
        return n;
      }
      IComparer comparer = LanguagePrimitives.GenericComparer;
      int result = thisCast.item2.CompareTo(objCast.item2, comparer);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item3.CompareTo(objCast.item3, comparer);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item4.CompareTo(objCast.item4, comparer);
      if (result != 0)
      {
        return result;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, thisCast.item5, objCast.item5);
    }

    /// <summary>
    /// Both arguments are cast to ForStepStatement, so the caller must already have matched the
    /// tags.
    /// </summary>
    internal static int CompareForStep(Stat @this, Stat obj, Unit unitVar)
    {
      Stat.ForStepStatement thisStep = (Stat.ForStepStatement)@this;
      Stat.ForStepStatement objStep = (Stat.ForStepStatement)obj;
      IComparer comparer = LanguagePrimitives.GenericComparer;
      // item1 is a tuple whose Item1 flag orders false before true; false against true gives 0 - 1
      // = -1. Item2 and then Item3 decide only when the flags tie.
      int result = (thisStep.item1.Item1 ? 1 : 0) - (objStep.item1.Item1 ? 1 : 0);
      if (result == 0)
      {
        result = thisStep.item1.Item2.CompareTo(objStep.item1.Item2, comparer);
        if (result == 0)
        {
          result = thisStep.item1.Item3.CompareTo(objStep.item1.Item3, comparer);
        }
      }
      // Any nonzero result from the tuple ends the comparison before the other fields are looked
      // at.
      if (result != 0)
      {
        return result;
      }
      // item2 and item3 use the generic intrinsic, and the last field, item4, uses its own
      // CompareTo.
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, thisStep.item2, objStep.item2);
      if (result != 0)
      {
        return result;
      }
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, thisStep.item3, objStep.item3);
      if (result != 0)
      {
        return result;
      }
      return thisStep.item4.CompareTo(objStep.item4, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// Compares two statements of one case with GenericComparer, field by field in declaration
    /// order, stopping at the first nonzero result. obj is cast to this's case without any tag
    /// check.
    /// </summary>
    internal static int CompareStatement(Stat @this, Stat obj, Unit unitVar)
    {
      IComparer comparer = LanguagePrimitives.GenericComparer;
      int result;
      switch (@this.Tag)
      {
        case AST.Stat.Tags.VarDecl:
        {
          Stat.VarDecl thisDecl = (Stat.VarDecl)@this;
          Stat.VarDecl objDecl = (Stat.VarDecl)obj;
          result = thisDecl.item1.CompareTo(objDecl.item1, comparer);
          if (result != 0)
          {
            return result;
          }
          result = thisDecl.item2.CompareTo(objDecl.item2, comparer);
          if (result != 0)
          {
            return result;
          }
          // VarDecl's third field goes through the generic intrinsic, while LetDecl's third field
          // in the next branch uses its own CompareTo.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, thisDecl.item3, objDecl.item3);
        }
        case AST.Stat.Tags.LetDecl:
        {
          Stat.LetDecl thisDecl = (Stat.LetDecl)@this;
          Stat.LetDecl objDecl = (Stat.LetDecl)obj;
          result = thisDecl.item1.CompareTo(objDecl.item1, comparer);
          if (result != 0)
          {
            return result;
          }
          result = thisDecl.item2.CompareTo(objDecl.item2, comparer);
          if (result != 0)
          {
            return result;
          }
          return thisDecl.item3.CompareTo(objDecl.item3, comparer);
        }
        case AST.Stat.Tags.FunDecl:
        {
          Stat.FunDecl thisDecl = (Stat.FunDecl)@this;
          Stat.FunDecl objDecl = (Stat.FunDecl)obj;
          result = thisDecl.item1.CompareTo(objDecl.item1, comparer);
          if (result != 0)
          {
            return result;
          }
          return thisDecl.item2.CompareTo(objDecl.item2, comparer);
        }
        case AST.Stat.Tags.IfStatement:
        {
          Stat.IfStatement thisIf = (Stat.IfStatement)@this;
          Stat.IfStatement objIf = (Stat.IfStatement)obj;
          result = thisIf.item1.CompareTo(objIf.item1, comparer);
          if (result != 0)
          {
            return result;
          }
          result = thisIf.item2.CompareTo(objIf.item2, comparer);
          if (result != 0)
          {
            return result;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, thisIf.item3, objIf.item3);
        }
        case AST.Stat.Tags.IfLetStatement:
        {
          Stat.IfLetStatement thisIfLet = (Stat.IfLetStatement)@this;
          Stat.IfLetStatement objIfLet = (Stat.IfLetStatement)obj;
          result = thisIfLet.item1.CompareTo(objIfLet.item1, comparer);
          // Only a negative item1 result returns here. Zero or positive goes to CompareIfLet,
          // which returns a positive value unchanged and, on zero, compares the remaining fields.
          if (result < 0)
          {
            return result;
          }
          // The trailing Unit argument is passed as null, which is how F# represents unit.
          return CompareIfLet(thisIfLet, objIfLet, result, null);
        }
        case AST.Stat.Tags.IfVarStatement:
        {
          Stat.IfVarStatement thisIfVar = (Stat.IfVarStatement)@this;
          Stat.IfVarStatement objIfVar = (Stat.IfVarStatement)obj;
          result = thisIfVar.item1.CompareTo(objIfVar.item1, comparer);
          if (result < 0)
          {
            return result;
          }
          return CompareIfVar(thisIfVar, objIfVar, result, null);
        }
        case AST.Stat.Tags.WhileStatement:
        {
          Stat.WhileStatement thisWhile = (Stat.WhileStatement)@this;
          Stat.WhileStatement objWhile = (Stat.WhileStatement)obj;
          result = thisWhile.item1.CompareTo(objWhile.item1, comparer);
          if (result != 0)
          {
            return result;
          }
          return thisWhile.item2.CompareTo(objWhile.item2, comparer);
        }
        case AST.Stat.Tags.ForStatement:
        {
          Stat.ForStatement thisFor = (Stat.ForStatement)@this;
          Stat.ForStatement objFor = (Stat.ForStatement)obj;
          result = thisFor.item1.CompareTo(objFor.item1, comparer);
          if (result != 0)
          {
            return result;
          }
          result = thisFor.item2.CompareTo(objFor.item2, comparer);
          if (result != 0)
          {
            return result;
          }
          return thisFor.item3.CompareTo(objFor.item3, comparer);
        }
        case AST.Stat.Tags.ForStepStatement:
          // The ForStep tuple field needs the flag-first ordering, so this case has its own
          // helper.
          return CompareForStep(@this, obj, null);
        case AST.Stat.Tags.ExprStatement:
          return ((Stat.ExprStatement)@this).Value.CompareTo(((Stat.ExprStatement)obj).Value, comparer);
        case AST.Stat.Tags.ReturnStatement:
          return ((Stat.ReturnStatement)@this).Values.CompareTo(((Stat.ReturnStatement)obj).Values, comparer);
        // Any tag without a branch returns 0, so two statements of such a case always compare
        // equal.
        default:
          return 0;
      }
    }

    /// <summary>
    /// Comparer-taking twin of CompareIfLet. It runs the same item2 to item5 chain with comp in
    /// place of GenericComparer and is used by CompareStat.
    /// </summary>
    internal static int CompareIfLetWithComparer(IComparer comp, Stat.IfLetStatement thisCast, Stat.IfLetStatement thatCast, int n, Unit unitVar)
    {
      if (n > 0)
      {
        return n;
      }
      int result = thisCast.item2.CompareTo(thatCast.item2, comp);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item3.CompareTo(thatCast.item3, comp);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item4.CompareTo(thatCast.item4, comp);
      if (result != 0)
      {
        return result;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisCast.item5, thatCast.item5);
    }

    /// <summary>
    /// Comparer-taking twin of CompareIfVar, with comp used at every step from item2 to item5.
    /// </summary>
    internal static int CompareIfVarWithComparer(IComparer comp, Stat.IfVarStatement thisCast, Stat.IfVarStatement thatCast, int n, Unit unitVar)
    {
      if (n > 0)
      {
        return n;
      }
      int result = thisCast.item2.CompareTo(thatCast.item2, comp);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item3.CompareTo(thatCast.item3, comp);
      if (result != 0)
      {
        return result;
      }
      result = thisCast.item4.CompareTo(thatCast.item4, comp);
      if (result != 0)
      {
        return result;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisCast.item5, thatCast.item5);
    }

    /// <summary>
    /// Comparer-taking twin of CompareForStep. The flag, then Item2 and Item3 of item1, then item2,
    /// item3 and item4 are all compared with comp.
    /// </summary>
    internal static int CompareForStepWithComparer(IComparer comp, Stat @this, Stat objTemp, Unit unitVar)
    {
      Stat.ForStepStatement thisStep = (Stat.ForStepStatement)@this;
      Stat.ForStepStatement objStep = (Stat.ForStepStatement)objTemp;
      int result = (thisStep.item1.Item1 ? 1 : 0) - (objStep.item1.Item1 ? 1 : 0);
      if (result == 0)
      {
        result = thisStep.item1.Item2.CompareTo(objStep.item1.Item2, comp);
        if (result == 0)
        {
          result = thisStep.item1.Item3.CompareTo(objStep.item1.Item3, comp);
        }
      }
      if (result != 0)
      {
        return result;
      }
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisStep.item2, objStep.item2);
      if (result != 0)
      {
        return result;
      }
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisStep.item3, objStep.item3);
      if (result != 0)
      {
        return result;
      }
      return thisStep.item4.CompareTo(objStep.item4, comp);
    }

    /// <summary>
    /// The fields of a statement case in declaration order, for the comparer-taking forms below;
    /// break and continue have none.
    /// </summary>
    internal static object[] StatFields(Stat @this)
    {
      // Each field is boxed into a new array on every call. CompareStat, HashStat and EqualsStat
      // all walk this list, so adding or reordering a field here changes comparison, hashing and
      // equality together.
      switch (@this.Tag)
      {
        case AST.Stat.Tags.VarDecl: { Stat.VarDecl s = (Stat.VarDecl)@this; return new object[] { s.item1, s.item2, s.item3 }; }
        case AST.Stat.Tags.LetDecl: { Stat.LetDecl s = (Stat.LetDecl)@this; return new object[] { s.item1, s.item2, s.item3 }; }
        case AST.Stat.Tags.FunDecl: { Stat.FunDecl s = (Stat.FunDecl)@this; return new object[] { s.item1, s.item2 }; }
        case AST.Stat.Tags.IfStatement: { Stat.IfStatement s = (Stat.IfStatement)@this; return new object[] { s.item1, s.item2, s.item3 }; }
        case AST.Stat.Tags.IfLetStatement: { Stat.IfLetStatement s = (Stat.IfLetStatement)@this; return new object[] { s.item1, s.item2, s.item3, s.item4, s.item5 }; }
        case AST.Stat.Tags.IfVarStatement: { Stat.IfVarStatement s = (Stat.IfVarStatement)@this; return new object[] { s.item1, s.item2, s.item3, s.item4, s.item5 }; }
        case AST.Stat.Tags.WhileStatement: { Stat.WhileStatement s = (Stat.WhileStatement)@this; return new object[] { s.item1, s.item2 }; }
        case AST.Stat.Tags.ForStatement: { Stat.ForStatement s = (Stat.ForStatement)@this; return new object[] { s.item1, s.item2, s.item3 }; }
        case AST.Stat.Tags.ForStepStatement: { Stat.ForStepStatement s = (Stat.ForStepStatement)@this; return new object[] { s.item1, s.item2, s.item3, s.item4 }; }
        case AST.Stat.Tags.ExprStatement: return new object[] { ((Stat.ExprStatement)@this).Value };
        case AST.Stat.Tags.ReturnStatement: return new object[] { ((Stat.ReturnStatement)@this).Values };
        // Any unlisted tag gets an empty array, so such statements hash by tag alone, compare as 0
        // and always test equal.
        default: return new object[0];
      }
    }

    /// <summary>
    /// CompareStatement with comp threaded through; like it, the caller has matched the tags.
    /// </summary>
    internal static int CompareStat(IComparer comp, Stat @this, Stat obj, Unit unitVar)
    {
      // IfLet, IfVar and ForStep keep their own paths, and every other case falls through to the
      // generic walk over StatFields.
      switch (@this.Tag)
      {
        case AST.Stat.Tags.IfLetStatement:
        {
          Stat.IfLetStatement thisIfLet = (Stat.IfLetStatement)@this;
          Stat.IfLetStatement objIfLet = (Stat.IfLetStatement)obj;
          int result = thisIfLet.item1.CompareTo(objIfLet.item1, comp);
          // A negative item1 result returns at once. Otherwise the helper returns a positive
          // result as it is or, on zero, continues with item2.
          return result < 0 ? result : CompareIfLetWithComparer(comp, thisIfLet, objIfLet, result, null);
        }
        case AST.Stat.Tags.IfVarStatement:
        {
          Stat.IfVarStatement thisIfVar = (Stat.IfVarStatement)@this;
          Stat.IfVarStatement objIfVar = (Stat.IfVarStatement)obj;
          int result = thisIfVar.item1.CompareTo(objIfVar.item1, comp);
          return result < 0 ? result : CompareIfVarWithComparer(comp, thisIfVar, objIfVar, result, null);
        }
        case AST.Stat.Tags.ForStepStatement:
          return CompareForStepWithComparer(comp, @this, obj, null);
        default:
        {
          // The tags match, so both arrays have the same length and indexing right by left's
          // length stays in range.
          object[] left = StatFields(@this);
          object[] right = StatFields(obj);
          for (int i = 0; i < left.Length; i++)
          {
            // Each boxed field is compared with comp in declaration order. For a WhileStatement
            // whose item1 fields are equal, item2 decides.
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, left[i], right[i]);
            if (result != 0)
            {
              return result;
            }
          }
          // Returns 0 when every field is equal or the case has no fields.
          return 0;
        }
      }
    }

    /// <summary>
    /// Mixes the fields' hashes from the last to the first, then the tag, as the other unions do.
    /// </summary>
    internal static int HashStat(IEqualityComparer comp, Stat @this, Unit unitVar)
    {
      // hash starts at 0, and each step sets it to constant + fieldHash + (hash << 6) + (hash >>
      // 2).
      int hash = 0;
      object[] fields = StatFields(@this);
      // For an ExprStatement with field hash h, one step gives constant + h, and then the tag mix
      // below is added on top of that.
      for (int i = fields.Length - 1; i >= 0; i--)
      {
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, fields[i]) + ((hash << 6) + (hash >> 2)));
      }
      // For a case with no fields, hash is still 0, so the result is constant + (tag << 6) + (tag
      // >> 2).
      return -1640531527 + (hash + ((@this.Tag << 6) + (@this.Tag >> 2)));
    }

    /// <summary>
    /// StatementsEqual with comp threaded through; the caller has matched the tags.
    /// </summary>
    internal static bool EqualsStat(Stat @this, Stat obj, IEqualityComparer comp, Unit unitVar)
    {
      // Walks the same StatFields arrays as HashStat, so both see the same field values in the
      // same order.
      object[] left = StatFields(@this);
      object[] right = StatFields(obj);
      for (int i = 0; i < left.Length; i++)
      {
        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, left[i], right[i]))
        {
          return false;
        }
      }
      // Reached when every field matched. Cases with no fields are always equal.
      return true;
    }

    /// <summary>
    /// The rest of FunctionDeclaration.CompareTo once the names are equal: n is the comparison of
    /// the type arguments, already known not to be negative.
    /// </summary>
    internal static int CompareFunctionDeclarationRest(FunctionDeclaration @this, FunctionDeclaration obj, int n, Unit unitVar)
    {
      // A positive type-argument result already decides the order.
      if (n > 0)
      {
        return n;
      }
      // On zero, the full comparison starts again from the type arguments, finds them equal, and
      // then continues with parameters, return type, body and the variadic flag.
      return CompareFunctionDeclarationWithComparer(LanguagePrimitives.GenericComparer, @this, obj, null);
    }

    /// <summary>
    /// Compares two declarations of equal name field by field, from the type arguments on.
    /// </summary>
    internal static int CompareFunctionDeclarationWithComparer(IComparer comp, FunctionDeclaration @this, FunctionDeclaration obj, Unit unitVar)
    {
      // The lists are compared through IStructuralComparable so that comp reaches each element.
      int result = ((IStructuralComparable)@this.TypeArgumentList).CompareTo(obj.TypeArgumentList, comp);
      if (result != 0)
      {
        return result;
      }
      result = ((IStructuralComparable)@this.ParameterList).CompareTo(obj.ParameterList, comp);
      if (result != 0)
      {
        return result;
      }
      // The return type option goes through the generic intrinsic, which accepts null, the F# form
      // of None, and orders None before any Some.
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.ReturnTypeOption, obj.ReturnTypeOption);
      if (result != 0)
      {
        return result;
      }
      result = ((IStructuralComparable)@this.BodyStatements).CompareTo(obj.BodyStatements, comp);
      if (result != 0)
      {
        return result;
      }
      // The variadic flag is compared last, false before true. A non-variadic declaration against
      // an otherwise equal variadic one gives 0 - 1 = -1.
      return (@this.VariadicFlag ? 1 : 0) - (obj.VariadicFlag ? 1 : 0);
    }
  }
}
