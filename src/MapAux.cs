/*
 * Merges two immutable F# maps by folding the entries of one into the other.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler
{
    public static class MapAux
    {
       
        /// <summary>
        /// Map.Add replaces an existing key, so when both maps have a key, b's value wins.
        /// </summary>
        public static FSharpMap<K, V> union<K, V>(FSharpMap<K, V> a, FSharpMap<K, V> b)
            => MapModule.Fold(
                FuncConvert.FromFunc<FSharpMap<K, V>, K, V, FSharpMap<K, V>>((acc, key, value) =>
                    acc.Add(key, value)), a, b);

    }
}
