/*
 * Runs the lexer on in-memory sources named t.dy and checks token kinds, texts, positions and
 * error messages. Lex reduces a lexing result to either a token array or an error message.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static DyScriptCompiler.Lexer;

namespace DyScriptCompiler.Tests
{
  public class LexerTests
  {
    internal static LexResult Lex(string source)
    {
      var result = beginLexing((new MemoryStream(Encoding.UTF8.GetBytes(source)), "t.dy"));
      // Exactly one of the two fields is set: tokens on success, the message on failure.
      return new LexResult(result.IsOk ? result.ResultValue.tokens.ToArray() : null, result.IsOk ? null : result.ErrorValue.message);
    }

    internal record LexResult(Token[] Tokens, string Error);

    /// <summary>
    /// Fails the test if lexing reported an error, so callers can index the tokens directly.
    /// </summary>
    static Token[] Tokens(string source)
    {
      var result = Lex(source);
      Assert.Null(result.Error);
      return result.Tokens;
    }

    [Fact]
    public void EachLiteralFormGivesItsToken()
    {
      var t = Tokens("5 5L 5UL 1.5F 2.5 \"a\\n\\\"b\" 'T when { /a+b/ } x_1 let");
      Assert.Equal(new[] { 2, 3, 7, 8, 9 }, t.Take(5).Select(x => x.Number.Tag));
      // The five number tokens come first; floats print with six decimals.
      Assert.Equal(new[] { "5", "5L", "5UL", "1.500000F", "2.500000" }, t.Take(5).Select(x => NumberLiteralModule.stringOfNumberLiteral(x.Number)));
      Assert.Equal((TokenKind.String, "a\n\"b"), (t[5].Kind, t[5].Text));
      Assert.Equal((TokenKind.TypeParameter, "T"), (t[6].Kind, t[6].Text));
      Assert.Equal((TokenKind.Regex, "a+b"), (t[9].Kind, t[9].Text));
      // Tokens 7 to 10 are when, the braces and the regex, so index 11 is x_1, then let, then the
      // end-of-file token.
      Assert.Equal(new[] { TokenKind.Identifier, TokenKind.Keyword, TokenKind.EndOfFile }, t.Skip(11).Select(x => x.Kind));
    }

    [Fact]
    public void InterpolatedStringsKeepPiecesAndEmbeddedTokens()
    {
      var t = Tokens("\"a ${x + 1} b\"")[0];
      Assert.Equal(TokenKind.InterpolatedString, t.Kind);
      Assert.Equal(new[] { "a ", " b" }, t.Pieces);
      // The embedded token list ends with an empty-text token, as the main stream does.
      Assert.Equal(new[] { "x", "+", "1", "" }, t.Embedded.Head.Select(x => x.Text));
      // Counting from the opening quote at column 1, x sits at column 6 of the line.
      Assert.Equal(6, t.Embedded.Head.Head.Pos.Column);
    }

    [Fact]
    public void PositionsFollowLinesAndSkipComments()
    {
      var t = Tokens("a // one\n  /* two\n */ b");
      Assert.Equal((1, 1), (t[0].Pos.Line, t[0].Pos.Column));
      Assert.Equal((3, 5), (t[1].Pos.Line, t[1].Pos.Column));
      Assert.Equal("t.dy:3:5", SourcePosModule.toString(t[1].Pos));
    }

    [Fact]
    public void OperatorsTakeTheLongestMatch()
    {
      var t = Tokens("a?:b a?.c d? 1..2 e.f g... ++h+i");
      // The trailing empty text is the end-of-file token.
      Assert.Equal(new[] { "a", "?:", "b", "a", "?.", "c", "d", "?", "1", "..", "2", "e", ".", "f", "g", "...", "++", "h", "+", "i", "" }, t.Select(x => x.Text));
    }

    [Theory]
    [InlineData("let a = @;", "t.dy:1:9: unexpected character '@'")]
    [InlineData("x\n\"open", "t.dy:2:1: string not closed")]
    [InlineData("/* open", "t.dy:1:1: comment not closed")]
    [InlineData("  3000000000", "t.dy:1:3: number 3000000000 does not fit its kind")]
    public void ErrorsNameTheirPosition(string source, string message)
    {
      // StartsWith is used because the message may carry more text after this prefix.
      Assert.StartsWith(message, Lex(source).Error);
    }
  }
}
