/*
 * Defines the function-declaration syntax node with structural equality, hashing and ordering,
 * plus two helper modules that turn real and integer literal values into text and test them for
 * zero. Equality and hashing cover the same six fields: name, type arguments, parameters, optional
 * return type, body statements and the variadic flag. Ordering starts with the name and the type
 * arguments, then hands the remaining fields to shared comparison helpers on AST. The literal
 * modules match on each case of their union and assume any case not listed explicitly is the last
 * remaining one.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  public static partial class AST
  {
    public sealed partial class FunctionDeclaration : IEquatable<FunctionDeclaration>,
                                              IStructuralEquatable, IComparable<FunctionDeclaration>,
                                              IComparable, IStructuralComparable
    {
      /// <summary>
      /// Keeps every field and property of the class from being trimmed, so reflection-driven
      /// printing such as the "%+A" in ToString can still find them.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                         DynamicallyAccessedMemberTypes.NonPublicFields |
                         DynamicallyAccessedMemberTypes.PublicProperties |
                         DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FunctionDeclaration))]
      public FunctionDeclaration(string name, FSharpList<TypeConstraint> typeArguments,
                                 FSharpList<Tuple<string, FSharpOption<TypeReference>>> parameters,
                                 FSharpOption<TypeReference> returnType, FSharpList<Statement> body, bool isVariadic)
      {
        // Arguments are stored as given, with no null or consistency checks.
        this.NameValue = name;
        this.TypeArgumentList = typeArguments;
        this.ParameterList = parameters;
        this.ReturnTypeOption = returnType;
        this.BodyStatements = body;
        this.VariadicFlag = isVariadic;
      }

      public override string ToString()
      {
        // "%+A" prints the node structurally, showing field names and nested values, so the result
        // depends on the contained lists and options.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FunctionDeclaration, string>>(new PrintfFormat<FSharpFunc<FunctionDeclaration, string>, Unit, string, string, FunctionDeclaration>("%+A"))
          .Invoke(this);
      }

      /// <summary>
      /// Orders a non-null instance after null, which gives 1. Names are compared ordinally first,
      /// so "Foo" sorts before "bar" because 'F' (70) is below 'b' (98).
      /// </summary>
      public int CompareTo(FunctionDeclaration obj)
      {
        if (obj != null)
        {
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          int num = string.CompareOrdinal(this.NameValue, obj.NameValue);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          // Uses the library's generic comparer here rather than any caller-supplied one.
          genericComparer = LanguagePrimitives.GenericComparer;
          // A negative type-argument result ends the comparison; a zero or positive result is
          // passed on so the helper can finish the remaining fields.
          int compareTo = ((IStructuralComparable)this.TypeArgumentList).CompareTo(obj.TypeArgumentList, genericComparer);
          if (compareTo < 0)
          {
            return compareTo;
          }
          return AST.CompareFunctionDeclarationRest(this, obj, compareTo, null);
        }
        else
        {
          return 1;
        }
      }

      /// <summary>
      /// A direct cast: a non-FunctionDeclaration argument throws InvalidCastException, while null
      /// casts through and compares as 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((FunctionDeclaration)obj);
      }

      public int CompareTo(object obj, IComparer comp)
      {
        // Same cast behaviour as the one-argument overload; the supplied comparer is used only
        // after the names tie.
        FunctionDeclaration obj1 = (FunctionDeclaration)obj;
        if (obj1 != null)
        {
          int num = string.CompareOrdinal(this.NameValue, obj1.NameValue);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          return AST.CompareFunctionDeclarationWithComparer(comp, this, obj1, null);
        }
        else
        {
          return 1;
        }
      }

      /// <summary>
      /// Folds the fields in reverse declaration order, variadic flag first and name last. Each
      /// step adds the field's hash to the running value shifted left 6 plus shifted right 2, then
      /// adds the same constant. For example, starting from 0 with the flag set gives num2 =
      /// -1640531527 + 1.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int num1 = 0;
        int num2 = -1640531527 + ((this.VariadicFlag ? 1 : 0) + ((num1 << 6) + (num1 >> 2)));
        // Lists and options are hashed through the supplied comparer, so element hashing follows
        // the same comparer as Equals(obj, comp).
        int num3 = -1640531527 + (((IStructuralEquatable)this.BodyStatements).GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
        int num4 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<TypeReference>>(comp, this.ReturnTypeOption) + ((num3 << 6) + (num3 >> 2)));
        int num5 = -1640531527 + (((IStructuralEquatable)this.ParameterList).GetHashCode(comp) + ((num4 << 6) + (num4 >> 2)));
        int num6 = -1640531527 + (((IStructuralEquatable)this.TypeArgumentList).GetHashCode(comp) + ((num5 << 6) + (num5 >> 2)));
        int num7 = -1640531527;
        string local = this.NameValue;
        int num8;
        // A null name contributes 0 instead of throwing.
        if (local == null)
        {
          num8 = 0;
        }
        else
        {
          num8 = ((object)local).GetHashCode();
        }

        return num7 + (num8 + ((num6 << 6) + (num6 >> 2)));
      }

      public sealed override int GetHashCode()
      {
        // The parameterless hash uses the generic equality comparer, matching the comparer-based
        // Equals path.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks fields in declaration order and stops at the first mismatch; null never equals an
      /// instance.
      /// </summary>
      public bool Equals(FunctionDeclaration obj, IEqualityComparer comp)
      {
        if (obj != null)
        {
          if (string.Equals(this.NameValue, obj.NameValue))
          {
            FSharpList<TypeConstraint> local = this.TypeArgumentList;
            FSharpList<TypeConstraint> obj1 = obj.TypeArgumentList;
            if (((IStructuralEquatable)local).Equals(obj1, comp))
            {
              FSharpList<Tuple<string, FSharpOption<TypeReference>>> local1 = this.ParameterList;
              FSharpList<Tuple<string, FSharpOption<TypeReference>>> obj2 = obj.ParameterList;
              if (((IStructuralEquatable)local1).Equals(obj2, comp))
              {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<TypeReference>>(comp, this.ReturnTypeOption, obj.ReturnTypeOption))
                {
                  FSharpList<Statement> local2 = this.BodyStatements;
                  FSharpList<Statement> obj3 = obj.BodyStatements;
                  if (((IStructuralEquatable)local2).Equals(obj3, comp))
                  {
                    return this.VariadicFlag == obj.VariadicFlag;
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return false;
        }
      }

      /// <summary>
      /// Any object that is not a FunctionDeclaration, including null, is unequal rather than an
      /// error.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        FunctionDeclaration equalityComparer = this;
        FunctionDeclaration functionDeclaration = obj as FunctionDeclaration;
        if (functionDeclaration != null)
        {
          return equalityComparer.Equals(functionDeclaration, comp);
        }

        return false;
      }

      /// <summary>
      /// Uses the equivalence-relation form of generic equality for the nested values instead of a
      /// caller-supplied comparer.
      /// </summary>
      public bool Equals(FunctionDeclaration obj)
      {
        if (obj == null)
        {
          return false;
        }

        return string.Equals(this.NameValue, obj.NameValue)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TypeConstraint>>(this.TypeArgumentList, obj.TypeArgumentList)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<string, FSharpOption<TypeReference>>>>(this.ParameterList, obj.ParameterList)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<TypeReference>>(this.ReturnTypeOption, obj.ReturnTypeOption)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Statement>>(this.BodyStatements, obj.BodyStatements)
          && this.VariadicFlag == obj.VariadicFlag;
      }

      public sealed override bool Equals(object obj)
      {
        FunctionDeclaration functionDeclaration = obj as FunctionDeclaration;
        if (functionDeclaration != null)
        {
          return this.Equals(functionDeclaration);
        }

        return false;
      }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class RealLiteralValueModule
    {
      /// <summary>
      /// Any case other than F64 is treated as F32; a null argument fails when its payload is read.
      /// </summary>
      public static string stringOfRealLiteralValue(RealLiteralValue _arg1)
      {
        if (_arg1 is RealLiteralValue.F64 F64_)
        {
          double num = F64_.item;
          // The invariant culture keeps the decimal point as '.', so 1.5 prints as "1.5" in every
          // locale.
          return num.ToString(CultureInfo.InvariantCulture);
        }

        RealLiteralValue.F32 F32_ = (RealLiteralValue.F32)_arg1;
        float f = F32_.item;
        return f.ToString(CultureInfo.InvariantCulture);
      }

      public static bool isZero(RealLiteralValue _arg1)
      {
        if (_arg1 is RealLiteralValue.F64 F64_)
        {
          // Negative zero compares equal to 0.0 and counts as zero, while NaN never does.
          return F64_.item == 0.0;
        }

        RealLiteralValue.F32 F32_ = (RealLiteralValue.F32)_arg1;
        return F32_.item == 0f;
      }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class IntegerLiteralValueModule
    {
      /// <summary>
      /// Matches the seven listed widths explicitly and sends everything else to the I8 case, so an
      /// unexpected value throws on the cast.
      /// </summary>
      public static string stringOfIntegerLiteralValue(IntegerLiteralValue _arg1)
      {
        switch (_arg1)
        {
          case IntegerLiteralValue.I16 i16:
            // The parameterless ToString formats with the current culture.
            return i16.item.ToString();
          case IntegerLiteralValue.I32 i32:
            return i32.item.ToString();
          case IntegerLiteralValue.I64 i64:
            return i64.item.ToString();
          case IntegerLiteralValue.U8 u8:
            return u8.item.ToString();
          case IntegerLiteralValue.U16 u16:
            return u16.item.ToString();
          case IntegerLiteralValue.U32 u32:
            return u32.item.ToString();
          case IntegerLiteralValue.U64 u64:
            return u64.item.ToString();
          default:
            IntegerLiteralValue.I8 i8 = (IntegerLiteralValue.I8)_arg1;
            return i8.item.ToString();
        }
      }

      /// <summary>
      /// Each case compares against a zero literal of its own width; for example, an I16 holding 0
      /// returns true, while an I8 holding -1 returns false.
      /// </summary>
      public static bool isZero(IntegerLiteralValue _arg1)
      {
        switch (_arg1)
        {
          case IntegerLiteralValue.I16 I16_:
            return I16_.item == 0;
          case IntegerLiteralValue.I32 I32_:
            return I32_.item == 0;
          case IntegerLiteralValue.I64 I64_:
            return I64_.item == 0L;
          case IntegerLiteralValue.U8 U8_:
            return U8_.item == 0;
          case IntegerLiteralValue.U16 U16_:
            return U16_.item == 0;
          case IntegerLiteralValue.U32 U32_:
            return U32_.item == 0U;
          case IntegerLiteralValue.U64 U64_:
            return U64_.item == 0UL;
          default:
            // As in stringOfIntegerLiteralValue, every case not matched above is assumed to be I8.
            IntegerLiteralValue.I8 I8_ = (IntegerLiteralValue.I8)_arg1;
            return I8_.item == 0;
        }
      }
    }

  }
}
