using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace ImmutableCollections
{
    /// <summary>
    /// Immutable maps are red-black trees keyed by TK; every change returns a new map.
    /// </summary>
    [ProtoContract(IgnoreListHandling = true)]
    public class ImmutableMap<TK, TV> : IMapImmutable<TK, TV> where TK : IComparable<TK>
    {
        public static readonly IMapImmutable<TK, TV> Empty = new ImmutableMap<TK, TV>(RedBlackTree<TK, TV>.Empty.Instance, 0);

        [ProtoMember(1)]
        private readonly int _count;
        [ProtoMember(2)]
        private readonly RedBlackTree<TK, TV>.T _root;

        private ImmutableMap() { }
        private ImmutableMap(RedBlackTree<TK, TV>.T root, int count)
        {
            _root = root;
            _count = count;
        }

        /// <summary>
        /// A key already present throws the tree's ArgumentException.
        /// </summary>
        public IMapImmutable<TK, TV> Add(TK kx, TV x)
        {
            return new ImmutableMap<TK, TV>(_root.Add(kx, x), _count + 1);
        }

        public IMapImmutable<TK, TV> Set(TK kx, TV x)
        {
            var set = _root.Set(kx, x);
            return new ImmutableMap<TK, TV>(set.Item1, set.Item2 == RedBlackTree<TK, TV>.SetResult.ItemAdded ? _count + 1 : _count);
        }

        public Tuple<IMapImmutable<TK, TV>, bool> Remove(TK k)
        {
            var removed = _root.Remove(k);
            return Tuple.Create((IMapImmutable<TK, TV>)new ImmutableMap<TK, TV>(removed.Item1, removed.Item2 ? _count - 1 : _count), removed.Item2);
        }

        public IMapImmutable<TK, TV2> Map<TV2>(Func<TV, TV2> f)
        {
            return new ImmutableMap<TK, TV2>(_root.Map(f), _count);
        }

        /// <summary>
        /// Maps are equal when they hold the same keys with equal values.
        /// </summary>
        public bool Equals(IMapImmutable<TK, TV> other)
        {
            TV value;
            return other != null && Count == other.Count
                && this.All(kv => other.TryGetValue(kv.Key, out value) && EqualityComparer<TV>.Default.Equals(kv.Value, value));
        }

        public TV this[TK key]
        {
            get { return _root[key]; }
            set { throw new NotSupportedException(); }
        }

        public bool TryGetValue(TK key, out TV value)
        {
            return _root.TryGetValue(key, out value);
        }

        public bool ContainsKey(TK key)
        {
            return _root.ContainsKey(key);
        }

        public ICollection<TK> Keys
        {
            get { return _root.Nodes.Select(n => n.Element.Item1).ToArray(); }
        }

        public ICollection<TV> Values
        {
            get { return _root.Nodes.Select(n => n.Element.Item2).ToArray(); }
        }

        public int Count
        {
            get { return _count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public IEnumerator<KeyValuePair<TK, TV>> GetEnumerator()
        {
            return new EnumeratorAdapter<RedBlackTree<TK, TV>.Node, KeyValuePair<TK, TV>>(_root.GetEnumerator(),
                node => new KeyValuePair<TK, TV>(node.Element.Item1, node.Element.Item2));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Contains(KeyValuePair<TK, TV> item)
        {
            TV value;
            return TryGetValue(item.Key, out value) && EqualityComparer<TV>.Default.Equals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<TK, TV>[] array, int arrayIndex)
        {
            foreach (var kv in this)
                array[arrayIndex++] = kv;
        }

        public ICollectionImmutable<KeyValuePair<TK, TV>> CollectionAdd(KeyValuePair<TK, TV> item)
        {
            return Add(item.Key, item.Value);
        }

        /// <summary>
        /// Removes the pair only when the key holds that value.
        /// </summary>
        public Tuple<ICollectionImmutable<KeyValuePair<TK, TV>>, bool> CollectionRemove(KeyValuePair<TK, TV> item)
        {
            if (!Contains(item))
                return Tuple.Create((ICollectionImmutable<KeyValuePair<TK, TV>>)this, false);
            return Tuple.Create((ICollectionImmutable<KeyValuePair<TK, TV>>)Remove(item.Key).Item1, true);
        }

        void IDictionary<TK, TV>.Add(TK key, TV value)
        {
            throw new NotSupportedException();
        }

        bool IDictionary<TK, TV>.Remove(TK key)
        {
            throw new NotSupportedException();
        }

        void ICollection<KeyValuePair<TK, TV>>.Add(KeyValuePair<TK, TV> item)
        {
            throw new NotSupportedException();
        }

        bool ICollection<KeyValuePair<TK, TV>>.Remove(KeyValuePair<TK, TV> item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }
    }
}
