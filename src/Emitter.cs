/*
 * Supports the bytecode emitter with ordering, equality and hashing for EmitType, LayoutEntry and
 * ContextVar values, and with helpers that bind variables and turn bindings and literals into
 * InstructionSet instructions. A declaration goes through enterVar into enterModule or
 * enterLocalAndGetEntry. Each returns a new EmitContext whose VarEnvironment maps the name to a
 * ContextVar, and leaves the old context as it was. getLoadOperation and getStoreOperation later
 * turn that ContextVar into load or store instructions. unionLocalCount and unionModuleVars merge
 * contexts built along separate paths. For each type, the ordering, equality and hash methods read
 * the same members.
 */
namespace DyScriptCompiler {
  using System;
  using System.Collections;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class Emitter {
    /// <summary>
    /// Orders EmitType values lexicographically by Name, LinkedName, Fields and Methods, then hands
    /// any tie to CompareEmitTypeTail. The nested lists use LanguagePrimitives.GenericComparer.
    /// Each repeated genericComparer assignment fetches the same comparer, so it does not change
    /// the result.
    /// </summary>
    internal static int CompareEmitTypes(DyScriptCompiler.Emitter.EmitType @this, DyScriptCompiler.Emitter.EmitType obj, Unit unitVar) {
      int num;
      IComparer genericComparer = LanguagePrimitives.GenericComparer;
      // string.CompareOrdinal treats null as less than any string, so a type with no Name sorts
      // first. Any nonzero result ends the comparison here, which makes Name the primary key.
      num = string.CompareOrdinal(@this.Name, obj.Name);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      int num2 = string.CompareOrdinal(@this.LinkedName, obj.LinkedName);
      if (num2 < 0) {
        return num2;
      }
      if (num2 > 0) {
        return num2;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      int num3;
      FSharpList<Emitter.LayoutEntry> fields = @this.Fields;
      FSharpList<Emitter.LayoutEntry> fields2 = obj.Fields;
      // FSharpList.CompareTo compares element by element with genericComparer, and when one list
      // is a prefix of the other the shorter list comes first. Only ties on Name and LinkedName
      // get this far.
      num3 = fields.CompareTo((object)fields2, genericComparer);
      if (num3 < 0) {
        return num3;
      }
      if (num3 > 0) {
        return num3;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      int num5;
      FSharpList<Emitter.MethodEntry> methods = @this.Methods;
      FSharpList<Emitter.MethodEntry> methods2 = obj.Methods;
      num5 = methods.CompareTo((object)methods2, genericComparer);
      if (num5 < 0) {
        return num5;
      }
      if (num5 > 0) {
        return num5;
      }
      // Only types with Name, LinkedName, Fields and Methods all tied reach here. unitVar is
      // passed as null and is not read further down.
      return DyScriptCompiler.Emitter.CompareEmitTypeTail(@this, obj, null);
    }

    /// <summary>
    /// The rest of the EmitType ordering, in the order EmitTypesEqual checks the same members:
    /// IsRecord, IsTrait, IsEnum, IsBuiltin (false before true), then ConstSections.
    /// </summary>
    internal static int CompareEmitTypeTail(DyScriptCompiler.Emitter.EmitType @this, DyScriptCompiler.Emitter.EmitType obj, Unit unitVar) {
      return DyScriptCompiler.Emitter.CompareEmitTypeTailWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
    }

    /// <summary>
    /// The four flags are chained so that the first one that differs decides the result.
    /// ConstSections is compared through comp only when all four flags agree.
    /// </summary>
    internal static int CompareEmitTypeTailWithComparer(IComparer comp, DyScriptCompiler.Emitter.EmitType @this, DyScriptCompiler.Emitter.EmitType objTemp, Unit unitVar) {
      int num = @this.IsRecord.CompareTo(objTemp.IsRecord);
      if (num == 0) {
        num = @this.IsTrait.CompareTo(objTemp.IsTrait);
      }
      if (num == 0) {
        num = @this.IsEnum.CompareTo(objTemp.IsEnum);
      }
      if (num == 0) {
        num = @this.IsBuiltin.CompareTo(objTemp.IsBuiltin);
      }
      if (num != 0) {
        return num;
      }
      return @this.ConstSections.CompareTo((object)objTemp.ConstSections, comp);
    }

    /// <summary>
    /// Mirrors CompareEmitTypes, but the given comparer is used for the Fields, Methods and
    /// ConstSections lists. Name and LinkedName stay ordinal whatever comp does.
    /// </summary>
    internal static int CompareEmitTypesWithComparer(IComparer comp, DyScriptCompiler.Emitter.EmitType @this, DyScriptCompiler.Emitter.EmitType objTemp, Unit unitVar) {
      int num = string.CompareOrdinal(@this.Name, objTemp.Name);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      int num2 = string.CompareOrdinal(@this.LinkedName, objTemp.LinkedName);
      if (num2 < 0) {
        return num2;
      }
      if (num2 > 0) {
        return num2;
      }
      int num3;
      FSharpList<Emitter.LayoutEntry> fields = @this.Fields;
      FSharpList<Emitter.LayoutEntry> fields2 = objTemp.Fields;
      num3 = fields.CompareTo((object)fields2, comp);
      if (num3 < 0) {
        return num3;
      }
      if (num3 > 0) {
        return num3;
      }
      int result;
      FSharpList<Emitter.MethodEntry> methods = @this.Methods;
      FSharpList<Emitter.MethodEntry> methods2 = objTemp.Methods;
      result = methods.CompareTo((object)methods2, comp);
      if (result < 0) {
        return result;
      }
      // result is 0 here because negative results have already returned, so types that tie on both
      // lists move on to the flags and ConstSections.
      if (result <= 0) {
        return DyScriptCompiler.Emitter.CompareEmitTypeTailWithComparer(comp, @this, objTemp, null);
      }
      return result;
    }

    /// <summary>
    /// Folds each member into num, ConstSections first and Name last, which is the reverse of the
    /// comparison order. Each step adds the member's hash, num&lt;&lt;6 and num&gt;&gt;2 to a fixed
    /// constant. Nested lists hash through comp and strings through their own GetHashCode. It reads
    /// the same members as EmitTypesEqual.
    /// </summary>
    internal static int GetEmitTypeHashCode(IEqualityComparer comp, DyScriptCompiler.Emitter.EmitType @this, Unit unitVar) {
      int num = 0;
      // num starts at 0, so both shift terms are 0 and num becomes -1640531527 plus the
      // ConstSections hash. The next line shifts that value and adds 1 only when IsBuiltin is
      // true.
      num = -1640531527 + (@this.ConstSections.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.IsBuiltin ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.IsEnum ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.IsTrait ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.IsRecord ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this.Methods.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this.Fields.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      int num2 = -1640531527;
      string obj = @this.LinkedName;
      // A null LinkedName, like a null Name below, contributes 0, in line with static
      // string.Equals treating two nulls as equal.
      num = num2 + (((obj == null) ? 0 : ((object)obj).GetHashCode()) + ((num << 6) + (num >> 2)));
      int num3 = -1640531527;
      string obj3 = @this.Name;
      num = num3 + (((obj3 == null) ? 0 : ((object)obj3).GetHashCode()) + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Structural equality that uses the given comparer for the nested lists, over the same
    /// members as GenericEmitTypesEqual, the hash and the ordering.
    /// </summary>
    internal static bool EmitTypesEqual(DyScriptCompiler.Emitter.EmitType @this, DyScriptCompiler.Emitter.EmitType obj, IEqualityComparer comp, Unit unitVar) {
      // The static string.Equals overload makes two null names equal and a null name unequal to
      // any non-null name. Members are checked in the order used by the ordering: strings, then
      // lists, then flags, then ConstSections.
      if (!string.Equals(@this.Name, obj.Name)) {
        return false;
      }
      if (!string.Equals(@this.LinkedName, obj.LinkedName)) {
        return false;
      }
      FSharpList<Emitter.LayoutEntry> fields = @this.Fields;
      FSharpList<Emitter.LayoutEntry> fields2 = obj.Fields;
      if (!fields.Equals((object)fields2, comp)) {
        return false;
      }
      FSharpList<Emitter.MethodEntry> methods = @this.Methods;
      FSharpList<Emitter.MethodEntry> methods2 = obj.Methods;
      if (!methods.Equals((object)methods2, comp)) {
        return false;
      }
      if (@this.IsRecord != obj.IsRecord) {
        return false;
      }
      if (@this.IsTrait != obj.IsTrait) {
        return false;
      }
      if (@this.IsEnum != obj.IsEnum) {
        return false;
      }
      if (@this.IsBuiltin != obj.IsBuiltin) {
        return false;
      }
      FSharpList<Emitter.ConstSection> constSections = @this.ConstSections;
      FSharpList<Emitter.ConstSection> constSections2 = obj.ConstSections;
      return constSections.Equals((object)constSections2, comp);
    }

    /// <summary>
    /// Orders layout entries by Name (ordinal), then Type through the generic comparer, then
    /// Offset, then Size. The first nonzero step decides.
    /// </summary>
    internal static int CompareLayoutEntries(Emitter.LayoutEntry @this, Emitter.LayoutEntry obj, Unit unitVar) {
      object obj2 = obj;
      Emitter.LayoutEntry layoutEntry = obj2 as Emitter.LayoutEntry;
      // The as-cast gives null only when the other entry is null, and a non-null entry then sorts
      // after it by returning 1.
      if (layoutEntry == null) {
        return 1;
      }
      int num;
      IComparer genericComparer = LanguagePrimitives.GenericComparer;
      num = string.CompareOrdinal(@this.Name, layoutEntry.Name);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      int num2;
      TypeEmitToken.TypeRef type = @this.Type;
      TypeEmitToken.TypeRef type2 = layoutEntry.Type;
      num2 = type.CompareTo((object)type2, genericComparer);
      if (num2 < 0) {
        return num2;
      }
      if (num2 > 0) {
        return num2;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      int num3;
      byte offset = @this.Offset;
      byte offset2 = layoutEntry.Offset;
      // The difference of two 0/1 flags maps the byte comparison to -1, 0 or 1. For example,
      // offsets 4 and 8 give 0 - 1 = -1.
      num3 = ((offset > offset2) ? 1 : 0) - ((offset < offset2) ? 1 : 0);
      if (num3 < 0) {
        return num3;
      }
      if (num3 > 0) {
        return num3;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      offset = @this.Size;
      offset2 = layoutEntry.Size;
      return ((offset > offset2) ? 1 : 0) - ((offset < offset2) ? 1 : 0);
    }

    /// <summary>
    /// Same ordering as CompareLayoutEntries, with the TypeRef comparison going through comp. Only
    /// obj is tested for null, which returns 1. The members are read from objTemp, so both
    /// arguments are expected to be the same entry.
    /// </summary>
    internal static int CompareLayoutEntriesWithComparer(IComparer comp, Emitter.LayoutEntry @this, object obj, Emitter.LayoutEntry objTemp, Unit unitVar) {
      if ((Emitter.LayoutEntry)obj == null) {
        return 1;
      }
      int num = string.CompareOrdinal(@this.Name, objTemp.Name);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      int num2;
      TypeEmitToken.TypeRef type = @this.Type;
      TypeEmitToken.TypeRef type2 = objTemp.Type;
      num2 = type.CompareTo((object)type2, comp);
      if (num2 < 0) {
        return num2;
      }
      if (num2 > 0) {
        return num2;
      }
      int num3;
      byte offset = @this.Offset;
      byte offset2 = objTemp.Offset;
      num3 = ((offset > offset2) ? 1 : 0) - ((offset < offset2) ? 1 : 0);
      if (num3 < 0) {
        return num3;
      }
      if (num3 > 0) {
        return num3;
      }
      offset = @this.Size;
      offset2 = objTemp.Size;
      return ((offset > offset2) ? 1 : 0) - ((offset < offset2) ? 1 : 0);
    }

    /// <summary>
    /// Equality without a supplied comparer. The nested lists use F# ER equality, in which NaN
    /// equals NaN. Members are checked in the same order as EmitTypesEqual, and a null obj returns
    /// false. The as-cast matters only for null, since obj's static type is already EmitType.
    /// </summary>
    internal static bool GenericEmitTypesEqual(DyScriptCompiler.Emitter.EmitType @this, DyScriptCompiler.Emitter.EmitType obj, Unit unitVar) {
      object obj2 = obj;
      DyScriptCompiler.Emitter.EmitType emitType = obj2 as DyScriptCompiler.Emitter.EmitType;
      if (emitType == null) {
        return false;
      }
      if (!string.Equals(@this.Name, emitType.Name)) {
        return false;
      }
      if (!string.Equals(@this.LinkedName, emitType.LinkedName)) {
        return false;
      }
      if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Emitter.LayoutEntry>>(@this.Fields, emitType.Fields)) {
        return false;
      }
      if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Emitter.MethodEntry>>(@this.Methods, emitType.Methods)) {
        return false;
      }
      if (@this.IsRecord != emitType.IsRecord) {
        return false;
      }
      if (@this.IsTrait != emitType.IsTrait) {
        return false;
      }
      if (@this.IsEnum != emitType.IsEnum) {
        return false;
      }
      if (@this.IsBuiltin != emitType.IsBuiltin) {
        return false;
      }
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Emitter.ConstSection>>(@this.ConstSections, emitType.ConstSections);
    }

    internal static int CompareContextVars(Emitter.ContextVar @this, Emitter.ContextVar obj, Unit unitVar) {
      Emitter.ContextVar contextVar = @this;
      int num;
      IComparer genericComparer;
      if (contextVar is Emitter.ContextVar.LocalVar) {
        Emitter.ContextVar.LocalVar localVar = (Emitter.ContextVar.LocalVar)@this;
        Emitter.ContextVar.LocalVar localVar2 = (Emitter.ContextVar.LocalVar)obj;
        genericComparer = LanguagePrimitives.GenericComparer;
        // item1 is compared through its own CompareTo with the generic comparer, and only a tie
        // falls through to the slot byte.
        num = localVar.item1.CompareTo((object)localVar2.item1, genericComparer);
        if (num < 0) {
          return num;
        }
        if (num > 0) {
          return num;
        }
        genericComparer = LanguagePrimitives.GenericComparer;
        byte item2 = localVar.item2;
        byte item3 = localVar2.item2;
        return ((item2 > item3) ? 1 : 0) - ((item2 < item3) ? 1 : 0);
      }
      if (contextVar is Emitter.ContextVar.QualifiedVar) {
        Emitter.ContextVar.QualifiedVar qualifiedVar = (Emitter.ContextVar.QualifiedVar)@this;
        Emitter.ContextVar.QualifiedVar qualifiedVar2 = (Emitter.ContextVar.QualifiedVar)obj;
        genericComparer = LanguagePrimitives.GenericComparer;
        num = qualifiedVar.item1.CompareTo((object)qualifiedVar2.item1, genericComparer);
        if (num < 0) {
          return num;
        }
        if (num > 0) {
          return num;
        }
        genericComparer = LanguagePrimitives.GenericComparer;
        return string.CompareOrdinal(qualifiedVar.item2, qualifiedVar2.item2);
      }
      Emitter.ContextVar.ModuleVar moduleVar = (Emitter.ContextVar.ModuleVar)@this;
      Emitter.ContextVar.ModuleVar moduleVar2 = (Emitter.ContextVar.ModuleVar)obj;
      genericComparer = LanguagePrimitives.GenericComparer;
      num = moduleVar.item1.CompareTo((object)moduleVar2.item1, genericComparer);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      genericComparer = LanguagePrimitives.GenericComparer;
      int item = moduleVar.item2;
      num = moduleVar2.item2;
      // Module indices are ints and are compared with the same flag difference used for bytes.
      // This avoids the overflow that subtracting two ints could hit.
      return ((item > num) ? 1 : 0) - ((item < num) ? 1 : 0);
    }

    /// <summary>
    /// Same case split and order as CompareContextVars, but item1 is compared through comp. The
    /// QualifiedVar name is still compared ordinally.
    /// </summary>
    internal static int CompareContextVarsWithComparer(IComparer comp, Emitter.ContextVar @this, Emitter.ContextVar objTemp, Unit unitVar) {
      Emitter.ContextVar contextVar = @this;
      int num;
      if (contextVar is Emitter.ContextVar.LocalVar) {
        Emitter.ContextVar.LocalVar localVar = (Emitter.ContextVar.LocalVar)@this;
        Emitter.ContextVar.LocalVar localVar2 = (Emitter.ContextVar.LocalVar)objTemp;
        num = localVar.item1.CompareTo((object)localVar2.item1, comp);
        if (num < 0) {
          return num;
        }
        if (num > 0) {
          return num;
        }
        byte item2 = localVar.item2;
        byte item3 = localVar2.item2;
        return ((item2 > item3) ? 1 : 0) - ((item2 < item3) ? 1 : 0);
      }
      if (contextVar is Emitter.ContextVar.QualifiedVar) {
        Emitter.ContextVar.QualifiedVar qualifiedVar = (Emitter.ContextVar.QualifiedVar)@this;
        Emitter.ContextVar.QualifiedVar qualifiedVar2 = (Emitter.ContextVar.QualifiedVar)objTemp;
        num = qualifiedVar.item1.CompareTo((object)qualifiedVar2.item1, comp);
        if (num < 0) {
          return num;
        }
        if (num > 0) {
          return num;
        }
        return string.CompareOrdinal(qualifiedVar.item2, qualifiedVar2.item2);
      }
      Emitter.ContextVar.ModuleVar moduleVar = (Emitter.ContextVar.ModuleVar)@this;
      Emitter.ContextVar.ModuleVar moduleVar2 = (Emitter.ContextVar.ModuleVar)objTemp;
      num = moduleVar.item1.CompareTo((object)moduleVar2.item1, comp);
      if (num < 0) {
        return num;
      }
      if (num > 0) {
        return num;
      }
      int item = moduleVar.item2;
      num = moduleVar2.item2;
      return ((item > num) ? 1 : 0) - ((item < num) ? 1 : 0);
    }

    /// <summary>
    /// Seeds num with a tag for the case (LocalVar 1, QualifiedVar 2, ModuleVar 0), then mixes in
    /// item2 and then item1 through comp. Because of the tag, a LocalVar in slot 0 and a ModuleVar
    /// at index 0 with the same item1 do not start their hashes from the same value.
    /// </summary>
    internal static int GetContextVarHashCode(IEqualityComparer comp, Emitter.ContextVar @this, Unit unitVar) {
      int num = 0;
      Emitter.ContextVar contextVar = @this;
      if (contextVar is Emitter.ContextVar.LocalVar) {
        Emitter.ContextVar.LocalVar localVar = (Emitter.ContextVar.LocalVar)@this;
        num = 1;
        // Example: the seed 1 gives (1<<6)+(1>>2) = 64, so for slot 3 num becomes -1640531527 + 3
        // + 64 = -1640531460 before item1 is mixed in.
        num = -1640531527 + (localVar.item2 + ((num << 6) + (num >> 2)));
        num = -1640531527 + (localVar.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      } else if (contextVar is Emitter.ContextVar.QualifiedVar) {
        Emitter.ContextVar.QualifiedVar qualifiedVar = (Emitter.ContextVar.QualifiedVar)@this;
        num = 2;
        int num6 = -1640531527;
        string text = qualifiedVar.item2;
        // A null name hashes as 0, which matches static string.Equals treating two nulls as equal.
        num = num6 + (((text == null) ? 0 : ((object)text).GetHashCode()) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (qualifiedVar.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      } else {
        Emitter.ContextVar.ModuleVar moduleVar = (Emitter.ContextVar.ModuleVar)@this;
        num = 0;
        num = -1640531527 + (moduleVar.item2 + ((num << 6) + (num >> 2)));
        num = -1640531527 + (moduleVar.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      }
      return num;
    }

    internal static bool ContextVarsEqual(Emitter.ContextVar @this, Emitter.ContextVar obj, IEqualityComparer comp, Unit unitVar) {
      int num;
      Emitter.ContextVar contextVar = @this;
      // Maps each case to the same tag as the hash seed, so values of different cases are unequal
      // before any cast. The casts below run only once both tags match.
      num = ((contextVar is Emitter.ContextVar.QualifiedVar) ? 2 : ((!(contextVar is Emitter.ContextVar.LocalVar)) ? 0 : 1));
      Emitter.ContextVar contextVar2 = obj;
      if (num != ((contextVar2 is Emitter.ContextVar.QualifiedVar) ? 2 : ((!(contextVar2 is Emitter.ContextVar.LocalVar)) ? 0 : 1))) {
        return false;
      }
      Emitter.ContextVar contextVar3 = @this;
      if (contextVar3 is Emitter.ContextVar.LocalVar) {
        Emitter.ContextVar.LocalVar localVar = (Emitter.ContextVar.LocalVar)@this;
        Emitter.ContextVar.LocalVar localVar2 = (Emitter.ContextVar.LocalVar)obj;
        if (localVar.item1.Equals(localVar2.item1, comp)) {
          return localVar.item2 == localVar2.item2;
        }
        return false;
      }
      if (contextVar3 is Emitter.ContextVar.QualifiedVar) {
        Emitter.ContextVar.QualifiedVar qualifiedVar = (Emitter.ContextVar.QualifiedVar)@this;
        Emitter.ContextVar.QualifiedVar qualifiedVar2 = (Emitter.ContextVar.QualifiedVar)obj;
        if (qualifiedVar.item1.Equals(qualifiedVar2.item1, comp)) {
          return string.Equals(qualifiedVar.item2, qualifiedVar2.item2);
        }
        return false;
      }
      Emitter.ContextVar.ModuleVar moduleVar = (Emitter.ContextVar.ModuleVar)@this;
      Emitter.ContextVar.ModuleVar moduleVar2 = (Emitter.ContextVar.ModuleVar)obj;
      if (moduleVar.item1.Equals(moduleVar2.item1, comp)) {
        return moduleVar.item2 == moduleVar2.item2;
      }
      return false;
    }

    /// <summary>
    /// Chooses the read instruction from the case of the binding. A LocalVar loads its byte slot, a
    /// ModuleVar loads its module index, and a QualifiedVar loads by its name string. The type held
    /// in item1 plays no part.
    /// </summary>
    internal static InstructionSet.Instruction getLoadOperation(Emitter.ContextVar _arg1) {
      Emitter.ContextVar contextVar = _arg1;
      if (contextVar is Emitter.ContextVar.LocalVar) {
        Emitter.ContextVar.LocalVar obj = (Emitter.ContextVar.LocalVar)_arg1;
        return InstructionSet.Instruction.NewLoadLocal(obj.item2);
      }
      if (!(contextVar is Emitter.ContextVar.QualifiedVar)) {
        Emitter.ContextVar.ModuleVar obj2 = (Emitter.ContextVar.ModuleVar)_arg1;
        return InstructionSet.Instruction.NewLoadModule(obj2.item2);
      }
      Emitter.ContextVar.QualifiedVar obj3 = (Emitter.ContextVar.QualifiedVar)_arg1;
      return InstructionSet.Instruction.NewLoad(obj3.item2);
    }

    /// <summary>
    /// A LocalVar stores to its byte slot and a ModuleVar to its module index, matching
    /// getLoadOperation for those two cases.
    /// </summary>
    internal static InstructionSet.Instruction getStoreOperation(Emitter.ContextVar _arg1) {
      Emitter.ContextVar contextVar = _arg1;
      if (!(contextVar is Emitter.ContextVar.LocalVar)) {
        if (contextVar is Emitter.ContextVar.QualifiedVar) {
          throw new Exception("Not implemented");
        }
        Emitter.ContextVar.ModuleVar obj = (Emitter.ContextVar.ModuleVar)_arg1;
        return InstructionSet.Instruction.NewStoreModule(obj.item2);
      }
      Emitter.ContextVar.LocalVar obj2 = (Emitter.ContextVar.LocalVar)_arg1;
      return InstructionSet.Instruction.NewStoreLocal(obj2.item2);
    }

    /// <summary>
    /// Returns the module index held by a ModuleVar, the same number that getLoadOperation puts in
    /// LoadModule and getStoreOperation puts in StoreModule.
    /// </summary>
    internal static int getModuleVarIndex(Emitter.ContextVar _arg1) {
      object obj = _arg1;
      Emitter.ContextVar.ModuleVar moduleVar = obj as Emitter.ContextVar.ModuleVar;
      if (moduleVar != null) {
        return moduleVar.item2;
      }
      throw new Exception("Not implemented");
    }

    /// <summary>
    /// Types other than Pending pass through unchanged. A Pending type holds a reference cell whose
    /// contents carry an optional ResolvedType, and that resolved value is what gets returned.
    /// </summary>
    internal static Types.DynamicType actualSemType(Types.DynamicType t) {
      if (!(t is Types.DynamicType.Pending)) {
        return t;
      }
      Types.DynamicType.Pending pending = (Types.DynamicType.Pending)t;
      FSharpOption<Types.DynamicType> resolved = pending.item.contents.ResolvedType;
      // F# represents None as null, so a Pending type whose resolution has not been filled in
      // throws here instead of being returned.
      if (resolved == null) {
        throw new Exception("unresolved type!");
      }
      return resolved.Value;
    }

    /// <summary>
    /// Binds n to a new module variable whose type has been through actualSemType. The Count check
    /// is needed because List.reduce throws on an empty list. Example: an environment holding only
    /// a-&gt;ModuleVar 0 and b-&gt;ModuleVar 1 maps to [1; 1], which sums to 2, so the new name
    /// gets index 2.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    internal static Emitter.EmitContext enterModule(string n, Types.DynamicType t, Emitter.EmitContext ctxt) {
      // A name that is already bound keeps its existing binding and t is ignored, so declaring the
      // same top-level name twice reuses the first binding.
      if (MapModule.ContainsKey(n, ctxt.VarEnvironment) ? true : false) {
        return ctxt;
      }
      // The new index is the number of module variables already in the context (ModuleVarIndicator
      // gives 1 for each and IntAdder sums them), or 0 when there are no variables yet. The types
      // and local count carry over unchanged.
      return new Emitter.EmitContext(MapModule.Add(n, Emitter.ContextVar.NewModuleVar(DyScriptCompiler.Emitter.actualSemType(t), (ctxt.VarEnvironment.Count <= 0) ? 0 : ListModule.Reduce<int>(DyScriptCompiler.Emitter.IntAdder.Instance, ListModule.Map<Tuple<string, Emitter.ContextVar>, int>(DyScriptCompiler.Emitter.ModuleVarIndicator.Instance, MapModule.ToList<string, Emitter.ContextVar>(ctxt.VarEnvironment)))), ctxt.VarEnvironment), ctxt.TypeEnvironment, ctxt.localVarCount);
    }

    /// <summary>
    /// Binds n to the next local slot and returns the new context with the entry.
    /// </summary>
    internal static Tuple<Emitter.EmitContext, Emitter.ContextVar> enterLocalAndGetEntry(string n, Types.DynamicType t, Emitter.EmitContext ctxt) {
      // The entry takes the current localVarCount as its slot, and the count grows by one: a count
      // of 3 gives slot 3 and a new count of 4. Map.add replaces any earlier binding of n, so a
      // redeclared name gets a fresh slot while the old slot stays counted. t is stored as given,
      // without actualSemType.
      Emitter.ContextVar entry = Emitter.ContextVar.NewLocalVar(t, ctxt.localVarCount);
      return new Tuple<Emitter.EmitContext, Emitter.ContextVar>(new Emitter.EmitContext(MapModule.Add(n, entry, ctxt.VarEnvironment), ctxt.TypeEnvironment, (byte)(ctxt.localVarCount + 1)), entry);
    }

    /// <summary>
    /// Top-level code (ismain) declares module variables, any other body declares locals. The scope
    /// is not kept in a ContextVar, so it does not change the binding.
    /// </summary>
    internal static Emitter.EmitContext enterVar(bool ismain, string n, Types.DynamicType t, Emitter.EmitContext ctxt, Modifiers.ScopeModifier scope) {
      if (ismain) {
        // When n is already bound, enterModule returns ctxt unchanged, so in that case this call
        // declares nothing.
        return enterModule(n, t, ctxt);
      }
      // Only the new context is kept and the ContextVar entry is dropped.
      return enterLocalAndGetEntry(n, t, ctxt).Item1;
    }

    /// <summary>
    /// Keeps the variables and types of outer and the larger local count of the two, so slots used
    /// in a branch are not handed out again while names declared there go out of scope.
    /// </summary>
    internal static Emitter.EmitContext unionLocalCount(Emitter.EmitContext outer, Emitter.EmitContext branch) {
      // Example: an outer count of 2 and a branch count of 5 give a context with outer's names and
      // a count of 5, so the next local declared gets slot 5.
      return new Emitter.EmitContext(outer.VarEnvironment, outer.TypeEnvironment, Math.Max(outer.localVarCount, branch.localVarCount));
    }

    /// <summary>
    /// Builds a context whose variables are the filtered variables of first merged with the
    /// filtered variables of last. TypeEnvironment and localVarCount come from last only. Which side wins on a
    /// duplicate key is decided by MapAux.union.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static Emitter.EmitContext unionModuleVars(Emitter.EmitContext first, Emitter.EmitContext last) {
      FSharpMap<string, Emitter.ContextVar> fSharpMap;
      FSharpMap<string, Emitter.ContextVar> fSharpMap2;
      // The fSharpMap and fSharpMap2 assignments only hold the two environments that are handed to
      // the filters. They are not read afterwards.
      return new Emitter.EmitContext(MapAux.union<string, Emitter.ContextVar>(MapModule.Filter<string, Emitter.ContextVar>(DyScriptCompiler.Emitter.ModuleVarNameFilter.Instance, fSharpMap = first.VarEnvironment), MapModule.Filter<string, Emitter.ContextVar>(DyScriptCompiler.Emitter.ModuleVarSecondFilter.Instance, fSharpMap2 = last.VarEnvironment)), last.TypeEnvironment, last.localVarCount);
    }

    /// <summary>
    /// Chooses the push instruction whose width and signedness match the literal's case and passes
    /// the value unchanged. For example, I16 7 gives PushInt16 7 and U8 200 gives PushUInt8 200.
    /// </summary>
    internal static InstructionSet.Instruction pushIntegerLiteral(AST.IntegerLiteralValue _arg1) {
      AST.IntegerLiteralValue integerLiteralValue = _arg1;
      if (!(integerLiteralValue is AST.IntegerLiteralValue.I8)) {
        if (!(integerLiteralValue is AST.IntegerLiteralValue.I16)) {
          if (!(integerLiteralValue is AST.IntegerLiteralValue.I32)) {
            if (!(integerLiteralValue is AST.IntegerLiteralValue.I64)) {
              if (!(integerLiteralValue is AST.IntegerLiteralValue.U8)) {
                if (!(integerLiteralValue is AST.IntegerLiteralValue.U16)) {
                  if (!(integerLiteralValue is AST.IntegerLiteralValue.U32)) {
                    if (integerLiteralValue is AST.IntegerLiteralValue.U64) {
                      AST.IntegerLiteralValue.U64 obj = (AST.IntegerLiteralValue.U64)_arg1;
                      return InstructionSet.Instruction.NewPushUInt64(obj.item);
                    }
                    AST.IntegerLiteralValue.U32 obj2 = (AST.IntegerLiteralValue.U32)_arg1;
                    return InstructionSet.Instruction.NewPushUInt32(obj2.item);
                  }
                  AST.IntegerLiteralValue.U32 obj3 = (AST.IntegerLiteralValue.U32)_arg1;
                  return InstructionSet.Instruction.NewPushUInt32(obj3.item);
                }
                AST.IntegerLiteralValue.U16 obj4 = (AST.IntegerLiteralValue.U16)_arg1;
                return InstructionSet.Instruction.NewPushUInt16(obj4.item);
              }
              AST.IntegerLiteralValue.U8 obj5 = (AST.IntegerLiteralValue.U8)_arg1;
              return InstructionSet.Instruction.NewPushUInt8(obj5.item);
            }
            AST.IntegerLiteralValue.I64 obj6 = (AST.IntegerLiteralValue.I64)_arg1;
            return InstructionSet.Instruction.NewPushInt64(obj6.item);
          }
          AST.IntegerLiteralValue.I32 obj7 = (AST.IntegerLiteralValue.I32)_arg1;
          return InstructionSet.Instruction.NewPushInt32(obj7.item);
        }
        AST.IntegerLiteralValue.I16 obj8 = (AST.IntegerLiteralValue.I16)_arg1;
        return InstructionSet.Instruction.NewPushInt16(obj8.item);
      }
      AST.IntegerLiteralValue.I8 obj9 = (AST.IntegerLiteralValue.I8)_arg1;
      return InstructionSet.Instruction.NewPushInt8(obj9.item);
    }

    /// <summary>
    /// Pushes the negated value for signed cases only, and any unsigned case throws. The pushed
    /// value keeps the literal's own width, so I32 5 gives PushInt32 -5.
    /// </summary>
    internal static InstructionSet.Instruction pushNegatedIntegerLiteral(AST.IntegerLiteralValue _arg1) {
      AST.IntegerLiteralValue integerLiteralValue = _arg1;
      if (!(integerLiteralValue is AST.IntegerLiteralValue.I8)) {
        if (!(integerLiteralValue is AST.IntegerLiteralValue.I16)) {
          if (!(integerLiteralValue is AST.IntegerLiteralValue.I32)) {
            if (!(integerLiteralValue is AST.IntegerLiteralValue.I64)) {
              throw new Exception("Cannot negate unsigned integer literals");
            }
            AST.IntegerLiteralValue.I64 obj = (AST.IntegerLiteralValue.I64)_arg1;
            return InstructionSet.Instruction.NewPushInt64(-obj.item);
          }
          AST.IntegerLiteralValue.I32 obj2 = (AST.IntegerLiteralValue.I32)_arg1;
          return InstructionSet.Instruction.NewPushInt32(-obj2.item);
        }
        AST.IntegerLiteralValue.I16 obj3 = (AST.IntegerLiteralValue.I16)_arg1;
        // C# promotes short and sbyte to int for unary minus, so the result is cast back to the
        // literal's width before the instruction is built. I16 300 gives PushInt16 -300.
        return InstructionSet.Instruction.NewPushInt16((short)(-obj3.item));
      }
      AST.IntegerLiteralValue.I8 obj4 = (AST.IntegerLiteralValue.I8)_arg1;
      return InstructionSet.Instruction.NewPushInt8((sbyte)(-obj4.item));
    }

    /// <summary>
    /// F64 maps to PushFloat64 and F32 to PushFloat32, so the pushed value keeps the literal's
    /// precision.
    /// </summary>
    internal static InstructionSet.Instruction pushRealLiteral(AST.RealLiteralValue _arg1) {
      if (!(_arg1 is AST.RealLiteralValue.F64)) {
        AST.RealLiteralValue.F32 obj = (AST.RealLiteralValue.F32)_arg1;
        return InstructionSet.Instruction.NewPushFloat32(obj.item);
      }
      AST.RealLiteralValue.F64 obj2 = (AST.RealLiteralValue.F64)_arg1;
      return InstructionSet.Instruction.NewPushFloat64(obj2.item);
    }

    /// <summary>
    /// Same case split as pushRealLiteral with the value negated. Negating a float keeps its type,
    /// so no cast is needed: F32 1.5 gives PushFloat32 -1.5.
    /// </summary>
    internal static InstructionSet.Instruction pushNegatedRealLiteral(AST.RealLiteralValue _arg1) {
      if (!(_arg1 is AST.RealLiteralValue.F64)) {
        AST.RealLiteralValue.F32 obj = (AST.RealLiteralValue.F32)_arg1;
        return InstructionSet.Instruction.NewPushFloat32(-obj.item);
      }
      AST.RealLiteralValue.F64 obj2 = (AST.RealLiteralValue.F64)_arg1;
      return InstructionSet.Instruction.NewPushFloat64(-obj2.item);
    }

    /// <summary>
    /// Widens the literal's value to long for each case and passes it to f, so callers can work
    /// with one integer type whatever the literal's width. For example, I8 -3 invokes f with -3L
    /// and U16 65535 invokes it with 65535L.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static TResult mapIntegerLiteralValue<TResult>(FSharpFunc<long, TResult> f, AST.IntegerLiteralValue v) {
      AST.IntegerLiteralValue integerLiteralValue = v;
      if (!(integerLiteralValue is AST.IntegerLiteralValue.I8)) {
        if (!(integerLiteralValue is AST.IntegerLiteralValue.I16)) {
          if (!(integerLiteralValue is AST.IntegerLiteralValue.I32)) {
            if (!(integerLiteralValue is AST.IntegerLiteralValue.I64)) {
              if (!(integerLiteralValue is AST.IntegerLiteralValue.U8)) {
                if (!(integerLiteralValue is AST.IntegerLiteralValue.U16)) {
                  if (!(integerLiteralValue is AST.IntegerLiteralValue.U32)) {
                    if (integerLiteralValue is AST.IntegerLiteralValue.U64) {
                      AST.IntegerLiteralValue.U64 obj = (AST.IntegerLiteralValue.U64)v;
                      return f.Invoke((long)obj.item);
                    }
                    AST.IntegerLiteralValue.U32 obj2 = (AST.IntegerLiteralValue.U32)v;
                    return f.Invoke((long)obj2.item);
                  }
                  AST.IntegerLiteralValue.U32 obj3 = (AST.IntegerLiteralValue.U32)v;
                  return f.Invoke((long)obj3.item);
                }
                AST.IntegerLiteralValue.U16 obj4 = (AST.IntegerLiteralValue.U16)v;
                return f.Invoke((long)obj4.item);
              }
              AST.IntegerLiteralValue.U8 obj5 = (AST.IntegerLiteralValue.U8)v;
              return f.Invoke(obj5.item);
            }
            AST.IntegerLiteralValue.I64 obj6 = (AST.IntegerLiteralValue.I64)v;
            return f.Invoke(obj6.item);
          }
          AST.IntegerLiteralValue.I32 obj7 = (AST.IntegerLiteralValue.I32)v;
          return f.Invoke((long)obj7.item);
        }
        AST.IntegerLiteralValue.I16 obj8 = (AST.IntegerLiteralValue.I16)v;
        return f.Invoke((long)obj8.item);
      }
      AST.IntegerLiteralValue.I8 obj9 = (AST.IntegerLiteralValue.I8)v;
      return f.Invoke((long)obj9.item);
    }
  }
}
