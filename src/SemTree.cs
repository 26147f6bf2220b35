/*
 * Gives the semantic tree's Function, Stat and WhenPattern values a structural ordering, equality
 * and hash. Each comparison walks the value's fields in a fixed order and returns the first
 * nonzero result, so values are ordered lexicographically by field. The statement helpers switch
 * only on the left operand's tag and cast the right operand to the same case, so callers must
 * settle differing tags before calling them. Each routine comes in a form that builds
 * LanguagePrimitives.GenericComparer itself, or in a form that passes a caller-supplied comparer
 * into every nested comparison. StatEquals and GetStatHash read the same fields per case, so equal
 * statements hash alike.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler
{
    #nullable disable

    public static partial class SemTree
    {
        /// <summary>
        /// Orders two functions by parameter list, then return type, then body, then the
        /// module-entry flag. It uses a freshly fetched GenericComparer for each nested comparison.
        /// Only a positive n stops it early and is returned unchanged. For example, n = 3 returns 3
        /// without reading either function, while n = 0 or n = -2 runs the full field comparison
        /// and drops n.
        /// </summary>
        internal static int CompareFunctions(Function @this, Function obj, int n, Unit unitVar)
        {
            // A positive n means an earlier comparison has already decided the order, so the
            // fields are never read; a negative n is treated like zero here.
            if (n <= 0)
            {
                IComparer comp;
                int num;
                // Re-fetching the generic comparer before each field keeps each step independent
                // of the previous one, though the same comparer results.
                comp = LanguagePrimitives.GenericComparer;
                FSharpList<Tuple<string, Types.DynamicType>> l = @this.parameters;
                FSharpList<Tuple<string, Types.DynamicType>> objTemp = obj.parameters;
                // Parameter lists of name and type pairs are compared element by element by the F#
                // list; a nonzero result here decides the order before the return type is looked
                // at.
                num = l.CompareTo(objTemp, comp);
                // The two sign checks together just pass through any nonzero result; only an exact
                // tie moves on to the next field.
                if (num < 0)
                    return num;
                if (num > 0)
                    return num;
                comp = LanguagePrimitives.GenericComparer;
                Types.DynamicType thisReturnType = @this.returnType;
                Types.DynamicType objTemp1 = obj.returnType;
                // Reached only when the parameter lists tie, so the return type breaks the tie
                // next.
                num = thisReturnType.CompareTo(objTemp1, comp);
                if (num < 0)
                    return num;
                if (num > 0)
                    return num;
                comp = LanguagePrimitives.GenericComparer;
                FSharpList<Statement> block = @this.body;
                FSharpList<Statement> objTemp2 = obj.body;
                // Bodies are compared only when parameters and return type both tie, which can
                // make this the costly step for large functions.
                num = block.CompareTo(objTemp2, comp);
                if (num < 0)
                    return num;
                if (num > 0)
                    return num;
                comp = LanguagePrimitives.GenericComparer;
                bool thisIsModuleEntry = @this.IsModuleEntryFunction;
                bool objTemp3 = obj.IsModuleEntryFunction;
                // Converting each flag to 0 or 1 and subtracting gives -1, 0 or 1. For example,
                // entry versus non-entry gives 1 - 0 = 1, so otherwise identical functions order
                // the non-entry one first.
                return (thisIsModuleEntry ? 1 : 0) - (objTemp3 ? 1 : 0);
            }
            return n;
        }

        /// <summary>
        /// Same field order and early return on positive n as the overload above, but every nested
        /// CompareTo receives the caller's comparer. A custom comparison therefore reaches the
        /// parameter, type and statement values inside the function. Keep both overloads in step
        /// when a field is added, or the two orderings will disagree.
        /// </summary>
        internal static int CompareFunctions(IComparer comp, Function @this, Function objTemp, int n, Unit unitVar)
        {
            if (n <= 0)
            {
                int num;
                FSharpList<Tuple<string, Types.DynamicType>> l = @this.parameters;
                FSharpList<Tuple<string, Types.DynamicType>> toComp = objTemp.parameters;
                num = l.CompareTo(toComp, comp);
                if (num < 0)
                    return num;
                if (num > 0)
                    return num;
                Types.DynamicType thisReturnType = @this.returnType;
                Types.DynamicType objTemp1 = objTemp.returnType;
                num = thisReturnType.CompareTo(objTemp1, comp);
                if (num < 0)
                    return num;
                if (num > 0)
                    return num;
                FSharpList<Statement> block = @this.body;
                FSharpList<Statement> objTemp2 = objTemp.body;
                num = block.CompareTo(objTemp2, comp);
                if (num < 0)
                    return num;
                if (num > 0)
                    return num;
                bool thisIsModuleEntry = @this.IsModuleEntryFunction;
                bool objTemp3 = objTemp.IsModuleEntryFunction;
                return (thisIsModuleEntry ? 1 : 0) - (objTemp3 ? 1 : 0);
            }
            return n;
        }

        /// <summary>
        /// Orders two for-each statements by loop variable name, declared variable type, iterated
        /// expression and then body. Both arguments are cast to ForEachItemStatement, so either
        /// must already be that case or the cast throws InvalidCastException. The Unit argument is
        /// not read.
        /// </summary>
        internal static int CompareForEachItemStatements(Stat @this, Stat obj, Unit unitVar)
        {
            int num;
            Stat.ForEachItemStatement exc;
            Expression iterExpr;
            IComparer comp;
            Stat.ForEachItemStatement excTemp;
            Expression iterExprTemp;
            exc = (Stat.ForEachItemStatement)@this;
            excTemp = (Stat.ForEachItemStatement)obj;
            comp = LanguagePrimitives.GenericComparer;
            // An ordinal comparison orders names by raw character codes, independent of culture.
            // Its result can be any negative or positive integer, not just -1 or 1, so callers
            // should test only the sign.
            num = string.CompareOrdinal(exc.item1, excTemp.item1);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            comp = LanguagePrimitives.GenericComparer;
            Types.DynamicType thisVarType = exc.item2;
            Types.DynamicType excTemp1 = excTemp.item2;
            // The declared type decides only when both variable names are the same text.
            num = thisVarType.CompareTo(excTemp1, comp);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            comp = LanguagePrimitives.GenericComparer;
            iterExpr = exc.item3;
            iterExprTemp = excTemp.item3;
            // The iterated expression is compared only after name and type tie.
            num = iterExpr.CompareTo(iterExprTemp, comp);
            if (num < 0)
                return num;
            if (num > 0)
                return num;
            comp = LanguagePrimitives.GenericComparer;
            FSharpList<Statement> block = exc.item4;
            FSharpList<Statement> excTemp2 = excTemp.item4;
            // The body list's result is returned directly, so a tie here means the two statements
            // order as equal.
            return block.CompareTo(excTemp2, comp);
        }

        /// <summary>
        /// Orders two statements of the same case using GenericComparer, choosing the branch from
        /// the left operand's tag alone. The right operand is cast to that case unchecked, so a
        /// caller passing different cases gets an InvalidCastException. Cases not listed fall to
        /// the default and compare as equal.
        /// </summary>
        internal static int CompareStats(Stat @this, Stat obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case SemTree.Stat.Tags.LetStatement:
                    // The let branch compares scope modifier, then the declared name and type
                    // list, then the initialiser expressions.
                    int retval = 0;
                    Stat.LetStatement thisLet = (Stat.LetStatement)@this;
                    Stat.LetStatement otherLet = (Stat.LetStatement)obj;
                    IComparer comp = LanguagePrimitives.GenericComparer;
                    Modifiers.ScopeModifier modifier = thisLet.item1;
                    Modifiers.ScopeModifier objTemp = otherLet.item1;
                    // Any nonzero modifier result returns at once; the variable list is read only
                    // when the modifiers tie.
                    retval = modifier.CompareTo(objTemp, comp);
                    if (retval != 0)
                        return retval;
                    comp = LanguagePrimitives.GenericComparer;
                    FSharpList<Tuple<string, Types.DynamicType>> paramList = thisLet.item2;
                    FSharpList<Tuple<string, Types.DynamicType>> objTemp1 = otherLet.item2;
                    retval = paramList.CompareTo(objTemp1, comp);
                    if (retval != 0)
                        return retval;
                    comp = LanguagePrimitives.GenericComparer;
                    FSharpList<Expression> body = thisLet.item3;
                    FSharpList<Expression> objTemp2 = otherLet.item3;
                    return body.CompareTo(objTemp2, comp);
                // The var branch has the same three fields in the same order as the let branch.
                // Two var statements and two let statements with equal fields both tie at 0, since
                // only same-case pairs arrive here.
                case SemTree.Stat.Tags.VarStatement:
                    int retval2 = 0;
                    Stat.VarStatement thisVar = (Stat.VarStatement)@this;
                    Stat.VarStatement otherVar = (Stat.VarStatement)obj;
                    IComparer comp2 = LanguagePrimitives.GenericComparer;
                    Modifiers.ScopeModifier modifier2 = thisVar.item1;
                    Modifiers.ScopeModifier outobjTemp = otherVar.item1;
                    retval2 = modifier2.CompareTo(outobjTemp, comp2);
                    if (retval2 != 0)
                        return retval2;
                    comp2 = LanguagePrimitives.GenericComparer;
                    FSharpList<Tuple<string, Types.DynamicType>> paramList2 = thisVar.item2;
                    FSharpList<Tuple<string, Types.DynamicType>> outobj1 = otherVar.item2;
                    retval2 = paramList2.CompareTo(outobj1, comp2);
                    if (retval2 != 0)
                        return retval2;
                    comp2 = LanguagePrimitives.GenericComparer;
                    FSharpList<Expression> body2 = thisVar.item3;
                    FSharpList<Expression> outobj = otherVar.item3;
                    return body2.CompareTo(outobj, comp2);
                case SemTree.Stat.Tags.ReturnStatement:
                    Stat.ReturnStatement temp = (Stat.ReturnStatement)@this;
                    Stat.ReturnStatement temp2 = (Stat.ReturnStatement)obj;
                    IComparer comp3 = LanguagePrimitives.GenericComparer;
                    // A return statement holds a list of expressions, so multi-value returns are
                    // ordered element by element.
                    FSharpList<Expression> values = temp.item;
                    FSharpList<Expression> values2 = temp2.item;
                    return values.CompareTo(values2, comp3);
                case SemTree.Stat.Tags.ExprStatement:
                    Stat.ExprStatement thisExprStat = (Stat.ExprStatement)@this;
                    Stat.ExprStatement otherExprStat = (Stat.ExprStatement)obj;
                    IComparer comp4 = LanguagePrimitives.GenericComparer;
                    Expression val = thisExprStat.item;
                    Expression val2 = otherExprStat.item;
                    return val.CompareTo(val2, comp4);
                case SemTree.Stat.Tags.ForEachItemStatement:
                    // Delegates to the shared for-each comparison; null stands for the unused Unit
                    // argument.
                    return CompareForEachItemStatements(@this, obj, null);
                case SemTree.Stat.Tags.WhileStatement:
                    Stat.WhileStatement thisWhile = (Stat.WhileStatement)@this;
                    Stat.WhileStatement otherWhile = (Stat.WhileStatement)obj;
                    IComparer comp5 = LanguagePrimitives.GenericComparer;
                    Expression condexpr = thisWhile.item1;
                    Expression condexpr2 = otherWhile.item1;
                    // For loops the condition is compared before the body, so two loops with
                    // different conditions never have their bodies compared.
                    int fieldOrder = condexpr.CompareTo(condexpr2, comp5);
                    if (fieldOrder != 0)
                        return fieldOrder;
                    comp5 = LanguagePrimitives.GenericComparer;
                    FSharpList<Statement> block3 = thisWhile.item2;
                    FSharpList<Statement> block2 = otherWhile.item2;
                    return block3.CompareTo(block2, comp5);
                case SemTree.Stat.Tags.IfStatement:
                    Stat.IfStatement thisIf = (Stat.IfStatement)@this;
                    Stat.IfStatement otherIf = (Stat.IfStatement)obj;
                    IComparer comp6 = LanguagePrimitives.GenericComparer;
                    Expression condexpr1 = thisIf.item1;
                    Expression condexpr3 = otherIf.item1;
                    int fieldOrder1 = condexpr1.CompareTo(condexpr3, comp6);
                    if (fieldOrder1 != 0)
                        return fieldOrder1;
                    comp6 = LanguagePrimitives.GenericComparer;
                    FSharpList<Statement> block5 = thisIf.item2;
                    FSharpList<Statement> block6 = otherIf.item2;
                    // The then-block is compared only when the conditions tie.
                    int fieldOrder3 = block5.CompareTo(block6, comp6);
                    if (fieldOrder3 != 0)
                        return fieldOrder3;
                    comp6 = LanguagePrimitives.GenericComparer;
                    // The if statement's third field is compared through F#'s generic comparison
                    // intrinsic with the same comparer, after the condition and the then-block.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp6, thisIf.item3, otherIf.item3);
                default:
                    // Any other tag returns 0, which treats two statements of that case as equal
                    // because they carry no compared fields.
                    return 0;
            }
        }

        /// <summary>
        /// Comparer-threading form of CompareStats: identical branch structure and field order, but
        /// the caller's comparer goes to each nested CompareTo. The for-each case is written out
        /// inline here rather than delegating, so its field order must be kept the same as
        /// CompareForEachItemStatements by hand. The same-tag precondition and the default of 0
        /// apply.
        /// </summary>
        internal static int CompareStats(IComparer comp, Stat @this, Stat objTemp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case SemTree.Stat.Tags.LetStatement:
                    int retval23 = 0;
                    Stat.LetStatement instr23 = (Stat.LetStatement)@this;
                    Stat.LetStatement inst23 = (Stat.LetStatement)objTemp;
                    Modifiers.ScopeModifier modifier23 = instr23.item1;
                    Modifiers.ScopeModifier targetTemp23 = inst23.item1;
                    retval23 = modifier23.CompareTo(targetTemp23, comp);
                    if (retval23 != 0)
                        return retval23;
                    FSharpList<Tuple<string, Types.DynamicType>> paramList23 = instr23.item2;
                    FSharpList<Tuple<string, Types.DynamicType>> targetList23 = inst23.item2;
                    retval23 = paramList23.CompareTo(targetList23, comp);
                    if (retval23 != 0)
                        return retval23;
                    FSharpList<Expression> body23 = instr23.item3;
                    FSharpList<Expression> targetBody23 = inst23.item3;
                    return body23.CompareTo(targetBody23, comp);
                case SemTree.Stat.Tags.VarStatement:
                    int retval24 = 0;
                    Stat.VarStatement instr24 = (Stat.VarStatement)@this;
                    Stat.VarStatement inst24 = (Stat.VarStatement)objTemp;
                    Modifiers.ScopeModifier modifier24 = instr24.item1;
                    Modifiers.ScopeModifier targetTemp24 = inst24.item1;
                    retval24 = modifier24.CompareTo(targetTemp24, comp);
                    if (retval24 != 0)
                        return retval24;
                    FSharpList<Tuple<string, Types.DynamicType>> paramList24 = instr24.item2;
                    FSharpList<Tuple<string, Types.DynamicType>> targetList24 = inst24.item2;
                    retval24 = paramList24.CompareTo(targetList24, comp);
                    if (retval24 != 0)
                        return retval24;
                    FSharpList<Expression> body24 = instr24.item3;
                    FSharpList<Expression> targetBody24 = inst24.item3;
                    return body24.CompareTo(targetBody24, comp);
                case SemTree.Stat.Tags.ReturnStatement:
                    Stat.ReturnStatement instr25 = (Stat.ReturnStatement)@this;
                    Stat.ReturnStatement inst25 = (Stat.ReturnStatement)objTemp;
                    FSharpList<Expression> values25 = instr25.item;
                    FSharpList<Expression> inVal25 = inst25.item;
                    return values25.CompareTo(inVal25, comp);
                case SemTree.Stat.Tags.ExprStatement:
                    Stat.ExprStatement instr26 = (Stat.ExprStatement)@this;
                    Stat.ExprStatement inst26 = (Stat.ExprStatement)objTemp;
                    Expression value26 = instr26.item;
                    Expression val26 = inst26.item;
                    return value26.CompareTo(val26, comp);
                case SemTree.Stat.Tags.ForEachItemStatement:
                    Stat.ForEachItemStatement instr27 = (Stat.ForEachItemStatement)@this;
                    Stat.ForEachItemStatement inst27 = (Stat.ForEachItemStatement)objTemp;
                    // Loop variable names still use ordinal comparison rather than the supplied
                    // comparer, matching the other overload so both agree on names.
                    int fieldOrder = string.CompareOrdinal(instr27.item1, inst27.item1);
                    if (fieldOrder != 0)
                        return fieldOrder;
                    Types.DynamicType thisVarType = instr27.item2;
                    Types.DynamicType otherVarType = inst27.item2;
                    // Variable type, iterated expression and body follow in the same order as the
                    // shared helper.
                    int fieldOrder2 = thisVarType.CompareTo(otherVarType, comp);
                    if (fieldOrder2 != 0)
                        return fieldOrder2;
                    Expression value27 = instr27.item3;
                    Expression val27 = inst27.item3;
                    int fieldOrder23 = value27.CompareTo(val27, comp);
                    if (fieldOrder23 != 0)
                        return fieldOrder23;
                    FSharpList<Statement> block23 = instr27.item4;
                    FSharpList<Statement> block26 = inst27.item4;
                    return block23.CompareTo(block26, comp);
                case SemTree.Stat.Tags.WhileStatement:
                    Stat.WhileStatement instr28 = (Stat.WhileStatement)@this;
                    Stat.WhileStatement inst28 = (Stat.WhileStatement)objTemp;
                    Expression condexpr = instr28.item1;
                    Expression condexpr23 = inst28.item1;
                    int fieldOrder27 = condexpr.CompareTo(condexpr23, comp);
                    if (fieldOrder27 != 0)
                        return fieldOrder27;
                    FSharpList<Statement> block27 = instr28.item2;
                    FSharpList<Statement> block28 = inst28.item2;
                    return block27.CompareTo(block28, comp);
                case SemTree.Stat.Tags.IfStatement:
                    Stat.IfStatement thisIf = (Stat.IfStatement)@this;
                    Stat.IfStatement otherIf = (Stat.IfStatement)objTemp;
                    Expression condexpr2 = thisIf.item1;
                    Expression condexpr24 = otherIf.item1;
                    int condResult = condexpr2.CompareTo(condexpr24, comp);
                    if (condResult != 0)
                        return condResult;
                    FSharpList<Statement> block4 = thisIf.item2;
                    FSharpList<Statement> block25 = otherIf.item2;
                    int blockResult = block4.CompareTo(block25, comp);
                    if (blockResult != 0)
                        return blockResult;
                    // Generic comparison with the caller's comparer, used for the if statement's
                    // third field just as in the other overload.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisIf.item3, otherIf.item3);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Hashes a statement by seeding an accumulator with a per-case number and folding in each
        /// field's hash from last field to first. Each step computes seed = -1640531527 +
        /// (fieldHash + (seed &lt;&lt; 6) + (seed &gt;&gt; 2)), so both field values and their
        /// positions affect the result. Cases without listed fields return their tag directly. In
        /// C#'s default unchecked context the additions and shifts wrap around rather than throw.
        /// </summary>
        internal static int GetStatHash(IEqualityComparer comp, Stat @this, Unit unitVar)
        {
            int num;
            switch (@this.Tag)
            {
                case SemTree.Stat.Tags.LetStatement:
                    Stat.LetStatement exc;
                    exc = (Stat.LetStatement)@this;
                    // Seed 0 marks the let case. Because the var case uses the same fields with
                    // seed 1, a let and a var with identical contents still hash differently.
                    num = 0;
                    // Worked step with seed 0: both shifts of 0 give 0, so num becomes -1640531527
                    // + hash(item3). That value then seeds the item2 step.
                    num = -1640531527 + (exc.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (exc.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (exc.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case SemTree.Stat.Tags.VarStatement:
                    Stat.VarStatement thisVar;
                    thisVar = (Stat.VarStatement)@this;
                    num = 1;
                    num = -1640531527 + (thisVar.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (thisVar.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (thisVar.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case SemTree.Stat.Tags.ReturnStatement:
                    Stat.ReturnStatement expr11;
                    expr11 = (Stat.ReturnStatement)@this;
                    // Seed 4 for a return statement: 4 << 6 = 256 and 4 >> 2 = 1, so the single
                    // step gives -1640531527 + hash(list) + 257.
                    num = 4;
                    num = -1640531527 + (expr11.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case SemTree.Stat.Tags.ExprStatement:
                    Stat.ExprStatement expr12;
                    expr12 = (Stat.ExprStatement)@this;
                    num = 5;
                    num = -1640531527 + (expr12.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case SemTree.Stat.Tags.ForEachItemStatement:
                    int num2;
                    Stat.ForEachItemStatement expr10;
                    expr10 = (Stat.ForEachItemStatement)@this;
                    // The for-each case seeds with 6 and folds the body, iterated expression and
                    // variable type, then the variable name.
                    num = 6;
                    num = -1640531527 + (expr10.item4.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (expr10.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (expr10.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    // The variable name is folded last using the same constant, held in num2
                    // because the name's hash needs the null check below first.
                    num2 = -1640531527;
                    string variable = expr10.item1;
                    int num3;
                    // A null name contributes 0. A non-null name uses string.GetHashCode rather
                    // than the supplied comparer, which matches the ordinal string.Equals used for
                    // this field in StatEquals.
                    if (variable == null)
                        num3 = 0;
                    else
                        num3 = variable.GetHashCode();
                    // The right shift on a negative accumulator is arithmetic, so the sign bit is
                    // copied in rather than zero-filled.
                    num = num2 + (num3 + ((num << 6) + (num >> 2)));
                    return num;
                case SemTree.Stat.Tags.WhileStatement:
                    Stat.WhileStatement expr8;
                    expr8 = (Stat.WhileStatement)@this;
                    // Seed 7 for loops; the body is folded before the condition, mirroring the
                    // last-to-first order used elsewhere.
                    num = 7;
                    num = -1640531527 + (expr8.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (expr8.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                case SemTree.Stat.Tags.IfStatement:
                    Stat.IfStatement expr9;
                    expr9 = (Stat.IfStatement)@this;
                    num = 8;
                    // The if statement's third field goes through F#'s generic hash intrinsic with
                    // the supplied comparer, pairing with the generic equality used for that field
                    // in StatEquals.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, expr9.item3) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (expr9.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (expr9.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                default:
                    // For the remaining cases the raw tag is the whole hash, so all statements of
                    // such a case share one hash, which fits StatEquals treating them as equal.
                    int tag = @this._tag;
                    return tag;
            }
        }

        /// <summary>
        /// Structural equality for two statements of the same case, checking fields in order and
        /// returning false at the first mismatch. As with the comparisons, the right operand is
        /// cast to the left operand's case, so the caller must check that the tags match first.
        /// Each branch tests the same fields GetStatHash folds in, which keeps equal statements
        /// hashing alike.
        /// </summary>
        internal static bool StatEquals(Stat @this, Stat objTemp, IEqualityComparer comp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case SemTree.Stat.Tags.LetStatement:
                    Stat.LetStatement exc;
                    Stat.LetStatement excTemp;
                    Modifiers.ScopeModifier modifier;
                    Modifiers.ScopeModifier modifier2;
                    FSharpList<Tuple<string, Types.DynamicType>> variables;
                    FSharpList<Tuple<string, Types.DynamicType>> variables2;
                    FSharpList<Expression> body;
                    FSharpList<Expression> body2;
                    exc = (Stat.LetStatement)@this;
                    excTemp = (Stat.LetStatement)objTemp;
                    modifier = exc.item1;
                    modifier2 = excTemp.item1;
                    // Modifier, then variable list, then initialiser expressions; the nested ifs
                    // stop at the first unequal field.
                    if (modifier.Equals(modifier2, comp))
                    {
                        variables = exc.item2;
                        variables2 = excTemp.item2;
                        if (variables.Equals(variables2, comp))
                        {
                            body = exc.item3;
                            body2 = excTemp.item3;
                            return body.Equals(body2, comp);
                        }
                        return false;
                    }
                    return false;
                case SemTree.Stat.Tags.VarStatement:
                    Stat.VarStatement thisVar;
                    Stat.VarStatement otherVar;
                    Modifiers.ScopeModifier modifier3;
                    Modifiers.ScopeModifier outmodifier;
                    FSharpList<Tuple<string, Types.DynamicType>> variables3;
                    FSharpList<Tuple<string, Types.DynamicType>> outvariables;
                    FSharpList<Expression> body3;
                    FSharpList<Expression> outbody;
                    thisVar = (Stat.VarStatement)@this;
                    otherVar = (Stat.VarStatement)objTemp;
                    modifier3 = thisVar.item1;
                    outmodifier = otherVar.item1;
                    if (modifier3.Equals(outmodifier, comp))
                    {
                        variables3 = thisVar.item2;
                        outvariables = otherVar.item2;
                        if (variables3.Equals(outvariables, comp))
                        {
                            body3 = thisVar.item3;
                            outbody = otherVar.item3;
                            return body3.Equals(outbody, comp);
                        }
                        return false;
                    }
                    return false;
                case SemTree.Stat.Tags.ReturnStatement:
                    Stat.ReturnStatement temp;
                    Stat.ReturnStatement temp2;
                    temp = (Stat.ReturnStatement)@this;
                    temp2 = (Stat.ReturnStatement)objTemp;
                    // body and body2 were declared in the let branch; C# switch sections share one
                    // scope, so they are reused here and are assigned before they are read.
                    body = temp.item;
                    body2 = temp2.item;
                    return body.Equals(body2, comp);
                case SemTree.Stat.Tags.ExprStatement:
                    Stat.ExprStatement thisExprStat;
                    Stat.ExprStatement otherExprStat;
                    Expression val;
                    Expression val2;
                    thisExprStat = (Stat.ExprStatement)@this;
                    otherExprStat = (Stat.ExprStatement)objTemp;
                    val = thisExprStat.item;
                    val2 = otherExprStat.item;
                    return val.Equals(val2, comp);
                case SemTree.Stat.Tags.ForEachItemStatement:
                    Stat.ForEachItemStatement exc2;
                    Stat.ForEachItemStatement excTemp2;
                    string val3;
                    string val22;
                    Types.DynamicType thisVarType;
                    Types.DynamicType excTemp1;
                    Expression iterExpr;
                    Expression iterExprTemp;
                    FSharpList<Statement> block;
                    FSharpList<Statement> excTemp3;
                    exc2 = (Stat.ForEachItemStatement)@this;
                    excTemp2 = (Stat.ForEachItemStatement)objTemp;
                    val3 = exc2.item1;
                    val22 = excTemp2.item1;
                    // The static string.Equals is ordinal and accepts nulls, so two null names
                    // count as equal and a null never equals a non-null name.
                    if (string.Equals(val3, val22))
                    {
                        thisVarType = exc2.item2;
                        excTemp1 = excTemp2.item2;
                        if (thisVarType.Equals(excTemp1, comp))
                        {
                            iterExpr = exc2.item3;
                            iterExprTemp = excTemp2.item3;
                            if (iterExpr.Equals(iterExprTemp, comp))
                            {
                                block = exc2.item4;
                                excTemp3 = excTemp2.item4;
                                return block.Equals(excTemp3, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                case SemTree.Stat.Tags.WhileStatement:
                    Stat.WhileStatement thisWhile;
                    Stat.WhileStatement otherWhile;
                    Expression condexpr;
                    Expression condexpr2;
                    thisWhile = (Stat.WhileStatement)@this;
                    otherWhile = (Stat.WhileStatement)objTemp;
                    condexpr = thisWhile.item1;
                    condexpr2 = otherWhile.item1;
                    if (condexpr.Equals(condexpr2, comp))
                    {
                        // block and excTemp3 are the locals declared in the for-each branch and
                        // are reused here under the shared switch scope.
                        block = thisWhile.item2;
                        excTemp3 = otherWhile.item2;
                        return block.Equals(excTemp3, comp);
                    }
                    return false;
                case SemTree.Stat.Tags.IfStatement:
                    Stat.IfStatement convert;
                    Stat.IfStatement convert2;
                    Expression condexpr3;
                    Expression condexpr4;
                    convert = (Stat.IfStatement)@this;
                    convert2 = (Stat.IfStatement)objTemp;
                    condexpr3 = convert.item1;
                    condexpr4 = convert2.item1;
                    if (condexpr3.Equals(condexpr4, comp))
                    {
                        block = convert.item2;
                        excTemp3 = convert2.item2;
                        if (block.Equals(excTemp3, comp))
                        {
                            // The third field is checked last, with F#'s generic equality and the
                            // supplied comparer, only after condition and then-block match.
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, convert.item3, convert2.item3);
                        }
                        return false;
                    }
                    return false;
                default:
                    // Any case not listed has no compared fields, so two statements of that case
                    // are equal.
                    return true;
            }
        }

        /// <summary>
        /// Orders two when-patterns of the same case, with the case picked by the left operand's
        /// tag. The default section casts to WhenIntegerLiteral, so it handles that case and any
        /// tag outside 1 to 7. Tags 1 to 7 map to range, up-to, from, variable, string, member and
        /// call-is-true patterns. As elsewhere, the right operand is cast without checking its tag.
        /// </summary>
        internal static int CompareWhenPatterns(WhenPattern @this, WhenPattern obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                default:
                    WhenPattern.WhenIntegerLiteral thisLiteral = (WhenPattern.WhenIntegerLiteral)@this;
                    WhenPattern.WhenIntegerLiteral otherLiteral = (WhenPattern.WhenIntegerLiteral)obj;
                    IComparer retval = LanguagePrimitives.GenericComparer;
                    AST.IntegerLiteralValue value = thisLiteral.item;
                    AST.IntegerLiteralValue value2 = otherLiteral.item;
                    // Integer literal values are compared through their own CompareTo with the
                    // generic comparer.
                    return value.CompareTo(value2, retval);
                case 1:
                    int lower;
                    IComparer retval2;
                    WhenPattern.WhenRange thisRange;
                    WhenPattern.WhenRange otherRange;
                    retval2 = LanguagePrimitives.GenericComparer;
                    thisRange = (WhenPattern.WhenRange)@this;
                    otherRange = (WhenPattern.WhenRange)obj;
                    AST.IntegerLiteralValue value1 = thisRange.item1;
                    AST.IntegerLiteralValue value22 = otherRange.item1;
                    // Ranges order by lower bound first; the upper bound is compared only when the
                    // lower bounds are equal.
                    lower = value1.CompareTo(value22, retval2);
                    if (lower < 0)
                        return lower;
                    if (lower > 0)
                        return lower;
                    retval2 = LanguagePrimitives.GenericComparer;
                    AST.IntegerLiteralValue upper = thisRange.item2;
                    AST.IntegerLiteralValue upper2 = otherRange.item2;
                    return upper.CompareTo(upper2, retval2);
                case 2:
                    IComparer retval3 = LanguagePrimitives.GenericComparer;
                    WhenPattern.WhenUpToRange thisUpTo = (WhenPattern.WhenUpToRange)@this;
                    WhenPattern.WhenUpToRange otherUpTo = (WhenPattern.WhenUpToRange)obj;
                    AST.IntegerLiteralValue value3 = thisUpTo.item;
                    AST.IntegerLiteralValue value32 = otherUpTo.item;
                    // Up-to and from patterns each carry one bound, so that bound alone decides
                    // the order.
                    return value3.CompareTo(value32, retval3);
                case 3:
                    IComparer retval4 = LanguagePrimitives.GenericComparer;
                    WhenPattern.WhenFromRange thisFrom = (WhenPattern.WhenFromRange)@this;
                    WhenPattern.WhenFromRange value4 = (WhenPattern.WhenFromRange)obj;
                    AST.IntegerLiteralValue value41 = thisFrom.item;
                    AST.IntegerLiteralValue value42 = value4.item;
                    return value41.CompareTo(value42, retval4);
                case 4:
                    IComparer comp = LanguagePrimitives.GenericComparer;
                    WhenPattern.WhenVariable value8 = (WhenPattern.WhenVariable)@this;
                    WhenPattern.WhenVariable value9 = (WhenPattern.WhenVariable)obj;
                    string errstr = value8.item;
                    string errstr24 = value9.item;
                    // Variable names use ordinal comparison; the comparer fetched above is not
                    // used for strings. CompareOrdinal sorts null before any non-null string.
                    return string.CompareOrdinal(errstr, errstr24);
                case 5:
                    IComparer comp2 = LanguagePrimitives.GenericComparer;
                    WhenPattern.WhenString value10 = (WhenPattern.WhenString)@this;
                    WhenPattern.WhenString value25 = (WhenPattern.WhenString)obj;
                    string errstr25 = value10.item;
                    string errstr26 = value25.item;
                    // String patterns are also ordered ordinally, by raw character codes, so the
                    // result does not depend on culture.
                    return string.CompareOrdinal(errstr25, errstr26);
                case 6:
                    IComparer comp3;
                    int fieldOrder;
                    WhenPattern.WhenMember member;
                    WhenPattern.WhenMember member2;
                    comp3 = LanguagePrimitives.GenericComparer;
                    member = (WhenPattern.WhenMember)@this;
                    member2 = (WhenPattern.WhenMember)obj;
                    string errstr27 = member.item1;
                    string errstr28 = member2.item1;
                    // Member patterns order by their first string and fall back to the second only
                    // on an exact ordinal tie.
                    fieldOrder = string.CompareOrdinal(errstr27, errstr28);
                    if (fieldOrder < 0)
                        return fieldOrder;
                    if (fieldOrder > 0)
                        return fieldOrder;
                    comp3 = LanguagePrimitives.GenericComparer;
                    string errstr29 = member.item2;
                    string errstr210 = member2.item2;
                    // The second string's ordinal result is returned as is, so it may be any
                    // signed integer.
                    return string.CompareOrdinal(errstr29, errstr210);
                case 7:
                    IComparer comp4 = LanguagePrimitives.GenericComparer;
                    WhenPattern.WhenCallIsTrue value220 = (WhenPattern.WhenCallIsTrue)@this;
                    WhenPattern.WhenCallIsTrue value21 = (WhenPattern.WhenCallIsTrue)obj;
                    string errstr220 = value220.item;
                    string errstr22 = value21.item;
                    // Call-is-true patterns carry one string, compared ordinally like the variable
                    // and string cases.
                    return string.CompareOrdinal(errstr220, errstr22);
            }
        }
    }
}
