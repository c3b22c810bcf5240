using System;
using System.Collections.Generic;
using System.Linq;

namespace ImmutableCollections
{
    /// <summary>
    /// Builds immutable collections from sequences.
    /// </summary>
    public static class Extensions
    {
        public static IArrayImmutable<T> ToArrayImmutable<T>(this IEnumerable<T> source)
        {
            return source.Aggregate(ImmutableArray<T>.Empty, (a, x) => a.Add(x));
        }

        /// <summary>
        /// A duplicate key throws ArgumentException, as Enumerable.ToDictionary does.
        /// </summary>
        public static IMapImmutable<TK, TV> ToDictionaryImmutable<T, TK, TV>(this IEnumerable<T> source, Func<T, TK> keySelector, Func<T, TV> valueSelector)
            where TK : IComparable<TK>
        {
            return source.Aggregate(ImmutableMap<TK, TV>.Empty, (m, x) => m.Add(keySelector(x), valueSelector(x)));
        }
    }
}
