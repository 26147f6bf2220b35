/*
 * Defines the case classes numbered 15 to 27 of DynamicType, plus debugger views for cases 15 to
 * 21. Each case passes its fixed number to the base DynamicType constructor and keeps its payload
 * in readonly fields. Those fields are set once by an internal constructor and read through
 * get-only Item properties. Each property's CompilationMapping repeats the case number and adds
 * the field's position. Several payloads are themselves DynamicType values, so List, Table,
 * Nullable, UnionType and TupleType let one type nest inside another to any depth. Equality
 * through object.Equals is sealed at the base, so every case shares one path into the typed
 * Equals(DynamicType).
 */
namespace DyScriptCompiler
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;

    public static partial class Types
    {
        public partial class DynamicType : IEquatable<DynamicType>, IStructuralEquatable, IComparable<DynamicType>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Sealed, so no case class below can replace this override, and all cases reach
            /// equality the same way. The as cast gives null both for a null obj and for an object
            /// of any other type, and either way the result is false without calling the typed
            /// overload.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var a = obj as DynamicType;
                if (a != null)
                {
                    // Since a is statically typed DynamicType, overload resolution picks
                    // Equals(DynamicType), the IEquatable<DynamicType> member, rather than calling
                    // this method again.
                    return this.Equals(a);
                }
                return false;
            }

            /// <summary>
            /// Case 15, carrying one RecordTy. The debugger shows the string from __DebugDisplay()
            /// without quotes (nq) and expands the value through RecordDebugProxy. Serializable
            /// lets serializers that honour the attribute accept instances.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(RecordDebugProxy))]
            public class Record : DynamicType
            {
                /// <summary>
                /// Hidden from debugger windows because the proxy's Item already shows it. It is
                /// internal so the proxy class can read it directly, and readonly so it cannot
                /// change after construction.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly RecordTy item;

                /// <summary>
                /// DynamicDependency asks the trimmer to keep the public and non-public fields and
                /// properties of DynamicType whenever this constructor is kept, so reflection over
                /// a case still finds them after trimming. Internal, so code outside this assembly
                /// cannot build a Record directly; 15 goes to the base constructor and must stay
                /// equal to the 15 in the CompilationMapping on Item.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Record(RecordTy item) : base(15)
                {
                    // Stored as given; Item hands back this same reference.
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping(UnionCase, 15, 0) tells FSharp.Core reflection that this
                /// property is field 0 of case 15, which is how tools reading the union find the
                /// case's fields and their order.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 15, 0)]
                [DebuggerNonUserCode]
                public RecordTy Item
                {
                    // DebuggerNonUserCode on the getter lets the debugger step over it by default.
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 16, carrying a TraitTy; built exactly like Record, differing only in payload
            /// type, case number and proxy.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TraitDebugProxy))]
            public class Trait : DynamicType
            {
                /// <summary>
                /// Hidden in the debugger so the value shows once, through TraitDebugProxy.Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TraitTy item;

                /// <summary>
                /// Passes 16 to the base; this number and the 16 in the CompilationMapping on Item
                /// both identify this case and have to agree.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Trait(TraitTy item) : base(16)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 16.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 16, 0)]
                [DebuggerNonUserCode]
                public TraitTy Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 17, carrying a ComplexTraitTy, with ComplexTraitDebugProxy as its debugger
            /// view.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ComplexTraitDebugProxy))]
            public class ComplexTrait : DynamicType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ComplexTraitTy item;

                /// <summary>
                /// 17 goes to the base constructor and matches the case number in the mapping on
                /// Item.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal ComplexTrait(ComplexTraitTy item) : base(17)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 17.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 17, 0)]
                [DebuggerNonUserCode]
                public ComplexTraitTy Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 18, carrying a FunType, with FuncDebugProxy as its debugger view.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(FuncDebugProxy))]
            public class Func : DynamicType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FunType item;

                /// <summary>
                /// Passes 18 to the base; internal like the other case constructors.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Func(FunType item) : base(18)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 18.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 18, 0)]
                [DebuggerNonUserCode]
                public FunType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 19, carrying an EnumType. Inside DynamicType the bare name Enum now resolves to
            /// this nested class, so code in this scope that means the framework type has to write
            /// System.Enum.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(EnumDebugProxy))]
            public class Enum : DynamicType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EnumType item;

                /// <summary>
                /// Passes 19 to the base, matching the mapping on Item.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Enum(EnumType item) : base(19)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 19.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 19, 0)]
                [DebuggerNonUserCode]
                public EnumType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 20, whose payload is another DynamicType, so lists nest: a list of lists is a
            /// List whose Item is itself a List.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ListDebugProxy))]
            public class List : DynamicType
            {
                /// <summary>
                /// The element type; readonly, so an existing List never changes its element type.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DynamicType item;

                /// <summary>
                /// Passes 20 to the base.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal List(DynamicType item) : base(20)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 20.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 20, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 21, the only case here with two payloads, both DynamicType. Its Item properties
            /// share the case number and carry field positions 0 and 1, so reflection reads item1
            /// before item2.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TableDebugProxy))]
            public class Table : DynamicType
            {
                /// <summary>
                /// First payload, exposed as Item1 and mapped to position 0.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DynamicType item1;

                /// <summary>
                /// Second payload, exposed as Item2 and mapped to position 1.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DynamicType item2;

                /// <summary>
                /// Passes 21 to the base; the argument order item1, item2 matches the field
                /// positions 0 and 1.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Table(DynamicType item1, DynamicType item2) : base(21)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                /// <summary>
                /// Position 0 of case 21.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 21, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }

                /// <summary>
                /// Position 1 of case 21; changing either index would swap how reflection orders
                /// the two fields.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 21, 1)]
                [DebuggerNonUserCode]
                public DynamicType Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }

            /// <summary>
            /// Case 22, wrapping one DynamicType. Inside DynamicType the bare name Nullable
            /// resolves to this class rather than System.Nullable, so framework uses in this scope
            /// need the full name.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(NullableCase))]
            public class Nullable : DynamicType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DynamicType item;

                /// <summary>
                /// Passes 22 to the base.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Nullable(DynamicType item) : base(22)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 22.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 22, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 23, whose payload is an FSharpSet of DynamicType. The set keeps its elements
            /// ordered by comparison and holds each only once, so it depends on the IComparable
            /// implementation DynamicType declares. Two members that compare equal count as one
            /// element.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(UnionCase))]
            public class UnionType : DynamicType
            {
                /// <summary>
                /// Immutable set; adding a member means building a new set and a new UnionType.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpSet<DynamicType> item;

                /// <summary>
                /// Passes 23 to the base.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal UnionType(FSharpSet<DynamicType> item) : base(23)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 23; the set is returned as held.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 23, 0)]
                [DebuggerNonUserCode]
                public FSharpSet<DynamicType> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 24, carrying an immutable FSharpList of DynamicType. Unlike UnionType, it keeps
            /// element order and duplicates, so (a, b) and (b, a) are different lists.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TupleCase))]
            public class TupleType : DynamicType
            {
                /// <summary>
                /// Element types in tuple order.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<DynamicType> item;

                /// <summary>
                /// Passes 24 to the base.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal TupleType(FSharpList<DynamicType> item) : base(24)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 24.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 24, 0)]
                [DebuggerNonUserCode]
                public FSharpList<DynamicType> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 25, carrying a DeferredType, with DeferredCase as its debugger view.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(DeferredCase))]
            public class Deferred : DynamicType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DeferredType item;

                /// <summary>
                /// Passes 25 to the base.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Deferred(DeferredType item) : base(25)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 25.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 25, 0)]
                [DebuggerNonUserCode]
                public DeferredType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 26 holds an FSharpRef, a mutable reference cell. The field is readonly, but the
            /// cell's contents can be replaced later, and every holder of the same cell sees the
            /// new contents.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(PendingCase))]
            public class Pending : DynamicType
            {
                /// <summary>
                /// Readonly fixes only which cell is held, not the PendingType inside it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpRef<PendingType> item;

                /// <summary>
                /// Passes 26 to the base; the cell is stored as given, so whoever created it can
                /// still change its contents.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Pending(FSharpRef<PendingType> item) : base(26)
                {
                    this.item = item;
                }

                /// <summary>
                /// Returns the cell itself, not its current contents; read its contents at the time
                /// they are needed rather than copying them once.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 26, 0)]
                [DebuggerNonUserCode]
                public FSharpRef<PendingType> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 27, carrying a plain string, with GenericCase as its debugger view.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(GenericCase))]
            public class Generic : DynamicType
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                /// <summary>
                /// Passes 27 to the base, the highest number in this set of cases.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                internal Generic(string item) : base(27)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 27.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 27, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for Record. The debugger constructs it with the Record being inspected
            /// and lists this class's public members in place of the case's own.
            /// </summary>
            [SpecialName]
            internal class RecordDebugProxy
            {
                /// <summary>
                /// The inspected case; hidden so the view shows only Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Types.DynamicType.Record _obj;

                /// <summary>
                /// The debugger finds this constructor by its single parameter of the proxied type,
                /// so the parameter must keep matching the type that names this proxy.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                public RecordDebugProxy(Types.DynamicType.Record obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Reads the case's internal field directly; carries the same mapping as
                /// Record.Item, case 15 field 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 15, 0)]
                [DebuggerNonUserCode]
                public RecordTy Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for Trait, same shape as RecordDebugProxy.
            /// </summary>
            [SpecialName]
            internal class TraitDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Types.DynamicType.Trait _obj;

                /// <summary>
                /// Takes the Trait being inspected; the parameter type must match the case that
                /// names this proxy.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                public TraitDebugProxy(Types.DynamicType.Trait obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Mirrors Trait.Item, case 16 field 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 16, 0)]
                [DebuggerNonUserCode]
                public TraitTy Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for ComplexTrait.
            /// </summary>
            [SpecialName]
            internal class ComplexTraitDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Types.DynamicType.ComplexTrait _obj;

                /// <summary>
                /// Takes the ComplexTrait being inspected.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                public ComplexTraitDebugProxy(Types.DynamicType.ComplexTrait obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Mirrors ComplexTrait.Item, case 17 field 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 17, 0)]
                [DebuggerNonUserCode]
                public ComplexTraitTy Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for Func.
            /// </summary>
            [SpecialName]
            internal class FuncDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Types.DynamicType.Func _obj;

                /// <summary>
                /// Takes the Func being inspected.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                public FuncDebugProxy(Types.DynamicType.Func obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Mirrors Func.Item, case 18 field 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 18, 0)]
                [DebuggerNonUserCode]
                public FunType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for Enum.
            /// </summary>
            [SpecialName]
            internal class EnumDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Types.DynamicType.Enum _obj;

                /// <summary>
                /// Takes the Enum case being inspected; here Enum is the nested case, not
                /// System.Enum.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                public EnumDebugProxy(Types.DynamicType.Enum obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Mirrors Enum.Item, case 19 field 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 19, 0)]
                [DebuggerNonUserCode]
                public EnumType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for List; expanding Item shows the element type, itself shown through
            /// its own case's view.
            /// </summary>
            [SpecialName]
            internal class ListDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Types.DynamicType.List _obj;

                /// <summary>
                /// Takes the List being inspected.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                public ListDebugProxy(Types.DynamicType.List obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Mirrors List.Item, case 20 field 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 20, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger view for Table, the only view here with two members, shown in the order
            /// Item1 then Item2.
            /// </summary>
            [SpecialName]
            internal class TableDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Types.DynamicType.Table _obj;

                /// <summary>
                /// Takes the Table being inspected.
                /// </summary>
                [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DynamicType))]
                [DebuggerNonUserCode]
                public TableDebugProxy(Types.DynamicType.Table obj)
                {
                    this._obj = obj;
                }

                /// <summary>
                /// Mirrors Table.Item1, case 21 position 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 21, 0)]
                [DebuggerNonUserCode]
                public DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }

                /// <summary>
                /// Mirrors Table.Item2, case 21 position 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 21, 1)]
                [DebuggerNonUserCode]
                public DynamicType Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }
            }
        }
    }
}
