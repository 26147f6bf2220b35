/*
 * Supplies the case factories, case tests, text rendering and ordering for the expression union of
 * the semantic tree. Each New* factory wraps its arguments in one case object and returns it as
 * the base Expr type, and each Is* property compares the shared integer Tag against one case
 * constant, so a caller can test a value before casting it to that case. CompareTo(Expr) orders
 * two expressions by Tag first and only then by the fields of the shared case, taken in item
 * order, stopping at the first field that differs. CompareTo(object) casts and hands off to it,
 * and ToString and the debugger display both format the value with the F# structured %A printer.
 */
namespace DyScriptCompiler
{
    public static partial class SemTree
    {
        public partial class Expr : System.IEquatable<SemTree.Expr>, System.Collections.IStructuralEquatable, System.IComparable<SemTree.Expr>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Hidden from debugger variable windows and stepped over by the debugger. It reads
            /// true only when the tag equals the TypeCast constant, which is what makes a later
            /// cast to SemTree.Expr.TypeCast succeed.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsTypeCast
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == SemTree.Expr.Tags.TypeCast;
                }
            }

            /// <summary>
            /// The mapping attribute records this factory as union case 12, so F# reflection and
            /// printing can map the method back to the Assignment case.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewAssignment(SemTree.Expression item1, SemTree.Expression item2)
            {
                // CompareTo orders two Assignment values by item1 first and looks at item2 only
                // when item1 ties.
                return new SemTree.Expr.Assignment(item1, item2);
            }

            /// <summary>
            /// Same tag test as the other Is* properties. CompareTo relies on the same equality of
            /// tags before it casts both operands to one case.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsAssignment
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == SemTree.Expr.Tags.Assignment;
                }
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewVar(SemTree.Variable item)
            {
                // A Var holds a single item, so two Var values compare only through that item's
                // own CompareTo.
                return new SemTree.Expr.Var(item);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsVar
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // True only for the Var case. Any other case, even one that holds a variable
                    // inside a nested expression, reads false.
                    return this.Tag == SemTree.Expr.Tags.Var;
                }
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewFunctionCall(SemTree.Expression item1, Microsoft.FSharp.Collections.FSharpList<SemTree.Expression> item2)
            {
                // The callee and the argument list stay separate fields. Calls therefore sort by
                // callee first, and the argument lists decide only when the callees tie.
                return new SemTree.Expr.FunctionCall(item1, item2);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsFunctionCall
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // A cheap integer check that callers can make before casting to
                    // SemTree.Expr.FunctionCall.
                    return this.Tag == SemTree.Expr.Tags.FunctionCall;
                }
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewMemberAccess(SemTree.Expression item1, string item2)
            {
                // The member name is a plain string, and CompareTo compares it ordinally after the
                // target expressions tie.
                return new SemTree.Expr.MemberAccess(item1, item2);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsMemberAccess
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // True only for the MemberAccess case.
                    return this.Tag == SemTree.Expr.Tags.MemberAccess;
                }
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewRecordLiteral(Types.RecordTy item1, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, SemTree.Expression>> item2)
            {
                // Fields are kept as a list of name and expression tuples in the order given. The
                // list takes part in ordering element by element, so the same fields in a
                // different order can compare as unequal.
                return new SemTree.Expr.RecordLiteral(item1, item2);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsRecordLiteral
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // True only for the RecordLiteral case.
                    return this.Tag == SemTree.Expr.Tags.RecordLiteral;
                }
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewMapLiteral(Microsoft.FSharp.Collections.FSharpList<System.Tuple<SemTree.Expression, SemTree.Expression>> item)
            {
                // Entries are a list of key and value tuples, not a keyed map. Two literals with
                // the same entries in a different order can therefore compare as unequal.
                return new SemTree.Expr.MapLiteral(item);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsMapLiteral
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // True only for the MapLiteral case.
                    return this.Tag == SemTree.Expr.Tags.MapLiteral;
                }
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewEnumLiteral(Types.EnumType item1, string item2)
            {
                // Pairs the enum type with a case name string. CompareTo orders by the type first
                // and then by the name ordinally.
                return new SemTree.Expr.EnumLiteral(item1, item2);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsEnumLiteral
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // True only for the EnumLiteral case.
                    return this.Tag == SemTree.Expr.Tags.EnumLiteral;
                }
            }

            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static SemTree.Expr NewWhenExpression(SemTree.Expression item1, Microsoft.FSharp.Collections.FSharpList<SemTree.WhenClause> item2)
            {
                // Holds the subject expression and its list of WhenClause values. The list is
                // compared only when the subjects tie.
                return new SemTree.Expr.WhenExpression(item1, item2);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsWhenExpression
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // True only for the WhenExpression case.
                    return this.Tag == SemTree.Expr.Tags.WhenExpression;
                }
            }

            /// <summary>
            /// The integer that tells the cases apart. Every Is* property and the switch in
            /// CompareTo read it.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Returns the raw _tag field. CompareTo reads that field directly on both
                    // operands, so it sees the same number as this property.
                    return _tag;
                }
            }

            /// <summary>
            /// A debugger display helper that returns the formatted text as an object.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Builds a printf formatter from the %A structured layout with the extra flags in
                // this format string, then applies it to this value to get the text a debugger
                // shows.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SemTree.Expr, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Uses the same structured %A printer as the debugger display, but without that
                // helper's width and precision flags.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SemTree.Expr, string>, Microsoft.FSharp.Core.Unit, string, string, SemTree.Expr>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Ordering is lexicographic over (tag, fields). Each field pair is checked for a
            /// negative and then a positive result, and only an exact zero moves on to the next
            /// field. Sub-results pass through unchanged, so callers should test only the sign and
            /// not expect just -1, 0 or 1.
            /// </summary>
            public int CompareTo(SemTree.Expr obj)
            {
                // A null argument sorts before every expression, so this returns 1 for any
                // non-null receiver.
                if (object.ReferenceEquals(null, obj))
                {
                    return 1;
                }
                else
                {
                    int tag = this._tag;
                    int otherTag = obj._tag;
                    // For example, a tag of 3 against a tag of 5 gives -2, so the value with the
                    // smaller tag sorts first whatever its contents. Only a difference of zero
                    // reaches the casts below, and both casts are valid then because both objects
                    // are the same case.
                    int tagDifference = tag - otherTag;
                    if (tagDifference == 0)
                    {
                        // this.Tag equals the tag read above, so each branch may cast both
                        // operands to its case.
                        switch (this.Tag)
                        {
                            case SemTree.Expr.Tags.String:
                            {
                                // An ordinal comparison of UTF-16 code units, independent of
                                // culture. "Zed" sorts before "apple" because 'Z' has a lower code
                                // than 'a'.
                                return string.CompareOrdinal((((SemTree.Expr.String)this)).item, (((SemTree.Expr.String)obj)).item);
                            }
                            case SemTree.Expr.Tags.InterpolatedString:
                            {
                                // An interpolated string is ordered by its text item1 and then by
                                // item2.
                                SemTree.Expr.InterpolatedString interpolatedString = (SemTree.Expr.InterpolatedString)this;
                                SemTree.Expr.InterpolatedString interpolatedString2 = (SemTree.Expr.InterpolatedString)obj;
                                int result = string.CompareOrdinal(interpolatedString.item1, interpolatedString2.item1);
                                // Early return when the texts differ. This test-negative,
                                // test-positive, fall-through shape repeats in every multi-field
                                // case below.
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // Reached only when item1 ties ordinally, so item2's own
                                        // CompareTo decides.
                                        return interpolatedString.item2.CompareTo(interpolatedString2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.Integer:
                            {
                                // Integer literals hand off to their item's own CompareTo.
                                return (((SemTree.Expr.Integer)this)).item.CompareTo((((SemTree.Expr.Integer)obj)).item);
                            }
                            case SemTree.Expr.Tags.Boolean:
                            {
                                // Maps true to 1 and false to 0 and subtracts. False against true
                                // gives 0 - 1 = -1, so false sorts first, and equal flags give 0.
                                return (((((SemTree.Expr.Boolean)this)).item) ? 1 : 0) - (((((SemTree.Expr.Boolean)obj)).item) ? 1 : 0);
                            }
                            case SemTree.Expr.Tags.Real:
                            {
                                // Real literals hand off to their item's own CompareTo.
                                return (((SemTree.Expr.Real)this)).item.CompareTo((((SemTree.Expr.Real)obj)).item);
                            }
                            case SemTree.Expr.Tags.List:
                            {
                                // List literals hand off to their item's own CompareTo.
                                return (((SemTree.Expr.List)this)).item.CompareTo((((SemTree.Expr.List)obj)).item);
                            }
                            case SemTree.Expr.Tags.Null:
                            {
                                // Null carries no fields, so any two Null values compare as equal.
                                return 0;
                            }
                            case SemTree.Expr.Tags.BinaryOperation:
                            {
                                SemTree.Expr.BinaryOperation binaryOperation = (SemTree.Expr.BinaryOperation)this;
                                SemTree.Expr.BinaryOperation binaryOperation2 = (SemTree.Expr.BinaryOperation)obj;
                                // A binary operation has three fields, compared in item order.
                                // item2 matters only when item1 ties, and item3 only when both
                                // earlier fields tie.
                                int result = binaryOperation.item1.CompareTo(binaryOperation2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // Reached only after item1 ties.
                                        int operatorResult = binaryOperation.item2.CompareTo(binaryOperation2.item2);
                                        if (operatorResult < 0)
                                        {
                                            return operatorResult;
                                        }
                                        else
                                        {
                                            if (operatorResult > 0)
                                            {
                                                return operatorResult;
                                            }
                                            else
                                            {
                                                // Last tie-breaker, so its result is returned as is.
                                                return binaryOperation.item3.CompareTo(binaryOperation2.item3);
                                            }
                                        }
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.UnaryPrefixOperation:
                            {
                                SemTree.Expr.UnaryPrefixOperation unaryPrefixOperation = (SemTree.Expr.UnaryPrefixOperation)this;
                                SemTree.Expr.UnaryPrefixOperation unaryPrefixOperation2 = (SemTree.Expr.UnaryPrefixOperation)obj;
                                // item1 decides first, and item2 breaks ties.
                                int result = unaryPrefixOperation.item1.CompareTo(unaryPrefixOperation2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // Used only when item1 compares equal.
                                        return unaryPrefixOperation.item2.CompareTo(unaryPrefixOperation2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.UnaryPostfixOperation:
                            {
                                SemTree.Expr.UnaryPostfixOperation unaryPostfixOperation = (SemTree.Expr.UnaryPostfixOperation)this;
                                SemTree.Expr.UnaryPostfixOperation unaryPostfixOperation2 = (SemTree.Expr.UnaryPostfixOperation)obj;
                                // Same two-step shape as the prefix case: item1 first, then item2.
                                int result = unaryPostfixOperation.item1.CompareTo(unaryPostfixOperation2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        return unaryPostfixOperation.item2.CompareTo(unaryPostfixOperation2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.IsTypeCheck:
                            {
                                SemTree.Expr.IsTypeCheck isTypeCheck = (SemTree.Expr.IsTypeCheck)this;
                                SemTree.Expr.IsTypeCheck isTypeCheck2 = (SemTree.Expr.IsTypeCheck)obj;
                                // An IsTypeCheck has four fields, compared in order: the
                                // expression, an optional flag, item3, and an optional name.
                                int result = isTypeCheck.item1.CompareTo(isTypeCheck2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // item2 is an optional bool compared with F#'s generic
                                        // comparer. None sorts before Some false, and Some false
                                        // sorts before Some true.
                                        int flagResult = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<bool>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, isTypeCheck.item2, isTypeCheck2.item2);
                                        if (flagResult < 0)
                                        {
                                            return flagResult;
                                        }
                                        else
                                        {
                                            if (flagResult > 0)
                                            {
                                                return flagResult;
                                            }
                                            else
                                            {
                                                // Reached only when item1 and the optional flag both
                                                // tie.
                                                int typeResult = isTypeCheck.item3.CompareTo(isTypeCheck2.item3);
                                                if (typeResult < 0)
                                                {
                                                    return typeResult;
                                                }
                                                else
                                                {
                                                    if (typeResult > 0)
                                                    {
                                                        return typeResult;
                                                    }
                                                    else
                                                    {
                                                        // The optional string uses the same generic
                                                        // comparer. None sorts before any Some, and Some
                                                        // values order as F# compares strings, which is
                                                        // ordinal.
                                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, isTypeCheck.item4, isTypeCheck2.item4);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.TypeCast:
                            {
                                SemTree.Expr.TypeCast typeCast = (SemTree.Expr.TypeCast)this;
                                SemTree.Expr.TypeCast typeCast2 = (SemTree.Expr.TypeCast)obj;
                                // A type cast is ordered by item1 and then by item2.
                                int result = typeCast.item1.CompareTo(typeCast2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // Second field, checked only when item1 ties.
                                        return typeCast.item2.CompareTo(typeCast2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.Assignment:
                            {
                                SemTree.Expr.Assignment assignment = (SemTree.Expr.Assignment)this;
                                SemTree.Expr.Assignment assignment2 = (SemTree.Expr.Assignment)obj;
                                // An assignment is ordered by item1 and then by item2.
                                int result = assignment.item1.CompareTo(assignment2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // Reached only when item1 compares equal.
                                        return assignment.item2.CompareTo(assignment2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.Var:
                            {
                                // A single-field case, so the item's result is final.
                                return (((SemTree.Expr.Var)this)).item.CompareTo((((SemTree.Expr.Var)obj)).item);
                            }
                            case SemTree.Expr.Tags.FunctionCall:
                            {
                                SemTree.Expr.FunctionCall functionCall = (SemTree.Expr.FunctionCall)this;
                                SemTree.Expr.FunctionCall functionCall2 = (SemTree.Expr.FunctionCall)obj;
                                // The callee is compared first. The argument list decides only on
                                // a tie.
                                int result = functionCall.item1.CompareTo(functionCall2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // Calls the F# list's own comparison, which goes element
                                        // by element. A list that is a proper prefix of the other
                                        // sorts first, so [a] against [a; b] is negative.
                                        return functionCall.item2.CompareTo(functionCall2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.MemberAccess:
                            {
                                SemTree.Expr.MemberAccess memberAccess = (SemTree.Expr.MemberAccess)this;
                                SemTree.Expr.MemberAccess memberAccess2 = (SemTree.Expr.MemberAccess)obj;
                                // The target expression decides first, then the member name.
                                int result = memberAccess.item1.CompareTo(memberAccess2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // An ordinal string comparison, so member names that
                                        // differ only in case still compare as unequal.
                                        return string.CompareOrdinal(memberAccess.item2, memberAccess2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.RecordLiteral:
                            {
                                SemTree.Expr.RecordLiteral recordLiteral = (SemTree.Expr.RecordLiteral)this;
                                SemTree.Expr.RecordLiteral recordLiteral2 = (SemTree.Expr.RecordLiteral)obj;
                                // The record type decides first, then the field list.
                                int result = recordLiteral.item1.CompareTo(recordLiteral2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // The list comparison is element by element, so both the
                                        // order and the contents of the name and expression tuples
                                        // count.
                                        return recordLiteral.item2.CompareTo(recordLiteral2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.MapLiteral:
                            {
                                // A single-field case. The list of key and value tuples is
                                // compared element by element.
                                return (((SemTree.Expr.MapLiteral)this)).item.CompareTo((((SemTree.Expr.MapLiteral)obj)).item);
                            }
                            case SemTree.Expr.Tags.EnumLiteral:
                            {
                                SemTree.Expr.EnumLiteral enumLiteral = (SemTree.Expr.EnumLiteral)this;
                                SemTree.Expr.EnumLiteral enumLiteral2 = (SemTree.Expr.EnumLiteral)obj;
                                // The enum type is compared before the case name.
                                int result = enumLiteral.item1.CompareTo(enumLiteral2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // An ordinal name comparison, reached only when the enum
                                        // types tie.
                                        return string.CompareOrdinal(enumLiteral.item2, enumLiteral2.item2);
                                    }
                                }
                            }
                            case SemTree.Expr.Tags.WhenExpression:
                            {
                                SemTree.Expr.WhenExpression whenExpression = (SemTree.Expr.WhenExpression)this;
                                SemTree.Expr.WhenExpression whenExpression2 = (SemTree.Expr.WhenExpression)obj;
                                // The subject expression decides first, then the clause list.
                                int result = whenExpression.item1.CompareTo(whenExpression2.item1);
                                if (result < 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    if (result > 0)
                                    {
                                        return result;
                                    }
                                    else
                                    {
                                        // The clause lists compare element by element through each
                                        // WhenClause's own ordering.
                                        return whenExpression.item2.CompareTo(whenExpression2.item2);
                                    }
                                }
                            }
                        }
                        // Reached only by a tag that has no case above. Two such values with equal
                        // tags compare as equal, whatever their contents.
                        return 0;
                    }
                    else
                    {
                        // The signed tag difference itself is the result.
                        return tagDifference;
                    }
                }
            }

            /// <summary>
            /// Casts and hands off to the typed overload. A null argument becomes a null Expr and
            /// yields 1, while a non-null object that is not an Expr makes the cast throw
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((SemTree.Expr) obj);
            }
        }
    }
}
