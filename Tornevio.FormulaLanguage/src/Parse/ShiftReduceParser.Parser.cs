/*
 * Builds the static LALR tables that the QUT.Gppg ShiftReduceParser base runs on: the state
 * automaton, the grammar rules and the nonterminal names, for a grammar of statement lists,
 * assignments, branching forms and layered expressions whose semantic values are ITree. The static
 * constructor fills the states first, then stamps each state with its own index, then fills the
 * rules. During a parse the base class reads tokens and, in the current state, either shifts to
 * the state named or reduces by a rule, then follows the goto pairs of the state beneath. The
 * tables are static, so every Parser instance shares them.
 */
using QUT.Gppg;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Parse {
public partial class Parser : QUT.Gppg.ShiftReduceParser<ITree, LexLocation> {
	/// <summary>
	/// Runs once, before Parser is first used, so the tables are complete before any parse. States
	/// and rules refer to each other only by number. Every positive action must therefore be a
	/// state index in 0..572, and every negative action a negated rule number in 1..374; a wrong
	/// number sends the parser to the wrong state or rule with no error raised here.
	/// </summary>
	static Parser() {
		// Slots 1 to 374 are filled below and slot 0 stays null, since numbering starts at 1. Rule
		// numbers appear negated in the state table, so -372 means reduce by rule 372. Adding or
		// removing a rule shifts every later number, and every reduce code that names them must be
		// renumbered to match.
		rules = new QUT.Gppg.Rule[375];
		// 573 states, indices 0 to 572, each assigned once below. State 0 is where every parse
		// begins.
		states = new QUT.Gppg.State[573];
		// Names listed in the order of the negative nonterminal codes: -1 root, -2 $accept, -3
		// list, and so on to -16 string. That order fits rule 1, where -2 rewrites to -1 followed
		// by token 127. Names below refer to codes by this order.
		nonTerms = new string[] {"root", "$accept", "list", "expr", "cond", "id", "call", 
			"uc", "stat", "listloop", "statloop", "block", "blockloop", "basestat", 
			"err", "string"};
		// Start state. Its default action -8 reduces by rule 8 (list from nothing) before any
		// token is read, so every parse begins with an empty list on the stack. The goto pairs
		// then send that list to state 3 and a finished root to state 1.
		states[0] = new QUT.Gppg.State(-8,new int[]{-1,1,-3,3});
		// After a complete root only token 127 may follow, the terminal that closes rule 1. Any
		// other token has no entry here and is a syntax error.
		states[1] = new QUT.Gppg.State(new int[]{127,2});
		// Default reduce by rule 1, the $accept rule; this reduction ends the parse with success.
		states[2] = new QUT.Gppg.State(-1);
		// Hub with a list on the stack. The parse comes here at the start and again after each
		// statement, because the stat goto leads to 434, which folds the stat into the list by
		// rule 9. Positive entries shift and move to the state named; token 127 reduces rule 7, so
		// input made only of statements is a valid root. A trailing expr, cond, id, call or uc
		// goes to state 4, 435, 436, 448 or 450, where it may end the root by rules 2 to 6.
		states[3] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,141,452,144,242,148,463,139,528,127,-7},new int[]{-4,4,-9,434,-5,435,-6,436,-7,448,-8,450,-14,451,-15,460});
		// list then expr. Tokens 131 and 132 make the expr the left side of a cond, tokens 94,
		// 130, 43 and 45 extend it, and 127 reduces rule 2 to finish the root. No other token has
		// an entry, 59 included, so a bare expr can only close the input and never forms a
		// statement of its own.
		states[4] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-2});
		// After expr and 131 any operand may follow. An id, call or uc gets its own state (431 to
		// 433) because each pairs with its own rule in 238 to 240. A cond found here goes to state
		// 176, which can only extend it.
		states[5] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,6,-6,431,-7,432,-8,433,-5,176});
		// expr 131 expr. Tokens 94, 130, 43 and 45 shift, so arithmetic on the right groups before
		// rule 237 applies: in a 131 b 43 c, shifting 43 builds b 43 c first. Tokens 132, 63, 134,
		// 133 and the closers 127, 58, 41 and 59 reduce by rule 237.
		states[6] = new QUT.Gppg.State(new int[]{131,5,132,-237,94,9,130,11,43,13,45,15,63,-237,134,-237,133,-237,127,-237,58,-237,41,-237,59,-237});
		states[7] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,8,-6,428,-7,429,-8,430,-5,176});
		// expr 132 expr, handled like state 6 and reduced by rule 257. Lookahead 131 and the
		// arithmetic tokens shift, while lookahead 132 reduces.
		states[8] = new QUT.Gppg.State(new int[]{131,5,132,-257,94,9,130,11,43,13,45,15,63,-257,134,-257,133,-257,127,-257,58,-257,41,-257,59,-257});
		states[9] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,10,-6,425,-7,426,-8,427,-5,176});
		// expr 94 expr. Only token 94 shifts, back to state 9, so 94 groups to the right: a 94 b
		// 94 c becomes a 94 (b 94 c). Every other listed token reduces rule 139 first, and no
		// other arithmetic state reduces before a 94, so 94 binds tightest among the expr
		// operators.
		states[10] = new QUT.Gppg.State(new int[]{131,-139,132,-139,94,9,130,-139,43,-139,45,-139,127,-139,63,-139,134,-139,133,-139,58,-139,41,-139,59,-139,44,-139,124,-139});
		states[11] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,12,-6,422,-7,423,-8,424,-5,176});
		// expr 130 expr. Token 94 shifts and binds tighter. A second 130 reduces rule 155 first,
		// so 130 groups to the left: a 130 b 130 c is (a 130 b) 130 c.
		states[12] = new QUT.Gppg.State(new int[]{131,-155,132,-155,94,9,130,-155,43,-155,45,-155,127,-155,63,-155,134,-155,133,-155,58,-155,41,-155,59,-155,44,-155,124,-155});
		states[13] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,14,-6,419,-7,420,-8,421,-5,176});
		// expr 43 expr. Tokens 94 and 130 shift and bind tighter; 43 and 45 reduce rule 171, so
		// those two share one level and group left to right. For a 43 b 130 c, shifting 130 gives
		// a 43 (b 130 c).
		states[14] = new QUT.Gppg.State(new int[]{131,-171,132,-171,94,9,130,11,43,-171,45,-171,127,-171,63,-171,134,-171,133,-171,58,-171,41,-171,59,-171,44,-171,124,-171});
		states[15] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,16,-6,17,-7,417,-8,418,-5,176});
		// expr 45 expr, the binary use of token 45. Its lookaheads match state 14 and it reduces
		// by rule 187. An id, call or uc on the right goes to state 17, 417 or 418 and is not
		// first turned into an expr.
		states[16] = new QUT.Gppg.State(new int[]{131,-187,132,-187,94,9,130,11,43,-187,45,-187,127,-187,63,-187,134,-187,133,-187,58,-187,41,-187,59,-187,44,-187,124,-187});
		// expr 45 id. The right operand stays an id, so 94 and 130 shift to states 45 and 48,
		// which begin the id-led rules, not to 9 and 11. Every other listed token reduces rule
		// 188.
		states[17] = new QUT.Gppg.State(new int[]{63,-188,131,-188,132,-188,134,-188,133,-188,94,45,130,48,43,-188,45,-188,127,-188,58,-188,41,-188,59,-188,44,-188,124,-188});
		// After id and 63 the middle part of a ternary begins. A cond middle goes to 19 (rules 212
		// to 218). An id, call or uc middle goes to 381, 389 or 397, where the else part decides
		// whether the result is a cond, an expr or a uc. An expr middle goes to 405 (rules 90 to
		// 93), and token 144 starts an err middle at 411, which can only yield a uc.
		states[18] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,19,-6,381,-7,389,-8,397,-4,405,-15,411});
		// id 63 cond. Token 58 moves on to the else part, while 63, 132, 134 and 133 first extend
		// the middle cond.
		states[19] = new QUT.Gppg.State(new int[]{58,20,63,22,132,26,134,28,133,30});
		states[20] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,21,-6,378,-7,379,-8,380,-4,164});
		// id 63 cond 58 cond. Rule 212 completes it on token 127, 58, 41 or 59. Token 63 shifts,
		// so a ternary in the else part nests to the right: with x an id and the rest conds, x 63
		// a 58 q 63 b 58 c reads as x 63 a 58 (q 63 b 58 c). Tokens 132, 134 and 133 also shift
		// and extend the last cond first.
		states[21] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-212,58,-212,41,-212,59,-212});
		// After cond and 63: the same fan-out as state 18, for ternaries whose test is a cond. It
		// leads to rules 205 to 211 through 23, 342, 350 and 358, to 83 to 89 through 366, and to
		// the uc rules 307 to 322, err middles included through 372.
		states[22] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,23,-6,342,-7,350,-8,358,-4,366,-15,372});
		states[23] = new QUT.Gppg.State(new int[]{58,24,63,22,132,26,134,28,133,30});
		states[24] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,25,-6,339,-7,340,-8,341,-4,164});
		// cond 63 cond 58 cond. Rule 205 applies on the closing tokens, and 63 shifts for right
		// nesting as in state 21.
		states[25] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-205,58,-205,41,-205,59,-205});
		states[26] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,27,-6,336,-7,337,-8,338,-4,164});
		// cond 132 cond. Its only action is the default reduce by rule 253, taken whatever comes
		// next, so a 132 between two conds combines them first: p 133 q 132 r gives p 133 (q 132
		// r).
		states[27] = new QUT.Gppg.State(-253);
		states[28] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,29,-6,333,-7,334,-8,335,-4,164});
		// cond 134 cond. Only 132 shifts, so 132 binds tighter than 134. A second 134 reduces rule
		// 273 first, so 134 groups to the left.
		states[29] = new QUT.Gppg.State(new int[]{63,-273,132,26,134,-273,133,-273,127,-273,58,-273,41,-273,59,-273});
		states[30] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,31,-6,32,-7,331,-8,332,-4,164});
		// cond 133 cond. Tokens 132 and 134 shift, which puts 133 below both; 133 and 63 reduce
		// rule 289. With states 27 and 29 this ranks the cond operators 132 above 134 above 133,
		// and each of them completes before a following 63.
		states[31] = new QUT.Gppg.State(new int[]{63,-289,132,26,134,28,133,-289,127,-289,58,-289,41,-289,59,-289});
		// cond 133 id. The id can still grow into a larger operand: 131 and 132 shift to the
		// id-led cond states 33 and 36, 134 shifts to 39, and the arithmetic tokens shift as well.
		// Only 63, 133 and the closers reduce rule 290.
		states[32] = new QUT.Gppg.State(new int[]{63,-290,131,33,132,36,134,39,133,-290,94,45,130,48,43,51,45,54,127,-290,58,-290,41,-290,59,-290});
		// After id and 131: the same operand fan-out as state 5, leading to rules 241 to 244.
		states[33] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,34,-6,35,-7,329,-8,330,-5,176});
		states[34] = new QUT.Gppg.State(new int[]{131,5,132,-241,94,9,130,11,43,13,45,15,63,-241,134,-241,133,-241,127,-241,58,-241,41,-241,59,-241});
		// id 131 id. An arithmetic token or 131 shifts and makes the right id the operand of a
		// larger expression. 132, 134, 133, 63 and the closers reduce rule 242.
		states[35] = new QUT.Gppg.State(new int[]{63,-242,131,33,132,-242,134,-242,133,-242,94,45,130,48,43,51,45,54,127,-242,58,-242,41,-242,59,-242});
		states[36] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,37,-6,38,-7,327,-8,328,-5,176});
		states[37] = new QUT.Gppg.State(new int[]{131,5,132,-261,94,9,130,11,43,13,45,15,63,-261,134,-261,133,-261,127,-261,58,-261,41,-261,59,-261});
		states[38] = new QUT.Gppg.State(new int[]{63,-262,131,33,132,-262,134,-262,133,-262,94,45,130,48,43,51,45,54,127,-262,58,-262,41,-262,59,-262});
		states[39] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,40,-6,41,-7,325,-8,326,-4,164});
		states[40] = new QUT.Gppg.State(new int[]{63,-277,132,26,134,-277,133,-277,127,-277,58,-277,41,-277,59,-277});
		states[41] = new QUT.Gppg.State(new int[]{63,-278,131,33,132,36,134,-278,133,-278,94,45,130,48,43,51,45,54,127,-278,58,-278,41,-278,59,-278});
		states[42] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,43,-6,44,-7,323,-8,324,-4,164});
		states[43] = new QUT.Gppg.State(new int[]{63,-293,132,26,134,28,133,-293,127,-293,58,-293,41,-293,59,-293});
		states[44] = new QUT.Gppg.State(new int[]{63,-294,131,33,132,36,134,39,133,-294,94,45,130,48,43,51,45,54,127,-294,58,-294,41,-294,59,-294});
		// States 45 to 57 repeat the arithmetic ladder of states 9 to 17 with an id on the left
		// (the id-led rules from 143 to 194). The same tokens shift and reduce; only the target
		// states differ, because each operand kind has states of its own.
		states[45] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,46,-6,47,-7,321,-8,322,-5,176});
		states[46] = new QUT.Gppg.State(new int[]{131,-143,132,-143,94,9,130,-143,43,-143,45,-143,127,-143,63,-143,134,-143,133,-143,58,-143,41,-143,59,-143,44,-143,124,-143});
		states[47] = new QUT.Gppg.State(new int[]{63,-144,131,-144,132,-144,134,-144,133,-144,94,45,130,-144,43,-144,45,-144,127,-144,58,-144,41,-144,59,-144,44,-144,124,-144});
		states[48] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,49,-6,50,-7,319,-8,320,-5,176});
		states[49] = new QUT.Gppg.State(new int[]{131,-159,132,-159,94,9,130,-159,43,-159,45,-159,127,-159,63,-159,134,-159,133,-159,58,-159,41,-159,59,-159,44,-159,124,-159});
		states[50] = new QUT.Gppg.State(new int[]{63,-160,131,-160,132,-160,134,-160,133,-160,94,45,130,-160,43,-160,45,-160,127,-160,58,-160,41,-160,59,-160,44,-160,124,-160});
		states[51] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,52,-6,53,-7,317,-8,318,-5,176});
		states[52] = new QUT.Gppg.State(new int[]{131,-175,132,-175,94,9,130,11,43,-175,45,-175,127,-175,63,-175,134,-175,133,-175,58,-175,41,-175,59,-175,44,-175,124,-175});
		states[53] = new QUT.Gppg.State(new int[]{63,-176,131,-176,132,-176,134,-176,133,-176,94,45,130,48,43,-176,45,-176,127,-176,58,-176,41,-176,59,-176,44,-176,124,-176});
		states[54] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,55,-6,56,-7,57,-8,316,-5,176});
		states[55] = new QUT.Gppg.State(new int[]{131,-191,132,-191,94,9,130,11,43,-191,45,-191,127,-191,63,-191,134,-191,133,-191,58,-191,41,-191,59,-191,44,-191,124,-191});
		states[56] = new QUT.Gppg.State(new int[]{63,-192,131,-192,132,-192,134,-192,133,-192,94,45,130,48,43,-192,45,-192,127,-192,58,-192,41,-192,59,-192,44,-192,124,-192});
		// id 45 call. A call on the right still takes 94 and 130, through states 80 and 84, which
		// begin the call-led rules from 147 and 163; any other listed token reduces rule 193.
		states[57] = new QUT.Gppg.State(new int[]{63,-193,131,-193,132,-193,134,-193,133,-193,94,80,130,84,43,-193,45,-193,127,-193,58,-193,41,-193,59,-193,44,-193,124,-193});
		// After call and 63: the call-led copy of state 18, feeding rules 219 to 225, 97 to 103
		// and 339 to 354.
		states[58] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,59,-6,280,-7,288,-8,296,-4,304,-15,310});
		states[59] = new QUT.Gppg.State(new int[]{58,60,63,22,132,26,134,28,133,30});
		states[60] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,61,-6,62,-7,63,-8,279,-4,164});
		states[61] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-219,58,-219,41,-219,59,-219});
		states[62] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-220,58,-220,41,-220,59,-220});
		states[63] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-221,58,-221,41,-221,59,-221});
		states[64] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,65,-6,66,-7,67,-8,278,-5,176});
		states[65] = new QUT.Gppg.State(new int[]{131,5,132,-245,94,9,130,11,43,13,45,15,63,-245,134,-245,133,-245,127,-245,58,-245,41,-245,59,-245});
		states[66] = new QUT.Gppg.State(new int[]{63,-246,131,33,132,-246,134,-246,133,-246,94,45,130,48,43,51,45,54,127,-246,58,-246,41,-246,59,-246});
		states[67] = new QUT.Gppg.State(new int[]{63,-247,131,64,132,-247,134,-247,133,-247,94,80,130,84,43,88,45,92,127,-247,58,-247,41,-247,59,-247});
		states[68] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,69,-6,70,-7,71,-8,277,-5,176});
		states[69] = new QUT.Gppg.State(new int[]{131,5,132,-265,94,9,130,11,43,13,45,15,63,-265,134,-265,133,-265,127,-265,58,-265,41,-265,59,-265});
		states[70] = new QUT.Gppg.State(new int[]{63,-266,131,33,132,-266,134,-266,133,-266,94,45,130,48,43,51,45,54,127,-266,58,-266,41,-266,59,-266});
		states[71] = new QUT.Gppg.State(new int[]{63,-267,131,64,132,-267,134,-267,133,-267,94,80,130,84,43,88,45,92,127,-267,58,-267,41,-267,59,-267});
		states[72] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,73,-6,74,-7,75,-8,276,-4,164});
		states[73] = new QUT.Gppg.State(new int[]{63,-281,132,26,134,-281,133,-281,127,-281,58,-281,41,-281,59,-281});
		states[74] = new QUT.Gppg.State(new int[]{63,-282,131,33,132,36,134,-282,133,-282,94,45,130,48,43,51,45,54,127,-282,58,-282,41,-282,59,-282});
		states[75] = new QUT.Gppg.State(new int[]{63,-283,131,64,132,68,134,-283,133,-283,94,80,130,84,43,88,45,92,127,-283,58,-283,41,-283,59,-283});
		states[76] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,77,-6,78,-7,79,-8,275,-4,164});
		states[77] = new QUT.Gppg.State(new int[]{63,-297,132,26,134,28,133,-297,127,-297,58,-297,41,-297,59,-297});
		states[78] = new QUT.Gppg.State(new int[]{63,-298,131,33,132,36,134,39,133,-298,94,45,130,48,43,51,45,54,127,-298,58,-298,41,-298,59,-298});
		states[79] = new QUT.Gppg.State(new int[]{63,-299,131,64,132,68,134,72,133,-299,94,80,130,84,43,88,45,92,127,-299,58,-299,41,-299,59,-299});
		states[80] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,81,-6,82,-7,83,-8,274,-5,176});
		states[81] = new QUT.Gppg.State(new int[]{131,-147,132,-147,94,9,130,-147,43,-147,45,-147,127,-147,63,-147,134,-147,133,-147,58,-147,41,-147,59,-147,44,-147,124,-147});
		states[82] = new QUT.Gppg.State(new int[]{63,-148,131,-148,132,-148,134,-148,133,-148,94,45,130,-148,43,-148,45,-148,127,-148,58,-148,41,-148,59,-148,44,-148,124,-148});
		states[83] = new QUT.Gppg.State(new int[]{63,-149,131,-149,132,-149,134,-149,133,-149,94,80,130,-149,43,-149,45,-149,127,-149,58,-149,41,-149,59,-149,44,-149,124,-149});
		states[84] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,85,-6,86,-7,87,-8,273,-5,176});
		states[85] = new QUT.Gppg.State(new int[]{131,-163,132,-163,94,9,130,-163,43,-163,45,-163,127,-163,63,-163,134,-163,133,-163,58,-163,41,-163,59,-163,44,-163,124,-163});
		states[86] = new QUT.Gppg.State(new int[]{63,-164,131,-164,132,-164,134,-164,133,-164,94,45,130,-164,43,-164,45,-164,127,-164,58,-164,41,-164,59,-164,44,-164,124,-164});
		states[87] = new QUT.Gppg.State(new int[]{63,-165,131,-165,132,-165,134,-165,133,-165,94,80,130,-165,43,-165,45,-165,127,-165,58,-165,41,-165,59,-165,44,-165,124,-165});
		states[88] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,89,-6,90,-7,91,-8,272,-5,176});
		states[89] = new QUT.Gppg.State(new int[]{131,-179,132,-179,94,9,130,11,43,-179,45,-179,127,-179,63,-179,134,-179,133,-179,58,-179,41,-179,59,-179,44,-179,124,-179});
		states[90] = new QUT.Gppg.State(new int[]{63,-180,131,-180,132,-180,134,-180,133,-180,94,45,130,48,43,-180,45,-180,127,-180,58,-180,41,-180,59,-180,44,-180,124,-180});
		states[91] = new QUT.Gppg.State(new int[]{63,-181,131,-181,132,-181,134,-181,133,-181,94,80,130,84,43,-181,45,-181,127,-181,58,-181,41,-181,59,-181,44,-181,124,-181});
		states[92] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,93,-6,94,-7,95,-8,96,-5,176});
		states[93] = new QUT.Gppg.State(new int[]{131,-195,132,-195,94,9,130,11,43,-195,45,-195,127,-195,63,-195,134,-195,133,-195,58,-195,41,-195,59,-195,44,-195,124,-195});
		states[94] = new QUT.Gppg.State(new int[]{63,-196,131,-196,132,-196,134,-196,133,-196,94,45,130,48,43,-196,45,-196,127,-196,58,-196,41,-196,59,-196,44,-196,124,-196});
		states[95] = new QUT.Gppg.State(new int[]{63,-197,131,-197,132,-197,134,-197,133,-197,94,80,130,84,43,-197,45,-197,127,-197,58,-197,41,-197,59,-197,44,-197,124,-197});
		// id 45 uc, the same pattern with the uc-led states 124 and 129 (rules from 151 and 167),
		// reduced by rule 198.
		states[96] = new QUT.Gppg.State(new int[]{63,-198,131,-198,132,-198,134,-198,133,-198,94,124,130,129,43,-198,45,-198,127,-198,58,-198,41,-198,59,-198,44,-198,124,-198});
		// After uc and 63: the uc-led copy of state 18, feeding rules 226 to 232, 104 to 110 and
		// 355 to 370.
		states[97] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,98,-6,234,-7,244,-8,252,-4,260,-15,266});
		states[98] = new QUT.Gppg.State(new int[]{58,99,63,22,132,26,134,28,133,30});
		states[99] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,100,-6,101,-7,102,-8,103,-4,164});
		states[100] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-226,58,-226,41,-226,59,-226});
		states[101] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-227,58,-227,41,-227,59,-227});
		states[102] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-228,58,-228,41,-228,59,-228});
		// uc 63 cond 58 uc. Every operator shifts: a uc can start a new ternary (63 to state 97)
		// or take part in a binary operation. Rule 229 waits for a closing token.
		states[103] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-229,58,-229,41,-229,59,-229});
		states[104] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,105,-6,106,-7,107,-8,108,-5,176});
		states[105] = new QUT.Gppg.State(new int[]{131,5,132,-249,94,9,130,11,43,13,45,15,63,-249,134,-249,133,-249,127,-249,58,-249,41,-249,59,-249});
		states[106] = new QUT.Gppg.State(new int[]{63,-250,131,33,132,-250,134,-250,133,-250,94,45,130,48,43,51,45,54,127,-250,58,-250,41,-250,59,-250});
		states[107] = new QUT.Gppg.State(new int[]{63,-251,131,64,132,-251,134,-251,133,-251,94,80,130,84,43,88,45,92,127,-251,58,-251,41,-251,59,-251});
		states[108] = new QUT.Gppg.State(new int[]{63,-252,131,104,132,-252,134,-252,133,-252,94,124,130,129,43,134,45,139,127,-252,58,-252,41,-252,59,-252});
		states[109] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,110,-6,111,-7,112,-8,113,-5,176});
		states[110] = new QUT.Gppg.State(new int[]{131,5,132,-269,94,9,130,11,43,13,45,15,63,-269,134,-269,133,-269,127,-269,58,-269,41,-269,59,-269});
		states[111] = new QUT.Gppg.State(new int[]{63,-270,131,33,132,-270,134,-270,133,-270,94,45,130,48,43,51,45,54,127,-270,58,-270,41,-270,59,-270});
		states[112] = new QUT.Gppg.State(new int[]{63,-271,131,64,132,-271,134,-271,133,-271,94,80,130,84,43,88,45,92,127,-271,58,-271,41,-271,59,-271});
		states[113] = new QUT.Gppg.State(new int[]{63,-272,131,104,132,-272,134,-272,133,-272,94,124,130,129,43,134,45,139,127,-272,58,-272,41,-272,59,-272});
		states[114] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,115,-6,116,-7,117,-8,118,-4,164});
		states[115] = new QUT.Gppg.State(new int[]{63,-285,132,26,134,-285,133,-285,127,-285,58,-285,41,-285,59,-285});
		states[116] = new QUT.Gppg.State(new int[]{63,-286,131,33,132,36,134,-286,133,-286,94,45,130,48,43,51,45,54,127,-286,58,-286,41,-286,59,-286});
		states[117] = new QUT.Gppg.State(new int[]{63,-287,131,64,132,68,134,-287,133,-287,94,80,130,84,43,88,45,92,127,-287,58,-287,41,-287,59,-287});
		states[118] = new QUT.Gppg.State(new int[]{63,-288,131,104,132,109,134,-288,133,-288,94,124,130,129,43,134,45,139,127,-288,58,-288,41,-288,59,-288});
		states[119] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,120,-6,121,-7,122,-8,123,-4,164});
		states[120] = new QUT.Gppg.State(new int[]{63,-301,132,26,134,28,133,-301,127,-301,58,-301,41,-301,59,-301});
		states[121] = new QUT.Gppg.State(new int[]{63,-302,131,33,132,36,134,39,133,-302,94,45,130,48,43,51,45,54,127,-302,58,-302,41,-302,59,-302});
		states[122] = new QUT.Gppg.State(new int[]{63,-303,131,64,132,68,134,72,133,-303,94,80,130,84,43,88,45,92,127,-303,58,-303,41,-303,59,-303});
		states[123] = new QUT.Gppg.State(new int[]{63,-304,131,104,132,109,134,114,133,-304,94,124,130,129,43,134,45,139,127,-304,58,-304,41,-304,59,-304});
		states[124] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,125,-6,126,-7,127,-8,128,-5,176});
		states[125] = new QUT.Gppg.State(new int[]{131,-151,132,-151,94,9,130,-151,43,-151,45,-151,127,-151,63,-151,134,-151,133,-151,58,-151,41,-151,59,-151,44,-151,124,-151});
		states[126] = new QUT.Gppg.State(new int[]{63,-152,131,-152,132,-152,134,-152,133,-152,94,45,130,-152,43,-152,45,-152,127,-152,58,-152,41,-152,59,-152,44,-152,124,-152});
		states[127] = new QUT.Gppg.State(new int[]{63,-153,131,-153,132,-153,134,-153,133,-153,94,80,130,-153,43,-153,45,-153,127,-153,58,-153,41,-153,59,-153,44,-153,124,-153});
		states[128] = new QUT.Gppg.State(new int[]{63,-154,131,-154,132,-154,134,-154,133,-154,94,124,130,-154,43,-154,45,-154,127,-154,58,-154,41,-154,59,-154,44,-154,124,-154});
		states[129] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,130,-6,131,-7,132,-8,133,-5,176});
		states[130] = new QUT.Gppg.State(new int[]{131,-167,132,-167,94,9,130,-167,43,-167,45,-167,127,-167,63,-167,134,-167,133,-167,58,-167,41,-167,59,-167,44,-167,124,-167});
		states[131] = new QUT.Gppg.State(new int[]{63,-168,131,-168,132,-168,134,-168,133,-168,94,45,130,-168,43,-168,45,-168,127,-168,58,-168,41,-168,59,-168,44,-168,124,-168});
		states[132] = new QUT.Gppg.State(new int[]{63,-169,131,-169,132,-169,134,-169,133,-169,94,80,130,-169,43,-169,45,-169,127,-169,58,-169,41,-169,59,-169,44,-169,124,-169});
		states[133] = new QUT.Gppg.State(new int[]{63,-170,131,-170,132,-170,134,-170,133,-170,94,124,130,-170,43,-170,45,-170,127,-170,58,-170,41,-170,59,-170,44,-170,124,-170});
		states[134] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,135,-6,136,-7,137,-8,138,-5,176});
		states[135] = new QUT.Gppg.State(new int[]{131,-183,132,-183,94,9,130,11,43,-183,45,-183,127,-183,63,-183,134,-183,133,-183,58,-183,41,-183,59,-183,44,-183,124,-183});
		states[136] = new QUT.Gppg.State(new int[]{63,-184,131,-184,132,-184,134,-184,133,-184,94,45,130,48,43,-184,45,-184,127,-184,58,-184,41,-184,59,-184,44,-184,124,-184});
		states[137] = new QUT.Gppg.State(new int[]{63,-185,131,-185,132,-185,134,-185,133,-185,94,80,130,84,43,-185,45,-185,127,-185,58,-185,41,-185,59,-185,44,-185,124,-185});
		states[138] = new QUT.Gppg.State(new int[]{63,-186,131,-186,132,-186,134,-186,133,-186,94,124,130,129,43,-186,45,-186,127,-186,58,-186,41,-186,59,-186,44,-186,124,-186});
		states[139] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,140,-6,141,-7,142,-8,143,-5,176});
		states[140] = new QUT.Gppg.State(new int[]{131,-199,132,-199,94,9,130,11,43,-199,45,-199,127,-199,63,-199,134,-199,133,-199,58,-199,41,-199,59,-199,44,-199,124,-199});
		states[141] = new QUT.Gppg.State(new int[]{63,-200,131,-200,132,-200,134,-200,133,-200,94,45,130,48,43,-200,45,-200,127,-200,58,-200,41,-200,59,-200,44,-200,124,-200});
		states[142] = new QUT.Gppg.State(new int[]{63,-201,131,-201,132,-201,134,-201,133,-201,94,80,130,84,43,-201,45,-201,127,-201,58,-201,41,-201,59,-201,44,-201,124,-201});
		states[143] = new QUT.Gppg.State(new int[]{63,-202,131,-202,132,-202,134,-202,133,-202,94,124,130,129,43,-202,45,-202,127,-202,58,-202,41,-202,59,-202,44,-202,124,-202});
		// Token 40 opens a group. The kind inside decides the closing rule: an expr goes to 145
		// (rule 82), a cond to 147 (rule 204) and a uc to 149 (rule 306). The group keeps the kind
		// it encloses, so a grouped cond is still a cond.
		states[144] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,145,-5,147,-8,149,-6,151,-7,153});
		// ( expr. Token 41 closes it, and 131 and 132 shift, so a cond can still be built inside
		// the group. That cond then finishes in state 147 through the goto of state 144.
		states[145] = new QUT.Gppg.State(new int[]{41,146,131,5,132,7,94,9,130,11,43,13,45,15});
		states[146] = new QUT.Gppg.State(-82);
		states[147] = new QUT.Gppg.State(new int[]{41,148,63,22,132,26,134,28,133,30});
		states[148] = new QUT.Gppg.State(-204);
		states[149] = new QUT.Gppg.State(new int[]{41,150,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[150] = new QUT.Gppg.State(-306);
		states[151] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[152] = new QUT.Gppg.State(-372);
		states[153] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		// Token 147 must be followed by 40, a string and 41 (states 155 to 157, then rule 373). A
		// string is the single token 137, reduced by rule 374 in state 158. Any other token after
		// 147 is a syntax error.
		states[154] = new QUT.Gppg.State(new int[]{40,155});
		states[155] = new QUT.Gppg.State(new int[]{137,158},new int[]{-16,156});
		states[156] = new QUT.Gppg.State(new int[]{41,157});
		states[157] = new QUT.Gppg.State(-373);
		states[158] = new QUT.Gppg.State(-374);
		// Token 33 takes one operand. A cond operand reduces at once in state 160 (rule 233), so
		// 33 binds to the nearest cond. An id operand (161) lets 131 and the arithmetic tokens
		// shift first but reduces on 132, 134, 133 or 63: 33 x 131 y is 33 (x 131 y), while 33 x
		// 132 y is (33 x) 132 y.
		states[159] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,160,-6,161,-7,162,-8,163,-4,164});
		states[160] = new QUT.Gppg.State(-233);
		states[161] = new QUT.Gppg.State(new int[]{63,-234,131,33,132,-234,134,-234,133,-234,94,45,130,48,43,51,45,54,127,-234,58,-234,41,-234,59,-234});
		states[162] = new QUT.Gppg.State(new int[]{63,-235,131,64,132,-235,134,-235,133,-235,94,80,130,84,43,88,45,92,127,-235,58,-235,41,-235,59,-235});
		states[163] = new QUT.Gppg.State(new int[]{63,-236,131,104,132,-236,134,-236,133,-236,94,124,130,129,43,134,45,139,127,-236,58,-236,41,-236,59,-236});
		// An expr standing where a cond or another operand is needed. It has no reduce and no
		// default, so the expr must continue with 131 or 132 to become a cond, or with an
		// arithmetic token. A closing token here is a syntax error.
		states[164] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15});
		// Token 138 alone is a cond (rule 305).
		states[165] = new QUT.Gppg.State(-305);
		// Token 145 takes one operand in parentheses, of kind expr, id, call or uc, closed in
		// states 168 to 175 by rules 111 to 114. A cond inside goes to 176 and must grow into one
		// of those kinds before 41.
		states[166] = new QUT.Gppg.State(new int[]{40,167});
		states[167] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,168,-6,170,-7,172,-8,174,-5,176});
		states[168] = new QUT.Gppg.State(new int[]{41,169,131,5,132,7,94,9,130,11,43,13,45,15});
		states[169] = new QUT.Gppg.State(-111);
		states[170] = new QUT.Gppg.State(new int[]{41,171,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[171] = new QUT.Gppg.State(-112);
		states[172] = new QUT.Gppg.State(new int[]{41,173,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[173] = new QUT.Gppg.State(-113);
		states[174] = new QUT.Gppg.State(new int[]{41,175,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[175] = new QUT.Gppg.State(-114);
		// A cond standing where an operand is needed. It has no reduce, so it must continue with
		// 63, which starts a ternary, or with 132, 134 or 133.
		states[176] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30});
		// Token 146 takes two operands separated by 44. The first operand's kind picks the branch
		// (179, 204, 214 or 224) and the second picks the closing state. Taking the kinds in the
		// order expr, id, call, uc as 0 to 3, the rule is 115 + 4 * first + second: an id then a
		// call gives 115 + 4 + 2 = 121.
		states[177] = new QUT.Gppg.State(new int[]{40,178});
		states[178] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,179,-6,204,-7,214,-8,224,-5,176});
		states[179] = new QUT.Gppg.State(new int[]{44,180,131,5,132,7,94,9,130,11,43,13,45,15});
		states[180] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,181,-6,183,-7,185,-8,187,-5,176});
		states[181] = new QUT.Gppg.State(new int[]{41,182,131,5,132,7,94,9,130,11,43,13,45,15});
		states[182] = new QUT.Gppg.State(-115);
		states[183] = new QUT.Gppg.State(new int[]{41,184,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[184] = new QUT.Gppg.State(-116);
		states[185] = new QUT.Gppg.State(new int[]{41,186,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[186] = new QUT.Gppg.State(-117);
		states[187] = new QUT.Gppg.State(new int[]{41,188,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[188] = new QUT.Gppg.State(-118);
		// Token 124 encloses one operand and needs a second 124 to close it (rules 131 to 134). In
		// states 190, 192, 194 and 196 a following 124 always shifts as the closer, so the
		// enclosed operand ends at the first 124 that comes after a complete operand.
		states[189] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,190,-6,192,-7,194,-8,196,-5,176});
		states[190] = new QUT.Gppg.State(new int[]{124,191,131,5,132,7,94,9,130,11,43,13,45,15});
		states[191] = new QUT.Gppg.State(-131);
		states[192] = new QUT.Gppg.State(new int[]{124,193,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[193] = new QUT.Gppg.State(-132);
		states[194] = new QUT.Gppg.State(new int[]{124,195,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[195] = new QUT.Gppg.State(-133);
		states[196] = new QUT.Gppg.State(new int[]{124,197,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[197] = new QUT.Gppg.State(-134);
		// Prefix 45. All four operand states (199 to 202) reduce by default, so the minus covers
		// only the next operand: 45 a 94 b parses as (45 a) 94 b, and 45 a 43 b as (45 a) 43 b.
		states[198] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,199,-6,200,-7,201,-8,202,-5,176});
		states[199] = new QUT.Gppg.State(-135);
		states[200] = new QUT.Gppg.State(-136);
		states[201] = new QUT.Gppg.State(-137);
		states[202] = new QUT.Gppg.State(-138);
		// Token 135 alone is an expr (rule 203).
		states[203] = new QUT.Gppg.State(-203);
		// 146 ( id. Token 44 moves to the second operand. The other listed tokens extend the id
		// first, 63 among them, so a ternary can fill the first slot.
		states[204] = new QUT.Gppg.State(new int[]{44,205,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[205] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,206,-6,208,-7,210,-8,212,-5,176});
		states[206] = new QUT.Gppg.State(new int[]{41,207,131,5,132,7,94,9,130,11,43,13,45,15});
		states[207] = new QUT.Gppg.State(-119);
		states[208] = new QUT.Gppg.State(new int[]{41,209,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[209] = new QUT.Gppg.State(-120);
		states[210] = new QUT.Gppg.State(new int[]{41,211,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[211] = new QUT.Gppg.State(-121);
		states[212] = new QUT.Gppg.State(new int[]{41,213,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[213] = new QUT.Gppg.State(-122);
		states[214] = new QUT.Gppg.State(new int[]{44,215,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[215] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,216,-6,218,-7,220,-8,222,-5,176});
		states[216] = new QUT.Gppg.State(new int[]{41,217,131,5,132,7,94,9,130,11,43,13,45,15});
		states[217] = new QUT.Gppg.State(-123);
		states[218] = new QUT.Gppg.State(new int[]{41,219,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[219] = new QUT.Gppg.State(-124);
		states[220] = new QUT.Gppg.State(new int[]{41,221,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[221] = new QUT.Gppg.State(-125);
		states[222] = new QUT.Gppg.State(new int[]{41,223,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[223] = new QUT.Gppg.State(-126);
		states[224] = new QUT.Gppg.State(new int[]{44,225,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[225] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,226,-6,228,-7,230,-8,232,-5,176});
		states[226] = new QUT.Gppg.State(new int[]{41,227,131,5,132,7,94,9,130,11,43,13,45,15});
		states[227] = new QUT.Gppg.State(-127);
		states[228] = new QUT.Gppg.State(new int[]{41,229,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[229] = new QUT.Gppg.State(-128);
		states[230] = new QUT.Gppg.State(new int[]{41,231,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[231] = new QUT.Gppg.State(-129);
		states[232] = new QUT.Gppg.State(new int[]{41,233,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[233] = new QUT.Gppg.State(-130);
		// uc 63 id. Token 58 comes next unless operators first extend the id into a larger middle
		// part.
		states[234] = new QUT.Gppg.State(new int[]{58,235,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		// For the same uc 63 id 58 prefix, the else part sets the result's kind. A cond makes a
		// cond (236, rule 230), an id, call, uc or err makes a uc (237 to 240, rules 355 to 358),
		// and an expr makes an expr (241, rule 108).
		states[235] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,236,-6,237,-7,238,-8,239,-15,240,-4,241});
		states[236] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-230,58,-230,41,-230,59,-230});
		states[237] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-355,58,-355,41,-355,59,-355,44,-355,124,-355});
		states[238] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-356,58,-356,41,-356,59,-356,44,-356,124,-356});
		states[239] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-357,58,-357,41,-357,59,-357,44,-357,124,-357});
		// An err has no operators, so as the else part it reduces rule 358 by default at once.
		states[240] = new QUT.Gppg.State(-358);
		states[241] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-108,63,-108,134,-108,133,-108,58,-108,41,-108,59,-108,44,-108,124,-108});
		// Token 144 followed by a string forms an err (rule 371).
		states[242] = new QUT.Gppg.State(new int[]{137,158},new int[]{-16,243});
		states[243] = new QUT.Gppg.State(-371);
		states[244] = new QUT.Gppg.State(new int[]{58,245,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[245] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,246,-6,247,-7,248,-8,249,-15,250,-4,251});
		states[246] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-231,58,-231,41,-231,59,-231});
		states[247] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-359,58,-359,41,-359,59,-359,44,-359,124,-359});
		states[248] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-360,58,-360,41,-360,59,-360,44,-360,124,-360});
		states[249] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-361,58,-361,41,-361,59,-361,44,-361,124,-361});
		states[250] = new QUT.Gppg.State(-362);
		states[251] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-109,63,-109,134,-109,133,-109,58,-109,41,-109,59,-109,44,-109,124,-109});
		states[252] = new QUT.Gppg.State(new int[]{58,253,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[253] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,254,-6,255,-7,256,-8,257,-15,258,-4,259});
		states[254] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-232,58,-232,41,-232,59,-232});
		states[255] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-363,58,-363,41,-363,59,-363,44,-363,124,-363});
		states[256] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-364,58,-364,41,-364,59,-364,44,-364,124,-364});
		states[257] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-365,58,-365,41,-365,59,-365,44,-365,124,-365});
		states[258] = new QUT.Gppg.State(-366);
		states[259] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-110,63,-110,134,-110,133,-110,58,-110,41,-110,59,-110,44,-110,124,-110});
		states[260] = new QUT.Gppg.State(new int[]{58,261,131,5,132,7,94,9,130,11,43,13,45,15});
		states[261] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,262,-6,263,-7,264,-8,265,-5,176});
		states[262] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-104,63,-104,134,-104,133,-104,58,-104,41,-104,59,-104,44,-104,124,-104});
		states[263] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-105,58,-105,41,-105,59,-105,44,-105,124,-105});
		states[264] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-106,58,-106,41,-106,59,-106,44,-106,124,-106});
		states[265] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-107,58,-107,41,-107,59,-107,44,-107,124,-107});
		// uc 63 err. Only 58 may follow, because an err can't be extended.
		states[266] = new QUT.Gppg.State(new int[]{58,267});
		// After an err middle every completion is a uc (rules 367 to 370). A cond or expr appears
		// here only as the start of a larger operand (states 176 and 164), never as the else part
		// itself.
		states[267] = new QUT.Gppg.State(new int[]{136,152,147,154,40,144,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-6,268,-7,269,-8,270,-15,271,-5,176,-4,164});
		states[268] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-367,58,-367,41,-367,59,-367,44,-367,124,-367});
		states[269] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-368,58,-368,41,-368,59,-368,44,-368,124,-368});
		states[270] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-369,58,-369,41,-369,59,-369,44,-369,124,-369});
		states[271] = new QUT.Gppg.State(-370);
		states[272] = new QUT.Gppg.State(new int[]{63,-182,131,-182,132,-182,134,-182,133,-182,94,124,130,129,43,-182,45,-182,127,-182,58,-182,41,-182,59,-182,44,-182,124,-182});
		states[273] = new QUT.Gppg.State(new int[]{63,-166,131,-166,132,-166,134,-166,133,-166,94,124,130,-166,43,-166,45,-166,127,-166,58,-166,41,-166,59,-166,44,-166,124,-166});
		states[274] = new QUT.Gppg.State(new int[]{63,-150,131,-150,132,-150,134,-150,133,-150,94,124,130,-150,43,-150,45,-150,127,-150,58,-150,41,-150,59,-150,44,-150,124,-150});
		states[275] = new QUT.Gppg.State(new int[]{63,-300,131,104,132,109,134,114,133,-300,94,124,130,129,43,134,45,139,127,-300,58,-300,41,-300,59,-300});
		states[276] = new QUT.Gppg.State(new int[]{63,-284,131,104,132,109,134,-284,133,-284,94,124,130,129,43,134,45,139,127,-284,58,-284,41,-284,59,-284});
		states[277] = new QUT.Gppg.State(new int[]{63,-268,131,104,132,-268,134,-268,133,-268,94,124,130,129,43,134,45,139,127,-268,58,-268,41,-268,59,-268});
		states[278] = new QUT.Gppg.State(new int[]{63,-248,131,104,132,-248,134,-248,133,-248,94,124,130,129,43,134,45,139,127,-248,58,-248,41,-248,59,-248});
		states[279] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-222,58,-222,41,-222,59,-222});
		states[280] = new QUT.Gppg.State(new int[]{58,281,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[281] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,282,-4,283,-6,284,-7,285,-8,286,-15,287});
		states[282] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-223,58,-223,41,-223,59,-223});
		states[283] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-101,63,-101,134,-101,133,-101,58,-101,41,-101,59,-101,44,-101,124,-101});
		states[284] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-339,58,-339,41,-339,59,-339,44,-339,124,-339});
		states[285] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-340,58,-340,41,-340,59,-340,44,-340,124,-340});
		states[286] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-341,58,-341,41,-341,59,-341,44,-341,124,-341});
		states[287] = new QUT.Gppg.State(-342);
		states[288] = new QUT.Gppg.State(new int[]{58,289,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[289] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,290,-4,291,-6,292,-7,293,-8,294,-15,295});
		states[290] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-224,58,-224,41,-224,59,-224});
		states[291] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-102,63,-102,134,-102,133,-102,58,-102,41,-102,59,-102,44,-102,124,-102});
		states[292] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-343,58,-343,41,-343,59,-343,44,-343,124,-343});
		states[293] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-344,58,-344,41,-344,59,-344,44,-344,124,-344});
		states[294] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-345,58,-345,41,-345,59,-345,44,-345,124,-345});
		states[295] = new QUT.Gppg.State(-346);
		states[296] = new QUT.Gppg.State(new int[]{58,297,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[297] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,298,-4,299,-6,300,-7,301,-8,302,-15,303});
		states[298] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-225,58,-225,41,-225,59,-225});
		states[299] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-103,63,-103,134,-103,133,-103,58,-103,41,-103,59,-103,44,-103,124,-103});
		states[300] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-347,58,-347,41,-347,59,-347,44,-347,124,-347});
		states[301] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-348,58,-348,41,-348,59,-348,44,-348,124,-348});
		states[302] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-349,58,-349,41,-349,59,-349,44,-349,124,-349});
		states[303] = new QUT.Gppg.State(-350);
		states[304] = new QUT.Gppg.State(new int[]{58,305,131,5,132,7,94,9,130,11,43,13,45,15});
		states[305] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,306,-6,307,-7,308,-8,309,-5,176});
		states[306] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-97,63,-97,134,-97,133,-97,58,-97,41,-97,59,-97,44,-97,124,-97});
		states[307] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-98,58,-98,41,-98,59,-98,44,-98,124,-98});
		states[308] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-99,58,-99,41,-99,59,-99,44,-99,124,-99});
		states[309] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-100,58,-100,41,-100,59,-100,44,-100,124,-100});
		states[310] = new QUT.Gppg.State(new int[]{58,311});
		states[311] = new QUT.Gppg.State(new int[]{136,152,147,154,40,144,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-6,312,-7,313,-8,314,-15,315,-5,176,-4,164});
		states[312] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-351,58,-351,41,-351,59,-351,44,-351,124,-351});
		states[313] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-352,58,-352,41,-352,59,-352,44,-352,124,-352});
		states[314] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-353,58,-353,41,-353,59,-353,44,-353,124,-353});
		states[315] = new QUT.Gppg.State(-354);
		states[316] = new QUT.Gppg.State(new int[]{63,-194,131,-194,132,-194,134,-194,133,-194,94,124,130,129,43,-194,45,-194,127,-194,58,-194,41,-194,59,-194,44,-194,124,-194});
		states[317] = new QUT.Gppg.State(new int[]{63,-177,131,-177,132,-177,134,-177,133,-177,94,80,130,84,43,-177,45,-177,127,-177,58,-177,41,-177,59,-177,44,-177,124,-177});
		states[318] = new QUT.Gppg.State(new int[]{63,-178,131,-178,132,-178,134,-178,133,-178,94,124,130,129,43,-178,45,-178,127,-178,58,-178,41,-178,59,-178,44,-178,124,-178});
		states[319] = new QUT.Gppg.State(new int[]{63,-161,131,-161,132,-161,134,-161,133,-161,94,80,130,-161,43,-161,45,-161,127,-161,58,-161,41,-161,59,-161,44,-161,124,-161});
		states[320] = new QUT.Gppg.State(new int[]{63,-162,131,-162,132,-162,134,-162,133,-162,94,124,130,-162,43,-162,45,-162,127,-162,58,-162,41,-162,59,-162,44,-162,124,-162});
		states[321] = new QUT.Gppg.State(new int[]{63,-145,131,-145,132,-145,134,-145,133,-145,94,80,130,-145,43,-145,45,-145,127,-145,58,-145,41,-145,59,-145,44,-145,124,-145});
		states[322] = new QUT.Gppg.State(new int[]{63,-146,131,-146,132,-146,134,-146,133,-146,94,124,130,-146,43,-146,45,-146,127,-146,58,-146,41,-146,59,-146,44,-146,124,-146});
		states[323] = new QUT.Gppg.State(new int[]{63,-295,131,64,132,68,134,72,133,-295,94,80,130,84,43,88,45,92,127,-295,58,-295,41,-295,59,-295});
		states[324] = new QUT.Gppg.State(new int[]{63,-296,131,104,132,109,134,114,133,-296,94,124,130,129,43,134,45,139,127,-296,58,-296,41,-296,59,-296});
		states[325] = new QUT.Gppg.State(new int[]{63,-279,131,64,132,68,134,-279,133,-279,94,80,130,84,43,88,45,92,127,-279,58,-279,41,-279,59,-279});
		states[326] = new QUT.Gppg.State(new int[]{63,-280,131,104,132,109,134,-280,133,-280,94,124,130,129,43,134,45,139,127,-280,58,-280,41,-280,59,-280});
		states[327] = new QUT.Gppg.State(new int[]{63,-263,131,64,132,-263,134,-263,133,-263,94,80,130,84,43,88,45,92,127,-263,58,-263,41,-263,59,-263});
		states[328] = new QUT.Gppg.State(new int[]{63,-264,131,104,132,-264,134,-264,133,-264,94,124,130,129,43,134,45,139,127,-264,58,-264,41,-264,59,-264});
		states[329] = new QUT.Gppg.State(new int[]{63,-243,131,64,132,-243,134,-243,133,-243,94,80,130,84,43,88,45,92,127,-243,58,-243,41,-243,59,-243});
		states[330] = new QUT.Gppg.State(new int[]{63,-244,131,104,132,-244,134,-244,133,-244,94,124,130,129,43,134,45,139,127,-244,58,-244,41,-244,59,-244});
		states[331] = new QUT.Gppg.State(new int[]{63,-291,131,64,132,68,134,72,133,-291,94,80,130,84,43,88,45,92,127,-291,58,-291,41,-291,59,-291});
		states[332] = new QUT.Gppg.State(new int[]{63,-292,131,104,132,109,134,114,133,-292,94,124,130,129,43,134,45,139,127,-292,58,-292,41,-292,59,-292});
		states[333] = new QUT.Gppg.State(new int[]{63,-274,131,33,132,36,134,-274,133,-274,94,45,130,48,43,51,45,54,127,-274,58,-274,41,-274,59,-274});
		states[334] = new QUT.Gppg.State(new int[]{63,-275,131,64,132,68,134,-275,133,-275,94,80,130,84,43,88,45,92,127,-275,58,-275,41,-275,59,-275});
		states[335] = new QUT.Gppg.State(new int[]{63,-276,131,104,132,109,134,-276,133,-276,94,124,130,129,43,134,45,139,127,-276,58,-276,41,-276,59,-276});
		states[336] = new QUT.Gppg.State(new int[]{63,-254,131,33,132,-254,134,-254,133,-254,94,45,130,48,43,51,45,54,127,-254,58,-254,41,-254,59,-254});
		states[337] = new QUT.Gppg.State(new int[]{63,-255,131,64,132,-255,134,-255,133,-255,94,80,130,84,43,88,45,92,127,-255,58,-255,41,-255,59,-255});
		states[338] = new QUT.Gppg.State(new int[]{63,-256,131,104,132,-256,134,-256,133,-256,94,124,130,129,43,134,45,139,127,-256,58,-256,41,-256,59,-256});
		states[339] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-206,58,-206,41,-206,59,-206});
		states[340] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-207,58,-207,41,-207,59,-207});
		states[341] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-208,58,-208,41,-208,59,-208});
		states[342] = new QUT.Gppg.State(new int[]{58,343,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[343] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,344,-6,345,-7,346,-8,347,-15,348,-4,349});
		states[344] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-209,58,-209,41,-209,59,-209});
		states[345] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-307,58,-307,41,-307,59,-307,44,-307,124,-307});
		states[346] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-308,58,-308,41,-308,59,-308,44,-308,124,-308});
		states[347] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-309,58,-309,41,-309,59,-309,44,-309,124,-309});
		states[348] = new QUT.Gppg.State(-310);
		states[349] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-87,63,-87,134,-87,133,-87,58,-87,41,-87,59,-87,44,-87,124,-87});
		states[350] = new QUT.Gppg.State(new int[]{58,351,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[351] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,352,-6,353,-7,354,-8,355,-15,356,-4,357});
		states[352] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-210,58,-210,41,-210,59,-210});
		states[353] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-311,58,-311,41,-311,59,-311,44,-311,124,-311});
		states[354] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-312,58,-312,41,-312,59,-312,44,-312,124,-312});
		states[355] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-313,58,-313,41,-313,59,-313,44,-313,124,-313});
		states[356] = new QUT.Gppg.State(-314);
		states[357] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-88,63,-88,134,-88,133,-88,58,-88,41,-88,59,-88,44,-88,124,-88});
		states[358] = new QUT.Gppg.State(new int[]{58,359,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[359] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,360,-6,361,-7,362,-8,363,-4,364,-15,365});
		states[360] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-211,58,-211,41,-211,59,-211});
		states[361] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-315,58,-315,41,-315,59,-315,44,-315,124,-315});
		states[362] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-316,58,-316,41,-316,59,-316,44,-316,124,-316});
		states[363] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-317,58,-317,41,-317,59,-317,44,-317,124,-317});
		states[364] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-89,63,-89,134,-89,133,-89,58,-89,41,-89,59,-89,44,-89,124,-89});
		states[365] = new QUT.Gppg.State(-318);
		states[366] = new QUT.Gppg.State(new int[]{58,367,131,5,132,7,94,9,130,11,43,13,45,15});
		states[367] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,368,-6,369,-7,370,-8,371,-5,176});
		states[368] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-83,63,-83,134,-83,133,-83,58,-83,41,-83,59,-83,44,-83,124,-83});
		states[369] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-84,58,-84,41,-84,59,-84,44,-84,124,-84});
		states[370] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-85,58,-85,41,-85,59,-85,44,-85,124,-85});
		states[371] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-86,58,-86,41,-86,59,-86,44,-86,124,-86});
		states[372] = new QUT.Gppg.State(new int[]{58,373});
		states[373] = new QUT.Gppg.State(new int[]{136,152,147,154,40,144,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-6,374,-7,375,-8,376,-15,377,-5,176,-4,164});
		states[374] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-319,58,-319,41,-319,59,-319,44,-319,124,-319});
		states[375] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-320,58,-320,41,-320,59,-320,44,-320,124,-320});
		states[376] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-321,58,-321,41,-321,59,-321,44,-321,124,-321});
		states[377] = new QUT.Gppg.State(-322);
		states[378] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-213,58,-213,41,-213,59,-213});
		states[379] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-214,58,-214,41,-214,59,-214});
		states[380] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-215,58,-215,41,-215,59,-215});
		states[381] = new QUT.Gppg.State(new int[]{58,382,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[382] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,383,-4,384,-6,385,-7,386,-8,387,-15,388});
		states[383] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-216,58,-216,41,-216,59,-216});
		states[384] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-94,63,-94,134,-94,133,-94,58,-94,41,-94,59,-94,44,-94,124,-94});
		states[385] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-323,58,-323,41,-323,59,-323,44,-323,124,-323});
		states[386] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-324,58,-324,41,-324,59,-324,44,-324,124,-324});
		states[387] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-325,58,-325,41,-325,59,-325,44,-325,124,-325});
		states[388] = new QUT.Gppg.State(-326);
		states[389] = new QUT.Gppg.State(new int[]{58,390,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[390] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,391,-4,392,-6,393,-7,394,-8,395,-15,396});
		states[391] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-217,58,-217,41,-217,59,-217});
		states[392] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-95,63,-95,134,-95,133,-95,58,-95,41,-95,59,-95,44,-95,124,-95});
		states[393] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-327,58,-327,41,-327,59,-327,44,-327,124,-327});
		states[394] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-328,58,-328,41,-328,59,-328,44,-328,124,-328});
		states[395] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-329,58,-329,41,-329,59,-329,44,-329,124,-329});
		states[396] = new QUT.Gppg.State(-330);
		states[397] = new QUT.Gppg.State(new int[]{58,398,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[398] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-5,399,-4,400,-6,401,-7,402,-8,403,-15,404});
		states[399] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-218,58,-218,41,-218,59,-218});
		states[400] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-96,63,-96,134,-96,133,-96,58,-96,41,-96,59,-96,44,-96,124,-96});
		states[401] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-331,58,-331,41,-331,59,-331,44,-331,124,-331});
		states[402] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-332,58,-332,41,-332,59,-332,44,-332,124,-332});
		states[403] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-333,58,-333,41,-333,59,-333,44,-333,124,-333});
		states[404] = new QUT.Gppg.State(-334);
		states[405] = new QUT.Gppg.State(new int[]{58,406,131,5,132,7,94,9,130,11,43,13,45,15});
		states[406] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-4,407,-6,408,-7,409,-8,410,-5,176});
		states[407] = new QUT.Gppg.State(new int[]{131,5,132,7,94,9,130,11,43,13,45,15,127,-90,63,-90,134,-90,133,-90,58,-90,41,-90,59,-90,44,-90,124,-90});
		states[408] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-91,58,-91,41,-91,59,-91,44,-91,124,-91});
		states[409] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-92,58,-92,41,-92,59,-92,44,-92,124,-92});
		states[410] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-93,58,-93,41,-93,59,-93,44,-93,124,-93});
		states[411] = new QUT.Gppg.State(new int[]{58,412});
		states[412] = new QUT.Gppg.State(new int[]{136,152,147,154,40,144,33,159,138,165,145,166,146,177,124,189,45,198,135,203,144,242},new int[]{-6,413,-7,414,-8,415,-15,416,-5,176,-4,164});
		states[413] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,127,-335,58,-335,41,-335,59,-335,44,-335,124,-335});
		states[414] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,127,-336,58,-336,41,-336,59,-336,44,-336,124,-336});
		states[415] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-337,58,-337,41,-337,59,-337,44,-337,124,-337});
		states[416] = new QUT.Gppg.State(-338);
		states[417] = new QUT.Gppg.State(new int[]{63,-189,131,-189,132,-189,134,-189,133,-189,94,80,130,84,43,-189,45,-189,127,-189,58,-189,41,-189,59,-189,44,-189,124,-189});
		states[418] = new QUT.Gppg.State(new int[]{63,-190,131,-190,132,-190,134,-190,133,-190,94,124,130,129,43,-190,45,-190,127,-190,58,-190,41,-190,59,-190,44,-190,124,-190});
		states[419] = new QUT.Gppg.State(new int[]{63,-172,131,-172,132,-172,134,-172,133,-172,94,45,130,48,43,-172,45,-172,127,-172,58,-172,41,-172,59,-172,44,-172,124,-172});
		states[420] = new QUT.Gppg.State(new int[]{63,-173,131,-173,132,-173,134,-173,133,-173,94,80,130,84,43,-173,45,-173,127,-173,58,-173,41,-173,59,-173,44,-173,124,-173});
		states[421] = new QUT.Gppg.State(new int[]{63,-174,131,-174,132,-174,134,-174,133,-174,94,124,130,129,43,-174,45,-174,127,-174,58,-174,41,-174,59,-174,44,-174,124,-174});
		states[422] = new QUT.Gppg.State(new int[]{63,-156,131,-156,132,-156,134,-156,133,-156,94,45,130,-156,43,-156,45,-156,127,-156,58,-156,41,-156,59,-156,44,-156,124,-156});
		states[423] = new QUT.Gppg.State(new int[]{63,-157,131,-157,132,-157,134,-157,133,-157,94,80,130,-157,43,-157,45,-157,127,-157,58,-157,41,-157,59,-157,44,-157,124,-157});
		states[424] = new QUT.Gppg.State(new int[]{63,-158,131,-158,132,-158,134,-158,133,-158,94,124,130,-158,43,-158,45,-158,127,-158,58,-158,41,-158,59,-158,44,-158,124,-158});
		states[425] = new QUT.Gppg.State(new int[]{63,-140,131,-140,132,-140,134,-140,133,-140,94,45,130,-140,43,-140,45,-140,127,-140,58,-140,41,-140,59,-140,44,-140,124,-140});
		states[426] = new QUT.Gppg.State(new int[]{63,-141,131,-141,132,-141,134,-141,133,-141,94,80,130,-141,43,-141,45,-141,127,-141,58,-141,41,-141,59,-141,44,-141,124,-141});
		states[427] = new QUT.Gppg.State(new int[]{63,-142,131,-142,132,-142,134,-142,133,-142,94,124,130,-142,43,-142,45,-142,127,-142,58,-142,41,-142,59,-142,44,-142,124,-142});
		states[428] = new QUT.Gppg.State(new int[]{63,-258,131,33,132,-258,134,-258,133,-258,94,45,130,48,43,51,45,54,127,-258,58,-258,41,-258,59,-258});
		states[429] = new QUT.Gppg.State(new int[]{63,-259,131,64,132,-259,134,-259,133,-259,94,80,130,84,43,88,45,92,127,-259,58,-259,41,-259,59,-259});
		states[430] = new QUT.Gppg.State(new int[]{63,-260,131,104,132,-260,134,-260,133,-260,94,124,130,129,43,134,45,139,127,-260,58,-260,41,-260,59,-260});
		states[431] = new QUT.Gppg.State(new int[]{63,-238,131,33,132,-238,134,-238,133,-238,94,45,130,48,43,51,45,54,127,-238,58,-238,41,-238,59,-238});
		states[432] = new QUT.Gppg.State(new int[]{63,-239,131,64,132,-239,134,-239,133,-239,94,80,130,84,43,88,45,92,127,-239,58,-239,41,-239,59,-239});
		states[433] = new QUT.Gppg.State(new int[]{63,-240,131,104,132,-240,134,-240,133,-240,94,124,130,129,43,134,45,139,127,-240,58,-240,41,-240,59,-240});
		// Default reduce by rule 9: the finished stat joins the list below it. Both the top level
		// (state 3) and brace blocks (state 537) come here.
		states[434] = new QUT.Gppg.State(-9);
		// list cond. The cond operators and 63 shift, and 127 ends the root by rule 3. There is no
		// 59 entry, so like a bare expr a cond has no statement form.
		states[435] = new QUT.Gppg.State(new int[]{63,22,132,26,134,28,133,30,127,-3});
		// list id. Token 61 begins an assignment (rules 14 to 18). Otherwise the id is an operand
		// or the trailing value, and 127 ends the root by rule 4.
		states[436] = new QUT.Gppg.State(new int[]{63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54,61,437,127,-4});
		// After id and 61 the right side may be any operand kind. Each kind has its own state (438
		// to 446) that waits for 59 and reduces one of rules 14 to 18. Assignments at the top
		// level and inside bodies share this state (459 also shifts 61 here), and the resulting
		// basestat leaves through the goto of whichever state lies beneath.
		states[437] = new QUT.Gppg.State(new int[]{136,152,147,154,40,144,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-6,438,-7,440,-8,442,-4,444,-5,446});
		states[438] = new QUT.Gppg.State(new int[]{59,439,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[439] = new QUT.Gppg.State(-14);
		states[440] = new QUT.Gppg.State(new int[]{59,441,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[441] = new QUT.Gppg.State(-15);
		states[442] = new QUT.Gppg.State(new int[]{59,443,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[443] = new QUT.Gppg.State(-16);
		states[444] = new QUT.Gppg.State(new int[]{59,445,131,5,132,7,94,9,130,11,43,13,45,15});
		states[445] = new QUT.Gppg.State(-17);
		states[446] = new QUT.Gppg.State(new int[]{59,447,63,22,132,26,134,28,133,30});
		states[447] = new QUT.Gppg.State(-18);
		// list call. Token 59 makes it a statement (rule 28 through state 449), 127 ends the root
		// by rule 5, and operators extend it.
		states[448] = new QUT.Gppg.State(new int[]{63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92,59,449,127,-5});
		states[449] = new QUT.Gppg.State(-28);
		// list uc. It can only end the root (rule 6 on 127) or grow through operators; there is no
		// 59 entry.
		states[450] = new QUT.Gppg.State(new int[]{63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139,127,-6});
		// Rule 30 turns each basestat into a stat.
		states[451] = new QUT.Gppg.State(-30);
		// Token 141 needs 40, a test and 41. The test goes through 453 and 454, or 516, 520 and
		// 524 for an id, call or uc test. A test that is a bare expr goes to 164 and must become a
		// cond first.
		states[452] = new QUT.Gppg.State(new int[]{40,453});
		states[453] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,454,-6,516,-7,520,-8,524,-4,164});
		states[454] = new QUT.Gppg.State(new int[]{41,455,63,22,132,26,134,28,133,30});
		// Body of a 141 statement. Unlike the top-level 139 branch in state 531, tokens 142 and
		// 143 are allowed here (states 466 and 468), and 123 goes to 478, which builds a
		// blockloop, not a block. With a cond test the body is one statloop, reduced by rule 19,
		// or one blockloop, reduced by rule 23.
		states[455] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,456,-13,457,-14,458,-6,459,-15,460,-7,462});
		states[456] = new QUT.Gppg.State(-19);
		states[457] = new QUT.Gppg.State(-23);
		// Rule 55 turns a basestat into a statloop. Every body state (455, 473, 475, 479 and the
		// others) sends its basestat here.
		states[458] = new QUT.Gppg.State(-55);
		// In a body an id can only begin an assignment, since 61 is its only entry. An id followed
		// by an operator or standing alone is a syntax error here, unlike at the top level.
		states[459] = new QUT.Gppg.State(new int[]{61,437});
		// An err followed by 59 becomes a statement (rule 27).
		states[460] = new QUT.Gppg.State(new int[]{59,461});
		states[461] = new QUT.Gppg.State(-27);
		// A call in a body must be followed by 59 (rule 28 through state 449).
		states[462] = new QUT.Gppg.State(new int[]{59,449});
		// Token 148, a string and 59 form rule 29.
		states[463] = new QUT.Gppg.State(new int[]{137,158},new int[]{-16,464});
		states[464] = new QUT.Gppg.State(new int[]{59,465});
		states[465] = new QUT.Gppg.State(-29);
		// Tokens 142 and 143 each form a statement when 59 follows (rules 56 and 57). Only
		// statloop rules list them, so they appear only inside 141 bodies.
		states[466] = new QUT.Gppg.State(new int[]{59,467});
		states[467] = new QUT.Gppg.State(-56);
		states[468] = new QUT.Gppg.State(new int[]{59,469});
		states[469] = new QUT.Gppg.State(-57);
		// Token 139 inside a 141 body. The test fan-out matches state 452, but the branches are
		// statloop or blockloop (rules 58 to 81), not stat or block.
		states[470] = new QUT.Gppg.State(new int[]{40,471});
		states[471] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,472,-6,486,-7,496,-8,506,-4,164});
		states[472] = new QUT.Gppg.State(new int[]{41,473,63,22,132,26,134,28,133,30});
		states[473] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,474,-13,482,-14,458,-6,459,-15,460,-7,462});
		// After 139 ( cond ) statloop. Lookahead 140 shifts, so a 140 always attaches to the
		// nearest open 139. A token that starts the next item, or 125 or 127, reduces rule 74, the
		// form without a 140 branch.
		states[474] = new QUT.Gppg.State(new int[]{140,475,40,-74,136,-74,147,-74,33,-74,138,-74,145,-74,146,-74,124,-74,45,-74,135,-74,141,-74,144,-74,148,-74,139,-74,127,-74,125,-74,142,-74,143,-74});
		// The 140 branch: rule 58 for a statloop, rule 62 for a blockloop. Across the family the
		// rule number is 58 + test kind (cond, id, call, uc as 0 to 3) + 4 * (2 * then-is-block +
		// else-is-block). A uc test with a blockloop in both branches gives 58 + 3 + 12 = 73.
		states[475] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,476,-13,477,-14,458,-6,459,-15,460,-7,462});
		states[476] = new QUT.Gppg.State(-58);
		states[477] = new QUT.Gppg.State(-62);
		// Token 123 in a body. The default reduce by rule 10 pushes an empty listloop before
		// anything inside is read, so an empty pair of braces is valid.
		states[478] = new QUT.Gppg.State(-10,new int[]{-10,479});
		// Inside braces: 125 closes the blockloop (rule 13), and each statloop is appended by rule
		// 11.
		states[479] = new QUT.Gppg.State(new int[]{125,480,136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470},new int[]{-11,481,-14,458,-6,459,-15,460,-7,462});
		states[480] = new QUT.Gppg.State(-13);
		states[481] = new QUT.Gppg.State(-11);
		// cond test with a blockloop branch: the same choice as state 474, reducing by rule 78
		// when no 140 follows.
		states[482] = new QUT.Gppg.State(new int[]{140,483,40,-78,136,-78,147,-78,33,-78,138,-78,145,-78,146,-78,124,-78,45,-78,135,-78,141,-78,144,-78,148,-78,139,-78,127,-78,125,-78,142,-78,143,-78});
		states[483] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,484,-13,485,-14,458,-6,459,-15,460,-7,462});
		states[484] = new QUT.Gppg.State(-66);
		states[485] = new QUT.Gppg.State(-70);
		states[486] = new QUT.Gppg.State(new int[]{41,487,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[487] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,488,-13,492,-14,458,-6,459,-15,460,-7,462});
		states[488] = new QUT.Gppg.State(new int[]{140,489,40,-75,136,-75,147,-75,33,-75,138,-75,145,-75,146,-75,124,-75,45,-75,135,-75,141,-75,144,-75,148,-75,139,-75,127,-75,125,-75,142,-75,143,-75});
		states[489] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,490,-13,491,-14,458,-6,459,-15,460,-7,462});
		states[490] = new QUT.Gppg.State(-59);
		states[491] = new QUT.Gppg.State(-63);
		states[492] = new QUT.Gppg.State(new int[]{140,493,40,-79,136,-79,147,-79,33,-79,138,-79,145,-79,146,-79,124,-79,45,-79,135,-79,141,-79,144,-79,148,-79,139,-79,127,-79,125,-79,142,-79,143,-79});
		states[493] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,494,-13,495,-14,458,-6,459,-15,460,-7,462});
		states[494] = new QUT.Gppg.State(-67);
		states[495] = new QUT.Gppg.State(-71);
		states[496] = new QUT.Gppg.State(new int[]{41,497,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[497] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,498,-13,502,-14,458,-6,459,-15,460,-7,462});
		states[498] = new QUT.Gppg.State(new int[]{140,499,40,-76,136,-76,147,-76,33,-76,138,-76,145,-76,146,-76,124,-76,45,-76,135,-76,141,-76,144,-76,148,-76,139,-76,127,-76,125,-76,142,-76,143,-76});
		states[499] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,500,-13,501,-14,458,-6,459,-15,460,-7,462});
		states[500] = new QUT.Gppg.State(-60);
		states[501] = new QUT.Gppg.State(-64);
		states[502] = new QUT.Gppg.State(new int[]{140,503,40,-80,136,-80,147,-80,33,-80,138,-80,145,-80,146,-80,124,-80,45,-80,135,-80,141,-80,144,-80,148,-80,139,-80,127,-80,125,-80,142,-80,143,-80});
		states[503] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,504,-13,505,-14,458,-6,459,-15,460,-7,462});
		states[504] = new QUT.Gppg.State(-68);
		states[505] = new QUT.Gppg.State(-72);
		states[506] = new QUT.Gppg.State(new int[]{41,507,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[507] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,508,-13,512,-14,458,-6,459,-15,460,-7,462});
		states[508] = new QUT.Gppg.State(new int[]{140,509,40,-77,136,-77,147,-77,33,-77,138,-77,145,-77,146,-77,124,-77,45,-77,135,-77,141,-77,144,-77,148,-77,139,-77,127,-77,125,-77,142,-77,143,-77});
		states[509] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,510,-13,511,-14,458,-6,459,-15,460,-7,462});
		states[510] = new QUT.Gppg.State(-61);
		states[511] = new QUT.Gppg.State(-65);
		states[512] = new QUT.Gppg.State(new int[]{140,513,40,-81,136,-81,147,-81,33,-81,138,-81,145,-81,146,-81,124,-81,45,-81,135,-81,141,-81,144,-81,148,-81,139,-81,127,-81,125,-81,142,-81,143,-81});
		states[513] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,514,-13,515,-14,458,-6,459,-15,460,-7,462});
		states[514] = new QUT.Gppg.State(-69);
		states[515] = new QUT.Gppg.State(-73);
		states[516] = new QUT.Gppg.State(new int[]{41,517,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[517] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,518,-13,519,-14,458,-6,459,-15,460,-7,462});
		states[518] = new QUT.Gppg.State(-20);
		states[519] = new QUT.Gppg.State(-24);
		states[520] = new QUT.Gppg.State(new int[]{41,521,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[521] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,522,-13,523,-14,458,-6,459,-15,460,-7,462});
		states[522] = new QUT.Gppg.State(-21);
		states[523] = new QUT.Gppg.State(-25);
		states[524] = new QUT.Gppg.State(new int[]{41,525,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[525] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,142,466,143,468,139,470,123,478},new int[]{-11,526,-13,527,-14,458,-6,459,-15,460,-7,462});
		states[526] = new QUT.Gppg.State(-22);
		states[527] = new QUT.Gppg.State(-26);
		// Token 139 at the top level or in a brace block: 40, a test, 41, then a stat or block.
		// Its rule numbers follow another order than the body form: 31 + test kind + 4 *
		// (then-is-block + 2 * else-is-block). So a cond test with a block then a stat is 31 + 0 +
		// 4 = 35, while the matching body rule is 58 + 0 + 8 = 66.
		states[528] = new QUT.Gppg.State(new int[]{40,529});
		states[529] = new QUT.Gppg.State(new int[]{40,144,136,152,147,154,33,159,138,165,145,166,146,177,124,189,45,198,135,203},new int[]{-5,530,-6,543,-7,553,-8,563,-4,164});
		states[530] = new QUT.Gppg.State(new int[]{41,531,63,22,132,26,134,28,133,30});
		// Branch of a top-level 139: a basestat, a nested 139 or 141, or 123 for a block (state
		// 536). Tokens 142 and 143 have no entry here.
		states[531] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,532,-12,539,-14,451,-6,459,-15,460,-7,462});
		// Token 140 shifts, binding it to the nearest 139; any other listed token reduces rule 47,
		// the form without a second branch.
		states[532] = new QUT.Gppg.State(new int[]{140,533,40,-47,136,-47,147,-47,33,-47,138,-47,145,-47,146,-47,124,-47,45,-47,135,-47,141,-47,144,-47,148,-47,139,-47,127,-47,125,-47});
		states[533] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,534,-12,535,-14,451,-6,459,-15,460,-7,462});
		states[534] = new QUT.Gppg.State(-31);
		states[535] = new QUT.Gppg.State(-39);
		// Token 123 here reduces rule 8 by default, so a block holds a list that starts empty,
		// just as the top level does.
		states[536] = new QUT.Gppg.State(-8,new int[]{-3,537});
		// Inside a block: 125 closes it (rule 12), and each stat passes through 434 and rule 9 as
		// at the top level. There is no entry for an expression start, so no trailing value may
		// stand before 125.
		states[537] = new QUT.Gppg.State(new int[]{125,538,136,152,141,452,144,242,147,154,148,463,139,528},new int[]{-9,434,-14,451,-6,459,-15,460,-7,462});
		states[538] = new QUT.Gppg.State(-12);
		states[539] = new QUT.Gppg.State(new int[]{140,540,40,-51,136,-51,147,-51,33,-51,138,-51,145,-51,146,-51,124,-51,45,-51,135,-51,141,-51,144,-51,148,-51,139,-51,127,-51,125,-51});
		states[540] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,541,-12,542,-14,451,-6,459,-15,460,-7,462});
		states[541] = new QUT.Gppg.State(-35);
		states[542] = new QUT.Gppg.State(-43);
		states[543] = new QUT.Gppg.State(new int[]{41,544,63,18,131,33,132,36,134,39,133,42,94,45,130,48,43,51,45,54});
		states[544] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,545,-12,549,-14,451,-6,459,-15,460,-7,462});
		states[545] = new QUT.Gppg.State(new int[]{140,546,40,-48,136,-48,147,-48,33,-48,138,-48,145,-48,146,-48,124,-48,45,-48,135,-48,141,-48,144,-48,148,-48,139,-48,127,-48,125,-48});
		states[546] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,547,-12,548,-14,451,-6,459,-15,460,-7,462});
		states[547] = new QUT.Gppg.State(-32);
		states[548] = new QUT.Gppg.State(-40);
		states[549] = new QUT.Gppg.State(new int[]{140,550,40,-52,136,-52,147,-52,33,-52,138,-52,145,-52,146,-52,124,-52,45,-52,135,-52,141,-52,144,-52,148,-52,139,-52,127,-52,125,-52});
		states[550] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,551,-12,552,-14,451,-6,459,-15,460,-7,462});
		states[551] = new QUT.Gppg.State(-36);
		states[552] = new QUT.Gppg.State(-44);
		states[553] = new QUT.Gppg.State(new int[]{41,554,63,58,131,64,132,68,134,72,133,76,94,80,130,84,43,88,45,92});
		states[554] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,555,-12,559,-14,451,-6,459,-15,460,-7,462});
		states[555] = new QUT.Gppg.State(new int[]{140,556,40,-49,136,-49,147,-49,33,-49,138,-49,145,-49,146,-49,124,-49,45,-49,135,-49,141,-49,144,-49,148,-49,139,-49,127,-49,125,-49});
		states[556] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,557,-12,558,-14,451,-6,459,-15,460,-7,462});
		states[557] = new QUT.Gppg.State(-33);
		states[558] = new QUT.Gppg.State(-41);
		states[559] = new QUT.Gppg.State(new int[]{140,560,40,-53,136,-53,147,-53,33,-53,138,-53,145,-53,146,-53,124,-53,45,-53,135,-53,141,-53,144,-53,148,-53,139,-53,127,-53,125,-53});
		states[560] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,561,-12,562,-14,451,-6,459,-15,460,-7,462});
		states[561] = new QUT.Gppg.State(-37);
		states[562] = new QUT.Gppg.State(-45);
		states[563] = new QUT.Gppg.State(new int[]{41,564,63,97,131,104,132,109,134,114,133,119,94,124,130,129,43,134,45,139});
		states[564] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,565,-12,569,-14,451,-6,459,-15,460,-7,462});
		states[565] = new QUT.Gppg.State(new int[]{140,566,40,-50,136,-50,147,-50,33,-50,138,-50,145,-50,146,-50,124,-50,45,-50,135,-50,141,-50,144,-50,148,-50,139,-50,127,-50,125,-50});
		states[566] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,567,-12,568,-14,451,-6,459,-15,460,-7,462});
		states[567] = new QUT.Gppg.State(-34);
		states[568] = new QUT.Gppg.State(-42);
		states[569] = new QUT.Gppg.State(new int[]{140,570,40,-54,136,-54,147,-54,33,-54,138,-54,145,-54,146,-54,124,-54,45,-54,135,-54,141,-54,144,-54,148,-54,139,-54,127,-54,125,-54});
		states[570] = new QUT.Gppg.State(new int[]{136,152,141,452,144,242,147,154,148,463,139,528,123,536},new int[]{-9,571,-12,572,-14,451,-6,459,-15,460,-7,462});
		states[571] = new QUT.Gppg.State(-38);
		states[572] = new QUT.Gppg.State(-46);

		// Stamps each state with its own index, which the constructors above never receive. It
		// must run after every slot is filled, since a null slot would throw here.
		for (int sNo = 0; sNo < states.Length; sNo++) states[sNo].number = sNo;

		// The accept rule: $accept rewrites to root followed by token 127. Each Rule takes the
		// left-side code and the right-side symbols, with negative codes for nonterminals and
		// non-negative codes for tokens.
		rules[1] = new QUT.Gppg.Rule(-2, new int[]{-1,127});
		// A root is a list, either alone (rule 7) or followed by one trailing value of kind expr,
		// cond, id, call or uc (rules 2 to 6).
		rules[2] = new QUT.Gppg.Rule(-1, new int[]{-3,-4});
		rules[3] = new QUT.Gppg.Rule(-1, new int[]{-3,-5});
		rules[4] = new QUT.Gppg.Rule(-1, new int[]{-3,-6});
		rules[5] = new QUT.Gppg.Rule(-1, new int[]{-3,-7});
		rules[6] = new QUT.Gppg.Rule(-1, new int[]{-3,-8});
		rules[7] = new QUT.Gppg.Rule(-1, new int[]{-3});
		// An empty right side: a list can begin from nothing, which states 0 and 536 reduce by
		// default.
		rules[8] = new QUT.Gppg.Rule(-3, new int[]{});
		// Left recursion: each stat joins the list to its left, one reduction per stat, so the
		// stack does not grow with the number of statements.
		rules[9] = new QUT.Gppg.Rule(-3, new int[]{-3,-9});
		// listloop mirrors list but collects statloop items (rule 11). Its empty start, rule 10,
		// is reduced in state 478, and it is used only inside blockloop braces.
		rules[10] = new QUT.Gppg.Rule(-10, new int[]{});
		rules[11] = new QUT.Gppg.Rule(-10, new int[]{-10,-11});
		// Brace forms: a block wraps a list and a blockloop wraps a listloop, both between tokens
		// 123 and 125.
		rules[12] = new QUT.Gppg.Rule(-12, new int[]{123,-3,125});
		rules[13] = new QUT.Gppg.Rule(-13, new int[]{123,-10,125});
		// Assignment forms: id, token 61, one operand, token 59. The five rules differ only in the
		// kind of the right side, which may be id, call, uc, expr or cond but never err.
		rules[14] = new QUT.Gppg.Rule(-14, new int[]{-6,61,-6,59});
		rules[15] = new QUT.Gppg.Rule(-14, new int[]{-6,61,-7,59});
		rules[16] = new QUT.Gppg.Rule(-14, new int[]{-6,61,-8,59});
		rules[17] = new QUT.Gppg.Rule(-14, new int[]{-6,61,-4,59});
		rules[18] = new QUT.Gppg.Rule(-14, new int[]{-6,61,-5,59});
		// Token 141 with a test in parentheses of kind cond, id, call or uc, and a single statloop
		// body (rules 19 to 22) or blockloop body (23 to 26). The body is never a stat, so only
		// statloop-side forms nest inside.
		rules[19] = new QUT.Gppg.Rule(-14, new int[]{141,40,-5,41,-11});
		rules[20] = new QUT.Gppg.Rule(-14, new int[]{141,40,-6,41,-11});
		rules[21] = new QUT.Gppg.Rule(-14, new int[]{141,40,-7,41,-11});
		rules[22] = new QUT.Gppg.Rule(-14, new int[]{141,40,-8,41,-11});
		rules[23] = new QUT.Gppg.Rule(-14, new int[]{141,40,-5,41,-13});
		rules[24] = new QUT.Gppg.Rule(-14, new int[]{141,40,-6,41,-13});
		rules[25] = new QUT.Gppg.Rule(-14, new int[]{141,40,-7,41,-13});
		rules[26] = new QUT.Gppg.Rule(-14, new int[]{141,40,-8,41,-13});
		// Statements that end in 59: an err, a call, or token 148 with a string.
		rules[27] = new QUT.Gppg.Rule(-14, new int[]{-15,59});
		rules[28] = new QUT.Gppg.Rule(-14, new int[]{-7,59});
		rules[29] = new QUT.Gppg.Rule(-14, new int[]{148,-16,59});
		// Every basestat is a stat.
		rules[30] = new QUT.Gppg.Rule(-9, new int[]{-14});
		// The top-level 139 form, one rule for each test kind and branch shape. Rules 31 to 46
		// have a 140 branch, numbered 31 + test kind + 4 * (then-is-block + 2 * else-is-block);
		// rules 47 to 54 have none.
		rules[31] = new QUT.Gppg.Rule(-9, new int[]{139,40,-5,41,-9,140,-9});
		rules[32] = new QUT.Gppg.Rule(-9, new int[]{139,40,-6,41,-9,140,-9});
		rules[33] = new QUT.Gppg.Rule(-9, new int[]{139,40,-7,41,-9,140,-9});
		rules[34] = new QUT.Gppg.Rule(-9, new int[]{139,40,-8,41,-9,140,-9});
		rules[35] = new QUT.Gppg.Rule(-9, new int[]{139,40,-5,41,-12,140,-9});
		rules[36] = new QUT.Gppg.Rule(-9, new int[]{139,40,-6,41,-12,140,-9});
		rules[37] = new QUT.Gppg.Rule(-9, new int[]{139,40,-7,41,-12,140,-9});
		rules[38] = new QUT.Gppg.Rule(-9, new int[]{139,40,-8,41,-12,140,-9});
		rules[39] = new QUT.Gppg.Rule(-9, new int[]{139,40,-5,41,-9,140,-12});
		rules[40] = new QUT.Gppg.Rule(-9, new int[]{139,40,-6,41,-9,140,-12});
		rules[41] = new QUT.Gppg.Rule(-9, new int[]{139,40,-7,41,-9,140,-12});
		rules[42] = new QUT.Gppg.Rule(-9, new int[]{139,40,-8,41,-9,140,-12});
		rules[43] = new QUT.Gppg.Rule(-9, new int[]{139,40,-5,41,-12,140,-12});
		rules[44] = new QUT.Gppg.Rule(-9, new int[]{139,40,-6,41,-12,140,-12});
		rules[45] = new QUT.Gppg.Rule(-9, new int[]{139,40,-7,41,-12,140,-12});
		rules[46] = new QUT.Gppg.Rule(-9, new int[]{139,40,-8,41,-12,140,-12});
		rules[47] = new QUT.Gppg.Rule(-9, new int[]{139,40,-5,41,-9});
		rules[48] = new QUT.Gppg.Rule(-9, new int[]{139,40,-6,41,-9});
		rules[49] = new QUT.Gppg.Rule(-9, new int[]{139,40,-7,41,-9});
		rules[50] = new QUT.Gppg.Rule(-9, new int[]{139,40,-8,41,-9});
		rules[51] = new QUT.Gppg.Rule(-9, new int[]{139,40,-5,41,-12});
		rules[52] = new QUT.Gppg.Rule(-9, new int[]{139,40,-6,41,-12});
		rules[53] = new QUT.Gppg.Rule(-9, new int[]{139,40,-7,41,-12});
		rules[54] = new QUT.Gppg.Rule(-9, new int[]{139,40,-8,41,-12});
		// statloop items: a basestat, or token 142 or 143 followed by 59.
		rules[55] = new QUT.Gppg.Rule(-11, new int[]{-14});
		rules[56] = new QUT.Gppg.Rule(-11, new int[]{142,59});
		rules[57] = new QUT.Gppg.Rule(-11, new int[]{143,59});
		// The 139 form inside 141 bodies, with statloop and blockloop branches. Rules 58 to 73
		// have a 140 branch, numbered 58 + test kind + 4 * (2 * then-is-block + else-is-block);
		// rules 74 to 81 have none.
		rules[58] = new QUT.Gppg.Rule(-11, new int[]{139,40,-5,41,-11,140,-11});
		rules[59] = new QUT.Gppg.Rule(-11, new int[]{139,40,-6,41,-11,140,-11});
		rules[60] = new QUT.Gppg.Rule(-11, new int[]{139,40,-7,41,-11,140,-11});
		rules[61] = new QUT.Gppg.Rule(-11, new int[]{139,40,-8,41,-11,140,-11});
		rules[62] = new QUT.Gppg.Rule(-11, new int[]{139,40,-5,41,-11,140,-13});
		rules[63] = new QUT.Gppg.Rule(-11, new int[]{139,40,-6,41,-11,140,-13});
		rules[64] = new QUT.Gppg.Rule(-11, new int[]{139,40,-7,41,-11,140,-13});
		rules[65] = new QUT.Gppg.Rule(-11, new int[]{139,40,-8,41,-11,140,-13});
		rules[66] = new QUT.Gppg.Rule(-11, new int[]{139,40,-5,41,-13,140,-11});
		rules[67] = new QUT.Gppg.Rule(-11, new int[]{139,40,-6,41,-13,140,-11});
		rules[68] = new QUT.Gppg.Rule(-11, new int[]{139,40,-7,41,-13,140,-11});
		rules[69] = new QUT.Gppg.Rule(-11, new int[]{139,40,-8,41,-13,140,-11});
		rules[70] = new QUT.Gppg.Rule(-11, new int[]{139,40,-5,41,-13,140,-13});
		rules[71] = new QUT.Gppg.Rule(-11, new int[]{139,40,-6,41,-13,140,-13});
		rules[72] = new QUT.Gppg.Rule(-11, new int[]{139,40,-7,41,-13,140,-13});
		rules[73] = new QUT.Gppg.Rule(-11, new int[]{139,40,-8,41,-13,140,-13});
		rules[74] = new QUT.Gppg.Rule(-11, new int[]{139,40,-5,41,-11});
		rules[75] = new QUT.Gppg.Rule(-11, new int[]{139,40,-6,41,-11});
		rules[76] = new QUT.Gppg.Rule(-11, new int[]{139,40,-7,41,-11});
		rules[77] = new QUT.Gppg.Rule(-11, new int[]{139,40,-8,41,-11});
		rules[78] = new QUT.Gppg.Rule(-11, new int[]{139,40,-5,41,-13});
		rules[79] = new QUT.Gppg.Rule(-11, new int[]{139,40,-6,41,-13});
		rules[80] = new QUT.Gppg.Rule(-11, new int[]{139,40,-7,41,-13});
		rules[81] = new QUT.Gppg.Rule(-11, new int[]{139,40,-8,41,-13});
		// An expr in parentheses stays an expr.
		rules[82] = new QUT.Gppg.Rule(-4, new int[]{40,-4,41});
		// Ternaries that yield an expr: test, 63, middle, 58, else part. One branch must be an
		// expr and the other an expr, id, call or uc; a cond or err branch yields another
		// nonterminal instead. Four test kinds times seven branch pairs give these 28 rules.
		rules[83] = new QUT.Gppg.Rule(-4, new int[]{-5,63,-4,58,-4});
		rules[84] = new QUT.Gppg.Rule(-4, new int[]{-5,63,-4,58,-6});
		rules[85] = new QUT.Gppg.Rule(-4, new int[]{-5,63,-4,58,-7});
		rules[86] = new QUT.Gppg.Rule(-4, new int[]{-5,63,-4,58,-8});
		rules[87] = new QUT.Gppg.Rule(-4, new int[]{-5,63,-6,58,-4});
		rules[88] = new QUT.Gppg.Rule(-4, new int[]{-5,63,-7,58,-4});
		rules[89] = new QUT.Gppg.Rule(-4, new int[]{-5,63,-8,58,-4});
		rules[90] = new QUT.Gppg.Rule(-4, new int[]{-6,63,-4,58,-4});
		rules[91] = new QUT.Gppg.Rule(-4, new int[]{-6,63,-4,58,-6});
		rules[92] = new QUT.Gppg.Rule(-4, new int[]{-6,63,-4,58,-7});
		rules[93] = new QUT.Gppg.Rule(-4, new int[]{-6,63,-4,58,-8});
		rules[94] = new QUT.Gppg.Rule(-4, new int[]{-6,63,-6,58,-4});
		rules[95] = new QUT.Gppg.Rule(-4, new int[]{-6,63,-7,58,-4});
		rules[96] = new QUT.Gppg.Rule(-4, new int[]{-6,63,-8,58,-4});
		rules[97] = new QUT.Gppg.Rule(-4, new int[]{-7,63,-4,58,-4});
		rules[98] = new QUT.Gppg.Rule(-4, new int[]{-7,63,-4,58,-6});
		rules[99] = new QUT.Gppg.Rule(-4, new int[]{-7,63,-4,58,-7});
		rules[100] = new QUT.Gppg.Rule(-4, new int[]{-7,63,-4,58,-8});
		rules[101] = new QUT.Gppg.Rule(-4, new int[]{-7,63,-6,58,-4});
		rules[102] = new QUT.Gppg.Rule(-4, new int[]{-7,63,-7,58,-4});
		rules[103] = new QUT.Gppg.Rule(-4, new int[]{-7,63,-8,58,-4});
		rules[104] = new QUT.Gppg.Rule(-4, new int[]{-8,63,-4,58,-4});
		rules[105] = new QUT.Gppg.Rule(-4, new int[]{-8,63,-4,58,-6});
		rules[106] = new QUT.Gppg.Rule(-4, new int[]{-8,63,-4,58,-7});
		rules[107] = new QUT.Gppg.Rule(-4, new int[]{-8,63,-4,58,-8});
		rules[108] = new QUT.Gppg.Rule(-4, new int[]{-8,63,-6,58,-4});
		rules[109] = new QUT.Gppg.Rule(-4, new int[]{-8,63,-7,58,-4});
		rules[110] = new QUT.Gppg.Rule(-4, new int[]{-8,63,-8,58,-4});
		// Token 145 with one operand in parentheses, of kind expr, id, call or uc.
		rules[111] = new QUT.Gppg.Rule(-4, new int[]{145,40,-4,41});
		rules[112] = new QUT.Gppg.Rule(-4, new int[]{145,40,-6,41});
		rules[113] = new QUT.Gppg.Rule(-4, new int[]{145,40,-7,41});
		rules[114] = new QUT.Gppg.Rule(-4, new int[]{145,40,-8,41});
		// Token 146 with two operands separated by 44; four kinds for each slot give 16 rules.
		rules[115] = new QUT.Gppg.Rule(-4, new int[]{146,40,-4,44,-4,41});
		rules[116] = new QUT.Gppg.Rule(-4, new int[]{146,40,-4,44,-6,41});
		rules[117] = new QUT.Gppg.Rule(-4, new int[]{146,40,-4,44,-7,41});
		rules[118] = new QUT.Gppg.Rule(-4, new int[]{146,40,-4,44,-8,41});
		rules[119] = new QUT.Gppg.Rule(-4, new int[]{146,40,-6,44,-4,41});
		rules[120] = new QUT.Gppg.Rule(-4, new int[]{146,40,-6,44,-6,41});
		rules[121] = new QUT.Gppg.Rule(-4, new int[]{146,40,-6,44,-7,41});
		rules[122] = new QUT.Gppg.Rule(-4, new int[]{146,40,-6,44,-8,41});
		rules[123] = new QUT.Gppg.Rule(-4, new int[]{146,40,-7,44,-4,41});
		rules[124] = new QUT.Gppg.Rule(-4, new int[]{146,40,-7,44,-6,41});
		rules[125] = new QUT.Gppg.Rule(-4, new int[]{146,40,-7,44,-7,41});
		rules[126] = new QUT.Gppg.Rule(-4, new int[]{146,40,-7,44,-8,41});
		rules[127] = new QUT.Gppg.Rule(-4, new int[]{146,40,-8,44,-4,41});
		rules[128] = new QUT.Gppg.Rule(-4, new int[]{146,40,-8,44,-6,41});
		rules[129] = new QUT.Gppg.Rule(-4, new int[]{146,40,-8,44,-7,41});
		rules[130] = new QUT.Gppg.Rule(-4, new int[]{146,40,-8,44,-8,41});
		// One operand between two 124 tokens.
		rules[131] = new QUT.Gppg.Rule(-4, new int[]{124,-4,124});
		rules[132] = new QUT.Gppg.Rule(-4, new int[]{124,-6,124});
		rules[133] = new QUT.Gppg.Rule(-4, new int[]{124,-7,124});
		rules[134] = new QUT.Gppg.Rule(-4, new int[]{124,-8,124});
		// Prefix 45 on one operand; state 198 keeps the operand to the nearest one.
		rules[135] = new QUT.Gppg.Rule(-4, new int[]{45,-4});
		rules[136] = new QUT.Gppg.Rule(-4, new int[]{45,-6});
		rules[137] = new QUT.Gppg.Rule(-4, new int[]{45,-7});
		rules[138] = new QUT.Gppg.Rule(-4, new int[]{45,-8});
		// Four binary operators on exprs, 16 rules each for the four-by-four operand kinds: 94
		// (139 to 154), 130 (155 to 170), 43 (171 to 186) and 45 (187 to 202). Precedence and
		// grouping come from the state table, not from this order; see states 10 to 16.
		rules[139] = new QUT.Gppg.Rule(-4, new int[]{-4,94,-4});
		rules[140] = new QUT.Gppg.Rule(-4, new int[]{-4,94,-6});
		rules[141] = new QUT.Gppg.Rule(-4, new int[]{-4,94,-7});
		rules[142] = new QUT.Gppg.Rule(-4, new int[]{-4,94,-8});
		rules[143] = new QUT.Gppg.Rule(-4, new int[]{-6,94,-4});
		rules[144] = new QUT.Gppg.Rule(-4, new int[]{-6,94,-6});
		rules[145] = new QUT.Gppg.Rule(-4, new int[]{-6,94,-7});
		rules[146] = new QUT.Gppg.Rule(-4, new int[]{-6,94,-8});
		rules[147] = new QUT.Gppg.Rule(-4, new int[]{-7,94,-4});
		rules[148] = new QUT.Gppg.Rule(-4, new int[]{-7,94,-6});
		rules[149] = new QUT.Gppg.Rule(-4, new int[]{-7,94,-7});
		rules[150] = new QUT.Gppg.Rule(-4, new int[]{-7,94,-8});
		rules[151] = new QUT.Gppg.Rule(-4, new int[]{-8,94,-4});
		rules[152] = new QUT.Gppg.Rule(-4, new int[]{-8,94,-6});
		rules[153] = new QUT.Gppg.Rule(-4, new int[]{-8,94,-7});
		rules[154] = new QUT.Gppg.Rule(-4, new int[]{-8,94,-8});
		rules[155] = new QUT.Gppg.Rule(-4, new int[]{-4,130,-4});
		rules[156] = new QUT.Gppg.Rule(-4, new int[]{-4,130,-6});
		rules[157] = new QUT.Gppg.Rule(-4, new int[]{-4,130,-7});
		rules[158] = new QUT.Gppg.Rule(-4, new int[]{-4,130,-8});
		rules[159] = new QUT.Gppg.Rule(-4, new int[]{-6,130,-4});
		rules[160] = new QUT.Gppg.Rule(-4, new int[]{-6,130,-6});
		rules[161] = new QUT.Gppg.Rule(-4, new int[]{-6,130,-7});
		rules[162] = new QUT.Gppg.Rule(-4, new int[]{-6,130,-8});
		rules[163] = new QUT.Gppg.Rule(-4, new int[]{-7,130,-4});
		rules[164] = new QUT.Gppg.Rule(-4, new int[]{-7,130,-6});
		rules[165] = new QUT.Gppg.Rule(-4, new int[]{-7,130,-7});
		rules[166] = new QUT.Gppg.Rule(-4, new int[]{-7,130,-8});
		rules[167] = new QUT.Gppg.Rule(-4, new int[]{-8,130,-4});
		rules[168] = new QUT.Gppg.Rule(-4, new int[]{-8,130,-6});
		rules[169] = new QUT.Gppg.Rule(-4, new int[]{-8,130,-7});
		rules[170] = new QUT.Gppg.Rule(-4, new int[]{-8,130,-8});
		rules[171] = new QUT.Gppg.Rule(-4, new int[]{-4,43,-4});
		rules[172] = new QUT.Gppg.Rule(-4, new int[]{-4,43,-6});
		rules[173] = new QUT.Gppg.Rule(-4, new int[]{-4,43,-7});
		rules[174] = new QUT.Gppg.Rule(-4, new int[]{-4,43,-8});
		rules[175] = new QUT.Gppg.Rule(-4, new int[]{-6,43,-4});
		rules[176] = new QUT.Gppg.Rule(-4, new int[]{-6,43,-6});
		rules[177] = new QUT.Gppg.Rule(-4, new int[]{-6,43,-7});
		rules[178] = new QUT.Gppg.Rule(-4, new int[]{-6,43,-8});
		rules[179] = new QUT.Gppg.Rule(-4, new int[]{-7,43,-4});
		rules[180] = new QUT.Gppg.Rule(-4, new int[]{-7,43,-6});
		rules[181] = new QUT.Gppg.Rule(-4, new int[]{-7,43,-7});
		rules[182] = new QUT.Gppg.Rule(-4, new int[]{-7,43,-8});
		rules[183] = new QUT.Gppg.Rule(-4, new int[]{-8,43,-4});
		rules[184] = new QUT.Gppg.Rule(-4, new int[]{-8,43,-6});
		rules[185] = new QUT.Gppg.Rule(-4, new int[]{-8,43,-7});
		rules[186] = new QUT.Gppg.Rule(-4, new int[]{-8,43,-8});
		rules[187] = new QUT.Gppg.Rule(-4, new int[]{-4,45,-4});
		rules[188] = new QUT.Gppg.Rule(-4, new int[]{-4,45,-6});
		rules[189] = new QUT.Gppg.Rule(-4, new int[]{-4,45,-7});
		rules[190] = new QUT.Gppg.Rule(-4, new int[]{-4,45,-8});
		rules[191] = new QUT.Gppg.Rule(-4, new int[]{-6,45,-4});
		rules[192] = new QUT.Gppg.Rule(-4, new int[]{-6,45,-6});
		rules[193] = new QUT.Gppg.Rule(-4, new int[]{-6,45,-7});
		rules[194] = new QUT.Gppg.Rule(-4, new int[]{-6,45,-8});
		rules[195] = new QUT.Gppg.Rule(-4, new int[]{-7,45,-4});
		rules[196] = new QUT.Gppg.Rule(-4, new int[]{-7,45,-6});
		rules[197] = new QUT.Gppg.Rule(-4, new int[]{-7,45,-7});
		rules[198] = new QUT.Gppg.Rule(-4, new int[]{-7,45,-8});
		rules[199] = new QUT.Gppg.Rule(-4, new int[]{-8,45,-4});
		rules[200] = new QUT.Gppg.Rule(-4, new int[]{-8,45,-6});
		rules[201] = new QUT.Gppg.Rule(-4, new int[]{-8,45,-7});
		rules[202] = new QUT.Gppg.Rule(-4, new int[]{-8,45,-8});
		// Token 135 alone is an expr.
		rules[203] = new QUT.Gppg.Rule(-4, new int[]{135});
		// A cond in parentheses stays a cond.
		rules[204] = new QUT.Gppg.Rule(-5, new int[]{40,-5,41});
		// Ternaries that yield a cond, built like rules 83 to 110 with cond taking the place of
		// expr in the branches.
		rules[205] = new QUT.Gppg.Rule(-5, new int[]{-5,63,-5,58,-5});
		rules[206] = new QUT.Gppg.Rule(-5, new int[]{-5,63,-5,58,-6});
		rules[207] = new QUT.Gppg.Rule(-5, new int[]{-5,63,-5,58,-7});
		rules[208] = new QUT.Gppg.Rule(-5, new int[]{-5,63,-5,58,-8});
		rules[209] = new QUT.Gppg.Rule(-5, new int[]{-5,63,-6,58,-5});
		rules[210] = new QUT.Gppg.Rule(-5, new int[]{-5,63,-7,58,-5});
		rules[211] = new QUT.Gppg.Rule(-5, new int[]{-5,63,-8,58,-5});
		rules[212] = new QUT.Gppg.Rule(-5, new int[]{-6,63,-5,58,-5});
		rules[213] = new QUT.Gppg.Rule(-5, new int[]{-6,63,-5,58,-6});
		rules[214] = new QUT.Gppg.Rule(-5, new int[]{-6,63,-5,58,-7});
		rules[215] = new QUT.Gppg.Rule(-5, new int[]{-6,63,-5,58,-8});
		rules[216] = new QUT.Gppg.Rule(-5, new int[]{-6,63,-6,58,-5});
		rules[217] = new QUT.Gppg.Rule(-5, new int[]{-6,63,-7,58,-5});
		rules[218] = new QUT.Gppg.Rule(-5, new int[]{-6,63,-8,58,-5});
		rules[219] = new QUT.Gppg.Rule(-5, new int[]{-7,63,-5,58,-5});
		rules[220] = new QUT.Gppg.Rule(-5, new int[]{-7,63,-5,58,-6});
		rules[221] = new QUT.Gppg.Rule(-5, new int[]{-7,63,-5,58,-7});
		rules[222] = new QUT.Gppg.Rule(-5, new int[]{-7,63,-5,58,-8});
		rules[223] = new QUT.Gppg.Rule(-5, new int[]{-7,63,-6,58,-5});
		rules[224] = new QUT.Gppg.Rule(-5, new int[]{-7,63,-7,58,-5});
		rules[225] = new QUT.Gppg.Rule(-5, new int[]{-7,63,-8,58,-5});
		rules[226] = new QUT.Gppg.Rule(-5, new int[]{-8,63,-5,58,-5});
		rules[227] = new QUT.Gppg.Rule(-5, new int[]{-8,63,-5,58,-6});
		rules[228] = new QUT.Gppg.Rule(-5, new int[]{-8,63,-5,58,-7});
		rules[229] = new QUT.Gppg.Rule(-5, new int[]{-8,63,-5,58,-8});
		rules[230] = new QUT.Gppg.Rule(-5, new int[]{-8,63,-6,58,-5});
		rules[231] = new QUT.Gppg.Rule(-5, new int[]{-8,63,-7,58,-5});
		rules[232] = new QUT.Gppg.Rule(-5, new int[]{-8,63,-8,58,-5});
		// Prefix 33 on a cond, id, call or uc.
		rules[233] = new QUT.Gppg.Rule(-5, new int[]{33,-5});
		rules[234] = new QUT.Gppg.Rule(-5, new int[]{33,-6});
		rules[235] = new QUT.Gppg.Rule(-5, new int[]{33,-7});
		rules[236] = new QUT.Gppg.Rule(-5, new int[]{33,-8});
		// Token 131 between two operands of kind expr, id, call or uc yields a cond; neither
		// operand is ever a cond.
		rules[237] = new QUT.Gppg.Rule(-5, new int[]{-4,131,-4});
		rules[238] = new QUT.Gppg.Rule(-5, new int[]{-4,131,-6});
		rules[239] = new QUT.Gppg.Rule(-5, new int[]{-4,131,-7});
		rules[240] = new QUT.Gppg.Rule(-5, new int[]{-4,131,-8});
		rules[241] = new QUT.Gppg.Rule(-5, new int[]{-6,131,-4});
		rules[242] = new QUT.Gppg.Rule(-5, new int[]{-6,131,-6});
		rules[243] = new QUT.Gppg.Rule(-5, new int[]{-6,131,-7});
		rules[244] = new QUT.Gppg.Rule(-5, new int[]{-6,131,-8});
		rules[245] = new QUT.Gppg.Rule(-5, new int[]{-7,131,-4});
		rules[246] = new QUT.Gppg.Rule(-5, new int[]{-7,131,-6});
		rules[247] = new QUT.Gppg.Rule(-5, new int[]{-7,131,-7});
		rules[248] = new QUT.Gppg.Rule(-5, new int[]{-7,131,-8});
		rules[249] = new QUT.Gppg.Rule(-5, new int[]{-8,131,-4});
		rules[250] = new QUT.Gppg.Rule(-5, new int[]{-8,131,-6});
		rules[251] = new QUT.Gppg.Rule(-5, new int[]{-8,131,-7});
		rules[252] = new QUT.Gppg.Rule(-5, new int[]{-8,131,-8});
		// Token 132 has two families: between a cond and a cond, id, call or uc (rules 253 to
		// 256), and between two operands of kind expr, id, call or uc (257 to 272). Both yield a
		// cond.
		rules[253] = new QUT.Gppg.Rule(-5, new int[]{-5,132,-5});
		rules[254] = new QUT.Gppg.Rule(-5, new int[]{-5,132,-6});
		rules[255] = new QUT.Gppg.Rule(-5, new int[]{-5,132,-7});
		rules[256] = new QUT.Gppg.Rule(-5, new int[]{-5,132,-8});
		rules[257] = new QUT.Gppg.Rule(-5, new int[]{-4,132,-4});
		rules[258] = new QUT.Gppg.Rule(-5, new int[]{-4,132,-6});
		rules[259] = new QUT.Gppg.Rule(-5, new int[]{-4,132,-7});
		rules[260] = new QUT.Gppg.Rule(-5, new int[]{-4,132,-8});
		rules[261] = new QUT.Gppg.Rule(-5, new int[]{-6,132,-4});
		rules[262] = new QUT.Gppg.Rule(-5, new int[]{-6,132,-6});
		rules[263] = new QUT.Gppg.Rule(-5, new int[]{-6,132,-7});
		rules[264] = new QUT.Gppg.Rule(-5, new int[]{-6,132,-8});
		rules[265] = new QUT.Gppg.Rule(-5, new int[]{-7,132,-4});
		rules[266] = new QUT.Gppg.Rule(-5, new int[]{-7,132,-6});
		rules[267] = new QUT.Gppg.Rule(-5, new int[]{-7,132,-7});
		rules[268] = new QUT.Gppg.Rule(-5, new int[]{-7,132,-8});
		rules[269] = new QUT.Gppg.Rule(-5, new int[]{-8,132,-4});
		rules[270] = new QUT.Gppg.Rule(-5, new int[]{-8,132,-6});
		rules[271] = new QUT.Gppg.Rule(-5, new int[]{-8,132,-7});
		rules[272] = new QUT.Gppg.Rule(-5, new int[]{-8,132,-8});
		// Token 134 between operands of kind cond, id, call or uc, 16 rules yielding a cond.
		rules[273] = new QUT.Gppg.Rule(-5, new int[]{-5,134,-5});
		rules[274] = new QUT.Gppg.Rule(-5, new int[]{-5,134,-6});
		rules[275] = new QUT.Gppg.Rule(-5, new int[]{-5,134,-7});
		rules[276] = new QUT.Gppg.Rule(-5, new int[]{-5,134,-8});
		rules[277] = new QUT.Gppg.Rule(-5, new int[]{-6,134,-5});
		rules[278] = new QUT.Gppg.Rule(-5, new int[]{-6,134,-6});
		rules[279] = new QUT.Gppg.Rule(-5, new int[]{-6,134,-7});
		rules[280] = new QUT.Gppg.Rule(-5, new int[]{-6,134,-8});
		rules[281] = new QUT.Gppg.Rule(-5, new int[]{-7,134,-5});
		rules[282] = new QUT.Gppg.Rule(-5, new int[]{-7,134,-6});
		rules[283] = new QUT.Gppg.Rule(-5, new int[]{-7,134,-7});
		rules[284] = new QUT.Gppg.Rule(-5, new int[]{-7,134,-8});
		rules[285] = new QUT.Gppg.Rule(-5, new int[]{-8,134,-5});
		rules[286] = new QUT.Gppg.Rule(-5, new int[]{-8,134,-6});
		rules[287] = new QUT.Gppg.Rule(-5, new int[]{-8,134,-7});
		rules[288] = new QUT.Gppg.Rule(-5, new int[]{-8,134,-8});
		// Token 133 between operands of kind cond, id, call or uc, 16 rules yielding a cond;
		// states 27 to 31 set its place below 132 and 134.
		rules[289] = new QUT.Gppg.Rule(-5, new int[]{-5,133,-5});
		rules[290] = new QUT.Gppg.Rule(-5, new int[]{-5,133,-6});
		rules[291] = new QUT.Gppg.Rule(-5, new int[]{-5,133,-7});
		rules[292] = new QUT.Gppg.Rule(-5, new int[]{-5,133,-8});
		rules[293] = new QUT.Gppg.Rule(-5, new int[]{-6,133,-5});
		rules[294] = new QUT.Gppg.Rule(-5, new int[]{-6,133,-6});
		rules[295] = new QUT.Gppg.Rule(-5, new int[]{-6,133,-7});
		rules[296] = new QUT.Gppg.Rule(-5, new int[]{-6,133,-8});
		rules[297] = new QUT.Gppg.Rule(-5, new int[]{-7,133,-5});
		rules[298] = new QUT.Gppg.Rule(-5, new int[]{-7,133,-6});
		rules[299] = new QUT.Gppg.Rule(-5, new int[]{-7,133,-7});
		rules[300] = new QUT.Gppg.Rule(-5, new int[]{-7,133,-8});
		rules[301] = new QUT.Gppg.Rule(-5, new int[]{-8,133,-5});
		rules[302] = new QUT.Gppg.Rule(-5, new int[]{-8,133,-6});
		rules[303] = new QUT.Gppg.Rule(-5, new int[]{-8,133,-7});
		rules[304] = new QUT.Gppg.Rule(-5, new int[]{-8,133,-8});
		// Token 138 alone is a cond.
		rules[305] = new QUT.Gppg.Rule(-5, new int[]{138});
		// A uc in parentheses stays a uc.
		rules[306] = new QUT.Gppg.Rule(-8, new int[]{40,-8,41});
		// Ternaries that yield a uc: a test of kind cond, id, call or uc and both branches drawn
		// from id, call, uc and err, four times sixteen, 64 rules. These are the only expression
		// rules that take an err.
		rules[307] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-6,58,-6});
		rules[308] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-6,58,-7});
		rules[309] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-6,58,-8});
		rules[310] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-6,58,-15});
		rules[311] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-7,58,-6});
		rules[312] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-7,58,-7});
		rules[313] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-7,58,-8});
		rules[314] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-7,58,-15});
		rules[315] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-8,58,-6});
		rules[316] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-8,58,-7});
		rules[317] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-8,58,-8});
		rules[318] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-8,58,-15});
		rules[319] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-15,58,-6});
		rules[320] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-15,58,-7});
		rules[321] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-15,58,-8});
		rules[322] = new QUT.Gppg.Rule(-8, new int[]{-5,63,-15,58,-15});
		rules[323] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-6,58,-6});
		rules[324] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-6,58,-7});
		rules[325] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-6,58,-8});
		rules[326] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-6,58,-15});
		rules[327] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-7,58,-6});
		rules[328] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-7,58,-7});
		rules[329] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-7,58,-8});
		rules[330] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-7,58,-15});
		rules[331] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-8,58,-6});
		rules[332] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-8,58,-7});
		rules[333] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-8,58,-8});
		rules[334] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-8,58,-15});
		rules[335] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-15,58,-6});
		rules[336] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-15,58,-7});
		rules[337] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-15,58,-8});
		rules[338] = new QUT.Gppg.Rule(-8, new int[]{-6,63,-15,58,-15});
		rules[339] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-6,58,-6});
		rules[340] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-6,58,-7});
		rules[341] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-6,58,-8});
		rules[342] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-6,58,-15});
		rules[343] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-7,58,-6});
		rules[344] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-7,58,-7});
		rules[345] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-7,58,-8});
		rules[346] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-7,58,-15});
		rules[347] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-8,58,-6});
		rules[348] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-8,58,-7});
		rules[349] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-8,58,-8});
		rules[350] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-8,58,-15});
		rules[351] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-15,58,-6});
		rules[352] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-15,58,-7});
		rules[353] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-15,58,-8});
		rules[354] = new QUT.Gppg.Rule(-8, new int[]{-7,63,-15,58,-15});
		rules[355] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-6,58,-6});
		rules[356] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-6,58,-7});
		rules[357] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-6,58,-8});
		rules[358] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-6,58,-15});
		rules[359] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-7,58,-6});
		rules[360] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-7,58,-7});
		rules[361] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-7,58,-8});
		rules[362] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-7,58,-15});
		rules[363] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-8,58,-6});
		rules[364] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-8,58,-7});
		rules[365] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-8,58,-8});
		rules[366] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-8,58,-15});
		rules[367] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-15,58,-6});
		rules[368] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-15,58,-7});
		rules[369] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-15,58,-8});
		rules[370] = new QUT.Gppg.Rule(-8, new int[]{-8,63,-15,58,-15});
		// An err is token 144 followed by a string.
		rules[371] = new QUT.Gppg.Rule(-15, new int[]{144,-16});
		// Leaves: id is token 136, call is token 147 with a string in parentheses (rule 373), and
		// string is token 137 (rule 374).
		rules[372] = new QUT.Gppg.Rule(-6, new int[]{136});
		rules[373] = new QUT.Gppg.Rule(-7, new int[]{147,40,-16,41});
		rules[374] = new QUT.Gppg.Rule(-16, new int[]{137});
	}
}
}
