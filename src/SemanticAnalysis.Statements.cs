/*
 * Translates one AST statement into a tuple of semtree statements, generated functions, a typing
 * environment and messages. AnalyzeStatement dispatches on the statement tag: let and initialised
 * var declarations go to AnalyzeDeclarationExpressions, while the if and for-step forms go to
 * their own translators, and loop bodies are analysed again through AnalyzeStatements. A for loop
 * over a list, a table or an Iterable record becomes a let of a temporary iterator followed by a
 * while loop; the while condition advances the iterator, and the body first binds the loop
 * identifiers from current(). Environments are immutable values passed along; the loop cases
 * return the caller's environment, so names made inside a loop don't reach later statements.
 * SplitTupleValues and GetTupleSplitter pair analysed expressions with the list entries they
 * consume, counted by tuple arity.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Environment;
using static DyScriptCompiler.Modifiers;
using static DyScriptCompiler.Types;

namespace DyScriptCompiler;

// Semantic analysis (typing) of the abstract syntax tree (AST) and its conversion to
// the typed syntax tree (SemTree)
public static partial class SemanticAnalysis
{    
    // Analyze an ast statement and translate it into a tuple (list of semtree statements, generated functions, typing environment, messages).
    // The typing environment may be updated by declarations.
    // Loops over lists, maps and iterable records are rewritten into a while statement driven by an iterator.
    internal static Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>> 
        AnalyzeStatement(FSharpMap<string, DyModule> modulesByName,
            FSharpFunc<string, FSharpFunc<DynamicType, FSharpFunc<bool, EnvVar>>> introduceDynamicVar,
            FSharpRef<FSharpMap<string, DynamicType>> dynamicTypes,
            FSharpRef<FSharpList<string>> warnings,
            AST.Statement stat,
            Env env, 
            DynamicType allowedReturnTypes) 
    {        
        // Wraps AnalyzeExpression as an F# function so it can be mapped over return expressions.
        // It always analyses against the env captured here, not one updated by an earlier return
        // expression, and it passes false as the last flag where every other call in this method
        // passes true.
        var analyzeReturnExpr = FSharpFunc<AST.Expression, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Env>>.FromConverter(
            expr => AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr, env, false)
        );
        
        AST.Stat pattern_input = stat.stat;
        // Each case yields the same four-part tuple: statements, generated functions, environment,
        // messages.
        switch(pattern_input.Tag)
        {
            case AST.Stat.Tags.LetDecl:{
                var env_mods = ((AST.Stat.LetDecl) pattern_input);
                // Let declarations use the same routine as initialised var declarations; only the
                // two helper instances passed last differ.
                return AnalyzeDeclarationExpressions(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env_mods.item1, stat.pos, env_mods.item2, env_mods.item3, env, LetDeclHelpers.ConstVarTupleFactoryInstance, LetDeclFinalizers.LetStatementTupleFactoryInstance);
            }
            case AST.Stat.Tags.VarDecl:{
                var env_mods_1 = ((AST.Stat.VarDecl) pattern_input);
                var optExprList = env_mods_1.item3; // option list of expr

                // item3 is an F# option, and None is represented as null, so null here means the
                // var declaration has no initialisers.
                if (optExprList != null)
                {
                    // item3's value is the initialiser list; it is unwrapped before being passed,
                    // unlike the let case, where item3 is passed directly.
                    return AnalyzeDeclarationExpressions(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env_mods_1.item1, stat.pos, env_mods_1.item2, optExprList.Value, env, VarDeclHelpers.MutableVarTupleMapperInstance, VarDeclFinalizers.VarStatementTupleFactoryInstance);
                }
                else {
                    // Each declared name's optional type reference is resolved to a DynamicType,
                    // giving (name, type) pairs; these same pairs become the VarStatement's
                    // declarations and are folded into the variable table.
                    var exprs = ListModule.Map(CreateTypeRefResolver<string>(modulesByName, introduceDynamicVar, env, dynamicTypes, warnings), env_mods_1.item2);

                    // case of variable declaration without init value(s)
                    var env2 = ListModule.Fold<Tuple<string, DynamicType>, FSharpMap<string, EnvVar>>(
                    VarFoldHelpers.MutableVarMapAdderInstance,
                    env.EnvVarTable, 
                    exprs);
                    // Emits one VarStatement with an empty initialiser list and Unit statement
                    // type. The new Env copies every field of env except the variable table, which
                    // now holds the declared names; no functions or messages are produced.
                    return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>
                                    (FSharpList<SemTree.Statement>.Cons(new SemTree.Statement(SemTree.Stat.NewVarStatement(env_mods_1.item1, exprs, FSharpList<SemTree.Expression>.Empty), stat.pos, DynamicType.Unit), FSharpList<SemTree.Statement>.Empty), FSharpList<SemTree.Function>.Empty, new Env(env2, env.TypeTable, env.typeContext, env.nameContext, env.lambdaCounter, env.anonymousRecordCounter, env.tempVarCounter), FSharpList<string>.Empty);
                }
            }
            case AST.Stat.Tags.IfStatement:{
                // item1 is the condition, item2 the then-branch statements and item3 the optional
                // else branch.
                var matchValue = ((AST.Stat.IfStatement) pattern_input);
                var ifStmts = matchValue.item2;
                var ifElseStmtsOpt = matchValue.item3;
                var n = matchValue.item1;
                // The condition is analysed in the incoming env; the env it returns (env2_1) goes
                // to the translator alongside the original env.
                var matchValue_1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, n, env, true);
                var conditionOpt = matchValue_1.Item1;
                var funList = matchValue_1.Item2;
                var errorList = matchValue_1.Item3;
                var env2_1 = matchValue_1.Item4;
                var exprOption2 = conditionOpt;
                // A null option means the condition produced no semtree expression, and an
                // exception is raised instead of a message being returned.
                if (exprOption2 != null)
                {
                    var expr2 = exprOption2.Value; // from FSharpOption<'e> to 'e
                    
                    var pattern_match = expr2.type;

                    // Only a Bool-typed condition goes on to translation; any other type raises an
                    // exception.
                    if (pattern_match.Tag == DynamicType.Tags.Bool)
                    {
                        // The trailing null is the F# unit value expected by the translator's last
                        // parameter.
                        return TranslateIfStatement(modulesByName, introduceDynamicVar, stat, env, allowedReturnTypes, ifStmts, ifElseStmtsOpt, funList, errorList, env2_1, expr2, dynamicTypes, warnings, null);
                    }
                    else
                    {
                        throw new Exception("error not handled");
                    }
                } else {
                    throw new Exception("If-stat exception handling not implemented");
                }
            }
            case AST.Stat.Tags.WhileStatement:{
                var matchValue_2 = ((AST.Stat.WhileStatement) pattern_input);
                var n_1 = matchValue_2.item1;
                var whileStmts = matchValue_2.item2;
                // The while condition is analysed before the body so that the body can be analysed
                // in the environment the condition returns.
                var matchValue_3 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, n_1, env, true);
                var exprOption = matchValue_3.Item1;
                var funList_1 = matchValue_3.Item2;
                var errorList_1 = matchValue_3.Item3;
                var env2_2 = matchValue_3.Item4;
                var exprOption2_1 = exprOption;
                
                if (exprOption2_1 != null)
                {
                    var expr2_1 = exprOption2_1.Value;

                    var pattern_match_1_1 = expr2_1.type;

                    // As with if, a non-Bool condition is not translated and raises an exception.
                    if (pattern_match_1_1.Tag == DynamicType.Tags.Bool)
                    {
                        // AnalyzeStatements returns only statements, functions and messages, with
                        // no environment, so nothing declared in the body is visible after the
                        // loop.
                        var matchValue_4 = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, whileStmts, env2_2, allowedReturnTypes);
                        var errorList_2 = matchValue_4.Item3;
                        var bodyFunctions = matchValue_4.Item2;
                        var bodyStatements = matchValue_4.Item1;
                        // The result is a single WhileStatement of Unit type. The caller's env is
                        // returned, dropping env2_2. The condition's functions and messages come
                        // before the body's.
                        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Cons(new SemTree.Statement(SemTree.Stat.NewWhileStatement(expr2_1, bodyStatements), stat.pos, DynamicType.Unit), FSharpList<SemTree.Statement>.Empty), 
                               ListModule.Append(funList_1, bodyFunctions), env, 
                               ListModule.Append(errorList_1, errorList_2));
                    } else {
                        throw new Exception("error type not handled");
                    }  
                } else {
                    throw new Exception("While-stat exc");
                }
            }
            case AST.Stat.Tags.ForStatement:{
                var matchValue_5 = ((AST.Stat.ForStatement) pattern_input);
                // itids holds the loop identifiers, each with an optional type annotation; n_2 is
                // the iterated expression and forStmts is the body.
                var itids = matchValue_5.item1;
                var n_2 = matchValue_5.item2;
                var forStmts = matchValue_5.item3;

                // The iterable is analysed once, outside the generated loop, and its functions and
                // messages are placed before those of the body in every branch below.
                var matchValue_6 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, n_2, env, true);
                var exprOption_1 = matchValue_6.Item1;
                var iterableHelperFunctions = matchValue_6.Item2;
                var errorList_3 = matchValue_6.Item3;
                var env2_3 = matchValue_6.Item4;

                if (exprOption_1 == null)
                {
                    throw new Exception("for-stat-iterable");
                }

                var iterableExpr = exprOption_1.Value;                
                var pattern_169_0 = iterableExpr.type;
                // The iterable's type chooses the rewrite. A List needs one identifier and a Table
                // needs two; a Record must fulfil the core Iterable trait; any other type raises
                // an exception.
                switch(pattern_169_0.Tag)
                {
                    case DynamicType.Tags.List:{
                        var itemTy1 = ((DynamicType.List) pattern_169_0).item;
                        
                        // the traversal of a List<'T> needs a ListIterator<'T>, found in CORE_MODULE
                        if (itids.Length != 1) {
                            throw new Exception("expected ONE identifier");
                        } 
                        
                        // Binds the type variable T to the list's element type so that
                        // List@iterator is instantiated for it; for a List of int, T maps to int.
                        var tyvars = MapModule.Empty<string, DynamicType>().Add("T", itemTy1);
                        // Returns a temporary name and a new environment; that new environment,
                        // not env2_3, is the base of the body environment built below.
                        var matchValue_169_1_1 = Environment.NextTempName(env2_3);
                        var iterVarName = matchValue_169_1_1.Item1;
                        var env_169_1_2 = matchValue_169_1_1.Item2;
                        
                        // The type of this call is used both as the declared type of the temporary
                        // and as the type of each later reference to it.
                        var iteratorCall = stlcallWithTypeParams("List@iterator", FSharpList<SemTree.Expression>.Cons(iterableExpr, FSharpList<SemTree.Expression>.Empty), CORE_MODULE, tyvars);
                        // The iterator is bound directly as a semtree let, so it runs once before
                        // the loop starts. The loop variable, by contrast, is built below as an
                        // AST let so that normal declaration analysis types it and checks any
                        // annotation on it.
                        var iteratorVarDecl = new SemTree.Statement(SemTree.Stat.NewLetStatement( ScopeModifier.Internal, FSharpList<Tuple<string, DynamicType>>.Cons(new Tuple<string, DynamicType>(iterVarName, iteratorCall.type), FSharpList<Tuple<string, DynamicType>>.Empty), FSharpList<SemTree.Expression>.Cons(iteratorCall, FSharpList<SemTree.Expression>.Empty)), stat.pos, DynamicType.Unit);
                        
                        // iterator type
                        var iteratorItemTy = iteratorCall.type;

                        // argument of ListIterator.next, an expression containing a variable currently containing the iterator
                        var iteratorVarExpr = new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable(iterVarName, stat.pos)), iteratorItemTy, stat.pos);
                        
                        // This call is the while condition and is evaluated before each pass, so
                        // an empty list runs the body zero times. No type parameters are passed,
                        // because its argument already has the instantiated iterator type.
                        var iteratorNextCall = stlcallWithTypeParams("ListIterator@next", FSharpList<SemTree.Expression>.Cons(iteratorVarExpr, FSharpList<SemTree.Expression>.Empty), CORE_MODULE, MapModule.Empty<string, DynamicType>());
                        
                        // generate the declaration and initialization of a variable whose name is the first identifer in itids
                        // initialized with the current value of the iterator
                        var stmt1 = new AST.Statement(AST.Stat.NewLetDecl( ScopeModifier.Internal, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Cons(new Tuple<string, FSharpOption<AST.TypeReference>>(itids.Head.Item1, itids.Head.Item2), FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Empty), FSharpList<AST.Expression>.Cons(new AST.Expression(AST.Expr.NewFunctionCall(new AST.Expression(AST.Expr.NewFieldAccess(new AST.Expression(AST.Expr.NewVar(new AST.Variable(iterVarName, stat.pos)), stat.pos), "current"), stat.pos), FSharpList<AST.Expression>.Empty), stat.pos), FSharpList<AST.Expression>.Empty)), stat.pos);
                        // generate the statement list for the while statement composed of the declaration of a user variable and the statements of the forstatement body
                        var forstmts = FSharpList<AST.Statement>.Cons(stmt1, forStmts);

                        // Registers the temporary as a const variable of the iterator type;
                        // without this entry, the generated tmp.current() access in the first body
                        // statement could not be resolved.
                        var envPlus1 = new Env(env_169_1_2.EnvVarTable.Add(iterVarName, EnvVar.NewConstVar(iteratorItemTy, iterVarName)), env_169_1_2.TypeTable, env_169_1_2.typeContext, env_169_1_2.nameContext, env_169_1_2.lambdaCounter, env_169_1_2.anonymousRecordCounter, env_169_1_2.tempVarCounter);
                        
                        // The loop-variable let is analysed together with the user's statements,
                        // so the identifier is in scope for the whole body.
                        var matchValue_input_173_3_2 = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, forstmts, envPlus1, allowedReturnTypes);
                        var bodyErrors = matchValue_input_173_3_2.Item3;
                        var funlist_for = matchValue_input_173_3_2.Item2;
                        var lst_4 = matchValue_input_173_3_2.Item1;
                        // Yields [let tmp = List@iterator(xs); while (ListIterator@next(tmp)) {
                        // let x = tmp.current(); body }]. The caller's env is returned, so neither
                        // tmp nor x outlives the loop.
                        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Cons(iteratorVarDecl, FSharpList<SemTree.Statement>.Cons(new SemTree.Statement(SemTree.Stat.NewWhileStatement(iteratorNextCall, lst_4), stat.pos, DynamicType.Unit), FSharpList<SemTree.Statement>.Empty)), ListModule.Append(iterableHelperFunctions, funlist_for), env, 
                            ListModule.Append(errorList_3, bodyErrors));
                    }
                    case DynamicType.Tags.Table:{
                        // item1 is the table's key type and item2 its value type.
                        var val_4_1 = ((DynamicType.Table) pattern_169_0).item2;
                        var keyTy1 = ((DynamicType.Table) pattern_169_0).item1;

                        // A table loop binds a key and a value, so exactly two identifiers are
                        // required; one or three raise an exception.
                        if (itids.Length != 2)
                        {
                            throw new Exception("expected TWO identifiers");
                        }
                        // K and V instantiate Map@iterator; for a table from string to int, K maps
                        // to string and V to int.
                        var var_pattern_4_1_1 = MapModule.Empty<string, DynamicType>().Add("K", keyTy1).Add("V", val_4_1);
                        // This gets a fresh temporary name from env2_3, as in the list case, and
                        // the returned environment is carried into the body environment.
                        var matchValue_169_1_1_2 = Environment.NextTempName(env2_3);
                        var iterVarName_2 = matchValue_169_1_1_2.Item1;
                        var env_169_1_2_2 = matchValue_169_1_1_2.Item2;
                        // The map iterator is created once by a semtree let, and its call type
                        // becomes the temporary's declared type.
                        var iteratorCall2 = stlcallWithTypeParams("Map@iterator", FSharpList<SemTree.Expression>.Cons(iterableExpr, FSharpList<SemTree.Expression>.Empty), CORE_MODULE, var_pattern_4_1_1);
                        var iteratorVarDecl2 = new SemTree.Statement(SemTree.Stat.NewLetStatement( ScopeModifier.Internal, FSharpList<Tuple<string, DynamicType>>.Cons(new Tuple<string, DynamicType>(iterVarName_2, iteratorCall2.type), FSharpList<Tuple<string, DynamicType>>.Empty), FSharpList<SemTree.Expression>.Cons(iteratorCall2, FSharpList<SemTree.Expression>.Empty)), stat.pos, DynamicType.Unit);

                        var iteratorItemTy2 = iteratorCall2.type;
                        // MapIterator@next on the temporary is the loop condition and is evaluated
                        // before every pass.
                        var iteratorNextCall2 = stlcallWithTypeParams("MapIterator@next", FSharpList<SemTree.Expression>.Cons(new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable(iterVarName_2, stat.pos)), iteratorItemTy2, stat.pos), FSharpList<SemTree.Expression>.Empty), CORE_MODULE, MapModule.Empty<string, DynamicType>());

                        // Both identifiers, with any annotations from the for header, are declared
                        // by one let whose single initialiser is tmp.current().
                        var stmt_1 = new AST.Statement(AST.Stat.NewLetDecl( ScopeModifier.Internal, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Cons(new Tuple<string, FSharpOption<AST.TypeReference>>(itids.Head.Item1, itids.Head.Item2), FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Cons(new Tuple<string, FSharpOption<AST.TypeReference>>(itids.Tail.Head.Item1, itids.Tail.Head.Item2), FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Empty)), FSharpList<AST.Expression>.Cons(new AST.Expression(AST.Expr.NewFunctionCall(new AST.Expression(AST.Expr.NewFieldAccess(new AST.Expression(AST.Expr.NewVar(new AST.Variable(iterVarName_2, stat.pos)), stat.pos), "current"), stat.pos), FSharpList<AST.Expression>.Empty), stat.pos), FSharpList<AST.Expression>.Empty)), stat.pos);
                        
                        // The generated let comes first, so key and value are bound before any
                        // user statement runs.
                        var forstmts_1 = FSharpList<AST.Statement>.Cons(stmt_1, forStmts);

                        // The temporary is entered as a const variable so the generated current()
                        // access resolves during body analysis.
                        var envPlus1_1 = new Env(env_169_1_2_2.EnvVarTable.Add(iterVarName_2, EnvVar.NewConstVar(iteratorItemTy2, iterVarName_2)), env_169_1_2_2.TypeTable, env_169_1_2_2.typeContext, env_169_1_2_2.nameContext, env_169_1_2_2.lambdaCounter, env_169_1_2_2.anonymousRecordCounter, env_169_1_2_2.tempVarCounter);

                        // The body is analysed in that extended environment; the resulting
                        // statements become the while body.
                        var matchValue_input_178_3_2_6 = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, forstmts_1, envPlus1_1, allowedReturnTypes);
                        var bodyErrors2 = matchValue_input_178_3_2_6.Item3;
                        var funlist_for2 = matchValue_input_178_3_2_6.Item2;
                        var lst_4_1 = matchValue_input_178_3_2_6.Item1;
                        
                        // The output has the same shape as the list case, with Map@iterator and
                        // MapIterator@next, and the caller's env is returned.
                        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Cons(iteratorVarDecl2, FSharpList<SemTree.Statement>.Cons(new SemTree.Statement(SemTree.Stat.NewWhileStatement(iteratorNextCall2, lst_4_1), stat.pos, DynamicType.Unit), FSharpList<SemTree.Statement>.Empty)), ListModule.Append(iterableHelperFunctions, funlist_for2), env, 
                            ListModule.Append(errorList_3, bodyErrors2));
                    }
                    case DynamicType.Tags.Record:{
                        // recordTyInfo is the record's type description that is checked against
                        // the trait.
                        var recordTyInfo = ((DynamicType.Record) pattern_169_0).item;
                        
                        // can the record produce an iterator ?
                        var iterablePat = toTraitType(MapModule.Find<string, DyModuleTypeMember>("Iterable", CORE_MODULE.types).ty);
                        // The record is checked against the Iterable type from CORE_MODULE, turned
                        // into a trait type. On success the result maps the trait's type variables
                        // to concrete types; on failure an exception is raised.
                        FSharpResult<FSharpMap<string, DynamicType>, string> patVarsMap = TraitSemantHelper.fullfillsTraitContract(new TraitContractContext(modulesByName, env), iterablePat, recordTyInfo);
                        if (patVarsMap.IsOk)
                        {
                            var patterns = patVarsMap.ResultValue;

                            // look up the type bound to 'T'
                            var iterableType_U_V = MapModule.TryFind("T", patterns);
                            // TryFind gives null when T is absent from the bindings, and that case
                            // raises an exception.
                            if (iterableType_U_V != null)
                            {
                                // Hands over both the caller's env, which is returned after the
                                // loop, and env2_3, the environment after the iterable's analysis,
                                // from which the temporary name is drawn.
                                return AnalyzeIterableRecordLoop(modulesByName, introduceDynamicVar, stat, env, allowedReturnTypes, itids, forStmts, iterableHelperFunctions, errorList_3, env2_3, iterableExpr, recordTyInfo, iterableType_U_V, dynamicTypes, warnings, null);
                            } else
                            {
                                throw new Exception("error handling not implemented for unfound 'T' in iterator case");
                            }
                        } else
                        {
                            throw new Exception("error handling not implemented");
                        }
                    }
                    default:
                    {
                        throw new Exception("invalid iterable type");
                    }
                }
            }
            case AST.Stat.Tags.ForStepStatement:{
                // The whole statement node is passed on; the for-step translator reads its own
                // fields from it.
                return TranslateForStepStatement(modulesByName, introduceDynamicVar, stat, env, allowedReturnTypes, pattern_input, dynamicTypes, warnings, null);
            }
            case AST.Stat.Tags.FunDecl:{
                // Only item2, the function definition, is used; the result of
                // AnalyzeFunctionDeclaration is returned unchanged.
                var funDef = ((AST.Stat.FunDecl) pattern_input).item2;
                return AnalyzeFunctionDeclaration(modulesByName, introduceDynamicVar, dynamicTypes, warnings, funDef, env);
            }
            case AST.Stat.Tags.ExprStatement:{
                // Item is a bare expression node; it is wrapped with the statement's position to
                // form the AST.Expression the analyser takes.
                var expr1 = ((AST.Stat.ExprStatement) pattern_input).Item;
                
                {
                    var matchValue_9 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, new AST.Expression(expr1, stat.pos), env, true);
                    var exprOption_9 = matchValue_9.Item1;
                    // Item2 holds the generated functions. It fills the function
                    // slot of the result, and Item3 fills the message slot.
                    var functions_9 = matchValue_9.Item2;
                    var env2_5 = matchValue_9.Item4;

                    // Unlike the loop cases, the environment returned by the expression's analysis
                    // is passed on to the following statements.
                    if (exprOption_9 != null)
                    {
                        var expr1_2 = exprOption_9.Value;
                        // The expression becomes an ExprStatement with Unit statement type,
                        // whatever the expression's own type is.
                        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Cons(new SemTree.Statement(SemTree.Stat.NewExprStatement(expr1_2), stat.pos, DynamicType.Unit), FSharpList<SemTree.Statement>.Empty), 
                               functions_9, 
                               env2_5, 
                               matchValue_9.Item3);
                    }
                    else
                    {
                        // Without an expression no statement is emitted, but the generated
                        // functions and the messages are still returned.
                        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Empty, functions_9, env2_5, 
                               matchValue_9.Item3);
                    }
                }
            }
            case AST.Stat.Tags.ReturnStatement:{
                var returnExprs = ((AST.Stat.ReturnStatement) pattern_input).Item;
                
                {
                    // Every return expression is analysed, then the combiner folds the results,
                    // from empty lists and env, into one tuple of expressions, functions, messages
                    // and an environment.
                    var matchValue_10 = ListModule.Fold(
                                                            GetTupleCombiner<SemTree.Expression, SemTree.Function, string, Env, Env>(), (new Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Env>(FSharpList<SemTree.Expression>.Empty, FSharpList<SemTree.Function>.Empty, FSharpList<string>.Empty, env)), 
                                                            ListModule.Map(analyzeReturnExpr, returnExprs));
                    var functions_10 = matchValue_10.Item2;
                    var exprList = matchValue_10.Item1;
                    var env2_6 = matchValue_10.Item4;
                    // exprsTy turns the list of returned expressions into the single type checked
                    // against allowedReturnTypes.
                    var matchValue_11 = exprsTy(exprList);
                    // assignable takes the allowed type first and the actual type second.
                    if (Types.assignable(allowedReturnTypes, matchValue_11))
                    {
                        // A return statement carries the returned type as its statement type,
                        // where other statements carry Unit.
                        var semStatementList = new SemTree.Statement(SemTree.Stat.NewReturnStatement(exprList), stat.pos, matchValue_11);
                        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Cons(semStatementList, FSharpList<SemTree.Statement>.Empty), functions_10, env2_6, 
                               matchValue_10.Item3);
                    } else {
                        // On a type mismatch no statement is emitted; the mismatch message is
                        // appended after the messages from analysing the expressions.
                        var errorMsg = SemantErrors.error_return_statement_type_mismatch(allowedReturnTypes, matchValue_11);
                        return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Empty, functions_10, env2_6, 
                               ListModule.Append(matchValue_10.Item3, FSharpList<string>.Cons(errorMsg, FSharpList<string>.Empty)));
                    }
                }
            }
            default:
            {
                // Any other statement tag fails with an exception whose text prints the node with
                // %A.
                return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<AST.Stat, Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>>, Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>>(new PrintfFormat<FSharpFunc<AST.Stat, Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>>, Unit, string, Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Env, FSharpList<string>>, AST.Stat>("Statement tree node %A not implemented"))
                                .Invoke(pattern_input);
            }
        }
    }

    // Splits varTail according to the type of the semtree expression e:
    // a tuple type of n elements takes the first n entries, any other type takes the first entry.
    // Returns the taken entries, the expression e and the remaining entries.
    // for Ex split [1; 2; 4; 3; 5; 9; 10] according to an expression of type (int, int) gives ([1; 2], e, [4; 3; 5; 9; 10])
    internal static Tuple<FSharpList<TItem>, SemTree.Expression, FSharpList<TItem>> SplitTupleValues<TItem>(SemTree.Expression e, FSharpList<TItem> varTail) 
    {
        // Only the top-level type of e matters; a tuple nested inside a tuple still counts as one
        // element of the outer tuple.
        var pat = e.type;
        switch (pat.Tag) {
            case DynamicType.Tags.TupleType: {
                var typeList = ((DynamicType.TupleType) pat).item;
                int len = typeList.Length;
                // The taken and remaining parts come from F# List.take and List.skip; take raises
                // an exception when varTail is shorter than the tuple, for example a three-element
                // tuple against two entries.
                return new Tuple<FSharpList<TItem>, SemTree.Expression, FSharpList<TItem>>(
                    ListModule.Take<TItem>(len, varTail),
                    e,
                    ListModule.Skip<TItem>(len, varTail));
                }
            default: {
                // A non-tuple expression consumes exactly one entry; with an empty varTail,
                // List.take raises an exception.
                return new Tuple<FSharpList<TItem>, SemTree.Expression, FSharpList<TItem>>(
                    ListModule.Take<TItem>(1, varTail),
                    e,
                    ListModule.Skip<TItem>(1, varTail));
                }
        }
    }

    // folder pairing each semtree expression with the entries of the remaining list that belong to it
    internal static FSharpFunc<Tuple<FSharpList<Tuple<FSharpList<TItem>, SemTree.Expression>>, FSharpList<TItem>>, FSharpFunc<SemTree.Expression, Tuple<FSharpList<Tuple<FSharpList<TItem>, SemTree.Expression>>, FSharpList<TItem>>>> GetTupleSplitter<TItem>() 
    {
            // Curried folder over (pairs so far, remaining entries). New pairs are prepended, so
            // after a fold they are in reverse expression order. For e1 of type (int, int) and e2
            // of type int over [a; b; c]: after e1 the state is ([([a; b], e1)], [c]), and after
            // e2 it is ([([c], e2); ([a; b], e1)], []).
            return FSharpFunc<Tuple<FSharpList<Tuple<FSharpList<TItem>,
                                       SemTree.Expression>>, FSharpList<TItem>>, FSharpFunc<SemTree.Expression, Tuple<FSharpList<Tuple<FSharpList<TItem>,
                                                                                                                    SemTree.Expression>>, FSharpList<TItem>>>>.FromConverter(tupl => FSharpFunc<SemTree.Expression, Tuple<FSharpList<Tuple<FSharpList<TItem>,
                                                                                                                                                                                                  SemTree.Expression>>, FSharpList<TItem>>>.FromConverter(expr => {                    
                var tupList = tupl.Item1;
                var varTail = tupl.Item2;
                // The remaining entries in the state are what earlier expressions did not consume,
                // so each expression's share starts where the previous one ended.
                var matchValue = SplitTupleValues(expr, varTail);

                // The new pair goes at the head, and the third part of the split becomes the
                // remaining entries for the next expression.
                return new Tuple<FSharpList<Tuple<FSharpList<TItem>,
                              SemTree.Expression>>, FSharpList<TItem>>(FSharpList<Tuple<FSharpList<TItem>,
                                                                                              SemTree.Expression>>.Cons(new Tuple<FSharpList<TItem>,
                                                                                                                                                             SemTree.Expression>(matchValue.Item1, matchValue.Item2),
                                                                                                                                      tupList),
                                                                               matchValue.Item3);
            }));
    }

        /// <summary>
        /// for (x in r) over a record r that fulfils core Iterable, rewritten like the List case:
        /// "let tmp = r.iterator(r); while (tmp.next(tmp)) { let x = tmp.current(); body }".
        /// Method calls pass their receiver first, as the analysed method-call path does. Only one
        /// identifier is allowed. elementType (Iterable's T) is already checked by the caller.
        /// The original env is returned, so neither tmp nor x outlives the loop.
        /// </summary>
        internal static Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>> AnalyzeIterableRecordLoop(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, AST.Statement stat, Environment.Env env, Types.DynamicType allowedReturnTypes, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> itids, FSharpList<AST.Statement> forStmts, FSharpList<SemTree.Function> iterableFunctions, FSharpList<string> iterableErrors, Environment.Env iterableEnv, SemTree.Expression iterableExpr, Types.RecordTy recordTy, FSharpOption<Types.DynamicType> elementType, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, Unit unitVar)
        {
            // Checked before any temporary name is taken, so a wrong identifier count produces no
            // partial output.
            if (itids.Length != 1)
                throw new Exception("expected ONE identifier");
            // tempEnv, not iterableEnv, serves as the base for type resolution and for the body
            // environment.
            Tuple<string, Environment.Env> temp = Environment.NextTempName(iterableEnv);
            string iterVarName = temp.Item1;
            Environment.Env tempEnv = temp.Item2;
            SemTree.Expression iteratorMethod = fieldAccess(iterableExpr, "iterator");
            // The type of the iterator member is read as a function type, and its return type is
            // resolved against tempEnv's type table and the modules; that resolved type types the
            // call, the temporary and each reference to it.
            Types.DynamicType iteratorTy = Environment.resolveDeferredType(tempEnv.TypeTable, modulesByName, Types.toFunType(iteratorMethod.type).RetType);
            SemTree.Expression iteratorCall = new SemTree.Expression(SemTree.Expr.NewFunctionCall(iteratorMethod, FSharpList<SemTree.Expression>.Cons(iterableExpr, FSharpList<SemTree.Expression>.Empty)), iteratorTy, stat.pos);
            SemTree.Statement iteratorVarDecl = new SemTree.Statement(SemTree.Stat.NewLetStatement(Modifiers.ScopeModifier.Internal, FSharpList<Tuple<string, Types.DynamicType>>.Cons(new Tuple<string, Types.DynamicType>(iterVarName, iteratorTy), FSharpList<Tuple<string, Types.DynamicType>>.Empty), FSharpList<SemTree.Expression>.Cons(iteratorCall, FSharpList<SemTree.Expression>.Empty)), stat.pos, Types.DynamicType.Unit);
            SemTree.Expression iteratorVarExpr = new SemTree.Expression(SemTree.Expr.NewVar(new SemTree.Variable(iterVarName, stat.pos)), iteratorTy, stat.pos);
            // The next call is given Bool directly as its expression type, so the while condition
            // is typed Bool without its return type being resolved.
            SemTree.Expression nextCall = new SemTree.Expression(SemTree.Expr.NewFunctionCall(fieldAccess(iteratorVarExpr, "next"), FSharpList<SemTree.Expression>.Cons(iteratorVarExpr, FSharpList<SemTree.Expression>.Empty)), Types.DynamicType.Bool, stat.pos);
            // current() is built as AST rather than semtree, so the loop variable's type comes
            // from normal analysis of the let in currentDecl.
            AST.Expression currentCall = new AST.Expression(AST.Expr.NewFunctionCall(new AST.Expression(AST.Expr.NewFieldAccess(new AST.Expression(AST.Expr.NewVar(new AST.Variable(iterVarName, stat.pos)), stat.pos), "current"), stat.pos), FSharpList<AST.Expression>.Empty), stat.pos);
            // itids.Head keeps the identifier's optional type annotation, so a declared type is
            // checked by that let analysis.
            AST.Statement currentDecl = new AST.Statement(AST.Stat.NewLetDecl(Modifiers.ScopeModifier.Internal, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Cons(itids.Head, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>>.Empty), FSharpList<AST.Expression>.Cons(currentCall, FSharpList<AST.Expression>.Empty)), stat.pos);
            // Adds the temporary as a const variable so that the AST reference to it in
            // currentCall resolves during body analysis.
            Environment.Env bodyEnv = new Environment.Env(tempEnv.EnvVarTable.Add(iterVarName, Environment.EnvVar.NewConstVar(iteratorTy, iterVarName)), tempEnv.TypeTable, tempEnv.typeContext, tempEnv.nameContext, tempEnv.lambdaCounter, tempEnv.anonymousRecordCounter, tempEnv.tempVarCounter);
            // The generated let comes first in the body, so the loop variable is bound before any
            // user statement on each pass.
            Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, FSharpList<string>> body = AnalyzeStatements(modulesByName, introduceDynamicVar, dynamicTypes, warnings, FSharpList<AST.Statement>.Cons(currentDecl, forStmts), bodyEnv, allowedReturnTypes);
            SemTree.Statement loop = new SemTree.Statement(SemTree.Stat.NewWhileStatement(nextCall, body.Item1), stat.pos, Types.DynamicType.Unit);
            // The iterable's functions and messages are placed before the body's, matching the
            // list and table cases.
            return new Tuple<FSharpList<SemTree.Statement>, FSharpList<SemTree.Function>, Environment.Env, FSharpList<string>>(FSharpList<SemTree.Statement>.Cons(iteratorVarDecl, FSharpList<SemTree.Statement>.Cons(loop, FSharpList<SemTree.Statement>.Empty)), ListModule.Append(iterableFunctions, body.Item2), env, ListModule.Append(iterableErrors, body.Item3));
        }
}
