/*
 * Defines immutable syntax-tree data for type references: a TypeConstraint record holding an
 * identifier, a list of constraint types and a source position, plus seven cases of the
 * TypeReferenceId union, each a subclass with internal constructors that carries its payload in
 * readonly fields. Each case constructor passes its tag number, 1 to 7, to the base class. The
 * CompilationMapping attributes on that case's properties repeat the number together with a field
 * index, so F# reflection and pattern matching see the same layout. For each case there is a
 * matching debug view class, which the debugger shows in place of the case's hidden fields.
 */
namespace DyScriptCompiler;

using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class AST
{
	[Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed partial class TypeConstraint : IEquatable<TypeConstraint>, IStructuralEquatable, IComparable<TypeConstraint>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Backing field for identifier; it is not readonly, but within this class only the
		/// constructor writes it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string name3;
		/// <summary>
		/// Backing field for constraints; the caller's list reference is stored as given, without
		/// copying.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal FSharpList<TypeConstraintType> constraints2;
		/// <summary>
		/// Backing field exposed through pos, the third field in the record's order.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal SourcePos position;

		/// <summary>
		/// The "identifier" in the statement: "'identifier: trait(constraints...)"
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public string identifier { [DebuggerNonUserCode] get { return name3; } }
		/// <summary>
		/// The **constraints** in the statement: "'identifier: **trait(constraints...)**"
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public FSharpList<TypeConstraintType> constraints { [DebuggerNonUserCode] get { return constraints2; } }
		/// <summary>
		/// Field indices 0, 1 and 2 on these properties follow the constructor's parameter order,
		/// so reordering parameters means renumbering these attributes.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public SourcePos pos { [DebuggerNonUserCode] get { return position; } }

		/// <summary>
		/// DynamicDependency keeps every public and non-public field and property of TypeConstraint
		/// when the app is trimmed, so reflection-based printing such as the "%+A" in ToString
		/// still finds them.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeConstraint))]
		public TypeConstraint(string identifier, FSharpList<TypeConstraintType> constraints, SourcePos pos)
		{
			// Each argument goes straight into its backing field with no checks, so whatever the
			// caller passes, including null, is kept as is.
			name3 = identifier;
			constraints2 = constraints;
			position = pos;
		}

		/// <summary>
		/// Formats the record with the F# "%+A" specifier, which prints it structurally with field
		/// names, showing identifier, constraints and pos with their values.
		/// </summary>
		public override string ToString()
		{
			// The format object is built anew and invoked on every call, so ToString allocates
			// each time it runs.
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TypeConstraint, string>>(new PrintfFormat<FSharpFunc<TypeConstraint, string>, Unit, string, string, TypeConstraint>("%+A")).Invoke(this);
		}
	}

	public abstract partial class TypeReferenceId : IEquatable<TypeReferenceId>, IStructuralEquatable, IComparable<TypeReferenceId>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Case tag 1 pairs a TypeReference with a string. DebuggerTypeProxy sends debugger views
		/// to TypeMemberDebugView, and DebuggerDisplay shows the result of __DebugDisplay() without
		/// quotes.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeMemberDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeMember : TypeReferenceId
		{
			/// <summary>
			/// First payload item, read through Item1 and through TypeMemberDebugView.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly TypeReference item1;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly string item2;

			/// <summary>
			/// The constructor is internal, so only code in this assembly can create the case;
			/// base(1) sets the tag, which must match the 1 in the CompilationMapping attributes
			/// below.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			internal TypeMember(TypeReference item1, string item2) : base(1)
			{
				this.item1 = item1;
				this.item2 = item2;
			}

			/// <summary>
			/// Mappings (1, 0) and (1, 1) mean case 1, fields 0 and 1, in constructor order.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public TypeReference Item1 { [DebuggerNonUserCode] get { return item1; } }
			[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
			public string Item2 { [DebuggerNonUserCode] get { return item2; } }
		}

		/// <summary>
		/// Case tag 2 wraps a list of TypeReference values; its debugger view is TypeListDebugView.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeListDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeList : TypeReferenceId
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<TypeReference> item;

			/// <summary>
			/// Passes tag 2 to the base class; the list reference is stored without copying.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			internal TypeList(FSharpList<TypeReference> item) : base(2)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			public FSharpList<TypeReference> Item { [DebuggerNonUserCode] get { return item; } }
		}

		/// <summary>
		/// Case tag 3 holds a TypeReference followed by a list of TypeReference values, both
		/// readonly.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeGenericIdDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeGenericId : TypeReferenceId
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly TypeReference item1;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<TypeReference> item2;

			/// <summary>
			/// Tag 3 here is matched by the (3, 0) and (3, 1) mappings on Item1 and Item2.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			internal TypeGenericId(TypeReference item1, FSharpList<TypeReference> item2) : base(3)
			{
				this.item1 = item1;
				this.item2 = item2;
			}

			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			public TypeReference Item1 { [DebuggerNonUserCode] get { return item1; } }
			[CompilationMapping(SourceConstructFlags.Field, 3, 1)]
			public FSharpList<TypeReference> Item2 { [DebuggerNonUserCode] get { return item2; } }
		}

		/// <summary>
		/// Case tag 4 holds a list of TypeReference values, the same shape as TypeList but a
		/// different tag, so code must tell the two apart by case and not by payload.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeUnionDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeUnion : TypeReferenceId
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<TypeReference> item;

			/// <summary>
			/// Passes tag 4 to the base class; an empty list is accepted like any other.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			internal TypeUnion(FSharpList<TypeReference> item) : base(4)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			public FSharpList<TypeReference> Item { [DebuggerNonUserCode] get { return item; } }
		}

		/// <summary>
		/// Case tag 5 wraps exactly one TypeReference.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeNullableDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeNullable : TypeReferenceId
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly TypeReference item;

			/// <summary>
			/// Passes tag 5 to the base class, matching the (5, 0) mapping on Item.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			internal TypeNullable(TypeReference item) : base(5)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 5, 0)]
			public TypeReference Item { [DebuggerNonUserCode] get { return item; } }
		}

		/// <summary>
		/// Case tag 6 holds a list of four-part tuples: StorageModifier, string, TypeReference and
		/// bool, in that order.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeTraitDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeTrait : TypeReferenceId
		{
			/// <summary>
			/// Tuple parts are read as Item1 to Item4, so code that builds these tuples and code
			/// that reads them must agree on this fixed order.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> item;

			/// <summary>
			/// Passes tag 6 to the base class; the list of tuples is stored as given.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			internal TypeTrait(FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> item) : base(6)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 6, 0)]
			public FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> Item { [DebuggerNonUserCode] get { return item; } }
		}

		/// <summary>
		/// Case tag 7, the highest case number here, holds a list of TypeReference values plus a
		/// separate single TypeReference.
		/// </summary>
		[Serializable, SpecialName, DebuggerTypeProxy(typeof(TypeFuncDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TypeFunc : TypeReferenceId
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly FSharpList<TypeReference> item1;
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly TypeReference item2;

			/// <summary>
			/// Passes tag 7 to the base class; item1 is the list and item2 the single reference,
			/// matching mappings (7, 0) and (7, 1).
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			internal TypeFunc(FSharpList<TypeReference> item1, TypeReference item2) : base(7)
			{
				this.item1 = item1;
				this.item2 = item2;
			}

			[CompilationMapping(SourceConstructFlags.Field, 7, 0)]
			public FSharpList<TypeReference> Item1 { [DebuggerNonUserCode] get { return item1; } }
			[CompilationMapping(SourceConstructFlags.Field, 7, 1)]
			public TypeReference Item2 { [DebuggerNonUserCode] get { return item2; } }
		}

		/// <summary>
		/// Debugger proxy for the TypeId case, which its (0, 0) mapping places at case 0; it shows
		/// that case's string item.
		/// </summary>
		[SpecialName]
		internal class TypeIdDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeId _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeIdDebugView(TypeId obj)
			{
				_obj = obj;
			}

			/// <summary>
			/// Reads TypeId's internal item field directly, so the proxy depends on that field's
			/// name and type.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			public string Item { [DebuggerNonUserCode] get { return _obj.item; } }
		}

		/// <summary>
		/// Proxy for TypeMember; its properties repeat the (1, 0) and (1, 1) mappings so the
		/// debugger lists both items in order.
		/// </summary>
		[SpecialName]
		internal class TypeMemberDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeMember _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeMemberDebugView(TypeMember obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public TypeReference Item1 { [DebuggerNonUserCode] get { return _obj.item1; } }
			[CompilationMapping(SourceConstructFlags.Field, 1, 1)]
			public string Item2 { [DebuggerNonUserCode] get { return _obj.item2; } }
		}

		/// <summary>
		/// Proxy for TypeList, showing its single list under the (2, 0) mapping.
		/// </summary>
		[SpecialName]
		internal class TypeListDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeList _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeListDebugView(TypeList obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
			public FSharpList<TypeReference> Item { [DebuggerNonUserCode] get { return _obj.item; } }
		}

		/// <summary>
		/// Proxy for TypeGenericId, showing the leading TypeReference and then the list.
		/// </summary>
		[SpecialName]
		internal class TypeGenericIdDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeGenericId _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeGenericIdDebugView(TypeGenericId obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
			public TypeReference Item1 { [DebuggerNonUserCode] get { return _obj.item1; } }
			[CompilationMapping(SourceConstructFlags.Field, 3, 1)]
			public FSharpList<TypeReference> Item2 { [DebuggerNonUserCode] get { return _obj.item2; } }
		}

		/// <summary>
		/// Proxy for TypeUnion; it has the same shape as the TypeList proxy but is bound to tag 4.
		/// </summary>
		[SpecialName]
		internal class TypeUnionDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeUnion _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeUnionDebugView(TypeUnion obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
			public FSharpList<TypeReference> Item { [DebuggerNonUserCode] get { return _obj.item; } }
		}

		/// <summary>
		/// Proxy for TypeNullable, showing its one wrapped TypeReference.
		/// </summary>
		[SpecialName]
		internal class TypeNullableDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeNullable _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeNullableDebugView(TypeNullable obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 5, 0)]
			public TypeReference Item { [DebuggerNonUserCode] get { return _obj.item; } }
		}

		/// <summary>
		/// Proxy for TypeTrait, showing the whole tuple list as a single item.
		/// </summary>
		[SpecialName]
		internal class TypeTraitDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeTrait _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeTraitDebugView(TypeTrait obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 6, 0)]
			public FSharpList<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>> Item { [DebuggerNonUserCode] get { return _obj.item; } }
		}

		/// <summary>
		/// Proxy for TypeFunc, showing the list and then the single TypeReference.
		/// </summary>
		[SpecialName]
		internal class TypeFuncDebugView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal TypeFunc _obj;

			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeReferenceId))]
			[DebuggerNonUserCode]
			public TypeFuncDebugView(TypeFunc obj)
			{
				_obj = obj;
			}

			/// <summary>
			/// These mapping numbers copy those on TypeFunc itself; if a case's fields change, both
			/// the case and its proxy need updating together.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 7, 0)]
			public FSharpList<TypeReference> Item1 { [DebuggerNonUserCode] get { return _obj.item1; } }
			[CompilationMapping(SourceConstructFlags.Field, 7, 1)]
			public TypeReference Item2 { [DebuggerNonUserCode] get { return _obj.item2; } }
		}
	}
}
