/*
 * Sorts F# results into a pair of lists, one holding the Ok values and one holding the Error
 * values. GetResultSplitFolder builds a folder that adds one result to the matching list of the
 * accumulated pair. casesMap maps the inputs to results and folds back over them with that folder.
 * cases runs the same split on results that already exist.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace DyScriptCompiler
{
    using pResult = FSharpResult<FSharpResult<Exception, string[]>, Exception>;


    public static partial class ListAux
    {
        /// <summary>
        /// The folder is curried: it takes a result first, then the accumulator pair. An Ok value
        /// is put at the front of Item1 and an Error value at the front of Item2. The other list is
        /// passed on unchanged.
        /// </summary>
        internal static FSharpFunc<FSharpResult<a, b>, FSharpFunc<Tuple<FSharpList<a>, FSharpList<b>>, Tuple<FSharpList<a>, FSharpList<b>>>> GetResultSplitFolder<a, b>()
            => FuncConvert.FromFunc<FSharpResult<a, b>, Tuple<FSharpList<a>, FSharpList<b>>, Tuple<FSharpList<a>, FSharpList<b>>>(
                (t, u) =>
                    t.IsOk
                    ? new Tuple<FSharpList<a>, FSharpList<b>>(FSharpList<a>.Cons(t.ResultValue, u.Item1), u.Item2)
                    : new Tuple<FSharpList<a>, FSharpList<b>>(u.Item1, FSharpList<b>.Cons(t.ErrorValue, u.Item2))
            );
        /// <summary>
        /// Maps each element to a result, then splits the results as GetResultSplitFolder does,
        /// folding from the back so that both lists keep the input order.
        /// </summary>
        public static Tuple<FSharpList<T>, FSharpList<E>> casesMap<R, T, E>(FSharpFunc<R, FSharpResult<T, E>> f, FSharpList<R> ls)
            => ListModule.FoldBack(GetResultSplitFolder<T, E>(), ListModule.Map(f, ls), new Tuple<FSharpList<T>, FSharpList<E>>(FSharpList<T>.Empty, FSharpList<E>.Empty));
        /// <summary>
        /// It maps with the identity function, so for example [Ok 1; Error e; Ok 2] gives ([1; 2],
        /// [e]).
        /// </summary>
        public static Tuple<FSharpList<T>, FSharpList<E>> cases<T, E>(FSharpList<FSharpResult<T, E>> ls)
            => casesMap<FSharpResult<T, E>, T, E>(FuncConvert.FromFunc<FSharpResult<T, E>, FSharpResult<T, E>>(x => x), ls);

    }
}
