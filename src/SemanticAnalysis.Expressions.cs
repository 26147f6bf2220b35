/*
 * Type-checks one parsed expression node and lowers it to a typed semantic-tree expression,
 * choosing the branch by a chain of Is-tests on the node's syntax. Each successful branch returns
 * a four-part tuple: the typed expression or None (null), lambda and helper functions produced
 * along the way, error strings, and the environment later code should use. Sub-expressions go
 * through recursive calls that share the module map, the dynamic-variable callback, the
 * dynamicTypes and warnings references and the saveNull flag, and their function and error lists
 * are appended in evaluation order. Many operators, subscripts and casts become calls to core
 * library functions such as List@get or String@concat instead of raw operations. Some failures
 * come back as error strings with None, while many others throw exceptions.
 */
using System;
using static DyScriptCompiler.Module;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
	using AnalysisResult = System.Tuple<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>;
	using ElementAccumulator = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>, Microsoft.FSharp.Collections.FSharpList<SemTree.Function>, Microsoft.FSharp.Collections.FSharpList<string>, Environment.Env>;

	public static partial class SemanticAnalysis
	{
		/// <summary>
		/// Analyzes expr in env and returns (expression option, functions, errors, env). saveNull
		/// decides whether a not-null comparison binds its variable in the returned env.
		/// dynamicTypes is a shared reference: the anonymous-record branch writes new record types
		/// into it, so those writes outlive this call. The returned env is not always the one
		/// produced by the sub-expressions. Several failure paths return the env this call
		/// received, and an assignment's env comes from AnalyzeAssignment.
		/// </summary>
		internal static Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> AnalyzeExpression(FSharpMap<string, DyModule> modulesByName, FSharpFunc<string, FSharpFunc<Types.DynamicType, FSharpFunc<bool, Environment.EnvVar>>> introduceDynamicVar, FSharpRef<FSharpMap<string, Types.DynamicType>> dynamicTypes, FSharpRef<FSharpList<string>> warnings, AST.Expression expr, Environment.Env env, bool saveNull) {
			// Curried F# function value that reuses the fixed context and saveNull, so callers
			// only supply an expression and an env. It is passed only to the when-expression
			// analysis.
			var recurse = FuncConvert.FromFunc((AST.Expression _e0, Environment.Env _e1) =>
				AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, _e0, _e1, saveNull));

			var syntax = expr.Syntax;
			// Literal branches produce no functions and no errors and return env unchanged. The
			// null literal gets the Null type, and later != tests rely on that type.
			if (syntax.IsNullLiteral) {
				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(
						new SemTree.Expression(SemTree.Expr.Null, Types.DynamicType.Null, expr.pos)),
					ListModule.Empty<SemTree.Function>(),
					ListModule.Empty<string>(),
					env
				);
			} else if (syntax.IsIntegerLiteral) {
				// The literal's type comes from typeOfIntegerLiteral applied to the value, so it
				// depends on the value rather than being fixed to one integer type.
				var value = ((AST.Expr.IntegerLiteral)syntax).item;
				var f = SemTree.Expr.NewInteger(value);
				var g = expr.pos;

				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(
						new SemTree.Expression(f, typeOfIntegerLiteral(value), g)),
					ListModule.Empty<SemTree.Function>(),
					ListModule.Empty<string>(),
					env
				);
			} else if (syntax.IsRealLiteral) {
				// Like integers, a real literal's type is computed from its value by
				// typeOfRealLiteral.
				var value = ((AST.Expr.RealLiteral)syntax).item;
				var f = SemTree.Expr.NewReal(value);
				var g = expr.pos;

				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(
						new SemTree.Expression(f, typeOfRealLiteral(value), g)),
					ListModule.Empty<SemTree.Function>(),
					ListModule.Empty<string>(),
					env
				);
			} else if (syntax.IsStringLiteral) {
				// String and bool literals map straight onto their semantic nodes with the fixed
				// String or Bool type.
				var value = ((AST.Expr.StringLiteral)syntax).item;

				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(
						new SemTree.Expression(
							SemTree.Expr.NewString(value),
							Types.DynamicType.String, expr.pos
						)
					),
					ListModule.Empty<SemTree.Function>(),
					ListModule.Empty<string>(),
					env
				);
			} else if (syntax.IsBoolLiteral) {
				var value = ((AST.Expr.BoolLiteral)syntax).item;

				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(
						new SemTree.Expression(
							SemTree.Expr.NewBoolean(value),
							Types.DynamicType.Bool, expr.pos
						)
					),
					ListModule.Empty<SemTree.Function>(),
					ListModule.Empty<string>(),
					env
				);
			} else if (syntax.IsAssignment) {
				// In an assignment node, item1 is the target, item2 the operator and item3 the
				// assigned value. A subscript target is lowered here into a library call; every
				// other target is handed to AnalyzeAssignment.
				var tmp = ((AST.Expr.Assignment)syntax);
				var rhs = tmp.item3;
				var op = tmp.item2;
				var lhs = tmp.item1;

				// For xs[i] = v, the target is never analyzed as a read. The collection, the index
				// and v are analyzed separately and become List@set(xs, i, v) or Map@put(m, i, v),
				// depending on the collection's type.
				if (lhs.Syntax.IsSubscriptAccess) {
					// subscript assignment
					var subscriptAccess = ((AST.Expr.SubscriptAccess)lhs.Syntax);
					var collection = subscriptAccess.item1;
					var index = subscriptAccess.item2;
					// All three parts are analyzed in the env this call received; their returned
					// envs are not used, so a binding made inside the collection is not visible to
					// the index or to the value.
					var tmp1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, collection, env, saveNull);
					var tmp_collection_opt = tmp1.Item1;
					var ll2 = tmp1.Item2;
					var err_acc2 = tmp1.Item3;
					if (tmp_collection_opt == null) {
						throw new Exception("error handling not implemented");
					} else {
						var tmp_collection = tmp_collection_opt.Value;
						var tmp0 = tmp_collection.type;
						SemTree.Expression ast;
						// List target: the element type is bound to the type parameter T of
						// List@set.
						if (tmp0.IsList) {
							var item = ((Types.DynamicType.List)tmp0).item;
							// list set function requires type parameters
							var typeParams = MapModule.Empty<string, Types.DynamicType>().Add("T", item);
							// The index is analyzed before the value, so the functions and errors
							// of the index come before those of the value in the result.
							var tmp2 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, index, env, saveNull);
							var tmp_index_opt = tmp2.Item1;
							var ll3 = tmp2.Item2;
							var err_acc3 = tmp2.Item3;
							if (tmp_index_opt == null) {
								throw new Exception("error handling not implemented");
							} else {
								var tmp_index = tmp_index_opt.Value;
								// a list index is an int32 or a core::Index
								var indexType = MapModule.Find("Index", CORE_MODULE.types).ty;
								// The index is accepted when IsValueValid accepts it against the
								// union of Int32 and core Index. A plain int and an Index record
								// are both allowed here, but a Range is not.
								var allowedIndexType = Types.DynamicType.NewUnionType(
									new FSharpSet<Types.DynamicType>(new[] { Types.DynamicType.Int32, indexType }));
								if (!IsValueValid(modulesByName, introduceDynamicVar, dynamicTypes, warnings, allowedIndexType, tmp_index, env.TypeTable)) {
									throw new Exception("error handling not implemented");
								}
								var tmp3 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, rhs, env, saveNull);
								var tmp_rhs_opt = tmp3.Item1;
								var ll4 = tmp3.Item2;
								var err_acc4 = tmp3.Item3;
								if (tmp_rhs_opt == null) {
									throw new Exception("error handling not implemented");
								} else {
									var tmp_rhs = tmp_rhs_opt.Value;
									// The assigned value must be valid for the list's element
									// type. For example, with a list of Int32 the value is checked
									// against Int32.
									if (!IsValueValid(modulesByName, introduceDynamicVar, dynamicTypes, warnings, item, tmp_rhs, env.TypeTable)) {
										throw new Exception("error handling not implemented");
									}

									// The argument order is collection, index, value; the List@set
									// call is built with this order and with T set to the element
									// type.
									ast = stlcallWithTypeParams("List@set",
										FSharpList<SemTree.Expression>.Cons(tmp_collection,
										FSharpList<SemTree.Expression>.Cons(tmp_index,
										FSharpList<SemTree.Expression>.Cons(tmp_rhs,
										ListModule.Empty<SemTree.Expression>()))), CORE_MODULE, typeParams);

									// The lists are joined as collection, then index, then value.
									// The env returned is the one this call received.
									return Tuple.Create(
										FSharpOption<SemTree.Expression>.Some(ast),
										ListModule.Append(ll2, ListModule.Append(ll3, ll4)),
										ListModule.Append(err_acc2, ListModule.Append(err_acc3, err_acc4)),
										env
									);
								}
							}
						} else if (tmp0.IsTable) {
							// Table target: item1 is the key type and item2 the value type. The
							// key and the value are each checked against them before Map@put is
							// built.
							var tmp_table_type = (Types.DynamicType.Table)tmp0;
							var tkey = tmp_table_type.item1;
							var tval = tmp_table_type.item2;

							var tmp2 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, index, env, saveNull);
							var tmp_key_opt = tmp2.Item1;
							var ll3 = tmp2.Item2;
							var err_acc3 = tmp2.Item3;
							if (tmp_key_opt == null) {
								throw new Exception("error handling not implemented");
							} else {
								var key = tmp_key_opt.Value;

								// The key expression must pass IsValueValid against the table's
								// key type, checked in env.TypeTable.
								if (!IsValueValid(modulesByName, introduceDynamicVar, dynamicTypes, warnings, tkey, key, env.TypeTable)) {
									throw new Exception("error handling not implemented");
								}

								var tmp3 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, rhs, env, saveNull);
								var tmp_rhs_opt = tmp3.Item1;
								var ll4 = tmp3.Item2;
								var err_acc4 = tmp3.Item3;
								if (tmp_rhs_opt == null) {
									throw new Exception("error handling not implemented");
								} else {
									var output = tmp_rhs_opt.Value;
									// The value must be valid for the table's value type.
									if (!IsValueValid(modulesByName, introduceDynamicVar, dynamicTypes, warnings, tval, output, env.TypeTable)) {
										throw new Exception("error handling not implemented");
									}

									// Builds Map@put(table, key, value) with the same argument
									// order as List@set.
									ast = stlcallWithTypeParams("Map@put",
									FSharpList<SemTree.Expression>.Cons(tmp_collection,
									FSharpList<SemTree.Expression>.Cons(key,
									FSharpList<SemTree.Expression>.Cons(output,
									ListModule.Empty<SemTree.Expression>()))), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>());

									return Tuple.Create(
										FSharpOption<SemTree.Expression>.Some(ast),
										ListModule.Append(ll2, ListModule.Append(ll3, ll4)),
										ListModule.Append(err_acc2, ListModule.Append(err_acc3, err_acc4)),
										env
									);
								}
							}
						} else {
							// Subscript assignment is only defined for list and table collections;
							// any other type throws.
							throw new Exception("invalid subscript assignment");
						}
					}
				} else {
					// Plain target: the target is analyzed first and then the value. Only the
					// error list from the target's result is carried forward.
					var tmp1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, lhs, env, saveNull);
					var tmp_lhs_opt = tmp1.Item1;
					var err_acc2 = tmp1.Item3;
					if (tmp_lhs_opt == null) {
						throw new Exception("cannot assign to nothing");
					} else {
						// A target that fails to analyze throws rather than returning an error
						// string.
						var tmp_lhs = tmp_lhs_opt.Value;
						var tmp2 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, rhs, env, saveNull);
						var tmp_rhs_opt = tmp2.Item1;
						var ll2 = tmp2.Item2;
						var err_acc3 = tmp2.Item3;
						if (tmp_rhs_opt == null) {
							throw new Exception("cannot assign nothing to sometihng");
						} else {
							// Assignment checking and the resulting env are decided by
							// AnalyzeAssignment; only the rhs helper functions are passed to it.
							return AnalyzeAssignment(
								modulesByName, introduceDynamicVar, expr, env,
								op, err_acc2, tmp_lhs, tmp_rhs_opt, ll2, err_acc3,
								dynamicTypes, warnings, null
							);
						}
					}
				}
			} else if (syntax.IsFunctionCall) {
				// In a call node, item1 is the callee expression and item2 the argument list. The
				// callee is analyzed first, because its type decides how every argument is
				// checked.
				var tmp = ((AST.Expr.FunctionCall)syntax);
				var f = tmp.item1;
				var args = tmp.item2;
				var tmp1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, f, env, saveNull);
				var ll = tmp1.Item2;
				var exprOption = tmp1.Item1;
				var errs = tmp1.Item3;

				if (exprOption == null) {
					throw new Exception("Unable to call - missing error message");
				} else {
					// The callee must have a Func type. Any other type returns None with a single
					// error and no functions.
					if (exprOption.Value.type.IsFunc) {
						// f2 is the callee's function signature. It is handed to the argument
						// analyzer, to the parameter validator and to InstantiateFunctionType for
						// the result type.
						var f2 = ((Types.DynamicType.Func)exprOption.Value.type).item;
						// MapIndexed gives IndexedArgumentAnalyzer each argument together with its
						// zero-based position, producing one full analysis tuple per argument in
						// call order.
						var evaluatedParams = ListModule.MapIndexed<AST.Expression, AnalysisResult>(
							new IndexedArgumentAnalyzer(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env, f2),
							args);

						// If any argument analyzed to None, the whole call throws before any
						// matching is tried.
						if (ListModule.Exists(
								FuncConvert.FromFunc((FSharpOption<SemTree.Expression> x) => x == null),
								ListModule.Map(FuncConvert.FromFunc((AnalysisResult x) => x.Item1), evaluatedParams))) {
							throw new Exception("error handling not implemented");
						}

						// if one of the calls fails to typecheck, everything fails, so we need to sequence the results
						var sequenced_params = ListModule.Map(
							FuncConvert.FromFunc((AnalysisResult x) => Tuple.Create(x.Item1.Value, x.Item2, x.Item3)),
							evaluatedParams);

						// CreateParameterValidator yields one FSharpResult per argument. An Error
						// result means the argument could not be checked, and Ok(false) means it
						// did not match its parameter.
						var unwrappedResults = ListModule.MapIndexed(
							CreateParameterValidator<FSharpList<SemTree.Function>, FSharpList<string>>(modulesByName, introduceDynamicVar, env, f2, dynamicTypes, warnings),
							sequenced_params);

						// failure iff any match fails
						var matchHasFailed = ListModule.Exists(FuncConvert.FromFunc((FSharpResult<bool, string> x) => x.IsError), unwrappedResults);
						// Errors throw first, so the conversion below only ever sees Ok values.
						if (matchHasFailed) {
							throw new Exception("Error handling not implemented");
						}

						// Turns each result into a plain bool. Because errors have already thrown,
						// the false default for None is not reached.
						var tmp2 = ListModule.Map(FuncConvert.FromFunc((FSharpResult<bool, string> x) => x.IsError ? null : FSharpOption<bool>.Some(x.ResultValue)), unwrappedResults);
						var matches = ListModule.Map(FuncConvert.FromFunc((FSharpOption<bool> x) => x == null ? false : x.Value), tmp2);

						// A single false among the matches is enough to throw.
						var matchFailed = ListModule.Exists(FuncConvert.FromFunc((bool x) => x == false), matches);

						if (matchFailed) {
							throw new Exception("arg mismatch");
						}

						// unwrap into the pending exprs, prelude functions,
						// and errors, append everything
						var tmp3 = ListModule.Fold(
							FuncConvert.FromFunc((Tuple<FSharpList<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>> acc, Tuple<SemTree.Expression, FSharpList<SemTree.Function>, FSharpList<string>> it) => Tuple.Create(
								ListModule.Append(acc.Item1, ListModule.Singleton(it.Item1)),
								ListModule.Append(acc.Item2, it.Item2),
								ListModule.Append(acc.Item3, it.Item3)
							)),
							Tuple.Create(
								ListModule.Empty<SemTree.Expression>(),
								ListModule.Empty<SemTree.Function>(),
								ListModule.Empty<string>()
							),
							sequenced_params);

						var prelude_functions_params = tmp3.Item2;
						var err_acc_params = tmp3.Item3;
						var expr_params = tmp3.Item1;

						// The argument types are used to instantiate f2, so a generic signature
						// yields the call's concrete result type.
						var type_params = ListModule.Map(FuncConvert.FromFunc((SemTree.Expression x) => x.type), expr_params);

						// a method call passes its subject as the first argument
						var calleeItem = f.Syntax;
						// For obj.m(args), the subject obj is analyzed again on its own and
						// prepended as the first argument. For example, p.move(1) becomes a call
						// of p.move with arguments [p, 1]. The instantiation still uses only the
						// explicit argument types.
						if (calleeItem.IsFieldAccess) {
							var subject = ((AST.Expr.FieldAccess)calleeItem).item1;
							var subjectResult = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, subject, env, saveNull);
							var prelude_functions_f = subjectResult.Item2;
							var subjectOpt = subjectResult.Item1;
							var subjectErrors = subjectResult.Item3;
							// If the subject fails to analyze on this second pass, the call
							// throws.
							if (subjectOpt == null) {
								throw new Exception("error handling not implemented");
							} else {
								var subj = subjectOpt.Value;
								var args1 = FSharpList<SemTree.Expression>.Cons(subj, expr_params);
								var prelude_functions1 = ListModule.Append(prelude_functions_f, prelude_functions_params);
								var err_acc1 = ListModule.Append(subjectErrors, err_acc_params);

								var methodCallExpr = new SemTree.Expression(
								SemTree.Expr.NewFunctionCall(exprOption.Value, args1),
								(InstantiateFunctionType(
									modulesByName,
									introduceDynamicVar,
									dynamicTypes,
									warnings,
									f2,
									type_params,
									env.TypeTable)
								), expr.pos);

								// The function list is ordered callee, then subject, then
								// arguments; errors follow the same order. The env is the one this
								// call received.
								return Tuple.Create(FSharpOption<SemTree.Expression>.Some(methodCallExpr), ListModule.Append(ll, prelude_functions1), ListModule.Append(errs, err_acc1), env);
							}
						} else if (calleeItem.IsVar) {
							// A bare name call is checked against the current type's members. If
							// isMemberVar reports the name as a member, self is passed implicitly
							// as the first argument.
							var variable = ((AST.Expr.Var)calleeItem).item;
							// do we have this as an instance var?
							if (isMemberVar(variable.var, env)) {
								// The implicit receiver needs a variable named self in env.
								// Without one, the member call throws.
								var selfVar = MapModule.TryFind("self", env.EnvVarTable);
								if (selfVar == null) {
									throw new Exception("Cannot access field without self");
								}
								var self = selfVar.Value;
								// The synthesized self reference takes its type from the env
								// variable through Environment.VarType and its position from the
								// call.
								var selfExpr = new SemTree.Expression(
									SemTree.Expr.NewVar(new SemTree.Variable("self", expr.pos)),
									Environment.VarType(self),
									expr.pos
								);

								var args1 = FSharpList<SemTree.Expression>.Cons(selfExpr, expr_params);

								var methodCallExpr = new SemTree.Expression(
									SemTree.Expr.NewFunctionCall(exprOption.Value, args1),
									(InstantiateFunctionType(
										modulesByName,
										introduceDynamicVar,
										dynamicTypes,
										warnings,
										f2,
										type_params,
										env.TypeTable)
									), expr.pos);

								return Tuple.Create(FSharpOption<SemTree.Expression>.Some(methodCallExpr), ListModule.Append(ll, prelude_functions_params), ListModule.Append(errs, err_acc_params), env);
							}
						}

						// Plain call: used for callees that are neither a field access nor a
						// member name, and for bare names that isMemberVar rejects. The arguments
						// pass through unchanged.
						var callExpr = new SemTree.Expression(
						SemTree.Expr.NewFunctionCall(exprOption.Value, expr_params),
						(InstantiateFunctionType(
							modulesByName,
							introduceDynamicVar,
							dynamicTypes,
							warnings,
							f2,
							type_params,
							env.TypeTable)
						), expr.pos);

						return Tuple.Create(FSharpOption<SemTree.Expression>.Some(callExpr), ListModule.Append(ll, prelude_functions_params), ListModule.Append(errs, err_acc_params), env);
					} else {
						return Tuple.Create(
						(FSharpOption<SemTree.Expression>)null,
						ListModule.Empty<SemTree.Function>(),
						FSharpList<string>.Cons("Cannot invoke X", ListModule.Empty<string>()),
						env
						);
					}
				}
			} else if (syntax.IsVar) {
				// A variable is first resolved by ResolveLValue on a fresh Var node. On success,
				// ResolveIdentifier builds the expression from that resolution; on failure, its
				// message becomes the single error with None.
				var tmp = ((AST.Expr.Var)syntax);
				var varData = tmp.item;

				var result = ResolveLValue(
						modulesByName,
						introduceDynamicVar,
						dynamicTypes,
						warnings,
						env,
						AST.Expr.NewVar(varData)
					);

				if (!result.IsError) {
					return ResolveIdentifier(
						modulesByName,
						introduceDynamicVar,
						expr,
						env,
						varData,
						result,
						dynamicTypes,
						warnings,
						null
					);
				}

				var errstr = result.ErrorValue;

				return Tuple.Create(
					(FSharpOption<SemTree.Expression>)null,
					ListModule.Empty<SemTree.Function>(),
					FSharpList<string>.Cons(errstr, ListModule.Empty<string>()),
					env
					);
			} else if (syntax.IsBinaryOperation) {
				// Binary node: item1 is the left operand, item2 the operator and item3 the right
				// operand. The left side is analyzed first, and its env feeds the right side.
				var tmp = ((AST.Expr.BinaryOperation)syntax);
				var rhs = tmp.item3;
				var op = tmp.item2;
				var lhs = tmp.item1;

				// The left operand's returned env (env1) is what makes a narrowing from the left
				// visible on the right.
				var tmp1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, lhs, env, saveNull);
				var out1 = tmp1.Item1;
				var ll1  = tmp1.Item2;
				var el1  = tmp1.Item3;
				var env1 = tmp1.Item4;

				// A failed left operand stops here, and the right operand is never analyzed.
				if (out1 == null) {
					return Tuple.Create(
						(FSharpOption<SemTree.Expression>)null,
						ll1,
						el1,
						env1
					);
				}

				// The rhs is analysed in the env returned for the lhs, so a variable bound while
				// analysing the lhs (for example by a not-null test under saveNull) is visible in
				// the rhs. Under || the rhs runs only when the lhs is false, and the result can be
				// true while either side is false, so a narrowing from either side reaches neither
				// the rhs nor the returned env; only the counters carry on.
				Environment.Env withoutNarrowing(Environment.Env e) {
					// Keeps the variable table of the env this call received and takes the type
					// table, contexts and counters from e.
					return new Environment.Env(env.EnvVarTable, e.TypeTable, e.typeContext, e.nameContext, e.lambdaCounter, e.anonymousRecordCounter, e.tempVarCounter);
				}
				var tmp2 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, rhs, op.IsLOr ? withoutNarrowing(env1) : env1, saveNull);
				var out2 = tmp2.Item1;
				var ll2  = tmp2.Item2;
				var el2  = tmp2.Item3;
				var env2 = tmp2.Item4;

				// A failed right operand returns None with both sides' functions and errors and
				// the env after the right side.
				if (out2 == null) {
					return Tuple.Create(
						(FSharpOption<SemTree.Expression>)null,
						ListModule.Append(ll1, ll2),
						ListModule.Append(el1, el2),
						env2
					);
				}

				var evaluatedExpr1 = out1.Value;
				var evaluatedExpr2 = out2.Value;

				var type1 = evaluatedExpr1.type;
				var type2 = evaluatedExpr2.type;

				// Core records are recognized by comparing the record's qualified name string,
				// such as core::Index.
				bool isCoreRecord(Types.DynamicType t, string name) {
					return t.IsRecord && string.Equals(((Types.DynamicType.Record)t).item.qualifiedName, name);
				}

				// same-typed numeric operands keep their type
				BinaryOpTypeSwitch arithmeticOf() {
					// Both operands must have the same numeric type. An Int32 with a Real64 falls
					// through to InvalidBinop, and that later throws with both type names.
					if (type1.IsInt32 && type2.IsInt32) {
						return BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Int32);
					} else if (type1.IsReal32 && type2.IsReal32) {
						return BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Real32);
					} else if (type1.IsReal64 && type2.IsReal64) {
						return BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Real64);
					}
					return BinaryOpTypeSwitch.NewInvalidBinop(type1, type2, op);
				}

				// operands whose types are not inferred yet take the type the operator implies
				BinaryOpTypeSwitch inferPendingOperands() {
					// The casts assume both operands are Pending; every caller first checks
					// IsPending on both.
					var lhsPending = ((Types.DynamicType.Pending)type1).item;
					var rhsPending = ((Types.DynamicType.Pending)type2).item;
					// When neither pending type is resolved, an arithmetic operator fixes both to
					// Int32 by replacing the contents of their refs. Anything else sharing those
					// refs then also sees Int32. A comparison operator arriving here throws
					// instead.
					if (lhsPending.contents.ResolvedType == null && rhsPending.contents.ResolvedType == null) {
						if (!(op.IsAdd || op.IsSub || op.IsMul || op.IsDiv || op.IsMod)) {
							throw new Exception("Unable to infer type from operator");
						}
						lhsPending.contents = new Types.PendingType(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.Int32));
						rhsPending.contents = new Types.PendingType(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.Int32));
						return BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Int32);
					}
					// Inference is only defined when both sides are unresolved. If either side
					// already has a resolved type, it throws.
					throw new Exception("inference case not implemented");
				}

				BinaryOpTypeSwitch opTypeSwitch;
				// == between two strings becomes a String@equals call. Every other operand pair is
				// accepted with a Bool result and no type check.
				if (op.IsEq) {
					if (type1.IsString && type2.IsString) {
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(stlcallWithTypeParams("String@equals", FSharpList<SemTree.Expression>.Cons(evaluatedExpr1, FSharpList<SemTree.Expression>.Cons(evaluatedExpr2, ListModule.Empty<SemTree.Expression>())), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()));
					} else {
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Bool);
					}
				} else if (op.IsNeq) {
					// Comparing against the null literal on either side goes through
					// GetOperandTypeSwitch with the other operand, which may produce the not-null
					// case handled below.
					if (type1.IsNull) {
						opTypeSwitch = GetOperandTypeSwitch(evaluatedExpr2);
					} else if (type2.IsNull) {
						opTypeSwitch = GetOperandTypeSwitch(evaluatedExpr1);
					} else if (type1.IsString && type2.IsString) {
						// != on two strings becomes Not(String@equals(a, b)) typed Bool.
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(
							new SemTree.Expression(
								SemTree.Expr.NewUnaryPrefixOperation(Operators.UnaryPrefixOperator.Not, stlcallWithTypeParams("String@equals", FSharpList<SemTree.Expression>.Cons(evaluatedExpr1, FSharpList<SemTree.Expression>.Cons(evaluatedExpr2, ListModule.Empty<SemTree.Expression>())), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>())),
								Types.DynamicType.Bool, expr.pos
							)
						);
					} else {
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Bool);
					}
				} else if (op.IsLt || op.IsGt || op.IsLe || op.IsGe) {
					// Ordering operators require both operands to be numeric; mixed numeric types
					// are accepted here. Two pending operands go to inference, which throws for
					// these operators.
					if (Types.isNumericType(type1) && Types.isNumericType(type2)) {
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Bool);
					} else if (type1.IsPending && type2.IsPending) {
						opTypeSwitch = inferPendingOperands();
					} else {
						opTypeSwitch = BinaryOpTypeSwitch.NewInvalidBinop(type1, type2, op);
					}
				} else if (type1.IsPending && type2.IsPending) {
					opTypeSwitch = inferPendingOperands();
				} else if (op.IsAdd) {
					// + with a string on either side is string concatenation. The non-string side
					// is wrapped in a core str call, so "n=" + 5 becomes String@concat("n=",
					// str(5)).
					if (type1.IsString) {
						if (type2.IsString) {
							opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(stlcallWithTypeParams("String@concat", FSharpList<SemTree.Expression>.Cons(evaluatedExpr1, FSharpList<SemTree.Expression>.Cons(evaluatedExpr2, ListModule.Empty<SemTree.Expression>())), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()));
						} else {
							opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(
								stlcallWithTypeParams("String@concat",
									FSharpList<SemTree.Expression>.Cons(evaluatedExpr1,
									FSharpList<SemTree.Expression>.Cons(stlcallWithTypeParams("str", FSharpList<SemTree.Expression>.Cons(evaluatedExpr2, ListModule.Empty<SemTree.Expression>()), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()),
									ListModule.Empty<SemTree.Expression>())),
								CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()));
						}
					} else if (type2.IsString) {
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(stlcallWithTypeParams("String@concat",
								FSharpList<SemTree.Expression>.Cons(stlcallWithTypeParams("str", FSharpList<SemTree.Expression>.Cons(evaluatedExpr1, ListModule.Empty<SemTree.Expression>()), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()),
								FSharpList<SemTree.Expression>.Cons(evaluatedExpr2,
								ListModule.Empty<SemTree.Expression>())),
							CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()));
					} else if (type1.IsList && type2.IsList) {
						// + on two lists concatenates them. Types.assignable(lhsItem, rhsItem)
						// must hold, and the left element type becomes T of List@concat.
						var lhsItem = ((Types.DynamicType.List)type1).item;
						var rhsItem = ((Types.DynamicType.List)type2).item;
						if (!Types.assignable(lhsItem, rhsItem)) {
							throw new Exception("error handling not implemented");
						}
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(
							stlcallWithTypeParams("List@concat",
							FSharpList<SemTree.Expression>.Cons(evaluatedExpr1,
							FSharpList<SemTree.Expression>.Cons(evaluatedExpr2,
							ListModule.Empty<SemTree.Expression>())),
						 CORE_MODULE, MapModule.Empty<string, Types.DynamicType>().Add("T", lhsItem)));
					} else {
						opTypeSwitch = arithmeticOf();
					}
				} else if (op.IsMul) {
					// string * int32 repeats the string. With the int on the left, the arguments
					// are swapped, so 3 * "ab" becomes String@repeat("ab", 3).
					if (type1.IsString && type2.IsInt32) {
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(stlcallWithTypeParams("String@repeat", FSharpList<SemTree.Expression>.Cons(evaluatedExpr1, FSharpList<SemTree.Expression>.Cons(evaluatedExpr2, ListModule.Empty<SemTree.Expression>())), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()));
					} else if (type1.IsInt32 && type2.IsString) {
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(stlcallWithTypeParams("String@repeat", FSharpList<SemTree.Expression>.Cons(evaluatedExpr2, FSharpList<SemTree.Expression>.Cons(evaluatedExpr1, ListModule.Empty<SemTree.Expression>())), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>()));
					} else {
						opTypeSwitch = arithmeticOf();
					}
				} else if (op.IsSub || op.IsDiv) {
					// - and / follow the same same-type numeric rule as arithmetic +.
					opTypeSwitch = arithmeticOf();
				} else if (op.IsMod) {
					// % is only accepted when both operands are Int32.
					opTypeSwitch = type1.IsInt32 && type2.IsInt32
						? BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Int32)
						: BinaryOpTypeSwitch.NewInvalidBinop(type1, type2, op);
				} else if (op.IsElvis) {
					// The left side must be Nullable, and the right side must be assignable to the
					// inner type. The result takes the inner, non-nullable type.
					if (type1.IsNullable) {
						var inner = ((Types.DynamicType.Nullable)type1).item;
						if (!Types.assignable(inner, type2)) {
							throw new Exception("error handling not implemented");
						}
						opTypeSwitch = BinaryOpTypeSwitch.NewValidBinop(inner);
					} else {
						opTypeSwitch = BinaryOpTypeSwitch.NewInvalidBinop(type1, type2, op);
					}
				} else if (op.IsRange && (
						(type1.IsInt32 && type2.IsInt32) ||
						(type1.IsInt32 && isCoreRecord(type2, "core::Index")) ||
						(isCoreRecord(type1, "core::Index") && type2.IsInt32))) {
					// int32 bounds become core::Index values of a core::Range
					var indexType = MapModule.Find("Index", CORE_MODULE.types).ty;
					var rangeType = MapModule.Find("Range", CORE_MODULE.types).ty;
					var indexRecord = Types.toRecordType(indexType);
					var rangeRecord = Types.toRecordType(rangeType);
					// One shared isStart expression set to true is used for every Index built from
					// an int bound. The Invert prefix operator builds its Index with isStart false
					// instead.
					var isStart = new SemTree.Expression(SemTree.Expr.NewBoolean(true), Types.DynamicType.Bool, expr.pos);

					SemTree.Expression toIndex(SemTree.Expression value) {
						return new SemTree.Expression(
							SemTree.Expr.NewRecordLiteral(indexRecord,
								FSharpList<Tuple<string, SemTree.Expression>>.Cons(Tuple.Create("value", value),
								FSharpList<Tuple<string, SemTree.Expression>>.Cons(Tuple.Create("isStart", isStart),
								ListModule.Empty<Tuple<string, SemTree.Expression>>()))),
							indexType, expr.pos);
					}

					// Only Int32 bounds are wrapped. For 1..5 the result is Range{start:
					// Index{value: 1, isStart: true}, end: Index{value: 5, isStart: true}}.
					var start = type1.IsInt32 ? toIndex(evaluatedExpr1) : evaluatedExpr1;
					var end = type2.IsInt32 ? toIndex(evaluatedExpr2) : evaluatedExpr2;
					opTypeSwitch = BinaryOpTypeSwitch.NewValidBinopWithBehaviour(
						new SemTree.Expression(
							SemTree.Expr.NewRecordLiteral(rangeRecord,
								FSharpList<Tuple<string, SemTree.Expression>>.Cons(Tuple.Create("start", start),
								FSharpList<Tuple<string, SemTree.Expression>>.Cons(Tuple.Create("end", end),
								ListModule.Empty<Tuple<string, SemTree.Expression>>()))),
							rangeType, expr.pos));
				} else if (op.IsLAnd || op.IsLOr) {
					// && and || require two Bool operands.
					opTypeSwitch = type1.IsBool && type2.IsBool
						? BinaryOpTypeSwitch.NewValidBinop(Types.DynamicType.Bool)
						: BinaryOpTypeSwitch.NewInvalidBinop(type1, type2, op);
				} else {
					opTypeSwitch = BinaryOpTypeSwitch.NewInvalidBinop(type1, type2, op);
				}

				// Every invalid combination throws here with a message of the form (left-type
				// symbol right-type).
				if (opTypeSwitch.IsInvalidBinop) {
					throw new Exception(string.Format(
						"invalid binary operation: ({0} {1} {2})",
						Types.nameOfType(type1),
						Operators.symbolOfBinaryOperator(op),
						Types.nameOfType(type2)));
				}

				// A plain valid operation keeps the BinaryOperation node with the chosen result
				// type. For || the narrowing is removed from the returned env.
				if (opTypeSwitch.IsValidBinop) {
					var retType = ((BinaryOpTypeSwitch.ValidBinop)opTypeSwitch).item;
					return Tuple.Create(
						FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(SemTree.Expr.NewBinaryOperation(evaluatedExpr1, op, evaluatedExpr2), retType, expr.pos)),
						ListModule.Append(ll1, ll2),
						ListModule.Append(el1, el2),
						op.IsLOr ? withoutNarrowing(env2) : env2
					);
				}

				// A rewritten operation returns the replacement expression itself, such as a
				// String@concat call, and the BinaryOperation node is dropped.
				if (opTypeSwitch.IsValidBinopWithBehaviour) {
					var ast = ((BinaryOpTypeSwitch.ValidBinopWithBehaviour)opTypeSwitch).item;

					return Tuple.Create(
						FSharpOption<SemTree.Expression>.Some(ast),
						ListModule.Append(ll1, ll2),
						ListModule.Append(el1, el2),
						env2
					);
				}

				// The only case left is ValidBinopNotNull, which in this method comes from the !=
				// null branch. item1 is the variable to narrow and item2 its type.
				var notNullSwitch = ((BinaryOpTypeSwitch.ValidBinopNotNull)opTypeSwitch);
				var varname = notNullSwitch.item1;
				var vartype = notNullSwitch.item2;
				Environment.Env env3;
				// Only with saveNull is the variable rebound as a mutable variable of the narrowed
				// type, so that the right side of an && or the following code sees the non-null
				// type.
				if (saveNull) {
					var envVar = Environment.EnvVar.NewMutableVar(vartype, varname);
					env3 = new Environment.Env(
						env2.EnvVarTable.Add(varname, envVar),
						env2.TypeTable,
						env2.typeContext,
						env2.nameContext,
						env2.lambdaCounter,
						env2.anonymousRecordCounter,
						env2.tempVarCounter
					);
				} else {
					env3 = env2;
				}

				// The emitted test is always a Neq operation typed Bool, whichever side held the
				// null literal.
				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(
						new SemTree.Expression(
							SemTree.Expr.NewBinaryOperation(evaluatedExpr1, Operators.BinaryOperator.Neq, evaluatedExpr2),
							Types.DynamicType.Bool, expr.pos
						)
					),
					ListModule.Append(ll1, ll2),
					ListModule.Append(el1, el2),
					env3
				);
			} else if (syntax.IsUnaryPrefixOperation) {
				// In a prefix node, item1 is the operator and item2 the operand. Results take the
				// operand's position and its returned env.
				var tmp = ((AST.Expr.UnaryPrefixOperation)syntax);
				var op = tmp.item1;
				var expr1 = tmp.item2;
				var tmp1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr1, env, saveNull);
				var ll     = tmp1.Item2;
				var exprOpt = tmp1.Item1;
				var errs   = tmp1.Item3;
				var retenv   = tmp1.Item4;

				if (exprOpt == null) {
					throw new Exception("adfdawdaw");
				} else {
					var evaluatedExpr1 = exprOpt.Value;
					var type = evaluatedExpr1.type;

					switch (op.Tag) {
						// Unary minus accepts any numeric operand and keeps its type. A
						// non-numeric operand breaks out of the switch and reaches the throw after
						// it.
						case Operators.UnaryPrefixOperator.Tags.UnaryMinus:
							if (Types.isNumericType(type)) {
								return Tuple.Create(
									FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(SemTree.Expr.NewUnaryPrefixOperation(op, evaluatedExpr1), type, expr1.pos)),
									ll, errs, retenv);
							}
							break;
						// Pre-increment only checks that the analyzed operand is a variable node;
						// the operand's type is not checked.
						case Operators.UnaryPrefixOperator.Tags.PreIncrement:
							if (evaluatedExpr1.expr.IsVar) {
								return Tuple.Create(
									FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(SemTree.Expr.NewUnaryPrefixOperation(op, evaluatedExpr1), type, expr1.pos)),
									ll, errs, retenv);
							} else {
								throw new Exception("Unable to do increment on non-var expr");
							}
						// The length operator becomes String@length, Map@length or List@length;
						// only the list call receives T. Any other type breaks out and throws.
						case Operators.UnaryPrefixOperator.Tags.Length:
							switch (type.Tag) {
								case Types.DynamicType.Tags.String:
									var strlen = stlcallWithTypeParams("String@length",
										FSharpList<SemTree.Expression>.Cons(evaluatedExpr1,
										ListModule.Empty<SemTree.Expression>()),
										CORE_MODULE, MapModule.Empty<string, Types.DynamicType>());

									return Tuple.Create(
										FSharpOption<SemTree.Expression>.Some(strlen),
										ll, errs, retenv);
								case Types.DynamicType.Tags.Table:
									var maplen = stlcallWithTypeParams("Map@length",
										FSharpList<SemTree.Expression>.Cons(evaluatedExpr1,
										ListModule.Empty<SemTree.Expression>()),
										CORE_MODULE, MapModule.Empty<string, Types.DynamicType>());

									return Tuple.Create(
										FSharpOption<SemTree.Expression>.Some(maplen),
										ll, errs, retenv);
								case Types.DynamicType.Tags.List:
									var item = ((Types.DynamicType.List)type).item;
									var listlen = stlcallWithTypeParams("List@length",
										FSharpList<SemTree.Expression>.Cons(evaluatedExpr1,
										ListModule.Empty<SemTree.Expression>()),
										CORE_MODULE, MapModule.Empty<string, Types.DynamicType>().Add("T", item));

									return Tuple.Create(
										FSharpOption<SemTree.Expression>.Some(listlen),
										ll, errs, retenv);
							}
							break;
						// Invert on an Int32 builds a core Index record whose value is the operand
						// and whose isStart is false. Any other operand type breaks out and
						// throws.
						case Operators.UnaryPrefixOperator.Tags.Invert:
							if (type.IsInt32) {
								DyModuleTypeMember indexDefinition = MapModule.Find("Index", CORE_MODULE.types);
								var lowerBoundInit = new SemTree.Expression(
									SemTree.Expr.NewRecordLiteral(
										Types.toRecordType(indexDefinition.ty),
										FSharpList<Tuple<string, SemTree.Expression>>.Cons(
											new Tuple<string, SemTree.Expression>("value", evaluatedExpr1),
											FSharpList<Tuple<string, SemTree.Expression>>.Cons(new Tuple<string, SemTree.Expression>("isStart", new SemTree.Expression(SemTree.Expr.NewBoolean(false), Types.DynamicType.Bool, expr1.pos)),
											ListModule.Empty<Tuple<string, SemTree.Expression>>()))
											),
											indexDefinition.ty,
											expr1.pos
									);
								return Tuple.Create(FSharpOption<SemTree.Expression>.Some(lowerBoundInit), ll, errs, retenv);
							}
							break;
						default:
							throw new Exception("Illegal unary action");
					}

					// Reached by every case that breaks out of the switch without returning.
					throw new Exception("Illegal unary action");
				}

			} else if (syntax.IsUnaryPostfixOperation) {
				// In a postfix node, item1 is the operand and item2 the operator. A failed operand
				// returns None with its own lists and env.
				var tmp = ((AST.Expr.UnaryPostfixOperation)syntax);
				var op = tmp.item2;
				var x = tmp.item1;
				var tmp1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, x, env, saveNull);

				var exprOption = tmp1.Item1;
				var ll = tmp1.Item2;
				var el = tmp1.Item3;
				var env1 = tmp1.Item4;

				if (exprOption == null) {
					return Tuple.Create(
						(FSharpOption<SemTree.Expression>)null,
						ll,
						el,
						env1);
				} else {
					// AnalyzePostfixOperation gets both the AST operand x and its analyzed result,
					// together with the env after the operand.
					return AnalyzePostfixOperation(saveNull, op, x, ll, exprOption, el, env1, null);
				}
			} else if (syntax.IsListLiteral) {
				var items = ((AST.Expr.ListLiteral)syntax).item;

				// The fold threads the env from element to element, so each element is analyzed in
				// the env left by the previous one. The functions and errors are appended in list
				// order.
				var g = ListModule.Fold(
						FuncConvert.FromFunc(
							(ElementAccumulator acc, AST.Expression value) => {

								var prev = acc.Item1;
								var ll = acc.Item2;
								var err_acc = acc.Item3;
								var tmp_env = acc.Item4;

								var out2 = AnalyzeExpression(
									modulesByName, introduceDynamicVar,
									dynamicTypes, warnings, value,
									tmp_env, saveNull);

								var ll2  = out2.Item2;
								var elementOpt = out2.Item1;
								var err2 = out2.Item3;
								var env2 = out2.Item4;

								return Tuple.Create(
									ListModule.Append(prev, FSharpList<FSharpOption<SemTree.Expression>>.Cons(elementOpt, ListModule.Empty<FSharpOption<SemTree.Expression>>())),
									ListModule.Append(ll, ll2),
									ListModule.Append(err_acc, err2),
									env2
								);
							}
						),
						Tuple.Create(
							ListModule.Empty<FSharpOption<SemTree.Expression>>(),
							ListModule.Empty<SemTree.Function>(),
							ListModule.Empty<string>(),
							env
						),
						items
					);

				var exprList = g.Item1;
				var preludeFunctionsList = g.Item2;
				var errsList = g.Item3;
				var envList = g.Item4;

				// One failed element throws; the options are unwrapped only after this check.
				if (ListModule.Exists(FuncConvert.FromFunc((FSharpOption<SemTree.Expression> elem) => elem == null), exprList)) {
					throw new Exception("failed to handle literal entry");
				}

				var evaluatedExprs = ListModule.Map(FuncConvert.FromFunc((FSharpOption<SemTree.Expression> elem) => elem.Value), exprList);

				var e = SemTree.Expr.NewList(evaluatedExprs);

				// The list's element type is the union, computed by Types.unionTypes, of every
				// element's type.
				var t = Types.DynamicType.NewList(Types.unionTypes(ListModule.Map(FuncConvert.FromFunc((SemTree.Expression elem) => elem.type), evaluatedExprs)));

				return Tuple.Create(FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(e, t, expr.pos)), preludeFunctionsList, errsList, envList);
			} else if (syntax.IsLambda) {
				var tmp = ((AST.Expr.Lambda)syntax);
				var returnType = tmp.item2;
				var parameters = tmp.item1;
				var body = tmp.item3;
				// NextLambdaId returns the next lambda id and an env with the counter advanced.
				// With nameContext main and id 3, the name is main_lambda@3.
				var lambdaIdAndEnv = Environment.NextLambdaId(env);
				var tmp1 = lambdaIdAndEnv.Item1;
				var lambdaEnv = lambdaIdAndEnv.Item2;
				var lambdaName = env.nameContext + "_lambda@" + tmp1;
				var semantParamsAndBody_tmp = AnalyseFunction(
					modulesByName, introduceDynamicVar, dynamicTypes, warnings,
					lambdaName, parameters, returnType, body, lambdaEnv
				);

				var e2 = semantParamsAndBody_tmp.Item2;
				var err_acc = semantParamsAndBody_tmp.Item3;
				var semantParamsAndBody = semantParamsAndBody_tmp.Item1;
				// Even on failure lambdaEnv is returned, so the consumed id is not handed out
				// again.
				if (semantParamsAndBody == null) {
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, e2, err_acc, lambdaEnv);
				}

				var eitherLambdaOrNull = semantParamsAndBody.Value;

				// the lambda is referred to by its name and typed by its function type
				var lambdaType = FunctionTypeOf(modulesByName, introduceDynamicVar, dynamicTypes, warnings, eitherLambdaOrNull);
				var narrowedFun = new SemTree.Expression(
					SemTree.Expr.NewVar(new SemTree.Variable(lambdaName, expr.pos)),
					lambdaType, expr.pos
				);

				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(narrowedFun),
					FSharpList<SemTree.Function>.Cons(eitherLambdaOrNull, e2),
					err_acc, lambdaEnv
				);
			} else if (syntax.IsFieldAccess) {
				// Field access analyzes the object first. If that fails, it returns the env this
				// call received; otherwise ResolveMemberAccess resolves fieldname against the
				// object's type, starting from the object's env.
				var tmp = ((AST.Expr.FieldAccess)syntax);
				var fieldname = tmp.item2;
				var expr1 = tmp.item1;
				var operandResult = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr1, env, saveNull);

				var errs = operandResult.Item3;
				var out1 = operandResult.Item1;
				var e1 = operandResult.Item4;
				var preludeFunctions = operandResult.Item2;

				if (out1 == null) {
					return Tuple.Create(
						(FSharpOption<SemTree.Expression>)null,
						preludeFunctions,
						errs, env);
				}

				var evaluatedExpr = out1.Value;

				return ResolveMemberAccess(
					modulesByName, introduceDynamicVar, dynamicTypes,
					warnings, fieldname,
					evaluatedExpr, preludeFunctions, errs,
					evaluatedExpr.type,
					e1);
			} else if (syntax.IsNullSafeFieldAccess) {
				// A null-safe access passes both the AST operand and its analyzed result to
				// AnalyzeNullSafeMember, together with the operand's env.
				var tmp = ((AST.Expr.NullSafeFieldAccess)syntax);
				var fieldname = tmp.item2;
				var expr1 = tmp.item1;
				var operandResult = AnalyzeExpression(
									modulesByName, introduceDynamicVar,
									dynamicTypes, warnings, expr1,
									env, saveNull);

				var errs = operandResult.Item3;
				var expr1_opt = operandResult.Item1;
				var env1 = operandResult.Item4;
				var preludeFunctions = operandResult.Item2;

				if (expr1_opt == null) {
					return Tuple.Create(
						(FSharpOption<SemTree.Expression>)null,
						preludeFunctions,
						errs, env);
				}

				return AnalyzeNullSafeMember(modulesByName, introduceDynamicVar, fieldname, expr1, preludeFunctions, expr1_opt, errs, env1, dynamicTypes, warnings, null);
			} else if (syntax.IsSubscriptAccess) {
				var tmp = ((AST.Expr.SubscriptAccess)syntax);
				var index = tmp.item2;
				var collection = tmp.item1;
				// A subscript read analyzes the collection first. The index is then analyzed in
				// the env the collection returned.
				var operandResult = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, collection, env, saveNull);

				var preludeFunctions = operandResult.Item2;
				var collection_opt = operandResult.Item1;
				var errs = operandResult.Item3;
				var env1 = operandResult.Item4;

				if (collection_opt == null) {
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, preludeFunctions, errs, env);
				}

				var evaluatedCollection = collection_opt.Value;
				var tmp_tmp1 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, index, env1, saveNull);

				var preludeFunctions1 = tmp_tmp1.Item2;
				var index_opt = tmp_tmp1.Item1;
				var err_acc1 = tmp_tmp1.Item3;
				var env2 = tmp_tmp1.Item4;

				// A failed index returns the incoming env with the helper functions and errors of
				// both the collection and the index.
				if (index_opt == null) {
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, ListModule.Append(preludeFunctions, preludeFunctions1), ListModule.Append(errs, err_acc1), env);
				}

				var evaluatedIndex = index_opt.Value;

				var type1 = evaluatedCollection.type;
				var type2 = evaluatedIndex.type;

				bool isCoreRecord(Types.DynamicType t, string name) {
					return t.IsRecord && string.Equals(((Types.DynamicType.Record)t).item.qualifiedName, name);
				}

				switch (type1.Tag) {
					// Table read: the index must be valid for the key type. It becomes Map@get
					// with K and V bound to the table's key and value types.
					case Types.DynamicType.Tags.Table: {
							Types.DynamicType.Table tableType = (Types.DynamicType.Table)type1;
							var key = tableType.item1;
							var value = tableType.item2;

							if (!IsValueValid(modulesByName, introduceDynamicVar, dynamicTypes, warnings, key, evaluatedIndex, env2.TypeTable)) {
								throw new Exception("Improper key type not handled");
							}

							var typeParams = MapModule.Empty<string, Types.DynamicType>().Add("K", key).Add("V", value);

							var ret = stlcallWithTypeParams("Map@get",
								FSharpList<SemTree.Expression>.Cons(evaluatedCollection,
								FSharpList<SemTree.Expression>.Cons(evaluatedIndex,
								ListModule.Empty<SemTree.Expression>())),
							CORE_MODULE, typeParams);

							return Tuple.Create(FSharpOption<SemTree.Expression>.Some(ret), ListModule.Append(preludeFunctions, preludeFunctions1), ListModule.Append(errs, err_acc1), env2);
						}
					case Types.DynamicType.Tags.List: {
							// an int32 or a core::Index reads one element, a core::Range reads a slice
							Types.DynamicType.List listType = (Types.DynamicType.List)type1;
							var item = listType.item;
							string listFunction;
							// An Int32 or a core::Index selects List@get, a core::Range selects
							// List@slice, and any other index type throws. T is bound to the
							// element type in both calls.
							if (type2.IsInt32 || isCoreRecord(type2, "core::Index")) {
								listFunction = "List@get";
							} else if (isCoreRecord(type2, "core::Range")) {
								listFunction = "List@slice";
							} else {
								throw new Exception("Invalid index type");
							}
							var typeParams = MapModule.Empty<string, Types.DynamicType>().Add("T", item);
							var ret = stlcallWithTypeParams(listFunction,
								FSharpList<SemTree.Expression>.Cons(evaluatedCollection,
								FSharpList<SemTree.Expression>.Cons(evaluatedIndex,
								ListModule.Empty<SemTree.Expression>())),
							CORE_MODULE, typeParams);

							return Tuple.Create(FSharpOption<SemTree.Expression>.Some(ret), ListModule.Append(preludeFunctions, preludeFunctions1), ListModule.Append(errs, err_acc1), env2);
						}
					case Types.DynamicType.Tags.String: {
							// Strings only support range indexing. The start and end fields of the
							// range record are passed to String@substring.
							if (type2.IsInt32) {
								throw new Exception("Char type not implemented");
							}
							if (!isCoreRecord(type2, "core::Range")) {
								throw new Exception("String subscript not implemented");
							}
							var start = fieldAccess(evaluatedIndex, "start");
							var end = fieldAccess(evaluatedIndex, "end");
							var substring = stlcallWithTypeParams("String@substring",
								FSharpList<SemTree.Expression>.Cons(evaluatedCollection,
								FSharpList<SemTree.Expression>.Cons(start,
								FSharpList<SemTree.Expression>.Cons(end,
								ListModule.Empty<SemTree.Expression>()))),
							CORE_MODULE, MapModule.Empty<string, Types.DynamicType>());

							// The substring call is re-wrapped with an explicit String type,
							// keeping its expression and position.
							var ret = new SemTree.Expression(substring.expr, Types.DynamicType.String, substring.position);
							return Tuple.Create(FSharpOption<SemTree.Expression>.Some(ret), ListModule.Append(preludeFunctions, preludeFunctions1), ListModule.Append(errs, err_acc1), env2);
						}
					// Subscript reads are only defined for tables, lists and strings.
					default:
						throw new Exception("Not Implemented");
				}
			} else if (syntax.IsRecordLiteral) {
				// In a named record literal, item1 names the type and item2 lists the field
				// initializers. The name is resolved through ResolveTypeReference in
				// env.TypeTable.
				var tmp = ((AST.Expr.RecordLiteral)syntax);
				var name = tmp.item1;
				var fieldMap = tmp.item2;
				var t = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, name, env.TypeTable);
				if (t.IsRecord) {
					var tmp1 = ((Types.DynamicType.Record)t);
					var record = tmp1.item;
					// Each field is analyzed separately in the same incoming env, so the fields do
					// not see each other's bindings.
					var out_value = ListModule.Map(FuncConvert.FromFunc((Tuple<string, AST.Expression> it) => Tuple.Create(it.Item1, AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, it.Item2, env, saveNull))), fieldMap);
					// Any field that fails to analyze throws before AnalyzeRecordLiteral matches
					// the fields against the record's members.
					if (!ListModule.ForAll(FuncConvert.FromFunc((Tuple<string, AnalysisResult> _it) => _it.Item2.Item1 != null), out_value)) {
						throw new Exception("Missing proper error message - one or more field initializers failed");
					}

					return AnalyzeRecordLiteral(modulesByName, expr, env, t, record, out_value, null);
				} else {
					// A name that resolves to a non-record type gives None with one error built
					// from the type's ToString.
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, ListModule.Empty<SemTree.Function>(), FSharpList<string>.Cons("Cannot instantiate instance of " + t.ToString() + ". Not a record.", ListModule.Empty<string>()), env);
				}
			} else if (syntax.IsRecordConstructor) {
				var tmp = ((AST.Expr.RecordConstructor)syntax);
				var fieldMap = tmp.item;
				// In an anonymous record, every field is analyzed in the incoming env, and any
				// failure throws.
				var out_value_a = ListModule.Map(FuncConvert.FromFunc((Tuple<string, AST.Expression> it) => Tuple.Create(it.Item1, AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, it.Item2, env, saveNull))), fieldMap);
				if (!ListModule.ForAll(FuncConvert.FromFunc((Tuple<string, AnalysisResult> _it_1) => _it_1.Item2.Item1 != null), out_value_a)) {
					throw new Exception("Missing proper error message - one or more field initializers failed");
				}
				// Collects name to value into a map. A repeated field name keeps its last value
				// there.
				var fieldValues = ListModule.Fold(
					FuncConvert.FromFunc((FSharpMap<string, SemTree.Expression> last, Tuple<string, AnalysisResult> it) => last.Add(it.Item1, it.Item2.Item1.Value)),
					MapModule.Empty<string, SemTree.Expression>(),
					out_value_a);
				// The member types are built by SharedRecordListBuilder while folding over that
				// map, which F# walks in sorted key order.
				var memberTypes = MapModule.Fold<string, SemTree.Expression, FSharpList<Types.RecordMemberType>>(
					FoldRecordMemberTypes.SharedRecordListBuilder,
					ListModule.Empty<Types.RecordMemberType>(),
					fieldValues);

				// The counter is read and then incremented on the env object itself. The increment
				// is therefore seen by anyone holding this env, even though env is returned
				// unchanged.
				var recordCounter = env.anonymousRecordCounter;
				env.anonymousRecordCounter = env.anonymousRecordCounter + 1;
				// With counter 0 and nameContext main, dynamicTypes gets the key
				// anonymous_record@0 while the record's qualified name is
				// main::anonymous_record@0.
				var recordInstanceName = "anonymous_record@" + recordCounter;

				var rec = new Types.RecordTy(ListModule.Empty<Types.ConstrainedType>(), memberTypes, env.nameContext + "::" + recordInstanceName);

				dynamicTypes.contents = dynamicTypes.contents.Add(recordInstanceName, Types.DynamicType.NewRecord(rec));

				// The literal keeps the fields in source order, and the function and error lists
				// are concatenated per field in that same order.
				return Tuple.Create(FSharpOption<SemTree.Expression>.Some(new SemTree.Expression(
				  SemTree.Expr.NewRecordLiteral(rec, ListModule.Map(FuncConvert.FromFunc((Tuple<string, AnalysisResult> it) => Tuple.Create(it.Item1, it.Item2.Item1.Value)), out_value_a)),
				  Types.DynamicType.NewRecord(rec),
				  expr.pos
				)), ListModule.Collect(FuncConvert.FromFunc((Tuple<string, AnalysisResult> it) => it.Item2.Item2), out_value_a), ListModule.Collect(FuncConvert.FromFunc((Tuple<string, AnalysisResult> it) => it.Item2.Item3), out_value_a), env
				);
			} else if (syntax.IsIsTypeOf) {
				// A type test has the operand as item1, the tested type as item2 and an optional
				// new name as item3. The result is always typed Bool.
				var tmp = ((AST.Expr.IsTypeOf)syntax);
				var expr1 = tmp.item1;
				var type = tmp.item2;
				var rename = tmp.item3;
				var operandResult = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr1, env, saveNull);

				var prelude_functions = operandResult.Item2;
				var operandOpt = operandResult.Item1;
				var errs = operandResult.Item3;
				var env1 = operandResult.Item4;

				if (operandOpt == null) {
					throw new Exception("exprsad");
				}

				var evaluatedExpr = operandOpt.Value;

				// The tested type is resolved in the type table of the env the operand returned.
				var sourceType = ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, type, env1.TypeTable);
				Environment.Env env2;
				// With a new name, it is bound as a constant of the tested type, so later code can
				// use the operand under that type.
				if (rename == null) {
					env2 = env1;
				} else {
					var varname = rename.Value;
					var envVar = Environment.EnvVar.NewConstVar(sourceType, varname);
					env2 = new Environment.Env(env1.EnvVarTable.Add(varname, envVar), env1.TypeTable, env1.typeContext, env1.nameContext, env1.lambdaCounter, env1.anonymousRecordCounter, env1.tempVarCounter);
				}
				// staticCheckIsOfType compares the tested type with the operand's static type, and
				// its result is stored in the type-check node with the type and the optional name.
				var expr2 = Types.staticCheckIsOfType(sourceType, evaluatedExpr.type);
				var ret = new SemTree.Expression(SemTree.Expr.NewIsTypeCheck(evaluatedExpr, expr2, sourceType, rename), Types.DynamicType.Bool, expr1.pos);

				return Tuple.Create(FSharpOption<SemTree.Expression>.Some(ret), prelude_functions, errs, env2);
			} else if (syntax.IsCastOperation) {
				var tmp = ((AST.Expr.CastOperation)syntax);
				var type = tmp.item1;
				var expr1 = tmp.item2;

				// The target type is resolved and its deferred parts are expanded before the
				// operand is analyzed.
				var sourceType0 = Environment.resolveDeferredType(env.TypeTable, modulesByName, ResolveTypeReference(modulesByName, introduceDynamicVar, dynamicTypes, warnings, type, env.TypeTable));

				var operandResult = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr1, env, saveNull);

				var prelude_functions = operandResult.Item2;
				var out1  = operandResult.Item1;
				var errs  = operandResult.Item3;
				var env1  = operandResult.Item4;

				if (out1 == null) {
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, prelude_functions, errs, env);
				}

				var evaluatedExpr = OptionModule.GetValue(out1);
				var sourceType1 = evaluatedExpr.type;

				// Casting to string passes a string operand through unchanged and wraps any other
				// operand in a core str call.
				if (sourceType0.IsString) {
					if (sourceType1.IsString) {
						return Tuple.Create(FSharpOption<SemTree.Expression>.Some(evaluatedExpr), prelude_functions, errs, env1);
					} else {
						var ret = stlcallWithTypeParams("str", FSharpList<SemTree.Expression>.Cons(evaluatedExpr, ListModule.Empty<SemTree.Expression>()), CORE_MODULE, MapModule.Empty<string, Types.DynamicType>());
						return Tuple.Create(FSharpOption<SemTree.Expression>.Some(ret), prelude_functions, errs, env1);
					}
				}

				// build in primitive types can be cast to from other
				// build in primitive types
				if (Types.isPrimitiveType(sourceType0) && Types.isPrimitiveType(sourceType1)) {
					if (!sourceType0.Equals(sourceType1)) {
						var ret = new SemTree.Expression(SemTree.Expr.NewTypeCast(evaluatedExpr, sourceType0), sourceType0, expr1.pos);
						return Tuple.Create(
							FSharpOption<SemTree.Expression>.Some(ret),
							prelude_functions, errs, env1);
					} else {
						return Tuple.Create(
							FSharpOption<SemTree.Expression>.Some(evaluatedExpr),
							prelude_functions, errs, env1);
					}
				}

				throw new Exception("Not implemented");
			} else if (syntax.IsInterpolatedStringLiteral) {
				// In an interpolated string, item1 holds the literal segments and item2 the
				// embedded expressions. The expressions are folded left to right, threading the
				// env through them.
				var tmp = ((AST.Expr.InterpolatedStringLiteral)syntax);
				var items = tmp.item2;
				var stringSegments = tmp.item1;

				var elmts = ListModule.Fold(
						FuncConvert.FromFunc(
							(ElementAccumulator acc, AST.Expression expr1) => {

								var prev = acc.Item1;
								var ll = acc.Item2;
								var err_acc = acc.Item3;
								var tmp_env = acc.Item4;

								var out2 = AnalyzeExpression(
										modulesByName, introduceDynamicVar,
										dynamicTypes, warnings, expr1,
										tmp_env, saveNull);

								var ll2  = out2.Item2;
								var elementOpt = out2.Item1;
								var err2 = out2.Item3;
								var env2 = out2.Item4;

								return Tuple.Create(
									ListModule.Append(prev, FSharpList<FSharpOption<SemTree.Expression>>.Cons(elementOpt, ListModule.Empty<FSharpOption<SemTree.Expression>>())), ListModule.Append(ll, ll2), ListModule.Append(err_acc, err2), env2);
							}
						),
						Tuple.Create(ListModule.Empty<FSharpOption<SemTree.Expression>>(), ListModule.Empty<SemTree.Function>(), ListModule.Empty<string>(), env),
						items
					);

				var exprList = elmts.Item1;
				var err_acc_items = elmts.Item3;
				var preludeFunctions = elmts.Item2;
				var envItems = elmts.Item4;

				// A failed embedded expression throws. Otherwise the result is always typed String
				// and carries the env after the last expression.
				if (ListModule.Exists(FuncConvert.FromFunc((FSharpOption<SemTree.Expression> x) => x == null), exprList)) {
					throw new Exception("error handling not implemented");
				}

				var evaluatedItems = ListModule.Map(FuncConvert.FromFunc((FSharpOption<SemTree.Expression> e) => e.Value), exprList);

				var finalExpr = new SemTree.Expression(
						SemTree.Expr.NewInterpolatedString(stringSegments, evaluatedItems),
						Types.DynamicType.String, expr.pos
				);

				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(finalExpr),
					preludeFunctions, err_acc_items, envItems);
			} else if (syntax.IsMapLiteral) {
				var tmp = ((AST.Expr.MapLiteral)syntax);
				var entries = tmp.item;

				// AnalyzePairs analyzes each key-value entry in the env this call received;
				// entries do not thread the env.
				var entryResults = ListModule.Map<Tuple<AST.Expression, AST.Expression>, Tuple<AnalysisResult, AnalysisResult>>(
						new AnalyzePairs(modulesByName, introduceDynamicVar, dynamicTypes, warnings, env, saveNull),
						entries);

				// If the key or the value of any entry fails, the whole literal throws.
				if (ListModule.Exists<Tuple<AnalysisResult, AnalysisResult>>(MapEntryFailed.PairNoneTestInstance, entryResults)) {
					throw new Exception("error handling not implemented");
				}

				// Builds the pairs in source order. Within each entry, the key's functions and
				// errors come before the value's.
				var tmp_pairs = ListModule.Fold(
						FuncConvert.FromFunc((Tuple<FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>, FSharpList<SemTree.Function>, FSharpList<string>> acc, Tuple<AnalysisResult, AnalysisResult> _e) => {
							var prev = acc.Item1;
							var ll = acc.Item2;
							var err_acc = acc.Item3;

							var key = _e.Item1.Item1.Value;
							var ll1 = _e.Item1.Item2;
							var errs1 = _e.Item1.Item3;
							var out2 = _e.Item2.Item1.Value;
							var ll2 = _e.Item2.Item2;
							var errs2 = _e.Item2.Item3;

							return Tuple.Create(
								ListModule.Append(prev, FSharpList<Tuple<SemTree.Expression, SemTree.Expression>>.Cons(Tuple.Create(key, out2), ListModule.Empty<Tuple<SemTree.Expression, SemTree.Expression>>())),
								ListModule.Append(ListModule.Append(ll, ll1), ll2),
								ListModule.Append(ListModule.Append(err_acc, errs1), errs2)
							);
						}),
						Tuple.Create(ListModule.Empty<Tuple<SemTree.Expression, SemTree.Expression>>(), ListModule.Empty<SemTree.Function>(), ListModule.Empty<string>()),
						entryResults);

				var kOpts = tmp_pairs.Item1;
				var pairFunctions = tmp_pairs.Item2;
				var errs = tmp_pairs.Item3;

				var kTypes = ListModule.Map(FuncConvert.FromFunc((Tuple<SemTree.Expression, SemTree.Expression> pair) => pair.Item1.type), kOpts);
				var vTypes = ListModule.Map(FuncConvert.FromFunc((Tuple<SemTree.Expression, SemTree.Expression> pair) => pair.Item2.type), kOpts);

				// The table type's key and value types are the unions of all key types and of all
				// value types.
				var kUnion = Types.unionTypes(kTypes);
				var vUnion = Types.unionTypes(vTypes);

				var tableTy = Types.DynamicType.NewTable(kUnion, vUnion);

				var expr1 = new SemTree.Expression(SemTree.Expr.NewMapLiteral(kOpts),
										tableTy,
										expr.pos);

				return Tuple.Create(
					FSharpOption<SemTree.Expression>.Some(expr1),
					pairFunctions, errs, env);
			} else if (syntax.IsWhenExpression) {
				// A when expression analyzes its subject first. semantWhen then handles the arms
				// with the subject's env and the recurse function, and its env becomes the result
				// env.
				var tmp = ((AST.Expr.WhenExpression)syntax);
				var e = tmp.item1;
				var ws = tmp.item2;

				var tmp0 = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, e, env, saveNull);

				var preludeFunctions = tmp0.Item2;
				var out1  = tmp0.Item1;
				var errs  = tmp0.Item3;
				var env1  = tmp0.Item4;

				if (out1 == null) {
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, preludeFunctions, errs, env);
				}

				var evaluatedExpr = OptionModule.GetValue(out1);

				var semantWhenOutput = SemanWhenExpr.semantWhen(evaluatedExpr, ws, env1, introduceDynamicVar, recurse, modulesByName);
				var expr1 = semantWhenOutput.Item1;
				var preludeFunctionsWhenExpr = semantWhenOutput.Item2;
				var errsWhenExpr = semantWhenOutput.Item3;
				var envWhenExpr = semantWhenOutput.Item4;

				return Tuple.Create(expr1,
							ListModule.Append(preludeFunctions, preludeFunctionsWhenExpr),
							ListModule.Append(errs, errsWhenExpr), envWhenExpr);
			} else if (syntax.IsWithValues) {
				// with-values copies a record and replaces some of its fields. The operand must be
				// a record, or the branch returns None with an error from SemantErrors.
				var tmp = ((AST.Expr.WithValues)syntax);
				var entries = tmp.item2;
				var expr1 = tmp.item1;
				var operandResult = AnalyzeExpression(modulesByName, introduceDynamicVar, dynamicTypes, warnings, expr1, env, saveNull);

				var ll  = operandResult.Item2;
				var out1 = operandResult.Item1;
				var err_acc = operandResult.Item3;
				var env1 = operandResult.Item4;

				if (out1 == null) {
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, ll, err_acc, env);
				}

				var recordValue = OptionModule.GetValue(out1);

				// error - withValues only accepts records
				if (!recordValue.type.IsRecord) {
					return Tuple.Create((FSharpOption<SemTree.Expression>)null, ll,
								ListModule.Append(err_acc, FSharpList<string>.Cons(SemantErrors.error_withValues_notRecord(recordValue.type), ListModule.Empty<string>())),
								env);
				}

				var recordTy = Types.toRecordType(recordValue.type);
				// Maps each member kept by RecordMemberFilter to its name and type. These names
				// are the only ones the entries may set.
				var impliedSubexpressions = MapModule.OfList(
					ListModule.Map<Types.RecordMemberType, Tuple<string, Types.DynamicType>>(
						RecordMemberToPair.RecordMemberToTupleInstance,
						ListModule.Filter<Types.RecordMemberType>(RecordMemberFilter.Instance, recordTy.members)));

				// MemberEnvFolder folds the members into env1. The replacement entries are
				// analyzed in the resulting env2.
				var env2 = MapModule.Fold<string, Types.DynamicType, Environment.Env>(
					new MemberEnvFolder(expr1, recordValue, impliedSubexpressions), env1, impliedSubexpressions);

				// ContextRebuilder folds the entries into a map from name to analyzed value,
				// threading functions, errors and env through them.
				var folded = ListModule.Fold<Tuple<string, AST.Expression>, Tuple<FSharpMap<string, SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>(
						new ContextRebuilder(modulesByName, introduceDynamicVar, dynamicTypes, warnings, saveNull),
						Tuple.Create(MapModule.Empty<string, SemTree.Expression>(), ListModule.Empty<SemTree.Function>(), ListModule.Empty<string>(), env2), entries);

				var values = folded.Item1;
				var ll1 = folded.Item2;
				var errs1 = folded.Item3;
				var env3 = folded.Item4;

				var extraneousMembers = MapModule.Filter(FuncConvert.FromFunc((string k, SemTree.Expression exprValue) => !impliedSubexpressions.ContainsKey(k)), values);

				// Entry names that are not members give None, and the error lists every such name.
				if (MapModule.Count(extraneousMembers) > 0) {
					return Tuple.Create(
						(FSharpOption<SemTree.Expression>)null,
						ListModule.Append(ll, ll1),
						ListModule.Append(err_acc, ListModule.Append(errs1, FSharpList<string>.Cons(SemantErrors.error_withValues_notMember(SeqModule.ToList(MapModule.Keys(extraneousMembers)), recordValue.type), ListModule.Empty<string>()))),
						env3);
				}

				// filter out the ones we replaced
				var impliedSubexpressions_1 = MapModule.Filter(FuncConvert.FromFunc((string k, Types.DynamicType v) => !values.ContainsKey(k)), impliedSubexpressions);
				// add them if they're not present
				var impliedMembers = MapModule.Fold<string, Types.DynamicType, FSharpList<Tuple<string, SemTree.Expression>>>(
					new FieldAccessFolder(expr1, recordValue, impliedSubexpressions),
					ListModule.Empty<Tuple<string, SemTree.Expression>>(),
					impliedSubexpressions_1);
				var givenMembers = MapModule.Fold(
					FuncConvert.FromFunc((FSharpList<Tuple<string, SemTree.Expression>> last, string k, SemTree.Expression v) => ListModule.Append(last, FSharpList<Tuple<string, SemTree.Expression>>.Cons(Tuple.Create(k, v), ListModule.Empty<Tuple<string, SemTree.Expression>>()))),
					ListModule.Empty<Tuple<string, SemTree.Expression>>(),
					values);
				var allMembers = ListModule.Append(impliedMembers, givenMembers);
				var out_expr = new SemTree.Expression(SemTree.Expr.NewRecordLiteral(recordTy, allMembers), recordValue.type, expr1.pos);

				// The result keeps the operand's record type and returns env1, so names added
				// while analyzing the entries do not reach later code.
				return Tuple.Create(FSharpOption<SemTree.Expression>.Some(out_expr), ListModule.Append(ll, ll1), ListModule.Append(err_acc, errs1), env1);
			} else {
				// Any syntax kind without a branch above throws, with the node printed in %A
				// format.
				throw new Exception(PrintfModule.PrintFormatToStringThen(
					new PrintfFormat<FSharpFunc<AST.Expr, string>, Unit, string, string, AST.Expr>("Expression tree node %A not implemented")).Invoke(expr.Syntax));
			}
		}
	}
}
