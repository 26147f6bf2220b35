/*
 * Defines two syntax-tree shapes used by the compiler. RecordMember is a two-case union: a record
 * field (storage modifier, name, type reference, flag) or a record method (a function
 * declaration). RecordDeclaration gets value equality, ordering and hashing over its name, scope,
 * type constraints and member list, and TraitDeclaration is an immutable-by-interface record
 * holding a trait's name, scope, constraints and members. Equality, hashing and comparison are
 * structural: they dispatch on the union case first and then compare stored values field by field.
 * Nested member lists use FSharp.Core list equality and comparison.
 */
namespace DyScriptCompiler;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class AST
{
    /// <summary>
    /// Union of the two member kinds a record body can hold. The constructor is internal, so the
    /// only subclasses are RecordField and RecordMethod. Outside code builds instances through
    /// NewRecordField and NewRecordMethod and tells them apart with Tag or the Is properties.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class RecordMember : System.IEquatable<RecordMember>, IStructuralEquatable, System.IComparable<RecordMember>, System.IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case 0 of the union: a data field of a record with a storage modifier, a name, a
        /// declared type and a boolean flag.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(RecordMember.RecordFieldDebugView))] 
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class RecordField : RecordMember 
        {
            /// <summary>
            /// The four case values sit in readonly fields that only the constructor sets, so an
            /// instance never changes after creation. The debugger hides them and shows the Item
            /// properties through RecordFieldDebugView instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Modifiers.StorageModifier item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AST.TypeReference item3;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool item4;

            /// <summary>
            /// Internal, so code outside the assembly must go through NewRecordField, which returns
            /// the value typed as the base RecordMember.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordMember))]
            [DebuggerNonUserCode]
            internal RecordField(Modifiers.StorageModifier item1, string item2, AST.TypeReference item3, bool item4) 
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
                this.item4 = item4;
            }

            /// <summary>
            /// The mapping attributes number this union case 0 and this field 0. The following
            /// properties carry field indexes 1, 2 and 3 in declaration order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Modifiers.StorageModifier Item1 
            {
                [DebuggerNonUserCode]
                get { return item1; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public string Item2 
            {
                [DebuggerNonUserCode]
                get { return item2; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            [DebuggerNonUserCode]
            public AST.TypeReference Item3 
            {
                [DebuggerNonUserCode]
                get { return item3; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
            [DebuggerNonUserCode]
            public bool Item4 
            {
                [DebuggerNonUserCode]
                get { return item4; }
            }
        }

        /// <summary>
        /// Case 1 of the union: a method declared inside a record, wrapping a single function
        /// declaration.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(RecordMember.RecordMethodDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class RecordMethod : RecordMember {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AST.FunctionDeclaration item;

            /// <summary>
            /// Internal for the same reason as the RecordField constructor; outside code uses
            /// NewRecordMethod.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordMember))]
            [DebuggerNonUserCode]
            internal RecordMethod(AST.FunctionDeclaration item) 
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public AST.FunctionDeclaration Item 
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Internal so no code outside the assembly can add a third case, which Tag, GetHashCode
        /// and Equals rely on when they treat every non-method instance as a field.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordMember))]
        [DebuggerNonUserCode]
        internal RecordMember() {}

        /// <summary>
        /// Uses FSharp.Core structured formatting ("%+A"), so the text shows the case name and its
        /// nested values rather than the type name.
        /// </summary>
        public override string ToString() 
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecordMember, string>>(new PrintfFormat<FSharpFunc<RecordMember, string>, Unit, string, string, RecordMember>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Factory for case 0; it performs no validation, so a null name or type reference is
        /// stored as given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static AST.RecordMember NewRecordField(Modifiers.StorageModifier item1, string item2, AST.TypeReference item3, bool item4) 
        {
            return new AST.RecordMember.RecordField(item1, item2, item3, item4);
        }

        /// <summary>
        /// Type test rather than a Tag comparison; both agree because only two subclasses exist.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRecordField
        {
            [DebuggerNonUserCode]
            get { return this is RecordMember.RecordField; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static AST.RecordMember NewRecordMethod(AST.FunctionDeclaration item) 
        {
            return new AST.RecordMember.RecordMethod(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRecordMethod
        {
            [DebuggerNonUserCode]
            get { return this is RecordMember.RecordMethod; }
        }

        /// <summary>
        /// Case index used to order and compare the two kinds: 0 for RecordField, 1 for
        /// RecordMethod.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            // Anything that is not a RecordMethod reports 0, so correctness depends on RecordField
            // being the only other subclass.
            [DebuggerNonUserCode]
            get { return this is RecordMember.RecordMethod ? 1 : 0; }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attributes; "%+0.8A" is the same structured format as ToString
        /// with a precision setting, which keeps debugger summaries shorter.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() 
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecordMember, string>>(new PrintfFormat<FSharpFunc<RecordMember, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case first, then by contents. A null argument counts as smaller, so any
        /// instance sorts after null.
        /// </summary>
        public int CompareTo(RecordMember obj) 
        {
            if (obj == null) {
                return 1;
            }
            int tag1 = Tag;
            int tag2 = obj.Tag;
            // With different cases the tag difference decides; for example, a field (0) against a
            // method (1) gives 0 - 1 = -1, so fields always sort before methods.
            if (tag1 != tag2) {
                return tag1 - tag2;
            }
            // Only same-case pairs reach here, so the helper receives two values of the same
            // subclass.
            return AST.CompareRecordMember(this, obj, null);
        }

        /// <summary>
        /// A hard cast: a non-RecordMember argument raises InvalidCastException, while null passes
        /// through and yields 1.
        /// </summary>
        public int CompareTo(object obj) 
        {
            return this.CompareTo((RecordMember)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(RecordMember), but hands the caller's comparer to the helper
        /// for nested values.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            RecordMember obj2 = (RecordMember)obj;
            if (obj2 == null) {
                return 1;
            }
            int tag1 = Tag;
            int tag2 = obj2.Tag;
            if (tag1 != tag2) {
                return tag1 - tag2;
            }
            return AST.CompareRecordMemberWithComparer(comp, this, obj2, null);
        }

        /// <summary>
        /// Folds each stored value into an accumulator with the same add-and-shift mixing step,
        /// seeding the accumulator with the case tag. Nested values hash through the supplied
        /// comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            switch (Tag) {
                case 1: 
                    RecordMember.RecordMethod recordMethod = (RecordMember.RecordMethod)this;
                    // The method case starts from 1, so the first mix adds (1 << 6) + (1 >> 2) =
                    // 64 + 0 = 64 on top of the constant and the declaration's hash.
                    num = 1;
                    num = ((-1640531527 + recordMethod.item.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
                    break;
                default:
                    RecordMember.RecordField recordField = (RecordMember.RecordField)this;
                    num = 0;
                    // Fields are mixed in reverse declaration order: the flag first, then the
                    // type, the name and the storage modifier last. With seed 0 the first step
                    // adds only the constant plus 1 or 0.
                    num = ((-1640531527 + (recordField.item4 ? 1 : 0)) + ((num << 6) + (num >> 2)));
                    num = ((-1640531527 + recordField.item3.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
                    // A null name contributes 0, so a field with a null name still hashes without
                    // throwing.
                    num = ((-1640531527 + ((recordField.item2 == null) ? 0 : recordField.item2.GetHashCode())) + ((num << 6) + (num >> 2)));
                    num = ((-1640531527 + recordField.item1.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
                    break;
            }
            return num;
        }
        /// <summary>
        /// Sealed so subclasses cannot diverge from Equals; it uses FSharp.Core's generic equality
        /// comparer for nested values.
        /// </summary>
        public sealed override int GetHashCode() {
            return (this.GetHashCode(LanguagePrimitives.GenericEqualityComparer));
        }
        /// <summary>
        /// Structural equality that routes nested values through the given comparer. Null or a
        /// different case is unequal before any field is read.
        /// </summary>
        public bool Equals(RecordMember obj, IEqualityComparer comp) {
            // The tag check guarantees both casts below target the same subclass.
            if (obj == null || Tag != obj.Tag) {
                return false;
            }
            if (this is RecordMember.RecordField) {
                RecordMember.RecordField x = (RecordMember.RecordField)this;
                RecordMember.RecordField y = (RecordMember.RecordField)obj;
                // The name uses ordinal, case-sensitive string equality, and the && chain stops at
                // the first differing value.
                return x.item1.Equals(y.item1, comp)
                    && string.Equals(x.item2, y.item2)
                    && x.item3.Equals(y.item3, comp)
                    && x.item4 == y.item4;
            }
            RecordMember.RecordMethod m = (RecordMember.RecordMethod)this;
            RecordMember.RecordMethod n = (RecordMember.RecordMethod)obj;
            return m.item.Equals(n.item, comp);
        }

        /// <summary>
        /// A non-RecordMember argument becomes null through 'as', so it returns false instead of
        /// throwing, unlike CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            return Equals(obj as RecordMember, comp);
        }

        /// <summary>
        /// Equality without an external comparer; it otherwise mirrors the comparer overload case
        /// by case.
        /// </summary>
        public bool Equals(RecordMember obj) {
            if (obj == null || Tag != obj.Tag) {
                return false;
            }
            if (this is RecordMember.RecordField) {
                RecordMember.RecordField x = (RecordMember.RecordField)this;
                RecordMember.RecordField y = (RecordMember.RecordField)obj;
                // Compares storage modifiers with FSharp.Core's generic equality in its
                // equivalence-relation mode, which treats values as reflexively equal.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Modifiers.StorageModifier>(x.item1, y.item1)
                    && string.Equals(x.item2, y.item2)
                    && x.item3.Equals(y.item3)
                    && x.item4 == y.item4;
            }
            RecordMember.RecordMethod m = (RecordMember.RecordMethod)this;
            RecordMember.RecordMethod n = (RecordMember.RecordMethod)obj;
            return m.item.Equals(n.item);
        }

        /// <summary>
        /// Sealed for the same reason as GetHashCode; it must stay consistent with it, since equal
        /// values produce equal hashes.
        /// </summary>
        public sealed override bool Equals(object obj) {
            return Equals(obj as RecordMember);
        }

        /// <summary>
        /// Debugger proxy for RecordField that exposes the four hidden fields under the same Item
        /// names and mapping indexes as the public properties.
        /// </summary>
        [SpecialName]
        internal class RecordFieldDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AST.RecordMember.RecordField _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordMember))]
            [DebuggerNonUserCode]
            public RecordFieldDebugView(AST.RecordMember.RecordField obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Modifiers.StorageModifier Item1
            {
                [DebuggerNonUserCode]
                get { return _obj.item1; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [DebuggerNonUserCode]
            public string Item2
            {
                [DebuggerNonUserCode]
                get { return _obj.item2; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
            [DebuggerNonUserCode]
            public AST.TypeReference Item3
            {
                [DebuggerNonUserCode]
                get { return _obj.item3; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
            [DebuggerNonUserCode]
            public bool Item4
            {
                [DebuggerNonUserCode]
                get { return _obj.item4; }
            }
        }

        /// <summary>
        /// Debugger proxy for RecordMethod that exposes the wrapped function declaration as Item.
        /// </summary>
        [SpecialName]
        internal class RecordMethodDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AST.RecordMember.RecordMethod _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RecordMember))]
            [DebuggerNonUserCode]
            public RecordMethodDebugView(AST.RecordMember.RecordMethod obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public AST.FunctionDeclaration Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }
    }

    public sealed partial class RecordDeclaration : System.IEquatable<RecordDeclaration>, System.IComparable<RecordDeclaration>, System.IComparable, IStructuralEquatable, IStructuralComparable 
    {
        /// <summary>
        /// Lexicographic ordering: name first (ordinal), then scope, then type constraints, then
        /// members. A later key is consulted only when every earlier key is equal, and null sorts
        /// before any declaration.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            AST.RecordDeclaration obj2 = (AST.RecordDeclaration)obj;
            if (obj2 == null) {
                return 1;
            }
            // Ordinal comparison ranks by character code, so "B" sorts before "a".
            int c = string.CompareOrdinal(Name, obj2.Name);
            if (c != 0) {
                return c;
            }
            c = Scope.CompareTo(obj2.Scope, comp);
            if (c != 0) {
                return c;
            }
            c = TypeConstraints.CompareTo(obj2.TypeConstraints, comp);
            if (c != 0) {
                return c;
            }
            // The member lists use FSharp.Core list comparison with the comparer, which in turn
            // reaches RecordMember.CompareTo(object, IComparer) for each element.
            return Members.CompareTo(obj2.Members, comp);
        }

        /// <summary>
        /// Uses the same mixing step as RecordMember, starting at 0 and folding members,
        /// constraints, scope and then name, in reverse of the comparison order.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            num = ((-1640531527 + Members.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
            num = ((-1640531527 + TypeConstraints.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
            num = ((-1640531527 + Scope.GetHashCode(comp)) + ((num << 6) + (num >> 2)));
            // A null name contributes 0 rather than throwing.
            num = ((-1640531527 + ((Name == null) ? 0 : (Name).GetHashCode())) + ((num << 6) + (num >> 2)));
            return num;
        }
        public sealed override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality over the same four values as CompareTo, checked in the same order
        /// and stopping at the first mismatch.
        /// </summary>
        public bool Equals(RecordDeclaration obj, IEqualityComparer comp) {
            if (obj == null) {
                return false;
            }
            return string.Equals(Name, obj.Name)
                && Scope.Equals(obj.Scope, comp)
                && TypeConstraints.Equals(obj.TypeConstraints, comp)
                && Members.Equals(obj.Members, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp) =>
            this.Equals(obj as AST.RecordDeclaration, comp);

        public bool Equals(RecordDeclaration obj) {
            if (obj == null) {
                return false;
            }
            // The comparer-free path uses FSharp.Core's equivalence-relation generic equality for
            // scope and both lists, so list elements are compared with their own Equals.
            return string.Equals(Name, obj.Name)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Modifiers.ScopeModifier>(Scope, obj.Scope)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<AST.TypeConstraint>>(TypeConstraints, obj.TypeConstraints)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<AST.RecordMember>>(Members, obj.Members);
        }

        /// <summary>
        /// Routes non-RecordDeclaration arguments to the typed overload as null, which yields
        /// false.
        /// </summary>
        public sealed override bool Equals(object obj) =>
            this.Equals(obj as AST.RecordDeclaration);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class TraitDeclaration : System.IEquatable<TraitDeclaration>, System.IComparable<TraitDeclaration>, System.IComparable, IStructuralEquatable, IStructuralComparable {
        /// <summary>
        /// Backing fields for the four values passed to the constructor; they are hidden from the
        /// debugger, and outside code reads them through the lower-case properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string Name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Modifiers.ScopeModifier Scope;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<AST.TypeConstraint> Constraints;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<AST.TraitMember> Members;

        /// <summary>
        /// The property names differ from the field names. The mapping indexes 0 to 3 give the
        /// order name, scope, type arguments and members, which matches the constructor parameters.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name
        {
            [DebuggerNonUserCode]
            get {
                return Name;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Modifiers.ScopeModifier scope
        {
            [DebuggerNonUserCode]
            get {
                return Scope;
            }
        }

        /// <summary>
        /// Reads the Constraints field; the public name is typeArguments while the field is named
        /// Constraints.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<AST.TypeConstraint> typeArguments
        {
            [DebuggerNonUserCode]
            get {
                return Constraints;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<AST.TraitMember> members
        {
            [DebuggerNonUserCode]
            get {
                return Members;
            }
        }

        /// <summary>
        /// Stores each argument unchanged with no null or content checks. The DynamicDependency
        /// attribute keeps the type's fields and properties from being removed by trimming.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TraitDeclaration))]
        public TraitDeclaration(string name, Modifiers.ScopeModifier scope, FSharpList<AST.TypeConstraint> typeArguments, FSharpList<AST.TraitMember> members) {
            this.Name = name;
            this.Scope = scope;
            this.Constraints = typeArguments;
            this.Members = members;
        }
    }
}
