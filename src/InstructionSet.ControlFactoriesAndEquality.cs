/*
 * Adds the comparison, logic, call, jump, object-creation and return cases to the Instruction
 * union, along with the equality, ordering, hashing and formatting members that all cases share.
 * Cases without operands are reached through static properties that return an instance stored in a
 * _unique_ field. Cases with operands are built by New* factory methods, which call the internal
 * constructors of nested subclasses. Each instance carries an integer tag set by the base
 * constructor. The Is* properties, Tag, CompareTo and Equals all read that tag first, and only
 * when two tags match do they pass the pair to the InstructionSet helpers for a field-by-field
 * comparison, hash or equality check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

public static partial class InstructionSet
{
    public partial class Instruction : global::System.IEquatable<Instruction>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Instruction>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Lt has no operand, so its getter returns the instance held in _unique_Lt instead of
        /// constructing one, and reading it does not allocate. DebuggerBrowsable Never keeps the
        /// property out of debugger variable windows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Lt
        {
            // The mapping attribute marks this getter as union case 35 for F# reflection and
            // printing. The case numbers in this file rise by one per case, from 35 here to 55 at
            // Convert, so inserting or moving a case means keeping the following numbers in
            // sequence.
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 35)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Lt;
        }

        /// <summary>
        /// Tests the tag rather than the runtime type, so it gives the same answer for a shared
        /// instance and for any object built with the Lt tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsLt
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Lt;
        }

        /// <summary>
        /// Le works the same way as Lt: it has no operand and is served from its stored instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Le
        {
            // Case 36 directly follows Lt's 35, keeping the mapping order aligned with declaration
            // order.
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 36)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Le;
        }

        /// <summary>
        /// True only when _tag equals Tags.Le. Instances of any other case, including Lt, return
        /// false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsLe
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Le;
        }

        /// <summary>
        /// Gt is served from _unique_Gt, so callers never construct it themselves.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Gt
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 37)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Gt;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsGt
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Gt;
        }

        /// <summary>
        /// Ge is the last of the four ordering comparisons and, like them, has no operand.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Ge
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 38)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Ge;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsGe
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Ge;
        }

        /// <summary>
        /// Eq is the equality comparison, handed out as the stored _unique_Eq instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Eq
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 39)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Eq;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsEq
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Eq;
        }

        /// <summary>
        /// Neq pairs with Eq. It has a distinct tag, so Neq.Equals(Eq) is false, because Equals
        /// rejects mismatched tags before looking at anything else.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Neq
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 40)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Neq;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNeq
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Neq;
        }

        /// <summary>
        /// And, Or, Not and Neg follow the same pattern: a static getter returns a stored instance,
        /// and an Is* property tests the tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction And
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 41)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_And;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsAnd
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.And;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Or
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 42)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Or;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsOr
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Or;
        }

        /// <summary>
        /// Not has no operand, so every reader receives whatever _unique_Not holds, without
        /// allocating.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Not
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 43)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Not;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNot
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Not;
        }

        /// <summary>
        /// Neg is the last operand-free case before the factory-built call and jump cases.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Neg
        {
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 44)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Neg;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNeg
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Neg;
        }

        /// <summary>
        /// Wraps the sbyte operand in a new Call subclass instance, so the operand is limited to
        /// -128 through 127. An int narrowed with an unchecked cast wraps around, so 200 becomes
        /// -56.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 45)]
        public static Instruction NewCall(sbyte item)
        {
            return new Instruction.Call(item);
        }

        /// <summary>
        /// Tests only the tag, so a CallDirect or CallVirtual instance returns false here even
        /// though it also carries an sbyte operand.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsCall
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Call;
        }

        /// <summary>
        /// Takes the same sbyte operand as NewCall, plus a string. Both are passed straight to the
        /// CallDirect constructor, and nothing here checks the string for null or emptiness.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 46)]
        public static Instruction NewCallDirect(sbyte item1, string item2)
        {
            return new Instruction.CallDirect(item1, item2);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsCallDirect
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.CallDirect;
        }

        /// <summary>
        /// Has the same operand shape as NewCallDirect but produces a different case. Two instances
        /// with identical operands are therefore never equal, because Equals returns false as soon
        /// as the tags differ.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 47)]
        public static Instruction NewCallVirtual(sbyte item1, string item2)
        {
            return new Instruction.CallVirtual(item1, item2);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsCallVirtual
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.CallVirtual;
        }

        /// <summary>
        /// The operand is a signed 16-bit value, from -32768 to 32767. An int of 40000 narrowed
        /// with an unchecked cast becomes -25536.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 48)]
        public static Instruction NewJmpIfFalse(short item)
        {
            return new Instruction.JmpIfFalse(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsJmpIfFalse
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.JmpIfFalse;
        }

        /// <summary>
        /// Has the same short operand and range as NewJmpIfFalse. Only the tag tells the two apart.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 49)]
        public static Instruction NewJmpIfTrue(short item)
        {
            return new Instruction.JmpIfTrue(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsJmpIfTrue
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.JmpIfTrue;
        }

        /// <summary>
        /// Like the conditional versions, it takes one short and allocates a new instance on every
        /// call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 50)]
        public static Instruction NewJmp(short item)
        {
            return new Instruction.Jmp(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsJmp
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Jmp;
        }

        /// <summary>
        /// Stores an sbyte and a TypeEmitToken.TypeRef unchanged in a new NewList instance.
        /// Comparing two such instances with equal tags is left to the InstructionSet helpers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 51)]
        public static Instruction NewNewList(sbyte item1, TypeEmitToken.TypeRef item2)
        {
            return new Instruction.NewList(item1, item2);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNewList
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.NewList;
        }

        /// <summary>
        /// Takes only a TypeEmitToken.TypeRef. How that operand is compared and hashed depends on
        /// the comparer passed through to the InstructionSet helpers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 52)]
        public static Instruction NewNewObj(TypeEmitToken.TypeRef item)
        {
            return new Instruction.NewObj(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsNewObj
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.NewObj;
        }

        /// <summary>
        /// Ret has no operand and, like the comparison cases, is served from a stored instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Instruction Ret
        {
            // Case 53 sits between the NewObj factory (52) and the IsInstOf factory (54), keeping
            // the numbers in sequence.
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 53)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _unique_Ret;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsRet
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Ret;
        }

        /// <summary>
        /// Has the same TypeRef operand shape as NewNewObj and NewConvert. The separate tags keep
        /// the three cases apart in equality and ordering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 54)]
        public static Instruction NewIsInstOf(TypeEmitToken.TypeRef item)
        {
            return new Instruction.IsInstOf(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsIsInstOf
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.IsInstOf;
        }

        /// <summary>
        /// Case 55 is the last case in this file. The TypeRef operand is stored unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 55)]
        public static Instruction NewConvert(TypeEmitToken.TypeRef item)
        {
            return new Instruction.Convert(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsConvert
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag == InstructionSet.Instruction.Tags.Convert;
        }

        /// <summary>
        /// Exposes the raw tag. For the nested subclasses shown, it is the constant each
        /// constructor passes to the base: 3 for PopAll, 5 for PushInt8 and 6 for PushInt16.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag;
        }

        /// <summary>
        /// Formats this instance with F# structured printing using the %+0.8A pattern. The nested
        /// cases' DebuggerDisplay attributes call this method, so its output is the text shown for
        /// an instruction in the debugger.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Instruction, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the %+A structured format, the same as the debugger display without the 0.8
        /// modifiers, so the text layout follows F# printf rules for unions.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Instruction, string>, Unit, string, string, Instruction>("%+A")).Invoke(this);
        }

        public int CompareTo(Instruction obj)
        {
            // Null sorts before every instance: comparing any instance with null returns 1.
            if (obj == null)
            {
                return 1;
            }
            // Cases are ordered by tag before any operand is examined. For example, PushInt8 (tag
            // 5) compared with PopAll (tag 3) returns 5 - 3 = 2, and the reverse returns -2.
            if (_tag != obj._tag)
            {
                return _tag - obj._tag;
            }
            // Only instances with the same tag reach CompareInstructions, which is given F#'s
            // generic comparer to order their operands.
            return InstructionSet.CompareInstructions(LanguagePrimitives.GenericComparer, this, obj, null);
        }

        public int CompareTo(object obj)
        {
            // Casts directly, so a non-Instruction argument throws InvalidCastException, while
            // null passes the cast and returns 1.
            return CompareTo((Instruction)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Same cast as the object overload: a foreign type throws and null becomes a null
            // Instruction.
            var other = (Instruction)obj;
            if (other == null)
            {
                return 1;
            }
            // Applies the same tag-difference ordering as CompareTo(Instruction), so both
            // overloads agree on cases whose tags differ.
            if (_tag != other._tag)
            {
                return _tag - other._tag;
            }
            // Forwards the caller's comparer instead of the generic one, so operands of same-tag
            // instances are ordered by the comparer supplied to IStructuralComparable.
            return InstructionSet.CompareInstructions(comp, this, other, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash comes entirely from HashInstruction with the supplied comparer.
            // Equals(object, IEqualityComparer) takes the same comparer, so a caller using one
            // comparer for both gets structural hashing and equality from a single source.
            return InstructionSet.HashInstruction(comp, this, null);
        }

        public sealed override int GetHashCode()
        {
            // Sealed so that subclasses cannot override it away from Equals(object). It routes
            // through the comparer overload using F#'s generic equality comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(Instruction obj, IEqualityComparer comp)
        {
            // Rejects null and mismatched tags up front, so StructurallyEquals only ever receives
            // two instances of the same case.
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }
            return InstructionSet.StructurallyEquals(this, obj, comp, null);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Unlike CompareTo(object), a non-Instruction argument, including null, returns false
            // instead of throwing.
            return obj is Instruction other && Equals(other, comp);
        }

        public bool Equals(Instruction obj)
        {
            // Uses the same null and tag guard as the comparer overload, then delegates to
            // GenericallyEquals, which is passed no comparer.
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }
            return InstructionSet.GenericallyEquals(this, obj, null);
        }

        public sealed override bool Equals(object obj)
        {
            // Sealed alongside GetHashCode, so hash-based collections see one consistent
            // definition for every case. The pattern match turns foreign types and null into
            // false.
            return obj is Instruction other && Equals(other);
        }

        /// <summary>
        /// PopAll holds one sbyte operand. Serializable allows binary serialization, and the
        /// debugger shows the text from __DebugDisplay through the DebuggerDisplay attribute.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(PopAllDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PopAll : Instruction
        {
            /// <summary>
            /// Readonly and assigned only in the constructor, so an instance's operand never
            /// changes after creation.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly sbyte item;
            /// <summary>
            /// DynamicDependency keeps Instruction's public and non-public fields and properties
            /// when the assembly is trimmed, because reflection-based printing reads them at run
            /// time. Because the constructor is internal, code outside this assembly cannot create
            /// instances directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.InstructionSet.Instruction))]
            internal PopAll(sbyte item) : base(3)
            {
                this.item = item;
            }
            /// <summary>
            /// The field mapping 3, 0 marks Item as field 0 of case 3, which matches the tag given
            /// to the base constructor.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public sbyte Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get => item;
            }

        }

        /// <summary>
        /// PushInt8 holds one sbyte operand, so any pushed value must lie between -128 and 127.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(PushInt8DebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PushInt8 : Instruction
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly sbyte item;
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.InstructionSet.Instruction))]
            internal PushInt8(sbyte item) : base(5)
            {
                this.item = item;
            }
            /// <summary>
            /// Field 0 of case 5, again matching the tag given to the base constructor.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public sbyte Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get => item;
            }

        }

        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(PushInt16DebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public partial class PushInt16 : Instruction
        {
            /// <summary>
            /// Widens the stored operand to a signed 16-bit value, -32768 through 32767, compared
            /// with PushInt8's sbyte.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly short item;
            /// <summary>
            /// Passes tag 6 to the base, one above PushInt8, so PushInt16 sorts after PushInt8 in
            /// CompareTo.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.InstructionSet.Instruction))]
            internal PushInt16(short item) : base(6)
            {
                this.item = item;
            }
        }
    }
}
