using ImmutableCollections;
using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Tree;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tornevio.FormulaLanguage.Analysis
{
    /// <summary>
    /// Reports, for every variable read, whether it is assigned on all paths, on only some, or on
    /// none.
    /// </summary>
    public static class NonInitializedVariables
    {
        /// <summary>
        /// Get the list of variable uses along with initialization states.
        /// </summary>
        /// <param name="flowchart">The flowchart to analyze.</param>
        /// <param name="getProcedure">Return a callee's flowchart (if available).</param>
        /// <returns>The list of variable uses along with initialization states.</returns>
        /// <remarks>Assumes that all procedures are defined.</remarks>
        public static IEnumerable<VariableUse> GetVariableUses(this Flowchart<ITree> flowchart, Func<string, Flowchart<ITree>> getProcedure = null)
        {
            return GetVariableUses(flowchart, getProcedure, ImmutableMap<string, bool>.Empty, ImmutableSet<string>.Empty);
        }

        private static IEnumerable<VariableUse> GetVariableUses(this Flowchart<ITree> flowchart, Func<string, Flowchart<ITree>> getProcedure, IMapImmutable<string, bool> initialAssignments, ISetImmutable<string> alreadyExplored)
        {
            // Assignment state after every node; the state before an expression is the join of its
            // parents' results.
            var assignments =
                flowchart.Forward(
                    (a, n) => Transfer(a, n, getProcedure, ImmutableSet<string>.Empty), Join,
                    initialAssignments);
            var ret = new List<VariableUse>();
            foreach (var kv in flowchart.Nodes)
            {
                var id = kv.Key;
                var node = kv.Value as Node;
                if(node == null || node.Name.GetClass() != NodeClass.Expression)
                    continue;
                var parents = flowchart.Parents[id];
                // Deferred so the join is only computed when an identifier is actually found.
                ret.AddRange(GetExprVariableUses(() => Join(parents.Select(p => assignments[p])), node, getProcedure, alreadyExplored));
            }
            return ret;
        }

        // Semi-lattice should consist of an immutable dictionary with boolean values.
        //   True indicates that for all paths the variable is/was assigned, false means that at least one path exists where the variable is unassigned.
        // Initial value for all finite variables will be false, and an empty dictionary for the infinite variables.
        private static IMapImmutable<string, bool> Transfer(IMapImmutable<string, bool> assignments, ITree tree, Func<string, Flowchart<ITree>> getProcedure, ISetImmutable<string> alreadyExplored)
        {
            var node = tree as Node;
            if(node == null)
                return assignments;
            switch (node.Name)
            {
                // A call folds the callee's assignments in, each procedure at most once, which
                // stops recursion.
                case NodeName.Call:
                {
                    if (getProcedure == null)
                        return assignments;
                    var name = node.AsIdentifier();
                    var explored = alreadyExplored.Add(name);
                    if (!explored.Item2)
                        return assignments;
                    alreadyExplored = explored.Item1;
                    var flowchart = getProcedure(node.AsIdentifier());
                    if (flowchart == null)
                        return assignments;
                    var procAssignments = flowchart.Forward((a, n) => Transfer(a, n, getProcedure, alreadyExplored), Join, assignments);
                    // The callee starts from the pre-call state, so joining its exits gives what is
                    // assigned after the call: all-paths only when every path through it assigns.
                    return Join(flowchart.Parents[NodeId.EndNode].Select(p => procAssignments[p]));
                }
                case NodeName.Assign:
                    return assignments.Set(node.Children[0].AsString(), true);
            }
            return assignments;
        }

        /// <summary>
        /// Meet over paths: a variable is true only if every input has it as true; one that is
        /// missing from some input becomes false, so 'x' true on one path and absent on the other
        /// gives false.
        /// </summary>
        private static IMapImmutable<string, bool> Join(IEnumerable<IMapImmutable<string, bool>> assignments)
        {
            bool allPaths;
            return assignments.SelectMany(a => a.Keys).Distinct().Aggregate(ImmutableMap<string, bool>.Empty,
                (r, k) => r.Add(k, assignments.All(a => a.TryGetValue(k, out allPaths) && allPaths)));
        }

        private static IEnumerable<VariableUse> GetExprVariableUses(Func<IMapImmutable<string, bool>> getInput, ITree expr, Func<string, Flowchart<ITree>> getProcedure, ISetImmutable<string> alreadyExplored)
        {
            var node = expr as Node;
            if (node == null)
                return new VariableUse[0];
            switch (node.Name)
            {
                case NodeName.Identifier:
                    var ident = (Leaf)node.Children[0];
                    var identName = ident.AsString();
                    bool initialized;
                    // No entry means no path assigns the variable; false means at least one path
                    // leaves it unassigned.
                    return new []{new VariableUse(identName, ident.Location, getInput().TryGetValue(identName, out initialized) ? (initialized ? InitializationOn.AllPaths : InitializationOn.SomePaths) : InitializationOn.NoPath)};
                case NodeName.Call:
                    if (getProcedure == null)
                        return new VariableUse[0];
                    var name = node.AsIdentifier();
                    var explored = alreadyExplored.Add(name);
                    if (!explored.Item2)
                        return new VariableUse[0];
                    alreadyExplored = explored.Item1;
                    var flowchart = getProcedure(name);
                    if (flowchart != null)
                        return GetVariableUses(flowchart, getProcedure, getInput(), alreadyExplored);
                    break;
            }
            return new VariableUse[0];
        }
    }
}
