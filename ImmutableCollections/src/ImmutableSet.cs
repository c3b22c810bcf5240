/*
 * Keeps a sorted set of comparable items in a persistent red-black tree, pairing each root with a
 * separately kept item count. Each change asks the tree for a new root and wraps it in a new set,
 * so the old set stays usable. Add and Remove report whether anything changed and adjust the count
 * only then. Union and symmetric difference are folds of Add and Remove starting from this set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace ImmutableCollections
{
    /// <summary>
    /// Immutable sets are red-black trees.
    /// They're immutable, so operations just create new objects.
    /// </summary>
    [ProtoContract(IgnoreListHandling = true)]
    public class ImmutableSet<T> : SetImmutableBase<T> where T : IComparable<T> 
    {
        public static readonly ISetImmutable<T> Empty = Make();

        [ProtoMember(1)]
        private readonly int _count;
        [ProtoMember(2)]
        private readonly RedBlackTree<T>.T _root;
        private static ISetImmutable<T> Make()
        {
            return new ImmutableSet<T>(RedBlackTree<T>.Empty.Instance, 0);
        }
        private static ISetImmutable<T> Make(RedBlackTree<T>.T root, int count)
        {
            return new ImmutableSet<T>(root, count);
        }
        /// <summary>
        /// Parameterless so the serializer can create an instance before filling the ProtoMember
        /// fields.
        /// </summary>
        private ImmutableSet() { }
        private ImmutableSet(RedBlackTree<T>.T root, int count)
        {
            _count = count;
            _root = root;
        }
        public override IEnumerator<T> GetEnumerator()
        {
            return new EnumeratorAdapter<RedBlackTree<T>.Node, T>(_root.GetEnumerator(), node => node.Key);
        }
        public override Tuple<ISetImmutable<T>, bool> Add(T item)
        {
            var newRoot = _root.Set(item);
            // The count only grows when the tree reports ItemAdded; adding 5 to {5} keeps the
            // count at 1.
            var wasItemAdded = newRoot.Item2 == RedBlackTree<T>.SetResult.ItemAdded;
            return Tuple.Create(Make(newRoot.Item1, wasItemAdded ? _count + 1 : _count), wasItemAdded);
        }
        public override Tuple<ISetImmutable<T>, bool> Remove(T item)
        {
            var newRoot = _root.Remove(item);
            return Tuple.Create(Make(newRoot.Item1, newRoot.Item2 ? _count - 1 : _count), newRoot.Item2);
        }
        public override ISetImmutable<T> UnionWith(IEnumerable<T> other)
        {
            return other.Aggregate(WeakThis, (s, x) => s.Add(x).Item1);
        }
        public override ISetImmutable<T> IntersectWith(IEnumerable<T> other)
        {
            // Another ImmutableSet is used as is; any other sequence is first copied into a set so
            // each lookup goes through the tree.
            var otherSet = other as ImmutableSet<T> ?? other.Aggregate(Empty, (s, x) => s.Add(x).Item1);
            return ExceptWith(this.Where(item => !otherSet.Contains(item)));
        }
        public override ISetImmutable<T> SymmetricExceptWith(IEnumerable<T> other)
        {
            // The other items are deduplicated first so a repeated item does not toggle twice:
            // {1,2} with [2,3,3] removes 2 and adds 3, giving {1,3}.
            return Empty.UnionWith(other).Aggregate(WeakThis, (s, x) => (s.Contains(x) ? s.Remove(x) : s.Add(x)).Item1);
        }
        public override int CompareTo(ISetImmutable<T> other)
        {
            // Smaller sets order first by count difference; with equal counts the first unequal
            // pair in enumeration order decides: {1,2} against {1,3} gives -1, and equal contents
            // give 0.
            return Count == other.Count
                ? ((this.Zip(other, Tuple.Create)).Select(t => t.Item1.CompareTo(t.Item2)).FirstOrDefault(c => c != 0))
                : Count - other.Count;
        }
        public override bool IsSupersetOf(IEnumerable<T> other)
        {
            return other.All(Contains);
        }
        public override bool IsProperSubsetOf(IEnumerable<T> other)
        {
            // The other sequence's distinct items are counted, so duplicates in it do not count twice.
            return IsSubsetOf(other) && Count != Empty.UnionWith(other).Count;
        }
        public override bool IsProperSupersetOf(IEnumerable<T> other)
        {
            return IsSupersetOf(other) && Count != Empty.UnionWith(other).Count;
        }
        public override bool Overlaps(IEnumerable<T> other)
        {
            var otherIsSet = other as ImmutableSet<T>;
            // When the other sequence is not an ImmutableSet, the lifted comparison with null is
            // false, so the other sequence is scanned against this tree.
            return Count < otherIsSet?.Count
                       ? this.Any(otherIsSet.Contains)
                       : other.Any(Contains);
        }
        public override bool SetEquals(IEnumerable<T> other)
        {
            return Equals(other) || IsSubsetOf(other) && IsSupersetOf(other);
        }
        public override bool Contains(T item)
        {
            return _root.ContainsKey(item);
        }
        public override void CopyTo(T[] array, int arrayIndex)
        {
            var outIndex = arrayIndex;
            // Items are written in sorted order from arrayIndex on, so the array needs room for
            // Count items there.
            foreach (var x in this)
                array[outIndex++] = x;
        }
        public override int Count
        {
            get { return _count; }
        }
        public override string ToString()
        {
            return "{" + String.Join(", ", this) + "}";
        }
        public int DebugTreeCount { get { return _root.Count; } }
        public int DebugTreeHeight { get { return _root.Height; } }
        public bool DebugTreeIsValid { get { return _root.TreeIsValid(); } }
        public float DebugFractionOfReusedMemoryIn(ImmutableSet<T> other)
        {
            // Counts tree nodes shared with the other set, relative to this set's item count: 3
            // shared of 4 gives 0.75.
            return 1f * _root.Nodes.Intersect(other._root.Nodes).Count() / _count;
        }

        /// <summary>
        /// Types the fold seed as ISetImmutable&lt;T&gt; so the accumulator matches what Add and
        /// Remove return.
        /// </summary>
        private ISetImmutable<T> WeakThis { get { return this; } }
    }
}
