/*
 * Defines the unsigned integer cases and the debugger views of the integer-literal union, together
 * with the real-literal union that the syntax tree uses for F32 and F64 values. Each case is an
 * immutable class that holds one readonly value, exposed through Item and set only by an internal
 * constructor. Debugger proxies and DebuggerDisplay attributes make the debugger show a single
 * Item per case instead of the hidden field. RealLiteralValue tells its cases apart by runtime
 * type (Tag 0 for F32, 1 for F64) and then compares the stored float or double for equality and
 * hashing. It hands ordering to the shared AST comparison helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler  {
  public static partial class AST {
    
    public abstract partial class IntegerLiteralValue : IEquatable<IntegerLiteralValue>, IStructuralEquatable, IComparable<IntegerLiteralValue>, IComparable, IStructuralComparable {
      
      public partial class I64 : IntegerLiteralValue {
        /// <summary>
        /// Getter for the long held by the I64 case. CompilationMapping marks it as field 0 of
        /// union case 3, so FSharp.Core reflection can match it to that case.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public long Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Union case that holds a byte. When a U8 is inspected, the debugger shows U8DebugProxy in
      /// its place, and the summary line comes from __DebugDisplay without surrounding quotes.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(U8DebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class U8 : IntegerLiteralValue {
        /// <summary>
        /// Holds the payload. It is hidden from the debugger so that only the proxy's Item appears,
        /// and readonly so the value cannot change after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly byte item;
        
        /// <summary>
        /// Passes 4 to the base constructor, matching case number 4 in Item's CompilationMapping,
        /// so keep the two equal when renumbering cases. DynamicDependency keeps the union's fields
        /// and properties when trimming keeps this constructor.
        /// </summary>
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        internal U8(byte item) : base(4) {
          this.item = item;
        }
        
        /// <summary>
        /// Public, read-only view of the stored byte, mapped as field 0 of case 4.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public byte Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Union case that holds a ushort, shown in the debugger through U16DebugProxy.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(U16DebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class U16 : IntegerLiteralValue {
        /// <summary>
        /// Readonly payload, hidden from the debugger in favour of the proxy's Item.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly ushort item;
        
        /// <summary>
        /// Passes 5 to the base constructor, matching case number 5 in Item's CompilationMapping.
        /// </summary>
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        internal U16(ushort item) : base(5) {
          this.item = item;
        }
        
        /// <summary>
        /// Read-only accessor for the stored ushort, mapped as field 0 of case 5.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public ushort Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Union case that holds a uint, shown in the debugger through U32DebugProxy.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(U32DebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class U32 : IntegerLiteralValue {
        /// <summary>
        /// Readonly payload, hidden from the debugger in favour of the proxy's Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly uint item;
        
        /// <summary>
        /// Passes 6 to the base constructor, matching case number 6 in Item's CompilationMapping.
        /// </summary>
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        internal U32(uint item) : base(6) {
          this.item = item;
        }
        
        /// <summary>
        /// Read-only accessor for the stored uint, mapped as field 0 of case 6.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public uint Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Union case that holds a ulong, the widest unsigned case here, shown in the debugger
      /// through U64DebugProxy.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(U64DebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class U64 : IntegerLiteralValue {
        /// <summary>
        /// Readonly payload, hidden from the debugger in favour of the proxy's Item.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly ulong item;
        
        /// <summary>
        /// Passes 7 to the base constructor, matching case number 7 in Item's CompilationMapping.
        /// </summary>
        [DynamicDependencyAttribute((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        internal U64(ulong item) : base(7) {
          this.item = item;
        }
        
        /// <summary>
        /// Read-only accessor for the stored ulong, mapped as field 0 of case 7.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public ulong Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view that wraps an I8 instance and shows its item field, read as an sbyte, under
      /// the single name Item.
      /// </summary>
      [SpecialName]
      internal class I8DebugProxy {
        /// <summary>
        /// The instance being inspected. It is hidden so the debugger lists only Item.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.I8 @_obj;
        
        /// <summary>
        /// Stores the instance without checking it, so Item reads straight from it when the
        /// debugger asks.
        /// </summary>
        [DynamicDependencyAttribute((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public I8DebugProxy(IntegerLiteralValue.I8 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped instance's internal field directly, with the same case 0 mapping as
        /// the case it mirrors.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public sbyte Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view for an I16 instance, showing its item field as a short named Item.
      /// </summary>
      [SpecialName]
      internal class I16DebugProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.I16 @_obj;
        
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public I16DebugProxy(IntegerLiteralValue.I16 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped instance's short field, mapped like case 1.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public short Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view for an I32 instance, showing its item field as an int named Item.
      /// </summary>
      [SpecialName]
      internal class I32DebugProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.I32 @_obj;
        
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public I32DebugProxy(IntegerLiteralValue.I32 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped instance's int field, mapped like case 2.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public int Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view for I64, showing its stored long as Item instead of the raw field.
      /// </summary>
      [SpecialName]
      internal class I64DebugProxy {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.I64 @_obj;
        
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public I64DebugProxy(IntegerLiteralValue.I64 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped instance's long field, mapped like case 3.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public long Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view that U8's DebuggerTypeProxy points to. It shows the stored byte as Item.
      /// </summary>
      [SpecialName]
      internal class U8DebugProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.U8 @_obj;
        
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public U8DebugProxy(IntegerLiteralValue.U8 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped U8's byte field directly, mapped like case 4.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public byte Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view for U16, showing the stored ushort as Item.
      /// </summary>
      [SpecialName]
      internal class U16DebugProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.U16 @_obj;
        
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public U16DebugProxy(IntegerLiteralValue.U16 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped U16's field, mapped like case 5.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public ushort Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view for U32, showing the stored uint as Item.
      /// </summary>
      [SpecialName]
      internal class U32DebugProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.U32 @_obj;
        
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public U32DebugProxy(IntegerLiteralValue.U32 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped U32's field, mapped like case 6.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public uint Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
      
      /// <summary>
      /// Debugger view for U64, showing the stored ulong as Item.
      /// </summary>
      [SpecialName]
      internal class U64DebugProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntegerLiteralValue.U64 @_obj;
        
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(IntegerLiteralValue))]
        [DebuggerNonUserCode]
        public U64DebugProxy(IntegerLiteralValue.U64 @_obj) {
          this.@_obj = @_obj;
        }
        
        /// <summary>
        /// Reads the wrapped U64's field, mapped like case 7.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public ulong Item {
          [DebuggerNonUserCode]
          get {
            return this.@_obj.item;
          }
        }
      }
    }
    
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class RealLiteralValue : IEquatable<RealLiteralValue>, IStructuralEquatable, IComparable<RealLiteralValue>, IComparable, IStructuralComparable {
      
      /// <summary>
      /// The constructor is internal, so only types in this assembly, here F32 and F64, can derive
      /// from the union. Values are built through NewF32 and NewF64.
      /// </summary>
      [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(RealLiteralValue))]
      [DebuggerNonUserCode]
      internal RealLiteralValue() {
      }
      
      /// <summary>
      /// Wraps a float as the F32 case (case 0). Any float is accepted, including NaN and
      /// infinities.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static RealLiteralValue NewF32(float item) {
        return new F32(item);
      }
      
      /// <summary>
      /// True only when the runtime type is F32. Tag reports the same thing as 0.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsF32 {
        [DebuggerNonUserCode]
        get {
          return this is F32;
        }
      }
      
      /// <summary>
      /// Wraps a double as the F64 case (case 1).
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static RealLiteralValue NewF64(double item) {
        return new F64(item);
      }
      
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsF64 {
        [DebuggerNonUserCode]
        get {
          return this is F64;
        }
      }
      
      /// <summary>
      /// Derives the case number from the runtime type. F64 gives 1, and any other instance,
      /// meaning F32, gives 0. Equality and hashing use the same numbers.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          int tag;
          if (this is F64) {
            tag = 1;
          } else {
            tag = 0;
          }
          return tag;
        }
      }
      
      /// <summary>
      /// Feeds the debugger summary line by formatting this value with FSharp.Core's structured %A
      /// printing, flagged + and limited with a 0.8 width and precision.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.RealLiteralValue, string>>(new PrintfFormat<FSharpFunc<AST.RealLiteralValue, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      
      /// <summary>
      /// Formats with the same structured %A printing as the debugger view but without the width
      /// and precision limits. A float 1.5 shows as F32 with its value.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AST.RealLiteralValue, string>>(new PrintfFormat<FSharpFunc<AST.RealLiteralValue, string>, Unit, string, string, AST.RealLiteralValue>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Delegates ordering to AST.CompareRealLiterals. The other branches order a null receiver
      /// before any non-null value, and two nulls as equal.
      /// </summary>
      public int CompareTo(AST.RealLiteralValue obj) {
        if (this != null) {
          return AST.CompareRealLiterals(this, obj, null);
        } else if (obj != null) {
          return -1;
        } else {
          return 0;
        }
      }
      
      /// <summary>
      /// The cast throws InvalidCastException when obj is not a RealLiteralValue. A null obj passes
      /// the cast and reaches the typed overload.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((AST.RealLiteralValue)obj);
      }
      
      /// <summary>
      /// Hands both the original object and its cast form, plus the caller's comparer, to
      /// AST.CompareRealLiteralsWithComparer. The cast throws for foreign types, as in the overload
      /// above.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        AST.RealLiteralValue that = (AST.RealLiteralValue)obj;
        
        if (this != null) {
          return AST.CompareRealLiteralsWithComparer(comp, this, obj, that, null);
        } else if (((AST.RealLiteralValue)obj) != null) {
          return -1;
        } else {
          return 0;
        }
      }
      
      /// <summary>
      /// Mixes the case number into the payload hash as -1640531527 + payloadHash + ((tag &lt;&lt;
      /// 6) + (tag &gt;&gt; 2)). For F32, tag 0 adds 0. For F64, tag 1 adds (1 &lt;&lt; 6) + (1
      /// &gt;&gt; 2) = 64, so an F64 hashes to -1640531527 + payloadHash + 64, and the addition
      /// wraps on overflow. A null receiver hashes to 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        int hash;
        AST.RealLiteralValue self = this;
        if (self != null) {
          hash = 0;
          if (self is F32) {
            F32 thisF32 = (F32)self;
            hash = 0;
            // Hashes the float through the caller's comparer, so the comparer decides how values
            // such as NaN contribute.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, thisF32.item) + ((hash << 6) + (hash >> 2)));
            return hash;
          } else {
            // Any instance that is not F32 is cast to F64, so a third case would throw
            // InvalidCastException here.
            F64 thisF64 = (F64)self;
            hash = 1;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, thisF64.item) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
        } else {
          return 0;
        }
      }
      
      /// <summary>
      /// Uses FSharp.Core's generic equality comparer, so the plain hash agrees with the
      /// comparer-based overload.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Equality under a comparer. Values of different cases are never equal, and same-case values
      /// are compared with ==. Under ==, NaN is not equal to NaN and 0.0 equals -0.0, so
      /// NewF64(NaN) is unequal to itself here.
      /// </summary>
      public bool Equals(AST.RealLiteralValue obj, IEqualityComparer comp) {
        AST.RealLiteralValue self = this;
        if (self != null) {
          if (obj != null) {
            AST.RealLiteralValue that = obj;
            // Compares case numbers first, so the casts below only run when both sides are known
            // to be the same case.
            int thisTag = self is F64 ? 1 : 0;
            int thatTag = that is F64 ? 1 : 0;
            
            if (thisTag == thatTag) {
              if (self is F32) {
                F32 thisF32 = (F32)self;
                F32 thatF32 = (F32)that;
                
                return thisF32.item == thatF32.item;
              } else {
                F64 thisF64 = (F64)self;
                F64 thatF64 = (F64)that;
                
                return thisF64.item == thatF64.item;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          // A null receiver is equal only to a null argument.
          return !(obj != null);
        }
      }
      
      /// <summary>
      /// Returns false for null or for any object that is not a RealLiteralValue, before any
      /// comparison is made.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        AST.RealLiteralValue self = this;
        AST.RealLiteralValue that = obj as AST.RealLiteralValue;
        
        if (that != null) {
          return self.Equals(that, comp);
        } else {
          return false;
        }
      }
      
      /// <summary>
      /// Equality used by the plain Equals overloads. It differs from the comparer overload only in
      /// treating NaN as equal to NaN, so NewF32(NaN).Equals(NewF32(NaN)) is true here while the
      /// comparer overload gives false.
      /// </summary>
      public bool Equals(AST.RealLiteralValue obj) {
        AST.RealLiteralValue self = this;
        if (self != null) {
          if (obj != null) {
            AST.RealLiteralValue that = obj;
            int thisTag = self is F64 ? 1 : 0;
            int thatTag = that is F64 ? 1 : 0;
            
            if (thisTag == thatTag) {
              if (self is F32) {
                F32 thisF32 = (F32)self;
                F32 thatF32 = (F32)that;
                float thisValue = thisF32.item;
                float thatValue = thatF32.item;
                
                // Checks == first, so identical and signed-zero values return at once. Only a
                // failed match falls through to the NaN test.
                if (thisValue == thatValue) {
                  return true;
                } else if (float.IsNaN(thisValue)) {
                  return float.IsNaN(thatValue);
                } else {
                  return false;
                }
              } else {
                F64 thisF64 = (F64)self;
                F64 thatF64 = (F64)that;
                double thisValue = thisF64.item;
                double thatValue = thatF64.item;
                
                // Same check for doubles: a NaN receiver is equal only to another NaN.
                if (thisValue == thatValue) {
                  return true;
                } else if (double.IsNaN(thisValue)) {
                  return double.IsNaN(thatValue);
                } else {
                  return false;
                }
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }
      
      /// <summary>
      /// Object-level equality routes through the typed overload, so collections that use
      /// Equals(object) see NaN as equal to NaN, in line with the hash.
      /// </summary>
      public sealed override bool Equals(object obj) {
        AST.RealLiteralValue self = this;
        AST.RealLiteralValue that = obj as AST.RealLiteralValue;
        
        if (that != null) {
          return self.Equals(that);
        } else {
          return false;
        }
      }
      
      /// <summary>
      /// Single-precision case (Tag 0), shown in the debugger through F32DebugProxy.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(F32DebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class F32 : RealLiteralValue {
        /// <summary>
        /// Readonly payload, hidden from the debugger.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly float item;
        
        /// <summary>
        /// Internal, so instances come from NewF32. The float is stored as given, without
        /// normalisation.
        /// </summary>
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(RealLiteralValue))]
        [DebuggerNonUserCode]
        internal F32(float item) : base() {
          this.item = item;
        }
        
        /// <summary>
        /// Public, read-only access to the float, mapped as field 0 of case 0.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public float Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
      
      /// <summary>
      /// Double-precision case (Tag 1), shown in the debugger through F64DebugProxy.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(F64DebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class F64 : RealLiteralValue {
        /// <summary>
        /// Readonly payload, hidden from the debugger.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;
        
        /// <summary>
        /// Internal, so instances come from NewF64. The double is stored unchanged.
        /// </summary>
        [DynamicDependency((DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(RealLiteralValue))]
        [DebuggerNonUserCode]
        internal F64(double item) : base() {
          this.item = item;
        }
        
        /// <summary>
        /// Read-only access to the double, mapped as field 0 of case 1.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public double Item {
          [DebuggerNonUserCode]
          get {
            return this.item;
          }
        }
      }
    }
  }
}
