/*
 * Classifies a condition by checking whether its proposition in CNF, or its negation, can be
 * satisfied.
 */
using Tornevio.FormulaLanguage.Tree;
using Tornevio.FormulaLanguage.Facts;
using Tornevio.FormulaLanguage.Run;
namespace Tornevio.FormulaLanguage.Analysis
{
    public static class Tools
    {
        public static ConditionValue AnalyseCondition(this ITree tree)
        {
            var proposition = tree.ToProposition();
            if (!proposition.ToCnf().IsSatisfiable())
                return ConditionValue.AlwaysFalse;
            // If the negation can never hold, the condition holds for every assignment of its
            // variables.
            if (!new Not<ITree>(proposition).ToCnf().IsSatisfiable())
                return ConditionValue.AlwaysTrue;
            return ConditionValue.Unknown;
        }
    }
}
