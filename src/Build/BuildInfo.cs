/*
 * Holds values set once in the static constructor: the executing assembly's version, used as the
 * compiler version, and the header bytes that start every module file.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Build;

internal static class BuildInfo {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Version AssemblyVersion;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly byte[] HeaderBytes;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int InitState;

    static BuildInfo()
    {
        AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
        HeaderBytes = [.."DYBI"u8];
    }
}
