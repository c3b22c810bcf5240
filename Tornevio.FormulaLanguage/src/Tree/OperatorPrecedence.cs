/*
 * Precedence levels from weakest to strongest; later members bind tighter and compare greater.
 */
namespace Tornevio.FormulaLanguage.Tree
{
    public enum OperatorPrecedence
    {
        Lowest,
        Conditional,
        Or,
        And,
        Equality,
        Relational,
        Additive,
        Multiplicative,
        Power,
        Unary,
        Highest,
    }
}
