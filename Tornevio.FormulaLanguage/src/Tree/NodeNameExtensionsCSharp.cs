/*
 * Gives C#-side names and expression classes for NodeName values. Each function, plus Abs and Pow,
 * maps to a qualified name under Math2. The classes match GetExpressionClass except that Abs and
 * Pow become Function. Call, Error and the statement names fall to the default and throw a plain
 * Exception in both methods.
 */
using System;

namespace Tornevio.FormulaLanguage.Tree
{
    public static class NodeNameExtensionsCSharp
    {
        /// <summary>
        /// Unlike GetFunctionImage, Abs and Pow have entries here: in C# ^ is exclusive-or and
        /// there is no bar syntax, so both map to named functions. Call has no entry and throws.
        /// For example, Log10 maps to "Math2.Log10" here and to "log10" in GetFunctionImage.
        /// </summary>
        public static string GetFunctionImageCSharp(this NodeName name)
        {
            switch (name)
            {
                case NodeName.Acos:
                    return "Math2.Acos";
                case NodeName.Asin:
                    return "Math2.Asin";
                case NodeName.Atan:
                    return "Math2.Atan";
                case NodeName.Atan2:
                    return "Math2.Atan2";
                case NodeName.Ceiling:
                    return "Math2.Ceiling";
                case NodeName.Cos:
                    return "Math2.Cos";
                case NodeName.Cosh:
                    return "Math2.Cosh";
                case NodeName.Exp:
                    return "Math2.Exp";
                case NodeName.Floor:
                    return "Math2.Floor";
                case NodeName.Log:
                    return "Math2.Log";
                case NodeName.Log10:
                    return "Math2.Log10";
                case NodeName.Max:
                    return "Math2.Max";
                case NodeName.Min:
                    return "Math2.Min";
                case NodeName.MaxAbs:
                    return "Math2.MaxAbs";
                case NodeName.MinAbs:
                    return "Math2.MinAbs";
                case NodeName.Round:
                    return "Math2.Round";
                case NodeName.Sign:
                    return "Math2.Sign";
                case NodeName.Sin:
                    return "Math2.Sin";
                case NodeName.Sinh:
                    return "Math2.Sinh";
                case NodeName.Sqrt:
                    return "Math2.Sqrt";
                case NodeName.Tan:
                    return "Math2.Tan";
                case NodeName.Tanh:
                    return "Math2.Tanh";
                case NodeName.Truncate:
                    return "Math2.Truncate";
                // Abs is written as a pair of bars in the formula text but maps to Math2.Abs here.
                case NodeName.Abs:
                    return "Math2.Abs";
                case NodeName.Pow:
                    return "Math2.Pow";
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Matches GetExpressionClass except that Abs (Brackets there) and Pow (Operator there) are
        /// Function here. This agrees with GetFunctionImageCSharp having entries for both.
        /// </summary>
        public static ExpressionClass GetExpressionClassCSharp(this NodeName name)
        {
            switch (name)
            {
                case NodeName.Identifier:
                    return ExpressionClass.Idenfifier;
                // Conditional stays an operator, since its "?" and ":" tokens match C#'s
                // conditional operator.
                case NodeName.Conditional:
                case NodeName.Not:
                case NodeName.Or:
                case NodeName.And:
                case NodeName.Lt:
                case NodeName.Gt:
                case NodeName.Le:
                case NodeName.Ge:
                case NodeName.Eq:
                case NodeName.Neq:
                case NodeName.Add:
                case NodeName.Sub:
                case NodeName.Mul:
                case NodeName.Div:
                case NodeName.Mod:
                // Not and UnaryMinus stay operators, because their "!" and "-" tokens are also C#
                // prefix operators.
                case NodeName.UnaryMinus:
                    return ExpressionClass.Operator;
                case NodeName.Abs:
                case NodeName.Pow:
                case NodeName.Acos:
                case NodeName.Asin:
                case NodeName.Atan:
                case NodeName.Atan2:
                case NodeName.Ceiling:
                case NodeName.Cos:
                case NodeName.Cosh:
                case NodeName.Exp:
                case NodeName.Floor:
                case NodeName.Log:
                case NodeName.Log10:
                case NodeName.Max:
                case NodeName.Min:
                case NodeName.Round:
                case NodeName.Sign:
                case NodeName.Sin:
                case NodeName.Sinh:
                case NodeName.Sqrt:
                case NodeName.Tan:
                case NodeName.Tanh:
                case NodeName.Truncate:
                case NodeName.MaxAbs:
                case NodeName.MinAbs:
                    return ExpressionClass.Function;
                default:
                    throw new Exception();
            }
        }
    }
}
