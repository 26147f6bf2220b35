/*
 * Turns the lexer's token list into an AST.Program. Parse copies the tokens into an array inside a
 * Cursor, whose only mutable state is the index that every parse method advances as it consumes
 * its construct. Any syntax error is thrown as a SyntaxError carrying the position and is caught
 * once in Parse, which turns it into an Error result. Expressions descend one precedence tier per
 * method: Expression (assignment), Elvis, the Binary levels, Prefix, then Postfix around Primary.
 * Interpolated strings are parsed by a fresh Cursor over each embedded token list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.AST;
using Token = DyScriptCompiler.Lexer.Token;
using TokenKind = DyScriptCompiler.Lexer.TokenKind;

namespace DyScriptCompiler
{
  /// <summary>
  /// F# module: a recursive-descent parser from the lexer's tokens to an AST.Program. The grammar
  /// is in the README's "Language" section.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Parser
  {
    /// <summary>
    /// Returned in the Error case. Its message is the SyntaxError text: the position string, then
    /// ": ", then the description.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParseError
    {
      public ParseError(string message) { this.message = message; }
      public string message { get; }
    }

    /// <summary>
    /// Used to unwind from any depth of the recursive descent back to Parse, which catches it.
    /// </summary>
    sealed class SyntaxError : Exception
    {
      public SyntaxError(SourcePos pos, string message) : base(SourcePosModule.toString(pos) + ": " + message) { }
    }

    /// <summary>
    /// Only SyntaxError becomes an Error result; any other exception raised while parsing passes
    /// out of this method unchanged.
    /// </summary>
    public static FSharpResult<AST.Program, ParseError> Parse(Lexer.LexerState lexer)
    {
      try
      {
        return FSharpResult<AST.Program, ParseError>.NewOk(new Cursor(lexer.tokens).ParseProgram(lexer.fileName));
      }
      catch (SyntaxError e)
      {
        return FSharpResult<AST.Program, ParseError>.NewError(new ParseError(e.Message));
      }
    }

    /// <summary>
    /// Helpers for F# lists and options. Throughout the parser, a null FSharpOption stands for
    /// None, which is how F# represents it.
    /// </summary>
    static FSharpList<T> List<T>(IEnumerable<T> items) => ListModule.OfSeq(items);

    static FSharpOption<T> Some<T>(T value) => FSharpOption<T>.Some(value);

    /// <summary>
    /// The parser's position in one token list; each Parse method reads one construct.
    /// </summary>
    sealed class Cursor
    {
      readonly Token[] tokens;
      /// <summary>
      /// Accept and Next advance the index without an upper bound, so it can run past the end; Peek
      /// and Next clamp their reads instead.
      /// </summary>
      int index;

      public Cursor(FSharpList<Token> tokens) { this.tokens = tokens.ToArray(); }

      /// <summary>
      /// A read past the end returns the last token: with 5 tokens and index 7, Peek() is
      /// tokens[4]. An empty token list makes the clamped index -1, and Peek throws
      /// IndexOutOfRangeException.
      /// </summary>
      Token Peek(int ahead = 0) => tokens[Math.Min(index + ahead, tokens.Length - 1)];

      SourcePos Pos => Peek().Pos;

      /// <summary>
      /// Returns the current token, then advances. The post-increment happens inside Math.Min, so
      /// the index grows even when the read is clamped.
      /// </summary>
      Token Next() => tokens[Math.Min(index++, tokens.Length - 1)];

      bool Is(string text, int ahead = 0)
      {
        var t = Peek(ahead);
        // Only symbols and keywords match, so an identifier or string token whose text is "if"
        // never satisfies Is("if"). For the same reason, TypeParameters tests the identifiers any
        // and nullable by kind and text.
        return (t.Kind == TokenKind.Symbol || t.Kind == TokenKind.Keyword) && t.Text == text;
      }

      /// <summary>
      /// Consumes the token only on a match; otherwise the position is unchanged, which lets
      /// callers try alternatives in turn.
      /// </summary>
      bool Accept(string text)
      {
        if (!Is(text)) return false;
        index++;
        return true;
      }

      /// <summary>
      /// Only builds the error; the caller throws it. The message shows the current token through
      /// its ToString, at that token's position.
      /// </summary>
      SyntaxError Expected(string what) => new SyntaxError(Pos, "expected " + what + ", found " + Peek());

      void Expect(string text)
      {
        if (!Accept(text)) throw Expected("'" + text + "'");
      }

      string Identifier()
      {
        if (Peek().Kind != TokenKind.Identifier) throw Expected("a name");
        return Next().Text;
      }

      /// <summary>
      /// Items separated by a comma up to the closing symbol, which is consumed.
      /// </summary>
      FSharpList<T> Separated<T>(string close, Func<T> item)
      {
        var items = new List<T>();
        while (!Accept(close))
        {
          items.Add(item());
          // After each item, either the close or a comma must follow, so a trailing comma is
          // allowed: in `(a, b,)` the comma after b is consumed, and the next Accept finds `)`.
          // `(a b)` fails at b with "expected ','", and `()` gives an empty list.
          if (!Is(close)) Expect(",");
        }
        return List(items);
      }

      /// <summary>
      /// The order is fixed: an optional `module name;`, then any number of imports, then
      /// declarations and statements up to the end-of-file token. An `import` after the first item
      /// is not read as an import.
      /// </summary>
      public AST.Program ParseProgram(string fileName)
      {
        FSharpOption<string> moduleName = null;
        if (Accept("module"))
        {
          moduleName = Some(Identifier());
          Expect(";");
        }
        var imports = new List<ImportDirective>();
        while (Accept("import"))
        {
          // `import { a, b } from m;` gives ImportSubsetDirective(m, [a, b]); the module name is
          // read after the list of names.
          if (Accept("{"))
          {
            var names = Separated("}", Identifier);
            Expect("from");
            imports.Add(ImportDirective.NewImportSubsetDirective(Identifier(), names));
          }
          else
          {
            string name = Identifier();
            // `import m as n;` gives ImportAs(m, n), and `import m;` gives ImportAllDirective(m).
            imports.Add(Accept("as") ? ImportDirective.NewImportAs(name, Identifier()) : ImportDirective.NewImportAllDirective(name));
          }
          Expect(";");
        }
        var items = new List<TypeDeclOrStat>();
        while (Peek().Kind != TokenKind.EndOfFile)
        {
          // Taken before `internal`, so a modified item's position is that of the modifier.
          var pos = Pos;
          // `internal` is accepted before statements too, and the scope is passed on to the let,
          // var or fun declaration it precedes.
          var scope = Accept("internal") ? Modifiers.ScopeModifier.Internal : Modifiers.ScopeModifier.Exported;
          // TypeDecl consumes nothing when it returns null, so the statement is parsed from the
          // same token.
          var decl = TypeDecl(scope);
          items.Add(decl != null
            ? TypeDeclOrStat.NewProgramDecl(new TypeDeclaration(decl, pos))
            : TypeDeclOrStat.NewProgramStat(Statement(scope, pos)));
        }
        return new AST.Program(List(imports), moduleName, List(items), fileName);
      }

      /// <summary>
      /// A record, trait, type alias or enum declaration, or null where none starts.
      /// </summary>
      TyDecl TypeDecl(Modifiers.ScopeModifier scope)
      {
        if (Accept("record"))
        {
          string name = Identifier();
          var typeArguments = TypeParameters();
          Expect("{");
          var members = new List<RecordMember>();
          while (!Accept("}"))
          {
            // A record's method needs a body; anything not starting with `fun` is read as a field.
            if (Is("fun")) members.Add(RecordMember.NewRecordMethod(Function(true)));
            else
            {
              var f = Field();
              // The tuple's items are storage, name, type and the method flag, in that order.
              members.Add(RecordMember.NewRecordField(f.Item1, f.Item2, f.Item3, f.Item4));
            }
          }
          return TyDecl.NewRecordDecl(new RecordDeclaration(name, scope, typeArguments, List(members)));
        }
        if (Accept("trait"))
        {
          string name = Identifier();
          // `trait N = A | B;` is the complex form, which takes no type parameters; the brace form
          // takes them after the name.
          if (Accept("="))
          {
            var complex = ComplexTrait();
            Expect(";");
            return TyDecl.NewComplexTraitDecl(scope, name, complex);
          }
          var typeArguments = TypeParameters();
          Expect("{");
          var members = new List<TraitMember>();
          while (!Accept("}"))
          {
            // A trait method may omit its body and end with `;`.
            if (Is("fun")) members.Add(TraitMember.NewTraitMethod(Function(false)));
            else
            {
              var f = Field();
              members.Add(TraitMember.NewTraitField(f.Item1, f.Item2, f.Item3, f.Item4));
            }
          }
          return TyDecl.NewTraitDecl(new TraitDeclaration(name, scope, typeArguments, List(members)));
        }
        if (Accept("type"))
        {
          string name = Identifier();
          Expect("=");
          var type = Type();
          Expect(";");
          return TyDecl.NewTypeAliasDecl(scope, name, type);
        }
        // Three forms are accepted: `enum E = keyof T;`, `enum E { "a", "b" }` and `enum E { A, B
        // = 2, C = -3 }`.
        if (Accept("enum"))
        {
          string name = Identifier();
          if (Accept("="))
          {
            Expect("keyof");
            var type = Type();
            Expect(";");
            return TyDecl.NewEnumKeyofDecl(scope, name, type);
          }
          Expect("{");
          // The first member's token decides the form. Once it is a string, every member must be a
          // string; in the other form, a string member fails with "expected a name".
          if (Peek().Kind == TokenKind.String)
            return TyDecl.NewEnumStringConstantDecl(scope, name, Separated("}", () =>
            {
              if (Peek().Kind != TokenKind.String) throw Expected("a string");
              return Next().Text;
            }));
          return TyDecl.NewEnumConstantDecl(scope, name, Separated("}", () =>
          {
            string constant = Identifier();
            FSharpOption<int> value = null;
            if (Accept("="))
            {
              bool negative = Accept("-");
              // A throw expression in the conditional rejects a missing or non-integer number with
              // "expected an integer".
              var number = Peek().Kind == TokenKind.Number && NumberLiteralModule.isInteger(Peek().Number) ? Next().Number : throw Expected("an integer");
              // The sign is applied after conversion: `C = -3` reads 3, converts it with asInt32,
              // then negates it to -3. A constant without `=` keeps None.
              value = Some(negative ? -NumberLiteralModule.asInt32(number) : NumberLiteralModule.asInt32(number));
            }
            return Tuple.Create(constant, value);
          }));
        }
        return null;
      }

      /// <summary>
      /// A record or trait field: `var? name?: Type;`. A `?` after the name makes the type nullable.
      /// The last item is the method flag, false for a field.
      /// </summary>
      Tuple<Modifiers.StorageModifier, string, TypeReference, bool> Field()
      {
        // `var` marks the field mutable; without it the field is immutable.
        var storage = Accept("var") ? Modifiers.StorageModifier.Mutable : Modifiers.StorageModifier.Immutable;
        string name = Identifier();
        // The lexer reads `z?: T` as "z", "?:".
        bool optional = Accept("?:");
        if (!optional) Expect(":");
        var type = Type();
        // `z?: int` becomes TypeNullable(int) at the type's position, the same shape that `z:
        // int?` gets from NullableType.
        if (optional) type = new TypeReference(TypeReferenceId.NewTypeNullable(type), type.pos);
        Expect(";");
        // The method flag is always false here, because methods are parsed by Function.
        return Tuple.Create(storage, name, type, false);
      }

      /// <summary>
      /// `A | B`, `A & B`, `A - B`, `{ fields }` and trait names, left to right; a run of one
      /// operator gives one case with all its operands.
      /// </summary>
      ComplexTrait ComplexTrait()
      {
        // All three operators share one precedence and group left to right. `A | B | C & D`
        // collects [A, B, C] into one union while `|` repeats, then the `&` gives
        // Intersection[Union[A, B, C], D].
        var left = ComplexTraitTerm();
        while (Is("|") || Is("&") || Is("-"))
        {
          string op = Next().Text;
          var operands = new List<ComplexTrait> { left, ComplexTraitTerm() };
          while (Accept(op)) operands.Add(ComplexTraitTerm());
          var list = List(operands);
          // Any operator other than `|` and `&` that reaches here is `-`, a difference.
          left = op == "|" ? AST.ComplexTrait.NewUnionTrait(list) : op == "&" ? AST.ComplexTrait.NewIntersectionTrait(list) : AST.ComplexTrait.NewDifferenceTrait(list);
        }
        return left;
      }

      ComplexTrait ComplexTraitTerm()
      {
        if (Accept("("))
        {
          var inner = ComplexTrait();
          Expect(")");
          return inner;
        }
        // Anonymous trait members use Field, so `var` and `?:` work inside them.
        if (Accept("{"))
        {
          var fields = new List<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>>();
          while (!Accept("}")) fields.Add(Field());
          return AST.ComplexTrait.NewAnonymousTrait(List(fields));
        }
        // Otherwise the term is a trait name, which must be an identifier, a dotted module name or
        // a type parameter.
        return AST.ComplexTrait.NewNamedTrait(TypeName());
      }

      /// <summary>
      /// `<'T, 'U: any, 'V: nullable, 'W: Trait>`; a bare parameter has no constraint.
      /// </summary>
      FSharpList<TypeConstraint> TypeParameters()
      {
        if (!Accept("<")) return FSharpList<TypeConstraint>.Empty;
        return Separated(">", () =>
        {
          var pos = Pos;
          if (Peek().Kind != TokenKind.TypeParameter) throw Expected("a type parameter");
          string name = Next().Text;
          var constraints = new List<TypeConstraintType>();
          // Constraints are joined by `&`: `'T: nullable & Comparable` gives [TypeIsNullable,
          // TypeImplements(Comparable)].
          if (Accept(":"))
            do
            {
              // any and nullable are identifier tokens, so they are matched by kind and text. A
              // type named any or nullable therefore cannot be used as an implements constraint.
              if (Peek().Kind == TokenKind.Identifier && Peek().Text == "any") { Next(); constraints.Add(TypeConstraintType.TypeAny); }
              else if (Peek().Kind == TokenKind.Identifier && Peek().Text == "nullable") { Next(); constraints.Add(TypeConstraintType.TypeIsNullable); }
              else constraints.Add(TypeConstraintType.NewTypeImplements(Type()));
            } while (Accept("&"));
          return new TypeConstraint(name, List(constraints), pos);
        });
      }

      /// <summary>
      /// Union is the loosest type operator: `int? | string` gives Union[Nullable(int), string],
      /// positioned at its first token. A single type comes back unwrapped.
      /// </summary>
      TypeReference Type()
      {
        var pos = Pos;
        var first = NullableType();
        if (!Is("|")) return first;
        var types = new List<TypeReference> { first };
        while (Accept("|")) types.Add(NullableType());
        return new TypeReference(TypeReferenceId.NewTypeUnion(List(types)), pos);
      }

      TypeReference NullableType()
      {
        // Each following `?` wraps the type once more, so `int??` is Nullable(Nullable(int)).
        var type = PrimaryType();
        while (Accept("?")) type = new TypeReference(TypeReferenceId.NewTypeNullable(type), type.pos);
        return type;
      }

      /// <summary>
      /// A module's type `m.Name` is the name "m::Name", the form the type environment looks up.
      /// </summary>
      TypeReferenceId TypeName()
      {
        if (Peek().Kind == TokenKind.TypeParameter) return TypeReferenceId.NewTypeId(Next().Text);
        string name = Identifier();
        // Only one qualifier is read: `a.b` is "a::b", and in `a.b.c` the second dot is left for
        // the caller.
        if (Accept(".")) name = name + "::" + Identifier();
        return TypeReferenceId.NewTypeId(name);
      }

      TypeReference PrimaryType()
      {
        var pos = Pos;
        if (Accept("{"))
        {
          var fields = new List<Tuple<Modifiers.StorageModifier, string, TypeReference, bool>>();
          while (!Accept("}")) fields.Add(Field());
          return new TypeReference(TypeReferenceId.NewTypeTrait(List(fields)), pos);
        }
        if (Accept("("))
        {
          // `(A, B) -> C` is a function type and `(A)` is just A. Without an arrow, `(A, B)` is a
          // TypeList and `()` is an empty TypeList.
          var types = Separated(")", Type);
          if (Accept("->")) return new TypeReference(TypeReferenceId.NewTypeFunc(types, Type()), pos);
          return types.Length == 1 ? types.Head : new TypeReference(TypeReferenceId.NewTypeList(types), pos);
        }
        var type = new TypeReference(TypeName(), pos);
        // Type arguments follow only a named type; `List<int>` wraps the TypeId in TypeGenericId.
        if (Accept("<")) type = new TypeReference(TypeReferenceId.NewTypeGenericId(type, Separated(">", Type)), pos);
        return type;
      }

      /// <summary>
      /// Statements inside a block always get Exported scope, since only ParseProgram recognizes
      /// `internal`.
      /// </summary>
      FSharpList<AST.Statement> Block()
      {
        Expect("{");
        var statements = new List<AST.Statement>();
        while (!Accept("}")) statements.Add(Statement(Modifiers.ScopeModifier.Exported, Pos));
        return List(statements);
      }

      /// <summary>
      /// `name: Type, ...`, where each type is optional.
      /// </summary>
      FSharpList<Tuple<string, FSharpOption<TypeReference>>> Bindings()
      {
        var bindings = new List<Tuple<string, FSharpOption<TypeReference>>>();
        // At least one name is read: `a: int, b` gives [(a, Some int), (b, None)].
        do bindings.Add(Tuple.Create(Identifier(), Accept(":") ? Some(Type()) : null));
        while (Accept(","));
        return List(bindings);
      }

      FSharpList<Expression> Expressions()
      {
        // At least one expression is read; commas separate the rest.
        var expressions = new List<Expression> { Expression() };
        while (Accept(",")) expressions.Add(Expression());
        return List(expressions);
      }

      /// <summary>
      /// `fun name<'T>(a: int, rest...): int { ... }`; a trait's method may end in `;` with no body.
      /// </summary>
      FunctionDeclaration Function(bool bodyRequired)
      {
        Expect("fun");
        string name = Identifier();
        var typeArguments = TypeParameters();
        bool variadic = false;
        Expect("(");
        var parameters = Separated(")", () =>
        {
          // The variadic parameter must be last. In `(a..., b)` the comma is consumed and reading
          // b throws, while `(a...,)` still closes normally.
          if (variadic) throw Expected("')' after the variadic parameter");
          string parameter = Identifier();
          // The `...` comes before the type, as in `rest...: int`.
          variadic = Accept("...");
          return Tuple.Create(parameter, Accept(":") ? Some(Type()) : null);
        });
        var returnType = Accept(":") ? Some(Type()) : null;
        // With bodyRequired, the `;` check is skipped, so a record method ending in `;` fails in
        // Block with "expected '{'". A trait method written with `{ }` also yields an empty body,
        // the same list a bare `;` gives.
        var body = !bodyRequired && Accept(";") ? FSharpList<AST.Statement>.Empty : Block();
        return new FunctionDeclaration(name, typeArguments, parameters, returnType, body, variadic);
      }

      AST.Statement Statement(Modifiers.ScopeModifier scope, SourcePos pos)
      {
        // The caller supplies the position; at top level it is taken before any `internal`.
        return new AST.Statement(Stat(scope), pos);
      }

      Stat Stat(Modifiers.ScopeModifier scope)
      {
        if (Accept("let"))
        {
          // A let must have `=` and values; a var may omit them, leaving None.
          var bindings = Bindings();
          Expect("=");
          var values = Expressions();
          Expect(";");
          return AST.Stat.NewLetDecl(scope, bindings, values);
        }
        if (Accept("var"))
        {
          var bindings = Bindings();
          var values = Accept("=") ? Some(Expressions()) : null;
          Expect(";");
          return AST.Stat.NewVarDecl(scope, bindings, values);
        }
        // `fun` followed by a name is a declaration. `fun (` falls through to the expression path,
        // where Primary reads a lambda.
        if (Is("fun") && Peek(1).Kind == TokenKind.Identifier)
          return AST.Stat.NewFunDecl(scope, Function(true));
        if (Accept("if"))
        {
          Expect("(");
          // `if (let x = f(); x > 0) { ... }` binds, then tests. Without `;`, the test is a true
          // literal placed at the position of the `)` token.
          if (Is("let") || Is("var"))
          {
            bool isVar = Next().Text == "var";
            var bindings = Bindings();
            Expect("=");
            var values = Expressions();
            var condition = Accept(";") ? Expression() : new Expression(Expr.NewBoolLiteral(true), Pos);
            Expect(")");
            var then = Block();
            var orElse = Else();
            return isVar ? AST.Stat.NewIfVarStatement(bindings, values, condition, then, orElse) : AST.Stat.NewIfLetStatement(bindings, values, condition, then, orElse);
          }
          var test = Expression();
          Expect(")");
          return AST.Stat.NewIfStatement(test, Block(), Else());
        }
        if (Accept("while"))
        {
          Expect("(");
          var test = Expression();
          Expect(")");
          return AST.Stat.NewWhileStatement(test, Block());
        }
        if (Accept("for"))
        {
          Expect("(");
          // One token of lookahead chooses the loop form. A name followed by `in`, `,` or `:`
          // starts `for (x in xs)`; anything else is the three-part form.
          if (Peek().Kind == TokenKind.Identifier && (Is("in", 1) || Is(",", 1) || Is(":", 1)))
          {
            var names = Bindings();
            Expect("in");
            var iterable = Expression();
            Expect(")");
            return AST.Stat.NewForStatement(names, iterable, Block());
          }
          // Read before the declaration is consumed; `let` and an empty initializer both leave it
          // false.
          bool isVar = Is("var");
          var bindings = FSharpList<Tuple<string, FSharpOption<TypeReference>>>.Empty;
          var values = FSharpList<Expression>.Empty;
          // Only a var or let declaration, or nothing, may precede the first `;`: `for (i = 0;
          // ...)` fails at i with "expected ';'".
          if (Accept("var") || Accept("let"))
          {
            bindings = Bindings();
            Expect("=");
            values = Expressions();
          }
          Expect(";");
          // Omitted parts are None, so `for (;;)` has no condition and no step.
          var condition = Is(";") ? null : Some(Expression());
          Expect(";");
          var step = Is(")") ? null : Some(Expression());
          Expect(")");
          return AST.Stat.NewForStepStatement(Tuple.Create(isVar, bindings, values), condition, step, Block());
        }
        if (Accept("return"))
        {
          // `return;` gives an empty list, and `return a, b;` gives two values.
          var values = Is(";") ? FSharpList<Expression>.Empty : Expressions();
          Expect(";");
          return AST.Stat.NewReturnStatement(values);
        }
        if (Accept("break"))
        {
          Expect(";");
          return AST.Stat.BreakStatement;
        }
        if (Accept("continue"))
        {
          Expect(";");
          return AST.Stat.ContinueStatement;
        }
        var expression = Expression();
        Expect(";");
        // Only the expression's syntax is kept; the statement's position comes from Statement.
        return AST.Stat.NewExprStatement(expression.Syntax);
      }

      /// <summary>
      /// `else { ... }`, or `else if ...` as an else branch holding that one if statement.
      /// </summary>
      FSharpOption<FSharpList<AST.Statement>> Else()
      {
        if (!Accept("else")) return null;
        // `else if` becomes an else branch holding a single if statement, parsed with its own
        // position and Exported scope, so chains nest to the right.
        if (Is("if")) return Some(FSharpList<AST.Statement>.Cons(Statement(Modifiers.ScopeModifier.Exported, Pos), FSharpList<AST.Statement>.Empty));
        return Some(Block());
      }

      /// <summary>
      /// Looked up only for Symbol tokens, in Expression.
      /// </summary>
      static readonly Dictionary<string, Operators.AssignmentOperator> assignments = new Dictionary<string, Operators.AssignmentOperator>
      {
        ["="] = Operators.AssignmentOperator.Equal, ["+="] = Operators.AssignmentOperator.PlusEqual,
        ["-="] = Operators.AssignmentOperator.MinusEqual, ["*="] = Operators.AssignmentOperator.TimesEqual,
        ["/="] = Operators.AssignmentOperator.DivideEqual, ["%="] = Operators.AssignmentOperator.ModuloEqual
      };

      /// <summary>
      /// The binary operators by level, lowest first; each level is left-associative.
      /// </summary>
      static readonly Dictionary<string, Operators.BinaryOperator>[] levels =
      {
        new Dictionary<string, Operators.BinaryOperator> { ["||"] = Operators.BinaryOperator.LOr },
        new Dictionary<string, Operators.BinaryOperator> { ["&&"] = Operators.BinaryOperator.LAnd },
        new Dictionary<string, Operators.BinaryOperator> { ["=="] = Operators.BinaryOperator.Eq, ["!="] = Operators.BinaryOperator.Neq },
        new Dictionary<string, Operators.BinaryOperator> { ["<"] = Operators.BinaryOperator.Lt, ["<="] = Operators.BinaryOperator.Le, [">"] = Operators.BinaryOperator.Gt, [">="] = Operators.BinaryOperator.Ge },
        new Dictionary<string, Operators.BinaryOperator> { [".."] = Operators.BinaryOperator.Range },
        new Dictionary<string, Operators.BinaryOperator> { ["+"] = Operators.BinaryOperator.Add, ["-"] = Operators.BinaryOperator.Sub },
        new Dictionary<string, Operators.BinaryOperator> { ["*"] = Operators.BinaryOperator.Mul, ["/"] = Operators.BinaryOperator.Div, ["%"] = Operators.BinaryOperator.Mod }
      };

      /// <summary>
      /// Looked up only for Symbol tokens. Each prefix applies to another Prefix, so `-!x` nests.
      /// </summary>
      static readonly Dictionary<string, Operators.UnaryPrefixOperator> prefixes = new Dictionary<string, Operators.UnaryPrefixOperator>
      {
        ["-"] = Operators.UnaryPrefixOperator.UnaryMinus, ["!"] = Operators.UnaryPrefixOperator.Not,
        ["#"] = Operators.UnaryPrefixOperator.Length, ["++"] = Operators.UnaryPrefixOperator.PreIncrement,
        ["--"] = Operators.UnaryPrefixOperator.PreDecrement, ["~"] = Operators.UnaryPrefixOperator.Invert
      };

      static Expression Make(Expr expr, SourcePos pos) => new Expression(expr, pos);

      /// <summary>
      /// Assignment is right-associative through the recursive call: `a = b = c` gives
      /// Assignment(a, =, Assignment(b, =, c)). The left side is any Elvis-level expression, with
      /// no check here that it can be assigned to.
      /// </summary>
      public Expression Expression()
      {
        var left = Elvis();
        var t = Peek();
        if (t.Kind == TokenKind.Symbol && assignments.TryGetValue(t.Text, out var op))
        {
          Next();
          return Make(Expr.NewAssignment(left, op, Expression()), left.pos);
        }
        return left;
      }

      Expression Elvis()
      {
        var left = Binary(0);
        if (!Accept("?:")) return left;
        // Elvis binds looser than `||` and groups to the right: `a ?: b ?: c` gives Elvis(a,
        // Elvis(b, c)).
        return Make(Expr.NewBinaryOperation(left, Operators.BinaryOperator.Elvis, Elvis()), left.pos);
      }

      Expression Binary(int level)
      {
        // Past the last level comes Prefix, so later levels bind tighter: `1 + 2 * 3` is Add(1,
        // Mul(2, 3)). The loop below groups each level to the left, so `a - b - c` is Sub(Sub(a,
        // b), c).
        if (level == levels.Length) return Prefix();
        var left = Binary(level + 1);
        while (true)
        {
          // Level 3 holds the comparisons, so `is` and `as` share their precedence and chain with
          // them. `a < b is T` gives IsTypeOf(Lt(a, b), T), and `x is T as y` also binds the name
          // y.
          var t = Peek();
          if (t.Kind == TokenKind.Symbol && levels[level].TryGetValue(t.Text, out var op))
          {
            Next();
            left = Make(Expr.NewBinaryOperation(left, op, Binary(level + 1)), left.pos);
          }
          else if (level == 3 && Accept("is"))
          {
            var type = Type();
            var name = Accept("as") ? Some(Identifier()) : null;
            left = Make(Expr.NewIsTypeOf(left, type, name), left.pos);
          }
          else if (level == 3 && Accept("as"))
            left = Make(Expr.NewCastOperation(Type(), left), left.pos);
          else
            return left;
        }
      }

      Expression Prefix()
      {
        // Taken before the operator, so a prefix node starts at the operator.
        var pos = Pos;
        var t = Peek();
        if (t.Kind == TokenKind.Symbol && prefixes.TryGetValue(t.Text, out var op))
        {
          Next();
          return Make(Expr.NewUnaryPrefixOperation(op, Prefix()), pos);
        }
        if (Accept("typeof")) return Make(Expr.NewTypeOfExpr(Prefix()), pos);
        // Postfix binds tighter than prefix: `-a.b` is UnaryMinus(FieldAccess(a, b)), and `#xs[0]`
        // is Length applied to the subscript.
        return Postfix(Primary());
      }

      Expression Postfix(Expression e)
      {
        while (true)
        {
          var pos = Pos;
          // Postfix nodes keep the position of their operand. A postfix `?` here is the null
          // check; a `?` after a type is handled separately in NullableType.
          if (Accept("++")) e = Make(Expr.NewUnaryPostfixOperation(e, Operators.UnaryPostfixOperator.Increment), e.pos);
          else if (Accept("--")) e = Make(Expr.NewUnaryPostfixOperation(e, Operators.UnaryPostfixOperator.Decrement), e.pos);
          else if (Accept("?")) e = Make(Expr.NewUnaryPostfixOperation(e, Operators.UnaryPostfixOperator.NullCheck), e.pos);
          else if (Accept(".")) e = Make(Expr.NewFieldAccess(e, Identifier()), e.pos);
          else if (Accept("?.")) e = Make(Expr.NewNullSafeFieldAccess(e, Identifier()), e.pos);
          else if (Accept("("))
            e = Make(Expr.NewFunctionCall(e, Separated(")", Expression)), e.pos);
          else if (Accept("["))
          {
            var subscript = Expression();
            Expect("]");
            e = Make(Expr.NewSubscriptAccess(e, subscript), e.pos);
          }
          else if (Accept("with"))
          {
            Expect("{");
            // `r with { a: 1 }` pairs the record expression with the field values read after the
            // brace.
            e = Make(Expr.NewWithValues(e, FieldValues()), e.pos);
          }
          else
            return e;
        }
      }

      /// <summary>
      /// `a: 1, b: 2 }` after the opening brace.
      /// </summary>
      FSharpList<Tuple<string, Expression>> FieldValues()
      {
        // A trailing comma is allowed, and a `}` right away gives an empty list.
        return Separated("}", () =>
        {
          string name = Identifier();
          Expect(":");
          return Tuple.Create(name, Expression());
        });
      }

      Expression Primary()
      {
        var pos = Pos;
        var t = Peek();
        switch (t.Kind)
        {
          case TokenKind.Number:
            Next();
            return Make(NumberExpr(t.Number), pos);
          case TokenKind.String:
            Next();
            return Make(Expr.NewStringLiteral(t.Text), pos);
          case TokenKind.InterpolatedString:
          {
            Next();
            // The template names each embedded expression by its index: "a ${x} b" is "a {0} b".
            var template = string.Concat(t.Pieces.Select((piece, i) => i == 0 ? piece : "{" + (i - 1) + "}" + piece));
            // Each embedded token list gets its own Cursor, starting at index 0. The Select is
            // lazy and runs when List enumerates it inside Make's argument, so it still runs
            // within Parse's try.
            var values = t.Embedded.Select(inner =>
            {
              var cursor = new Cursor(inner);
              var value = cursor.Expression();
              // Leftover tokens, as in `${a b}`, are rejected, not ignored.
              if (cursor.Peek().Kind != TokenKind.EndOfFile) throw cursor.Expected("'}' closing the interpolation");
              return value;
            });
            return Make(Expr.NewInterpolatedStringLiteral(template, List(values)), pos);
          }
          case TokenKind.Identifier:
          {
            Next();
            // Only a capitalized name directly followed by `{` starts a record literal, as in
            // `Point { x: 1 }`. A lowercase name stays a variable and leaves the brace for the
            // caller.
            if (Is("{") && char.IsUpper(t.Text[0]))
            {
              Next();
              return Make(Expr.NewRecordLiteral(new TypeReference(TypeReferenceId.NewTypeId(t.Text), pos), FieldValues()), pos);
            }
            return Make(Expr.NewVar(new Variable(t.Text, pos)), pos);
          }
        }
        // Keyword literals are tested after the kind switch, which has already handled number,
        // string and identifier tokens.
        if (Accept("true")) return Make(Expr.NewBoolLiteral(true), pos);
        if (Accept("false")) return Make(Expr.NewBoolLiteral(false), pos);
        if (Accept("null")) return Make(Expr.NullLiteral, pos);
        if (Accept("("))
        {
          var inner = Expression();
          Expect(")");
          return inner;
        }
        if (Accept("[")) return Make(Expr.NewListLiteral(Separated("]", Expression)), pos);
        if (Accept("{"))
        {
          // `{ a: 1 }` is an anonymous record; any other key makes a map literal.
          if (Peek().Kind == TokenKind.Identifier && Is(":", 1)) return Make(Expr.NewRecordConstructor(FieldValues()), pos);
          // `{ }` has no identifier after the brace, so it becomes an empty map literal, not an
          // empty record.
          return Make(Expr.NewMapLiteral(Separated("}", () =>
          {
            var key = Expression();
            Expect(":");
            return Tuple.Create(key, Expression());
          })), pos);
        }
        // Unlike Function, a lambda takes no name, no type parameters and no variadic parameter.
        if (Accept("fun"))
        {
          Expect("(");
          var parameters = Separated(")", () => Tuple.Create(Identifier(), Accept(":") ? Some(Type()) : null));
          var returnType = Accept(":") ? Some(Type()) : null;
          return Make(Expr.NewLambda(parameters, returnType, Block()), pos);
        }
        if (Accept("when"))
        {
          Expect("(");
          var subject = Expression();
          Expect(")");
          Expect("{");
          // Clauses are separated by commas up to `}`, as in `when (x) { 1 -> a, 2..5 -> b }`.
          return Make(Expr.NewWhenExpression(subject, Separated("}", WhenClause)), pos);
        }
        throw Expected("an expression");
      }

      WhenClause WhenClause()
      {
        var pattern = WhenPattern();
        var guard = Accept("if") ? Some(Expression()) : null;
        Expect("->");
        // A clause is a pattern, an optional `if` guard, `->`, then the result expression.
        return new AST.WhenClause(pattern, guard, Expression());
      }

      /// <summary>
      /// The tests run in order: string, regex, `is T`, `..n`, a name or `Enum.Member`, then an
      /// integer with an optional range. `3..7` is a range, `3.. -&gt;` an open-ended one, and
      /// `..5` an up-to range.
      /// </summary>
      WhenPattern WhenPattern()
      {
        var t = Peek();
        if (t.Kind == TokenKind.String) { Next(); return AST.WhenPattern.NewWhenStringLiteral(t.Text); }
        if (t.Kind == TokenKind.Regex) { Next(); return AST.WhenPattern.NewWhenRegex(t.Text); }
        if (Accept("is")) return AST.WhenPattern.NewWhenType(Type());
        if (Accept("..")) return AST.WhenPattern.NewWhenUpToRange(IntegerPattern());
        if (t.Kind == TokenKind.Identifier)
        {
          Next();
          return Accept(".") ? AST.WhenPattern.NewWhenMember(t.Text, Identifier()) : AST.WhenPattern.NewWhenVariable(t.Text);
        }
        var low = IntegerPattern();
        if (!Accept("..")) return AST.WhenPattern.NewWhenIntegerLiteral(low);
        // After `..`, a following `->`, `if` or `,` means no upper bound was written.
        if (Is("->") || Is("if") || Is(",")) return AST.WhenPattern.NewWhenFromRange(low);
        return AST.WhenPattern.NewWhenRange(low, IntegerPattern());
      }

      IntegerLiteralValue IntegerPattern()
      {
        bool negative = Accept("-");
        var t = Peek();
        if (t.Kind != TokenKind.Number || !NumberLiteralModule.isInteger(t.Number)) throw Expected("an integer pattern");
        Next();
        // The minus is applied to the literal itself with neg, keeping its kind, before
        // conversion.
        var number = negative ? NumberLiteralModule.neg(t.Number) : t.Number;
        // NumberExpr turns an integer kind into an IntegerLiteral, so this cast unwraps its value.
        return ((Expr.IntegerLiteral)NumberExpr(number)).item;
      }

      /// <summary>
      /// The lexer's number kinds map one to one onto the integer and real literal values.
      /// </summary>
      static Expr NumberExpr(NumberLiteral n)
      {
        // Tags 0 to 7 become integer literals and 8 an F32 real; any other tag takes the F64
        // branch.
        switch (n.Tag)
        {
          case 0: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewI8(((NumberLiteral.I8)n).item));
          case 1: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewI16(((NumberLiteral.I16)n).item));
          case 2: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewI32(((NumberLiteral.I32)n).item));
          case 3: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewI64(((NumberLiteral.I64)n).item));
          case 4: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewU8(((NumberLiteral.U8)n).item));
          case 5: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewU16(((NumberLiteral.U16)n).item));
          case 6: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewU32(((NumberLiteral.U32)n).item));
          case 7: return Expr.NewIntegerLiteral(IntegerLiteralValue.NewU64(((NumberLiteral.U64)n).item));
          case 8: return Expr.NewRealLiteral(RealLiteralValue.NewF32(((NumberLiteral.F32)n).item));
          default: return Expr.NewRealLiteral(RealLiteralValue.NewF64(((NumberLiteral.F64)n).item));
        }
      }
    }
  }
}
