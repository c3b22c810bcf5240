/*
 * Represents an immutable syntax-tree node: a NodeName tag plus an ordered, immutable list of
 * child trees, where AddChild returns a new node and leaves this one unchanged. Expression type,
 * precedence and class all come from the name. Equality, hashing and ordering are structural and
 * recurse into the children, so two trees built separately with the same shape compare equal. The
 * List-specific helpers inspect the last statement to find a returned constant or to print only
 * the returned expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ImmutableCollections;
using Tornevio.FormulaLanguage.Print;

namespace Tornevio.FormulaLanguage.Tree
{
    public sealed class Node : ITree, IComparable<ITree>, IComparable<Node>
    {
        public readonly NodeName Name;
        public readonly IArrayImmutable<ITree> Children;
        /// <summary>
        /// The params and enumerable overloads convert their children with ToArrayImmutable, while
        /// the third overload stores the given immutable array as is.
        /// </summary>
        public Node(NodeName name, params ITree[] children)
        {
            Name = name;
            Children = children.ToArrayImmutable();
        }
        public Node(NodeName name, IEnumerable<ITree> children)
        {
            Name = name;
            Children = children.ToArrayImmutable();
        }
        public Node(NodeName name, IArrayImmutable<ITree> children)
        {
            Name = name;
            Children = children;
        }
        public Node AddChild(ITree child)
        {
            return new Node(Name, Children.Add(child));
        }

        public static bool operator ==(Node left, Node right)
        {
            return Object.Equals(left, right);
        }

        public static bool operator !=(Node left, Node right)
        {
            return !Object.Equals(left, right);
        }

        public ExpressionType Type { get { return Name.GetExpressionType(); } }
        public OperatorPrecedence Precedence { get { return Name.GetPrecedence(); } }
        public ExpressionClass ExpressionClass { get { return Name.GetExpressionClass(); } }
        public ExpressionClass ExpressionClassCSharp { get { return Name.GetExpressionClassCSharp(); } }

        public int CompareTo(ITree other)
        {
            // A non-Node tree is ordered against a node by an ordinal comparison of the two
            // runtime type names, so different kinds of tree sort in a fixed order.
            if (!(other is Node))
                return string.CompareOrdinal(GetType().FullName, other.GetType().FullName);
            return CompareTo((Node)other);
        }

        public int CompareTo(Node other)
        {
            // Ordering goes by the difference of the name enum values, then by child count, then
            // by the first child pair that differs. For example, equal names and counts with
            // second children comparing at -1 give -1, and identical children give 0 from
            // FirstOrDefault.
            if (Name != other.Name)
                return (int) Name - (int) other.Name;
            if (Children.Count != other.Children.Count)
                return Children.Count - other.Children.Count;
            return Children.Select((t, i) => t.CompareTo(other.Children[i])).FirstOrDefault(n => n != 0);
        }

        public override bool Equals(object obj)
        {
            // Null or any non-Node gives false; otherwise the names, the child counts and each
            // child in order must match.
            if (!(obj is Node)) return false;
            Node other = (Node) obj;
            int count = Children.Count;
            if (count != other.Children.Count || Name != other.Name)
                return false;
            for (int i = 0; i < count; ++i)
            {
                if (!Children[i].Equals(other.Children[i]))
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Child hashes are folded into the name hash in order, multiplying by 397 before each
            // XOR, so equal trees hash equal and reordering the children usually changes the code.
            return Children.Aggregate(Name.GetHashCode(), (code, t) => code * 397 ^ t.GetHashCode());
        }

        public override string ToString()
        {
            return this.Print();
        }

        public bool IsSingleConstant()
        {
            // Valid only on a List node whose last child is a Node, and anything else throws. The
            // list counts as constant only when that last statement is ReturnResult with a Leaf as
            // its first child.
            if (Name != NodeName.List)
                throw new Exception();
            ITree last = Children[Children.Count - 1];
            if (!(last is Node))
                throw new Exception();
            Node n = (Node) last;
            return n.Name == NodeName.ReturnResult && n.Children[0] is Leaf;
        }
        public double GetSingleDoubleConstantValue()
        {
            // Returns NaN when the list's result is not a single constant leaf.
            return IsSingleConstant() ? (double)((Leaf)((Node)(Children[Children.Count - 1])).Children[0]).Value : double.NaN;
        }
        public string ToString(bool includeStatements)
        {
            if (Name != NodeName.List)
                throw new Exception();
            // With statements excluded, only the returned expression is printed, and an empty
            // string comes back when the last statement is not ReturnResult.
            if (includeStatements) return ToString();
            ITree last = Children[Children.Count - 1];
            if (!(last is Node))
                throw new Exception();
            Node n = (Node) last;
            return n.Name != NodeName.ReturnResult ? "" : n.Children[0].Print();
        }

        public string AsIdentifier()
        {
            // The identifier text is taken from the first child.
            return Children[0].AsString();
        }
    }
}
