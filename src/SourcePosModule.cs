/*
 * Provides a shared placeholder source position and renders positions as text, choosing between
 * file:line:column and line:column depending on whether a file is attached.
 */
using System;
using Microsoft.FSharp.Core;

namespace DyScriptCompiler
{
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class SourcePosModule
  {
    public static SourcePos noPos { get; } = new SourcePos(0, 0, null);

    public static string toString(SourcePos pos)
    {
      var file = pos.File;
      if (file != null)
      {
        return PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>>, Unit, string, string, Tuple<string, int, int>>("%s:%d:%d")).Invoke(file.Value).Invoke(pos.Line).Invoke(pos.Column);
      }

      return PrintfModule.PrintFormatToStringThen<FSharpFunc<int, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<int, FSharpFunc<int, string>>, Unit, string, string, Tuple<int, int>>("%d:%d")).Invoke(pos.Line).Invoke(pos.Column);
    }
  }
}
