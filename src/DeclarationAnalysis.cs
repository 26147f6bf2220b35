/*
 * Turns a parsed program into a description of its module, built from its top-level bindings and
 * declared types, or into the full list of declaration errors. declarations maps each top-level
 * item to a list of ModuleMember values, where each entry is a type, a binding or a batch of
 * errors. It flattens these lists in source order, and if any error entry exists it returns only
 * the joined errors. Otherwise it folds the entries into two name-keyed maps and builds a
 * DyModule. The many small sealed classes are single-purpose F# function objects handed to
 * ListModule Map, Filter, Choose and Fold.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Module;

namespace DyScriptCompiler;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class DeclarationAnalysis
{
    /// <summary>
    /// Immutable record of one declaration problem: a formatted message plus the SourcePos it
    /// refers to. Equality, ordering and hashing are structural over both fields, so two errors
    /// with the same text at the same position compare equal.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DeclarationError : IEquatable<DeclarationError>, IComparable<DeclarationError>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backing field for message; set once by the constructor and never reassigned here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string errorMessage;

        /// <summary>
        /// Backing field for pos; compared and hashed through SourcePos's own structural
        /// interfaces.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SourcePos errorPos;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string message
        {
            [DebuggerNonUserCode]
            get
            {
                return errorMessage;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SourcePos pos
        {
            [DebuggerNonUserCode]
            get
            {
                return errorPos;
            }
        }

        /// <summary>
        /// Stores both values as given; no check is made on either, so a null message is kept and
        /// later treated as hash 0.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DeclarationError))]
        public DeclarationError(string message, SourcePos pos)
        {
            errorMessage = message;
            errorPos = pos;
        }

        /// <summary>
        /// Renders the record with F#'s %+A structured formatter, which prints field names and
        /// values rather than a type name.
        /// </summary>
        public override string ToString()
        {
            FSharpFunc<DeclarationError, string> obj = ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DeclarationError, string>, Unit, string, string, DeclarationError>("%+A"));
            return obj.Invoke(this);
        }

        /// <summary>
        /// Orders by message first, using ordinal character comparison, and only falls back to
        /// position when the messages are identical. For example "a" sorts before "b" whatever
        /// their positions, while two "a" errors are ordered by SourcePos.
        /// </summary>
        public int CompareTo(DeclarationError? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // CompareOrdinal compares UTF-16 code units, so ordering ignores culture; any
                    // negative or positive value is returned unchanged rather than normalised to
                    // -1 or 1.
                    int num = string.CompareOrdinal(errorMessage, obj.errorMessage);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    SourcePos sourcePos = errorPos;
                    SourcePos obj2 = obj.errorPos;
                    // Ties on message are broken by the position's structural comparison, using
                    // F#'s generic comparer.
                    return ((IStructuralComparable)sourcePos).CompareTo(obj2, genericComparer);
                }
                // A non-null error always sorts after null.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is a non-null object of another type; null
        /// passes through and compares as smaller.
        /// </summary>
        public int CompareTo(object? obj)
        {
            return CompareTo((DeclarationError?)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, except that the supplied comparer, not the generic
        /// one, is passed on for the position comparison.
        /// </summary>
        public int CompareTo(object? obj, IComparer? comp)
        {
            // Cast happens before any null check; a wrong-typed argument throws here.
            DeclarationError declarationError = (DeclarationError)obj;
            if (this != null)
            {
                if ((DeclarationError)obj != null)
                {
                    int num = string.CompareOrdinal(errorMessage, declarationError.errorMessage);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    SourcePos sourcePos = errorPos;
                    SourcePos obj2 = declarationError.errorPos;
                    return ((IStructuralComparable)sourcePos).CompareTo(obj2, comp);
                }
                return 1;
            }
            if ((DeclarationError)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Builds the hash in two mixing rounds: the position hash is folded in first, then the
        /// message hash, each round adding a constant plus the running value shifted left by 6 and
        /// right by 2.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // Starting from 0, the first round depends only on the position hash obtained
                // through comp.
                num = -1640531527 + (((IStructuralEquatable)errorPos).GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // The message hash comes from string.GetHashCode, not from comp, and a null
                // message contributes 0.
                int num2 = -1640531527 + (((errorMessage == null) ? 0 : errorMessage.GetHashCode()) + ((num << 6) + (num >> 2)));
                num = num2;
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the comparer overload with F#'s generic equality comparer, so the
        /// parameterless hash and Equals stay consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal only when both messages match exactly and the positions are structurally equal
        /// under comp.
        /// </summary>
        public bool Equals(DeclarationError? obj, IEqualityComparer? comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // string.Equals is ordinal and case-sensitive; two null messages count as
                    // equal.
                    if (string.Equals(errorMessage, obj.errorMessage))
                    {
                        SourcePos a = errorPos;
                        SourcePos obj2 = obj.errorPos;
                        return ((IStructuralEquatable)a).Equals(obj2, comp);
                    }
                    return false;
                }
                return false;
            }
            // Reached only when this is null; null equals only null.
            return obj == null;
        }

        /// <summary>
        /// Any object that is not a DeclarationError, including null, is unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer? comp)
        {
            if (obj is DeclarationError declarationError)
            {
                return Equals(declarationError, comp);
            }
            return false;
        }

        /// <summary>
        /// Compares messages ordinally, then positions with F#'s generic equality instead of a
        /// supplied comparer.
        /// </summary>
        public bool Equals(DeclarationError? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(errorMessage, obj.errorMessage))
                    {
                        // Uses F#'s equivalence-relation form of generic equality on the two
                        // SourcePos values.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SourcePos>(errorPos, obj.errorPos);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Type-tests before delegating, so a non-DeclarationError or null argument yields false
        /// rather than throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DeclarationError declarationError)
            {
                return Equals(declarationError);
            }
            return false;
        }
    }

    /// <summary>
    /// Three-way union produced while scanning a program: a declared type, a binding, or a list of
    /// errors found in one declaration. Every conversion routine below returns lists of these, and
    /// declarations checks for any DeclError before building maps from the other two cases.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal abstract class ModuleMember : IEquatable<ModuleMember>, IComparable<ModuleMember>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case for a declared type (enum, record, alias, trait or complex trait); its
        /// DyModuleTypeMember becomes an entry of the module's type map.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        [DebuggerTypeProxy(typeof(TypeMemberDebugView))]
        internal class TypeMember : ModuleMember
        {
            /// <summary>
            /// The wrapped type description; readonly, assigned once in the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DyModuleTypeMember item;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            internal DyModuleTypeMember Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleMember))]
            [DebuggerNonUserCode]
            internal TypeMember(DyModuleTypeMember item)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Case for a variable, constant or function binding; its DyModuleMember is keyed by name
        /// in the module's binding map.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        [DebuggerTypeProxy(typeof(BindingMemberDebugView))]
        internal class BindingMember : ModuleMember
        {
            /// <summary>
            /// The wrapped binding description; readonly after construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DyModuleMember item;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            internal DyModuleMember Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleMember))]
            [DebuggerNonUserCode]
            internal BindingMember(DyModuleMember item)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Case carrying all errors found in one declaration; its presence anywhere makes
        /// declarations return an error instead of a module.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        [DebuggerTypeProxy(typeof(DeclErrorDebugView))]
        internal class DeclError : ModuleMember
        {
            /// <summary>
            /// Errors in the order they were found; one DeclError may carry several, for example
            /// one per unannotated parameter.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<DeclarationError> item;

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            internal FSharpList<DeclarationError> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleMember))]
            [DebuggerNonUserCode]
            internal DeclError(FSharpList<DeclarationError> item)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Debugger proxy that shows a TypeMember's payload as a single Item property.
        /// </summary>
        [SpecialName]
        internal class TypeMemberDebugView
        {
            /// <summary>
            /// Instance being displayed; hidden so only Item appears in the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TypeMember _obj;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public DyModuleTypeMember Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleMember))]
            [DebuggerNonUserCode]
            public TypeMemberDebugView(TypeMember obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy that shows a BindingMember's payload as Item.
        /// </summary>
        [SpecialName]
        internal class BindingMemberDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BindingMember _obj;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public DyModuleMember Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleMember))]
            [DebuggerNonUserCode]
            public BindingMemberDebugView(BindingMember obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy that shows a DeclError's error list as Item.
        /// </summary>
        [SpecialName]
        internal class DeclErrorDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DeclError _obj;

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FSharpList<DeclarationError> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleMember))]
            [DebuggerNonUserCode]
            public DeclErrorDebugView(DeclError obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// Internal constructor, so the union can only be extended by the nested case classes in
        /// this assembly.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleMember))]
        [DebuggerNonUserCode]
        internal ModuleMember()
        {
        }        

        /// <summary>
        /// Factory for the type case; callers use these factories rather than the nested
        /// constructors.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        internal static ModuleMember NewTypeMember(DyModuleTypeMember item)
        {
            return new TypeMember(item);
        }

        /// <summary>
        /// Tests the runtime class directly; there is no stored tag field.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsTypeMember
        {
            [DebuggerNonUserCode]
            get
            {
                return this is TypeMember;
            }
        }

        /// <summary>
        /// Factory for the binding case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        internal static ModuleMember NewBindingMember(DyModuleMember item)
        {
            return new BindingMember(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsBindingMember
        {
            [DebuggerNonUserCode]
            get
            {
                return this is BindingMember;
            }
        }

        /// <summary>
        /// Factory for the error case; the list is stored as given, so an empty list still produces
        /// an error entry.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        internal static ModuleMember NewDeclError(FSharpList<DeclarationError> item)
        {
            return new DeclError(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsDeclError
        {
            [DebuggerNonUserCode]
            get
            {
                return this is DeclError;
            }
        }

        /// <summary>
        /// Numbers the cases 0 for TypeMember, 1 for BindingMember and 2 for DeclError; comparison
        /// relies on this order.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int result;
                // DeclError is tested first and TypeMember is the fallback, so any other subclass
                // would report tag 0.
                if (this is DeclError)
                {
                    result = 2;
                }
                else if (this is BindingMember)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Text shown by DebuggerDisplay: %+0.8A prints the value with field names and a limited
        /// print depth.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            FSharpFunc<ModuleMember, string> obj = ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ModuleMember, string>, Unit, string, string, string>("%+0.8A"));
            return obj.Invoke(this).ToString();
        }

        /// <summary>
        /// Full structured rendering of the case and its payload via %+A.
        /// </summary>
        public override string ToString()
        {
            FSharpFunc<ModuleMember, string> obj = ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ModuleMember, string>, Unit, string, string, ModuleMember>("%+A"));
            return obj.Invoke(this);
        }

        /// <summary>
        /// Orders by case tag first and only compares payloads when both sides are the same case.
        /// </summary>
        public int CompareTo(ModuleMember? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Same tag mapping as Tag, inlined for each operand.
                    int num = ((!(this is DeclError)) ? ((!(this is BindingMember)) ? 0 : 1) : 2);
                    int num2 = ((!(obj is DeclError)) ? ((!(obj is BindingMember)) ? 0 : 1) : 2);
                    // Equal tags mean both sides are the same case, so the casts below cannot
                    // fail.
                    if (num == num2)
                    {
                        ModuleMember moduleMember = this;
                        if (!(moduleMember is TypeMember))
                        {
                            if (moduleMember is BindingMember)
                            {
                                BindingMember obj2 = (BindingMember)this;
                                BindingMember bindingMember = (BindingMember)obj;
                                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                DyModuleMember dyModuleMember = obj2.item;
                                DyModuleMember obj3 = bindingMember.item;
                                // Binding payloads are compared structurally with F#'s generic
                                // comparer.
                                return ((IStructuralComparable)dyModuleMember).CompareTo(obj3, genericComparer);
                            }
                            if (moduleMember is DeclError)
                            {
                                DeclError obj4 = (DeclError)this;
                                DeclError declError = (DeclError)obj;
                                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                FSharpList<DeclarationError> fSharpList = obj4.item;
                                FSharpList<DeclarationError> obj5 = declError.item;
                                // Error lists compare lexicographically element by element, each
                                // element using DeclarationError's ordering.
                                return ((IStructuralComparable)fSharpList).CompareTo(obj5, genericComparer);
                            }
                        }
                        // Reached when this is a TypeMember, since the BindingMember and DeclError
                        // branches both return.
                        TypeMember obj6 = (TypeMember)this;
                        TypeMember typeMember = (TypeMember)obj;
                        IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                        DyModuleTypeMember dyModuleTypeMember = obj6.item;
                        DyModuleTypeMember obj7 = typeMember.item;
                        return ((IStructuralComparable)dyModuleTypeMember).CompareTo(obj7, genericComparer2);
                    }
                    // Different cases order by tag difference; for example a DeclError against a
                    // TypeMember gives 2 - 0 = 2, so errors sort after types.
                    return num - num2;
                }
                // Any member sorts after null.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casting a non-ModuleMember object throws InvalidCastException; null is allowed.
        /// </summary>
        public int CompareTo(object? obj)
        {
            return CompareTo((ModuleMember?)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(ModuleMember), but payload comparisons use the supplied
        /// comparer instead of the generic one.
        /// </summary>
        public int CompareTo(object? obj, IComparer? comp)
        {
            // Cast precedes the null check, so wrong-typed input throws immediately.
            ModuleMember moduleMember = (ModuleMember)obj;
            if (this != null)
            {
                if ((ModuleMember)obj != null)
                {
                    // Tags computed the same way as in the typed overload.
                    int num = ((!(this is DeclError)) ? ((!(this is BindingMember)) ? 0 : 1) : 2);
                    int num2 = ((!(moduleMember is DeclError)) ? ((!(moduleMember is BindingMember)) ? 0 : 1) : 2);
                    if (num == num2)
                    {
                        ModuleMember moduleMember2 = this;
                        if (!(moduleMember2 is TypeMember))
                        {
                            if (moduleMember2 is BindingMember)
                            {
                                BindingMember obj2 = (BindingMember)this;
                                BindingMember bindingMember = (BindingMember)moduleMember;
                                DyModuleMember dyModuleMember = obj2.item;
                                DyModuleMember obj3 = bindingMember.item;
                                return ((IStructuralComparable)dyModuleMember).CompareTo(obj3, comp);
                            }
                            if (moduleMember2 is DeclError)
                            {
                                DeclError obj4 = (DeclError)this;
                                DeclError declError = (DeclError)moduleMember;
                                FSharpList<DeclarationError> fSharpList = obj4.item;
                                FSharpList<DeclarationError> obj5 = declError.item;
                                return ((IStructuralComparable)fSharpList).CompareTo(obj5, comp);
                            }
                        }
                        TypeMember obj6 = (TypeMember)this;
                        TypeMember typeMember = (TypeMember)moduleMember;
                        DyModuleTypeMember dyModuleTypeMember = obj6.item;
                        DyModuleTypeMember obj7 = typeMember.item;
                        return ((IStructuralComparable)dyModuleTypeMember).CompareTo(obj7, comp);
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((ModuleMember)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Seeds the mix with the case tag, so a binding and a type with equal-hashing payloads
        /// still usually get different hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                ModuleMember moduleMember = this;
                if (!(moduleMember is TypeMember))
                {
                    if (moduleMember is BindingMember)
                    {
                        BindingMember bindingMember = (BindingMember)this;
                        // Seed 1 marks the binding case.
                        num = 1;
                        num = -1640531527 + (((IStructuralEquatable)bindingMember.item).GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    if (moduleMember is DeclError)
                    {
                        DeclError declError = (DeclError)this;
                        // Seed 2 marks the error case; the list hash covers every DeclarationError
                        // in it.
                        num = 2;
                        num = -1640531527 + (((IStructuralEquatable)declError.item).GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }
                TypeMember typeMember = (TypeMember)this;
                // Seed 0 marks the type case, reached by falling through the other two tests.
                num = 0;
                num = -1640531527 + (((IStructuralEquatable)typeMember.item).GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer so it agrees with Equals(ModuleMember).
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal only when both are the same case and their payloads are structurally equal under
        /// comp.
        /// </summary>
        internal bool Equals(ModuleMember? obj, IEqualityComparer? comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Tag mapping matching Tag, used to reject members of different cases without
                    // touching payloads.
                    int num = ((!(this is DeclError)) ? ((!(this is BindingMember)) ? 0 : 1) : 2);
                    int num2 = ((!(obj is DeclError)) ? ((!(obj is BindingMember)) ? 0 : 1) : 2);
                    if (num == num2)
                    {
                        ModuleMember moduleMember = this;
                        if (!(moduleMember is TypeMember))
                        {
                            if (moduleMember is BindingMember)
                            {
                                BindingMember obj2 = (BindingMember)this;
                                BindingMember bindingMember = (BindingMember)obj;
                                DyModuleMember dyModuleMember = obj2.item;
                                DyModuleMember obj3 = bindingMember.item;
                                return ((IStructuralEquatable)dyModuleMember).Equals(obj3, comp);
                            }
                            if (moduleMember is DeclError)
                            {
                                DeclError obj4 = (DeclError)this;
                                DeclError declError = (DeclError)obj;
                                FSharpList<DeclarationError> fSharpList = obj4.item;
                                FSharpList<DeclarationError> other = declError.item;
                                return ((IStructuralEquatable)fSharpList).Equals(other, comp);
                            }
                        }
                        TypeMember obj5 = (TypeMember)this;
                        TypeMember typeMember = (TypeMember)obj;
                        DyModuleTypeMember dyModuleTypeMember = obj5.item;
                        DyModuleTypeMember obj6 = typeMember.item;
                        return ((IStructuralEquatable)dyModuleTypeMember).Equals(obj6, comp);
                    }
                    // Different cases are never equal.
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Accepts any object; a non-ModuleMember, including null, gives false.
        /// </summary>
        public bool Equals(object? obj, IEqualityComparer? comp)
        {
            if (obj is ModuleMember moduleMember)
            {
                return Equals(moduleMember, comp);
            }
            return false;
        }

        /// <summary>
        /// Same case test as above, but payloads are compared with F#'s generic equality instead of
        /// a supplied comparer.
        /// </summary>
        public bool Equals(ModuleMember? obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = ((!(this is DeclError)) ? ((!(this is BindingMember)) ? 0 : 1) : 2);
                    int num2 = ((!(obj is DeclError)) ? ((!(obj is BindingMember)) ? 0 : 1) : 2);
                    if (num == num2)
                    {
                        ModuleMember moduleMember = this;
                        if (!(moduleMember is TypeMember))
                        {
                            if (moduleMember is BindingMember)
                            {
                                BindingMember bindingMember = (BindingMember)this;
                                BindingMember bindingMember2 = (BindingMember)obj;
                                // Binding payloads are compared with F#'s equivalence-relation
                                // form of generic equality.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DyModuleMember>(bindingMember.item, bindingMember2.item);
                            }
                            if (moduleMember is DeclError)
                            {
                                DeclError declError = (DeclError)this;
                                DeclError declError2 = (DeclError)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<DeclarationError>>(declError.item, declError2.item);
                            }
                        }
                        TypeMember typeMember = (TypeMember)this;
                        TypeMember typeMember2 = (TypeMember)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DyModuleTypeMember>(typeMember.item, typeMember2.item);
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Sealed so the case classes cannot redefine equality; type-tests and delegates to the
        /// typed overload.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            if (obj is ModuleMember moduleMember)
            {
                return Equals(moduleMember);
            }
            return false;
        }
    }

    [Serializable]
    internal sealed class RecordParamErrorPartial : FSharpFunc<string, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, string> wrapped;

        [DebuggerNonUserCode]
        internal RecordParamErrorPartial(FSharpFunc<string, string> wrapped)
        {
            this.wrapped = wrapped;
        }

        /// <summary>
        /// Returns whatever the wrapped one-argument function returns for arg20.
        /// </summary>
        public override string Invoke(string arg20)
        {
            return wrapped.Invoke(arg20);
        }
    }

    /// <summary>
    /// First stage of the two-argument formatter used by error_record_function_parameter; applying
    /// it to the first string gives a RecordParamErrorPartial that waits for the second.
    /// </summary>
    [Serializable]
    internal sealed class RecordParamErrorCurried : FSharpFunc<string, FSharpFunc<string, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, string>> wrapped;

        [DebuggerNonUserCode]
        internal RecordParamErrorCurried(FSharpFunc<string, FSharpFunc<string, string>> wrapped)
        {
            this.wrapped = wrapped;
        }

        /// <summary>
        /// Applies the wrapped printf function to the first argument and wraps the remaining
        /// function so InvokeFast can supply the second.
        /// </summary>
        public override FSharpFunc<string, string> Invoke(string arg10)
        {
            FSharpFunc<string, string> clo = wrapped.Invoke(arg10);
            return new RecordParamErrorPartial(clo);
        }
    }

    /// <summary>
    /// Second stage of the formatter used by error_function_parameter; forwards the last argument
    /// to the wrapped function.
    /// </summary>
    [Serializable]
    internal sealed class ParamErrorPartial : FSharpFunc<string, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, string> wrapped;

        [DebuggerNonUserCode]
        internal ParamErrorPartial(FSharpFunc<string, string> wrapped)
        {
            this.wrapped = wrapped;
        }

        public override string Invoke(string arg20)
        {
            return wrapped.Invoke(arg20);
        }
    }

    /// <summary>
    /// First stage of the two-argument formatter used by error_function_parameter.
    /// </summary>
    [Serializable]
    internal sealed class ParamErrorCurried : FSharpFunc<string, FSharpFunc<string, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, string>> wrapped;

        [DebuggerNonUserCode]
        internal ParamErrorCurried(FSharpFunc<string, FSharpFunc<string, string>> wrapped)
        {
            this.wrapped = wrapped;
        }

        /// <summary>
        /// Feeds the first argument to the printf function and returns a partial waiting for the
        /// second.
        /// </summary>
        public override FSharpFunc<string, string> Invoke(string arg10)
        {
            FSharpFunc<string, string> clo = wrapped.Invoke(arg10);
            return new ParamErrorPartial(clo);
        }
    }

    /// <summary>
    /// Second stage of the two-argument formatter behind qualified.
    /// </summary>
    [Serializable]
    internal sealed class QualifiedNamePartial : FSharpFunc<string, string>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, string> wrapped;

        [DebuggerNonUserCode]
        internal QualifiedNamePartial(FSharpFunc<string, string> wrapped)
        {
            this.wrapped = wrapped;
        }

        public override string Invoke(string arg20)
        {
            return wrapped.Invoke(arg20);
        }
    }

    /// <summary>
    /// First stage of the formatter behind qualified; its two arguments become the parts before and
    /// after the separator.
    /// </summary>
    [Serializable]
    internal sealed class QualifiedNameCurried : FSharpFunc<string, FSharpFunc<string, string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, FSharpFunc<string, string>> wrapped;

        [DebuggerNonUserCode]
        internal QualifiedNameCurried(FSharpFunc<string, FSharpFunc<string, string>> wrapped)
        {
            this.wrapped = wrapped;
        }

        public override FSharpFunc<string, string> Invoke(string arg10)
        {
            FSharpFunc<string, string> clo = wrapped.Invoke(arg10);
            return new QualifiedNamePartial(clo);
        }
    }

    /// <summary>
    /// Maps one field tuple of an anonymous trait-shaped type to a record member, naming nested
    /// anonymous types under qualifiedName.
    /// </summary>
    [Serializable]
    internal sealed class RecordFieldMemberMapper : FSharpFunc<Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>, Types.RecordMemberType>
    {
        /// <summary>
        /// Qualified name of the enclosing anonymous record, used as the prefix for nested
        /// anonymous record names.
        /// </summary>
        public string qualifiedName;

        [DebuggerNonUserCode]
        internal RecordFieldMemberMapper(string qualifiedName)
        {
            this.qualifiedName = qualifiedName;
        }

        /// <summary>
        /// Unpacks the storage modifier, field name, type reference and flag, then builds a
        /// RecordMemberType from them.
        /// </summary>
        public override Types.RecordMemberType Invoke(Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool> tupledArg)
        {
            Modifiers.StorageModifier item = tupledArg.Item1;
            string item2 = tupledArg.Item2;
            AST.TypeReference item3 = tupledArg.Item3;
            bool item4 = tupledArg.Item4;
            // Nested trait-shaped field types are always built with index 0, so they are named
            // qualifiedName::anonymous_record@0; the third member argument is true only when the
            // storage modifier's tag is 1.
            return new Types.RecordMemberType(item2, CreateTypeFromReference(0, qualifiedName, item3), item.Tag == 1, item4);
        }
    }

    /// <summary>
    /// Converts a single parsed constraint into the type-system form; only the any-constraint is
    /// accepted.
    /// </summary>
    [Serializable]
    internal sealed class ConstraintTypeMapper : FSharpFunc<AST.TypeConstraintType, Types.ConstraintType>
    {
        /// <summary>
        /// Shared instance created once by the static constructor, since the mapper holds no state.
        /// </summary>
        internal static readonly ConstraintTypeMapper Instance;

        [DebuggerNonUserCode]
        internal ConstraintTypeMapper()
        {
        }

        /// <summary>
        /// Returns IsAny for _TypeAny and throws for every other constraint kind, so any
        /// declaration whose type arguments carry another constraint aborts the whole analysis with
        /// an exception rather than a DeclarationError.
        /// </summary>
        public override Types.ConstraintType Invoke(AST.TypeConstraintType _arg3)
        {
            if (!(_arg3 is AST.TypeConstraintType._TypeAny))
            {
                throw new Exception("Illegal analysis state reached");
            }
            return Types.ConstraintType.IsAny;
        }

        static ConstraintTypeMapper()
        {
            ConstraintTypeMapper.Instance = new ConstraintTypeMapper();
        }
    }

    /// <summary>
    /// Converts a parsed type parameter with its constraint list into a ConstrainedType; this is
    /// the constraintType function passed through the whole analysis.
    /// </summary>
    [Serializable]
    internal sealed class ConstrainedTypeMapper : FSharpFunc<AST.TypeConstraint, Types.ConstrainedType>
    {
        internal static readonly ConstrainedTypeMapper Instance;

        [DebuggerNonUserCode]
        internal ConstrainedTypeMapper()
        {
        }

        /// <summary>
        /// Keeps the identifier as is and maps each constraint through ConstraintTypeMapper, so one
        /// unsupported constraint throws.
        /// </summary>
        public override Types.ConstrainedType Invoke(AST.TypeConstraint t)
        {
            FSharpFunc<AST.TypeConstraintType, Types.ConstraintType> mapping = ConstraintTypeMapper.Instance;
            return new Types.ConstrainedType(t.identifier, ListModule.Map(mapping, t.constraints));
        }

        static ConstrainedTypeMapper()
        {
            ConstrainedTypeMapper.Instance = new ConstrainedTypeMapper();
        }
    }

    /// <summary>
    /// Resolves one parameter of a record method: an annotated parameter becomes Ok with its type,
    /// an unannotated one becomes an error naming the method and parameter.
    /// </summary>
    [Serializable]
    internal sealed class RecordFieldTypeResolver : FSharpFunc<Tuple<string, FSharpOption<AST.TypeReference>>, FSharpResult<Types.DynamicType, DeclarationError>>
    {
        /// <summary>
        /// Position reported on errors; it is the position of the whole declaration, not of the
        /// parameter.
        /// </summary>
        public SourcePos position;

        /// <summary>
        /// Method whose name appears in the error message.
        /// </summary>
        public AST.FunctionDeclaration declaration;

        [DebuggerNonUserCode]
        internal RecordFieldTypeResolver(SourcePos position, AST.FunctionDeclaration declaration)
        {
            this.position = position;
            this.declaration = declaration;
        }

        /// <summary>
        /// Input is a parameter name paired with its optional type reference.
        /// </summary>
        public override FSharpResult<Types.DynamicType, DeclarationError> Invoke(Tuple<string, FSharpOption<AST.TypeReference>> tupledArg)
        {
            string item = tupledArg.Item1;
            FSharpOption<AST.TypeReference> item2 = tupledArg.Item2;
            // An FSharpOption that is null is None, meaning the parameter has no annotation.
            if (item2 != null)
            {
                FSharpOption<AST.TypeReference> fSharpOption = item2;
                AST.TypeReference value = fSharpOption.Value;
                // Annotated parameters are converted with typeOfAST on the reference's type id.
                return FSharpResult<Types.DynamicType, DeclarationError>.NewOk(Types.typeOfAST(value.typeid));
            }
            // For example method area with parameter scale and no annotation gives "record member
            // function area with parameter scale is missing a type annotation".
            return error_record_function_parameter<Types.DynamicType>(declaration.name, item, position);
        }
    }

    /// <summary>
    /// Filter predicate that keeps only failed parameter results for record methods.
    /// </summary>
    [Serializable]
    internal sealed class RecordResultErrorPredicate : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, bool>
    {
        internal static readonly RecordResultErrorPredicate Instance;

        [DebuggerNonUserCode]
        internal RecordResultErrorPredicate()
        {
        }

        public override bool Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsError)
            {
                return true;
            }
            return false;
        }

        static RecordResultErrorPredicate()
        {
            RecordResultErrorPredicate.Instance = new RecordResultErrorPredicate();
        }
    }

    /// <summary>
    /// Identity on options; used with Choose to unwrap Some values and drop None.
    /// </summary>
    [Serializable]
    internal sealed class RecordErrorOptionIdentity : FSharpFunc<FSharpOption<DeclarationError>, FSharpOption<DeclarationError>>
    {
        internal static readonly RecordErrorOptionIdentity Instance;

        [DebuggerNonUserCode]
        internal RecordErrorOptionIdentity()
        {
        }

        /// <summary>
        /// Returns its input so Choose keeps exactly the Some entries.
        /// </summary>
        public override FSharpOption<DeclarationError> Invoke(FSharpOption<DeclarationError> x)
        {
            return x;
        }

        static RecordErrorOptionIdentity()
        {
            RecordErrorOptionIdentity.Instance = new RecordErrorOptionIdentity();
        }
    }

    /// <summary>
    /// Turns a failed parameter result into Some of its error and a success into None, so Map
    /// followed by Choose collects the errors in order.
    /// </summary>
    [Serializable]
    internal sealed class RecordErrorValueOption : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, FSharpOption<DeclarationError>>
    {
        internal static readonly RecordErrorValueOption Instance;

        [DebuggerNonUserCode]
        internal RecordErrorValueOption()
        {
        }

        public override FSharpOption<DeclarationError> Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsError)
            {
                return FSharpOption<DeclarationError>.Some(x.ErrorValue);
            }
            // Null is the F# representation of None.
            return null;
        }

        static RecordErrorValueOption()
        {
            RecordErrorValueOption.Instance = new RecordErrorValueOption();
        }
    }

    /// <summary>
    /// Turns a successful parameter result into Some of its type; used to collect parameter types
    /// once no errors remain.
    /// </summary>
    [Serializable]
    internal sealed class RecordOkValueOption : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, FSharpOption<Types.DynamicType>>
    {
        internal static readonly RecordOkValueOption Instance;

        [DebuggerNonUserCode]
        internal RecordOkValueOption()
        {
        }

        /// <summary>
        /// Errors map to None and are dropped by Choose.
        /// </summary>
        public override FSharpOption<Types.DynamicType> Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsOk)
            {
                return FSharpOption<Types.DynamicType>.Some(x.ResultValue);
            }
            return null;
        }

        static RecordOkValueOption()
        {
            RecordOkValueOption.Instance = new RecordOkValueOption();
        }
    }

    /// <summary>
    /// Resolves one parameter of a trait method; behaves like RecordFieldTypeResolver.
    /// </summary>
    [Serializable]
    internal sealed class TraitFieldTypeResolver : FSharpFunc<Tuple<string, FSharpOption<AST.TypeReference>>, FSharpResult<Types.DynamicType, DeclarationError>>
    {
        public SourcePos position;

        public AST.FunctionDeclaration declaration;

        [DebuggerNonUserCode]
        internal TraitFieldTypeResolver(SourcePos position, AST.FunctionDeclaration declaration)
        {
            this.position = position;
            this.declaration = declaration;
        }

        public override FSharpResult<Types.DynamicType, DeclarationError> Invoke(Tuple<string, FSharpOption<AST.TypeReference>> tupledArg)
        {
            string item = tupledArg.Item1;
            FSharpOption<AST.TypeReference> item2 = tupledArg.Item2;
            if (item2 != null)
            {
                FSharpOption<AST.TypeReference> fSharpOption = item2;
                AST.TypeReference value = fSharpOption.Value;
                return FSharpResult<Types.DynamicType, DeclarationError>.NewOk(Types.typeOfAST(value.typeid));
            }
            // Trait methods use the record error message, so a missing trait parameter annotation
            // is reported as a record member function.
            return error_record_function_parameter<Types.DynamicType>(declaration.name, item, position);
        }
    }

    /// <summary>
    /// Filter predicate that keeps only failed parameter results for trait methods.
    /// </summary>
    [Serializable]
    internal sealed class TraitResultErrorPredicate : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, bool>
    {
        internal static readonly TraitResultErrorPredicate Instance;

        [DebuggerNonUserCode]
        internal TraitResultErrorPredicate()
        {
        }

        public override bool Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsError)
            {
                return true;
            }
            return false;
        }

        static TraitResultErrorPredicate()
        {
            TraitResultErrorPredicate.Instance = new TraitResultErrorPredicate();
        }
    }

    /// <summary>
    /// Identity on options, used with Choose when collecting trait method errors.
    /// </summary>
    [Serializable]
    internal sealed class TraitErrorOptionIdentity : FSharpFunc<FSharpOption<DeclarationError>, FSharpOption<DeclarationError>>
    {
        internal static readonly TraitErrorOptionIdentity Instance;

        [DebuggerNonUserCode]
        internal TraitErrorOptionIdentity()
        {
        }

        public override FSharpOption<DeclarationError> Invoke(FSharpOption<DeclarationError> x)
        {
            return x;
        }

        static TraitErrorOptionIdentity()
        {
            TraitErrorOptionIdentity.Instance = new TraitErrorOptionIdentity();
        }
    }

    /// <summary>
    /// Maps a failed trait parameter result to Some of its error, otherwise None.
    /// </summary>
    [Serializable]
    internal sealed class TraitErrorValueOption : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, FSharpOption<DeclarationError>>
    {
        internal static readonly TraitErrorValueOption Instance;

        [DebuggerNonUserCode]
        internal TraitErrorValueOption()
        {
        }

        public override FSharpOption<DeclarationError> Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsError)
            {
                return FSharpOption<DeclarationError>.Some(x.ErrorValue);
            }
            return null;
        }

        static TraitErrorValueOption()
        {
            TraitErrorValueOption.Instance = new TraitErrorValueOption();
        }
    }

    /// <summary>
    /// Maps a successful trait parameter result to Some of its type, otherwise None.
    /// </summary>
    [Serializable]
    internal sealed class TraitOkValueOption : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, FSharpOption<Types.DynamicType>>
    {
        internal static readonly TraitOkValueOption Instance;

        [DebuggerNonUserCode]
        internal TraitOkValueOption()
        {
        }

        public override FSharpOption<Types.DynamicType> Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsOk)
            {
                return FSharpOption<Types.DynamicType>.Some(x.ResultValue);
            }
            return null;
        }

        static TraitOkValueOption()
        {
            TraitOkValueOption.Instance = new TraitOkValueOption();
        }
    }

    /// <summary>
    /// Maps one name and optional type of a var or let statement to a binding member, or to a
    /// DeclError when the type is missing.
    /// </summary>
    [Serializable]
    internal sealed class BindingMemberMapper : FSharpFunc<Tuple<string, FSharpOption<AST.TypeReference>>, ModuleMember>
    {
        /// <summary>
        /// Statement position, shared by every binding declared in the same statement.
        /// </summary>
        public SourcePos position;

        /// <summary>
        /// True for var statements and false for let statements, as passed by StatToModuleMembers.
        /// </summary>
        public bool mut;

        [DebuggerNonUserCode]
        internal BindingMemberMapper(SourcePos position, bool mut)
        {
            this.position = position;
            this.mut = mut;
        }

        /// <summary>
        /// Each binding is handled on its own, so one statement with two unannotated names yields
        /// two separate DeclError members.
        /// </summary>
        public override ModuleMember Invoke(Tuple<string, FSharpOption<AST.TypeReference>> tupledArg)
        {
            string item = tupledArg.Item1;
            FSharpOption<AST.TypeReference> item2 = tupledArg.Item2;
            if (item2 != null)
            {
                FSharpOption<AST.TypeReference> fSharpOption = item2;
                AST.TypeReference value = fSharpOption.Value;
                // The binding keeps its declared name, the converted type, the mut flag, a fourth
                // argument of true and the statement position.
                return ModuleMember.NewBindingMember(new DyModuleMember(item, Types.typeOfAST(value.typeid), mut, true, position));
            }
            // An unannotated binding yields "exported variable NAME is missing a type annotation"
            // as a one-error DeclError.
            return error_exported_var_type(item, position);
        }
    }

    /// <summary>
    /// Gives a parameter its declared type or, when unannotated, a fresh pending type to be filled
    /// in later.
    /// </summary>
    [Serializable]
    internal sealed class BindingTypeResolver : FSharpFunc<Tuple<string, FSharpOption<AST.TypeReference>>, Types.DynamicType>
    {
        internal static readonly BindingTypeResolver Instance;

        [DebuggerNonUserCode]
        internal BindingTypeResolver()
        {
        }

        /// <summary>
        /// Used only for functions whose scope tag is not 0, where missing annotations are allowed.
        /// </summary>
        public override Types.DynamicType Invoke(Tuple<string, FSharpOption<AST.TypeReference>> tupledArg)
        {
            string item = tupledArg.Item1;
            FSharpOption<AST.TypeReference> item2 = tupledArg.Item2;
            if (item2 != null)
            {
                FSharpOption<AST.TypeReference> fSharpOption = item2;
                AST.TypeReference value = fSharpOption.Value;
                return Types.typeOfAST(value.typeid);
            }
            // Each call allocates its own reference cell holding a PendingType with a null
            // payload, so unannotated parameters never share one cell.
            return Types.DynamicType.NewPending(new FSharpRef<Types.PendingType>(new Types.PendingType(null)));
        }

        static BindingTypeResolver()
        {
            BindingTypeResolver.Instance = new BindingTypeResolver();
        }
    }

    /// <summary>
    /// Resolves one parameter of a top-level function with scope tag 0: annotated gives Ok with its
    /// type, unannotated gives an error.
    /// </summary>
    [Serializable]
    internal sealed class FunctionParamTypeResolver : FSharpFunc<Tuple<string, FSharpOption<AST.TypeReference>>, FSharpResult<Types.DynamicType, DeclarationError>>
    {
        public SourcePos position;

        public AST.FunctionDeclaration declaration;

        [DebuggerNonUserCode]
        internal FunctionParamTypeResolver(SourcePos position, AST.FunctionDeclaration declaration)
        {
            this.position = position;
            this.declaration = declaration;
        }

        public override FSharpResult<Types.DynamicType, DeclarationError> Invoke(Tuple<string, FSharpOption<AST.TypeReference>> tupledArg)
        {
            string item = tupledArg.Item1;
            FSharpOption<AST.TypeReference> item2 = tupledArg.Item2;
            if (item2 != null)
            {
                FSharpOption<AST.TypeReference> fSharpOption = item2;
                AST.TypeReference value = fSharpOption.Value;
                return FSharpResult<Types.DynamicType, DeclarationError>.NewOk(Types.typeOfAST(value.typeid));
            }
            // For example function add with parameter y unannotated gives "function add with
            // parameter y is missing a type annotation".
            return error_function_parameter<Types.DynamicType>(declaration.name, item, position);
        }
    }

    /// <summary>
    /// Filter predicate that keeps only failed parameter results of a top-level function.
    /// </summary>
    [Serializable]
    internal sealed class FunctionResultErrorPredicate : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, bool>
    {
        internal static readonly FunctionResultErrorPredicate Instance;

        [DebuggerNonUserCode]
        internal FunctionResultErrorPredicate()
        {
        }

        public override bool Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsError)
            {
                return true;
            }
            return false;
        }

        static FunctionResultErrorPredicate()
        {
            FunctionResultErrorPredicate.Instance = new FunctionResultErrorPredicate();
        }
    }

    /// <summary>
    /// Identity on options, used with Choose when collecting a function's parameter errors.
    /// </summary>
    [Serializable]
    internal sealed class DeclErrorOptionIdentity : FSharpFunc<FSharpOption<DeclarationError>, FSharpOption<DeclarationError>>
    {
        internal static readonly DeclErrorOptionIdentity Instance;

        [DebuggerNonUserCode]
        internal DeclErrorOptionIdentity()
        {
        }

        public override FSharpOption<DeclarationError> Invoke(FSharpOption<DeclarationError> x)
        {
            return x;
        }

        static DeclErrorOptionIdentity()
        {
            DeclErrorOptionIdentity.Instance = new DeclErrorOptionIdentity();
        }
    }

    /// <summary>
    /// Maps a failed function parameter result to Some of its error, otherwise None.
    /// </summary>
    [Serializable]
    internal sealed class FunctionErrorValueOption : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, FSharpOption<DeclarationError>>
    {
        internal static readonly FunctionErrorValueOption Instance;

        [DebuggerNonUserCode]
        internal FunctionErrorValueOption()
        {
        }

        public override FSharpOption<DeclarationError> Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsError)
            {
                return FSharpOption<DeclarationError>.Some(x.ErrorValue);
            }
            return null;
        }

        static FunctionErrorValueOption()
        {
            FunctionErrorValueOption.Instance = new FunctionErrorValueOption();
        }
    }

    /// <summary>
    /// Maps a successful function parameter result to Some of its type, otherwise None.
    /// </summary>
    [Serializable]
    internal sealed class FunctionOkValueOption : FSharpFunc<FSharpResult<Types.DynamicType, DeclarationError>, FSharpOption<Types.DynamicType>>
    {
        internal static readonly FunctionOkValueOption Instance;

        [DebuggerNonUserCode]
        internal FunctionOkValueOption()
        {
        }

        public override FSharpOption<Types.DynamicType> Invoke(FSharpResult<Types.DynamicType, DeclarationError> x)
        {
            if (x.IsOk)
            {
                return FSharpOption<Types.DynamicType>.Some(x.ResultValue);
            }
            return null;
        }

        static FunctionOkValueOption()
        {
            FunctionOkValueOption.Instance = new FunctionOkValueOption();
        }
    }

    /// <summary>
    /// Fold step that assigns integer values to enum constants, carrying the list built so far and
    /// the next automatic value.
    /// </summary>
    [Serializable]
    internal sealed class IndexedAppendStep<T> : OptimizedClosures.FSharpFunc<Tuple<FSharpList<Tuple<T, int>>, int>, Tuple<T, FSharpOption<int>>, Tuple<FSharpList<Tuple<T, int>>, int>>
    {
        /// <summary>
        /// Shared instance per type argument T, created by the static constructor.
        /// </summary>
        internal static readonly IndexedAppendStep<T> Instance;

        [DebuggerNonUserCode]
        internal IndexedAppendStep()
        {
        }

        /// <summary>
        /// tupledArg holds the accumulated pairs and the next value; _arg9 holds a name and its
        /// optional explicit value.
        /// </summary>
        public override Tuple<FSharpList<Tuple<T, int>>, int> Invoke(Tuple<FSharpList<Tuple<T, int>>, int> tupledArg, Tuple<T, FSharpOption<int>> _arg9)
        {
            FSharpList<Tuple<T, int>> item = tupledArg.Item1;
            int item2 = tupledArg.Item2;
            // A constant with an explicit value uses that value as given.
            if (_arg9.Item2 != null)
            {
                FSharpOption<int> fSharpOption = _arg9.Item2;
                int value = fSharpOption.Value;
                T item3 = _arg9.Item1;
                // Appending at the end keeps the pairs in declaration order.
                FSharpList<Tuple<T, int>> list = Microsoft.FSharp.Core.Operators.op_Append(item, FSharpList<Tuple<T, int>>.Cons(new Tuple<T, int>(item3, value), FSharpList<Tuple<T, int>>.Empty));
                int num = value + 1;
                // The next automatic value becomes the larger of explicit value + 1 and the
                // current counter, so it never moves back: for A, B = 5, C, D = 2, E the values
                // are 0, 5, 6, 2, 7.
                int item4 = ((num < item2) ? item2 : num);
                return new Tuple<FSharpList<Tuple<T, int>>, int>(list, item4);
            }
            T item5 = _arg9.Item1;
            // A constant without a value takes the counter and advances it by one.
            return new Tuple<FSharpList<Tuple<T, int>>, int>(Microsoft.FSharp.Core.Operators.op_Append(item, FSharpList<Tuple<T, int>>.Cons(new Tuple<T, int>(item5, item2), FSharpList<Tuple<T, int>>.Empty)), item2 + 1);
        }

        static IndexedAppendStep()
        {
            IndexedAppendStep<T>.Instance = new IndexedAppendStep<T>();
        }
    }

    /// <summary>
    /// Fold step for one record member: holds the running field index and the results so far, and
    /// extends them with this member's result.
    /// </summary>
    [Serializable]
    internal sealed class RecordMemberStepFolder : FSharpFunc<AST.RecordMember, Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>>
    {
        /// <summary>
        /// Constraint converter applied to method type arguments.
        /// </summary>
        public FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType;

        /// <summary>
        /// Declaration position used on any parameter errors.
        /// </summary>
        public SourcePos position;

        /// <summary>
        /// Qualified record name, used as the prefix for anonymous field record names.
        /// </summary>
        public string qualifiedName;

        /// <summary>
        /// Count of fields seen before this member; methods do not advance it.
        /// </summary>
        public int index;

        /// <summary>
        /// Results collected for earlier members, in declaration order.
        /// </summary>
        public FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> results;

        [DebuggerNonUserCode]
        internal RecordMemberStepFolder(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, SourcePos position, string qualifiedName, int index, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> results)
        {
            this.constraintType = constraintType;
            this.position = position;
            this.qualifiedName = qualifiedName;
            this.index = index;
            this.results = results;
        }

        /// <summary>
        /// Delegates to MapRecordMember, then keeps its returned index and appends its result to
        /// the list.
        /// </summary>
        public override Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>> Invoke(AST.RecordMember x)
        {
            Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> tuple = MapRecordMember(constraintType, index, qualifiedName, position, x);
            FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> item = tuple.Item2;
            // Appending rather than prepending keeps results in member order, so collected errors
            // and record fields appear in source order.
            return new Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>(tuple.Item1, Microsoft.FSharp.Core.Operators.op_Append(results, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>.Cons(item, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>.Empty)));
        }
    }

    /// <summary>
    /// Curried form of the record fold step: receives the state tuple first and returns a
    /// RecordMemberStepFolder waiting for the member.
    /// </summary>
    [Serializable]
    internal sealed class RecordMemberStepCurrier : FSharpFunc<Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>, FSharpFunc<AST.RecordMember, Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>>>
    {
        public FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType;

        public SourcePos position;

        public string qualifiedName;

        [DebuggerNonUserCode]
        internal RecordMemberStepCurrier(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, SourcePos position, string qualifiedName)
        {
            this.constraintType = constraintType;
            this.position = position;
            this.qualifiedName = qualifiedName;
        }

        /// <summary>
        /// Splits the state into index and results and captures them with the shared context in a
        /// new step object.
        /// </summary>
        public override FSharpFunc<AST.RecordMember, Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>> Invoke(Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>> tupledArg)
        {
            int item = tupledArg.Item1;
            FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> item2 = tupledArg.Item2;
            return new RecordMemberStepFolder(constraintType, position, qualifiedName, item, item2);
        }
    }

    /// <summary>
    /// Filter predicate that keeps only failed record member results.
    /// </summary>
    [Serializable]
    internal sealed class RecordMemberErrorPredicate : FSharpFunc<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>, bool>
    {
        internal static readonly RecordMemberErrorPredicate Instance;

        [DebuggerNonUserCode]
        internal RecordMemberErrorPredicate()
        {
        }

        public override bool Invoke(FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> x)
        {
            if (x.IsError)
            {
                return true;
            }
            return false;
        }

        static RecordMemberErrorPredicate()
        {
            RecordMemberErrorPredicate.Instance = new RecordMemberErrorPredicate();
        }
    }

    /// <summary>
    /// Fold step that joins record member error lists, left part first, so errors keep member
    /// order.
    /// </summary>
    [Serializable]
    internal sealed class ErrorListAppender : OptimizedClosures.FSharpFunc<FSharpList<DeclarationError>, FSharpList<DeclarationError>, FSharpList<DeclarationError>>
    {
        internal static readonly ErrorListAppender Instance;

        [DebuggerNonUserCode]
        internal ErrorListAppender()
        {
        }

        public override FSharpList<DeclarationError> Invoke(FSharpList<DeclarationError> state, FSharpList<DeclarationError> curr)
        {
            return Microsoft.FSharp.Core.Operators.op_Append(state, curr);
        }

        static ErrorListAppender()
        {
            ErrorListAppender.Instance = new ErrorListAppender();
        }
    }

    /// <summary>
    /// Identity on options of error lists, used with Choose to unwrap each failed record member's
    /// errors.
    /// </summary>
    [Serializable]
    internal sealed class RecordErrorListOptionIdentity : FSharpFunc<FSharpOption<FSharpList<DeclarationError>>, FSharpOption<FSharpList<DeclarationError>>>
    {
        internal static readonly RecordErrorListOptionIdentity Instance;

        [DebuggerNonUserCode]
        internal RecordErrorListOptionIdentity()
        {
        }

        public override FSharpOption<FSharpList<DeclarationError>> Invoke(FSharpOption<FSharpList<DeclarationError>> x)
        {
            return x;
        }

        static RecordErrorListOptionIdentity()
        {
            RecordErrorListOptionIdentity.Instance = new RecordErrorListOptionIdentity();
        }
    }

    /// <summary>
    /// Maps a failed record member result to Some of its error list, otherwise None.
    /// </summary>
    [Serializable]
    internal sealed class RecordMemberErrorOption : FSharpFunc<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>, FSharpOption<FSharpList<DeclarationError>>>
    {
        internal static readonly RecordMemberErrorOption Instance;

        [DebuggerNonUserCode]
        internal RecordMemberErrorOption()
        {
        }

        public override FSharpOption<FSharpList<DeclarationError>> Invoke(FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> x)
        {
            if (x.IsError)
            {
                return FSharpOption<FSharpList<DeclarationError>>.Some(x.ErrorValue);
            }
            return null;
        }

        static RecordMemberErrorOption()
        {
            RecordMemberErrorOption.Instance = new RecordMemberErrorOption();
        }
    }

    /// <summary>
    /// Maps a successful record member result to Some of its member type; used only once no member
    /// has failed.
    /// </summary>
    [Serializable]
    internal sealed class RecordMemberOkOption : FSharpFunc<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>, FSharpOption<Types.RecordMemberType>>
    {
        internal static readonly RecordMemberOkOption Instance;

        [DebuggerNonUserCode]
        internal RecordMemberOkOption()
        {
        }

        public override FSharpOption<Types.RecordMemberType> Invoke(FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> x)
        {
            if (x.IsOk)
            {
                return FSharpOption<Types.RecordMemberType>.Some(x.ResultValue);
            }
            return null;
        }

        static RecordMemberOkOption()
        {
            RecordMemberOkOption.Instance = new RecordMemberOkOption();
        }
    }

    /// <summary>
    /// Fold step for one trait member; mirrors RecordMemberStepFolder but calls MapTraitMember.
    /// </summary>
    [Serializable]
    internal sealed class TraitMemberStepFolder : FSharpFunc<AST.TraitMember, Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>>
    {
        public FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType;

        public SourcePos position;

        public string qualifiedName;

        public int index;

        public FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> results;

        [DebuggerNonUserCode]
        internal TraitMemberStepFolder(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, SourcePos position, string qualifiedName, int index, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> results)
        {
            this.constraintType = constraintType;
            this.position = position;
            this.qualifiedName = qualifiedName;
            this.index = index;
            this.results = results;
        }

        /// <summary>
        /// Keeps MapTraitMember's returned index and appends its result after the earlier ones.
        /// </summary>
        public override Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>> Invoke(AST.TraitMember x)
        {
            Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> tuple = MapTraitMember(constraintType, index, qualifiedName, position, x);
            FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> item = tuple.Item2;
            return new Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>(tuple.Item1, Microsoft.FSharp.Core.Operators.op_Append(results, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>.Cons(item, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>.Empty)));
        }
    }

    /// <summary>
    /// Curried form of the trait fold step: receives the state tuple and returns a
    /// TraitMemberStepFolder for the next member.
    /// </summary>
    [Serializable]
    internal sealed class TraitMemberStepCurrier : FSharpFunc<Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>, FSharpFunc<AST.TraitMember, Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>>>
    {
        public FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType;

        public SourcePos position;

        public string qualifiedName;

        [DebuggerNonUserCode]
        internal TraitMemberStepCurrier(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, SourcePos position, string qualifiedName)
        {
            this.constraintType = constraintType;
            this.position = position;
            this.qualifiedName = qualifiedName;
        }

        public override FSharpFunc<AST.TraitMember, Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>> Invoke(Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>> tupledArg)
        {
            int item = tupledArg.Item1;
            FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> item2 = tupledArg.Item2;
            return new TraitMemberStepFolder(constraintType, position, qualifiedName, item, item2);
        }
    }

    /// <summary>
    /// Filter predicate that keeps only failed trait member results.
    /// </summary>
    [Serializable]
    internal sealed class TraitMemberErrorPredicate : FSharpFunc<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>, bool>
    {
        internal static readonly TraitMemberErrorPredicate Instance;

        [DebuggerNonUserCode]
        internal TraitMemberErrorPredicate()
        {
        }

        public override bool Invoke(FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> x)
        {
            if (x.IsError)
            {
                return true;
            }
            return false;
        }

        static TraitMemberErrorPredicate()
        {
            TraitMemberErrorPredicate.Instance = new TraitMemberErrorPredicate();
        }
    }

    /// <summary>
    /// Fold step that joins trait member error lists in member order.
    /// </summary>
    [Serializable]
    internal sealed class ErrorListConcatenator : OptimizedClosures.FSharpFunc<FSharpList<DeclarationError>, FSharpList<DeclarationError>, FSharpList<DeclarationError>>
    {
        internal static readonly ErrorListConcatenator Instance;

        [DebuggerNonUserCode]
        internal ErrorListConcatenator()
        {
        }

        public override FSharpList<DeclarationError> Invoke(FSharpList<DeclarationError> state, FSharpList<DeclarationError> curr)
        {
            return Microsoft.FSharp.Core.Operators.op_Append(state, curr);
        }

        static ErrorListConcatenator()
        {
            ErrorListConcatenator.Instance = new ErrorListConcatenator();
        }
    }

    /// <summary>
    /// Identity on options of error lists, used with Choose when collecting trait member errors.
    /// </summary>
    [Serializable]
    internal sealed class TraitErrorListOptionIdentity : FSharpFunc<FSharpOption<FSharpList<DeclarationError>>, FSharpOption<FSharpList<DeclarationError>>>
    {
        internal static readonly TraitErrorListOptionIdentity Instance;

        [DebuggerNonUserCode]
        internal TraitErrorListOptionIdentity()
        {
        }

        public override FSharpOption<FSharpList<DeclarationError>> Invoke(FSharpOption<FSharpList<DeclarationError>> x)
        {
            return x;
        }

        static TraitErrorListOptionIdentity()
        {
            TraitErrorListOptionIdentity.Instance = new TraitErrorListOptionIdentity();
        }
    }

    /// <summary>
    /// Maps a failed trait member result to Some of its error list, otherwise None.
    /// </summary>
    [Serializable]
    internal sealed class TraitMemberErrorOption : FSharpFunc<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>, FSharpOption<FSharpList<DeclarationError>>>
    {
        internal static readonly TraitMemberErrorOption Instance;

        [DebuggerNonUserCode]
        internal TraitMemberErrorOption()
        {
        }

        public override FSharpOption<FSharpList<DeclarationError>> Invoke(FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> x)
        {
            if (x.IsError)
            {
                return FSharpOption<FSharpList<DeclarationError>>.Some(x.ErrorValue);
            }
            return null;
        }

        static TraitMemberErrorOption()
        {
            TraitMemberErrorOption.Instance = new TraitMemberErrorOption();
        }
    }

    /// <summary>
    /// Maps a successful trait member result to Some of its member type, otherwise None.
    /// </summary>
    [Serializable]
    internal sealed class TraitMemberOkOption : FSharpFunc<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>, FSharpOption<Types.RecordMemberType>>
    {
        internal static readonly TraitMemberOkOption Instance;

        [DebuggerNonUserCode]
        internal TraitMemberOkOption()
        {
        }

        public override FSharpOption<Types.RecordMemberType> Invoke(FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>> x)
        {
            if (x.IsOk)
            {
                return FSharpOption<Types.RecordMemberType>.Some(x.ResultValue);
            }
            return null;
        }

        static TraitMemberOkOption()
        {
            TraitMemberOkOption.Instance = new TraitMemberOkOption();
        }
    }

    /// <summary>
    /// Dispatches one top-level program item to the type declaration or statement converter,
    /// supplying the module name and constraint converter.
    /// </summary>
    [Serializable]
    internal sealed class TypeDeclToModuleMembers2 : FSharpFunc<AST.TypeDeclOrStat, FSharpList<ModuleMember>>
    {
        public FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType;

        public string moduleName;

        [DebuggerNonUserCode]
        internal TypeDeclToModuleMembers2(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, string moduleName)
        {
            this.constraintType = constraintType;
            this.moduleName = moduleName;
        }

        /// <summary>
        /// Returns a possibly empty list, since some items add nothing to the module.
        /// </summary>
        public override FSharpList<ModuleMember> Invoke(AST.TypeDeclOrStat _arg10)
        {
            // Anything that is not a statement is treated as a type declaration; the cast would
            // throw for a third case.
            if (!(_arg10 is AST.TypeDeclOrStat.ProgramStat))
            {
                AST.TypeDeclOrStat.ProgramDecl programDecl = (AST.TypeDeclOrStat.ProgramDecl)_arg10;
                AST.TypeDeclaration item = programDecl.item;
                // Type declarations need the module name so their types get qualified names.
                return TypeDeclToModuleMembers(constraintType, moduleName, item.pos, item.decl);
            }
            AST.TypeDeclOrStat.ProgramStat programStat = (AST.TypeDeclOrStat.ProgramStat)_arg10;
            AST.Statement item2 = programStat.item;
            // Statements carry no module name; bindings are keyed only by their plain names.
            return StatToModuleMembers(constraintType, item2.pos, item2.stat);
        }
    }

    /// <summary>
    /// Fold step that concatenates per-item member lists, keeping program order.
    /// </summary>
    [Serializable]
    internal sealed class ModuleMemberAppender : OptimizedClosures.FSharpFunc<FSharpList<ModuleMember>, FSharpList<ModuleMember>, FSharpList<ModuleMember>>
    {
        internal static readonly ModuleMemberAppender Instance;

        [DebuggerNonUserCode]
        internal ModuleMemberAppender()
        {
        }

        /// <summary>
        /// current holds everything gathered so far and entry is the next item's list, appended
        /// after it.
        /// </summary>
        public override FSharpList<ModuleMember> Invoke(FSharpList<ModuleMember> current, FSharpList<ModuleMember> entry)
        {
            return Microsoft.FSharp.Core.Operators.op_Append(current, entry);
        }

        static ModuleMemberAppender()
        {
            ModuleMemberAppender.Instance = new ModuleMemberAppender();
        }
    }

    /// <summary>
    /// Filter predicate that keeps only DeclError members when declarations checks for failures.
    /// </summary>
    [Serializable]
    internal sealed class DeclErrorMemberPredicate : FSharpFunc<ModuleMember, bool>
    {
        internal static readonly DeclErrorMemberPredicate Instance;

        [DebuggerNonUserCode]
        internal DeclErrorMemberPredicate()
        {
        }

        public override bool Invoke(ModuleMember x)
        {
            if (x is ModuleMember.DeclError)
            {
                return true;
            }
            return false;
        }

        static DeclErrorMemberPredicate()
        {
            DeclErrorMemberPredicate.Instance = new DeclErrorMemberPredicate();
        }
    }

    /// <summary>
    /// Identity on options of error lists, used with Choose when unwrapping DeclError members.
    /// </summary>
    [Serializable]
    internal sealed class DeclErrorListOptionIdentity : FSharpFunc<FSharpOption<FSharpList<DeclarationError>>, FSharpOption<FSharpList<DeclarationError>>>
    {
        internal static readonly DeclErrorListOptionIdentity Instance;

        [DebuggerNonUserCode]
        internal DeclErrorListOptionIdentity()
        {
        }

        public override FSharpOption<FSharpList<DeclarationError>> Invoke(FSharpOption<FSharpList<DeclarationError>> x)
        {
            return x;
        }

        static DeclErrorListOptionIdentity()
        {
            DeclErrorListOptionIdentity.Instance = new DeclErrorListOptionIdentity();
        }
    }

    /// <summary>
    /// Extracts the error list from a DeclError member as Some, and gives None for every other
    /// case.
    /// </summary>
    [Serializable]
    internal sealed class DeclErrorMemberList : FSharpFunc<ModuleMember, FSharpOption<FSharpList<DeclarationError>>>
    {
        internal static readonly DeclErrorMemberList Instance;

        [DebuggerNonUserCode]
        internal DeclErrorMemberList()
        {
        }

        public override FSharpOption<FSharpList<DeclarationError>> Invoke(ModuleMember x)
        {
            if (x is ModuleMember.DeclError declError)
            {
                return FSharpOption<FSharpList<DeclarationError>>.Some(declError.item);
            }
            return null;
        }

        static DeclErrorMemberList()
        {
            DeclErrorMemberList.Instance = new DeclErrorMemberList();
        }
    }

    /// <summary>
    /// Fold step that concatenates the error lists of all failing declarations in program order.
    /// </summary>
    [Serializable]
    internal sealed class ErrorListJoiner : OptimizedClosures.FSharpFunc<FSharpList<DeclarationError>, FSharpList<DeclarationError>, FSharpList<DeclarationError>>
    {
        internal static readonly ErrorListJoiner Instance;

        [DebuggerNonUserCode]
        internal ErrorListJoiner()
        {
        }

        public override FSharpList<DeclarationError> Invoke(FSharpList<DeclarationError> state, FSharpList<DeclarationError> current)
        {
            return Microsoft.FSharp.Core.Operators.op_Append(state, current);
        }

        static ErrorListJoiner()
        {
            ErrorListJoiner.Instance = new ErrorListJoiner();
        }
    }

    /// <summary>
    /// Fold step that files each binding and type member into its map, keyed by the member's own
    /// name.
    /// </summary>
    [Serializable]
    internal sealed class ModuleMemberMapFolder : OptimizedClosures.FSharpFunc<Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>>, ModuleMember, Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>>>
    {
        internal static readonly ModuleMemberMapFolder Instance;

        [DebuggerNonUserCode]
        internal ModuleMemberMapFolder()
        {
        }

        /// <summary>
        /// The state pairs the binding map with the type map; both are immutable, so each step
        /// returns new maps.
        /// </summary>
        public override Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>> Invoke(Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>> tupledArg, ModuleMember _arg11)
        {
            FSharpMap<string, DyModuleMember> item = tupledArg.Item1;
            FSharpMap<string, DyModuleTypeMember> item2 = tupledArg.Item2;
            // FSharpMap.Add replaces an existing key, so when two bindings share a name the later
            // one in program order wins.
            if (_arg11 is ModuleMember.BindingMember bindingMember)
            {
                DyModuleMember item3 = bindingMember.item;
                // Bindings are keyed by their own name field and types by theirs, not by qualified
                // names.
                string key = item3.name;
                return new Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>>(item.Add(key, item3), item2);
            }
            // Only error entries reach this check, and declarations returns before this fold
            // whenever any exist.
            if (!(_arg11 is ModuleMember.TypeMember))
            {
                throw new Exception("Illegal mapping state reached");
            }
            ModuleMember.TypeMember typeMember = (ModuleMember.TypeMember)_arg11;
            DyModuleTypeMember item4 = typeMember.item;
            FSharpMap<string, DyModuleMember> item5 = item;
            string key2 = item4.name;
            // Types live in a separate map from bindings, so a type and a binding may share a name
            // without clashing.
            return new Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>>(item5, item2.Add(key2, item4));
        }

        static ModuleMemberMapFolder()
        {
            ModuleMemberMapFolder.Instance = new ModuleMemberMapFolder();
        }
    }

    /// <summary>
    /// Builds the failed result for an unannotated record or trait method parameter; f is the
    /// method name, n the parameter name and p the position.
    /// </summary>
    internal static FSharpResult<T, DeclarationError> error_record_function_parameter<T>(string f, string n, SourcePos p)
    {
        FSharpFunc<string, FSharpFunc<string, string>> fSharpFunc = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("record member function %s with parameter %s is missing a type annotation"));
        // InvokeFast applies both strings to the curried formatter in one call, filling the two %s
        // slots in order.
        return FSharpResult<T, DeclarationError>.NewError(new DeclarationError(FSharpFunc<string, string>.InvokeFast<string>(new RecordParamErrorCurried(fSharpFunc), f, n), p));
    }

    /// <summary>
    /// Builds a one-error DeclError for a var or let binding that has no type annotation.
    /// </summary>
    internal static ModuleMember error_exported_var_type(string n, SourcePos p)
    {
        string message = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("exported variable %s is missing a type annotation")).Invoke(n);
        // The error is wrapped in a single-element list so it has the same shape as declarations
        // with several errors.
        return ModuleMember.NewDeclError(FSharpList<DeclarationError>.Cons(new DeclarationError(message, p), FSharpList<DeclarationError>.Empty));
    }

    /// <summary>
    /// Builds the failed result for an unannotated parameter of a top-level function with scope tag
    /// 0.
    /// </summary>
    internal static FSharpResult<T, DeclarationError> error_function_parameter<T>(string f, string n, SourcePos p)
    {
        FSharpFunc<string, FSharpFunc<string, string>> fSharpFunc = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("function %s with parameter %s is missing a type annotation"));
        return FSharpResult<T, DeclarationError>.NewError(new DeclarationError(FSharpFunc<string, string>.InvokeFast<string>(new ParamErrorCurried(fSharpFunc), f, n), p));
    }

    /// <summary>
    /// Joins a prefix and a name with "::", for example qualified("geo", "Point") gives
    /// "geo::Point"; applied again it nests, as in "geo::Point::anonymous_record@0".
    /// </summary>
    internal static string qualified(string m, string n)
    {
        FSharpFunc<string, FSharpFunc<string, string>> fSharpFunc = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s::%s"));
        return FSharpFunc<string, string>.InvokeFast<string>(new QualifiedNameCurried(fSharpFunc), m, n);
    }

    /// <summary>
    /// Converts a field's type reference into a type, turning inline trait-shaped types into named
    /// anonymous records; idx is the field's position among the owner's fields and q the owner's
    /// qualified name.
    /// </summary>
    internal static Types.DynamicType CreateTypeFromReference(int idx, string q, AST.TypeReference t)
    {
        AST.TypeReferenceId typeId = t.typeid;
        // Only a TypeTrait (an inline trait-shaped type) is turned into a named record here. Every
        // other reference goes straight through typeOfAST.
        if (typeId.Tag != AST.TypeReferenceId.Tags.TypeTrait)
        {
            return Types.typeOfAST(t.typeid);
        }
        AST.TypeReferenceId.TypeTrait typeTrait = (AST.TypeReferenceId.TypeTrait)typeId;
        FSharpList<Tuple<Modifiers.StorageModifier, string, AST.TypeReference, bool>> item = typeTrait.item;
        // The anonymous name is the owner's name plus anonymous_record@idx; the second field of
        // geo::Point gives geo::Point::anonymous_record@1.
        string q2 = qualified(q, PrintfModule.PrintFormatToStringThen<FSharpFunc<int, string>>(new PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>("anonymous_record@%d")).Invoke(idx));
        // Each inline field is mapped with the new name as prefix, so deeper anonymous records
        // nest under it.
        FSharpList<Types.RecordMemberType> fields = ListModule.Map(new RecordFieldMemberMapper(q2), item);
        // Anonymous records never carry type constraints.
        return Types.DynamicType.NewRecord(new Types.RecordTy(FSharpList<Types.ConstrainedType>.Empty, fields, q2));
    }

    /// <summary>
    /// Converts one record member to a member type, returning the index to use for the next member;
    /// fields always succeed, while methods fail if any parameter lacks a type.
    /// </summary>
    internal static Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> MapRecordMember(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, int idx, string name, SourcePos p, AST.RecordMember _arg4)
    {
        // Any member that is not a method is cast as a field.
        if (!(_arg4 is AST.RecordMember.RecordMethod))
        {
            AST.RecordMember.RecordField recordField = (AST.RecordMember.RecordField)_arg4;
            AST.TypeReference item = recordField.item3;
            Modifiers.StorageModifier item2 = recordField.item1;
            string item3 = recordField.item2;
            bool item4 = recordField.item4;
            // Fields advance the index by one and get their anonymous type names from the index
            // before the increment; the third argument is true only for storage tag 1.
            return new Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>(idx + 1, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>.NewOk(new Types.RecordMemberType(item3, CreateTypeFromReference(idx, name, item), item2.Tag == 1, item4)));
        }
        AST.RecordMember.RecordMethod recordMethod = (AST.RecordMember.RecordMethod)_arg4;
        AST.FunctionDeclaration item5 = recordMethod.item;
        // Method type parameters are converted first; an unsupported constraint throws here.
        FSharpList<Types.ConstrainedType> constraints = ListModule.Map(constraintType, item5.typeArguments);
        // A method without a declared return type returns Unit.
        Types.DynamicType returnType = ((item5.returnType == null) ? Types.DynamicType.Unit : Types.typeOfAST(item5.returnType.Value.typeid));
        // Every parameter is resolved, so all missing annotations are reported, not just the
        // first.
        FSharpList<FSharpResult<Types.DynamicType, DeclarationError>> source = ListModule.Map(new RecordFieldTypeResolver(p, item5), item5.parameters);
        FSharpList<FSharpResult<Types.DynamicType, DeclarationError>> source2 = ListModule.Filter(RecordResultErrorPredicate.Instance, source);
        FSharpList<DeclarationError> item6;
        // With no failures, the method becomes a function-typed member with arguments false and
        // true.
        if (source2.Length <= 0)
        {
            // All results are Ok here, so Choose keeps every parameter type in order.
            FSharpList<Types.DynamicType> parameterTypes = ListModule.Choose(RecordOkValueOption.Instance, source);
            Types.DynamicType item7 = Types.DynamicType.NewFunc(new Types.FunType(constraints, parameterTypes, returnType, item5.isVariadic));
            // Methods return idx unchanged, so methods between fields do not shift anonymous
            // record numbering.
            return new Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>(idx, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>.NewOk(new Types.RecordMemberType(item5.name, item7, false, true)));
        }
        // Unwraps the error of each failed parameter, keeping parameter order.
        item6 = ListModule.Choose(RecordErrorOptionIdentity.Instance, ListModule.Map(RecordErrorValueOption.Instance, source2));
        return new Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>(idx, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>.NewError(item6));
    }

    /// <summary>
    /// Converts one trait member like MapRecordMember does for records: fields advance the index,
    /// methods keep it and fail on unannotated parameters.
    /// </summary>
    internal static Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> MapTraitMember(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, int idx, string name, SourcePos p, AST.TraitMember _arg5)
    {
        if (!(_arg5 is AST.TraitMember.TraitMethod))
        {
            AST.TraitMember.TraitField traitField = (AST.TraitMember.TraitField)_arg5;
            AST.TypeReference item = traitField.item3;
            Modifiers.StorageModifier item2 = traitField.item1;
            string item3 = traitField.item2;
            bool item4 = traitField.item4;
            // Trait fields name nested anonymous records the same way, using the index before the
            // increment.
            return new Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>(idx + 1, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>.NewOk(new Types.RecordMemberType(item3, CreateTypeFromReference(idx, name, item), item2.Tag == 1, item4)));
        }
        AST.TraitMember.TraitMethod traitMethod = (AST.TraitMember.TraitMethod)_arg5;
        AST.FunctionDeclaration item5 = traitMethod.item;
        FSharpList<Types.ConstrainedType> constraints = ListModule.Map(constraintType, item5.typeArguments);
        Types.DynamicType returnType = ((item5.returnType == null) ? Types.DynamicType.Unit : Types.typeOfAST(item5.returnType.Value.typeid));
        // Parameter resolution reuses the record method error text.
        FSharpList<FSharpResult<Types.DynamicType, DeclarationError>> source = ListModule.Map(new TraitFieldTypeResolver(p, item5), item5.parameters);
        FSharpList<FSharpResult<Types.DynamicType, DeclarationError>> source2 = ListModule.Filter(TraitResultErrorPredicate.Instance, source);
        FSharpList<DeclarationError> item6;
        if (source2.Length <= 0)
        {
            FSharpList<Types.DynamicType> parameterTypes = ListModule.Choose(TraitOkValueOption.Instance, source);
            Types.DynamicType item7 = Types.DynamicType.NewFunc(new Types.FunType(constraints, parameterTypes, returnType, item5.isVariadic));
            // A fully annotated trait method becomes a function-typed member with arguments false
            // and true, and the index is unchanged.
            return new Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>(idx, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>.NewOk(new Types.RecordMemberType(item5.name, item7, false, true)));
        }
        item6 = ListModule.Choose(TraitErrorOptionIdentity.Instance, ListModule.Map(TraitErrorValueOption.Instance, source2));
        return new Tuple<int, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>(idx, FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>.NewError(item6));
    }

    /// <summary>
    /// Turns the bindings of one var or let statement into members; only scope tag 0 contributes
    /// anything to the module.
    /// </summary>
    internal static FSharpList<ModuleMember> BindingsToModuleMembers(SourcePos p, FSharpList<Tuple<string, FSharpOption<AST.TypeReference>>> bindings, bool mut, Modifiers.ScopeModifier _arg6)
    {
        // Any other scope tag drops the whole statement, so its bindings are neither checked for
        // annotations nor listed.
        if (_arg6.Tag != 0)
        {
            return FSharpList<ModuleMember>.Empty;
        }
        // One member per binding, each either a BindingMember or a DeclError.
        return ListModule.Map(new BindingMemberMapper(p, mut), bindings);
    }

    /// <summary>
    /// Turns one function statement into a single member; with scope tag 0 every parameter must be
    /// annotated, otherwise unknown types become pending placeholders; unitVar is not read.
    /// </summary>
    internal static FSharpList<ModuleMember> FunctionToModuleMembers(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, SourcePos p, AST.Stat _arg7, Unit unitVar)
    {
        // The cast assumes a FunDecl, which StatToModuleMembers guarantees by its tag switch.
        AST.Stat.FunDecl funDecl = (AST.Stat.FunDecl)_arg7;
        Modifiers.ScopeModifier item = funDecl.item1;
        AST.FunctionDeclaration item2 = funDecl.item2;
        // Type parameter constraints are converted before the scope check, so an unsupported
        // constraint throws in both branches.
        FSharpList<Types.ConstrainedType> constraints = ListModule.Map(constraintType, item2.typeArguments);
        // Scope tag 0 takes the strict path that reports missing parameter annotations.
        if (item.Tag == 0)
        {
            // A missing return type means Unit on this path, not a pending type.
            Types.DynamicType returnType = ((item2.returnType == null) ? Types.DynamicType.Unit : Types.typeOfAST(item2.returnType.Value.typeid));
            FSharpList<FSharpResult<Types.DynamicType, DeclarationError>> source = ListModule.Map(new FunctionParamTypeResolver(p, item2), item2.parameters);
            FSharpList<FSharpResult<Types.DynamicType, DeclarationError>> list = ListModule.Filter(FunctionResultErrorPredicate.Instance, source);
            // Any unannotated parameter turns the whole function into one DeclError listing every
            // such parameter.
            if (list.Length > 0)
            {
                // Errors are unwrapped in parameter order and kept together in a single DeclError
                // member.
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewDeclError(ListModule.Choose(DeclErrorOptionIdentity.Instance, ListModule.Map(FunctionErrorValueOption.Instance, list))), FSharpList<ModuleMember>.Empty);
            }
            FSharpList<Types.DynamicType> parameters = ListModule.Choose(FunctionOkValueOption.Instance, source);
            Types.DynamicType item3 = Types.DynamicType.NewFunc(new Types.FunType(constraints, parameters, returnType, item2.isVariadic));
            // Fully annotated functions become an immutable binding whose fourth argument is true.
            return FSharpList<ModuleMember>.Cons(ModuleMember.NewBindingMember(new DyModuleMember(item2.name, item3, false, true, p)), FSharpList<ModuleMember>.Empty);
        }
        // With any other scope tag a missing return type becomes a fresh pending type instead of
        // Unit.
        Types.DynamicType ty = ((item2.returnType == null) ? Types.DynamicType.NewPending(new FSharpRef<Types.PendingType>(new Types.PendingType(null))) : Types.typeOfAST(item2.returnType.Value.typeid));
        // Parameters without annotations become separate pending types, so this path never fails.
        FSharpList<Types.DynamicType> parameters2 = ListModule.Map(BindingTypeResolver.Instance, item2.parameters);
        Types.DynamicType item4 = Types.DynamicType.NewFunc(new Types.FunType(constraints, parameters2, ty, item2.isVariadic));
        // The binding's fourth argument is false on this path, unlike the tag-0 path.
        return FSharpList<ModuleMember>.Cons(ModuleMember.NewBindingMember(new DyModuleMember(item2.name, item4, false, false, p)), FSharpList<ModuleMember>.Empty);
    }

    /// <summary>
    /// Extracts module members from one top-level statement; only var, let and function statements
    /// contribute.
    /// </summary>
    internal static FSharpList<ModuleMember> StatToModuleMembers(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, SourcePos p, AST.Stat _arg7)
    {
        switch (_arg7.Tag)
        {
            case AST.Stat.Tags.VarDecl:
            {
                AST.Stat.VarDecl varDecl = (AST.Stat.VarDecl)_arg7;
                // var statements produce mutable bindings.
                return BindingsToModuleMembers(p, varDecl.item2, mut: true, varDecl.item1);
            }
            case AST.Stat.Tags.LetDecl:
            {
                AST.Stat.LetDecl letDecl = (AST.Stat.LetDecl)_arg7;
                // let statements produce immutable bindings.
                return BindingsToModuleMembers(p, letDecl.item2, mut: false, letDecl.item1);
            }
            case AST.Stat.Tags.FunDecl:
                // Functions are never mutable; the mut flag is not passed on.
                return FunctionToModuleMembers(constraintType, p, _arg7, null);
        }
        // Every other statement kind adds nothing to the module.
        return FSharpList<ModuleMember>.Empty;
    }

    /// <summary>
    /// Returns the shared enum numbering step for element type T, ready for ListModule.Fold.
    /// </summary>
    internal static FSharpFunc<Tuple<FSharpList<Tuple<T, int>>, int>, FSharpFunc<Tuple<T, FSharpOption<int>>, Tuple<FSharpList<Tuple<T, int>>, int>>> IndexedAppendFolder<T>()
    {
        return IndexedAppendStep<T>.Instance;
    }

    /// <summary>
    /// Converts one type declaration into a one-element member list; the tags are matched by
    /// number, and each case casts to the matching declaration class before use.
    /// </summary>
    internal static FSharpList<ModuleMember> TypeDeclToModuleMembers(FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType, string modName, SourcePos p, AST.TyDecl _arg8)
    {
        switch (_arg8.Tag)
        {
            // Tag 6: enum of names with optional integer values.
            case 6:
            {
                AST.TyDecl.EnumConstantDecl enumConstantDecl = (AST.TyDecl.EnumConstantDecl)_arg8;
                Modifiers.ScopeModifier item2 = enumConstantDecl.item1;
                string item3 = enumConstantDecl.item2;
                FSharpList<Tuple<string, FSharpOption<int>>> item4 = enumConstantDecl.item3;
                // Numbering starts at 0 with an empty list; for Red, Green = 4, Blue the pairs are
                // (Red, 0), (Green, 4), (Blue, 5).
                Tuple<FSharpList<Tuple<string, int>>, int> tuple = ListModule.Fold(IndexedAppendFolder<string>(), new Tuple<FSharpList<Tuple<string, int>>, int>(FSharpList<Tuple<string, int>>.Empty, 0), item4);
                FSharpList<Tuple<string, int>> item5 = tuple.Item1;
                // The enum gets its module-qualified name, for example main::Color.
                string q = qualified(modName, item3);
                // The same qualified name is given both to the enum contents and to the enum type.
                Types.DynamicType ty = Types.DynamicType.NewEnum(new Types.EnumType(Types.EnumContents.NewEnumPaired(item5, qualified(modName, item3)), q));
                // The type is keyed by its plain name and is marked exported unless its scope tag
                // is 1.
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item3, ty, item2.Tag != 1, p)), FSharpList<ModuleMember>.Empty);
            }
            // Tag 4: enum whose contents come from the keys of another type, given by a type
            // reference.
            case 4:
            {
                AST.TyDecl.EnumKeyofDecl enumKeyofDecl = (AST.TyDecl.EnumKeyofDecl)_arg8;
                AST.TypeReference item6 = enumKeyofDecl.item3;
                Modifiers.ScopeModifier item2 = enumKeyofDecl.item1;
                string item3 = enumKeyofDecl.item2;
                string q = qualified(modName, item3);
                // The referenced type is converted immediately with typeOfAST and stored inside
                // the enum contents.
                Types.DynamicType ty = Types.DynamicType.NewEnum(new Types.EnumType(Types.EnumContents.NewEnumKeyOf(Types.typeOfAST(item6.typeid), qualified(modName, item3)), q));
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item3, ty, item2.Tag != 1, p)), FSharpList<ModuleMember>.Empty);
            }
            // Tag 5: enum made of a fixed list of string constants, stored in declaration order.
            case 5:
            {
                AST.TyDecl.EnumStringConstantDecl enumStringConstantDecl = (AST.TyDecl.EnumStringConstantDecl)_arg8;
                Modifiers.ScopeModifier item2 = enumStringConstantDecl.item1;
                string item3 = enumStringConstantDecl.item2;
                FSharpList<string> item7 = enumStringConstantDecl.item3;
                string q = qualified(modName, item3);
                Types.DynamicType ty = Types.DynamicType.NewEnum(new Types.EnumType(Types.EnumContents.NewEnumConstants(item7, qualified(modName, item3)), q));
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item3, ty, item2.Tag != 1, p)), FSharpList<ModuleMember>.Empty);
            }
            // Tag 0: record declaration, whose members are converted in order while counting
            // fields for anonymous names.
            case 0:
            {
                AST.TyDecl.RecordDecl recordDecl = (AST.TyDecl.RecordDecl)_arg8;
                AST.RecordDeclaration item8 = recordDecl.item;
                // A record is exported unless its scope tag is 1.
                bool exported = item8.scope.Tag != 1;
                // Record type parameters are converted up front; an unsupported constraint throws.
                FSharpList<Types.ConstrainedType> constraints = ListModule.Map(constraintType, item8.typeArguments);
                string item3 = qualified(modName, item8.name);
                // The fold starts at field index 0 with no results; each member adds exactly one
                // result.
                Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>> tuple2 = ListModule.Fold(new RecordMemberStepCurrier(constraintType, p, item3), new Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>(0, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>.Empty), item8.members);
                FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> item9 = tuple2.Item2;
                // Failed members are picked out after the whole fold, so all member errors are
                // gathered rather than only the first.
                FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> source = ListModule.Filter(RecordMemberErrorPredicate.Instance, item9);
                if (source.Length > 0)
                {
                    // Error lists of failed members are concatenated in member order into one
                    // DeclError for the record.
                    return FSharpList<ModuleMember>.Cons(ModuleMember.NewDeclError(ListModule.Fold(ErrorListAppender.Instance, FSharpList<DeclarationError>.Empty, ListModule.Choose(RecordErrorListOptionIdentity.Instance, ListModule.Map(RecordMemberErrorOption.Instance, source)))), FSharpList<ModuleMember>.Empty);
                }
                // All members succeeded here, so Choose keeps every member type; the record
                // carries its qualified name.
                Types.DynamicType ty = Types.DynamicType.NewRecord(new Types.RecordTy(constraints, ListModule.Choose(RecordMemberOkOption.Instance, item9), item3));
                // Stored under the plain record name, while the type itself carries the qualified
                // name.
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item8.name, ty, exported, p)), FSharpList<ModuleMember>.Empty);
            }
            // Tag 1: type alias, which stores the converted target type under the alias name.
            case 1:
            {
                AST.TyDecl.TypeAliasDecl typeAliasDecl = (AST.TyDecl.TypeAliasDecl)_arg8;
                AST.TypeReference item10 = typeAliasDecl.item3;
                Modifiers.ScopeModifier item2 = typeAliasDecl.item1;
                string item3 = typeAliasDecl.item2;
                // Aliases are exported unless their scope tag is 1.
                bool exported = item2.Tag != 1;
                Types.DynamicType item11 = Types.typeOfAST(item10.typeid);
                Types.DynamicType.Trait trait;
                // A trait target is rebuilt so that it carries the alias's qualified name.
                if (item11.Tag == Types.DynamicType.Tags.Trait)
                {
                    trait = (Types.DynamicType.Trait)item11;
                    Types.TraitTy item12 = trait.item;
                    // Constraints and member types are kept, and only the name changes; aliasing a
                    // trait as Shape in module geo names it geo::Shape.
                    Types.DynamicType ty = Types.DynamicType.NewTrait(new Types.TraitTy(item12.Constraints, item12.MemberTypes, qualified(modName, item3)));
                    return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item3, ty, exported, p)), FSharpList<ModuleMember>.Empty);
                }
                // Every non-trait target is stored exactly as typeOfAST returned it, with no
                // renaming.
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item3, item11, exported, p)), FSharpList<ModuleMember>.Empty);
            }
            // Tag 2: trait declaration, processed like a record but producing a trait type.
            case 2:
            {
                AST.TyDecl.TraitDecl traitDecl = (AST.TyDecl.TraitDecl)_arg8;
                AST.TraitDeclaration item13 = traitDecl.item;
                bool exported = item13.scope.Tag != 1;
                FSharpList<Types.ConstrainedType> constraints = ListModule.Map(constraintType, item13.typeArguments);
                string item3 = qualified(modName, item13.name);
                // Trait members fold from index 0 with the same counting rules as records.
                Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>> tuple3 = ListModule.Fold(new TraitMemberStepCurrier(constraintType, p, item3), new Tuple<int, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>>(0, FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>>.Empty), item13.members);
                FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> item9 = tuple3.Item2;
                FSharpList<FSharpResult<Types.RecordMemberType, FSharpList<DeclarationError>>> source = ListModule.Filter(TraitMemberErrorPredicate.Instance, item9);
                if (source.Length > 0)
                {
                    // Any failed trait member turns the declaration into a single DeclError
                    // holding all member errors in order.
                    return FSharpList<ModuleMember>.Cons(ModuleMember.NewDeclError(ListModule.Fold(ErrorListConcatenator.Instance, FSharpList<DeclarationError>.Empty, ListModule.Choose(TraitErrorListOptionIdentity.Instance, ListModule.Map(TraitMemberErrorOption.Instance, source)))), FSharpList<ModuleMember>.Empty);
                }
                // The trait type keeps its constraints, its member types in order and its
                // qualified name.
                Types.DynamicType ty = Types.DynamicType.NewTrait(new Types.TraitTy(constraints, ListModule.Choose(TraitMemberOkOption.Instance, item9), item3));
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item13.name, ty, exported, p)), FSharpList<ModuleMember>.Empty);
            }
            // Tag 3: complex trait, whose parsed body is stored unprocessed in the type.
            case 3:
            {
                AST.TyDecl.ComplexTraitDecl complexTraitDecl = (AST.TyDecl.ComplexTraitDecl)_arg8;
                Modifiers.ScopeModifier item2 = complexTraitDecl.item1;
                string item3 = complexTraitDecl.item2;
                AST.ComplexTrait item14 = complexTraitDecl.item3;
                bool exported = item2.Tag != 1;
                string q = qualified(modName, item3);
                // No constraints are attached and the second argument is null; only the qualified
                // name and the parsed body are filled in.
                Types.DynamicType ty = Types.DynamicType.NewComplexTrait(new Types.ComplexTraitTy(FSharpList<Types.ConstrainedType>.Empty, null, q, item14));
                return FSharpList<ModuleMember>.Cons(ModuleMember.NewTypeMember(new DyModuleTypeMember(item3, ty, exported, p)), FSharpList<ModuleMember>.Empty);
            }
        }
        // Tags not listed above add nothing to the module.
        return FSharpList<ModuleMember>.Empty;
    }

    /// <summary>
    /// Builds a DyModule from a parsed program, or returns every declaration error found; no
    /// partial module is ever returned alongside errors.
    /// </summary>
    public static FSharpResult<DyModule, FSharpList<DeclarationError>> declarations(AST.Program program)
    {
        // The same stateless constraint converter is shared by every declaration.
        FSharpFunc<AST.TypeConstraint, Types.ConstrainedType> constraintType = ConstrainedTypeMapper.Instance;
        // Programs without a module name are treated as module main, which prefixes every
        // qualified type name.
        string moduleName = ((program.moduleName != null) ? program.moduleName.Value : "main");
        FSharpFunc<AST.TypeDeclOrStat, FSharpList<ModuleMember>> mapping = new TypeDeclToModuleMembers2(constraintType, moduleName);
        // Maps each item to its members and flattens the lists in program order.
        FSharpList<ModuleMember> source = ListModule.Fold<FSharpList<ModuleMember>, FSharpList<ModuleMember>>(ModuleMemberAppender.Instance, FSharpList<ModuleMember>.Empty, ListModule.Map(mapping, program.program));
        // All items are converted before errors are checked, so errors from every declaration are
        // reported together.
        FSharpList<ModuleMember> source2 = ListModule.Filter(DeclErrorMemberPredicate.Instance, source);
        if (source2.Length > 0)
        {
            // Extracts each failing declaration's error list, keeping program order.
            FSharpList<FSharpList<DeclarationError>> source3 = ListModule.Choose(DeclErrorListOptionIdentity.Instance, ListModule.Map(DeclErrorMemberList.Instance, source2));
            // Joins them into one list; for example two failing items with one and two errors give
            // three errors in source order.
            return FSharpResult<DyModule, FSharpList<DeclarationError>>.NewError(ListModule.Fold<FSharpList<DeclarationError>, FSharpList<DeclarationError>>(ErrorListJoiner.Instance, FSharpList<DeclarationError>.Empty, source3));
        }
        // Reached only when there are no errors, so the folder only ever meets bindings and types;
        // both maps start empty.
        Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>> tuple = ListModule.Fold<ModuleMember, Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>>>(ModuleMemberMapFolder.Instance, new Tuple<FSharpMap<string, DyModuleMember>, FSharpMap<string, DyModuleTypeMember>>(MapModule.Empty<string, DyModuleMember>(), MapModule.Empty<string, DyModuleTypeMember>()), source);
        FSharpMap<string, DyModuleTypeMember> item = tuple.Item2;
        FSharpMap<string, DyModuleMember> item2 = tuple.Item1;
        // Computed the same way as moduleName above, so it falls back to main as well.
        string name = ((program.moduleName != null) ? program.moduleName.Value : "main");
        // The module holds the type map, then the binding map, and an empty string list as its
        // last argument.
        return FSharpResult<DyModule, FSharpList<DeclarationError>>.NewOk(new DyModule(name, item, item2, FSharpList<string>.Empty));
    }
}
