/*
 * Parses sources named t.dy and checks how statements, declarations, imports and when patterns
 * come out of the parser. Show prints expressions fully parenthesized, so the precedence tests
 * compare one string. Statement tests look only at the last top-level item, and declaration tests
 * at the first.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static DyScriptCompiler.AST;

namespace DyScriptCompiler.Tests
{
  public class ParserTests
  {
    /// <summary>
    /// Takes the lexer's ResultValue directly, so a source that fails to lex throws instead of
    /// giving a parse error.
    /// </summary>
    internal static Microsoft.FSharp.Core.FSharpResult<AST.Program, Parser.ParseError> Parse(string source)
    {
      var lexed = Lexer.beginLexing((new MemoryStream(Encoding.UTF8.GetBytes(source)), "t.dy"));
      return Parser.Parse(lexed.ResultValue);
    }

    static AST.Program ParseOk(string source)
    {
      var result = Parse(source);
      // The parser's message becomes the assertion text, so a failed parse shows why.
      Assert.True(result.IsOk, result.IsOk ? "" : result.ErrorValue.message);
      return result.ResultValue;
    }

    /// <summary>
    /// Throws if the last top-level item is a declaration rather than a statement.
    /// </summary>
    static Stat LastStat(string source) => ((TypeDeclOrStat.ProgramStat)ParseOk(source).program.Last()).Item.stat;

    /// <summary>
    /// Prints an expression fully parenthesized, to show how the parser grouped it.
    /// </summary>
    static string Show(Expression e)
    {
      switch (e.Syntax)
      {
        case Expr.Var v: return v.Item.var;
        case Expr.IntegerLiteral i: return IntegerLiteralValueModule.stringOfIntegerLiteralValue(i.Item);
        case Expr.BinaryOperation b: return "(" + Show(b.Item1) + " " + Operators.symbolOfBinaryOperator(b.Item2) + " " + Show(b.Item3) + ")";
        case Expr.Assignment a: return "(" + Show(a.Item1) + " " + Operators.symbolOfAssignmentOperator(a.Item2) + " " + Show(a.Item3) + ")";
        case Expr.UnaryPrefixOperation p: return "(" + Operators.symbolOfUnaryPrefixOperator(p.Item1) + Show(p.Item2) + ")";
        case Expr.UnaryPostfixOperation p: return "(" + Show(p.Item1) + Operators.symbolOfUnaryPostfixOperator(p.Item2) + ")";
        case Expr.FieldAccess f: return "(" + Show(f.Item1) + "." + f.Item2 + ")";
        case Expr.FunctionCall c: return Show(c.Item1) + "(" + string.Join(", ", c.Item2.Select(Show)) + ")";
        // Any other syntax prints as its case type name, so an unexpected grouping still gives
        // readable output.
        default: return e.Syntax.GetType().Name;
      }
    }

    [Theory]
    [InlineData("a = b += 1 + 2 * 3 - 4;", "(a = (b += ((1 + (2 * 3)) - 4)))")]
    [InlineData("a || b && c == d < e;", "(a || (b && (c == (d < e))))")]
    [InlineData("a ?: b ?: c || d;", "(a ?: (b ?: (c || d)))")]
    [InlineData("1 + 2 .. 3 * 4;", "((1 + 2) .. (3 * 4))")]
    [InlineData("-a.b(c)++ % #d;", "((-((a.b)(c)++)) % (#d))")]
    [InlineData("!x? - --y;", "((!(x?)) - (--y))")]
    public void PrecedenceAndAssociativity(string source, string grouped)
    {
      // Show reads only the syntax, so the expression is wrapped with noPos.
      Assert.Equal(grouped, Show(new Expression(((Stat.ExprStatement)LastStat(source)).Item, SourcePosModule.noPos)));
    }

    [Theory]
    [InlineData("let a: int, b = 1, 2;", Stat.Tags.LetDecl)]
    [InlineData("var x: int;", Stat.Tags.VarDecl)]
    [InlineData("fun f<'T>(a: int, rest...): int { return a; }", Stat.Tags.FunDecl)]
    [InlineData("if (a) { } else if (b) { } else { }", Stat.Tags.IfStatement)]
    [InlineData("if (let x = f(); x > 0) { }", Stat.Tags.IfLetStatement)]
    [InlineData("if (var x = f()) { }", Stat.Tags.IfVarStatement)]
    [InlineData("while (c) { break; continue; }", Stat.Tags.WhileStatement)]
    [InlineData("for (k, v in m) { }", Stat.Tags.ForStatement)]
    [InlineData("for (var i = 0; i < n; i++) { }", Stat.Tags.ForStepStatement)]
    [InlineData("return a, b;", Stat.Tags.ReturnStatement)]
    [InlineData("f(fun (x: int): int { return x; });", Stat.Tags.ExprStatement)]
    public void EachStatementFormGivesItsCase(string source, int tag)
    {
      Assert.Equal(tag, LastStat(source).Tag);
    }

    [Theory]
    [InlineData("record P<'T> { x: int; var y: int; z?: string; fun m(): int { return x; } }", 0)]
    [InlineData("internal type A = int | string;", 1)]
    [InlineData("trait T { x: int; fun m(): int; }", 2)]
    [InlineData("trait C = { a: int; } | (B & D) - E;", 3)]
    [InlineData("enum K = keyof P;", 4)]
    [InlineData("enum S { \"a\", \"b\" }", 5)]
    [InlineData("enum C { Red, Green = 5, Blue }", 6)]
    public void EachDeclarationFormGivesItsCase(string source, int tag)
    {
      // The prefix adds a module name and three import forms; the declaration under test then
      // becomes the first program item.
      var program = ParseOk("module m; import math; import { abs } from math; import regex as re; " + source);
      Assert.Equal(new[] { 0, 1, 2 }, program.imports.Select(i => i.Tag));
      var decl = ((TypeDeclOrStat.ProgramDecl)program.program.Head).Item.decl;
      Assert.Equal(tag, decl.Tag);
      // Only the internal alias must have a first part with tag 1; every other case compares 0
      // with 0.
      Assert.Equal(source.StartsWith("internal") ? 1 : 0, decl.Tag switch { 1 => ((TyDecl.TypeAliasDecl)decl).Item1.Tag, _ => 0 });
    }

    [Fact]
    public void WhenPatternsGiveTheirCases()
    {
      var when = (Expr.WhenExpression)((Stat.ExprStatement)LastStat(
        "when (e) { 1 -> a, 2..5 -> b, ..1 -> c, 9.. -> d, is T -> e, \"s\" -> f, /re/ -> g, C.Red -> h, n if n > 0 -> i, _ -> j };")).Item;
      // The guarded pattern n and the wildcard _ share tag 2; only the guard, checked next at
      // index 8, sets them apart.
      Assert.Equal(new[] { 0, 3, 4, 5, 6, 1, 8, 7, 2, 2 }, when.Item2.Select(c => c.pattern.Tag));
      Assert.NotNull(when.Item2.ElementAt(8).guard);
    }

    [Fact]
    public void ParsesTheExample()
    {
      var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
      while (!Directory.Exists(Path.Combine(dir.FullName, "examples"))) dir = dir.Parent;
      var program = ParseOk(File.ReadAllText(Path.Combine(dir.FullName, "examples", "hello.dy")));
      // The first four items are declarations and the fifth a statement.
      Assert.Equal(new[] { 0, 0, 0, 0, 1 }, program.program.Take(5).Select(item => item.Tag));
    }

    [Fact]
    public void ASyntaxErrorNamesTheTokenAndPosition()
    {
      var result = Parse("let a = 1;\nlet b = (2;");
      Assert.Equal("t.dy:2:11: expected ')', found ';'", result.ErrorValue.message);
    }
  }
}
