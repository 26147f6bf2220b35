/*
 * Provides the function objects that the emitter hands to F# list operations as filters, mappers
 * and folders. The filters split record and trait members into fields and methods. The mappers
 * turn members, enum pairs and names into method entries, constant sections and store
 * instructions. The folders thread state through a list: a (layout, offset) pair for field
 * layouts, a (names map, slot index) pair for locals, and an (instructions, EmitContext) pair for
 * statements and expressions. The curried folders take the accumulated state and return a
 * one-element step object. The module list and the shared FSharpRef<int> counter are passed
 * unchanged into every EmitStatement, EmitExpression and EmitValueExpression call.
 */
namespace DyScriptCompiler;

using System;
using static DyScriptCompiler.Module;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static DyScriptCompiler.InstructionSet;

using ListInst = Microsoft.FSharp.Collections.FSharpList<InstructionSet.Instruction>;
using ListLoc = Microsoft.FSharp.Collections.FSharpList<Emitter.LayoutEntry>;


public static partial class Emitter
{
    /// <summary>
    /// Predicate that keeps only the data fields of a record by rejecting members whose
    /// isMethodFlag is set. It holds no state, so the single Instance can be reused.
    /// </summary>
    [Serializable]
    internal class RecordFieldFilter: FSharpFunc<Types.RecordMemberType, bool>
    {
        [DebuggerNonUserCode]
        internal RecordFieldFilter()
        {
        }
        public override bool Invoke(Types.RecordMemberType f)
        {
            return !f.isMethodFlag;
        }
        internal static readonly Emitter.RecordFieldFilter Instance = new Emitter.RecordFieldFilter();
    }

        

    /// <summary>
    /// Maps a record method member to a MethodEntry named after the record that owns it. The
    /// constructor captures that record.
    /// </summary>
    [Serializable]
    internal class RecordMethodMapper: FSharpFunc<Types.RecordMemberType, Emitter.MethodEntry>
    {
        [DebuggerNonUserCode]
        internal RecordMethodMapper(Types.RecordTy r)
        {
            this.RecordType = r;
        }
        public override Emitter.MethodEntry Invoke(Types.RecordMemberType m)
        {
            // The name is built by methodQualifiedName from the record's qualified name and the
            // member name, and it is passed as Some. Trait methods, by contrast, get no name.
            return Emitter.MakeMethodEntry(m, FSharpOption<string>.Some(Emitter.methodQualifiedName(RecordType.qualifiedNameValue, m.memberName)));
        }
        public Types.RecordTy RecordType;
    }

        

    /// <summary>
    /// Complement of RecordFieldFilter: it keeps only members with isMethodFlag set. Applying both
    /// filters to the same member list splits it into two disjoint parts.
    /// </summary>
    [Serializable]
    internal class RecordMethodFilter: FSharpFunc<Types.RecordMemberType, bool>
    {
        [DebuggerNonUserCode]
        internal RecordMethodFilter()
        {
        }
        public override bool Invoke(Types.RecordMemberType f)
        {
            return f.isMethodFlag;
        }
        internal static readonly Emitter.RecordMethodFilter Instance = new Emitter.RecordMethodFilter();
    }

        

    /// <summary>
    /// One step of a field layout fold. The field is placed at the current byte offset, and the
    /// next offset is that offset plus the entry's Size. For example, at offset 4 with an entry of
    /// size 8, the field is laid out at 4 and the next state carries offset 12.
    /// </summary>
    [Serializable]
    internal class FieldLayoutStep: FSharpFunc<Types.RecordMemberType, Tuple<ListLoc, byte>>
    {
        [DebuggerNonUserCode]
        internal FieldLayoutStep(ListLoc ls, byte offset)
        {
            this.Layout = ls;
            this.offset = offset;
        }
        public override Tuple<ListLoc, byte> Invoke(Types.RecordMemberType @field)
        {
            Emitter.LayoutEntry a = Emitter.MakeLayoutEntry(@field, this.offset);
            // The new entry is appended at the tail, not consed at the head, so the layout list
            // keeps the members in the order they are folded. Each append copies the list built so
            // far.
            FSharpList<Emitter.LayoutEntry> c = ListModule.Append(this.Layout, FSharpList<Emitter.LayoutEntry>.Cons(a, FSharpList<Emitter.LayoutEntry>.Empty));
            byte b = a.Size;
            // The offset is a byte and the sum is cast back to byte, so the whole layout is
            // addressed within 0–255.
            return new Tuple<ListLoc, byte>(c, (byte)(this.offset + b));
        }
        public Microsoft.FSharp.Collections.FSharpList<Emitter.LayoutEntry> Layout;
        public byte offset;
    }

        

    /// <summary>
    /// Curried folder for a record or trait field layout. It unpacks the (layout, offset) state into a
    /// FieldLayoutStep for the next field.
    /// </summary>
    [Serializable]
    internal class FieldLayoutFolder: FSharpFunc<Tuple<ListLoc, byte>, FSharpFunc<Types.RecordMemberType, Tuple<ListLoc, byte>>>
    {
        [DebuggerNonUserCode]
        internal FieldLayoutFolder()
        {
        }
        public override FSharpFunc<Types.RecordMemberType, Tuple<ListLoc, byte>> Invoke(Tuple<ListLoc, byte> tupledArg)
        {
            FSharpList<Emitter.LayoutEntry> a = tupledArg.Item1;
            byte b = tupledArg.Item2;
            return new Emitter.FieldLayoutStep(a, b);
        }
        /// <summary>
        /// Stateless, so one shared instance can serve every layout fold.
        /// </summary>
        internal static readonly Emitter.FieldLayoutFolder LayoutStepFactoryInstance = new Emitter.FieldLayoutFolder();
    }

        

    /// <summary>
    /// Same test as RecordFieldFilter, applied to trait members: only non-method members pass.
    /// </summary>
    [Serializable]
    internal class TraitFieldFilter: FSharpFunc<Types.RecordMemberType, bool>
    {
        [DebuggerNonUserCode]
        internal TraitFieldFilter()
        {
        }
        public override bool Invoke(Types.RecordMemberType f)
        {
            return !f.isMethodFlag;
        }
        internal static readonly Emitter.TraitFieldFilter Instance = new Emitter.TraitFieldFilter();
    }

        

    /// <summary>
    /// Maps a trait method member to a MethodEntry. The name option is null, which F# reads as
    /// None, so trait method entries carry no qualified name.
    /// </summary>
    [Serializable]
    internal class TraitMethodMapper: FSharpFunc<Types.RecordMemberType, Emitter.MethodEntry>
    {
        [DebuggerNonUserCode]
        internal TraitMethodMapper()
        {
        }
        public override Emitter.MethodEntry Invoke(Types.RecordMemberType m)
        {
            return Emitter.MakeMethodEntry(m, null);
        }
        internal static readonly Emitter.TraitMethodMapper UnnamedMethodEntryMapperInstance = new Emitter.TraitMethodMapper();
    }

        

    /// <summary>
    /// Keeps only trait members with isMethodFlag set, mirroring RecordMethodFilter.
    /// </summary>
    [Serializable]
    internal class TraitMethodFilter: FSharpFunc<Types.RecordMemberType, bool>
    {
        [DebuggerNonUserCode]
        internal TraitMethodFilter()
        {
        }
        public override bool Invoke(Types.RecordMemberType f)
        {
            return f.isMethodFlag;
        }
        internal static readonly Emitter.TraitMethodFilter Instance = new Emitter.TraitMethodFilter();
    }

    /// <summary>
    /// Turns each (name, value) pair of an enum into a ConstEnumEntry constant section, keeping the
    /// name and the integer value as given.
    /// </summary>
    [Serializable]
    internal class EnumConstMapper: FSharpFunc<Tuple<string, int>, Emitter.ConstSection>
    {
        [DebuggerNonUserCode]
        internal EnumConstMapper()
        {
        }
        public override Emitter.ConstSection Invoke(Tuple<string, int> tupledArg)
        {
            string a = tupledArg.Item1;
            int b = tupledArg.Item2;
            return Emitter.ConstSection.NewConstEnumEntry(a, b);
        }
        internal static readonly Emitter.EnumConstMapper ConstEnumEntryBuilderInstance = new Emitter.EnumConstMapper();
    }

    /// <summary>
    /// Two-argument folder over a function's statements. The state is the instructions emitted so
    /// far plus the current EmitContext. Each call emits one statement under that context.
    /// </summary>
    [Serializable]
    internal class StatementEmitter: OptimizedClosures.FSharpFunc<Tuple<ListInst, Emitter.EmitContext>, SemTree.Statement, Tuple<ListInst, Emitter.EmitContext>>
    {
        [DebuggerNonUserCode]
        internal StatementEmitter(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, SemTree.Function f)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
            this.Function = f;
        }
        public override Tuple<ListInst, Emitter.EmitContext> Invoke(Tuple<ListInst, Emitter.EmitContext> tupledArg, SemTree.Statement stat)
        {
            ListInst a = tupledArg.Item1;
            Emitter.EmitContext b = tupledArg.Item2;
            // Every statement is emitted with the enclosing function's module-entry flag.
            Tuple<ListInst, Emitter.EmitContext> c = Emitter.EmitStatement(this.modules, this.uniqueVarCounter, b, stat, this.Function.IsModuleEntryFunction);
            ListInst d = c.Item1;
            Emitter.EmitContext e = c.Item2;
            // The statement's instructions go after the accumulated ones, and the context returned
            // by EmitStatement replaces the old one. Variables the statement adds are therefore
            // visible to the statements after it.
            return new Tuple<ListInst, Emitter.EmitContext>(ListModule.Append(a, d), e);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<DyModule> modules;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<int> uniqueVarCounter;
        public SemTree.Function Function;
    }

    /// <summary>
    /// Binds one (name, type) pair to a LocalVar at the current slot index and returns the updated
    /// map with the next index. For example, from (empty, 0), folding ("x", t1) then ("y", t2)
    /// gives x at slot 0, y at slot 1 and a next index of 2.
    /// </summary>
    [Serializable]
    internal class LocalVarBinder: FSharpFunc<Tuple<string, Types.DynamicType>, Tuple<FSharpMap<string, Emitter.ContextVar>, byte>>
    {
        [DebuggerNonUserCode]
        internal LocalVarBinder(FSharpMap<string, Emitter.ContextVar> ctxt, byte i)
        {
            this.ctxt = ctxt;
            this.Index = i;
        }
        public override Tuple<FSharpMap<string, Emitter.ContextVar>, byte> Invoke(Tuple<string, Types.DynamicType> tupledArg)
        {
            string a = tupledArg.Item1;
            Types.DynamicType b = tupledArg.Item2;
            Emitter.ContextVar c = Emitter.ContextVar.NewLocalVar(b, this.Index);
            // Map.Add replaces an existing binding with the same name, but the index still
            // advances. A repeated name therefore leaves its earlier slot unreferenced by the map.
            return new Tuple<FSharpMap<string, Emitter.ContextVar>, byte>(this.ctxt.Add(a, c), (byte)(this.Index + 1));
        }
        public FSharpMap<string, Emitter.ContextVar> ctxt;
        public byte Index;
    }

    /// <summary>
    /// Curried form of the locals fold: it unpacks the (map, index) state into a LocalVarBinder for
    /// the next pair.
    /// </summary>
    [Serializable]
    internal class LocalParamFolder: FSharpFunc<Tuple<FSharpMap<string, Emitter.ContextVar>, byte>, FSharpFunc<Tuple<string, Types.DynamicType>, Tuple<FSharpMap<string, Emitter.ContextVar>, byte>>>
    {
        [DebuggerNonUserCode]
        internal LocalParamFolder()
        {
        }
        public override FSharpFunc<Tuple<string, Types.DynamicType>, Tuple<FSharpMap<string, Emitter.ContextVar>, byte>> Invoke(Tuple<FSharpMap<string, Emitter.ContextVar>, byte> tupledArg)
        {
            FSharpMap<string, Emitter.ContextVar> a = tupledArg.Item1;
            byte b = tupledArg.Item2;
            return new Emitter.LocalVarBinder(a, b);
        }
        internal static readonly Emitter.LocalParamFolder LocalVarBinderFactoryInstance = new Emitter.LocalParamFolder();
    }

    /// <summary>
    /// Folds declared (name, type) pairs into the EmitContext by calling enterVar for each one.
    /// Every variable gets the same main flag and scope modifier, which are captured at
    /// construction.
    /// </summary>
    [Serializable]
    internal class EmitVarDeclFolder: OptimizedClosures.FSharpFunc<Emitter.EmitContext, Tuple<string, Types.DynamicType>, Emitter.EmitContext>
    {
        [DebuggerNonUserCode]
        internal EmitVarDeclFolder(bool ismain, Modifiers.ScopeModifier scope)
        {
            this.ismain = ismain;
            this.scope = scope;
        }
        public override Emitter.EmitContext Invoke(Emitter.EmitContext c, Tuple<string, Types.DynamicType> tupledArg)
        {
            string a = tupledArg.Item1;
            Types.DynamicType b = tupledArg.Item2;
            return Emitter.enterVar(this.ismain, a, b, c, this.scope);
        }
        public bool ismain;
        public Modifiers.ScopeModifier scope;
    }

    /// <summary>
    /// Emits one expression as a value using the captured context. It appends the resulting
    /// instructions after the captured list and returns the context that EmitValueExpression
    /// produced.
    /// </summary>
    [Serializable]
    internal class ExpressionEmitAppender: FSharpFunc<SemTree.Expression, Tuple<ListInst, Emitter.EmitContext>>
    {
        [DebuggerNonUserCode]
        internal ExpressionEmitAppender(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, Emitter.EmitContext ctxt, ListInst ls)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
            this.ctxt = ctxt;
            this.Instructions = ls;
        }
        public override Tuple<ListInst, Emitter.EmitContext> Invoke(SemTree.Expression x)
        {
            Tuple<ListInst, Emitter.EmitContext> a = Emitter.EmitValueExpression(this.modules, this.uniqueVarCounter, this.ctxt, x);
            Emitter.EmitContext b = a.Item2;
            ListInst c = a.Item1;
            return new Tuple<ListInst, Emitter.EmitContext>(ListModule.Append(this.Instructions, c), b);
        }
        public FSharpList<DyModule> modules;
        public FSharpRef<int> uniqueVarCounter;
        public Emitter.EmitContext ctxt;
        public ListInst Instructions;
    }

    /// <summary>
    /// Curried expression folder: it splits the (instructions, context) state and builds an
    /// ExpressionEmitAppender for the next expression. Instructions thus accumulate in expression
    /// order, and each expression sees the context left by the one before it.
    /// </summary>
    [Serializable]
    internal class EmitExprFolder: FSharpFunc<Tuple<ListInst, Emitter.EmitContext>, FSharpFunc<SemTree.Expression, Tuple<ListInst, Emitter.EmitContext>>>
    {
        [DebuggerNonUserCode]
        internal EmitExprFolder(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
        }
        public override FSharpFunc<SemTree.Expression, Tuple<ListInst, Emitter.EmitContext>> Invoke(Tuple<ListInst, Emitter.EmitContext> tupledArg)
        {
            ListInst a = tupledArg.Item1;
            Emitter.EmitContext b = tupledArg.Item2;
            return new Emitter.ExpressionEmitAppender(this.modules, this.uniqueVarCounter, b, a);
        }
        public FSharpList<DyModule> modules;
        public FSharpRef<int> uniqueVarCounter;
    }

    /// <summary>
    /// Emits one expression with EmitExpression, which also returns an integer count. The collector
    /// records the triple (instructions, count, expression) and threads the new context forward.
    /// </summary>
    [Serializable]
    internal class ExpressionTraceCollector: FSharpFunc<SemTree.Expression, Tuple<Emitter.EmitContext, FSharpList<Tuple<ListInst, int, SemTree.Expression>>>>
    {
        [DebuggerNonUserCode]
        internal ExpressionTraceCollector(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, Emitter.EmitContext ctxt, FSharpList<Tuple<ListInst, int, SemTree.Expression>> ins)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
            this.ctxt = ctxt;
            this.Collected = ins;
        }
        public override Tuple<Emitter.EmitContext, FSharpList<Tuple<ListInst, int, SemTree.Expression>>> Invoke(SemTree.Expression e)
        {
            Tuple<ListInst, Emitter.EmitContext, int> a = Emitter.EmitExpression(this.modules, this.uniqueVarCounter, this.ctxt, e);
            int b = a.Item3;
            ListInst c = a.Item1;
            // The triple is consed onto the head, so after a fold the collected list runs from the
            // last expression to the first.
            return new Tuple<Emitter.EmitContext, FSharpList<Tuple<ListInst, int, SemTree.Expression>>>(a.Item2, FSharpList<Tuple<ListInst, int, SemTree.Expression>>.Cons(new Tuple<ListInst, int, SemTree.Expression>(c, b, e), this.Collected));
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<DyModule> modules;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<int> uniqueVarCounter;
        public Emitter.EmitContext ctxt;
        public FSharpList<Tuple<ListInst, int, SemTree.Expression>> Collected;
    }

    /// <summary>
    /// Curried folder that builds an ExpressionTraceCollector from the current (context, collected)
    /// state. Each step is bound to the context produced by the previous expression.
    /// </summary>
    [Serializable]
    internal class EmitArgFolder: FSharpFunc<Tuple<Emitter.EmitContext, FSharpList<Tuple<ListInst, int, SemTree.Expression>>>, FSharpFunc<SemTree.Expression, Tuple<Emitter.EmitContext, FSharpList<Tuple<ListInst, int, SemTree.Expression>>>>>
    {
        [DebuggerNonUserCode]
        internal EmitArgFolder(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
        }
        public override FSharpFunc<SemTree.Expression, Tuple<Emitter.EmitContext, FSharpList<Tuple<ListInst, int, SemTree.Expression>>>> Invoke(Tuple<Emitter.EmitContext, FSharpList<Tuple<ListInst, int, SemTree.Expression>>> tupledArg)
        {
            Emitter.EmitContext a = tupledArg.Item1;
            FSharpList<Tuple<ListInst, int, SemTree.Expression>> b = tupledArg.Item2;
            return new Emitter.ExpressionTraceCollector(this.modules, this.uniqueVarCounter, a, b);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<DyModule> modules;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<int> uniqueVarCounter;
    }

    /// <summary>
    /// Same enterVar fold as EmitVarDeclFolder, but with the constructor arguments in the order
    /// (scope, ismain). ScopedVarFolder uses it to enter the names each expression binds.
    /// </summary>
    [Serializable]
    internal class VarEnterFolder: OptimizedClosures.FSharpFunc<Emitter.EmitContext, Tuple<string, Types.DynamicType>, Emitter.EmitContext>
    {
        [DebuggerNonUserCode]
        internal VarEnterFolder(Modifiers.ScopeModifier scope, bool ismain)
        {
            this.scope = scope;
            this.ismain = ismain;
        }
        public override Emitter.EmitContext Invoke(Emitter.EmitContext ctxt, Tuple<string, Types.DynamicType> tupledArg)
        {
            string a = tupledArg.Item1;
            Types.DynamicType b = tupledArg.Item2;
            return Emitter.enterVar(this.ismain, a, b, ctxt, this.scope);
        }
        public Modifiers.ScopeModifier scope;
        public bool ismain;
    }

    /// <summary>
    /// Maps a declared name to the store instruction for its context variable. MapModule.Find
    /// throws if the name is absent, so the names must already be entered into the captured
    /// context.
    /// </summary>
    [Serializable]
    internal class StoreOperationMapper: FSharpFunc<Tuple<string, Types.DynamicType>, Instruction>
    {
        [DebuggerNonUserCode]
        internal StoreOperationMapper(Emitter.EmitContext a)
        {
            this.Context = a;
        }
        public override Instruction Invoke(Tuple<string, Types.DynamicType> tupledArg)
        {
            string a = tupledArg.Item1;
            Types.DynamicType b = tupledArg.Item2;
            return Emitter.getStoreOperation(MapModule.Find<string, Emitter.ContextVar>(a, this.Context.contextVars));
        }
        public Emitter.EmitContext Context;
    }

    /// <summary>
    /// Matches the emitted expressions to the declared names they produce values for. The state is
    /// (context, (value instructions, store instructions), names not yet bound). Each element is
    /// the (instructions, count, expression) triple from ExpressionTraceCollector, and it consumes
    /// count names from the front of the remaining list.
    /// </summary>
    [Serializable]
    internal class ScopedVarFolder: OptimizedClosures.FSharpFunc<Tuple<Emitter.EmitContext, Tuple<ListInst, ListInst>, FSharpList<Tuple<string, Types.DynamicType>>>, Tuple<ListInst, int, SemTree.Expression>, Tuple<Emitter.EmitContext, Tuple<ListInst, ListInst>, FSharpList<Tuple<string, Types.DynamicType>>>>
    {
        [DebuggerNonUserCode]
        internal ScopedVarFolder(Modifiers.ScopeModifier scope, bool ismain)
        {
            this.scope = scope;
            this.ismain = ismain;
        }
        public override Tuple<Emitter.EmitContext, Tuple<ListInst, ListInst>, FSharpList<Tuple<string, Types.DynamicType>>> Invoke(Tuple<Emitter.EmitContext, Tuple<ListInst, ListInst>, FSharpList<Tuple<string, Types.DynamicType>>> tupledArg, Tuple<ListInst, int, SemTree.Expression> a)
        {
            Emitter.EmitContext a1 = tupledArg.Item1;
            Tuple<ListInst, ListInst> b = tupledArg.Item2;
            FSharpList<Tuple<string, Types.DynamicType>> c1 = tupledArg.Item3;
            ListInst a2 = a.Item1;
            int b1 = a.Item2;
            SemTree.Expression c2 = a.Item3;
            ListInst item = b.Item2;
            ListInst item2 = b.Item1;
            // ListModule.Take throws if fewer than count names remain, so the counts of all
            // expressions must add up to no more than the number of declared names.
            FSharpList<Tuple<string, Types.DynamicType>> objs = ListModule.Take<Tuple<string, Types.DynamicType>>(b1, c1);
            ListInst list;
            // Only an expression that yields exactly one value can have its instructions replaced.
            // With any other count, the expression's instructions are used as emitted.
            if (b1 != 1)
            {
                list = a2;
            }
            else
            {
                Tuple<string, Types.DynamicType> tuple = objs.Head;
                Types.DynamicType b2 = tuple.Item2;
                Types.DynamicType a3 = c2.type;
                Types.DynamicType b3 = Types.DynamicType.NewTable(Types.DynamicType.Any, Types.DynamicType.Any);
                bool flag = false;
                // The replacement applies when the expression is typed Table(Any, Any) and the
                // single target is a Record. A Table value never equals a Record, so the
                // inequality below then holds. For example, count 1, target type Record,
                // expression type Table(Any, Any) gives the instructions [NewObj of that record
                // type].
                if (a3.Equals(b3, LanguagePrimitives.GenericEqualityComparer))
                {
                    if (b2.Tag == Types.DynamicType.Tags.Record)
                    {
                        a3 = c2.type;
                        flag = (a3.Equals(b2, LanguagePrimitives.GenericEqualityComparer) ^ true);
                    }
                }
                if (flag)
                {
                    list = FSharpList<Instruction>.Cons(Instruction.NewNewObj(TypeEmitToken.typeReffromType(b2)), FSharpList<Instruction>.Empty);
                }
                else
                {
                    list = a2;
                }
            }
            ListInst a4 = list;
            // The names are entered first, and the map below then reads from the resulting
            // context. Reversing these two steps would make the Find in StoreOperationMapper fail
            // for new names.
            Emitter.EmitContext b4 = ListModule.Fold<Tuple<string, Types.DynamicType>, Emitter.EmitContext>(new VarEnterFolder(this.scope, this.ismain), a1, objs);
            ListInst item3 = ListModule.Map<Tuple<string, Types.DynamicType>, Instruction>(new StoreOperationMapper(b4), objs);
            // Value instructions and store instructions grow as separate lists, each appended in
            // expression order. The bound names are dropped from the front of the pending list.
            return new Tuple<Emitter.EmitContext, Tuple<ListInst, ListInst>, FSharpList<Tuple<string, Types.DynamicType>>>(b4, new Tuple<ListInst, ListInst>(ListModule.Append(item2, a4), ListModule.Append(item, item3)), ListModule.Skip<Tuple<string, Types.DynamicType>>(b1, c1));
        }
        public Modifiers.ScopeModifier scope;
        public bool ismain;
    }

    [Serializable]
    internal partial class EmitStatementFolder: OptimizedClosures.FSharpFunc<Tuple<ListInst, Emitter.EmitContext>, SemTree.Statement, Tuple<ListInst, Emitter.EmitContext>>
    {
        /// <summary>
        /// Captures the module list, the shared counter and the main flag for a statement-level
        /// fold. These fields are read by the Invoke defined in the class's other part.
        /// </summary>
        [DebuggerNonUserCode]
        internal EmitStatementFolder(FSharpList<DyModule> modules, FSharpRef<int> uniqueVarCounter, bool ismain)
        {
            this.modules = modules;
            this.uniqueVarCounter = uniqueVarCounter;
            this.ismain = ismain;
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<DyModule> modules;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpRef<int> uniqueVarCounter;
        public bool ismain;
    }
}
