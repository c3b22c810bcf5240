using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ImmutableCollections
{
    /// <summary>
    /// The Immutable analog of .NET's <c>ISet[T]</c>
    /// </summary>
    ///
    /// <typeparam name="T">The type of element being stored in the set</typeparam>
    /// 
    /// <remarks>
    /// <para>While the Base set provides most methods, check ImmutableSet for the set that uses the RedBlackTree.</para>
    /// </remarks>
    [ProtoContract(IgnoreListHandling = true)]
    public interface ISetImmutable<T> : ISet<T>, IComparable<ISetImmutable<T>>, ICollectionImmutable<T>
    {
        /// <summary>
        /// Returns the resulting set plus whether the set actually changed; a duplicate add or a
        /// missing remove returns false.
        /// </summary>
        Tuple<ISetImmutable<T>, bool> Add(T item);
        Tuple<ISetImmutable<T>, bool> Remove(T item);
        /// <summary>
        /// Set algebra returns a new set instead of changing this one in place as ISet does.
        /// </summary>
        ISetImmutable<T> UnionWith(IEnumerable<T> other);
        ISetImmutable<T> IntersectWith(IEnumerable<T> other);
        ISetImmutable<T> ExceptWith(IEnumerable<T> other);
        ISetImmutable<T> SymmetricExceptWith(IEnumerable<T> other);
    }
}
