/*
 * Runs the semantic checker on single parsed sources with no external modules, checking that valid
 * programs pass and invalid ones fail with exact messages. Most failures come back as
 * SemanticError values in the result, while reassigning a let surfaces as a thrown exception.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Xunit;

namespace DyScriptCompiler.Tests
{
  public class SemanticTests
  {
    /// <summary>
    /// Parses the source with DeclarationTests.Parse and checks it as the only tree, returning
    /// either the checked result or the list of errors.
    /// </summary>
    static Microsoft.FSharp.Core.FSharpResult<Semant.SemantResult, FSharpList<SemantErrors.SemanticError>> Check(string source)
      => Semant.semanticsWithExternalModules(ListModule.OfArray(new[] { DeclarationTests.Parse(source) }), FSharpList<Semant.SemantExternalModule>.Empty);

    [Fact]
    public void AProgramUsingEachConstructChecks()
    {
      // One program covers an import, an enum with an explicit value, a record with a method, a
      // trait, regex and range patterns in when, four kinds of for loop and a lambda.
      var result = Check(@"
import regex;
enum Color { Red, Green = 5, Blue }
record Counter { var count: int; fun bump(): int { return count + 1; } }
trait Named { name: string; }
record Person { name: string; }
fun classify(s: string): string { return when (s) { /^a+$/ -> ""as"", ""b"" -> ""bee"", _ -> ""other"" }; }
fun sign(n: int): int { return when (n) { 0 -> 0, 1..10 -> 1, 10.. -> 2, ..0 -> -1 }; }
let c: Counter = Counter { count: 0 };
let who: Named = Person { name: ""ann"" };
var total: int = 0;
for (var i = 0; i < 10; i++) { total = total + c.bump(); }
let words: List<string> = [""x"", ""y""];
for (w in words) { println(w.toUpper()); }
let m: Map<string, int> = { ""a"": 1 };
for (k, v in m) { println(k); }
for (r in 0..3) { println(str(r)); }
let twice: (int) -> int = fun (x: int): int { return x * 2; };
let col: Color = Color.Green;
if (total > 3 && len(words) == 2) { println(""big""); } else { println(""small""); }
while (total > 0) { total = total - 1; }
println(classify(""aaa"") + str(sign(-4)) + str(twice(2)) + who.name);");
      // On failure the assertion message joins every error message with semicolons.
      Assert.True(result.IsOk, result.IsOk ? "" : string.Join("; ", result.ErrorValue.Select(e => e.message)));
      var tree = result.ResultValue.trees.Single();
      Assert.Contains(tree.functions, f => f.name == "classify");
    }

    /// <summary>
    /// Several cases hide the unknown name in a when arm, a guard or an index to show those
    /// positions are checked; p != null || b does not narrow p, since b can be true while p is
    /// null.
    /// </summary>
    [Theory]
    [InlineData("let a: int = \"x\";", "Cannot assign value of type string to variable of type int32")]
    [InlineData("let b: int = 1 + nope;", "Variable nope not found")]
    [InlineData("let c: int = when (1) { 1 -> nope, _ -> 2 };", "Variable nope not found")]
    [InlineData("let d: int = when (1) { n if nope > 0 -> 1, _ -> 2 };", "Variable nope not found")]
    [InlineData("let l: List<int> = [1]; let e: int = l[nope];", "Variable nope not found")]
    [InlineData("record P { x: int; } fun f(p: P?, b: bool): int { if (p != null || b) { let y: int = p.x; } return 0; }", "Cannot access member 'x' of nullable type 'main::P'. Use the null-safe access operator (?.) to safely access nullable fields.")]
    public void ErrorsComeBackAsSemanticErrors(string source, string message)
    {
      // Single also fails when a source yields more than one error.
      Assert.Equal(message, Check(source).ErrorValue.Single().message);
    }

    [Fact]
    public void ANullableValueFitsANullablePlace()
    {
      // A nullable value can be assigned to, passed as or returned as a nullable of the same type.
      Assert.True(Check("let a: int? = 5; let b: int? = a; fun pass(d: f64?): f64? { return d; }").IsOk);
    }

    [Fact]
    public void AssigningToALetIsRefused()
    {
      // Unlike the theory's cases, this error is thrown as an Exception rather than returned in
      // the result.
      var e = Assert.Throws<Exception>(() => Check("let a: int = 1; a = 2;"));
      Assert.Equal("Illegal operation, cannot reassign to an immutable value", e.Message);
    }
  }
}
