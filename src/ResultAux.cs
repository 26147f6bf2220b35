/*
 * Helpers that change an F# Result without the caller matching on its cases.
 */
namespace DyScriptCompiler
{
    using Microsoft.FSharp.Core;


    public static class ResultAux
    {
        /// <summary>
        /// m runs only on an Ok value; an Error is rebuilt under the new Ok type and m is never
        /// called.
        /// </summary>
        public static FSharpResult<T, E> augmentOk<S, T, E>(FSharpFunc<S, T> m, FSharpResult<S, E> result)
        {
            if (result.IsOk)
                return FSharpResult<T, E>.NewOk(m.Invoke(result.ResultValue));
            else
                return FSharpResult<T, E>.NewError(result.ErrorValue);
        }
        /// <summary>
        /// Ok x becomes Error x and Error e becomes Ok e, so swapping twice gives back the
        /// original.
        /// </summary>
        public static FSharpResult<E, T> swap<T, E>(FSharpResult<T, E> result)
        {
            if (result.IsOk)
                return FSharpResult<E, T>.NewError(result.ResultValue);
            else
                return FSharpResult<E, T>.NewOk(result.ErrorValue);
        }
    }
}
