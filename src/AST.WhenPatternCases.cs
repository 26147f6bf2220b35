/*
 * Defines the cases of a pattern value as subclasses of the abstract WhenPattern, each holding one
 * or two readonly payload values: integer literal values, strings, a type reference, or a pair of
 * strings. The class also provides equality, hashing and ordering across all cases. Every
 * comparison method first finds the case with type tests and then compares payloads field by field
 * in declaration order. Patterns of different cases are ordered by their tags and hashed from
 * different seeds. The object overloads of Equals unwrap to the typed ones, and the parameterless
 * GetHashCode routes through the comparer overload, so any change to one case's equality must be
 * mirrored in both Equals methods, in both hash paths and in CompareTo.
 */
namespace DyScriptCompiler
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Reflection;

    public static partial class AST
    {
        public abstract partial class WhenPattern : global::System.IEquatable<global::DyScriptCompiler.AST.WhenPattern>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::DyScriptCompiler.AST.WhenPattern>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
#nullable disable
            /// <summary>
            /// Orders two patterns first by case and then by payloads in field order; callers
            /// should rely only on the sign of the result, not its size. The comparer passed in
            /// reaches only the payloads that take one (integer literal values and type
            /// references), while string payloads always use ordinal comparison.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                // A non-null argument that is not a WhenPattern makes this cast throw
                // InvalidCastException, while a null argument passes through as null and is
                // handled by the checks below.
                var obj2 = (global::DyScriptCompiler.AST.WhenPattern)obj;

                if (this == null)
                {
                    if (obj2 != null)
                    {
                        return -1;
                    }
                    return 0;
                }
                // A null argument sorts before any pattern, so a non-null instance compared with
                // null returns 1.
                if (obj2 == null)
                {
                    return 1;
                }
                // Patterns of different cases never reach payload comparison; their order is the
                // difference of their tags, so a pattern tagged 0 against one tagged 8 yields 0 -
                // 8 = -8 and sorts first.
                if (this._tag != obj2._tag)
                {
                    return this._tag - obj2._tag;
                }

                // From here both tags are equal, so the type test on this also decides the case of
                // obj2, and each branch casts obj2 to the same class on the strength of that
                // check.
                if (this is global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)obj2;
                    // The integer literal value compares itself through its own comparer-taking
                    // CompareTo, so a custom comparer given by the caller is honoured for this
                    // payload.
                    return thisDU.item.CompareTo((object)otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)obj2;
                    // Ordinal comparison goes by UTF-16 code units and ignores culture, so "B"
                    // sorts before "a" because 66 is less than 97; a null string sorts before any
                    // non-null one.
                    return global::System.String.CompareOrdinal(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenVariable)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenVariable)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenVariable)obj2;
                    // Variable names are ordered exactly like string literals, ordinally, but only
                    // ever against other variables, because the tag check above has already
                    // separated the two cases.
                    return global::System.String.CompareOrdinal(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRange)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRange)obj2;
                    // Ranges are ordered lexicographically: the first bound decides unless it
                    // ties. For example, (1, 9) sorts before (2, 0) on the first bound alone,
                    // while (1, 3) against (1, 5) ties there and is decided by the second bound.
                    var c1 = thisDU.item1.CompareTo((object)otherDU.item1, comp);
                    // Both non-zero branches return c1 unchanged; only a tie of zero falls through
                    // to compare the second bound.
                    if (c1 < 0) {
                        return c1;
                    } else if (c1 > 0) {
                        return c1;
                    } else
                    {
                        return thisDU.item2.CompareTo((object)otherDU.item2, comp);
                    }
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)obj2;
                    // A single bound decides the order between two patterns of this case.
                    return thisDU.item.CompareTo((object)otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)obj2;
                    // Same single-bound ordering as the case above, but only among patterns of
                    // this case, since the tags already split the two.
                    return thisDU.item.CompareTo((object)otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenType)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenType)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenType)obj2;
                    // The type reference payload orders itself through its own comparer-taking
                    // CompareTo, using the caller's comparer.
                    return thisDU.item.CompareTo((object)otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenMember)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenMember)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenMember)obj2;
                    // The pair of strings is ordered lexicographically with ordinal comparison:
                    // the first string decides, and the second only breaks ties.
                    var c1 = global::System.String.CompareOrdinal(thisDU.item1, otherDU.item1);
                    if (c1 < 0)
                    {
                        return c1;
                    } else if (c1 > 0)
                    {
                        return c1;
                    } else
                    {
                        return global::System.String.CompareOrdinal(thisDU.item2, otherDU.item2);
                    }
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRegex)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRegex)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRegex)obj2;
                    // Regex patterns are ordered by their source text as plain strings, not by
                    // which inputs they would match, so two equivalent expressions written
                    // differently compare as unequal.
                    return global::System.String.CompareOrdinal(thisDU.item, otherDU.item);
                }
                else
                {
                    // An instance of no listed case compares as equal to any other instance that
                    // shares its tag.
                    return 0;
                }
            }
#nullable restore

#nullable disable
            /// <summary>
            /// Seeds num with the case number, 0 to 8, so equal payloads in different cases tend to
            /// hash apart. It then folds in each payload hash as num = C + (h + (num &lt;&lt; 6) +
            /// (num &gt;&gt; 2)), where C is the fixed constant shown; in the default unchecked
            /// context the sums wrap on overflow instead of throwing.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this is global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)this;
                    int num = 0;
                    // With a seed of 0, both shifts are 0, so the hash is simply the constant plus
                    // the payload's comparer-based hash.
                    num = -1640531527 + ((thisDU.item.GetHashCode(comp) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)this;
                    int num = 1;

                    // A null string contributes 0. The seed 1 adds 1 << 6 = 64 and 1 >> 2 = 0, so
                    // the hash is the constant plus the string hash plus 64; the string's own
                    // GetHashCode is used and comp is ignored here.
                    num = -1640531527 + (((thisDU.item == null ? 0 : thisDU.item.GetHashCode()) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenVariable)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenVariable)this;
                    int num = 2;

                    // The seed 2 adds 128 and 0, so the same text held as a variable and as a
                    // string literal hashes 64 apart, matching the rule in Equals that those two
                    // cases are never equal.
                    num = -1640531527 + (((thisDU.item == null ? 0 : thisDU.item.GetHashCode()) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRange)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRange)this;
                    int num = 3;
                    // The second bound is folded in first: with seed 3 this step gives C + h2 +
                    // 192 (3 << 6 = 192 and 3 >> 2 = 0). The next line mixes the first bound into
                    // that result, so swapping the bounds generally changes the hash, just as it
                    // changes equality.
                    num = -1640531527 + ((thisDU.item2.GetHashCode(comp) + (num << 6)) + (num >> 2));
                    // This step reuses num from the previous line, so the first bound's
                    // contribution depends on the second bound's hash through both shifts.
                    num = -1640531527 + ((thisDU.item1.GetHashCode(comp) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)this;
                    int num = 4;
                    // Seed 4 adds 4 << 6 = 256 and 4 >> 2 = 1, giving C + h + 257.
                    num = -1640531527 + ((thisDU.item.GetHashCode(comp) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)this;
                    int num = 5;
                    // Seed 5 adds 320 and 1, giving C + h + 321, so an open range of this case and
                    // one of the case above with the same bound hash 64 apart.
                    num = -1640531527 + ((thisDU.item.GetHashCode(comp) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenType)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenType)this;
                    int num = 6;
                    // Seed 6 adds 384 and 1, giving C + h + 385, with the type reference hashed
                    // through comp.
                    num = -1640531527 + ((thisDU.item.GetHashCode(comp) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenMember)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenMember)this;
                    int num = 7;

                    // The second string is folded in first, and a null string contributes 0. Seed
                    // 7 adds 448 and 1, so this step gives C + h2 + 449 before the first string is
                    // mixed in on the next line.
                    num = -1640531527 + (((thisDU.item2 == null ? 0 : thisDU.item2.GetHashCode()) + (num << 6)) + (num >> 2));
                    num = -1640531527 + (((thisDU.item1 == null ? 0 : thisDU.item1.GetHashCode()) + (num << 6)) + (num >> 2));
                    return num;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRegex)
                {
                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRegex)this;
                    int num = 8;

                    // Seed 8 adds 512 and 2, giving C + h + 514 from the regex source text, or
                    // from 0 when the text is null.
                    num = -1640531527 + (((thisDU.item == null ? 0 : thisDU.item.GetHashCode()) + (num << 6)) + (num >> 2));
                    return num;
                }
                else
                {
                    // An instance of no listed case hashes to 0.
                    return 0;
                }
            }
#nullable restore

            /// <summary>
            /// Routes through the comparer overload with F#'s
            /// LanguagePrimitives.GenericEqualityComparer, so dictionaries and hash sets get the
            /// same payload hashing as structural comparisons. It is sealed together with
            /// Equals(object), so no case class can override one without the other.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

#nullable disable
            /// <summary>
            /// Structural equality that passes the caller's comparer into the integer literal and
            /// type reference payloads. String payloads use the static String.Equals, which is
            /// ordinal and case-sensitive and treats two nulls as equal.
            /// </summary>
            public bool Equals(global::DyScriptCompiler.AST.WhenPattern obj, global::System.Collections.IEqualityComparer comp)
            {
                if (this == null)
                    return obj == null;
                else if (obj == null)
                {
                    // A null argument is never equal to an instance.
                    return false;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)
                {
                    // Each branch first rejects an argument of a different case, so the cast below
                    // cannot fail and patterns of different cases are never equal, whatever their
                    // payloads.
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)obj;
                    // The payload's comparer-taking Equals decides, so the same comparer governs
                    // nested values.
                    return thisDU.item.Equals(otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)obj;
                    // Ordinal and null-safe: two null strings are equal, and a null string is not
                    // equal to "".
                    return global::System.String.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenVariable)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenVariable)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenVariable)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenVariable)obj;
                    return global::System.String.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRange)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenRange)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRange)obj;
                    // A range is equal only when both bounds match; a mismatch on the first bound
                    // returns at once without looking at the second.
                    if (!thisDU.item1.Equals(otherDU.item1, comp)) { return false; }
                    return thisDU.item2.Equals(otherDU.item2, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)obj;
                    // The single bound decides equality, compared with the caller's comparer.
                    return thisDU.item.Equals(otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)obj;
                    return thisDU.item.Equals(otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenType)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenType)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenType)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenType)obj;
                    return thisDU.item.Equals(otherDU.item, comp);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenMember)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenMember)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenMember)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenMember)obj;
                    // Both strings must match ordinally, checked in field order, and the first
                    // mismatch ends the check.
                    if (!global::System.String.Equals(thisDU.item1, otherDU.item1)) { return false; }
                    return global::System.String.Equals(thisDU.item2, otherDU.item2);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRegex)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenRegex)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRegex)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRegex)obj;
                    return global::System.String.Equals(thisDU.item, otherDU.item);
                }
                else
                {
                    // An instance of no listed case equals nothing, not even itself.
                    return false;
                }
            }
#nullable restore

#nullable disable
            /// <summary>
            /// A null argument or one that is not a WhenPattern fails the type pattern and returns
            /// false; anything else goes to the typed overload with the same comparer.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if (!(obj is global::DyScriptCompiler.AST.WhenPattern other)) { return false; }

                return Equals(other, comp);
            }
#nullable restore

#nullable disable
            /// <summary>
            /// Same structure as the comparer overload, but the payloads are compared with
            /// EqualityComparer&lt;T&gt;.Default, which uses IEquatable&lt;T&gt; when the payload
            /// type implements it and object.Equals otherwise. Strings are still compared with the
            /// static ordinal String.Equals.
            /// </summary>
            public bool Equals(global::DyScriptCompiler.AST.WhenPattern obj)
            {
                if (this == null)
                    return obj == null;
                else if (obj == null)
                {
                    return false;
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenIntegerLiteral)obj;
                    // Default equality of the integer literal value decides, with no comparer
                    // passed through.
                    return global::System.Collections.Generic.EqualityComparer<global::DyScriptCompiler.AST.IntegerLiteralValue>.Default.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenStringLiteral)obj;
                    return global::System.String.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenVariable)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenVariable)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenVariable)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenVariable)obj;
                    return global::System.String.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRange)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenRange)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRange)obj;
                    // Both bounds must be equal under the default comparer, with the first bound
                    // checked first.
                    if (!global::System.Collections.Generic.EqualityComparer<global::DyScriptCompiler.AST.IntegerLiteralValue>.Default.Equals(thisDU.item1, otherDU.item1)) { return false; }
                    return global::System.Collections.Generic.EqualityComparer<global::DyScriptCompiler.AST.IntegerLiteralValue>.Default.Equals(thisDU.item2, otherDU.item2);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenUpToRange)obj;
                    // The single bound decides, compared with the default comparer for its type.
                    return global::System.Collections.Generic.EqualityComparer<global::DyScriptCompiler.AST.IntegerLiteralValue>.Default.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenFromRange)obj;
                    return global::System.Collections.Generic.EqualityComparer<global::DyScriptCompiler.AST.IntegerLiteralValue>.Default.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenType)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenType)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenType)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenType)obj;
                    // The type reference payload is compared with the default comparer for its
                    // type, rather than with a caller's comparer.
                    return global::System.Collections.Generic.EqualityComparer<global::DyScriptCompiler.AST.TypeReference>.Default.Equals(thisDU.item, otherDU.item);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenMember)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenMember)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenMember)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenMember)obj;
                    // Both strings must match, compared ordinally and in field order.
                    if (!global::System.String.Equals(thisDU.item1, otherDU.item1)) { return false; }
                    return global::System.String.Equals(thisDU.item2, otherDU.item2);
                }
                else if (this is global::DyScriptCompiler.AST.WhenPattern.WhenRegex)
                {
                    if (!(obj is global::DyScriptCompiler.AST.WhenPattern.WhenRegex)) { return false; }

                    var thisDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRegex)this;
                    var otherDU = (global::DyScriptCompiler.AST.WhenPattern.WhenRegex)obj;
                    return global::System.String.Equals(thisDU.item, otherDU.item);
                }
                else
                {
                    return false;
                }
            }
#nullable restore

#nullable disable
            /// <summary>
            /// Sealed override used by hash-based collections and by object.Equals. A null argument
            /// or a non-pattern returns false; anything else goes to the typed Equals, which
            /// matches on case and payloads.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (!(obj is global::DyScriptCompiler.AST.WhenPattern other)) { return false; }

                return Equals(other);
            }

            /// <summary>
            /// Case with tag 0, holding one integer literal value. The debugger attributes replace
            /// the raw view with IntegerLiteralProxy and show the text returned by __DebugDisplay
            /// without quotes.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.IntegerLiteralProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenIntegerLiteral : global::DyScriptCompiler.AST.WhenPattern
            {
                /// <summary>
                /// Hidden from the debugger's field list and readonly, so it is set once by the
                /// constructor and read through Item.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::DyScriptCompiler.AST.IntegerLiteralValue item;
                /// <summary>
                /// When trimming keeps this constructor, the DynamicDependency also keeps
                /// WhenPattern's public and non-public properties and fields, so reflection over
                /// them still works. The constructor is internal, so only code in this assembly
                /// creates instances.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenIntegerLiteral(global::DyScriptCompiler.AST.IntegerLiteralValue item) : base(0)
                {
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of case 0, which FSharp.Reflection reads to find the
                /// payload of this case.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::DyScriptCompiler.AST.IntegerLiteralValue Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case with tag 1, holding one string that may be null; hashing and both Equals
            /// overloads accept a null string.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.StringLiteralProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenStringLiteral : global::DyScriptCompiler.AST.WhenPattern
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly string item;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenStringLiteral(string item) : base(1)
                {
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of case 1 for FSharp.Reflection.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public string Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case with tag 2, shaped like the string literal case but kept separate, so the same
            /// text in the two cases is neither equal nor ordered as a tie.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.VariableProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenVariable : global::DyScriptCompiler.AST.WhenPattern
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly string item;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenVariable(string item) : base(2)
                {
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of case 2 for FSharp.Reflection.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public string Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case with tag 3, holding two integer literal values. Their order matters to
            /// equality, ordering and hashing, and the constructor does not check that the first
            /// bound is below the second.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.RangeProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenRange : global::DyScriptCompiler.AST.WhenPattern
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::DyScriptCompiler.AST.IntegerLiteralValue item1;
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::DyScriptCompiler.AST.IntegerLiteralValue item2;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenRange(global::DyScriptCompiler.AST.IntegerLiteralValue item1, global::DyScriptCompiler.AST.IntegerLiteralValue item2) : base(3)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }
                /// <summary>
                /// Marks Item1 as field 0 of case 3; CompareTo and Equals examine this bound first.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::DyScriptCompiler.AST.IntegerLiteralValue Item1
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }
                /// <summary>
                /// Marks Item2 as field 1 of case 3; it is consulted only when the first bounds tie
                /// or match.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::DyScriptCompiler.AST.IntegerLiteralValue Item2
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }

            /// <summary>
            /// Case with tag 4, holding one integer literal value as its only bound.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.UpToRangeProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenUpToRange : global::DyScriptCompiler.AST.WhenPattern
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::DyScriptCompiler.AST.IntegerLiteralValue item;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenUpToRange(global::DyScriptCompiler.AST.IntegerLiteralValue item) : base(4)
                {
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of case 4 for FSharp.Reflection.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::DyScriptCompiler.AST.IntegerLiteralValue Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case with tag 5, holding one bound. A pattern of this case and one of the case above
            /// with an equal bound are unequal and are ordered by tag alone.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.FromRangeProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenFromRange : global::DyScriptCompiler.AST.WhenPattern
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::DyScriptCompiler.AST.IntegerLiteralValue item;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenFromRange(global::DyScriptCompiler.AST.IntegerLiteralValue item) : base(5)
                {
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of case 5 for FSharp.Reflection.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::DyScriptCompiler.AST.IntegerLiteralValue Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case with tag 6, holding a type reference compared through that type's own equality,
            /// ordering and hashing.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.TypeProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenType : global::DyScriptCompiler.AST.WhenPattern
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::DyScriptCompiler.AST.TypeReference item;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenType(global::DyScriptCompiler.AST.TypeReference item) : base(6)
                {
                    this.item = item;
                }
                /// <summary>
                /// Marks Item as field 0 of case 6 for FSharp.Reflection.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::DyScriptCompiler.AST.TypeReference Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case with tag 7, holding two strings. Either may be null, and the order of the pair
            /// matters to every comparison.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.MemberProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhenMember : global::DyScriptCompiler.AST.WhenPattern
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly string item1;
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly string item2;
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenMember(string item1, string item2) : base(7)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }
                /// <summary>
                /// Marks Item1 as field 0 of case 7; ordering and equality look at it first.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public string Item1
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }
                /// <summary>
                /// Marks Item2 as field 1 of case 7; it decides only after the first strings are
                /// equal.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public string Item2
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }

            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::DyScriptCompiler.AST.WhenPattern.RegexProxy))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public partial class WhenRegex : global::DyScriptCompiler.AST.WhenPattern
            {
                /// <summary>
                /// Case with tag 8. Its field keeps the expression's source text as a string, which
                /// is what equality, ordering and hashing compare; no Regex object is built from it
                /// here.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly string item;
                /// <summary>
                /// Passes 8 to the base constructor, the same number GetHashCode uses as the seed
                /// for this case.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields, typeof(global::DyScriptCompiler.AST.WhenPattern))]
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal WhenRegex(string item) : base(8)
                {
                    this.item = item;
                }
            }
        }
    }
}
