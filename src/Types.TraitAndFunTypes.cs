/*
 * Gives three type descriptors (TraitTy, ComplexTraitTy and FunType) structural ordering, equality
 * and hashing, and gives EnumType stored fields and a printer. Each comparison checks fields in a
 * fixed order and returns the first nonzero result, so a later field only matters when every
 * earlier one ties. Each equality method checks the same fields as its comparison, and each hash
 * folds those same fields. The overloads that take an IComparer or IEqualityComparer pass it down
 * to nested lists, options and definitions, while the parameterless ones use F#'s generic comparer
 * or generic equality. A null reference orders before any instance, and two nulls are equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using DyScriptCompiler;
using static DyScriptCompiler.AST;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;



namespace DyScriptCompiler
{
  public static partial class Types
  {

    public sealed partial class TraitTy: IEquatable<TraitTy>, IStructuralEquatable, IComparable<TraitTy>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Orders by Constraints first, then MemberTypes, then TraitName using ordinal string
      /// comparison. For example, two traits with equal constraint and member lists but names "A"
      /// and "B" get a negative result from the ordinal name comparison.
      /// </summary>
      public int CompareTo(TraitTy obj)
      {
        // The outer test fails only when the method runs on a null receiver. That case is handled
        // at the end, where null ties with null and sorts below any instance.
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(obj))
          {
            // A non-null trait sorts after a null argument.
            return 1;
          }

          int num;
          System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          FSharpList<Types.ConstrainedType> fSharpList = Constraints;
          FSharpList<Types.ConstrainedType> fSharpList2 = obj.Constraints;
          // F# list comparison walks both lists element by element. The first unequal element
          // decides, and when one list is a prefix of the other, the shorter list sorts first.
          num = fSharpList.CompareTo((object)fSharpList2, genericComparer);
          // Any nonzero result ends the comparison, so only a tie in Constraints reaches
          // MemberTypes.
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }

          genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          int num2;
          FSharpList<Types.RecordMemberType> fSharpList3 = MemberTypes;
          FSharpList<Types.RecordMemberType> fSharpList4 = obj.MemberTypes;
          num2 = fSharpList3.CompareTo((object)fSharpList4, genericComparer);
          if (num2 < 0)
          {
            return num2;
          }
          if (num2 > 0)
          {
            return num2;
          }

          // Ordinal comparison compares UTF-16 code units, so case differences count and the
          // current culture has no effect. A null name sorts before any non-null name.
          return string.CompareOrdinal(TraitName, obj.TraitName);
        }

        // The receiver is null here: it is equal to a null argument and below any instance.
        if (Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(obj))
        {
          return 0;
        }

        return -1;
      }

      /// <summary>
      /// The cast throws InvalidCastException when obj is not a TraitTy. A null obj passes through
      /// as a null TraitTy, and the typed overload then returns 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((TraitTy)obj);
      }

      /// <summary>
      /// Uses the same field order as the typed overload, but passes the caller's comparer to both
      /// list comparisons, so a custom comparer changes how constraints and member types order.
      /// TraitName still uses ordinal comparison regardless of comp.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        // The cast throws for an argument of another type before any null check runs.
        TraitTy tRight = (TraitTy)obj;
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(this))
        {
          if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>((TraitTy)obj))
          {
            int num;
            FSharpList<Types.ConstrainedType> fSharpList = Constraints;
            FSharpList<Types.ConstrainedType> fSharpList2 = tRight.Constraints;
            num = fSharpList.CompareTo((object)fSharpList2, comp);
            if (num < 0)
            {
              return num;
            }
            if (num > 0)
            {
              return num;
            }

            int num2;
            FSharpList<Types.RecordMemberType> fSharpList3 = MemberTypes;
            FSharpList<Types.RecordMemberType> fSharpList4 = tRight.MemberTypes;
            num2 = fSharpList3.CompareTo((object)fSharpList4, comp);
            if (num2 < 0)
            {
              return num2;
            }
            if (num2 > 0)
            {
              return num2;
            }

            return string.CompareOrdinal(TraitName, tRight.TraitName);
          }

          // Reached when this is an instance and obj is null.
          return 1;
        }

        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>((TraitTy)obj))
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Folds TraitName, then MemberTypes, then Constraints into one int. Each step shifts the
      /// running value left by 6 and right by 2, adds the field's hash, and adds the fixed
      /// constant. Starting from 0 with a name hash of 5, the first step gives -1640531527 + 5 =
      /// -1640531522, which seeds the MemberTypes step.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(this))
        {
          int num = 0;
          // A null name contributes 0 instead of throwing. The name is hashed with
          // string.GetHashCode and ignores comp, while both lists use comp.
          num = -1640531527 + (((TraitName == null) ? 0 : TraitName.GetHashCode()) + ((num << 6) + (num >> 2)));
          // The additions run in C#'s default unchecked context, so large intermediate values wrap
          // around instead of throwing.
          num = -1640531527 + (MemberTypes.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return -1640531527 + (Constraints.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        return 0;
      }

      /// <summary>
      /// Delegates to the comparer overload with F#'s generic equality comparer, so the
      /// parameterless hash follows the same field rules as the structural Equals overloads.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks Constraints, then MemberTypes, then TraitName, and stops at the first mismatch. The
      /// comparer reaches both lists, while the name uses static string.Equals, under which two
      /// null names are equal.
      /// </summary>
      public bool Equals(TraitTy obj, System.Collections.IEqualityComparer comp)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(this))
        {
          if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(obj))
          {
            FSharpList<Types.ConstrainedType> fSharpList = Constraints;
            FSharpList<Types.ConstrainedType> fSharpList2 = obj.Constraints;
            if (fSharpList.Equals((object)fSharpList2, comp))
            {
              FSharpList<Types.RecordMemberType> fSharpList3 = MemberTypes;
              FSharpList<Types.RecordMemberType> fSharpList4 = obj.MemberTypes;
              if (fSharpList3.Equals((object)fSharpList4, comp))
              {
                return string.Equals(TraitName, obj.TraitName);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        // Reached only with a null receiver, which is equal only to a null argument.
        return Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(obj);
      }

      /// <summary>
      /// An argument that is null or not a TraitTy yields false rather than throwing, unlike
      /// CompareTo(object).
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        TraitTy traitTy = obj as TraitTy;
        if (traitTy != null)
        {
          return Equals(traitTy, comp);
        }

        return false;
      }

      /// <summary>
      /// Checks the same fields in the same order as the comparer overload. The lists are compared
      /// with F#'s generic equality in its equivalence-relation form rather than with a
      /// caller-supplied comparer.
      /// </summary>
      public bool Equals(TraitTy obj)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(this))
        {
          if (!Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(obj))
          {
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Types.ConstrainedType>>(Constraints, obj.Constraints))
            {
              if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Types.RecordMemberType>>(MemberTypes, obj.MemberTypes))
              {
                return string.Equals(TraitName, obj.TraitName);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return Microsoft.FSharp.Core.Operators.IsNull<Types.TraitTy>(obj);
      }

      /// <summary>
      /// Routes through the typed Equals, so a null argument or one of another type gives false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        TraitTy traitTy = obj as TraitTy;
        if (traitTy != null)
        {
          return Equals(traitTy);
        }

        return false;
      }
    }


    /// <summary>
    /// Holds a trait reference: its type parameters, qualified name, parsed definition and an
    /// optional resolved TraitTy. ResolvedTrait can change after construction, through the public
    /// field or the resolved setter, and it takes part in comparison, equality and hashing.
    /// Assigning it therefore changes how the instance compares and hashes, so an instance held as
    /// a dictionary key or set member must not be updated in place.
    /// </summary>
    [Serializable]
    public sealed class ComplexTraitTy: IEquatable<ComplexTraitTy>, IStructuralEquatable, IComparable<ComplexTraitTy>, IComparable, System.Collections.IStructuralComparable
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<Types.ConstrainedType> TypeParams;

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpOption<Types.TraitTy> ResolvedTrait;

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string TraitName;

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal AST.ComplexTrait TraitDefinition;

      public FSharpList<Types.ConstrainedType> typeParameters
      {
        get
        {
          return TypeParams;
        }
      }

      public FSharpOption<Types.TraitTy> resolved
      {
        get
        {
          return ResolvedTrait;
        }
        // Writes the same field that ResolvedTrait exposes, so assigning through either one has
        // the same effect.
        set
        {
          ResolvedTrait = value;
        }
      }

      public string qualifiedName
      {
        get
        {
          return TraitName;
        }
      }

      public AST.ComplexTrait definition
      {
        get
        {
          return TraitDefinition;
        }
      }

      /// <summary>
      /// Stores the arguments as given, without copying or checks. TypeParams and TraitDefinition
      /// must be non-null, because comparison, equality and hashing call methods on them directly.
      /// </summary>
      public ComplexTraitTy(FSharpList<Types.ConstrainedType> typeParameters, FSharpOption<Types.TraitTy> resolved, string qualifiedName, AST.ComplexTrait definition)
      {
        TypeParams = typeParameters;
        ResolvedTrait = resolved;
        TraitName = qualifiedName;
        TraitDefinition = definition;
      }

      /// <summary>
      /// The %+A format prints the object as a structured value through F#'s printf machinery.
      /// </summary>
      public override string ToString()
      {
        return PrintFormatToString<FSharpFunc<ComplexTraitTy, string>>(new PrintfFormat<FSharpFunc<ComplexTraitTy, string>, Unit, string, string, ComplexTraitTy>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by TypeParams, then ResolvedTrait, then TraitName (ordinal), then TraitDefinition.
      /// Under F# option ordering, None sorts before any Some, so an unresolved trait sorts below
      /// one that is otherwise identical but resolved.
      /// </summary>
      public int CompareTo(ComplexTraitTy obj)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(obj))
          {
            return 1;
          }

          System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          int num = TypeParams.CompareTo((object)obj.TypeParams, genericComparer);
          if (num != 0)
          {
            return num;
          }

          int num2 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Types.TraitTy>>(genericComparer, ResolvedTrait, obj.ResolvedTrait);
          if (num2 != 0)
          {
            return num2;
          }

          int num3 = string.CompareOrdinal(TraitName, obj.TraitName);
          if (num3 != 0)
          {
            return num3;
          }

          // The definition is compared last and with the same comparer, so it decides only when
          // type parameters, resolution and name all tie.
          return TraitDefinition.CompareTo((object)obj.TraitDefinition, genericComparer);
        }

        if (Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(obj))
        {
          return 0;
        }

        return -1;
      }

      public int CompareTo(object obj)
      {
        return this.CompareTo((ComplexTraitTy)obj);
      }

      /// <summary>
      /// Passes the supplied comparer to the type parameter list, the option and the definition.
      /// Only the name ignores it and uses ordinal comparison.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        // The cast throws for a non-ComplexTraitTy argument; a null argument reaches the null
        // checks below.
        ComplexTraitTy tRight = (ComplexTraitTy)obj;
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(tRight))
          {
            return 1;
          }

          int num = TypeParams.CompareTo((object)tRight.TypeParams, comp);
          if (num != 0)
          {
            return num;
          }

          int num2 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Types.TraitTy>>(comp, ResolvedTrait, tRight.ResolvedTrait);
          if (num2 != 0)
          {
            return num2;
          }

          int num3 = string.CompareOrdinal(TraitName, tRight.TraitName);
          if (num3 != 0)
          {
            return num3;
          }

          return TraitDefinition.CompareTo((object)tRight.TraitDefinition, comp);
        }

        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(tRight))
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Hashes fields in the reverse of the comparison order: definition, name, resolved option,
      /// then type parameters. Each step mixes with the same shift-and-add step as TraitTy. Every
      /// field that Equals checks contributes, so the order affects only the value.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(this))
        {
          int num = 0;
          num = -1640531527 + (TraitDefinition.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (((TraitName == null) ? 0 : TraitName.GetHashCode()) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Types.TraitTy>>(comp, ResolvedTrait) + ((num << 6) + (num >> 2)));
          return -1640531527 + (TypeParams.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        return 0;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// All four fields must match, and the &amp;&amp; chain stops at the first mismatch. The
      /// comparer reaches the list, the option and the definition, while the name uses
      /// string.Equals.
      /// </summary>
      public bool Equals(ComplexTraitTy obj, System.Collections.IEqualityComparer comp)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(obj))
          {
            return false;
          }

          return TypeParams.Equals((object)obj.TypeParams, comp)
            && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Types.TraitTy>>(comp, ResolvedTrait, obj.ResolvedTrait)
            && string.Equals(TraitName, obj.TraitName)
            && TraitDefinition.Equals(obj.TraitDefinition, comp);
        }

        return Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(obj);
      }

      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        ComplexTraitTy complexTraitTy = obj as ComplexTraitTy;
        if (complexTraitTy != null)
        {
          return Equals(complexTraitTy, comp);
        }

        return false;
      }

      /// <summary>
      /// Makes the same four checks, using F#'s generic equality for the list, option and
      /// definition instead of a passed comparer.
      /// </summary>
      public bool Equals(ComplexTraitTy obj)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(obj))
          {
            return false;
          }

          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Types.ConstrainedType>>(TypeParams, obj.TypeParams)
            && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Types.TraitTy>>(ResolvedTrait, obj.ResolvedTrait)
            && string.Equals(TraitName, obj.TraitName)
            && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.ComplexTrait>(TraitDefinition, obj.TraitDefinition);
        }

        return Microsoft.FSharp.Core.Operators.IsNull<Types.ComplexTraitTy>(obj);
      }

      public sealed override bool Equals(object obj)
      {
        ComplexTraitTy complexTraitTy = obj as ComplexTraitTy;
        if (complexTraitTy != null)
        {
          return Equals(complexTraitTy);
        }

        return false;
      }
    }


    /// <summary>
    /// Describes a function signature: generic type parameters, parameter types, return type and a
    /// variadic flag. All four fields are set by the constructor and exposed only through getters.
    /// Ordering, equality and hashing all depend on every field.
    /// </summary>
    [Serializable]
    public sealed class FunType: IEquatable<FunType>, IStructuralEquatable, IComparable<FunType>, IComparable, System.Collections.IStructuralComparable
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<Types.ConstrainedType> TypeParams;

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<Types.DynamicType> ParamTypes;

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Types.DynamicType RetType;

      /// <summary>
      /// The variadic flag is the final tiebreaker in ordering and the first value folded into the
      /// hash.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool IsVariadic;

      public FSharpList<Types.ConstrainedType> typeParameters
      {
        get
        {
          return TypeParams;
        }
      }

      public FSharpList<Types.DynamicType> parameters
      {
        get
        {
          return ParamTypes;
        }
      }

      public Types.DynamicType returnType
      {
        get
        {
          return RetType;
        }
      }

      public bool variadic
      {
        get
        {
          return IsVariadic;
        }
      }

      public FunType(FSharpList<Types.ConstrainedType> typeParameters, FSharpList<Types.DynamicType> parameters, Types.DynamicType returnType, bool variadic)
      {
        TypeParams = typeParameters;
        ParamTypes = parameters;
        RetType = returnType;
        IsVariadic = variadic;
      }

      public override string ToString()
      {
        return PrintFormatToString<FSharpFunc<FunType, string>>(new PrintfFormat<FSharpFunc<FunType, string>, Unit, string, string, FunType>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by TypeParams, then parameter types, then return type, then the variadic flag. Two
      /// signatures that agree everywhere except that only the first is variadic give 1 - 0 = 1, so
      /// variadic sorts after non-variadic. The reverse case gives -1, and equal flags give 0.
      /// </summary>
      public int CompareTo(FunType obj)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(obj))
          {
            return 1;
          }

          System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          int num = TypeParams.CompareTo((object)obj.TypeParams, genericComparer);
          if (num != 0)
          {
            return num;
          }

          int num2 = ParamTypes.CompareTo((object)obj.ParamTypes, genericComparer);
          if (num2 != 0)
          {
            return num2;
          }

          // RetType is a single DynamicType, ordered through its own structural CompareTo with the
          // same comparer.
          int num3 = RetType.CompareTo((object)obj.RetType, genericComparer);
          if (num3 != 0)
          {
            return num3;
          }

          // The flags map to 0 or 1, so the difference lies between -1 and 1 and cannot overflow.
          return (IsVariadic ? 1 : 0) - (obj.IsVariadic ? 1 : 0);
        }

        if (Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(obj))
        {
          return 0;
        }

        return -1;
      }

      public int CompareTo(object obj)
      {
        return this.CompareTo((FunType)obj);
      }

      /// <summary>
      /// Uses the same order as the typed overload, with the caller's comparer passed to both lists
      /// and the return type.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        FunType tRight = (FunType)obj;
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(tRight))
          {
            return 1;
          }

          int num = TypeParams.CompareTo((object)tRight.TypeParams, comp);
          if (num != 0)
          {
            return num;
          }

          int num2 = ParamTypes.CompareTo((object)tRight.ParamTypes, comp);
          if (num2 != 0)
          {
            return num2;
          }

          int num3 = RetType.CompareTo((object)tRight.RetType, comp);
          if (num3 != 0)
          {
            return num3;
          }

          return (IsVariadic ? 1 : 0) - (tRight.IsVariadic ? 1 : 0);
        }

        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(tRight))
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Folds IsVariadic first (as 0 or 1), then the return type, the parameters and the type
      /// parameters. For a variadic function the first step gives -1640531527 + 1 = -1640531526, so
      /// the flag alone changes every later step.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(this))
        {
          int num = 0;
          num = -1640531527 + ((IsVariadic ? 1 : 0) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (RetType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (ParamTypes.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return -1640531527 + (TypeParams.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }

        return 0;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// All four fields must agree. The comparer reaches the two lists and the return type, and
      /// the flag is compared directly.
      /// </summary>
      public bool Equals(FunType obj, System.Collections.IEqualityComparer comp)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(obj))
          {
            return false;
          }

          return TypeParams.Equals((object)obj.TypeParams, comp)
            && ParamTypes.Equals((object)obj.ParamTypes, comp)
            && RetType.Equals(obj.RetType, comp)
            && IsVariadic == obj.IsVariadic;
        }

        return Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(obj);
      }

      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        FunType funType = obj as FunType;
        if (funType != null)
        {
          return Equals(funType, comp);
        }

        return false;
      }

      /// <summary>
      /// The lists use F#'s generic equality and the return type uses its own Equals. The flag is
      /// checked last.
      /// </summary>
      public bool Equals(FunType obj)
      {
        if (!Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(this))
        {
          if (Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(obj))
          {
            return false;
          }

          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Types.ConstrainedType>>(TypeParams, obj.TypeParams)
            && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Types.DynamicType>>(ParamTypes, obj.ParamTypes)
            && RetType.Equals(obj.RetType)
            && IsVariadic == obj.IsVariadic;
        }

        return Microsoft.FSharp.Core.Operators.IsNull<Types.FunType>(obj);
      }

      /// <summary>
      /// A null argument, or one that is not a FunType, returns false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        FunType funType = obj as FunType;
        if (funType != null)
        {
          return Equals(funType);
        }

        return false;
      }
    }


    [Serializable]
    public sealed partial class EnumType
    {
      /// <summary>
      /// Holds the enum's contents and its qualified name; both are set only by the constructor,
      /// and the getters return them unchanged.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Types.EnumContents EnumContents;

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string EnumName;

      public Types.EnumContents contents
      {
        get
        {
          return EnumContents;
        }
      }

      public string qualifiedName
      {
        get
        {
          return EnumName;
        }
      }

      /// <summary>
      /// Stores both arguments as given, without checks or copies.
      /// </summary>
      public EnumType(Types.EnumContents contents, string qualifiedName)
      {
        EnumContents = contents;
        EnumName = qualifiedName;
      }

      /// <summary>
      /// Formats with %+A, the same way as the other descriptors.
      /// </summary>
      public override string ToString()
      {
        return PrintFormatToString<FSharpFunc<EnumType, string>>(new PrintfFormat<FSharpFunc<EnumType, string>, Unit, string, string, EnumType>("%+A")).Invoke(this);
      }
    }
  }
}
