/*
 * Runs the whole compiler, both through its library call and through the command-line entry point.
 * Compile turns named source strings into UTF-8 streams and passes them, with any host modules, to
 * the compiler. Run calls Program.Main while capturing standard error, so tests check the exit
 * code and the message together. Several tests use the examples/hello.dy file or write into the
 * temp directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

namespace DyScriptCompiler.Tests
{
  public class EndToEndTests
  {
    /// <summary>
    /// Compiles with no host modules; a null output means no file is requested.
    /// </summary>
    internal static FSharpResult<Compiler.CompilerOutput, FSharpList<Compiler.CompilerError>> Compile(string output, params (string name, string source)[] files)
      => Compile(output, FSharpList<Compiler.CompilerModuleInput>.Empty, files);

    static FSharpResult<Compiler.CompilerOutput, FSharpList<Compiler.CompilerError>> Compile(string output, FSharpList<Compiler.CompilerModuleInput> externals, params (string name, string source)[] files)
    {
      var sources = ListModule.OfSeq(files.Select(f => ((Stream)new MemoryStream(Encoding.UTF8.GetBytes(f.source)), f.name)));
      // A null output becomes None, which the command-line test below shows writes nothing.
      return Compiler.Compile(new Compiler.CompilerInput(sources, output == null ? null : FSharpOption<string>.Some(output), false, externals));
    }

    static (int code, string error) Run(params string[] args)
    {
      var error = new StringWriter();
      // Console.Error is put back in the finally block, so a throwing Main cannot leave later
      // tests writing into this capture.
      var saved = Console.Error;
      Console.SetError(error);
      try { return (Program.Main(args), error.ToString()); }
      finally { Console.SetError(saved); }
    }

    /// <summary>
    /// The repository root is taken as the part of the working directory before "/tests/".
    /// </summary>
    static string Example => Path.Combine(Directory.GetCurrentDirectory().Split("/tests/")[0], "examples", "hello.dy");

    static string Temp(string name, string text = null)
    {
      var path = Path.Combine(Path.GetTempPath(), name);
      if (text != null) File.WriteAllText(path, text);
      return path;
    }

    [Fact]
    public void TheExampleCompilesToAModuleFile()
    {
      var output = Temp("hello.dybi");
      // Deleting first means the header check cannot pass on a file left by an earlier run.
      File.Delete(output);
      Assert.Equal((0, ""), Run(Example, "-o", output));
      Assert.Equal("DYBI", Encoding.ASCII.GetString(File.ReadAllBytes(output).Take(4).ToArray()));
    }

    [Fact]
    public void WithoutAnOutputNothingIsWritten()
    {
      // Running without -o must leave the number of files in the examples folder unchanged.
      var before = Directory.GetFiles(Path.GetDirectoryName(Example)).Length;
      Assert.Equal((0, ""), Run(Example));
      Assert.Equal(before, Directory.GetFiles(Path.GetDirectoryName(Example)).Length);
    }

    [Fact]
    public void FilesImportEachOtherAndTheBuiltinModules()
    {
      var result = Compile(null,
        ("main.dy", "import shapes; import { sqrt } from math; import regex;\nprintln(str(area(2, 3)) + str(sqrt(16.0)));"),
        ("shapes.dy", "module shapes; fun area(w: int, h: int): int { return w * h; }"));
      Assert.True(result.IsOk);
      Assert.Equal(new[] { "main", "shapes" }, result.ResultValue.modules.Keys);
    }

    [Theory]
    [InlineData("let a = @;", "lex.dy:1:9: unexpected character '@'")]
    [InlineData("let a: int = (1;", "syntax.dy:1:16: expected ')', found ';'")]
    [InlineData("let a: int = \"x\";", "Cannot assign value of type string to variable of type int32")]
    [InlineData("let b: int = nope;", "Variable nope not found")]
    public void EachStageReportsItsErrors(string source, string message)
    {
      // Lexer and parser messages begin with the file name, so the file is named to match the
      // expected text; the rest only need to match the end of the output.
      var name = message.StartsWith("lex") ? "lex.dy" : message.StartsWith("syntax") ? "syntax.dy" : "semantic.dy";
      var (code, error) = Run(Temp(name, source));
      Assert.Equal(1, code);
      Assert.EndsWith(message + System.Environment.NewLine, error);
    }

    [Fact]
    public void AnUnwritableOutputIsReported()
    {
      // The directory does not exist, so writing fails and the exception's message is printed with
      // exit code 1.
      var (code, error) = Run(Example, "-o", "/nonexistent/dir/hello.dybi");
      Assert.Equal(1, code);
      Assert.StartsWith("Could not find a part of the path", error);
    }

    [Fact]
    public void AHostModuleIsReachedAsCoreOrByImport()
    {
      // A host function from int32 to int32, used below to show both ways of reaching it.
      var member = new Module.DyModuleMember("twice", Types.DynamicType.NewFunc(new Types.FunType(FSharpList<Types.ConstrainedType>.Empty, ListModule.OfArray(new[] { Types.DynamicType.Int32 }), Types.DynamicType.Int32, false)), false, true, SourcePosModule.noPos);
      var host = new Module.DyModule("host", MapModule.Empty<string, Module.DyModuleTypeMember>(), MapModule.OfArray(new[] { Tuple.Create("twice", member) }), FSharpList<string>.Empty);
      // With asCore true the function is visible without an import; with false the source must
      // import host by name.
      FSharpList<Compiler.CompilerModuleInput> Externals(bool asCore) => ListModule.OfArray(new[] { new Compiler.CompilerModuleInput(host, asCore) });
      Assert.True(Compile(null, Externals(true), ("a.dy", "println(str(twice(2)));")).IsOk);
      Assert.True(Compile(null, Externals(false), ("b.dy", "import host; println(str(twice(2)));")).IsOk);
    }
  }
}
