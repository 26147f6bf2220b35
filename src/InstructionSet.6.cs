using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  public static partial class InstructionSet
  {
    public partial class Instruction :
      IEquatable<Instruction>,
      IStructuralEquatable,
      IComparable<Instruction>,
      IComparable,
      IStructuralComparable
    {
      public partial class PushInt16 : Instruction
      {
        /// <summary>
        /// The range is -32768 to 32767, so 40000 needs PushUInt16 or a wider case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public short Item
        {
          // Returns the readonly field, so the operand cannot change after construction.
          [DebuggerNonUserCode] get { return this.item; }
        }
      }

      /// <summary>
      /// Serializable makes field names part of the stored form, so renaming item breaks reading
      /// data saved under the old name. In the display string, nq drops the quotes the debugger
      /// would otherwise put around what __DebugDisplay returns.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushInt32DebugView))]
      public class PushInt32 : Instruction
      {
        /// <summary>
        /// The second argument of CompilationMapping is the case number FSharp.Core reflection
        /// reads, and it must equal the tag passed to base below (7 here). The third argument, 0,
        /// is this operand's position within the case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public int Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Keeps every field and property of Instruction through trimming on publish, so members
        /// reached only by reflection are not removed.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                       DynamicallyAccessedMemberTypes.NonPublicFields|
                       DynamicallyAccessedMemberTypes.PublicProperties|
                       DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushInt32(int item) : base(7){ this.item = item; }
        
        /// <summary>
        /// Hidden from the debugger so the operand appears once, through Item, and not a second
        /// time as this raw field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushInt64DebugView))]
      public class PushInt64 : Instruction
      {
        /// <summary>
        /// Case number 8 here must equal the 8 passed to base below.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
          [DebuggerNonUserCode] get { return this.item;}
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushInt64(long item) : base(8) {this.item = item;}

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt8DebugView))]
      public class PushUInt8 : Instruction
      {
        /// <summary>
        /// The range is 0 to 255, and a negative value cannot be carried here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public byte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt8(byte item) : base(9) {this.item = item;}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly byte item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt16DebugView))]
      public class PushUInt16 : Instruction
      {
        /// <summary>
        /// The range is 0 to 65535.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public ushort Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt16(ushort item) : base(10){this.item = item; }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ushort item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt32DebugView))]
      public class PushUInt32 : Instruction
      {
        /// <summary>
        /// Case number 11 must match the tag given to base below.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        [DebuggerNonUserCode]
        public uint Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt32(uint item) : base(11){ this.item = item; }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly uint item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt64DebugView))]
      public class PushUInt64 : Instruction
      {
        /// <summary>
        /// The only integer case that holds values above long.MaxValue, such as
        /// 18446744073709551615.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode]
        public ulong Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt64(ulong item) : base(12) {this.item = item; }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ulong item;
      }

      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushFloat32DebugView))]
      public class PushFloat32 : Instruction
      {
        /// <summary>
        /// Keeps only single precision. 0.1 stored here reads back as 0.100000001490116 once
        /// widened to double, and PushFloat64 is needed to keep the full value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public float Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushFloat32(float item) : base(13){ this.item = item; }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly float item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushFloat64DebugView))]
      public class PushFloat64 : Instruction
      {
        /// <summary>
        /// Case number 14 must match the base tag below.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushFloat64(double item) : base(14){this.item = item; }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushStringWrapper))]
      public class PushString : Instruction
      {
        /// <summary>
        /// The constructor does no null check, so Item returns exactly what was passed, null
        /// included.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushString(string item) : base(15){ this.item = item; }
        
        /// <summary>
        /// Readonly keeps the operand fixed once the constructor returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreLocalWrapper))]
      public class StoreLocal : Instruction
      {
        /// <summary>
        /// The local slot is a byte, so a frame can address slots 0 to 255 only. A caller casting
        /// an int index without a check wraps it silently: 256 becomes 0, 300 becomes 44.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public byte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreLocal(byte item) : base(16){ this.item = item; }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly byte item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreModuleWrapper))]
      public class StoreModule : Instruction
      {
        /// <summary>
        /// A module slot is an int, so module variables are not held to the 256 limit that applies
        /// to locals.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        [DebuggerNonUserCode]
        public int Item
        {
          // A module slot could be negative, since int allows it and nothing here rejects it.
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreModule(int item) : base(17) {this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreFieldWrapper))]
      public class StoreField : Instruction
      {
        /// <summary>
        /// The field operand is a signed byte, from -128 to 127. An unchecked cast of 128 yields
        /// -128, not an error.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        [DebuggerNonUserCode]
        public sbyte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreField(sbyte item) : base(18){ this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreFieldIWrapper))]
      public class StoreFieldI : Instruction
      {
        /// <summary>
        /// The field is named by a string, unlike StoreField's numeric index. The string is stored
        /// as given without a null check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreFieldI(string item) : base(19) {this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadLocalWrapper))]
      public class LoadLocal : Instruction
      {
        /// <summary>
        /// Uses the same byte slot range as StoreLocal, 0 to 255, so a load and a store of one
        /// local carry the same number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        [DebuggerNonUserCode]
        public byte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadLocal(byte item) : base(20) {this.item = item; }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly byte item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadModuleWrapper))]
      public class LoadModule : Instruction
      {
        /// <summary>
        /// Takes an int slot matching StoreModule, so both address the same range of module
        /// variables.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
        [DebuggerNonUserCode]
        public int Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadModule(int item) : base(21){this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadFieldWrapper))]
      public class LoadField : Instruction
      {
        /// <summary>
        /// Has the same signed range as StoreField, -128 to 127, and an unchecked cast of 200 gives
        /// -56.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        [DebuggerNonUserCode]
        public sbyte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadField(sbyte item) : base(22){ this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadFieldIWrapper))]
      public class LoadFieldI : Instruction
      {
        /// <summary>
        /// Names the field by string, like StoreFieldI, and the value is kept exactly as passed.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadFieldI(string item) : base(23) {this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadMethodIWrapper))]
      public class LoadMethodI : Instruction
      {
        /// <summary>
        /// The method name is stored as given, with no check for null or empty.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadMethodI(string item) : base(24) {this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadWrapper))]
      public class Load : Instruction
      {
        /// <summary>
        /// The name is stored as given. Null and empty strings reach Item unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal Load(string item) : base(25){ this.item = item; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (CallDebugProxy))]
      public partial class Call : Instruction
      {
        /// <summary>
        /// Call passes tag 45 to the base constructor, far from the 6 to 25 run of the other cases
        /// here. That tag must still match the case number Instruction uses for Call everywhere
        /// else, or matching on the tag picks the wrong case.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal Call(sbyte item) : base(45) {this.item = item; }

        /// <summary>
        /// The argument count is a signed byte, so at most 127 fits. An unchecked cast of 128
        /// arguments stores -128.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item;
      }
    }
  }
}
