using System;
using System.Collections.Generic;
using System.Linq;
using Tornevio.FormulaLanguage.Tree;
using ImmutableCollections;
namespace Tornevio.FormulaLanguage.Analysis
{
    /// <summary>
    /// Rewrites a parsed statement tree into a flowchart whose nodes are single statements or
    /// evaluation steps linked by edges.
    /// </summary>
    public static class Conversion
    {
        private static Flowchart<T> SaveNodeId<T>(
            Tuple<Flowchart<T>, NodeId> t,
            ICollection<NodeId> ids)
        {
            ids.Add(t.Item2);
            return t.Item1;
        }

        /// <summary>
        /// Replaces an expression node by its sub-expressions in evaluation order; calls,
        /// identifiers and non-Node leaves stay as they are.
        /// </summary>
        private static Flowchart<ITree> ExpandExpression(
            this Flowchart<ITree> flowchart,
            NodeId id)
        {
            Node node = flowchart.Nodes[id] as Node;
            if (node == null || node.Name == NodeName.Call || node.Name == NodeName.Identifier)
                return flowchart;
            // The outgoing edges are read before the node is removed, so the replacement steps can
            // be wired to the same successors.
            IArrayImmutable<NodeId> parents = flowchart.Children[id];
            switch (node.Name)
            {
                case NodeName.Conditional:
                    {
                        var t3 = flowchart.AddNode(node.Children[0]);
                        flowchart = t3.Item1;
                        NodeId id3 = t3.Item2;
                        // Incoming edges move to the condition step, which then branches to the
                        // true and false expressions.
                        flowchart = flowchart.MoveFocusTo(id, id3).RemoveNode(id);
                        var t4 = flowchart.AddNode(node.Children[1]);
                        flowchart = t4.Item1;
                        NodeId id4 = t4.Item2;
                        flowchart = flowchart.AddEdge(id3, id4);
                        // Both arms lead to every original successor, so a conditional inside a
                        // branching condition keeps both exits.
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(id4, c));
                        flowchart = flowchart.ExpandExpression(id4);
                        var t5 = flowchart.AddNode(node.Children[2]);
                        flowchart = t5.Item1;
                        NodeId id5 = t5.Item2;
                        flowchart = flowchart.AddEdge(id3, id5);
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(id5, c));
                        flowchart = flowchart.ExpandExpression(id5);
                        return flowchart.ExpandExpression(id3);
                    }
                // Short-circuit logic: the left operand may skip the right one and go straight to
                // a successor.
                case NodeName.Or:
                case NodeName.And:
                    var t1 = flowchart.AddNode(node.Children[0]);
                    flowchart = t1.Item1;
                    NodeId id1 = t1.Item2;
                    var t2 = flowchart.AddNode((node.Children)[1]);
                    flowchart = t2.Item1;
                    NodeId id2 = t2.Item2;
                    flowchart = flowchart.MoveFocusTo(id, id1).RemoveNode(id);
                    // With one successor both edges join there. And puts the right-operand edge
                    // first, Or puts it second, so edge order records which outcome evaluates the
                    // right operand.
                    if (parents.Count == 1)
                    {
                        NodeId parent = parents[0];
                        flowchart =
                            node.Name == NodeName.And
                            ? flowchart.AddEdge(id1, id2).AddEdge(id1, parent)
                            : flowchart.AddEdge(id1, parent).AddEdge(id1, id2);
                        flowchart = flowchart.AddEdge(id2, parent);
                    }
                    else if (parents.Count == 2)
                    {
                        flowchart =
                            node.Name == NodeName.And
                            ? flowchart.AddEdge(id1, id2).AddEdge(id1, parents[1])
                            : flowchart.AddEdge(id1, parents[0]).AddEdge(id1, id2);
                        flowchart = flowchart.AddEdge(id2, parents[0]).AddEdge(id2, parents[1]);
                    }
                    else
                        throw new Exception();
                    return flowchart.ExpandExpression(id1).ExpandExpression(id2);
                default:
                    List<NodeId> ids = new List<NodeId>(node.Children.Count);
                    var array = node.Children.ToArray();
                    flowchart = array
                        .Aggregate(
                            flowchart,
                            (f, c) => SaveNodeId(f.AddNode(c), ids));
                    // Default case: children are chained left to right and the last one takes over
                    // the node's successors. This assumes at least one child.
                    flowchart = flowchart.MoveFocusTo(id, ids[0]).RemoveNode(id);
                    flowchart = parents.Aggregate(
                        flowchart,
                        (f, c) => f.AddEdge(ids[ids.Count - 1], c));
                    for (int index = 0; index < array.Length - 1; index++)
                        flowchart = flowchart.AddEdge(ids[index], ids[index + 1]);
                    return ids.Aggregate(flowchart, ExpandExpression);
            }
        }

        /// <summary>
        /// Expands lists, branches, loops, break and continue into linked nodes. parentWhile is the
        /// innermost enclosing loop node, and whileNoLoop makes a loop body run once instead of
        /// jumping back.
        /// </summary>
        private static Flowchart<Node> Expand(
            this Flowchart<Node> flowchart,
            NodeId id,
            NodeId? parentWhile,
            bool whileNoLoop)
        {
            Node node = flowchart.Nodes[id];
            if (node.Name != NodeName.List && node.Name != NodeName.If &&
                node.Name != NodeName.IfElse && node.Name != NodeName.While &&
                node.Name != NodeName.Break && node.Name != NodeName.Continue)
                return flowchart;
            var parents = flowchart.Children[id];
            switch (node.Name)
            {
                case NodeName.Break:
                    // A break or continue outside any loop is rejected.
                    if (parentWhile == null)
                        throw new Exception();
                    // Break jumps to the loop node's second successor, which is its exit edge; the
                    // first successor is the body.
                    return flowchart.MoveFocusTo(
                        id, flowchart.Children[parentWhile.Value][1])
                        .RemoveNode(id);
                case NodeName.Continue:
                    if (parentWhile == null)
                        throw new Exception();
                    return flowchart.MoveFocusTo(id, parentWhile.Value).RemoveNode(id);
                case NodeName.List:
                    // An empty list is bypassed by redirecting its incoming edges to its first
                    // successor, then removed like break and continue.
                    if (node.Children.Count == 0)
                        return flowchart.MoveFocusTo(id, flowchart.Children[id][0]).RemoveNode(id);
                    List<NodeId> ids = new List<NodeId>(node.Children.Count);
                    var array = node.Children.Select(c => (Node)c).ToArray();
                    flowchart = array
                        .Aggregate(
                            flowchart,
                            (f, c) => SaveNodeId(f.AddNode(c), ids));
                    flowchart = flowchart.MoveFocusTo(id, ids[0]).RemoveNode(id);
                    flowchart = parents
                        .Aggregate(
                            flowchart,
                            (f, c) => f.AddEdge(ids[ids.Count - 1], c));
                    for (int index = 0; index < array.Length - 1; index++)
                        flowchart = flowchart.AddEdge(ids[index], ids[index + 1]);
                    return ids
                        .Aggregate(
                            flowchart,
                            (f, i) => Expand(f, i, parentWhile, whileNoLoop));
                case NodeName.If:
                case NodeName.IfElse:
                case NodeName.While:
                    // A fresh copy of the node holds the branch, so the original id can be removed
                    // after its incoming edges are moved.
                    Tuple<Flowchart<Node>, NodeId> t0 = flowchart.AddNode(node);
                    flowchart = t0.Item1;
                    NodeId id1 = t0.Item2;
                    flowchart = flowchart.MoveFocusTo(id, id1).RemoveNode(id);
                    Tuple<Flowchart<Node>, NodeId> t1 = flowchart.AddNode((Node)((IList<ITree>)node.Children)[1]);
                    flowchart = t1.Item1;
                    NodeId id2 = t1.Item2;
                    // The body edge is added first, so successor index 0 means "condition true"
                    // for Break and for Simplify.
                    flowchart = flowchart.AddEdge(id1, id2);
                    // If and While fall through to the successors when the condition is false;
                    // IfElse takes its else branch instead.
                    if (node.Name != NodeName.IfElse)
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(id1, c));
                    // A loop body returns to the loop node, unless whileNoLoop is set, in which
                    // case it continues to the loop's successors.
                    flowchart =
                        node.Name == NodeName.While && !whileNoLoop
                        ? flowchart.AddEdge(id2, id1)
                        : parents.Aggregate(flowchart, (f, c) => f.AddEdge(id2, c));
                    flowchart = flowchart.Expand(id2, node.Name == NodeName.While ? new NodeId?(id1) : parentWhile, whileNoLoop);
                    if (node.Name == NodeName.IfElse)
                    {
                        var t2 = flowchart.AddNode((Node)((IList<ITree>)node.Children)[2]);
                        flowchart = t2.Item1;
                        NodeId id3 = t2.Item2;
                        flowchart = flowchart.AddEdge(id1, id3);
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(id3, c));
                        flowchart = flowchart.Expand(id3, parentWhile, whileNoLoop);
                    }
                    return flowchart;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Wraps the tree between the start and end nodes, expands it, and then drops branches
        /// whose conditions are constant.
        /// </summary>
        public static Flowchart<Node> ToFlowchart(this Node node, bool whileNoLoop)
        {
            var t1 = Flowchart<Node>.Empty.AddNode(node);

            return t1.Item1
                .AddEdge(NodeId.StartNode, t1.Item2)
                .AddEdge(t1.Item2, NodeId.EndNode)
                .Expand(t1.Item2, null, whileNoLoop)
                .Simplify();
        }

        /// <summary>
        /// Puts the evaluation of each condition, returned value, or assigned value before its
        /// statement, then splits that evaluation into steps.
        /// </summary>
        public static Flowchart<ITree> AddEvaluationNodes(this Flowchart<Node> flowchart)
        {
            var flowchart2 =
                flowchart.Map<ITree>(n => n);
            foreach (KeyValuePair<NodeId, Node> pair in flowchart.Nodes)
            {
                NodeId id = pair.Key;
                Node node = pair.Value;
                int index;
                switch (node.Name)
                {
                    case (NodeName.If):
                    case (NodeName.IfElse):
                    case (NodeName.While):
                    case (NodeName.ReturnResult):
                        // Conditions and returned values are child 0; for Assign the value is
                        // child 1.
                        index = 0;
                        break;
                    case (NodeName.Assign):
                        index = 1;
                        break;
                    default:
                        continue;
                }
                var t = flowchart2.AddNode(node.Children[index]);
                flowchart2 = t.Item1;
                NodeId id2 = t.Item2;
                // The expression step takes the statement's incoming edges and then flows into the
                // statement itself.
                flowchart2 = flowchart2.MoveFocusTo(id, id2).AddEdge(id2, id);
                flowchart2 = flowchart2.ExpandExpression(id2);
            }
            return flowchart2;
        }


        /// <summary>
        /// Replaces each branch whose condition is constant with a direct edge to the chosen
        /// successor, restarting after every change because the node set has changed. The nodes
        /// this leaves without parents can no longer run, and are removed.
        /// </summary>
        private static Flowchart<Node> Simplify(this Flowchart<Node> flowchart)
        {
            foreach (KeyValuePair<NodeId, Node> pair in flowchart.Nodes)
            {
                NodeId id = pair.Key;
                Node node = pair.Value;
                if (node.Name == NodeName.If || node.Name == NodeName.IfElse ||
                    node.Name == NodeName.While)
                {
                    ConditionValue conditionValue = node.Children[0].AnalyseCondition();
                    if (conditionValue != ConditionValue.Unknown)
                    {
                        // Index 0 is the true or body edge and index 1 is the false or exit edge,
                        // which matches the order in which Expand added them. The parents' edges
                        // are moved in place, so a parent branch keeps its own edge order.
                        NodeId target = flowchart.Children[id][conditionValue == ConditionValue.AlwaysTrue ? 0 : 1];
                        return flowchart.MoveFocusTo(id, target).RemoveNode(id).Simplify();
                    }
                }
                if (flowchart.Parents[id].Count == 0)
                    return flowchart.RemoveNode(id).Simplify();
            }
            return flowchart;
    }
    }
}
