using System.Collections.Generic;
using ProtoBuf;

namespace ImmutableCollections
{
    /// <summary>
    /// The Immutable analog of .NET's <c>ICollection[T]</c>
    /// </summary>
    /// <typeparam name="T">The type of element being stored in the collection</typeparam>
    [ProtoContract(IgnoreListHandling = true)]
    public interface ICollectionImmutable<T> : ICollection<T>
    {
        /// <summary>
        /// Returns a collection with the item added; this instance is not changed.
        /// </summary>
        ICollectionImmutable<T> CollectionAdd(T item);
        /// <summary>
        /// The flag reports whether the item was present and removed.
        /// </summary>
        System.Tuple<ICollectionImmutable<T>, bool> CollectionRemove(T item);
    }
}
