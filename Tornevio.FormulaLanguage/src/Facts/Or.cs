/*
 * Represents a disjunction over the child propositions held by the Nary base. An empty Or is a
 * contradiction, and an Or never reports itself a tautology. Inversion applies De Morgan's law.
 * ToCnf converts each child to CNF and folds the results left to right through Distribute, which
 * multiplies out multi-clause sides until two single clauses can be joined by Flatten. Comparison,
 * equality and hashing build on the base.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Tornevio.FormulaLanguage.Facts
{
    public class Or<TLiteral> : Nary<TLiteral> where TLiteral : IComparable<TLiteral>
    {
        public Or(IEnumerable<IProposition<TLiteral>> children) : base(children)
        {
        }

        public Or(params IProposition<TLiteral>[] children) : base(children)
        {
        }

        public override bool IsContradiction
        {
            get
            {
                // For example, Or() is false, while Or(a) is not.
                return Children.Count == 0;
            }
        }

        public override bool IsTautology
        {
            // The children are not examined.
            get { return false; }
        }

        public override bool IsCnf
        {
            get
            {
                // A clause counts as CNF only if it holds literals or Not nodes that report CNF. A
                // nested Or or And makes this false. The Literal test must come first because
                // Literal.IsCnf throws.
                return Children.All(c => c is Literal<TLiteral> || (c is Not<TLiteral> && c.IsCnf));
            }
        }

        public override IProposition<TLiteral> Invert()
        {
            // For example, Or(a, b) becomes And(Not a, Not b) through each child's own Invert.
            return new And<TLiteral>(Children.Select(c => c.Invert())); // DeMorgan
        }

        private And<TLiteral> Distribute(And<TLiteral> p, And<TLiteral> q)
        {
            // Each clause c of p recurses against all of q, with the sides swapped. For example, p
            // = And(A, B) and q = And(C) give Or from Flatten(C, A) and Or from Flatten(C, B). An
            // empty p, or an empty q on the recursive side, yields an empty And.
            if (p.Children.Count != 1 || q.Children.Count != 1)
            {
                return new And<TLiteral>(p.Children.SelectMany(c => Distribute(q, new And<TLiteral>(c)).Children));
            }

            // Result is a disjunction.
            return new And<TLiteral>(new Or<TLiteral>(Flatten(new[] { p.Children.First(), q.Children.First() })));
        }

        public override And<TLiteral> ToCnf()
        {
            if (Children.Count == 0) {
                // ToCnf converts a single child into CNF and then tries to distribute it over siblings.
                // Therefore, an empty Or is neutral, meaning it should convert to the empty And.
                return new And<TLiteral>(this);
            }

            var cnfChildren = Children.Select(c => c.ToCnf());
            var first = cnfChildren.First();
            // For example, Or(a, b) becomes Distribute(And(Or(a)), And(Or(b))), a single clause
            // built by Flatten from Or(a) and Or(b).
            return cnfChildren.Skip(1).Aggregate(first, Distribute);
        }

        public override int CompareTo(IProposition<TLiteral> other)
        {
            // Different proposition kinds are ordered by type name, which gives a fixed order
            // between kinds.
            if (!(other is Or<TLiteral>))
            {
                return string.CompareOrdinal(GetType().FullName, other.GetType().FullName);
            }

            // Two Ors fall through to the Nary comparison.
            return base.CompareTo(other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public bool Equals(Or<TLiteral> other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            // The hash is the base hash XORed with 4, so it differs from the plain base hash for
            // the same children.
            return base.GetHashCode() ^ 4;
        }

        public static bool operator ==(Or<TLiteral> left, Or<TLiteral> right)
        {
            // object.Equals checks reference and null first, then calls the virtual Equals, which
            // defers to the base.
            return Equals(left, right);
        }

        public static bool operator !=(Or<TLiteral> left, Or<TLiteral> right)
        {
            return !Equals(left, right);
        }
    }
}
