namespace Tornevio.FormulaLanguage.Tree
{
    //A NodeName lays out all possible kinds of nodes found in a tree
    public enum NodeName
    {
        /// <summary>
        /// Order carries meaning if the values are stored or compared as numbers.
        /// </summary>
        Identifier, Conditional, Call, Print, Not, Or, And, Lt, Gt, Le, Ge, Eq, Neq, Abs, Add, Sub, Mul, Div, Mod, Pow,
        UnaryMinus, Acos, Asin, Atan, Atan2, Ceiling, Cos, Cosh, Exp, Floor, Log, Log10, Max, Min, Round, Sign, Sin, Sinh,
        Sqrt, Tan, Tanh, Truncate, MaxAbs, MinAbs, List, Break, Continue, Error, If, IfElse, While, Assign, ReturnResult
    }
}
