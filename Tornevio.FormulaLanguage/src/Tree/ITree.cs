namespace Tornevio.FormulaLanguage.Tree {
    public interface ITree : System.IComparable<ITree> {
        //expression's Type i.e. bool or double
        ExpressionType Type { get; }

        //evaluation precedence (highest to lowest):
        //  primary: Brackets, Function, Identifier, Constant
        //  unary: abs, negation
        //  multiplication: *, /
        //  addition: +, -
        //  relational: <, >, <=, >=
        //  equality: ==, !=
        //  boolean and: &
        //  boolean or: |
        OperatorPrecedence Precedence { get; }


        ExpressionClass ExpressionClass { get; }
        /// <summary>
        /// Classification alongside ExpressionClass.
        /// </summary>
        ExpressionClass ExpressionClassCSharp { get; }
    }
}
