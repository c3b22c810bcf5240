/*
 * Lookup tables that give each NodeName its operator tokens, statement keywords, function name,
 * arity, expression class, node class, precedence and result type. Each method is a switch that
 * answers only for the names it lists and throws a plain Exception for any other, so callers must
 * ask only about names of the matching kind, such as operator parts for operators. Every name with
 * operator parts or a function image also has an arity. Traced through the tables, Atan2 gives
 * image "atan2", arity 2, class Function, node class Expression, precedence Highest and type
 * Double.
 */
using System;
using Tornevio.FormulaLanguage.Parse;

namespace Tornevio.FormulaLanguage.Tree
{
    public static class NodeNameExtensions
    {
        /// <summary>
        /// Returns the literal tokens of an operator. For the infix operators there is one token
        /// fewer than the arity, while Not and UnaryMinus have one token for one operand.
        /// </summary>
        public static string[] GetOperatorParts(this NodeName name)
        {
            switch (name)
            {
                // This is the only entry with two separator tokens, and it pairs with arity 3 in
                // GetArity.
                case NodeName.Conditional:
                    return new[] {"?", ":"};
                case NodeName.Not:
                    return new[] {"!"};
                case NodeName.Or:
                    return new[] {"||"};
                case NodeName.And:
                    return new[] {"&&"};
                case NodeName.Lt:
                    return new[] {"<"};
                case NodeName.Gt:
                    return new[] {">"};
                case NodeName.Le:
                    return new[] {"<="};
                case NodeName.Ge:
                    return new[] {">="};
                case NodeName.Eq:
                    return new[] {"=="};
                case NodeName.Neq:
                    return new[] {"!="};
                // Abs has two bars for a single operand, which is why GetExpressionClass labels it
                // Brackets rather than Operator.
                case NodeName.Abs:
                    return new[] {"|", "|"};
                case NodeName.Add:
                    return new[] {"+"};
                case NodeName.Sub:
                    return new[] {"-"};
                case NodeName.Mul:
                    return new[] {"*"};
                case NodeName.Mod:
                    return new[] {"%"};
                case NodeName.Div:
                    return new[] {"/"};
                // Pow is the infix "^" here, but NodeNameExtensionsCSharp gives it the name
                // "Math2.Pow" instead.
                case NodeName.Pow :
                    return new[] {"^"};
                // UnaryMinus shares "-" with Sub. GetArity (1 against 2) and GetPrecedence (Unary
                // against Additive) tell the two apart.
                case NodeName.UnaryMinus:
                    return new[] {"-"};
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Keyword tokens for statement-like names. IfElse yields two keywords in the order "if",
        /// "else". Assign yields "=", distinct from Eq's "==". List and ReturnResult are statements
        /// in GetClass but have no entry here and throw.
        /// </summary>
        public static string[] GetStatementParts(this NodeName name)
        {
            switch (name)
            {
                case NodeName.Call:
                    return new[] { "call" };
                case NodeName.Break:
                    return new[] { "break" };
                case NodeName.Continue:
                    return new[] { "continue" };
                case NodeName.Error:
                    return new[] {"error"};
                case NodeName.Print:
                    return new[] {"print"};
                case NodeName.If:
                    return new[] { "if" };
                case NodeName.IfElse:
                    return new[] { "if", "else" };
                case NodeName.While:
                    return new[] { "while" };
                case NodeName.Assign:
                    return new[] { "=" };
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Lowercase name a function is written with. Abs and Pow have no entry because
        /// GetOperatorParts gives them bars and "^". Call appears as "call", the same word
        /// GetStatementParts returns for it.
        /// </summary>
        public static string GetFunctionImage(this NodeName name)
        {
            switch (name)
            {
                case NodeName.Call:
                    return "call";
                case NodeName.Acos:
                    return "acos";
                case NodeName.Asin:
                    return "asin";
                case NodeName.Atan:
                    return "atan";
                case NodeName.Atan2:
                    return "atan2";
                case NodeName.Ceiling:
                    return "ceiling";
                case NodeName.Cos:
                    return "cos";
                case NodeName.Cosh:
                    return "cosh";
                case NodeName.Exp:
                    return "exp";
                case NodeName.Floor:
                    return "floor";
                case NodeName.Log:
                    return "log";
                case NodeName.Log10:
                    return "log10";
                case NodeName.Max:
                    return "max";
                case NodeName.Min:
                    return "min";
                case NodeName.MaxAbs:
                    return "maxabs";
                case NodeName.MinAbs:
                    return "minabs";
                case NodeName.Round:
                    return "round";
                case NodeName.Sign:
                    return "sign";
                case NodeName.Sin:
                    return "sin";
                case NodeName.Sinh:
                    return "sinh";
                case NodeName.Sqrt:
                    return "sqrt";
                case NodeName.Tan:
                    return "tan";
                case NodeName.Tanh:
                    return "tanh";
                case NodeName.Truncate:
                    return "truncate";
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Operand count for operators and functions. Conditional is the only three-operand name.
        /// Identifier, Error and every statement name except Call have no entry and throw.
        /// </summary>
        public static int GetArity(this NodeName name)
        {
            switch (name)
            {
                case NodeName.Call:
                case NodeName.Not:
                case NodeName.Abs:
                case NodeName.Acos:
                case NodeName.Asin:
                case NodeName.Atan:
                case NodeName.Ceiling:
                case NodeName.Cos:
                case NodeName.Cosh:
                case NodeName.Exp:
                case NodeName.Floor:
                case NodeName.Log:
                case NodeName.Log10:
                case NodeName.Round:
                case NodeName.Sign:
                case NodeName.Sin:
                case NodeName.Sinh:
                case NodeName.Sqrt:
                case NodeName.Tan:
                case NodeName.Tanh:
                case NodeName.Truncate:
                case NodeName.UnaryMinus:
                    return 1;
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
                case NodeName.Pow:
                // Atan2, Max, Min, MaxAbs and MinAbs are the two-argument functions. Every other
                // name in GetFunctionImage, including Call, takes one.
                case NodeName.Atan2:
                case NodeName.Max:
                case NodeName.Min:
                case NodeName.MaxAbs:
                case NodeName.MinAbs:
                    return 2;
                case NodeName.Conditional:
                    return 3;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// How an expression is shaped: identifier, bracketed, operator or function. Pow counts as
        /// Operator and Abs as Brackets here, whereas GetExpressionClassCSharp makes both Function.
        /// Error and the statement names throw.
        /// </summary>
        public static ExpressionClass GetExpressionClass(this NodeName name)
        {
            switch (name)
            {
                // The enum member is spelled Idenfifier, and this method and
                // GetExpressionClassCSharp both use it.
                case NodeName.Identifier:
                    return ExpressionClass.Idenfifier;
                case NodeName.Abs:
                    return ExpressionClass.Brackets;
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
                case NodeName.Pow:
                case NodeName.UnaryMinus:
                    return ExpressionClass.Operator;
                // Call is treated as a function here, but GetExpressionClassCSharp has no entry
                // for it and throws.
                case NodeName.Call:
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

        /// <summary>
        /// Splits names into expressions and statements. Identifier is an expression here even
        /// though it has no arity, operator parts or function image.
        /// </summary>
        public static NodeClass GetClass(this NodeName name)
        {
            switch (name)
            {
                case NodeName.Identifier:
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
                case NodeName.Abs:
                case NodeName.Add:
                case NodeName.Sub:
                case NodeName.Mul:
                case NodeName.Div:
                case NodeName.Mod:
                case NodeName.Pow:
                case NodeName.UnaryMinus:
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
                    return NodeClass.Expression;
                case NodeName.Print:
                case NodeName.List:
                case NodeName.Break:
                case NodeName.Continue:
                case NodeName.If:
                case NodeName.IfElse:
                case NodeName.While:
                case NodeName.Assign:
                case NodeName.ReturnResult:
                    return NodeClass.Statement;
                // Call and Error are expressions here even though GetStatementParts gives them
                // keywords.
                case NodeName.Call:
                case NodeName.Error:
                    return NodeClass.Expression;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Binding strength of each name. Error and the statement names have no entry and throw.
        /// </summary>
        public static OperatorPrecedence GetPrecedence(this NodeName name)
        {
            switch (name)
            {
                // Identifier, Call, Abs and every function share Highest, the same level
                // Leaf.Precedence gives constants.
                case NodeName.Identifier:
                case NodeName.Call:
                case NodeName.Abs:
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
                    return OperatorPrecedence.Highest;
                // Not and UnaryMinus share one level even though one yields Boolean and the other
                // Double in GetExpressionType.
                case NodeName.Not:
                case NodeName.UnaryMinus:
                    return OperatorPrecedence.Unary;
                case NodeName.Or:
                    return OperatorPrecedence.Or;
                case NodeName.And:
                    return OperatorPrecedence.And;
                case NodeName.Lt:
                case NodeName.Gt:
                case NodeName.Le:
                case NodeName.Ge:
                    return OperatorPrecedence.Relational;
                case NodeName.Eq:
                case NodeName.Neq:
                    return OperatorPrecedence.Equality;
                case NodeName.Add:
                case NodeName.Sub:
                    return OperatorPrecedence.Additive;
                case NodeName.Mul:
                case NodeName.Div:
                case NodeName.Mod:
                    return OperatorPrecedence.Multiplicative;
                case NodeName.Pow:
                    return OperatorPrecedence.Power;
                case NodeName.Conditional:
                    return OperatorPrecedence.Conditional;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Result type decided from the name alone. Comparison, equality and logical names give
        /// Boolean, while arithmetic operators, Abs and every function give Double.
        /// </summary>
        public static ExpressionType GetExpressionType(this NodeName name)
        {
            switch (name)
            {
                // The name alone does not fix the type of these three, so they answer Unknown
                // rather than throwing.
                case NodeName.Identifier:
                case NodeName.Conditional:
                case NodeName.Call:
                    return ExpressionType.Unknown;
                case NodeName.Not:
                case NodeName.Or:
                case NodeName.And:
                case NodeName.Lt:
                case NodeName.Gt:
                case NodeName.Le:
                case NodeName.Ge:
                case NodeName.Eq:
                case NodeName.Neq:
                    return ExpressionType.Boolean;
                // Abs yields Double like the functions, even though it is written with bars rather
                // than as a call.
                case NodeName.Abs:
                case NodeName.Add:
                case NodeName.Sub:
                case NodeName.Mul:
                case NodeName.Div:
                case NodeName.Mod:
                case NodeName.Pow:
                case NodeName.UnaryMinus:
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
                    return ExpressionType.Double;
                default:
                    throw new Exception();
            }
        }
    }
}
