/*
 * Checks that declaration analysis turns a parsed program into a module, and that the core module
 * loads into an environment. Sources go through the parser tests' helper before analysis.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DyScriptCompiler.Tests
{
  public class DeclarationTests
  {
    /// <summary>
    /// Takes ResultValue directly, so a source that fails to parse throws here rather than failing
    /// an assertion.
    /// </summary>
    internal static AST.Program Parse(string source) => ParserTests.Parse(source).ResultValue;

    [Fact]
    public void AProgramGivesItsModuleMembersAndTypes()
    {
      // Green is given 5 and Blue, having no value, gets the next one, 6, as checked below.
      var module = DeclarationAnalysis.declarations(Parse(
        "module shapes; record P { x: int; var y: int; } enum C { Red, Green = 5, Blue } internal type A = int;" +
        "let origin: P = P { x: 1, y: 2 }; fun area(w: int, h: int): int { return w * h; } internal fun helper(a) { }")).ResultValue;
      Assert.Equal("shapes", module.name);
      // Map keys come back in sorted order, so A, C and P appear here whatever their order in the
      // source.
      Assert.Equal(new[] { "A", "C", "P" }, module.types.Keys);
      Assert.Equal(new[] { "area", "helper", "origin" }, module.members.Keys);
      var record = (Types.DynamicType.Record)module.types["P"].ty;
      Assert.Equal("shapes::P", record.Item.qualifiedName);
      // Only y is declared with var, which gives the pattern false for x and true for y.
      Assert.Equal(new[] { false, true }, record.Item.members.Select(m => m.Mutable));
      var colors = (Types.EnumContents.EnumPaired)((Types.DynamicType.Enum)module.types["C"].ty).Item.contents;
      Assert.Equal(new[] { ("Red", 0), ("Green", 5), ("Blue", 6) }, colors.item1.Select(t => (t.Item1, t.Item2)));
      Assert.False(module.types["A"].exported);
      Assert.False(module.members["helper"].exported);
      Assert.True(module.members["area"].exported);
    }

    [Fact]
    public void ExportedDeclarationsWithoutTypesAreErrors()
    {
      // Both declarations are exported by default and lack types, so both are reported, in source
      // order.
      var errors = DeclarationAnalysis.declarations(Parse("let a = 1;\nfun f(x) { }")).ErrorValue;
      Assert.Equal(new[] { "exported variable a is missing a type annotation", "function f with parameter x is missing a type annotation" }, errors.Select(e => e.message));
      Assert.Equal(2, errors.Last().pos.Line);
    }

    [Fact]
    public void TheCoreModuleLoadsItsFunctionsAndTypes()
    {
      var env = Environment.LoadModule(DyModuleModule.CoreModule, Environment.EmptyEnv);
      Assert.True(env.EnvVarTable.ContainsKey("println"));
      // Methods of built-in types appear in the variable table under a Type@method name.
      Assert.True(env.EnvVarTable.ContainsKey("List@length"));
      Assert.True(env.TypeTable.ContainsKey("Range"));
      var next = DyModuleModule.CoreModule.members["RangeIterator@next"].ty;
      Assert.True(next.IsFunc);
    }
  }
}
