/*
 * Closure classes that semantic analysis uses to walk literal expressions. They fold a list of
 * expressions while threading the environment, analyse map-literal key/value pairs, and type
 * anonymous-record fields. They also bind record members into an environment for with-expression
 * entries and analyse those entries. Closures that call AnalyzeExpression all capture the same
 * context: modulesByName, introduceDynamicVar, saveNull, and the shared dynamicTypes and warnings
 * reference cells, so updates made through either cell are seen by every later analysis. Stateless
 * steps are exposed as single static instances, and the builder classes return a second closure in
 * curried state -> item -> state form.
 */
namespace DyScriptCompiler;

using System; 

using static DyScriptCompiler.Module;
using Checked = Microsoft.FSharp.Core.Operators.Checked;
using Operators = Microsoft.FSharp.Core.Operators;
using Unchecked = Microsoft.FSharp.Core.Operators.Unchecked;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class SemanticAnalysis
{
  internal sealed partial class ExpressionAccumulator : FSharpFunc<AST.Expression, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
  {
    /// <summary>
    /// Analysis context copied unchanged from the AccumulatorBuilder that created this closure and
    /// passed straight through to AnalyzeExpression; dynamicTypes and warnings are reference cells,
    /// so every accumulator built from one builder shares them.
    /// </summary>
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpRef<FSharpList<string>> warnings;
    public bool saveNull;
    /// <summary>
    /// The fold state captured for one step: the results so far (None kept in place), hoisted
    /// functions, messages, and the env the next expression is analysed in.
    /// </summary>
    public FSharpList<FSharpOption<SemTree.Expression>> ExpressionResults;
    public FSharpList<SemTree.Function> Functions;
    public FSharpList<string> Messages;
    public Environment.Env env;

    internal ExpressionAccumulator(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, bool saveNull, FSharpList<FSharpOption<SemTree.Expression>> expressionResults, FSharpList<SemTree.Function> functions, FSharpList<string> messages, Environment.Env env)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
      this.saveNull = saveNull;
      ExpressionResults = expressionResults;
      Functions = functions;
      Messages = messages;
      this.env = env;
    }

    /// <summary>
    /// Analyses one expression in the environment left by the previous step and returns the next
    /// state, so each expression sees bindings introduced by the ones before it.
    /// </summary>
    public override Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(AST.Expression x)
    {
      // env here is the threaded environment from the state tuple, not a fixed base environment,
      // which is what makes the analysis sequential.
      Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> analysed = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, x, env, saveNull);
      Environment.Env env1 = analysed.Item4;
      FSharpList<string> errs = analysed.Item3;
      FSharpList<SemTree.Function> defs = analysed.Item2;
      FSharpOption<SemTree.Expression> result = analysed.Item1;

      // Appends the result as a one-element list even when it is None, so position i of
      // ExpressionResults always matches input expression i; hoisted functions and messages keep
      // analysis order, and env1 replaces the old environment.
      return new Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>
        (
          Microsoft.FSharp.Core.Operators.op_Append(ExpressionResults, FSharpList<FSharpOption<SemTree.Expression>>.Cons(result, FSharpList<FSharpOption<SemTree.Expression>>.Empty)),
          Microsoft.FSharp.Core.Operators.op_Append(Functions, defs),
          Microsoft.FSharp.Core.Operators.op_Append(Messages, errs),
          env1
        );
    }
  }

  /// <summary>
  /// Curried fold step of shape state -&gt; expression -&gt; state: given the current state tuple,
  /// it returns an ExpressionAccumulator that waits for the next expression.
  /// </summary>
  [Serializable]
  internal sealed class AccumulatorBuilder : FSharpFunc<Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, FSharpFunc<AST.Expression, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>
  {
    /// <summary>
    /// Same analysis context as ExpressionAccumulator; it is copied into every accumulator this
    /// builder returns.
    /// </summary>
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpRef<FSharpList<string>> warnings;
    public bool saveNull;

    internal AccumulatorBuilder(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, bool saveNull)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
      this.saveNull = saveNull;
    }

    /// <summary>
    /// Splits the state tuple into results, hoisted functions, messages and environment, then
    /// captures them with the context in a fresh accumulator; the builder itself stays unchanged
    /// between steps.
    /// </summary>
    public override FSharpFunc<AST.Expression, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> Invoke(Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
    {
      FSharpList<FSharpOption<SemTree.Expression>> xs = tupledArg.Item1;
      FSharpList<SemTree.Function> h = tupledArg.Item2;
      FSharpList<string> e = tupledArg.Item3;
      Environment.Env env = tupledArg.Item4;
      return new ExpressionAccumulator(modulesByName, introduceDynamicVar, dynamicTypes, warnings, saveNull, xs, h, e, env);
    }
  }

  /// <summary>
  /// Predicate that is true for a None result, which lets a caller detect that some analysed part
  /// failed before unwrapping the results.
  /// </summary>
  [Serializable]
  internal sealed class InterpolationPartHasNone : FSharpFunc<FSharpOption<SemTree.Expression>, bool>
  {
    internal InterpolationPartHasNone()
    {
    }

    public override bool Invoke(FSharpOption<SemTree.Expression> option)
    {
      // F# represents None as a null reference, so a reference comparison with null is the None
      // test.
      return (object)option == null;
    }

    /// <summary>
    /// Shared instance; the closure holds no state, so one object serves every caller.
    /// </summary>
    internal static readonly InterpolationPartHasNone IsNoneFunction = new InterpolationPartHasNone();
  }

  /// <summary>
  /// Unwraps an analysed part to its expression; meant for lists already checked with
  /// InterpolationPartHasNone.
  /// </summary>
  [Serializable]
  internal sealed class InterpolationPartUnwrapper : FSharpFunc<FSharpOption<SemTree.Expression>, SemTree.Expression>
  {
    internal InterpolationPartUnwrapper()
    {
    }

    public override SemTree.Expression Invoke(FSharpOption<SemTree.Expression> option)
    {
      // OptionModule.GetValue throws when given None, so this must not see a failed result.
      return OptionModule.GetValue(option);
    }

    internal static readonly InterpolationPartUnwrapper GetValueFunction = new InterpolationPartUnwrapper();
  }

  /// <summary>
  /// Analyses a (key, value) pair of AST expressions and returns both full analysis results, each
  /// with its own hoisted functions, messages and resulting environment.
  /// </summary>
  [Serializable]
  internal sealed class AnalyzePairs : FSharpFunc<Tuple<AST.Expression, AST.Expression>, Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>
  {
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpRef<FSharpList<string>> warnings;
    /// <summary>
    /// Both key and value are analysed in this one captured environment, so neither sees bindings
    /// the other introduces, and the environments they return are only carried along in the result.
    /// </summary>
    public Environment.Env env;
    public bool saveNull;

    internal AnalyzePairs(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env env, bool saveNull)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
      this.env = env;
      this.saveNull = saveNull;
    }

    public override Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> Invoke(Tuple<AST.Expression, AST.Expression> tupledArg)
    {
      AST.Expression key = tupledArg.Item1;
      AST.Expression value = tupledArg.Item2;
      return new Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
        (
          AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, key, env, saveNull),
          AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, value, env, saveNull)
        );
    }
  }

  /// <summary>
  /// True when either the key or the value of an analysed pair produced None, marking the whole map
  /// entry as failed.
  /// </summary>
  [Serializable]
  internal sealed class MapEntryFailed : FSharpFunc<Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, bool>
  {
    internal MapEntryFailed()
    {
    }

    public override bool Invoke(Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> tupledArg)
    {
      FSharpOption<SemTree.Expression> keyResult = tupledArg.Item1.Item1;
      FSharpOption<SemTree.Expression> valueResult = tupledArg.Item2.Item1;
      // Returns as soon as the key fails; the value is only checked when the key succeeded.
      if ((object)keyResult == null)
      {
        return true;
      }
      return (object)valueResult == null;
    }

    /// <summary>
    /// Shared stateless instance of the pair test.
    /// </summary>
    internal static readonly MapEntryFailed PairNoneTestInstance = new MapEntryFailed();
  }

  /// <summary>
  /// Fold step that adds one analysed pair to the running pairs, hoisted functions and errors; it
  /// unwraps both results, so it suits only pairs for which MapEntryFailed is false.
  /// </summary>
  [Serializable]
  internal sealed class PairCollector : FSharpFunc<Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>>>
  {
    /// <summary>
    /// Accumulated state captured from the previous step; pairs is kept newest-first.
    /// </summary>
    public FSharpList<Tuple<SemTree.Expression, SemTree.Expression>> pairs;
    public FSharpList<SemTree.Function> hoist;
    public FSharpList<string> errors;

    internal PairCollector(FSharpList<Tuple<SemTree.Expression, SemTree.Expression>> pairs, FSharpList<SemTree.Function> hoist, FSharpList<string> errors)
    {
      this.pairs = pairs;
      this.hoist = hoist;
      this.errors = errors;
    }

    public override Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>> Invoke(Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> tupledArg)
    {
      Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> keyResult = tupledArg.Item1;
      Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> valueResult = tupledArg.Item2;
      // Pairs are consed to the front and new hoisted functions go before the old ones, but errors
      // are appended after the old ones. Folding entries A then B gives pairs [B; A], hoist keyB,
      // valB, keyA, valA, and errors A-key, A-val, B-key, B-val.
      return new Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>>
        (
          FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>.Cons(new Tuple<SemTree.Expression, SemTree.Expression>(OptionModule.GetValue(keyResult.Item1), OptionModule.GetValue(valueResult.Item1)), pairs),
          Microsoft.FSharp.Core.Operators.op_Append(keyResult.Item2, Microsoft.FSharp.Core.Operators.op_Append(valueResult.Item2, hoist)),
          Microsoft.FSharp.Core.Operators.op_Append(errors, Microsoft.FSharp.Core.Operators.op_Append(keyResult.Item3, valueResult.Item3))
        );
    }
  }

  /// <summary>
  /// Curried fold step of shape state -&gt; analysed pair -&gt; state: it captures the current
  /// pairs, hoisted functions and errors in a PairCollector that waits for the next pair.
  /// </summary>
  [Serializable]
  internal sealed class MapEntryFolder : FSharpFunc<Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>>, FSharpFunc<Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>>>>
  {
    internal MapEntryFolder()
    {
    }

    public override FSharpFunc<Tuple<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>>> Invoke(Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>> tupledArg)
    {
      FSharpList<Tuple<SemTree.Expression, SemTree.Expression>> pairs = tupledArg.Item1;
      FSharpList<SemTree.Function> hoist = tupledArg.Item2;
      FSharpList<string> errors = tupledArg.Item3;
      // Builds a new collector for each step; the state tuple is only read, never changed.
      return new PairCollector(pairs, hoist, errors);
    }

    /// <summary>
    /// Shared instance; the folder holds no state of its own.
    /// </summary>
    internal static readonly MapEntryFolder PairCollectorInstance = new MapEntryFolder();
  }

  /// <summary>
  /// Projects an analysed (key, value) pair to the key's inferred type.
  /// </summary>
  [Serializable]
  internal sealed class FirstTypeSelector : FSharpFunc<Tuple<SemTree.Expression, SemTree.Expression>, Types.DynamicType>
  {
    internal FirstTypeSelector()
    {
    }

    public override Types.DynamicType Invoke(Tuple<SemTree.Expression, SemTree.Expression> tupledArg)
    {
      SemTree.Expression key = tupledArg.Item1;
      return key.type;
    }

    /// <summary>
    /// Shared stateless instance.
    /// </summary>
    internal static readonly FirstTypeSelector FirstTypeSelectorInstance = new FirstTypeSelector();
  }

  /// <summary>
  /// Projects an analysed (key, value) pair to the value's inferred type; it pairs with
  /// FirstTypeSelector to read the two sides separately.
  /// </summary>
  [Serializable]
  internal sealed class MapValueTypeOf : FSharpFunc<Tuple<SemTree.Expression, SemTree.Expression>, Types.DynamicType>
  {
    internal MapValueTypeOf()
    {
    }

    public override Types.DynamicType Invoke(Tuple<SemTree.Expression, SemTree.Expression> tupledArg)
    {
      SemTree.Expression value = tupledArg.Item2;
      return value.type;
    }

    /// <summary>
    /// Shared stateless instance.
    /// </summary>
    internal static readonly MapValueTypeOf SecondTypeSelectorInstance = new MapValueTypeOf();
  }

        /// <summary>
        /// Fold step over an anonymous record's (field, value) map: each field becomes an
        /// immutable, non-method member typed by its value. Appending keeps the map's key order.
        /// </summary>
        [Serializable]
        internal sealed class FoldRecordMemberTypes : OptimizedClosures.FSharpFunc<FSharpList<Types.RecordMemberType>, string, SemTree.Expression, FSharpList<Types.RecordMemberType>>
        {
            /// <summary>
            /// Shared instance; the step keeps all of its state in the accumulator argument.
            /// </summary>
            internal static readonly FoldRecordMemberTypes SharedRecordListBuilder = new FoldRecordMemberTypes();

            internal FoldRecordMemberTypes()
            {
            }

            /// <summary>
            /// The arguments are accumulator, key, value, which is the three-argument folder form
            /// that a fold over a map takes.
            /// </summary>
            public override FSharpList<Types.RecordMemberType> Invoke(FSharpList<Types.RecordMemberType> acc, string name, SemTree.Expression value)
            {
                // Each step appends a one-element list, so the member list grows in visit order;
                // the field's type is copied from the analysed value's type.
                return ListModule.Append(acc, FSharpList<Types.RecordMemberType>.Cons(new Types.RecordMemberType(name, value.type, false, false), FSharpList<Types.RecordMemberType>.Empty));
            }
        }

  /// <summary>
  /// Binds record member k as a FixedVar holding the access recordValue.k, typed from members, so
  /// a bare k inside a with-expression's entries reads the member of the copied record. Map.Add
  /// shadows any outer binding of k for the entries only; counters and contexts are kept.
  /// </summary>
  internal static Environment.Env AddRecordMemberToEnv(AST.Expression expr, SemTree.Expression recordValue, FSharpMap<string, Types.DynamicType> members, Environment.Env e, string k)
  {
    // MapModule.Find throws if k is not a key of members, so k must come from that same map; the
    // access takes its position from the AST expression.
    SemTree.Expression memberAccess = new SemTree.Expression(SemTree.Expr.NewMemberAccess(recordValue, k), MapModule.Find<string, Types.DynamicType>(k, members), expr.pos);
    // Only envVarTable changes; the type table, contexts and the lambda, anonymous-record and
    // temp-variable counters are copied as they are.
    return new Environment.Env(e.envVarTable.Add(k, Environment.EnvVar.NewFixedVar(memberAccess, k)), e.typeTable, e.typeContextOption, e.nameContextText, e.lambdaCounterValue, e.anonRecordCounterValue, e.tempVarCounterValue);
  }

  /// <summary>
  /// Turns a record member into a (name, type) pair, the same key and value types as the members
  /// map that AddRecordMemberToEnv reads.
  /// </summary>
  [Serializable]
  internal sealed class RecordMemberToPair : FSharpFunc<Types.RecordMemberType, Tuple<string, Types.DynamicType>>
  {
    internal RecordMemberToPair()
    {
    }

    public override Tuple<string, Types.DynamicType> Invoke(Types.RecordMemberType x)
    {
      // The type comes from TypeInfo, so whatever that property yields is what ends up in the
      // pair.
      return new Tuple<string, Types.DynamicType>(x.name, x.TypeInfo);
    }

    internal static readonly RecordMemberToPair RecordMemberToTupleInstance = new RecordMemberToPair();
  }

  [Serializable]
  internal sealed class RecordMemberFilter : FSharpFunc<Types.RecordMemberType, bool>
  {
    internal RecordMemberFilter()
    {
    }

    /// <summary>
    /// Keeps only members whose isMethod is false, so methods are excluded from whatever this
    /// filter is applied to.
    /// </summary>
    public override bool Invoke(Types.RecordMemberType x)
    {
      return !x.isMethod;
    }

    /// <summary>
    /// Shared stateless instance.
    /// </summary>
    internal static readonly RecordMemberFilter Instance = new RecordMemberFilter();
  }

  /// <summary>
  /// Fold step over a (name, type) members map that binds each member into the environment through
  /// AddRecordMemberToEnv.
  /// </summary>
  [Serializable]
  internal sealed class MemberEnvFolder : OptimizedClosures.FSharpFunc<Environment.Env, string, Types.DynamicType, Environment.Env>
  {
    /// <summary>
    /// Captured for every step: the AST expression whose position the member accesses carry, the
    /// analysed record expression, and the full members map.
    /// </summary>
    public AST.Expression expr;
    public SemTree.Expression SemanticExpression;
    public FSharpMap<string, Types.DynamicType> members;

    internal MemberEnvFolder(AST.Expression expr, SemTree.Expression semanticExpression, FSharpMap<string, Types.DynamicType> members)
    {
      this.expr = expr;
      SemanticExpression = semanticExpression;
      this.members = members;
    }

    /// <summary>
    /// memberType is ignored because AddRecordMemberToEnv looks the type up again in members by k,
    /// which yields the same type for a key of that map.
    /// </summary>
    public override Environment.Env Invoke(Environment.Env e, string k, Types.DynamicType memberType)
    {
      return AddRecordMemberToEnv(expr, SemanticExpression, members, e, k);
    }
  }

  /// <summary>
  /// Analyses one (name, expression) entry and adds it to a name-to-expression map along with its
  /// hoisted functions and errors.
  /// </summary>
  [Serializable]
  internal sealed class EntryAnalyzer : FSharpFunc<Tuple<string, AST.Expression>, Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
  {
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpRef<FSharpList<string>> warnings;
    public bool saveNull;
    public FSharpMap<string, SemTree.Expression> updated;
    public FSharpList<SemTree.Function> hoisted;
    public FSharpList<string> errors;
    /// <summary>
    /// Every entry is analysed in this captured environment rather than in the environment returned
    /// by earlier entries, so entries do not see one another's bindings.
    /// </summary>
    public Environment.Env BaseEnv;

    internal EntryAnalyzer(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, bool saveNull, FSharpMap<string, SemTree.Expression> updated, FSharpList<SemTree.Function> hoisted, FSharpList<string> errors, Environment.Env baseEnv)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
      this.saveNull = saveNull;
      this.updated = updated;
      this.hoisted = hoisted;
      this.errors = errors;
      BaseEnv = baseEnv;
    }

    public override Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(Tuple<string, AST.Expression> tupledArg)
    {
      string key = tupledArg.Item1;
      AST.Expression value = tupledArg.Item2;
      // The environment AnalyzeExpression returns is passed out as the new state's environment,
      // even though this class analyses in BaseEnv instead of reading an environment from the
      // state.
      Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> analysed = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, value, BaseEnv, saveNull);
      FSharpOption<SemTree.Expression> result = analysed.Item1;
      FSharpList<SemTree.Function> defs = analysed.Item2;
      FSharpList<string> errs = analysed.Item3;
      Environment.Env env1 = analysed.Item4;

      // A failed entry leaves the map unchanged but still keeps its hoisted functions and error
      // messages, so the failure is reported without adding a key.
      if ((object)result == null)
      {
        return new Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>
          (updated, Microsoft.FSharp.Core.Operators.op_Append(hoisted, defs), Microsoft.FSharp.Core.Operators.op_Append(errors, errs), env1);
      }

      // Map.Add replaces an existing key, so if the same name appears twice, the later successful
      // entry wins.
      return new Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>
        (updated.Add(key, result.Value), Microsoft.FSharp.Core.Operators.op_Append(hoisted, defs), Microsoft.FSharp.Core.Operators.op_Append(errors, errs), env1);
    }
  }

  [Serializable]
  internal sealed partial class ContextRebuilder : FSharpFunc<Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, FSharpFunc<Tuple<string, AST.Expression>, Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>
  {
    /// <summary>
    /// Analysis context for the curried fold over (name, expression) entries, whose state type is
    /// the same tuple that EntryAnalyzer takes in and returns.
    /// </summary>
    public FSharpMap<string, DyModule> modulesByName;
    public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
    public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
    public FSharpRef<FSharpList<string>> warnings;
    public bool saveNull;

    internal ContextRebuilder(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, bool saveNull)
    {
      this.modulesByName = modulesByName;
      this.introduceDynamicVar = introduceDynamicVar;
      this.dynamicTypes = dynamicTypes;
      this.warnings = warnings;
      this.saveNull = saveNull;
    }
  }
}
