/*
 * Holds helpers for the semantic analysis pass. They cover ordering, hashing and equality for the
 * four cases of BinaryOpTypeSwitch, and building typed call and member-access nodes for module
 * members. They also infer the type a statement list returns, plus a few small lookups and
 * literal-type mappings. stlcallWithTypeParams and CoreMemberSignatureWithTypeParams both find a
 * member in a module's member map, bind its generic parameters with
 * Types.substituteGenericTypeParameter, and name it in the qualified "module::name" form.
 * returnSemantics maps each statement through StatementReturnMapper and keeps only the last
 * result, while blockReturnType calls returnSemantics on nested loop and branch bodies. Mutable
 * state such as warnings and discovered dynamic types lives in FSharpRef cells that callers pass
 * in and that the collector and resolver objects hold.
 */
using System;
using static DyScriptCompiler.Module;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class SemanticAnalysis
    {
        /// <summary>
        /// Position given to nodes that have no source position of their own, such as a call with
        /// no arguments or a field-access node; it is read from Build.ModuleDefaults on every
        /// access rather than stored here.
        /// </summary>
        internal static SourcePos dummy_pos
        {
            get
            {
                return Build.ModuleDefaults.DefaultPos;
            }
        }

        /// <summary>
        /// The module that CoreMemberSignature and CoreMemberSignatureWithTypeParams search; it is
        /// fetched from Build.ModuleDefaults on every read, so both lookups see whatever that
        /// default currently holds.
        /// </summary>
        internal static DyModule CORE_MODULE
        {
            get
            {
                return Build.ModuleDefaults.CoreModule;
            }
        }

        internal static int CompareBinaryOps(
          SemanticAnalysis.BinaryOpTypeSwitch @this,
          SemanticAnalysis.BinaryOpTypeSwitch obj,
          Unit unitVar)
        {
            // The generic comparer is handed to every nested CompareTo so that types, expressions
            // and operators inside the cases are compared structurally rather than by reference.
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop)obj;
                Types.DynamicType dyTy1 = validBinop1.item;
                Types.DynamicType dyTy2 = validBinop2.item;
                return dyTy1.CompareTo((object)dyTy2, genericComparer);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour)obj;
                SemTree.Expression expression1 = behaviourWithBehaviour1.item;
                SemTree.Expression expression2 = behaviourWithBehaviour2.item;
                return expression1.CompareTo((object)expression2, genericComparer);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull)obj;
                // The string is compared ordinally before the type, so only a tie on the string
                // reaches the type comparison; for example "a" against "b" is negative whatever
                // the two types are.
                int num1 = string.CompareOrdinal(validBinopNotNull1.item1, validBinopNotNull2.item1);
                if (num1 != 0)
                    return num1;
                Types.DynamicType dyTy3 = validBinopNotNull1.item2;
                Types.DynamicType dyTy4 = validBinopNotNull2.item2;
                return dyTy3.CompareTo((object)dyTy4, genericComparer);
            }
            // Anything that is not one of the three cases tested above is taken to be
            // InvalidBinop; its three fields are compared in order item1, item2, item3, and the
            // first non-zero result wins.
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop1 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)@this;
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)obj;
            Types.DynamicType dyTy5 = invalidBinop1.item1;
            Types.DynamicType dyTy6 = invalidBinop2.item1;
            int num2 = dyTy5.CompareTo((object)dyTy6, genericComparer);
            if (num2 != 0)
                return num2;
            Types.DynamicType dyTy7 = invalidBinop1.item2;
            Types.DynamicType dyTy8 = invalidBinop2.item2;
            int num3 = dyTy7.CompareTo((object)dyTy8, genericComparer);
            if (num3 != 0)
                return num3;
            Operators.BinaryOperator binaryOperator1 = invalidBinop1.item3;
            Operators.BinaryOperator binaryOperator2 = invalidBinop2.item3;
            return binaryOperator1.CompareTo((object)binaryOperator2, genericComparer);
        }

        /// <summary>
        /// Same field order and same-case precondition as CompareBinaryOps, but the caller's
        /// comparer is threaded into every nested comparison instead of the generic one.
        /// </summary>
        internal static int CompareBinaryOpsWithComparer(
          IComparer comp,
          SemanticAnalysis.BinaryOpTypeSwitch @this,
          SemanticAnalysis.BinaryOpTypeSwitch objTemp,
          Unit unitVar)
        {
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop)objTemp;
                Types.DynamicType dyTy1 = validBinop1.item;
                Types.DynamicType dyTy2 = validBinop2.item;
                return dyTy1.CompareTo((object)dyTy2, comp);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour)objTemp;
                SemTree.Expression expression1 = behaviourWithBehaviour1.item;
                SemTree.Expression expression2 = behaviourWithBehaviour2.item;
                return expression1.CompareTo((object)expression2, comp);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull)objTemp;
                int num1 = string.CompareOrdinal(validBinopNotNull1.item1, validBinopNotNull2.item1);
                if (num1 != 0)
                    return num1;
                Types.DynamicType dyTy3 = validBinopNotNull1.item2;
                Types.DynamicType dyTy4 = validBinopNotNull2.item2;
                return dyTy3.CompareTo((object)dyTy4, comp);
            }
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop1 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)@this;
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)objTemp;
            Types.DynamicType dyTy5 = invalidBinop1.item1;
            Types.DynamicType dyTy6 = invalidBinop2.item1;
            int num2 = dyTy5.CompareTo((object)dyTy6, comp);
            if (num2 != 0)
                return num2;
            Types.DynamicType dyTy7 = invalidBinop1.item2;
            Types.DynamicType dyTy8 = invalidBinop2.item2;
            int num3 = dyTy7.CompareTo((object)dyTy8, comp);
            if (num3 != 0)
                return num3;
            Operators.BinaryOperator binaryOperator1 = invalidBinop1.item3;
            Operators.BinaryOperator binaryOperator2 = invalidBinop2.item3;
            return binaryOperator1.CompareTo((object)binaryOperator2, comp);
        }

        /// <summary>
        /// Seeds hashCode with the case index (0 to 3) and folds in each field as hashCode =
        /// constant + (fieldHash + (hashCode &lt;&lt; 6) + (hashCode &gt;&gt; 2)). Because the seed
        /// differs per case, equal field hashes in different cases still give different results.
        /// </summary>
        internal static int GetBinaryOpHashCode(
          IEqualityComparer comp,
          SemanticAnalysis.BinaryOpTypeSwitch @this,
          Unit unitVar)
        {
            int hashCode = 0;
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop)
            {
                hashCode = 0;
                // With seed 0 both shifts yield 0, so the result is simply -1640531527 plus the
                // item's hash; compare the next case, where seed 1 adds (1 << 6) + (1 >> 2) = 64
                // to the same sum.
                hashCode = -1640531527 + (validBinop.item.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
                return hashCode;
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour)
            {
                hashCode = 1;
                hashCode = -1640531527 + (behaviourWithBehaviour.item.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
                return hashCode;
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull)
            {
                hashCode = 2;
                // The type (item2) is folded in before the string (item1), the reverse of the
                // comparison order. The string uses its own GetHashCode rather than comp, and a
                // null string counts as 0.
                hashCode = -1640531527 + (validBinopNotNull.item2.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
                int num = -1640531527;
                string obj = validBinopNotNull.item1;
                int hashCode1;
                if (obj == null)
                {
                    hashCode1 = 0;
                }
                else
                {
                    hashCode1 = obj.GetHashCode();
                }

                hashCode = num + (hashCode1 + ((hashCode << 6) + (hashCode >> 2)));
                return hashCode;
            }
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)@this;
            hashCode = 3;
            // The fields are folded in as item3, item2, item1; each step shifts the running value,
            // so changing this order changes every InvalidBinop hash.
            hashCode = -1640531527 + (invalidBinop.item3.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
            hashCode = -1640531527 + (invalidBinop.item2.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
            hashCode = -1640531527 + (invalidBinop.item1.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
            return hashCode;
        }

        internal static bool EqualBinaryOpsWithComparer(
          SemanticAnalysis.BinaryOpTypeSwitch @this,
          SemanticAnalysis.BinaryOpTypeSwitch obj,
          IEqualityComparer comp,
          Unit unitVar)
        {
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop)obj;
                Types.DynamicType dyTy1 = validBinop1.item;
                Types.DynamicType dyTy2 = validBinop2.item;
                return dyTy1.Equals(dyTy2, comp);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour)obj;
                SemTree.Expression expression1 = behaviourWithBehaviour1.item;
                SemTree.Expression expression2 = behaviourWithBehaviour2.item;
                return expression1.Equals(expression2, comp);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull)obj;
                // string.Equals here is ordinal and treats two nulls as equal, so the string must
                // match exactly before the type is compared.
                bool flag1 = string.Equals(validBinopNotNull1.item1, validBinopNotNull2.item1);
                if (!flag1)
                    return false;
                Types.DynamicType dyTy3 = validBinopNotNull1.item2;
                Types.DynamicType dyTy4 = validBinopNotNull2.item2;
                return dyTy3.Equals(dyTy4, comp);
            }
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop1 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)@this;
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)obj;
            Types.DynamicType dyTy5 = invalidBinop1.item1;
            Types.DynamicType dyTy6 = invalidBinop2.item1;
            bool flag2 = dyTy5.Equals(dyTy6, comp);
            if (!flag2)
                return false;
            Types.DynamicType dyTy7 = invalidBinop1.item2;
            Types.DynamicType dyTy8 = invalidBinop2.item2;
            bool flag3 = dyTy7.Equals(dyTy8, comp);
            if (!flag3)
                return false;
            Operators.BinaryOperator binaryOperator1 = invalidBinop1.item3;
            Operators.BinaryOperator binaryOperator2 = invalidBinop2.item3;
            return binaryOperator1.Equals(binaryOperator2, comp);
        }

        /// <summary>
        /// Equality without a caller comparer: a null obj gives false, and differing case tags give
        /// false before any field is read.
        /// </summary>
        internal static bool EqualBinaryOps(
          SemanticAnalysis.BinaryOpTypeSwitch @this,
          SemanticAnalysis.BinaryOpTypeSwitch obj,
          Unit unitVar)
        {
            if (obj == null)
            {
                return false;
            }

            // Comparing tags first means obj has the same case as @this by the time a branch casts
            // it, so the casts below succeed.
            int tag1 = @this._tag;
            int tag2 = obj._tag;
            if (tag1 != tag2)
                return false;
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop validBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinop)obj;
                Types.DynamicType dyTy1 = validBinop1.item;
                Types.DynamicType dyTy2 = validBinop2.item;
                // F# structural equality is used for each field, so two distinct DynamicType
                // objects with the same structure count as equal.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(dyTy1, dyTy2);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour behaviourWithBehaviour2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopWithBehaviour)obj;
                SemTree.Expression expression1 = behaviourWithBehaviour1.item;
                SemTree.Expression expression2 = behaviourWithBehaviour2.item;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SemTree.Expression>(expression1, expression2);
            }
            if (@this is SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull1)
            {
                SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull validBinopNotNull2 = (SemanticAnalysis.BinaryOpTypeSwitch.ValidBinopNotNull)obj;
                bool flag1 = string.Equals(validBinopNotNull1.item1, validBinopNotNull2.item1);
                if (!flag1)
                    return false;
                Types.DynamicType dyTy3 = validBinopNotNull1.item2;
                Types.DynamicType dyTy4 = validBinopNotNull2.item2;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(dyTy3, dyTy4);
            }
            // Reached only for InvalidBinop, since the tag check rules out a mismatch; all three
            // fields must be equal, checked in order item1, item2, item3.
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop1 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)@this;
            SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop invalidBinop2 = (SemanticAnalysis.BinaryOpTypeSwitch.InvalidBinop)obj;
            Types.DynamicType dyTy5 = invalidBinop1.item1;
            Types.DynamicType dyTy6 = invalidBinop2.item1;
            bool flag2 = LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(dyTy5, dyTy6);
            if (!flag2)
                return false;
            Types.DynamicType dyTy7 = invalidBinop1.item2;
            Types.DynamicType dyTy8 = invalidBinop2.item2;
            bool flag3 = LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(dyTy7, dyTy8);
            if (!flag3)
                return false;
            Operators.BinaryOperator binaryOperator1 = invalidBinop1.item3;
            Operators.BinaryOperator binaryOperator2 = invalidBinop2.item3;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Operators.BinaryOperator>(binaryOperator1, binaryOperator2);
        }

        /// <summary>
        /// A call of member `name` of `module` on args, reached through the qualified name
        /// "module::name" (for the core module, "core::String@concat"). The member's generic
        /// parameters are bound from typeParams first, so List@iterator with T = Int32 returns a
        /// ListIterator over Int32. MapModule.Find throws when the module has no such member.
        /// Both nodes take the first argument's position, or dummy_pos when there is none.
        /// </summary>
        internal static SemTree.Expression stlcallWithTypeParams(string name, FSharpList<SemTree.Expression> args, DyModule module, FSharpMap<string, Types.DynamicType> typeParams)
        {
            // The member is looked up by its bare name in the given module's member map; the
            // qualified "module::name" form is built only for the variable node below.
            DyModuleMember member = MapModule.Find<string, DyModuleMember>(name, module.members);
            // Generic parameters in the member's declared type are replaced from typeParams, so
            // the callee and the call result carry concrete types where bindings exist.
            Types.DynamicType memberType = Types.substituteGenericTypeParameter(typeParams, member.ty);
            // The first argument's position is shared by the callee and the call node; a call with
            // no arguments falls back to dummy_pos.
            SourcePos pos = args.IsEmpty ? dummy_pos : args.Head.position;
            // The callee is a variable named "module::name" whose type is the full substituted
            // member type, so later stages see a call through a qualified variable, not a special
            // node.
            SemTree.Expression callee = new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable(module.name + "::" + name, pos)), memberType, pos);
            // The call node's type is the return type of the substituted member type, which
            // Types.toFunType treats as a function type.
            return new SemTree.Expression(SemTree.Expr.NewFunctionCall(callee, args), Types.toFunType(memberType).RetType, pos);
        }

        /// <summary>
        /// The type of core member `name` (e.g. "String@trim") and the qualified name a variable
        /// reaches it by ("core::String@trim"). MapModule.Find throws for a name the core module
        /// lacks.
        /// </summary>
        internal static Tuple<FSharpOption<Types.DynamicType>, string> CoreMemberSignature(string name)
        {
            // Passes an empty binding list, so the member type comes back as declared, with no
            // generic parameter substituted.
            return CoreMemberSignatureWithTypeParams(name, FSharpList<Tuple<string, Types.DynamicType>>.Empty);
        }

        /// <summary>
        /// CoreMemberSignature with the member type's generic parameters bound from typeParams,
        /// e.g. T bound to a list's element type.
        /// </summary>
        internal static Tuple<FSharpOption<Types.DynamicType>, string> CoreMemberSignatureWithTypeParams(string name, FSharpList<Tuple<string, Types.DynamicType>> typeParams)
        {
            DyModuleMember member = MapModule.Find<string, DyModuleMember>(name, CORE_MODULE.members);
            // typeParams is turned into a map first; if a name appears twice, the later entry
            // replaces the earlier one, as F# Map.ofList does.
            Types.DynamicType memberType = Types.substituteGenericTypeParameter(MapModule.OfList<string, Types.DynamicType>(typeParams), member.ty);
            // The type is always wrapped in Some, so callers of either signature function never
            // receive None from this path.
            return new Tuple<FSharpOption<Types.DynamicType>, string>(FSharpOption<Types.DynamicType>.Some(memberType), CORE_MODULE.name + "::" + name);
        }

        /// <summary>
        /// Builds a member-access node for a record field. A non-record expression throws with the
        /// message "Field access on non-record type". The new node's type is the field's TypeInfo,
        /// and its position is dummy_pos, not the position of expr.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static SemTree.Expression fieldAccess(SemTree.Expression expr, string field)
        {
            Types.DynamicType dyTy = expr.type;
            if (!(dyTy is Types.DynamicType.Record record))
                throw new Exception("Field access on non-record type");
            Types.RecordTy recordTy = record.item;
            // TryFind returns the first member accepted by FieldNameMatcher, and a null option
            // means no member matched.
            FSharpOption<Types.RecordMemberType> fsharpOption = ListModule.TryFind<Types.RecordMemberType>(new FieldNameMatcher(field), recordTy.members);
            if (fsharpOption != null)
            {
                Types.RecordMemberType recordMemberType = fsharpOption.Value;
                return new SemTree.Expression(SemTree.Expr.NewMemberAccess(expr, field), recordMemberType.TypeInfo, SemanticAnalysis.dummy_pos);
            }
            // For a missing field this fails through a formatted failwith message holding the
            // field name and the record's qualifiedName, and returns nothing.
            FSharpFunc<string, FSharpFunc<string, SemTree.Expression>> fsharpFunc1 = PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, FSharpFunc<string, SemTree.Expression>>, SemTree.Expression>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, SemTree.Expression>>, Unit, string, SemTree.Expression, Tuple<string, string>>("Field '%s' not found in record type %s"));
            // The format's two %s slots take the field name and then the record's qualifiedName,
            // in that order.
            return FSharpFunc<string, string>.InvokeFast<SemTree.Expression>(new CurriedExpressionFactory(fsharpFunc1), field, recordTy.qualifiedName);
        }

        /// <summary>
        /// Gives a list of expressions one type: none gives Unit, one gives that expression's type,
        /// and two or more give a TupleType in list order. For example, an Int32 and a Real64
        /// expression give TupleType [Int32; Real64].
        /// </summary>
        internal static Types.DynamicType exprsTy(FSharpList<SemTree.Expression> es)
        {
            FSharpList<Types.DynamicType> fsharpList = ListModule.Map<SemTree.Expression, Types.DynamicType>(SemanticAnalysis.ExpressionTypeMapper.Instance, es);
            FSharpList<Types.DynamicType> dyTys = fsharpList;
            // On an F# list a null tail marks the empty list, so this branch is the
            // zero-expression case; the next test finds a list whose single element is followed by
            // the empty list.
            if (dyTys.TailOrNull == null)
                return Types.DynamicType.Unit;
            if (dyTys.TailOrNull.TailOrNull == null)
                return dyTys.HeadOrDefault;
            return Types.DynamicType.NewTupleType(dyTys);
        }

        /// <summary>
        /// Classifies one statement as returning on every path (AlwaysReturns) or only on some
        /// (ConditionalReturns), each with a type. Loops and an if without an else are conditional,
        /// while an if with an else, a return, and any other statement count as always returning.
        /// </summary>
        internal static SemanticAnalysis.ReturnSemantics blockReturnType(SemTree.Stat _arg1)
        {
            if (_arg1 is SemTree.Stat.WhileStatement whileStatement)
            {
                FSharpList<SemTree.Statement> statements1 = whileStatement.item2;
                // A while body may run zero times, so whatever its body returns is recorded only
                // as a conditional return.
                return SemanticAnalysis.ReturnSemantics.NewConditionalReturns(returnSemantics(statements1));
            }
            if (_arg1 is SemTree.Stat.ForEachItemStatement eachItemStatement)
            {
                FSharpList<SemTree.Statement> statements2 = eachItemStatement.item4;
                // The same reasoning applies to a for-each loop: its body (item4) may never run,
                // so its return type is conditional.
                return SemanticAnalysis.ReturnSemantics.NewConditionalReturns(returnSemantics(statements2));
            }
            if (_arg1 is SemTree.Stat.IfStatement ifStatement)
            {
                FSharpList<SemTree.Statement> statements3 = ifStatement.item2;
                FSharpOption<FSharpList<SemTree.Statement>> elifs = ifStatement.item3;
                Types.DynamicType dyTy1 = returnSemantics(statements3);
                // Without an else branch the if may fall through, so the then-branch type is only
                // conditional.
                if (elifs == null)
                    return SemanticAnalysis.ReturnSemantics.NewConditionalReturns(dyTy1);
                FSharpOption<FSharpList<SemTree.Statement>> fsharpOption1 = elifs;
                FSharpList<SemTree.Statement> statements4 = fsharpOption1.Value;
                // returnSemantics yields Unit for a branch whose last statement does not always
                // return, so an if/else with one returning branch compares that type against Unit.
                Types.DynamicType dyTy2 = returnSemantics(statements4);
                // Types.assignable is tried with the then-branch type first and then the other way
                // round, and the branch type it accepts first is taken as the result. Only when
                // neither direction passes is a union of both built; for example, branches typed
                // Int32 and String give the union of the two if neither is assignable to the
                // other.
                if (Types.assignable(dyTy1, dyTy2))
                    return SemanticAnalysis.ReturnSemantics.NewAlwaysReturns(dyTy1);
                if (Types.assignable(dyTy2, dyTy1))
                    return SemanticAnalysis.ReturnSemantics.NewAlwaysReturns(dyTy2);
                return SemanticAnalysis.ReturnSemantics.NewAlwaysReturns(
                    Types.unionTypes(
                        FSharpList<Types.DynamicType>.Cons(dyTy1,
                        FSharpList<Types.DynamicType>.Cons(dyTy2,
                        FSharpList<Types.DynamicType>.Empty))));
            }
            if (_arg1 is SemTree.Stat.ReturnStatement returnStatement)
            {
                FSharpList<SemTree.Expression> expressions = returnStatement.item;
                // The returned expressions go through exprsTy, so a bare return gives Unit and a
                // return of two values gives a tuple type.
                return SemanticAnalysis.ReturnSemantics.NewAlwaysReturns(exprsTy(expressions));
            }
            // Any statement not matched above is treated as always returning Unit, which makes a
            // list ending in a plain statement return Unit.
            return SemanticAnalysis.ReturnSemantics.NewAlwaysReturns(Types.DynamicType.Unit);
        }

        /// <summary>
        /// Only the last statement decides the result. An empty list gives Unit, and so does a last
        /// statement that returns only conditionally. For example, [while ...; return x] gives the
        /// type of x, while [return x; while ...] gives Unit.
        /// </summary>
        internal static Types.DynamicType returnSemantics(FSharpList<SemTree.Statement> ls)
        {
            FSharpList<SemanticAnalysis.ReturnSemantics> fsharpList = ListModule.Map<SemTree.Statement, SemanticAnalysis.ReturnSemantics>(SemanticAnalysis.StatementReturnMapper.Instance, ls);
            if (fsharpList.Length == 0)
                return Types.DynamicType.Unit;
            SemanticAnalysis.ReturnSemantics returnSemantics = ListModule.Last<SemanticAnalysis.ReturnSemantics>(fsharpList);
            if (returnSemantics is SemanticAnalysis.ReturnSemantics.ConditionalReturns)
                return Types.DynamicType.Unit;
            return ((SemanticAnalysis.ReturnSemantics.AlwaysReturns)returnSemantics).item;
        }

        /// <summary>
        /// Returns the first module in the list accepted by ModuleNameMatcher, or None when no
        /// module matches.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static FSharpOption<DyModule> getModule(string name, FSharpList<DyModule> modules)
        {
            return ListModule.TryFind<DyModule>(new ModuleNameMatcher(name), modules);
        }

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static bool isMemberVar(string var, Environment.Env env)
        {
            // A name that is not bound in env.EnvVarTable is not a member variable.
            FSharpOption<Environment.EnvVar> fsharpOption = MapModule.TryFind<string, Environment.EnvVar>(var, env.EnvVarTable);
            if (fsharpOption == null)
                return false;
            FSharpOption<Environment.EnvVar> fsharpOption1 = fsharpOption;
            // Only the MutableField and ConstField kinds count as member variables; every other
            // EnvVar kind gives false.
            switch (fsharpOption1.Value.Tag)
            {
                case Environment.EnvVar.Tags.MutableField:
                case Environment.EnvVar.Tags.ConstField:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Tags 1 to 7 map to Int16, Int32, Int64, UInt8, UInt16, UInt32 and UInt64; tag 0 and any
        /// tag outside that range fall to Int8.
        /// </summary>
        internal static Types.DynamicType typeOfIntegerLiteral(AST.IntegerLiteralValue _arg1)
        {
            switch (_arg1.Tag)
            {
                case 1:
                    return Types.DynamicType.Int16;
                case 2:
                    return Types.DynamicType.Int32;
                case 3:
                    return Types.DynamicType.Int64;
                case 4:
                    return Types.DynamicType.UInt8;
                case 5:
                    return Types.DynamicType.UInt16;
                case 6:
                    return Types.DynamicType.UInt32;
                case 7:
                    return Types.DynamicType.UInt64;
                default:
                    return Types.DynamicType.Int8;
            }
        }

        /// <summary>
        /// Only the F64 case gives Real64; every other case of RealLiteralValue gives Real32.
        /// </summary>
        internal static Types.DynamicType typeOfRealLiteral(AST.RealLiteralValue _arg1)
        {
            if (_arg1 is AST.RealLiteralValue.F64)
                return Types.DynamicType.Real64;
            return Types.DynamicType.Real32;
        }

        /// <summary>
        /// Wraps the shared warnings cell in a WarningCollector, so warnings it records land in the
        /// same list every holder of that cell reads; pos is not given to the collector.
        /// </summary>
        internal static FSharpFunc<string, Unit> CreateWarningCollector(
          FSharpRef<FSharpList<string>> warnings,
          SourcePos pos)
        {
            return new WarningCollector(warnings);
        }

        /// <summary>
        /// Each call makes a new TypeRefResolver. The resolver receives the same ref cells for
        /// dynamic types and warnings that the caller holds, so types and warnings it records are
        /// seen by the caller and by other holders of those cells.
        /// </summary>
        internal static FSharpFunc<Tuple<b, FSharpOption<AST.TypeReference>>, Tuple<b, Types.DynamicType>> CreateTypeRefResolver<b>(
          FSharpMap<string, DyModule> modulesByName,
          FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar,
          Environment.Env env,
          FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes,
          FSharpRef<FSharpList<string>> warnings)
        {
            return new TypeRefResolver<b>(modulesByName, introduceDynamicVar, env, dynamicTypes, warnings);
        }
    }
}
