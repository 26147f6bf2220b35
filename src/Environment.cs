/*
 * Defines the compile-time naming state used while resolving names and types. EnvVar says what a
 * name is bound to (a mutable or constant variable or field, an enum, a module or a fixed
 * expression) and records its qualified name. Env bundles a name table, a type table, an optional
 * type context, a name context and three counters. Both types have full structural equality,
 * ordering and hashing built on FSharp.Core helpers, and each routine dispatches on the integer
 * tag. LoadModule, LoadPartialModule and the Next* functions each return a new Env and leave their
 * input alone, so callers must keep the returned Env or lose the added names and counter steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Module;

namespace DyScriptCompiler
{
    /// <summary>
    /// Static holder for the environment types and functions. Nothing is stored at this level; the
    /// functions work only on the Env, EnvVar and deferred-type values passed to them.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Environment
    {
        /// <summary>
        /// What a name in the environment denotes. Every case stores a payload as Item1 (a type, an
        /// enum type, a module or an expression) and a qualified name as Item2. The case is
        /// identified by the integer _tag, not by runtime type tests, and every comparison, hash
        /// and equality routine in this file switches on it.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class EnvVar : IEquatable<EnvVar>, IStructuralEquatable, IComparable<EnvVar>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The case tags by name, as F# emits them for a union.
            /// </summary>
            public static class Tags
            {
                /// <summary>
                /// These numbers also give the sort order of the cases: CompareTo puts any
                /// MutableVar (0) before any FixedVar (6), whatever their payloads. They also seed
                /// HashEnvVar, so renumbering a case changes both the ordering and the hashes.
                /// </summary>
                public const int MutableVar = 0;
                public const int ConstVar = 1;
                public const int MutableField = 2;
                public const int ConstField = 3;
                public const int EnumVar = 4;
                public const int ModuleVar = 5;
                public const int FixedVar = 6;
            }

            /// <summary>
            /// Set once by the constructor from each case class's base(n) call and never changed
            /// afterwards; each case class passes the number that matches its entry in Tags.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// DynamicDependency tells the trimmer to keep EnvVar's fields, nested types and
            /// properties, which the reflection-based %A printing in ToString and __DebugDisplay
            /// reads at run time.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
            [DebuggerNonUserCode]
            internal EnvVar(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Factory for case 0. The case class constructors are internal, so code outside the
            /// assembly builds instances only through these New* methods.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static EnvVar NewMutableVar(Types.DynamicType item1, string item2)
            {
                return new EnvVar.MutableVar(item1, item2);
            }
            /// <summary>
            /// Each Is* property compares _tag alone, with no type test; for an instance built by
            /// one of the seven factories, exactly one of them is true.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMutableVar
            {
                [DebuggerNonUserCode]
                get { return _tag == Environment.EnvVar.Tags.MutableVar; }
            }
            /// <summary>
            /// Factory for case 1. It takes the same arguments as NewMutableVar, and only the tag
            /// tells the two results apart.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            public static EnvVar NewConstVar(Types.DynamicType item1, string item2)
            {
                return new EnvVar.ConstVar(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstVar
            {
                [DebuggerNonUserCode]
                get { return _tag == Environment.EnvVar.Tags.ConstVar; }
            }
            /// <summary>
            /// Factory for case 2, a mutable field binding, with a DynamicType and a qualified
            /// name.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            public static EnvVar NewMutableField(Types.DynamicType item1, string item2)
            {
                return new EnvVar.MutableField(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMutableField
            {
                [DebuggerNonUserCode]
                get { return _tag == Environment.EnvVar.Tags.MutableField; }
            }
            /// <summary>
            /// Factory for case 3, a constant field binding.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            [DebuggerNonUserCode]
            public static EnvVar NewConstField(Types.DynamicType item1, string item2)
            {
                return new EnvVar.ConstField(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstField
            {
                [DebuggerNonUserCode]
                get { return _tag == Environment.EnvVar.Tags.ConstField; }
            }
            /// <summary>
            /// EnumVar is the one case whose payload is an EnumType rather than a DynamicType;
            /// VarType wraps that payload in a DynamicType when a type is asked for.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            [DebuggerNonUserCode]
            public static EnvVar NewEnumVar(Types.EnumType item1, string item2)
            {
                return new EnvVar.EnumVar(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEnumVar
            {
                [DebuggerNonUserCode]
                get { return _tag == Environment.EnvVar.Tags.EnumVar; }
            }
            /// <summary>
            /// ModuleVar holds a whole DyModule. VarType throws for this case, so a caller must
            /// check IsModuleVar before asking for a type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            [DebuggerNonUserCode]
            public static EnvVar NewModuleVar(DyModule item1, string item2)
            {
                return new EnvVar.ModuleVar(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsModuleVar
            {
                [DebuggerNonUserCode]
                get { return _tag == Environment.EnvVar.Tags.ModuleVar; }
            }
            /// <summary>
            /// FixedVar binds the name to an expression instead of a type, and VarType reads the
            /// type from that expression's type field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            [DebuggerNonUserCode]
            public static EnvVar NewFixedVar(SemTree.Expression item1, string item2)
            {
                return new EnvVar.FixedVar(item1, item2);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFixedVar
            {
                [DebuggerNonUserCode]
                get { return _tag == Environment.EnvVar.Tags.FixedVar; }
            }

            /// <summary>
            /// Public view of _tag. The switch statements below and VarType and VarQualified read
            /// it.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return _tag; }
            }
            /// <summary>
            /// Debugger display string. It uses the "%+0.8A" format, which is separate from the
            /// format ToString uses, so changing one does not affect the other.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<EnvVar, string>, Unit, string, string>(
                        "%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// FSharp.Core structured printing with "%+A"; it shows the case name and both fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<EnvVar, string>, Unit, string, string>(
                        "%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by case tag, then by payload and name through CompareEnvVars when the
            /// tags match. Example: ConstVar (1) against EnumVar (4) returns 1 - 4 = -3, and only
            /// the sign carries meaning. Tags lie in 0..6, so the subtraction cannot overflow.
            /// </summary>
            public int CompareTo(EnvVar? obj)
            {
                if (this == null)
                {
                    return obj == null ? 0 : -1;
                }
                else if (obj == null)
                {
                    return 1;
                }
                else
                {
                    int _tagThis = _tag;
                    int num = obj._tag;
                    if (_tagThis == num)
                    {
                        // The tags are equal at this point, which is what allows CompareEnvVars to
                        // cast obj to the same case class as this.
                        return Environment.CompareEnvVars(this, obj, null);
                    }
                    return _tagThis - num;
                }
            }

            /// <summary>
            /// Entry point for non-generic IComparable. The cast throws InvalidCastException when
            /// obj is not an EnvVar; a null obj goes to the null branch of CompareTo(EnvVar).
            /// </summary>
            public int CompareTo(object? obj)
            {
                return CompareTo((EnvVar)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(EnvVar), but comp is passed down, so comparing the nested
            /// DynamicType, EnumType, DyModule or expression also uses the caller's comparer.
            /// </summary>
            public int CompareTo(object? obj, IComparer comp)
            {
                EnvVar? envVar = (EnvVar)obj;
                if (this == null)
                {
                    return ((EnvVar)obj == null) ? 0 : (-1);
                }
                else if ((EnvVar)obj == null)
                {
                    return 1;
                }
                else
                {
                    int _tagThis = _tag;
                    int tag = envVar._tag;
                    if (_tagThis == tag)
                    {
                        // Both objects share a tag here, so the per-case casts in
                        // CompareEnvVarsWithComparer hold.
                        return Environment.CompareEnvVarsWithComparer(comp, this, envVar, null);
                    }
                    return _tagThis - tag;
                }
            }

            /// <summary>
            /// Hashes through HashEnvVar with the given comparer. Because the tag seeds the hash,
            /// two different cases with the same payload and name start from different values.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return Environment.HashEnvVar(comp, this, null);
                }
                return 0;
            }

            /// <summary>
            /// Sealed, so the case classes inherit this hash and cannot override it. It stays
            /// paired with the sealed Equals(object) below, and both go through the generic F#
            /// comparer path.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality with a caller-supplied comparer. Different tags are unequal
            /// without looking further; equal tags compare item1 with comp and the names ordinally.
            /// </summary>
            public bool Equals(EnvVar? obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int _tagThis = _tag;
                        int num = obj._tag;
                        if (_tagThis == num)
                        {
                            return Environment.EnvVarsEqualWithComparer(this, obj, comp, null);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Any obj that is not an EnvVar, including null, gives false before comp is used.
            /// </summary>
            public bool Equals(object? obj, IEqualityComparer comp)
            {
                EnvVar? mut = this;
                EnvVar? mut2 = obj as EnvVar;
                return mut2 != null && mut.Equals(mut2, comp);
            }

            /// <summary>
            /// Plain equality behind Equals(object) and IEquatable&lt;EnvVar&gt;. Different tags
            /// return false at once; equal tags go to EnvVarsEqual.
            /// </summary>
            public bool Equals(EnvVar? obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int _tagThis = _tag;
                        int num = obj._tag;
                        if (_tagThis == num)
                        {
                            return Environment.EnvVarsEqual(this, obj, null);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Sealed alongside GetHashCode. A non-EnvVar argument, null included, is never equal.
            /// </summary>
            public sealed override bool Equals(object? obj)
            {
                EnvVar? mut = obj as EnvVar;
                return mut != null && Equals(mut);
            }

            /// <summary>
            /// Case 0: a reassignable variable. item1 is its type and item2 its qualified name;
            /// both fields are readonly, so an instance never changes after construction.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(EnvVar.MutableVarProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class MutableVar : EnvVar
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                /// <summary>
                /// The internal constructor fixes the tag at 0. Outside the assembly, instances
                /// come only from EnvVar.NewMutableVar.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                internal MutableVar(Types.DynamicType item1, string item2) : base(0)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                /// <summary>
                /// Item1 and Item2 expose the readonly fields in field order 0 and 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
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
            }

            /// <summary>
            /// Case 1: a constant variable, with the same shape as MutableVar but tag 1. Only the
            /// tag separates the two in equality, ordering and hashing.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(EnvVar.ConstVarProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ConstVar : EnvVar
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                internal ConstVar(Types.DynamicType item1, string item2) : base(1)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get { return item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return item2; }
                }
            }

            /// <summary>
            /// Case 2: a mutable field binding holding a type and a qualified name, tag 2.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(EnvVar.MutableFieldProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class MutableField : EnvVar
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                internal MutableField(Types.DynamicType item1, string item2) : base(2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get { return item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return item2; }
                }
            }

            /// <summary>
            /// Case 3: a constant field binding, tag 3.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(EnvVar.ConstFieldProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ConstField : EnvVar
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.DynamicType item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                internal ConstField(Types.DynamicType item1, string item2) : base(3)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get { return item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return item2; }
                }
            }

            /// <summary>
            /// Case 4: item1 is an EnumType, not a DynamicType, so comparison and equality use
            /// EnumType's own members.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(EnvVar.EnumVarProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class EnumVar : EnvVar
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Types.EnumType item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                internal EnumVar(Types.EnumType item1, string item2) : base(4)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public Types.EnumType Item1
                {
                    [DebuggerNonUserCode]
                    get { return item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return item2; }
                }
            }

            /// <summary>
            /// Case 5: item1 is the DyModule itself, so comparing or hashing two ModuleVars
            /// compares or hashes whole modules through DyModule's members.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(EnvVar.ModuleVarProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ModuleVar : EnvVar
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DyModule item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                internal ModuleVar(DyModule item1, string item2) : base(5)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public DyModule Item1
                {
                    [DebuggerNonUserCode]
                    get { return item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return item2; }
                }
            }

            /// <summary>
            /// Case 6: item1 is a SemTree.Expression, and equality and ordering compare whole
            /// expressions before the names.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(EnvVar.FixedVarProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class FixedVar : EnvVar
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SemTree.Expression item1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                internal FixedVar(SemTree.Expression item1, string item2) : base(6)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public SemTree.Expression Item1
                {
                    [DebuggerNonUserCode]
                    get { return item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return item2; }
                }
            }

            /// <summary>
            /// Debugger view of MutableVar: the debugger shows Item1 and Item2 through this proxy
            /// instead of the hidden item fields. It reads the case's internal fields directly, so
            /// it must stay in the same assembly.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class MutableVarProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal EnvVar.MutableVar _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                public MutableVarProxy(EnvVar.MutableVar obj)
                {
                    // Holds the inspected instance; the properties read from it on each access, so
                    // the proxy never goes stale.
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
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
            }

            /// <summary>
            /// Debugger view of ConstVar, with the same two properties as MutableVarProxy.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ConstVarProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal EnvVar.ConstVar _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                public ConstVarProxy(EnvVar.ConstVar obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item2; }
                }
            }

            /// <summary>
            /// Debugger view of MutableField.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class MutableFieldProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal EnvVar.MutableField _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                public MutableFieldProxy(EnvVar.MutableField obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item2; }
                }
            }

            /// <summary>
            /// Debugger view of ConstField.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ConstFieldProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal EnvVar.ConstField _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                public ConstFieldProxy(EnvVar.ConstField obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public Types.DynamicType Item1
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item2; }
                }
            }

            /// <summary>
            /// Debugger view of EnumVar; Item1 is typed EnumType here.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class EnumVarProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal EnvVar.EnumVar _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                public EnumVarProxy(EnvVar.EnumVar obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public Types.EnumType Item1
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item2; }
                }
            }

            /// <summary>
            /// Debugger view of ModuleVar; Item1 is the whole DyModule.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ModuleVarProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal EnvVar.ModuleVar _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                public ModuleVarProxy(EnvVar.ModuleVar obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public DyModule Item1
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item2; }
                }
            }

            /// <summary>
            /// Debugger view of FixedVar; Item1 is the bound expression.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class FixedVarProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal EnvVar.FixedVar _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvVar))]
                [DebuggerNonUserCode]
                public FixedVarProxy(EnvVar.FixedVar obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public SemTree.Expression Item1
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item1; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item2; }
                }
            }
        }

        /// <summary>
        /// The naming state at one point in compilation: bindings by name, types by name, an
        /// optional type context, a name context and three counters used to make generated names
        /// unique. The two tables are immutable F# maps; only the counters have setters.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Env : IEquatable<Env>, IStructuralEquatable, IComparable<Env>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// For entries added by LoadPartialModule, the keys are bare member names and the
            /// values carry the module-qualified name in Item2.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpMap<string, EnvVar> envVarTable;
            /// <summary>
            /// Types visible by bare name. ResolveDeferredTypeName looks here for names without a
            /// "::" separator.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpMap<string, Types.DynamicType> typeTable;
            /// <summary>
            /// An F# option in which null stands for None. In the generic comparison, a None
            /// context sorts before any Some.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<Types.DynamicType> typeContextOption;
            /// <summary>
            /// Used as the prefix of lambda names in NextLambdaName, and compared ordinally in
            /// CompareEnvs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string nameContextText;
            /// <summary>
            /// The counters are public fields and also settable properties. NextLambdaId and
            /// NextTempName still return a new Env with the higher value instead of writing here.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int lambdaCounterValue;
            /// <summary>
            /// Every function in this file carries this counter over unchanged; none of them
            /// increments it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int anonRecordCounterValue;
            /// <summary>
            /// Source of the number in "tmp@N" names; NextTempName raises it by one in the Env it
            /// returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int tempVarCounterValue;

            /// <summary>
            /// The properties expose the fields in record order 0..6, which is also the
            /// constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpMap<string, EnvVar> EnvVarTable
            {
                [DebuggerNonUserCode]
                get { return envVarTable; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpMap<string, Types.DynamicType> TypeTable
            {
                [DebuggerNonUserCode]
                get { return typeTable; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpOption<Types.DynamicType> typeContext
            {
                [DebuggerNonUserCode]
                get { return typeContextOption; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string nameContext
            {
                [DebuggerNonUserCode]
                get { return nameContextText; }
            }

            /// <summary>
            /// The setter changes the counter in place, and the counters take part in Equals and
            /// GetHashCode. An Env stored as a key in a hash-based collection must not be changed
            /// this way, or it will no longer be found.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public int lambdaCounter
            {
                [DebuggerNonUserCode]
                get { return lambdaCounterValue; }

                [DebuggerNonUserCode]
                set { lambdaCounterValue = value; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public int anonymousRecordCounter
            {
                [DebuggerNonUserCode]
                get { return anonRecordCounterValue; }

                [DebuggerNonUserCode]
                set { anonRecordCounterValue = value; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public int tempVarCounter
            {
                [DebuggerNonUserCode]
                get { return tempVarCounterValue; }

                [DebuggerNonUserCode]
                set { tempVarCounterValue = value; }
            }

            /// <summary>
            /// Takes the fields in record order, with venv becoming EnvVarTable and tenv becoming
            /// TypeTable. No copies are made; the new Env refers to the same map and option objects
            /// it was given.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Env))]
            public Env(FSharpMap<string, EnvVar> venv, FSharpMap<string, Types.DynamicType> tenv, FSharpOption<Types.DynamicType> typeContext, string nameContext, int lambdaCounter, int anonymousRecordCounter, int tempVarCounter)
            {
                this.envVarTable = venv;
                this.typeTable = tenv;
                this.typeContextOption = typeContext;
                this.nameContextText = nameContext;
                this.lambdaCounterValue = lambdaCounter;
                this.anonRecordCounterValue = anonymousRecordCounter;
                this.tempVarCounterValue = tempVarCounter;
            }

            /// <summary>
            /// FSharp.Core structured printing of all seven fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Env, string>, Unit, string, string>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders Envs field by field in record order: envVarTable, then typeTable, then
            /// typeContext here, then the name context and counters in CompareEnvs. The first
            /// nonzero result decides.
            /// </summary>
            public int CompareTo(Env? obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<string, EnvVar>>(LanguagePrimitives.GenericComparer, envVarTable, obj.envVarTable);

                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<string, Types.DynamicType>>(LanguagePrimitives.GenericComparer, typeTable, obj.typeTable);

                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        // A negative typeContext result returns at once. Zero or positive goes to
                        // CompareEnvs as n, which returns a positive n unchanged and moves on past
                        // zero, so typeContext still outranks the later fields.
                        int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Types.DynamicType>>(LanguagePrimitives.GenericComparer, typeContextOption, obj.typeContextOption);

                        if (num3 < 0)
                        {
                            return num3;
                        }

                        return Environment.CompareEnvs(this, obj, num3, null);
                    }
                     // A null argument sorts before any Env.
                     return 1;
                }
                return (obj == null) ? 0 : (-1);
            }

            public int CompareTo(object? obj)
            {
                return CompareTo((Env)obj);
            }

            /// <summary>
            /// Same field order as CompareTo(Env), but comp is threaded into the map and option
            /// comparisons.
            /// </summary>
            public int CompareTo(object? obj, IComparer comp)
            {
                // The cast throws InvalidCastException when obj is not an Env.
                Env? mut = (Env)obj;
                if (this == null)
                {
                    return ((Env)obj == null) ? 0 : (-1);
                }
                else if ((Env)obj == null)
                {
                    return 1;
                }
                else
                {
                    // The first nonzero result among the maps and the option ends the comparison,
                    // exactly as in CompareTo(Env).
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<string, EnvVar>>(comp, envVarTable, mut.envVarTable);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<string, Types.DynamicType>>(comp, typeTable, mut.typeTable);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Types.DynamicType>>(comp, typeContextOption, mut.typeContextOption);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    return Environment.CompareEnvsWithComparer(this, mut, num3, null);
                }
            }

            /// <summary>
            /// Delegates to HashEnv, which folds in all seven fields.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return Environment.HashEnv(comp, this, null);
                }
                return 0;
            }

            /// <summary>
            /// Uses the generic equality comparer, so both maps and the option are hashed
            /// structurally.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equality over all seven fields in record order, stopping at the first mismatch. The
            /// maps and option use comp, the name context uses ordinal string.Equals (null equals
            /// null), and the counters compare by value.
            /// </summary>
            public bool Equals(Env? obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<string, EnvVar>>(comp, envVarTable, obj.envVarTable))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<string, Types.DynamicType>>(comp, typeTable, obj.typeTable))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Types.DynamicType>>(comp, typeContextOption, obj.typeContextOption))
                                {
                                    if (string.Equals(nameContextText, obj.nameContextText))
                                    {
                                        if (lambdaCounterValue == obj.lambdaCounterValue)
                                        {
                                            if (anonRecordCounterValue == obj.anonRecordCounterValue)
                                            {
                                                if (tempVarCounterValue == obj.tempVarCounterValue)
                                                {
                                                    return true;
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            public bool Equals(object? obj, IEqualityComparer comp)
            {
                Env? mut = this;
                Env? mut2 = obj as Env;
                return mut2 != null && mut.Equals(mut2, comp);
            }

            /// <summary>
            /// Same chain as the comparer version, but the maps and option use the ER form of F#
            /// generic equality that plain Equals relies on.
            /// </summary>
            public bool Equals(Env? obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<string, EnvVar>>(envVarTable, obj.envVarTable))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<string, Types.DynamicType>>(typeTable, obj.typeTable))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Types.DynamicType>>(typeContextOption, obj.typeContextOption))
                                {
                                    if (string.Equals(nameContextText, obj.nameContextText))
                                    {
                                        if (lambdaCounterValue == obj.lambdaCounterValue)
                                        {
                                            if (anonRecordCounterValue == obj.anonRecordCounterValue)
                                            {
                                                if (tempVarCounterValue == obj.tempVarCounterValue)
                                                {
                                                    return true;
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Any obj that is not an Env, null included, is unequal.
            /// </summary>
            public sealed override bool Equals(object? obj)
            {
                Env? mut = obj as Env;
                return mut != null && Equals(mut);
            }
        }

        /// <summary>
        /// Second half of the Env ordering. n is the typeContext result the caller has already
        /// computed, and it is never negative here: a positive n decides, and zero moves on to
        /// nameContext and then the three counters.
        /// </summary>
        internal static int CompareEnvs(Env @this, Env obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            // Ordinal comparison by character codes, independent of culture; a null name sorts
            // before any non-null name.
            int num = string.CompareOrdinal(@this.nameContextText, obj.nameContextText);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            // Gets the sign of the difference without subtracting: (a > b ? 1 : 0) - (a < b ? 1 :
            // 0) gives -1, 0 or 1. For a = int.MinValue and b = 1, a - b would overflow, while
            // this gives -1.
            int num2 = ((@this.lambdaCounterValue > obj.lambdaCounterValue) ? 1 : 0) - ((@this.lambdaCounterValue < obj.lambdaCounterValue) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            // Same overflow-free sign test for the anonymous record counter, the third-to-last
            // key.
            int num3 = ((@this.anonRecordCounterValue > obj.anonRecordCounterValue) ? 1 : 0) - ((@this.anonRecordCounterValue < obj.anonRecordCounterValue) ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            // tempVarCounter is the last key, so its sign is returned whether or not it is zero.
            return ((@this.tempVarCounterValue > obj.tempVarCounterValue) ? 1 : 0) - ((@this.tempVarCounterValue < obj.tempVarCounterValue) ? 1 : 0);
        }

        /// <summary>
        /// Same steps as CompareEnvs. The comparer-aware CompareTo calls it after comparing the
        /// maps and option with comp; the remaining fields are a string and ints and need no
        /// comparer.
        /// </summary>
        internal static int CompareEnvsWithComparer(Env @this, Env objTemp, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            int num = string.CompareOrdinal(@this.nameContextText, objTemp.nameContextText);
            if (num < 0)
            {
                return num;
            }
            if (num > 0)
            {
                return num;
            }
            int num2 = ((@this.lambdaCounterValue > objTemp.lambdaCounterValue) ? 1 : 0) - ((@this.lambdaCounterValue < objTemp.lambdaCounterValue) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }
            if (num2 > 0)
            {
                return num2;
            }
            int num3 = ((@this.anonRecordCounterValue > objTemp.anonRecordCounterValue) ? 1 : 0) - ((@this.anonRecordCounterValue < objTemp.anonRecordCounterValue) ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }
            if (num3 > 0)
            {
                return num3;
            }
            return ((@this.tempVarCounterValue > objTemp.tempVarCounterValue) ? 1 : 0) - ((@this.tempVarCounterValue < objTemp.tempVarCounterValue) ? 1 : 0);
        }

        /// <summary>
        /// Folds the seven fields into one int, last field first. Each step is num = C + (fieldHash
        /// + (num &lt;&lt; 6) + (num &gt;&gt; 2)) with the same constant C. Starting from 0, the
        /// first step gives C + tempVarCounter. Overflow wraps in C#'s default unchecked context,
        /// and the order of steps matters: swapping two lines changes every hash.
        /// </summary>
        internal static int HashEnv(IEqualityComparer comp, Env @this, Unit unitVar)
        {
            int num = 0;
            num = -1640531527 + (@this.tempVarCounterValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.anonRecordCounterValue + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.lambdaCounterValue + ((num << 6) + (num >> 2)));
            // A null name contributes 0 instead of throwing. In .NET Core, string.GetHashCode
            // differs between process runs, so these hashes must not be stored or compared across
            // runs.
            num = -1640531527 + (((@this.nameContextText == null) ? 0 : @this.nameContextText.GetHashCode()) + ((num << 6) + (num >> 2)));
            // The option and both maps hash through comp, so nested DynamicType and EnvVar values
            // use the caller's comparer.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Types.DynamicType>>(comp, @this.typeContextOption) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<string, Types.DynamicType>>(comp, @this.typeTable) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<string, EnvVar>>(comp, @this.envVarTable) + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Payload ordering for two EnvVars already known to share a tag. Each case compares item1
        /// with the generic comparer and falls back to the qualified names only on a tie. The casts
        /// of obj depend on the equal tags; a mismatched pair would throw InvalidCastException.
        /// </summary>
        internal static int CompareEnvVars(EnvVar @this, EnvVar obj, Unit unitVar)
        {
            int result;
            switch (@this.Tag)
            {
                case Environment.EnvVar.Tags.MutableVar:
                    EnvVar.MutableVar mutableVar = (EnvVar.MutableVar)@this;
                    EnvVar.MutableVar mutableVar2 = (EnvVar.MutableVar)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    Types.DynamicType left = mutableVar.item1;
                    Types.DynamicType right = mutableVar2.item1;
                    // item1 decides unless it ties. For example, two MutableVars with equal types
                    // are ordered by name, so "A::x" comes before "B::x".
                    int num2 = left.CompareTo(right, genericComparer);

                    if (num2 < 0)
                    {
                        result = num2;
                    }
                    else if (num2 > 0)
                    {
                        result = num2;
                    }
                    else
                    {
                        // CompareOrdinal compares character codes, so "Z" (90) sorts before "a"
                        // (97), and a null name sorts before any non-null name.
                        result = string.CompareOrdinal(mutableVar.item2, mutableVar2.item2);
                    }
                    break;
                // ConstVar uses the same two-step comparison; the comparer and locals are reused
                // from the first case.
                case Environment.EnvVar.Tags.ConstVar:
                    EnvVar.ConstVar constVar = (EnvVar.ConstVar)@this;
                    EnvVar.ConstVar constVar2 = (EnvVar.ConstVar)obj;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = constVar.item1;
                    right = constVar2.item1;
                    num2 = left.CompareTo(right, genericComparer);

                    if (num2 < 0)
                    {
                        result = num2;
                    }
                    else if (num2 > 0)
                    {
                        result = num2;
                    }
                    else
                    {
                        result = string.CompareOrdinal(constVar.item2, constVar2.item2);
                    }
                    break;
                case Environment.EnvVar.Tags.MutableField:
                    EnvVar.MutableField mutable = (EnvVar.MutableField)@this;
                    EnvVar.MutableField mutable2 = (EnvVar.MutableField)obj;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = mutable.item1;
                    right = mutable2.item1;
                    num2 = left.CompareTo(right, genericComparer);

                    if (num2 < 0)
                    {
                        result = num2;
                    }
                    else if (num2 > 0)
                    {
                        result = num2;
                    }
                    else
                    {
                        result = string.CompareOrdinal(mutable.item2, mutable2.item2);
                    }
                    break;
                case Environment.EnvVar.Tags.ConstField:
                    EnvVar.ConstField const_ = (EnvVar.ConstField)@this;
                    EnvVar.ConstField const_2 = (EnvVar.ConstField)obj;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = const_.item1;
                    right = const_2.item1;
                    num2 = left.CompareTo(right, genericComparer);

                    if (num2 < 0)
                    {
                        result = num2;
                    }
                    else if (num2 > 0)
                    {
                        result = num2;
                    }
                    else
                    {
                        result = string.CompareOrdinal(const_.item2, const_2.item2);
                    }
                    break;
                // EnumVar and ModuleVar call their own payload types' CompareTo with the generic
                // comparer; otherwise the steps match the other cases.
                case Environment.EnvVar.Tags.EnumVar:
                    EnvVar.EnumVar enumVar = (EnvVar.EnumVar)@this;
                    EnvVar.EnumVar enumVar2 = (EnvVar.EnumVar)obj;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    Types.EnumType left2 = enumVar.item1;
                    Types.EnumType right2 = enumVar2.item1;
                    num2 = left2.CompareTo(right2, genericComparer);

                    if (num2 < 0)
                    {
                        result = num2;
                    }
                    else if (num2 > 0)
                    {
                        result = num2;
                    }
                    else
                    {
                        result = string.CompareOrdinal(enumVar.item2, enumVar2.item2);
                    }
                    break;
                case Environment.EnvVar.Tags.ModuleVar:
                    EnvVar.ModuleVar module = (EnvVar.ModuleVar)@this;
                    EnvVar.ModuleVar module2 = (EnvVar.ModuleVar)obj;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    DyModule left3 = module.item1;
                    DyModule right3 = module2.item1;
                    num2 = left3.CompareTo(right3, genericComparer);

                    if (num2 < 0)
                    {
                        result = num2;
                    }
                    else if (num2 > 0)
                    {
                        result = num2;
                    }
                    else
                    {
                        result = string.CompareOrdinal(module.item2, module2.item2);
                    }
                    break;
                // Of the seven cases, only FixedVar (tag 6) reaches here; any other tag would fail
                // the cast.
                default:
                    EnvVar.FixedVar fixed_ = (EnvVar.FixedVar)@this;
                    EnvVar.FixedVar fixed_2 = (EnvVar.FixedVar)obj;
                    genericComparer = LanguagePrimitives.GenericComparer;
                    SemTree.Expression left4 = fixed_.item1;
                    SemTree.Expression right4 = fixed_2.item1;
                    // Expressions compare structurally through SemTree.Expression.CompareTo before
                    // the names are consulted.
                    num2 = left4.CompareTo(right4, genericComparer);

                    if (num2 < 0)
                    {
                        result = num2;
                    }
                    else if (num2 > 0)
                    {
                        result = num2;
                    }
                    else
                    {
                        result = string.CompareOrdinal(fixed_.item2, fixed_2.item2);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Same per-case ordering as CompareEnvVars, but item1 is compared with the caller's comp
        /// instead of the generic comparer. Names are still compared ordinally.
        /// </summary>
        internal static int CompareEnvVarsWithComparer(IComparer comp, EnvVar @this, EnvVar objTemp, Unit unitVar)
        {
            int result;
            switch (@this.Tag)
            {
                case Environment.EnvVar.Tags.MutableVar:
                    EnvVar.MutableVar mutableVar = (EnvVar.MutableVar)@this;
                    EnvVar.MutableVar mutableVar2 = (EnvVar.MutableVar)objTemp;
                    Types.DynamicType left = mutableVar.item1;
                    Types.DynamicType right = mutableVar2.item1;
                    int num = left.CompareTo(right, comp);

                    if (num < 0)
                    {
                        result = num;
                    }
                    else if (num > 0)
                    {
                        result = num;
                    }
                    else
                    {
                        result = string.CompareOrdinal(mutableVar.item2, mutableVar2.item2);
                    }
                    break;
                case Environment.EnvVar.Tags.ConstVar:
                    EnvVar.ConstVar constVar = (EnvVar.ConstVar)@this;
                    EnvVar.ConstVar constVar2 = (EnvVar.ConstVar)objTemp;
                    left = constVar.item1;
                    right = constVar2.item1;
                    num = left.CompareTo(right, comp);

                    if (num < 0)
                    {
                        result = num;
                    }
                    else if (num > 0)
                    {
                        result = num;
                    }
                    else
                    {
                        result = string.CompareOrdinal(constVar.item2, constVar2.item2);
                    }
                    break;
                case Environment.EnvVar.Tags.MutableField:
                    EnvVar.MutableField mutable = (EnvVar.MutableField)@this;
                    EnvVar.MutableField mutable2 = (EnvVar.MutableField)objTemp;
                    left = mutable.item1;
                    right = mutable2.item1;
                    num = left.CompareTo(right, comp);

                    if (num < 0)
                    {
                        result = num;
                    }
                    else if (num > 0)
                    {
                        result = num;
                    }
                    else
                    {
                        result = string.CompareOrdinal(mutable.item2, mutable2.item2);
                    }
                    break;
                case Environment.EnvVar.Tags.ConstField:
                    EnvVar.ConstField const_ = (EnvVar.ConstField)@this;
                    EnvVar.ConstField const_2 = (EnvVar.ConstField)objTemp;
                    left = const_.item1;
                    right = const_2.item1;
                    num = left.CompareTo(right, comp);

                    if (num < 0)
                    {
                        result = num;
                    }
                    else if (num > 0)
                    {
                        result = num;
                    }
                    else
                    {
                        result = string.CompareOrdinal(const_.item2, const_2.item2);
                    }

                    break;
                case Environment.EnvVar.Tags.EnumVar:
                    EnvVar.EnumVar enumVar = (EnvVar.EnumVar)@this;
                    EnvVar.EnumVar enumVar2 = (EnvVar.EnumVar)objTemp;
                    Types.EnumType left2 = enumVar.item1;
                    Types.EnumType right2 = enumVar2.item1;
                    num = left2.CompareTo(right2, comp);

                    if (num < 0)
                    {
                        result = num;
                    }
                    else if (num > 0)
                    {
                        result = num;
                    }
                    else
                    {
                        result = string.CompareOrdinal(enumVar.item2, enumVar2.item2);
                    }
                    break;
                case Environment.EnvVar.Tags.ModuleVar:
                    EnvVar.ModuleVar module = (EnvVar.ModuleVar)@this;
                    EnvVar.ModuleVar module2 = (EnvVar.ModuleVar)objTemp;
                    DyModule left3 = module.item1;
                    DyModule right3 = module2.item1;
                    num = left3.CompareTo(right3, comp);

                    if (num < 0)
                    {
                        result = num;
                    }
                    else if (num > 0)
                    {
                        result = num;
                    }
                    else
                    {
                        result = string.CompareOrdinal(module.item2, module2.item2);
                    }

                    break;
                // Only FixedVar is left, as in CompareEnvVars.
                default:
                    EnvVar.FixedVar fixed_ = (EnvVar.FixedVar)@this;
                    EnvVar.FixedVar fixed_2 = (EnvVar.FixedVar)objTemp;
                    SemTree.Expression left4 = fixed_.item1;
                    SemTree.Expression right4 = fixed_2.item1;
                    num = left4.CompareTo(right4, comp);

                    if (num < 0)
                    {
                        result = num;
                    }
                    else if (num > 0)
                    {
                        result = num;
                    }
                    else
                    {
                        result = string.CompareOrdinal(fixed_.item2, fixed_2.item2);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Hashes one EnvVar by seeding with its tag, folding in the name hash and then the payload
        /// hash with the same step as HashEnv. The seed term (seed &lt;&lt; 6) + (seed &gt;&gt; 2)
        /// is 0 for MutableVar, 64 for ConstVar, 128 for MutableField, 192 for ConstField, 257 for
        /// EnumVar, 321 for ModuleVar and 385 for FixedVar.
        /// </summary>
        internal static int HashEnvVar(IEqualityComparer comp, EnvVar @this, Unit unitVar)
        {
            int result;
            switch (@this.Tag)
            {
                case Environment.EnvVar.Tags.MutableVar:
                    {
                        EnvVar.MutableVar mut = (EnvVar.MutableVar)@this;
                        int num = 0;
                        // A null name hashes as 0. item1 is dereferenced without a check, so every
                        // case expects a non-null payload.
                        num = -1640531527 + ((((mut.item2 == null) ? 0 : mut.item2.GetHashCode()) + (num << 6)) + (num >> 2));
                        // item1 hashes through comp, so a structural comparer reaches into the
                        // type.
                        result = -1640531527 + (mut.item1.GetHashCode(comp) + (num << 6) + (num >> 2));
                        break;
                    }
                case Environment.EnvVar.Tags.ConstVar:
                    {
                        EnvVar.ConstVar const_ = (EnvVar.ConstVar)@this;
                        int num2 = 1;
                        num2 = -1640531527 + ((((const_.item2 == null) ? 0 : const_.item2.GetHashCode()) + (num2 << 6)) + (num2 >> 2));
                        result = -1640531527 + (const_.item1.GetHashCode(comp) + (num2 << 6) + (num2 >> 2));
                        break;
                    }
                case Environment.EnvVar.Tags.MutableField:
                    {
                        EnvVar.MutableField mutable = (EnvVar.MutableField)@this;
                        int num3 = 2;
                        num3 = -1640531527 + ((((mutable.item2 == null) ? 0 : mutable.item2.GetHashCode()) + (num3 << 6)) + (num3 >> 2));
                        result = -1640531527 + (mutable.item1.GetHashCode(comp) + (num3 << 6) + (num3 >> 2));
                        break;
                    }
                case Environment.EnvVar.Tags.ConstField:
                    {
                        EnvVar.ConstField const_2 = (EnvVar.ConstField)@this;
                        int num4 = 3;
                        num4 = -1640531527 + ((((const_2.item2 == null) ? 0 : const_2.item2.GetHashCode()) + (num4 << 6)) + (num4 >> 2));
                        result = -1640531527 + (const_2.item1.GetHashCode(comp) + (num4 << 6) + (num4 >> 2));
                        break;
                    }
                case Environment.EnvVar.Tags.EnumVar:
                    {
                        EnvVar.EnumVar enumVar = (EnvVar.EnumVar)@this;
                        int num5 = 4;
                        num5 = -1640531527 + ((((enumVar.item2 == null) ? 0 : enumVar.item2.GetHashCode()) + (num5 << 6)) + (num5 >> 2));
                        result = -1640531527 + (enumVar.item1.GetHashCode(comp) + (num5 << 6) + (num5 >> 2));
                        break;
                    }
                case Environment.EnvVar.Tags.ModuleVar:
                    {
                        EnvVar.ModuleVar module = (EnvVar.ModuleVar)@this;
                        int num6 = 5;
                        num6 = -1640531527 + ((((module.item2 == null) ? 0 : module.item2.GetHashCode()) + (num6 << 6)) + (num6 >> 2));
                        result = -1640531527 + (module.item1.GetHashCode(comp) + (num6 << 6) + (num6 >> 2));
                        break;
                    }
                // FixedVar with seed 6; the expression's own GetHashCode(comp) supplies the
                // payload hash.
                default:
                    {
                        EnvVar.FixedVar fixed_ = (EnvVar.FixedVar)@this;
                        int num7 = 6;
                        num7 = -1640531527 + ((((fixed_.item2 == null) ? 0 : fixed_.item2.GetHashCode()) + (num7 << 6)) + (num7 >> 2));
                        result = -1640531527 + (fixed_.item1.GetHashCode(comp) + (num7 << 6) + (num7 >> 2));
                        break;
                    }

            }
            return result;
        }

        /// <summary>
        /// Payload equality for two EnvVars with the same tag: item1 is compared through comp, then
        /// the names with string.Equals, which is ordinal and treats two nulls as equal. The name
        /// is only checked when the payloads match.
        /// </summary>
        internal static bool EnvVarsEqualWithComparer(EnvVar @this, EnvVar obj, IEqualityComparer comp, Unit unitVar)
        {
            bool flag;
            switch (@this.Tag)
            {
                case Environment.EnvVar.Tags.MutableVar:
                    {
                        EnvVar.MutableVar mut = (EnvVar.MutableVar)@this;
                        EnvVar.MutableVar mut2 = (EnvVar.MutableVar)obj;
                        if (mut.item1.Equals(mut2.item1, comp))
                        {
                            flag = string.Equals(mut.item2, mut2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.ConstVar:
                    {
                        EnvVar.ConstVar const_ = (EnvVar.ConstVar)@this;
                        EnvVar.ConstVar const2 = (EnvVar.ConstVar)obj;
                        if (const_.item1.Equals(const2.item1, comp))
                        {
                            flag = string.Equals(const_.item2, const2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.MutableField:
                    {
                        EnvVar.MutableField mutable = (EnvVar.MutableField)@this;
                        EnvVar.MutableField mutable2 = (EnvVar.MutableField)obj;
                        if (mutable.item1.Equals(mutable2.item1, comp))
                        {
                            flag = string.Equals(mutable.item2, mutable2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.ConstField:
                    {
                        EnvVar.ConstField const_2 = (EnvVar.ConstField)@this;
                        EnvVar.ConstField const_3 = (EnvVar.ConstField)obj;
                        if (const_2.item1.Equals(const_3.item1, comp))
                        {
                            flag = string.Equals(const_2.item2, const_3.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.EnumVar:
                    {
                        EnvVar.EnumVar enumVar = (EnvVar.EnumVar)@this;
                        EnvVar.EnumVar enumVar2 = (EnvVar.EnumVar)obj;
                        if (enumVar.item1.Equals(enumVar2.item1, comp))
                        {
                            flag = string.Equals(enumVar.item2, enumVar2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.ModuleVar:
                    {
                        EnvVar.ModuleVar module = (EnvVar.ModuleVar)@this;
                        EnvVar.ModuleVar module2 = (EnvVar.ModuleVar)obj;
                        if (module.item1.Equals(module2.item1, comp))
                        {
                            flag = string.Equals(module.item2, module2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                // FixedVar, the remaining case, compares expressions with comp before names.
                default:
                    {
                        EnvVar.FixedVar fixed_ = (EnvVar.FixedVar)@this;
                        EnvVar.FixedVar fixed_2 = (EnvVar.FixedVar)obj;
                        if (fixed_.item1.Equals(fixed_2.item1, comp))
                        {
                            flag = string.Equals(fixed_.item2, fixed_2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }
            }
        }

        /// <summary>
        /// Same as EnvVarsEqualWithComparer, except that item1 uses GenericEqualityERIntrinsic, the
        /// equality form behind plain Equals, instead of a supplied comparer.
        /// </summary>
        internal static bool EnvVarsEqual(EnvVar @this, EnvVar obj, Unit unitVar)
        {
            bool flag;
            switch (@this.Tag)
            {
                case Environment.EnvVar.Tags.MutableVar:
                    {
                        EnvVar.MutableVar mut = (EnvVar.MutableVar)@this;
                        EnvVar.MutableVar mut2 = (EnvVar.MutableVar)obj;
                        // A different type makes two MutableVars unequal even when their qualified
                        // names match.
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(mut.item1, mut2.item1))
                        {
                            flag = string.Equals(mut.item2, mut2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.ConstVar:
                    {
                        EnvVar.ConstVar const_ = (EnvVar.ConstVar)@this;
                        EnvVar.ConstVar const2 = (EnvVar.ConstVar)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(const_.item1, const2.item1))
                        {
                            flag = string.Equals(const_.item2, const2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.MutableField:
                    {
                        EnvVar.MutableField mutable = (EnvVar.MutableField)@this;
                        EnvVar.MutableField mutable2 = (EnvVar.MutableField)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(mutable.item1, mutable2.item1))
                        {
                            flag = string.Equals(mutable.item2, mutable2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.ConstField:
                    {
                        EnvVar.ConstField const_2 = (EnvVar.ConstField)@this;
                        EnvVar.ConstField const_3 = (EnvVar.ConstField)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.DynamicType>(const_2.item1, const_3.item1))
                        {
                            flag = string.Equals(const_2.item2, const_3.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.EnumVar:
                    {
                        EnvVar.EnumVar enumVar = (EnvVar.EnumVar)@this;
                        EnvVar.EnumVar enumVar2 = (EnvVar.EnumVar)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.EnumType>(enumVar.item1, enumVar2.item1))
                        {
                            flag = string.Equals(enumVar.item2, enumVar2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                case Environment.EnvVar.Tags.ModuleVar:
                    {
                        EnvVar.ModuleVar module = (EnvVar.ModuleVar)@this;
                        EnvVar.ModuleVar module2 = (EnvVar.ModuleVar)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DyModule>(module.item1, module2.item1))
                        {
                            flag = string.Equals(module.item2, module2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }

                default:
                    {
                        EnvVar.FixedVar fixed_ = (EnvVar.FixedVar)@this;
                        EnvVar.FixedVar fixed_2 = (EnvVar.FixedVar)obj;
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SemTree.Expression>(fixed_.item1, fixed_2.item1))
                        {
                            flag = string.Equals(fixed_.item2, fixed_2.item2);
                        }
                        else
                        {
                            flag = false;
                        }
                        return flag;
                    }
            }
        }

        /// <summary>
        /// Returns Build.GlobalEnvironment.DefaultEnvironment on every read; this property neither
        /// builds nor caches an Env.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Env EmptyEnv
        {
            get
            {
                return Build.GlobalEnvironment.DefaultEnvironment;
            }
        }

        /// <summary>
        /// Type of what a name stands for. Four cases return item1 as stored; EnumVar builds a new
        /// Enum DynamicType around its EnumType on each call; FixedVar takes the type of its
        /// expression; ModuleVar has no type and throws.
        /// </summary>
        public static Types.DynamicType VarType(EnvVar _arg1)
        {
            switch (_arg1.Tag)
            {
                case Environment.EnvVar.Tags.MutableVar:
                    return ((EnvVar.MutableVar)_arg1).item1;
                case Environment.EnvVar.Tags.ConstVar:
                    return ((EnvVar.ConstVar)_arg1).item1;
                case Environment.EnvVar.Tags.MutableField:
                    return ((EnvVar.MutableField)_arg1).item1;
                case Environment.EnvVar.Tags.ConstField:
                    return ((EnvVar.ConstField)_arg1).item1;
                case Environment.EnvVar.Tags.EnumVar:
                    EnvVar.EnumVar enumVar = (EnvVar.EnumVar)_arg1;
                    return Types.DynamicType.NewEnum(enumVar.item1);
                case Environment.EnvVar.Tags.ModuleVar:
                    // Throws a plain System.Exception with a fixed message, so code that may hold
                    // module names must test IsModuleVar first or catch.
                    throw new Exception("ModuleVar is not a type");
                default:
                    EnvVar.FixedVar fixed_ = (EnvVar.FixedVar)_arg1;
                    // Only FixedVar remains here; the expression's type field is returned without
                    // resolving anything.
                    return fixed_.item1.type;
            }
        }

        /// <summary>
        /// Returns Item2 of whichever case. Unlike VarType it also works for ModuleVar, since every
        /// case stores a name.
        /// </summary>
        public static string VarQualified(EnvVar _arg1)
        {
            switch (_arg1.Tag)
            {
                case Environment.EnvVar.Tags.MutableVar:
                    return ((EnvVar.MutableVar)_arg1).item2;
                case Environment.EnvVar.Tags.ConstVar:
                    return ((EnvVar.ConstVar)_arg1).item2;
                case Environment.EnvVar.Tags.MutableField:
                    return ((EnvVar.MutableField)_arg1).item2;
                case Environment.EnvVar.Tags.ConstField:
                    return ((EnvVar.ConstField)_arg1).item2;
                case Environment.EnvVar.Tags.EnumVar:
                    return ((EnvVar.EnumVar)_arg1).item2;
                case Environment.EnvVar.Tags.ModuleVar:
                    return ((EnvVar.ModuleVar)_arg1).item2;
                default:
                    return ((EnvVar.FixedVar)_arg1).item2;
            }
        }

        /// <summary>
        /// Turns a module member into an environment entry. The qualified name is n, then "::",
        /// then v.name, so n "Math" and v.name "pi" give "Math::pi". A true v.isMutable gives MutableVar,
        /// otherwise ConstVar, and both carry v.ty as their type.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static EnvVar moduleMemberToEnv(string n, DyModuleMember v)
        {
            string item = n + "::" + v.name;
            if (v.isMutable)
            {
                return EnvVar.NewMutableVar(v.ty, item);
            }
            return EnvVar.NewConstVar(v.ty, item);
        }

        /// <summary>
        /// Adds all of m's exported members and types to s: LoadPartialModule with every name.
        /// </summary>
        public static Env LoadModule(DyModule m, Env s)
        {
            // The member keys and type keys are joined into one list, and LoadPartialModule turns
            // it into a set. A name used in both tables therefore selects both the member and the
            // type, and the order of names does not matter.
            return LoadPartialModule(m, s, ListModule.OfSeq(m.members.Keys.Concat(m.types.Keys)));
        }

        /// <summary>
        /// The next lambda number of the module, and the env that counts it.
        /// </summary>
        public static Tuple<int, Env> NextLambdaId(Env s)
        {
            // Returns the current value and an Env whose counter is one higher, leaving s
            // unchanged. With lambdaCounter 0 this returns 0 and an Env counting 1. Calling it
            // twice on the same s returns the same id both times, so the caller must carry the
            // returned Env forward.
            return Tuple.Create(s.lambdaCounter, new Env(s.EnvVarTable, s.TypeTable, s.typeContext, s.nameContext, s.lambdaCounter + 1, s.anonymousRecordCounter, s.tempVarCounter));
        }

        /// <summary>
        /// A lambda name unique in the module, "m_lambda@3" for module m, as SemanticAnalysis names
        /// its lambdas.
        /// </summary>
        public static Tuple<string, Env> NextLambdaName(Env s)
        {
            var next = NextLambdaId(s);
            // Reads nameContext from s, which is the same value as in next.Item2, since only the
            // counter changed. With nameContext "Main" and counter 2 this gives "Main_lambda@2"
            // and an Env counting 3.
            return Tuple.Create(s.nameContext + "_lambda@" + next.Item1, next.Item2);
        }

        /// <summary>
        /// A fresh variable name for generated code; the "@" keeps it apart from source names.
        /// </summary>
        public static Tuple<string, Env> NextTempName(Env s)
        {
            // With tempVarCounter 5 this returns "tmp@5" and an Env counting 6. The counter
            // belongs to each Env, so reusing an older Env hands out a name that was already used.
            return Tuple.Create("tmp@" + s.tempVarCounter, new Env(s.EnvVarTable, s.TypeTable, s.typeContext, s.nameContext, s.lambdaCounter, s.anonymousRecordCounter, s.tempVarCounter + 1));
        }

        /// <summary>
        /// Returns a new Env that adds to s the members of m named in subset. Only value members
        /// whose exported flag is true and type members whose exported flag is true are eligible. Requested
        /// names that m does not have are skipped without error. s itself is not changed, and its
        /// type context, name context and counters are carried over as they are.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static Env LoadPartialModule(DyModule m, Env s, FSharpList<string> subset)
        {
            // The set makes the filter checks independent of list order and collapses duplicate
            // names. An empty subset adds nothing but still returns a new Env.
            FSharpSet<string> set = new FSharpSet<string>(Enumerable.AsEnumerable<string>(subset));
            // Keys of the resulting map stay the member names from m.members. Values get qualified
            // names prefixed with m.name; for example, m.name "Math" and member name "pi" give
            // "Math::pi".
            FSharpMap<string, EnvVar> item = Microsoft.FSharp.Collections.MapModule.Map<string, DyModuleMember, EnvVar>(new ModuleMemberEnvFunc(m), Microsoft.FSharp.Collections.MapModule.Filter<string, DyModuleMember>(new MemberNameFilter(set), m.members));
            // Type entries keep their bare names as keys and map directly to ty; unlike value
            // entries, nothing here adds a module prefix.
            FSharpMap<string, Types.DynamicType> item2 = Microsoft.FSharp.Collections.MapModule.Map<string, DyModuleTypeMember, Types.DynamicType>(TypeMemberTypeFuncShared.Instance, Microsoft.FSharp.Collections.MapModule.Filter<string, DyModuleTypeMember>(new TypeMemberNameFilter(set), m.types));
            // The existing tables are passed first and the module's entries second to
            // MapAux.union. Every other field is copied from s unchanged.
            return new Env(MapAux.union<string, EnvVar>(s.EnvVarTable, item), MapAux.union<string, Types.DynamicType>(s.TypeTable, item2), s.typeContext, s.nameContext, s.lambdaCounter, s.anonymousRecordCounter, s.tempVarCounter);
        }

        /// <summary>
        /// Resolves one deferred type by name and records the result in d.ResolvedType before
        /// returning it. A name with exactly one "::" is looked up in mods; any other name is
        /// looked up whole in tenv. Every failure path formats a message and throws through
        /// PrintFormatToStringThenFail.
        /// </summary>
        internal static Types.DynamicType ResolveDeferredTypeName(FSharpMap<string, Types.DynamicType> tenv, FSharpMap<string, DyModule> mods, Types.DeferredType d, Unit unitVar)
        {
            // "Geo::Point" splits into "Geo" and "Point". "Point" gives one part and "A::B::C"
            // gives three, and both go to the tenv lookup with the full string.
            string[] array = d.nameValue.Split("::", StringSplitOptions.None);
            if (array.Length == 2)
            {
                string key = array[0];
                string key2 = array[1];
                FSharpOption<DyModule> fSharpOption = MapModule.TryFind<string, DyModule>(key, mods);
                if (fSharpOption == null)
                {
                    // An unknown module throws; for "Geo::Point" the message is "Module Geo not
                    // found".
                    return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Types.DynamicType>, Types.DynamicType>(new PrintfFormat<FSharpFunc<string, Types.DynamicType>, Unit, string, Types.DynamicType, string>("Module %s not found")).Invoke(key);
                }
                DyModule value = fSharpOption.Value;
                // Type members are tried before value members, so a name defined as both resolves
                // to the type. Exported flags are not checked on this path, unlike in
                // LoadPartialModule.
                FSharpOption<DyModuleTypeMember> fSharpOption2 = MapModule.TryFind<string, DyModuleTypeMember>(key2, value.types);
                if (fSharpOption2 != null)
                {
                    DyModuleTypeMember value2 = fSharpOption2.Value;
                    d.ResolvedType = FSharpOption<Types.DynamicType>.Some(value2.ty);
                    return value2.ty;
                }
                FSharpOption<DyModuleMember> fSharpOption3 = MapModule.TryFind<string, DyModuleMember>(key2, value.members);
                if (fSharpOption3 != null)
                {
                    DyModuleMember value3 = fSharpOption3.Value;
                    // Built only to reuse VarType. For a module member that yields v.ty, whether
                    // the entry becomes MutableVar or ConstVar. The qualified name inside uses the
                    // module name as written in d, not the module's name.
                    EnvVar env = moduleMemberToEnv(key, value3);
                    // VarType is called once to record the result and once more to return it; for
                    // the MutableVar or ConstVar built here, both calls return v.ty.
                    d.ResolvedType = FSharpOption<Types.DynamicType>.Some(VarType(env));
                    return VarType(env);
                }
                // Builds a two-argument failing formatter. CurriedNameFunc wraps it, and
                // InvokeFast supplies key2 and then key, which gives "Type Point not found in
                // module Geo" and throws.
                FSharpFunc<string, FSharpFunc<string, Types.DynamicType>> fail = PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, FSharpFunc<string, Types.DynamicType>>, Types.DynamicType>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Types.DynamicType>>, Unit, string, Types.DynamicType, Tuple<string, string>>("Type %s not found in module %s"));
                return FSharpFunc<string, string>.InvokeFast<Types.DynamicType>(new CurriedNameFunc(fail), key2, key);
            }
            // Unqualified path: a hit is recorded on d and returned; a miss throws "Undefined
            // type" followed by the name.
            FSharpOption<Types.DynamicType> fSharpOption4 = MapModule.TryFind<string, Types.DynamicType>(d.nameValue, tenv);
            if (fSharpOption4 != null)
            {
                FSharpOption<Types.DynamicType> fSharpOption5 = fSharpOption4;
                Types.DynamicType value4 = fSharpOption5.Value;
                d.ResolvedType = FSharpOption<Types.DynamicType>.Some(value4);
                return value4;
            }
            return PrintfModule.PrintFormatToStringThenFail<FSharpFunc<string, Types.DynamicType>, Types.DynamicType>(new PrintfFormat<FSharpFunc<string, Types.DynamicType>, Unit, string, Types.DynamicType, string>("Undefined type %s")).Invoke(d.nameValue);
        }

        /// <summary>
        /// Replaces a Deferred type with the type it names, also looking one level inside List and
        /// Nullable. Only the direct element is checked: List(Deferred) is rebuilt as
        /// List(resolved), while List(List(Deferred)) and every other type are returned as they
        /// came. Lookup failures propagate as exceptions from ResolveDeferredTypeName.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static Types.DynamicType resolveDeferredType(FSharpMap<string, Types.DynamicType> tenv, FSharpMap<string, DyModule> mods, Types.DynamicType _arg1)
        {
            Types.DynamicType dyTy;
            switch (_arg1.Tag)
            {
                case Types.DynamicType.Tags.Deferred:
                    {
                        Types.DeferredType deferredType = ((Types.DynamicType.Deferred)_arg1).item;
                        FSharpOption<Types.DynamicType> ty = deferredType.tyOption;
                        if (ty != null)
                        {
                            // A type already stored on the deferred value is returned without
                            // consulting tenv or mods.
                            return ty.Value;
                        }
                        return Environment.ResolveDeferredTypeName(tenv, mods, deferredType, null);
                    }
                case Types.DynamicType.Tags.List:
                    {
                        Types.DynamicType.List list = (Types.DynamicType.List)_arg1;
                        if (list.item.IsDeferred)
                        {
                            dyTy = list.item;
                            // The recursive call resolves the element and a new List wraps the
                            // result; the input type object is not modified.
                            return Types.DynamicType.NewList(resolveDeferredType(tenv, mods, dyTy));
                        }
                        dyTy = _arg1;
                        break;
                    }
                case Types.DynamicType.Tags.Nullable:
                    {
                        Types.DynamicType.Nullable nullable = (Types.DynamicType.Nullable)_arg1;
                        if (nullable.item.IsDeferred)
                        {
                            dyTy = nullable.item;
                            // Same for Nullable: the resolved inner type is wrapped in a new
                            // Nullable.
                            return Types.DynamicType.NewNullable(resolveDeferredType(tenv, mods, dyTy));
                        }
                        dyTy = _arg1;
                        break;
                    }
                default:
                    // Types without a Deferred at the top, or directly inside List or Nullable,
                    // pass through unchanged.
                    dyTy = _arg1;
                    break;
            }
            return dyTy;
        }

        /// <summary>
        /// Projects a type member to its ty and ignores the key. It holds no state, so one
        /// shared Instance serves all callers.
        /// </summary>
        [Serializable]
        internal sealed class TypeMemberTypeFunc : OptimizedClosures.FSharpFunc<string, DyModuleTypeMember, Types.DynamicType>
        {
            [DebuggerNonUserCode]
            internal TypeMemberTypeFunc()
            {
            }

            public override Types.DynamicType Invoke(string _arg2, DyModuleTypeMember v)
            {
                return v.ty;
            }

            /// <summary>
            /// Created once when the class is first used, and reused thereafter.
            /// </summary>
            internal static readonly TypeMemberTypeFunc Instance = new TypeMemberTypeFunc();
        }

        /// <summary>
        /// Carries m into the map step so each member's qualified name is prefixed with m.name. The
        /// key argument is ignored.
        /// </summary>
        [Serializable]
        internal sealed class ModuleMemberEnvFunc : OptimizedClosures.FSharpFunc<string, DyModuleMember, EnvVar>
        {
            /// <summary>
            /// The module whose name prefixes every qualified name Invoke produces; set once by the
            /// constructor.
            /// </summary>
            public DyModule ownerModule;

            [DebuggerNonUserCode]
            internal ModuleMemberEnvFunc(DyModule m)
            {
                this.ownerModule = m;
            }

            public override EnvVar Invoke(string _arg1, DyModuleMember a)
            {
                // Uses the module's own name, and moduleMemberToEnv picks MutableVar or ConstVar
                // from the member's isMutable flag.
                return Environment.moduleMemberToEnv(ownerModule.name, a);
            }
        }

        /// <summary>
        /// Keeps a value member only when its exported flag is true and its name is in set. A requested
        /// name whose exported flag is false is dropped.
        /// </summary>
        [Serializable]
        internal sealed class MemberNameFilter : OptimizedClosures.FSharpFunc<string, DyModuleMember, bool>
        {
            /// <summary>
            /// Built once per LoadPartialModule call from its subset list, and shared by every
            /// Invoke during that filter pass.
            /// </summary>
            public FSharpSet<string> set;

            [DebuggerNonUserCode]
            internal MemberNameFilter(FSharpSet<string> set)
            {
                this.set = set;
            }

            /// <summary>
            /// k is the member name used as the map key. The exported flag is checked first, so an
            /// unexported member is dropped without a set lookup.
            /// </summary>
            public override bool Invoke(string k, DyModuleMember v)
            {
                if (v.exported)
                {
                    return set.Contains(k);
                }
                return false;
            }
        }

        /// <summary>
        /// Projects a type member to its ty, ignoring the key; LoadPartialModule uses this class's
        /// Instance to build the type table. It holds no state, so one instance is shared.
        /// </summary>
        [Serializable]
        internal sealed class TypeMemberTypeFuncShared : OptimizedClosures.FSharpFunc<string, DyModuleTypeMember, Types.DynamicType>
        {
            [DebuggerNonUserCode]
            internal TypeMemberTypeFuncShared()
            {
            }

            public override Types.DynamicType Invoke(string _arg2, DyModuleTypeMember v)
            {
                return v.ty;
            }

            internal static readonly TypeMemberTypeFuncShared Instance = new TypeMemberTypeFuncShared();
        }

        /// <summary>
        /// Same rule for type members, using the exported flag.
        /// </summary>
        [Serializable]
        internal sealed class TypeMemberNameFilter : OptimizedClosures.FSharpFunc<string, DyModuleTypeMember, bool>
        {
            /// <summary>
            /// Same subset set as MemberNameFilter receives, applied to the type table.
            /// </summary>
            public FSharpSet<string> set;

            [DebuggerNonUserCode]
            internal TypeMemberNameFilter(FSharpSet<string> set)
            {
                this.set = set;
            }

            /// <summary>
            /// Mirrors MemberNameFilter for type members: a type member is kept only when it is
            /// exported and its name is in the set.
            /// </summary>
            public override bool Invoke(string k, DyModuleTypeMember v)
            {
                if (v.exported)
                {
                    return set.Contains(k);
                }
                return false;
            }
        }

        /// <summary>
        /// Single-argument wrapper that forwards its string to innerFunc unchanged; CurriedNameFunc
        /// returns one of these as its second stage.
        /// </summary>
        [Serializable]
        internal sealed class ResolvedNameFunc : FSharpFunc<string, Types.DynamicType>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, Types.DynamicType> innerFunc;

            [DebuggerNonUserCode]
            internal ResolvedNameFunc(FSharpFunc<string, Types.DynamicType> innerFunc)
            {
                this.innerFunc = innerFunc;
            }

            /// <summary>
            /// Whatever innerFunc does happens here. For the formatter built in
            /// ResolveDeferredTypeName, that means finishing the message and throwing.
            /// </summary>
            public override Types.DynamicType Invoke(string arg20)
            {
                return innerFunc.Invoke(arg20);
            }
        }

        /// <summary>
        /// Curried function of two strings. The first Invoke applies innerCurried to one argument
        /// and returns a ResolvedNameFunc that waits for the second; InvokeFast feeds both
        /// arguments through these two stages.
        /// </summary>
        [Serializable]
        internal sealed class CurriedNameFunc : FSharpFunc<string, FSharpFunc<string, Types.DynamicType>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, Types.DynamicType>> innerCurried;

            [DebuggerNonUserCode]
            internal CurriedNameFunc(FSharpFunc<string, FSharpFunc<string, Types.DynamicType>> innerCurried)
            {
                this.innerCurried = innerCurried;
            }

            public override FSharpFunc<string, Types.DynamicType> Invoke(string arg10)
            {
                // innerCurried takes the first string, here the type name, and the resulting
                // closure is wrapped so that it receives the module name next.
                FSharpFunc<string, Types.DynamicType> clo = innerCurried.Invoke(arg10);
                return new ResolvedNameFunc(clo);
            }
        }
    }
}
