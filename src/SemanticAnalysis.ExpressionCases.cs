/*
 * Turns identifier, postfix-operator, null-safe member and record-literal expressions from the AST
 * into typed semantic-tree expressions, and provides helpers for checking a field initializer and
 * classifying a binary operand. The analyzers return a four-part tuple: the optional result
 * expression (None on failure), the functions to hoist, the error messages and the environment for
 * the code that follows. The environment is passed in and handed back, and the null-check postfix
 * with saveNull returns a copy with a narrowed binding added. Warnings and discovered dynamic
 * types live in shared FSharpRef cells that callers pass down unchanged.
 */
namespace DyScriptCompiler;

using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class SemanticAnalysis {
    /// <summary>
    /// Reads matchValue.ResultValue without checking the case, so the caller must pass an Ok lookup
    /// result for v. Field variables become self.member accesses, FixedVar entries return their
    /// stored expression, and every other kind becomes a Var node under its qualified name; none of
    /// these paths adds hoisted functions or errors or changes env.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env> ResolveIdentifier(FSharpMap<string,DyModule> modulesByName, FSharpFunc<string,FSharpFunc<Types.DynamicType,FSharpFunc<bool,Environment.EnvVar>>> introduceDynamicVar, AST.Expression expr, Environment.Env env, AST.Variable v, FSharpResult<Environment.EnvVar,string> matchValue, FSharpRef<FSharpMap<string,Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Unit unitVar) {
        Environment.EnvVar envVar = matchValue.ResultValue;
        // The variable's declared type first goes through ResolvePendingType and is then resolved
        // against the environment's type table, so the field and default cases carry a concrete
        // type; the FixedVar case does not use it.
        Types.DynamicType resolvedType = Environment.resolveDeferredType(env.typeTable, modulesByName, ResolvePendingType(modulesByName, introduceDynamicVar, dynamicTypes, warnings, Environment.VarType(envVar)));
        switch (envVar.Tag) {
            case Environment.EnvVar.Tags.MutableField:
            case Environment.EnvVar.Tags.ConstField: {
                // Fields are accessed through the implicit receiver, so a "self" entry must be in
                // scope; without one this throws instead of returning an error in the tuple.
                FSharpOption<Environment.EnvVar> selfVar = MapModule.TryFind<string,Environment.EnvVar>("self", env.envVarTable);
                if (selfVar == null) {
                    throw new Exception("Cannot access field without self");
                }
                // The receiver node takes the type bound to self, while the member access takes
                // the field's resolved type, and both get the identifier's source position.
                SemTree.Expression selfExpr = new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable("self", expr.SourcePosition)), Environment.VarType(selfVar.Value), expr.SourcePosition);
                SemTree.Expression memberAccess = new SemTree.Expression(SemTree.Expr.NewMemberAccess(selfExpr, v.name4), resolvedType, expr.SourcePosition);
                return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(FSharpOption<SemTree.Expression>.Some(memberAccess), FSharpList<SemTree.Function>.Empty, FSharpList<string>.Empty, env);
            }
            // A FixedVar already holds a complete semantic expression, which is returned as
            // stored, keeping its own type and position rather than those of expr.
            case Environment.EnvVar.Tags.FixedVar: {
                Environment.EnvVar.FixedVar fixedVar = (Environment.EnvVar.FixedVar)envVar;
                SemTree.Expression fixedExpr = fixedVar.item1;
                return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(FSharpOption<SemTree.Expression>.Some(fixedExpr), FSharpList<SemTree.Function>.Empty, FSharpList<string>.Empty, env);
            }
            default: {
                // VarQualified supplies the name written into the tree, so the emitted variable
                // can differ from the source spelling in v.
                SemTree.Variable qualifiedVar = new SemTree.Variable(Environment.VarQualified(envVar), expr.SourcePosition);
                return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(SemTree.Expr.NewVar(qualifiedVar), resolvedType, expr.SourcePosition)), FSharpList<SemTree.Function>.Empty, FSharpList<string>.Empty, env);
            }
        }
    }
    /// <summary>
    /// A plain variable operand yields ValidBinopNotNull with the variable's name and its type
    /// stripped of nullability, e.g. a variable x gives x's name plus the non-null form of its
    /// type; any other expression kind falls back to ValidBinop with Bool.
    /// </summary>
    internal static BinaryOpTypeSwitch GetOperandTypeSwitch(SemTree.Expression expr) {
        SemTree.Expr node = expr.expr;
        if (node.Tag == SemTree.Expr.Tags.Var) {
            SemTree.Expr.Var varNode = (SemTree.Expr.Var)node;
            SemTree.Variable variable = varNode.item;
            return BinaryOpTypeSwitch.NewValidBinopNotNull(variable.VarName, Types.notNullable(expr.type));
        }
        else {
            return BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Bool);
        }
    }
    /// <summary>
    /// analyzed must be Some. Increment and decrement require a numeric operand and yield the same
    /// postfix node; every other postfix operator requires a Nullable operand and yields an
    /// "operand != null" Bool test. An operand of the wrong type raises an exception through
    /// failwithf instead of adding an error.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env> AnalyzePostfixOperation(bool saveNull, Operators.UnaryPostfixOperator op, AST.Expression expr, FSharpList<SemTree.Function> hoisted, FSharpOption<SemTree.Expression> analyzed, FSharpList<string> errors, Environment.Env env, Unit unitVar) {
        SemTree.Expression operand = analyzed.Value;
        Types.DynamicType operandType = operand.type;
        bool isStep = op.Tag == Operators.UnaryPostfixOperator.Tags.Increment || op.Tag == Operators.UnaryPostfixOperator.Tags.Decrement;
        // Example: x++ on a non-numeric type fails, and the null-check operator on a non-Nullable
        // type such as a plain numeric type fails too.
        if (isStep ? !Types.isNumericType(operandType) : operandType.Tag != Types.DynamicType.Tags.Nullable) {
            return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<Types.DynamicType,Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>>, Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>>(new PrintfFormat<FSharpFunc<Types.DynamicType,Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>>, Unit, string, Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>, Types.DynamicType>("Illegal postfix operation %A")).Invoke(operand.type);
        }
        if (!isStep) {
            Types.DynamicType notNullType = Types.notNullable(operand.type);
            Environment.Env p;
            // With saveNull the operand's identifier is rebound as a MutableVar of the non-null
            // type in a copy of the environment; Map.Add replaces any existing entry with that
            // name, and all other environment fields are copied over unchanged.
            if (saveNull) {
                string i = SemTree.identifierOfExpression(operand);
                Environment.EnvVar k = Environment.EnvVar.NewMutableVar(notNullType, SemTree.identifierOfExpression(operand));
                p = new Environment.Env(env.envVarTable.Add(i, k), env.typeTable, env.typeContextOption, env.nameContextText, env.lambdaCounterValue, env.anonRecordCounterValue, env.tempVarCounterValue);
            } else {
                p = env;
            }
            var resultEnv = p;
            // The null literal is given the Null type, and the comparison is always typed Bool
            // regardless of the operand.
            SemTree.Expression nullCheck = new SemTree.Expression(SemTree.Expr.NewBinaryOperation(operand, Operators.BinaryOperator.Neq, new SemTree.Expression(SemTree.Expr.Null, Types.DynamicType.Null, expr.SourcePosition)), Types.DynamicType.Bool, expr.SourcePosition);
            return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(FSharpOption<SemTree.Expression>.Some(nullCheck), hoisted, errors, resultEnv);
        }
        // Only Increment and Decrement reach this point, so the tag alone decides which of the two
        // operators is rebuilt.
        Operators.UnaryPostfixOperator postfixOp = op.Tag == Operators.UnaryPostfixOperator.Tags.Increment ? Operators.UnaryPostfixOperator.Increment : Operators.UnaryPostfixOperator.Decrement;
        // The step expression keeps the operand's numeric type.
        SemTree.Expression postfixExpr = new SemTree.Expression(SemTree.Expr.NewUnaryPostfixOperation(operand, postfixOp), operandType, expr.SourcePosition);
        string name = SemTree.identifierOfExpression(operand);
        // A name with no environment entry passes this check; any entry that is not a MutableVar,
        // including MutableField and ConstField, is rejected.
        FSharpOption<Environment.EnvVar> existing = MapModule.TryFind<string,Environment.EnvVar>(name, env.envVarTable);
        if (existing != null && existing.Value.Tag != Environment.EnvVar.Tags.MutableVar) {
            // On rejection the result is None, the not-mutable error is appended after the
            // incoming errors, and env is returned unchanged.
            return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(null, hoisted, Microsoft.FSharp.Core.Operators.op_Append<string>(errors, FSharpList<string>.Cons(SemantErrors.error_variable_is_not_mutable(name), FSharpList<string>.Empty)), env);
        }
        return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(FSharpOption<SemTree.Expression>.Some(postfixExpr), hoisted, errors, env);
    }
    /// <summary>
    /// Handles a null-safe member access on target. A Nullable target resolves the member on its
    /// inner type and wraps it in an InvertedElvis node; a non-nullable target triggers a warning
    /// and is treated as an ordinary member access on its own type.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env> AnalyzeNullSafeMember(FSharpMap<string,DyModule> modulesByName, FSharpFunc<string,FSharpFunc<Types.DynamicType,FSharpFunc<bool,Environment.EnvVar>>> introduceDynamicVar, string fld, AST.Expression expr, FSharpList<SemTree.Function> hoisted, FSharpOption<SemTree.Expression> analyzed, FSharpList<string> errors, Environment.Env env, FSharpRef<FSharpMap<string,Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Unit unitVar) {
        SemTree.Expression target = analyzed.Value;
        Types.DynamicType targetType = target.type;
        if (targetType.Tag == Types.DynamicType.Tags.Nullable) {
            Types.DynamicType.Nullable nullableType = (Types.DynamicType.Nullable)targetType;
            Types.DynamicType innerType = nullableType.item;
            // The member is looked up on the unwrapped type, because a Nullable type itself is not
            // the record or object type that declares fld.
            Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env> member = ResolveMemberAccess(modulesByName, introduceDynamicVar, dynamicTypes, warnings, fld, target, hoisted, errors, innerType, env);
            FSharpList<SemTree.Function> memberHoisted = member.Item2;
            FSharpOption<SemTree.Expression> memberExpr = member.Item1;
            FSharpList<string> memberErrors = member.Item3;
            Environment.Env memberEnv = member.Item4;
            // Failure still carries the incoming hoisted functions and errors joined with those
            // from the member lookup, plus the lookup's environment.
            if (memberExpr == null) {
                return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(null, Microsoft.FSharp.Core.Operators.op_Append<SemTree.Function>(hoisted, memberHoisted), Microsoft.FSharp.Core.Operators.op_Append<string>(errors, memberErrors), memberEnv);
            }
            SemTree.Expression access = memberExpr.Value;
            // Because the access yields null when target is null, the result type is widened: e.g.
            // a member of a numeric type becomes Nullable of it, while an already Nullable member
            // type stays as it is.
            Types.DynamicType resultType = Types.asNullableIfNotNullable(access.type);
            SemTree.Expression safeAccess = new SemTree.Expression(SemTree.Expr.NewBinaryOperation(target, Operators.BinaryOperator.InvertedElvis, access), resultType, expr.SourcePosition);
            return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(FSharpOption<SemTree.Expression>.Some(safeAccess), Microsoft.FSharp.Core.Operators.op_Append<SemTree.Function>(hoisted, memberHoisted), Microsoft.FSharp.Core.Operators.op_Append<string>(errors, memberErrors), memberEnv);
        } else {
            // The warning names the target's identifier and is reported at this expression's
            // source position through the shared warning collector.
            string warning = SemantWarnings.warn_variable_is_not_null_safe_call_not_needed(SemTree.identifierOfExpression(target));
            CreateWarningCollector(warnings, expr.SourcePosition).Invoke(warning);
            return ResolveMemberAccess(modulesByName, introduceDynamicVar, dynamicTypes, warnings, fld, target, hoisted, errors, target.type, env);
        }
    }
    /// <summary>
    /// Returns Ok when the initializer's type is assignable to the declared field type after
    /// deferred resolution; None for declaredType means the field does not exist in ty and gives
    /// the not-found error.
    /// </summary>
    internal static FSharpResult<Unit,string> ValidateFieldAssignment(FSharpMap<string,DyModule> modulesByName, Environment.Env env, Types.DynamicType ty, string field, SemTree.Expression initExpr, FSharpOption<Types.DynamicType> declaredType) {
        if (declaredType == null) {
            FSharpFunc<string,FSharpFunc<string,string>> formatNotFound = PrintfModule.PrintFormatToStringThen<FSharpFunc<string,FSharpFunc<string,string>>>(new PrintfFormat<FSharpFunc<string,FSharpFunc<string,string>>, Unit, string, string, Tuple<string,string>>("Field \'%s\' not found in type %s"));
            // Example message: "Field 'x' not found in type Point", with the type name taken from
            // Types.nameOfType.
            return FSharpResult<Unit,string>.NewError(FSharpFunc<string,string>.InvokeFast<string>(new StringCurryInvoker(formatNotFound), field, Types.nameOfType(ty)));
        }
        Types.DynamicType fieldType = Environment.resolveDeferredType(env.typeTable, modulesByName, declaredType.Value);
        // assignable is called with the field type first and the value type second.
        if (Types.assignable(fieldType, initExpr.type)) {
            return FSharpResult<Unit,string>.NewOk(null);
        }
        string fieldTypeName = Types.nameOfType(fieldType);
        string valueTypeName = Types.nameOfType(initExpr.type);
        FSharpFunc<string,FSharpFunc<string,FSharpFunc<string,string>>> formatMismatch = PrintfModule.PrintFormatToStringThen<FSharpFunc<string,FSharpFunc<string,FSharpFunc<string,string>>>>(new PrintfFormat<FSharpFunc<string,FSharpFunc<string,FSharpFunc<string,string>>>, Unit, string, string, Tuple<string,string,string>>("Cannot assign an instance of type %s to field \'%s\' of type %s"));
        // The three arguments are applied in the format's order: value type name, field name, then
        // field type name.
        return FSharpResult<Unit,string>.NewError(FSharpFunc<string,string>.InvokeFast<string,string>(new StringCurryInner(formatMismatch), valueTypeName, field, fieldTypeName));
    }
    /// <summary>
    /// semanted pairs each written field name with the result of analyzing its initializer. The
    /// literal is built only when every pair passes validation and the missing-field check finds
    /// nothing; otherwise the result is None and env is returned unchanged.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env> AnalyzeRecordLiteral(FSharpMap<string,DyModule> modulesByName, AST.Expression expr, Environment.Env env, Types.DynamicType ty, Types.RecordTy rty, FSharpList<Tuple<string,Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>>> semanted, Unit unitVar) {
        // Collects the initializer expressions into a map keyed by field name.
        FSharpMap<string,SemTree.Expression> fieldExprs = ListModule.Fold<Tuple<string,Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>>,FSharpMap<string,SemTree.Expression>>(ExpressionMapAdder.SharedMapAdder, MapModule.Empty<string,SemTree.Expression>(), semanted);
        FSharpList<Types.RecordMemberType> fieldMembers = ListModule.Filter<Types.RecordMemberType>(RecordMemberFilter.Instance, rty.memberList);
        // Only members that pass RecordMemberFilter enter the name-to-type map that validation and
        // the missing-field check use.
        FSharpMap<string,Types.DynamicType> fieldTypes = ListModule.Fold<Types.RecordMemberType,FSharpMap<string,Types.DynamicType>>(RecordMemberTypeMapAdder.SharedTypeMapAdder, MapModule.Empty<string,Types.DynamicType>(), fieldMembers);
        // Each written field is paired with an optional declared type looked up in fieldTypes, so
        // the validator can tell fields that do not exist from those that do.
        FSharpMap<string,Tuple<SemTree.Expression,FSharpOption<Types.DynamicType>>> typedFields = MapModule.Fold<string,SemTree.Expression,FSharpMap<string,Tuple<SemTree.Expression,FSharpOption<Types.DynamicType>>>>(new ExpressionTypePairer(fieldTypes), MapModule.Empty<string,Tuple<SemTree.Expression,FSharpOption<Types.DynamicType>>>(), fieldExprs);
        FSharpFunc<Tuple<bool,FSharpList<string>>,FSharpFunc<string,FSharpFunc<Tuple<SemTree.Expression,FSharpOption<Types.DynamicType>>,Tuple<bool,FSharpList<string>>>>> validate = new MemberValidationFolder(modulesByName, env, ty);
        // The fold starts from (true, empty list) and yields an overall validity flag with the
        // accumulated messages.
        Tuple<bool,FSharpList<string>> validation = MapModule.Fold<string,Tuple<SemTree.Expression,FSharpOption<Types.DynamicType>>,Tuple<bool,FSharpList<string>>>(validate, new Tuple<bool,FSharpList<string>>(true, FSharpList<string>.Empty), typedFields);
        bool allValid = validation.Item1;
        FSharpList<string> validationErrors = validation.Item2;
        if (!allValid) {
            // Only the validation messages are returned here; the hoisted functions and errors
            // from the initializers are dropped on this path.
            return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(null, FSharpList<SemTree.Function>.Empty, validationErrors, env);
        }
        // Entries of fieldTypes are filtered with a predicate built from the written fields, and
        // any entry left over is reported as missing.
        FSharpMap<string,Types.DynamicType> missing = MapModule.Filter<string,Types.DynamicType>(new FilterByRecordMemberTypes(fieldExprs), fieldTypes);
        if (MapModule.Count<string,Types.DynamicType>(missing) > 0) {
            // The keys are joined with ", " in the map's sorted key order, giving a single message
            // such as "Missing fields: b, c".
            string missingMessage = PrintfModule.PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("Missing fields: %s")).Invoke(StringModule.Concat(", ", MapModule.Keys<string,Types.DynamicType>(missing)));
            return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(null, FSharpList<SemTree.Function>.Empty, FSharpList<string>.Cons(missingMessage, FSharpList<string>.Empty), env);
        }
        // The written fields are turned back into a list of name and expression pairs for the
        // RecordLiteral node.
        FSharpList<Tuple<string,SemTree.Expression>> fieldList = MapModule.Fold<string,SemTree.Expression,FSharpList<Tuple<string,SemTree.Expression>>>(AppendEntryFolder.Instance, FSharpList<Tuple<string,SemTree.Expression>>.Empty, fieldExprs);
        // The node carries both the record description rty and the full type ty, and takes its
        // position from the literal in the source.
        SemTree.Expression recordLiteral = new SemTree.Expression(SemTree.Expr.NewRecordLiteral(rty, fieldList), ty, expr.SourcePosition);
        // A valid literal reports its initializers' hoisted functions and errors and leaves the
        // environment unchanged.
        return new Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>(FSharpOption<SemTree.Expression>.Some(recordLiteral), ListModule.Collect(FuncConvert.FromFunc((Tuple<string,Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>> it) => it.Item2.Item2), semanted), ListModule.Collect(FuncConvert.FromFunc((Tuple<string,Tuple<FSharpOption<SemTree.Expression>,FSharpList<SemTree.Function>,FSharpList<string>,Environment.Env>> it) => it.Item2.Item3), semanted), env);
    }
}
