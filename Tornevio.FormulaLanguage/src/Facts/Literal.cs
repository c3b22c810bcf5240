/*
 * Represents an atomic proposition holding a comparable value. It is neither tautology nor
 * contradiction, reduces to itself and inverts by wrapping itself in Not. It converts to CNF as a
 * single clause holding only itself. Equality and hashing follow the content, and ordering sorts
 * literals by content and other kinds by type name.
 */
using System;

namespace Tornevio.FormulaLanguage.Facts
{
    public sealed class Literal<TLiteral> : IProposition<TLiteral> where TLiteral : IComparable<TLiteral>
    {
        public readonly TLiteral Content;

        public Literal(TLiteral content)
        {
            Content = content;
        }

        public bool IsContradiction()
        {
            return false;
        }

        public bool IsTautology()
        {
            return false;
        }

        bool IProposition<TLiteral>.IsContradiction
        {
            get { return false; }
        }

        bool IProposition<TLiteral>.IsTautology
        {
            get { return false; }
        }

        public bool IsCnf
        {
            // Or.IsCnf tests for Literal before reading IsCnf, so that path never reaches this
            // throw.
            get { throw new NotSupportedException(); }
        }

        public IProposition<TLiteral> Invert()
        {
            return new Not<TLiteral>(this);
        }

        public And<TLiteral> ToCnf()
        {
            // For example, literal a becomes And(Or(a)), one clause with one literal, which is the
            // shape Or.Distribute merges.
            return new And<TLiteral>(new Or<TLiteral>(this));
        }

        public IProposition<TLiteral> Reduce(IProposition<TLiteral> newFact)
        {
            // Returns itself whatever newFact holds.
            return this;
        }

        public int CompareTo(IProposition<TLiteral> other)
        {
            // Literals are ordered by content, and other kinds by type name.
            if (!(other is Literal<TLiteral>))
            {
                // Uses the same ordinal type-name rule as Or.CompareTo, so the order between kinds
                // stays consistent.
                return string.CompareOrdinal(GetType().FullName, other.GetType().FullName);
            }

            return Content.CompareTo(((Literal<TLiteral>) other).Content);
        }

        public override bool Equals(object obj)
        {
            // Requires exactly Literal<TLiteral> with the same type argument.
            return obj != null && obj.GetType() == typeof (Literal<TLiteral>) && Equals((Literal<TLiteral>) obj);
        }

        public bool Equals(Literal<TLiteral> other)
        {
            if (other == null)
            {
                return false;
            }
            // The content is compared with object.Equals, so two null contents count as equal.
            return ReferenceEquals(this, other) || Equals(other.Content, Content);
        }

        public override int GetHashCode()
        {
            return Content.GetHashCode();
        }

        public static bool operator ==(Literal<TLiteral> left, Literal<TLiteral> right)
        {
            // object.Equals handles a null on either side before calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(Literal<TLiteral> left, Literal<TLiteral> right)
        {
            return !Equals(left, right);
        }
    }
}
