namespace DyScriptCompiler;

public static partial class InstructionSet {
  internal static bool StructurallyEquals(Instruction @this, Instruction obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
    switch (@this.Tag) {
        // Only cases that carry a payload are listed. Every other tag falls through to the default
        // at the bottom and compares equal.
        case 3:
        {
          Instruction.PopAll self = (Instruction.PopAll)@this;
          Instruction.PopAll other = (Instruction.PopAll)obj;
          return self.item == other.item;
        }
        case 5:
        {
          Instruction.PushInt8 self = (Instruction.PushInt8)@this;
          Instruction.PushInt8 other = (Instruction.PushInt8)obj;
          return self.item == other.item;
        }
        case 6:
        {
          Instruction.PushInt16 self = (Instruction.PushInt16)@this;
          Instruction.PushInt16 other = (Instruction.PushInt16)obj;
          return self.item == other.item;
        }
        case 7:
        {
          Instruction.PushInt32 self = (Instruction.PushInt32)@this;
          Instruction.PushInt32 other = (Instruction.PushInt32)obj;
          return self.item == other.item;
        }
        case 8:
        {
          Instruction.PushInt64 self = (Instruction.PushInt64)@this;
          Instruction.PushInt64 other = (Instruction.PushInt64)obj;
          return self.item == other.item;
        }
        case 9:
        {
          Instruction.PushUInt8 self = (Instruction.PushUInt8)@this;
          Instruction.PushUInt8 other = (Instruction.PushUInt8)obj;
          return self.item == other.item;
        }
        case 10:
        {
          Instruction.PushUInt16 self = (Instruction.PushUInt16)@this;
          Instruction.PushUInt16 other = (Instruction.PushUInt16)obj;
          return self.item == other.item;
        }
        case 11:
        {
          Instruction.PushUInt32 self = (Instruction.PushUInt32)@this;
          Instruction.PushUInt32 other = (Instruction.PushUInt32)obj;
          return self.item == other.item;
        }
        case 12:
        {
          Instruction.PushUInt64 self = (Instruction.PushUInt64)@this;
          Instruction.PushUInt64 other = (Instruction.PushUInt64)obj;
          return self.item == other.item;
        }
        case 13:
        {
          // The float == here makes NaN unequal to itself. GenericallyEquals treats two NaNs as
          // equal instead, so the two methods can disagree on the same pair.
          Instruction.PushFloat32 self = (Instruction.PushFloat32)@this;
          Instruction.PushFloat32 other = (Instruction.PushFloat32)obj;
          return self.item == other.item;
        }
        case 14:
        {
          Instruction.PushFloat64 self = (Instruction.PushFloat64)@this;
          Instruction.PushFloat64 other = (Instruction.PushFloat64)obj;
          return self.item == other.item;
        }
        case 15:
        {
          Instruction.PushString self = (Instruction.PushString)@this;
          Instruction.PushString other = (Instruction.PushString)obj;
          // The static String.Equals is ordinal and accepts null: two null names are equal, and a
          // null never equals a non-null name.
          return global::System.String.Equals(self.item, other.item);
        }
        case 16:
        {
          Instruction.StoreLocal self = (Instruction.StoreLocal)@this;
          Instruction.StoreLocal other = (Instruction.StoreLocal)obj;
          return self.item == other.item;
        }
        case 17:
        {
          Instruction.StoreModule self = (Instruction.StoreModule)@this;
          Instruction.StoreModule other = (Instruction.StoreModule)obj;
          return self.item == other.item;
        }
        case 18:
        {
          Instruction.StoreField self = (Instruction.StoreField)@this;
          Instruction.StoreField other = (Instruction.StoreField)obj;
          return self.item == other.item;
        }
        case 19:
        {
          Instruction.StoreFieldI self = (Instruction.StoreFieldI)@this;
          Instruction.StoreFieldI other = (Instruction.StoreFieldI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 20:
        {
          Instruction.LoadLocal self = (Instruction.LoadLocal)@this;
          Instruction.LoadLocal other = (Instruction.LoadLocal)obj;
          return self.item == other.item;
        }
        case 21:
        {
          Instruction.LoadModule self = (Instruction.LoadModule)@this;
          Instruction.LoadModule other = (Instruction.LoadModule)obj;
          return self.item == other.item;
        }
        case 22:
        {
          Instruction.LoadField self = (Instruction.LoadField)@this;
          Instruction.LoadField other = (Instruction.LoadField)obj;
          return self.item == other.item;
        }
        case 23:
        {
          Instruction.LoadFieldI self = (Instruction.LoadFieldI)@this;
          Instruction.LoadFieldI other = (Instruction.LoadFieldI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 24:
        {
          Instruction.LoadMethodI self = (Instruction.LoadMethodI)@this;
          Instruction.LoadMethodI other = (Instruction.LoadMethodI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 25:
        {
          Instruction.Load self = (Instruction.Load)@this;
          Instruction.Load other = (Instruction.Load)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 45:
        {
          Instruction.Call self = (Instruction.Call)@this;
          Instruction.Call other = (Instruction.Call)obj;
          return self.item == other.item;
        }
        case 46:
        {
          Instruction.CallDirect self = (Instruction.CallDirect)@this;
          Instruction.CallDirect other = (Instruction.CallDirect)obj;
          // The integer payload is checked first, so the string comparison runs only when item1
          // already matches.
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              return global::System.String.Equals(self.item2, other.item2);
          }
        }
        case 47:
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
        case 48:
        {
          Instruction.JmpIfFalse self = (Instruction.JmpIfFalse)@this;
          Instruction.JmpIfFalse other = (Instruction.JmpIfFalse)obj;
          return self.item == other.item;
        }
        case 49:
        {
          Instruction.JmpIfTrue self = (Instruction.JmpIfTrue)@this;
          Instruction.JmpIfTrue other = (Instruction.JmpIfTrue)obj;
          return self.item == other.item;
        }
        case 50:
        {
          Instruction.Jmp self = (Instruction.Jmp)@this;
          Instruction.Jmp other = (Instruction.Jmp)obj;
          return self.item == other.item;
        }
        case 51:
        {
          Instruction.NewList self = (Instruction.NewList)@this;
          Instruction.NewList other = (Instruction.NewList)obj;
          // The count is checked before the element type, so the cheaper test rejects most
          // mismatches. comp is passed into TypeRef.Equals so nested generic arguments are
          // compared by the same comparer.
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              TypeEmitToken.TypeRef selfType = self.item2;
              TypeEmitToken.TypeRef otherType = other.item2;
              return selfType.Equals(otherType, comp);
          }
        }
        case 52:
        {
          Instruction.NewObj self = (Instruction.NewObj)@this;
          Instruction.NewObj other = (Instruction.NewObj)obj;
          TypeEmitToken.TypeRef selfType = self.item;
          TypeEmitToken.TypeRef otherType = other.item;
          return selfType.Equals(otherType, comp);
        }
        case 54:
        {
          Instruction.IsInstOf self = (Instruction.IsInstOf)@this;
          Instruction.IsInstOf other = (Instruction.IsInstOf)obj;
          TypeEmitToken.TypeRef selfType = self.item;
          TypeEmitToken.TypeRef otherType = other.item;
          return selfType.Equals(otherType, comp);
        }
        case 55:
        {
          Instruction.Convert self = (Instruction.Convert)@this;
          Instruction.Convert other = (Instruction.Convert)obj;
          TypeEmitToken.TypeRef selfType = self.item;
          TypeEmitToken.TypeRef otherType = other.item;
          return selfType.Equals(otherType, comp);
        }
        // Cases with no payload (tags 0–2, 4, 26–44 and 53) reach this branch. They are fully
        // equal once their tags match.
        default:
          return true;
    }
  }
  /// <summary>
  /// Does the same payload comparison as StructurallyEquals, with the same rule that both tags must
  /// already match. Nested TypeRefs go through F# generic equality instead of a caller-supplied
  /// comparer. Float payloads follow equivalence-relation rules, so NaN equals NaN and the
  /// comparison is reflexive.
  /// </summary>
  internal static bool GenericallyEquals(Instruction @this, Instruction obj, Microsoft.FSharp.Core.Unit unitVar) {
    switch (@this.Tag) {
        case 3:
        {
          Instruction.PopAll self = (Instruction.PopAll)@this;
          Instruction.PopAll other = (Instruction.PopAll)obj;
          return self.item == other.item;
        }
        case 5:
        {
          Instruction.PushInt8 self = (Instruction.PushInt8)@this;
          Instruction.PushInt8 other = (Instruction.PushInt8)obj;
          return self.item == other.item;
        }
        case 6:
        {
          Instruction.PushInt16 self = (Instruction.PushInt16)@this;
          Instruction.PushInt16 other = (Instruction.PushInt16)obj;
          return self.item == other.item;
        }
        case 7:
        {
          Instruction.PushInt32 self = (Instruction.PushInt32)@this;
          Instruction.PushInt32 other = (Instruction.PushInt32)obj;
          return self.item == other.item;
        }
        case 8:
        {
          Instruction.PushInt64 self = (Instruction.PushInt64)@this;
          Instruction.PushInt64 other = (Instruction.PushInt64)obj;
          return self.item == other.item;
        }
        case 9:
        {
          Instruction.PushUInt8 self = (Instruction.PushUInt8)@this;
          Instruction.PushUInt8 other = (Instruction.PushUInt8)obj;
          return self.item == other.item;
        }
        case 10:
        {
          Instruction.PushUInt16 self = (Instruction.PushUInt16)@this;
          Instruction.PushUInt16 other = (Instruction.PushUInt16)obj;
          return self.item == other.item;
        }
        case 11:
        {
          Instruction.PushUInt32 self = (Instruction.PushUInt32)@this;
          Instruction.PushUInt32 other = (Instruction.PushUInt32)obj;
          return self.item == other.item;
        }
        case 12:
        {
          Instruction.PushUInt64 self = (Instruction.PushUInt64)@this;
          Instruction.PushUInt64 other = (Instruction.PushUInt64)obj;
          return self.item == other.item;
        }
        // This check returns true when both values are ordinary and equal. It also returns true
        // for 0.0 against -0.0, because == treats them as the same value.
        case 13:
        {
          Instruction.PushFloat32 self = (Instruction.PushFloat32)@this;
          Instruction.PushFloat32 other = (Instruction.PushFloat32)obj;
          float selfValue = self.item;
          float otherValue = other.item;
          if (selfValue == otherValue)
          {
              return true;
          }
          else
          {
              // x != x holds only for NaN. A NaN payload therefore matches only another NaN, and a
              // non-NaN value that failed the == test is unequal.
              if (selfValue != selfValue) { return otherValue != otherValue; }
              return false;
          }
        }
        case 14:
        {
          Instruction.PushFloat64 self = (Instruction.PushFloat64)@this;
          Instruction.PushFloat64 other = (Instruction.PushFloat64)obj;
          double selfValue = self.item;
          double otherValue = other.item;
          if (selfValue == otherValue)
          {
              return true;
          }
          else
          {
              // NaN test as in the float32 case. Without it, a NaN push would not equal itself,
              // and using it as a dictionary or set key would break.
              if (selfValue != selfValue) { return otherValue != otherValue; }
              return false;
          }
        }
        case 15:
        {
          Instruction.PushString self = (Instruction.PushString)@this;
          Instruction.PushString other = (Instruction.PushString)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 16:
        {
          Instruction.StoreLocal self = (Instruction.StoreLocal)@this;
          Instruction.StoreLocal other = (Instruction.StoreLocal)obj;
          return self.item == other.item;
        }
        case 17:
        {
          Instruction.StoreModule self = (Instruction.StoreModule)@this;
          Instruction.StoreModule other = (Instruction.StoreModule)obj;
          return self.item == other.item;
        }
        case 18:
        {
          Instruction.StoreField self = (Instruction.StoreField)@this;
          Instruction.StoreField other = (Instruction.StoreField)obj;
          return self.item == other.item;
        }
        case 19:
        {
          Instruction.StoreFieldI self = (Instruction.StoreFieldI)@this;
          Instruction.StoreFieldI other = (Instruction.StoreFieldI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 20:
        {
          Instruction.LoadLocal self = (Instruction.LoadLocal)@this;
          Instruction.LoadLocal other = (Instruction.LoadLocal)obj;
          return self.item == other.item;
        }
        case 21:
        {
          Instruction.LoadModule self = (Instruction.LoadModule)@this;
          Instruction.LoadModule other = (Instruction.LoadModule)obj;
          return self.item == other.item;
        }
        case 22:
        {
          Instruction.LoadField self = (Instruction.LoadField)@this;
          Instruction.LoadField other = (Instruction.LoadField)obj;
          return self.item == other.item;
        }
        case 23:
        {
          Instruction.LoadFieldI self = (Instruction.LoadFieldI)@this;
          Instruction.LoadFieldI other = (Instruction.LoadFieldI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 24:
        {
          Instruction.LoadMethodI self = (Instruction.LoadMethodI)@this;
          Instruction.LoadMethodI other = (Instruction.LoadMethodI)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 25:
        {
          Instruction.Load self = (Instruction.Load)@this;
          Instruction.Load other = (Instruction.Load)obj;
          return global::System.String.Equals(self.item, other.item);
        }
        case 45:
        {
          Instruction.Call self = (Instruction.Call)@this;
          Instruction.Call other = (Instruction.Call)obj;
          return self.item == other.item;
        }
        case 46:
        {
          Instruction.CallDirect self = (Instruction.CallDirect)@this;
          Instruction.CallDirect other = (Instruction.CallDirect)obj;
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              return global::System.String.Equals(self.item2, other.item2);
          }
        }
        case 47:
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
        case 48:
        {
          Instruction.JmpIfFalse self = (Instruction.JmpIfFalse)@this;
          Instruction.JmpIfFalse other = (Instruction.JmpIfFalse)obj;
          return self.item == other.item;
        }
        case 49:
        {
          Instruction.JmpIfTrue self = (Instruction.JmpIfTrue)@this;
          Instruction.JmpIfTrue other = (Instruction.JmpIfTrue)obj;
          return self.item == other.item;
        }
        case 50:
        {
          Instruction.Jmp self = (Instruction.Jmp)@this;
          Instruction.Jmp other = (Instruction.Jmp)obj;
          return self.item == other.item;
        }
        case 51:
        {
          Instruction.NewList self = (Instruction.NewList)@this;
          Instruction.NewList other = (Instruction.NewList)obj;
          if (self.item1 != other.item1)
          {
              return false;
          }
          else
          {
              // GenericEqualityERIntrinsic applies equivalence-relation semantics, so float NaNs
              // nested anywhere inside the type reference still compare equal.
              return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item2, other.item2);
          }
        }
        case 52:
        {
          Instruction.NewObj self = (Instruction.NewObj)@this;
          Instruction.NewObj other = (Instruction.NewObj)obj;
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item, other.item);
        }
        case 54:
        {
          Instruction.IsInstOf self = (Instruction.IsInstOf)@this;
          Instruction.IsInstOf other = (Instruction.IsInstOf)obj;
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item, other.item);
        }
        case 55:
        {
          Instruction.Convert self = (Instruction.Convert)@this;
          Instruction.Convert other = (Instruction.Convert)obj;
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TypeEmitToken.TypeRef>(self.item, other.item);
        }
        default:
          return true;
    }
  }
  /// <summary>
  /// Maps an instruction to its one-byte opcode, which is exactly its union Tag (0–55). Reordering,
  /// inserting or removing Instruction cases therefore changes every later opcode. Each case must
  /// stay below 256 to fit in a byte.
  /// </summary>
  public static byte byteid(Instruction _arg1) {
    switch (_arg1.Tag) {
        case 0:
          return 0;
        
        case 1:
          return 1;
        
        case 2:
          return 2;
        
        case 3:
          return 3;
        
        case 4:
          return 4;
        
        case 5:
          return 5;
        
        case 6:
          return 6;
        
        case 7:
          return 7;
        
        case 8:
          return 8;
        
        case 9:
          return 9;
        
        case 10:
          return 10;
        
        case 11:
          return 11;
        
        case 12:
          return 12;
        
        case 13:
          return 13;
        
        case 14:
          return 14;
        
        case 15:
          return 15;
        
        case 16:
          return 16;
        
        case 17:
          return 17;
        
        case 18:
          return 18;
        
        case 19:
          return 19;
        
        case 20:
          return 20;
        
        case 21:
          return 21;
        
        case 22:
          return 22;
        
        case 23:
          return 23;
        
        case 24:
          return 24;
        
        case 25:
          return 25;
        
        case 26:
          return 26;
        
        case 27:
          return 27;
        
        case 28:
          return 28;
        
        case 29:
          return 29;
        
        case 30:
          return 30;
        
        case 31:
          return 31;
        
        case 32:
          return 32;
        
        case 33:
          return 33;
        
        case 34:
          return 34;
        
        case 35:
          return 35;
        
        case 36:
          return 36;
        
        case 37:
          return 37;
        
        case 38:
          return 38;
        
        case 39:
          return 39;
        
        case 40:
          return 40;
        
        case 41:
          return 41;
        
        case 42:
          return 42;
        
        case 43:
          return 43;
        
        case 44:
          return 44;
        
        case 45:
          return 45;
        
        case 46:
          return 46;
        
        case 47:
          return 47;
        
        case 48:
          return 48;
        
        case 49:
          return 49;
        
        case 50:
          return 50;
        
        case 51:
          return 51;
        
        case 52:
          return 52;
        
        case 53:
          return 53;
        
        case 54:
          return 54;
        
        case 55:
          return 55;
        
        // Any tag outside 0–55 also yields 0.
        default:
          return 0;
        
    }
  }
}
