/*
 * Supplies the compiler with the regex module's CompiledRegex type, its compile function and its
 * match method, and builds the statement body of a helper that tests a string against one pattern.
 * The TreeCompilerGenerator properties only read CompiledRegexCache fields, and
 * CompiledRegexCache's static constructor fills those fields once by looking each item up in
 * RegexModule, throwing if one is absent. That constructor reads earlier results back through the
 * same properties, so its assignments must stay in their current order. generateRegexChecker uses
 * the cached types to build a let that compiles the pattern and a return of the match call.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace DyScriptCompiler{
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class TreeCompilerGenerator
{
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static SourcePos NO_POS
    {
        get
        {
            // The first access to any of these properties runs CompiledRegexCache's static
            // constructor, so a missing regex member surfaces here as a
            // TypeInitializationException wrapping that constructor's exception.
            return global::Build.CompiledRegexCache.NoPos;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static Types.DynamicType compiledRegexType
    {
        get
        {
            return global::Build.CompiledRegexCache.compiledRegexTypeValue;
        }
    }

    /// <summary>
    /// FSharpOption represents None as null at runtime, which is what the static constructor tests;
    /// once the cache has initialised, this holds Some.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static FSharpOption<DyModuleTypeMember> CompiledRegexTypeMember
    {
        get
        {
            return global::Build.CompiledRegexCache.compiledRegexTypeMemberOption;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static Types.DynamicType compileRegexFunctionType
    {
        get
        {
            return global::Build.CompiledRegexCache.compileRegexFunctionTypeValue;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static FSharpOption<DyModuleMember> CompileFunctionMember
    {
        get
        {
            return global::Build.CompiledRegexCache.compileFunctionMemberOption;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static Types.DynamicType compiledRegexMatchFunctionType
    {
        get
        {
            return global::Build.CompiledRegexCache.compiledRegexMatchFunctionTypeValue;
        }
    }

    /// <summary>
    /// Record view of compiledRegexType, produced by Types.toRecordType; its members list is where
    /// the match member is searched for.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static Types.RecordTy CompiledRegexRecordType
    {
        get
        {
            return global::Build.CompiledRegexCache.compiledRegexRecordTypeValue;
        }
    }

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static FSharpOption<Types.RecordMemberType> MatchMember
    {
        get
        {
            return global::Build.CompiledRegexCache.matchMemberOption;
        }
    }

    /// <summary>
    /// An Expr.Null node typed Any with no source position, built once and shared by every reader.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    internal static SemTree.Expression nullLiteral
    {
        get
        {
            return global::Build.CompiledRegexCache.nullLiteralValue;
        }
    }

    /// <summary>
    /// Body of a regex pattern's helper (parameterName: String) -> Bool. It compiles the pattern
    /// with regex::compile into a local and returns that CompiledRegex's match applied to the
    /// parameter; the record goes first, as every method call passes its receiver. Both names
    /// are temporaries drawn from env, and the env that drew them is returned. introducer is not
    /// used: nothing here becomes a module member.
    /// </summary>
    internal static Tuple<FSharpList<SemTree.Statement>, string, Environment.Env> generateRegexChecker(Environment.Env env, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introducer, string regex)
    {
        // The parameter name is drawn first, and the env it returns feeds the next draw, so the
        // two temporaries come from one sequence.
        Tuple<string, Environment.Env> parameter = Environment.NextTempName(env);
        Tuple<string, Environment.Env> compiled = Environment.NextTempName(parameter.Item2);
        // The qualified name is the module name, then ::, then the member name, and the reference
        // carries compile's own function type. Value cannot be None here, because cache
        // initialisation throws when compile is missing.
        SemTree.Expression compileFunction = new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable(DyModuleModule.RegexModule.name + "::" + CompileFunctionMember.Value.name, NO_POS)), compileRegexFunctionType, NO_POS);
        SemTree.Expression pattern = new SemTree.Expression(SemTree.Expr.NewString(regex), Types.DynamicType.String, NO_POS);
        // The pattern is passed as a single String literal argument, and the call is typed
        // CompiledRegex, the same type the let below declares.
        SemTree.Expression compileCall = new SemTree.Expression(SemTree.Expr.NewFunctionCall(compileFunction, FSharpList<SemTree.Expression>.Cons(pattern, FSharpList<SemTree.Expression>.Empty)), compiledRegexType, NO_POS);
        // Internal let with one name and one initializer; the names list and the expressions list
        // are paired by position, and the statement itself has Unit type.
        SemTree.Statement declareCompiled = new SemTree.Statement(SemTree.Stat.NewLetStatement(Modifiers.ScopeModifier.Internal, FSharpList<Tuple<string, Types.DynamicType>>.Cons(new Tuple<string, Types.DynamicType>(compiled.Item1, compiledRegexType), FSharpList<Tuple<string, Types.DynamicType>>.Empty), FSharpList<SemTree.Expression>.Cons(compileCall, FSharpList<SemTree.Expression>.Empty)), NO_POS, Types.DynamicType.Unit);
        SemTree.Expression compiledVar = new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable(compiled.Item1, NO_POS)), compiledRegexType, NO_POS);
        // The method is reached as a member access on the local and is typed with the match
        // member's TypeInfo from the record.
        SemTree.Expression matchMethod = new SemTree.Expression(SemTree.Expr.NewMemberAccess(compiledVar, MatchMember.Value.name), compiledRegexMatchFunctionType, NO_POS);
        SemTree.Expression input = new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable(parameter.Item1, NO_POS)), Types.DynamicType.String, NO_POS);
        // The CompiledRegex local goes first as the receiver and the parameter second; the call's
        // result is Bool, which the return below passes on.
        SemTree.Expression matchCall = new SemTree.Expression(SemTree.Expr.NewFunctionCall(matchMethod, FSharpList<SemTree.Expression>.Cons(compiledVar, FSharpList<SemTree.Expression>.Cons(input, FSharpList<SemTree.Expression>.Empty))), Types.DynamicType.Bool, NO_POS);
        SemTree.Statement returnMatch = new SemTree.Statement(SemTree.Stat.NewReturnStatement(FSharpList<SemTree.Expression>.Cons(matchCall, FSharpList<SemTree.Expression>.Empty)), NO_POS, Types.DynamicType.Bool);
        // Statements are returned in execution order, let then return, together with the env left
        // after both draws, so callers continue from the env that drew both names.
        return new Tuple<FSharpList<SemTree.Statement>, string, Environment.Env>(FSharpList<SemTree.Statement>.Cons(declareCompiled, FSharpList<SemTree.Statement>.Cons(returnMatch, FSharpList<SemTree.Statement>.Empty)), parameter.Item1, compiled.Item2);
    }

    /// <summary>
    /// Predicate closure for the match lookup in the CompiledRegex record; it is true when a
    /// member's name equals match by ordinal, case-sensitive comparison.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MatchMemberPredicate : FSharpFunc<Types.RecordMemberType, bool>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal MatchMemberPredicate()
        {
        }

        public override bool Invoke(Types.RecordMemberType x)
        {
            return string.Equals(x.name, "match");
        }

        /// <summary>
        /// Single shared instance handed to ListModule.TryFind, which yields the first member for
        /// which Invoke returns true.
        /// </summary>
        internal static readonly TreeCompilerGenerator.MatchMemberPredicate Instance = new MatchMemberPredicate();
    }
}
}

namespace Build{
/// <summary>
/// The readonly fields here are set only by the static constructor and are read through
/// TreeCompilerGenerator's properties.
/// </summary>
internal static class CompiledRegexCache
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly DyScriptCompiler.SourcePos NoPos;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly DyScriptCompiler.Types.DynamicType compiledRegexTypeValue;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpOption<DyScriptCompiler.Module.DyModuleTypeMember> compiledRegexTypeMemberOption;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly DyScriptCompiler.Types.DynamicType compileRegexFunctionTypeValue;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpOption<DyScriptCompiler.Module.DyModuleMember> compileFunctionMemberOption;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly DyScriptCompiler.Types.DynamicType compiledRegexMatchFunctionTypeValue;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly DyScriptCompiler.Types.RecordTy compiledRegexRecordTypeValue;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly FSharpOption<DyScriptCompiler.Types.RecordMemberType> matchMemberOption;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly DyScriptCompiler.SemTree.Expression nullLiteralValue;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int reservedCount;

    /// <summary>
    /// Runs once, before the first use of any field. While it is still running, it reads fields
    /// back through TreeCompilerGenerator, and the initialising thread sees whatever has been
    /// assigned so far. So each property read must come after the assignment it depends on:
    /// toRecordType, for example, reads compiledRegexType, which is only set after the
    /// CompiledRegex lookup succeeds. Moving a read above its assignment would hand back null.
    /// </summary>
    static CompiledRegexCache()
    {
        // Set first because the null literal built at the end reads it through NO_POS.
        NoPos = DyScriptCompiler.SourcePosModule.noPos;
        compiledRegexTypeMemberOption = MapModule.TryFind<string, DyScriptCompiler.Module.DyModuleTypeMember>
                  ("CompiledRegex", DyScriptCompiler.DyModuleModule.RegexModule.types);

        FSharpOption<DyScriptCompiler.Module.DyModuleTypeMember> typeMember = DyScriptCompiler.TreeCompilerGenerator.CompiledRegexTypeMember;

        // A null option is None, meaning RegexModule.types has no entry under CompiledRegex.
        if (typeMember == null)
        {
            throw new Exception("CompiledRegex type not found in RegexModule");
        }

        // The found member's ty is the DynamicType given to the compiled local and to the compile
        // call's result.
        compiledRegexTypeValue = typeMember.Value.ty;
        compileFunctionMemberOption = MapModule.TryFind<string, DyScriptCompiler.Module.DyModuleMember>("compile", DyScriptCompiler.DyModuleModule.RegexModule.members);

        FSharpOption<DyScriptCompiler.Module.DyModuleMember> compileMember = DyScriptCompiler.TreeCompilerGenerator.CompileFunctionMember;

        if (compileMember == null)
        {
            throw new Exception("compile function not found in RegexModule");
        }

        compileRegexFunctionTypeValue = compileMember.Value.ty;
        // Depends on compiledRegexTypeValue having been assigned above.
        compiledRegexRecordTypeValue = DyScriptCompiler.Types.toRecordType(DyScriptCompiler.TreeCompilerGenerator.compiledRegexType);

        // If several members are named match, the first in the record's members list is the one
        // kept.
        matchMemberOption = ListModule.TryFind<DyScriptCompiler.Types.RecordMemberType>(
DyScriptCompiler.TreeCompilerGenerator.MatchMemberPredicate.Instance, DyScriptCompiler.TreeCompilerGenerator.CompiledRegexRecordType.members);

        FSharpOption<DyScriptCompiler.Types.RecordMemberType> matchMember = DyScriptCompiler.TreeCompilerGenerator.MatchMember;

        if (matchMember == null)
        {
            throw new Exception("match function not found in CompiledRegex type");
        }

        // This TypeInfo types the member access to match in generateRegexChecker.
        compiledRegexMatchFunctionTypeValue = matchMember.Value.TypeInfo;
        nullLiteralValue = new DyScriptCompiler.SemTree.Expression(DyScriptCompiler.SemTree.Expr.Null,
DyScriptCompiler.Types.DynamicType.Any, DyScriptCompiler.TreeCompilerGenerator.NO_POS);
    }
}
}
