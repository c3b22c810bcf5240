using ImmutableCollections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tornevio.FormulaLanguage.Analysis
{
    /// <summary>
    /// Worklist solvers over a flowchart; they repeat until no node's value changes, so join and
    /// transfer must converge.
    /// </summary>
    public static class DataflowAnalysis
    {
        /// <summary>
        /// Returns each node's output value; StartNode is seeded with the initial value and never
        /// recomputed.
        /// </summary>
        public static IDictionary<NodeId, TResult> Forward<TNode, TResult>(this Flowchart<TNode> flowchart,
            Func<TResult, TNode, TResult> transfer,
            Func<IEnumerable<TResult>, TResult> join,
            TResult initialValue)
            where TResult : IEquatable<TResult>
        {
            var outputValues = flowchart.Nodes.Keys.ToDictionary(k => k, k => initialValue);
            outputValues.Add(NodeId.StartNode, initialValue);
            // Topological order lets most nodes see their parents' final values on the first pass,
            // which cuts down re-queues. Nodes on cycles are left out of that order, so they are
            // queued after it.
            var workSet = new Queue<NodeId>(flowchart.TopologicalSort().Union(flowchart.Nodes.Keys));
            // Mirrors the queue so a node is never queued twice at once.
            var workSetTest = new HashSet<NodeId>(workSet);
            // Only computed parents are joined: a loop's back edge holds nothing before the body
            // is analysed. A node with none waits; it is queued again when a parent is computed.
            var computed = new HashSet<NodeId> { NodeId.StartNode };
            while (workSet.Any())
            {
                var node = workSet.Dequeue();
                workSetTest.Remove(node);
                var parents = flowchart.Parents[node].Where(computed.Contains).ToList();
                if (!parents.Any())
                    continue;
                var input = join(parents.Select(c => outputValues[c]));
                var output = transfer(input, flowchart.Nodes[node]);
                if (computed.Add(node) | !output.Equals(outputValues[node]))
                {
                    outputValues[node] = output;
                    foreach (var child in flowchart.Children[node])
                    {
                        // EndNode has no entry to compute, so it is never queued.
                        if (child != NodeId.EndNode)
                        {
                            // Only put to work queue items not already there
                            if(workSetTest.Add(child))
                                workSet.Enqueue(child);
                        }
                    }
                }
            }
            return outputValues;
        }

        /// <summary>
        /// Mirror of Forward: returns each node's input value, flowing from EndNode back toward
        /// StartNode.
        /// </summary>
        public static IDictionary<NodeId, TResult> Backward<TNode, TResult>(this Flowchart<TNode> flowchart,
            Func<TResult, TNode, TResult> transfer,
            Func<IEnumerable<TResult>, TResult> join,
            TResult initialValue)
            where TResult : IEquatable<TResult>
        {
            var inputValues = flowchart.Nodes.Keys.ToDictionary(k => k, k => initialValue);
            inputValues.Add(NodeId.EndNode, initialValue);
            var workSet = new Queue<NodeId>(flowchart.TopologicalSort().Union(flowchart.Nodes.Keys).Reverse());
            var workSetTest = new HashSet<NodeId>(workSet);
            // Nodes that never reach EndNode (an endless loop) have no child that will be
            // computed, so they do not wait.
            var reachEnd = new HashSet<NodeId> { NodeId.EndNode };
            var pending = new Stack<NodeId>(reachEnd);
            while (pending.Any())
                foreach (var parent in flowchart.Parents[pending.Pop()])
                    if (reachEnd.Add(parent))
                        pending.Push(parent);
            var computed = new HashSet<NodeId>(flowchart.Nodes.Keys.Except(reachEnd)) { NodeId.EndNode };
            while (workSet.Any())
            {
                var node = workSet.Dequeue();
                workSetTest.Remove(node);
                var children = flowchart.Children[node].Where(computed.Contains).ToList();
                if (!children.Any())
                    continue;
                var output = join(children.Select(c => inputValues[c]));
                var input = transfer(output, flowchart.Nodes[node]);
                if (computed.Add(node) | !input.Equals(inputValues[node]))
                {
                    inputValues[node] = input;
                    // Reverse iteration, parents are the "children" here.
                    foreach (var child in flowchart.Parents[node])
                    {
                        if (child != NodeId.StartNode)
                        {
                            // Only put to work queue items not already there
                            if(workSetTest.Add(child))
                                workSet.Enqueue(child);
                        }
                    }
                }
            }
            return inputValues;
        }
    }
}
