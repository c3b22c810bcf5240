using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ImmutableCollections
{
    /// <summary>
    /// The Immutable analog of .NET's <c>IDictionary[T]</c>
    /// </summary>
    /// <typeparam name="TK">Type of key</typeparam>
    /// <typeparam name="TV">Type of value</typeparam>
    [ProtoContract(IgnoreListHandling = true)]
    public interface IMapImmutable<TK, TV> : IDictionary<TK, TV>, ICollectionImmutable<KeyValuePair<TK, TV>>, IEquatable<IMapImmutable<TK, TV>>
    {
        /// <summary>
        /// Add and Set both return a new map; this instance is not changed.
        /// </summary>
        IMapImmutable<TK, TV> Add(TK kx, TV x);
        IMapImmutable<TK, TV> Set(TK kx, TV x);
        /// <summary>
        /// The flag reports whether the key was present and removed.
        /// </summary>
        Tuple<IMapImmutable<TK, TV>, bool> Remove(TK k);

        /// <summary>
        /// Values are transformed by f while keys stay the same.
        /// </summary>
        IMapImmutable<TK, TV2> Map<TV2>(Func<TV, TV2> f);
    }
}
