/*
 * Defines the expression cases of the AST's Expr union, from operators through calls, member and
 * subscript access, lambdas, collection and record literals, variables and WithValues. Each case
 * is a sealed-shape subclass of Expr that passes its own integer tag to the base constructor and
 * stores its parts in readonly fields. The parts are exposed through ItemN properties whose
 * CompilationMapping attributes repeat that tag and give each field's position. The tags run from
 * 2 to 14 in this file, with BinaryOperation mapped under 1. Constructors are internal, so every
 * case object is created inside this assembly and never changes afterwards.
 */
namespace DyScriptCompiler;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

public static partial class AST
{
    public partial class Expr
    {
        public partial class BinaryOperation : Expr
        {
            /// <summary>
            /// The mapping's second argument (1) is this case's tag and the third is the field's
            /// position, so BinaryOperation is read positionally as an Expression, a
            /// BinaryOperator, then another Expression.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Expression Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public Operators.BinaryOperator Item2 => item2;

            [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
            public Expression Item3 => item3;
        }

        /// <summary>
        /// Serializable lets the case take part in serialization, while the two debugger attributes
        /// swap the raw object for the named proxy type and a one-line summary from __DebugDisplay
        /// when shown in a debugger.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(UnaryPrefixOperationDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class UnaryPrefixOperation : Expr
        {
            /// <summary>
            /// Backing fields are hidden from the debugger because the same values are already
            /// visible through the public Item properties and the proxy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Operators.UnaryPrefixOperator item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item2;

            /// <summary>
            /// DynamicDependency keeps Expr's public and non-public fields and properties from
            /// being removed by trimming whenever this constructor is kept, so reflection over the
            /// union still finds them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal UnaryPrefixOperation(Operators.UnaryPrefixOperator item1, Expression item2) : base(2)
            {
                // Both fields are assigned once here and are readonly, so a UnaryPrefixOperation
                // cannot be changed after the parser builds it.
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// The 2 here must equal the tag passed to base(2); if the two ever disagree, code that
            /// matches on the tag and reads fields by this mapping would pair the wrong case with
            /// the wrong layout.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public Operators.UnaryPrefixOperator Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public Expression Item2 => item2;
        }

        /// <summary>
        /// The field order is the reverse of UnaryPrefixOperation: the operand Expression is Item1
        /// and the operator is Item2, so code handling both unary cases cannot read them by the
        /// same positions.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(UnaryPostfixOperationDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class UnaryPostfixOperation : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Operators.UnaryPostfixOperator item2;

            /// <summary>
            /// Tag 3 identifies the postfix case and is repeated in both CompilationMapping
            /// attributes below.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal UnaryPostfixOperation(Expression item1, Operators.UnaryPostfixOperator item2) : base(3)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Position 0 is the operand Expression, matching the constructor's first parameter.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public Expression Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public Operators.UnaryPostfixOperator Item2 => item2;
        }

        /// <summary>
        /// FunctionCall pairs the expression being called with an FSharpList of further
        /// expressions, and its tag is 4.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(FunctionCallCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class FunctionCall : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            /// <summary>
            /// FSharpList is an immutable linked list, so together with readonly this list of
            /// expressions cannot grow or shrink after construction; code building a call must
            /// supply the full list up front.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Expression> item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal FunctionCall(Expression item1, FSharpList<Expression> item2) : base(4)
            {
                // Item1 holds the callee expression; Item2 is set next from the argument list.
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public Expression Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            public FSharpList<Expression> Item2 => item2;
        }

        /// <summary>
        /// FieldAccess holds a target Expression and the member name as a plain string, under tag
        /// 5.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(FieldAccessCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class FieldAccess : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            /// <summary>
            /// The name is kept as a string rather than an Expression, so the accessed member is
            /// fixed in the tree and not computed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal FieldAccess(Expression item1, string item2) : base(5)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public Expression Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
            public string Item2 => item2;
        }

        /// <summary>
        /// NullSafeFieldAccess has exactly the same field layout as FieldAccess; only its class and
        /// tag (6 instead of 5) tell the two apart, so any switch over the cases has to handle each
        /// one separately.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(NullSafeFieldAccessCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class NullSafeFieldAccess : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal NullSafeFieldAccess(Expression item1, string item2) : base(6)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public Expression Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
            public string Item2 => item2;
        }

        /// <summary>
        /// SubscriptAccess stores two Expressions under tag 7, so unlike FieldAccess the second
        /// part is itself an expression tree, not a fixed name.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(SubscriptAccessCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SubscriptAccess : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal SubscriptAccess(Expression item1, Expression item2) : base(7)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public Expression Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
            public Expression Item2 => item2;
        }

        /// <summary>
        /// Lambda is the only case in this file with three fields, and its tag is 8.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(LambdaCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Lambda : Expr
        {
            /// <summary>
            /// Each element is a string paired with an FSharpOption of TypeReference, so an entry
            /// may leave its type out; in F# the None option is represented as null, so C# readers
            /// should test IsSome or null before reading Value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1;

            /// <summary>
            /// This optional TypeReference is separate from the per-entry ones in item1 and can
            /// likewise be None.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<TypeReference> item2;

            /// <summary>
            /// The body is a list of Statement nodes rather than a single Expression.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Statement> item3;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal Lambda(FSharpList<Tuple<string, FSharpOption<TypeReference>>> item1, FSharpOption<TypeReference> item2, FSharpList<Statement> item3) : base(8)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            public FSharpList<Tuple<string, FSharpOption<TypeReference>>> Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
            public FSharpOption<TypeReference> Item2 => item2;

            [CompilationMapping(SourceConstructFlags.Field, 8, 2)]
            public FSharpList<Statement> Item3 => item3;
        }

        /// <summary>
        /// With a single field, the property is named Item rather than Item1, and the mapping
        /// position is 0 under tag 9.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(ListCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class List : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Expression> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal List(FSharpList<Expression> item) : base(9)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
            public FSharpList<Expression> Item => item;
        }

        /// <summary>
        /// RecordConstructor holds only name-and-expression pairs under tag 10; RecordLiteral below
        /// carries the same list plus a leading TypeReference.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(RecordConstructorCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class RecordConstructor : Expr
        {
            /// <summary>
            /// Duplicate names in this list are not rejected here; the constructor stores whatever
            /// list it is given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, Expression>> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal RecordConstructor(FSharpList<Tuple<string, Expression>> item) : base(10)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
            public FSharpList<Tuple<string, Expression>> Item => item;
        }

        /// <summary>
        /// Tag 11; Item1 is the TypeReference and Item2 the list of name-and-expression pairs, so
        /// the list sits at position 1 here but at position 0 in RecordConstructor.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(RecordLiteralCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class RecordLiteral : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TypeReference item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, Expression>> item2;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal RecordLiteral(TypeReference item1, FSharpList<Tuple<string, Expression>> item2) : base(11)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
            public TypeReference Item1 => item1;

            [CompilationMapping(SourceConstructFlags.Field, 11, 1)]
            public FSharpList<Tuple<string, Expression>> Item2 => item2;
        }

        /// <summary>
        /// MapLiteral stores pairs whose first and second parts are both Expressions, under tag 12,
        /// so the first part of a pair need not be a constant name.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(MapLiteralCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MapLiteral : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<Expression, Expression>> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal MapLiteral(FSharpList<Tuple<Expression, Expression>> item) : base(12)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
            public FSharpList<Tuple<Expression, Expression>> Item => item;
        }

        /// <summary>
        /// Var wraps one Variable under tag 13 and exposes it through Item.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(VarCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Var : Expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Variable item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal Var(Variable item) : base(13)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
            public Variable Item => item;
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(WithValuesCase))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public partial class WithValues : Expr
        {
            /// <summary>
            /// WithValues starts from an Expression and pairs it with a list of name-and-expression
            /// entries shaped like RecordConstructor's list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Expression item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Tuple<string, Expression>> item2;

            /// <summary>
            /// Tag 14 is the highest tag used in this file, and like the other cases the
            /// constructor is internal and only stores the two values it is given.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expr))]
            internal WithValues(Expression item1, FSharpList<Tuple<string, Expression>> item2) : base(14)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
        }
    }
}
