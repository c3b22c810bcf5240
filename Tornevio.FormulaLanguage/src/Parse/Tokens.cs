/*
 * Token kinds with fixed codes, numbered one after another from 126 to 151 so that each kind has
 * its own code.
 */
namespace Tornevio.FormulaLanguage.Parse {
    //A Enum providing all unique tokens used within our language
    public enum Tokens {
        /// <summary>
        /// Lowercase error (126) and uppercase ERROR (144) are separate members with separate
        /// codes.
        /// </summary>
        error = 126,
        EOF = 127,
        INVALID_CHARACTER = 128,
        ADDITIVE = 129,
        MULTIPLICATIVE = 130,
        RELATIONAL = 131,
        EQUALITY = 132,
        OR = 133,
        AND = 134,
        NUMBER = 135,
        IDENTIFIER = 136,
        STRING = 137,
        BOOL = 138,
        IF = 139,
        ELSE = 140,
        WHILE = 141,
        BREAK = 142,
        CONTINUE = 143,
        ERROR = 144,
        FUNCTION_UNARY = 145,
        FUNCTION_BINARY = 146,
        CALL = 147,
        PRINT = 148,
        SEQUENCE = 149,
        CONDITIONAL = 150,
        UMINUS = 151
    }
}
