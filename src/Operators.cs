/*
 * Models a language's operators as four union types: binary, unary prefix, unary postfix and
 * assignment. It also maps each case back to its source symbol text. Each union type stores one
 * integer tag, exposes one shared instance per case through static properties, and answers case
 * tests by comparing that tag. Equality, hashing and ordering are computed from the tag alone, so
 * two values with the same tag behave the same in collections and sorts. The symbolOf functions
 * read only the Is* properties, so the tag numbering and the Is* tests must agree for their output
 * to be right.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace DyScriptCompiler {  
    /// <summary>
    /// Holds the four symbol-lookup functions and the four operator union types as nested members.
    /// The CompilationMapping attribute marks the class as an F# module, so F# code sees its
    /// members as module functions and types.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Operators {
            /// <summary>
            /// Returns the source text for a binary operator by testing the case properties one
            /// after another in tag order, Add first; the first true test decides. A null argument
            /// throws NullReferenceException at the first IsAdd read.
            /// </summary>
            public static string symbolOfBinaryOperator(BinaryOperator _arg1) {
                
                // The last branch returns "||" without testing IsLOr, so any value that fails the
                // fifteen earlier tests yields "||". InvertedElvis produces no text: its branch is
                // a throw expression, so asking for its symbol raises an Exception. Example: Range
                // has tag 13, fails the Add through InvertedElvis tests, passes IsRange and
                // returns "..".
                return _arg1.IsAdd ? "+" : (_arg1.IsSub ? "-" : (_arg1.IsMul ? "*" : (_arg1.IsDiv ? "/" : (_arg1.IsMod ? "%" : (_arg1.IsEq ? "==" : (_arg1.IsNeq ? "!=" : (_arg1.IsLt ? "<" : (_arg1.IsLe ? "<=" : (_arg1.IsGt ? ">" : (_arg1.IsGe ? ">=" : (_arg1.IsElvis ? "?:" : (_arg1.IsInvertedElvis ? throw new Exception("Inverted Elvis operator is a compiler-internal operator and should not be used in source code.") : (_arg1.IsRange ? ".." : (_arg1.IsLAnd ? "&&" : "||"))))))))))))));
            }
            /// <summary>
            /// Maps a prefix operator to its symbol with the same chained tests. Each of the six
            /// named cases has a branch, so the trailing empty string comes back only for a tag
            /// outside 0 to 5, which only the internal constructor could create. PreIncrement and
            /// PreDecrement give "++" and "--", the same text the postfix function returns for
            /// Increment and Decrement, so the symbol alone does not tell prefix from postfix.
            /// </summary>
            public static string symbolOfUnaryPrefixOperator(UnaryPrefixOperator _arg1) {
                
                return _arg1.IsUnaryMinus ? "-" : (_arg1.IsNot ? "!" : (_arg1.IsLength ? "#" : (_arg1.IsPreIncrement ? "++" : (_arg1.IsPreDecrement ? "--" : (_arg1.IsInvert ? "~" : "")))));
            }
            /// <summary>
            /// Maps a postfix operator to "++", "--" or "?". The empty string is the result for any
            /// tag other than the three named cases, and a null argument throws at the first
            /// IsIncrement read.
            /// </summary>
            public static string symbolOfUnaryPostfixOperator(UnaryPostfixOperator _arg1) {
                
                return _arg1.IsIncrement ? "++" : (_arg1.IsDecrement ? "--" : (_arg1.IsNullCheck ? "?" : ""));
            }
            
            
            /// <summary>
            /// Maps an assignment operator to "=" or a compound form such as "+=". Its tests read
            /// Is* properties that, for this type, compare the tag with literal numbers 0 to 5
            /// rather than named constants.
            /// </summary>
            public static string symbolOfAssignmentOperator(AssignmentOperator _arg1) {
                
                return _arg1.IsEqual ? "=" : (_arg1.IsPlusEqual ? "+=" : (_arg1.IsMinusEqual ? "-=" : (_arg1.IsTimesEqual ? "*=" : (_arg1.IsDivideEqual ? "/=" : (_arg1.IsModuloEqual ? "%=" : "")))));
            }

        /// <summary>
        /// Binary operator union with sixteen cases, each represented by one shared instance whose
        /// only state is its tag, 0 to 15. The class is sealed and its constructor internal, so
        /// outside the assembly the case properties are the only way to get a value. Because
        /// equality, hash and order all derive from the tag, sorting puts Add first and LOr last.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class BinaryOperator : IEquatable<BinaryOperator>, System.Collections.IStructuralEquatable, IComparable<BinaryOperator>, System.IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// The case tags by name, as F# emits them for a union.
            /// </summary>
            public static class Tags {
                /// <summary>
                /// Each tag number must equal the index in the matching case property's
                /// CompilationMapping attribute and the argument passed when its _unique_ instance
                /// is built. CompareTo sorts by these numbers, so renumbering also changes ordering
                /// and hash values.
                /// </summary>
                public const int Add = 0;
                public const int Sub = 1;
                public const int Mul = 2;
                public const int Div = 3;
                public const int Mod = 4;
                public const int Eq = 5;
                public const int Neq = 6;
                public const int Lt = 7;
                public const int Le = 8;
                public const int Gt = 9;
                public const int Ge = 10;
                /// <summary>
                /// Elvis and InvertedElvis sit next to each other at 11 and 12.
                /// symbolOfBinaryOperator renders 11 as "?:" but throws for 12.
                /// </summary>
                public const int Elvis = 11;
                public const int InvertedElvis = 12;
                public const int Range = 13;
                public const int LAnd = 14;
                /// <summary>
                /// LOr is the highest tag, so it compares greater than every other binary operator,
                /// and symbolOfBinaryOperator reaches it only through its final fallback branch.
                /// </summary>
                public const int LOr = 15;
            }

            /// <summary>
            /// Each case property hands out the same static instance on every read, so values
            /// obtained this way can also be compared by reference. Equals still compares tags, so
            /// it also matches any other instance built with the same tag.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Add { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Add; } }
            
            /// <summary>
            /// Case tests compare Tag against the named constant; for a value whose tag is in 0 to
            /// 15, exactly one Is* property is true.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAdd { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Add; } }
            

            /// <summary>
            /// The only state of a value. It is readonly and set once by the constructor, so a
            /// shared instance cannot change case after creation.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// DynamicDependency tells the trimmer to keep this type's fields, properties and
            /// nested types whenever the constructor is kept, so code that reflects over the union
            /// can still find them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(BinaryOperator))]
            [DebuggerNonUserCode]
            internal BinaryOperator(int _tag) { this._tag = _tag; }
            
            /// <summary>
            /// The Is* tests read this property, while equality, ordering and hashing read the
            /// field directly; both see the same value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag { get { return this._tag; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Sub { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Sub; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSub { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Sub; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Mul { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_Mul; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMul { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Mul; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Div { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_Div; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDiv { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Div; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Mod { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_Mod; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMod { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Mod; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Eq { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique_Eq; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEq { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Eq; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Neq { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get { return _unique_Neq; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNeq { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Neq; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Lt { [CompilationMapping(SourceConstructFlags.UnionCase, 7)] get { return _unique_Lt; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLt { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Lt; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Le { [CompilationMapping(SourceConstructFlags.UnionCase, 8)] get { return _unique_Le; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLe { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Le; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Gt { [CompilationMapping(SourceConstructFlags.UnionCase, 9)] get { return _unique_Gt; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGt { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Gt; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Ge { [CompilationMapping(SourceConstructFlags.UnionCase, 10)] get { return _unique_Ge; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGe { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Ge; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Elvis { [CompilationMapping(SourceConstructFlags.UnionCase, 11)] get { return _unique_Elvis; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsElvis { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Elvis; } }
            
            /// <summary>
            /// InvertedElvis can be obtained, compared and hashed like any other case, even though
            /// symbolOfBinaryOperator refuses to render it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator InvertedElvis { [CompilationMapping(SourceConstructFlags.UnionCase, 12)] get { return _unique_InvertedElvis; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInvertedElvis { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.InvertedElvis; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator Range { [CompilationMapping(SourceConstructFlags.UnionCase, 13)] get { return _unique_Range; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRange { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.Range; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator LAnd { [CompilationMapping(SourceConstructFlags.UnionCase, 14)] get { return _unique_LAnd; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLAnd { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.LAnd; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static BinaryOperator LOr { [CompilationMapping(SourceConstructFlags.UnionCase, 15)] get { return _unique_LOr; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLOr { [DebuggerNonUserCode] get { return this.Tag == Operators.BinaryOperator.Tags.LOr; } }
            
            /// <summary>
            /// Static initializers build the sixteen shared instances, one per tag, when the type
            /// is initialized. The case properties above return these fields, and type
            /// initialization completes before any static member is used.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Add = new BinaryOperator(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Sub = new BinaryOperator(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Mul = new BinaryOperator(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Div = new BinaryOperator(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Mod = new BinaryOperator(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Eq = new BinaryOperator(5);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Neq = new BinaryOperator(6);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Lt = new BinaryOperator(7);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Le = new BinaryOperator(8);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Gt = new BinaryOperator(9);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Ge = new BinaryOperator(10);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Elvis = new BinaryOperator(11);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_InvertedElvis = new BinaryOperator(12);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_Range = new BinaryOperator(13);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_LAnd = new BinaryOperator(14);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly BinaryOperator _unique_LOr = new BinaryOperator(15);
            
            /// <summary>
            /// Supplies the debugger text named in the DebuggerDisplay attribute; the ",nq" there
            /// drops the quotes around the returned string.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                // Formats this value with F# structured printing using the "%+0.8A" pattern,
                // building a new format object on each call.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BinaryOperator, string>>(new PrintfFormat<FSharpFunc<BinaryOperator, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// Renders the value through F# "%+A" structured printing, so this text comes from F#
            /// formatting of the union case, not from symbolOfBinaryOperator.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BinaryOperator, string>>(new PrintfFormat<FSharpFunc<BinaryOperator, string>, Unit, string, string, BinaryOperator>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Orders by tag difference: Add (0) against Ge (10) gives 0 - 10 = -10, Ge against Add
            /// gives 10, and equal cases give 0, so callers should test only the sign. A null
            /// argument sorts before this value and gives 1. Tags stay within 0 to 15, so the
            /// subtraction cannot overflow.
            /// </summary>
            public int CompareTo(BinaryOperator obj) { return this==null?(obj==null?0:-1):(obj==null)?1:(this._tag) - (obj._tag); }
            
            /// <summary>
            /// The cast throws InvalidCastException when obj is not a BinaryOperator. A null obj
            /// casts to null and so compares as smaller, giving 1.
            /// </summary>
            public int CompareTo(object obj) {return CompareTo((BinaryOperator) obj);}
            /// <summary>
            /// Structural comparison ignores the supplied comparer, and its result equals that of
            /// the typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                // Same cast rule as the non-generic CompareTo: a wrong type throws, and null leads
                // to a result of 1.
                var objTyped = (BinaryOperator)obj;
                return this==null?(objTyped==null?0:-1):(objTyped==null)?1:this._tag - objTyped._tag;
            }
            
            /// <summary>
            /// The hash is the tag itself, 0 to 15 here, so distinct cases never collide; the
            /// comparer is ignored.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {return this==null?0:this._tag;}
            
            /// <summary>
            /// Routes through the comparer overload, which ignores its argument, so the hash is
            /// still just the tag and agrees with Equals, which also compares only tags.
            /// </summary>
            public sealed override int GetHashCode() {return GetHashCode(LanguagePrimitives.GenericEqualityComparer);}
            

            /// <summary>
            /// Two values are equal when their tags match, and a null other side gives false. The
            /// comparer is not consulted.
            /// </summary>
            public bool Equals(BinaryOperator obj, System.Collections.IEqualityComparer comp) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// Any object that is not a BinaryOperator, null included, is unequal; a BinaryOperator
            /// is checked by tag.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                return obj is BinaryOperator val ? this.Equals(val, comp) : false;
            }


            /// <summary>
            /// Typed equality, as used by IEquatable consumers such as Dictionary and HashSet. The
            /// same tag rule applies, and a null argument gives false.
            /// </summary>
            public bool Equals(BinaryOperator obj) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// Delegates to the typed overload after a type test, so a value of another operator
            /// type with the same tag number is never equal. For example, Sub (tag 1) is not equal
            /// to UnaryPrefixOperator.Not (tag 1).
            /// </summary>
            public sealed override bool Equals(object obj) {
                return obj is BinaryOperator val && this.Equals(val);
            }
            
        }
        /// <summary>
        /// Prefix operator union with six cases, tags 0 to 5, built like BinaryOperator: one shared
        /// instance per case, an internal constructor, and equality, hash and order from the tag
        /// alone. Values therefore sort UnaryMinus first and Invert last.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class UnaryPrefixOperator : IEquatable<UnaryPrefixOperator>, System.Collections.IStructuralEquatable, IComparable<UnaryPrefixOperator>, System.IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// The case tags by name, as F# emits them for a union.
            /// </summary>
            public static class Tags {
                /// <summary>
                /// These numbers must match the CompilationMapping indices and the constructor
                /// arguments of the _unique_ fields below; the ordering of prefix operators follows
                /// them.
                /// </summary>
                public const int UnaryMinus = 0;
                public const int Not = 1;
                public const int Length = 2;
                public const int PreIncrement = 3;
                public const int PreDecrement = 4;
                public const int Invert = 5;
            }

            /// <summary>
            /// Returns the single shared UnaryMinus instance on every read; the other case
            /// properties follow the same pattern with their own fields.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPrefixOperator UnaryMinus { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_UnaryMinus; } }
            
            /// <summary>
            /// True only for tag 0; symbolOfUnaryPrefixOperator tests this first and maps it to
            /// "-", the same text as BinaryOperator.Sub.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUnaryMinus { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPrefixOperator.Tags.UnaryMinus; } }
            

            /// <summary>
            /// The sole, immutable state of a prefix operator value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Keeps this type's fields, properties and nested types when trimming, as for
            /// BinaryOperator.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UnaryPrefixOperator))]
            [DebuggerNonUserCode]
            internal UnaryPrefixOperator(int _tag) { this._tag = _tag; }
            
            /// <summary>
            /// Exposes the tag that the Is* tests read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag { get { return this._tag; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPrefixOperator Not { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Not; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNot { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPrefixOperator.Tags.Not; } }
            
            /// <summary>
            /// Length is tag 2 and renders as "#".
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPrefixOperator Length { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_Length; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLength { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPrefixOperator.Tags.Length; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPrefixOperator PreIncrement { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_PreIncrement; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPreIncrement { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPrefixOperator.Tags.PreIncrement; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPrefixOperator PreDecrement { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_PreDecrement; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPreDecrement { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPrefixOperator.Tags.PreDecrement; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPrefixOperator Invert { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique_Invert; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInvert { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPrefixOperator.Tags.Invert; } }
            
            /// <summary>
            /// Six shared instances, one per tag 0 to 5, created during type initialization and
            /// returned by the case properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPrefixOperator _unique_UnaryMinus = new UnaryPrefixOperator(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPrefixOperator _unique_Not = new UnaryPrefixOperator(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPrefixOperator _unique_Length = new UnaryPrefixOperator(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPrefixOperator _unique_PreIncrement = new UnaryPrefixOperator(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPrefixOperator _unique_PreDecrement = new UnaryPrefixOperator(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPrefixOperator _unique_Invert = new UnaryPrefixOperator(5);
            
            /// <summary>
            /// Debugger display text using F# "%+0.8A" formatting.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UnaryPrefixOperator, string>>(new PrintfFormat<FSharpFunc<UnaryPrefixOperator, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// F# "%+A" rendering, separate from the symbol text that the module function returns.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UnaryPrefixOperator, string>>(new PrintfFormat<FSharpFunc<UnaryPrefixOperator, string>, Unit, string, string, UnaryPrefixOperator>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Tag difference: Not (1) against Invert (5) gives -4, Invert against Not gives 4. A
            /// null argument gives 1.
            /// </summary>
            public int CompareTo(UnaryPrefixOperator obj) { return this==null?(obj==null?0:-1):(obj==null)?1:(this._tag) - (obj._tag); }
            
            /// <summary>
            /// Throws InvalidCastException for an object that is not a prefix operator; null gives
            /// 1.
            /// </summary>
            public int CompareTo(object obj) {return CompareTo((UnaryPrefixOperator) obj);}
            /// <summary>
            /// The comparer argument is unused; the result matches the typed overload.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                var objTyped = (UnaryPrefixOperator)obj;
                return this==null?(objTyped==null?0:-1):(objTyped==null)?1:this._tag - objTyped._tag;
            }
            
            /// <summary>
            /// The hash equals the tag, 0 to 5, so each case has its own hash.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {return this==null?0:this._tag;}
            
            public sealed override int GetHashCode() {return GetHashCode(LanguagePrimitives.GenericEqualityComparer);}
            

            /// <summary>
            /// A tag match decides equality; the comparer is unused, and a null other side gives
            /// false.
            /// </summary>
            public bool Equals(UnaryPrefixOperator obj, System.Collections.IEqualityComparer comp) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// A non-matching type or null gives false; otherwise tags decide.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                return obj is UnaryPrefixOperator val ? this.Equals(val, comp) : false;
            }


            /// <summary>
            /// Typed equality on tags, with null giving false.
            /// </summary>
            public bool Equals(UnaryPrefixOperator obj) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// The type test comes first, so a BinaryOperator or postfix operator with the same tag
            /// number is never equal to a prefix operator.
            /// </summary>
            public sealed override bool Equals(object obj) {
                return obj is UnaryPrefixOperator val && this.Equals(val);
            }
            
        }
        /// <summary>
        /// Postfix operator union with three cases, tags 0 to 2, following the same pattern: shared
        /// instances, tag-only equality, hash and order. Increment sorts first and NullCheck last.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class UnaryPostfixOperator : IEquatable<UnaryPostfixOperator>, System.Collections.IStructuralEquatable, IComparable<UnaryPostfixOperator>, System.IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// The case tags by name, as F# emits them for a union.
            /// </summary>
            public static class Tags {
                /// <summary>
                /// Keep in step with the CompilationMapping indices and the _unique_ constructor
                /// arguments below.
                /// </summary>
                public const int Increment = 0;
                public const int Decrement = 1;
                public const int NullCheck = 2;
            }

            /// <summary>
            /// Always returns the shared Increment instance, tag 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPostfixOperator Increment { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Increment; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsIncrement { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPostfixOperator.Tags.Increment; } }
            

            /// <summary>
            /// The sole, immutable state of a postfix operator value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Keeps this type's members through trimming when the constructor is kept.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UnaryPostfixOperator))]
            [DebuggerNonUserCode]
            internal UnaryPostfixOperator(int _tag) { this._tag = _tag; }
            
            /// <summary>
            /// The tag read by the Is* tests.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag { get { return this._tag; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPostfixOperator Decrement { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Decrement; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDecrement { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPostfixOperator.Tags.Decrement; } }
            
            /// <summary>
            /// NullCheck, tag 2, is the only postfix case whose symbol, "?", has no prefix
            /// counterpart.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static UnaryPostfixOperator NullCheck { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_NullCheck; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNullCheck { [DebuggerNonUserCode] get { return this.Tag == Operators.UnaryPostfixOperator.Tags.NullCheck; } }
            
            /// <summary>
            /// Three shared instances, one per tag, built during type initialization.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPostfixOperator _unique_Increment = new UnaryPostfixOperator(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPostfixOperator _unique_Decrement = new UnaryPostfixOperator(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly UnaryPostfixOperator _unique_NullCheck = new UnaryPostfixOperator(2);
            
            /// <summary>
            /// Debugger display text using F# "%+0.8A" formatting.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UnaryPostfixOperator, string>>(new PrintfFormat<FSharpFunc<UnaryPostfixOperator, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// F# "%+A" rendering of the case, not the symbol text.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UnaryPostfixOperator, string>>(new PrintfFormat<FSharpFunc<UnaryPostfixOperator, string>, Unit, string, string, UnaryPostfixOperator>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Tag difference: Increment (0) against NullCheck (2) gives -2. A null argument gives
            /// 1.
            /// </summary>
            public int CompareTo(UnaryPostfixOperator obj) { return this==null?(obj==null?0:-1):(obj==null)?1:(this._tag) - (obj._tag); }
            
            /// <summary>
            /// A non-postfix object throws InvalidCastException, and null gives 1.
            /// </summary>
            public int CompareTo(object obj) {return CompareTo((UnaryPostfixOperator) obj);}
            /// <summary>
            /// Comparer ignored; same result as the typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                var objTyped = (UnaryPostfixOperator)obj;
                return this==null?(objTyped==null?0:-1):(objTyped==null)?1:this._tag - objTyped._tag;
            }
            
            /// <summary>
            /// Hash is the tag, 0 to 2.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {return this==null?0:this._tag;}
            
            public sealed override int GetHashCode() {return GetHashCode(LanguagePrimitives.GenericEqualityComparer);}
            

            /// <summary>
            /// Equal when tags match; comparer unused; a null other side gives false.
            /// </summary>
            public bool Equals(UnaryPostfixOperator obj, System.Collections.IEqualityComparer comp) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// Wrong type or null gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                return obj is UnaryPostfixOperator val ? this.Equals(val, comp) : false;
            }


            /// <summary>
            /// Typed tag equality.
            /// </summary>
            public bool Equals(UnaryPostfixOperator obj) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// Type test first, then tag equality; a prefix PreIncrement is never equal to a
            /// postfix Increment, even though both render as "++".
            /// </summary>
            public sealed override bool Equals(object obj) {
                return obj is UnaryPostfixOperator val && this.Equals(val);
            }
            
        }
        /// <summary>
        /// Assignment operator union with six cases, tags 0 to 5, following the same pattern as the
        /// other operator types. It has no nested Tags class, so its Is* tests compare against
        /// literal numbers that must match the _unique_ constructor arguments and the
        /// CompilationMapping indices.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class AssignmentOperator : IEquatable<AssignmentOperator>, System.Collections.IStructuralEquatable, IComparable<AssignmentOperator>, System.IComparable, System.Collections.IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AssignmentOperator Equal { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Equal; } }
            
            /// <summary>
            /// Literal 0 here is the tag of Equal, the plain "=" case; changing the numbering means
            /// editing each Is* literal by hand.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEqual { [DebuggerNonUserCode] get { return this.Tag == 0; } }
            

            /// <summary>
            /// The sole, immutable state of an assignment operator value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Keeps this type's members through trimming when the constructor is kept.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AssignmentOperator))]
            [DebuggerNonUserCode]
            internal AssignmentOperator(int _tag) { this._tag = _tag; }
            
            /// <summary>
            /// The tag that the literal comparisons in the Is* tests read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag { get { return this._tag; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AssignmentOperator PlusEqual { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_PlusEqual; } }
            
            /// <summary>
            /// Literal 1 must match the argument used to build _unique_PlusEqual.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPlusEqual { [DebuggerNonUserCode] get { return this.Tag == 1; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AssignmentOperator MinusEqual { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_MinusEqual; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMinusEqual { [DebuggerNonUserCode] get { return this.Tag == 2; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AssignmentOperator TimesEqual { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_TimesEqual; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTimesEqual { [DebuggerNonUserCode] get { return this.Tag == 3; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AssignmentOperator DivideEqual { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_DivideEqual; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDivideEqual { [DebuggerNonUserCode] get { return this.Tag == 4; } }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static AssignmentOperator ModuloEqual { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique_ModuloEqual; } }
            
            /// <summary>
            /// Literal 5 must match the argument used to build _unique_ModuloEqual, the highest
            /// tag.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsModuloEqual { [DebuggerNonUserCode] get { return this.Tag == 5; } }
            
            /// <summary>
            /// Six shared instances, one per tag 0 to 5, built during type initialization.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AssignmentOperator _unique_Equal = new AssignmentOperator(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AssignmentOperator _unique_PlusEqual = new AssignmentOperator(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AssignmentOperator _unique_MinusEqual = new AssignmentOperator(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AssignmentOperator _unique_TimesEqual = new AssignmentOperator(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AssignmentOperator _unique_DivideEqual = new AssignmentOperator(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly AssignmentOperator _unique_ModuloEqual = new AssignmentOperator(5);
            
            /// <summary>
            /// Debugger display text using F# "%+0.8A" formatting.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AssignmentOperator, string>>(new PrintfFormat<FSharpFunc<AssignmentOperator, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// F# "%+A" rendering, separate from symbolOfAssignmentOperator.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AssignmentOperator, string>>(new PrintfFormat<FSharpFunc<AssignmentOperator, string>, Unit, string, string, AssignmentOperator>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Tag difference: Equal (0) against ModuloEqual (5) gives -5. A null argument gives 1.
            /// </summary>
            public int CompareTo(AssignmentOperator obj) { return this==null?(obj==null?0:-1):(obj==null)?1:(this._tag) - (obj._tag); }
            
            /// <summary>
            /// A non-assignment object throws InvalidCastException, and null gives 1.
            /// </summary>
            public int CompareTo(object obj) {return CompareTo((AssignmentOperator) obj);}
            /// <summary>
            /// Comparer ignored; same result as the typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                var objTyped = (AssignmentOperator)obj;
                return this==null?(objTyped==null?0:-1):(objTyped==null)?1:this._tag - objTyped._tag;
            }
            
            /// <summary>
            /// Hash is the tag, 0 to 5.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {return this==null?0:this._tag;}
            
            public sealed override int GetHashCode() {return GetHashCode(LanguagePrimitives.GenericEqualityComparer);}
            

            /// <summary>
            /// Equal when tags match; the comparer is not used, and a null other side gives false.
            /// </summary>
            public bool Equals(AssignmentOperator obj, System.Collections.IEqualityComparer comp) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// Wrong type or null gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                return obj is AssignmentOperator val ? this.Equals(val, comp) : false;
            }


            /// <summary>
            /// Typed tag equality.
            /// </summary>
            public bool Equals(AssignmentOperator obj) {
                return this==null?obj==null:((obj != null) && (this._tag == obj._tag));
            }
            
            /// <summary>
            /// Type test first, so a value of another operator type is never equal even with the
            /// same tag number.
            /// </summary>
            public sealed override bool Equals(object obj) {
                return obj is AssignmentOperator val && this.Equals(val);
            }
            
        }
    }
}
