/*
 * Shared base of And and Or. It holds the child propositions as an immutable set and derives
 * flattening, ordering, equality and hashing from those children, while subclasses supply the
 * logic-specific members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ImmutableCollections;

namespace Tornevio.FormulaLanguage.Facts
{
    //Used for  And and Or 
    public abstract class Nary<TLiteral> : IProposition<TLiteral> where TLiteral : IComparable<TLiteral>
    {
        public readonly ISetImmutable<IProposition<TLiteral>> Children;

        public abstract bool IsContradiction{ get; }

        public abstract bool IsTautology { get; }

        public abstract bool IsCnf {get;}

        public abstract IProposition<TLiteral> Invert();

        public abstract And<TLiteral> ToCnf();

        protected Nary(IEnumerable<IProposition<TLiteral>> children)
        {
            // Children are folded into an empty immutable set one at a time, and Add returns a
            // tuple whose first item is the new set.
            Children = children.Aggregate(ImmutableSet<IProposition<TLiteral>>.Empty, (s, c) => s.Add(c).Item1);
        }

        //Flatten ensures that a child of form And[A, And[B, C]] becomes And[A, B, C] (same for Or)
        protected IEnumerable<IProposition<TLiteral>> Flatten(IEnumerable<IProposition<TLiteral>> children)
        {
            // Only children of exactly this runtime type are merged, so an Or inside an And stays
            // a single child.
            var childrenToFlatten = children.Where(c => c.GetType() == GetType());
            if (!childrenToFlatten.Any()) return children;
            // Recursing on the merged grandchildren flattens any depth: A, And[B, And[C]] yields
            // C, B and then A.
            return Flatten(childrenToFlatten.SelectMany(p => ((Nary<TLiteral>)p).Children))
             .Concat(children.Except(childrenToFlatten));
        }

        public virtual int CompareTo(IProposition<TLiteral> other)
        {
            if (!(other is Nary<TLiteral>))
                return string.CompareOrdinal(GetType().FullName, other.GetType().FullName);
            return Children.CompareTo(((Nary<TLiteral>)other).Children);
        }

        public override bool Equals(object obj)
        {
            // Requires the same runtime type, so an And and an Or with equal children are not
            // equal.
            return obj != null && GetType() == obj.GetType() && Equals((Nary<TLiteral>)obj);
        }

        public bool Equals(Nary<TLiteral> other)
        {
            // Children are compared in the set's enumeration order.
            return other != null
            && (ReferenceEquals(this, other) || Children.SequenceEqual(other.Children));
        }

        public override int GetHashCode()
        {
            // XOR makes the hash independent of child order, and no children give 0.
            return Children.Select(c => c.GetHashCode() * 397)
             .Aggregate(0, (x, y) => x ^ y);
        }

        public static bool operator ==(Nary<TLiteral> left, Nary<TLiteral> right)
        {
            return object.Equals(left, right);
        }

        public static bool operator !=(Nary<TLiteral> left, Nary<TLiteral> right)
        {
            return !object.Equals(left, right);
        }
    } 
}
