/*
 * Runs semantic analysis over one parsed program and defines the four possible outcomes of
 * checking a binary operator. analyse first settles the current module and its starting
 * environment, then applies the imports. It then folds every top-level declaration or statement
 * through TopLevelDeclFolder, which shares three mutable refs with this method: introduced types,
 * introduced variables and warnings. Those refs are merged into the module afterwards. All global
 * statements are wrapped in a synthesized entry function. BinaryOpTypeSwitch is a tagged union
 * whose comparison orders by case tag before delegating to per-case helpers.
 */
using System;
using static DyScriptCompiler.Module;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class SemanticAnalysis
    {
        /// <summary>
        /// Returns Ok with the tree and warnings only when the declaration fold produced no errors;
        /// otherwise it returns Error with just those errors, and any warnings are dropped.
        /// </summary>
        public static FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>> analyse(AST.Program ast, Environment.Env env, FSharpList<DyModule> modules)
        {
            // Builds a lookup from the pairs that ModuleNamePairerInstance makes for each loaded
            // module; with Map.ofList, a later pair with the same key replaces an earlier one.
            var envs = MapModule.OfList(ListModule.Map(ModuleNamePairer.ModuleNamePairerInstance, modules));
            // Starts empty, so the later merge adds only types introduced while analysing this
            // program on top of the module's existing types.
            var tyEnv = new FSharpRef<FSharpMap<string, Types.DynamicType>>(MapModule.Empty<string, Types.DynamicType>());
            var dEnv = new FSharpRef<FSharpMap<string, Environment.EnvVar>>(MapModule.Empty<string, Environment.EnvVar>());
            // Every variable introduced through addEnvVar is written into dEnv, which is read
            // after the fold.
            FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> addEnvVar = new DynamicVarIntroducer(dEnv);
            var warnings = new FSharpRef<FSharpList<string>>(FSharpList<string>.Empty);
            var progModuleId = ast.moduleName;
            // A program with no module declaration is treated as module "main".
            var moduleName = progModuleId == null ? "main" : progModuleId.Value;
            Environment.Env env1;
            DyModule currentModule;
            var foundModule = getModule(moduleName, modules);
            // An unknown module keeps the caller's environment and starts from an empty module
            // with no types, members or dependencies.
            if (foundModule == null)
            {
                env1 = env;
                currentModule = new DyModule(moduleName, MapModule.Empty<string, DyModuleTypeMember>(), MapModule.Empty<string, DyModuleMember>(), FSharpList<string>.Empty);
            }
            else
            {
                currentModule = foundModule.Value;
                var loadedEnv = Environment.LoadModule(currentModule, env);
                // Copies every field of the loaded environment except the one set to moduleName.
                env1 = new Environment.Env(loadedEnv.EnvVarTable, loadedEnv.TypeTable, loadedEnv.typeContext, moduleName,
                    loadedEnv.lambdaCounter, loadedEnv.anonymousRecordCounter, loadedEnv.tempVarCounter);
            }
            // Imports are folded left to right, each directive producing the environment seen by
            // the next.
            var importEnv = ListModule.Fold<AST.ImportDirective, Environment.Env>(new ImportApplier(modules), env1, ast.imports);
            var analyseTypeDeclOrStat = new TopLevelDeclFolder(envs, tyEnv, addEnvVar, warnings);

            // The accumulator holds statements, functions, environment and errors, seeded with the
            // post-import environment; the final environment (Item3) is not used afterwards.
            var globalStatementTpl = ListModule.Fold<AST.TypeDeclOrStat, Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>>(analyseTypeDeclOrStat,
                Tuple.Create(FSharpList<SemTree.Statement>.Empty, FSharpList<SemTree.Function>.Empty, importEnv, FSharpList<string>.Empty),
                ast.program);
            var globalStatementsAndFunctions = globalStatementTpl.Item1;
            var functions = globalStatementTpl.Item2;
            var errors = globalStatementTpl.Item4;
            // Seeds with the module's existing types and folds in the newly recorded ones; how a
            // key already present is handled is up to TypeMemberAccumulator.
            var newTypes = MapModule.Fold<string, Types.DynamicType, FSharpMap<string, DyModuleTypeMember>>(TypeMemberAccumulator.Instance, currentModule.types, tyEnv.contents);
            var newMembers = MapModule.Fold<string, Environment.EnvVar, FSharpMap<string, DyModuleMember>>(ModuleMemberAccumulator.Instance, currentModule.members, dEnv.contents);
            var updateModule = new DyModule(currentModule.name, newTypes, newMembers, currentModule.dependencies);
            // For example, with no module name and source "scripts/foo.dy" this gives
            // "module_foo@main"; with module name "Geo" it gives "Geo@main".
            var globalFuncName = $"{(progModuleId == null ? $"module_{System.IO.Path.GetFileNameWithoutExtension(ast.source)}" : progModuleId.Value)}@main";
            // The entry function takes no parameters, gets its return type from returnSemantics
            // over the global statements, and is built with its final flag set to true.
            var newGlobalFunction = new SemTree.Function(
                globalFuncName, FSharpList<Tuple<string, Types.DynamicType>>.Empty, returnSemantics(globalStatementsAndFunctions),
                globalStatementsAndFunctions, true);
            var resultWarning = warnings.contents;
            // On success, the entry function is placed first in the tree's function list, ahead of
            // the functions collected by the fold.
            return errors.Length == 0
                ? FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>.NewOk(Tuple.Create(new SemTree.Tree(FSharpList<SemTree.Function>.Cons(newGlobalFunction, functions), ast.source, updateModule), resultWarning))
                : FSharpResult<Tuple<SemTree.Tree, FSharpList<string>>, FSharpList<string>>.NewError(errors);
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal abstract partial class BinaryOpTypeSwitch : IEquatable<BinaryOpTypeSwitch>, IStructuralEquatable, IComparable<BinaryOpTypeSwitch>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case discriminator: 0 ValidBinop, 1 ValidBinopWithBehaviour, 2 ValidBinopNotNull, 3
            /// InvalidBinop; set only by the case constructors.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            internal BinaryOpTypeSwitch(int _tag)
            {
                this._tag = _tag;
            }

            internal static BinaryOpTypeSwitch NewValidBinop(Types.DynamicType item) =>
                new ValidBinop(item);

            internal bool IsValidBinop => Tag == 0;

            internal static BinaryOpTypeSwitch NewValidBinopWithBehaviour(SemTree.Expression item) =>
                new ValidBinopWithBehaviour(item);

            internal bool IsValidBinopWithBehaviour => Tag == 1;

            internal static BinaryOpTypeSwitch NewValidBinopNotNull(string item1, Types.DynamicType item2) =>
                new ValidBinopNotNull(item1, item2);

            internal bool IsValidBinopNotNull => Tag == 2;

            /// <summary>
            /// Records both operand types and the operator for a combination that failed the check.
            /// </summary>
            internal static BinaryOpTypeSwitch NewInvalidBinop(Types.DynamicType item1, Types.DynamicType item2, Operators.BinaryOperator item3) =>
                new InvalidBinop(item1, item2, item3);

            internal bool IsInvalidBinop => Tag == 3;

            internal int Tag => _tag;

            internal object __DebugDisplay() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<BinaryOpTypeSwitch, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<BinaryOpTypeSwitch, string>, Unit, string, string, BinaryOpTypeSwitch>("%+A")).Invoke(this);

            /// <summary>
            /// A null argument sorts this instance after it. Different cases order by tag
            /// difference, e.g. ValidBinop (0) against InvalidBinop (3) gives -3. Only same-tag
            /// values reach CompareBinaryOps.
            /// </summary>
            public int CompareTo(BinaryOpTypeSwitch obj)
            {
                if (obj == null)
                    return 1;
                var thisTag = _tag;
                var objTag = obj._tag;
                return thisTag == objTag ? CompareBinaryOps(this, obj, null) : thisTag - objTag;
            }

            public int CompareTo(object obj) =>
                CompareTo((BinaryOpTypeSwitch)obj);

            /// <summary>
            /// A null obj casts to null and returns 1; a non-null object of another type makes the
            /// cast throw InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (BinaryOpTypeSwitch)obj;
                if (other == null)
                    return 1;
                var thisTag = _tag;
                var otherTag = other._tag;
                return thisTag == otherTag ? CompareBinaryOpsWithComparer(comp, this, other, null) : thisTag - otherTag;
            }

            /// <summary>
            /// Hashing is delegated entirely to GetBinaryOpHashCode with the supplied comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) =>
                GetBinaryOpHashCode(comp, this, null);

            /// <summary>
            /// The parameterless hash routes through the F# generic equality comparer, so both hash
            /// paths share one helper.
            /// </summary>
            public sealed override int GetHashCode() =>
                GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Tags are compared first, so EqualBinaryOpsWithComparer only sees two values of the
            /// same case.
            /// </summary>
            internal bool Equals(BinaryOpTypeSwitch obj, IEqualityComparer comp)
            {
                if (obj == null)
                    return false;
                return _tag == obj._tag && EqualBinaryOpsWithComparer(this, obj, comp, null);
            }

            /// <summary>
            /// Any object that is not a BinaryOpTypeSwitch, including null, is unequal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) =>
                obj is BinaryOpTypeSwitch other && Equals(other, comp);

            public bool Equals(BinaryOpTypeSwitch obj) =>
                EqualBinaryOps(this, obj, null);

            public sealed override bool Equals(object obj) =>
                obj is BinaryOpTypeSwitch other && Equals(other);

            [Serializable]
            [DebuggerTypeProxy(typeof(ValidBinopDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ValidBinop : BinaryOpTypeSwitch
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item;

                /// <summary>
                /// Tag 0; carries the single resulting type.
                /// </summary>
                internal ValidBinop(Types.DynamicType item) : base(0)
                {
                    this.item = item;
                }

                internal Types.DynamicType Item => item;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(ValidBinopWithBehaviourDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ValidBinopWithBehaviour : BinaryOpTypeSwitch
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item;

                /// <summary>
                /// Tag 1; carries an expression instead of a plain type.
                /// </summary>
                internal ValidBinopWithBehaviour(SemTree.Expression item) : base(1)
                {
                    this.item = item;
                }

                internal SemTree.Expression Item => item;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(ValidBinopNotNullView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ValidBinopNotNull : BinaryOpTypeSwitch
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item2;

                /// <summary>
                /// Tag 2; carries a string together with a type.
                /// </summary>
                internal ValidBinopNotNull(string item1, Types.DynamicType item2) : base(2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                internal string Item1 => item1;

                internal Types.DynamicType Item2 => item2;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(InvalidBinopView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class InvalidBinop : BinaryOpTypeSwitch
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item2;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Operators.BinaryOperator item3;

                /// <summary>
                /// Tag 3; the fields keep the argument order of NewInvalidBinop.
                /// </summary>
                internal InvalidBinop(Types.DynamicType item1, Types.DynamicType item2, Operators.BinaryOperator item3) : base(3)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                internal Types.DynamicType Item1 => item1;

                internal Types.DynamicType Item2 => item2;

                internal Operators.BinaryOperator Item3 => item3;
            }

            /// <summary>
            /// Debugger proxy for ValidBinop; it shows only the Item property because the raw
            /// fields are hidden from the debugger.
            /// </summary>
            internal class ValidBinopDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ValidBinop _obj;

                public ValidBinopDebugView(ValidBinop obj)
                {
                    _obj = obj;
                }

                public Types.DynamicType Item => _obj.item;
            }

            internal partial class ValidBinopWithBehaviourDebugView
            {
                /// <summary>
                /// Holds the case instance shown by this proxy; its members are declared in another
                /// part of the partial class.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ValidBinopWithBehaviour _obj;
            }
        }
    }
}
