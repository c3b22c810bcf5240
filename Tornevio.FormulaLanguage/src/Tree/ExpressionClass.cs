namespace Tornevio.FormulaLanguage.Tree {

    //Provides all possible Expression classes we can find in our syntax (our language)
    public enum ExpressionClass {
        /// <summary>
        /// Broad syntactic kind of an expression.
        /// </summary>
        Constant,
        Idenfifier,
        Operator,
        Brackets,
        Function,
    }
}
