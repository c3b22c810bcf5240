/*
 * Implements a persistent red-black map ordered by TK's CompareTo: every update builds new nodes
 * along the search path, plus the siblings touched by rebalancing, and returns a new root while
 * the old tree stays usable. The abstract T has the shared Empty leaf, RedNode and BlackNode as
 * subclasses, and lookups and updates recurse through virtual calls until they reach Empty or a
 * matching key. Insertion goes through AddAux or SetAux, is rebalanced on the way up by
 * BalanceLeft and BalanceRight, and the public Add and Set then recolor the root black. Removal
 * goes through RemoveAux and RemoveMin, which report upward whether a black level was lost so that
 * UnbalancedLeft and UnbalancedRight can repair it. Nodes also carry protobuf-net attributes, an
 * in-order stack enumerator and checks of the color rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

namespace ImmutableCollections
{
    // Persistent Red-Black tree
    public static class RedBlackTree<TK, TV> where TK: IComparable<TK>
    {
        /// <summary>
        /// Reports whether Set inserted a new key or overwrote an existing one; BlackNode.SetAux
        /// uses it to skip rebalancing when only an element changed, since the tree shape is then
        /// the same.
        /// </summary>
        public enum SetResult
        {
            ItemAdded,
            ItemReplaced
        }

        /// <summary>
        /// Base of Empty, RedNode and BlackNode; a tree value is just a reference to its root, and
        /// node fields are readonly, so no node changes after construction.
        /// </summary>
        [ProtoContract]
        public abstract class T
        {
            // Lookup operations
            public abstract TV this[TK k] { get; }
            public abstract bool ContainsKey(TK k);
            /// <summary>
            /// On a miss the search ends at Empty, which sets x to default(TV) and returns false.
            /// </summary>
            public abstract bool TryGetValue(TK k, out TV x);

            // Sizing/counting
            public abstract int Count { get; }
            /// <summary>
            /// Counts nodes on the longest root-to-leaf path, with Empty as 0, so a single node has
            /// height 1; both Count and Height walk the whole tree on every call.
            /// </summary>
            public abstract int Height { get; }

            /// <summary>
            /// Builds a tree with the same keys, shape and colors but each value passed through f,
            /// so no rebalancing is needed; C# argument order makes f run in key order: left
            /// subtree, this node, then right subtree.
            /// </summary>
            public abstract RedBlackTree<TK, TV2>.T Map<TV2>(Func<TV, TV2> f);

            // Enumerable
            public abstract IEnumerator<Node> GetEnumerator();

            // Operations for adding an item
            public abstract Node AddAux(StructTuple<TK, TV> element);
            /// <summary>
            /// Inserts a new key and throws AlreadyAddedItem if it exists. AddAux may return a red
            /// root with a red child, and recoloring the root black removes that. Example: adding 1
            /// to B(R(2),3) makes the red 2 return R(R(1),2), BalanceLeft at 3 rotates it to
            /// R(B(1),2,B(3)), and Blackify yields B(B(1),2,B(3)).
            /// </summary>
            public T Add(TK kx, TV x)
            {
                return AddAux(StructTuple.Create(kx, x))
                    .Blackify()
                    .Item1;
            }

            // Operations for setting an item
            public abstract StructTuple<Node, SetResult> SetAux(StructTuple<TK, TV> element);
            /// <summary>
            /// Like Add, but an existing key has its whole stored element replaced, key included,
            /// and no exception is thrown; the SetResult from SetAux is passed through unchanged.
            /// </summary>
            public StructTuple<T, SetResult> Set(TK kx, TV x)
            {
                var setAux = SetAux(StructTuple.Create(kx, x));
                return StructTuple.Create(
                    setAux.Item1.Blackify().Item1,
                    setAux.Item2);
            }

            // Operations for deleting an item
            public abstract StructTuple<T, bool, bool> RemoveAux(TK k);
            public StructTuple<T, bool> Remove(TK k)
            {
                // RemoveAux returns (new subtree, black height dropped by one, key found); the
                // middle flag only matters inside the recursion. A missing key gives back this
                // same instance, because every level returns itself when the found flag is false.
                var a = RemoveAux(k);
                return StructTuple.Create(a.Item1, a.Item3);
            }

            /// <summary>
            /// Recolors the root black and reports in Item2 whether it was already black, with
            /// Empty counting as black. Removal reuses that flag as its lost-level signal.
            /// </summary>
            public abstract StructTuple<T, bool> Blackify();

            // Building helpers
            public abstract bool ColorIsBlack();

            /// <summary>
            /// Checks two color rules: no red node has a red child, and every path to an Empty
            /// passes the same number of black nodes. Key order and root color are not checked.
            /// </summary>
            public bool TreeIsValid()
            {
                return AreRedNodesHavingBlackChildren() && NbBlackNodes() != -1;
            }

            public abstract bool AreRedNodesHavingBlackChildren();
            /// <summary>
            /// Returns the black height counting Empty as one black leaf, or -1 once two sibling
            /// subtrees disagree; a lone black node gives 1 + 1 = 2, a lone red node gives 1.
            /// </summary>
            public abstract int NbBlackNodes();

            /// <summary>
            /// Lazily yields nodes in ascending key order; each enumeration of Nodes starts a fresh
            /// Enumerator.
            /// </summary>
            public IEnumerable<Node> Nodes
            {
                get
                {
                    var e = GetEnumerator();
                    while(e.MoveNext())
                        yield return e.Current;
                }
            }
        }

        /// <summary>
        /// IgnoreListHandling makes protobuf-net serialize these types as ordinary messages and not
        /// as collections. Empty is a stateless leaf shared through Instance: it stands for every
        /// missing child, counts as black and ends every recursive search.
        /// </summary>
        [ProtoContract(IgnoreListHandling = true)]
        public sealed class Empty : T
        {
            /// <summary>
            /// A key that reaches the leaf is absent, so the Node indexer ends here and throws for
            /// any missing key.
            /// </summary>
            public override TV this[TK k] => throw new KeyNotFoundException();
            public override bool ContainsKey(TK k)
            {
                return false;
            }
            public override bool TryGetValue(TK k, out TV x)
            {
                x = default(TV);
                return false;
            }

            public override int Count => 0;

            public override int Height => 0;

            public override RedBlackTree<TK, TV2>.T Map<TV2>(Func<TV, TV2> f)
            {
                // Returns the leaf of the target instantiation, so a mapped tree still ends in
                // that type's single Empty.
                return RedBlackTree<TK, TV2>.Empty.Instance;
            }

            public override IEnumerator<Node> GetEnumerator()
            {
                // The enumerator casts its root to Node, which gives null for Empty, so the first
                // MoveNext returns false.
                return new Node.Enumerator((T)Instance);
            }

            /// <summary>
            /// Single shared leaf; the private constructor lets no other instance be made from
            /// outside.
            /// </summary>
            public static readonly Empty Instance = new Empty();
            private Empty() { }

            public override int NbBlackNodes()
            {
                // Leaves count as one black node, so black heights start at 1 and not 0.
                return 1;
            }

            public override bool AreRedNodesHavingBlackChildren()
            {
                return true;
            }

            public override Node AddAux(StructTuple<TK, TV> element)
            {
                // A new key always enters as a red leaf, which leaves black heights unchanged; any
                // red-red pair this makes is fixed by BalanceLeft or BalanceRight in a black
                // ancestor, or by the final Blackify.
                return new RedNode(Instance, element, Instance);
            }

            public override StructTuple<Node, SetResult> SetAux(StructTuple<TK, TV> element)
            {
                // Reaching the leaf means the key was absent; ItemAdded starts here and is passed
                // upward.
                return StructTuple.Create<Node, SetResult>(new RedNode(Instance, element, Instance), SetResult.ItemAdded);
            }

            public override StructTuple<T, bool, bool> RemoveAux(TK k)
            {
                // Key not found: the third flag stays false, so every ancestor returns itself
                // unchanged.
                return StructTuple.Create<T, bool, bool>(this, false, false);
            }

            public override StructTuple<T, bool> Blackify()
            {
                // True tells a black parent whose slot this leaf fills that a black level is now
                // missing.
                return StructTuple.Create<T, bool>(this, true);
            }

            public override bool ColorIsBlack()
            {
                return true;
            }
        }

        /// <summary>
        /// Holds what red and black nodes share: the element with key and value, and two children
        /// that are Empty or nodes. Lookup, counting, enumeration and the rebalancing helpers live
        /// here; color-specific insert and remove live in the subclasses.
        /// </summary>
        [ProtoContract(IgnoreListHandling = true)]
        public abstract class Node : T
        {
            /// <summary>
            /// Created once and rethrown by both AddAux overrides whenever the key is already
            /// present.
            /// </summary>
            protected static readonly ArgumentException AlreadyAddedItem = new ArgumentException("An item with the same key has already been added.");

            [ProtoMember(1)]
            public readonly StructTuple<TK, TV> Element;
            [ProtoMember(2)]
            public readonly T Left;
            [ProtoMember(3)]
            public readonly T Right;

            /// <summary>
            /// Removes the smallest element of a non-empty subtree and returns (new subtree,
            /// removed element, black height dropped); RemoveAux uses it to pull up the successor
            /// when deleting a node that has a right child.
            /// </summary>
            public abstract StructTuple<T, StructTuple<TK, TV>, bool> RemoveMin();

            protected Node(T left, StructTuple<TK, TV> element, T right)
            {
                Element = element;
                Left = left;
                Right = right;
            }

            public sealed override TV this[TK k]
            {
                get
                {
                    // Follows one root-to-leaf path, so lookup cost grows with the tree height.
                    var comparison = k.CompareTo(Element.Item1);
                    if (comparison < 0)
                        return Left[k];
                    if (comparison > 0)
                        return Right[k];
                    return Element.Item2;
                }
            }

            public sealed override bool ContainsKey(TK k)
            {
                var comp = k.CompareTo(Element.Item1);
                if (comp < 0)
                    return Left.ContainsKey(k);
                return comp > 0 ? Right.ContainsKey(k) : true;
            }

            public sealed override bool TryGetValue(TK k, out TV x)
            {
                var comp = k.CompareTo(Element.Item1);
                if (comp < 0)
                    return Left.TryGetValue(k, out x);
                if (comp > 0)
                    return Right.TryGetValue(k, out x);
                x = Element.Item2;
                return true;
            }

            public sealed override IEnumerator<Node> GetEnumerator()
            {
                return new Enumerator((T)this);
            }

            public sealed override int Count { get { return 1 + Left.Count + Right.Count; } }

            public sealed override int Height { get { return Math.Max(Left.Height, Right.Height) + 1; } }

            public override bool AreRedNodesHavingBlackChildren()
            {
                // Only recurses; RedNode adds the check on its own children's colors before
                // calling this.
                return Left.AreRedNodesHavingBlackChildren() && Right.AreRedNodesHavingBlackChildren();
            }

            public override int NbBlackNodes()
            {
                var left = Left.NbBlackNodes();
                var right = Right.NbBlackNodes();
                if (left == -1)
                    return -1;
                if (right == -1)
                    return -1;
                // Unequal black heights on the two sides mark the subtree invalid, and -1 then
                // carries up to the root.
                return left == right ? left : -1;
            }

            // Used for protobuf
            protected Node() { }

            /// <summary>
            /// Builds a black node from l, x and r after an insertion on the left, fixing a red-red
            /// pair inside l. If l's left child is red, l = R(R(a,1,b),2,c) with x = 3 becomes
            /// R(B(a,1,b),2,B(c,3,r)). The result keeps the black height of the black node it
            /// replaces.
            /// </summary>
            protected static Node BalanceLeft(Node l, StructTuple<TK, TV> x, T r)
            {
                if (l is BlackNode) return new BlackNode(l, x, r);
                if (l.Left is RedNode)
                {
                    var lls = (RedNode) l.Left;
                    return new RedNode(new BlackNode(lls.Left, lls.Element, lls.Right), l.Element, new BlackNode(l.Right, x, r));
                }
                if (l.Right is RedNode)
                {
                    var lrs = (RedNode)l.Right;
                    // Left-right case: the red grandchild rises, so l = R(a,1,R(b,2,c)) with x = 3
                    // becomes R(B(a,1,b),2,B(c,3,r)).
                    return new RedNode(new BlackNode(l.Left, l.Element, lrs.Left), lrs.Element, new BlackNode(lrs.Right, x, r));
                }
                // l is red but has no red child, so a plain black parent is enough.
                return new BlackNode(l, x, r);
            }

            /// <summary>
            /// Mirror of BalanceLeft for an insertion on the right; r's left child is tested first,
            /// so x = 1 with r = R(R(b,2,c),3,d) becomes R(B(l,1,b),2,B(c,3,d)).
            /// </summary>
            protected static Node BalanceRight(T l, StructTuple<TK, TV> x, Node r)
            {
                if (r is BlackNode) return new BlackNode(l, x, r);
                if (r.Left is RedNode)
                {
                    var rls = (RedNode)r.Left;
                    return new RedNode(new BlackNode(l, x, rls.Left), rls.Element, new BlackNode(rls.Right, r.Element, r.Right));
                }
                if (r.Right is RedNode)
                {
                    var rrs = (RedNode)r.Right;
                    return new RedNode(new BlackNode(l, x, r.Left), r.Element, new BlackNode(rrs.Left, rrs.Element, rrs.Right));
                }
                return new BlackNode(l, x, r);
            }

            /// <summary>
            /// Turns a repair result (subtree, black height dropped) into RemoveAux's three-part
            /// result by marking the key as found.
            /// </summary>
            protected static StructTuple<T, bool, bool> SignalModified(StructTuple<T, bool> t)
            {
                return StructTuple.Create(t.Item1, t.Item2, true);
            }

            /// <summary>
            /// Repairs a node whose right subtree just lost a black level, given the intact left
            /// child l. If l is black, it is recolored red to lower the left side too, and
            /// BalanceLeft fixes any red pair this makes; the subtree stays one level short only
            /// when this node was black (isBlack), while a red node's level is restored by the
            /// black node BalanceLeft adds.
            /// </summary>
            protected static StructTuple<T, bool> UnbalancedLeft(bool isBlack, Node l, StructTuple<TK, TV> element, T right)
            {
                if (l is RedNode)
                {
                    // l's children have the black height the right side had before the loss, at
                    // least 2, so this cast never meets Empty; l's element becomes a black root
                    // and the shortage is fully repaired.
                    var lrn = (Node) l.Right;
                    return StructTuple.Create<T, bool>(
                        new BlackNode(l.Left, l.Element, Node.BalanceLeft(new RedNode(lrn.Left, lrn.Element, lrn.Right), element, right)), false);
                }
                return StructTuple.Create<T, bool>(
                    Node.BalanceLeft(new RedNode(l.Left, l.Element, l.Right), element, right), isBlack);

            }

            /// <summary>
            /// Mirror of UnbalancedLeft for a left subtree that lost a black level, with r the
            /// intact right child; when r is red its left child is recolored red and rebalanced
            /// with this node's element, and r's element becomes the black root.
            /// </summary>
            protected static StructTuple<T, bool> UnbalancedRight(bool isBlack, T left, StructTuple<TK, TV> element, Node r)
            {
                if (r is RedNode)
                {
                    var rln = (Node)r.Left;
                    return StructTuple.Create<T, bool>(
                        new BlackNode(Node.BalanceRight(left, element, new RedNode(rln.Left, rln.Element, rln.Right)), r.Element, r.Right), false);
                }
                return StructTuple.Create<T, bool>(
                    Node.BalanceRight(left, element, new RedNode(r.Left, r.Element, r.Right)), isBlack);
            }

            /// <summary>
            /// In-order iterator that keeps the not-yet-visited ancestors on a stack, so the tree
            /// needs no parent links.
            /// </summary>
            [ProtoContract]
            public sealed class Enumerator : IEnumerator<Node>
            {
                [ProtoMember(1)]
                private bool _before;
                [ProtoMember(2)]
                private readonly T _root;
                /// <summary>
                /// Top is always the current node; below it are ancestors whose elements come after
                /// it in key order.
                /// </summary>
                private readonly Stack<Node> _path = new Stack<Node>();

                public Enumerator(T root)
                {
                    _root = root;
                    Reset();
                }

                // Used for protobuf
                private Enumerator() { }

                public void Dispose()
                {
                }

                /// <summary>
                /// The first call pushes the leftmost path from the root, so the smallest key is on
                /// top. Later calls pop the current node and push the leftmost path of its right
                /// subtree. For B(B(1),2,B(3)) the stack goes [2,1], [2], [3], empty, yielding 1,
                /// 2, 3.
                /// </summary>
                public bool MoveNext()
                {
                    if (_before)
                    {
                        _before = false;
                        Descent(_root as Node);
                        return _path.Count != 0;
                    }
                    var cur = _path.Pop();
                    Descent(cur.Right as Node);
                    return _path.Count != 0;
                }

                /// <summary>
                /// Clears the stack and rearms the first-call branch so enumeration restarts at the
                /// smallest key; the constructor relies on it for initial state.
                /// </summary>
                public void Reset()
                {
                    _path.Clear();
                    _before = true;
                }

                public Node Current
                {
                    // Valid only after MoveNext returned true; Stack.Peek throws
                    // InvalidOperationException on an empty stack.
                    get { return _path.Peek(); }
                }

                object IEnumerator.Current
                {
                    get { return Current; }
                }
                
                /// <summary>
                /// Pushes current and each successive left child until that child is Empty, which
                /// the as-cast turns into null.
                /// </summary>
                void Descent(Node current)
                {
                    while(current != null)
                    {
                        _path.Push(current);
                        current = current.Left as Node;
                    }
                }
            }
        }

        /// <summary>
        /// Red nodes never rebalance themselves during insertion; they are rebuilt and any red-red
        /// pair is left to the black parent.
        /// </summary>
        [ProtoContract(IgnoreListHandling = true)]
        public sealed class RedNode : Node
        {
            public RedNode(T left, StructTuple<TK, TV> element, T right) : base(left, element, right) { }

            /// <summary>
            /// A red-red pair made here is allowed to surface, because the caller is a black node
            /// using BalanceLeft or BalanceRight, or the root that Blackify recolors.
            /// </summary>
            public override Node AddAux(StructTuple<TK, TV> element)
            {
                var comparison = element.Item1.CompareTo(Element.Item1);
                if (comparison < 0)
                    return new RedNode(Left.AddAux(element), Element, Right);
                if (comparison > 0)
                    return new RedNode(Left, Element, Right.AddAux(element));
                throw Node.AlreadyAddedItem;
            }

            /// <summary>
            /// Rebuilds the path with the new child and no balancing; a matched key keeps this node
            /// red and takes the new element.
            /// </summary>
            public override StructTuple<Node, SetResult> SetAux(StructTuple<TK, TV> element)
            {
                var comparison = element.Item1.CompareTo(Element.Item1);
                if (comparison < 0)
                {
                    var newLeft = Left.SetAux(element);
                    return StructTuple.Create<Node, SetResult>(
                        new RedNode(newLeft.Item1, Element, Right), newLeft.Item2);
                }
                if (comparison > 0)
                {
                    var newRight = Right.SetAux(element);
                    return StructTuple.Create<Node, SetResult>(
                        new RedNode(Left, Element, newRight.Item1), newRight.Item2);
                }
                return StructTuple.Create<Node, SetResult>(
                    new RedNode(Left, element, Right), SetResult.ItemReplaced);
            }

            /// <summary>
            /// Removal below a red node never shortens this subtree: when a child loses a level,
            /// the repair helpers get isBlack false and return a tree of the original black height.
            /// </summary>
            public override StructTuple<T, bool, bool> RemoveAux(TK k)
            {
                var l = Left;
                var x = Element;
                var r = Right;

                // The key is on the left
                var comparison = k.CompareTo(x.Item1);
                if (comparison < 0)
                {
                    // Remove the key from the left subtree
                    var rem = l.RemoveAux(k);
                    l = rem.Item1;
                    // If nothing was removed, return this tree as it is
                    if (!rem.Item3)
                        return StructTuple.Create<T, bool, bool>(this, false, false);
                    // If a black node was removed, pass the lost black level up
                    if (rem.Item2)
                        return Node.SignalModified(Node.UnbalancedRight(false, l, x, (Node) r));
                    // Otherwise rebuild the red node
                    return StructTuple.Create<T, bool, bool>(new RedNode(l, x, r), false, true);
                }
                if (comparison > 0)
                {
                    var rem = r.RemoveAux(k);
                    r = rem.Item1;
                    if (!rem.Item3)
                        return StructTuple.Create<T, bool, bool>(this, false, false);
                    if (rem.Item2)
                        return Node.SignalModified(Node.UnbalancedLeft(false, (Node) l, x, r));
                    return StructTuple.Create<T, bool, bool>(new RedNode(l, x, r), false, true);
                }
                // If there is a node on the right, its minimum takes this element's place
                if (r is Node)
                {
                    // The successor, the smallest key on the right, replaces this node's element,
                    // which keeps keys in order.
                    var rem = ((Node)r).RemoveMin();
                    r = rem.Item1;
                    x = rem.Item2;
                    // If no black level was lost, rebuild the red node
                    if (!rem.Item3)
                        return StructTuple.Create<T, bool, bool>(new RedNode(l, x, r), false, true);
                    return Node.SignalModified(Node.UnbalancedLeft(false, (Node) l, x, r));
                }
                // Otherwise the right side is empty
                return StructTuple.Create<T, bool, bool>(l, false, true);
            }

            public override StructTuple<T, StructTuple<TK, TV>, bool> RemoveMin()
            {
                // Children of a red node are black or Empty, so testing for BlackNode separates
                // the two cases.
                var left = Left as BlackNode;
                var element = Element;
                // If the left child is empty, this node is the minimum
                if (left == null)
                    return StructTuple.Create<T, StructTuple<TK, TV>, bool>(Right, element, false);
                var rem = left.RemoveMin();
                var newLeft = rem.Item1;
                var min = rem.Item2;
                if (!rem.Item3)
                {
                    return StructTuple.Create<T, StructTuple<TK, TV>, bool>(new RedNode(newLeft, element, Right), min, false);
                }
                // A lost level under a red node is always absorbed, so rebalanced.Item2 is false
                // here.
                var rebalanced = Node.UnbalancedRight(false, newLeft, element, (Node)Right);
                return StructTuple.Create<T, StructTuple<TK, TV>, bool>(rebalanced.Item1, min, rebalanced.Item2);
            }

            public override RedBlackTree<TK, TV2>.T Map<TV2>(Func<TV, TV2> f)
            {
                return new RedBlackTree<TK, TV2>.RedNode(
                    Left.Map(f),
                    StructTuple.Create(Element.Item1, f(Element.Item2)),
                    Right.Map(f));
            }

            public override bool AreRedNodesHavingBlackChildren()
            {
                // Empty counts as black, so a red node with two empty children passes.
                return Left.ColorIsBlack() && Right.ColorIsBlack() && base.AreRedNodesHavingBlackChildren();
            }

            public override StructTuple<T, bool> Blackify()
            {
                // False means the root was red, so recoloring adds one black level; during removal
                // that restores a lost one.
                return StructTuple.Create<T, bool>(new BlackNode(Left, Element, Right), false);
            }

            // Required for protobuf
            private RedNode() {}
            
            public override bool ColorIsBlack()
            {
                return false;
            }
        }

        /// <summary>
        /// Black nodes carry the rebalancing: insertion calls BalanceLeft and BalanceRight here,
        /// and removal below them can shorten the subtree by one black level.
        /// </summary>
        [ProtoContract(IgnoreListHandling = true)]
        public sealed class BlackNode : Node
        {
            public BlackNode(T left, StructTuple<TK, TV> element, T right) : base(left, element, right)
            {}

            public override RedBlackTree<TK, TV2>.T Map<TV2>(Func<TV, TV2> f)
            {
                return new RedBlackTree<TK, TV2>.BlackNode(
                    Left.Map(f),
                    StructTuple.Create(Element.Item1, f(Element.Item2)),
                    Right.Map(f));
            }

            /// <summary>
            /// Adds this node's own level to the children's common black height and keeps -1 for an
            /// invalid subtree.
            /// </summary>
            public override int NbBlackNodes()
            {
                var r = base.NbBlackNodes();
                return r == -1 ? -1 : r + 1;
            }

            /// <summary>
            /// After recursing into one side, the possibly red new child is rebalanced against this
            /// node's element and the untouched sibling.
            /// </summary>
            public override Node AddAux(StructTuple<TK, TV> element)
            {
                var comparison = element.Item1.CompareTo(Element.Item1);
                if (comparison < 0)
                    return Node.BalanceLeft(Left.AddAux(element), Element, Right);
                if (comparison > 0)
                    return Node.BalanceRight(Left, Element, Right.AddAux(element));
                throw Node.AlreadyAddedItem;
            }

            /// <summary>
            /// When only an element was replaced the child keeps its shape and colors, so this node
            /// is rebuilt without balancing; a new key is balanced exactly as in AddAux.
            /// </summary>
            public override StructTuple<Node, SetResult> SetAux(StructTuple<TK, TV> element)
            {
                var comparison = element.Item1.CompareTo(Element.Item1);
                if (comparison < 0)
                {
                    var newLeft = Left.SetAux(element);
                    if (newLeft.Item2 == SetResult.ItemReplaced)
                        return StructTuple.Create<Node, SetResult>(
                            new BlackNode(newLeft.Item1, Element, Right), SetResult.ItemReplaced);
                    return StructTuple.Create<Node, SetResult>(
                        Node.BalanceLeft(newLeft.Item1, Element, Right), SetResult.ItemAdded);
                }
                if (comparison > 0)
                {
                    var newRight = Right.SetAux(element);
                    if (newRight.Item2 == SetResult.ItemReplaced)
                        return StructTuple.Create<Node, SetResult>(
                            new BlackNode(Left, Element, newRight.Item1), SetResult.ItemReplaced);
                    return StructTuple.Create<Node, SetResult>(
                        Node.BalanceRight(Left, Element, newRight.Item1), SetResult.ItemAdded);
                }
                return StructTuple.Create<Node, SetResult>(
                    new BlackNode(Left, element, Right), SetResult.ItemReplaced);
            }

            /// <summary>
            /// Same contract as RedNode.RemoveAux, but a child's lost level is repaired with
            /// isBlack true, so the shortage may remain and the caller must repair in turn.
            /// </summary>
            public override StructTuple<T, bool, bool> RemoveAux(TK k)
            {
                var l = Left;
                var x = Element;
                var r = Right;
                
                // The key is on the left
                var comparison = k.CompareTo(x.Item1);
                if (comparison < 0)
                {
                    // Remove the key from the left subtree
                    var rem = l.RemoveAux(k);
                    l = rem.Item1;
                    // If nothing was removed, return this tree as it is
                    if (!rem.Item3)
                        return StructTuple.Create<T, bool, bool>(this, false, false);
                    // If a black node was removed, pass the lost black level up
                    if (rem.Item2)
                        return Node.SignalModified(Node.UnbalancedRight(true, l, x, (Node)r));
                    return StructTuple.Create<T, bool, bool>(new BlackNode(l, x, r), false, true);
                }
                if (comparison > 0)
                {
                    var rem = r.RemoveAux(k);
                    r = rem.Item1;
                    if (!rem.Item3)
                        return StructTuple.Create<T, bool, bool>(this, false, false);
                    if (rem.Item2)
                        return Node.SignalModified(Node.UnbalancedLeft(true, (Node) l, x, r));
                    return StructTuple.Create<T, bool, bool>(new BlackNode(l, x, r), false, true);
                }
                // If there is a right child, its minimum takes this element's place
                if (r is Node)
                {
                    // The lost-level flag from RemoveMin is only set when the right child was
                    // black, so the left child has black height at least 2 and the cast to Node
                    // holds.
                    var rem = ((Node)r).RemoveMin();
                    r = rem.Item1;
                    x = rem.Item2;
                    if (!rem.Item3)
                        return StructTuple.Create<T, bool, bool>(new BlackNode(l, x, r), false, true);
                    return Node.SignalModified(Node.UnbalancedLeft(true, (Node) l, x, r));
                }
                // Otherwise the right side is empty
                return Node.SignalModified(l.Blackify());
            }


            /// <summary>
            /// With no left child this node is the minimum: with no right child either, the subtree
            /// becomes Empty and loses a level; otherwise the right child, a single red node in a
            /// valid tree, is recolored black in its place so the height is kept.
            /// </summary>
            public override StructTuple<T, StructTuple<TK, TV>, bool> RemoveMin()
            {
                var leftN = Left as Node;
                var rightN = Right as Node;
                var element = Element;
                
                if (leftN == null)
                {
                    if (rightN == null)
                        return StructTuple.Create(Empty.Instance as T, element, true);
                    return StructTuple.Create(new BlackNode(rightN.Left, rightN.Element, rightN.Right) as T, element, false);
                }
                var removeMin = leftN.RemoveMin();
                var newLeft = removeMin.Item1;
                var min = removeMin.Item2;
                var unbalanced = removeMin.Item3;
                if (!unbalanced)
                    return StructTuple.Create(new BlackNode(newLeft, element, Right) as T, min, false);
                // The left side came back one level short, so it is repaired with the right
                // sibling; with isBlack true the shortage may remain and is reported upward.
                var rebalanced = Node.UnbalancedRight(true, newLeft, element, (Node)Right);
                return StructTuple.Create<T, StructTuple<TK,TV>, bool>(rebalanced.Item1, min, rebalanced.Item2);
            }

            public override StructTuple<T, bool> Blackify()
            {
                return StructTuple.Create<T, bool>(this, true);
            }

            public override bool ColorIsBlack()
            {
                return true;
            }

            // Required for protobuf
            private BlackNode(){}
        }
    }
}
