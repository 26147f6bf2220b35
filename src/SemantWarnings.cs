using Microsoft.FSharp.Core;

namespace DyScriptCompiler;

public static class SemantWarnings
{
    /// <summary>
    /// For ?. on a value whose type is not nullable, where a plain . does the same.
    /// </summary>
    public static string warn_variable_is_not_null_safe_call_not_needed(string name) => ExtraTopLevelOperators
        .PrintFormatToString(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string>(
            "Variable '%s' is not nullable. The null-safe access operator (?.) is not needed."))
        .Invoke(name);
}
