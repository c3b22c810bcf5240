using QUT.Gppg;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Parse
{
/// <summary>
/// Token numbers are the terminal codes the parse tables and the scanner agree on, so changing a
/// value breaks both. ERROR and EOF sit below 257 and are passed to the base parser as its special
/// tokens.
/// </summary>
public enum Tokens {ERROR=126, EOF=127, FALSE=257, TRUE=258, IDS=259, FLOAT=260, INT=261, 
    PI=262, COLON=263, COMMA=264, DASH=265, DQUOTE=266, EQUALS=267, 
    EXP=268, ID=269, LBRACE=270, LBRACKET=271, LPAREN=272, 
    PERIOD=273, PLUS=274, QUOTE=275, RBRACE=276, RBRACKET=277, 
    RPAREN=278, SEMI=279, SLASH=280, STAR=281, UNDERSCORE=282, 
    PARAMNAME=283, ASSIGN=284, NEQ=285, CONNECT=286, MATH=287, 
    HASHCOUNT=288, HASHMIN=289, HASHSUM=290, HASHAVE=291, HASHMAX=292, 
    HASHMUL=293, HASHSTDEV=294, HASHVAR=295, HASHIF=296, HASHNOT=297, 
    HASHABS=298, HASHPOW=299, HASHEXP=300, HASHROUND=301, HASHSQRT=302, 
    MODULUS=303, BANG=304, GETL=305, ANDL=306, ORL=307, NOTL=308, 
    GET=309, LIST=310, EMPTYLIST=311, LT=312, LTE=313, GT=314, 
    /// <summary>
    /// The gap after RBROKET is intentional: values 318 to 329 are unassigned, and the following
    /// tokens start at 330.
    /// </summary>
    GTE=315, LBROKET=316, RBROKET=317, CTL=330, IMPLIES=331, DEFAULTVALUE=332, 
    INTERVALCONSTANT=333, IDENT=334, MODNAME=335, RESOURCETAG=336, ELEMENTTAG=337, 
    INTERVALIDENT=338, COMMENT=339, START_FORMULA=200, RANGE=201, UMINUS=202, 
    NOT=203};
    public partial class Parser: ShiftReduceParser<ITree, LexLocation>
    {
        private static Rule[] rules;
        private static State[] states;
        private static string[] nonTerms;

        #pragma warning disable 162

            /// <summary>
            /// The tables must be built before the first parse. The error and end tokens are
            /// registered first, then states, rules and nonterminal names.
            /// </summary>
            protected override void Initialize() {
              this.InitSpecialTokens((int)Tokens.ERROR, (int)Tokens.EOF);
              this.InitStates(states);
              this.InitRules(rules);
              this.InitNonTerminals(nonTerms);
            }
        #pragma warning restore 162
    }
}
