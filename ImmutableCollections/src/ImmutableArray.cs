/*
 * An immutable list stored as a red-black tree keyed by position: each element's key is its index,
 * and a separate count holds the length. Each change builds a new instance on the tree that the
 * tree's Add, Remove, Set or Map returns, while the mutating IList members throw
 * NotSupportedException. Insert and RemoveAt renumber the elements after the affected position by
 * removing and re-adding their entries with shifted keys. The tree and the count are the two
 * protobuf members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
namespace ImmutableCollections {
  [ProtoContract (IgnoreListHandling = true)]
  public class ImmutableArray<T> : IArrayImmutable<T>, IList<T> {
    public IEnumerator<T> GetEnumerator () {
      return new EnumeratorAdapter<RedBlackTree<int, T>.Node, T> (_root.GetEnumerator(), node => node.Element.Item2);
    }

    IEnumerator IEnumerable.GetEnumerator () {
      return GetEnumerator ();
    }

    void ICollection<T>.Add(T item) {
      throw new NotSupportedException ();
    }

    public void Insert (int index, T item) {
      throw new NotSupportedException ();
    }

    public IArrayImmutable<T> Set (int index, T value) {
      return new ImmutableArray<T> (_root.Set (index, value).Item1, _count);
    }
    
    bool ICollection<T>.Remove(T item) {
      throw new NotSupportedException();
    }

    void IList<T>.RemoveAt(int index) {
      throw new NotSupportedException();
    }

    public IArrayImmutable<T2> Map<T2> (Func<T, T2> f) {
      return new ImmutableArray<T2> (_root.Map (f), _count);
    }

    public void Clear () {
      throw new NotSupportedException ();
    }

    public bool IsReadOnly { get { return true; } }

    public static readonly IArrayImmutable<T> Empty = new ImmutableArray<T> (RedBlackTree<int, T>.Empty.Instance, 0);

    IArrayImmutable<T> IArrayImmutable<T>.Insert (int index, T value) {
      if (index < 0 || _count < index)
        throw new ArgumentOutOfRangeException ();
      // shifts is a deferred query over the original _root, so both Aggregate calls below
      // enumerate the same entries even though newRoot changes between them.
      var shifts = _root.Nodes.Select (n => n.Element).Where (e => e.Item1 >= index);
      var newRoot = _root;
      // All shifted keys are removed before any is re-added, so an entry moved to key+1 never
      // collides with an entry still at that key. For example, inserting x at 1 into [a,b,c]
      // removes keys 1 and 2, adds b at 2 and c at 3, then adds x at 1.
      newRoot = shifts.Select (e => e.Item1).Aggregate (newRoot, (t, i) => t.Remove (i).Item1);
      newRoot = shifts.Aggregate (newRoot, (t, e) => t.Add (e.Item1 + 1, e.Item2));
      newRoot = newRoot.Add (index, value);
      return new ImmutableArray<T> (newRoot, _count + 1);
    }

    public IArrayImmutable<T> Remove (T value) {
      int i = IndexOf (value);
      if (i != -1)
        return ((IArrayImmutable<T>)this).RemoveAt (i);
      return this;
    }

    IArrayImmutable<T> IArrayImmutable<T>.RemoveAt (int index) {
      // Removing index 1 from [a,b,c] deletes key 1, then moves c from key 2 to key 1.
      var shifts = _root.Nodes.Select (n => n.Element).Where (e => e.Item1 > index);
      RedBlackTree<int, T>.T newRoot;
      newRoot = _root.Remove (index).Item1;
      newRoot = shifts.Select (e => e.Item1).Aggregate (newRoot, (t, i) => t.Remove (i).Item1);
      newRoot = shifts.Aggregate (newRoot, (t, e) => t.Add (e.Item1 - 1, e.Item2));
      return new ImmutableArray<T> (newRoot, _count - 1);
    }

    public IArrayImmutable<T> Add (T value) {
      // Keys run from 0 to _count-1, so _count is the next free position.
      return new ImmutableArray<T> (_root.Add (_count, value), _count + 1);
    }


    public bool Contains (T item) {
      return IndexOf (item) != -1;
    }

    public void CopyTo (T[] array, int arrayIndex) {
      int i = 0;
      foreach (var t in this)
        array [arrayIndex + i++] = t;
    }

    public int Count { get { return _count; } }

    public int IndexOf (T item) {
      var el = _root.Nodes.FirstOrDefault (node => object.Equals (node.Element.Item2, item));
      // A null node means nothing matched; otherwise the result is the key of the first matching
      // node that Nodes yields.
      return object.Equals (null, el) ? -1 : el.Element.Item1;
    }

    public T this[int index] {
      get { return _root [index]; }
      set { 
        throw new NotSupportedException ();
      }
    }

    private ImmutableArray () {
    }

    private ImmutableArray (RedBlackTree<int, T>.T root, int count) {
      _root = root;
      _count = count;
    }

    [ProtoMember (1)]
    private readonly RedBlackTree<int, T>.T _root;
    [ProtoMember (2)]
    private readonly int _count;

    public ICollectionImmutable<T> CollectionAdd(T item) {
      return new ImmutableArray<T> (_root.Add(_count, item), _count + 1);
    }

    /// <summary>
    /// The flag is true only when an element was removed; otherwise this instance is returned
    /// unchanged.
    /// </summary>
    public Tuple<ICollectionImmutable<T>, bool> CollectionRemove(T item) {
      int i = IndexOf (item);
      if (i != -1)
        return new Tuple<ICollectionImmutable<T>, bool> (((IArrayImmutable<T>)this).RemoveAt (i), true);

      return new Tuple<ICollectionImmutable<T>, bool> (this, false);
    }
  }
}
