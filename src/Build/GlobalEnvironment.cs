using Microsoft.FSharp.Collections;

namespace Build;

internal static class GlobalEnvironment
{
    /// <summary>
    /// Shared starting context: empty variable and type maps, no type context, an empty name
    /// context, and the lambda, anonymous-record and temporary-variable counters starting at 1.
    /// </summary>
    internal static readonly DyScriptCompiler.Environment.Env DefaultEnvironment =
        new DyScriptCompiler.Environment.Env(
            MapModule.Empty<string, DyScriptCompiler.Environment.EnvVar>(),
            MapModule.Empty<string, DyScriptCompiler.Types.DynamicType>(),
            null,
            string.Empty,
            1,
            1,
            1);

    /// <summary>
    /// Mutable shared counter, unsynchronized across threads.
    /// </summary>
    internal static int Counter;
}
