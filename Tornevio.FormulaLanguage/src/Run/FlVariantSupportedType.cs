namespace Tornevio.FormulaLanguage.Run
{
    //Providing all valid Types we can store in our language
    public enum FlVariantSupportedType
    {
        /// <summary>
        /// Only doubles and booleans can be held by a value.
        /// </summary>
        Double,
        Bool,
    }
}
