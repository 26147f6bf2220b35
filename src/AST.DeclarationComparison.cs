/*
 * Implements structural ordering, equality and hashing for the syntax tree's declaration nodes:
 * the seven-case TyDecl union, record and trait declarations, and their members. Every comparer is
 * lexicographic. It compares one field, returns the first non-zero result, and moves to the next
 * field only on a tie, passing nested nodes to their own CompareTo or Equals with a comparer. The
 * plain variants take F#'s LanguagePrimitives.GenericComparer, while the WithComparer variants
 * pass the caller's comparer down. Hashing folds the case tag and then each field into one running
 * int.
 */
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using Microsoft.FSharp.Core;

  public static partial class AST {
    /// <summary>
    /// Orders two TyDecl values of the same case using F#'s generic comparer. The switch reads only
    /// the left tag and casts the right argument to that same case. A caller must therefore make
    /// sure the tags match, or the cast throws InvalidCastException. Tag 0 falls into default,
    /// which is why RecordDecl has no case label of its own.
    /// </summary>
    internal static int
       CompareTyDecl(TyDecl @this, TyDecl obj, Unit unitVar
           ) {
      switch (@this.Tag) {
        default: {
          // Tag 0, RecordDecl: the ordering is exactly that of the wrapped RecordDeclaration.
          TyDecl.RecordDecl left = (TyDecl.RecordDecl)@this;
          TyDecl.RecordDecl right = (TyDecl.RecordDecl)obj;
          IComparer comp = LanguagePrimitives.GenericComparer;
          RecordDeclaration leftItem = left.item;
          RecordDeclaration rightItem = right.item;
          // The nested call receives GenericComparer, so ordering inside the declaration follows
          // F# structural rules rather than any caller-supplied comparer.
          return leftItem.CompareTo(rightItem, comp);
        }
        case 1: {
          TyDecl.TypeAliasDecl left = (TyDecl.TypeAliasDecl)@this;
          TyDecl.TypeAliasDecl right = (TyDecl.TypeAliasDecl)obj;
          IComparer comp = LanguagePrimitives.GenericComparer;
          // Cases 1, 3, 4, 5 and 6 share one shape: item1, then the string item2, then item3, each
          // consulted only when everything before it tied. For example, two aliases with equal
          // item1 and item2 values "A" and "B" get a negative result at the string step, and item3
          // is never looked at.
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            // Ordinal comparison goes by UTF-16 code unit, so case matters and culture is ignored:
            // "Z" (90) sorts before "a" (97). A null string orders before any non-null one.
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              comp = LanguagePrimitives.GenericComparer;
              TypeReference leftItem = left.item3;
              TypeReference rightItem = right.item3;
              // The payload is the final tie-breaker, so two aliases compare equal only if all
              // three fields tie.
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 2: {
          // TraitDecl, like RecordDecl, wraps a single declaration and defers entirely to its
          // comparison.
          TyDecl.TraitDecl left = (TyDecl.TraitDecl)@this;
          TyDecl.TraitDecl right = (TyDecl.TraitDecl)obj;
          IComparer comp = LanguagePrimitives.GenericComparer;
          TraitDeclaration leftItem = left.item;
          TraitDeclaration rightItem = right.item;
          return leftItem.CompareTo(rightItem, comp);
        }
        case 3: {
          TyDecl.ComplexTraitDecl left = (TyDecl.ComplexTraitDecl)@this;
          TyDecl.ComplexTraitDecl right = (TyDecl.ComplexTraitDecl)obj;
          IComparer comp = LanguagePrimitives.GenericComparer;
          // ComplexTraitDecl follows the same three-step order, with the ComplexTrait as the last
          // tie-breaker.
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              comp = LanguagePrimitives.GenericComparer;
              ComplexTrait leftItem = left.item3;
              ComplexTrait rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 4: {
          TyDecl.EnumKeyofDecl left = (TyDecl.EnumKeyofDecl)@this;
          TyDecl.EnumKeyofDecl right = (TyDecl.EnumKeyofDecl)obj;
          IComparer comp = LanguagePrimitives.GenericComparer;
          // EnumKeyofDecl ends on a TypeReference, the same payload type as TypeAliasDecl. Being
          // separate cases, the two are never compared with each other here.
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              comp = LanguagePrimitives.GenericComparer;
              TypeReference leftItem = left.item3;
              TypeReference rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 5: {
          TyDecl.EnumStringConstantDecl left = (TyDecl.EnumStringConstantDecl)@this;
          TyDecl.EnumStringConstantDecl right = (TyDecl.EnumStringConstantDecl)obj;
          IComparer comp = LanguagePrimitives.GenericComparer;
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              comp = LanguagePrimitives.GenericComparer;
              // F# lists compare element by element, and when one list is a prefix of the other,
              // the shorter one sorts first.
              FSharpList<String> leftItem = left.item3;
              FSharpList<String> rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 6: {
          TyDecl.EnumConstantDecl left = (TyDecl.EnumConstantDecl)@this;
          TyDecl.EnumConstantDecl right = (TyDecl.EnumConstantDecl)obj;
          IComparer comp = LanguagePrimitives.GenericComparer;
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              comp = LanguagePrimitives.GenericComparer;
              // Each element is a string paired with an optional int. Tuples compare item by item,
              // and within an F# option, None sorts before any Some.
              FSharpList<Tuple<String, FSharpOption<int>>> leftItem = left.item3;
              FSharpList<Tuple<String, FSharpOption<int>>> rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
      }
    }

    internal static int
       CompareTyDeclWithComparer(IComparer comp, TyDecl @this, TyDecl objTemp, Unit unitVar
           ) {
      switch (@this.Tag) {
        default: {
          TyDecl.RecordDecl left = (TyDecl.RecordDecl)@this;
          TyDecl.RecordDecl right = (TyDecl.RecordDecl)objTemp;
          RecordDeclaration leftItem = left.item;
          RecordDeclaration rightItem = right.item;
          return leftItem.CompareTo(rightItem, comp);
        }
        case 1: {
          TyDecl.TypeAliasDecl left = (TyDecl.TypeAliasDecl)@this;
          TyDecl.TypeAliasDecl right = (TyDecl.TypeAliasDecl)objTemp;
          // Non-zero results are passed back unchanged rather than clamped to -1 or 1.
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              TypeReference leftItem = left.item3;
              TypeReference rightItem = right.item3;
              // The payload is compared last, with the supplied comparer.
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 2: {
          TyDecl.TraitDecl left = (TyDecl.TraitDecl)@this;
          TyDecl.TraitDecl right = (TyDecl.TraitDecl)objTemp;
          TraitDeclaration leftItem = left.item;
          TraitDeclaration rightItem = right.item;
          // Trait declarations defer wholly to TraitDeclaration's comparison, with comp passed
          // through.
          return leftItem.CompareTo(rightItem, comp);
        }
        case 3: {
          TyDecl.ComplexTraitDecl left = (TyDecl.ComplexTraitDecl)@this;
          TyDecl.ComplexTraitDecl right = (TyDecl.ComplexTraitDecl)objTemp;
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              ComplexTrait leftItem = left.item3;
              ComplexTrait rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 4: {
          TyDecl.EnumKeyofDecl left = (TyDecl.EnumKeyofDecl)@this;
          TyDecl.EnumKeyofDecl right = (TyDecl.EnumKeyofDecl)objTemp;
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              TypeReference leftItem = left.item3;
              TypeReference rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 5: {
          TyDecl.EnumStringConstantDecl left = (TyDecl.EnumStringConstantDecl)@this;
          TyDecl.EnumStringConstantDecl right = (TyDecl.EnumStringConstantDecl)objTemp;
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              FSharpList<String> leftItem = left.item3;
              FSharpList<String> rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
        case 6: {
          TyDecl.EnumConstantDecl left = (TyDecl.EnumConstantDecl)@this;
          TyDecl.EnumConstantDecl right = (TyDecl.EnumConstantDecl)objTemp;
          int modifierOrder = left.item1.CompareTo(right.item1, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            int nameOrder = string.CompareOrdinal(left.item2, right.item2);
            if (nameOrder < 0) {
              return nameOrder;
            } else if (nameOrder > 0) {
              return nameOrder;
            } else {
              FSharpList<Tuple<String, FSharpOption<int>>> leftItem = left.item3;
              FSharpList<Tuple<String, FSharpOption<int>>> rightItem = right.item3;
              return leftItem.CompareTo(rightItem, comp);
            }
          }
        }
      }
    }

    /// <summary>
    /// Hashes a TyDecl, using comp for nested nodes. The running value starts at the case tag, and
    /// each field is folded in as num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt;
    /// 2)), so the tag keeps cases with equal fields apart. Fields enter in reverse order, item3
    /// first and item1 last, which is why the last step returns directly.
    /// </summary>
    internal static int
       GetTyDeclHashCode(IEqualityComparer comp, TyDecl @this, Unit unitVar
           ) {
      int num = 0;
      switch (@this.Tag) {
        default: {
          TyDecl.RecordDecl decl = (TyDecl.RecordDecl)@this;
          // With num = 0 the shift terms vanish, so a RecordDecl hashes to -1640531527 plus its
          // declaration's hash.
          num = 0;
          return -1640531527 + (decl.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        case 1: {
          TyDecl.TypeAliasDecl decl = (TyDecl.TypeAliasDecl)@this;
          num = 1;
          // Starting from num = 1, the shifts add (1 << 6) + (1 >> 2) = 64 + 0, so this step
          // yields -1640531527 + item3's hash + 64. In C#'s default unchecked context these sums
          // wrap around instead of throwing.
          num = -1640531527 + (decl.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          // A null string contributes 0. Otherwise string.GetHashCode is used, which does not take
          // comp, and on .NET Core and later that string hash differs between process runs.
          num = -1640531527 + ((decl.item2 == null ? 0 : decl.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
          // item1 is mixed in last, and its result is the hash.
          return -1640531527 + (decl.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        case 2: {
          TyDecl.TraitDecl decl = (TyDecl.TraitDecl)@this;
          num = 2;
          // TraitDecl mirrors RecordDecl with seed 2: (2 << 6) + (2 >> 2) = 128 + 0, so the result
          // is -1640531527 + the declaration's hash + 128.
          return -1640531527 + (decl.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        case 3: {
          TyDecl.ComplexTraitDecl decl = (TyDecl.ComplexTraitDecl)@this;
          num = 3;
          // Cases 3 to 6 repeat the three-step fold of case 1 and differ only in their starting
          // tag, so equal fields under different cases still start from different values.
          num = -1640531527 + (decl.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((decl.item2 == null ? 0 : decl.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
          return -1640531527 + (decl.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        case 4: {
          TyDecl.EnumKeyofDecl decl = (TyDecl.EnumKeyofDecl)@this;
          num = 4;
          num = -1640531527 + (decl.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((decl.item2 == null ? 0 : decl.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
          return -1640531527 + (decl.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        case 5: {
          TyDecl.EnumStringConstantDecl decl = (TyDecl.EnumStringConstantDecl)@this;
          num = 5;
          num = -1640531527 + (decl.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((decl.item2 == null ? 0 : decl.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
          return -1640531527 + (decl.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        case 6: {
          TyDecl.EnumConstantDecl decl = (TyDecl.EnumConstantDecl)@this;
          num = 6;
          num = -1640531527 + (decl.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((decl.item2 == null ? 0 : decl.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
          return -1640531527 + (decl.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
      }
    }

    /// <summary>
    /// Structural equality for two TyDecl values. It switches on the left tag only and casts the
    /// right to that case, so values of differing cases must be screened out first. Fields are
    /// checked in the same order the comparisons use, and the first mismatch returns false without
    /// looking further.
    /// </summary>
    internal static bool
      EqualsTyDecl(TyDecl @this, TyDecl obj, IEqualityComparer comp, Unit unitVar
          ) {
      switch (@this.Tag) {
        default: {
          TyDecl.RecordDecl left = (TyDecl.RecordDecl)@this;
          TyDecl.RecordDecl right = (TyDecl.RecordDecl)obj;
          RecordDeclaration leftItem = left.item;
          RecordDeclaration rightItem = right.item;
          // RecordDecl equality is whatever RecordDeclaration.Equals reports under comp.
          return leftItem.Equals(rightItem, comp);
        }
        case 1: {
          TyDecl.TypeAliasDecl left = (TyDecl.TypeAliasDecl)@this;
          TyDecl.TypeAliasDecl right = (TyDecl.TypeAliasDecl)obj;
          if (left.item1.Equals(right.item1, comp)) {
            // Static string.Equals compares ordinally and treats two null strings as equal. This
            // matches CompareOrdinal returning 0 for two nulls and the 0 hash given to a null
            // string.
            if (string.Equals(left.item2, right.item2)) {
              TypeReference leftItem = left.item3;
              TypeReference rightItem = right.item3;
              return leftItem.Equals(rightItem, comp);
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
        case 2: {
          TyDecl.TraitDecl left = (TyDecl.TraitDecl)@this;
          TyDecl.TraitDecl right = (TyDecl.TraitDecl)obj;
          TraitDeclaration leftItem = left.item;
          TraitDeclaration rightItem = right.item;
          return leftItem.Equals(rightItem, comp);
        }
        case 3: {
          TyDecl.ComplexTraitDecl left = (TyDecl.ComplexTraitDecl)@this;
          TyDecl.ComplexTraitDecl right = (TyDecl.ComplexTraitDecl)obj;
          if (left.item1.Equals(right.item1, comp)) {
            if (string.Equals(left.item2, right.item2)) {
              ComplexTrait leftItem = left.item3;
              ComplexTrait rightItem = right.item3;
              return leftItem.Equals(rightItem, comp);
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
        case 4: {
          TyDecl.EnumKeyofDecl left = (TyDecl.EnumKeyofDecl)@this;
          TyDecl.EnumKeyofDecl right = (TyDecl.EnumKeyofDecl)obj;
          if (left.item1.Equals(right.item1, comp)) {
            if (string.Equals(left.item2, right.item2)) {
              TypeReference leftItem = left.item3;
              TypeReference rightItem = right.item3;
              return leftItem.Equals(rightItem, comp);
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
        case 5: {
          TyDecl.EnumStringConstantDecl left = (TyDecl.EnumStringConstantDecl)@this;
          TyDecl.EnumStringConstantDecl right = (TyDecl.EnumStringConstantDecl)obj;
          if (left.item1.Equals(right.item1, comp)) {
            if (string.Equals(left.item2, right.item2)) {
              FSharpList<String> leftItem = left.item3;
              FSharpList<String> rightItem = right.item3;
              // List equality goes element by element through the comparer, so lists of different
              // lengths are unequal.
              return leftItem.Equals(rightItem, comp);
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
        case 6: {
          TyDecl.EnumConstantDecl left = (TyDecl.EnumConstantDecl)@this;
          TyDecl.EnumConstantDecl right = (TyDecl.EnumConstantDecl)obj;
          if (left.item1.Equals(right.item1, comp)) {
            if (string.Equals(left.item2, right.item2)) {
              FSharpList<Tuple<String, FSharpOption<int>>> leftItem = left.item3;
              FSharpList<Tuple<String, FSharpOption<int>>> rightItem = right.item3;
              // Here comp reaches both the string and the optional int inside each tuple.
              return leftItem.Equals(rightItem, comp);
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }
    }

    /// <summary>
    /// Orders two record declarations by name, then scope, then typeArguments, then members,
    /// stopping at the first difference. Unlike the TyDecl cases, the string comes first here. A
    /// null obj yields 1, placing any declaration after null.
    /// </summary>
    internal static int
       CompareRecordDeclaration(RecordDeclaration @this, RecordDeclaration obj, Unit unitVar
           ) {

      if (obj != null) {
        IComparer comp = LanguagePrimitives.GenericComparer;
        // "Point" and "Pair" first differ at the second character, where 'o' (111) is after 'a'
        // (97). The result is positive, so "Point" sorts after "Pair".
        int nameOrder = string.CompareOrdinal(@this.name, obj.name);

        if (nameOrder < 0) {
          return nameOrder;
        } else if (nameOrder > 0) {
          return nameOrder;
        } else {
          comp = LanguagePrimitives.GenericComparer;
          // scope is consulted only to break ties between equally named declarations.
          int modifierOrder = @this.scope.CompareTo(obj.scope, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            comp = LanguagePrimitives.GenericComparer;
            // typeArguments matter only when both name and scope tie.
            int typeParamOrder = @this.typeArguments.CompareTo(obj.typeArguments, comp);
            if (typeParamOrder < 0) {
              return typeParamOrder;
            } else if (typeParamOrder > 0) {
              return typeParamOrder;
            } else {
              comp = LanguagePrimitives.GenericComparer;
              // members come last, so declarations agreeing on all three earlier fields are
              // ordered by their members alone.
              return @this.members.CompareTo(obj.members, comp);
            }
          }
        }
      } else {
        // Against a null obj, a non-null declaration sorts after it.
        return 1;
      }
    }

    internal static int
       CompareRecordMember(RecordMember @this, RecordMember obj, Unit unitVar
           ) {
      if (@this is RecordMember.RecordField) {
        RecordMember.RecordField left = (RecordMember.RecordField)@this;
        RecordMember.RecordField right = (RecordMember.RecordField)obj;
        IComparer comp = LanguagePrimitives.GenericComparer;
        // Fields compare by item1, then the string item2, then item3, and finally the boolean
        // item4.
        int modifierOrder = left.item1.CompareTo(right.item1, comp);
        if (modifierOrder < 0) {
          return modifierOrder;
        } else if (modifierOrder > 0) {
          return modifierOrder;
        } else {
          int nameOrder = string.CompareOrdinal(left.item2, right.item2);
          if (nameOrder < 0) {
            return nameOrder;
          } else if (nameOrder > 0) {
            return nameOrder;
          } else {
            comp = LanguagePrimitives.GenericComparer;
            int typeOrder = left.item3.CompareTo(right.item3, comp);
            if (typeOrder < 0) {
              return typeOrder;
            } else if (typeOrder > 0) {
              return typeOrder;
            } else {
              bool leftFlag = left.item4;
              bool rightFlag = right.item4;
              // Subtracting 0/1 values ranks false before true: a true left and false right give 1
              // - 0 = 1, and equal flags give 0.
              return (leftFlag ? 1 : 0) - (rightFlag ? 1 : 0);
            }
          }
        }
      } else {
        RecordMember.RecordMethod left = (RecordMember.RecordMethod)@this;
        RecordMember.RecordMethod right = (RecordMember.RecordMethod)obj;
        IComparer comp = LanguagePrimitives.GenericComparer;
        FunctionDeclaration leftItem = left.item;
        FunctionDeclaration rightItem = right.item;
        // Methods delegate fully to FunctionDeclaration's comparison.
        return leftItem.CompareTo(rightItem, comp);
      }
    }

    /// <summary>
    /// Works as CompareRecordMember does, but the caller's comparer is passed to the item1, item3
    /// and method comparisons. The string and flag steps do not use it.
    /// </summary>
    internal static int
       CompareRecordMemberWithComparer(IComparer comp, RecordMember @this, RecordMember objTemp, Unit unitVar
           ) {
      if (@this is RecordMember.RecordField) {
        RecordMember.RecordField left = (RecordMember.RecordField)@this;
        RecordMember.RecordField right = (RecordMember.RecordField)objTemp;
        int modifierOrder = left.item1.CompareTo(right.item1, comp);
        if (modifierOrder < 0) {
          return modifierOrder;
        } else if (modifierOrder > 0) {
          return modifierOrder;
        } else {
          int nameOrder = string.CompareOrdinal(left.item2, right.item2);
          if (nameOrder < 0) {
            return nameOrder;
          } else if (nameOrder > 0) {
            return nameOrder;
          } else {
            int typeOrder = left.item3.CompareTo(right.item3, comp);
            if (typeOrder < 0) {
              return typeOrder;
            } else if (typeOrder > 0) {
              return typeOrder;
            } else {
              bool leftFlag = left.item4;
              bool rightFlag = right.item4;
              // The same false-before-true rule applies here as in CompareRecordMember.
              return (leftFlag ? 1 : 0) - (rightFlag ? 1 : 0);
            }
          }
        }
      } else {
        RecordMember.RecordMethod left = (RecordMember.RecordMethod)@this;
        RecordMember.RecordMethod right = (RecordMember.RecordMethod)objTemp;
        FunctionDeclaration leftItem = left.item;
        FunctionDeclaration rightItem = right.item;
        return leftItem.CompareTo(rightItem, comp);
      }
    }

    /// <summary>
    /// Uses the same four-step order as CompareRecordDeclaration (name, scope, typeArguments,
    /// members), applied to trait declarations, and likewise returns 1 against a null obj.
    /// </summary>
    internal static int
       CompareTraitDeclaration(TraitDeclaration @this, TraitDeclaration obj, Unit unitVar
           ) {
      if (obj != null) {
        IComparer comp = LanguagePrimitives.GenericComparer;
        // Ordinal here too, so declarations whose names differ only in letter case stay distinct
        // and have a fixed order.
        int nameOrder = string.CompareOrdinal(@this.name, obj.name);

        if (nameOrder < 0) {
          return nameOrder;
        } else if (nameOrder > 0) {
          return nameOrder;
        } else {
          comp = LanguagePrimitives.GenericComparer;
          int modifierOrder = @this.scope.CompareTo(obj.scope, comp);
          if (modifierOrder < 0) {
            return modifierOrder;
          } else if (modifierOrder > 0) {
            return modifierOrder;
          } else {
            comp = LanguagePrimitives.GenericComparer;
            int typeParamOrder = @this.typeArguments.CompareTo(obj.typeArguments, comp);
            if (typeParamOrder < 0) {
              return typeParamOrder;
            } else if (typeParamOrder > 0) {
              return typeParamOrder;
            } else {
              comp = LanguagePrimitives.GenericComparer;
              return @this.members.CompareTo(obj.members, comp);
            }
          }
        }
      } else {
        return 1;
      }
    }

    /// <summary>
    /// Trait members mirror record members. A TraitField compares by item1, the string item2,
    /// item3, then the flag. Anything else is cast as a TraitMethod and compared as a
    /// FunctionDeclaration. The right operand's cast assumes it has the left's case.
    /// </summary>
    internal static int
       CompareTraitMember(TraitMember @this, TraitMember obj, Unit unitVar
           ) {
      if (@this is TraitMember.TraitField) {
        TraitMember.TraitField left = (TraitMember.TraitField)@this;
        TraitMember.TraitField right = (TraitMember.TraitField)obj;
        IComparer comp = LanguagePrimitives.GenericComparer;
        int modifierOrder = left.item1.CompareTo(right.item1, comp);
        if (modifierOrder < 0) {
          return modifierOrder;
        } else if (modifierOrder > 0) {
          return modifierOrder;
        } else {
          int nameOrder = string.CompareOrdinal(left.item2, right.item2);
          if (nameOrder < 0) {
            return nameOrder;
          } else if (nameOrder > 0) {
            return nameOrder;
          } else {
            comp = LanguagePrimitives.GenericComparer;
            // item3 is compared only once item1 and item2 tie.
            int typeOrder = left.item3.CompareTo(right.item3, comp);
            if (typeOrder < 0) {
              return typeOrder;
            } else if (typeOrder > 0) {
              return typeOrder;
            } else {
              bool leftFlag = left.item4;
              bool rightFlag = right.item4;
              // As with record fields, false sorts before true.
              return (leftFlag ? 1 : 0) - (rightFlag ? 1 : 0);
            }
          }
        }
      } else {
        TraitMember.TraitMethod left = (TraitMember.TraitMethod)@this;
        TraitMember.TraitMethod right = (TraitMember.TraitMethod)obj;
        IComparer comp = LanguagePrimitives.GenericComparer;
        FunctionDeclaration leftItem = left.item;
        FunctionDeclaration rightItem = right.item;
        return leftItem.CompareTo(rightItem, comp);
      }
    }

    /// <summary>
    /// Works as CompareTraitMember does, with the same steps, but comp reaches only the nested
    /// CompareTo calls.
    /// </summary>
    internal static int
       CompareTraitMemberWithComparer(IComparer comp, TraitMember @this, TraitMember objTemp, Unit unitVar
           ) {
      if (@this is TraitMember.TraitField) {
        TraitMember.TraitField left = (TraitMember.TraitField)@this;
        TraitMember.TraitField right = (TraitMember.TraitField)objTemp;
        int modifierOrder = left.item1.CompareTo(right.item1, comp);
        if (modifierOrder < 0) {
          return modifierOrder;
        } else if (modifierOrder > 0) {
          return modifierOrder;
        } else {
          int nameOrder = string.CompareOrdinal(left.item2, right.item2);
          if (nameOrder < 0) {
            return nameOrder;
          } else if (nameOrder > 0) {
            return nameOrder;
          } else {
            int typeOrder = left.item3.CompareTo(right.item3, comp);
            if (typeOrder < 0) {
              return typeOrder;
            } else if (typeOrder > 0) {
              return typeOrder;
            } else {
              bool leftFlag = left.item4;
              bool rightFlag = right.item4;
              // The flag step ignores comp, so a caller's comparer cannot change how the booleans
              // are ranked.
              return (leftFlag ? 1 : 0) - (rightFlag ? 1 : 0);
            }
          }
        }
      } else {
        TraitMember.TraitMethod left = (TraitMember.TraitMethod)@this;
        TraitMember.TraitMethod right = (TraitMember.TraitMethod)objTemp;
        FunctionDeclaration leftItem = left.item;
        FunctionDeclaration rightItem = right.item;
        // Methods are ordered by FunctionDeclaration under the supplied comparer.
        return leftItem.CompareTo(rightItem, comp);
      }
    }
  }
}
