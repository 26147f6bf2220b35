/*
 * Defines the variable kinds the emitter tracks (module, local and qualified), each holding a
 * DynamicType plus an index, slot or name, with debugger proxies that expose just those two
 * values. Stateless singleton closures let F# code test for module variables, count them and add
 * integers. Twenty factories turn a long or a double literal into a push instruction for one
 * numeric target type by casting the value first. EmitTypeMemberInfo is a comparable union of a
 * field index, a method name or a shared not-found value, and its equality, hashing and ordering
 * are all derived from one CompareTo.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

public static partial class Emitter
{
    // --- Nested Types (Discriminated Unions) ---

    /// Represents the different kinds of variables the emitter needs to track.
    internal abstract partial class ContextVar
    {
        internal partial class ModuleVar : ContextVar
        {
            /// <summary>
            /// Read-only views of the case's type and int index; ModuleVarProxy reads the same two
            /// fields directly.
            /// </summary>
            internal Types.DynamicType Item1 => item1;
            internal int Item2 => item2;
        }

        /// <summary>
        /// Local-variable case; the debugger shows it through LocalVarProxy, so only Item1 and
        /// Item2 appear when inspecting it.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(LocalVarProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class LocalVar : ContextVar
        {
            /// <summary>
            /// Hidden from the debugger because the proxy already exposes the value as Item1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Types.DynamicType item1;
            /// <summary>
            /// Stored as a byte, so a local's slot can only be 0 to 255.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly byte item2;

            /// <summary>
            /// Stores both values as given, with no range or null checks.
            /// </summary>
            internal LocalVar(Types.DynamicType item1, byte item2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            internal Types.DynamicType Item1 => item1;
            internal byte Item2 => item2;
        }

        /// <summary>
        /// Variable case identified by a string rather than a numeric slot, shown in the debugger
        /// through QualifiedVarProxy.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(QualifiedVarProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class QualifiedVar : ContextVar
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Types.DynamicType item1;
            /// <summary>
            /// Nothing here rejects null, so a null name can be stored.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            internal QualifiedVar(Types.DynamicType item1, string item2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            internal Types.DynamicType Item1 => item1;
            internal string Item2 => item2;
        }

        /// <summary>
        /// Debugger view for ModuleVar that shows only the type and the int.
        /// </summary>
        [SpecialName]
        internal class ModuleVarProxy
        {
            /// <summary>
            /// Hidden so that inspecting the proxy shows only Item1 and Item2, not the wrapped
            /// object a second time.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ModuleVar _obj;

            public ModuleVarProxy(ModuleVar obj)
            {
                _obj = obj;
            }

            public Types.DynamicType Item1 => _obj.item1;
            public int Item2 => _obj.item2;
        }

        /// <summary>
        /// Debugger view for LocalVar; Item2 is the byte slot.
        /// </summary>
        [SpecialName]
        internal class LocalVarProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LocalVar _obj;

            public LocalVarProxy(LocalVar obj)
            {
                _obj = obj;
            }

            public Types.DynamicType Item1 => _obj.item1;
            public byte Item2 => _obj.item2;
        }

        /// <summary>
        /// Debugger view for QualifiedVar; Item2 is the string.
        /// </summary>
        [SpecialName]
        internal class QualifiedVarProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal QualifiedVar _obj;

            public QualifiedVarProxy(QualifiedVar obj)
            {
                _obj = obj;
            }

            public Types.DynamicType Item1 => _obj.item1;
            public string Item2 => _obj.item2;
        }
    }

    // --- Helper Functions ---

    // Equivalent to `fun x y -> x + y`
    [Serializable]
    internal sealed class IntAdder : OptimizedClosures.FSharpFunc<int, int, int>
    {
        internal IntAdder()
        {
        }

        /// <summary>
        /// Deriving from OptimizedClosures.FSharpFunc lets F# call this with both arguments at
        /// once, without building an intermediate one-argument closure; x + y wraps on overflow
        /// unless checked arithmetic is enabled.
        /// </summary>
        public override int Invoke(int x, int y)
        {
            return x + y;
        }

        /// <summary>
        /// The closure has no state, so one shared instance serves every caller.
        /// </summary>
        internal static readonly IntAdder Instance = new IntAdder();
    }

    // Equivalent to `fun (_, v) -> match v with ...`
    [Serializable]
    internal sealed class ModuleVarIndicator : FSharpFunc<Tuple<string, ContextVar>, int>
    {
        internal ModuleVarIndicator()
        {
        }

        /// <summary>
        /// Returns 1 or 0, so a sum of the results counts the module variables: for pairs holding
        /// ModuleVar, LocalVar and ModuleVar it gives 1 + 0 + 1 = 2.
        /// </summary>
        public override int Invoke(Tuple<string, ContextVar> tupledArg)
        {
            // The name is taken apart but never used; only the variable decides the result.
            string _ = tupledArg.Item1;
            ContextVar v = tupledArg.Item2;
            // A null variable fails the type pattern and counts as 0.
            if (v is ContextVar.ModuleVar _ctx)
            {
                return 1;
            }
            return 0;
        }

        internal static readonly ModuleVarIndicator Instance = new ModuleVarIndicator();
    }

    // Equivalent to `fun _ v -> v is a module variable`
    [Serializable]
    internal sealed class ModuleVarNameFilter : OptimizedClosures.FSharpFunc<string, ContextVar, bool>
    {
        internal ModuleVarNameFilter()
        {
        }

        /// <summary>
        /// Only the variable's case matters; the name is ignored, and a null variable gives false.
        /// </summary>
        public override bool Invoke(string name, ContextVar v)
        {
            return v is ContextVar.ModuleVar;
        }

        internal static readonly ModuleVarNameFilter Instance = new ModuleVarNameFilter();
    }

    // Equivalent to `fun _ v -> v is a module variable`
    [Serializable]
    internal sealed class ModuleVarSecondFilter : OptimizedClosures.FSharpFunc<string, ContextVar, bool>
    {
        internal ModuleVarSecondFilter()
        {
        }

        /// <summary>
        /// Same test as ModuleVarNameFilter, kept as its own singleton.
        /// </summary>
        public override bool Invoke(string name, ContextVar v)
        {
            return v is ContextVar.ModuleVar;
        }

        internal static readonly ModuleVarSecondFilter Instance = new ModuleVarSecondFilter();
    }

    // Integer literal to push instruction of the target type
    [Serializable]
    internal sealed class LongPushInt8Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushInt8Factory()
        {
        }

        /// <summary>
        /// The narrowing cast keeps only the low 8 bits in an unchecked context, so 300 (0x12C) is
        /// pushed as 44; checked arithmetic would throw instead.
        /// </summary>
        public override InstructionSet.Instruction Invoke(long x)
        {
            return InstructionSet.Instruction.NewPushInt8((sbyte)x);
        }

        internal static readonly LongPushInt8Factory Instance = new LongPushInt8Factory();
    }

    [Serializable]
    internal sealed class LongPushInt16Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushInt16Factory()
        {
        }

        /// <summary>
        /// Values outside -32768..32767 lose their high bits in an unchecked context: 40000 becomes
        /// -25536.
        /// </summary>
        public override InstructionSet.Instruction Invoke(long x)
        {
            return InstructionSet.Instruction.NewPushInt16((short)x);
        }

        internal static readonly LongPushInt16Factory Instance = new LongPushInt16Factory();
    }

    [Serializable]
    internal sealed class LongPushInt32Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushInt32Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            return InstructionSet.Instruction.NewPushInt32((int)x);
        }

        internal static readonly LongPushInt32Factory Instance = new LongPushInt32Factory();
    }

    [Serializable]
    internal sealed class LongPushInt64Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushInt64Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            return InstructionSet.Instruction.NewPushInt64(x);
        }

        internal static readonly LongPushInt64Factory Instance = new LongPushInt64Factory();
    }

    [Serializable]
    internal sealed class LongPushUInt8Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushUInt8Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            // An unchecked cast reinterprets the low byte, so -1 is pushed as 255.
            return InstructionSet.Instruction.NewPushUInt8((byte)x);
        }

        internal static readonly LongPushUInt8Factory Instance = new LongPushUInt8Factory();
    }

    [Serializable]
    internal sealed class LongPushUInt16Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushUInt16Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            return InstructionSet.Instruction.NewPushUInt16((ushort)x);
        }

        internal static readonly LongPushUInt16Factory Instance = new LongPushUInt16Factory();
    }

    [Serializable]
    internal sealed class LongPushUInt32Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushUInt32Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            return InstructionSet.Instruction.NewPushUInt32((uint)x);
        }

        internal static readonly LongPushUInt32Factory Instance = new LongPushUInt32Factory();
    }

    [Serializable]
    internal sealed class LongPushUInt64Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushUInt64Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            // Negative longs become large unsigned values in an unchecked context: -1 becomes
            // 18446744073709551615.
            return InstructionSet.Instruction.NewPushUInt64((ulong)x);
        }

        internal static readonly LongPushUInt64Factory Instance = new LongPushUInt64Factory();
    }

    [Serializable]
    internal sealed class LongPushFloat32Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushFloat32Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            // The long goes in with no explicit cast, so it is converted implicitly to the
            // parameter type; large longs can lose precision in a floating-point target.
            return InstructionSet.Instruction.NewPushFloat32(x);
        }

        internal static readonly LongPushFloat32Factory Instance = new LongPushFloat32Factory();
    }

    [Serializable]
    internal sealed class LongPushFloat64Factory : FSharpFunc<long, InstructionSet.Instruction>
    {
        internal LongPushFloat64Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(long x)
        {
            return InstructionSet.Instruction.NewPushFloat64(x);
        }

        internal static readonly LongPushFloat64Factory Instance = new LongPushFloat64Factory();
    }

    // Floating-point literal to push instruction of the target type
    [Serializable]
    internal sealed class DoublePushInt8Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushInt8Factory()
        {
        }

        /// <summary>
        /// Casting a double to an integer truncates toward zero, so 3.7 gives 3 and -2.9 gives -2;
        /// an out-of-range value gives an unspecified result when unchecked.
        /// </summary>
        public override InstructionSet.Instruction Invoke(double x)
        {
            return InstructionSet.Instruction.NewPushInt8((sbyte)x);
        }

        internal static readonly DoublePushInt8Factory Instance = new DoublePushInt8Factory();
    }

    [Serializable]
    internal sealed class DoublePushInt16Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushInt16Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            return InstructionSet.Instruction.NewPushInt16((short)x);
        }

        internal static readonly DoublePushInt16Factory Instance = new DoublePushInt16Factory();
    }

    [Serializable]
    internal sealed class DoublePushInt32Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushInt32Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            return InstructionSet.Instruction.NewPushInt32((int)x);
        }

        internal static readonly DoublePushInt32Factory Instance = new DoublePushInt32Factory();
    }

    [Serializable]
    internal sealed class DoublePushInt64Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushInt64Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            // Truncates toward zero like the narrower cases, so 1e10 + 0.5 becomes 10000000000.
            return InstructionSet.Instruction.NewPushInt64((long)x);
        }

        internal static readonly DoublePushInt64Factory Instance = new DoublePushInt64Factory();
    }

    [Serializable]
    internal sealed class DoublePushUInt8Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushUInt8Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            // Truncation toward zero maps -0.5 to 0, which fits in a byte; values below -1 or
            // above 255 are out of range.
            return InstructionSet.Instruction.NewPushUInt8((byte)x);
        }

        internal static readonly DoublePushUInt8Factory Instance = new DoublePushUInt8Factory();
    }

    [Serializable]
    internal sealed class DoublePushUInt16Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushUInt16Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            return InstructionSet.Instruction.NewPushUInt16((ushort)x);
        }

        internal static readonly DoublePushUInt16Factory Instance = new DoublePushUInt16Factory();
    }

    [Serializable]
    internal sealed class DoublePushUInt32Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushUInt32Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            return InstructionSet.Instruction.NewPushUInt32((uint)x);
        }

        internal static readonly DoublePushUInt32Factory Instance = new DoublePushUInt32Factory();
    }

    [Serializable]
    internal sealed class DoublePushUInt64Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushUInt64Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            return InstructionSet.Instruction.NewPushUInt64((ulong)x);
        }

        internal static readonly DoublePushUInt64Factory Instance = new DoublePushUInt64Factory();
    }

    [Serializable]
    internal sealed class DoublePushFloat32Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushFloat32Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            // Rounds the double to the nearest float, so digits beyond single precision are
            // dropped.
            return InstructionSet.Instruction.NewPushFloat32((float)x);
        }

        internal static readonly DoublePushFloat32Factory Instance = new DoublePushFloat32Factory();
    }

    [Serializable]
    internal sealed class DoublePushFloat64Factory : FSharpFunc<double, InstructionSet.Instruction>
    {
        internal DoublePushFloat64Factory()
        {
        }

        public override InstructionSet.Instruction Invoke(double x)
        {
            // The value is pushed unchanged because the target is already a double.
            return InstructionSet.Instruction.NewPushFloat64(x);
        }

        internal static readonly DoublePushFloat64Factory Instance = new DoublePushFloat64Factory();
    }

    /// Helper type for looking up members during emission.
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract partial class EmitTypeMemberInfo : IEquatable<EmitTypeMemberInfo>, IStructuralEquatable, IComparable<EmitTypeMemberInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The not-found case carries no data, so one shared instance stands for it everywhere.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly EmitTypeMemberInfo _unique_FieldNotFound = new _FieldNotFound();

        internal EmitTypeMemberInfo()
        {
        }

        /// <summary>
        /// A field index is an sbyte, so it can only be -128 to 127.
        /// </summary>
        internal static EmitTypeMemberInfo NewField(sbyte item)
        {
            return new Field(item);
        }

        internal static EmitTypeMemberInfo NewMethod(string item)
        {
            return new Method(item);
        }

        // Accessor properties
        internal bool IsField => this is Field;
        internal bool IsMethod => this is Method;
        internal static EmitTypeMemberInfo FieldNotFound => _unique_FieldNotFound;
        internal bool IsFieldNotFound => this is _FieldNotFound;
        /// <summary>
        /// Field is 0, Method 1 and FieldNotFound 2; CompareTo and GetHashCode both rely on these
        /// numbers.
        /// </summary>
        internal int Tag
        {
            get
            {
                if (this is _FieldNotFound) return 2;
                if (this is Method) return 1;
                return 0;
            }
        }

        /// <summary>
        /// Example: Field 3 against Method "x" returns 0 - 1 = -1 from the tag difference alone, so
        /// no payload is compared.
        /// </summary>
        public int CompareTo(EmitTypeMemberInfo obj)
        {
            // Cases order by Tag; within a case, Field by index, Method by ordinal name. A null
            // other sorts first.
            if (obj == null)
            {
                return 1;
            }
            if (Tag != obj.Tag)
            {
                return Tag - obj.Tag;
            }
            if (this is Field field)
            {
                // Tags are equal and this is a Field, so obj must be one too and the cast cannot
                // fail.
                return field.item.CompareTo(((Field)obj).item);
            }
            // Names are compared by character code, not by culture, and CompareOrdinal orders a
            // null name before any non-null one; two FieldNotFound values compare equal.
            return (this is Method method) ? string.CompareOrdinal(method.item, ((Method)obj).item) : 0;
        }

        /// <summary>
        /// A non-null argument of another type makes the cast throw InvalidCastException; a null
        /// argument becomes a null EmitTypeMemberInfo and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((EmitTypeMemberInfo)obj);
        }

        /// <summary>
        /// The supplied comparer is ignored; the ordering is always the built-in one.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            return CompareTo((EmitTypeMemberInfo)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The tag seeds the hash, as in GetContextVarHashCode.
            int num = Tag;
            if (this is Field field)
            {
                // For Field the tag is 0, so the mix term is 0 and Field 5 hashes to -1640531527 +
                // 5 = -1640531522; equal indices always give equal hashes, as Equals requires.
                return -1640531527 + (field.item + ((num << 6) + (num >> 2)));
            }
            if (this is Method method)
            {
                string text = method.item;
                // For Method the tag is 1, so (1 << 6) + (1 >> 2) = 64 is added to the string's
                // hash, and a null name hashes as 0.
                return -1640531527 + (((text == null) ? 0 : text.GetHashCode()) + ((num << 6) + (num >> 2)));
            }
            // The only remaining case is FieldNotFound, whose hash is its tag, 2.
            return num;
        }

        public sealed override int GetHashCode()
        {
            // Forwards with the F# generic comparer, although the overload above does not use it.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(EmitTypeMemberInfo obj, IEqualityComparer comp)
        {
            // The comparer is ignored; equality is the same as the plain overload.
            return Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as EmitTypeMemberInfo);
        }

        public bool Equals(EmitTypeMemberInfo obj)
        {
            // Equality means CompareTo returns 0, so equal values agree on tag and payload and
            // therefore on hash.
            return obj != null && CompareTo(obj) == 0;
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as EmitTypeMemberInfo);
        }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Field : EmitTypeMemberInfo
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly sbyte item;

            /// <summary>
            /// Stores the index without checks; NewField is the factory that creates this case.
            /// </summary>
            internal Field(sbyte item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal sbyte Item => item;
        }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Method : EmitTypeMemberInfo
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal Method(string item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            internal string Item => item;
        }

        /// <summary>
        /// The field-less case; its one instance is _unique_FieldNotFound.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _FieldNotFound : EmitTypeMemberInfo
        {
            /// <summary>
            /// Creating more instances would still compare equal, because CompareTo and Equals go
            /// by tag only for this case.
            /// </summary>
            internal _FieldNotFound()
            {
            }
        }

        [SpecialName]
        internal object __DebugDisplay()
        {
            // Formats the value with the F# "%+0.8A" structured printer for the DebuggerDisplay
            // attributes; the pattern is parsed each time this is called.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EmitTypeMemberInfo, string>>(
                new PrintfFormat<FSharpFunc<EmitTypeMemberInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
    }
}
