/*
 * Models a constraint on a type as a set of cases (_IsAny, IsImplementing carrying a DynamicType,
 * and _IsNullable) told apart by Tag. It gives them value equality, hashing and ordering that look
 * at the tag first and then, for IsImplementing only, at the carried type. The rest of the code is
 * small function objects deriving from FSharpFunc. They wrap Types helpers (typeOfAST, assignable,
 * AreStructurallyEqual, TryUnifyGeneric, set operations, type-parameter substitution) so those
 * helpers can be handed to F# collection functions such as maps, filters, exists and folds. Each
 * stateless one exposes a shared Instance, while those that capture values (a visited set, a
 * member map, an environment, a substitution table) have none and are built per use. traitMember
 * builds a RecordMemberType from a declaration, and eqType starts a structural comparison with a
 * fresh visited set.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static DyScriptCompiler.AST;
using static DyScriptCompiler.Modifiers;

namespace DyScriptCompiler
{
    public static partial class Types
    {
        public abstract partial class ConstraintType : IEquatable<ConstraintType>, System.Collections.IStructuralEquatable, System.IComparable<ConstraintType>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// True only for the IsImplementing case, by a runtime type test; the carried type is
            /// then reachable through Item.
            /// </summary>
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsIsImplementing { [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Runtime.CompilerServices.CompilerGenerated] get { return this is ConstraintType.IsImplementing; } }
            /// <summary>
            /// Every read returns the reference stored in _unique_IsNullable rather than building a
            /// new object, so all callers share one value for this property.
            /// </summary>
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ConstraintType IsNullable
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                [System.Runtime.CompilerServices.CompilerGenerated]
                get
                { return _unique_IsNullable; }
            }
            /// <summary>
            /// Type test for _IsNullable, the case that Tag reports as 2.
            /// </summary>
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsIsNullable { [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Runtime.CompilerServices.CompilerGenerated] get { return this is ConstraintType._IsNullable; } }

            /// <summary>
            /// Case number that ordering, equality and hashing rely on: _IsNullable is 2,
            /// IsImplementing is 1, and any other instance, such as _IsAny, is 0. Changing these
            /// values changes the sort order and the hashes of the payload-free cases.
            /// </summary>
            [System.Runtime.CompilerServices.CompilerGenerated]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                [System.Runtime.CompilerServices.CompilerGenerated]
                get
                { return this is _IsNullable ? 2 : this is IsImplementing ? 1 : 0; }
            }

            /// <summary>
            /// Text the debugger shows for each case through the DebuggerDisplay attributes on the
            /// case classes; it formats this value with F# structured printing.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Runtime.CompilerServices.CompilerGenerated]
            internal System.Object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConstraintType, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// Formats the value with F# %+A structured printing rather than a hand-built string.
            /// </summary>
            public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConstraintType, string>, Microsoft.FSharp.Core.Unit, string, string, ConstraintType>("%+A")).Invoke(this); }
            
            /// <summary>
            /// Orders first by Tag and only then by payload. For example, _IsAny (0) against
            /// _IsNullable (2) returns 0 - 2 = -2, so _IsAny sorts first. Two IsImplementing values
            /// compare their DynamicType items with F#'s generic comparer, and two payload-free
            /// cases with equal tags compare as 0. A null argument sorts before any instance,
            /// giving 1.
            /// </summary>
            public int CompareTo(ConstraintType obj) {
                if (this != null) {
                    if (obj != null) {
                        int i = this.Tag;
                        int j = obj.Tag;
                        if (i == j) {
                            // Tag 1 comes only from IsImplementing, so equal tags with this side
                            // being IsImplementing guarantee that the cast of obj below succeeds.
                            if (this is ConstraintType.IsImplementing) {
                                var i_ = (ConstraintType.IsImplementing)this;
                                var j_ = (ConstraintType.IsImplementing)obj;
                                System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                Types.DynamicType arg00 = i_.item;
                                Types.DynamicType arg10 = j_.item;
                                return arg00.CompareTo(arg10, comparer);
                            }
                            else { return 0; }
                        }
                        else { return i - j; }
                    }
                    else { return 1; }
                }
                else {
                    if (obj != null) { return -1; }
                    else { return 0; }
                }
            }
            
            /// <summary>
            /// Uses a direct cast, so a non-ConstraintType argument throws InvalidCastException;
            /// null casts to null and so compares as 1.
            /// </summary>
            public int CompareTo(System.Object obj) { return this.CompareTo((ConstraintType)obj); }
            
            /// <summary>
            /// Gives the same ordering as the typed CompareTo, except that the DynamicType payloads
            /// are compared with the comparer passed in. This lets the structural comparison of an
            /// enclosing value flow down into the carried type. As in the object overload, a
            /// non-ConstraintType obj makes the cast throw.
            /// </summary>
            public int CompareTo(System.Object obj, System.Collections.IComparer comp) {
                var objTyped = (ConstraintType)obj;
                if (this != null) {
                    if (objTyped != null) {
                        int i = this.Tag;
                        int j = objTyped.Tag;
                        if (i == j) {
                            if (this is ConstraintType.IsImplementing) {
                                var i_ = (ConstraintType.IsImplementing)this;
                                var j_ = (ConstraintType.IsImplementing)objTyped;
                                Types.DynamicType arg00 = i_.item;
                                Types.DynamicType arg10 = j_.item;
                                return arg00.CompareTo(arg10, comp);
                            }
                            else { return 0; }
                        }
                        else { return i - j; }
                    }
                    else { return 1; }
                }
                else {
                    if (objTyped != null) { return -1; }
                    else { return 0; }
                }
            }
            
            /// <summary>
            /// Hash consistent with Equals: each payload-free case hashes to its Tag (0 or 2),
            /// matching the fact that two such values with one tag are always equal. IsImplementing
            /// mixes its item's hash with a seed of 1.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    int hashResult = 0;
                    if (this is ConstraintType.IsImplementing) {
                        var i_ = (ConstraintType.IsImplementing)this;
                        hashResult = 1;
                        // Traced with the seed 1: (1 << 6) + (1 >> 2) = 64 + 0, so the result is
                        // itemHash + 64 - 1640531527; an item hash of 0 would give -1640531463.
                        hashResult = ((i_.item.GetHashCode(comp) + ((hashResult << 6) + (hashResult >> 2))) + -1640531527);
                        return hashResult;
                    }
                    else { return this.Tag; }
                }
                else { return 0; }
            }
            
            /// <summary>
            /// Sealed, so every case hashes through the comparer-taking overload with F#'s generic
            /// equality comparer, keeping GetHashCode in step with Equals(object).
            /// </summary>
            public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
            
            /// <summary>
            /// Two values are equal when their tags match and, for IsImplementing, when the carried
            /// DynamicTypes are equal under comp; payload-free cases with equal tags are always
            /// equal. A null argument never equals an instance.
            /// </summary>
            public bool Equals(ConstraintType obj, System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    if (obj != null) {
                        int i = this.Tag;
                        int j = obj.Tag;
                        if (i == j) {
                            if (this is ConstraintType.IsImplementing) {
                                var i_ = (ConstraintType.IsImplementing)this;
                                var j_ = (ConstraintType.IsImplementing)obj;
                                Types.DynamicType arg00 = i_.item;
                                Types.DynamicType arg10 = j_.item;
                                // comp is passed on so that a custom equality used on an enclosing
                                // structure also governs the carried type.
                                return arg00.Equals(arg10, comp);
                            }
                            else { return true; }
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
                else { return ((object)obj) == null; }
            }
            
            /// <summary>
            /// Uses an as-cast, so unlike CompareTo(object) a null or non-ConstraintType argument
            /// yields false instead of throwing.
            /// </summary>
            public bool Equals(System.Object obj, System.Collections.IEqualityComparer comp) {
                var objTyped = obj as ConstraintType;
                if (objTyped != null) { return this.Equals(objTyped, comp); }
                else { return false; }
            }
            
            /// <summary>
            /// Works like the comparer-taking overload, but the payloads are compared with
            /// DynamicType's own Equals rather than a supplied comparer.
            /// </summary>
            public bool Equals(ConstraintType obj) {
                if (this != null) {
                    if (obj != null) {
                        int i = this.Tag;
                        int j = obj.Tag;
                        if (i == j) {
                            if (this is ConstraintType.IsImplementing) {
                                var i_ = (ConstraintType.IsImplementing)this;
                                var j_ = (ConstraintType.IsImplementing)obj;
                                return i_.item.Equals(j_.item);
                            }
                            else { return true; }
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
                else { return ((object)obj) == null; }
            }
            
            /// <summary>
            /// Sealed so subclasses cannot change equality; it delegates to the typed Equals after
            /// an as-cast and returns false for null or foreign types.
            /// </summary>
            public sealed override bool Equals(System.Object obj) {
                var objTyped = obj as ConstraintType;
                if (objTyped != null) { return this.Equals(objTyped); }
                else { return false; }
            }
        
            /// <summary>
            /// Payload-free case that Tag reports as 0; its constructor is internal, so values can
            /// only be made inside the assembly.
            /// </summary>
            [System.Serializable]
            [System.Diagnostics.DebuggerTypeProxy(typeof(ConstraintType.IsAnyDebugView))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal sealed class _IsAny : ConstraintType
            {
                /// <summary>
                /// DynamicDependency tells the IL trimmer to keep ConstraintType's fields and
                /// properties whenever this constructor is kept, so reflection-based %A printing
                /// can still read them.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConstraintType))]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                internal _IsAny() : base() { }
            }
            
            /// <summary>
            /// The only case that carries data, a DynamicType, which the comparison, hashing and
            /// equality overloads above inspect. Construction is internal, while Item reads the
            /// value publicly.
            /// </summary>
            [System.Serializable]
            [System.Diagnostics.DebuggerTypeProxy(typeof(ConstraintType.IsImplementingDebugView))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class IsImplementing : ConstraintType
            {
                /// <summary>
                /// Read directly by the comparison, hashing and equality code and by
                /// IsImplementingDebugView. Being readonly, the reference is fixed after
                /// construction, which keeps a value's hash stable while it sits in a set or map.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item;
                
                [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConstraintType))]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                internal IsImplementing(Types.DynamicType item) : base() { this.item = item; }
                /// <summary>
                /// Public read-only view of item; the CompilationMapping attribute marks it as
                /// field 0 of union case 1, matching Tag.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public Types.DynamicType Item { [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Runtime.CompilerServices.CompilerGenerated] get { return this.item; } }
            }
            
            /// <summary>
            /// Payload-free case that Tag reports as 2 and IsIsNullable detects.
            /// </summary>
            [System.Serializable]
            [System.Diagnostics.DebuggerTypeProxy(typeof(ConstraintType.IsNullableDebugView))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal sealed class _IsNullable : ConstraintType
            {
                [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConstraintType))]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                internal _IsNullable() : base() { }
            }

            /// <summary>
            /// Debugger proxy for _IsAny; its only field is hidden from the debugger, so the case
            /// shows no members.
            /// </summary>
            [System.Runtime.CompilerServices.CompilerGenerated]
            internal sealed class IsAnyDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal ConstraintType._IsAny _obj;
                
                [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConstraintType))]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public IsAnyDebugView(ConstraintType._IsAny obj) { this._obj = obj; }
                
            }
            
            /// <summary>
            /// Debugger proxy for IsImplementing that surfaces the carried DynamicType as Item
            /// while hiding the wrapped object itself.
            /// </summary>
            [System.Runtime.CompilerServices.CompilerGenerated]
            internal sealed class IsImplementingDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal ConstraintType.IsImplementing _obj;
                
                [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConstraintType))]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public IsImplementingDebugView(ConstraintType.IsImplementing obj) { this._obj = obj; }
                
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public Types.DynamicType Item { [System.Diagnostics.DebuggerNonUserCodeAttribute][System.Runtime.CompilerServices.CompilerGenerated] get { return this._obj.item; } }
            }
            
            /// <summary>
            /// Debugger proxy for _IsNullable; like IsAnyDebugView, it hides its only field, so
            /// nothing is listed under the value.
            /// </summary>
            [System.Runtime.CompilerServices.CompilerGenerated]
            internal sealed class IsNullableDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal ConstraintType._IsNullable _obj;
                
                [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConstraintType))]
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                public IsNullableDebugView(ConstraintType._IsNullable obj) { this._obj = obj; }
                
            }
        }
        
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class TypeReferenceToDyTy : FSharpFunc<TypeReference, DynamicType>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TypeReferenceToDyTy() { }
            
            /// <summary>
            /// Converts a syntax-tree type reference to its DynamicType through typeOfAST on the
            /// reference's typeid; TypeReferenceToDyTyConverter and TypeReferenceToDyTyMapper below
            /// do the same thing.
            /// </summary>
            public override Types.DynamicType Invoke(TypeReference t) { return Types.typeOfAST(t.typeid); }
            
            /// <summary>
            /// The closure holds no state, so one shared object serves every call.
            /// </summary>
            internal static readonly TypeReferenceToDyTy Instance = new TypeReferenceToDyTy();
        }
        
        /// <summary>
        /// Takes a member declaration as a four-item tuple of storage modifier, name, type
        /// reference and method flag. It hands the parts to traitMember in the same order, so a
        /// list of such tuples can be mapped to RecordMemberTypes.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class TraitMemberFactory : FSharpFunc<Tuple<StorageModifier, string, TypeReference, bool>, RecordMemberType>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TraitMemberFactory() { }
            
            public override Types.RecordMemberType Invoke(Tuple<StorageModifier, string, TypeReference, bool> tupledArg) {
                StorageModifier modifier = tupledArg.Item1;
                string name = tupledArg.Item2;
                TypeReference typeReference = tupledArg.Item3;
                bool flag = tupledArg.Item4;
                return Types.traitMember(modifier, name, typeReference, flag);
            }
            
            internal static readonly TraitMemberFactory Instance = new TraitMemberFactory();
        }
        
        /// <summary>
        /// Same conversion as TypeReferenceToDyTy, with its own shared instance.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class TypeReferenceToDyTyConverter : FSharpFunc<TypeReference, DynamicType>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TypeReferenceToDyTyConverter() { }
            
            public override Types.DynamicType Invoke(TypeReference x) { return Types.typeOfAST(x.typeid); }
            
            internal static readonly TypeReferenceToDyTyConverter Instance = new TypeReferenceToDyTyConverter();
        }
        
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class TypeReferenceToDyTyMapper : FSharpFunc<TypeReference, DynamicType>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TypeReferenceToDyTyMapper() { }
            
            public override Types.DynamicType Invoke(TypeReference t) { return Types.typeOfAST(t.typeid); }
            
            internal static readonly TypeReferenceToDyTyMapper Instance = new TypeReferenceToDyTyMapper();
        }
        
        /// <summary>
        /// Integer product in F#'s two-argument function shape; for example, folding [2; 3; 4]
        /// starting from 1 would give 24.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class IntMultiplier : OptimizedClosures.FSharpFunc<int, int, int>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IntMultiplier() { }
            
            public override int Invoke(int x, int y) { return x * y; }
            
            internal static readonly IntMultiplier Instance = new IntMultiplier();
        }
        
        /// <summary>
        /// Wraps typeHash so a DynamicType's hash can be computed inside F# higher-order calls,
        /// such as mapping a list of types to ints.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class DyTyHasher : FSharpFunc<DynamicType, int>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DyTyHasher() { }
            
            public override int Invoke(DynamicType ty) { return Types.typeHash(ty); }
            
            internal static readonly DyTyHasher Instance = new DyTyHasher();
        }
        
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class DyTyTagFilter : FSharpFunc<DynamicType, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DyTyTagFilter() { }
            
            /// <summary>
            /// Keeps every DynamicType that is not a UnionType.
            /// </summary>
            public override bool Invoke(DynamicType x) { return x.Tag != Types.DynamicType.Tags.UnionType; }
            
            internal static readonly DyTyTagFilter Instance = new DyTyTagFilter();
        }
        
        /// <summary>
        /// Closure for one structural comparison against a fixed left-hand type x;
        /// AnyStructurallyEqualCheck builds one of these on each invocation.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class StructurallyEqualCheck : FSharpFunc<DynamicType, bool>
        {
            /// <summary>
            /// The visited set is shared across calls and holds the hashes of the unions on the
            /// current comparison path.
            /// </summary>
            public HashSet<int> visited;
            
            /// <summary>
            /// Left-hand operand of the comparison this closure runs; the argument to Invoke is the
            /// right-hand one.
            /// </summary>
            public Types.DynamicType x;
            
            /// <summary>
            /// Stores the given set reference, so anything added to it during one comparison is
            /// seen by every other closure holding the same set.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StructurallyEqualCheck(HashSet<int> visited, Types.DynamicType x) {
                this.visited = visited;
                this.x = x;
            }
            
            /// <summary>
            /// Tests whether the captured x is structurally equal to y, passing the shared visited
            /// set to AreStructurallyEqual.
            /// </summary>
            public override bool Invoke(DynamicType y) { return Types.AreStructurallyEqual(this.x, y, this.visited); }
        }
        
        /// <summary>
        /// Tests membership by structural equality rather than by the set's own ordering-based
        /// equality: a type counts as present if AreStructurallyEqual matches it against some
        /// element.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class AnyStructurallyEqualCheck : FSharpFunc<DynamicType, bool>
        {
            /// <summary>
            /// Visited set handed unchanged to every StructurallyEqualCheck this closure creates.
            /// </summary>
            public HashSet<int> visited;
            
            /// <summary>
            /// Candidate types searched by Invoke.
            /// </summary>
            public FSharpSet<Types.DynamicType> elements;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AnyStructurallyEqualCheck(HashSet<int> visited, FSharpSet<Types.DynamicType> elements) {
                this.visited = visited;
                this.elements = elements;
            }
            
            /// <summary>
            /// True if x is structurally equal to any element of the set; an empty set yields false.
            /// All checks share one visited set.
            /// </summary>
            public override bool Invoke(DynamicType x) { return SetModule.Exists(new StructurallyEqualCheck(this.visited, x), this.elements); }
        }
        
        /// <summary>
        /// Tupled adapter for assignable, passing the first item as the first argument and the
        /// second as the second. A list of pairs, for instance from zipping two lists, can then be
        /// checked with one forall.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class AssignabilityCheck : FSharpFunc<Tuple<DynamicType, DynamicType>, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AssignabilityCheck() { }
            
            public override bool Invoke(Tuple<DynamicType, DynamicType> tupledArg) {
                DynamicType left = tupledArg.Item1;
                DynamicType right = tupledArg.Item2;
                return Types.assignable(left, right);
            }
            
            internal static readonly AssignabilityCheck Instance = new AssignabilityCheck();
        }
        
        /// <summary>
        /// Fold step that registers one constrained type parameter in a generic environment keyed
        /// by its identifier. Each entry pairs the constraint with a mutable cell that starts
        /// empty.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class AddConstrainedTypeToEnv : OptimizedClosures.FSharpFunc<FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>, ConstrainedType, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal AddConstrainedTypeToEnv() { }
            
            public override FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>> Invoke(FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>> m, ConstrainedType constrained) {
                string name = constrained.identifier;
                // null is F#'s representation of None, so the cell starts unresolved; creating it
                // inside each call gives every entry its own cell instead of one shared between
                // parameters.
                FSharpRef<FSharpOption<DynamicType>> resolution = new FSharpRef<FSharpOption<DynamicType>>(null);
                Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>> entry = new Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>(constrained, resolution);
                // FSharpMap.Add returns a new map and replaces any existing binding. If two
                // constraints share an identifier, the later one in the fold wins and the earlier
                // cell is dropped.
                return m.Add(name, entry);
            }
            
            internal static readonly AddConstrainedTypeToEnv Instance = new AddConstrainedTypeToEnv();
        }
        
        /// <summary>
        /// One step of a fold that unifies pairs of types while threading a (success flag, generic
        /// environment) state; it runs TryUnifyGeneric only while the flag is true.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class UnifyPairWithEnv : FSharpFunc<Tuple<DynamicType, DynamicType>, Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>>>
        {
            public bool checkFlag;
            
            public FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>> genv;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnifyPairWithEnv(bool checkFlag, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>> genv) {
                this.checkFlag = checkFlag;
                this.genv = genv;
            }
            
            /// <summary>
            /// Short-circuits once a previous pair has failed: later pairs are not examined, and
            /// the state passes on unchanged. Trace: state (true, env0) meets a failing pair and
            /// TryUnifyGeneric returns (false, env1); every later call then returns (false, env1)
            /// as it is.
            /// </summary>
            public override Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>> Invoke(Tuple<DynamicType, DynamicType> tupledArg) {
                DynamicType left = tupledArg.Item1;
                DynamicType right = tupledArg.Item2;
                return this.checkFlag ? Types.TryUnifyGeneric(left, right, this.genv) : new Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>>(this.checkFlag, this.genv);
            }
        }
        
        /// <summary>
        /// Curried form of the unification step: given the current (flag, environment) state, it
        /// returns the function that processes the next pair, which is the state, then element,
        /// then new state shape F# folds expect.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class UnifierStateFactory : FSharpFunc<Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>>, FSharpFunc<Tuple<DynamicType, DynamicType>, Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>>>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnifierStateFactory() { }
            
            public override FSharpFunc<Tuple<DynamicType, DynamicType>, Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>>> Invoke(Tuple<bool, FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>>> tupledArg) {
                bool x = tupledArg.Item1;
                FSharpMap<string, Tuple<ConstrainedType, FSharpRef<FSharpOption<DynamicType>>>> y = tupledArg.Item2;
                return new UnifyPairWithEnv(x, y);
            }
            
            internal static readonly UnifierStateFactory Instance = new UnifierStateFactory();
        }
        
        /// <summary>
        /// Projects a member to its name, type and mutability, dropping isMethod; this is the tuple
        /// shape MemberCompatibilityChecker takes for a wanted member.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class RecordMemberToTuple : FSharpFunc<RecordMemberType, Tuple<string, DynamicType, bool>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RecordMemberToTuple() { }
            
            public override Tuple<string, DynamicType, bool> Invoke(RecordMemberType m) { return new Tuple<string, DynamicType, bool>(m.name, m.TypeInfo, m.Mutable); }
            
            internal static readonly RecordMemberToTuple Instance = new RecordMemberToTuple();
        }
        
        /// <summary>
        /// Fold step building a name-keyed map of member type and mutability; as with
        /// FSharpMap.Add, a later member with the same name replaces an earlier one.
        /// </summary>
        [System.Runtime.CompilerServices.CompilerGenerated]
        [System.Serializable]
        internal sealed class RecordMemberMapAdder : OptimizedClosures.FSharpFunc<FSharpMap<string, Tuple<DynamicType, bool>>, RecordMemberType, FSharpMap<string, Tuple<DynamicType, bool>>>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RecordMemberMapAdder() { }
            
            public override FSharpMap<string, Tuple<DynamicType, bool>> Invoke(FSharpMap<string, Tuple<DynamicType, bool>> acc, RecordMemberType m) {
                string name = m.name;
                DynamicType memberType = m.TypeInfo;
                bool flag = m.Mutable;
                Tuple<DynamicType, bool> entry = new Tuple<DynamicType, bool>(memberType, flag);
                return acc.Add(name, entry);
            }
            
            internal static readonly RecordMemberMapAdder Instance = new RecordMemberMapAdder();
        }
            /// <summary>
        /// A trait or record member built from its declaration: the storage modifier's tag 1
        /// (mutable) sets the mutable flag, and the last item is the method flag.
        /// </summary>
        public static RecordMemberType traitMember(StorageModifier modifier, string name, TypeReference typeReference, bool isMethod)
        {
            // Any storage modifier tag other than 1 yields an immutable member; the type is
            // resolved through typeOfAST, just as the TypeReference converters above do.
            return new RecordMemberType(name, Types.typeOfAST(typeReference.typeid), modifier.Tag == 1, isMethod);
        }

        /// <summary>
        /// Equality of two types as assignable falls back to it: records and traits by name,
        /// unions member by member, the rest structurally.
        /// </summary>
        public static bool eqType(DynamicType expected, DynamicType actual)
        {
            // A fresh visited set per call means each top-level comparison starts with nothing
            // marked, while the closures above pass this same set along to every nested check.
            return Types.AreStructurallyEqual(expected, actual, new HashSet<int>());
        }

        /// <summary>
        /// Checks one wanted member against a captured, name-keyed map of (type, mutable flag)
        /// entries.
        /// </summary>
        [System.Serializable]
        internal sealed class MemberCompatibilityChecker : FSharpFunc<Tuple<string, DynamicType, bool>, bool>
        {
            public FSharpMap<string, Tuple<DynamicType, bool>> members;

            internal MemberCompatibilityChecker(FSharpMap<string, Tuple<DynamicType, bool>> members) { this.members = members; }

            /// <summary>
            /// The wanted member must be present with an assignable type, and mutable where the
            /// wanted one is.
            /// </summary>
            public override bool Invoke(Tuple<string, DynamicType, bool> wanted)
            {
                // TryFind returns None, represented as null, when the name is absent; the null
                // test on the next line relies on this before reading Value.
                FSharpOption<Tuple<DynamicType, bool>> found = MapModule.TryFind(wanted.Item1, this.members);
                // The wanted type goes first to assignable and the found type second. Example:
                // wanted ("x", T, true) against x mapped to (T2, false) fails even when the types
                // pass assignable, because a mutable requirement cannot be met by an immutable
                // member. A wanted flag of false accepts either.
                return found != null && Types.assignable(wanted.Item2, found.Value.Item1) && (!wanted.Item3 || found.Value.Item2);
            }
        }

        /// <summary>
        /// Identity on bool, for reducing a list of already-computed flags with forall or exists.
        /// </summary>
        [System.Serializable]
        internal sealed class IdentityBoolFunction : FSharpFunc<bool, bool>
        {
            public override bool Invoke(bool x) { return x; }

            internal static readonly IdentityBoolFunction Instance = new IdentityBoolFunction();
        }

        /// <summary>
        /// Keeps the expected types to which the captured actual type is assignable; the filtered
        /// element goes first to assignable.
        /// </summary>
        [System.Serializable]
        internal sealed class AssignableFromFilter : FSharpFunc<DynamicType, bool>
        {
            public DynamicType actual;

            internal AssignableFromFilter(DynamicType actual) { this.actual = actual; }

            public override bool Invoke(DynamicType expected) { return Types.assignable(expected, this.actual); }
        }

        /// <summary>
        /// Predicate form of IsIsAny, for use with exists or forall over a list of constraints.
        /// </summary>
        [System.Serializable]
        internal sealed class IsAnyConstraintCheck : FSharpFunc<ConstraintType, bool>
        {
            public override bool Invoke(ConstraintType c) { return c.IsIsAny; }

            internal static readonly IsAnyConstraintCheck Instance = new IsAnyConstraintCheck();
        }

        /// <summary>
        /// Reads the identifier, the same key AddConstrainedTypeToEnv uses for the generic
        /// environment.
        /// </summary>
        [System.Serializable]
        internal sealed class ConstrainedTypeNameSelector : FSharpFunc<ConstrainedType, string>
        {
            public override string Invoke(ConstrainedType c) { return c.identifier; }

            internal static readonly ConstrainedTypeNameSelector Instance = new ConstrainedTypeNameSelector();
        }

        /// <summary>
        /// Short name of a type via nameOfType; QualifiedTypeNameProjection below is the
        /// qualifiedNameOfType counterpart.
        /// </summary>
        [System.Serializable]
        internal sealed class TypeNameProjection : FSharpFunc<DynamicType, string>
        {
            public override string Invoke(DynamicType t) { return Types.nameOfType(t); }

            internal static readonly TypeNameProjection Instance = new TypeNameProjection();
        }

        [System.Serializable]
        internal sealed class QualifiedTypeNameProjection : FSharpFunc<DynamicType, string>
        {
            public override string Invoke(DynamicType t) { return Types.qualifiedNameOfType(t); }

            internal static readonly QualifiedTypeNameProjection Instance = new QualifiedTypeNameProjection();
        }

        [System.Serializable]
        internal sealed class RecordMemberNameSelector : FSharpFunc<RecordMemberType, string>
        {
            public override string Invoke(RecordMemberType m) { return m.name; }

            internal static readonly RecordMemberNameSelector Instance = new RecordMemberNameSelector();
        }

        /// <summary>
        /// Captures the type environment and the complex trait type once, so ResolveComplexTrait
        /// can be mapped over a list of traits. Each result is whatever that call returns, with
        /// None represented as null.
        /// </summary>
        [System.Serializable]
        internal sealed class ComplexTraitResolver : FSharpFunc<ComplexTrait, FSharpOption<TraitTy>>
        {
            public FSharpMap<string, DynamicType> tenv;

            public ComplexTraitTy ct;

            internal ComplexTraitResolver(FSharpMap<string, DynamicType> tenv, ComplexTraitTy ct)
            {
                this.tenv = tenv;
                this.ct = ct;
            }

            public override FSharpOption<TraitTy> Invoke(ComplexTrait trait) { return Types.ResolveComplexTrait(this.tenv, this.ct, trait); }
        }

        /// <summary>
        /// True for None, which F# represents as null, so unresolved entries among
        /// ResolveComplexTrait results can be found or counted.
        /// </summary>
        [System.Serializable]
        internal sealed class IsNoneTraitOption : FSharpFunc<FSharpOption<TraitTy>, bool>
        {
            public override bool Invoke(FSharpOption<TraitTy> t) { return t == null; }

            internal static readonly IsNoneTraitOption Instance = new IsNoneTraitOption();
        }

        /// <summary>
        /// Precondition: call only on Some. Reading Value through a null None reference throws
        /// NullReferenceException, so None entries must be excluded first, for instance with
        /// IsNoneTraitOption.
        /// </summary>
        [System.Serializable]
        internal sealed class TraitOptionValueGetter : FSharpFunc<FSharpOption<TraitTy>, TraitTy>
        {
            public override TraitTy Invoke(FSharpOption<TraitTy> t) { return t.Value; }

            internal static readonly TraitOptionValueGetter Instance = new TraitOptionValueGetter();
        }

        /// <summary>
        /// Turns a trait's member list into a set, so members that compare equal collapse into one,
        /// and the result can be combined by the set reducers below.
        /// </summary>
        [System.Serializable]
        internal sealed class TraitMemberSetSelector : FSharpFunc<TraitTy, FSharpSet<RecordMemberType>>
        {
            public override FSharpSet<RecordMemberType> Invoke(TraitTy t) { return SetModule.OfList(t.MemberTypes); }

            internal static readonly TraitMemberSetSelector Instance = new TraitMemberSetSelector();
        }

        /// <summary>
        /// Combines member sets by union; folding {a}, {b} and {a} gives {a, b}.
        /// </summary>
        [System.Serializable]
        internal sealed class SetUnionReducer : OptimizedClosures.FSharpFunc<FSharpSet<RecordMemberType>, FSharpSet<RecordMemberType>, FSharpSet<RecordMemberType>>
        {
            public override FSharpSet<RecordMemberType> Invoke(FSharpSet<RecordMemberType> a, FSharpSet<RecordMemberType> b) { return SetModule.Union(a, b); }

            internal static readonly SetUnionReducer Instance = new SetUnionReducer();
        }

        /// <summary>
        /// Intersection reducer: folding {a, b} with {b, c} leaves {b}.
        /// </summary>
        [System.Serializable]
        internal sealed class SetIntersectReducer : OptimizedClosures.FSharpFunc<FSharpSet<RecordMemberType>, FSharpSet<RecordMemberType>, FSharpSet<RecordMemberType>>
        {
            public override FSharpSet<RecordMemberType> Invoke(FSharpSet<RecordMemberType> a, FSharpSet<RecordMemberType> b) { return SetModule.Intersect(a, b); }

            internal static readonly SetIntersectReducer Instance = new SetIntersectReducer();
        }

        /// <summary>
        /// Order matters: the result is a minus b, so {a, b} then {b} gives {a}, while the reverse
        /// order gives the empty set.
        /// </summary>
        [System.Serializable]
        internal sealed class SetDifferenceReducer : OptimizedClosures.FSharpFunc<FSharpSet<RecordMemberType>, FSharpSet<RecordMemberType>, FSharpSet<RecordMemberType>>
        {
            public override FSharpSet<RecordMemberType> Invoke(FSharpSet<RecordMemberType> a, FSharpSet<RecordMemberType> b) { return SetModule.Difference(a, b); }

            internal static readonly SetDifferenceReducer Instance = new SetDifferenceReducer();
        }

        /// <summary>
        /// Generic fold step adding one item to an F# set; adding an item already present leaves
        /// the set as it was. Each closed type SetAddReducer&lt;T&gt; gets its own static Instance.
        /// </summary>
        [System.Serializable]
        internal sealed class SetAddReducer<T> : OptimizedClosures.FSharpFunc<FSharpSet<T>, T, FSharpSet<T>>
        {
            public override FSharpSet<T> Invoke(FSharpSet<T> set, T item) { return set.Add(item); }

            internal static readonly SetAddReducer<T> Instance = new SetAddReducer<T>();
        }

        /// <summary>
        /// Maps a type through substituteGenericTypeParameter with a fixed table from
        /// type-parameter names to types, for use over lists of types.
        /// </summary>
        [System.Serializable]
        internal sealed class TypeParameterSubstitution : FSharpFunc<DynamicType, DynamicType>
        {
            public FSharpMap<string, DynamicType> typeParams;

            internal TypeParameterSubstitution(FSharpMap<string, DynamicType> typeParams) { this.typeParams = typeParams; }

            public override DynamicType Invoke(DynamicType t) { return Types.substituteGenericTypeParameter(this.typeParams, t); }
        }

        /// <summary>
        /// Rebuilds a member with its type substituted through the captured parameter table,
        /// keeping its name, mutability and method flag.
        /// </summary>
        [System.Serializable]
        internal sealed class RecordMemberTypeSubstitution : FSharpFunc<RecordMemberType, RecordMemberType>
        {
            public FSharpMap<string, DynamicType> typeParams;

            internal RecordMemberTypeSubstitution(FSharpMap<string, DynamicType> typeParams) { this.typeParams = typeParams; }

            public override RecordMemberType Invoke(RecordMemberType m)
            {
                // A new RecordMemberType is built rather than changing m, so the original member
                // is left as it was for other holders of it.
                return new RecordMemberType(m.name, Types.substituteGenericTypeParameter(this.typeParams, m.TypeInfo), m.Mutable, m.isMethod);
            }
        }
    }
}
