/*
 * Compiles small DyScript sources with EndToEndTests.Compile and checks what the emitter produced
 * for the main module: the instruction list of module_e@main, record field layouts, and the bytes
 * of a written .dybi file. Most tests render instructions with ToString and compare exact
 * sequences or positions, so they depend on both instruction order and text form. The file test
 * reads the binary back field by field with ReadString32, so its reads must follow the order the
 * writer produces them in.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static DyScriptCompiler.InstructionSet;

namespace DyScriptCompiler.Tests
{
  public class EmitterTests
  {
    /// <summary>
    /// Module variable x takes slot 0, and the record declaration emits no instructions, so x's
    /// initialization starts at index 0.
    /// </summary>
    const string Program = "record P { x: int; y: f64; }\nvar x: int = 1;\nx = x + 2;\nwhile (x < 10) { x = x + 1; }\nprintln(str(x));\n";

    /// <summary>
    /// Compiles the source as file e.dy, passing null as the output path, and takes the emitted
    /// module named main.
    /// </summary>
    static Emitter.EmitModule Emit(string source) => EndToEndTests.Compile(null, ("e.dy", source)).ResultValue.modules["main"];

    [Fact]
    public void TheMainFunctionHoldsTheStatementsInstructions()
    {
      var main = Emit(Program).Functions.Single(f => f.name == "module_e@main");
      var code = main.code.Select(i => i.ToString()).ToArray();
      Assert.Equal(new[] { "PushInt32 1", "StoreModule 0", "LoadModule 0", "PushInt32 2", "Add", "StoreModule 0" }, code.Take(6));
      // Jump offsets fit counting from the jump's own index: JmpIfFalse at 9 plus 6 reaches 15,
      // just past the back jump at 14, and 14 minus 8 reaches 6, two before Lt, where the loop
      // condition is evaluated again.
      Assert.Equal(new[] { "Lt", "JmpIfFalse 6s" }, code.Skip(8).Take(2));
      Assert.Equal("Jmp -8s", code[14]);
      // The 1y operand is a signed byte, which the file test reads back with ReadSByte; each call
      // here passes one argument.
      Assert.Equal(new[] { "CallDirect (1y, \"core::str\")", "CallDirect (1y, \"core::println\")" }, code.Skip(16).Take(2));
    }

    [Fact]
    public void ARecordsFieldsAreLaidOutInOrder()
    {
      var record = Emit(Program).Types.Single(t => t.Name == "P");
      Assert.True(record.IsRecord);
      // Fields keep declaration order and each starts where the previous one ends: x sits at 0
      // with size 4, so y begins at 4 with size 8, with no padding to align the f64.
      Assert.Equal(new[] { ("x", 0, 4), ("y", 4, 8) }, record.Fields.Select(f => (f.Name, (int)f.Offset, (int)f.Size)));
    }

    [Fact]
    public void TheModuleFileStartsWithItsHeaderAndTables()
    {
      var path = Path.Combine(Path.GetTempPath(), "emitter-test.dybi");
      // "a" is printed twice so the constant table can show that a repeated string is stored once.
      Assert.True(EndToEndTests.Compile(path, ("e.dy", "println(\"a\"); println(\"a\"); println(\"b\");")).IsOk);
      using var reader = new BinaryReader(File.OpenRead(path), Encoding.UTF8);
      Assert.Equal("DYBI", Encoding.ASCII.GetString(reader.ReadBytes(4)));
      Assert.Equal(1000, reader.ReadInt32());
      // These 16 bytes are skipped without checks.
      reader.ReadBytes(16);
      Assert.Equal("main", reader.ReadString32());
      Assert.Equal(1, reader.ReadInt32());
      Assert.Equal("main", reader.ReadString32());
      Assert.Equal(3, reader.ReadInt32());
      // Each constant is a tag byte then a length-prefixed string, in order of first use, so six
      // uses give three entries.
      var constants = Enumerable.Range(0, 3).Select(_ => (reader.ReadByte(), reader.ReadString32())).ToArray();
      Assert.Equal(new[] { ((byte)10, "a"), ((byte)10, "core::println"), ((byte)10, "b") }, constants);
      Assert.Equal(0, reader.ReadInt32());
      Assert.Equal(0, reader.ReadInt32());
      Assert.Equal(0, reader.ReadInt32());
      Assert.Equal(1, reader.ReadInt32());
      Assert.Equal("module_e@main", reader.ReadString32());
      reader.ReadByte();
      // 7 fits three string pushes, three println calls and a final Ret.
      Assert.Equal(7, reader.ReadInt32());
      // An instruction is its tag byte followed by its operands; PushString stores constant index
      // 0 rather than the text.
      Assert.Equal((byte)Instruction.NewPushString("a").Tag, reader.ReadByte());
      Assert.Equal(0, reader.ReadInt32());
      Assert.Equal((byte)Instruction.NewCallDirect(1, "core::println").Tag, reader.ReadByte());
      // CallDirect writes its signed-byte operand, then constant index 1 for core::println.
      Assert.Equal((1, 1), (reader.ReadSByte(), reader.ReadInt32()));
      // The second print of "a" reuses constant 0.
      Assert.Equal((byte)Instruction.NewPushString("a").Tag, reader.ReadByte());
      Assert.Equal(0, reader.ReadInt32());
    }

    [Fact]
    public void ACallLeavesTheValuesItsFunctionReturns()
    {
      var main = Emit("let stock: Map<string, int> = { \"pen\": 3 };\nvar count: int = 0;\nfor (name, n in stock) { count = count + n; }\nprintln(str(count));\nstr(count);\n").Functions.Single(f => f.name == "module_e@main");
      var code = main.code.Select(i => i.ToString()).ToList();
      var current = code.IndexOf("CallDirect (1y, \"core::MapIterator@current\")");
      // current leaves name and n with n on top, so n is stored first, into local 1, and name then
      // into local 0.
      Assert.Equal(new[] { "StoreLocal 1uy", "StoreLocal 0uy" }, code.Skip(current + 1).Take(2));
      // The trailing str(count) is an expression statement, so its result is popped before Ret.
      Assert.Equal(new[] { "CallDirect (1y, \"core::println\")", "LoadModule 0", "CallDirect (1y, \"core::str\")", "Pop", "Ret" }, code.TakeLast(5));
    }

    [Fact]
    public void APostfixStepLeavesTheValueBeforeTheStep()
    {
      var main = Emit("var a: int = 1;\nvar b: int = a++;\nvar c: int = a--;\n").Functions.Single(f => f.name == "module_e@main");
      var code = main.code.Select(i => i.ToString()).ToArray();
      // Skips the two instructions that initialize a; Dup keeps the old value under the increment,
      // so with a = 1, a becomes 2 and the leftover 1 goes to b in slot 1.
      Assert.Equal(new[] { "LoadModule 0", "Dup", "PushInt32 1", "Add", "StoreModule 0", "StoreModule 1" }, code.Skip(2).Take(6));
      // Same shape with Sub; c in slot 2 gets a's value from before the decrement.
      Assert.Equal(new[] { "LoadModule 0", "Dup", "PushInt32 1", "Sub", "StoreModule 0", "StoreModule 2" }, code.Skip(8).Take(6));
    }

    [Fact]
    public void ATypeTestOnAUnionIsSettledOnlyWhenEveryMemberFits()
    {
      var main = Emit("type Wide = int | string | bool;\ntype Narrow = int | string;\nvar w: Wide = 1;\nvar n: Narrow = 1;\nprintln(str(w is Narrow));\nprintln(str(n is Wide));\n").Functions.Single(f => f.name == "module_e@main");
      var code = main.code.Select(i => i.ToString()).ToList();
      // When the tested value's type has a member outside the tested union, as bool is outside
      // Narrow, the test stays a runtime IsInstOf right after the load.
      Assert.StartsWith("IsInstOf", code[code.IndexOf("LoadModule 1") + 1]);
      // Both members of Narrow belong to Wide, so the test is replaced by the constant 1y, which
      // str then println consume.
      Assert.Equal("PushInt8 1y", code[code.LastIndexOf("CallDirect (1y, \"core::println\")") - 2]);
    }

    [Fact]
    public void ATypeTestWithABindingComputesItsValueOnce()
    {
      var main = Emit("type U = int | string;\nfun f(): U { return 3; }\nif (f() is int as n) { println(str(n)); }\n").Functions.Single(f => f.name == "module_e@main");
      // IsCall matches only the Call case, not the CallDirect used for core::str and
      // core::println, so a single Call means f() runs once for both the test and the binding.
      Assert.Single(main.code, i => i.IsCall);
    }

    [Fact]
    public void LambdasInRecordFieldsAreEmitted()
    {
      var functions = Emit("record P { n: int; }\nfun apply(f: (int) -> int, x: int): int { return f(x); }\nfun g(): int { let a = { n: apply(fun (x: int): int { return x; }, 1) }; let p: P = P { n: apply(fun (x: int): int { return x; }, 2) }; return a.n + p.n; }\n").Functions;
      Assert.Equal(2, functions.Count(f => f.name.Contains("_lambda@")));
    }

    [Fact]
    public void AListLiteralLongerThanItsCountByteIsRefused()
    {
      // 128 elements, 0 through 127, is one past the largest signed byte; the refusal is thrown
      // rather than returned.
      var source = "let xs: List<int> = [" + string.Join(", ", Enumerable.Range(0, 128)) + "];";
      Assert.Equal("List literal has too many elements", Assert.Throws<System.Exception>(() => Emit(source)).Message);
    }

    [Fact]
    public void AnUnwritablePathIsAnError()
    {
      // A failed write comes back as an Error result whose text names the path.
      var result = BinaryEmitter.write_to_file("/nonexistent/dir/x.dybi", "main", Microsoft.FSharp.Collections.MapModule.Empty<string, Emitter.EmitModule>());
      Assert.Contains("/nonexistent/dir/x.dybi", result.ErrorValue);
    }
  }

  static class BinaryReaderExtensions
  {
    /// <summary>
    /// Reads an int32 byte length and then that many UTF-8 bytes, unlike BinaryReader.ReadString's
    /// 7-bit encoded length.
    /// </summary>
    internal static string ReadString32(this BinaryReader reader) => Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
  }
}
