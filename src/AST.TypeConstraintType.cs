#pragma warning disable 1591

namespace DyScriptCompiler
{
    using System;
    using System.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Reflection;
    
    
    public static partial class AST {
        
        /// <summary>
        /// DebuggerDisplay calls __DebugDisplay, and nq shows the text without quotes. The SumType
        /// mapping tells F# reflection to treat the class as a union whose cases are numbered by
        /// the UnionCase indices on TypeAny, NewTypeImplements and TypeIsNullable. The constructor
        /// is internal, so subclasses can exist only in this assembly, and the three nested case
        /// classes are the only ones declared here.
        /// </summary>
        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract class TypeConstraintType : global::System.IEquatable<global::DyScriptCompiler.AST.TypeConstraintType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::DyScriptCompiler.AST.TypeConstraintType>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            /// <summary>
            /// Formats this value with the F# printf engine using the %+0.8A pattern.
            /// PrintFormatToString builds a function from the format, and that function is applied
            /// to this instance. The resulting string is returned as object for the DebuggerDisplay
            /// expression.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.SpecialName()]
            internal Object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::DyScriptCompiler.AST.TypeConstraintType, String>>(new PrintfFormat<FSharpFunc<global::DyScriptCompiler.AST.TypeConstraintType, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// Uses the same structured %A formatting as the debugger display but without the 0.8
            /// part, so a TypeImplements value prints together with its TypeReference payload.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::DyScriptCompiler.AST.TypeConstraintType, String>>(new PrintfFormat<FSharpFunc<global::DyScriptCompiler.AST.TypeConstraintType, String>, Unit, String, String, global::DyScriptCompiler.AST.TypeConstraintType>("%+A")).Invoke(this);
            }
            
            
            /// <summary>
            /// Tests the runtime subclass. _TypeAny is only constructed by the _unique_TypeAny
            /// initializer, so this is true exactly for that shared instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Runtime.CompilerServices.SpecialName()]
            public bool IsTypeAny {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this is TypeConstraintType._TypeAny;
                }
            }
            
            /// <summary>
            /// True for every instance built by NewTypeImplements. Cast to TypeImplements
            /// afterwards to read Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Runtime.CompilerServices.SpecialName()]
            public bool IsTypeImplements {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this is TypeConstraintType.TypeImplements;
                }
            }
            
            /// <summary>
            /// True only for the shared _unique_TypeIsNullable instance, the sole place a
            /// _TypeIsNullable is constructed here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Runtime.CompilerServices.SpecialName()]
            public bool IsTypeIsNullable {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this is TypeConstraintType._TypeIsNullable;
                }
            }
            
            /// <summary>
            /// Single TypeAny instance, created once when the class is initialized. Because both
            /// sides of a TypeAny comparison are the same object, Equals and CompareTo return at
            /// their first reference check.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::DyScriptCompiler.AST.TypeConstraintType _unique_TypeAny = new _TypeAny();
            
            /// <summary>
            /// Returns the shared instance instead of allocating, so every TypeAny read here is the
            /// same object. Union case index 0 on the getter matches Tag value 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static global::DyScriptCompiler.AST.TypeConstraintType TypeAny {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return global::DyScriptCompiler.AST.TypeConstraintType._unique_TypeAny;
                }
            }
            
            /// <summary>
            /// Internal, so no code outside the assembly can add cases. DynamicDependency asks the
            /// IL trimmer to keep this class's fields, properties and nested types, which F#
            /// reflection and the debugger proxies reach only through reflection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.TypeConstraintType))]
            internal TypeConstraintType() {
            }
            
            /// <summary>
            /// Allocates a new TypeImplements on each call. Two calls with equal TypeReferences
            /// therefore give distinct objects that still compare equal through Equals and
            /// CompareTo. The item is stored as given, with no null check here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static global::DyScriptCompiler.AST.TypeConstraintType NewTypeImplements(global::DyScriptCompiler.AST.TypeReference item) {
                return new global::DyScriptCompiler.AST.TypeConstraintType.TypeImplements(item);
            }
            
            /// <summary>
            /// Single TypeIsNullable instance, shared the same way as _unique_TypeAny, so reference
            /// checks settle comparisons between two TypeIsNullable values at once.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::DyScriptCompiler.AST.TypeConstraintType _unique_TypeIsNullable = new _TypeIsNullable();
            
            /// <summary>
            /// Always hands out the shared instance. Union case index 2 matches Tag value 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static global::DyScriptCompiler.AST.TypeConstraintType TypeIsNullable {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return global::DyScriptCompiler.AST.TypeConstraintType._unique_TypeIsNullable;
                }
            }
            
            /// <summary>
            /// Gives the case number 0, 1 or 2 in the order of the UnionCase indices. Any instance
            /// that is neither _TypeIsNullable nor TypeImplements gets 0, which here means TypeAny.
            /// CompareTo, Equals and GetHashCode repeat this three-way test inline, so a new case
            /// has to be added to all of them with the same numbering.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    if (this is _TypeIsNullable) {
                        return 2;
                    } else if (this is TypeConstraintType.TypeImplements) {
                        return 1;
                    } else {
                        return 0;
                    }
                }
            }
            
            /// <summary>
            /// Orders first by case tag, giving TypeAny &lt; TypeImplements &lt; TypeIsNullable,
            /// then orders two TypeImplements by their items using F# generic comparison. A null
            /// argument sorts before any instance. Example: this TypeAny against obj TypeIsNullable
            /// gives c0 0 and c1 2, so the result is -1.
            /// </summary>
            public int CompareTo(global::DyScriptCompiler.AST.TypeConstraintType obj) {
                // The same object, which includes any two uses of a singleton case, is equal
                // without further work.
                if ((object)this == (object)obj) {
                    return 0;
                } else if (this != null) {
                    if (obj != null) {
                        int c = 0;
                        int c0 = (object)(this) is TypeConstraintType._TypeIsNullable ? 2 : (object)(this) is TypeConstraintType.TypeImplements ? 1 : 0;
                        int c1 = (object)(obj) is TypeConstraintType._TypeIsNullable ? 2 : (object)(obj) is TypeConstraintType.TypeImplements ? 1 : 0;
                        if (c0 == c1) {
                            // Only TypeImplements carries a payload. Two nullary cases with the
                            // same tag are the same case and return 0.
                            if ((object)this is TypeConstraintType.TypeImplements) {
                                TypeConstraintType.TypeImplements x = (TypeConstraintType.TypeImplements)this;
                                TypeConstraintType.TypeImplements y = (TypeConstraintType.TypeImplements)obj;
                                // The item comparison result is returned unchanged, so it can be
                                // any negative or positive int, not only -1 or 1.
                                c = Microsoft.FSharp.Core.Operators.Compare(x.item, y.item);
                                if (c != 0) {
                                    return c;
                                } else {
                                    return 0;
                                }
                            } else {
                                return 0;
                            }
                        } else {
                            // Different tags only ever give -1 or 1, never the size of the gap
                            // between them.
                            return (c0 < c1) ? -1 : 1;
                        }
                    } else {
                        // obj is null here, and any instance sorts after null.
                        return 1;
                    }
                } else if (obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
            
            /// <summary>
            /// Casts before delegating. An argument of another type throws InvalidCastException,
            /// while null casts to null and returns 1.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo((global::DyScriptCompiler.AST.TypeConstraintType)obj);
            }
            
            /// <summary>
            /// Same ordering as the typed overload, reached through IStructuralComparable when this
            /// value sits inside a structure compared structurally. The cast throws
            /// InvalidCastException for an argument of another type.
            /// </summary>
            public int CompareTo(object other, global::System.Collections.IComparer comp) {
                if ((object)this == other) {
                    return 0;
                } else if ((object)this != null) {
                    if (other != null) {
                        TypeConstraintType objTyped = (TypeConstraintType)other;
                        int c = 0;
                        int c0 = (object)(this) is TypeConstraintType._TypeIsNullable ? 2 : (object)(this) is TypeConstraintType.TypeImplements ? 1 : 0;
                        int c1 = (object)(objTyped) is TypeConstraintType._TypeIsNullable ? 2 : (object)(objTyped) is TypeConstraintType.TypeImplements ? 1 : 0;
                        if (c0 == c1) {
                            if ((object)this is TypeConstraintType.TypeImplements) {
                                TypeConstraintType.TypeImplements x = (TypeConstraintType.TypeImplements)this;
                                TypeConstraintType.TypeImplements y = (TypeConstraintType.TypeImplements)objTyped;
                                // As in the typed overload, a tie on the tag between two
                                // TypeImplements is settled by the generic comparison of their
                                // items.
                                c = Microsoft.FSharp.Core.Operators.Compare(x.item, y.item);
                                if (c != 0) {
                                    return c;
                                } else {
                                    return 0;
                                }
                            } else {
                                return 0;
                            }
                        } else {
                            return (c0 < c1) ? -1 : 1;
                        }
                    } else {
                        return 1;
                    }
                } else if (other != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
            
            /// <summary>
            /// Routes through the structural overload with the F# generic equality comparer.
            /// Equals(object), the typed Equals and GetHashCode therefore all use one comparer and
            /// stay consistent with each other.
            /// </summary>
            public sealed override bool Equals(object obj) {
                return ((IStructuralEquatable)this).Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Passes the typed argument straight to the comparer overload. A null argument returns
            /// false when this is an instance.
            /// </summary>
            public bool Equals(global::DyScriptCompiler.AST.TypeConstraintType obj) {
                return this.Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// as yields null both for null and for a value of another type, and both give false.
            /// Unlike CompareTo(object), this overload never throws on a foreign type.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                TypeConstraintType objTyped = obj as TypeConstraintType;
                if (objTyped != null) {
                    return this.Equals(objTyped, comp);
                }
                return false;
            }
            
            /// <summary>
            /// Two values are equal only when their tags match and, for TypeImplements, comp
            /// reports the two items equal. Matching nullary cases are equal without further
            /// checks.
            /// </summary>
            public bool Equals(global::DyScriptCompiler.AST.TypeConstraintType obj, global::System.Collections.IEqualityComparer comp) {
                if ((object)this == (object)obj) {
                    return true;
                } else if ((object)this != null) {
                    if (obj != null) {
                        // Tags use the same mapping as the Tag property: 2 for TypeIsNullable, 1
                        // for TypeImplements, 0 otherwise.
                        int tag1 = (object)(this) is TypeConstraintType._TypeIsNullable ? 2 : (object)(this) is TypeConstraintType.TypeImplements ? 1 : 0;
                        int tag2 = (object)(obj) is TypeConstraintType._TypeIsNullable ? 2 : (object)(obj) is TypeConstraintType.TypeImplements ? 1 : 0;
                        if (tag1 == tag2) {
                            if ((object)this is TypeConstraintType.TypeImplements) { return comp.Equals(((TypeConstraintType.TypeImplements)this).item, ((TypeConstraintType.TypeImplements)obj).item); } else {
                                return true;
                            }
                        } else {
                            return false;
                        }
                    }
                    else { return false; }
                } else { return (obj == null); }
            }
            
            /// <summary>
            /// Uses the same F# generic equality comparer as Equals(object), so two values that
            /// Equals reports equal get the same hash.
            /// </summary>
            public sealed override int GetHashCode() {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// A TypeImplements mixes a seed of 1 with its item's hash. The nullary cases return
            /// their tag, 0 for TypeAny and 2 for TypeIsNullable. Equal TypeImplements need
            /// comp-equal items, so they hash alike under the same comp.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    int combinedHash = 0;
                    if ((object)this is TypeConstraintType.TypeImplements) {
                        TypeConstraintType.TypeImplements tmp = (TypeConstraintType.TypeImplements)this;
                        combinedHash = 1;
                        // With combinedHash 1, (1 << 6) + (1 >> 2) is 64 + 0, so the result is 64
                        // + -1640531527 + the item hash. The additions wrap on overflow in C#'s
                        // default unchecked context.
                        combinedHash = (combinedHash << 6) + (combinedHash >> 2) + -1640531527 + comp.GetHashCode((tmp.item));
                        return combinedHash;
                    } else {
                        return (object)(this) is TypeConstraintType._TypeIsNullable ? 2 : (object)(this) is TypeConstraintType.TypeImplements ? 1 : 0;
                    }
                } else { return 0; }
            }
            
            /// <summary>
            /// Case class for TypeAny. It carries no data, and its DebuggerTypeProxy makes the
            /// debugger show TypeAnyDebugView in place of its members.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName()]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(TypeConstraintType.TypeAnyDebugView))]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            [global::System.Serializable()]
            internal class _TypeAny : global::DyScriptCompiler.AST.TypeConstraintType {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.TypeConstraintType))]
                internal _TypeAny() {
                }
            }
            
            /// <summary>
            /// The only case with data and the only public case class. Callers can cast to it and
            /// read Item after IsTypeImplements is true or Tag is 1.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName()]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(TypeConstraintType.TypeImplementsDebugView))]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            [global::System.Serializable()]
            public class TypeImplements : global::DyScriptCompiler.AST.TypeConstraintType {
                /// <summary>
                /// Readonly and set once by the constructor. Equals, CompareTo, GetHashCode and the
                /// debug view read it directly instead of going through Item.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::DyScriptCompiler.AST.TypeReference item;
                
                /// <summary>
                /// Internal, so outside code has to go through NewTypeImplements. The
                /// DynamicDependency keeps the base class's members for reflection, as on the base
                /// constructor.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.TypeConstraintType))]
                internal TypeImplements(global::DyScriptCompiler.AST.TypeReference item) {
                    this.item = item;
                }
                
                /// <summary>
                /// Field mapping (1, 0) tells F# reflection that this is the first field of union
                /// case 1.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                public global::DyScriptCompiler.AST.TypeReference Item {
                    [global::System.Diagnostics.DebuggerNonUserCode()]
                    get {
                        return this.item;
                    }
                }
            }
            
            /// <summary>
            /// Case class for TypeIsNullable. It has no data, and its single instance is
            /// _unique_TypeIsNullable.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName()]
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(TypeConstraintType.TypeIsNullableDebugView))]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            [global::System.Serializable()]
            internal class _TypeIsNullable : global::DyScriptCompiler.AST.TypeConstraintType {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.TypeConstraintType))]
                internal _TypeIsNullable() {
                }
            }
            
            /// <summary>
            /// Debugger proxy for TypeAny. It keeps the case object but hides it, so the debugger
            /// shows no members for this case.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName()]
            internal class TypeAnyDebugView {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::DyScriptCompiler.AST.TypeConstraintType._TypeAny _obj;
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.TypeConstraintType))]
                public TypeAnyDebugView(global::DyScriptCompiler.AST.TypeConstraintType._TypeAny obj) {
                    this._obj = obj;
                }
            }
            
            /// <summary>
            /// Debugger proxy that shows only Item for a TypeImplements value, reading the case's
            /// internal field.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName()]
            internal class TypeImplementsDebugView {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::DyScriptCompiler.AST.TypeConstraintType.TypeImplements _obj;
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.TypeConstraintType))]
                public TypeImplementsDebugView(global::DyScriptCompiler.AST.TypeConstraintType.TypeImplements obj) {
                    this._obj = obj;
                }
                
                /// <summary>
                /// Carries the same field mapping as TypeImplements.Item, so the proxy presents the
                /// payload the way F# reflection sees it.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                public global::DyScriptCompiler.AST.TypeReference Item {
                    [global::System.Diagnostics.DebuggerNonUserCode()]
                    get {
                        return this._obj.item;
                    }
                }
            }
            
            /// <summary>
            /// Debugger proxy for TypeIsNullable. Like TypeAnyDebugView, it hides its stored object
            /// and shows no members.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName()]
            internal class TypeIsNullableDebugView {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::DyScriptCompiler.AST.TypeConstraintType._TypeIsNullable _obj;
                
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties|global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::DyScriptCompiler.AST.TypeConstraintType))]
                public TypeIsNullableDebugView(global::DyScriptCompiler.AST.TypeConstraintType._TypeIsNullable obj) {
                    this._obj = obj;
                }
            }
        }
        
        public sealed partial class TypeConstraint : global::System.IEquatable<global::DyScriptCompiler.AST.TypeConstraint>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::DyScriptCompiler.AST.TypeConstraint>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            
            /// <summary>
            /// Lexicographic order: name3 first, then constraints2, then position, each one
            /// consulted only on a tie in the one before. Example: names "K" and "T" settle the
            /// result at once as a negative CompareOrdinal value, while equal names fall through to
            /// constraints2. A null obj sorts before any instance.
            /// </summary>
            public int CompareTo(global::DyScriptCompiler.AST.TypeConstraint obj) {
                if ((object)this == (object)obj) {
                    return 0;
                } else if (this != null) {
                    if (obj != null) {
                        int c = 0;
                        // CompareOrdinal compares UTF-16 code units, case-sensitively and without
                        // culture rules, so "a" and "A" are not tied. A null name3 sorts before
                        // any non-null one.
                        c = String.CompareOrdinal(this.name3, obj.name3);
                        if (c != 0) {
                            return c;
                        } else {
                            // constraints2 is compared with F# generic comparison, so its element
                            // type needs its own ordering.
                            c = Microsoft.FSharp.Core.Operators.Compare(this.constraints2, obj.constraints2);
                            if (c != 0) {
                                return c;
                            } else {
                                // position breaks the last tie. Two constraints with the same name
                                // and constraints compare as 0 only if their positions match too.
                                return Microsoft.FSharp.Core.Operators.Compare(this.position, obj.position);
                            }
                        }
                    } else {
                        return 1;
                    }
                } else if (obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
            
            /// <summary>
            /// Casts before delegating. A foreign type throws InvalidCastException, and null
            /// returns 1.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo((global::DyScriptCompiler.AST.TypeConstraint)obj);
            }
            
            /// <summary>
            /// Same three-step order as the typed CompareTo, reached through IStructuralComparable.
            /// The cast throws for an argument of another type.
            /// </summary>
            public int CompareTo(object other, global::System.Collections.IComparer comp) {
                if ((object)this == other) {
                    return 0;
                } else if ((object)this != null) {
                    if (other != null) {
                        TypeConstraint objTyped = (TypeConstraint)other;
                        int c = 0;
                        c = String.CompareOrdinal(this.name3, objTyped.name3);
                        if (c != 0) {
                            return c;
                        } else {
                            c = Microsoft.FSharp.Core.Operators.Compare(this.constraints2, objTyped.constraints2);
                            if (c != 0) {
                                return c;
                            } else {
                                return Microsoft.FSharp.Core.Operators.Compare(this.position, objTyped.position);
                            }
                        }
                    } else {
                        return 1;
                    }
                } else if (other != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
            
            /// <summary>
            /// Goes through the structural overload with the F# generic equality comparer, the same
            /// comparer GetHashCode uses.
            /// </summary>
            public sealed override bool Equals(object obj) {
                return ((IStructuralEquatable)this).Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            }
            public bool Equals(global::DyScriptCompiler.AST.TypeConstraint obj) {
                return this.Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Gives false for null or for a value of another type instead of throwing.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                TypeConstraint objTyped = obj as TypeConstraint;
                if (objTyped != null) {
                    return this.Equals(objTyped, comp);
                }
                return false;
            }
            
            /// <summary>
            /// String.Equals is ordinal, which matches CompareOrdinal in CompareTo, so names that
            /// compare as 0 are also equal here. constraints2 and position are checked only after
            /// the names match, and both are checked with comp.
            /// </summary>
            public bool Equals(global::DyScriptCompiler.AST.TypeConstraint obj, global::System.Collections.IEqualityComparer comp) {
                if ((object)this == (object)obj) {
                    return true;
                } else if ((object)this != null) {
                    if (obj != null) {
                        if (String.Equals(this.name3, obj.name3)) {
                            if (this.constraints2.Equals(obj.constraints2, comp)) {
                                return this.position.Equals(obj.position, comp);
                            } else { return false; }
                        } else { return false; }
                    } else { return false; }
                } else { return (obj == null); }
            }
            
            /// <summary>
            /// Uses the same comparer as Equals(object), so equal TypeConstraints give equal
            /// hashes.
            /// </summary>
            public sealed override int GetHashCode() {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Folds position, then constraints2, then name3 into one int, each step shifting the
            /// running value before adding the constant and the next field's hash. The first step
            /// starts from 0, so it gives 0 + 0 + -1640531527 + hash(position). Changing the order
            /// of the steps changes every hash, but equal values still hash alike.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    int combinedHash = 0;
                    combinedHash = (combinedHash << 6) + (combinedHash >> 2) + -1640531527 + comp.GetHashCode((this.position));
                    combinedHash = (combinedHash << 6) + (combinedHash >> 2) + -1640531527 + comp.GetHashCode((this.constraints2));
                    combinedHash = (combinedHash << 6) + (combinedHash >> 2) + -1640531527 + comp.GetHashCode((this.name3));
                    return combinedHash;
                } else { return 0; }
            }
        }
        
        [global::System.Serializable()]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed partial class FunctionDeclaration : global::System.IEquatable<global::DyScriptCompiler.AST.FunctionDeclaration>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::DyScriptCompiler.AST.FunctionDeclaration>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            /// <summary>
            /// Backing field for name. The fields of this record are internal and not readonly, so
            /// code in this assembly can assign them, while outside callers see only the getters.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string NameValue;
            
            /// <summary>
            /// Backing field for typeArguments. Each TypeConstraint in it has the ordering and
            /// equality defined above.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.AST.TypeConstraint> TypeArgumentList;
            
            /// <summary>
            /// Each entry pairs a parameter name with an optional TypeReference. None leaves that
            /// parameter without a TypeReference.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<string, global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.AST.TypeReference>>> ParameterList;
            
            /// <summary>
            /// None when no TypeReference is recorded for the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<global::DyScriptCompiler.AST.TypeReference> ReturnTypeOption;
            
            /// <summary>
            /// The statements in list order. An empty FSharpList stands for a body with no
            /// statements.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.AST.Statement> BodyStatements;
            
            /// <summary>
            /// Backing field for isVariadic.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool VariadicFlag;
            
            /// <summary>
            /// Field index 0 marks name as the first record field for F# reflection, and the later
            /// getters follow with 1 to 5.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public string name {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.NameValue;
                }
            }
            
            /// <summary>
            /// Returns the stored list itself. FSharpList is immutable, so callers cannot change
            /// its contents through it.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.AST.TypeConstraint> typeArguments {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.TypeArgumentList;
                }
            }
            
            /// <summary>
            /// Each item is a Tuple of name and optional TypeReference, in declaration order as
            /// stored.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<string, global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.AST.TypeReference>>> parameters {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.ParameterList;
                }
            }
            
            /// <summary>
            /// Read IsSome or the Value of the FSharpOption before use, since None stands for a
            /// missing return TypeReference.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::DyScriptCompiler.AST.TypeReference> returnType {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.ReturnTypeOption;
                }
            }
            
            /// <summary>
            /// Field index 4, holding the Statement list from BodyStatements.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public global::Microsoft.FSharp.Collections.FSharpList<global::DyScriptCompiler.AST.Statement> body {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.BodyStatements;
                }
            }
            
            /// <summary>
            /// Last record field, index 5, and the only one that is a plain bool with no option or
            /// list wrapper.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            public bool isVariadic {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                get {
                    return this.VariadicFlag;
                }
            }
        }
    }
}

#pragma warning restore 1591
