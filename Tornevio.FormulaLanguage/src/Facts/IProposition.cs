/*
 * A logical formula over ordered literals that can be compared, negated, checked for contradiction
 * or tautology, and turned into CNF.
 */
namespace Tornevio.FormulaLanguage.Facts
{
    public interface IProposition<TLiteral> : System.IComparable<IProposition<TLiteral>> where TLiteral : System.IComparable<TLiteral>
    {
        bool IsContradiction { get; }
        bool IsTautology { get; }
        bool IsCnf { get; }
        IProposition<TLiteral> Invert();
        And<TLiteral> ToCnf();
    }
}
