/*
 * Gives the semantic tree's pattern and statement unions structural comparison, hashing and
 * equality, and defines the Tree record holding a function list, source text and a module. Each
 * pattern and statement helper picks a branch from the case of its first argument and casts the
 * second argument to that same case, so both values must already share a case. Tree compares and
 * tests its fields in a fixed order: functions, then source, then module. Its hash mixes the same
 * fields in the reverse order. typeOfFunction derives a function type from a function's parameter
 * and return types, and identifierOfExpression rebuilds a dotted name from variable and
 * member-access expressions.
 */
#pragma warning disable FS0057

namespace DyScriptCompiler
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    using Operators = Microsoft.FSharp.Core.Operators;
    using static DyScriptCompiler.Module;

    public static partial class SemTree {
        /// <summary>
        /// Orders two patterns that share a case, passing comp down to integer literal comparisons
        /// and using ordinal comparison for string fields. Each branch casts other to pattern's
        /// case, so a pattern of a different case makes the cast throw InvalidCastException instead
        /// of returning an order.
        /// </summary>
        internal static int CompareWhenPatterns(IComparer comp, SemTree.WhenPattern pattern, SemTree.WhenPattern other, Unit unitVar) {
            switch (pattern) {
                case SemTree.WhenPattern.WhenRange range: {
                    var otherRange = (SemTree.WhenPattern.WhenRange)other;
                    // Two-field cases compare lexicographically, so item2 decides only when item1
                    // ties. For example, ranges (1, 5) and (1, 9) tie on 1 and are then ordered by
                    // 5 against 9, giving a negative result.
                    var c = range.item1.CompareTo(otherRange.item1, comp);
                    if (c < 0)
                        return c;
                    if (c > 0)
                        return c;
                    return range.item2.CompareTo(otherRange.item2, comp);
                }
                case SemTree.WhenPattern.WhenUpToRange upTo: {
                    var otherUpTo = (SemTree.WhenPattern.WhenUpToRange)other;
                    return upTo.item.CompareTo(otherUpTo.item, comp);
                }
                case SemTree.WhenPattern.WhenFromRange from: {
                    var otherFrom = (SemTree.WhenPattern.WhenFromRange)other;
                    return from.item.CompareTo(otherFrom.item, comp);
                }
                case SemTree.WhenPattern.WhenVariable variable: {
                    var otherVariable = (SemTree.WhenPattern.WhenVariable)other;
                    // string.CompareOrdinal compares UTF-16 code units without regard to culture
                    // and places null before any non-null string.
                    return string.CompareOrdinal(variable.item, otherVariable.item);
                }
                case SemTree.WhenPattern.WhenString str: {
                    var otherString = (SemTree.WhenPattern.WhenString)other;
                    return string.CompareOrdinal(str.item, otherString.item);
                }
                case SemTree.WhenPattern.WhenMember member: {
                    var otherMember = (SemTree.WhenPattern.WhenMember)other;
                    // Member patterns order by the first string and fall back to the second only
                    // when the first strings are equal.
                    var c = string.CompareOrdinal(member.item1, otherMember.item1);
                    if (c < 0)
                        return c;
                    if (c > 0)
                        return c;
                    return string.CompareOrdinal(member.item2, otherMember.item2);
                }
                case SemTree.WhenPattern.WhenCallIsTrue call: {
                    var otherCall = (SemTree.WhenPattern.WhenCallIsTrue)other;
                    return string.CompareOrdinal(call.item, otherCall.item);
                }
            }
            // The one remaining case is the integer literal, compared with comp like the range
            // bounds above.
            var literal = (SemTree.WhenPattern.WhenIntegerLiteral)pattern;
            var otherLiteral = (SemTree.WhenPattern.WhenIntegerLiteral)other;
            return literal.item.CompareTo(otherLiteral.item, comp);
        }

        /// <summary>
        /// Each case seeds the hash with its own tag: 0 for the integer literal, then 1 for
        /// WhenRange through 7 for WhenCallIsTrue. This makes equal field values in different cases
        /// usually hash apart. Each field is then folded in as hash = K + (fieldHash + (hash
        /// &lt;&lt; 6) + (hash &gt;&gt; 2)), where K is the fixed constant written in each step.
        /// </summary>
        internal static int HashWhenPattern(IEqualityComparer comp, SemTree.WhenPattern pattern, Unit unitVar) {
            int hash;
            switch (pattern) {
                case SemTree.WhenPattern.WhenRange range:
                    hash = 1;
                    // Fields are folded last to first, item2 then item1, so a range with its
                    // bounds swapped usually hashes differently.
                    hash = -1640531527 + (range.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (range.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case SemTree.WhenPattern.WhenUpToRange upTo:
                    hash = 2;
                    // Worked example: seed 2 gives (2 << 6) + (2 >> 2) = 128 + 0, so the result is
                    // the constant plus the item's hash plus 128. Additions wrap on overflow in
                    // C#'s default unchecked context.
                    hash = -1640531527 + (upTo.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case SemTree.WhenPattern.WhenFromRange from:
                    hash = 3;
                    hash = -1640531527 + (from.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case SemTree.WhenPattern.WhenVariable variable:
                    hash = 4;
                    // String fields use string.GetHashCode rather than comp, and a null string
                    // contributes 0 instead of throwing.
                    hash = -1640531527 + ((variable.item == null ? 0 : variable.item.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case SemTree.WhenPattern.WhenString str:
                    hash = 5;
                    hash = -1640531527 + ((str.item == null ? 0 : str.item.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case SemTree.WhenPattern.WhenMember member:
                    hash = 6;
                    hash = -1640531527 + ((member.item2 == null ? 0 : member.item2.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    // As with ranges, item2 is folded before item1, so the two strings' positions
                    // affect the result.
                    hash = -1640531527 + ((member.item1 == null ? 0 : member.item1.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case SemTree.WhenPattern.WhenCallIsTrue call:
                    hash = 7;
                    hash = -1640531527 + ((call.item == null ? 0 : call.item.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    return hash;
            }
            var literal = (SemTree.WhenPattern.WhenIntegerLiteral)pattern;
            // With seed 0 both shift terms are 0, so the hash is just the constant plus the
            // literal's comp-based hash.
            hash = 0;
            hash = -1640531527 + (literal.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Equality counterpart of CompareWhenPatterns. comp reaches only the integer literal
        /// comparisons, while strings use static string.Equals, which is ordinal and treats two
        /// nulls as equal. A different case in other throws at the cast rather than returning
        /// false.
        /// </summary>
        internal static bool EqualWhenPatternsWithComparer(SemTree.WhenPattern pattern, SemTree.WhenPattern other, IEqualityComparer comp, Unit unitVar) {
            switch (pattern) {
                case SemTree.WhenPattern.WhenRange range: {
                    var otherRange = (SemTree.WhenPattern.WhenRange)other;
                    // The && short-circuits, so item2 is never examined once item1 differs.
                    return range.item1.Equals(otherRange.item1, comp) && range.item2.Equals(otherRange.item2, comp);
                }
                case SemTree.WhenPattern.WhenUpToRange upTo: {
                    var otherUpTo = (SemTree.WhenPattern.WhenUpToRange)other;
                    return upTo.item.Equals(otherUpTo.item, comp);
                }
                case SemTree.WhenPattern.WhenFromRange from: {
                    var otherFrom = (SemTree.WhenPattern.WhenFromRange)other;
                    return from.item.Equals(otherFrom.item, comp);
                }
                case SemTree.WhenPattern.WhenVariable variable: {
                    var otherVariable = (SemTree.WhenPattern.WhenVariable)other;
                    return string.Equals(variable.item, otherVariable.item);
                }
                case SemTree.WhenPattern.WhenString str: {
                    var otherString = (SemTree.WhenPattern.WhenString)other;
                    return string.Equals(str.item, otherString.item);
                }
                case SemTree.WhenPattern.WhenMember member: {
                    var otherMember = (SemTree.WhenPattern.WhenMember)other;
                    return string.Equals(member.item1, otherMember.item1) && string.Equals(member.item2, otherMember.item2);
                }
                case SemTree.WhenPattern.WhenCallIsTrue call: {
                    var otherCall = (SemTree.WhenPattern.WhenCallIsTrue)other;
                    return string.Equals(call.item, otherCall.item);
                }
            }
            // The remaining case is the integer literal, compared with comp.
            var literal = (SemTree.WhenPattern.WhenIntegerLiteral)pattern;
            var otherLiteral = (SemTree.WhenPattern.WhenIntegerLiteral)other;
            return literal.item.Equals(otherLiteral.item, comp);
        }

        /// <summary>
        /// Tests two statements of the same case field by field, stopping at the first mismatch.
        /// Lists, options and tuples go through F# generic equality, which compares them element by
        /// element. Like the pattern helpers, a different case in other throws at the cast.
        /// </summary>
        internal static bool EqualStats(SemTree.Stat stat, SemTree.Stat other, Unit unitVar) {
            switch (stat) {
                case SemTree.Stat.LetStatement letStat: {
                    var otherLet = (SemTree.Stat.LetStatement)other;
                    // Scope modifier, then the typed name list, then the initializer expressions,
                    // in that order; a difference in an early field skips the later comparisons.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Modifiers.ScopeModifier>(letStat.item1, otherLet.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<String, Types.DynamicType>>>(letStat.item2, otherLet.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Expression>>(letStat.item3, otherLet.item3);
                }
                case SemTree.Stat.VarStatement varStat: {
                    var otherVar = (SemTree.Stat.VarStatement)other;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Modifiers.ScopeModifier>(varStat.item1, otherVar.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Tuple<String, Types.DynamicType>>>(varStat.item2, otherVar.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Expression>>(varStat.item3, otherVar.item3);
                }
                case SemTree.Stat.ReturnStatement returnStat: {
                    var otherReturn = (SemTree.Stat.ReturnStatement)other;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Expression>>(returnStat.item, otherReturn.item);
                }
                case SemTree.Stat.ExprStatement exprStat: {
                    var otherExpr = (SemTree.Stat.ExprStatement)other;
                    // The single expression field relies on the Expression type's own Equals
                    // override.
                    return exprStat.item.Equals(otherExpr.item);
                }
                case SemTree.Stat.ForEachItemStatement forEachStat: {
                    var otherForEach = (SemTree.Stat.ForEachItemStatement)other;
                    // Compares the loop name ordinally, then its type, then the iterated
                    // expression, then the body list.
                    return string.Equals(forEachStat.item1, otherForEach.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(forEachStat.item2, otherForEach.item2)
                        && forEachStat.item3.Equals(otherForEach.item3)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Statement>>(forEachStat.item4, otherForEach.item4);
                }
                case SemTree.Stat.WhileStatement whileStat: {
                    var otherWhile = (SemTree.Stat.WhileStatement)other;
                    // The condition expression is compared before the body list.
                    return whileStat.item1.Equals(otherWhile.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Statement>>(whileStat.item2, otherWhile.item2);
                }
                case SemTree.Stat.IfStatement ifStat: {
                    var otherIf = (SemTree.Stat.IfStatement)other;
                    return ifStat.item1.Equals(otherIf.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Statement>>(ifStat.item2, otherIf.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FSharpList<SemTree.Statement>>>(ifStat.item3, otherIf.item3);
                }
                default:
                    return true;
            }
        }

        /// <summary>
        /// Same case-by-case shape as EqualWhenPatternsWithComparer, but it takes no comparer:
        /// integer literals are compared with F# generic equality. Strings still use ordinal
        /// string.Equals.
        /// </summary>
        internal static bool EqualWhenPatterns(SemTree.WhenPattern pattern, SemTree.WhenPattern other, Unit unitVar) {
            switch (pattern) {
                case SemTree.WhenPattern.WhenRange range: {
                    var otherRange = (SemTree.WhenPattern.WhenRange)other;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.IntegerLiteralValue>(range.item1, otherRange.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.IntegerLiteralValue>(range.item2, otherRange.item2);
                }
                case SemTree.WhenPattern.WhenUpToRange upTo: {
                    var otherUpTo = (SemTree.WhenPattern.WhenUpToRange)other;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.IntegerLiteralValue>(upTo.item, otherUpTo.item);
                }
                case SemTree.WhenPattern.WhenFromRange from: {
                    var otherFrom = (SemTree.WhenPattern.WhenFromRange)other;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.IntegerLiteralValue>(from.item, otherFrom.item);
                }
                case SemTree.WhenPattern.WhenVariable variable: {
                    var otherVariable = (SemTree.WhenPattern.WhenVariable)other;
                    return string.Equals(variable.item, otherVariable.item);
                }
                case SemTree.WhenPattern.WhenString str: {
                    var otherString = (SemTree.WhenPattern.WhenString)other;
                    return string.Equals(str.item, otherString.item);
                }
                case SemTree.WhenPattern.WhenMember member: {
                    var otherMember = (SemTree.WhenPattern.WhenMember)other;
                    return string.Equals(member.item1, otherMember.item1) && string.Equals(member.item2, otherMember.item2);
                }
                case SemTree.WhenPattern.WhenCallIsTrue call: {
                    var otherCall = (SemTree.WhenPattern.WhenCallIsTrue)other;
                    return string.Equals(call.item, otherCall.item);
                }
            }
            var literal = (SemTree.WhenPattern.WhenIntegerLiteral)pattern;
            var otherLiteral = (SemTree.WhenPattern.WhenIntegerLiteral)other;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AST.IntegerLiteralValue>(literal.item, otherLiteral.item);
        }

        /// <summary>
        /// Immutable record: the constructor sets the three fields once and read-only properties
        /// expose them. Equality, comparison and hashing each cover all three fields.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Tree : IEquatable<Tree>, IStructuralEquatable, IComparable<Tree>, IComparable, IStructuralComparable {
            /// <summary>
            /// The backing fields are hidden from the debugger so its display shows the public
            /// properties instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<SemTree.Function> functionList;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal String sourceCode;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DyModule dyModule;
            
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpList<SemTree.Function> functions { get {  return this.functionList; } }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public String source { get {  return this.sourceCode; } }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public DyModule treeModule { get {  return this.dyModule; } }
            /// <summary>
            /// The DynamicDependency attribute keeps this type's fields and properties when the
            /// assembly is trimmed, so reflection-based formatting such as ToString's can still
            /// reach them. Arguments are stored as given, with no null checks.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemTree.Tree))]
            public Tree(FSharpList<SemTree.Function> functions, 
                        String source,
                        DyModule treeModule)
              {        this.functionList = functions;
                       this.sourceCode = source;
                       this.dyModule = treeModule;
              }
            public override String ToString() { 
                                // %+A formats the record structurally through F# printf, printing
                                // each field's value.
                                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SemTree.Tree, string>, Unit, string, string, SemTree.Tree>("%+A")).Invoke(this); }
            /// <summary>
            /// Lexicographic order: functions first, then source by ordinal comparison, then
            /// module, with each later field consulted only on a tie. A null argument sorts before
            /// this instance, so the result is 1.
            /// </summary>
            public int CompareTo(Tree obj) { 
                                if (this is object) {
                                     if (obj is object) {
                                        // GenericComparer applies default F# structural ordering
                                        // to the list's elements.
                                        var c = functionList.CompareTo(obj.functionList, LanguagePrimitives.GenericComparer);
                                        if (c < 0) 
                                            return c; 
                                        else {
                                            if (c > 0) { 
                                                return c; 
                                            } else { 
                                                c = string.CompareOrdinal(sourceCode, obj.sourceCode);
                                                if (c < 0) 
                                                    return c; 
                                                else {
                                                    if (c > 0) { 
                                                        return c; 
                                                    } else { 
                                                        // Reached only when both the function lists and the
                                                        // source strings are equal.
                                                        return dyModule.CompareTo(obj.dyModule, LanguagePrimitives.GenericComparer);
                                                    }
                                                }
                                            }
                                        }
                                     } else { 
                                        return 1; 
                                     } 
                                } else { 
                                    if (obj is object) { 
                                        return -1; 
                                    } else { 
                                        return 0; 
                                    } 
                                } 
                             }
            public int CompareTo(Object obj) { 
                                // The cast throws InvalidCastException for a non-Tree argument. A
                                // null argument casts to null and yields 1.
                                return this.CompareTo((Tree)obj); }
            /// <summary>
            /// Same ordering as CompareTo(Tree), but comp is passed into the list and module
            /// comparisons so a caller's comparer reaches nested values. Source strings are still
            /// compared ordinally.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp) { 
                                SemTree.Tree objTyped = (SemTree.Tree)obj; 
                                if (this is object) {
                                     if (((object) objTyped) is object) {
                                        var c = functionList.CompareTo(objTyped.functionList, comp);
                                        if (c < 0) 
                                            return c; 
                                        else {
                                            if (c > 0) { 
                                                return c; 
                                            } else { 
                                                c = string.CompareOrdinal(sourceCode, objTyped.sourceCode);
                                                if (c < 0) 
                                                    return c; 
                                                else {
                                                    if (c > 0) { 
                                                        return c; 
                                                    } else { 
                                                        return dyModule.CompareTo(objTyped.dyModule, comp);
                                                    }
                                                }
                                            }
                                        }
                                     } else { 
                                        return 1; 
                                     } 
                                } else { 
                                    if (((object) objTyped) is object) { 
                                        return -1; 
                                    } else { 
                                        return 0; 
                                    } 
                                } 
                             }
            /// <summary>
            /// Mixes fields in the reverse of comparison order, dyModule first, then source, then
            /// functions, using the same shift-and-add step as the pattern hashes. Starting from 0,
            /// the first step adds no shift terms. A null source contributes 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) { 
                                if (this is object) {
                                    var hash = 0; 
                                    hash = -1640531527 + (dyModule.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                    hash = -1640531527 + ((sourceCode == null ? 0 : sourceCode.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                                    hash = -1640531527 + (functionList.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                    return hash; 
                                } else { 
                                    return 0; 
                                }
                              }
            public sealed override int GetHashCode() { 
                                // Uses GenericEqualityComparer, so the hash lines up with
                                // Equals(Tree), which also uses F# generic equality.
                                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
            /// <summary>
            /// Checks fields with short-circuiting in comparison order: comp goes to the function
            /// list and the module, and source uses ordinal string.Equals. A null argument gives
            /// false.
            /// </summary>
            public bool Equals(Tree obj, IEqualityComparer comp) { 
                                if (this is object) {
                                    if (obj is object) {
                                        if (functionList.Equals(obj.functionList, comp)) {
                                            if (string.Equals(sourceCode,obj.sourceCode)) {
                                                return dyModule.Equals(obj.dyModule, comp);
                                            } else { 
                                                return false;
                                            }; 
                                        } else { 
                                            return false;
                                        }; 
                                    } else { 
                                        return false; 
                                    }; 
                                } else { 
                                    return obj is null; 
                                }; 
                                
                           }
            public bool Equals(Object obj, IEqualityComparer comp) { 
                                // The as cast yields null for a non-Tree or null argument, which
                                // returns false instead of throwing, unlike CompareTo(Object).
                                Tree tobj = obj as Tree; 
                                if (tobj is object) {
                                    return this.Equals(tobj, comp); 
                                } else { 
                                    return false; 
                                } 
                            }
            /// <summary>
            /// Same field order as the comparer overload, but the list and module go through F#
            /// generic equality rather than a supplied comparer.
            /// </summary>
            public bool Equals(Tree obj) {
                                if (this is object) {
                                    if (obj is object) {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SemTree.Function>>(functionList,obj.functionList)) {
                                            if (string.Equals(sourceCode,obj.sourceCode)) {
                                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DyModule>(dyModule,obj.dyModule);
                                            } else { 
                                                return false;
                                            }; 
                                        } else { 
                                            return false;
                                        }; 
                                    } else { 
                                        return false; 
                                    }; 
                                } else { 
                                    return obj is null; 
                                }; 
                                
                           }
            /// <summary>
            /// Routes to Equals(Tree), so this override and GetHashCode() use the same generic
            /// equality rules.
            /// </summary>
            public sealed override bool Equals(Object obj) { 
                                Tree tobj = obj as Tree; 
                                if (tobj is object) {
                                    return this.Equals(tobj); 
                                } else { 
                                    return false; 
                                } 
                            }
        }
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class Function : IEquatable<Function>, IStructuralEquatable, IComparable<Function>, IComparable, IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal String Name;
            
            /// <summary>
            /// Parameters as pairs of a string and its DynamicType, in declaration order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<Tuple<String, Types.DynamicType>> Parameters;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.DynamicType ReturnType;
            
            /// <summary>
            /// Statement list making up the function's body.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<SemTree.Statement> Body;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsModuleEntryFunction;
        }
        /// <summary>
        /// Builds a FunType from an empty ConstrainedType list, the parameter types, the return
        /// type and false as the last argument. The parameter types are taken in order with Snd
        /// from each (name, type) pair, so parameters [("a", t1); ("b", t2)] yield [t1; t2].
        /// </summary>
        public static Types.FunType typeOfFunction(SemTree.Function f) {
            return new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.Map<Tuple<String, Types.DynamicType>, Types.DynamicType>(FuncConvert.FromFunc<Tuple<String, Types.DynamicType>, Types.DynamicType>(Microsoft.FSharp.Core.Operators.Snd), f.parameters), f.returnType, false);
        }
        
        /// <summary>
        /// A Var returns the variable's Name. A MemberAccess recurses on its inner expression and
        /// appends "." and the member, so a.b.c, nested as MemberAccess(MemberAccess(Var a, "b"),
        /// "c"), builds "a", then "a.b", then "a.b.c". Any other expression kind, including one at
        /// the bottom of a member-access chain, makes the call throw.
        /// </summary>
        public static String identifierOfExpression(SemTree.Expression e) { 
                                SemTree.Expr patternInput = e.expr; 
                                switch(patternInput) { 
                                    case SemTree.Expr.Var variable: 
                                            return variable.item.Name; 
                                    case SemTree.Expr.MemberAccess memberAccess: {
                                            var f = memberAccess.item2;
                                            var inner = memberAccess.item1;
                                            return $"{identifierOfExpression(inner)}.{f}";
                                            }
                                    default: { 
                                            // PrintFormatToStringThenFail formats the message with
                                            // %A and then raises an exception carrying it, so this
                                            // path never returns a string.
                                            return PrintfModule.PrintFormatToStringThenFail(new PrintfFormat<FSharpFunc<SemTree.Expr, string>, Unit, string, string, SemTree.Expr>("Cannot get identifier of expression %A")).Invoke(e.expr); 
                                        }
                                } }
    }
    
}
