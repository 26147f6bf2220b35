/*
 * Turns a member access on a built-in list, map or string value into a typed variable expression
 * that names a core runtime function. Each resolver compares the member name with a fixed set of
 * names and produces a pair: an optional function type and a runtime name. List and map signatures
 * are built from the receiver's element, key and value types, and iterator members instantiate a
 * record type taken from the environment's type table. A known member becomes a variable
 * expression, returned with the hoisted functions, errors and environment as passed in. An unknown
 * member raises an exception rather than adding to the error list.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler;

public static partial class SemanticAnalysis
{
    /// <summary>
    /// Builds the signature for a member of a list whose element type comes from listType, then
    /// wraps it as a variable expression. The expr argument is used only for its position. For
    /// example, "filter" on a list of Int yields a variable named core::List@filter whose type
    /// takes an (Int -&gt; Bool) predicate and returns a list of Int.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> ResolveListMember(string fld, SemTree.Expression expr, FSharpList<SemTree.Function> hoisted, FSharpList<string> errors, Environment.Env env, Types.DynamicType listType, Unit unitVar)
    {
        // The cast is a precondition: if listType is not the List case, it throws
        // InvalidCastException before any member name is examined.
        Types.DynamicType.List list = (Types.DynamicType.List)listType;
        Types.DynamicType elementType = list.item;
        // Holds the member's function type, or null for an unknown name, together with the runtime
        // name the variable will carry.
        Tuple<FSharpOption<Types.DynamicType>, string> result;
        // string.Equals on two strings is an ordinal, case-sensitive comparison, so "Map" or "MAP"
        // does not match "map" and falls through to the not-found failure.
        if (string.Equals(fld, "map"))
        {
            // R stands for the mapper's result type, which is left open here and fixed only where
            // the call is checked.
            Types.DynamicType resultType = Types.DynamicType.NewGeneric("R");
            // The mapper takes one argument of the list's element type and returns R. It also
            // declares R with an IsAny constraint, so any result type is accepted.
            Types.DynamicType mapper = Types.DynamicType.NewFunc(new Types.FunType(ListModule.OfArray(new Types.ConstrainedType[1]
            {
                    new Types.ConstrainedType("R", ListModule.OfArray(new Types.ConstraintType[1]
                    {
                        Types.ConstraintType.IsAny
                    }))
            }), ListModule.OfArray(new Types.DynamicType[1]
            {
                    elementType
            }), resultType, variadic: false));
            // The full type of map is generic in R, takes the mapper as its only argument and
            // returns a list of R. For a list of String, map with a mapper of type (String -> Int)
            // gives a list of Int.
            FSharpOption<Types.DynamicType> fss = FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(ListModule.OfArray(new Types.ConstrainedType[1]
            {
                    new Types.ConstrainedType("R", ListModule.OfArray(new Types.ConstraintType[1]
                    {
                        Types.ConstraintType.IsAny
                    }))
            }), ListModule.OfArray(new Types.DynamicType[1]
            {
                    mapper
            }), Types.DynamicType.NewList(resultType), variadic: false)));
            // Only map, filter and iterator spell out the full core:: name here.
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(fss, "core::List@map");
        }
        else if (string.Equals(fld, "filter"))
        {
            // The predicate has no type parameters and must map one element to Bool.
            Types.DynamicType predicate = Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.OfArray(new Types.DynamicType[1]
            {
                    elementType
                }), Types.DynamicType.Bool, variadic: false));
            // filter keeps the element type: the list it returns has the same element type as the
            // receiver.
            FSharpOption<Types.DynamicType> fss2 = FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.OfArray(new Types.DynamicType[1]
            {
                    predicate
                }), Types.DynamicType.NewList(elementType), variadic: false)));
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(fss2, "core::List@filter");
        }
        else if (string.Equals(fld, "iterator"))
        {
            // MapModule.Find throws KeyNotFoundException if no ListIterator type is registered in
            // env.TypeTable, so that record must be present before any list member named iterator is
            // resolved.
            Types.DynamicType value = MapModule.Find<string, Types.DynamicType>("ListIterator", env.TypeTable);
            // Turns the registered ListIterator type into a record type so that its type
            // parameters can be set.
            Types.RecordTy tmp = Types.toRecordType(value);
            // Binds the record's parameter T to this list's element type, so iterating a list of
            // Int yields an iterator record over Int.
            FSharpResult<Types.RecordTy, string> tmp2 = Types.setRecordTypeParameters(MapModule.OfArray(new Tuple<string, Types.DynamicType>[1]
            {
                    new Tuple<string, Types.DynamicType>("T", elementType)
            }), tmp);
            // If T cannot be bound, the error text from setRecordTypeParameters is thrown as a
            // plain Exception, so the failure aborts resolution instead of being added to errors.
            if (!tmp2.IsOk)
            {
                string errorValue = tmp2.ErrorValue;
                throw new Exception(errorValue);
            }

            Types.RecordTy resultValue = tmp2.ResultValue;
            // The iterator member is a function of no arguments that returns the instantiated
            // iterator record.
            FSharpOption<Types.DynamicType> fss3 = FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, FSharpList<Types.DynamicType>.Empty, Types.DynamicType.NewRecord(resultValue), variadic: false)));
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(fss3, "core::List@iterator");
        }
        else if (string.Equals(fld, "add"))
        {
            // The remaining list members take their signatures from CoreMemberSignatureWithTypeParams, with T bound to the
            // element type, and a runtime name given without the core prefix.
            result = CoreMemberSignatureWithTypeParams("List@add", ListModule.OfArray(new Tuple<string, Types.DynamicType>[1]
            {
                    new Tuple<string, Types.DynamicType>("T", elementType)
            }));
        }
        else if (string.Equals(fld, "remove"))
        {
            result = CoreMemberSignatureWithTypeParams("List@remove", ListModule.OfArray(new Tuple<string, Types.DynamicType>[1]
            {
                    new Tuple<string, Types.DynamicType>("T", elementType)
            }));
        }
        else if (string.Equals(fld, "length"))
        {
            // Every CoreMemberSignatureWithTypeParams call binds only T, to the receiver's element
            // type, whatever the member.
            result = CoreMemberSignatureWithTypeParams("List@length", ListModule.OfArray(new Tuple<string, Types.DynamicType>[1]
            {
                    new Tuple<string, Types.DynamicType>("T", elementType)
            }));
        }
        else if (string.Equals(fld, "clear"))
        {
            result = CoreMemberSignatureWithTypeParams("List@clear", ListModule.OfArray(new Tuple<string, Types.DynamicType>[1]
            {
                    new Tuple<string, Types.DynamicType>("T", elementType)
            }));
        }
        else if (string.Equals(fld, "concat"))
        {
            result = CoreMemberSignatureWithTypeParams("List@concat", ListModule.OfArray(new Tuple<string, Types.DynamicType>[1]
            {
                    new Tuple<string, Types.DynamicType>("T", elementType)
            }));
        }
        else if (string.Equals(fld, "insert"))
        {
            result = CoreMemberSignatureWithTypeParams("List@insert", ListModule.OfArray(new Tuple<string, Types.DynamicType>[1]
            {
                    new Tuple<string, Types.DynamicType>("T", elementType)
            }));
        }
        else
        {
            // An unknown list member gets a null option (F# None) and an empty name. The check
            // below turns this into a failure.
            result = new Tuple<FSharpOption<Types.DynamicType>, string>((FSharpOption<Types.DynamicType>)null, "");
        }

        Tuple<FSharpOption<Types.DynamicType>, string> tuple = result;
        string name = tuple.Item2;
        FSharpOption<Types.DynamicType> fss5 = tuple.Item1;
        // In F#, None is represented as null, so this test catches exactly the fallback branch.
        if (fss5 == null)
        {
            // PrintFormatToStringThenFail formats the message and throws, failwithf-style. For fld
            // "size" the message is "List member 'size' not found", and no value is returned.
            return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>(new PrintfFormat<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Unit, string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, string>("List member '%s' not found")).Invoke(fld);
        }

        Types.DynamicType value2 = fss5.Value;
        // The variable carries the runtime name and the receiver's position, so later diagnostics
        // point at the access site.
        SemTree.Variable value3 = new SemTree.Variable(name, expr.position);
        SemTree.Expression value4 = new SemTree.Expression(SemTree.Expr.NewVar(value3), value2, expr.position);
        // Resolution adds no hoisted functions or errors and leaves the environment unchanged.
        return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(FSharpOption<SemTree.Expression>.Some(value4), hoisted, errors, env);
    }

    /// <summary>
    /// Works like ResolveListMember, but builds signatures from the map's key and value types. For
    /// a map from String to Int, get has type (String -&gt; Int) and is named core::Map@get.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> ResolveMapMember(string fld, SemTree.Expression expr, FSharpList<SemTree.Function> hoisted, FSharpList<string> errors, Environment.Env env, Types.DynamicType mapType, Unit unitVar)
    {
        // As with lists, mapType must be the Table case, or the cast throws InvalidCastException.
        Types.DynamicType.Table table = (Types.DynamicType.Table)mapType;
        // In the Table case, item1 is the key type and item2 is the value type; swapping them
        // would reverse every signature below.
        Types.DynamicType valueType = table.item2;
        Types.DynamicType keyType = table.item1;
        Types.DynamicType memberType;
        string name;
        Tuple<FSharpOption<Types.DynamicType>, string> result;
        if (string.Equals(fld, "get"))
        {
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.OfArray(new Types.DynamicType[1]
            {
                    keyType
                }), valueType, variadic: false))), "core::Map@get");
        }
        else if (string.Equals(fld, "put"))
        {
            // put takes the key and then the value, in that order, and returns Unit. For a
            // String-to-Int map, its type is (String, Int -> Unit).
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.OfArray(new Types.DynamicType[2]
            {
                    keyType,
                    valueType
                }), Types.DynamicType.Unit, variadic: false))), "core::Map@put");
        }
        else if (string.Equals(fld, "remove"))
        {
            // remove needs only the key and returns Unit.
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.OfArray(new Types.DynamicType[1]
            {
                    keyType
                }), Types.DynamicType.Unit, variadic: false))), "core::Map@remove");
        }
        else if (string.Equals(fld, "iterator"))
        {
            // As with lists, a MapIterator type must be registered in env.TypeTable or Find throws.
            Types.DynamicType value = MapModule.Find<string, Types.DynamicType>("MapIterator", env.TypeTable);
            Types.RecordTy tmp = Types.toRecordType(value);
            // Both record parameters are bound: K to the key type and V to the value type. A
            // failure throws the returned error text.
            FSharpResult<Types.RecordTy, string> tmp2 = Types.setRecordTypeParameters(MapModule.OfArray(new Tuple<string, Types.DynamicType>[2]
            {
                    new Tuple<string, Types.DynamicType>("K", keyType),
                    new Tuple<string, Types.DynamicType>("V", valueType)
            }), tmp);
            if (!tmp2.IsOk)
            {
                string errorValue = tmp2.ErrorValue;
                throw new Exception(errorValue);
            }

            Types.RecordTy resultValue = tmp2.ResultValue;
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, FSharpList<Types.DynamicType>.Empty, Types.DynamicType.NewRecord(resultValue), variadic: false))), "core::Map@iterator");
        }
        else if (string.Equals(fld, "keys"))
        {
            // keys takes no arguments and returns a list of the key type. For a map from String to
            // Int, that is a list of String.
            Types.DynamicType value2 = Types.DynamicType.NewList(keyType);
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, FSharpList<Types.DynamicType>.Empty, value2, variadic: false))), "core::Map@keys");
        }
        else if (string.Equals(fld, "values"))
        {
            // values returns a list of the value type. For a map from String to Int, that is a
            // list of Int.
            Types.DynamicType value3 = Types.DynamicType.NewList(valueType);
            result = new Tuple<FSharpOption<Types.DynamicType>, string>(FSharpOption<Types.DynamicType>.Some(Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, FSharpList<Types.DynamicType>.Empty, value3, variadic: false))), "core::Map@values");
        }
        else
        {
            // An unknown map member is signalled with a null option and an empty name, as for
            // lists.
            result = new Tuple<FSharpOption<Types.DynamicType>, string>((FSharpOption<Types.DynamicType>)null, "");
        }

        Tuple<FSharpOption<Types.DynamicType>, string> input = result;
        name = input.Item2;
        FSharpOption<Types.DynamicType> fss = input.Item1;
        if (fss == null)
        {
            // Throws with the message "Map member '<name>' not found". The errors list is not
            // changed.
            return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>(new PrintfFormat<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Unit, string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, string>("Map member '%s' not found")).Invoke(fld);
        }

        memberType = fss.Value;
        SemTree.Variable item = new SemTree.Variable(name, expr.position);
        SemTree.Expression expression = new SemTree.Expression(SemTree.Expr.NewVar(item), memberType, expr.position);
        // The hoisted list, errors and environment pass through unchanged.
        return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(FSharpOption<SemTree.Expression>.Some(expression), hoisted, errors, env);
    }

    /// <summary>
    /// String members need no element type, so each runtime name is passed to CoreMemberSignature, which supplies
    /// both the type and the name.
    /// </summary>
    internal static Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env> ResolveStringMember(string fld, SemTree.Expression expr, FSharpList<SemTree.Function> hoisted, FSharpList<string> errors, Environment.Env env, Unit unitVar)
    {
        // Filled by CoreMemberSignature for known names, or by the null fallback below.
        Tuple<FSharpOption<Types.DynamicType>, string> result;
        // Matching is ordinal and case-sensitive, so "Length" is not accepted as "length".
        if (string.Equals(fld, "length"))
        {
            result = CoreMemberSignature("String@length");
        }
        else if (string.Equals(fld, "trim"))
        {
            result = CoreMemberSignature("String@trim");
        }
        else if (string.Equals(fld, "trimStart"))
        {
            result = CoreMemberSignature("String@trimStart");
        }
        else if (string.Equals(fld, "trimEnd"))
        {
            result = CoreMemberSignature("String@trimEnd");
        }
        else if (string.Equals(fld, "toLower"))
        {
            result = CoreMemberSignature("String@toLower");
        }
        else if (string.Equals(fld, "toUpper"))
        {
            result = CoreMemberSignature("String@toUpper");
        }
        else if (string.Equals(fld, "split"))
        {
            result = CoreMemberSignature("String@split");
        }
        else if (string.Equals(fld, "replace"))
        {
            result = CoreMemberSignature("String@replace");
        }
        else if (string.Equals(fld, "startsWith"))
        {
            result = CoreMemberSignature("String@startsWith");
        }
        else if (string.Equals(fld, "endsWith"))
        {
            result = CoreMemberSignature("String@endsWith");
        }
        else if (string.Equals(fld, "contains"))
        {
            result = CoreMemberSignature("String@contains");
        }
        else if (string.Equals(fld, "indexOf"))
        {
            result = CoreMemberSignature("String@indexOf");
        }
        else if (string.Equals(fld, "padStart"))
        {
            result = CoreMemberSignature("String@padStart");
        }
        else if (string.Equals(fld, "padEnd"))
        {
            result = CoreMemberSignature("String@padEnd");
        }
        else
        {
            // Any other string member falls through to a null option and an empty name.
            result = new Tuple<FSharpOption<Types.DynamicType>, string>((FSharpOption<Types.DynamicType>)null, "");
        }

        Tuple<FSharpOption<Types.DynamicType>, string> tuple = result;
        string item = tuple.Item2;
        FSharpOption<Types.DynamicType> fss = tuple.Item1;
        if (fss == null)
        {
            // Throws with the message "String member '<name>' not found". For example, fld
            // "reverse" ends resolution here.
            return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>(new PrintfFormat<FSharpFunc<string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>>, Unit, string, Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>, string>("String member '%s' not found")).Invoke(fld);
        }

        Types.DynamicType value = fss.Value;
        // The member is resolved to a variable reference named by CoreMemberSignature's result, placed at the
        // receiver's source position.
        SemTree.Variable item2 = new SemTree.Variable(item, expr.position);
        SemTree.Expression value2 = new SemTree.Expression(SemTree.Expr.NewVar(item2), value, expr.position);
        // Like the other resolvers, this adds nothing to hoisted or errors.
        return new Tuple<FSharpOption<SemTree.Expression>, FSharpList<SemTree.Function>, FSharpList<string>, Environment.Env>(FSharpOption<SemTree.Expression>.Some(value2), hoisted, errors, env);
    }
}
