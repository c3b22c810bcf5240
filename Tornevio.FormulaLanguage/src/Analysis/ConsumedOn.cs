namespace Tornevio.FormulaLanguage.Analysis
{
    //On which paths a variable is used
    public enum ConsumedOn
    {
        /// <summary>
        /// How many control paths use a variable.
        /// </summary>
        NoPath,
        SomePaths,
        AllPaths,
    }
}
