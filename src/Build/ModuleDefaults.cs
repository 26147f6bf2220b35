/*
 * Shared build defaults: a no-position source location, the core module, and a static integer
 * counter.
 */
#nullable disable
namespace Build;

using DyScriptCompiler;
using static DyScriptCompiler.Module;

internal static class ModuleDefaults
{
  internal static readonly SourcePos DefaultPos = SourcePosModule.noPos;

  internal static readonly DyModule CoreModule = DyModuleModule.CoreModule;

  internal static int Counter;
}
