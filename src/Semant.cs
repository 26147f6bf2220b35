/*
 * Runs semantic checking over a list of parsed programs in two passes and returns either the
 * checked trees or a list of semantic errors. The first pass derives a module declaration from
 * each program. If any program fails, all declaration errors are returned and the second pass
 * never runs. Otherwise the declared modules are placed ahead of the caller's external modules,
 * and every program is analysed against a base environment and an import list built from them,
 * with errors or warnings merged and deduplicated. Two immutable record types carry an external
 * module with its flag, and the final trees, modules and warnings; their comparison and equality
 * work field by field.
 */
using DyScriptCompiler;
using System;
using static DyScriptCompiler.Module;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler {
[CompilationMapping(SourceConstructFlags.Module)]
public static class Semant {
  /// <summary>
  /// Turns a failed result into Some of its error value and a successful one into null, which F#
  /// reads as None, so ListModule.Choose can keep just the errors.
  /// </summary>
  internal static FSharpOption<B> asError<A, B>(FSharpResult<A, B> result) {
    if (result.IsError) {
      var e = result.ErrorValue;
      return FSharpOption<B>.Some(e);
    }
    else
      return null;
  }
  
  /// <summary>
  /// Uses F#'s generic equality comparer, so two results match when both are Ok with equal modules
  /// or both are Error with equal error lists, not only when they are the same object.
  /// </summary>
  internal static bool ResultsEqual(FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>> x, FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>> listElement) {
    return x.Equals(listElement, LanguagePrimitives.GenericEqualityComparer);
  }
  
  /// <summary>
  /// Walks the list one cell at a time; an F# empty list has a null tail, which is how the end is
  /// found, so an empty list gives false. Returns true at the first element structurally equal to
  /// x.
  /// </summary>
  internal static bool ContainsResult<T>(FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>> x, T e, FSharpList<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>> xs1) {
    while (true) {
      if (xs1.TailOrNull == null)
        return false;
      var matchValue = xs1;
      var list = matchValue.TailOrNull;
      var y = matchValue.HeadOrDefault;
      if (ResultsEqual(x, y))
        return true;
      xs1 = list;
    }
  }
  
  internal static FSharpResult<FSharpList<DyModule>, FSharpList<SemantErrors.SemanticError>> phase1(FSharpList<AST.Program> sources) {
    // One declaration result per program, in the same order as sources.
    var succs = ListModule.Map<AST.Program, FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>>(FuncConvert.FromFunc<AST.Program, FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>>(DeclarationAnalysis.declarations), sources);
    var failed = ListModule.Filter<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>>(FuncConvert.FromFunc<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>, bool>(x => x.IsError), succs);
    // The error branch reduces the collected error lists, and Reduce throws on an empty list; this
    // length check guarantees at least one. Errors keep program order, e.g. failures [a] then [b;
    // c] give [a; b; c], each rebuilt as a SemanticError from its message alone.
    if (failed.Length > 0)
      return FSharpResult<FSharpList<DyModule>, FSharpList<SemantErrors.SemanticError>>.NewError(ListModule.Map<DeclarationAnalysis.DeclarationError, SemantErrors.SemanticError>(FuncConvert.FromFunc<DeclarationAnalysis.DeclarationError, SemantErrors.SemanticError>(x => new SemantErrors.SemanticError(x.errorMessage)), ListModule.Reduce<FSharpList<DeclarationAnalysis.DeclarationError>>(FuncConvert.FromFunc<FSharpList<DeclarationAnalysis.DeclarationError>, FSharpList<DeclarationAnalysis.DeclarationError>, FSharpList<DeclarationAnalysis.DeclarationError>>((list1, list2) => Microsoft.FSharp.Core.Operators.op_Append<DeclarationAnalysis.DeclarationError>(list1, list2)), ListModule.Choose<FSharpOption<FSharpList<DeclarationAnalysis.DeclarationError>>, FSharpList<DeclarationAnalysis.DeclarationError>>(FuncConvert.FromFunc<FSharpOption<FSharpList<DeclarationAnalysis.DeclarationError>>, FSharpOption<FSharpList<DeclarationAnalysis.DeclarationError>>>(x => x), ListModule.Map<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>, FSharpOption<FSharpList<DeclarationAnalysis.DeclarationError>>>(FuncConvert.FromFunc<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>, FSharpOption<FSharpList<DeclarationAnalysis.DeclarationError>>>(res => Semant.asError<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>(res)), failed)))));
    else
      return FSharpResult<FSharpList<DyModule>, FSharpList<SemantErrors.SemanticError>>.NewOk(ListModule.Choose<FSharpOption<DyModule>, DyModule>(FuncConvert.FromFunc<FSharpOption<DyModule>, FSharpOption<DyModule>>(x => x), ListModule.Map<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>, FSharpOption<DyModule>>(FuncConvert.FromFunc<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>, FSharpOption<DyModule>>(result => {
      // Each Ok result becomes Some module and any Error becomes null, which Choose drops, so the
      // list holds the declared modules in source order.
      if (result.IsOk) {
        var m = result.ResultValue;
        return FSharpOption<DyModule>.Some(m);
      }
      else
        return null;
    }), ListModule.Filter<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>>(FuncConvert.FromFunc<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>, bool>(x => !(Semant.ContainsResult<FSharpResult<DyModule, FSharpList<DeclarationAnalysis.DeclarationError>>>(x, x, failed))), succs))));
  }

  [CompilationArgumentCounts(new int[] { 1, 1 })]
  internal static Tuple<FSharpResult<FSharpList<Tuple<SemTree.Tree, FSharpList<string>>>, FSharpList<SemantErrors.SemanticError>>, FSharpList<DyModule>> phase2(FSharpList<AST.Program> sources, FSharpList<SemantExternalModule> externalModules) {
    // Only external modules flagged insert_into_core go into the base environment.
    var modules = ListModule.Map<Semant.SemantExternalModule, DyModule>(FuncConvert.FromFunc<Semant.SemantExternalModule, DyModule>(x => x.module_def), ListModule.Filter<Semant.SemantExternalModule>(FuncConvert.FromFunc<Semant.SemantExternalModule, bool>(x => x.insert_into_core), externalModules));
    // The core module is placed first, so it is loaded before any flagged module.
    var lib = FSharpList<DyModule>.Cons(DyModuleModule.CoreModule, modules);
    // Folds left from the empty environment, loading modules in list order; each LoadModule call
    // receives the environment built so far.
    var baseEnv = ListModule.Fold<DyModule, Environment.Env>(FuncConvert.FromFunc<Environment.Env, DyModule, Environment.Env>((e, m) => Environment.LoadModule(m, e)), Environment.EmptyEnv, lib);

    // Every external module, flagged or not, is offered as an import, and the IO, Math and Regex
    // modules follow in that order.
    var prelude = ListModule.Map<Semant.SemantExternalModule, DyModule>(FuncConvert.FromFunc<Semant.SemantExternalModule, DyModule>(x => x.module_def), externalModules);
    var resolvedImports = Microsoft.FSharp.Core.Operators.op_Append<DyModule>(prelude, FSharpList<DyModule>.Cons(DyModuleModule.IOModule, FSharpList<DyModule>.Cons(DyModuleModule.MathModule, FSharpList<DyModule>.Cons(DyModuleModule.RegexModule, FSharpList<DyModule>.Empty))));
    // Each program is analysed on its own against the same base environment and import list; an Ok
    // value pairs a tree with that program's warnings.
    var results = ListModule.Map<AST.Program, FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>>(FuncConvert.FromFunc<AST.Program, FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>>(x => SemanticAnalysis.analyse(x, baseEnv, resolvedImports)), sources);
    var failures = ListModule.Filter<FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>>(FuncConvert.FromFunc<FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>, bool>(result => result.IsError), results);
    // With any failure, all error messages are joined in program order and duplicates are removed
    // keeping the first, e.g. [x] and [x; y] become [x; y]; Reduce cannot see an empty list
    // because failures is non-empty. Both branches return lib followed by resolvedImports, so a
    // flagged module appears in both parts of that list.
    if (failures.Length > 0)
      return new Tuple<FSharpResult<FSharpList<Tuple<SemTree.Tree, FSharpList<string>>>, FSharpList<SemantErrors.SemanticError>>, FSharpList<DyModule>>(FSharpResult<FSharpList<Tuple<SemTree.Tree, FSharpList<string>>>, FSharpList<SemantErrors.SemanticError>>.NewError(ListModule.Distinct<SemantErrors.SemanticError>(ListModule.Map<string, SemantErrors.SemanticError>(FuncConvert.FromFunc<string, SemantErrors.SemanticError>(x => new SemantErrors.SemanticError(x)), ListModule.Reduce<FSharpList<string>>(FuncConvert.FromFunc<FSharpList<string>, FSharpList<string>, FSharpList<string>>((list1, list2) => Microsoft.FSharp.Core.Operators.op_Append<string>(list1, list2)), ListModule.Choose<FSharpOption<FSharpList<string>>, FSharpList<string>>(FuncConvert.FromFunc<FSharpOption<FSharpList<string>>, FSharpOption<FSharpList<string>>>(x => x), ListModule.Map<FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>, FSharpOption<FSharpList<string>>>(FuncConvert.FromFunc<FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>, FSharpOption<FSharpList<string>>>(res => Semant.asError<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>(res)), failures)))))), Microsoft.FSharp.Core.Operators.op_Append<DyModule>(lib, resolvedImports));
    else
      return new Tuple<FSharpResult<FSharpList<Tuple<SemTree.Tree, FSharpList<string>>>, FSharpList<SemantErrors.SemanticError>>, FSharpList<DyModule>>(FSharpResult<FSharpList<Tuple<SemTree.Tree, FSharpList<string>>>, FSharpList<SemantErrors.SemanticError>>.NewOk(ListModule.Choose<FSharpOption<Tuple<SemTree.Tree, FSharpList<string>>>, Tuple<SemTree.Tree, FSharpList<string>>>(FuncConvert.FromFunc<FSharpOption<Tuple<SemTree.Tree, FSharpList<string>>>, FSharpOption<Tuple<SemTree.Tree, FSharpList<string>>>>(x => x), ListModule.Map<FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>, FSharpOption<Tuple<SemTree.Tree, FSharpList<string>>>>(FuncConvert.FromFunc<FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>, FSharpOption<Tuple<SemTree.Tree, FSharpList<string>>>>(result => {
      // Reached only when no result failed, so every result yields a pair and the list matches
      // sources in length and order.
      if (result.IsOk) {
        var pair = result.ResultValue;
        var tree = pair.Item1;
        var w = pair.Item2;
        return FSharpOption<Tuple<SemTree.Tree, FSharpList<string>>>.Some(new Tuple<SemTree.Tree, FSharpList<string>>(tree, w));
      }
      else
        return null;
    }), results))), Microsoft.FSharp.Core.Operators.op_Append<DyModule>(lib, resolvedImports));
  }

  /// <summary>
  /// Modules declared by the programs are wrapped with the flag false, so they act only as imports,
  /// and they go ahead of the caller's modules. Errors from phase1 are returned at once and phase2
  /// is not called.
  /// </summary>
  [CompilationArgumentCounts(new int[] { 1, 1 })]
  public static FSharpResult<SemantResult, FSharpList<SemantErrors.SemanticError>> semanticsWithExternalModules(FSharpList<AST.Program> ls, FSharpList<SemantExternalModule> externalModules) {
    var matchValue = phase1(ls);
    FSharpList<SemantErrors.SemanticError> errs;
    if (matchValue.IsOk) {
      var modules = matchValue.ResultValue;
      var insertedModules = ListModule.Map<DyModule, Semant.SemantExternalModule>(FuncConvert.FromFunc<DyModule, Semant.SemantExternalModule>(m => new Semant.SemantExternalModule(m, false)), modules);
      var allExternalModules = Microsoft.FSharp.Core.Operators.op_Append<Semant.SemantExternalModule>(insertedModules, externalModules);
      var phase2Output = phase2(ls, allExternalModules);
      var analysisResult = phase2Output.Item1;
      if (analysisResult.IsOk) {
        var resolvedModules = phase2Output.Item2;
        var results = analysisResult.ResultValue;
        // Unzip splits the pairs into trees and per-program warning lists in matching order.
        var unzipped = ListModule.Unzip<SemTree.Tree, FSharpList<string>>(results);
        var warnings = unzipped.Item2;
        var trees = unzipped.Item1;
        // Flattens the warning lists and keeps only the first of each repeated text, e.g. [[w1];
        // [w1; w2]] gives [w1; w2].
        var allWarnings = ListModule.Distinct<string>(ListModule.Concat<string>(warnings));
        // The module list is the one phase2 built, core module first, not the list the caller
        // passed in.
        return FSharpResult<SemantResult, FSharpList<SemantErrors.SemanticError>>.NewOk(new SemantResult(trees, resolvedModules, allWarnings));
      }
      else {
        errs = analysisResult.ErrorValue;
        return FSharpResult<SemantResult, FSharpList<SemantErrors.SemanticError>>.NewError(errs);
      }
    }
    else {
      errs = matchValue.ErrorValue;
    
      return FSharpResult<SemantResult, FSharpList<SemantErrors.SemanticError>>.NewError(errs);
    }
  }
  
  /// <summary>
  /// Wraps each module with the flag false, so none is loaded into the base environment; they only
  /// become imports in phase2.
  /// </summary>
  [CompilationArgumentCounts(new int[] { 1, 1 })]
  public static FSharpResult<SemantResult, FSharpList<SemantErrors.SemanticError>> semanticsWithModules(FSharpList<AST.Program> ls, FSharpList<DyModule> externalModules) {
    return semanticsWithExternalModules(ls, ListModule.Map<DyModule, Semant.SemantExternalModule>(FuncConvert.FromFunc<DyModule, Semant.SemantExternalModule>(m => new Semant.SemantExternalModule(m, false)), externalModules));
  }


  /// <summary>
  /// Immutable pair of a module and a flag. When the flag is true, phase2 loads the module into the
  /// base environment and also offers it as an import; when false it is only an import.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class SemantExternalModule : 
    IEquatable<SemantExternalModule>, IStructuralEquatable,
    IComparable<SemantExternalModule>, System.IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DyModule moduleDef;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool insertIntoCore;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DyModule module_def {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.moduleDef;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool insert_into_core {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.insertIntoCore;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Semant.SemantExternalModule))]
    public SemantExternalModule(DyModule module_def, bool insert_into_core) {
      this.moduleDef = module_def;
      this.insertIntoCore = insert_into_core;
    }

    public override string ToString() {
      // Formats the record with F#'s %+A structured printer, which includes field names.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Semant.SemantExternalModule, string>>(new PrintfFormat<FSharpFunc<Semant.SemantExternalModule, string>, Unit, string, string, Semant.SemantExternalModule>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by module first and uses the flag only to break ties, with false before true; a null
    /// argument counts as smaller, so the result is 1.
    /// </summary>
    public int CompareTo(Semant.SemantExternalModule obj) {
      if (this != null)
        if (obj != null) {
          var num = LanguagePrimitives.GenericComparer.Compare(moduleDef, obj.moduleDef);
          if (num < 0)
            return -1;
          else if (num > 0)
            return 1;
          else
            return LanguagePrimitives.GenericComparer.Compare(insertIntoCore, obj.insertIntoCore);
        }
        else
          return 1;
      else if (obj != null)
        return -1;
      else
        return 0;
    }

    public int CompareTo(object obj) {
      // The cast throws InvalidCastException for an object of another type; null passes through
      // and is handled by the typed overload.
      return this.CompareTo((Semant.SemantExternalModule)obj);
    }

    /// <summary>
    /// Same ordering as the typed overload, but both fields are compared through the supplied
    /// comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      var other = (Semant.SemantExternalModule)obj;
      if (this != null)
        if (obj is not null) {
          var num = this.moduleDef.CompareTo(other.moduleDef, comp);
          if (num < 0)
            return -1;
          else if (num > 0)
            return 1;
          else
            return comp.Compare(this.insertIntoCore, other.insertIntoCore);
        }
        else
          return 1;
      else if (obj is not null)
        return -1;
      else
        return 0;
    }

    /// <summary>
    /// Mixes the flag first and then the module; each step adds a constant, the field hash and
    /// shifted copies of the running value. With the flag true, the first step gives -1640531527 +
    /// 1 + 0 = -1640531526 before the module hash is folded in.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        var num = 0;
        num = -1640531527 + ((insertIntoCore ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (moduleDef.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
      else
        return 0;
    }

    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal only when the modules match under comp and the flags are equal; a null argument gives
    /// false.
    /// </summary>
    public bool Equals(Semant.SemantExternalModule obj, IEqualityComparer comp) {
      if (this != null)
        if (obj != null) {
          var y = this.moduleDef;
          var x = obj.moduleDef;
          if (y.Equals(x, comp))
            return this.insertIntoCore == obj.insertIntoCore;
          else
            return false;
        }
        else
          return false;
      else
        return obj is null;
    }

    /// <summary>
    /// Any argument that is not a SemantExternalModule, null included, gives false rather than
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      var x = this;
      var y = obj as Semant.SemantExternalModule;
      if (y != null) {
        var y_1 = y;
        return x.Equals(y_1, comp);
      }
      else
        return false;
    }

    /// <summary>
    /// Same rule as the comparer overload, but the modules are compared with F#'s generic
    /// structural equality.
    /// </summary>
    public bool Equals(Semant.SemantExternalModule obj) {
      if (this != null)
        if (obj != null)
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DyModule>(moduleDef, obj.moduleDef))
            return this.insertIntoCore == obj.insertIntoCore;
          else
            return false;
        else
          return false;
      else
        return obj is null;
    }

    public sealed override bool Equals(object obj) {
      var y = obj as Semant.SemantExternalModule;
      if (y != null) {
        var val = y;
        return Equals(val);
      }
      else
        return false;
    }
  }

  /// <summary>
  /// Final output of a successful run: one tree per source program in input order, the module list
  /// phase2 built from the core, flagged and import modules, and the deduplicated warnings.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class SemantResult : IEquatable<SemantResult>, IStructuralEquatable, IComparable<SemantResult>, System.IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<SemTree.Tree> treeList;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<DyModule> moduleList;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<string> warningList;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<SemTree.Tree> trees {
      [DebuggerNonUserCode]
      get {
        return this.treeList;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<DyModule> modules {
      [DebuggerNonUserCode]
      get {
        return this.moduleList;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<string> warnings {
      [DebuggerNonUserCode]
      get {
        return this.warningList;
      }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Semant.SemantResult))]
    public SemantResult(FSharpList<SemTree.Tree> trees, FSharpList<DyModule> modules, FSharpList<string> warnings) {
      this.treeList = trees;
      this.moduleList = modules;
      this.warningList = warnings;
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Semant.SemantResult, string>>(new PrintfFormat<FSharpFunc<Semant.SemantResult, string>, Unit, string, string, Semant.SemantResult>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Lexicographic order: trees decide first, then modules, then warnings, each later list
    /// compared only on a tie.
    /// </summary>
    public int CompareTo(Semant.SemantResult obj) {
      if (this != null)
        if (obj != null) {
          var num = LanguagePrimitives.GenericComparer.Compare(treeList, obj.treeList);
          int result;
          if (num < 0)
            result = -1;
          else if (num > 0)
            result = 1;
          else {
            var next = LanguagePrimitives.GenericComparer.Compare(moduleList, obj.moduleList);
            if (next < 0)
              result = -1;
            else if (next > 0)
              result = 1;
            else
              result = LanguagePrimitives.GenericComparer.Compare(warningList, obj.warningList);
          }

          return result;
        }
        else
          return 1;
      else if (obj != null)
        return -1;
      else
        return 0;
    }

    public int CompareTo(object obj) {
      // The cast throws for an object of another type; null is handled by the typed overload.
      return this.CompareTo((Semant.SemantResult)obj);
    }

    /// <summary>
    /// Same order as the typed overload, with each list compared through the supplied comparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      var other = (Semant.SemantResult)obj;
      if (this != null)
        if (other is not null) {
          var num = treeList.CompareTo(other.treeList, comp);
          int result;
          if (num < 0)
            result = -1;
          else if (num > 0)
            result = 1;
          else {
            var next = moduleList.CompareTo(other.moduleList, comp);
            if (next < 0)
              result = -1;
            else if (next > 0)
              result = 1;
            else
              result = warningList.CompareTo(other.warningList, comp);
          }

          return result;
        }
        else
          return 1;
      else if (other is not null)
        return -1;
      else
        return 0;
    }

    /// <summary>
    /// Hashes warnings first, then modules, then trees, using the same mixing step as
    /// SemantExternalModule, starting from 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        var num = 0;
        num = -1640531527 + (warningList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (moduleList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (treeList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
      else
        return 0;
    }

    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// True only when all three lists are equal under comp, checked as trees, modules, then
    /// warnings, stopping at the first mismatch.
    /// </summary>
    public bool Equals(Semant.SemantResult obj, IEqualityComparer comp) {
      if (this != null)
        if (obj != null) {
          if (treeList.Equals(obj.treeList, comp))
            if (moduleList.Equals(obj.moduleList, comp))
              return warningList.Equals(obj.warningList, comp);
            else
              return false;
          else
            return false;
        }
        else
          return false;
      else
        return obj is null;
    }

    /// <summary>
    /// Any argument that is not a SemantResult, null included, gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      var x = this;
      var y = obj as Semant.SemantResult;
      if (y != null) {
        var y_1 = y;
        return x.Equals(y_1, comp);
      }
      else
        return false;
    }

    /// <summary>
    /// Same three checks in the same order, using F#'s generic structural equality for each list.
    /// </summary>
    public bool Equals(Semant.SemantResult obj) {
      if (this != null)
        if (obj != null)
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Tree>>(treeList, obj.treeList))
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<DyModule>>(moduleList, obj.moduleList))
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(warningList, obj.warningList);
            else
              return false;
          else
            return false;
        else
          return false;
      else
        return obj is null;
    }

    public sealed override bool Equals(object obj) {
      var y = obj as Semant.SemantResult;
      if (y != null) {
        var val = y;
        return Equals(val);
      }
      else
        return false;
    }
  }
}
}
