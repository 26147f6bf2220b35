/*
 * Turns semantic-tree expressions into lists of stack-machine instructions and builds the emitted
 * form of a whole module. EmitExpression picks a case by the expression's kind and returns three
 * things: the instructions, the context after emitting them, and how many values are left on the
 * stack. Several kinds are passed on to helpers in other parts of this partial class. emit builds
 * the context in stages: functions other than the entry function, then module members, then types
 * from the filtered module list, then the module's own types. Only after that are function bodies
 * emitted, so each stage sees everything entered before it. One FSharpRef counter is threaded
 * through every step, and EmitModule holds the result with structural equality, ordering and
 * hashing.
 */
using System;
using static DyScriptCompiler.Module;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using Microsoft.FSharp.Reflection;
using static DyScriptCompiler.InstructionSet;
using DyScriptCompiler;

namespace DyScriptCompiler
{
  public static partial class Emitter
  {
    /// <summary>
    /// The third item is the number of values pushed. Literals, variable reads and the composite
    /// literals give 1, and assignment gives 0. Callers must carry the returned context forward,
    /// because element, field and argument emission can change it.
    /// </summary>
    internal static Tuple<FSharpList<Instruction>, EmitContext, int> EmitExpression(
      FSharpList<DyModule> modules,
      FSharpRef<int> uniqueVarCounter,
      EmitContext ctxt,
      SemTree.Expression expr
    )
    {
      // Each test below checks one union case. Anything no test matches, including
      // when-expressions, goes to EmitWhenExpression in the final else.
      SemTree.Expr expr2 = expr.expr;
      if (expr2.IsInteger == true)
      {
        // pushIntegerLiteral chooses the push instruction for the value, so this case always
        // yields exactly one instruction.
        var item = ((SemTree.Expr.Integer)expr2).item;
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          FSharpList<Instruction>.Cons(pushIntegerLiteral(item), FSharpList<Instruction>.Empty),
          ctxt,
          1
        );
      }
      else if (expr2.IsReal == true)
      {
        var item2 = ((SemTree.Expr.Real)expr2).item;
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          FSharpList<Instruction>.Cons(pushRealLiteral(item2), FSharpList<Instruction>.Empty),
          ctxt,
          1
        );
      }
      else if (expr2.IsString == true)
      {
        var item3 = ((SemTree.Expr.String)expr2).item;
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          FSharpList<Instruction>.Cons(Instruction.NewPushString(item3), FSharpList<Instruction>.Empty),
          ctxt,
          1
        );
      }
      else if (expr2.IsBoolean == true)
      {
        var item4 = ((SemTree.Expr.Boolean)expr2).item;
        // Booleans have no instruction of their own. true becomes [PushInt8 1] and false becomes
        // [PushInt8 0], each with stack count 1.
        var listCollector = default(ListCollector<Instruction>);
        if (item4 == true)
        {
          listCollector.Add(Instruction.NewPushInt8(1));
        }
        else
        {
          listCollector.Add(Instruction.NewPushInt8(0));
        }

        return new Tuple<FSharpList<Instruction>, EmitContext, int>(listCollector.Close(), ctxt, 1);
      }
      else if (expr2.IsNull == true)
      {
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          FSharpList<Instruction>.Cons(Instruction.PushNull, FSharpList<Instruction>.Empty),
          ctxt,
          1
        );
      }
      else if (expr2.IsBinaryOperation == true)
      {
        // Only this helper and EmitWhenExpression get the whole expression as well as its Expr
        // case.
        return EmitBinaryOperation(
          modules,
          uniqueVarCounter,
          ctxt,
          expr,
          expr2,
          null
        );
      }
      else if (expr2.IsUnaryPrefixOperation == true)
      {
        return EmitUnaryPrefixOperation(
          modules,
          uniqueVarCounter,
          ctxt,
          expr2,
          null
        );
      }
      else if (expr2.IsUnaryPostfixOperation == true)
      {
        return EmitUnaryPostfixOperation(
          modules,
          ctxt,
          expr2,
          null
        );
      }
      else if (expr2.IsAssignment == true)
      {
        // item2 is the value being assigned and item1 is the target. The value's instructions come
        // first, so the value is on the stack when the store runs.
        var expr3 = (SemTree.Expr.Assignment)expr2;
        SemTree.Expression item8 = expr3.item2;
        SemTree.Expression item9 = expr3.item1;
        Tuple<FSharpList<Instruction>, EmitContext> tuple = EmitValueExpression(modules, uniqueVarCounter, ctxt, item8);
        FSharpList<Instruction> item10 = tuple.Item1;
        EmitContext item11 = tuple.Item2;
        SemTree.Expr expr4 = item9.expr;
        // Only a plain variable can be a target. A member or any other expression as target
        // reaches the "Illegal assignment" throw below.
        if (expr4.IsVar == true)
        {
          var expr5 = (SemTree.Expr.Var)expr4;
          SemTree.Variable item12 = expr5.item;
          // The target is looked up only in ctxt.VarEnvironment, not through ResolveQualifiedName
          // as reads are. It uses the context from before the value was emitted, and a None result
          // shows up here as null.
          FSharpOption<ContextVar> fSharpOption = MapModule.TryFind(item12.Name, ctxt.VarEnvironment);
          if (fSharpOption == null)
          {
            throw new Exception("variable is undefined");
          }

          FSharpOption<ContextVar> fSharpOption2 = fSharpOption;
          ContextVar value = fSharpOption2.Value;
          Instruction storeOperation = getStoreOperation(value);
          // The store takes the value off the stack, so the count is 0. The context returned is
          // the one left by the value's emission.
          return new Tuple<FSharpList<Instruction>, EmitContext, int>(
            Microsoft.FSharp.Core.Operators.op_Append(
              item10,
             FSharpList<Instruction>.Cons(
                storeOperation,
                FSharpList<Instruction>.Empty)),
            item11,
            0);
        }

        throw new Exception("Illegal assignment");
      }
      else if (expr2.IsVar == true)
      {
        var expr5 = (SemTree.Expr.Var)expr2;
        SemTree.Variable item12 = expr5.item;
        // Reads resolve the name with the module list as well as the context, so a name can be
        // found that the assignment path's lookup in VarEnvironment alone would miss.
        FSharpOption<ContextVar> variable = ResolveQualifiedName(modules, item12.Name, ctxt);
        if (variable == null)
        {
          throw new Exception("variable is undefined");
        }

        FSharpOption<ContextVar> fSharpOption2 = variable;
        ContextVar value = fSharpOption2.Value;
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          FSharpList<Instruction>.Cons(
            getLoadOperation(value),
            FSharpList<Instruction>.Empty),
          ctxt,
          1
        );
      }
      else if (expr2.IsFunctionCall == true)
      {
        return EmitFunctionCall(
          modules,
          uniqueVarCounter,
          ctxt,
          expr2,
          null
        );
      }
      else if (expr2.IsList == true)
      {
        var exprs = ((SemTree.Expr.List)expr2).item;
        // The element count must fit in sbyte for NewList, so a list literal longer than 127
        // elements is rejected.
        if (exprs.Length > sbyte.MaxValue)
        {
          throw new Exception("List literal has too many elements");
        }

        // The check above makes this cast exact. For example, 3 elements give b = 3, and an empty
        // list gives b = 0 and just the NewList instruction.
        sbyte b = (sbyte)exprs.Length;
        // The fold emits each element in list order and threads the context through. All element
        // values are pushed before NewList, which takes b of them off the stack.
        Tuple<FSharpList<Instruction>, EmitContext> tuple2 = ListModule.Fold(
          new ExpressionSequenceStep(modules, uniqueVarCounter),
          new Tuple<FSharpList<Instruction>, EmitContext>(
            FSharpList<Instruction>.Empty,
            ctxt),
          exprs);

        FSharpList<Instruction> item14 = tuple2.Item1;
        EmitContext item15 = tuple2.Item2;
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          Microsoft.FSharp.Core.Operators.op_Append(
            item14,
            FSharpList<Instruction>.Cons(
              Instruction.NewNewList(
                b,
                TypeEmitToken.typeReffromType(Types.elementType(expr.type))
                ),
              FSharpList<Instruction>.Empty)),
          item15,
          1);
      }
      else if (expr2.IsRecordLiteral == true)
      {
        var expr6 = (SemTree.Expr.RecordLiteral)expr2;
        Types.RecordTy item16 = expr6.item1;
        FSharpList<Tuple<string, SemTree.Expression>> item17 = expr6.item2;
        // The record type must already be in the TypeEnvironment under its qualified name; emit
        // enters types before it emits any function body. A missing type fails with the formatted
        // message below.
        FSharpOption<EmitType> fSharpOption3 = MapModule.TryFind(item16.qualifiedName, ctxt.TypeEnvironment);
        if (fSharpOption3 == null)
        {
          return PrintfModule.PrintFormatToStringThenFail(
              new PrintfFormat<FSharpFunc<string, Tuple<FSharpList<Instruction>, EmitContext, int>>, Unit, string, Tuple<FSharpList<Instruction>, EmitContext, int>, string>(
                  "Record type '%s' not found")).Invoke(item16.qualifiedName);
        }

        FSharpOption<EmitType> fSharpOption4 = fSharpOption3;
        EmitType value = fSharpOption4.Value;
        // Each field's instructions are collected into a map keyed by field name, and the context
        // is threaded through as the fold goes.
        Tuple<FSharpMap<string, FSharpList<Instruction>>, EmitContext> tuple3 = ListModule.Fold(
          new RecordFieldStep(
            modules,
            uniqueVarCounter),
          new Tuple<FSharpMap<string, FSharpList<Instruction>>, EmitContext>(
            MapModule.Empty<string, FSharpList<Instruction>>(),
            ctxt),
          item17);

        FSharpMap<string, FSharpList<Instruction>> item18 = tuple3.Item1;
        EmitContext item19 = tuple3.Item2;
        // MapModule.ToList returns the entries sorted by key, so the index each field gets follows
        // the order of its name, not its order in the source. For example, fields written as y
        // then x give x index 0 and y index 1.
        FSharpList<Tuple<int, Tuple<string, FSharpList<Instruction>>>> fSharpList = Microsoft.FSharp.Collections.ListModule.Indexed<Tuple<string, FSharpList<Instruction>>>(MapModule.ToList<string, FSharpList<Instruction>>(item18));
        // RecordFieldInstructions turns each (index, (name, instructions)) entry into
        // instructions, using the resolved EmitType, and joins them into one list.
        FSharpList<Instruction> item20 = ListModule.Fold(
          new RecordFieldInstructions(
            value),
          FSharpList<Instruction>.Empty,
          fSharpList);

        // Unlike list literals, NewObj comes first here and the field instructions follow it.
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          FSharpList<Instruction>.Cons(
            Instruction.NewNewObj(
              TypeEmitToken.TypeRef.NewQualifiedTypeToken(item16.qualifiedName)),
            item20),
          item19,
          1);
      }
      else if (expr2.IsMapLiteral == true)
      {
        var expr7 = (SemTree.Expr.MapLiteral)expr2;
        FSharpList<Tuple<SemTree.Expression, SemTree.Expression>> item21 = expr7.item;
        // For maps, the token passed to NewObj is built from the literal's full type.
        TypeEmitToken.TypeRef result = TypeEmitToken.typeReffromType(expr.type);
        // Each entry becomes a pair of instruction lists, one for the key and one for the value,
        // and the context is threaded through.
        Tuple<FSharpList<Tuple<FSharpList<Instruction>, FSharpList<Instruction>>>, EmitContext> tuple4 = ListModule.Fold(
          new MapEntryStep(modules, uniqueVarCounter),
          new Tuple<FSharpList<Tuple<FSharpList<Instruction>, FSharpList<Instruction>>>, EmitContext>(
            FSharpList<Tuple<FSharpList<Instruction>, FSharpList<Instruction>>>.Empty,
            ctxt),
          item21);

        FSharpList<Tuple<FSharpList<Instruction>, FSharpList<Instruction>>> item22 = tuple4.Item1;
        EmitContext item23 = tuple4.Item2;
        // MapEntryConcatenator joins the key and value lists of every pair into one list, which
        // follows NewObj in the result.
        FSharpList<Instruction> item24 = ListModule.Fold(
          MapEntryConcatenator.Instance,
          FSharpList<Instruction>.Empty,
          item22);

        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          FSharpList<Instruction>.Cons(
            Instruction.NewNewObj(result),
            item24),
          item23,
          1);
      }
      else if (expr2.IsMemberAccess == true)
      {
        var expr7 = (SemTree.Expr.MemberAccess)expr2;
        string item25 = expr7.item2;
        SemTree.Expression item26 = expr7.item1;
        // The member name, the target expression and the target's type are passed separately, and
        // the target's type is the one used for the lookup.
        return EmitMemberAccess(
          modules,
          uniqueVarCounter,
          ctxt,
          item25,
          item26,
          item26.type
        );
      }
      else if (expr2.IsEnumLiteral == true)
      {
        var expr8 = (SemTree.Expr.EnumLiteral)expr2;
        Types.EnumType item27 = expr8.item1;
        string item28 = expr8.item2;
        Types.EnumContents enumContents = item27.EnumContents;
        // Only enums whose contents are EnumPaired are handled. Any other kind of contents reaches
        // the "Enum type not implemented" throw.
        if (enumContents.IsEnumPaired == true)
        {
          var enumPaired = (Types.EnumContents.EnumPaired)enumContents;
          FSharpList<Tuple<string, int>> item29 = enumPaired.item1;
          // EnumValueMatcher finds the (name, number) pair for the literal's name. The enum value
          // is then pushed as the paired number with PushInt32, for example ("B", 5) gives
          // [PushInt32 5].
          FSharpOption<Tuple<string, int>> fSharpOption5 =
            ListModule.TryFind(
              new EnumValueMatcher(item28),
              item29);

          if (fSharpOption5 == null)
          {
            throw new Exception("Enum value not found");
          }

          FSharpOption<Tuple<string, int>> fSharpOption6 = fSharpOption5;
          int item30 = fSharpOption6.Value.Item2;
          return new Tuple<FSharpList<Instruction>, EmitContext, int>(
            FSharpList<Instruction>.Cons(
              Instruction.NewPushInt32(item30),
              FSharpList<Instruction>.Empty),
            ctxt,
            1
          );
        }

        throw new Exception("Enum type not implemented");
      }
      else if (expr2.IsIsTypeCheck == true)
      {
        return EmitTypeCheck(
          modules,
          uniqueVarCounter,
          ctxt,
          expr2,
          null
        );
      }
      else if (expr2.IsTypeCast == true)
      {
        return EmitTypeCast(
          modules,
          uniqueVarCounter,
          ctxt,
          expr2,
          null
        );
      }
      else if (expr2.IsInterpolatedString == true)
      {
        var expr9 = (SemTree.Expr.InterpolatedString)expr2;
        FSharpList<SemTree.Expression> item33 = expr9.item2;
        // Each interpolated expression is emitted in order and left on the stack. The format
        // string item1 is pushed after all of them.
        Tuple<FSharpList<Instruction>, EmitContext> tuple5 = ListModule.Fold(
          new EmitStepFactory(modules, uniqueVarCounter),
          new Tuple<FSharpList<Instruction>, EmitContext>(
            FSharpList<Instruction>.Empty,
            ctxt),
          item33);

        FSharpList<Instruction> item34 = tuple5.Item1;
        EmitContext item35 = tuple5.Item2;
        string item36 = expr9.item1;
        // The call's argument count is the number of parts plus one for the format string. For
        // example, two parts give their instructions, then PushString, then CallDirect with 3 and
        // "core::String@format".
        return new Tuple<FSharpList<Instruction>, EmitContext, int>(
          Microsoft.FSharp.Core.Operators.op_Append(
            item34,
          FSharpList<Instruction>.Cons(
              Instruction.NewPushString(item36),
            FSharpList<Instruction>.Cons(
                Instruction.NewCallDirect(
                    (sbyte)(item33.Length + 1),
                    "core::String@format"),
                FSharpList<Instruction>.Empty))),
          item35,
          1);
      }
      else
      {
        return EmitWhenExpression(
          modules,
          uniqueVarCounter,
          ctxt,
          expr,
          expr2,
          null
        );
      }
    }

    /// <summary>
    /// EmitExpression without the stack count: the instructions and the context after emission.
    /// </summary>
    internal static Tuple<FSharpList<Instruction>, EmitContext> EmitValueExpression(
      FSharpList<DyModule> modules,
      FSharpRef<int> uniqueVarCounter,
      EmitContext ctxt,
      SemTree.Expression expr
    )
    {
      // The count is dropped. The assignment case above calls this for the value, where only the
      // instructions and context are used.
      Tuple<FSharpList<Instruction>, EmitContext, int> emitted = EmitExpression(modules, uniqueVarCounter, ctxt, expr);
      return new Tuple<FSharpList<Instruction>, EmitContext>(emitted.Item1, emitted.Item2);
    }

    /// <summary>
    /// Folds each entry of the type map into the context, and gathers an EmitType for each.
    /// MapModule.Fold visits the entries in sorted key order.
    /// </summary>
    internal static Tuple<EmitContext, FSharpList<EmitType> > EmitTypes(
      EmitContext ctxt,
      FSharpMap<string, DyModuleTypeMember> types)
    {
        return MapModule.Fold(
          TypeEntryFold.ImportInstance,
          new Tuple<EmitContext, FSharpList<EmitType>>(
            ctxt,
            FSharpList<EmitType>.Empty),
          types);
    }

    /// <summary>
    /// Marks the method as a curried F# function with two arguments. It returns Ok or lets an
    /// exception thrown during emission escape; it never returns an Error.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpResult<EmitModule, string> emit(
      FSharpList<DyModule> modules,
      SemTree.Tree tree)
    {
        // One counter is used for the whole module. Every function step gets the same reference
        // cell, so an increment made while emitting one function is seen when the next one is
        // emitted.
        FSharpRef<int> uniqueVarCounter = new FSharpRef<int>(0);

        // Every function but the module entry function is entered into the context before any
        // body is emitted, so a function can call one defined later in the file.
        EmitContext emitContext = ListModule.Fold(
          FunctionModuleEntry.EnterInstance,
          new EmitContext(
            MapModule.Empty<string, ContextVar>(),
            MapModule.Empty<string, EmitType>(),
            0),
          ListModule.Filter(
            NotEntryFunctionFilter.Instance,
            tree.functionList));

        // Module members are entered into the context after the functions, so when member entry
        // runs, the function entries are already present.
        EmitContext forwardRefTypesCtxt = MapModule.Fold(
          ModuleMemberEnter.EnterMemberInstance,
          emitContext,
          tree.dyModule.members);

        // Types from the modules that pass ModuleNameMismatch are entered here. Only the context
        // is kept from this fold; its EmitType list is discarded.
        Tuple<EmitContext, FSharpList<EmitType> > typesTuple = ListModule.Fold(
          ContextTypesCurried.Instance,
          new Tuple<EmitContext, FSharpList<EmitType>>(
            forwardRefTypesCtxt,
            FSharpList<EmitType>.Empty),
          ListModule.Map<DyModule, FSharpMap<string, DyModuleTypeMember>>(
            ModuleTypesSelector.Instance,
            ListModule.Filter(
              new ModuleNameMismatch(tree),
              modules)));

        EmitContext item = typesTuple.Item1;
        // The module's own types are entered last. Only this call's list becomes the Types of the
        // result.
        Tuple<EmitContext, FSharpList<EmitType> > tuple = EmitTypes(item, tree.dyModule.types);
        FSharpList<EmitType> item2 = tuple.Item2;
        EmitContext item3 = tuple.Item1;
        // All functions, the entry function included, are emitted in list order. Each function
        // step receives the context left by the one before it.
        Tuple<EmitContext, FSharpList<EmitFunction> > tuple2 = ListModule.Fold(
          new FunctionEmitStep(
            modules,
            uniqueVarCounter),
          new Tuple<EmitContext, FSharpList<EmitFunction> >(
            item3,
            FSharpList<EmitFunction>.Empty),
          tree.functionList);

        FSharpList<EmitFunction> item4 = tuple2.Item2;
        EmitContext item5 = tuple2.Item1;
        // Module variables are the entries of the final environment that pass
        // DeclaredVariableFilter, turned into EmitVar values.
        FSharpList<EmitVar> item6 = MapModule.Fold(
          ModuleVarAdder.Instance,
          FSharpList<EmitVar>.Empty,
          MapModule.Filter(
            DeclaredVariableFilter.Instance,
            item5.VarEnvironment));

        // The entry point is the name of the first function EntryFunctionFinder accepts. If none
        // is found, it is None, which is null here.
        FSharpOption<SemTree.Function> fSharpOption = ListModule.TryFind(EntryFunctionFinder.Instance, tree.functionList);
        FSharpOption<string> item9;
        if (fSharpOption != null)
        {
          SemTree.Function value = fSharpOption.Value;
          item9 = FSharpOption<string>.Some(value.name);
        }
        else
        {
          item9 = null;
        }

        return FSharpResult<EmitModule, string>.NewOk(
          new EmitModule(
            tree.dyModule.name,
            item4,
            item2,
            item6,
            item9));
    }

    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed partial class EmitModule : IEquatable<EmitModule>, IStructuralEquatable, IComparable<EmitModule>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These backing fields are read by the properties and by the equality, hashing and
        /// comparison members below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string moduleName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<EmitFunction> functions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<EmitType> types;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<EmitVar> variables;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<string> entryPoint;

        /// <summary>
        /// The CompilationMapping indices give the record's field order, and comparison and
        /// equality below go through the fields in that order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name => moduleName;

        [CompilationMapping(SourceConstructFlags.Field, 1)] public FSharpList<EmitFunction> Functions => functions;
        [CompilationMapping(SourceConstructFlags.Field, 2)] public FSharpList<EmitType> Types => types;
        [CompilationMapping(SourceConstructFlags.Field, 3)] public FSharpList<EmitVar> Variables => variables;
        [CompilationMapping(SourceConstructFlags.Field, 4)] public FSharpOption<string> EntryPoint => entryPoint;

        public EmitModule(string name, FSharpList<EmitFunction> functions, FSharpList<EmitType> types, FSharpList<EmitVar> variables, FSharpOption<string> entryPoint)
        {
            moduleName = name;
            this.functions = functions;
            this.types = types;
            this.variables = variables;
            this.entryPoint = entryPoint;
        }

        public override string ToString()
        {
            // %+A prints the record in F# structured form, with its field names.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EmitModule, string>, Unit, string, string, EmitModule>("%+A")).Invoke(this);
        }

        public int CompareTo(EmitModule obj)
        {
            return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // This casts directly, so an argument of another type throws InvalidCastException; the
            // Equals overloads use as instead.
            return CompareTo((EmitModule)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Fields in order, the name ordinally; a null other sorts first.
            EmitModule other = (EmitModule)obj;
            if (other == null)
            {
                return 1;
            }
            // The name is compared first and decides the result unless the names are equal. Each
            // later field is checked only while every earlier one compared equal.
            int num = string.CompareOrdinal(moduleName, other.moduleName);
            if (num == 0)
            {
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, functions, other.functions);
            }
            if (num == 0)
            {
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, types, other.types);
            }
            if (num == 0)
            {
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, variables, other.variables);
            }
            return (num != 0) ? num : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, entryPoint, other.entryPoint);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // Fields are hashed in reverse order, starting with entryPoint. Each step is num =
            // hash(field) + (num << 6) + (num >> 2) - 1640531527. With num starting at 0, the
            // first step gives hash(entryPoint) - 1640531527.
            num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, entryPoint) + ((num << 6) + (num >> 2) - 1640531527);
            num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, variables) + ((num << 6) + (num >> 2) - 1640531527);
            num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, types) + ((num << 6) + (num >> 2) - 1640531527);
            num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, functions) + ((num << 6) + (num >> 2) - 1640531527);
            return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, moduleName) + ((num << 6) + (num >> 2) - 1640531527);
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(EmitModule obj, IEqualityComparer comp)
        {
            // Names use ordinal string equality, and the other fields use the comparer passed in.
            // The && chain stops at the first field that differs.
            return obj != null && string.Equals(moduleName, obj.moduleName)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, functions, obj.functions)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, types, obj.types)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, variables, obj.variables)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, entryPoint, obj.entryPoint);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // as turns an argument of any other type into null, so such arguments compare unequal
            // instead of throwing.
            return Equals(obj as EmitModule, comp);
        }

        public bool Equals(EmitModule obj)
        {
            // Without a comparer, fields are compared with F#'s equivalence-relation equality,
            // which treats NaN as equal to itself.
            return obj != null && string.Equals(moduleName, obj.moduleName)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(functions, obj.functions)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(types, obj.types)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(variables, obj.variables)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(entryPoint, obj.entryPoint);
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as EmitModule);
        }
    }
  }
}
