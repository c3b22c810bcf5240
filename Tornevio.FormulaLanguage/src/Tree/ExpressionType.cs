namespace Tornevio.FormulaLanguage.Tree {

    //Provides the Types we can use in our language
    public enum ExpressionType {
        /// <summary>
        /// Unknown is zero, so it is the default when no type is set.
        /// </summary>
        Unknown = 0,
        Double = 1,
        Boolean = 2,
    }
}
