/*
 * Defines the statement cases of a semantic tree as subclasses of Stat. Each case sets an integer
 * tag through the base constructor and keeps read-only payload fields that it exposes as Item
 * properties. Equality, hashing and ordering on Stat compare tags first. Values of different cases
 * are therefore never equal and sort by tag, and only same-tag pairs reach the SemTree helpers
 * CompareStats, StatEquals, EqualStats and GetStatHash for field-by-field work. Debugger
 * attributes send display through F# %A formatting and through proxy view classes that show a
 * case's hidden fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler {
    public static partial class SemTree {
        public partial class Stat 
          : IEquatable<Stat>, IComparable<Stat>, IComparable, IStructuralEquatable, IStructuralComparable {

            /// <summary>
            /// Tag is the case discriminator that every comparison and equality method below checks
            /// before anything else; it is hidden from debugger views.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => _tag;

            /// <summary>
            /// Debugger display text for the case classes, reached through their DebuggerDisplay
            /// attribute "{__DebugDisplay(),nq}". It formats the value with the F# %A printer using
            /// "%+0.8A", a different format string from the one ToString uses.
            /// </summary>
            [DebuggerNonUserCode, SpecialName]
            internal object __DebugDisplay() { 
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Stat, string>>(
                    new PrintfFormat<FSharpFunc<Stat, string>, Unit, string, string, string>("%+0.8A")
                ).Invoke(this);
            }

            /// <summary>
            /// Builds an F# printf formatter from "%+A" and applies it to this value, so the text
            /// comes from F# structural printing of the case and its fields rather than from the
            /// type name.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Stat, string>>(
                new PrintfFormat<FSharpFunc<Stat, string>, Unit, string, string, Stat>("%+A")
            ).Invoke(this);

            /// <summary>
            /// Orders a null operand before any non-null Stat, and different cases by tag. Only
            /// same-case pairs go to SemTree.CompareStats, with null as its last argument. Example:
            /// a LetStatement (tag 0) against an IfStatement (tag 8) gives 0 - 8 = -8, so the Let
            /// sorts first and neither payload is examined.
            /// </summary>
            public int CompareTo(Stat obj) { 
                if (this is null) { 
                    return (obj is null) ? 0 : -1;
                }

                if (obj is null) {
                    return 1;
                }
                
                int tagx = _tag;
                int tagy = obj._tag;
                
                // Callers use only the sign of the result, so the raw difference of the two tags
                // serves as the ordering value.
                if (tagx != tagy) {
                    return tagx - tagy;
                }
                
                // Reaching here means both values are the same case, so CompareStats compares
                // payloads of matching shape.
                return SemTree.CompareStats(this, obj, null);
            }

            /// <summary>
            /// Non-generic IComparable entry. The cast throws InvalidCastException when obj is some
            /// other type. A null obj casts to null and takes the typed overload's null branch,
            /// returning 1.
            /// </summary>
            public int CompareTo(object obj) { 
                return CompareTo((Stat) obj);
            }

            /// <summary>
            /// IStructuralComparable entry with the same null and tag logic as CompareTo(Stat). It
            /// passes the caller's comparer on to CompareStats so nested values are compared with
            /// it. A non-Stat argument throws at the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                Stat tmp = (Stat) obj;
                
                if (this is null) { 
                    return (tmp is null) ? 0 : -1;
                }

                if (tmp is null) {
                    return 1;
                }
                
                int tagx = _tag;
                int tagy = tmp._tag;
                
                if (tagx != tagy) {
                    return tagx - tagy;
                }

                return SemTree.CompareStats(comp, this, tmp, null);
            }

            /// <summary>
            /// Structural hash: null hashes to 0, and any other value is hashed by GetStatHash
            /// using the supplied comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this is null) { 
                    return 0;
                }
                
                return SemTree.GetStatHash(comp, this, null);
            }

            /// <summary>
            /// The default hash delegates to the structural overload with F#'s generic equality
            /// comparer. It is sealed, so every case class shares this one implementation.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Structural equality: two nulls are equal, one null is unequal, and different tags
            /// are unequal. Only same-tag pairs reach StatEquals with the comparer. Example: a
            /// VarStatement (tag 1) and a LetStatement (tag 0) holding identical fields compare
            /// unequal at the tag check.
            /// </summary>
            public bool Equals(Stat obj, IEqualityComparer comp) {
                if (this is null) { 
                    return obj is null;
                }

                if (obj is null) {
                    return false;
                }
                else if (_tag == obj._tag) { 
                    return SemTree.StatEquals(this, obj, comp, null);
                } 
                else {
                    return false;
                }
            }

            /// <summary>
            /// An argument of any other type yields false here rather than throwing, unlike
            /// CompareTo(object).
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) { 
                return obj is Stat x ? Equals(x, comp) : false;
            }

            /// <summary>
            /// Same null and tag steps as the comparer overload, but the payload check goes to
            /// EqualStats with no comparer. This is the path taken by IEquatable callers and by
            /// Equals(object).
            /// </summary>
            public bool Equals(Stat obj) {
                if (this is null) { 
                    return obj is null;
                }

                if (obj is null) {
                    return false;
                }
                else if (_tag == obj._tag) { 
                    return SemTree.EqualStats(this, obj, null);
                } 
                else {
                    return false;
                }
            }

            /// <summary>
            /// Sealed, so case classes cannot replace the tag-first equality with their own.
            /// </summary>
            public sealed override bool Equals(object obj) { 
                return obj is Stat x ? Equals(x) : false;
            }

            /// <summary>
            /// LetStatement case, tag 0, with three payload fields. In each CompilationMapping
            /// attribute the first number equals the tag passed to base and the second is the
            /// field's position, so F# reflection can map the properties back to this case.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(Stat.LetStatementView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class LetStatement : Stat {

                /// <summary>
                /// The payload fields are readonly and internal and are set only by the internal
                /// constructor, so a case value keeps its contents after construction. The debugger
                /// proxy reads them directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Modifiers.ScopeModifier item1;

                /// <summary>
                /// A list of string and DynamicType pairs; the constructor stores it without
                /// checking its length against item3.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Tuple<string,Types.DynamicType>> item2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.Expression> item3;

                /// <summary>
                /// DynamicDependency keeps Stat's fields and properties when the assembly is
                /// trimmed, so reflection-based uses such as %A printing can still find them.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal LetStatement(Modifiers.ScopeModifier item1, FSharpList<Tuple<string,Types.DynamicType>> item2, FSharpList<SemTree.Expression> item3) : base(0) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Modifiers.ScopeModifier Item1 => item1;

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string,Types.DynamicType>> Item2 => item2;

                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Expression> Item3 => item3;
            }

            /// <summary>
            /// VarStatement has the same layout as LetStatement but tag 1. Because the tag is
            /// checked first, a Var and a Let with identical fields are unequal, and the Let orders
            /// before the Var.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(Stat.VarStatementView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class VarStatement : Stat {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Modifiers.ScopeModifier item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Tuple<string,Types.DynamicType>> item2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.Expression> item3;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal VarStatement(Modifiers.ScopeModifier item1, FSharpList<Tuple<string,Types.DynamicType>> item2, FSharpList<SemTree.Expression> item3) : base(1) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Modifiers.ScopeModifier Item1 => item1;

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string,Types.DynamicType>> Item2 => item2;

                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Expression> Item3 => item3;
            }

            /// <summary>
            /// ReturnStatement, tag 4, holding one list of expressions. The constructor stores
            /// whatever list it is given, including an empty one, without checks.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(Stat.ReturnStatementView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ReturnStatement : Stat {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.Expression> item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal ReturnStatement(FSharpList<SemTree.Expression> item) : base(4) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Expression> Item => item;
            }

            /// <summary>
            /// ExprStatement, tag 5, wrapping a single expression.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(Stat.ExprStatementView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ExprStatement : Stat {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal ExprStatement(SemTree.Expression item) : base(5) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public SemTree.Expression Item => item;
            }

            /// <summary>
            /// ForEachItemStatement, tag 6: a string, a DynamicType, an expression and a body list.
            /// Its DebuggerTypeProxy is Stat.ForEachStatementView.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(Stat.ForEachStatementView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ForEachItemStatement : Stat {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item3;

                /// <summary>
                /// The body's element type is SemTree.Statement, not Stat, so code walking the
                /// nested body works with that type rather than with these case classes.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.Statement> item4;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal ForEachItemStatement(string item1, Types.DynamicType item2, SemTree.Expression item3, FSharpList<SemTree.Statement> item4) : base(6) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                    this.item4 = item4;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public string Item1 => item1;

                [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item2 => item2;

                [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
                [DebuggerNonUserCode]
                public SemTree.Expression Item3 => item3;

                [CompilationMapping(SourceConstructFlags.Field, 6, 3)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Statement> Item4 => item4;
            }

            /// <summary>
            /// WhileStatement, tag 7: one expression and one list of SemTree.Statement.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(Stat.WhileStatementView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class WhileStatement : Stat {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.Statement> item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal WhileStatement(SemTree.Expression item1, FSharpList<SemTree.Statement> item2) : base(7) {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public SemTree.Expression Item1 => item1;

                [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Statement> Item2 => item2;
            }

            /// <summary>
            /// IfStatement, tag 8: an expression, a statement list and an optional second statement
            /// list.
            /// </summary>
            [Serializable, SpecialName]
            [DebuggerTypeProxy(typeof(Stat.IfStatementView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class IfStatement : Stat {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<SemTree.Statement> item2;

                /// <summary>
                /// F# represents the None value of FSharpOption as null, so item3 may be null. Test
                /// it with the static FSharpOption&lt;T&gt;.get_IsSome or get_IsNone rather than
                /// calling instance members on it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<FSharpList<SemTree.Statement>> item3;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                internal IfStatement(SemTree.Expression item1, FSharpList<SemTree.Statement> item2, FSharpOption<FSharpList<SemTree.Statement>> item3) : base(8) {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                [DebuggerNonUserCode]
                public SemTree.Expression Item1 => item1;

                [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Statement> Item2 => item2;

                [CompilationMapping(SourceConstructFlags.Field, 8, 2)]
                [DebuggerNonUserCode]
                public FSharpOption<FSharpList<SemTree.Statement>> Item3 => item3;
            }

            /// <summary>
            /// Debugger proxy named by LetStatement's DebuggerTypeProxy. The debugger builds it
            /// from the displayed instance and shows its Item properties in place of the hidden
            /// fields.
            /// </summary>
            [SpecialName]
            internal class LetStatementView {

                /// <summary>
                /// The case being displayed; it is hidden so that only the Item properties appear
                /// in the debugger.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Stat.LetStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public LetStatementView(Stat.LetStatement obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Reads the case's internal field directly; the mapping attributes repeat
                /// LetStatement's tag 0 and field positions.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Modifiers.ScopeModifier Item1 => _obj.item1;

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string,Types.DynamicType>> Item2 => _obj.item2;

                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Expression> Item3 => _obj.item3;
            }

            /// <summary>
            /// Same proxy pattern for VarStatement, with its mapping attributes using tag 1.
            /// </summary>
            [SpecialName]
            internal class VarStatementView {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Stat.VarStatement _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stat))]
                [DebuggerNonUserCode]
                public VarStatementView(Stat.VarStatement obj) {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Modifiers.ScopeModifier Item1 => _obj.item1;

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public FSharpList<Tuple<string,Types.DynamicType>> Item2 => _obj.item2;

                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode]
                public FSharpList<SemTree.Expression> Item3 => _obj.item3;
            }
        }
    }
}
