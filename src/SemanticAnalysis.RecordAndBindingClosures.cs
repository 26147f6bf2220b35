/*
 * Holds the small F# function objects used during semantic analysis of record literals, record
 * updates, typed bindings, generic type inference and name lookups. Fold steps thread immutable F#
 * maps and lists as state and return a new value each time. The type resolvers share the
 * dynamicTypes and warnings ref cells they are built with, so an update made while resolving one
 * binding is seen by every later call holding the same cells. The string currying wrappers let a
 * three- or two-argument string function be applied one string at a time, forwarding each result
 * unchanged.
 */
using System;
using static DyScriptCompiler.Module;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static DyScriptCompiler.Parser;

namespace DyScriptCompiler
{
    public static partial class SemanticAnalysis
    {
        internal sealed partial class ContextRebuilder : FSharpFunc<Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, FSharpFunc<Tuple<string, AST.Expression>, Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>>
        {
            /// <summary>
            /// A curried fold step: given the state tuple (expressions so far, hoisted functions,
            /// messages, environment), it returns an EntryAnalyzer. The caller then applies that to
            /// one (name, AST expression) entry to get the next state of the same shape.
            /// </summary>
            public override FSharpFunc<Tuple<string, AST.Expression>, Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> Invoke(Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> tupledArg)
            {
                // The tuple order is expressions, functions, messages, env; EntryAnalyzer takes
                // them in that same order after the captured values.
                FSharpMap<string, SemTree.Expression> expressions = tupledArg.Item1;
                FSharpList<SemTree.Function> functions = tupledArg.Item2;
                FSharpList<string> messages = tupledArg.Item3;
                Environment.Env env = tupledArg.Item4;
                // The captured values are handed on unchanged, so every EntryAnalyzer built from
                // one ContextRebuilder shares the same dynamicTypes and warnings cells.
                return new SemanticAnalysis.EntryAnalyzer(modulesByName, introduceDynamicVar, dynamicTypes, warnings, saveNull, expressions, functions, messages, env);
            }
        }

        /// <summary>
        /// Predicate over (key, expression) update entries that is true when the key is not a
        /// member of the record type. Example: members {a, b} and updates {a, c} give true only for
        /// c.
        /// </summary>
        internal sealed class FilterByRecordKeys : OptimizedClosures.FSharpFunc<string, SemTree.Expression, bool>
        {
            /// <summary>
            /// Member names of the record type mapped to their types; only the keys are consulted.
            /// </summary>
            public FSharpMap<string, Types.DynamicType> members;

            internal FilterByRecordKeys(FSharpMap<string, Types.DynamicType> members)
            {
                this.members = members;
            }

            public override bool Invoke(string k, SemTree.Expression _)
            {
                // The expression argument is ignored; the answer depends only on the key.
                return !MapModule.ContainsKey<string, Types.DynamicType>(k, members);
            }
        }

        /// <summary>
        /// The mirror of FilterByRecordKeys: a predicate over (member name, type) that is true for
        /// members the update does not touch. Example: members {a, b} with updates {a} give true
        /// only for b.
        /// </summary>
        internal sealed class FilterByRecordMemberTypes : OptimizedClosures.FSharpFunc<string, Types.DynamicType, bool>
        {
            public FSharpMap<string, SemTree.Expression> updates;

            internal FilterByRecordMemberTypes(FSharpMap<string, SemTree.Expression> updates)
            {
                this.updates = updates;
            }

            public override bool Invoke(string k, Types.DynamicType _)
            {
                // Only the key matters; the member type is ignored.
                return !MapModule.ContainsKey<string, SemTree.Expression>(k, updates);
            }
        }

        /// <summary>
        /// Fold step over a (member name → type) map that builds (name, expression) pairs reading
        /// each member out of the replacement expression.
        /// </summary>
        internal sealed class FieldAccessFolder : OptimizedClosures.FSharpFunc<FSharpList<Tuple<string, SemTree.Expression>>, string, Types.DynamicType, FSharpList<Tuple<string, SemTree.Expression>>>
        {
            public AST.Expression expr;
            /// <summary>
            /// The expression each member is read from through fieldAccess.
            /// </summary>
            public SemTree.Expression replacement;
            public FSharpMap<string, Types.DynamicType> members;

            internal FieldAccessFolder(AST.Expression expr, SemTree.Expression replacement, FSharpMap<string, Types.DynamicType> members)
            {
                this.expr = expr;
                this.replacement = replacement;
                this.members = members;
            }

            /// <summary>
            /// The member type is ignored; each key gets the result of fieldAccess for that member name.
            /// Consing onto acc reverses the fold order, so the list ends up in reverse key order.
            /// </summary>
            public override FSharpList<Tuple<string, SemTree.Expression>> Invoke(FSharpList<Tuple<string, SemTree.Expression>> acc, string k, Types.DynamicType _)
            {
                // Example: folding members {a, b} in key order from an empty list gives [(b,
                // fieldAccess(replacement, "b")); (a, fieldAccess(replacement, "a"))].
                return FSharpList<Tuple<string, SemTree.Expression>>.Cons(new Tuple<string, SemTree.Expression>(k, SemanticAnalysis.fieldAccess(replacement, k)), acc);
            }
        }

        /// <summary>
        /// Fold step that turns an F# map of (key → expression) into a list of pairs.
        /// </summary>
        internal sealed class AppendEntryFolder : OptimizedClosures.FSharpFunc<FSharpList<Tuple<string, SemTree.Expression>>, string, SemTree.Expression, FSharpList<Tuple<string, SemTree.Expression>>>
        {
            /// <summary>
            /// The folder keeps no state, so one shared instance serves every call.
            /// </summary>
            internal static readonly SemanticAnalysis.AppendEntryFolder Instance = new SemanticAnalysis.AppendEntryFolder();

            internal AppendEntryFolder()
            {
            }

            /// <summary>
            /// Appending a one-element list copies acc each time, so folding n entries costs O(n²).
            /// Unlike FieldAccessFolder, it keeps the fold order, so entries come out in ascending key
            /// order for an F# map.
            /// </summary>
            public override FSharpList<Tuple<string, SemTree.Expression>> Invoke(FSharpList<Tuple<string, SemTree.Expression>> acc, string k, SemTree.Expression v)
            {
                // Example: acc [(a, x)] with entry (b, y) gives [(a, x); (b, y)]; acc itself is
                // left unchanged because F# lists are immutable.
                return Microsoft.FSharp.Core.Operators.op_Append<Tuple<string, SemTree.Expression>>(acc, FSharpList<Tuple<string, SemTree.Expression>>.Cons(new Tuple<string, SemTree.Expression>(k, v), FSharpList<Tuple<string, SemTree.Expression>>.Empty));
            }
        }

        /// <summary>
        /// Maps a (binding, resolved type) pair back to a binding of the form (name, optional type
        /// reference) by way of TypedLambdaParameter.
        /// </summary>
        internal sealed class TypedBindingMapper : FSharpFunc<Tuple<Tuple<string, FSharpOption<AST.TypeReference>>, Types.DynamicType>, Tuple<string, FSharpOption<AST.TypeReference>>>
        {
            /// <summary>
            /// The expression passed to TypedLambdaParameter with every binding this mapper
            /// handles.
            /// </summary>
            public AST.Expression expr;

            internal TypedBindingMapper(AST.Expression expr)
            {
                this.expr = expr;
            }

            /// <summary>
            /// This pairs each binding with its resolved type and passes both to TypedLambdaParameter. The original
            /// expression is included with them.
            /// </summary>
            public override Tuple<string, FSharpOption<AST.TypeReference>> Invoke(Tuple<Tuple<string, FSharpOption<AST.TypeReference>>, Types.DynamicType> tupledArg)
            {
                // The binding is itself a (name, optional type reference) pair; its parts go to
                // TypedLambdaParameter separately.
                Tuple<string, FSharpOption<AST.TypeReference>> binding = tupledArg.Item1;
                Types.DynamicType type = tupledArg.Item2;
                return SemanticAnalysis.TypedLambdaParameter(expr, binding.Item1, binding.Item2, type);
            }
        }

        /// <summary>
        /// Resolves one (name, optional type reference) binding to a (name, type) pair, which is
        /// the element shape ConstVarAdder folds into an environment map.
        /// </summary>
        internal sealed class BindingTypeMapper : FSharpFunc<Tuple<string, FSharpOption<AST.TypeReference>>, Tuple<string, Types.DynamicType>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            /// <summary>
            /// Ref cell shared with the caller; updates made while resolving one binding are
            /// visible to later resolutions through the same cell.
            /// </summary>
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;
            /// <summary>
            /// The environment supplied at construction; its TypeTable is used for every binding
            /// resolved by this instance.
            /// </summary>
            public Environment.Env env;

            internal BindingTypeMapper(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env env)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
                this.env = env;
            }

            /// <summary>
            /// The binding name and its optional type reference are passed to ResolveOptionalType, together with
            /// env.TypeTable from the captured environment. The shared dynamicTypes and warnings ref
            /// cells can be updated as a side effect.
            /// </summary>
            public override Tuple<string, Types.DynamicType> Invoke(Tuple<string, FSharpOption<AST.TypeReference>> x)
            {
                return SemanticAnalysis.ResolveOptionalType<string>(modulesByName, introduceDynamicVar, dynamicTypes, warnings, x.Item1, x.Item2, env.TypeTable);
            }
        }

        /// <summary>
        /// Fold step that adds each resolved (name, type) pair to an environment map as a constant
        /// variable.
        /// </summary>
        internal sealed class ConstVarAdder : OptimizedClosures.FSharpFunc<FSharpMap<string, Environment.EnvVar>, Tuple<string, Types.DynamicType>, FSharpMap<string, Environment.EnvVar>>
        {
            /// <summary>
            /// Stateless, so one shared instance is used.
            /// </summary>
            internal static readonly SemanticAnalysis.ConstVarAdder Instance = new SemanticAnalysis.ConstVarAdder();

            internal ConstVarAdder()
            {
            }

            public override FSharpMap<string, Environment.EnvVar> Invoke(FSharpMap<string, Environment.EnvVar> e, Tuple<string, Types.DynamicType> tupledArg)
            {
                string name = tupledArg.Item1;
                Types.DynamicType type = tupledArg.Item2;
                // NewConstVar takes the type first and the name second.
                Environment.EnvVar variable = Environment.EnvVar.NewConstVar(type, name);
                // F# Map.Add replaces an existing key, so a later pair shadows an earlier one:
                // folding [("x", int); ("x", string)] leaves x bound to a string constant.
                return e.Add(name, variable);
            }
        }

        /// <summary>
        /// Forwards its single string argument to innerFunc and returns the result as is; it is the
        /// final step of the StringCurryInner chain.
        /// </summary>
        internal sealed class StringFuncInvoker2 : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> innerFunc;

            internal StringFuncInvoker2(FSharpFunc<string, string> innerFunc)
            {
                this.innerFunc = innerFunc;
            }

            public override string Invoke(string arg)
            {
                return innerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Entry point for applying a three-string function one argument at a time.
        /// </summary>
        internal sealed class StringCurryInner : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
        {
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> outerFunc;

            internal StringCurryInner(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> outerFunc)
            {
                this.outerFunc = outerFunc;
            }

            /// <summary>
            /// Three-argument form of StringCurryInvoker: the first string is applied here and the
            /// remaining two-argument function is wrapped by StringCurryInvoker.
            /// </summary>
            public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string arg)
            {
                // Example: applying "a", then "b", then "c" calls outerFunc("a"), wraps that in
                // StringCurryInvoker, applies "b" to it and wraps the result in
                // StringFuncInvoker2, and finally returns outerFunc("a")("b")("c") unchanged.
                FSharpFunc<string, FSharpFunc<string, string>> inner = outerFunc.Invoke(arg);
                return new SemanticAnalysis.StringCurryInvoker(inner);
            }
        }

        internal sealed class ExpressionMapAdder : OptimizedClosures.FSharpFunc<FSharpMap<string, SemTree.Expression>, Tuple<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, FSharpMap<string, SemTree.Expression>>
        {
            /// <summary>
            /// Stateless fold step, so one shared instance is reused.
            /// </summary>
            internal static readonly SemanticAnalysis.ExpressionMapAdder SharedMapAdder = new SemanticAnalysis.ExpressionMapAdder();

            internal ExpressionMapAdder() { }

            /// <summary>
            /// Keys each analysed field by its name. The option must be Some (AnalyzeExpression's
            /// RecordLiteral case throws before this when a field failed); the hoisted functions,
            /// errors and env of the field are dropped. A repeated field name keeps the last one.
            /// </summary>
            public override FSharpMap<string, SemTree.Expression> Invoke(FSharpMap<string, SemTree.Expression> acc, Tuple<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>> tupledArg)
            {
                return acc.Add(tupledArg.Item1, tupledArg.Item2.Item1.Value);
            }
        }

        internal sealed class RecordMemberTypeMapAdder : OptimizedClosures.FSharpFunc<FSharpMap<string, Types.DynamicType>, Types.RecordMemberType, FSharpMap<string, Types.DynamicType>>
        {
            /// <summary>
            /// Stateless, so one shared instance is used.
            /// </summary>
            internal static readonly SemanticAnalysis.RecordMemberTypeMapAdder SharedTypeMapAdder = new SemanticAnalysis.RecordMemberTypeMapAdder();

            internal RecordMemberTypeMapAdder() { }

            /// <summary>
            /// Maps the member's name to its type; a repeated name keeps the last member's type.
            /// </summary>
            public override FSharpMap<string, Types.DynamicType> Invoke(FSharpMap<string, Types.DynamicType> acc, Types.RecordMemberType m)
            {
                return acc.Add(m.name, m.TypeInfo);
            }
        }

        /// <summary>
        /// Fold step over supplied fields (name → expression) that builds name → (expression,
        /// declared type option), the value shape that MemberValidationFolder takes.
        /// </summary>
        internal sealed class ExpressionTypePairer : OptimizedClosures.FSharpFunc<FSharpMap<string, Tuple<SemTree.Expression, FSharpOption<Types.DynamicType>>>, string, SemTree.Expression, FSharpMap<string, Tuple<SemTree.Expression, FSharpOption<Types.DynamicType>>>>
        {
            /// <summary>
            /// Declared field types of the record type, looked up by name.
            /// </summary>
            public FSharpMap<string, Types.DynamicType> fieldTypes;

            internal ExpressionTypePairer(FSharpMap<string, Types.DynamicType> fieldTypes)
            {
                this.fieldTypes = fieldTypes;
            }

            /// <summary>
            /// Pairs the supplied expression with the declared type of its field, or None (null)
            /// when the record type has no field of that name.
            /// </summary>
            public override FSharpMap<string, Tuple<SemTree.Expression, FSharpOption<Types.DynamicType>>> Invoke(FSharpMap<string, Tuple<SemTree.Expression, FSharpOption<Types.DynamicType>>> acc, string k, SemTree.Expression v)
            {
                // Example: fieldTypes {x: int} with supplied {x: e1, y: e2} gives x → (e1, Some
                // int) and y → (e2, None).
                return acc.Add(k, new Tuple<SemTree.Expression, FSharpOption<Types.DynamicType>>(v, MapModule.TryFind<string, Types.DynamicType>(k, fieldTypes)));
            }
        }

        /// <summary>
        /// Fold step that checks every supplied field against the record type and collects the
        /// error messages.
        /// </summary>
        internal sealed class MemberValidationFolder : OptimizedClosures.FSharpFunc<Tuple<bool, FSharpList<string>>, string, Tuple<SemTree.Expression, FSharpOption<Types.DynamicType>>, Tuple<bool, FSharpList<string>>>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public Environment.Env env;
            /// <summary>
            /// The record type passed to ValidateFieldAssignment for every field.
            /// </summary>
            public Types.DynamicType ty;

            internal MemberValidationFolder(FSharpMap<string, DyModule> modulesByName, Environment.Env env, Types.DynamicType ty)
            {
                this.modulesByName = modulesByName;
                this.env = env;
                this.ty = ty;
            }

            /// <summary>
            /// Validates one field with ValidateFieldAssignment. A failure clears the flag and
            /// appends its message; a success leaves the state as it was, so every failing field
            /// is reported, in key order.
            /// </summary>
            public override Tuple<bool, FSharpList<string>> Invoke(Tuple<bool, FSharpList<string>> acc, string field, Tuple<SemTree.Expression, FSharpOption<Types.DynamicType>> typedField)
            {
                // The declared type option goes through as is, so a field unknown to the record
                // reaches ValidateFieldAssignment with None.
                FSharpResult<Unit, string> result = SemanticAnalysis.ValidateFieldAssignment(modulesByName, env, ty, field, typedField.Item1, typedField.Item2);
                if (result.IsOk)
                {
                    return acc;
                }
                // Example: starting from (true, []) with field a valid, b failing with m1 and c
                // failing with m2 gives (false, [m1; m2]); once false, the flag never returns to
                // true.
                return new Tuple<bool, FSharpList<string>>(false, Microsoft.FSharp.Core.Operators.op_Append<string>(acc.Item2, FSharpList<string>.Cons(result.ErrorValue, FSharpList<string>.Empty)));
            }
        }

        /// <summary>
        /// Two-argument form of the currying chain: applying one string gives a StringFuncInvoker2
        /// over outerFunc(arg), so the final result equals outerFunc(a)(b).
        /// </summary>
        internal sealed class StringCurryInvoker : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> outerFunc;

            internal StringCurryInvoker(FSharpFunc<string, FSharpFunc<string, string>> outerFunc)
            {
                this.outerFunc = outerFunc;
            }

            public override FSharpFunc<string, string> Invoke(string arg)
            {
                FSharpFunc<string, string> inner = outerFunc.Invoke(arg);
                return new SemanticAnalysis.StringFuncInvoker2(inner);
            }
        }

        /// <summary>
        /// Predicate that matches strings equal to expected.
        /// </summary>
        internal sealed class StringEqualsPredicate : FSharpFunc<string, bool>
        {
            public string expected;

            internal StringEqualsPredicate(string expected)
            {
                this.expected = expected;
            }

            public override bool Invoke(string k)
            {
                // Static string.Equals compares ordinally and is case-sensitive; two nulls compare
                // equal.
                return string.Equals(k, expected);
            }
        }

        /// <summary>
        /// Forwards its argument to innerFunc unchanged; it is the last step after
        /// StringCurryAdapter.
        /// </summary>
        internal sealed class StringFuncAdapter : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> innerFunc;

            internal StringFuncAdapter(FSharpFunc<string, string> innerFunc)
            {
                this.innerFunc = innerFunc;
            }

            public override string Invoke(string arg)
            {
                return innerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Applying the first string yields outerFunc(arg) wrapped in StringFuncAdapter, so a
        /// second application returns outerFunc(a)(b).
        /// </summary>
        internal sealed class StringCurryAdapter : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> outerFunc;

            internal StringCurryAdapter(FSharpFunc<string, FSharpFunc<string, string>> outerFunc)
            {
                this.outerFunc = outerFunc;
            }

            public override FSharpFunc<string, string> Invoke(string arg)
            {
                FSharpFunc<string, string> inner = outerFunc.Invoke(arg);
                return new SemanticAnalysis.StringFuncAdapter(inner);
            }
        }

        /// <summary>
        /// Ordinal, case-sensitive equality test against expected, with the same behaviour as
        /// StringEqualsPredicate.
        /// </summary>
        internal sealed class StringEqualsMatcher : FSharpFunc<string, bool>
        {
            public string expected;

            internal StringEqualsMatcher(string expected)
            {
                this.expected = expected;
            }

            public override bool Invoke(string k)
            {
                return string.Equals(k, expected);
            }
        }

        /// <summary>
        /// Forwards its argument to innerFunc unchanged; it is produced by StringCurryForwarder.
        /// </summary>
        internal sealed class StringFuncForwarder : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> innerFunc;

            internal StringFuncForwarder(FSharpFunc<string, string> innerFunc)
            {
                this.innerFunc = innerFunc;
            }

            public override string Invoke(string arg)
            {
                return innerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Applying one string gives outerFunc(arg) wrapped in StringFuncForwarder, so the full
        /// result is outerFunc(a)(b).
        /// </summary>
        internal sealed class StringCurryForwarder : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> outerFunc;

            internal StringCurryForwarder(FSharpFunc<string, FSharpFunc<string, string>> outerFunc)
            {
                this.outerFunc = outerFunc;
            }

            public override FSharpFunc<string, string> Invoke(string arg)
            {
                FSharpFunc<string, string> inner = outerFunc.Invoke(arg);
                return new SemanticAnalysis.StringFuncForwarder(inner);
            }
        }

        /// <summary>
        /// Maps a (name, type) pair to the resolved type alone, so mapping a list of pairs yields a
        /// list of types in the same order with the names dropped.
        /// </summary>
        internal sealed class TypeReferenceResolver : FSharpFunc<Tuple<string, Types.DynamicType>, Types.DynamicType>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;

            internal TypeReferenceResolver(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
            }

            public override Types.DynamicType Invoke(Tuple<string, Types.DynamicType> tupledArg)
            {
                Types.DynamicType type = tupledArg.Item2;
                // The name in the pair is not used; only the type is passed to ResolvePendingType,
                // together with the shared ref cells.
                return SemanticAnalysis.ResolvePendingType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, type);
            }
        }

        /// <summary>
        /// Works out what the generic parameter name2 stands for from one (declared, actual) type
        /// pair, giving None when this pair says nothing about it.
        /// </summary>
        internal sealed class GenericTypeMatcher : FSharpFunc<Tuple<Types.DynamicType, Types.DynamicType>, FSharpOption<Types.DynamicType>>
        {
            /// <summary>
            /// Name of the generic parameter being inferred.
            /// </summary>
            public string name2;

            internal GenericTypeMatcher(string name2)
            {
                this.name2 = name2;
            }

            public override FSharpOption<Types.DynamicType> Invoke(Tuple<Types.DynamicType, Types.DynamicType> tupledArg)
            {
                Types.DynamicType declared = tupledArg.Item1;
                Types.DynamicType actual = tupledArg.Item2;
                // Example with name2 "T": declared Generic "T" and actual int give Some int, while
                // declared Generic "U" gives None.
                if (declared is Types.DynamicType.Generic generic)
                {
                    if (string.Equals(name2, generic.item))
                    {
                        return FSharpOption<Types.DynamicType>.Some(actual);
                    }
                    return null;
                }
                if (declared is Types.DynamicType.Func func)
                {
                    Types.FunType declaredFun = func.item;
                    // The actual type is turned into a function type before the return type is
                    // checked, so the conversion runs for every declared function type.
                    Types.FunType actualFun = Types.toFunType(actual);
                    Types.DynamicType returnType = declaredFun.RetType;
                    Types.DynamicType genericType = Types.DynamicType.NewGeneric(name2);
                    // Structural equality on the whole value, so only a return type of exactly
                    // Generic name2 matches. Example: declared (int -> T) against actual (int ->
                    // string) gives Some string.
                    if (returnType.Equals(genericType, LanguagePrimitives.GenericEqualityComparer))
                    {
                        return FSharpOption<Types.DynamicType>.Some(actualFun.RetType);
                    }
                    // A declared function type whose return type is anything other than Generic
                    // name2 raises here, even if name2 appears among its parameters.
                    throw new Exception("Handling of generic function types not implemented");
                }
                // Declared types other than Generic and Func give no information about name2.
                return null;
            }
        }

        /// <summary>
        /// Predicate over the option results that GenericTypeMatcher produces.
        /// </summary>
        internal sealed class IsSomePredicate : FSharpFunc<FSharpOption<Types.DynamicType>, bool>
        {
            internal static readonly SemanticAnalysis.IsSomePredicate Instance = new SemanticAnalysis.IsSomePredicate();

            internal IsSomePredicate()
            {
            }

            public override bool Invoke(FSharpOption<Types.DynamicType> option)
            {
                // F# represents None as null, so a non-null option is Some.
                return option != null;
            }
        }

        /// <summary>
        /// Predicate that finds a record member whose name equals fieldName, using ordinal,
        /// case-sensitive comparison.
        /// </summary>
        internal sealed class RecordMemberNamed : FSharpFunc<Types.RecordMemberType, bool>
        {
            public string fieldName;

            internal RecordMemberNamed(string fieldName)
            {
                this.fieldName = fieldName;
            }

            public override bool Invoke(Types.RecordMemberType x)
            {
                return string.Equals(x.name, fieldName);
            }
        }

        /// <summary>
        /// Predicate over (case name, int value) pairs that matches on the name alone; the int is
        /// ignored.
        /// </summary>
        internal sealed class EnumLiteralNamed : FSharpFunc<Tuple<string, int>, bool>
        {
            public string fieldName;

            internal EnumLiteralNamed(string fieldName)
            {
                this.fieldName = fieldName;
            }

            public override bool Invoke(Tuple<string, int> tupledArg)
            {
                string name = tupledArg.Item1;
                return string.Equals(name, fieldName);
            }
        }

        /// <summary>
        /// Same test as RecordMemberNamed: ordinal, case-sensitive equality of the member name with
        /// fieldName.
        /// </summary>
        internal sealed class RecordFieldNamePredicate : FSharpFunc<Types.RecordMemberType, bool>
        {
            public string fieldName;

            internal RecordFieldNamePredicate(string fieldName)
            {
                this.fieldName = fieldName;
            }

            public override bool Invoke(Types.RecordMemberType x)
            {
                return string.Equals(x.name, fieldName);
            }
        }

        /// <summary>
        /// Resolves a parameter to its type alone, so mapping a parameter list gives a type list of
        /// the same length and order.
        /// </summary>
        internal sealed class ParameterTypeResolver : FSharpFunc<Tuple<string, FSharpOption<AST.TypeReference>>, Types.DynamicType>
        {
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;
            public Environment.Env env;

            internal ParameterTypeResolver(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Environment.Env env)
            {
                this.modulesByName = modulesByName;
                this.introduceDynamicVar = introduceDynamicVar;
                this.dynamicTypes = dynamicTypes;
                this.warnings = warnings;
                this.env = env;
            }

            /// <summary>
            /// Only the parameter's optional type reference is resolved; its name is ignored.
            /// Resolution happens against env.TypeTable.
            /// </summary>
            public override Types.DynamicType Invoke(Tuple<string, FSharpOption<AST.TypeReference>> parameter)
            {
                // The name is still passed to ResolveOptionalType, which returns a (name, type)
                // pair; Item2 keeps only the type.
                return SemanticAnalysis.ResolveOptionalType<string>(modulesByName, introduceDynamicVar, dynamicTypes, warnings, parameter.Item1, parameter.Item2, env.TypeTable).Item2;
            }
        }

        /// <summary>
        /// Forwards its argument to innerFunc unchanged; it is the last step after
        /// StringCurryBridge.
        /// </summary>
        internal sealed class StringFuncBridge : FSharpFunc<string, string>
        {
            public FSharpFunc<string, string> innerFunc;

            internal StringFuncBridge(FSharpFunc<string, string> innerFunc)
            {
                this.innerFunc = innerFunc;
            }

            public override string Invoke(string arg)
            {
                return innerFunc.Invoke(arg);
            }
        }

        /// <summary>
        /// Applying one string gives outerFunc(arg) wrapped in StringFuncBridge, so two
        /// applications return outerFunc(a)(b).
        /// </summary>
        internal sealed class StringCurryBridge : FSharpFunc<string, FSharpFunc<string, string>>
        {
            public FSharpFunc<string, FSharpFunc<string, string>> outerFunc;

            internal StringCurryBridge(FSharpFunc<string, FSharpFunc<string, string>> outerFunc)
            {
                this.outerFunc = outerFunc;
            }

            public override FSharpFunc<string, string> Invoke(string arg)
            {
                FSharpFunc<string, string> inner = outerFunc.Invoke(arg);
                return new SemanticAnalysis.StringFuncBridge(inner);
            }
        }

        internal sealed partial class FunctionDeclarationFolder : OptimizedClosures.FSharpFunc<Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>, AST.FunctionDeclaration, Tuple<FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>, Tuple<string, Types.RecordTy>>>
        {
            /// <summary>
            /// Fold step over function declarations whose state is (analysed functions,
            /// environment, messages, (name, record type)); these fields hold the module table, the
            /// dynamic-variable factory and the shared ref cells used for each step.
            /// </summary>
            public FSharpMap<string, DyModule> modulesByName;
            public FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar;
            public FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes;
            public FSharpRef<FSharpList<string>> warnings;
        }
    }
}
