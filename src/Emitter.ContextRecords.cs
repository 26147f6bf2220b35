/*
 * Defines the value types the emitter passes around while it generates code. ContextVar is a
 * three-case union that says whether a name resolves to a module slot, a local byte slot or a
 * qualified name, and each case carries a Types.DynamicType. EmitVar and EmitFunction are public
 * records, and EmitContext bundles the variable map, the type map and the running local count.
 * ConstSection gets its equality here as well. Each type has structural equality, hashing and
 * ordering built on FSharp.Core helpers: ordering walks fields in declaration order and stops at
 * the first difference, and hashing folds the fields in reverse declaration order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace DyScriptCompiler;

public static partial class Emitter
{
    [Serializable()]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract partial class ContextVar : IEquatable<ContextVar>, IStructuralEquatable, IComparable<ContextVar>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly, in practice the nested case
        /// classes, can derive from ContextVar; callers build values through the NewXxx factories
        /// rather than by subclassing.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ContextVar))]
        [DebuggerNonUserCode()]
        internal ContextVar()
        {
        }

        /// <summary>
        /// Factory for union case 0, a module-level slot addressed by an int. The result is typed
        /// as the base ContextVar, so callers tell the case apart with IsModuleVar, Tag or a type
        /// test.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode()]
        internal static ContextVar NewModuleVar(Types.DynamicType item1, int item2)
        {
            return new ContextVar.ModuleVar(item1, item2);
        }

        /// <summary>
        /// True only for the ModuleVar subclass. It is hidden from the debugger view because Tag
        /// and the debug display already show the case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        internal bool IsModuleVar
        {
            [DebuggerNonUserCode()]
            get
            {
                return this is ContextVar.ModuleVar;
            }
        }

        /// <summary>
        /// Factory for case 1, a local slot whose index is a byte, so a local index can only range
        /// from 0 to 255. This matches the byte local counts kept in EmitContext and EmitFunction.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode()]
        internal static ContextVar NewLocalVar(Types.DynamicType item1, byte item2)
        {
            return new ContextVar.LocalVar(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        internal bool IsLocalVar
        {
            [DebuggerNonUserCode()]
            get
            {
                return this is ContextVar.LocalVar;
            }
        }

        /// <summary>
        /// Factory for case 2, which names its target with a string instead of a numeric slot.
        /// Equality on this case compares that string ordinally through string.Equals.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode()]
        internal static ContextVar NewQualifiedVar(Types.DynamicType item1, string item2)
        {
            return new ContextVar.QualifiedVar(item1, item2);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        internal bool IsQualifiedVar
        {
            [DebuggerNonUserCode()]
            get
            {
                return this is ContextVar.QualifiedVar;
            }
        }

        /// <summary>
        /// Maps the runtime subclass to its case number: QualifiedVar gives 2, LocalVar gives 1,
        /// and anything else gives 0, which is ModuleVar. The same three-way test is repeated
        /// inline in CompareTo and Equals, so a new case has to be added in all those places
        /// together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode()]
        internal int Tag
        {
            [DebuggerNonUserCode()]
            get
            {
                if (this is ContextVar.QualifiedVar)
                {
                    return 2;
                }
                else if (this is ContextVar.LocalVar)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Text shown by the debugger through the DebuggerDisplay attribute. It uses F# structured
        /// %A printing with extra format flags, so the display stays compact for large nested
        /// values.
        /// </summary>
        [SpecialName()]
        [DebuggerNonUserCode()]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ContextVar, string>>(new PrintfFormat<FSharpFunc<ContextVar, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the value with F# structured printing (%+A), which writes the case name followed
        /// by its fields.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ContextVar, string>>(new PrintfFormat<FSharpFunc<ContextVar, string>, Unit, string, string, ContextVar>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case first and only then by contents. For example, a QualifiedVar compared
        /// with a ModuleVar returns 2 - 0 = 2 without looking at any fields. Field-level comparison
        /// within one case is handed to CompareContextVars.
        /// </summary>
        public int CompareTo(ContextVar obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Both case numbers are worked out the same way Tag does, but inline, so
                    // neither side goes through the property.
                    int univCaseTag = this switch
                    {
                        QualifiedVar _ => 2,
                        LocalVar _ => 1,
                        _ => 0,
                    };
                    int univCaseTag2 = obj switch
                    {
                        QualifiedVar _ => 2,
                        LocalVar _ => 1,
                        _ => 0,
                    };
                    if (univCaseTag == univCaseTag2)
                    {
                        // Reached only when both values are the same case, so CompareContextVars
                        // can treat both arguments as the same subclass. The trailing null is
                        // passed through unchanged.
                        return CompareContextVars(this, obj, null);
                    }
                    // The result is the raw difference of the case numbers, so it can be ±1 or ±2,
                    // not just the sign. Callers should test only its sign.
                    return univCaseTag - univCaseTag2;
                }
                // A non-null value sorts after null. When both sides are null the method returns
                // 0, so null ties with itself.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// An argument of any other type makes the cast throw InvalidCastException. A null argument
        /// casts to null and takes the "other is null" path, which returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ContextVar)obj);
        }

        /// <summary>
        /// Same case-then-contents ordering as CompareTo(ContextVar), but the supplied IComparer is
        /// passed on to CompareContextVarsWithComparer so that nested values such as the
        /// DynamicType are compared with it. A non-ContextVar argument still throws on the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ContextVar contextVar = (ContextVar)obj;
            if (this != null)
            {
                if ((ContextVar)obj != null)
                {
                    int univCaseTag = this switch
                    {
                        QualifiedVar _ => 2,
                        LocalVar _ => 1,
                        _ => 0,
                    };
                    int univCaseTag2 = contextVar switch
                    {
                        QualifiedVar _ => 2,
                        LocalVar _ => 1,
                        _ => 0,
                    };
                    if (univCaseTag == univCaseTag2)
                    {
                        return CompareContextVarsWithComparer(comp, this, contextVar, null);
                    }
                    return univCaseTag - univCaseTag2;
                }
                return 1;
            }
            if ((ContextVar)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Hashing is delegated to GetContextVarHashCode with the caller's comparer. The null
        /// branch returns 0 so that a null value has a fixed hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return GetContextVarHashCode(comp, this, null);
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s default generic equality comparer, so the plain hash is computed the same way
        /// as the structural one and stays in step with Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware equality. It requires both sides to be non-null and then defers entirely
        /// to ContextVarsEqual, so the case check and the field checks both happen there.
        /// </summary>
        internal bool Equals(ContextVar obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return ContextVarsEqual(this, obj, comp, null);
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Any object that is not a ContextVar, including null, is unequal. A match is passed on to
        /// the comparer-aware overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ContextVar y)
            {
                return Equals(y, comp);
            }
            return false;
        }

        /// <summary>
        /// Plain equality done inline: the cases must match, then the DynamicType fields are
        /// compared with F# ER-semantics equality and the second fields directly. For example,
        /// LocalVar(t, 3) equals LocalVar(t, 3) but not ModuleVar(t, 3), because the case numbers 1
        /// and 0 differ.
        /// </summary>
        public bool Equals(ContextVar obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int univCaseTag = this switch
                    {
                        QualifiedVar _ => 2,
                        LocalVar _ => 1,
                        _ => 0,
                    };
                    int univCaseTag2 = obj switch
                    {
                        QualifiedVar _ => 2,
                        LocalVar _ => 1,
                        _ => 0,
                    };
                    if (univCaseTag == univCaseTag2)
                    {
                        // The cast of obj cannot fail here, because equal case numbers mean obj is
                        // the same subclass as this. Byte slots are compared with ==.
                        if (this is LocalVar localVar)
                        {
                            LocalVar localVar2 = (LocalVar)obj;
                            if (GenericEqualityERIntrinsic(localVar.item1, localVar2.item1))
                            {
                                return localVar.item2 == localVar2.item2;
                            }
                            return false;
                        }
                        // The qualified names are compared with string.Equals, which is ordinal
                        // and case-sensitive, so "a.b" and "A.b" are different variables.
                        if (this is QualifiedVar qualifiedVar)
                        {
                            QualifiedVar qualifiedVar2 = (QualifiedVar)obj;
                            if (GenericEqualityERIntrinsic(qualifiedVar.item1, qualifiedVar2.item1))
                            {
                                return string.Equals(qualifiedVar.item2, qualifiedVar2.item2);
                            }
                            return false;
                        }
                        // Falling through to here means the case number is 0 on both sides, so
                        // both casts to ModuleVar succeed. The int slots are then compared
                        // directly.
                        ModuleVar moduleVar = (ModuleVar)this;
                        ModuleVar moduleVar2 = (ModuleVar)obj;
                        if (GenericEqualityERIntrinsic(moduleVar.item1, moduleVar2.item1))
                        {
                            return moduleVar.item2 == moduleVar2.item2;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Routes to the typed overload for ContextVar arguments and returns false for null or any
        /// other type. This keeps object.Equals consistent with GetHashCode, which is also sealed.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ContextVar y)
            {
                return Equals(y);
            }
            return false;
        }

        [Serializable()]
        [SpecialName()]
        [DebuggerTypeProxy(typeof(ContextVar.ModuleVarProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal partial class ModuleVar : ContextVar
        {
            /// <summary>
            /// The DynamicType this module slot holds. It is readonly and set once in the
            /// constructor, so a ModuleVar's hash cannot change after it is built.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Types.DynamicType item1;
            /// <summary>
            /// The module slot number. It is a full int, unlike the byte slot of LocalVar, so
            /// module slots are not capped at 256.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ContextVar))]
            [DebuggerNonUserCode()]
            internal ModuleVar(Types.DynamicType item1, int item2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
        }
    }

    public sealed partial class ConstSection : IEquatable<ConstSection>, IStructuralEquatable, IComparable<ConstSection>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Two ConstSection values are equal when item1 matches by ordinal string equality and
        /// item2 matches with ==. Null equals only null.
        /// </summary>
        public bool Equals(ConstSection obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    ConstSection constSection = this;
                    ConstSection constSection2 = obj;
                    if (string.Equals(constSection.item1, constSection2.item1))
                    {
                        return constSection.item2 == constSection2.item2;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            // The as-cast turns a non-ConstSection argument into null, which is answered with
            // false before the typed overload runs.
            ConstSection constSection = obj as ConstSection;
            if (constSection != null)
            {
                return Equals(constSection);
            }
            return false;
        }
    }

    /// <summary>
    /// EmitVar is a public record that pairs a variable name with an int index. Equality, hashing
    /// and ordering all use exactly those two fields.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable()]
    public sealed class EmitVar : IEquatable<EmitVar>, IStructuralEquatable, IComparable<EmitVar>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for name. Ordering and equality treat it ordinally, so case and culture
        /// both matter.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string varName;
        /// <summary>
        /// Backing field for index. It is compared only after the names tie.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int varIndex;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name
        {
            [DebuggerNonUserCode()]
            get
            {
                return varName;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int index
        {
            [DebuggerNonUserCode()]
            get
            {
                return varIndex;
            }
        }
        /// <summary>
        /// Stores both values as given, with no check for a null name or a negative index.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EmitVar))]
        public EmitVar(string name, int index)
        {
            varName = name;
            varIndex = index;
        }

        /// <summary>
        /// F# structured printing of the record, listing its name and index fields.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EmitVar, string>>(new PrintfFormat<FSharpFunc<EmitVar, string>, Unit, string, string, EmitVar>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by name first and then by index. CompareOrdinal can return any negative or
        /// positive int, and that value is passed back unchanged; the index step returns only -1, 0
        /// or 1. For example, ("x", 5) against ("x", 2) gives 1, while ("a", 9) against ("b", 0) is
        /// negative whatever the indexes are.
        /// </summary>
        public int CompareTo(EmitVar obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = string.CompareOrdinal(varName, obj.varName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = varIndex;
                    int num3 = obj.varIndex;
                    // The index is compared with explicit greater/less tests rather than by
                    // subtraction, so extreme values such as int.MinValue cannot overflow the
                    // result.
                    return (num2 > num3) ? 1 : (num2 < num3) ? (-1) : 0;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts and defers to the typed overload. A non-EmitVar argument throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((EmitVar)obj);
        }

        /// <summary>
        /// Same name-then-index order as the typed overload. The comparer is accepted but not used,
        /// because both fields are primitive and are compared directly.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            EmitVar emitVar = (EmitVar)obj;
            if (this != null)
            {
                if ((EmitVar)obj != null)
                {
                    int num = string.CompareOrdinal(varName, emitVar.varName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = varIndex;
                    int num3 = emitVar.varIndex;
                    return (num2 > num3) ? 1 : (num2 < num3) ? (-1) : 0;
                }
                return 1;
            }
            if ((EmitVar)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds index first and then name through the mix num = h + ((num &lt;&lt; 6) + (num
        /// &gt;&gt; 2) - 1640531527), starting from num = 0. The first step therefore yields
        /// h(index) - 1640531527, and that value is shifted and added into the name's hash. Values
        /// that are equal under Equals always hash the same.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = GenericHashWithComparerIntrinsic(comp, varIndex) + ((num << 6) + (num >> 2) - 1640531527);
                num = GenericHashWithComparerIntrinsic(comp, varName) + ((num << 6) + (num >> 2) - 1640531527);
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(GenericEqualityComparer);
        }

        /// <summary>
        /// The comparer is ignored, because ordinal name equality and index equality already decide
        /// the result. The method gives the same answer as Equals(EmitVar).
        /// </summary>
        public bool Equals(EmitVar obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(varName, obj.varName))
                    {
                        return varIndex == obj.varIndex;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for a null argument or one of any other type, and otherwise defers to the
        /// typed comparer overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            EmitVar emitVar = this;
            if (obj is EmitVar obj2)
            {
                return emitVar.Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Two EmitVars are equal when both name (ordinal) and index match. Null equals only null.
        /// </summary>
        public bool Equals(EmitVar obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(varName, obj.varName))
                    {
                        return varIndex == obj.varIndex;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Sealed together with GetHashCode so that a subclass cannot make the two disagree.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is EmitVar y)
            {
                return Equals(y);
            }
            return false;
        }
    }

    /// <summary>
    /// One emitted function: its name, its code (ending in Ret) and its local count.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable()]
    public sealed class EmitFunction : IEquatable<EmitFunction>, IStructuralEquatable, IComparable<EmitFunction>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Function name. It is the first ordering key and the last value folded into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal string funcName;
        /// <summary>
        /// Instruction list of the function body. It is compared and hashed structurally, element
        /// by element.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal FSharpList<InstructionSet.Instruction> funcCode;
        /// <summary>
        /// Number of local slots the function needs. As a byte, it matches the 0 to 255 range of
        /// LocalVar slots.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal byte funcLocalCount;

        [CompilationMapping(SourceConstructFlags.Field, 0)] public string name => funcName;
        [CompilationMapping(SourceConstructFlags.Field, 1)] public FSharpList<InstructionSet.Instruction> code => funcCode;
        [CompilationMapping(SourceConstructFlags.Field, 2)] public byte localCount => funcLocalCount;

        /// <summary>
        /// Stores the three values without validation; code may be an empty F# list.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EmitFunction))]
        public EmitFunction(string name, FSharpList<InstructionSet.Instruction> code, byte localCount)
        {
            funcName = name;
            funcCode = code;
            funcLocalCount = localCount;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EmitFunction, string>>(new PrintfFormat<FSharpFunc<EmitFunction, string>, Unit, string, string, EmitFunction>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Uses F#'s default generic comparer so that the instruction lists are ordered
        /// structurally.
        /// </summary>
        public int CompareTo(EmitFunction obj)
        {
            return CompareTo(obj, GenericComparer);
        }

        /// <summary>
        /// The cast throws for a non-EmitFunction argument. A null argument reaches the comparer
        /// overload and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((EmitFunction)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Name ordinally, then code, then local count; a null other sorts first.
            EmitFunction other = (EmitFunction)obj;
            if (other == null)
            {
                return 1;
            }
            // Any nonzero ordinal result ends the comparison. For example, "main" against "init"
            // is positive, so their code is never compared.
            int num = string.CompareOrdinal(funcName, other.funcName);
            if (num == 0)
            {
                // Compares the instruction lists with the supplied comparer. F# lists compare
                // element by element, and a shorter list that is a prefix of a longer one sorts
                // first.
                num = GenericComparisonWithComparerIntrinsic(comp, funcCode, other.funcCode);
            }
            // The local count decides only when both name and code tie. For example, two functions
            // identical except for local counts 2 and 5 compare negative.
            return (num != 0) ? num : funcLocalCount.CompareTo(other.funcLocalCount);
        }

        /// <summary>
        /// Mixes localCount, then code, then name with the same shift-and-add step used by EmitVar.
        /// This method has no null branch, because it is only reached on a live instance.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = GenericHashWithComparerIntrinsic(comp, funcLocalCount) + ((num << 6) + (num >> 2) - 1640531527);
            num = GenericHashWithComparerIntrinsic(comp, funcCode) + ((num << 6) + (num >> 2) - 1640531527);
            return GenericHashWithComparerIntrinsic(comp, funcName) + ((num << 6) + (num >> 2) - 1640531527);
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(GenericEqualityComparer);
        }

        /// <summary>
        /// All three fields must match; the instruction lists use the supplied comparer. A null
        /// argument gives false.
        /// </summary>
        public bool Equals(EmitFunction obj, IEqualityComparer comp)
        {
            return obj != null && string.Equals(funcName, obj.funcName)
                && GenericEqualityWithComparerIntrinsic(comp, funcCode, obj.funcCode)
                && funcLocalCount == obj.funcLocalCount;
        }

        /// <summary>
        /// The as-cast turns a foreign type into null, so the comparer overload returns false for
        /// it.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            return Equals(obj as EmitFunction, comp);
        }

        /// <summary>
        /// Like the comparer overload, but the code lists are compared with ER-semantics equality,
        /// which is the same notion the sealed GetHashCode relies on.
        /// </summary>
        public bool Equals(EmitFunction obj)
        {
            return obj != null && string.Equals(funcName, obj.funcName)
                && GenericEqualityERIntrinsic(funcCode, obj.funcCode)
                && funcLocalCount == obj.funcLocalCount;
        }

        /// <summary>
        /// A non-EmitFunction argument becomes null through the as-cast and compares unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return Equals(obj as EmitFunction);
        }
    }

    /// <summary>
    /// EmitContext is the emitter's scope state: which names are variables, which names are types,
    /// and how many local slots are already in use.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    [Serializable()]
    internal sealed class EmitContext : IEquatable<EmitContext>, IStructuralEquatable, IComparable<EmitContext>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Maps each source name to its ContextVar. As an F# map it is keyed by ordered string
        /// comparison, and adding a name that is already present replaces the earlier binding.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<string, ContextVar> contextVars;
        /// <summary>
        /// Maps type names to EmitType values, kept separately from the variables so that a type
        /// and a variable can share a name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<string, EmitType> typeBindings;
        /// <summary>
        /// Count of local slots in use, held as a byte to match LocalVar's byte index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal byte localCount;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal FSharpMap<string, ContextVar> VarEnvironment
        {
            [DebuggerNonUserCode()]
            get
            {
                return contextVars;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal FSharpMap<string, EmitType> TypeEnvironment
        {
            [DebuggerNonUserCode()]
            get
            {
                return typeBindings;
            }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal byte localVarCount
        {
            [DebuggerNonUserCode()]
            get
            {
                return localCount;
            }
        }
        /// <summary>
        /// Takes both environments and the count as given. Parameter names differ from the field
        /// names, but the values are stored one-to-one.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EmitContext))]
        internal EmitContext(FSharpMap<string, ContextVar> venv, FSharpMap<string, EmitType> tenv, byte localVarCount)
        {
            contextVars = venv;
            typeBindings = tenv;
            localCount = localVarCount;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EmitContext, string>>(new PrintfFormat<FSharpFunc<EmitContext, string>, Unit, string, string, EmitContext>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Compares the variable maps first, then the type maps, then the local count, and returns
        /// the first nonzero result unchanged. Map comparison is structural over key/value pairs in
        /// key order.
        /// </summary>
        public int CompareTo(EmitContext obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = GenericComparisonWithComparerIntrinsic(GenericComparer, contextVars, obj.contextVars);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // Reached only when the variable maps compare equal.
                    int num2 = GenericComparisonWithComparerIntrinsic(GenericComparer, typeBindings, obj.typeBindings);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    // The count comparison uses explicit tests and returns -1, 0 or 1. For
                    // example, counts 4 and 7 give -1.
                    byte b = localCount;
                    byte b2 = obj.localCount;
                    return (b > b2) ? 1 : (b < b2) ? (-1) : 0;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((EmitContext)obj);
        }

        /// <summary>
        /// Same three-step order as the typed overload, but the supplied comparer is used for both
        /// map comparisons. The cast throws for a foreign type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            EmitContext emitContext = (EmitContext)obj;
            if (this != null)
            {
                if ((EmitContext)obj != null)
                {
                    int num = GenericComparisonWithComparerIntrinsic(comp, contextVars, emitContext.contextVars);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = GenericComparisonWithComparerIntrinsic(comp, typeBindings, emitContext.typeBindings);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    byte b = localCount;
                    byte b2 = emitContext.localCount;
                    return (b > b2) ? 1 : (b < b2) ? (-1) : 0;
                }
                return 1;
            }
            if ((EmitContext)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds localCount, then the type map, then the variable map with the shift-and-add mix.
        /// Two contexts that differ only in the local count therefore already diverge at the first
        /// step.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = GenericHashWithComparerIntrinsic(comp, localCount) + ((num << 6) + (num >> 2) - 1640531527);
                num = GenericHashWithComparerIntrinsic(comp, typeBindings) + ((num << 6) + (num >> 2) - 1640531527);
                num = GenericHashWithComparerIntrinsic(comp, contextVars) + ((num << 6) + (num >> 2) - 1640531527);
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(GenericEqualityComparer);
        }

        /// <summary>
        /// Each part is checked in field order with the supplied comparer, and the check stops at
        /// the first mismatch.
        /// </summary>
        internal bool Equals(EmitContext obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (GenericEqualityWithComparerIntrinsic(comp, contextVars, obj.contextVars))
                    {
                        if (GenericEqualityWithComparerIntrinsic(comp, typeBindings, obj.typeBindings))
                        {
                            return localCount == obj.localCount;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            EmitContext emitContext = this;
            if (obj is EmitContext obj2)
            {
                return emitContext.Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// The same field-by-field check, using ER-semantics equality for both maps, to agree with
        /// the sealed GetHashCode.
        /// </summary>
        public bool Equals(EmitContext obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (GenericEqualityERIntrinsic(contextVars, obj.contextVars))
                    {
                        if (GenericEqualityERIntrinsic(typeBindings, obj.typeBindings))
                        {
                            return localCount == obj.localCount;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for a null argument or one of any other type, and otherwise uses the typed
        /// equality.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is EmitContext y)
            {
                return Equals(y);
            }
            return false;
        }
    }
}
