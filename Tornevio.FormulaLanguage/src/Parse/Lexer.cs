using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUT.Gppg;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Parse
{
    /// <summary>
    /// Splits formula source into the tokens of Tokens.cs; single-character tokens are returned as
    /// their character codes. yylval is a Leaf holding the token's text, or its value for numbers
    /// and booleans.
    /// </summary>
    public class Lexer : AbstractScanner<ITree, LexLocation>
    {
        /// <summary>
        /// Longer operators come before their prefixes, e.g. "<=" before "<" and "!=" before "!".
        /// </summary>
        private static readonly Regex TokenPattern = new Regex(
            @"\G(?:(?<number>[0-9]+(\.[0-9]+)?([eE][-+]?[0-9]+)?)" +
            @"|(?<word>[_a-zA-ZÀ-ɏΑ-Ωα-ω][_a-zA-ZÀ-ɏΑ-Ωα-ω0-9]*)" +
            @"|`(?<quoted>[^`]*)`" +
            @"|""(?<string>(\\.|[^""\\])*)""" +
            @"|(?<op>[*/%]|<=|>=|<|>|==|!=|&&|\|\|)" +
            @"|(?<char>[-+^!|?:(){};=,]))");

        private static readonly Dictionary<string, Tokens> Keywords = new Dictionary<string, Tokens>
        {
            {"if", Tokens.IF}, {"else", Tokens.ELSE}, {"while", Tokens.WHILE}, {"break", Tokens.BREAK},
            {"continue", Tokens.CONTINUE}, {"error", Tokens.ERROR}, {"print", Tokens.PRINT}, {"call", Tokens.CALL},
        };

        /// <summary>
        /// The named functions: the node names between UnaryMinus and List, by their source image.
        /// </summary>
        internal static readonly Dictionary<string, NodeName> Functions = Enum.GetValues(typeof(NodeName)).Cast<NodeName>()
            .Where(n => n > NodeName.UnaryMinus && n < NodeName.List)
            .ToDictionary(n => n.GetFunctionImage(), n => n);

        private readonly string _text;
        private int _position;
        private int _line = 1;
        private int _column = 1;

        public Lexer(Stream stream)
        {
            BlockReader read = new StreamReader(stream).Read;
            var text = new StringBuilder();
            var block = new char[4096];
            int count;
            while ((count = read(block, 0, block.Length)) > 0)
                text.Append(block, 0, count);
            _text = text.ToString();
        }

        public override int yylex()
        {
            while (_position < _text.Length && char.IsWhiteSpace(_text[_position]))
                Advance(1);
            int startLine = _line, startColumn = _column;
            if (_position == _text.Length)
                return Token(Tokens.EOF, "", startLine, startColumn);
            var match = TokenPattern.Match(_text, _position);
            if (!match.Success)
            {
                var invalid = _text.Substring(_position, 1);
                Advance(1);
                return Token(Tokens.INVALID_CHARACTER, invalid, startLine, startColumn);
            }
            Advance(match.Length);
            var value = match.Value;
            if (match.Groups["number"].Success)
                return Token(Tokens.NUMBER, double.Parse(value, CultureInfo.InvariantCulture), startLine, startColumn);
            if (match.Groups["quoted"].Success)
                return Token(Tokens.IDENTIFIER, match.Groups["quoted"].Value, startLine, startColumn);
            if (match.Groups["string"].Success)
                return Token(Tokens.STRING, match.Groups["string"].Value, startLine, startColumn);
            if (match.Groups["char"].Success)
                return Token((Tokens)value[0], value, startLine, startColumn);
            if (match.Groups["op"].Success)
                return Token(value == "&&" ? Tokens.AND : value == "||" ? Tokens.OR
                    : value == "==" || value == "!=" ? Tokens.EQUALITY
                    : "*/%".Contains(value) ? Tokens.MULTIPLICATIVE : Tokens.RELATIONAL, value, startLine, startColumn);
            if (value == "true" || value == "false")
                return Token(Tokens.BOOL, value == "true", startLine, startColumn);
            if (Keywords.TryGetValue(value, out var keyword))
                return Token(keyword, value, startLine, startColumn);
            if (Functions.TryGetValue(value, out var function))
                return Token(function.GetArity() == 1 ? Tokens.FUNCTION_UNARY : Tokens.FUNCTION_BINARY, value, startLine, startColumn);
            return Token(Tokens.IDENTIFIER, value, startLine, startColumn);
        }

        public override void yyerror(string format, params object[] args)
        {
            throw new FailedToParseException(string.Format(format, args), yylloc);
        }

        /// <summary>
        /// Puts the file and the position in front of the message, where they are known.
        /// </summary>
        public static string ErrorAddLocation(string message, LexLocation location, string fileName)
        {
            var where = (fileName ?? "") + (location == null ? "" : location.ToString());
            return where.Length == 0 ? message : where + ": " + message;
        }

        private int Token(Tokens token, object value, int startLine, int startColumn)
        {
            yylloc = new LexLocation(startLine, startColumn, _line, _column);
            yylval = new Leaf(value, yylloc);
            return (int)token;
        }

        private void Advance(int count)
        {
            for (var end = _position + count; _position < end; _position++)
            {
                if (_text[_position] == '\n')
                {
                    _line++;
                    _column = 1;
                }
                else
                    _column++;
            }
        }
    }
}
