/*
 * Decides whether a value of one DynamicType may stand where another is expected. It also supplies
 * the naming, predicate and unwrapping helpers that work on DynamicType, EnumContents and RecordTy
 * values. assignable dispatches on the expected type's tag and handles four cases itself:
 * functions (including generic ones, through a constraint environment threaded through
 * unification), traits against records, unions and nullables. Every other pairing falls back to
 * eqType. nameOfType renders short display names (also used in setRecordTypeParameters' error
 * text), while qualifiedNameOfType gives namespaced names and resolves Deferred types first. Most
 * unwrapping helpers throw a plain Exception on the wrong case, so a caller unsure of the case
 * must test the tag first or use tryToTraitType.
 */
namespace DyScriptCompiler;
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class Types
{
    /// <summary>
    /// Loops instead of recursing only for the Nullable case. Every case that breaks out of the
    /// switch ends in the eqType test at the bottom, including an expected Func, Trait or UnionType
    /// whose actual has a different shape.
    /// </summary>
    public static bool assignable(DynamicType expected, DynamicType actual)
    {
        while (true)
        {
            switch (expected.Tag)
            {
                // Any accepts every actual type except a Generic one.
                case DynamicType.Tags.Any:
                    return actual.Tag != DynamicType.Tags.Generic;
                case DynamicType.Tags.Func
                :
                    var e = (DynamicType.Func)expected;
                    // f holds the expected signature and a the actual one.
                    FunType f;
                    FunType a;
                    // Object actual is a function
                    if (actual is DynamicType.Func m)
                    {
                        f = e.item;
                        a = m.item;
                        // Parameter counts are compared before any zipping, because ListModule.Zip
                        // throws on lists of different lengths.
                        if (f.ParamTypes.Length !=
                        a.ParamTypes.Length)
                        {
                            return false;
                        }
                        else if (f.TypeParams.Length ==
                        0)
                        {
                            // Non-generic case: the return types are compared as
                            // assignable(expected return, actual return). Then every zipped
                            // (expected, actual) parameter pair must pass AssignabilityCheck, and
                            // any mismatch gives false.
                            if (assignable(f.RetType, a.RetType))
                            {
                                return ListModule.ForAll(AssignabilityCheck.Instance, ListModule.Zip(f.ParamTypes, a.ParamTypes));
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Generic case: each type parameter of the expected function becomes a
                            // map entry keyed by string. The entry pairs the parameter's
                            // constraints with a mutable, initially empty option slot for the type
                            // bound to it.
                            var constraints =
                            ListModule.Fold(AddConstrainedTypeToEnv.Instance, MapModule.Empty<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>(), f.TypeParams);
                            // first unify constraints
                            FSharpList<Tuple<DynamicType, DynamicType>> lft = ListModule.Zip(f.ParamTypes, a.ParamTypes);
                            // Unification folds over the parameter pairs in order, carrying a
                            // success flag and the environment. The environment left after the
                            // last parameter is the one the return-type match receives.
                            var ft = ListModule.Fold(UnifierStateFactory.Instance,
                                new Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>>(true, constraints), lft);
                            // The return types are unified only if every parameter unified.
                            // TryUnifyGeneric then runs against the final environment, and its
                            // flag is the result.
                            if (ft.Item1)
                            {
                            }
                            else
                            {
                                return false;
                            }
                            return TryUnifyGeneric(f.RetType, a.RetType, ft.Item2).Item1;
                        }
                    }
                    // An expected Func whose actual is not a function reaches eqType.
                    break;

                case DynamicType.Tags.Trait:
                    var b1 = (DynamicType.Trait)expected;
                    // A record fits a trait when each trait member, turned into a (name, type,
                    // flag) triple, passes MemberCompatibilityChecker. The checker looks members
                    // up in a map from string to (type, flag) built from the record's members, so
                    // an empty trait accepts any record.
                    if (actual is DynamicType.Record recordActual)
                    {
                        TraitTy traitContents = b1.item;
                        RecordTy recordContents = recordActual.item;
                        var traitMembers = ListModule.Map(RecordMemberToTuple.Instance, traitContents.MemberTypes);
                        var recordContentsMap =
                            ListModule.Fold(RecordMemberMapAdder.Instance,
                                MapModule.Empty<string, Tuple<DynamicType, bool>>(), recordContents.memberList);
                        FSharpFunc<Tuple<string, DynamicType, bool>, bool> checkExists = new MemberCompatibilityChecker(recordContentsMap);
                        // ListModule.Map is eager, so every member check runs before the results
                        // are combined by ForAll.
                        return ListModule.ForAll(IdentityBoolFunction.Instance, ListModule.Map(checkExists, traitMembers));
                    }
                    break;

                case DynamicType.Tags.UnionType:
                    var unionExpected = (DynamicType.UnionType)expected;
                    // A non-union actual fits when at least one member of the expected union
                    // accepts it through AssignableFromFilter. A union actual is instead compared
                    // with eqType.
                    if (!(actual is DynamicType.UnionType))
                    {
                        FSharpSet<DynamicType> tys = unionExpected.item;
                        return SetModule.Exists(new AssignableFromFilter(actual), tys);
                    }
                    break;

                case DynamicType.Tags.Nullable:
                    var n = (DynamicType.Nullable)expected;
                    // Null fits any nullable expected type. Anything else must fit the inner type,
                    // and nested nullables lose one layer per pass, on both sides.
                    if (actual.Equals(DynamicType.Null, LanguagePrimitives.GenericEqualityComparer))
                    {
                        return true;
                    }
                    if (actual is DynamicType.Nullable nullableActual)
                    {
                        // Example: expected int32? against actual int32? becomes int32 against
                        // int32 on the next pass, and expected int32? against plain int32 reaches
                        // the same pair.
                        actual = nullableActual.item;
                    }
                    expected = n.item;
                    continue;
            }

            break;
        }

        // Fallback for every remaining tag and for the shape mismatches above.
        return eqType(expected, actual);
    }

    /// <summary>
    /// Holds when every entry of the restriction list passes IsAnyConstraintCheck, so a parameter
    /// with an empty restriction list accepts any type.
    /// </summary>
    internal static bool validConstraint(DynamicType t, ConstrainedType restriction)
    {
        return ListModule.ForAll(IsAnyConstraintCheck.Instance, restriction.restrictionList);
    }

    /// <summary>
    /// Only the ten integer and floating tags count; Bool, String and Unit are not numeric.
    /// </summary>
    public static bool isNumericType(DynamicType _arg1)
    {
        switch (_arg1.Tag)
        {
            case DynamicType.Tags.Int8
            :
            case DynamicType.Tags.Int16
            :
            case DynamicType.Tags.Int32
            :
            case DynamicType.Tags.Int64
            :
            case DynamicType.Tags.UInt8
            :
            case DynamicType.Tags.UInt16
            :
            case DynamicType.Tags.UInt32
            :
            case DynamicType.Tags.UInt64
            :
            case DynamicType.Tags.Real32
            :
            case DynamicType.Tags.Real64
                :
                return true;
            default
                :
                return false;
        }
    }

    /// <summary>
    /// True only for the EnumConstants case of EnumContents; isKeyedEnumType below is the EnumKeyOf
    /// counterpart.
    /// </summary>
    public static bool isConstantEnumType(EnumContents _arg1)
    {
        if (_arg1 is EnumContents.EnumConstants)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool isKeyedEnumType(EnumContents _arg1)
    {
        if (_arg1 is EnumContents.EnumKeyOf)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Numeric tags plus Unit, Bool and String. Null and Any are not primitive here, even though
    /// qualifiedNameOfType names them the same way as these.
    /// </summary>
    public static bool isPrimitiveType(DynamicType _arg1)
    {
        switch (_arg1.Tag)
        {
            case DynamicType.Tags.Unit
            :
            case DynamicType.Tags.Bool
            :
            case DynamicType.Tags.Int8
            :
            case DynamicType.Tags.Int16
            :
            case DynamicType.Tags.Int32
            :
            case DynamicType.Tags.Int64
            :
            case DynamicType.Tags.UInt8
            :
            case DynamicType.Tags.UInt16
            :
            case DynamicType.Tags.UInt32
            :
            case DynamicType.Tags.UInt64
            :
            case DynamicType.Tags.Real32
            :
            case DynamicType.Tags.Real64
            :
            case DynamicType.Tags.String
                :
                    return true;
            default
                :
                    return false;
        }
    }

    /// <summary>
    /// Checks that each member of a has a compatible counterpart among the members of b, using the
    /// same triple-and-map check as the trait case of assignable. The lookup map aMap is built from
    /// b's members, so an empty a is a subset of any trait.
    /// </summary>
    public static bool isTraitSubsetOfTrait(TraitTy a, TraitTy b)
    {
        var aMappedList = ListModule.Map(RecordMemberToTuple.Instance, a.MemberTypes);
        FSharpMap<string, Tuple<DynamicType, bool>> aMap =
            ListModule.Fold(RecordMemberMapAdder.Instance,
                MapModule.Empty<string, Tuple<DynamicType, bool>>(), b.MemberTypes);
        FSharpFunc<Tuple<string, DynamicType, bool>, bool> checkExists = new MemberCompatibilityChecker(aMap);
        return ListModule.ForAll(IdentityBoolFunction.Instance, ListModule.Map(checkExists, aMappedList));
    }

    /// <summary>
    /// Element type of a List; any other type, Table included, throws.
    /// </summary>
    public static DynamicType elementType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.List
                b)
        {
            return b.item;
        }
        else
        {
            throw new Exception("invalid operation");
        }
    }

    /// <summary>
    /// Gives short display names. The real tags print as float32 and float64, and Deferred, Record,
    /// Trait and Enum print their stored names without resolving anything.
    /// </summary>
    public static string nameOfType(DynamicType _arg1)
    {
        switch (_arg1.Tag)
        {
            case DynamicType.Tags.Unit
            :
                return "unit";
            case DynamicType.Tags.Bool
            :
                return "bool";
            case DynamicType.Tags.Int8
            :
                return "int8";
            case DynamicType.Tags.Int16
            :
                return "int16";
            case DynamicType.Tags.Int32
            :
                return "int32";
            case DynamicType.Tags.Int64
            :
                return "int64";
            case DynamicType.Tags.UInt8
            :
                return "uint8";
            case DynamicType.Tags.UInt16
            :
                return "uint16";
            case DynamicType.Tags.UInt32
            :
                return "uint32";
            case DynamicType.Tags.UInt64
            :
                return "uint64";
            case DynamicType.Tags.Real32
            :
                return "float32";
            case DynamicType.Tags.Real64
            :
                return "float64";
            case DynamicType.Tags.String
            :
                return "string";
            case DynamicType.Tags.Null
            :
                return "null";
            case DynamicType.Tags.Any
            :
                return "any";
            case DynamicType.Tags.Deferred
            :
                var a = (DynamicType.Deferred)_arg1;
                return a.item.nameValue;
            case DynamicType.Tags.Record
            :
                var b = (DynamicType.Record)_arg1;
                return b.item.qualifiedNameValue;
            case DynamicType.Tags.Trait
            :
                var c = (DynamicType.Trait)_arg1;
                return c.item.TraitName;
            case DynamicType.Tags.Enum
            :
                var d = (DynamicType.Enum)_arg1;
                return d.item.EnumName;
            // Recurses on the element type, e.g. a List of Int32 prints as List[int32] and a List
            // of List of Bool as List[List[bool]].
            case DynamicType.Tags.List
            :
                var e = (DynamicType.List)_arg1;
                var ty = e.item;
                return
                    PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                            new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("List[%s]")).Invoke(
                        nameOfType(ty));
            // item1 prints first inside Map[...], so item1 String with item2 Int64 gives
            // Map[string,int64].
            case DynamicType.Tags.Table
            :
                var g = (DynamicType.Table)_arg1;
                ty = g.item2;
                var ty1 = g.item1;
                var mapFormat = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(
                    new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>
                    >("Map[%s,%s]"));
                return
                    FSharpFunc<string, string>.InvokeFast<string>(mapFormat,
                        nameOfType(ty1), nameOfType(ty));
            case DynamicType.Tags.Func
            :
                var h = (DynamicType.Func)_arg1;
                var ft = h.item;
                // Type parameter names, when present, form a bracketed comma list at the front; a
                // non-generic function gets an empty prefix.
                string constraintsString;
                if (ft.TypeParams.Length > 0)
                {
                    FSharpList<string> constraintNames = ListModule.Map(ConstrainedTypeNameSelector.Instance, ft.TypeParams);
                    constraintsString =
                        PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                                new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("[%s]"))
                            .Invoke(StringModule.Concat(",", constraintNames));
                }
                else
                {
                    constraintsString = "";
                }
                var funFormat = (
                    PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>(
                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>, Unit, string, string, Tuple<string, string, string>>(
                            "%s(%s):%s")));
                // The result is the prefix, then the joined parameter names in parentheses, then a
                // colon and the return type name. For example, prefix [T], parameter names T and
                // int32, and return Bool give [T](T,int32):bool.
                FSharpList<string> args = ListModule.Map(TypeNameProjection.Instance, ft.ParamTypes);
                return
                    FSharpFunc<string, string>.InvokeFast<string, string>(funFormat, constraintsString, StringModule.Concat(",", args),
                        nameOfType(ft.RetType));
            case DynamicType.Tags.Nullable
            :
                var j = (DynamicType.Nullable)_arg1;
                // One ? is added per nullable layer, so int32 wrapped twice prints int32??.
                ty = j.item;
                return
                    PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(
                            new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("%s?")).Invoke(
                        nameOfType(ty));
            // Any other tag, such as UnionType, Generic or ComplexTrait, raises an exception
            // through the failing printf, with the type's ToString text in the message.
            default
                :
                return
                    PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, string>, string>(
                            new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>(
                                "Cannot get name of type %s")).Invoke(_arg1.ToString());
        }
    }

    /// <summary>
    /// Loops only to follow a Deferred type to its resolved target, so a chain of Deferred types is
    /// followed to its end.
    /// </summary>
    public static string qualifiedNameOfType(DynamicType _arg1)
    {
        while (true)
        {
            switch (_arg1.Tag)
            {
                case DynamicType.Tags.Record
                :
                    var a = (DynamicType.Record)_arg1;
                    return a.item.qualifiedNameValue;
                case DynamicType.Tags.Trait
                :
                    var b = (DynamicType.Trait)_arg1;
                    return b.item.TraitName;
                case DynamicType.Tags.Enum
                :
                    var c = (DynamicType.Enum)_arg1;
                    return c.item.EnumName;
                case DynamicType.Tags.Deferred
                :
                    var e = (DynamicType.Deferred)_arg1;
                    DeferredType co = e.item;
                    if (co.tyOption != null)
                    {
                    }
                    else
                    {
                        // An unresolved Deferred type throws here, whereas nameOfType would return
                        // its nameValue.
                        throw new
                        Exception(
                            "Deferred type not resolved and cannot get fully qualified name"
                        );
                    }

                    _arg1 = co.tyOption.Value;
                    continue;
                case DynamicType.Tags.UnionType
                :
                    var r = (DynamicType.UnionType)_arg1;
                    // Members are named recursively and joined with | in the set's own iteration
                    // order, so a union of two records gives their qualified names separated by |.
                    FSharpSet<DynamicType> tys = r.item;
                    var tyNames = ListModule.Map(QualifiedTypeNameProjection.Instance, SetModule.ToList(tys));
                    return string.Join("|", tyNames);
                // Table and List give fixed core names whatever their key, value or element types
                // are.
                case DynamicType.Tags.Table
                :
                    return "core::Map";
                case DynamicType.Tags.List
                :
                    return "core::List";
                // Built-in scalar types, plus Null and Any, reuse the short names from nameOfType.
                case DynamicType.Tags.Unit
                :
                case DynamicType.Tags.Bool
                :
                case DynamicType.Tags.Int8
                :
                case DynamicType.Tags.Int16
                :
                case DynamicType.Tags.Int32
                :
                case DynamicType.Tags.Int64
                :
                case DynamicType.Tags.UInt8
                :
                case DynamicType.Tags.UInt16
                :
                case DynamicType.Tags.UInt32
                :
                case DynamicType.Tags.UInt64
                :
                case DynamicType.Tags.Real32
                :
                case DynamicType.Tags.Real64
                :
                case DynamicType.Tags.String
                :
                case DynamicType.Tags.Null
                :
                case DynamicType.Tags.Any
                    :
                    return nameOfType(_arg1);
                // Func, Nullable, Generic, ComplexTrait and every other remaining tag have no
                // qualified name and throw.
                default
                    :
                    throw new Exception("Cannot get qualified name of type");
            }
        }
    }

    /// <summary>
    /// Each to... helper unwraps one case and throws on any other.
    /// </summary>
    public static FunType toFunType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.Func
                b)
        {
            return b.item;
        }
        else
        {
            throw new Exception("Not a function type");
        }
    }

    public static RecordTy toRecordType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.Record
                b)
        {
            return b.item;
        }
        else
        {
            throw new Exception("Not a record type");
        }
    }

    public static TraitTy toTraitType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.Trait
                b)
        {
            return b.item;
        }
        else
        {
            throw new Exception("Not a trait type");
        }
    }

    public static ComplexTraitTy toComplexTraitType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.ComplexTrait
                b)
        {
            return b.item;
        }
        else
        {
            throw new Exception("Not a complex trait type");
        }
    }

    /// <summary>
    /// Returns (item1, item2), the same order nameOfType prints inside Map[...].
    /// </summary>
    public static Tuple<DynamicType, DynamicType> toTableType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.Table
                b)
        {
            return new Tuple<DynamicType, DynamicType>(b.item1, b.item2);
        }
        else
        {
            throw new Exception("Not a table type");
        }
    }

    public static FSharpOption<TraitTy> tryToTraitType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.Trait
                b)
        {
            return FSharpOption<TraitTy>.Some(b.item);
        }
        else
        {
            // null is the F# representation of None for an option, so a non-trait gives None.
            return null;
        }
    }

    /// <summary>
    /// Binds record type parameters by name and substitutes the bound types into every member
    /// type. Each name in typeParams must be a type parameter of r whose constraints accept the
    /// type, otherwise an Error names it. Bound parameters leave the list; unbound ones stay.
    /// Example: binding T of ListIterator to Int32 gives members over Int32 and drops T.
    /// </summary>
    public static FSharpResult<RecordTy, string> setRecordTypeParameters(FSharpMap<string, DynamicType> typeParams, RecordTy r)
    {
        // Every binding is checked before anything is built, and the first unknown name or
        // rejected constraint returns its Error at once.
        foreach (KeyValuePair<string, DynamicType> binding in typeParams)
        {
            // If two type parameters share a name, only the first one found is checked.
            ConstrainedType parameter = r.typeParameterList.FirstOrDefault(p => p.identifierText == binding.Key);
            if (parameter == null)
            {
                return FSharpResult<RecordTy, string>.NewError("Type parameter '" + binding.Key + "' not found in record type " + r.qualifiedNameValue);
            }
            if (!validConstraint(binding.Value, parameter))
            {
                return FSharpResult<RecordTy, string>.NewError("Type " + nameOfType(binding.Value) + " does not satisfy the constraints of type parameter '" + binding.Key + "' of record type " + r.qualifiedNameValue);
            }
        }
        // Unbound parameters keep their original order, and an empty map leaves the list
        // unchanged.
        FSharpList<ConstrainedType> unbound = ListModule.OfSeq(r.typeParameterList.Where(p => !typeParams.ContainsKey(p.identifierText)));
        // The qualified name is kept, and every member is passed through
        // RecordMemberTypeSubstitution with the whole map.
        return FSharpResult<RecordTy, string>.NewOk(new RecordTy(unbound, ListModule.Map(new RecordMemberTypeSubstitution(typeParams), r.memberList), r.qualifiedNameValue));
    }

    public static FSharpList<string> getRecordFieldNames(RecordTy r)
    {
        // Names come back in member order, as RecordMemberNameSelector gives them.
        return ListModule.Map(RecordMemberNameSelector.Instance, r.memberList);
    }

    /// <summary>
    /// Returns item1 of EnumConstants; other enum kinds throw.
    /// </summary>
    public static FSharpList<string> getConstantEnumValues(EnumContents _arg1)
    {
        if (_arg1 is EnumContents.EnumConstants)
        {
            return ((EnumContents.EnumConstants)_arg1).item1;
        }
        else
        {
            throw new Exception("Not a constant enum type");
        }
    }

    /// <summary>
    /// Returns the type stored in item1 of EnumKeyOf; other enum kinds throw.
    /// </summary>
    public static DynamicType getEnumKeyOf(EnumContents _arg1)
    {
        if (_arg1 is EnumContents.EnumKeyOf
                b)
        {
            return b.item1;
        }
        else
        {
            throw new Exception("Not a keyed enum type");
        }
    }

    /// <summary>
    /// The enum must be an EnumKeyOf and ty must be a record, and the result is the record's field
    /// names. The enum test comes first, so a constant enum throws Not a keyed enum type even when
    /// ty is a record. The field names come from ty, not from the type stored inside the enum.
    /// </summary>
    public static FSharpList<string> getEnumKeyOfTypeValues(DynamicType ty, EnumContents _arg1)
    {
        if (_arg1 is EnumContents.EnumKeyOf)
        {
            if (ty is DynamicType.Record
                    a)
            {
                return getRecordFieldNames(a.item);
            }
            else
            {
                throw new Exception("Not a record type");
            }
        }
        else
        {
            throw new Exception("Not a keyed enum type");
        }
    }

    /// <summary>
    /// Gives the same result as toFunType(...).RetType, with the same message on failure.
    /// </summary>
    public static DynamicType funResultType(DynamicType _arg1)
    {
        if (_arg1 is DynamicType.Func
                b)
        {
            return b.item.RetType;
        }
        else
        {
            throw new Exception("Not a function type");
        }
    }

    /// <summary>
    /// Only TypeId references are handled: the name is looked up in tenv, and a miss raises an
    /// exception through the failing printf naming the type. Any other reference kind throws
    /// Invalid type reference.
    /// </summary>
    internal static DynamicType ResolveTypeReference(FSharpMap<string, DynamicType> tenv, AST.TypeReferenceId _arg1)
    {
        if (_arg1 is AST.TypeReferenceId.TypeId typeId)
        {
            string tyName = typeId.item;
            FSharpOption<DynamicType> found = MapModule.TryFind(tyName, tenv);
            if (found != null)
            {
                return found.Value;
            }
            return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, DynamicType>, DynamicType>(
                    new PrintfFormat<FSharpFunc<string, DynamicType>, Unit, string, DynamicType, string>(
                        "Type %s not found")).Invoke(tyName);
        }
        else
        {
            throw new Exception("Invalid type reference");
        }
    }
}
