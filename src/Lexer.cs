/*
 * Turns one UTF-8 source stream into a flat token list that always ends with an EndOfFile token,
 * or into a LexerError carrying the first problem found. beginLexing reads the whole stream and
 * calls Tokenize, the main character loop, whose local helpers share the running index, line and
 * column. String literals go to LexString, which calls Tokenize again on each "${...}" hole,
 * starting at that hole's own line and column. Digit runs go to NumberOf, which picks a
 * NumberLiteral kind from the suffix. Problems are thrown as LexError and become an Error result
 * only in beginLexing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  /// <summary>
  /// F# module: turns a source stream into the token list that Parser.Parse reads. Whitespace and
  /// comments are dropped; every token keeps its 1-based position with the file name.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Lexer
  {
    /// <summary>
    /// Keyword and Identifier differ only in whether the word is in keywords.
    /// </summary>
    public enum TokenKind
    {
      Identifier,
      Keyword,
      TypeParameter,
      Symbol,
      Number,
      String,
      InterpolatedString,
      Regex,
      /// <summary>
      /// Tokenize appends exactly one EndOfFile to every range it lexes, including interpolation
      /// holes, so no token list is empty; LexString relies on this when it tests for a length of
      /// 1.
      /// </summary>
      EndOfFile
    }

    /// <summary>
    /// One token. Text is the identifier, keyword, symbol, type parameter name (without the
    /// quote), string value or regex source; Number is set for number tokens. An interpolated
    /// string holds its literal pieces in Pieces and the tokens of each embedded expression in
    /// Embedded, one piece more than expressions.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Token
    {
      /// <summary>
      /// Make passes null for number, pieces and embedded, so Number is set only on Number tokens,
      /// and Pieces and Embedded only on InterpolatedString tokens.
      /// </summary>
      public Token(TokenKind kind, string text, NumberLiteral number, FSharpList<string> pieces, FSharpList<FSharpList<Token>> embedded, SourcePos pos)
      {
        Kind = kind;
        Text = text;
        Number = number;
        Pieces = pieces;
        Embedded = embedded;
        Pos = pos;
      }

      public TokenKind Kind { get; }
      public string Text { get; }
      public NumberLiteral Number { get; }
      public FSharpList<string> Pieces { get; }
      public FSharpList<FSharpList<Token>> Embedded { get; }
      public SourcePos Pos { get; }

      /// <summary>
      /// The identifier foo prints as 'foo', the string hi as "hi", and the number 10L as '10L'. An
      /// interpolated string prints its joined literal pieces in single quotes.
      /// </summary>
      public override string ToString() => Kind == TokenKind.EndOfFile ? "end of file" : Kind == TokenKind.String ? "\"" + Text + "\"" : "'" + Text + "'";
    }

    /// <summary>
    /// The result of a successful run: the file name and the full token list.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LexerState
    {
      public LexerState(string fileName, FSharpList<Token> tokens)
      {
        this.fileName = fileName;
        this.tokens = tokens;
      }

      public string fileName { get; }
      public FSharpList<Token> tokens { get; }
    }

    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LexerError
    {
      public LexerError(string message) { this.message = message; }
      public string message { get; }
    }

    /// <summary>
    /// Checked only after a whole letter, digit and underscore run has been read, so "iffy" stays
    /// an identifier while "if" is a keyword. true, false and null come out as Keyword tokens.
    /// </summary>
    public static readonly FSharpSet<string> keywords = SetModule.OfSeq(new[]
    {
      "module", "import", "from", "as", "internal", "let", "var", "fun", "if", "else", "while", "for", "in",
      "return", "break", "continue", "record", "trait", "type", "enum", "keyof", "true", "false", "null",
      "when", "is", "with", "typeof"
    });

    /// <summary>
    /// Longest first, so that "?:" wins over "?" and "..." over "..".
    /// </summary>
    static readonly string[] symbols =
    {
      "...", "..", "?.", "?:", "->", "==", "!=", "<=", ">=", "&&", "||", "++", "--", "+=", "-=", "*=", "/=", "%=",
      "+", "-", "*", "/", "%", "<", ">", "=", "!", "#", "~", "?", ".", ",", ";", ":", "(", ")", "{", "}", "[", "]", "|", "&"
    };

    /// <summary>
    /// The message starts with the position text. beginLexing catches only this type, so any other
    /// exception passes through.
    /// </summary>
    sealed class LexError : Exception
    {
      public LexError(SourcePos pos, string message) : base(SourcePosModule.toString(pos) + ": " + message) { }
    }

    /// <summary>
    /// The using disposes the reader and, with it, the caller's stream. Reading happens outside the
    /// try, so read errors propagate; a LexError ends the run with no partial token list.
    /// </summary>
    public static FSharpResult<LexerState, LexerError> beginLexing(ValueTuple<Stream, string> source)
    {
      var (stream, fileName) = source;
      string text;
      using (var reader = new StreamReader(stream, Encoding.UTF8))
        text = reader.ReadToEnd();
      try
      {
        var tokens = Tokenize(text, 0, text.Length, 1, 1, FSharpOption<string>.Some(fileName));
        return FSharpResult<LexerState, LexerError>.NewOk(new LexerState(fileName, tokens));
      }
      catch (LexError e)
      {
        return FSharpResult<LexerState, LexerError>.NewError(new LexerError(e.Message));
      }
    }

    /// <summary>
    /// Tokenizes text[start..end), which begins at the given line and column; the list ends with
    /// an EndOfFile token.
    /// </summary>
    static FSharpList<Token> Tokenize(string text, int start, int end, int line, int column, FSharpOption<string> file)
    {
      // i, line and column are shared by the local functions below. Advance is the only way this
      // loop moves i, so line and column follow every character it consumes.
      var tokens = new List<Token>();
      int i = start;
      SourcePos Here() => new SourcePos(line, column, file);
      void Advance(int count)
      {
        for (int k = 0; k < count; k++, i++)
        {
          if (text[i] == '\n') { line++; column = 1; }
          else column++;
        }
      }
      Token Make(TokenKind kind, string value, SourcePos pos) => new Token(kind, value, null, null, null, pos);

      while (i < end)
      {
        char c = text[i];
        // Taken before the token is consumed, so each token and error carries the position of its
        // first character.
        var pos = Here();
        if (char.IsWhiteSpace(c))
          Advance(1);
        else if (c == '/' && i + 1 < end && text[i + 1] == '/')
        {
          while (i < end && text[i] != '\n') Advance(1);
        }
        else if (c == '/' && i + 1 < end && text[i + 1] == '*')
        {
          int close = text.IndexOf("*/", i + 2, end - i - 2, StringComparison.Ordinal);
          if (close < 0) throw new LexError(pos, "comment not closed before the end of the file");
          Advance(close + 2 - i);
        }
        else if (char.IsLetter(c) || c == '_')
        {
          // Starts with a letter or '_' and continues through letters, digits and '_';
          // char.IsLetter accepts any Unicode letter.
          int s = i;
          while (i < end && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) Advance(1);
          string word = text.Substring(s, i - s);
          tokens.Add(Make(keywords.Contains(word) ? TokenKind.Keyword : TokenKind.Identifier, word, pos));
        }
        else if (c == '\'' && i + 1 < end && (char.IsLetter(text[i + 1]) || text[i + 1] == '_'))
        {
          // The quote is skipped, so 'T yields Text "T", while the token keeps the quote's
          // position. A quote not followed by a letter or '_' matches no symbol and is rejected.
          Advance(1);
          int s = i;
          while (i < end && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) Advance(1);
          tokens.Add(Make(TokenKind.TypeParameter, text.Substring(s, i - s), pos));
        }
        else if (char.IsDigit(c))
        {
          int s = i;
          while (i < end && char.IsDigit(text[i])) Advance(1);
          bool real = false;
          // A fraction is read only when a digit follows the dot, so "1..5" lexes as 1, "..", 5
          // and "1.foo" as 1, ".", foo.
          if (i + 1 < end && text[i] == '.' && char.IsDigit(text[i + 1]))
          {
            real = true;
            Advance(1);
            while (i < end && char.IsDigit(text[i])) Advance(1);
          }
          string digits = text.Substring(s, i - s);
          string suffix = "";
          // Suffixes are case-sensitive: a lowercase "l" is not taken as a suffix and is then
          // rejected by the check below.
          foreach (var candidate in new[] { "UL", "L", "F" })
            if (string.CompareOrdinal(text, i, candidate, 0, candidate.Length) == 0 && i + candidate.Length <= end)
            {
              suffix = candidate;
              break;
            }
          Advance(suffix.Length);
          // "12px" fails at 'p'. "1.5L" passes this check and is rejected later by NumberOf.
          if (i < end && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
            throw new LexError(Here(), "unexpected character '" + text[i] + "' after a number");
          // Text keeps the suffix, as in "10L", while Number holds the parsed value.
          tokens.Add(new Token(TokenKind.Number, digits + suffix, NumberOf(digits, suffix, real, pos), null, null, pos));
        }
        else if (c == '"')
          tokens.Add(LexString(text, ref i, end, ref line, ref column, file, pos));
        else if (c == '/' && tokens.Count > 0 && tokens[tokens.Count - 1].Kind == TokenKind.Symbol && (tokens[tokens.Count - 1].Text == "{" || tokens[tokens.Count - 1].Text == ","))
        {
          // A regex literal stands only where a when-pattern starts, after "{" or ",", where a
          // division cannot.
          Advance(1);
          // Collects everything up to the next unescaped slash on the same line. Only "\/" becomes
          // "/"; other backslash pairs, such as \d, are kept as two characters.
          var sb = new StringBuilder();
          while (i < end && text[i] != '/' && text[i] != '\n')
          {
            if (text[i] == '\\' && i + 1 < end && text[i + 1] == '/') { sb.Append('/'); Advance(2); continue; }
            sb.Append(text[i]);
            Advance(1);
          }
          if (i >= end || text[i] != '/') throw new LexError(pos, "regex literal not closed");
          Advance(1);
          tokens.Add(Make(TokenKind.Regex, sb.ToString(), pos));
        }
        else
        {
          // The first match in array order wins, so "?:" is taken as one symbol rather than "?"
          // followed by ":".
          string symbol = null;
          foreach (var candidate in symbols)
            if (i + candidate.Length <= end && string.CompareOrdinal(text, i, candidate, 0, candidate.Length) == 0)
            {
              symbol = candidate;
              break;
            }
          // For example '@', '$' outside a string, or a lone quote.
          if (symbol == null) throw new LexError(pos, "unexpected character '" + c + "'");
          Advance(symbol.Length);
          tokens.Add(Make(TokenKind.Symbol, symbol, pos));
        }
      }
      // Positioned just past the last consumed character; for a hole, that is the hole's end.
      tokens.Add(Make(TokenKind.EndOfFile, "", Here()));
      return ListModule.OfSeq(tokens);
    }

    /// <summary>
    /// A plain string gives a String token. One with "${expr}" holes gives an InterpolatedString
    /// token whose embedded expressions are tokenized where they stand.
    /// </summary>
    static Token LexString(string text, ref int i, int end, ref int line, ref int column, FSharpOption<string> file, SourcePos pos)
    {
      // On entry i is at the opening quote; on return it is past the closing quote, and the
      // caller's line and column are updated through ref. A newline inside a string is an error,
      // so line never changes here.
      var pieces = new List<string>();
      var embedded = new List<FSharpList<Token>>();
      var sb = new StringBuilder();
      i++;
      column++;
      while (true)
      {
        if (i >= end || text[i] == '\n') throw new LexError(pos, "string not closed before the end of the line");
        char c = text[i];
        if (c == '"')
        {
          i++;
          column++;
          break;
        }
        if (c == '\\')
        {
          if (i + 1 >= end) throw new LexError(pos, "string not closed before the end of the file");
          char e = text[i + 1];
          // "\$" gives a literal '$', so writing "\${x}" produces the plain text ${x} instead of a
          // hole.
          string value = e switch { 'n' => "\n", 't' => "\t", 'r' => "\r", '0' => "\0", '\\' => "\\", '"' => "\"", '\'' => "'", '$' => "$", _ => null };
          // Reported at the backslash's position.
          if (value == null) throw new LexError(new SourcePos(line, column, file), "unknown escape '\\" + e + "'");
          sb.Append(value);
          i += 2;
          column += 2;
        }
        else if (c == '$' && i + 1 < end && text[i + 1] == '{')
        {
          // depth starts at 1 for "${" and counts every later '{' and '}'; k stops one past the
          // matching '}'. For "${x}" with '$' at i, s = i + 2, k ends at i + 4, and the inner
          // range holds only x.
          int depth = 1, s = i + 2, k = s;
          while (k < end && text[k] != '\n' && depth > 0)
          {
            if (text[k] == '{') depth++;
            else if (text[k] == '}') depth--;
            k++;
          }
          // A newline or the end of the range came before the matching brace.
          if (depth > 0) throw new LexError(new SourcePos(line, column, file), "interpolation not closed");
          // Inner columns start at column + 2, just after "${"; the line is unchanged because a
          // hole cannot contain a newline.
          var inner = Tokenize(text, s, k - 1, line, column + 2, file);
          // A hole with no tokens, such as "${}" or "${ }", is rejected.
          if (inner.Length == 1) throw new LexError(new SourcePos(line, column, file), "empty interpolation");
          // The literal text before each hole is stored even when it is empty, so after the final
          // add there is one more piece than there are holes. For example, "a${x}" gives the
          // pieces "a" and "".
          pieces.Add(sb.ToString());
          sb.Clear();
          embedded.Add(inner);
          // k - i spans "${", the hole's body and '}': 4 for "${x}".
          column += k - i;
          i = k;
        }
        else
        {
          sb.Append(c);
          i++;
          column++;
        }
      }
      pieces.Add(sb.ToString());
      if (embedded.Count == 0)
        return new Token(TokenKind.String, pieces[0], null, null, null, pos);
      // Text joins only the literal pieces; the text of the holes is not part of it.
      return new Token(TokenKind.InterpolatedString, string.Concat(pieces), null, ListModule.OfSeq(pieces), ListModule.OfSeq(embedded), pos);
    }

    /// <summary>
    /// No suffix gives I32 (F64 for a real), "L" I64, "UL" U64 and "F" F32, the suffixes that
    /// NumberLiteralModule prints; a value outside its kind's range is an error.
    /// </summary>
    static NumberLiteral NumberOf(string digits, string suffix, bool real, SourcePos pos)
    {
      // Invariant culture makes '.' the decimal point whatever the machine's locale.
      var inv = CultureInfo.InvariantCulture;
      // Accepts integer or real digits: "3F" and "2.5F" both become F32.
      if (suffix == "F")
        return NumberLiteral.NewF32(float.Parse(digits, inv));
      if (real && suffix == "")
        return NumberLiteral.NewF64(double.Parse(digits, inv));
      if (!real)
      {
        // NumberStyles.None allows digits only, and a minus sign is a separate symbol token. Too
        // large a value makes TryParse fail: "3000000000" exceeds 2147483647 and is rejected,
        // while "3000000000L" parses.
        if (suffix == "" && int.TryParse(digits, NumberStyles.None, inv, out int i32))
          return NumberLiteral.NewI32(i32);
        if (suffix == "L" && long.TryParse(digits, NumberStyles.None, inv, out long i64))
          return NumberLiteral.NewI64(i64);
        if (suffix == "UL" && ulong.TryParse(digits, NumberStyles.None, inv, out ulong u64))
          return NumberLiteral.NewU64(u64);
      }
      // Also reached by a real number with "L" or "UL", such as "1.5L".
      throw new LexError(pos, "number " + digits + suffix + " does not fit its kind");
    }
  }
}
