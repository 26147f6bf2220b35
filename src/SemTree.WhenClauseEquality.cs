/*
 * Gives a when-clause value-based equality, hashing and ordering over its three parts: Pattern, an
 * optional Guard and Body. The comparer-taking Equals, GetHashCode and CompareTo pass the caller's
 * comparer down into each part, while the parameterless overrides use the parts' own Equals or the
 * F# generic equality comparer. Equality and comparison walk the parts in the order Pattern,
 * Guard, Body and stop at the first difference, but hashing mixes them in the reverse order. Guard
 * is an F# option, so it always goes through the F# generic equality, hash and compare helpers
 * instead of a direct method call.
 */
using System;

namespace DyScriptCompiler;

public static partial class SemTree {
    /// A when-expression clause: a pattern, an optional guard and a body
    public sealed partial class WhenClause : IEquatable<SemTree.WhenClause>, global::System.Collections.IStructuralEquatable, IComparable<SemTree.WhenClause>, IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Orders clauses part by part: Pattern first, then Guard, then Body. The first non-zero
        /// result is returned unchanged, so only its sign is meaningful. For example, two clauses
        /// with equal patterns and guards take their order entirely from Body.CompareTo.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            // A null obj casts to null and is handled by the null branches below. A non-null obj
            // that is not a WhenClause makes this cast throw InvalidCastException.
            SemTree.WhenClause obj_ = ((SemTree.WhenClause)(obj));
            if ((this != null)) {
                if ((((SemTree.WhenClause)(obj)) != null)) {
                    SemTree.WhenPattern t_Item1;
                    t_Item1 = this.Pattern;
                    SemTree.WhenPattern
                    t_Item1_;
                    t_Item1_ = ((obj_)).Pattern;
                    int num2;
                    // WhenPattern.CompareTo ranks by case tag before it looks at case contents, so
                    // a pattern of a different case settles the order here.
                    num2 = t_Item1.CompareTo(((object)(t_Item1_)), comp);
                    
                    if ((num2 < 0)) {
                        return num2;
                    }
                    
                    if ((num2 > 0)) {
                        return num2;
                    }
                    
                    int num1;
                    Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> t;
                    t = this.Guard;
                    Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>
                    t_;
                    t_ = ((obj_)).Guard;
                    Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>
                    obj_1;
                    obj_1 = t;
                    // Guard can be None, so it is compared through the F# generic comparison
                    // helper with the same comparer rather than by calling CompareTo on a possibly
                    // empty option.
                    num1 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<
                    Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> >(comp, obj_1, t_);
                    
                    if ((num1 < 0)) {
                        return num1;
                    }
                    
                    if ((num1 > 0)) {
                        return num1;
                    }
                    
                    SemTree.Expression t_1;
                    t_1 = this.Body;
                    SemTree.Expression
                    t__;
                    t__ = ((obj_)).Body;
                    int num3;
                    // Body is reached only when Pattern and Guard tie, so the final 0 means all
                    // three parts tie.
                    num3 = t_1.CompareTo(((object)(t__)), comp);
                    
                    if ((num3 < 0)) {
                        return num3;
                    }
                    
                    if ((num3 > 0)) {
                        return num3;
                    }
                    return 0;
                }
                else {
                    // A non-null clause sorts after a null one.
                    return 1;
                }
            }
            // Reached only when this is null: null sorts before any clause and ties with another
            // null.
            if ((((SemTree.WhenClause)(obj)) != null)) {
                return -1;
            }
            return 0;
        }
        
        /// <summary>
        /// Folds the three part hashes together. Each step sets num1 to a fixed constant plus the
        /// part hash plus (num1 &lt;&lt; 6) plus (num1 &gt;&gt; 2). Starting from num1 = 0, the
        /// first step gives just constant + hash(Body), because both shifts of 0 are 0. Each later
        /// step carries the previous value forward, so the result depends on the order Body, Guard,
        /// Pattern.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            if ((this != null)) {
                int num1 = 0;
                SemTree.Expression t_Item3;
                t_Item3 = this.Body;
                SemTree.Expression
                t_Item3_;
                t_Item3_ = t_Item3;
                num1 = -1640531527 +
                (
                    ((t_Item3_.GetHashCode(comp)) + ((num1 << 6) + (num1 >> 2))));
                
                Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> t;
                t = this.Guard;
                Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>
                t_;
                t_ = t;
                // Guard is hashed by F# generic hashing with the same comparer, which also covers
                // the None case.
                num1 = -1640531527 +
                (
                    ((
                    Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                    Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> >(comp, t_)) +
                    ((num1 << 6) + (num1 >> 2))));
                
                SemTree.WhenPattern t_Item2;
                t_Item2 = this.Pattern;
                SemTree.WhenPattern
                t_Item2_;
                t_Item2_ = t_Item2;
                // Pattern is mixed last and goes through WhenPattern.GetHashCode(comp), which
                // hands the work to SemTree.HashWhenPattern.
                num1 = -1640531527 +
                (
                    ((t_Item2_.GetHashCode(comp)) + ((num1 << 6) + (num1 >> 2))));
                return num1;
            }
            return 0;
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "generated")]
        public sealed override int GetHashCode() {
            // Supplies the F# generic equality comparer, so the default hash uses the same
            // part-hashing path as the comparer-based overload.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Structural equality under a caller-supplied comparer. Pattern, Guard and Body must all
        /// match, in that order, and the first mismatch returns false without examining the
        /// remaining parts.
        /// </summary>
        public bool Equals(SemTree.WhenClause obj, global::System.Collections.IEqualityComparer comp) {
            if ((this != null)) {
                if ((obj != null)) {
                    {
                        SemTree.WhenPattern t_Item1;
                        t_Item1 = this.Pattern;
                        SemTree.WhenPattern
                        t_Item1_;
                        t_Item1_ = ((obj)).Pattern;
                        if (t_Item1.Equals(t_Item1_, comp)) {
                            Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> t;
                            t = this.Guard;
                            Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>
                            t_;
                            t_ = ((obj)).Guard;
                            // The F# helper treats two None guards as equal and None as unequal to
                            // Some, without dereferencing a null option.
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>(comp, t, t_)) {
                                {
                                    SemTree.Expression t_1;
                                    t_1 = this.Body;
                                    SemTree.Expression
                                    t__;
                                    t__ = ((obj)).Body;
                                    return t_1.Equals(t__, comp);
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                }
                else {
                    return false;
                }
            }
            // Reached only when this is null, so two nulls count as equal.
            return obj is null;
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "generated")]
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            SemTree.WhenClause
            obj_;
            obj_ = (obj as SemTree.WhenClause);
            
            if (obj_ is not null) {
                return this.Equals(obj_, comp);
            }
            else {
                return false;
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "generated")]
        public bool Equals(SemTree.WhenClause obj) {
            if ((this != null)) {
                if ((obj != null)) {
                    if (this.Pattern.Equals(obj.Pattern)) {
                        Microsoft.FSharp.Core.FSharpOption<SemTree.Expression> t;
                        t = this.Guard;
                        Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>
                        t_;
                        t_ = obj.Guard;
                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<SemTree.Expression>>(t, t_)) {
                            // Body is checked last, only after Pattern and Guard already match.
                            return this.Body.Equals(obj.Body);
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            return obj is null;
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "generated")]
        public sealed override bool Equals(object obj) {
            SemTree.WhenClause
            obj_;
            obj_ = (obj as SemTree.WhenClause);
            if (obj_ is not null) {
                return this.Equals(obj_);
            }
            else {
                return false;
            }
        }
    }
}
