namespace Tornevio.FormulaLanguage.Tree
{

    //Provides which types of Expression and/or Statement (instructions) we can use within our syntax
    [System.Flags]
    public enum NodeClass
    {
        /// <summary>
        /// Statement is zero, so it is the default when no flag is set.
        /// </summary>
        Statement = 0,
        Expression = 1,
    }
}
