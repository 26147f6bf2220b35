/*
 * Models the when-pattern as a union: an abstract base holds an integer case tag, and each static
 * New... factory returns a nested case object carrying one or two readonly payload values. Every
 * case constructor passes its own fixed tag, from 0 to 7, and that tag drives the Is...
 * properties, the Tag property and the fast paths of equality and ordering. Values of different
 * cases are judged unequal, and ordered, by tag alone. Only same-case pairs are handed to SemTree
 * helper functions that examine payloads. ToString and the debugger view both render the value
 * through F# structured printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

public static partial class SemTree {
    /// A when-pattern union type
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract partial class WhenPattern : IEquatable<SemTree.WhenPattern>, IStructuralEquatable, IComparable<SemTree.WhenPattern>, IComparable, IStructuralComparable {
        /// <summary>
        /// The case number is set once in the constructor and never changed. Equality and ordering
        /// read it before any payload, which is why values of different cases can never be equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SemTree.WhenPattern))]
        [DebuggerNonUserCode]
        internal WhenPattern(int _tag) {
            this._tag = _tag;
        }
        
        /// Item : AST.IntegerLiteralValue
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenIntegerLiteral(AST.IntegerLiteralValue item) {
            return new WhenPattern.WhenIntegerLiteral(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenIntegerLiteral {
            [DebuggerNonUserCode]
            get {
                // Tests the stored tag, not the runtime type, so it always agrees with Tag and
                // with the tag checks in the comparisons.
                return this._tag == 0;
            }
        }
        
        /// Item1 : AST.IntegerLiteralValue
        /// Item2 : AST.IntegerLiteralValue
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenRange(AST.IntegerLiteralValue item1, AST.IntegerLiteralValue item2) {
            return new WhenPattern.WhenRange(item1, item2);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenRange {
            [DebuggerNonUserCode]
            get {
                // True only for tag 1, the two-bound case.
                return this._tag == 1;
            }
        }
        
        /// Item : AST.IntegerLiteralValue
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenUpToRange(AST.IntegerLiteralValue item) {
            return new WhenPattern.WhenUpToRange(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenUpToRange {
            [DebuggerNonUserCode]
            get {
                return this._tag == 2;
            }
        }
        
        /// Item : AST.IntegerLiteralValue
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenFromRange(AST.IntegerLiteralValue item) {
            return new WhenPattern.WhenFromRange(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenFromRange {
            [DebuggerNonUserCode]
            get {
                return this._tag == 3;
            }
        }
        
        /// Item : string
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenVariable(string item) {
            return new WhenPattern.WhenVariable(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenVariable {
            [DebuggerNonUserCode]
            get {
                return this._tag == 4;
            }
        }
        
        /// Item : string
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenString(string item) {
            return new WhenPattern.WhenString(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenString {
            [DebuggerNonUserCode]
            get {
                return this._tag == 5;
            }
        }
        
        /// Item1 : string
        /// Item2 : string
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenMember(string item1, string item2) {
            return new WhenPattern.WhenMember(item1, item2);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenMember {
            [DebuggerNonUserCode]
            get {
                return this._tag == 6;
            }
        }
        
        /// Item : string
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        [DebuggerNonUserCode]
        public static SemTree.WhenPattern NewWhenCallIsTrue(string item) {
            return new WhenPattern.WhenCallIsTrue(item);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWhenCallIsTrue {
            [DebuggerNonUserCode]
            get {
                return this._tag == 7;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag {
            [DebuggerNonUserCode]
            get {
                return this._tag;
            }
        }
        
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<SemTree.WhenPattern, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<SemTree.WhenPattern, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        
        public override string ToString() {
            // Renders the value with F# structured printf (%+A), the same formatter the debugger
            // view uses with different flags.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<SemTree.WhenPattern, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<SemTree.WhenPattern, string>, Microsoft.FSharp.Core.Unit, string, string, SemTree.WhenPattern>("%+A")).Invoke(this);
        }
        
        /// <summary>
        /// Orders by case tag first. For example, a tag 1 value against a tag 4 value returns 1 - 4
        /// = -3 without looking at payloads. Because tags lie between 0 and 7, the difference
        /// cannot overflow. Only same-case pairs go to SemTree.CompareWhenPatterns.
        /// </summary>
        public int CompareTo(SemTree.WhenPattern obj) {
            if ((this != null)) {
                if ((obj != null)) {
                    int tag1;
                    tag1 = this._tag;
                    int tag2;
                    tag2 = obj._tag;
                    if ((tag1 == tag2)) {
                        // This comparer-free overload uses the helper form that takes no comparer
                        // argument.
                        return SemTree.CompareWhenPatterns(this, obj, null);
                    }
                    else {
                        return tag1 - tag2;
                    }
                }
                else {
                    // Any case sorts after null.
                    return 1;
                }
            }
            if ((obj != null)) {
                return -1;
            }
            return 0;
        }
        
        public int CompareTo(object obj) {
            // Uses a cast rather than as, so a non-WhenPattern argument throws
            // InvalidCastException, while null is ordered before any case.
            return this.CompareTo(((SemTree.WhenPattern)(obj)));
        }
        
        /// <summary>
        /// The same tag-first ordering, except that the caller's comparer is forwarded to the
        /// payload comparison. WhenClause.CompareTo reaches its pattern ordering through this
        /// overload.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            SemTree.WhenPattern obj_ = ((SemTree.WhenPattern)(obj));
            if ((this != null)) {
                if ((((SemTree.WhenPattern)(obj)) != null)) {
                    int tag1;
                    tag1 = this._tag;
                    int tag2;
                    tag2 = obj_._tag;
                    if ((tag1 == tag2)) {
                        return SemTree.CompareWhenPatterns(comp, this, obj_, null);
                    }
                    else {
                        return tag1 - tag2;
                    }
                }
                else {
                    return 1;
                }
            }
            if ((((SemTree.WhenPattern)(obj)) != null)) {
                return -1;
            }
            return 0;
        }
        
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            if ((this != null)) {
                // The hash comes entirely from SemTree.HashWhenPattern with the caller's comparer.
                // WhenClause.GetHashCode(comp) gets its Pattern contribution from here.
                return SemTree.HashWhenPattern(comp, this, null);
            }
            return 0;
        }
        
        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "generated")]
        public sealed override int GetHashCode() {
            // Supplies the F# generic equality comparer, as WhenClause does for its own default
            // hash.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// A tag mismatch gives false at once. Same-case pairs are passed, together with the
        /// comparer, to SemTree.EqualWhenPatternsWithComparer. WhenClause.Equals(WhenClause, comp)
        /// calls this for its Pattern part.
        /// </summary>
        public bool Equals(SemTree.WhenPattern obj, global::System.Collections.IEqualityComparer comp) {
            if ((this != null)) {
                if ((obj != null)) {
                    if ((this._tag == obj._tag)) {
                        return SemTree.EqualWhenPatternsWithComparer(this, obj, comp, null);
                    }
                    return false;
                }
                return false;
            }
            return (obj == null);
        }
        
        /// <summary>
        /// Non-generic IStructuralEquatable entry point. Null, or any object that is not a
        /// WhenPattern, gives false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            SemTree.WhenPattern
            obj_;
            obj_ = (obj as SemTree.WhenPattern);
            
            if (obj_ is not null) {
                return this.Equals(obj_, comp);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Comparer-free typed equality, which WhenClause.Equals(WhenClause) uses for its Pattern
        /// part. A tag mismatch is false; otherwise SemTree.EqualWhenPatterns decides from the
        /// payloads.
        /// </summary>
        public bool Equals(SemTree.WhenPattern obj) {
            if ((this != null)) {
                if ((obj != null)) {
                    if ((this._tag == obj._tag)) {
                        return SemTree.EqualWhenPatterns(this, obj, null);
                    }
                    return false;
                }
                return false;
            }
            return (obj == null);
        }
        
        [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "generated")]
        public sealed override bool Equals(object obj) {
            SemTree.WhenPattern
            obj_;
            obj_ = (obj as SemTree.WhenPattern);
            if (obj_ is not null) {
                return this.Equals(obj_);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Tag 0 case object. It keeps one integer literal in a readonly field and exposes it as
        /// Item.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WhenPattern.IntegerLiteralCase))]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhenIntegerLiteral : SemTree.WhenPattern
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AST.IntegerLiteralValue item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            [DebuggerNonUserCode]
            internal WhenIntegerLiteral(AST.IntegerLiteralValue item) : base(0) {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Tag 1 case object. It keeps two bounds in separate readonly fields.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WhenPattern.RangeCase))]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhenRange : SemTree.WhenPattern
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AST.IntegerLiteralValue item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AST.IntegerLiteralValue item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            [DebuggerNonUserCode]
            internal WhenRange(AST.IntegerLiteralValue item1, AST.IntegerLiteralValue item2) : base(1) {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item1 {
                [DebuggerNonUserCode]
                get {
                    // Returns the first bound passed to NewWhenRange.
                    return this.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item2 {
                [DebuggerNonUserCode]
                get {
                    // Returns the second bound passed to NewWhenRange.
                    return this.item2;
                }
            }
        }

        /// <summary>
        /// Tag 2 case object with a single bound exposed as Item.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WhenPattern.UpToRangeCase))]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhenUpToRange : SemTree.WhenPattern
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AST.IntegerLiteralValue item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            [DebuggerNonUserCode]
            internal WhenUpToRange(AST.IntegerLiteralValue item) : base(2) {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Tag 3 case object with a single bound exposed as Item. Its layout is identical to the
        /// tag 2 case, so the tag alone separates them.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WhenPattern.FromRangeCase))]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhenFromRange : SemTree.WhenPattern
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AST.IntegerLiteralValue item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            [DebuggerNonUserCode]
            internal WhenFromRange(AST.IntegerLiteralValue item) : base(3) {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public AST.IntegerLiteralValue Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Tag 4 case object holding one string.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WhenPattern.VariableCase))]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhenVariable : SemTree.WhenPattern
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            [DebuggerNonUserCode]
            internal WhenVariable(string item) : base(4) {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public string Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Tag 5 case object holding one string, the same shape as the tag 4 case.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WhenPattern.StringCase))]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhenString : SemTree.WhenPattern
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            [DebuggerNonUserCode]
            internal WhenString(string item) : base(5) {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public string Item {
                [DebuggerNonUserCode]
                get {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Tag 6 case object holding two strings, in the order they were passed to NewWhenMember.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(WhenPattern.MemberCase))]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhenMember : SemTree.WhenPattern
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
            [DebuggerNonUserCode]
            internal WhenMember(string item1, string item2) : base(6) {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public string Item1 {
                [DebuggerNonUserCode]
                get {
                    return this.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
            [DebuggerNonUserCode]
            public string Item2 {
                [DebuggerNonUserCode]
                get {
                    // Returns the second string passed to NewWhenMember.
                    return this.item2;
                }
            }
        }
    }
}
