/*
 * Negation of one proposition. Inverting it drops the negation, and its CNF is found by pushing
 * the negation into the inner proposition; equality, hashing and ordering all go through Inner.
 */
using System;

namespace Tornevio.FormulaLanguage.Facts
{
    public class Not<TLiteral> : IProposition<TLiteral> where TLiteral : IComparable<TLiteral>
    {
        public readonly IProposition<TLiteral> Inner;

        public Not(IProposition<TLiteral> inner)
        {
            Inner = inner;
        }

        public bool IsContradiction{get{ return false;}}

        public bool IsTautology {get {return false;}}

        /// <summary>
        /// Only a negated literal counts as CNF, so a negation of anything else must first go
        /// through ToCnf.
        /// </summary>
        public bool IsCnf { get { return Inner is Literal<TLiteral>;}}

        public IProposition<TLiteral> Invert()
        {
            return Inner;
        }

        public And<TLiteral> ToCnf()
        {
            var inverse = Inner.Invert();
            // If inverting Inner gives something other than this negation, the negation is pushed
            // inward: Not(And(a, b)) becomes Or(Not a, Not b), and that result's CNF is returned.
            if (!Equals(inverse)) return inverse.ToCnf();
            // Inverting Inner gave back this same negation, so it is kept as a CNF of one clause
            // holding one literal.
            return new And<TLiteral>(new Or<TLiteral>(inverse));
        }

        public int CompareTo(IProposition<TLiteral> other)
        {
            if (!(other is Not<TLiteral>))
                return string.CompareOrdinal(GetType().FullName, other.GetType().FullName);
            return Inner.CompareTo(((Not<TLiteral>)other).Inner);
        }

        public override bool Equals(object obj)
        {
            return obj is Not<TLiteral> && Equals((Not<TLiteral>)obj);
        }

        public bool Equals(Not<TLiteral> other)
        {
            return other != null
              && (ReferenceEquals(this, other) || Equals(other.Inner, Inner));
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode() ^ 1;
        }

        public static bool operator ==(Not<TLiteral> left, Not<TLiteral> right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(Not<TLiteral> left, Not<TLiteral> right)
        {
            return !Equals(left, right);
        }
    }
}
