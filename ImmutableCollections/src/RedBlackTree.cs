/*
 * Implements an immutable red-black tree set of comparable keys. Each update builds new nodes
 * along the search path and shares the untouched subtrees with the old tree. Lookups walk down by
 * CompareTo until a node matches or the shared Empty leaf ends the search. Insertion through
 * AddAux or SetAux may leave a red node with a red child; a black ancestor repairs this with
 * BalanceLeft or BalanceRight, and Blackify recolors the root. Removal through RemoveAux and
 * RemoveMin reports whether a subtree lost a black level, and the Unbalanced helpers restore it on
 * the way up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace ImmutableCollections
{
	[ProtoContract]
	public static class RedBlackTree<TK> where TK : IComparable<TK>
	{
		[ProtoContract]
		public abstract class T
		{
			public abstract TK this[TK k] { get; }
			public abstract bool ContainsKey(TK k);
			public abstract bool TryGetValue(TK k, out TK x);
			/// <summary>
			/// Blackify turns a red root, which may still have a red child after AddAux, into
			/// black. A duplicate key throws from AddAux, and the caller's tree is left as it was.
			/// </summary>
			public T Add(TK kx) { return AddAux(kx).Blackify().Item1; }
			/// <summary>
			/// Unlike Add, an equal key is not an error: the stored key is swapped for kx, and the
			/// result says whether the tree grew or an item was replaced.
			/// </summary>
			public StructTuple<T, SetResult> Set(TK kx)
			{
				var setAux = SetAux(kx);
				return StructTuple.Create(setAux.Item1.Blackify().Item1, setAux.Item2);
			}
			/// <summary>
			/// Returns the new tree and whether k was found; when it is absent, RemoveAux hands
			/// back this same instance.
			/// </summary>
			public StructTuple<T, bool> Remove(TK k)
			{
				var removed = RemoveAux(k);
				return StructTuple.Create(removed.Item1, removed.Item3);
			}

			public abstract int Count { get; }
			public abstract int Height { get; }
			/// <summary>
			/// NbBlackNodes yields -1 when two paths disagree, so valid means no red node has a red
			/// child and every path holds the same number of black nodes.
			/// </summary>
			public bool TreeIsValid() { return AreRedNodesHavingBlackChildren() && !(NbBlackNodes() == -1); }
			public abstract bool AreRedNodesHavingBlackChildren();
			public abstract int NbBlackNodes();
			/// <summary>
			/// Lazy: no traversal starts until the sequence is enumerated, and each enumeration
			/// gets a fresh enumerator.
			/// </summary>
			public IEnumerable<Node> Nodes
			{
				get
				{
					var e = GetEnumerator();
					while (e.MoveNext()) { yield return e.Current; }
				}
			}
			public abstract IEnumerator<Node> GetEnumerator();

			/// <summary>
			/// Inserts without fixing the subtree's root color, so the result may be a red node
			/// with a red child for the parent black node or Blackify to repair.
			/// </summary>
			public abstract Node AddAux(TK key);
			public abstract StructTuple<Node, SetResult> SetAux(TK key);
			/// <summary>
			/// Result is (new subtree, black height dropped by one, key was found). When the key is
			/// absent the subtree itself comes back so callers can share it.
			/// </summary>
			public abstract StructTuple<T, bool, bool> RemoveAux(TK k);
			/// <summary>
			/// Returns the subtree with a black root, and true when the root was already black
			/// (Empty included); removal reads that flag as the subtree still being one black level
			/// short.
			/// </summary>
			public abstract StructTuple<T, bool> Blackify();
			public abstract bool ColorIsBlack();
		}

		[ProtoContract(IgnoreListHandling = true)]
		public sealed class Empty : T
		{
			private Empty() { }
			/// <summary>
			/// The private constructor keeps this the only Empty, and every leaf of every tree
			/// refers to it.
			/// </summary>
			public static readonly Empty Instance = new Empty();

			public override TK this[TK k] { get { throw new KeyNotFoundException(); } }
			public override bool ContainsKey(TK k) { return false; }
			public override bool TryGetValue(TK k, out TK x) { x = default(TK); return false; }

			public override int Count { get { return 0; } }
			public override int Height { get { return 0; } }
			/// <summary>
			/// An enumerator over Empty finds no Node to descend into, so its first MoveNext
			/// returns false.
			/// </summary>
			public override IEnumerator<Node> GetEnumerator() { return new Node.Enumerator(Instance); }
			/// <summary>
			/// Empty leaves count as one black node, so a lone black node with two Empty children
			/// reports 2.
			/// </summary>
			public override int NbBlackNodes() { return 1; }
			public override bool AreRedNodesHavingBlackChildren() { return true; }

			/// <summary>
			/// A new key always enters as a red leaf, which leaves black heights unchanged.
			/// </summary>
			public override Node AddAux(TK key) { return new RedNode(Instance, key, Instance); }
			public override StructTuple<Node, SetResult> SetAux(TK key) { return StructTuple.Create((Node)new RedNode(Instance, key, Instance), SetResult.ItemAdded); }
			public override StructTuple<T, bool, bool> RemoveAux(TK k) { return StructTuple.Create((T)this, false, false); }
			public override StructTuple<T, bool> Blackify() { return StructTuple.Create((T)this, true); }
			public override bool ColorIsBlack() { return true; }
		}

		[ProtoContract(IgnoreListHandling = true)]
		public abstract class Node : T
		{
			[ProtoMember(1)] public readonly TK Key;
			[ProtoMember(2)] public readonly T Left;
			[ProtoMember(3)] public readonly T Right;
			/// <summary>
			/// Removes the smallest key of a non-empty subtree and returns (new subtree, that key,
			/// black height dropped).
			/// </summary>
			public abstract StructTuple<T, TK, bool> RemoveMin();

			protected Node(T left, TK key, T right) { Key = key; Left = left; Right = right; }
			protected Node() { }

			/// <summary>
			/// Returns the stored key, which may be a different instance that only compares equal;
			/// if the path reaches Empty, KeyNotFoundException is thrown.
			/// </summary>
			public sealed override TK this[TK k]
			{
				get
				{
					int cmp = k.CompareTo(Key);
					if (cmp < 0) return Left[k];
					if (cmp > 0) return Right[k];
					return Key;
				}
			}
			public sealed override bool ContainsKey(TK k)
			{
				int cmp = k.CompareTo(Key);
				if (cmp < 0) return Left.ContainsKey(k);
				if (cmp > 0) return Right.ContainsKey(k);
				return true;
			}
			public sealed override bool TryGetValue(TK k, out TK x)
			{
				int cmp = k.CompareTo(Key);
				if (cmp < 0) return Left.TryGetValue(k, out x);
				if (cmp > 0) return Right.TryGetValue(k, out x);
				x = Key;
				return true;
			}

			public sealed override IEnumerator<Node> GetEnumerator() { return new Enumerator(this); }
			/// <summary>
			/// In-order traversal with an explicit stack of the leftmost path still to visit;
			/// Current is the stack top. For root 2 with children 1 and 3, the first MoveNext
			/// pushes 2 then 1; each later call pops the visited node and descends its right
			/// subtree, giving 1, 2, 3.
			/// </summary>
			[ProtoContract] public sealed class Enumerator : IEnumerator<Node>
			{
				[ProtoMember(1)] private bool _before;
				[ProtoMember(2)] private readonly T _root;
				readonly Stack<Node> _path = new Stack<Node>();
				public Enumerator(T root) { _root = root; Reset(); }
				private Enumerator() { }
				public void Dispose() { }
				public bool MoveNext() {
					if (_before) { _before = false; Descent(_root as Node); } 
					else { var p = _path.Pop(); Descent(p.Right as Node); }
					return _path.Count > 0;
				}
				/// <summary>
				/// Reset only clears the stack; the descent from the root waits for the next
				/// MoveNext.
				/// </summary>
				public void Reset() { _path.Clear(); _before = true; }
				public Node Current { get { return _path.Peek(); } }
				Object IEnumerator.Current { get { return Current; } }
				void Descent(Node current)
				{
					while (current != null) { _path.Push(current); current = current.Left as Node; }
				}
			}

			/// <summary>
			/// Count and Height recurse through the whole subtree, so each call costs time linear
			/// in its size.
			/// </summary>
			public sealed override int Count { get { return 1 + Left.Count + Right.Count; } }
			public sealed override int Height { get { return Math.Max(Left.Height, Right.Height) + 1; } }
			public override bool AreRedNodesHavingBlackChildren() { return Left.AreRedNodesHavingBlackChildren() && Right.AreRedNodesHavingBlackChildren(); }
			/// <summary>
			/// -1 marks an invalid subtree and propagates upward; otherwise both sides agree and
			/// that count is passed on, with the BlackNode override adding itself.
			/// </summary>
			public override int NbBlackNodes() { int l = Left.NbBlackNodes(), r = Right.NbBlackNodes(); return l == -1 || r == -1 || l != r ? -1 : l; }

			/// <summary>
			/// One shared exception instance, thrown by AddAux for a key already present.
			/// </summary>
			protected static readonly ArgumentException AlreadyAddedItem = new ArgumentException("An item with the same key has already been added.");
			/// <summary>
			/// Called with a black node's key x after its left subtree changed. If l is red with a
			/// red child, the three keys are rebuilt as a red node over two black ones. Example:
			/// black 3 whose new left is red 2 with red left child 1 becomes red 2 over black 1 and
			/// black 3.
			/// </summary>
			protected static Node BalanceLeft(Node l, TK x, T r)
			{
				if (l is BlackNode) return new BlackNode(l, x, r);
				T a, b, c;
				TK lowKey, midKey;
				Node ll = l.Left as Node, lr = l.Right as Node;
				if (ll is RedNode) { a = ll.Left; lowKey = ll.Key; b = ll.Right; midKey = l.Key; c = l.Right; }
				else if (lr is RedNode) { a = l.Left; lowKey = l.Key; b = lr.Left; midKey = lr.Key; c = lr.Right; }
				else return new BlackNode(l, x, r);
				return new RedNode(new BlackNode(a, lowKey, b), midKey, new BlackNode(c, x, r));
			}
			/// <summary>
			/// Mirror of BalanceLeft: a red r with a red child on either side is rebuilt as red
			/// midKey over a black node holding l and x and a black node holding the outer part.
			/// </summary>
			protected static Node BalanceRight(T l, TK x, Node r)
			{
				if (r is BlackNode) return new BlackNode(l, x, r);
				T b, c, d;
				TK midKey, highKey;
				Node rl = r.Left as Node, rr = r.Right as Node;
				if (rl is RedNode) { b = rl.Left; midKey = rl.Key; c = rl.Right; highKey = r.Key; d = r.Right; }
				else if (rr is RedNode) { b = r.Left; midKey = r.Key; c = rr.Left; highKey = rr.Key; d = rr.Right; }
				else return new BlackNode(l, x, r);
				return new RedNode(new BlackNode(l, x, b), midKey, new BlackNode(c, highKey, d));
			}
			/// <summary>
			/// Turns a rebalancing result into a RemoveAux triple marked as modified.
			/// </summary>
			protected static StructTuple<T, bool, bool> SignalModified(StructTuple<T, bool> t) { return StructTuple.Create(t.Item1, t.Item2, true); }
			/// <summary>
			/// Repairs a node whose right side lost a black level, leaving its left Node l one
			/// level taller. A red l rises as the black root, with its right child turned red and
			/// rebalanced, which restores full height. A black l is turned red and rebalanced, and
			/// the result stays short only when the node being repaired was black.
			/// </summary>
			protected static StructTuple<T, bool> UnbalancedLeft(bool isBlack, Node l, TK key, T right)
			{
				if (l is RedNode)
				{
					Node lr = (Node)l.Right;
					return StructTuple.Create((T)new BlackNode(l.Left, l.Key, BalanceLeft(new RedNode(lr.Left, lr.Key, lr.Right), key, right)), false);
				}
				return StructTuple.Create((T)BalanceLeft(new RedNode(l.Left, l.Key, l.Right), key, right), isBlack);
			}
			/// <summary>
			/// Mirror of UnbalancedLeft for a node whose left side lost a black level.
			/// </summary>
			protected static StructTuple<T, bool> UnbalancedRight(bool isBlack, T left, TK key, Node r)
			{
				if (r is RedNode)
				{
					Node rl = (Node)r.Left;
					return StructTuple.Create((T)new BlackNode(BalanceRight(left, key, new RedNode(rl.Left, rl.Key, rl.Right)), r.Key, r.Right), false);
				}
				else
				{
					return StructTuple.Create((T)BalanceRight(left, key, new RedNode(r.Left, r.Key, r.Right)), isBlack);
				}
			}
		}
	
		public enum SetResult { ItemAdded, ItemReplaced }
		[ProtoContract(IgnoreListHandling = true)]
		public sealed class RedNode : Node
		{
			public RedNode(T left, TK key, T right) : base(left, key, right) { }
			private RedNode() { }

			/// <summary>
			/// No balancing here: a red node may return with a red child, and the black parent's
			/// BalanceLeft or BalanceRight resolves it.
			/// </summary>
			public override Node AddAux(TK key)
			{
				int c = key.CompareTo(Key);
				if (c < 0) return new RedNode(Left.AddAux(key), Key, Right);
				if (c > 0) return new RedNode(Left, Key, Right.AddAux(key));
				throw AlreadyAddedItem;
			}
			public override StructTuple<Node, SetResult> SetAux(TK key)
			{
				int c = key.CompareTo(Key);
				if (c < 0) { var r = Left.SetAux(key); return StructTuple.Create((Node)new RedNode(r.Item1, Key, Right), r.Item2); }
				if (c > 0) { var r = Right.SetAux(key); return StructTuple.Create((Node)new RedNode(Left, Key, r.Item1), r.Item2); }
				// Equal key: the node keeps its place and color but holds the new key instance.
				return StructTuple.Create((Node)new RedNode(Left, key, Right), SetResult.ItemReplaced);
			}
			/// <summary>
			/// The (Node) casts rely on the black-height rule: the sibling of a side that lost a
			/// black level had at least one, so it is a Node.
			/// </summary>
			public override StructTuple<T, bool, bool> RemoveAux(TK k)
			{
				T l = Left; TK key = Key; T r = Right;
				int c = k.CompareTo(key);
				if (c < 0)
				{
					// Key not found below, so this node is returned unchanged and the old subtree
					// stays shared.
					var lr = l.RemoveAux(k); if (!lr.Item3) return StructTuple.Create((T)this, false, false);
					l = lr.Item1; if (!lr.Item2) return StructTuple.Create((T)new RedNode(l, key, r), false, true);
					return SignalModified(UnbalancedRight(false, l, key, (Node)r));
				}
				if (c > 0)
				{
					var rr = r.RemoveAux(k); if (!rr.Item3) return StructTuple.Create((T)this, false, false);
					r = rr.Item1; if (!rr.Item2) return StructTuple.Create((T)new RedNode(l, key, r), false, true);
					return SignalModified(UnbalancedLeft(false, (Node)l, key, r));
				}
				// A matching node with a right subtree takes that subtree's minimum as its key,
				// and RemoveMin takes the minimum out. Without a right subtree the left side
				// replaces the node, and dropping a red node changes no black height.
				if (r is Node)
				{
					var rm = ((Node)r).RemoveMin(); r = rm.Item1; key = rm.Item2;
					if (!rm.Item3) return StructTuple.Create((T)new RedNode(l, key, r), false, true);
					return SignalModified(UnbalancedLeft(false, (Node)l, key, r));
				}
				else { return StructTuple.Create(l, false, true); }
			}
			public override StructTuple<T, TK, bool> RemoveMin()
			{
				// A red node's left child is black or Empty, so no BlackNode means this node is
				// the minimum; its Right takes its place with no loss of black height.
				BlackNode l = Left as BlackNode; var key = Key;
				if (l == null) return StructTuple.Create(Right, key, false);
				var lr = l.RemoveMin();
				T l2 = lr.Item1; TK mink = lr.Item2;
				if (!lr.Item3) return StructTuple.Create((T)new RedNode(l2, key, Right), mink, false);
				var i = UnbalancedRight(false, l2, key, (Node)Right);
				return StructTuple.Create(i.Item1, mink, i.Item2);
			}
			public override bool AreRedNodesHavingBlackChildren() { return Left.ColorIsBlack() && Right.ColorIsBlack() && base.AreRedNodesHavingBlackChildren(); }
			/// <summary>
			/// Recoloring a red root to black adds a black level, so the flag is false and a
			/// removal that shrank is made up.
			/// </summary>
			public override StructTuple<T, bool> Blackify() { return StructTuple.Create((T)new BlackNode(Left, Key, Right), false); }
			public override bool ColorIsBlack() { return false; }
		}

		[ProtoContract(IgnoreListHandling = true)]
		public sealed class BlackNode : Node
		{
			public BlackNode(T left, TK key, T right) : base(left, key, right) { }
			private BlackNode() { }

			public override int NbBlackNodes() {
				int n = base.NbBlackNodes();
				return n == -1 ? -1 : n + 1; }
			public override Node AddAux(TK key)
			{
				int c = key.CompareTo(Key);
				// Only a black node rebalances on insert, absorbing a red-red pair just below it.
				if (c < 0) return BalanceLeft(Left.AddAux(key), Key, Right);
				if (c > 0) return BalanceRight(Left, Key, Right.AddAux(key));
				throw AlreadyAddedItem;
			}
			public override StructTuple<Node, SetResult> SetAux(TK key)
			{
				int c = key.CompareTo(Key);
				if (c < 0)
				{
					var r = Left.SetAux(key);
					// A new key may have left a red-red pair below, so rebalance; a replacement
					// keeps the shape and colors, so no rebalance is needed.
					if (r.Item2 != SetResult.ItemReplaced) return StructTuple.Create(BalanceLeft(r.Item1, Key, Right), SetResult.ItemAdded);
					return StructTuple.Create((Node)new BlackNode(r.Item1, Key, Right), SetResult.ItemReplaced);
				}
				if (c > 0)
				{
					var r = Right.SetAux(key);
					if (r.Item2 != SetResult.ItemReplaced) return StructTuple.Create(BalanceRight(Left, Key, r.Item1), SetResult.ItemAdded);
					return StructTuple.Create((Node)new BlackNode(Left, Key, r.Item1), SetResult.ItemReplaced);
				}
				return StructTuple.Create((Node)new BlackNode(Left, key, Right), SetResult.ItemReplaced);
			}
			public override StructTuple<T, bool, bool> RemoveAux(TK k)
			{
				T l = Left; TK key = Key; T r = Right;
				int c = k.CompareTo(key);
				if (c < 0)
				{
					var lr = l.RemoveAux(k); if (!lr.Item3) return StructTuple.Create((T)this, false, false);
					l = lr.Item1; if (!lr.Item2) return StructTuple.Create((T)new BlackNode(l, key, r), false, true);
					return SignalModified(UnbalancedRight(true, l, key, (Node)r));
				}
				if (c > 0)
				{
					var rr = r.RemoveAux(k); if (!rr.Item3) return StructTuple.Create((T)this, false, false);
					r = rr.Item1; if (!rr.Item2) return StructTuple.Create((T)new BlackNode(l, key, r), false, true);
					return SignalModified(UnbalancedLeft(true, (Node)l, key, r));
				}
				if (r is Node)
				{
					var rm = ((Node)r).RemoveMin(); r = rm.Item1; key = rm.Item2;
					if (!rm.Item3) return StructTuple.Create((T)new BlackNode(l, key, r), false, true);
					return SignalModified(UnbalancedLeft(true, (Node)l, key, r));
				}
				else { return SignalModified(l.Blackify()); }
			}
			public override StructTuple<T, TK, bool> RemoveMin()
			{
				// With no left child, the black-height rule leaves the right side either Empty or
				// a single red node.
				Node l = Left as Node; Node right = Right as Node; TK key = Key;
				if (l == null)
				{
					// Removing a black leaf: the Empty that replaces it is one black level short.
					if (right == null) return StructTuple.Create((T)Empty.Instance, key, true);
					// The lone red right child is recolored black, so the height is kept.
					return StructTuple.Create((T)new BlackNode(right.Left, right.Key, right.Right), key, false);
				}
				var r = l.RemoveMin();
				T left = r.Item1; TK mink = r.Item2; bool shorter = r.Item3;
				if (!shorter) return StructTuple.Create((T)new BlackNode(left, key, Right), mink, false);
				var i = UnbalancedRight(true, left, key, (Node)Right);
				return StructTuple.Create(i.Item1, mink, i.Item2);
			}
			public override StructTuple<T, bool> Blackify() { return StructTuple.Create((T)this, true); }
			public override bool ColorIsBlack() { return true; }
		}
	}
}
