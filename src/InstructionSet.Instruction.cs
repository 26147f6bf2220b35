/*
 * Models an instruction set as an F# discriminated union. Every value carries an integer case
 * number in _tag. Cases without data (Nop, Pop, Dup and the other _unique_ fields) are single
 * shared objects held in static readonly fields. PopAll carries data and is built by the NewPopAll
 * factory method, which returns a nested PopAll object. Callers get a data-less case from its
 * static property or build PopAll with NewPopAll, then tell cases apart with the IsXxx properties,
 * which compare Tag against the matching constant in Tags.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
    public static partial class InstructionSet
    {

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Instruction :
            IEquatable<Instruction>,
            IStructuralEquatable,
            IComparable<Instruction>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Case number of this instruction. It is readonly and set only by the constructor, so
            /// a value never changes case after it is built.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Each data-less case gets exactly one instance, created here with its case number.
            /// The numbers are not contiguous. Case 3 is PopAll, which is built by NewPopAll on
            /// each call. Other skipped numbers, such as 5 to 25 and 45 to 52, get no shared
            /// instance in this list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Nop = new InstructionSet.Instruction(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Pop = new InstructionSet.Instruction(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Dup = new InstructionSet.Instruction(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_PushNull = new InstructionSet.Instruction(4);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Add = new InstructionSet.Instruction(26);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Sub = new InstructionSet.Instruction(27);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Mul = new InstructionSet.Instruction(28);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Div = new InstructionSet.Instruction(29);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Mod = new InstructionSet.Instruction(30);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Addf = new InstructionSet.Instruction(31);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Subf = new InstructionSet.Instruction(32);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Mulf = new InstructionSet.Instruction(33);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Divf = new InstructionSet.Instruction(34);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Lt = new InstructionSet.Instruction(35);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Le = new InstructionSet.Instruction(36);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Gt = new InstructionSet.Instruction(37);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Ge = new InstructionSet.Instruction(38);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Eq = new InstructionSet.Instruction(39);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Neq = new InstructionSet.Instruction(40);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_And = new InstructionSet.Instruction(41);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Or = new InstructionSet.Instruction(42);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Not = new InstructionSet.Instruction(43);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Neg = new InstructionSet.Instruction(44);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Instruction _unique_Ret = new InstructionSet.Instruction(53);

            /// <summary>
            /// DynamicDependency keeps Instruction's fields, properties and nested types when the
            /// application is trimmed. Code that reaches them through reflection then still finds
            /// the shared case instances and the nested case types.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Instruction))]
            [DebuggerNonUserCode]
            internal Instruction(int _tag)
                :
                base()
            {
                // Stores the case number chosen by the caller. The constructor is internal, so
                // only code in this assembly can create an Instruction with a given tag.
                this._tag = _tag;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static Instruction Nop
            {
                // Returns the shared instance rather than allocating, so every Nop obtained here
                // is the same object. The attribute marks this getter as union case 0, matching
                // the tag given to _unique_Nop.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_Nop;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsNop
            {
                [DebuggerNonUserCode]
                get
                {
                    // True when this value's Tag equals the Nop constant in Tags. It is an
                    // instance property, so it can be asked of any Instruction, including ones
                    // built by NewPopAll.
                    return Tag == InstructionSet.Instruction.Tags.Nop;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static Instruction Pop
            {
                // Marked as union case 1, matching the tag 1 given to _unique_Pop.
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                [DebuggerNonUserCode]
                get
                {
                    // Hands out the one shared Pop object; callers must not expect a fresh
                    // instance.
                    return _unique_Pop;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPop
            {
                [DebuggerNonUserCode]
                get
                {
                    // Compares the tag, not object identity, to decide whether this is Pop.
                    return Tag == InstructionSet.Instruction.Tags.Pop;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static Instruction Dup
            {
                // Marked as union case 2, matching the tag 2 given to _unique_Dup.
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_Dup;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsDup
            {
                [DebuggerNonUserCode]
                get
                {
                    // Compares the tag, not object identity, to decide whether this is Dup.
                    return Tag == InstructionSet.Instruction.Tags.Dup;
                }
            }

            /// <summary>
            /// Case 3 carries a value, so it has a factory method instead of a shared-instance
            /// property.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            public static Instruction NewPopAll(sbyte item)
            {
                // Unlike the data-less cases, each call allocates a new PopAll object holding
                // item. The value is an sbyte, limited to -128 through 127. Two calls with the
                // same item give two distinct objects.
                return new Instruction.PopAll(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPopAll
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tests the tag rather than the runtime type, so it is true for any instance
                    // whose Tag equals Tags.PopAll.
                    return Tag == InstructionSet.Instruction.Tags.PopAll;
                }
            }
        }
    }
}
