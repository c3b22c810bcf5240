/*
 * Declares an immutable sequence read through Head and Tail, whose Add returns a new list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace ImmutableCollections
{
    [ProtoContract(IgnoreListHandling = true)]
    public interface IListImmutable<T> : IEnumerable<T>
    {
        IListImmutable<T> Add(T value);
        T Head { get; }
        IListImmutable<T> Tail { get; }
    }
}
