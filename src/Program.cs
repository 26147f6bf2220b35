using System;

namespace DyScriptCompiler
{
  /// <summary>
  /// The command-line start. Until Compiler.cs is in the build (../shared/PLAN.md, layer 8) it only
  /// prints its usage.
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      Console.Error.WriteLine("usage: DyScriptCompiler [-o OUTPUT] FILE...");
      return 1;
    }
  }
}
