/*
 * Defines how a `when` expression is represented in the syntax tree, along with its clauses and
 * patterns. `WhenExpressionView` pairs a subject `Expression` with an `FSharpList` of
 * `WhenClause`. Each clause holds a `WhenPattern`, an optional guard and a body. `WhenPattern` is
 * a tagged union of nine cases, chosen by an integer tag. Equality, hashing and ordering are
 * structural. They walk the clause fields in a fixed order and defer to the pattern's own
 * `CompareTo`, `Equals` and `GetHashCode`, so that clauses and patterns can be compared, hashed
 * and sorted as values.
 */
namespace DyScriptCompiler
{
	using System;
	using Microsoft.FSharp.Core;
	using Microsoft.FSharp.Collections;
	using System.Collections;
	using Microsoft.FSharp;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public static partial class AST {
		public partial class Expr {
			internal partial class InterpolatedStringLiteralCase {
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal InterpolatedStringLiteral _obj;

				/// <summary>
				/// `DynamicDependency` asks the trimmer to keep the fields and properties of
				/// `Expr`, so reflection-based printing and comparison still find them after
				/// trimming.
				/// </summary>
				[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
				[DebuggerNonUserCode]
				public InterpolatedStringLiteralCase(InterpolatedStringLiteral obj)
				{
					this._obj = obj;
				}

				/// <summary>
				/// The two properties read through to the wrapped `InterpolatedStringLiteral`.
				/// Nothing is copied, so they always reflect the current `_obj`.
				/// </summary>
				[CompilationMapping(SourceConstructFlags.Field, 24, 0), DebuggerNonUserCode]
				public string Item1 => this._obj.item1;
				[CompilationMapping(SourceConstructFlags.Field, 24, 1), DebuggerNonUserCode]
				public FSharpList<Expression> Item2 => this._obj.item2;
			}

			/// <summary>
			/// This is a read-only view over a `WhenExpression`. `Item1` is the expression being
			/// matched and `Item2` is the clauses in source order.
			/// </summary>
			[SpecialName]
			internal class WhenExpressionView {
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				internal WhenExpression _obj;

				[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
				[DebuggerNonUserCode]
				public WhenExpressionView(WhenExpression obj)
				{
					this._obj = obj;
				}

				[CompilationMapping(SourceConstructFlags.Field, 25, 0), DebuggerNonUserCode]
				public Expression Item1 => this._obj.item1;
				[CompilationMapping(SourceConstructFlags.Field, 25, 1), DebuggerNonUserCode]
				public FSharpList<WhenClause> Item2 => this._obj.item2;
			}
		}

		/// <summary>
		/// A `when` clause is an immutable record. All three values are fixed in the constructor
		/// and only exposed through getters, so equality and hash results stay stable while a
		/// clause is used as a key.
		/// </summary>
		[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class WhenClause : IEquatable<WhenClause>, IStructuralEquatable, IComparable<WhenClause>, IComparable, IStructuralComparable {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal WhenPattern whenPattern;
			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public WhenPattern pattern
			{
				[DebuggerNonUserCode]
				get
				{
					return this.whenPattern;
				}
			}

			/// <summary>
			/// `None` means the clause has no guard. Comparison and equality treat `None` and
			/// `Some` as different values, so a guarded clause never equals an unguarded one with
			/// the same pattern and body.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal FSharpOption<Expression> guardExpression;
			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public FSharpOption<Expression> guard
			{
				[DebuggerNonUserCode]
				get
				{
					return this.guardExpression;
				}
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal Expression bodyExpression;
			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public Expression body
			{
				[DebuggerNonUserCode]
				get
				{
					return this.bodyExpression;
				}
			}

			/// <summary>
			/// The constructor does no null or validity checks. Whatever the caller passes is
			/// stored as is, and later comparison or hashing dereferences `whenPattern` and
			/// `bodyExpression`.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenClause))]
			public WhenClause(WhenPattern pattern, FSharpOption<Expression> guard, Expression body)
			{
				this.whenPattern = pattern;
				this.guardExpression = guard;
				this.bodyExpression = body;
			}
			/// <summary>
			/// Renders the record with the F# `%+A` structured format, which includes field names,
			/// rather than the default type name.
			/// </summary>
			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WhenClause, string>>(new PrintfFormat<FSharpFunc<WhenClause, string>, Unit, string, string, WhenClause>("%+A")).Invoke(this);
			}
			/// <summary>
			/// Orders lexicographically by pattern, then guard, then body. The first non-zero
			/// result wins. For example, clauses with equal patterns but guards `None` and `Some x`
			/// are ordered by the guard comparison alone, and bodies are never looked at.
			/// </summary>
			public int CompareTo(WhenClause obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						// This overload always uses `LanguagePrimitives.GenericComparer`, unlike
						// the `IComparer` overload below, which passes its caller's comparer down.
						int num = this.whenPattern.CompareTo(obj.whenPattern, LanguagePrimitives.GenericComparer);
						int result;
						if (num != 0)
						{
							result = num;
						}
						else
						{
							int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Expression>>(LanguagePrimitives.GenericComparer, this.guardExpression, obj.guardExpression);
							if (num2 != 0)
							{
								result = num2;
							}
							else
							{
								result = this.bodyExpression.CompareTo(obj.bodyExpression, LanguagePrimitives.GenericComparer);
							}
						}
						return result;
					}
					// A non-null clause sorts after null, and two nulls compare equal (`0`).
					return 1;
				}
				else
				{
					if (obj != null)
					{
						return -1;
					}
					return 0;
				}
			}
			/// <summary>
			/// Casting a non-`WhenClause` argument throws `InvalidCastException`. A null argument
			/// passes the cast and takes the null branch of the typed overload.
			/// </summary>
			public int CompareTo(object obj)
			{
				return this.CompareTo((WhenClause)obj);
			}
			/// <summary>
			/// Same field order as the typed overload, but `comp` is threaded into every nested
			/// comparison. Results from the pattern and guard are returned unchanged, with their
			/// sign and size.
			/// </summary>
			public int CompareTo(object obj, IComparer comp)
			{
				WhenClause other = (WhenClause)obj;
				if (this != null)
				{
					if ((WhenClause)obj != null)
					{
						int num;
						num = this.whenPattern.CompareTo(other.whenPattern, comp);
						if (num < 0)
						{
							return num;
						}
						if (num > 0)
						{
							return num;
						}
						int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Expression>>(comp, this.guardExpression, other.guardExpression);
						if (num2 < 0)
						{
							return num2;
						}
						if (num2 > 0)
						{
							return num2;
						}
						return this.bodyExpression.CompareTo(other.bodyExpression, comp);
					}
					return 1;
				}
				else
				{
					if ((WhenClause)obj != null)
					{
						return -1;
					}
					return 0;
				}
			}
			/// <summary>
			/// Mixes the field hashes in reverse field order: body, then guard, then pattern. Each
			/// step computes `num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt;
			/// 2))`, which wraps on overflow in the default unchecked context. On the first step
			/// `num` is 0, so it reduces to the constant plus the body hash.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int num = 0;
					num = -1640531527 + (this.bodyExpression.GetHashCode(comp) + ((num << 6) + (num >> 2)));
					// The guard is hashed through `comp` as well, so an absent guard and a present
					// one generally contribute different values.
					num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Expression>>(comp, this.guardExpression) + ((num << 6) + (num >> 2)));
					// The pattern hash is folded in last, so two clauses that differ only in
					// pattern usually differ in the final hash. Equal clauses always hash equally,
					// because the same fields feed both methods.
					return -1640531527 + (this.whenPattern.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				}
				return 0;
			}
			/// <summary>
			/// Delegates to the structural hash with F#'s generic equality comparer, which keeps it
			/// consistent with `Equals(object)`.
			/// </summary>
			public sealed override int GetHashCode()
			{
				return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}
			/// <summary>
			/// Requires the pattern, guard and body to be equal in that order under `comp`, and
			/// stops at the first mismatch.
			/// </summary>
			public bool Equals(WhenClause obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (this.whenPattern.Equals(obj.whenPattern, comp))
						{
							if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Expression>>(comp, this.guardExpression, obj.guardExpression))
							{
								return this.bodyExpression.Equals(obj.bodyExpression, comp);
							}
							return false;
						}
						return false;
					}
					return false;
				}
				else
				{
					// Reached only for a null receiver: it is equal only to another null.
					return obj == null;
				}
			}
			/// <summary>
			/// Any non-`WhenClause` argument, including null, gives `false` rather than throwing.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				WhenClause whenClause = obj as WhenClause;
				return whenClause != null && this.Equals(whenClause, comp);
			}
			/// <summary>
			/// This overload uses each field's own parameterless `Equals` for the pattern and body,
			/// and F#'s ER equality for the guard, instead of a caller-supplied comparer.
			/// </summary>
			public bool Equals(WhenClause obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (this.whenPattern.Equals(obj.whenPattern))
						{
							if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Expression>>(this.guardExpression, obj.guardExpression))
							{
								return this.bodyExpression.Equals(obj.bodyExpression);
							}
							return false;
						}
						return false;
					}
					return false;
				}
				else
				{
					return obj == null;
				}
			}
			/// <summary>
			/// A null argument or one of another type gives `false`, so `x.Equals((object)null)` is
			/// `false` for any non-null `x`.
			/// </summary>
			public sealed override bool Equals(object obj)
			{
				WhenClause whenClause = obj as WhenClause;
				return whenClause != null && this.Equals(whenClause);
			}
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), Serializable, CompilationMapping(SourceConstructFlags.SumType), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public abstract partial class WhenPattern : IEquatable<WhenPattern>, IStructuralEquatable, IComparable<WhenPattern>, IComparable, IStructuralComparable {
			/// <summary>
			/// The tag selects the union case: 0 integer literal, 1 string literal, 2 variable, 3
			/// range, 4 up-to range, 5 from-range, 6 type, 7 member, 8 regex. Each `IsWhen…`
			/// property and the `CompareTo` switch read it.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly int _tag;
			/// <summary>The tag of the union</summary>
			[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public int Tag
			{
				[DebuggerNonUserCode]
				get
				{
					return this._tag;
				}
			}

			/// <summary>
			/// Only derived case classes can call this constructor because it is internal. Each
			/// factory below passes its own tag through the case constructor.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WhenPattern))]
			[DebuggerNonUserCode]
			internal WhenPattern(int _tag)
			{
				this._tag = _tag;
			}

			/// <summary>
			/// Each `NewWhen…` factory builds one case and returns it as the base type, which is
			/// the way to create a pattern with a correct tag.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
			public static WhenPattern NewWhenIntegerLiteral(IntegerLiteralValue item)
			{
				return new WhenIntegerLiteral(item);
			}

			/// <summary>Get the UnionCase for <c>WhenIntegerLiteral</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenIntegerLiteral => this.Tag == 0;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			public static WhenPattern NewWhenStringLiteral(string item)
			{
				return new WhenStringLiteral(item);
			}

			/// <summary>Get the UnionCase for <c>WhenStringLiteral</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenStringLiteral => this.Tag == 1;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			public static WhenPattern NewWhenVariable(string item)
			{
				return new WhenVariable(item);
			}

			/// <summary>Get the UnionCase for <c>WhenVariable</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenVariable => this.Tag == 2;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			public static WhenPattern NewWhenRange(IntegerLiteralValue item1, IntegerLiteralValue item2)
			{
				return new WhenRange(item1, item2);
			}

			/// <summary>Get the UnionCase for <c>WhenRange</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenRange => this.Tag == 3;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 4)]
			public static WhenPattern NewWhenUpToRange(IntegerLiteralValue item)
			{
				return new WhenUpToRange(item);
			}

			/// <summary>Get the UnionCase for <c>WhenUpToRange</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenUpToRange => this.Tag == 4;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 5)]
			public static WhenPattern NewWhenFromRange(IntegerLiteralValue item)
			{
				return new WhenFromRange(item);
			}

			/// <summary>Get the UnionCase for <c>WhenFromRange</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenFromRange => this.Tag == 5;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 6)]
			public static WhenPattern NewWhenType(TypeReference item)
			{
				return new WhenType(item);
			}

			/// <summary>Get the UnionCase for <c>WhenType</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenType => this.Tag == 6;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 7)]
			public static WhenPattern NewWhenMember(string item1, string item2)
			{
				return new WhenMember(item1, item2);
			}

			/// <summary>Get the UnionCase for <c>WhenMember</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenMember => this.Tag == 7;

			[DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 8)]
			public static WhenPattern NewWhenRegex(string item)
			{
				return new WhenRegex(item);
			}

			/// <summary>Get the UnionCase for <c>WhenRegex</c></summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
			public bool IsWhenRegex => this.Tag == 8;

			/// <summary>
			/// Supplies the text that `DebuggerDisplay` shows for a pattern, using F# structured
			/// formatting with a width argument.
			/// </summary>
			[DebuggerNonUserCode]
			internal object __DebugDisplay()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WhenPattern, string>>(new PrintfFormat<FSharpFunc<WhenPattern, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
			}
			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WhenPattern, string>>(new PrintfFormat<FSharpFunc<WhenPattern, string>, Unit, string, string, WhenPattern>("%+A")).Invoke(this);
			}
			/// <summary>
			/// Patterns of different cases are ordered by tag, so the case's declaration order
			/// decides. Patterns of the same case compare their payloads.
			/// </summary>
			public int CompareTo(WhenPattern obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						int tag = this._tag;
						int otherTag = obj._tag;
						// The casts below are valid only because equal tags mean both values are
						// the same case class.
						if (tag == otherTag)
						{
							switch (this.Tag)
							{
								case 1:
									// Strings compare by ordinal char codes, not culture, so `"B"`
									// sorts before `"a"`.
									return string.CompareOrdinal(((WhenStringLiteral)this).item, ((WhenStringLiteral)obj).item);
								case 2:
									return string.CompareOrdinal(((WhenVariable)this).item, ((WhenVariable)obj).item);
								// A range compares its first bound, then its second only on a tie.
								// For example, ranges (1,10) and (1,5) tie on 1 and then compare
								// 10 with 5.
								case 3:
								{
									WhenRange range = (WhenRange)this;
									WhenRange otherRange = (WhenRange)obj;
									int num = range.item1.CompareTo(otherRange.item1, LanguagePrimitives.GenericComparer);
									if (num != 0)
									{
										return num;
									}
									return range.item2.CompareTo(otherRange.item2, LanguagePrimitives.GenericComparer);
								}
								case 4:
									return ((WhenUpToRange)this).item.CompareTo(((WhenUpToRange)obj).item, LanguagePrimitives.GenericComparer);
								case 5:
									return ((WhenFromRange)this).item.CompareTo(((WhenFromRange)obj).item, LanguagePrimitives.GenericComparer);
								case 6:
									return ((WhenType)this).item.CompareTo(((WhenType)obj).item, LanguagePrimitives.GenericComparer);
								// A member pattern compares its first name ordinally, then its
								// second name.
								case 7:
								{
									WhenMember member = (WhenMember)this;
									WhenMember otherMember = (WhenMember)obj;
									int num = string.CompareOrdinal(member.item1, otherMember.item1);
									if (num != 0)
									{
										return num;
									}
									return string.CompareOrdinal(member.item2, otherMember.item2);
								}
								case 8:
									return string.CompareOrdinal(((WhenRegex)this).item, ((WhenRegex)obj).item);
								// Tag 0, the integer literal, is the only case left here, so
								// falling to `default` always means an `IntegerLiteralValue`
								// payload.
								default:
									return ((WhenIntegerLiteral)this).item.CompareTo(((WhenIntegerLiteral)obj).item, LanguagePrimitives.GenericComparer);
							}
						}
						// The result is the difference in tags rather than just -1 or 1. For
						// example, a string literal (tag 1) against a range (tag 3) gives -2.
						return tag - otherTag;
					}
					// As with clauses, a non-null pattern sorts after null.
					return 1;
				}
				else
				{
					if (obj != null)
					{
						return -1;
					}
					return 0;
				}
			}
			/// <summary>
			/// A null argument reaches the typed overload's null branch, while any other type
			/// throws `InvalidCastException` on the cast.
			/// </summary>
			public int CompareTo(object obj)
			{
				return this.CompareTo((WhenPattern)obj);
			}
		}
	}
}
