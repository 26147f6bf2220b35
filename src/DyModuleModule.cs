/*
 * Gives the rest of the compiler named access to the built-in library. Every property is an
 * expression-bodied getter that reads its value from Build.BuiltinLibrary on each access, so
 * nothing is cached or computed here. Only the four modules (core, math, IO and regex) are public.
 * The types, type members, single members and member maps are internal. The one piece of logic is
 * mergeModules, which folds a list of DyModule values from left to right through the shared
 * ModuleMergeClosure.Instance, whose Invoke builds one combined module from two inputs.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Module;

namespace DyScriptCompiler;

/// <summary>
/// Exposes the built-in modules and their parts as read-only properties that forward to Build.BuiltinLibrary,
/// plus a helper that folds several modules into one.
/// </summary>
public static class DyModuleModule
{
    /// <summary>
    /// Because this is a getter rather than a field, a later read always sees whatever
    /// Build.BuiltinLibrary.StlSourcePos holds at that moment; no copy is kept in this class.
    /// </summary>
    internal static SourcePos no_position => Build.BuiltinLibrary.StlSourcePos;

    public static DyModule CoreModule => Build.BuiltinLibrary.CoreModule;

    /// <summary>
    /// The property names do not follow the library names, so read the right-hand side to know what
    /// each one returns. For example, TraitTypeValue returns IteratorTrait while TraitTypeAlias
    /// returns IterableTrait.
    /// </summary>
    internal static Types.ConstrainedType ConstrainedTypeValue => Build.BuiltinLibrary.AnyTypeParameter;

    internal static Types.TraitTy TraitTypeValue => Build.BuiltinLibrary.IteratorTrait;

    internal static Types.DynamicType DyTypeValue => Build.BuiltinLibrary.IteratorType;

    internal static Types.TraitTy TraitTypeAlias => Build.BuiltinLibrary.IterableTrait;

    internal static Types.RecordTy RecordTypeValue => Build.BuiltinLibrary.IndexRecord;

    internal static Types.DynamicType DyTypeAlias => Build.BuiltinLibrary.IndexRecordType;

    internal static Types.DeferredType DeferredTypeValue => Build.BuiltinLibrary.RangeIteratorDeferred;

    internal static Types.RecordTy RecordTypeAlias => Build.BuiltinLibrary.RangeRecord;

    internal static Types.DynamicType DyTypeSecondAlias => Build.BuiltinLibrary.RangeRecordType;

    internal static Types.RecordTy RecordTypeSecondAlias => Build.BuiltinLibrary.RangeIteratorRecord;

    internal static Types.RecordTy RecordTypeThirdAlias => Build.BuiltinLibrary.ListIteratorRecord;

    internal static Types.RecordTy RecordTypeFourthAlias => Build.BuiltinLibrary.MapIteratorRecord;

    internal static Types.DynamicType DyTypeThirdAlias => Build.BuiltinLibrary.IndexUnionType;

    /// <summary>
    /// Unlike its neighbours, this returns an F# list of DynamicType values (IndexTypes) rather
    /// than a single type.
    /// </summary>
    internal static FSharpList<Types.DynamicType> DyTypeListValue => Build.BuiltinLibrary.IndexTypes;

    /// <summary>
    /// The eight properties from TypeMemberValue through TypeMemberSeventhAlias each return one
    /// DyModuleTypeMember. The numbered suffixes only count declarations in this class.
    /// </summary>
    internal static DyModuleTypeMember TypeMemberValue => Build.BuiltinLibrary.IteratorTypeMember;

    internal static DyModuleTypeMember TypeMemberAlias => Build.BuiltinLibrary.RangeIteratorTypeMember;

    internal static DyModuleTypeMember TypeMemberSecondAlias => Build.BuiltinLibrary.RangeTypeMember;

    internal static DyModuleTypeMember TypeMemberThirdAlias => Build.BuiltinLibrary.IndexTypeMember;

    internal static DyModuleTypeMember TypeMemberFourthAlias => Build.BuiltinLibrary.ListIteratorTypeMember;

    internal static DyModuleTypeMember TypeMemberFifthAlias => Build.BuiltinLibrary.MapIteratorTypeMember;

    internal static DyModuleTypeMember TypeMemberSixthAlias => Build.BuiltinLibrary.MapTypeMember;

    internal static DyModuleTypeMember TypeMemberSeventhAlias => Build.BuiltinLibrary.ListTypeMember;

    /// <summary>
    /// The seventeen properties from ModuleMemberValue through ModuleMemberSixteenthAlias return
    /// the String* members in the order written here. Each returns a single DyModuleMember, not a
    /// map.
    /// </summary>
    internal static DyModuleMember ModuleMemberValue => Build.BuiltinLibrary.StringPadEnd;

    internal static DyModuleMember ModuleMemberAlias => Build.BuiltinLibrary.StringPadStart;

    internal static DyModuleMember ModuleMemberSecondAlias => Build.BuiltinLibrary.StringIndexOf;

    internal static DyModuleMember ModuleMemberThirdAlias => Build.BuiltinLibrary.StringContains;

    internal static DyModuleMember ModuleMemberFourthAlias => Build.BuiltinLibrary.StringEndsWith;

    internal static DyModuleMember ModuleMemberFifthAlias => Build.BuiltinLibrary.StringStartsWith;

    internal static DyModuleMember ModuleMemberSixthAlias => Build.BuiltinLibrary.StringReplace;

    internal static DyModuleMember ModuleMemberSeventhAlias => Build.BuiltinLibrary.StringSplit;

    internal static DyModuleMember ModuleMemberEighthAlias => Build.BuiltinLibrary.StringToUpper;

    internal static DyModuleMember ModuleMemberNinthAlias => Build.BuiltinLibrary.StringToLower;

    internal static DyModuleMember ModuleMemberTenthAlias => Build.BuiltinLibrary.StringTrimStart;

    internal static DyModuleMember ModuleMemberEleventhAlias => Build.BuiltinLibrary.StringTrimEnd;

    internal static DyModuleMember ModuleMemberTwelfthAlias => Build.BuiltinLibrary.StringTrim;

    internal static DyModuleMember ModuleMemberThirteenthAlias => Build.BuiltinLibrary.StringRepeat;

    internal static DyModuleMember ModuleMemberFourteenthAlias => Build.BuiltinLibrary.StringConcat;

    internal static DyModuleMember ModuleMemberFifteenthAlias => Build.BuiltinLibrary.StringLength;

    internal static DyModuleMember ModuleMemberSixteenthAlias => Build.BuiltinLibrary.StringEquals;

    /// <summary>
    /// This and the other Map-suffixed properties return FSharpMap values keyed by string. Library
    /// names starting with Map further down, such as MapValues and MapKeys, are single members, not
    /// maps.
    /// </summary>
    internal static FSharpMap<string, DyModuleMember> ModuleMemberMapValue => Build.BuiltinLibrary.RangeMemberMap;

    internal static DyModuleMember ModuleMemberSeventeenthAlias => Build.BuiltinLibrary.RangeIteratorMember;

    internal static FSharpMap<string, DyModuleMember> ModuleMemberMapAlias => Build.BuiltinLibrary.ListMemberMap;

    internal static DyModuleMember ModuleMemberEighteenthAlias => Build.BuiltinLibrary.MapIteratorMethod;

    internal static DyModuleMember ModuleMemberNineteenthAlias => Build.BuiltinLibrary.MapValues;

    internal static DyModuleMember ModuleMemberTwentiethAlias => Build.BuiltinLibrary.MapKeys;

    internal static DyModuleMember ModuleMemberTwentyFirstAlias => Build.BuiltinLibrary.MapLength;

    internal static DyModuleMember ModuleMemberTwentySecondAlias => Build.BuiltinLibrary.MapRemove;

    internal static DyModuleMember ModuleMemberTwentyThirdAlias => Build.BuiltinLibrary.MapPut;

    internal static DyModuleMember ModuleMemberTwentyFourthAlias => Build.BuiltinLibrary.MapGet;

    /// <summary>
    /// This returns the whole GlobalFunctionMap. LenFunction, StrFunction, AssertFunction and
    /// PrintlnFunction get their own properties further down.
    /// </summary>
    internal static FSharpMap<string, DyModuleMember> ModuleMemberSecondMapAlias => Build.BuiltinLibrary.GlobalFunctionMap;

    internal static DyModuleMember ModuleMemberTwentyFifthAlias => Build.BuiltinLibrary.ListIteratorMethod;

    internal static DyModuleMember ModuleMemberTwentySixthAlias => Build.BuiltinLibrary.ListFilter;

    internal static DyModuleMember ModuleMemberTwentySeventhAlias => Build.BuiltinLibrary.ListMap;

    internal static DyModuleMember ModuleMemberTwentyEighthAlias => Build.BuiltinLibrary.ListSlice;

    internal static DyModuleMember ModuleMemberTwentyNinthAlias => Build.BuiltinLibrary.ListInsert;

    internal static DyModuleMember ModuleMemberThirtiethAlias => Build.BuiltinLibrary.ListConcat;

    internal static DyModuleMember ModuleMemberThirtyFirstAlias => Build.BuiltinLibrary.ListClear;

    internal static DyModuleMember ModuleMemberThirtySecondAlias => Build.BuiltinLibrary.ListLength;

    internal static DyModuleMember ModuleMemberThirtyThirdAlias => Build.BuiltinLibrary.ListRemove;

    internal static DyModuleMember ModuleMemberThirtyFourthAlias => Build.BuiltinLibrary.ListAdd;

    internal static DyModuleMember ModuleMemberThirtyFifthAlias => Build.BuiltinLibrary.ListSet;

    internal static DyModuleMember ModuleMemberThirtySixthAlias => Build.BuiltinLibrary.ListGet;

    internal static DyModuleMember ModuleMemberThirtySeventhAlias => Build.BuiltinLibrary.LenFunction;

    internal static DyModuleMember ModuleMemberThirtyEighthAlias => Build.BuiltinLibrary.StrFunction;

    internal static DyModuleMember ModuleMemberThirtyNinthAlias => Build.BuiltinLibrary.AssertFunction;

    internal static DyModuleMember ModuleMemberFortiethAlias => Build.BuiltinLibrary.PrintlnFunction;

    /// <summary>
    /// The list, map and range *Next members are grouped here, apart from their iterator method and
    /// record properties declared above.
    /// </summary>
    internal static DyModuleMember ModuleMemberFortyFirstAlias => Build.BuiltinLibrary.ListIteratorNext;

    internal static DyModuleMember ModuleMemberFortySecondAlias => Build.BuiltinLibrary.MapIteratorNext;

    internal static DyModuleMember ModuleMemberFortyThirdAlias => Build.BuiltinLibrary.RangeIteratorNext;

    /// <summary>
    /// MathModule is public, while its member map and MathAbs follow as internal properties.
    /// </summary>
    public static DyModule MathModule => Build.BuiltinLibrary.MathModule;

    internal static FSharpMap<string, DyModuleMember> ModuleMemberThirdMapAlias => Build.BuiltinLibrary.MathMemberMap;

    internal static DyModuleMember ModuleMemberFortyFourthAlias => Build.BuiltinLibrary.MathAbs;

    /// <summary>
    /// No IO members are exposed one by one here. The regex module, by contrast, has its
    /// compiled-regex record and two members below.
    /// </summary>
    public static DyModule IOModule => Build.BuiltinLibrary.IoModule;

    public static DyModule RegexModule => Build.BuiltinLibrary.RegexModule;

    internal static Types.RecordTy RecordTypeFifthAlias => Build.BuiltinLibrary.CompiledRegexRecord;

    internal static DyModuleMember ModuleMemberFortyFifthAlias => Build.BuiltinLibrary.RegexFind;

    internal static DyModuleMember ModuleMemberFortySixthAlias => Build.BuiltinLibrary.RegexMatch;

    /// <summary>
    /// The list must not be empty, because ListModule.Head throws on an empty list. With one module
    /// the tail is empty, so Fold returns that module itself without any merge step. With [a; b; c]
    /// the result is Invoke(Invoke(a, b), c).
    /// </summary>
    public static DyModule mergeModules(FSharpList<DyModule> modules)
    {
        // The head is the seed and only the tail is folded. This keeps the first module's name in
        // the result, because each merge step copies name from its left argument.
        return ListModule.Fold<DyModule, DyModule>(ModuleMergeClosure.Instance,
                                                   ListModule.Head<DyModule>(modules),
                                                   ListModule.Tail<DyModule>(modules));
    }

    /// <summary>
    /// Deriving from OptimizedClosures.FSharpFunc lets Fold call the two-argument Invoke directly,
    /// instead of applying a curried function one argument at a time.
    /// </summary>
    internal sealed class ModuleMergeClosure : OptimizedClosures.FSharpFunc<DyModule, DyModule, DyModule>
    {
        /// <summary>
        /// The class has no fields, so this single instance is reused by every mergeModules call.
        /// </summary>
        internal static readonly ModuleMergeClosure Instance = new ModuleMergeClosure();

        public override DyModule Invoke(DyModule x, DyModule y)
        {
            // name comes from x alone, so y's name is dropped. The types and members maps are combined
            // with MapAux.union, and when both modules define the same key, the kept entry depends
            // on that function. The dependencies lists are concatenated with x's entries first, and
            // duplicates are not removed. For example, ["a"] merged with ["a"; "b"] gives ["a";
            // "a"; "b"]. Because Fold feeds the growing result back in as x, the final dependencies list
            // follows the order of the input modules.
            return new DyModule(x.name,
                                MapAux.union<string, DyModuleTypeMember>(x.types, y.types),
                                MapAux.union<string, DyModuleMember>(x.members, y.members),
                                Microsoft.FSharp.Core.Operators.op_Append<string>(x.dependencies, y.dependencies));
        }
    }
}
