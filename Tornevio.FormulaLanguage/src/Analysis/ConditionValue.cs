namespace Tornevio.FormulaLanguage.Analysis
{
    //Lays out all possible values of a condition
    public enum ConditionValue
    {
        /// <summary>
        /// Constant result of a condition, or Unknown when neither holds always.
        /// </summary>
        AlwaysFalse = 0,
        AlwaysTrue = 1,
        Unknown = 2
    }
}
