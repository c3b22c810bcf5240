using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ImmutableCollections
{
    [ProtoContract(IgnoreListHandling = true)]
    public interface IArrayImmutable<T> : IList<T>, ICollectionImmutable<T>
    {
        /// <summary>
        /// Every mutator returns a new array and leaves this instance unchanged.
        /// </summary>
        IArrayImmutable<T> Add(T value);
        IArrayImmutable<T> Insert(int index, T value);
        /// <summary>
        /// Replaces the item at a given index with a given value.
        /// </summary>
        /// <param name="index">The index of the item to replace</param>
        /// <param name="value">The new value</param>
        /// <returns>A new array with the item replaced.</returns>
        IArrayImmutable<T> Set(int index, T value);
        IArrayImmutable<T> Remove(T value);
        IArrayImmutable<T> RemoveAt(int index);
        /// <summary>
        /// Builds a new array by applying f to each item, keeping positions.
        /// </summary>
        IArrayImmutable<T2> Map<T2>(Func<T, T2> f);
    }
}
