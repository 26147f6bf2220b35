/*
 * Supplies the case accessors, factories, ordering, equality and hashing for DynamicType, a tagged
 * union of type descriptions in which every instance carries an integer tag in _tag. Cases without
 * a payload (Int32, Int64, UInt8 to UInt64, Real32, Real64, Bool and ForeignPtr) are static
 * properties that hand back one shared instance each. Cases with a payload are built by New*
 * factories that wrap the argument in a nested case class such as Record, List or Table. Every Is*
 * property and every comparison, equality and hash member dispatches on Tag. Ordering and equality
 * compare tags first and defer to CompareDyTy only when both sides are the same case, while
 * hashing mixes a per-case seed with the payload's own hash.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;

namespace DyScriptCompiler {

  public static partial class Types
  {
    public partial class DynamicType : global::System.IEquatable<DynamicType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DynamicType>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Returns the instance held in _unique_Int32 rather than allocating, so every read of Int32
      /// yields the same object. Int64, UInt8 to UInt64, Real32, Real64, Bool and ForeignPtr below
      /// follow the same pattern. The debugger attributes make the debugger step over these members
      /// and hide them from its variable windows.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType Int32
      {
        // The CompilationMapping attribute records this member as F# union case 6 for reflection
        // and tooling. The indices rise by one per case down to ForeignPtr at 28. The Is* checks
        // in this file read only the Tags constants, never these indices.
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_Int32;
        }
      }

      /// <summary>
      /// Tests the case through the integer Tag rather than a type check or reference comparison.
      /// Every Is* property in this file is this single comparison, so adding a case takes both a
      /// Tags constant and a matching property.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsInt32
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Int32;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType Int64
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_Int64;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsInt64
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Int64;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType UInt8
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_UInt8;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUInt8
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.UInt8;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType UInt16
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_UInt16;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUInt16
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.UInt16;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType UInt32
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_UInt32;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUInt32
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.UInt32;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType UInt64
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_UInt64;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUInt64
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.UInt64;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType Real32
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_Real32;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsReal32
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Real32;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType Real64
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_Real64;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsReal64
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Real64;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType Bool
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_Bool;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsBool
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Bool;
        }
      }

      /// <summary>
      /// Cases that carry data get a factory instead of a shared instance: each call allocates a
      /// new Record around item. Two calls with the same item therefore give distinct objects,
      /// which CompareTo, Equals and GetHashCode relate by tag and payload rather than by
      /// reference.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewRecord(RecordTy item)
      {
        return new Record(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsRecord
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Record;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewTrait(TraitTy item)
      {
        // Wraps item under the Trait tag; in GetHashCode this case is seeded with 16, one above
        // Record's 15.
        return new Trait(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsTrait
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Trait;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewComplexTrait(ComplexTraitTy item)
      {
        // ComplexTrait is a case separate from Trait, so a trait value under either tag differs
        // from the other in Tag, and CompareTo orders the two by their tags alone.
        return new ComplexTrait(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsComplexTrait
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.ComplexTrait;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewFunc(FunType item)
      {
        // Carries a function type whole as a FunType item; the factory only wraps it under the
        // Func tag.
        return new Func(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsFunc
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Func;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewEnum(EnumType item)
      {
        return new Enum(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsEnum
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Enum;
        }
      }

      /// <summary>
      /// List takes another DynamicType as its element, so types nest recursively. A list of
      /// nullable Int32 is NewList(NewNullable(Int32)), and GetHashCode follows that nesting by
      /// hashing the element DynamicType in turn.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewList(DynamicType item)
      {
        return new List(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsList
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.List;
        }
      }

      /// <summary>
      /// Table holds two DynamicTypes in a fixed order. GetHashCode mixes item2 before item1, so
      /// swapping the arguments generally gives a different hash.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewTable(DynamicType item1, DynamicType item2)
      {
        return new Table(item1, item2);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsTable
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Table;
        }
      }

      /// <summary>
      /// Nullable is a case of its own around the inner type, so Nullable(Int32) and Int32 carry
      /// different tags and are never Equal. Wrapping twice gives Nullable(Nullable(x)); this
      /// factory does not collapse the layers.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewNullable(DynamicType item)
      {
        return new Nullable(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNullable
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Nullable;
        }
      }

      /// <summary>
      /// The union's members arrive as an FSharpSet, which keeps its elements ordered and without
      /// duplicates using DynamicType's own CompareTo. A member type added twice is therefore
      /// stored once, and members that compare as 0 count as one.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 23)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewUnionType(FSharpSet<DynamicType> item)
      {
        return new UnionType(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsUnionType
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.UnionType;
        }
      }

      /// <summary>
      /// Tuple members are an FSharpList, so unlike UnionType both the element order and any
      /// repeats are kept.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 24)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewTupleType(FSharpList<DynamicType> item)
      {
        return new TupleType(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsTupleType
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.TupleType;
        }
      }

      /// <summary>
      /// Deferred carries a DeferredType payload; GetHashCode seeds this case with 25 and adds that
      /// payload's GetHashCode(comp).
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 25)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewDeferred(DeferredType item)
      {
        return new Deferred(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsDeferred
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Deferred;
        }
      }

      /// <summary>
      /// Pending wraps an FSharpRef, a mutable reference cell, so the PendingType it holds can be
      /// replaced after the DynamicType is built while the DynamicType object stays the same.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 26)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewPending(FSharpRef<PendingType> item)
      {
        return new Pending(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsPending
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Pending;
        }
      }

      /// <summary>
      /// Generic is identified only by a string. GetHashCode hashes that string with
      /// string.GetHashCode rather than comp and treats a null string as hash 0.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 27)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static DynamicType NewGeneric(string item)
      {
        return new Generic(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsGeneric
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.Generic;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static DynamicType ForeignPtr
      {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 28)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _unique_ForeignPtr;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsForeignPtr
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return Tag == Types.DynamicType.Tags.ForeignPtr;
        }
      }

      /// <summary>
      /// Exposes the _tag field. The Is* properties, CompareTo, Equals and GetHashCode all branch
      /// on it. The casts in GetHashCode such as (Record)this succeed only when the tag matches the
      /// concrete case class; a mismatch would throw InvalidCastException there.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
          return _tag;
        }
      }

      /// <summary>
      /// Formats this value with F#'s structured %A printing, using a different format specifier
      /// from ToString.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal object __DebugDisplay()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<DynamicType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<DynamicType, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Renders the value with F#'s structured %A formatter and the + flag, printing the case and
      /// its payload recursively. A List of Table therefore shows both nested levels.
      /// </summary>
      public override string ToString()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<DynamicType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<DynamicType, string>, global::Microsoft.FSharp.Core.Unit, string, string, DynamicType>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders first by tag and compares payloads only when both sides are the same case. The
      /// order between different cases therefore depends solely on their Tags values, never on
      /// their contents.
      /// </summary>
      public int CompareTo(DynamicType obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int thisTag = _tag;
            int otherTag = obj._tag;
            if (thisTag == otherTag)
            {
              // Same case, so CompareDyTy decides, given both values and a null third argument.
              // Equals makes the same call behind the same tag check, so for non-null values
              // CompareTo returning 0 and Equals returning true go together.
              return CompareDyTy(this, obj, null);
            }
            // Different cases return the raw tag difference: tags 6 and 13 give -7, and 13 against
            // 6 gives 7. Callers should rely only on the sign, not on the magnitude.
            return thisTag - otherTag;
          }
          // A null argument sorts before any value, so a non-null instance compared with null
          // returns 1.
          return 1;
        }
        if (obj != null)
        {
          return -1;
        }
        return 0;
      }

      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        // The per-case comparison uses F#'s generic comparer whatever comp is, as CompareTo does.
        return CompareTo((DynamicType)obj);
      }

      /// <summary>
      /// Structural equality: the same case, and payloads that CompareDyTy orders as equal.
      /// </summary>
      public bool Equals(DynamicType obj, global::System.Collections.IEqualityComparer comp)
      {
        // The tag check runs first, so CompareDyTy only ever sees two values of the same case. A
        // null obj returns false before any field is read, and comp is not consulted.
        return obj != null && _tag == obj._tag && CompareDyTy(this, obj, null) == 0;
      }

      /// <summary>
      /// Passes F#'s generic equality comparer, but the overload it calls does not use it, so both
      /// Equals overloads give the same answer for the same argument.
      /// </summary>
      public bool Equals(DynamicType obj)
      {
        return Equals(obj, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Non-generic IComparable entry point. A null obj casts to null and yields 1, while an
      /// object that is not a DynamicType makes the cast throw InvalidCastException.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((DynamicType)obj);
      }

      /// <summary>
      /// Each payload case seeds the hash with its CompilationMapping index, from 15 for Record to
      /// 27 for Generic, then mixes in the payload's hash. Equal payloads under different cases
      /// therefore start from different seeds.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          int hash = 0;
          switch (Tag)
          {
            case Types.DynamicType.Tags.Record:
              {
                Record record = (Record)this;
                hash = 15;
                // Mixing step shared by every case: the fixed constant plus the payload hash plus
                // (hash << 6) + (hash >> 2). For Record the seed is 15, so the shift part is 960 +
                // 3 = 963 and the result is the constant + itemHash + 963. In the default
                // unchecked context the sum wraps around on overflow instead of throwing.
                hash = -1640531527 + (record.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Trait:
              {
                Trait trait = (Trait)this;
                hash = 16;
                hash = -1640531527 + (trait.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.ComplexTrait:
              {
                ComplexTrait complexTrait = (ComplexTrait)this;
                hash = 17;
                hash = -1640531527 + (complexTrait.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Func:
              {
                Func func = (Func)this;
                hash = 18;
                hash = -1640531527 + (func.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Enum:
              {
                global::DyScriptCompiler.Types.DynamicType.Enum @enum = (global::DyScriptCompiler.Types.DynamicType.Enum)this;
                hash = 19;
                hash = -1640531527 + (@enum.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.List:
              {
                List list = (List)this;
                hash = 20;
                hash = -1640531527 + (list.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Table:
              {
                Table table = (Table)this;
                hash = 21;
                // Table mixes twice. item2 goes first with seed 21, giving a shift part of 1344 +
                // 5 = 1349. item1 then mixes against the result of that first step as the new
                // hash, so the two payloads weigh in differently.
                hash = -1640531527 + (table.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (table.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Nullable:
              {
                Nullable nullable = (Nullable)this;
                hash = 22;
                hash = -1640531527 + (nullable.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.UnionType:
              {
                UnionType unionType = (UnionType)this;
                hash = 23;
                // The FSharpSet payload goes through F#'s generic hashing with comp rather than
                // through a GetHashCode(comp) call on the set itself.
                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, unionType.item) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.TupleType:
              {
                TupleType tupleType = (TupleType)this;
                hash = 24;
                hash = -1640531527 + (tupleType.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Deferred:
              {
                Deferred deferred = (Deferred)this;
                hash = 25;
                hash = -1640531527 + (deferred.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Pending:
              {
                Pending pending = (Pending)this;
                hash = 26;
                hash = -1640531527 + (pending.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
              }
            case Types.DynamicType.Tags.Generic:
              {
                Generic generic = (Generic)this;
                hash = 27;
                // Generic hashes its string directly, not through comp. A null name contributes 0,
                // so NewGeneric(null) hashes to the constant + (27 << 6) + (27 >> 2) = constant +
                // 1728 + 6 = constant + 1734.
                int seed = -1640531527;
                string obj = generic.item;
                int itemHash;
                if (obj == null)
                {
                  itemHash = 0;
                }
                else
                {
                  itemHash = obj.GetHashCode();
                }
                hash = seed + (itemHash + ((hash << 6) + (hash >> 2)));
                return hash;
              }
          }
          // Cases without a payload, the shared instances such as Int32 or ForeignPtr, fall out of
          // the switch and hash to their tag alone, so each such case has one fixed hash.
          return _tag;
        }
        return 0;
      }

      /// <summary>
      /// Sealed, so no derived case class can replace hashing. It delegates to the comparer
      /// overload with F#'s generic equality comparer, which passes that comparer down into payload
      /// hashes; the Generic string hash does not use it.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Non-generic structural entry point. Any obj that is not a DynamicType, null included,
      /// yields false instead of throwing, unlike CompareTo(object), whose cast throws on a foreign
      /// type.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        // The as cast yields null both for null and for foreign types, so one null check covers
        // both before the typed overload runs.
        DynamicType other = obj as DynamicType;
        if (other != null)
        {
          return Equals(other, comp);
        }
        return false;
      }
    }
  }
}
