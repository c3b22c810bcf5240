using System;
using System.Collections;
using System.Collections.Generic;

namespace ImmutableCollections
{
    /// <summary>
    /// Enumerates the items of an inner enumerator mapped through a function, e.g. tree nodes to
    /// their values.
    /// </summary>
    public class EnumeratorAdapter<TIn, TOut> : IEnumerator<TOut>
    {
        private readonly IEnumerator<TIn> _inner;
        private readonly Func<TIn, TOut> _map;

        public EnumeratorAdapter(IEnumerator<TIn> inner, Func<TIn, TOut> map)
        {
            _inner = inner;
            _map = map;
        }

        public TOut Current { get { return _map(_inner.Current); } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            return _inner.MoveNext();
        }

        public void Reset()
        {
            _inner.Reset();
        }

        public void Dispose()
        {
            _inner.Dispose();
        }
    }
}
