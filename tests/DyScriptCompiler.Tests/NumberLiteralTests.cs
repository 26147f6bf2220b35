/*
 * Checks how each number literal kind prints, including the suffix of each wide kind.
 */
using DyScriptCompiler;
using Xunit;

namespace DyScriptCompiler.Tests
{
  public class NumberLiteralTests
  {
    [Fact]
    public void PrintsTheSuffixOfEachWideKind()
    {
      Assert.Equal("5", NumberLiteralModule.stringOfNumberLiteral(NumberLiteral.NewI32(5)));
      Assert.Equal("5L", NumberLiteralModule.stringOfNumberLiteral(NumberLiteral.NewI64(5)));
      Assert.Equal("5UL", NumberLiteralModule.stringOfNumberLiteral(NumberLiteral.NewU64(5)));
      // A 32-bit float prints with six decimals and an F suffix; the 64-bit form below has no
      // suffix.
      Assert.Equal("1.500000F", NumberLiteralModule.stringOfNumberLiteral(NumberLiteral.NewF32(1.5f)));
      Assert.Equal("1.500000", NumberLiteralModule.stringOfNumberLiteral(NumberLiteral.NewF64(1.5)));
    }
  }
}
