using System.Collections.Generic;
using Tornevio.FormulaLanguage.Tree;
using QUT.Gppg;

namespace Tornevio.FormulaLanguage.Parse
{
    
public partial class Parser: ShiftReduceParser<Tornevio.FormulaLanguage.Tree.ITree, LexLocation>
{
        private static Dictionary<int, string> aliasses;
        /// <summary>
        /// Being static, these tables are shared by every Parser instance rather than built per
        /// parser.
        /// </summary>
        private static Rule[] rules;
        private static State[] states;
        private static string[] nonTerms;
    }
}
