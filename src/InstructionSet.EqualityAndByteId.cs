/*
 * Provides the per-case equality tests and the one-byte numeric id for the Instruction cases. Each
 * equality method switches on the first instruction's Tag, casts both arguments to that case and
 * compares payload fields one by one. Cases with no branch of their own fall to a default that
 * returns true. StructurallyEquals passes a caller-supplied IEqualityComparer to nested TypeRef
 * fields and compares floats with plain ==. GenericallyEquals uses the F# ER equality intrinsic
 * for TypeRef fields and treats a NaN float as equal to another NaN. byteid maps each listed tag
 * to a fixed byte from 0 to 55, so any new case with a payload needs a branch in all three
 * switches.
 */
namespace DyScriptCompiler;

public static partial class InstructionSet {
  internal static bool StructurallyEquals(Instruction @this, Instruction obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
    // Only @this.Tag is inspected, so the result is meaningful only when both tags were already
    // found to be equal; tags without a branch here reach the default and compare equal.
    switch (@this.Tag) {
        case InstructionSet.Instruction.Tags.PopAll:
        {
          Instruction.PopAll self = (Instruction.PopAll)@this;
          Instruction.PopAll other = (Instruction.PopAll)obj;
          // A single-payload case is equal exactly when its one item compares equal with ==; the
          // integer push, local, module, field, call and jump cases below follow this same
          // pattern.
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt8:
        {
          Instruction.PushInt8 self = (Instruction.PushInt8)@this;
          Instruction.PushInt8 other = (Instruction.PushInt8)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt16:
        {
          Instruction.PushInt16 self = (Instruction.PushInt16)@this;
          Instruction.PushInt16 other = (Instruction.PushInt16)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt32:
        {
          Instruction.PushInt32 self = (Instruction.PushInt32)@this;
          Instruction.PushInt32 other = (Instruction.PushInt32)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt64:
        {
          Instruction.PushInt64 self = (Instruction.PushInt64)@this;
          Instruction.PushInt64 other = (Instruction.PushInt64)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt8:
        {
          Instruction.PushUInt8 self = (Instruction.PushUInt8)@this;
          Instruction.PushUInt8 other = (Instruction.PushUInt8)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt16:
        {
          Instruction.PushUInt16 self = (Instruction.PushUInt16)@this;
          Instruction.PushUInt16 other = (Instruction.PushUInt16)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt32:
        {
          Instruction.PushUInt32 self = (Instruction.PushUInt32)@this;
          Instruction.PushUInt32 other = (Instruction.PushUInt32)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt64:
        {
          Instruction.PushUInt64 self = (Instruction.PushUInt64)@this;
          Instruction.PushUInt64 other = (Instruction.PushUInt64)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushFloat32:
        {
          Instruction.PushFloat32 self = (Instruction.PushFloat32)@this;
          Instruction.PushFloat32 other = (Instruction.PushFloat32)obj;
          // Plain == is used here, so two PushFloat32 holding NaN compare unequal, while 0.0f and
          // -0.0f compare equal; GenericallyEquals differs on the NaN case.
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushFloat64:
        {
          Instruction.PushFloat64 self = (Instruction.PushFloat64)@this;
          Instruction.PushFloat64 other = (Instruction.PushFloat64)obj;
          // Same rule for doubles: PushFloat64(NaN) is not structurally equal to itself, so a
          // comparer built on this method is not reflexive for NaN payloads.
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushString:
        {
          Instruction.PushString self = (Instruction.PushString)@this;
          Instruction.PushString other = (Instruction.PushString)obj;
          // The static String.Equals returns true when both strings are null, false when only one
          // is, and otherwise compares ordinally with case sensitivity.
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.StoreLocal:
        {
          Instruction.StoreLocal self = (Instruction.StoreLocal)@this;
          Instruction.StoreLocal other = (Instruction.StoreLocal)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.StoreModule:
        {
          Instruction.StoreModule self = (Instruction.StoreModule)@this;
          Instruction.StoreModule other = (Instruction.StoreModule)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.StoreField:
        {
          Instruction.StoreField self = (Instruction.StoreField)@this;
          Instruction.StoreField other = (Instruction.StoreField)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.StoreFieldI:
        {
          Instruction.StoreFieldI self = (Instruction.StoreFieldI)@this;
          Instruction.StoreFieldI other = (Instruction.StoreFieldI)obj;
          // StoreFieldI carries a string rather than the numeric item StoreField uses, so it goes
          // through String.Equals like the other string-payload cases.
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.LoadLocal:
        {
          Instruction.LoadLocal self = (Instruction.LoadLocal)@this;
          Instruction.LoadLocal other = (Instruction.LoadLocal)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.LoadModule:
        {
          Instruction.LoadModule self = (Instruction.LoadModule)@this;
          Instruction.LoadModule other = (Instruction.LoadModule)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.LoadField:
        {
          Instruction.LoadField self = (Instruction.LoadField)@this;
          Instruction.LoadField other = (Instruction.LoadField)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.LoadFieldI:
        {
          Instruction.LoadFieldI self = (Instruction.LoadFieldI)@this;
          Instruction.LoadFieldI other = (Instruction.LoadFieldI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.LoadMethodI:
        {
          Instruction.LoadMethodI self = (Instruction.LoadMethodI)@this;
          Instruction.LoadMethodI other = (Instruction.LoadMethodI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.Load:
        {
          Instruction.Load self = (Instruction.Load)@this;
          Instruction.Load other = (Instruction.Load)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.Call:
        {
          Instruction.Call self = (Instruction.Call)@this;
          Instruction.Call other = (Instruction.Call)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.CallDirect:
        {
          Instruction.CallDirect self = (Instruction.CallDirect)@this;
          Instruction.CallDirect other = (Instruction.CallDirect)obj;
          // item1 is checked first, and the string compare on item2 runs only when item1 already
          // matches, so CallDirect(1, "f") against CallDirect(2, "f") returns false without
          // touching the strings.
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              return global::System.String.Equals(self.item2, other.item2);
          }
        }
        case InstructionSet.Instruction.Tags.CallVirtual:
        {
          Instruction.CallVirtual self = (Instruction.CallVirtual)@this;
          Instruction.CallVirtual other = (Instruction.CallVirtual)obj;
          // CallVirtual uses the same two-step test as CallDirect: the numeric item1 must match
          // before item2 is compared as a string.
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              return global::System.String.Equals(self.item2, other.item2);
          }
        }
        case InstructionSet.Instruction.Tags.JmpIfFalse:
        {
          Instruction.JmpIfFalse self = (Instruction.JmpIfFalse)@this;
          Instruction.JmpIfFalse other = (Instruction.JmpIfFalse)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.JmpIfTrue:
        {
          Instruction.JmpIfTrue self = (Instruction.JmpIfTrue)@this;
          Instruction.JmpIfTrue other = (Instruction.JmpIfTrue)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.Jmp:
        {
          Instruction.Jmp self = (Instruction.Jmp)@this;
          Instruction.Jmp other = (Instruction.Jmp)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.NewList:
        {
          Instruction.NewList self = (Instruction.NewList)@this;
          Instruction.NewList other = (Instruction.NewList)obj;
          // NewList compares its first payload with != and only then delegates the TypeRef to its
          // own comparer-aware Equals.
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              TypeEmitToken.TypeRef selfType = self.item2;
              TypeEmitToken.TypeRef otherType = other.item2;
              // comp is forwarded so that any nested structural comparison inside TypeRef follows
              // the same comparer the caller supplied.
              return selfType.Equals(otherType, comp);
          }
        }
        case InstructionSet.Instruction.Tags.NewObj:
        {
          Instruction.NewObj self = (Instruction.NewObj)@this;
          Instruction.NewObj other = (Instruction.NewObj)obj;
          TypeEmitToken.TypeRef selfType = self.item;
          TypeEmitToken.TypeRef otherType = other.item;
          // NewObj, IsInstOf and Convert each hold only a TypeRef, so equality rests entirely on
          // TypeRef.Equals with the forwarded comparer.
          return selfType.Equals(otherType, comp);
        }
        case InstructionSet.Instruction.Tags.IsInstOf:
        {
          Instruction.IsInstOf self = (Instruction.IsInstOf)@this;
          Instruction.IsInstOf other = (Instruction.IsInstOf)obj;
          TypeEmitToken.TypeRef selfType = self.item;
          TypeEmitToken.TypeRef otherType = other.item;
          return selfType.Equals(otherType, comp);
        }
        case InstructionSet.Instruction.Tags.Convert:
        {
          Instruction.Convert self = (Instruction.Convert)@this;
          Instruction.Convert other = (Instruction.Convert)obj;
          TypeEmitToken.TypeRef selfType = self.item;
          TypeEmitToken.TypeRef otherType = other.item;
          return selfType.Equals(otherType, comp);
        }
        default:
          // Reached by every tag without its own branch above, such as Nop, Pop, Add or Ret; two
          // such instructions with the same tag are always equal here.
          return true;
    }
  }
  internal static bool GenericallyEquals(Instruction @this, Instruction obj, Microsoft.FSharp.Core.Unit unitVar) {
    // As above, only @this.Tag selects the branch, so the caller is expected to have matched the
    // tags beforehand.
    switch (@this.Tag) {
        case InstructionSet.Instruction.Tags.PopAll:
        {
          Instruction.PopAll self = (Instruction.PopAll)@this;
          Instruction.PopAll other = (Instruction.PopAll)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt8:
        {
          Instruction.PushInt8 self = (Instruction.PushInt8)@this;
          Instruction.PushInt8 other = (Instruction.PushInt8)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt16:
        {
          Instruction.PushInt16 self = (Instruction.PushInt16)@this;
          Instruction.PushInt16 other = (Instruction.PushInt16)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt32:
        {
          Instruction.PushInt32 self = (Instruction.PushInt32)@this;
          Instruction.PushInt32 other = (Instruction.PushInt32)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushInt64:
        {
          Instruction.PushInt64 self = (Instruction.PushInt64)@this;
          Instruction.PushInt64 other = (Instruction.PushInt64)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt8:
        {
          Instruction.PushUInt8 self = (Instruction.PushUInt8)@this;
          Instruction.PushUInt8 other = (Instruction.PushUInt8)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt16:
        {
          Instruction.PushUInt16 self = (Instruction.PushUInt16)@this;
          Instruction.PushUInt16 other = (Instruction.PushUInt16)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt32:
        {
          Instruction.PushUInt32 self = (Instruction.PushUInt32)@this;
          Instruction.PushUInt32 other = (Instruction.PushUInt32)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushUInt64:
        {
          Instruction.PushUInt64 self = (Instruction.PushUInt64)@this;
          Instruction.PushUInt64 other = (Instruction.PushUInt64)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.PushFloat32:
        {
          Instruction.PushFloat32 self = (Instruction.PushFloat32)@this;
          Instruction.PushFloat32 other = (Instruction.PushFloat32)obj;
          float selfValue = self.item;
          float otherValue = other.item;
          // Equal values return true at once, which also makes 0.0f equal to -0.0f.
          if (selfValue == otherValue)
          {
              return true;
          }
          else
          {
              // x != x holds only for NaN, so when self is NaN the result is whether other is also
              // NaN. Example: NaN against NaN gives false from ==, then true from this test; NaN
              // against 1.0f gives false.
              if (selfValue != selfValue) { return otherValue != otherValue; }
              // Reached when self is a number and the values differ, including self being a number
              // and other NaN.
              return false;
          }
        }
        case InstructionSet.Instruction.Tags.PushFloat64:
        {
          Instruction.PushFloat64 self = (Instruction.PushFloat64)@this;
          Instruction.PushFloat64 other = (Instruction.PushFloat64)obj;
          double selfValue = self.item;
          double otherValue = other.item;
          // The double case repeats the float logic so that PushFloat64 equality stays reflexive
          // even when a NaN is pushed.
          if (selfValue == otherValue)
          {
              return true;
          }
          else
          {
              // Example: NaN against NaN fails ==, then self != self is true and other != other is
              // true, so the method returns true.
              if (selfValue != selfValue) { return otherValue != otherValue; }
              return false;
          }
        }
        case InstructionSet.Instruction.Tags.PushString:
        {
          Instruction.PushString self = (Instruction.PushString)@this;
          Instruction.PushString other = (Instruction.PushString)obj;
          // String payloads are compared exactly as in StructurallyEquals, so the two methods
          // agree for every string-carrying case.
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.StoreLocal:
        {
          Instruction.StoreLocal self = (Instruction.StoreLocal)@this;
          Instruction.StoreLocal other = (Instruction.StoreLocal)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.StoreModule:
        {
          Instruction.StoreModule self = (Instruction.StoreModule)@this;
          Instruction.StoreModule other = (Instruction.StoreModule)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.StoreField:
        {
          Instruction.StoreField self = (Instruction.StoreField)@this;
          Instruction.StoreField other = (Instruction.StoreField)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.StoreFieldI:
        {
          Instruction.StoreFieldI self = (Instruction.StoreFieldI)@this;
          Instruction.StoreFieldI other = (Instruction.StoreFieldI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.LoadLocal:
        {
          Instruction.LoadLocal self = (Instruction.LoadLocal)@this;
          Instruction.LoadLocal other = (Instruction.LoadLocal)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.LoadModule:
        {
          Instruction.LoadModule self = (Instruction.LoadModule)@this;
          Instruction.LoadModule other = (Instruction.LoadModule)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.LoadField:
        {
          Instruction.LoadField self = (Instruction.LoadField)@this;
          Instruction.LoadField other = (Instruction.LoadField)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.LoadFieldI:
        {
          Instruction.LoadFieldI self = (Instruction.LoadFieldI)@this;
          Instruction.LoadFieldI other = (Instruction.LoadFieldI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.LoadMethodI:
        {
          Instruction.LoadMethodI self = (Instruction.LoadMethodI)@this;
          Instruction.LoadMethodI other = (Instruction.LoadMethodI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.Load:
        {
          Instruction.Load self = (Instruction.Load)@this;
          Instruction.Load other = (Instruction.Load)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.Call:
        {
          Instruction.Call self = (Instruction.Call)@this;
          Instruction.Call other = (Instruction.Call)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.CallDirect:
        {
          Instruction.CallDirect self = (Instruction.CallDirect)@this;
          Instruction.CallDirect other = (Instruction.CallDirect)obj;
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              // No comparer is involved here either; CallDirect and CallVirtual give the same
              // answer in both equality methods.
              return global::System.String.Equals(self.item2, other.item2);
          }
        }
        case InstructionSet.Instruction.Tags.CallVirtual:
        {
          Instruction.CallVirtual self = (Instruction.CallVirtual)@this;
          Instruction.CallVirtual other = (Instruction.CallVirtual)obj;
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              return global::System.String.Equals(self.item2, other.item2);
          }
        }
        case InstructionSet.Instruction.Tags.JmpIfFalse:
        {
          Instruction.JmpIfFalse self = (Instruction.JmpIfFalse)@this;
          Instruction.JmpIfFalse other = (Instruction.JmpIfFalse)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.JmpIfTrue:
        {
          Instruction.JmpIfTrue self = (Instruction.JmpIfTrue)@this;
          Instruction.JmpIfTrue other = (Instruction.JmpIfTrue)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.Jmp:
        {
          Instruction.Jmp self = (Instruction.Jmp)@this;
          Instruction.Jmp other = (Instruction.Jmp)obj;
          return self.item == other.item;
        }
        case InstructionSet.Instruction.Tags.NewList:
        {
          Instruction.NewList self = (Instruction.NewList)@this;
          Instruction.NewList other = (Instruction.NewList)obj;
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              // GenericEqualityERIntrinsic is F#'s generic equality with equivalence-relation
              // semantics, the same mode that treats NaN as equal to NaN, applied to the TypeRef
              // in place of the comparer-driven Equals used by StructurallyEquals.
              return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item2, other.item2);
          }
        }
        case InstructionSet.Instruction.Tags.NewObj:
        {
          Instruction.NewObj self = (Instruction.NewObj)@this;
          Instruction.NewObj other = (Instruction.NewObj)obj;
          // NewObj, IsInstOf and Convert each compare their lone TypeRef through the same ER
          // intrinsic.
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.IsInstOf:
        {
          Instruction.IsInstOf self = (Instruction.IsInstOf)@this;
          Instruction.IsInstOf other = (Instruction.IsInstOf)obj;
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item, other.item);
        }
        case InstructionSet.Instruction.Tags.Convert:
        {
          Instruction.Convert self = (Instruction.Convert)@this;
          Instruction.Convert other = (Instruction.Convert)obj;
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item, other.item);
        }
        default:
          // Tags without their own branch compare equal here too, matching the StructurallyEquals
          // default.
          return true;
    }
  }
  /// <summary>
  /// Returns a fixed byte per instruction case, numbered from 0 upward in the order listed; unlike
  /// the equality methods it reads no payload, so PushInt32(1) and PushInt32(2) both give 7.
  /// </summary>
  public static byte byteid(Instruction _arg1) {
    switch (_arg1.Tag) {
        case InstructionSet.Instruction.Tags.Nop:
          // Nop is 0, and the stack instructions Pop, Dup and PopAll follow as 1 to 3.
          return 0;
        
        case InstructionSet.Instruction.Tags.Pop:
          return 1;
        
        case InstructionSet.Instruction.Tags.Dup:
          return 2;
        
        case InstructionSet.Instruction.Tags.PopAll:
          return 3;
        
        case InstructionSet.Instruction.Tags.PushNull:
          // PushNull is 4, and the typed pushes run 5 to 15: signed integers 5 to 8, unsigned 9 to
          // 12, floats 13 and 14, string 15.
          return 4;
        
        case InstructionSet.Instruction.Tags.PushInt8:
          return 5;
        
        case InstructionSet.Instruction.Tags.PushInt16:
          return 6;
        
        case InstructionSet.Instruction.Tags.PushInt32:
          return 7;
        
        case InstructionSet.Instruction.Tags.PushInt64:
          return 8;
        
        case InstructionSet.Instruction.Tags.PushUInt8:
          return 9;
        
        case InstructionSet.Instruction.Tags.PushUInt16:
          return 10;
        
        case InstructionSet.Instruction.Tags.PushUInt32:
          return 11;
        
        case InstructionSet.Instruction.Tags.PushUInt64:
          return 12;
        
        case InstructionSet.Instruction.Tags.PushFloat32:
          return 13;
        
        case InstructionSet.Instruction.Tags.PushFloat64:
          return 14;
        
        case InstructionSet.Instruction.Tags.PushString:
          return 15;
        
        case InstructionSet.Instruction.Tags.StoreLocal:
          // Stores take 16 to 19 and loads 20 to 25, with the field-by-name variants placed just
          // after their numeric counterparts.
          return 16;
        
        case InstructionSet.Instruction.Tags.StoreModule:
          return 17;
        
        case InstructionSet.Instruction.Tags.StoreField:
          return 18;
        
        case InstructionSet.Instruction.Tags.StoreFieldI:
          return 19;
        
        case InstructionSet.Instruction.Tags.LoadLocal:
          return 20;
        
        case InstructionSet.Instruction.Tags.LoadModule:
          return 21;
        
        case InstructionSet.Instruction.Tags.LoadField:
          return 22;
        
        case InstructionSet.Instruction.Tags.LoadFieldI:
          return 23;
        
        case InstructionSet.Instruction.Tags.LoadMethodI:
          return 24;
        
        case InstructionSet.Instruction.Tags.Load:
          return 25;
        
        case InstructionSet.Instruction.Tags.Add:
          // Integer arithmetic is 26 to 30 and the float variants 31 to 34; there is no float
          // counterpart of Mod in this list.
          return 26;
        
        case InstructionSet.Instruction.Tags.Sub:
          return 27;
        
        case InstructionSet.Instruction.Tags.Mul:
          return 28;
        
        case InstructionSet.Instruction.Tags.Div:
          return 29;
        
        case InstructionSet.Instruction.Tags.Mod:
          return 30;
        
        case InstructionSet.Instruction.Tags.Addf:
          return 31;
        
        case InstructionSet.Instruction.Tags.Subf:
          return 32;
        
        case InstructionSet.Instruction.Tags.Mulf:
          return 33;
        
        case InstructionSet.Instruction.Tags.Divf:
          return 34;
        
        case InstructionSet.Instruction.Tags.Lt:
          // Comparisons take 35 to 40, logical And, Or and Not 41 to 43, and Neg 44.
          return 35;
        
        case InstructionSet.Instruction.Tags.Le:
          return 36;
        
        case InstructionSet.Instruction.Tags.Gt:
          return 37;
        
        case InstructionSet.Instruction.Tags.Ge:
          return 38;
        
        case InstructionSet.Instruction.Tags.Eq:
          return 39;
        
        case InstructionSet.Instruction.Tags.Neq:
          return 40;
        
        case InstructionSet.Instruction.Tags.And:
          return 41;
        
        case InstructionSet.Instruction.Tags.Or:
          return 42;
        
        case InstructionSet.Instruction.Tags.Not:
          return 43;
        
        case InstructionSet.Instruction.Tags.Neg:
          return 44;
        
        case InstructionSet.Instruction.Tags.Call:
          // The three call forms are 45 to 47, in the same order as their branches in the equality
          // methods.
          return 45;
        
        case InstructionSet.Instruction.Tags.CallDirect:
          return 46;
        
        case InstructionSet.Instruction.Tags.CallVirtual:
          return 47;
        
        case InstructionSet.Instruction.Tags.JmpIfFalse:
          // Jumps take 48 to 50, object creation 51 and 52, Ret 53, and the type tests IsInstOf
          // and Convert 54 and 55.
          return 48;
        
        case InstructionSet.Instruction.Tags.JmpIfTrue:
          return 49;
        
        case InstructionSet.Instruction.Tags.Jmp:
          return 50;
        
        case InstructionSet.Instruction.Tags.NewList:
          return 51;
        
        case InstructionSet.Instruction.Tags.NewObj:
          return 52;
        
        case InstructionSet.Instruction.Tags.Ret:
          return 53;
        
        case InstructionSet.Instruction.Tags.IsInstOf:
          return 54;
        
        case InstructionSet.Instruction.Tags.Convert:
          return 55;
        
        default:
          // Any tag not listed above maps to 0, the same byte as Nop, so a new case must get its
          // own branch here or its id is indistinguishable from Nop.
          return 0;
        
    }
  }
}
