/*
 * Gives the semantic tree's function and statement records value semantics, and provides the case
 * factories of the statement union. Function and Statement implement equality, hashing and
 * ordering by going over every field in a fixed order. Each field is handed to its own structural
 * Equals, GetHashCode or CompareTo, using either a passed comparer or an F# generic one. A
 * Function body is a list of Statements, so equating or hashing two functions reaches Statement's
 * methods through that list, and from there reaches Stat. Stat is a tagged union: cases with data
 * are built by New factories as nested case objects, the four cases without data are shared
 * singletons, and each Is property tests the tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

#nullable enable
namespace DyScriptCompiler {
  public static partial class SemTree {
    public sealed partial class Function : IEquatable<Function>, IStructuralEquatable, IComparable<Function>, IComparable, IStructuralComparable {
      /// <summary>
      /// Function is compared, hashed and equated by value over name, parameters, return type, body
      /// and the module-entry flag, so two separately built but identical functions are
      /// interchangeable as dictionary keys.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string name { [DebuggerNonUserCode] get {return this.Name;} }
      /// <summary>
      /// Ordered name and type pairs; order matters to equality, hashing and comparison because F#
      /// lists compare element by element.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpList<Tuple<string, Types.DynamicType>> parameters { [DebuggerNonUserCode] get {return this.Parameters;} }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public DyScriptCompiler.Types.DynamicType returnType { [DebuggerNonUserCode] get {return this.ReturnType;} }
      /// <summary>
      /// The function's statements in order; list equality and hashing call each Statement's own
      /// Equals and GetHashCode.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpList<Statement> body { [DebuggerNonUserCode] get {return this.Body;} }
      /// <summary>
      /// This property reads the IsModuleEntryFunction field, which is what equality, hashing and
      /// ordering use under the flag.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public bool isModuleEntryFunction { [DebuggerNonUserCode] get {return this.IsModuleEntryFunction;} }
      /// <summary>
      /// Stores the five arguments exactly as passed, with no null checks. DynamicDependency keeps
      /// the type's fields and properties from being trimmed.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Function))]
      public Function(string name, FSharpList<Tuple<string, Types.DynamicType>> parameters, Types.DynamicType returnType, FSharpList<Statement> body, bool isModuleEntryFunction) {
        this.Name = name;
        this.Parameters = parameters;
        this.ReturnType = returnType;
        this.Body = body;
        this.IsModuleEntryFunction = isModuleEntryFunction;
      }
      public override string ToString() {
        // Renders the whole record with F#'s %+A structured format, so the text includes the
        // nested parameter list and every body statement and can be long.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Function, string>>(new PrintfFormat<FSharpFunc<Function, string>, Unit, string, string, Function>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Compares Name first with ordinal string comparison, and returns a negative result at once.
      /// Any other result, including zero, goes to CompareFunctions together with both functions,
      /// and that call gives the final value. A null argument makes this instance sort after it,
      /// giving 1.
      /// </summary>
      public int CompareTo(Function? obj) {
        if (this == null) {
          return (obj == null) ? 0 : -1;
        }
        else {
          if (obj != null) {
            int num;
            num = string.CompareOrdinal(this.Name, obj.Name);
            return (num < 0) ? num : CompareFunctions(this, obj, num, null);
          }
          else {
            return 1;
          }
        }
      }
      public int CompareTo(object? obj) {
        // The cast makes a non-Function argument throw InvalidCastException, while null passes
        // through and yields 1 from the typed overload.
        return this.CompareTo((Function?)obj);
      }
      /// <summary>
      /// Uses the same name-first order as the typed overload, but hands the caller's comparer on
      /// to CompareFunctions for the remaining fields.
      /// </summary>
      public int CompareTo(object? obj, IComparer comp) {
        // The cast comes before the null test, so an argument of another type throws instead of
        // being ordered.
        Function? obj2 = (Function?)obj;
        if (this == null) {
          return (obj == null) ? 0 : -1;
        }
        else {
          if (obj != null) {
            int num = string.CompareOrdinal(this.Name, obj2!.Name);
            return (num < 0) ? num : CompareFunctions(comp, this, obj2, num, null);
          }
          else {
            return 1;
          }
        }
      }
      /// <summary>
      /// Folds the fields into one int, starting with the flag and ending with the name. At each
      /// step it adds the constant, the field's hash and a shifted copy of the running value. The
      /// comparer goes to the list and type hashes, so values that the comparer overload of Equals
      /// calls equal also hash alike.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this == null) {
          return 0;
        }
        else {
          int num = 0;
          // Worked example: num starts at 0, so a module-entry function gets -1640531527 + 1 + (0
          // + 0) = -1640531526 here, and any other function gets -1640531527.
          num = -1640531527 + (this.IsModuleEntryFunction ? 1 : 0) + ((num << 6) + (num >> 2));
          num = -1640531527 + this.Body.GetHashCode(comp) + ((num << 6) + (num >> 2));
          num = -1640531527 + this.ReturnType.GetHashCode(comp) + ((num << 6) + (num >> 2));
          num = -1640531527 + this.Parameters.GetHashCode(comp) + ((num << 6) + (num >> 2));
          int num2 = -1640531527;
          string text = this.Name;
          int num3;
          // A null Name contributes 0 instead of throwing, so an unnamed function can still be
          // hashed.
          if (text != null) {
            num3 = text.GetHashCode();
          }
          else {
            num3 = 0;
          }
          num = num2 + (num3 + ((num << 6) + (num >> 2)));
          return num;
        }
      }
      public override int GetHashCode() {
        // Delegates to the structural overload with F#'s generic equality comparer, so dictionary
        // keys built from identical functions collide as intended.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks Name, Parameters, ReturnType, Body and the flag in that order and stops at the
      /// first mismatch, so unequal names are rejected before any body list is walked. Name uses
      /// ordinal string equality; the other fields use their structural Equals with the supplied
      /// comparer.
      /// </summary>
      public bool Equals(Function? obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
        else if (obj == null) {
          return false;
        }
        else if (string.Equals(this.Name, obj.Name)) {
          FSharpList<Tuple<string, Types.DynamicType>> fSharpList = this.Parameters;
          FSharpList<Tuple<string, Types.DynamicType>> other = obj.Parameters;
          if (fSharpList.Equals((object)other, comp)) {
            Types.DynamicType dyTy = this.ReturnType;
            object? obj2 = obj.ReturnType;
            if (dyTy.Equals(obj2, comp)) {
              FSharpList<Statement> fSharpList2 = this.Body;
              FSharpList<Statement> other2 = obj.Body;
              if (fSharpList2.Equals((object)other2, comp)) {
                return this.IsModuleEntryFunction == obj.IsModuleEntryFunction;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        else {
          return false;
        }
      }
      public bool Equals(object? obj, IEqualityComparer comp) {
        // Anything that is not a Function, including null, is reported unequal rather than raising
        // an error.
        Function? function = obj as Function;
        if (function != null) {
          return this.Equals(function, comp);
        }
        return false;
      }
      /// <summary>
      /// Checks the fields in the same order as the comparer overload, but the lists and the return
      /// type use F#'s equivalence-relation equality instead of a supplied comparer.
      /// </summary>
      public bool Equals(Function? obj) {
        if (this == null) {
          return obj == null;
        }
        else if (obj == null) {
          return false;
        }
        else if (string.Equals(this.Name, obj!.Name)) {
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<string, Types.DynamicType>>>(this.Parameters, obj.Parameters)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(this.ReturnType, obj.ReturnType)) {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Statement>>(this.Body, obj.Body)) {
                return this.IsModuleEntryFunction == obj.IsModuleEntryFunction;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        else {
          return false;
        }
      }
      public override bool Equals(object? obj) {
        // Null and objects of other types give false; after the type test the cast cannot fail.
        if (obj is Function) {
          return this.Equals((Function?)obj);
        }
        else {
          return false;
        }
      }
    }
    /// <summary>
    /// One statement node: what kind of statement it is, where it sits in the source, and its type.
    /// All three take part in equality, hashing and ordering, so two otherwise identical statements
    /// at different positions are distinct values.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Statement : IEquatable<Statement>, IStructuralEquatable, IComparable<Statement>, IComparable, IStructuralComparable {
      /// <summary>
      /// Backing field for stat. It is internal, so code elsewhere in the assembly can reach it
      /// directly even though the public property has no setter.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Stat statementKind;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SourcePos sourcePosition;
      /// <summary>
      /// Type assigned to the statement; it is the last tie-breaker in ordering.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Types.DynamicType statementType;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public DyScriptCompiler.SemTree.Stat stat { [DebuggerNonUserCode] get {return this.statementKind;} }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public SourcePos pos { [DebuggerNonUserCode] get {return this.sourcePosition;} }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public Types.DynamicType ty { [DebuggerNonUserCode] get {return this.statementType;} }
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Statement))]
      public Statement(Stat stat, SourcePos pos, Types.DynamicType ty) {
        this.statementKind = stat;
        this.sourcePosition = pos;
        this.statementType = ty;
      }
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Statement, string>>(new PrintfFormat<FSharpFunc<Statement, string>, Unit, string, string, Statement>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Ordering is lexicographic: kind decides first, position is consulted only when kinds tie,
      /// and type only when both tie. This overload always uses F#'s generic comparer for the
      /// parts. A null argument gives 1.
      /// </summary>
      public int CompareTo(Statement? obj) {
        if (this == null) {
          return (obj == null) ? 0 : -1;
        }
        else {
          if (obj != null) {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            Stat stat = this.statementKind;
            Stat obj2 = obj.statementKind;
            num = stat.CompareTo(obj2, genericComparer);
            if (num < 0) {
              return num;
            }
            if (num > 0) {
              return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            int num2;
            SourcePos sourcePos = this.sourcePosition;
            SourcePos obj3 = obj.sourcePosition;
            num2 = sourcePos.CompareTo(obj3, genericComparer);
            if (num2 < 0) {
              return num2;
            }
            if (num2 > 0) {
              return num2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            Types.DynamicType dyTy = this.statementType;
            object? obj4 = obj.statementType;
            return dyTy.CompareTo(obj4, genericComparer);
          }
          else {
            return 1;
          }
        }
      }
      public int CompareTo(object? obj) {
        return this.CompareTo((Statement?)obj);
      }
      /// <summary>
      /// Keeps the same three-step order but applies the supplied comparer to each part, so a
      /// comparison started on a containing list keeps its comparer all the way down. A
      /// non-Statement argument makes the cast throw.
      /// </summary>
      public int CompareTo(object? obj, IComparer comp) {
        Statement? statement = (Statement?)obj;
        if (this == null) {
          return (obj == null) ? 0 : -1;
        }
        else {
          if (obj != null) {
            int num;
            Stat stat = this.statementKind;
            Stat obj2 = statement!.statementKind;
            num = stat.CompareTo(obj2, comp);
            if (num < 0) {
              return num;
            }
            if (num > 0) {
              return num;
            }
            int num2;
            SourcePos sourcePos = this.sourcePosition;
            SourcePos obj3 = statement.sourcePosition;
            num2 = sourcePos.CompareTo(obj3, comp);
            if (num2 < 0) {
              return num2;
            }
            if (num2 > 0) {
              return num2;
            }
            Types.DynamicType dyTy = this.statementType;
            object? obj4 = statement.statementType;
            return dyTy.CompareTo(obj4, comp);
          }
          else {
            return 1;
          }
        }
      }
      /// <summary>
      /// Combines type, position and kind in that order with the same add-and-shift step as
      /// Function. Worked example: with num at 0, the first step gives -1640531527 plus the type's
      /// hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this == null) {
          return 0;
        }
        else {
          int num = 0;
          num = -1640531527 + this.statementType.GetHashCode(comp) + ((num << 6) + (num >> 2));
          num = -1640531527 + this.sourcePosition.GetHashCode(comp) + ((num << 6) + (num >> 2));
          num = -1640531527 + this.statementKind.GetHashCode(comp) + ((num << 6) + (num >> 2));
          return num;
        }
      }
      public override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Short-circuits on kind, then position, then type, comparing each one with the supplied
      /// comparer.
      /// </summary>
      public bool Equals(Statement? obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
        else if (obj == null) {
          return false;
        }
        else {
          Stat stat = this.statementKind;
          Stat other = obj.statementKind;
          if (stat.Equals(other, comp)) {
            SourcePos sourcePos = this.sourcePosition;
            SourcePos other2 = obj.sourcePosition;
            if (sourcePos.Equals(other2, comp)) {
              Types.DynamicType dyTy = this.statementType;
              object? obj2 = obj.statementType;
              return dyTy.Equals(obj2, comp);
            }
            return false;
          }
          return false;
        }
      }
      public bool Equals(object? obj, IEqualityComparer comp) {
        Statement? statement = obj as Statement;
        if (statement != null) {
          return this.Equals(statement, comp);
        }
        return false;
      }
      /// <summary>
      /// Kind is compared with Stat's typed Equals, while position and type use F#'s
      /// equivalence-relation equality.
      /// </summary>
      public bool Equals(Statement? obj) {
        if (this == null) {
          return obj == null;
        }
        else if (obj == null) {
          return false;
        }
        else if (this.statementKind.Equals(obj.statementKind)) {
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SourcePos>(this.sourcePosition, obj.sourcePosition)) {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(this.statementType, obj.statementType);
          }
          return false;
        }
        else {
          return false;
        }
      }
      public override bool Equals(object? obj) {
        // Null and objects of other types give false without any cast being attempted.
        if (obj is Statement) {
          return this.Equals((Statement?)obj);
        }
        else {
          return false;
        }
      }
    }
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class Stat : IEquatable<Stat>, IStructuralEquatable, IComparable<Stat>, IComparable, IStructuralComparable {
      /// <summary>
      /// Case number that tells union cases apart; the four shared cases below are created with
      /// tags 2, 3, 9 and 10.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Single shared instance for the break case; the BreakStatement property returns this same
      /// object on every call, so all break values are one reference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Stat _unique_BreakStatement = new Stat(2);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Stat _unique_ContinueStatement = new Stat(3);
      /// <summary>
      /// IfLetStatement and IfVarStatement carry no data in this union, so each is one shared
      /// instance, like break and continue.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Stat _unique_IfLetStatement = new Stat(9);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Stat _unique_IfVarStatement = new Stat(10);
      /// <summary>
      /// Internal, so only code inside the assembly can create Stat values directly; other callers
      /// go through the New factories or the singleton properties.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
      [DebuggerNonUserCode]
      internal Stat(int _tag) {
        this._tag = _tag;
      }
      /// <summary>
      /// Builds a let case from a scope modifier, the declared name and type pairs and the
      /// initializer expressions. This factory itself does not check that the two lists line up.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      public static Stat NewLetStatement(Modifiers.ScopeModifier item1, FSharpList<Tuple<string, Types.DynamicType>> item2, FSharpList<Expression> item3) {
        return new DyScriptCompiler.SemTree.Stat.LetStatement(item1, item2, item3);
      }
      /// <summary>
      /// Tests the case by comparing the tag, not by a type check on the object.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLetStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.LetStatement;} }
      /// <summary>
      /// Takes the same three arguments as the let factory; only the resulting case differs.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static Stat NewVarStatement(Modifiers.ScopeModifier item1, FSharpList<Tuple<string, Types.DynamicType>> item2, FSharpList<Expression> item3) {
        return new DyScriptCompiler.SemTree.Stat.VarStatement(item1, item2, item3);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsVarStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.VarStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Stat BreakStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode] get {return _unique_BreakStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsBreakStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.BreakStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Stat ContinueStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 3), DebuggerNonUserCode] get {return _unique_ContinueStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsContinueStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.ContinueStatement;} }
      /// <summary>
      /// Takes a list, so a return can carry zero, one or several expressions.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      [DebuggerNonUserCode]
      public static Stat NewReturnStatement(FSharpList<Expression> item) {
        return new DyScriptCompiler.SemTree.Stat.ReturnStatement(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsReturnStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.ReturnStatement;} }
      /// <summary>
      /// Wraps a single expression that is evaluated as a statement.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      [DebuggerNonUserCode]
      public static Stat NewExprStatement(Expression item) {
        return new DyScriptCompiler.SemTree.Stat.ExprStatement(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsExprStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.ExprStatement;} }
      /// <summary>
      /// Takes the loop variable's name and type, the expression being iterated, and the loop body,
      /// in that order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
      [DebuggerNonUserCode]
      public static Stat NewForEachItemStatement(string item1, Types.DynamicType item2, Expression item3, FSharpList<Statement> item4) {
        return new DyScriptCompiler.SemTree.Stat.ForEachItemStatement(item1, item2, item3, item4);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsForEachItemStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.ForEachItemStatement;} }
      /// <summary>
      /// Takes the loop condition first, then the body statements.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
      [DebuggerNonUserCode]
      public static Stat NewWhileStatement(Expression item1, FSharpList<Statement> item2) {
        return new DyScriptCompiler.SemTree.Stat.WhileStatement(item1, item2);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWhileStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.WhileStatement;} }
      /// <summary>
      /// The optional third argument is the else branch; passing null, which is F#'s None, means
      /// there is no else branch.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
      [DebuggerNonUserCode]
      public static Stat NewIfStatement(Expression item1, FSharpList<Statement> item2, FSharpOption<FSharpList<Statement>> item3) {
        return new DyScriptCompiler.SemTree.Stat.IfStatement(item1, item2, item3);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIfStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.IfStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Stat IfLetStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 9), DebuggerNonUserCode] get {return _unique_IfLetStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIfLetStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.IfLetStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Stat IfVarStatement { [CompilationMapping(SourceConstructFlags.UnionCase, 10), DebuggerNonUserCode] get {return _unique_IfVarStatement;} }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIfVarStatement { [DebuggerNonUserCode] get {return this.Tag == SemTree.Stat.Tags.IfVarStatement;} }
    }
  }
}
#nullable restore
