namespace Tornevio.FormulaLanguage.Analysis
{
    //On which paths a variable is initialized
    public enum InitializationOn
    {
        /// <summary>
        /// How many control paths assign a variable before use.
        /// </summary>
        NoPath,
        SomePaths,
        AllPaths,
    }
}
