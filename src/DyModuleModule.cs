using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

/// <summary>
/// Exposes the built-in modules and their parts as read-only properties that forward to Build.vo,
/// plus a helper that folds several modules into one.
/// </summary>
public static class DyModuleModule
{
    internal static SourcePos no_position => Build.vo.bdj;

    /// <summary>
    /// Public entry points for the built-in modules are CoreModule, MathModule, IOModule and
    /// RegexModule; the internal properties expose their parts to the rest of the compiler.
    /// </summary>
    public static DyModule CoreModule => Build.vo.bdk;

    internal static Types.ConstrainedType ConstrainedTypeValue => Build.vo.bdl;

    internal static Types.TraitTy TraitTypeValue => Build.vo.bdm;

    internal static Types.DynamicType DyTypeValue => Build.vo.bdn;

    internal static Types.TraitTy TraitTypeAlias => Build.vo.bdo;

    internal static Types.RecordTy RecordTypeValue => Build.vo.bdp;

    internal static Types.DynamicType DyTypeAlias => Build.vo.bdq;

    internal static Types.DeferredType DeferredTypeValue => Build.vo.bdr;

    internal static Types.RecordTy RecordTypeAlias => Build.vo.bds;

    internal static Types.DynamicType DyTypeSecondAlias => Build.vo.bdt;

    internal static Types.RecordTy RecordTypeSecondAlias => Build.vo.bdu;

    internal static Types.RecordTy RecordTypeThirdAlias => Build.vo.bdv;

    internal static Types.RecordTy RecordTypeFourthAlias => Build.vo.bdw;

    internal static Types.DynamicType DyTypeThirdAlias => Build.vo.bdx;

    internal static FSharpList<Types.DynamicType> DyTypeListValue => Build.vo.bdy;

    internal static DyModuleTypeMember TypeMemberValue => Build.vo.bdz;

    internal static DyModuleTypeMember TypeMemberAlias => Build.vo.bea;

    internal static DyModuleTypeMember TypeMemberSecondAlias => Build.vo.beb;

    internal static DyModuleTypeMember TypeMemberThirdAlias => Build.vo.bec;

    internal static DyModuleTypeMember TypeMemberFourthAlias => Build.vo.bed;

    internal static DyModuleTypeMember TypeMemberFifthAlias => Build.vo.bee;

    internal static DyModuleTypeMember TypeMemberSixthAlias => Build.vo.bef;

    internal static DyModuleTypeMember TypeMemberSeventhAlias => Build.vo.beg;

    internal static DyModuleMember ModuleMemberValue => Build.vo.beh;

    internal static DyModuleMember ModuleMemberAlias => Build.vo.bei;

    internal static DyModuleMember ModuleMemberSecondAlias => Build.vo.bej;

    internal static DyModuleMember ModuleMemberThirdAlias => Build.vo.bek;

    internal static DyModuleMember ModuleMemberFourthAlias => Build.vo.bel;

    internal static DyModuleMember ModuleMemberFifthAlias => Build.vo.bem;

    internal static DyModuleMember ModuleMemberSixthAlias => Build.vo.ben;

    internal static DyModuleMember ModuleMemberSeventhAlias => Build.vo.beo;

    internal static DyModuleMember ModuleMemberEighthAlias => Build.vo.bep;

    internal static DyModuleMember ModuleMemberNinthAlias => Build.vo.beq;

    internal static DyModuleMember ModuleMemberTenthAlias => Build.vo.ber;

    internal static DyModuleMember ModuleMemberEleventhAlias => Build.vo.bes;

    internal static DyModuleMember ModuleMemberTwelfthAlias => Build.vo.bet;

    internal static DyModuleMember ModuleMemberThirteenthAlias => Build.vo.beu;

    internal static DyModuleMember ModuleMemberFourteenthAlias => Build.vo.bev;

    internal static DyModuleMember ModuleMemberFifteenthAlias => Build.vo.bew;

    internal static DyModuleMember ModuleMemberSixteenthAlias => Build.vo.bex;

    internal static FSharpMap<string, DyModuleMember> ModuleMemberMapValue => Build.vo.bey;

    internal static DyModuleMember ModuleMemberSeventeenthAlias => Build.vo.bez;

    internal static FSharpMap<string, DyModuleMember> ModuleMemberMapAlias => Build.vo.bfa;

    internal static DyModuleMember ModuleMemberEighteenthAlias => Build.vo.bfb;

    internal static DyModuleMember ModuleMemberNineteenthAlias => Build.vo.bfc;

    internal static DyModuleMember ModuleMemberTwentiethAlias => Build.vo.bfd;

    internal static DyModuleMember ModuleMemberTwentyFirstAlias => Build.vo.bfe;

    internal static DyModuleMember ModuleMemberTwentySecondAlias => Build.vo.bff;

    internal static DyModuleMember ModuleMemberTwentyThirdAlias => Build.vo.bfg;

    internal static DyModuleMember ModuleMemberTwentyFourthAlias => Build.vo.bfh;

    internal static FSharpMap<string, DyModuleMember> ModuleMemberSecondMapAlias => Build.vo.bfi;

    internal static DyModuleMember ModuleMemberTwentyFifthAlias => Build.vo.bfj;

    internal static DyModuleMember ModuleMemberTwentySixthAlias => Build.vo.bfk;

    internal static DyModuleMember ModuleMemberTwentySeventhAlias => Build.vo.bfl;

    internal static DyModuleMember ModuleMemberTwentyEighthAlias => Build.vo.bfm;

    internal static DyModuleMember ModuleMemberTwentyNinthAlias => Build.vo.bfn;

    internal static DyModuleMember ModuleMemberThirtiethAlias => Build.vo.bfo;

    internal static DyModuleMember ModuleMemberThirtyFirstAlias => Build.vo.bfp;

    internal static DyModuleMember ModuleMemberThirtySecondAlias => Build.vo.bfq;

    internal static DyModuleMember ModuleMemberThirtyThirdAlias => Build.vo.bfr;

    internal static DyModuleMember ModuleMemberThirtyFourthAlias => Build.vo.bfs;

    internal static DyModuleMember ModuleMemberThirtyFifthAlias => Build.vo.bft;

    internal static DyModuleMember ModuleMemberThirtySixthAlias => Build.vo.bfu;

    internal static DyModuleMember ModuleMemberThirtySeventhAlias => Build.vo.bfv;

    internal static DyModuleMember ModuleMemberThirtyEighthAlias => Build.vo.bfw;

    internal static DyModuleMember ModuleMemberThirtyNinthAlias => Build.vo.bfx;

    internal static DyModuleMember ModuleMemberFortiethAlias => Build.vo.bfy;

    internal static DyModuleMember ModuleMemberFortyFirstAlias => Build.vo.bfz;

    internal static DyModuleMember ModuleMemberFortySecondAlias => Build.vo.bga;

    internal static DyModuleMember ModuleMemberFortyThirdAlias => Build.vo.bgb;

    public static DyModule MathModule => Build.vo.bgc;

    internal static FSharpMap<string, DyModuleMember> ModuleMemberThirdMapAlias => Build.vo.bgd;

    internal static DyModuleMember ModuleMemberFortyFourthAlias => Build.vo.bge;

    public static DyModule IOModule => Build.vo.bgf;

    public static DyModule RegexModule => Build.vo.bgg;

    internal static Types.RecordTy RecordTypeFifthAlias => Build.vo.bgh;

    internal static DyModuleMember ModuleMemberFortyFifthAlias => Build.vo.bgi;

    internal static DyModuleMember ModuleMemberFortySixthAlias => Build.vo.bgj;

    /// <summary>
    /// Merges modules left to right, so the result is ((m1 + m2) + m3) and so on. The list must not
    /// be empty, because ListModule.Head throws on an empty list. A single-element list returns
    /// that module unchanged, since folding over an empty tail returns the seed.
    /// </summary>
    public static DyModule mergeModules(FSharpList<DyModule> modules)
    {
        // The head is the seed and only the tail is folded. This keeps the first module's agp in
        // the result, because each merge step copies agp from its left argument.
        return ListModule.Fold<DyModule, DyModule>(ModuleMergeClosure.Instance,
                                                   ListModule.Head<DyModule>(modules),
                                                   ListModule.Tail<DyModule>(modules));
    }

    /// <summary>
    /// Two-argument closure deriving from OptimizedClosures.FSharpFunc, so ListModule.Fold can
    /// invoke it with both arguments at once instead of through curried calls.
    /// </summary>
    internal sealed class ModuleMergeClosure : OptimizedClosures.FSharpFunc<DyModule, DyModule, DyModule>
    {
        /// <summary>
        /// Stateless, so one shared instance serves every merge.
        /// </summary>
        internal static readonly ModuleMergeClosure Instance = new ModuleMergeClosure();

        /// <summary>
        /// x is the module built so far and y is the next module in the list.
        /// </summary>
        public override DyModule Invoke(DyModule x, DyModule y)
        {
            // agp comes from x alone, so y's agp is dropped. The agq and agr tables are combined
            // with MapAux.union, and when both modules define the same key, the kept entry depends
            // on that function. The ags lists are concatenated with x's entries first, and
            // duplicates are not removed. For example, ["a"] merged with ["a"; "b"] gives ["a";
            // "a"; "b"]. Because Fold feeds the growing result back in as x, the final ags list
            // follows the order of the input modules.
            return new DyModule(x.agp,
                                MapAux.union<string, DyModuleTypeMember>(x.agq, y.agq),
                                MapAux.union<string, DyModuleMember>(x.agr, y.agr),
                                Operators.op_Append<string>(x.ags, y.ags));
        }
    }
}
