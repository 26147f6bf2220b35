/*
 * Gives the compiler's syntax tree value semantics and member-access helpers. StatementsEqual
 * compares two statements of the same case field by field. Most fields go through F# generic
 * equality, and a few use a direct Equals call. The record and trait helpers test which case a
 * member is, then unpack either a field's four parts or a method's FunctionDeclaration, and throw
 * when asked for the wrong case. IntegerLiteralValue is a tagged union of eight integer widths:
 * the tag fixed by each case's constructor drives the Is properties, ordering across cases and the
 * first step of equality, while same-case work goes to AST helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static DyScriptCompiler.Modifiers;

namespace DyScriptCompiler
{
    public static partial class AST
    {
        /// <summary>
        /// Switches on the first statement's tag and casts both operands to that case, so the
        /// caller must already know the tags match; an obj of another case makes the cast throw
        /// InvalidCastException. Fields compared with GenericEqualityERIntrinsic get structural
        /// equality in which NaN equals itself. unitVar is not read.
        /// </summary>
        internal static bool StatementsEqual(Stat @this, Stat obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case AST.Stat.Tags.VarDecl:
                {
                    Stat.VarDecl self = (Stat.VarDecl)@this;
                    Stat.VarDecl other = (Stat.VarDecl)obj;
                    // All three payload fields must match, and && stops at the first difference,
                    // so later fields are not compared once one differs.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item1, other.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item2, other.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item3, other.item3);
                }
                case AST.Stat.Tags.LetDecl:
                {
                    Stat.LetDecl self = (Stat.LetDecl)@this;
                    Stat.LetDecl other = (Stat.LetDecl)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item1, other.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item2, other.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item3, other.item3);
                }
                case AST.Stat.Tags.FunDecl:
                {
                    Stat.FunDecl self = (Stat.FunDecl)@this;
                    Stat.FunDecl other = (Stat.FunDecl)obj;
                    // The second field is compared with its own Equals rather than generic
                    // equality, so that type's Equals override alone decides the result.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item1, other.item1)
                        && self.item2.Equals(other.item2);
                }
                case AST.Stat.Tags.IfStatement:
                {
                    Stat.IfStatement self = (Stat.IfStatement)@this;
                    Stat.IfStatement other = (Stat.IfStatement)obj;
                    // The first field uses its own Equals; the remaining two use generic equality.
                    return self.item1.Equals(other.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item2, other.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item3, other.item3);
                }
                case AST.Stat.Tags.IfLetStatement:
                {
                    Stat.IfLetStatement self = (Stat.IfLetStatement)@this;
                    Stat.IfLetStatement other = (Stat.IfLetStatement)obj;
                    // Five fields must all match; only the third is compared with its own Equals.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item1, other.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item2, other.item2)
                        && self.item3.Equals(other.item3)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item4, other.item4)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item5, other.item5);
                }
                case AST.Stat.Tags.IfVarStatement:
                {
                    Stat.IfVarStatement self = (Stat.IfVarStatement)@this;
                    Stat.IfVarStatement other = (Stat.IfVarStatement)obj;
                    // Same five-field layout and comparison mix as IfLetStatement.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item1, other.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item2, other.item2)
                        && self.item3.Equals(other.item3)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item4, other.item4)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item5, other.item5);
                }
                case AST.Stat.Tags.WhileStatement:
                {
                    Stat.WhileStatement self = (Stat.WhileStatement)@this;
                    Stat.WhileStatement other = (Stat.WhileStatement)obj;
                    // The first field uses its own Equals and the second uses generic equality.
                    return self.item1.Equals(other.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item2, other.item2);
                }
                case AST.Stat.Tags.ForStatement:
                {
                    Stat.ForStatement self = (Stat.ForStatement)@this;
                    Stat.ForStatement other = (Stat.ForStatement)obj;
                    // Only the middle field is compared with its own Equals.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item1, other.item1)
                        && self.item2.Equals(other.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item3, other.item3);
                }
                case AST.Stat.Tags.ForStepStatement:
                {
                    Stat.ForStepStatement self = (Stat.ForStepStatement)@this;
                    Stat.ForStepStatement other = (Stat.ForStepStatement)obj;
                    // All four fields use generic equality.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item1, other.item1)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item2, other.item2)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item3, other.item3)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.item4, other.item4);
                }
                case AST.Stat.Tags.ExprStatement:
                {
                    Stat.ExprStatement self = (Stat.ExprStatement)@this;
                    Stat.ExprStatement other = (Stat.ExprStatement)obj;
                    // The single payload is held in Value rather than item1, and its Equals
                    // decides the result.
                    return self.Value.Equals(other.Value);
                }
                case AST.Stat.Tags.ReturnStatement:
                {
                    Stat.ReturnStatement self = (Stat.ReturnStatement)@this;
                    Stat.ReturnStatement other = (Stat.ReturnStatement)obj;
                    // Values is compared as a whole by generic equality, so any structural types
                    // inside it are compared structurally.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(self.Values, other.Values);
                }
                // Every tag not listed above lands here and counts as equal without any field
                // being read.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Case test only. It pairs with asRecordField so callers can filter members before
        /// unpacking them instead of catching the exception.
        /// </summary>
        public static bool isRecordField(RecordMember _arg1)
        {
            if (_arg1 is RecordMember.RecordField)
            {
                return true;
            }

            return false;
        }

        public static bool isRecordMethod(RecordMember _arg1)
        {
            if (_arg1 is RecordMember.RecordMethod)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies a RecordField's storage modifier, name, type reference and flag into a new tuple
        /// in that order. Any other case throws a plain Exception, so test with isRecordField
        /// first.
        /// </summary>
        public static Tuple<StorageModifier, string, TypeReference, bool> asRecordField(RecordMember _arg1)
        {
            if (_arg1 is RecordMember.RecordField)
            {
                RecordMember.RecordField recordField = (RecordMember.RecordField)_arg1;
                return new Tuple<StorageModifier, string, TypeReference, bool>(recordField.Item1, recordField.Item2, recordField.Item3, recordField.Item4);
            }

            throw new Exception("Not a record field");
        }

        public static FunctionDeclaration asRecordMethod(RecordMember _arg1)
        {
            if (_arg1 is RecordMember.RecordMethod)
            {
                // The 'as' conversion yields null instead of throwing when the case's Item is not
                // a FunctionDeclaration, so callers may receive null here.
                return ((RecordMember.RecordMethod)_arg1).Item as FunctionDeclaration;
            }

            throw new Exception("Not a record method");
        }

        /// <summary>
        /// Case test only; it pairs with asTraitField in the same way the record helpers pair.
        /// </summary>
        public static bool isTraitField(TraitMember _arg1)
        {
            if (_arg1 is TraitMember.TraitField)
            {
                return true;
            }

            return false;
        }

        public static bool isTraitMethod(TraitMember _arg1)
        {
            if (_arg1 is TraitMember.TraitMethod)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same unpacking as asRecordField, applied to trait members. Any case other than
        /// TraitField throws.
        /// </summary>
        public static Tuple<StorageModifier, string, TypeReference, bool> asTraitField(TraitMember _arg1)
        {
            if (_arg1 is TraitMember.TraitField)
            {
                TraitMember.TraitField traitField = (TraitMember.TraitField)_arg1;
                return new Tuple<StorageModifier, string, TypeReference, bool>(traitField.Item1, traitField.Item2, traitField.Item3, traitField.Item4);
            }

            throw new Exception("Not a trait field");
        }

        public static FunctionDeclaration asTraitMethod(TraitMember _arg1)
        {
            if (_arg1 is TraitMember.TraitMethod)
            {
                // As with record methods, this yields null rather than throwing when Item is not a
                // FunctionDeclaration.
                return ((TraitMember.TraitMethod)_arg1).Item as FunctionDeclaration;
            }

            throw new Exception("Not a trait method");
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class IntegerLiteralValue : IEquatable<IntegerLiteralValue>, IStructuralEquatable, IComparable<IntegerLiteralValue>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Holds the case number 0 to 7, set once by each case's constructor. Tag, the Is
            /// properties, CompareTo and Equals all read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Only the nested case classes call this, each passing its own fixed tag.
            /// DynamicDependency keeps the listed members of IntegerLiteralValue from being removed
            /// by trimming.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntegerLiteralValue))]
            internal IntegerLiteralValue(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Case 0. Factories are how outside code builds values, because the case constructors
            /// are internal; for example, NewI8(-5) gives an I8 whose Tag is 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewI8(sbyte item)
            {
                return new IntegerLiteralValue.I8(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsI8
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the stored tag rather than testing the runtime type, so it agrees with
                    // the number the I8 constructor passes to base.
                    return this.Tag == 0;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewI16(short item)
            {
                return new IntegerLiteralValue.I16(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsI16
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 1;
                }
            }

            /// <summary>
            /// Case 2; a plain int payload.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewI32(int item)
            {
                return new IntegerLiteralValue.I32(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsI32
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 2;
                }
            }

            /// <summary>
            /// Case 3, the widest signed case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewI64(long item)
            {
                return new IntegerLiteralValue.I64(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsI64
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 3;
                }
            }

            /// <summary>
            /// Unsigned cases start at tag 4, so CompareTo orders every signed case before every
            /// unsigned one.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewU8(byte item)
            {
                return new IntegerLiteralValue.U8(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsU8
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 4;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewU16(ushort item)
            {
                return new IntegerLiteralValue.U16(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsU16
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 5;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewU32(uint item)
            {
                return new IntegerLiteralValue.U32(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsU32
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 6;
                }
            }

            /// <summary>
            /// Case 7, the highest tag, so U64 values sort after all other cases.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            [DebuggerNonUserCode]
            public static IntegerLiteralValue NewU64(ulong item)
            {
                return new IntegerLiteralValue.U64(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsU64
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 7;
                }
            }

            /// <summary>
            /// The case number in declaration order: I8, I16, I32, I64 are 0 to 3, and U8, U16,
            /// U32, U64 are 4 to 7.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute. It renders the value with F# %A structured
            /// formatting, using different flags from ToString.
            /// </summary>
            [DebuggerNonUserCode]
            [SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IntegerLiteralValue, string>>(new PrintfFormat<FSharpFunc<IntegerLiteralValue, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Builds the F# %A structured text of the case and its payload each time it is called.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IntegerLiteralValue, string>>(new PrintfFormat<FSharpFunc<IntegerLiteralValue, string>, Unit, string, string, IntegerLiteralValue>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by case, then within a case. A null operand sorts before any value. For
            /// different cases the result is the tag difference: comparing an I32 (tag 2) with a U8
            /// (tag 4) gives 2 - 4 = -2, whatever numbers they hold. Same-case pairs go to
            /// CompareIntegerLiterals, with null passed as the F# unit argument.
            /// </summary>
            public int CompareTo(IntegerLiteralValue obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }
                else
                {
                    if (obj == null)
                    {
                        return 1;
                    }

                    int num = this._tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        return AST.CompareIntegerLiterals(this, obj, null);
                    }

                    return num - num2;
                }
            }

            public int CompareTo(object obj)
            {
                // The explicit cast throws InvalidCastException for any other type, while a null
                // obj passes through and sorts after this.
                return this.CompareTo((IntegerLiteralValue)obj);
            }

            /// <summary>
            /// The cast runs before the null checks, so an argument of the wrong type throws first.
            /// comp is not forwarded. Same-case pairs go to CompareIntegerLiteralsByValue, a
            /// different helper from the one the single-argument CompareTo calls.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                IntegerLiteralValue integerLiteralValue = (IntegerLiteralValue)obj;
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }
                else
                {
                    if (obj == null)
                    {
                        return 1;
                    }

                    int num = this._tag;
                    int num2 = integerLiteralValue._tag;
                    if (num == num2)
                    {
                        return AST.CompareIntegerLiteralsByValue(this, integerLiteralValue, null);
                    }

                    return num - num2;
                }
            }

            /// <summary>
            /// comp is not used; every non-null value is hashed by HashIntegerLiteral, so this
            /// overload and GetHashCode() return the same number.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }

                return AST.HashIntegerLiteral(this, null);
            }

            /// <summary>
            /// Sealed, and routed through F#'s generic equality comparer into the overload above,
            /// so hashing stays in one place.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tags are compared first, so different widths are never equal here. NewI32(1) and
            /// NewI64(1L) have tags 2 and 3, so the call returns false without calling
            /// IntegerLiteralEquals.
            /// </summary>
            public bool Equals(IntegerLiteralValue obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }

                if (obj == null)
                {
                    return false;
                }

                int num = this._tag;
                int num2 = obj._tag;
                return num == num2 && AST.IntegerLiteralEquals(this, obj, null);
            }

            /// <summary>
            /// An obj of any other type, or null, gives false before comp is used.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                IntegerLiteralValue integerLiteralValue = this;
                IntegerLiteralValue integerLiteralValue2 = obj as IntegerLiteralValue;
                return integerLiteralValue2 != null && integerLiteralValue.Equals(integerLiteralValue2, comp);
            }

            /// <summary>
            /// The IEquatable path uses the same tag check as above, but same-case pairs go to
            /// IntegerLiteralValuesEqual.
            /// </summary>
            public bool Equals(IntegerLiteralValue obj)
            {
                if (this == null)
                {
                    return obj == null;
                }

                if (obj == null)
                {
                    return false;
                }

                int num = this._tag;
                int num2 = obj._tag;
                return num == num2 && AST.IntegerLiteralValuesEqual(this, obj, null);
            }

            /// <summary>
            /// A non-IntegerLiteralValue or null argument gives false; otherwise the typed Equals
            /// decides.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                IntegerLiteralValue integerLiteralValue = obj as IntegerLiteralValue;
                return integerLiteralValue != null && this.Equals(integerLiteralValue);
            }

            /// <summary>
            /// The case class for tag 0; the debugger shows it through I8DebugProxy.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(IntegerLiteralValue.I8DebugProxy))]
            [SpecialName]
            public class I8 : IntegerLiteralValue
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly sbyte item;

                /// <summary>
                /// Passes tag 0 to the base, which is what makes IsI8 true and Tag 0 for this case.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntegerLiteralValue))]
                internal I8(sbyte item)
                    : base(0)
                {
                    this.item = item;
                }

                /// <summary>
                /// Read-only access to the stored sbyte, which cannot change after construction.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public sbyte Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// The case class for tag 1, holding a short.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(IntegerLiteralValue.I16DebugProxy))]
            [SpecialName]
            public class I16 : IntegerLiteralValue
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly short item;

                /// <summary>
                /// Passes tag 1, matching IsI16.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntegerLiteralValue))]
                internal I16(short item)
                    : base(1)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public short Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// The case class for tag 2, holding an int.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(IntegerLiteralValue.I32DebugProxy))]
            [SpecialName]
            public class I32 : IntegerLiteralValue
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int item;

                /// <summary>
                /// Passes tag 2, matching IsI32.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntegerLiteralValue))]
                internal I32(int item)
                    : base(2)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public int Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(IntegerLiteralValue.I64DebugProxy))]
            [SpecialName]
            public partial class I64 : IntegerLiteralValue
            {
                /// <summary>
                /// Holds the 64-bit payload for the case with tag 3; the field is readonly, so it
                /// is fixed at construction.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly long item;

                /// <summary>
                /// Passes tag 3, matching IsI64.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(IntegerLiteralValue))]
                internal I64(long item)
                    : base(3)
                {
                    this.item = item;
                }
            }
        }
    }
}
