using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  /// <summary>
  /// The command-line start: `DyScriptCompiler [-o OUTPUT] FILE...`. Every stage runs on the
  /// files; the module file is written only with -o. Errors go to stderr, one a line, with exit
  /// code 1.
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      FSharpOption<string> output = null;
      var sources = new List<(Stream, string)>();
      try
      {
        for (int i = 0; i < args.Length; i++)
        {
          if (args[i] == "-o" && i + 1 < args.Length)
            output = FSharpOption<string>.Some(args[++i]);
          else
            sources.Add((File.OpenRead(args[i]), args[i]));
        }
        if (sources.Count == 0)
        {
          Console.Error.WriteLine("usage: DyScriptCompiler [-o OUTPUT] FILE...");
          return 1;
        }
        var result = Compiler.Compile(new Compiler.CompilerInput(ListModule.OfSeq(sources), output, false, FSharpList<Compiler.CompilerModuleInput>.Empty));
        if (result.IsOk)
          return 0;
        foreach (var error in result.ErrorValue)
          Console.Error.WriteLine(error.source);
        return 1;
      }
      catch (Exception e)
      {
        // A file that cannot be opened, and the errors that a stage raises as exceptions.
        Console.Error.WriteLine(e.Message);
        return 1;
      }
      finally
      {
        foreach (var (stream, _) in sources)
          stream.Dispose();
      }
    }
  }
}
