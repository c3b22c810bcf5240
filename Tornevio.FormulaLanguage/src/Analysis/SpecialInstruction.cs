namespace Tornevio.FormulaLanguage.Analysis
{
    //Special instructions a flowchart node can hold

    public enum SpecialInstruction
    {
        /// <summary>
        /// None marks an ordinary statement without a jump or failure.
        /// </summary>
        None,
        Break,
        Continue,
        Exception,
    }
}
