using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ImmutableCollections
{
    /// <summary>
    /// Base of the immutable sets: the mutators of ISet and ICollection throw, and the set algebra
    /// returns new sets.
    /// </summary>
    public abstract class SetImmutableBase<T> : ISetImmutable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        public abstract Tuple<ISetImmutable<T>, bool> Add(T item);
        public abstract Tuple<ISetImmutable<T>, bool> Remove(T item);
        public abstract ISetImmutable<T> UnionWith(IEnumerable<T> other);
        public abstract ISetImmutable<T> IntersectWith(IEnumerable<T> other);
        public abstract ISetImmutable<T> SymmetricExceptWith(IEnumerable<T> other);
        public abstract int CompareTo(ISetImmutable<T> other);
        public abstract bool IsSupersetOf(IEnumerable<T> other);
        public abstract bool IsProperSubsetOf(IEnumerable<T> other);
        public abstract bool IsProperSupersetOf(IEnumerable<T> other);
        public abstract bool Overlaps(IEnumerable<T> other);
        public abstract bool SetEquals(IEnumerable<T> other);
        public abstract bool Contains(T item);
        public abstract void CopyTo(T[] array, int arrayIndex);
        public abstract int Count { get; }

        public ISetImmutable<T> ExceptWith(IEnumerable<T> other)
        {
            ISetImmutable<T> result = this;
            return other.Aggregate(result, (s, x) => s.Remove(x).Item1);
        }

        public bool IsSubsetOf(IEnumerable<T> other)
        {
            return this.All(other.Contains);
        }

        public bool IsReadOnly { get { return true; } }

        public ICollectionImmutable<T> CollectionAdd(T item)
        {
            return Add(item).Item1;
        }

        public Tuple<ICollectionImmutable<T>, bool> CollectionRemove(T item)
        {
            var removed = Remove(item);
            return new Tuple<ICollectionImmutable<T>, bool>(removed.Item1, removed.Item2);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        bool ISet<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException();
        }

        void ICollection<T>.Clear()
        {
            throw new NotSupportedException();
        }

        void ISet<T>.UnionWith(IEnumerable<T> other)
        {
            throw new NotSupportedException();
        }

        void ISet<T>.IntersectWith(IEnumerable<T> other)
        {
            throw new NotSupportedException();
        }

        void ISet<T>.ExceptWith(IEnumerable<T> other)
        {
            throw new NotSupportedException();
        }

        void ISet<T>.SymmetricExceptWith(IEnumerable<T> other)
        {
            throw new NotSupportedException();
        }
    }
}
