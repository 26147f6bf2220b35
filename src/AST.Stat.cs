/*
 * Defines the statement nodes of the syntax tree, together with their equality, hashing and
 * ordering. Statement pairs a statement node with a source position, and it hashes and compares
 * both parts. Stat is laid out as an F# union: the base class stores a small integer tag, and each
 * case with fields has a nested subclass that holds them, while the two field-less cases share
 * single static instances. Callers build values through the static New* factories or the
 * BreakStatement and ContinueStatement properties, then branch on Tag or an Is* property before
 * casting to a case class to read its Item fields. Equality and ordering separate cases by tag
 * first and hand same-case pairs to helper functions on AST for the field-by-field work.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DyScriptCompiler
{
  public static partial class AST
  {
    /// <summary>
    /// Wrapper for a Statement, informing it's source code position.
    /// </summary>
    public sealed partial class Statement : IEquatable<Statement>, IStructuralEquatable, IComparable<Statement>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Builds the hash by mixing the position hash and then the node hash into one accumulator.
        /// The supplied comparer is passed down to both parts, which is the same comparer
        /// Equals(Statement, IEqualityComparer) uses for them.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            Statement statement = this;
            if (statement == null)
                return 0;
            // The accumulator starts at 0, so the shift terms in the first step below add nothing.
            int hash = 0;
            // Each step computes hash = -1640531527 + part + (hash << 6) + (hash >> 2). From 0,
            // this step leaves -1640531527 + positionHash. The next step shifts that value left by
            // 6 and arithmetically right by 2 and adds both to the node hash. Overflow wraps
            // around, because C# integer arithmetic is unchecked by default.
            hash = -1640531527 + (statement.Position.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The order of the steps matters: hashing Node before Position would change every hash
            // value, although equality would not change.
            hash = -1640531527 + (statement.Node.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The same node at two different positions usually gets different hashes, because the
            // position is mixed in.
            return hash;
        }

        /// <summary>
        /// Routes through the comparer overload with FSharp.Core's generic equality comparer, so
        /// both hash methods share one mixing path.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Compares Node first and Position second with the supplied comparer. Because &amp;&amp;
        /// stops at the first mismatch, Position is only compared when the nodes agree.
        /// </summary>
        public bool Equals(Statement obj, IEqualityComparer comp)
        {
            Statement statement = this;
            if (statement == null)
                return obj == null;
            // A non-null statement is never equal to null.
            if (obj == null)
                return false;
            // Two statements with equal nodes but different positions are unequal, so moving code
            // in the source changes equality.
            return statement.Node.Equals(obj.Node, comp) && statement.Position.Equals(obj.Position, comp);
        }

        /// <summary>
        /// The as cast turns a null argument or one that is not a Statement into false, instead of
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            Statement statement = obj as Statement;
            return statement != null && this.Equals(statement, comp);
        }

        /// <summary>
        /// Keeps the same null rules and comparison order as the comparer overload. Here Node uses
        /// its own Equals, and Position uses FSharp.Core's generic equality intrinsic for
        /// SourcePos, so no comparer is threaded through.
        /// </summary>
        public bool Equals(Statement obj)
        {
            Statement statement = this;
            if (statement == null)
                return obj == null;
            if (obj == null)
                return false;
            // Node is checked first, so the position check is skipped whenever the nodes differ.
            return statement.Node.Equals(obj.Node) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SourcePos>(statement.Position, obj.Position);
        }

        /// <summary>
        /// Keep this in step with GetHashCode(): two statements that are equal here must hash
        /// alike, so a part added to one method must be added to the other.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Statement statement = obj as Statement;
            return statement != null && this.Equals(statement);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class Stat : IEquatable<Stat>, IStructuralEquatable, IComparable<Stat>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The case tags by name, as F# emits them for a union.
        /// </summary>
        public static class Tags
        {
            /// <summary>
            /// Each constant is also the case index in the CompilationMapping attribute on the
            /// matching factory, and the number the case subclass passes to base. All three must
            /// agree, because equality and ordering compare these numbers before anything else.
            /// </summary>
            public const int VarDecl = 0;
            public const int LetDecl = 1;
            public const int FunDecl = 2;
            public const int IfStatement = 3;
            public const int IfLetStatement = 4;
            public const int IfVarStatement = 5;
            public const int WhileStatement = 6;
            public const int ForStatement = 7;
            public const int ForStepStatement = 8;
            public const int ExprStatement = 9;
            public const int ReturnStatement = 10;
            /// <summary>
            /// BreakStatement and ContinueStatement carry no fields, so their tags are the only
            /// thing that tells those two values apart.
            /// </summary>
            public const int BreakStatement = 11;
            public const int ContinueStatement = 12;
        }

        /// <summary>
        /// Set once by the constructor and never changed. Every Is* property and every equality and
        /// ordering method reads this field instead of testing the runtime type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The shared value for the field-less break case. Because it carries no data, every break
        /// obtained through the BreakStatement property is this one object, and its tag 11 must
        /// equal Tags.BreakStatement.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Stat _unique_BreakStatement = new Stat(11);

        /// <summary>
        /// The shared value for the continue case, built with tag 12, which must equal
        /// Tags.ContinueStatement.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Stat _unique_ContinueStatement = new Stat(12);

        /// <summary>
        /// Keeps this type's fields, properties and nested types from being trimmed, so
        /// reflection-based code, such as the %A printing in ToString, still finds the case
        /// classes. The constructor is internal, so code outside this assembly cannot create a Stat
        /// with an arbitrary tag.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
        [DebuggerNonUserCode]
        internal Stat(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Builds the tag-0 case from a scope modifier, a list of (name, optional TypeReference)
        /// pairs and an optional list of expressions. The result is typed as Stat, so readers cast
        /// it to Stat.VarDecl to reach the fields.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Stat NewVarDecl(Modifiers.ScopeModifier item1, FSharpList<Tuple<string, FSharpOption<TypeReference>>> item2, FSharpOption<FSharpList<Expression>> item3) => new Stat.VarDecl(item1, item2, item3);

        /// <summary>
        /// This is a tag test, not a type test, so it is true for any object whose stored tag is 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsVarDecl => this._tag == AST.Stat.Tags.VarDecl;

        /// <summary>
        /// Has the same shape as NewVarDecl, except that the expression list is required rather
        /// than optional. Only the tag separates the two cases in equality, so a VarDecl and a
        /// LetDecl with equal fields are never equal.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Stat NewLetDecl(Modifiers.ScopeModifier item1, FSharpList<Tuple<string, FSharpOption<TypeReference>>> item2, FSharpList<Expression> item3) => new Stat.LetDecl(item1, item2, item3);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLetDecl => this._tag == AST.Stat.Tags.LetDecl;

        /// <summary>
        /// Builds the tag-2 case from a scope modifier and a FunctionDeclaration.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Stat NewFunDecl(Modifiers.ScopeModifier item1, FunctionDeclaration item2) => new Stat.FunDecl(item1, item2);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFunDecl => this._tag == AST.Stat.Tags.FunDecl;

        /// <summary>
        /// Builds the tag-3 case. Both statement lists hold Statement, not Stat, so each nested
        /// statement keeps its own source position. The second list is an option, and F# represents
        /// None as null.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static Stat NewIfStatement(Expression item1, FSharpList<Statement> item2, FSharpOption<FSharpList<Statement>> item3) => new Stat.IfStatement(item1, item2, item3);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIfStatement => this._tag == AST.Stat.Tags.IfStatement;

        /// <summary>
        /// NewIfLetStatement and NewIfVarStatement take identical parameter lists. Only the tag
        /// their result carries, 4 or 5, tells the two apart.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static Stat NewIfLetStatement(FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1, FSharpList<Expression> item2, Expression item3, FSharpList<Statement> item4, FSharpOption<FSharpList<Statement>> item5) => new Stat.IfLetStatement(item1, item2, item3, item4, item5);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIfLetStatement => this._tag == AST.Stat.Tags.IfLetStatement;

        /// <summary>
        /// Builds the tag-5 case. Swapping this factory for NewIfLetStatement would change equality
        /// and ordering even though every field stays the same.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static Stat NewIfVarStatement(FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1, FSharpList<Expression> item2, Expression item3, FSharpList<Statement> item4, FSharpOption<FSharpList<Statement>> item5) => new Stat.IfVarStatement(item1, item2, item3, item4, item5);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIfVarStatement => this._tag == AST.Stat.Tags.IfVarStatement;

        /// <summary>
        /// Builds the tag-6 case from one Expression and a list of positioned statements.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static Stat NewWhileStatement(Expression item1, FSharpList<Statement> item2) => new Stat.WhileStatement(item1, item2);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWhileStatement => this._tag == AST.Stat.Tags.WhileStatement;

        /// <summary>
        /// Builds the tag-7 case from a list of (name, optional TypeReference) pairs, a single
        /// Expression and a statement list.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static Stat NewForStatement(FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1, Expression item2, FSharpList<Statement> item3) => new Stat.ForStatement(item1, item2, item3);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsForStatement => this._tag == AST.Stat.Tags.ForStatement;

        /// <summary>
        /// Builds the tag-8 case. The first argument bundles a bool with a list of name/type pairs
        /// and a list of expressions. The two middle expressions are each optional, so either one
        /// may be None independently of the other.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        public static Stat NewForStepStatement(Tuple<bool, FSharpList<Tuple<string, FSharpOption<TypeReference>>>, FSharpList<Expression>> item1, FSharpOption<Expression> item2, FSharpOption<Expression> item3, FSharpList<Statement> item4) => new Stat.ForStepStatement(item1, item2, item3, item4);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsForStepStatement => this._tag == AST.Stat.Tags.ForStepStatement;

        /// <summary>
        /// Builds the tag-9 case. It takes an Expr, unlike the other cases, which hold Expression
        /// values.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        public static Stat NewExprStatement(Expr item) => new Stat.ExprStatement(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsExprStatement => this._tag == AST.Stat.Tags.ExprStatement;

        /// <summary>
        /// Builds the tag-10 case from a list of expressions. An empty list is an accepted value.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        public static Stat NewReturnStatement(FSharpList<Expression> item) => new Stat.ReturnStatement(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsReturnStatement => this._tag == AST.Stat.Tags.ReturnStatement;

        /// <summary>
        /// Returns the shared instance instead of allocating a new one, so every break obtained
        /// here is the same object as _unique_BreakStatement.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static Stat BreakStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            [DebuggerNonUserCode]
            get => _unique_BreakStatement;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsBreakStatement => this._tag == AST.Stat.Tags.BreakStatement;

        /// <summary>
        /// Returns the shared tag-12 instance in the same way, so continue values obtained here
        /// never allocate.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static Stat ContinueStatement
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            [DebuggerNonUserCode]
            get => _unique_ContinueStatement;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsContinueStatement => this._tag == AST.Stat.Tags.ContinueStatement;

        /// <summary>
        /// Exposes the raw case number for switch statements. Compare it against the constants in
        /// Tags rather than against literal numbers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => this._tag;

        /// <summary>
        /// Backs the DebuggerDisplay attributes on Stat and on each case class, where nq drops the
        /// surrounding quotes. It uses the format string %+0.8A, which differs from the %+A used by
        /// ToString.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Stat, string>>(new PrintfFormat<FSharpFunc<Stat, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Formats the value with F# structured printing on every call, and nothing is cached, so
        /// this can be costly for large trees.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Stat, string>>(new PrintfFormat<FSharpFunc<Stat, string>, Unit, string, string, Stat>("%+A")).Invoke(this);

        /// <summary>
        /// Orders null before any value. Otherwise it orders by case first: comparing IfStatement
        /// (3) with WhileStatement (6) gives tag - num = -3, so cases sort in the order they are
        /// declared.
        /// </summary>
        public int CompareTo(Stat obj)
        {
            Stat statement = this;
            if (statement == null)
            {
                return obj == null ? 0 : -1;
            }
            else if (obj == null)
            {
                return 1;
            }
            else
            {
                // Tags lie between 0 and 12, so the tag subtraction below cannot overflow.
                int tag = statement._tag;
                int num = obj._tag;
                // Only same-case pairs reach AST.CompareStatement, which receives both values and
                // null as its third argument.
                return tag == num ? AST.CompareStatement(statement, obj, null) : tag - num;
            }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException when the argument is not a Stat. A null
        /// argument passes through the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((Stat)obj);

        /// <summary>
        /// Uses the same null and tag rules as CompareTo(Stat). Same-case pairs go to
        /// AST.CompareStat with the supplied comparer, which is a different helper from the one the
        /// comparer-less overload calls.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Stat statement = this;
            if (statement == null)
            {
                // The cast runs before the null test, so an argument that is not a Stat throws
                // here instead of comparing.
                return (Stat)obj == null ? 0 : -1;
            }
            else if ((Stat)obj == null)
            {
                return 1;
            }
            else
            {
                int tag = statement._tag;
                // The argument is cast a second time here. The checks above have already shown
                // that it is a non-null Stat.
                Stat statement1 = (Stat)obj;
                int num = statement1._tag;
                return tag == num ? AST.CompareStat(comp, statement, statement1, null) : tag - num;
            }
        }

        /// <summary>
        /// Leaves the hashing of all fields to AST.HashStat with the supplied comparer, and mixes
        /// nothing in here itself.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            Stat statement = this;
            return statement == null ? 0 : AST.HashStat(comp, statement, null);
        }

        /// <summary>
        /// Uses FSharp.Core's generic equality comparer, so the parameterless hash and the comparer
        /// overload take one path through AST.HashStat.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Values with different tags return false before AST.EqualsStat runs, so that helper only
        /// ever sees two values of the same case.
        /// </summary>
        public bool Equals(Stat obj, IEqualityComparer comp)
        {
            Stat statement = this;
            if (statement == null)
                return obj == null;
            if (obj == null)
                return false;
            int tag = statement._tag;
            int num = obj._tag;
            // The helper receives the comparer as its third argument and null as its fourth.
            return tag == num && AST.EqualsStat(statement, obj, comp, null);
        }

        /// <summary>
        /// The as cast turns a null argument or one that is not a Stat into false, instead of
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            Stat statement = obj as Stat;
            return statement != null && this.Equals(statement, comp);
        }

        /// <summary>
        /// The comparer-free variant keeps the same null and tag rules but sends same-case pairs to
        /// AST.StatementsEqual.
        /// </summary>
        public bool Equals(Stat obj)
        {
            Stat statement = this;
            if (statement == null)
                return obj == null;
            if (obj == null)
                return false;
            int tag = statement._tag;
            int num = obj._tag;
            // As in the comparer overload, a tag mismatch returns false without calling the
            // helper.
            return tag == num && AST.StatementsEqual(statement, obj, null);
        }

        /// <summary>
        /// Overrides object equality with the structural test above. Keep it consistent with the
        /// sealed GetHashCode() whenever either method changes.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Stat statement = obj as Stat;
            return statement != null && this.Equals(statement);
        }

        /// <summary>
        /// The case class for tag 0. Its fields are readonly and set only by the internal
        /// constructor, so a VarDecl cannot change after NewVarDecl builds it. The debugger shows
        /// VarDeclWrapper in place of the raw fields.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(VarDeclWrapper))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class VarDecl : Stat
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Modifiers.ScopeModifier item1;
            /// <summary>
            /// Each entry pairs a name with an optional TypeReference. A None type is stored as
            /// null inside the tuple.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, FSharpOption<TypeReference>>> item2;
            /// <summary>
            /// An optional list of expressions. None, stored as null, means the declaration has no
            /// expression list, which is distinct from Some of an empty list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<FSharpList<Expression>> item3;

            /// <summary>
            /// base(0) must match Tags.VarDecl and the case index 0 in the Field mappings below.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal VarDecl(Modifiers.ScopeModifier item1, FSharpList<Tuple<string, FSharpOption<TypeReference>>> item2, FSharpOption<FSharpList<Expression>> item3)
              : base(0)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            /// <summary>
            /// CompilationMapping(Field, 0, k) marks this property as field k of case 0. The k
            /// values must follow the order of the constructor parameters.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Modifiers.ScopeModifier Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item2 => this.item2;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            public FSharpOption<FSharpList<Expression>> Item3 => this.item3;
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(LetDeclWrapper))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public partial class LetDecl : Stat
        {
            /// <summary>
            /// Holds the same scope modifier type as VarDecl.item1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Modifiers.ScopeModifier item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, FSharpOption<TypeReference>>> item2;
            /// <summary>
            /// A required list of expressions, unlike the optional one in VarDecl. It may still be
            /// empty.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Expression> item3;

            /// <summary>
            /// base(1) ties this class to Tags.LetDecl and to case index 1 in its Field mappings.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal LetDecl(Modifiers.ScopeModifier item1, FSharpList<Tuple<string, FSharpOption<TypeReference>>> item2, FSharpList<Expression> item3)
              : base(1)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Modifiers.ScopeModifier Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item2 => this.item2;

            /// <summary>
            /// Field 2 of case 1. Because the list is not wrapped in an option, readers never need
            /// to test for None here.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
            public FSharpList<Expression> Item3 => this.item3;
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ExprStatementView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public partial class ExprStatement : Stat
        {
            /// <summary>
            /// The only field of the expression case. No Item property exposes it, so only code
            /// inside this assembly can read it directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expr Value;

            /// <summary>
            /// base(9) must equal Tags.ExprStatement, which is the only thing separating this case
            /// from the others when comparing.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal ExprStatement(Expr item)
              : base(9)
            {
                this.Value = item;
            }
        }

        /// <summary>
        /// The case class for tag 2, holding a scope modifier and a FunctionDeclaration. Its
        /// debugger view is FunDeclWrapper.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(FunDeclWrapper))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class FunDecl : Stat
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Modifiers.ScopeModifier item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FunctionDeclaration item2;

            /// <summary>
            /// base(2) must equal Tags.FunDecl and the case index 2 used in the Field mappings.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal FunDecl(Modifiers.ScopeModifier item1, FunctionDeclaration item2)
              : base(2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public Modifiers.ScopeModifier Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public FunctionDeclaration Item2 => this.item2;
        }

        /// <summary>
        /// The case class for tag 3. Its two statement lists hold positioned Statement values.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IfStatementView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class IfStatement : Stat
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Statement> item2;
            /// <summary>
            /// An optional second list of statements. It is null when absent, which is distinct
            /// from Some of an empty list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<FSharpList<Statement>> item3;

            /// <summary>
            /// base(3) must equal Tags.IfStatement.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal IfStatement(Expression item1, FSharpList<Statement> item2, FSharpOption<FSharpList<Statement>> item3)
              : base(3)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public Expression Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public FSharpList<Statement> Item2 => this.item2;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
            public FSharpOption<FSharpList<Statement>> Item3 => this.item3;
        }

        /// <summary>
        /// The case class for tag 4. Field for field it has the same types as IfVarStatement, so
        /// only its tag separates the two in equality and ordering.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IfLetStatementView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class IfLetStatement : Stat
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Expression> item2;
            /// <summary>
            /// A single Expression that sits between the expression list and the statement lists.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item3;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Statement> item4;
            /// <summary>
            /// An optional trailing statement list, null when None.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<FSharpList<Statement>> item5;

            /// <summary>
            /// base(4) must equal Tags.IfLetStatement. Giving it the IfVarStatement tag would
            /// silently merge the two cases in comparisons.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal IfLetStatement(FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1, FSharpList<Expression> item2, Expression item3, FSharpList<Statement> item4, FSharpOption<FSharpList<Statement>> item5)
              : base(4)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
                this.item5 = item5;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            public FSharpList<Expression> Item2 => this.item2;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
            public Expression Item3 => this.item3;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 3)]
            public FSharpList<Statement> Item4 => this.item4;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 4)]
            public FSharpOption<FSharpList<Statement>> Item5 => this.item5;
        }

        /// <summary>
        /// The case class for tag 5, with the same field layout as IfLetStatement.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(IfVarStatementView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class IfVarStatement : Stat
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Expression> item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item3;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Statement> item4;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<FSharpList<Statement>> item5;

            /// <summary>
            /// base(5) must equal Tags.IfVarStatement.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal IfVarStatement(FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1, FSharpList<Expression> item2, Expression item3, FSharpList<Statement> item4, FSharpOption<FSharpList<Statement>> item5)
              : base(5)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
                this.item5 = item5;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
            public FSharpList<Expression> Item2 => this.item2;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
            public Expression Item3 => this.item3;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 3)]
            public FSharpList<Statement> Item4 => this.item4;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 4)]
            public FSharpOption<FSharpList<Statement>> Item5 => this.item5;
        }

        /// <summary>
        /// The case class for tag 6: one Expression followed by a list of positioned statements.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(WhileStatementView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class WhileStatement : Stat
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Statement> item2;

            /// <summary>
            /// base(6) must equal Tags.WhileStatement.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal WhileStatement(Expression item1, FSharpList<Statement> item2)
              : base(6)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public Expression Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
            public FSharpList<Statement> Item2 => this.item2;
        }

        /// <summary>
        /// The case class for tag 7: a list of name/type pairs, a single Expression and a statement
        /// list.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ForStatementView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ForStatement : Stat
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Statement> item3;

            /// <summary>
            /// base(7) must equal Tags.ForStatement.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal ForStatement(FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1, Expression item2, FSharpList<Statement> item3)
              : base(7)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
            public Expression Item2 => this.item2;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 2)]
            public FSharpList<Statement> Item3 => this.item3;
        }

        /// <summary>
        /// The case class for tag 8, the only case whose first field is a tuple containing two
        /// lists.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ForStepStatementView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ForStepStatement : Stat
        {
            /// <summary>
            /// A three-part System.Tuple, read through its Item1 (bool), Item2 (name/type pairs)
            /// and Item3 (expressions).
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Tuple<bool, FSharpList<Tuple<string, FSharpOption<TypeReference>>>, FSharpList<Expression>> item1;
            /// <summary>
            /// Optional, and null when None, independently of item3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<Expression> item2;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<Expression> item3;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Statement> item4;

            /// <summary>
            /// base(8) must equal Tags.ForStepStatement.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.Stat))]
            [DebuggerNonUserCode]
            internal ForStepStatement(Tuple<bool, FSharpList<Tuple<string, FSharpOption<TypeReference>>>, FSharpList<Expression>> item1, FSharpOption<Expression> item2, FSharpOption<Expression> item3, FSharpList<Statement> item4)
              : base(8)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            public Tuple<bool, FSharpList<Tuple<string, FSharpOption<TypeReference>>>, FSharpList<Expression>> Item1 => this.item1;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
            public FSharpOption<Expression> Item2 => this.item2;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 8, 2)]
            public FSharpOption<Expression> Item3 => this.item3;

            /// <summary>
            /// The statement list is field 3 of case 8, after the tuple and the two optional
            /// expressions.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 8, 3)]
            public FSharpList<Statement> Item4 => this.item4;
        }
    }
  }
}
