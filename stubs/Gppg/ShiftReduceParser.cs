// Stand-in for the QUT.Gppg parser runtime, which no package registry serves for net48 under this
// namespace. Written from the callers in Parse/: a plain LR driver over the generated tables, with
// no error recovery (the grammar has no error productions), so a syntax error ends the parse.
using System.Collections.Generic;

namespace QUT.Gppg
{
    public interface IMerge<T>
    {
        /// <summary>
        /// The span from this location to the given later one.
        /// </summary>
        T Merge(T last);
    }

    public abstract class AbstractScanner<TValue, TSpan> where TSpan : IMerge<TSpan>
    {
        /// <summary>
        /// Semantic value and location of the token the last yylex call returned.
        /// </summary>
        public TValue yylval;
        public TSpan yylloc;

        public abstract int yylex();

        public virtual void yyerror(string format, params object[] args)
        {
        }
    }

    public class Rule
    {
        public readonly int LeftHandSide;
        public readonly int[] RightHandSide;

        public Rule(int lhs, int[] rhs)
        {
            LeftHandSide = lhs;
            RightHandSide = rhs;
        }
    }

    /// <summary>
    /// Actions and gotos come as flat (key, value) pairs. A state built from a single action takes
    /// it whatever the next token is, without reading one.
    /// </summary>
    public class State
    {
        public int number;
        internal readonly Dictionary<int, int> Actions;
        internal readonly Dictionary<int, int> Gotos = new Dictionary<int, int>();
        internal readonly int DefaultAction;

        public State(int[] actions, int[] gotos) : this(actions)
        {
            AddPairs(Gotos, gotos);
        }

        public State(int defaultAction)
        {
            DefaultAction = defaultAction;
        }

        public State(int defaultAction, int[] gotos) : this(defaultAction)
        {
            AddPairs(Gotos, gotos);
        }

        public State(int[] actions)
        {
            Actions = new Dictionary<int, int>();
            AddPairs(Actions, actions);
        }

        private static void AddPairs(Dictionary<int, int> table, int[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                table.Add(pairs[i], pairs[i + 1]);
        }
    }

    public abstract class ShiftReduceParser<TValue, TSpan> where TSpan : IMerge<TSpan>, new()
    {
        public AbstractScanner<TValue, TSpan> Scanner;
        /// <summary>
        /// The value DoAction builds for the rule being reduced.
        /// </summary>
        protected TValue CurrentSemanticValue;

        private State[] _states;
        private Rule[] _rules;
        private readonly List<TValue> _values = new List<TValue>();
        private int _rhsStart;

        protected ShiftReduceParser(AbstractScanner<TValue, TSpan> scanner)
        {
            Scanner = scanner;
        }

        protected abstract void Initialize();
        protected abstract void DoAction(int action);
        protected abstract string TerminalToString(int terminal);

        protected static string CharToString(char c)
        {
            return "'" + c + "'";
        }

        /// <summary>
        /// Without error recovery the error token is never used, and the scanner itself returns
        /// the end-of-file token.
        /// </summary>
        protected void InitSpecialTokens(int err, int end)
        {
        }

        protected void InitStates(State[] states)
        {
            _states = states;
        }

        protected void InitRules(Rule[] rules)
        {
            _rules = rules;
        }

        /// <summary>
        /// Nonterminal names only serve messages about expected symbols, which this stand-in does
        /// not give.
        /// </summary>
        protected void InitNonTerminals(string[] names)
        {
        }

        /// <summary>
        /// Value of the n-th symbol (from 1) of the rule being reduced.
        /// </summary>
        protected TValue Rhs(int n)
        {
            return _values[_rhsStart + n - 1];
        }

        /// <summary>
        /// Returns true once rule 1 is reduced; a token with no action is reported through
        /// Scanner.yyerror and gives false.
        /// </summary>
        public bool Parse()
        {
            Initialize();
            var stack = new Stack<State>();
            stack.Push(_states[0]);
            _values.Clear();
            _values.Add(default(TValue));
            int token = -1;
            while (true)
            {
                var state = stack.Peek();
                int action = state.DefaultAction;
                if (state.Actions != null)
                {
                    if (token < 0)
                        token = Scanner.yylex();
                    if (!state.Actions.TryGetValue(token, out action))
                    {
                        Scanner.yyerror("Syntax error, unexpected {0}", TerminalToString(token));
                        return false;
                    }
                }
                if (action > 0)
                {
                    stack.Push(_states[action]);
                    _values.Add(Scanner.yylval);
                    token = -1;
                    continue;
                }
                var rule = _rules[-action];
                var length = rule.RightHandSide.Length;
                _rhsStart = _values.Count - length;
                CurrentSemanticValue = default(TValue);
                DoAction(-action);
                if (action == -1)
                    return true;
                for (int i = 0; i < length; i++)
                    stack.Pop();
                _values.RemoveRange(_rhsStart, length);
                stack.Push(_states[stack.Peek().Gotos[rule.LeftHandSide]]);
                _values.Add(CurrentSemanticValue);
            }
        }
    }
}
