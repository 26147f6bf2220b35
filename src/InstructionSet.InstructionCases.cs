/*
 * Defines the operand-carrying cases of the Instruction type as nested subclasses, the Tags table
 * of case numbers, and debugger proxy classes for many of those cases. Each case class keeps its
 * operands in internal readonly fields that an internal constructor sets once, and most expose
 * them through read-only Item or Item1/Item2 properties. Each constructor here passes its case
 * number to the Instruction base constructor. That number matches three things: the Tags constant
 * of the same name, the variant number in the case's CompilationMapping attributes, and the number
 * in its proxy. The proxies, named by DebuggerTypeProxy, read the hidden fields back for display.
 */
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
        /// Reads the 16-bit operand of case 6. The pair (6, 0) marks it as field 0 of union case 6,
        /// the same number as Tags.PushInt16. PushInt16DebugView reads the same item field when the
        /// debugger shows this case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public short Item
        {
          // DebuggerNonUserCode lets the debugger step over this getter rather than into it. The
          // getter only returns the stored field, so reading Item twice always gives the same
          // value.
          [DebuggerNonUserCode] get { return this.item; }
        }
      }

      /// <summary>
      /// Case 7, carrying one int. DebuggerDisplay makes the debugger call __DebugDisplay() on the
      /// instance and show the result without quotes. DebuggerTypeProxy replaces the expanded view
      /// with PushInt32DebugView, whose constructor takes a PushInt32, so the proxy and this class
      /// must change together.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushInt32DebugView))]
      public class PushInt32 : Instruction
      {
        /// <summary>
        /// Field 0 of variant 7. FSharp.Core reflection reads these numbers to find which case a
        /// property belongs to and in what order its fields come.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public int Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// DynamicDependency keeps every public and non-public field and property of Instruction
        /// when the assembly is trimmed, because those members are reached by reflection rather
        /// than by direct calls. The constructor is internal, so only code in this assembly can
        /// build the case, and base(7) fixes its case number.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                       DynamicallyAccessedMemberTypes.NonPublicFields|
                       DynamicallyAccessedMemberTypes.PublicProperties|
                       DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushInt32(int item) : base(7){ this.item = item; }
        
        /// <summary>
        /// Hidden from the debugger so that the proxy's Item is the only entry shown. The field is
        /// readonly, so the value set in the constructor cannot change afterwards, which keeps any
        /// equality or hashing that reads it stable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      
      /// <summary>
      /// Case 8, carrying a full 64-bit signed value, so any long from long.MinValue to
      /// long.MaxValue is stored without narrowing.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushInt64DebugView))]
      public class PushInt64 : Instruction
      {
        /// <summary>
        /// Field 0 of variant 8, matching Tags.PushInt64 and PushInt64DebugView.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public long Item
        {
          [DebuggerNonUserCode] get { return this.item;}
        }

        /// <summary>
        /// Internal constructor for case 8. It copies the long into the readonly field and passes 8
        /// to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushInt64(long item) : base(8) {this.item = item;}

        /// <summary>
        /// Hidden in the debugger; PushInt64DebugView shows it as Item instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly long item;
      }
      
      /// <summary>
      /// Case 9, carrying an unsigned byte. The operand type bounds it to 0..255, so a caller
      /// holding an int such as 300 has to convert it before calling the constructor.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt8DebugView))]
      public class PushUInt8 : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public byte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 9. It stores the byte as given and passes 9 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt8(byte item) : base(9) {this.item = item;}
        
        /// <summary>
        /// Hidden backing field that PushUInt8DebugView reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly byte item;
      }
      
      /// <summary>
      /// Case 10, carrying a ushort in the range 0..65535.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt16DebugView))]
      public class PushUInt16 : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public ushort Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 10. It passes 10 to the base, the value of
        /// Tags.PushUInt16.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt16(ushort item) : base(10){this.item = item; }
        
        /// <summary>
        /// Hidden backing field that PushUInt16DebugView reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ushort item;
      }
      
      /// <summary>
      /// Case 11, carrying a uint. Values above int.MaxValue, such as 3000000000, fit here but
      /// would not fit PushInt32's int operand.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt32DebugView))]
      public class PushUInt32 : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        [DebuggerNonUserCode]
        public uint Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 11. It passes 11 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt32(uint item) : base(11){ this.item = item; }
        
        /// <summary>
        /// Hidden backing field that PushUInt32DebugView reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly uint item;
      }
      
      /// <summary>
      /// Case 12, carrying a ulong in the range 0..18446744073709551615.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushUInt64DebugView))]
      public class PushUInt64 : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode]
        public ulong Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 12. It passes 12 to the base, matching Tags.PushUInt64.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushUInt64(ulong item) : base(12) {this.item = item; }
        
        /// <summary>
        /// Hidden backing field that PushUInt64DebugView reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ulong item;
      }

      /// <summary>
      /// Case 13, carrying a single-precision float. The constructor stores NaN, infinities and
      /// negative zero exactly as given, with no checks.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushFloat32DebugView))]
      public class PushFloat32 : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public float Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 13. It passes 13 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushFloat32(float item) : base(13){ this.item = item; }
        
        /// <summary>
        /// Hidden backing field that PushFloat32DebugView reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly float item;
      }
      
      /// <summary>
      /// Case 14, carrying a double. Unlike PushFloat32, a value such as 0.1 keeps its double
      /// precision rather than being rounded to float.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushFloat64DebugView))]
      public class PushFloat64 : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 14. It passes 14 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushFloat64(double item) : base(14){this.item = item; }
        
        /// <summary>
        /// Hidden backing field that PushFloat64DebugView reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;
      }
      
      /// <summary>
      /// Case 15, carrying a string. Its debugger proxy is PushStringWrapper rather than a
      /// DebugView class, so renaming either class means updating the typeof here.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (PushStringWrapper))]
      public class PushString : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 15. It stores the string reference as given, with no null
        /// or empty check, and passes 15 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal PushString(string item) : base(15){ this.item = item; }
        
        /// <summary>
        /// Hidden backing field that PushStringWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      /// <summary>
      /// Case 16, carrying a byte operand (0..255), shown in the debugger through
      /// StoreLocalWrapper.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreLocalWrapper))]
      public class StoreLocal : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public byte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 16. It passes 16 to the base, matching Tags.StoreLocal.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreLocal(byte item) : base(16){ this.item = item; }
        
        /// <summary>
        /// Hidden backing field that StoreLocalWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly byte item;
      }
      
      /// <summary>
      /// Case 17, carrying an int operand, shown through StoreModuleWrapper.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreModuleWrapper))]
      public class StoreModule : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        [DebuggerNonUserCode]
        public int Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 17. It passes 17 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreModule(int item) : base(17) {this.item = item; }

        /// <summary>
        /// Hidden backing field that StoreModuleWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      
      /// <summary>
      /// Case 18, carrying a signed byte in the range −128..127. An int such as 200 has to be cast
      /// before it reaches the constructor, and in an unchecked context (sbyte)200 becomes −56.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreFieldWrapper))]
      public class StoreField : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        [DebuggerNonUserCode]
        public sbyte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 18. It passes 18 to the base, matching Tags.StoreField.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreField(sbyte item) : base(18){ this.item = item; }

        /// <summary>
        /// Hidden backing field that StoreFieldWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item;
      }
      
      /// <summary>
      /// Case 19, the string-operand counterpart of StoreField. The operand is a string rather than
      /// an sbyte, and the case is shown through StoreFieldIWrapper.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StoreFieldIWrapper))]
      public class StoreFieldI : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 19. It stores the string reference without checks and
        /// passes 19 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal StoreFieldI(string item) : base(19) {this.item = item; }

        /// <summary>
        /// Hidden backing field that StoreFieldIWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      /// <summary>
      /// Case 20, carrying a byte operand (0..255), with the same operand type as StoreLocal but
      /// its own case number.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadLocalWrapper))]
      public class LoadLocal : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        [DebuggerNonUserCode]
        public byte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 20. It passes 20 to the base, matching Tags.LoadLocal.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadLocal(byte item) : base(20) {this.item = item; }
        
        /// <summary>
        /// Hidden backing field that LoadLocalWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly byte item;
      }
      
      /// <summary>
      /// Case 21, carrying an int operand, with the same operand type as StoreModule.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadModuleWrapper))]
      public class LoadModule : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
        [DebuggerNonUserCode]
        public int Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 21. It passes 21 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadModule(int item) : base(21){this.item = item; }

        /// <summary>
        /// Hidden backing field that LoadModuleWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      
      /// <summary>
      /// Case 22, carrying a signed byte (−128..127), with the same operand type as StoreField.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadFieldWrapper))]
      public class LoadField : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        [DebuggerNonUserCode]
        public sbyte Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 22. It passes 22 to the base, matching Tags.LoadField.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadField(sbyte item) : base(22){ this.item = item; }

        /// <summary>
        /// Hidden backing field that LoadFieldWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item;
      }
      
      /// <summary>
      /// Case 23, carrying a string operand, with the same operand type as StoreFieldI.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadFieldIWrapper))]
      public class LoadFieldI : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 23. It passes 23 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadFieldI(string item) : base(23) {this.item = item; }

        /// <summary>
        /// Hidden backing field that LoadFieldIWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      /// <summary>
      /// Case 24, carrying a string operand, shown through LoadMethodIWrapper.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadMethodIWrapper))]
      public class LoadMethodI : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 24. It passes 24 to the base, matching Tags.LoadMethodI.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal LoadMethodI(string item) : base(24) {this.item = item; }

        /// <summary>
        /// Hidden backing field that LoadMethodIWrapper reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
      }
      
      /// <summary>
      /// Case 25, carrying a string operand, shown through LoadWrapper.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (LoadWrapper))]
      public class Load : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
          [DebuggerNonUserCode] get { return this.item; }
        }

        /// <summary>
        /// Internal constructor for case 25. It passes 25 to the base; Load is the last case number
        /// before the operand-free range from Add (26) to Neg (44) in Tags.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields|
                           DynamicallyAccessedMemberTypes.NonPublicFields|
                           DynamicallyAccessedMemberTypes.PublicProperties|
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal Load(string item) : base(25){ this.item = item; }

        /// <summary>
        /// Hidden backing field that LoadWrapper reads.
        /// </summary>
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
        /// Internal constructor for case 45, carrying a signed byte. It passes 45 to the base. The
        /// class is partial, and CallDebugProxy reads the stored item for the debugger under
        /// mapping (45, 0).
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal Call(sbyte item) : base(45) {this.item = item; }

        /// <summary>
        /// Hidden backing field that CallDebugProxy exposes as Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item;
      }

      /// <summary>
      /// Case 46, carrying two operands. This class names no DebuggerTypeProxy, so the debugger
      /// expands its public Item1 and Item2 properties directly, and the fields stay hidden.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CallDirect : Instruction
      {
        /// <summary>
        /// First operand of case 46. The sequence number 0 puts it before Item2 in the field order
        /// that FSharp.Core reflection reports.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 46, 0)]
        [DebuggerNonUserCode]
        public sbyte Item1 { [DebuggerNonUserCode] get { return this.item1; } }
        /// <summary>
        /// Second operand of case 46, at position 1 of variant 46.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 46, 1)]
        [DebuggerNonUserCode]
        public string Item2 { [DebuggerNonUserCode] get { return this.item2; } }
        /// <summary>
        /// Internal constructor for case 46. It assigns both fields in parameter order and passes
        /// 46 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal CallDirect(sbyte item1, string item2) : base(46) { this.item1 = item1; this.item2 = item2; }
        /// <summary>
        /// Hidden backing field for Item1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item1;
        /// <summary>
        /// Hidden backing field for Item2. It is stored without a null check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item2;
      }

      /// <summary>
      /// Case 47, with the same operand shape as CallDirect (an sbyte, then a string) but a
      /// different case number, so the two are told apart only by type or tag.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CallVirtual : Instruction
      {
        /// <summary>
        /// First operand of case 47, at position 0 of variant 47.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 47, 0)]
        [DebuggerNonUserCode]
        public sbyte Item1 { [DebuggerNonUserCode] get { return this.item1; } }
        /// <summary>
        /// Second operand of case 47, at position 1 of variant 47.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 47, 1)]
        [DebuggerNonUserCode]
        public string Item2 { [DebuggerNonUserCode] get { return this.item2; } }
        /// <summary>
        /// Internal constructor for case 47. It passes 47 to the base, matching Tags.CallVirtual.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal CallVirtual(sbyte item1, string item2) : base(47) { this.item1 = item1; this.item2 = item2; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item2;
      }

      /// <summary>
      /// Case 48, carrying one short. The operand range is −32768..32767, so a value such as 40000
      /// cannot be stored; in an unchecked context (short)40000 becomes −25536.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class JmpIfFalse : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 48, 0)]
        [DebuggerNonUserCode]
        public short Item { [DebuggerNonUserCode] get { return this.item; } }
        /// <summary>
        /// Internal constructor for case 48. It passes 48 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal JmpIfFalse(short item) : base(48) { this.item = item; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly short item;
      }

      /// <summary>
      /// Case 49, with the same short operand as JmpIfFalse, told apart only by its case number.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class JmpIfTrue : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 49, 0)]
        [DebuggerNonUserCode]
        public short Item { [DebuggerNonUserCode] get { return this.item; } }
        /// <summary>
        /// Internal constructor for case 49. It passes 49 to the base, matching Tags.JmpIfTrue.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal JmpIfTrue(short item) : base(49) { this.item = item; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly short item;
      }

      /// <summary>
      /// Case 50, the third case with one short operand. Cases 48, 49 and 50 share the same
      /// −32768..32767 range.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Jmp : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 50, 0)]
        [DebuggerNonUserCode]
        public short Item { [DebuggerNonUserCode] get { return this.item; } }
        /// <summary>
        /// Internal constructor for case 50. It passes 50 to the base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal Jmp(short item) : base(50) { this.item = item; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly short item;
      }

      /// <summary>
      /// Case 51, carrying an sbyte followed by a TypeEmitToken.TypeRef. This class has no debugger
      /// proxy, so its public properties show directly.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class NewList : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 51, 0)]
        [DebuggerNonUserCode]
        public sbyte Item1 { [DebuggerNonUserCode] get { return this.item1; } }
        /// <summary>
        /// Second operand of case 51, at position 1 of variant 51.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 51, 1)]
        [DebuggerNonUserCode]
        public TypeEmitToken.TypeRef Item2 { [DebuggerNonUserCode] get { return this.item2; } }
        /// <summary>
        /// Internal constructor for case 51. It assigns item1, then item2, and passes 51 to the
        /// base.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal NewList(sbyte item1, TypeEmitToken.TypeRef item2) : base(51) { this.item1 = item1; this.item2 = item2; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly sbyte item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TypeEmitToken.TypeRef item2;
      }

      /// <summary>
      /// Case 52, carrying a single TypeEmitToken.TypeRef operand.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class NewObj : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 52, 0)]
        [DebuggerNonUserCode]
        public TypeEmitToken.TypeRef Item { [DebuggerNonUserCode] get { return this.item; } }
        /// <summary>
        /// Internal constructor for case 52. It passes 52 to the base; number 53 in Tags belongs to
        /// Ret, which sits between NewObj and IsInstOf.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal NewObj(TypeEmitToken.TypeRef item) : base(52) { this.item = item; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TypeEmitToken.TypeRef item;
      }

      /// <summary>
      /// Case 54, carrying a TypeEmitToken.TypeRef operand.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class IsInstOf : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 54, 0)]
        [DebuggerNonUserCode]
        public TypeEmitToken.TypeRef Item { [DebuggerNonUserCode] get { return this.item; } }
        /// <summary>
        /// Internal constructor for case 54. It passes 54 to the base, matching Tags.IsInstOf.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal IsInstOf(TypeEmitToken.TypeRef item) : base(54) { this.item = item; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TypeEmitToken.TypeRef item;
      }

      /// <summary>
      /// Case 55, carrying a TypeEmitToken.TypeRef operand. Inside Instruction the simple name
      /// Convert refers to this class, so code nested here has to write System.Convert to reach the
      /// framework class.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Convert : Instruction
      {
        [CompilationMapping(SourceConstructFlags.Field, 55, 0)]
        [DebuggerNonUserCode]
        public TypeEmitToken.TypeRef Item { [DebuggerNonUserCode] get { return this.item; } }
        /// <summary>
        /// Internal constructor for case 55. It passes 55 to the base, the highest number in Tags.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode]
        internal Convert(TypeEmitToken.TypeRef item) : base(55) { this.item = item; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TypeEmitToken.TypeRef item;
      }

      /// <summary>
      /// Integer case numbers, one for each name. The values run from 0 to 55 with no gaps or
      /// repeats, and each case class above passes the same number to the Instruction base
      /// constructor. Because they are const, a switch on a case number can use these names as case
      /// labels, and any use of them is fixed when it is compiled.
      /// </summary>
      public static class Tags
      {
        /// <summary>
        /// Numbering starts at 0 here. Changing any value means changing the matching base(...)
        /// argument, the CompilationMapping variant number and the proxy's mapping together, or
        /// they will disagree.
        /// </summary>
        public const int Nop = 0;
        public const int Pop = 1;
        public const int Dup = 2;
        /// <summary>
        /// Number 3 is the one PopAllDebugView's mapping uses, and its proxy reads an sbyte operand
        /// from PopAll.
        /// </summary>
        public const int PopAll = 3;
        public const int PushNull = 4;
        public const int PushInt8 = 5;
        public const int PushInt16 = 6;
        public const int PushInt32 = 7;
        public const int PushInt64 = 8;
        public const int PushUInt8 = 9;
        public const int PushUInt16 = 10;
        public const int PushUInt32 = 11;
        public const int PushUInt64 = 12;
        public const int PushFloat32 = 13;
        public const int PushFloat64 = 14;
        public const int PushString = 15;
        public const int StoreLocal = 16;
        public const int StoreModule = 17;
        public const int StoreField = 18;
        public const int StoreFieldI = 19;
        public const int LoadLocal = 20;
        public const int LoadModule = 21;
        public const int LoadField = 22;
        public const int LoadFieldI = 23;
        public const int LoadMethodI = 24;
        public const int Load = 25;
        public const int Add = 26;
        public const int Sub = 27;
        public const int Mul = 28;
        public const int Div = 29;
        public const int Mod = 30;
        public const int Addf = 31;
        public const int Subf = 32;
        public const int Mulf = 33;
        public const int Divf = 34;
        public const int Lt = 35;
        public const int Le = 36;
        public const int Gt = 37;
        public const int Ge = 38;
        public const int Eq = 39;
        public const int Neq = 40;
        public const int And = 41;
        public const int Or = 42;
        public const int Not = 43;
        public const int Neg = 44;
        /// <summary>
        /// Number 45 matches base(45) in Call and the (45, 0) mapping in CallDebugProxy.
        /// </summary>
        public const int Call = 45;
        public const int CallDirect = 46;
        public const int CallVirtual = 47;
        /// <summary>
        /// Numbers 48 to 50 are the three cases whose single operand is a short.
        /// </summary>
        public const int JmpIfFalse = 48;
        public const int JmpIfTrue = 49;
        public const int Jmp = 50;
        public const int NewList = 51;
        public const int NewObj = 52;
        public const int Ret = 53;
        public const int IsInstOf = 54;
        /// <summary>
        /// The last number. Adding a new case after it means using 56 in its constant, its
        /// constructor's base call and its CompilationMapping attributes.
        /// </summary>
        public const int Convert = 55;
      }

      /// <summary>
      /// Debugger proxy for PopAll. The debugger shows its Item property in place of PopAll's own
      /// members.
      /// </summary>
      internal class PopAllDebugView
      {
        /// <summary>
        /// The instance being inspected, hidden so that only Item is listed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PopAll _obj;
        /// <summary>
        /// The debugger builds the proxy by passing the inspected instance to this constructor, so
        /// the parameter type has to be the case class that names this proxy.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PopAllDebugView(PopAll obj) : base() => this._obj = obj;
        /// <summary>
        /// Reads PopAll's internal item field directly. The (3, 0) mapping marks it as field 0 of
        /// case 3, the value of Tags.PopAll.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)] [DebuggerNonUserCode] public sbyte Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for PushInt8, case 5.
      /// </summary>
      internal class PushInt8DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushInt8 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushInt8DebugView(PushInt8 obj) : base() => this._obj = obj;
        /// <summary>
        /// Exposes PushInt8's sbyte operand (−128..127) as field 0 of case 5.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)] [DebuggerNonUserCode] public sbyte Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for PushInt16. It reads the same item field that PushInt16.Item returns.
      /// </summary>
      internal class PushInt16DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushInt16 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushInt16DebugView(PushInt16 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)] [DebuggerNonUserCode] public short Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for PushInt32, named by that class's DebuggerTypeProxy attribute.
      /// </summary>
      internal class PushInt32DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushInt32 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushInt32DebugView(PushInt32 obj) : base() => this._obj = obj;
        /// <summary>
        /// Returns the stored int unchanged, mapped as field 0 of case 7.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)] [DebuggerNonUserCode] public int Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for PushInt64, case 8.
      /// </summary>
      internal class PushInt64DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushInt64 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushInt64DebugView(PushInt64 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)] [DebuggerNonUserCode] public long Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for PushUInt8, case 9.
      /// </summary>
      internal class PushUInt8DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushUInt8 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushUInt8DebugView(PushUInt8 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)] [DebuggerNonUserCode] public byte Item => this._obj.item;
      }

      internal class PushUInt16DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushUInt16 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushUInt16DebugView(PushUInt16 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 10, 0)] [DebuggerNonUserCode] public ushort Item => this._obj.item;
      }

      internal class PushUInt32DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushUInt32 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushUInt32DebugView(PushUInt32 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 11, 0)] [DebuggerNonUserCode] public uint Item => this._obj.item;
      }

      internal class PushUInt64DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushUInt64 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushUInt64DebugView(PushUInt64 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 12, 0)] [DebuggerNonUserCode] public ulong Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for PushFloat32. It shows the stored float exactly, including NaN.
      /// </summary>
      internal class PushFloat32DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushFloat32 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushFloat32DebugView(PushFloat32 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)] [DebuggerNonUserCode] public float Item => this._obj.item;
      }

      internal class PushFloat64DebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushFloat64 _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushFloat64DebugView(PushFloat64 obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)] [DebuggerNonUserCode] public double Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for PushString. The Wrapper suffix differs from the DebugView proxies
      /// above, but it works the same way.
      /// </summary>
      internal class PushStringWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal PushString _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public PushStringWrapper(PushString obj) : base() => this._obj = obj;
        /// <summary>
        /// Returns the stored reference, which may be null because PushString's constructor does
        /// not check it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)] [DebuggerNonUserCode] public string Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for StoreLocal, reading its byte operand under mapping (16, 0).
      /// </summary>
      internal class StoreLocalWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StoreLocal _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public StoreLocalWrapper(StoreLocal obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)] [DebuggerNonUserCode] public byte Item => this._obj.item;
      }

      internal class StoreModuleWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StoreModule _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public StoreModuleWrapper(StoreModule obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)] [DebuggerNonUserCode] public int Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for StoreField, reading its sbyte operand under mapping (18, 0).
      /// </summary>
      internal class StoreFieldWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StoreField _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public StoreFieldWrapper(StoreField obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 18, 0)] [DebuggerNonUserCode] public sbyte Item => this._obj.item;
      }

      internal class StoreFieldIWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StoreFieldI _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public StoreFieldIWrapper(StoreFieldI obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 19, 0)] [DebuggerNonUserCode] public string Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for LoadLocal, case 20.
      /// </summary>
      internal class LoadLocalWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LoadLocal _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public LoadLocalWrapper(LoadLocal obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 20, 0)] [DebuggerNonUserCode] public byte Item => this._obj.item;
      }

      internal class LoadModuleWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LoadModule _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public LoadModuleWrapper(LoadModule obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 21, 0)] [DebuggerNonUserCode] public int Item => this._obj.item;
      }

      internal class LoadFieldWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LoadField _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public LoadFieldWrapper(LoadField obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 22, 0)] [DebuggerNonUserCode] public sbyte Item => this._obj.item;
      }

      internal class LoadFieldIWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LoadFieldI _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public LoadFieldIWrapper(LoadFieldI obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 23, 0)] [DebuggerNonUserCode] public string Item => this._obj.item;
      }

      internal class LoadMethodIWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal LoadMethodI _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public LoadMethodIWrapper(LoadMethodI obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 24, 0)] [DebuggerNonUserCode] public string Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for Load, case 25, the last of the single-operand cases from 15 to 25 that
      /// have proxies named Wrapper.
      /// </summary>
      internal class LoadWrapper
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Load _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public LoadWrapper(Load obj) : base() => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 25, 0)] [DebuggerNonUserCode] public string Item => this._obj.item;
      }

      /// <summary>
      /// Debugger proxy for Call. It is named CallDebugProxy and is the only proxy here for a case
      /// number above 25.
      /// </summary>
      internal class CallDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Call _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
        [DebuggerNonUserCode] public CallDebugProxy(Call obj) : base() => this._obj = obj;
        /// <summary>
        /// Reads Call's internal sbyte item, mapped as field 0 of case 45.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 45, 0)] [DebuggerNonUserCode] public sbyte Item => this._obj.item;
      }
    }
  }
}
