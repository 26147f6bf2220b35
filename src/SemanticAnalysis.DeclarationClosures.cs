/*
 * Provides the small function objects that the semantic analysis of declarations passes to list
 * and map operations. Objects with no captured state are reached through one shared static
 * instance each. The others hold the analysis context: the module map, the dynamic-variable
 * introducer, the environment, and ref cells for dynamic types and warnings. Because those ref
 * cells are shared, a variable added by DynamicVarIntroducer or a message added by
 * WarningCollector is seen by every object holding the same cell. The expression analyzers turn
 * each AST expression into a result tuple, and the accumulators, None test and unwrapper then fold
 * those tuples into combined lists.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using static DyScriptCompiler.Module;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DyScriptCompiler;

public static partial class SemanticAnalysis
{
    /// <summary>
    /// Maps a module to a pair keyed by its name, with the module itself as the second item.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class ModuleNamePairer : FSharpFunc<DyModule, Tuple<string, DyModule>>
    {
        /// <summary>
        /// The pairer captures nothing, so this one shared instance serves every call.
        /// </summary>
        internal static readonly ModuleNamePairer ModuleNamePairerInstance = new ModuleNamePairer();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ModuleNamePairer()
        {
        }

        public override Tuple<string, DyModule> Invoke(DyModule x)
        {
            // The key is read from the module itself, so two modules with the same name give
            // pairs with equal keys.
            return new Tuple<string, DyModule>(x.name, x);
        }
    }

    /// <summary>
    /// Introduces a dynamic variable from a name, a type and a mutability flag, all given in one
    /// call. It refuses a name that is already in the shared map and otherwise records the new
    /// variable there.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class DynamicVarIntroducer : OptimizedClosures.FSharpFunc<string, Types.DynamicType, bool, Environment.EnvVar>
    {
        /// <summary>
        /// Ref cell shared with whoever built this object; replacing its contents makes the new map
        /// visible to every holder of the same cell.
        /// </summary>
        public FSharpRef<FSharpMap<string, Environment.EnvVar>> dynamicVars;

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal DynamicVarIntroducer(FSharpRef<FSharpMap<string, Environment.EnvVar>> dynamicVars)
        {
            this.dynamicVars = dynamicVars;
        }

        public override Environment.EnvVar Invoke(string n, Types.DynamicType ty, bool mut)
        {
            // The variable is built before the duplicate check, but it is only stored and returned
            // if the check passes. The EnvVar constructors take the type first and the name
            // second, which is the reverse of this method's parameter order.
            Environment.EnvVar envVar = ((!mut) ? Environment.EnvVar.NewConstVar(ty, n) : Environment.EnvVar.NewMutableVar(ty, n));
            // The check uses only the name, so a second introduction of "x" fails whether or not
            // its type or mutability differs from the first; the first binding is kept.
            if (MapModule.ContainsKey(n, dynamicVars.contents))
            {
                // The format-then-fail call raises an exception carrying "Dynamic variable 'x'
                // already exists" for n = "x", so nothing is returned on this path and the map
                // stays unchanged.
                return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Environment.EnvVar>, Environment.EnvVar>(new PrintfFormat<FSharpFunc<string, Environment.EnvVar>, Unit, string, Environment.EnvVar, string>("Dynamic variable '%s' already exists")).Invoke(n);
            }
            // FSharpMap is immutable, so Add yields a new map and reassigning the cell's contents
            // is what publishes the variable.
            dynamicVars.contents = dynamicVars.contents.Add(n, envVar);
            return envVar;
        }
    }

    /// <summary>
    /// Appends each warning message to the end of a shared list so that messages stay in the order
    /// they were reported.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class WarningCollector : FSharpFunc<string, Unit>
    {
        public FSharpRef<FSharpList<string>> warnings;

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal WarningCollector(FSharpRef<FSharpList<string>> warnings)
        {
            this.warnings = warnings;
        }

        public override Unit Invoke(string msg)
        {
            // Appending copies the existing list, so each call costs time in proportion to the
            // warnings already held; ["a"] followed by "b" gives ["a"; "b"].
            warnings.contents = Microsoft.FSharp.Core.Operators.op_Append(warnings.contents, FSharpList<string>.Cons(msg, FSharpList<string>.Empty));
            // Null is the runtime form of F# unit.
            return null;
        }
    }

    /// <summary>
    /// Analyzes a single AST expression against the context captured at construction and returns
    /// the optional result, the functions produced, the messages produced and an environment.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class ExpressionAnalyzer : FSharpFunc<AST.Expression, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
    {
        public FSharpMap<string, DyModule> modulesByName;

        public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;

        public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;

        public FSharpRef<FSharpList<string>> warnings;

        /// <summary>
        /// Fixed at construction: every call analyzes against this environment, and the Env in the
        /// returned tuple is not fed back into later calls made through this object.
        /// </summary>
        public Environment.Env env;

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ExpressionAnalyzer(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env env)
        {
            this.modulesByName = modulesByName;
            this.introduceDynamicVar = introduceDynamicVar;
            this.dynamicTypes = dynamicTypes;
            this.warnings = warnings;
            this.env = env;
        }

        public override Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(AST.Expression f)
        {
            // Identical to ExpressionAnalyzer3 except for the last argument, which is true here
            // and false there. The environment is passed after the expression, not in the order
            // the fields were captured.
            return SemanticAnalysis.AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, f, env, true);
        }
    }

    /// <summary>
    /// Turns a (type, name) pair into a constant environment variable. It has the same behaviour as
    /// ConstVarFactory.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class LetDeclHelpers : FSharpFunc<Tuple<Types.DynamicType, string>, Environment.EnvVar>
    {
        internal static readonly LetDeclHelpers ConstVarTupleFactoryInstance = new LetDeclHelpers();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal LetDeclHelpers()
        {
        }

        public override Environment.EnvVar Invoke(Tuple<Types.DynamicType, string> tupledArg)
        {
            Types.DynamicType item = tupledArg.Item1;
            string item2 = tupledArg.Item2;
            // Tuple order matches the constructor's order, type first and name second, so no swap
            // is needed here, unlike VarFoldHelpers.
            return Environment.EnvVar.NewConstVar(item, item2);
        }
    }

    /// <summary>
    /// Builds a let statement from a scope modifier, a list of (name, type) bindings and a list of
    /// expressions. It has the same behaviour as LetStatementFactory.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class LetDeclFinalizers : FSharpFunc<Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>>, SemTree.Stat>
    {
        internal static readonly LetDeclFinalizers LetStatementTupleFactoryInstance = new LetDeclFinalizers();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal LetDeclFinalizers()
        {
        }

        public override SemTree.Stat Invoke(Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>> tupledArg)
        {
            Modifiers.ScopeModifier item = tupledArg.Item1;
            FSharpList<Tuple<string, Types.DynamicType>> item2 = tupledArg.Item2;
            FSharpList<SemTree.Expression> item3 = tupledArg.Item3;
            // The lists are passed through as given; no check here ties the number of bindings to
            // the number of expressions.
            return SemTree.Stat.NewLetStatement(item, item2, item3);
        }
    }

    /// <summary>
    /// Turns a (type, name) pair into a mutable environment variable. It has the same behaviour as
    /// MutableVarTupleBuilder.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class VarDeclHelpers : FSharpFunc<Tuple<Types.DynamicType, string>, Environment.EnvVar>
    {
        internal static readonly VarDeclHelpers MutableVarTupleMapperInstance = new VarDeclHelpers();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal VarDeclHelpers()
        {
        }

        public override Environment.EnvVar Invoke(Tuple<Types.DynamicType, string> tupledArg)
        {
            Types.DynamicType item = tupledArg.Item1;
            string item2 = tupledArg.Item2;
            return Environment.EnvVar.NewMutableVar(item, item2);
        }
    }

    /// <summary>
    /// Builds a var statement from the same three parts that LetDeclFinalizers takes. It has the
    /// same behaviour as VarStatementFactory.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class VarDeclFinalizers : FSharpFunc<Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>>, SemTree.Stat>
    {
        internal static readonly VarDeclFinalizers VarStatementTupleFactoryInstance = new VarDeclFinalizers();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal VarDeclFinalizers()
        {
        }

        public override SemTree.Stat Invoke(Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>> tupledArg)
        {
            Modifiers.ScopeModifier item = tupledArg.Item1;
            FSharpList<Tuple<string, Types.DynamicType>> item2 = tupledArg.Item2;
            FSharpList<SemTree.Expression> item3 = tupledArg.Item3;
            return SemTree.Stat.NewVarStatement(item, item2, item3);
        }
    }

    /// <summary>
    /// Gives a type to any item that may carry a type annotation, keeping the item itself unchanged
    /// in the result.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class TypeRefResolver<b> : FSharpFunc<Tuple<b, FSharpOption<AST.TypeReference>>, Tuple<b, Types.DynamicType>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpMap<string, DyModule> modulesByName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;

        public Environment.Env env;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<FSharpList<string>> warnings;

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal TypeRefResolver(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, Environment.Env env, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings)
        {
            this.modulesByName = modulesByName;
            this.introduceDynamicVar = introduceDynamicVar;
            this.env = env;
            this.dynamicTypes = dynamicTypes;
            this.warnings = warnings;
        }

        public override Tuple<b, Types.DynamicType> Invoke(Tuple<b, FSharpOption<AST.TypeReference>> tupledArg)
        {
            b item = tupledArg.Item1;
            FSharpOption<AST.TypeReference> item2 = tupledArg.Item2;
            // A null FSharpOption is None, so this branch runs only when an annotation is present.
            if (item2 != null)
            {
                FSharpOption<AST.TypeReference> fSharpOption = item2;
                AST.TypeReference value = fSharpOption.Value;
                // Resolution uses the environment's type table captured at construction and passes
                // along the shared ref cells, so any dynamic types or warnings it records reach
                // the same cells as the rest of the analysis.
                return new Tuple<b, Types.DynamicType>(item, SemanticAnalysis.ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, value, env.typeTable));
            }
            // Each unannotated item gets its own new PendingType in its own ref cell, so two items
            // without annotations never share a placeholder.
            Types.PendingType o = new Types.PendingType(null);
            return new Tuple<b, Types.DynamicType>(item, Types.DynamicType.NewPending(new FSharpRef<Types.PendingType>(o)));
        }
    }

    /// <summary>
    /// A fold step that adds one (name, type) pair to an environment map as a mutable variable.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class VarFoldHelpers : OptimizedClosures.FSharpFunc<FSharpMap<string, Environment.EnvVar>, Tuple<string, Types.DynamicType>, FSharpMap<string, Environment.EnvVar>>
    {
        internal static readonly VarFoldHelpers MutableVarMapAdderInstance = new VarFoldHelpers();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal VarFoldHelpers()
        {
        }

        public override FSharpMap<string, Environment.EnvVar> Invoke(FSharpMap<string, Environment.EnvVar> e, Tuple<string, Types.DynamicType> tupledArg)
        {
            string item = tupledArg.Item1;
            Types.DynamicType item2 = tupledArg.Item2;
            // The pair holds the name first, but NewMutableVar takes the type first, so the items
            // are swapped here.
            Environment.EnvVar value = Environment.EnvVar.NewMutableVar(item2, item);
            // FSharpMap.Add replaces an existing key, so a repeated name quietly takes the later
            // binding. In contrast, DynamicVarIntroducer fails on a repeated name.
            return e.Add(item, value);
        }
    }

    /// <summary>
    /// Passes a type through Environment.resolveDeferredType, using the type table of the captured
    /// environment and the captured module map.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class TraitContractContext : FSharpFunc<Types.DynamicType, Types.DynamicType>
    {
        public FSharpMap<string, DyModule> modulesByName;

        public Environment.Env env;

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal TraitContractContext(FSharpMap<string, DyModule> modulesByName, Environment.Env env)
        {
            this.modulesByName = modulesByName;
            this.env = env;
        }

        public override Types.DynamicType Invoke(Types.DynamicType t)
        {
            return Environment.resolveDeferredType(env.typeTable, modulesByName, t);
        }
    }

    /// <summary>
    /// Turns a (type, name) pair into a mutable environment variable, in the same way as
    /// VarDeclHelpers.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class MutableVarTupleBuilder : FSharpFunc<Tuple<Types.DynamicType, string>, Environment.EnvVar>
    {
        internal static readonly MutableVarTupleBuilder MutableVarTupleBuilderInstance = new MutableVarTupleBuilder();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal MutableVarTupleBuilder()
        {
        }

        public override Environment.EnvVar Invoke(Tuple<Types.DynamicType, string> tupledArg)
        {
            Types.DynamicType item = tupledArg.Item1;
            string item2 = tupledArg.Item2;
            return Environment.EnvVar.NewMutableVar(item, item2);
        }
    }

    /// <summary>
    /// Turns a (type, name) pair into a constant environment variable, in the same way as
    /// LetDeclHelpers.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class ConstVarFactory : FSharpFunc<Tuple<Types.DynamicType, string>, Environment.EnvVar>
    {
        internal static readonly ConstVarFactory ConstVarFactoryInstance = new ConstVarFactory();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ConstVarFactory()
        {
        }

        public override Environment.EnvVar Invoke(Tuple<Types.DynamicType, string> tupledArg)
        {
            Types.DynamicType item = tupledArg.Item1;
            string item2 = tupledArg.Item2;
            return Environment.EnvVar.NewConstVar(item, item2);
        }
    }

    /// <summary>
    /// Builds a var statement from a scope modifier, bindings and expressions, in the same way as
    /// VarDeclFinalizers.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class VarStatementFactory : FSharpFunc<Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>>, SemTree.Stat>
    {
        internal static readonly VarStatementFactory VarStatementFactoryInstance = new VarStatementFactory();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal VarStatementFactory()
        {
        }

        public override SemTree.Stat Invoke(Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>> tupledArg)
        {
            Modifiers.ScopeModifier item = tupledArg.Item1;
            FSharpList<Tuple<string, Types.DynamicType>> item2 = tupledArg.Item2;
            FSharpList<SemTree.Expression> item3 = tupledArg.Item3;
            return SemTree.Stat.NewVarStatement(item, item2, item3);
        }
    }

    /// <summary>
    /// Builds a let statement from a scope modifier, bindings and expressions, in the same way as
    /// LetDeclFinalizers.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class LetStatementFactory : FSharpFunc<Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>>, SemTree.Stat>
    {
        internal static readonly LetStatementFactory LetStatementFactoryInstance = new LetStatementFactory();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal LetStatementFactory()
        {
        }

        public override SemTree.Stat Invoke(Tuple<Modifiers.ScopeModifier, FSharpList<Tuple<string, Types.DynamicType>>, FSharpList<SemTree.Expression>> tupledArg)
        {
            Modifiers.ScopeModifier item = tupledArg.Item1;
            FSharpList<Tuple<string, Types.DynamicType>> item2 = tupledArg.Item2;
            FSharpList<SemTree.Expression> item3 = tupledArg.Item3;
            return SemTree.Stat.NewLetStatement(item, item2, item3);
        }
    }

    /// <summary>
    /// A fold step that merges one step result into an accumulator. For example, the accumulator
    /// ([x], [f1], [w1], e0) and the step result (None, [f2], [], e1) give ([x], [f1; f2], [w1],
    /// e1). The fourth item always comes from the step result, so the accumulator's fourth item is
    /// dropped.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class OptionalListsAppender<b, c, d, e, f> : OptimizedClosures.FSharpFunc<Tuple<FSharpList<b>, FSharpList<c>, FSharpList<d>, e>, Tuple<FSharpOption<b>, FSharpList<c>, FSharpList<d>, f>, Tuple<FSharpList<b>, FSharpList<c>, FSharpList<d>, f>>
    {
        internal static readonly OptionalListsAppender<b, c, d, e, f> OptionalListsAppenderInstance = new OptionalListsAppender<b, c, d, e, f>();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal OptionalListsAppender()
        {
        }

        public override Tuple<FSharpList<b>, FSharpList<c>, FSharpList<d>, f> Invoke(Tuple<FSharpList<b>, FSharpList<c>, FSharpList<d>, e> tupledArg, Tuple<FSharpOption<b>, FSharpList<c>, FSharpList<d>, f> a)
        {
            FSharpList<b> item = tupledArg.Item1;
            FSharpList<c> item2 = tupledArg.Item2;
            FSharpList<d> item3 = tupledArg.Item3;
            FSharpOption<b> item4 = a.Item1;
            FSharpList<c> item5 = a.Item2;
            FSharpList<d> item6 = a.Item3;
            f item7 = a.Item4;
            // With None the first list is left as it is, so it ends up holding one entry for each
            // step result that carried a value.
            if (item4 != null)
            {
                FSharpOption<b> fSharpOption = item4;
                b value = fSharpOption.Value;
                // Every list append copies its left operand, so over a long fold the total cost
                // grows roughly with the square of the list lengths.
                return new Tuple<FSharpList<b>, FSharpList<c>, FSharpList<d>, f>(Microsoft.FSharp.Core.Operators.op_Append(item, FSharpList<b>.Cons(value, FSharpList<b>.Empty)), Microsoft.FSharp.Core.Operators.op_Append(item2, item5), Microsoft.FSharp.Core.Operators.op_Append(item3, item6), item7);
            }
            return new Tuple<FSharpList<b>, FSharpList<c>, FSharpList<d>, f>(item, Microsoft.FSharp.Core.Operators.op_Append(item2, item5), Microsoft.FSharp.Core.Operators.op_Append(item3, item6), item7);
        }
    }

    /// <summary>
    /// Has the same fields and flow as ExpressionAnalyzer but passes false as the last argument of
    /// AnalyzeExpression.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class ExpressionAnalyzer3 : FSharpFunc<AST.Expression, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
    {
        public FSharpMap<string, DyModule> modulesByName;

        public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;

        public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;

        public FSharpRef<FSharpList<string>> warnings;

        public Environment.Env env;

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ExpressionAnalyzer3(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env env)
        {
            this.modulesByName = modulesByName;
            this.introduceDynamicVar = introduceDynamicVar;
            this.dynamicTypes = dynamicTypes;
            this.warnings = warnings;
            this.env = env;
        }

        public override Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(AST.Expression f)
        {
            return SemanticAnalysis.AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, f, env, false);
        }
    }

    /// <summary>
    /// Holds the lists gathered so far and, when given one analysis result, returns the extended
    /// lists together with that result's environment.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class ResultAccumulator : FSharpFunc<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>
    {
        public FSharpList<FSharpOption<SemTree.Expression>> Expressions;

        public FSharpList<SemTree.Function> Functions;

        public FSharpList<string> Warnings;

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ResultAccumulator(FSharpList<FSharpOption<SemTree.Expression>> expressions, FSharpList<SemTree.Function> functions, FSharpList<string> warnings)
        {
            this.Expressions = expressions;
            this.Functions = functions;
            this.Warnings = warnings;
        }

        public override Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> Invoke(Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
        {
            FSharpOption<SemTree.Expression> item = tupledArg.Item1;
            FSharpList<SemTree.Function> item2 = tupledArg.Item2;
            FSharpList<string> item3 = tupledArg.Item3;
            Environment.Env item4 = tupledArg.Item4;
            // Unlike OptionalListsAppender, None results are kept, so the expression list keeps
            // one entry per input in input order and can later be checked with IsNoneTest2.
            return new Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(Microsoft.FSharp.Core.Operators.op_Append(Expressions, FSharpList<FSharpOption<SemTree.Expression>>.Cons(item, FSharpList<FSharpOption<SemTree.Expression>>.Empty)), Microsoft.FSharp.Core.Operators.op_Append(this.Functions, item2), Microsoft.FSharp.Core.Operators.op_Append(Warnings, item3), item4);
        }
    }

    /// <summary>
    /// The curried form of the accumulator step: applying it to the running tuple yields a
    /// ResultAccumulator that waits for the next analysis result.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class ResultAccumulatorFactory : FSharpFunc<Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, FSharpFunc<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>
    {
        internal static readonly ResultAccumulatorFactory ResultAccumulatorFactoryInstance = new ResultAccumulatorFactory();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ResultAccumulatorFactory()
        {
        }

        public override FSharpFunc<Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> Invoke(Tuple<FSharpList<FSharpOption<SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
        {
            FSharpList<FSharpOption<SemTree.Expression>> item = tupledArg.Item1;
            FSharpList<SemTree.Function> item2 = tupledArg.Item2;
            FSharpList<string> item3 = tupledArg.Item3;
            Environment.Env item4 = tupledArg.Item4;
            // The accumulator's environment, item4, is not stored, so the environment in each
            // combined result always comes from the newest analysis result.
            return new ResultAccumulator(item, item2, item3);
        }
    }

    /// <summary>
    /// Reports whether an optional expression is None.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class IsNoneTest2 : FSharpFunc<FSharpOption<SemTree.Expression>, bool>
    {
        internal static readonly IsNoneTest2 IsNoneTestInstance = new IsNoneTest2();

        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal IsNoneTest2()
        {
        }

        public override bool Invoke(FSharpOption<SemTree.Expression> option)
        {
            // None is represented as null, so comparing with null is the complete test.
            return option == null;
        }
    }

    [Serializable]
    [CompilerGenerated]
    internal sealed partial class ExpressionOptionUnwrapper : FSharpFunc<FSharpOption<SemTree.Expression>, SemTree.Expression>
    {
        [DebuggerNonUserCode]
        [CompilerGenerated]
        internal ExpressionOptionUnwrapper()
        {
        }

        /// <summary>
        /// Reading Value on None, which is null, throws, so callers must remove None entries first,
        /// for example with the test in IsNoneTest2.
        /// </summary>
        public override SemTree.Expression Invoke(FSharpOption<SemTree.Expression> expression)
        {
            return expression.Value;
        }

        /// <summary>
        /// The unwrapper captures nothing, so this one shared instance serves every call.
        /// </summary>
        internal static readonly ExpressionOptionUnwrapper UnwrapOptionalExpression = new ExpressionOptionUnwrapper();
    }
}
