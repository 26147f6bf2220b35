/*
 * Curried closure classes that the emitter passes to list, map and fold helpers. FunctionEmitStep
 * and FunctionEmitter form a two-stage folder. It takes the accumulated (context, emitted
 * functions) pair, then one SemTree.Function, runs EmitFunctionBody and returns the updated
 * context together with the list extended by the new function. ModuleNameMismatch,
 * ModuleTypesSelector and ContextTypesCurried deal with other modules: they select them, take
 * their type maps and hand each map to a ModuleTypesImporter. DeclaredVariableFilter and
 * ModuleVarAdder keep only module variables and turn them into EmitVar entries.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace DyScriptCompiler;

public static partial class Emitter
{
    internal sealed partial class ContextTypesCurried : FSharpFunc<Tuple<EmitContext, FSharpList<EmitType>>, FSharpFunc<FSharpMap<string, DyModuleTypeMember>, Tuple<EmitContext, FSharpList<EmitType>>>>
    {
        /// <summary>
        /// Unpacks the accumulated pair and returns a ModuleTypesImporter bound to it. That
        /// importer then receives one module's type map, giving the pair-then-map curried shape a
        /// fold expects.
        /// </summary>
        public override FSharpFunc<FSharpMap<string, DyModuleTypeMember>, Tuple<EmitContext, FSharpList<EmitType>>> Invoke(Tuple<EmitContext, FSharpList<EmitType>> tupledArg)
        {
            EmitContext ctxt = tupledArg.Item1;
            FSharpList<EmitType> types = tupledArg.Item2;
            return new ModuleTypesImporter(ctxt, types);
        }
        /// <summary>
        /// Holds no state, so one shared instance serves every call.
        /// </summary>
        internal static readonly ContextTypesCurried Instance = new();
    }

    internal sealed class ModuleTypesSelector : FSharpFunc<DyModule, FSharpMap<string, DyModuleTypeMember>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ModuleTypesSelector()
        {
        }
        public override FSharpMap<string, DyModuleTypeMember> Invoke(DyModule m)
        {
            // Returns the module's own type map as stored, with no filtering or merging.
            return m.types;
        }
        internal static readonly ModuleTypesSelector Instance = new();
    }

    internal sealed class ModuleNameMismatch : FSharpFunc<DyModule, bool>
    {
        /// <summary>
        /// The module being compiled; its name is what other modules are compared against.
        /// </summary>
        public SemTree.Tree tree;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ModuleNameMismatch(
            SemTree.Tree tree)
        {
            this.tree = tree;
        }
        public override bool Invoke(DyModule m)
        {
            // Keeps every module whose name differs from the tree's own module, so the module being
            // compiled never contributes its own members.
            return !string.Equals(m.name, tree.dyModule.name);
        }
    }

    internal sealed class FunctionEmitter : FSharpFunc<SemTree.Function, Tuple<EmitContext, FSharpList<EmitFunction>>>
    {
        public FSharpList<DyModule> modules;
        /// <summary>
        /// A ref cell rather than an int, so every FunctionEmitter built from the same step shares
        /// one counter with EmitFunctionBody.
        /// </summary>
        public FSharpRef<int> uniqueVarCounter;
        public EmitContext ctxt;
        public FSharpList<EmitFunction> fs;
        [System.Diagnostics.DebuggerNonUserCode]
        internal FunctionEmitter(
            FSharpList<DyModule> modules,
            FSharpRef<int> uniqueVarCounter,
            EmitContext ctxt,
            FSharpList<EmitFunction> fs)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
            this.ctxt = ctxt;
            this.fs = fs;
        }
        public override Tuple<EmitContext, FSharpList<EmitFunction>> Invoke(SemTree.Function x)
        {
            // The context returned here replaces ctxt in the result, so the next function in the
            // fold sees any changes this one made.
            Tuple<EmitFunction, EmitContext> result = EmitFunctionBody(modules, uniqueVarCounter, x, ctxt);
            EmitFunction emitted = result.Item1;
            // Appends at the end rather than consing, which keeps emitted functions in input
            // order. Example: fs = [f1; f2] and emitting f3 gives [f1; f2; f3].
            return new Tuple<EmitContext, FSharpList<EmitFunction>>(result.Item2, Microsoft.FSharp.Core.Operators.op_Append<EmitFunction>(fs, FSharpList<EmitFunction>.Cons(emitted, FSharpList<EmitFunction>.Empty)));
        }
    }

    internal sealed class FunctionEmitStep : FSharpFunc<Tuple<EmitContext, FSharpList<EmitFunction>>, FSharpFunc<SemTree.Function, Tuple<EmitContext, FSharpList<EmitFunction>>>>
    {
        public FSharpList<DyModule> modules;
        public FSharpRef<int> uniqueVarCounter;
        [System.Diagnostics.DebuggerNonUserCode]
        internal FunctionEmitStep(
            FSharpList<DyModule> modules,
            FSharpRef<int> uniqueVarCounter)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
        }
        public override FSharpFunc<SemTree.Function, Tuple<EmitContext, FSharpList<EmitFunction>>> Invoke(Tuple<EmitContext, FSharpList<EmitFunction>> tupledArg)
        {
            EmitContext ctxt = tupledArg.Item1;
            FSharpList<EmitFunction> functions = tupledArg.Item2;
            // Captures the current context and list so the returned closure can emit the next
            // function against them.
            return new FunctionEmitter(modules, uniqueVarCounter, ctxt, functions);
        }
    }

    internal sealed class ModuleVarAdder : OptimizedClosures.FSharpFunc<FSharpList<EmitVar>, string, ContextVar, FSharpList<EmitVar>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ModuleVarAdder()
        {
        }
        public override FSharpList<EmitVar> Invoke(FSharpList<EmitVar> ls, string k, ContextVar v)
        {
            // Cons prepends, so the built list is in reverse of the order the map is visited. Each
            // entry pairs the variable name with its index from getModuleVarIndex.
            return FSharpList<EmitVar>.Cons(new EmitVar(k, getModuleVarIndex(v)), ls);
        }
        internal static readonly ModuleVarAdder Instance = new();
    }

    internal sealed class DeclaredVariableFilter : OptimizedClosures.FSharpFunc<string, ContextVar, bool>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal DeclaredVariableFilter()
        {
        }
        public override bool Invoke(string name, ContextVar v)
        {
            // The name is ignored; only the variable's kind decides whether it is kept.
            return v.IsModuleVar;
        }
        internal static readonly DeclaredVariableFilter Instance = new();
    }

    internal sealed class EntryFunctionFinder : FSharpFunc<SemTree.Function, bool>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal EntryFunctionFinder()
        {
        }
        public override bool Invoke(SemTree.Function f)
        {
            // Only the module entry function (the one named "...@main") is selected.
            return f.IsModuleEntryFunction;
        }
        internal static readonly EntryFunctionFinder Instance = new();
    }
}
