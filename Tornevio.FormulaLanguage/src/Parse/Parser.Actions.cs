/*
 * Turns the rule reductions of a Gppg shift-reduce parser into an ITree of Node and Leaf objects.
 * Initialize loads the parse tables into the base parser, then the base parser calls DoAction on
 * each reduction, and the value DoAction sets becomes the value of the rule's left-hand side.
 */
using QUT.Gppg;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Parse
{
    public partial class Parser: ShiftReduceParser<ITree, LexLocation>
    {
        #pragma warning disable 162

            /// <summary>
            /// Must run before parsing, because the base parser reads only the tables it is given
            /// here.
            /// </summary>
            protected override void Initialize() {
              // Registering the error and EOF token numbers lets the base parser run its error
              // recovery and notice the end of input.
              this.InitSpecialTokens((int)Tokens.error, (int)Tokens.EOF);
              this.InitStates(states);
              this.InitRules(rules);
              this.InitNonTerminals(nonTerms);
            }

            /// <summary>
            /// Builds the tree of each rule from the values of its symbols; the rule numbers are
            /// those of the tables in ShiftReduceParser.Parser.cs.
            /// </summary>
            protected override void DoAction(int action) {
              // Rule 7 returns the root and also stores it in the tree field. Lists grow one item
              // per reduction: rule 8 gives an empty List, and each later rule 9 appends one item,
              // so three items leave one List with three children. Rules 14 to 18 take the first
              // child of their first symbol as the assignment target. Rule numbers that no arm
              // covers yield null.
              CurrentSemanticValue = action switch
              {
                >= 2 and <= 6 => ReturnResult(NodeName.ReturnResult, Rhs(1), Rhs(2)),
                7 => tree = (Node)Rhs(1),
                8 or 10 => new Node(NodeName.List),
                9 or 11 => ((Node)Rhs(1)).AddChild(Rhs(2)),
                12 or 13 or 82 or 204 or 306 => Rhs(2),
                >= 14 and <= 18 => new Node(NodeName.Assign, ((Node)Rhs(1)).Children[0], Rhs(3)),
                >= 19 and <= 26 => new Node(NodeName.While, Rhs(3), Rhs(5)),
                27 or 28 or 30 or 55 or 203 or 305 => Rhs(1),
                29 => new Node(NodeName.Print, Rhs(2)),
                (>= 31 and <= 46) or (>= 58 and <= 73) => new Node(NodeName.IfElse, Rhs(3), Rhs(5), Rhs(7)),
                (>= 47 and <= 54) or (>= 74 and <= 81) => new Node(NodeName.If, Rhs(3), Rhs(5)),
                56 => new Node(NodeName.Break),
                57 => new Node(NodeName.Continue),
                (>= 83 and <= 110) or (>= 205 and <= 232) or (>= 307 and <= 370) => new Node(NodeName.Conditional, Rhs(1), Rhs(3), Rhs(5)),
                >= 111 and <= 114 => new Node(Lexer.Functions[Rhs(1).AsString()], Rhs(3)),
                >= 115 and <= 130 => new Node(Lexer.Functions[Rhs(1).AsString()], Rhs(3), Rhs(5)),
                >= 131 and <= 134 => new Node(NodeName.Abs, Rhs(2)),
                >= 135 and <= 138 => new Node(NodeName.UnaryMinus, Rhs(2)),
                >= 139 and <= 154 => new Node(NodeName.Pow, Rhs(1), Rhs(3)),
                >= 155 and <= 170 => Multiplicative(Rhs(1), Rhs(2), Rhs(3)),
                >= 171 and <= 202 => Additive(Rhs(1), Rhs(2), Rhs(3)),
                >= 233 and <= 236 => new Node(NodeName.Not, Rhs(2)),
                >= 237 and <= 252 => Relational(Rhs(1), Rhs(2), Rhs(3)),
                >= 253 and <= 272 => Equality(Rhs(1), Rhs(2), Rhs(3)),
                >= 273 and <= 288 => new Node(NodeName.And, Rhs(1), Rhs(3)),
                >= 289 and <= 304 => new Node(NodeName.Or, Rhs(1), Rhs(3)),
                371 => new Node(NodeName.Error, Rhs(2)),
                372 => new Node(NodeName.Identifier, Rhs(1)),
                373 => new Node(NodeName.Call, Rhs(3)),
                374 => new Leaf(EscapeString(Rhs(1).AsString()), ((Leaf)Rhs(1)).Location),
                _ => null,
              };
            }
        #pragma warning restore 162
    }
}
