/*
 * Turns a statement tree into a control-flow graph, then splits expressions into evaluation steps.
 * ToFlowchart puts the root between the start and end nodes. Expand then recursively replaces
 * lists, branches, loops, break and continue with nodes and edges, and Simplify drops constant
 * branches and parentless nodes. AddEvaluationNodes maps the result to ITree nodes and, through
 * ExpandExpression, inserts each evaluated expression ahead of its statement. Successor 0 of a
 * branching node is its true or body edge, and successor 1 is its false or exit edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tornevio.FormulaLanguage.Tree;
using ImmutableCollections;
namespace Tornevio.FormulaLanguage.Analysis
{
    public static class Conversion
    {
        /// <summary>
        /// Lets Aggregate record the id of each node it adds, so after folding over the children
        /// the list holds their ids in child order.
        /// </summary>
        private static Flowchart<T> SaveNodeId<T>(
            Tuple<Flowchart<T>, NodeId> t,
            ICollection<NodeId> ids)
        {
            ids.Add(t.Item2);
            return t.Item1;
        }

        /// <summary>
        /// Replaces the expression node at id with its operand nodes in evaluation order, taking
        /// over id's incoming edges and ending at its former successors. Conditionals, and, and or
        /// get short-circuit branches. Each new node is expanded in turn.
        /// </summary>
        private static Flowchart<ITree> ExpandExpression(
            this Flowchart<ITree> flowchart,
            NodeId id)
        {
            Node node = flowchart.Nodes[id] as Node;
            // Nodes that are not Node, calls and identifiers stay single steps, which ends the
            // recursion.
            if (node == null || node.Name == NodeName.Call || node.Name == NodeName.Identifier)
                return flowchart;
            // Despite the name, these are id's successors, read before id is removed.
            IArrayImmutable<NodeId> parents = flowchart.Children[id];
            switch (node.Name)
            {
                case NodeName.Conditional:
                    {
                        var condition = flowchart.AddNode(node.Children[0]);
                        flowchart = condition.Item1;
                        NodeId conditionId = condition.Item2;
                        flowchart = flowchart.MoveFocusTo(id, conditionId).RemoveNode(id);
                        var whenTrue = flowchart.AddNode(node.Children[1]);
                        flowchart = whenTrue.Item1;
                        NodeId whenTrueId = whenTrue.Item2;
                        flowchart = flowchart.AddEdge(conditionId, whenTrueId);
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(whenTrueId, c));
                        flowchart = flowchart.ExpandExpression(whenTrueId);
                        var whenFalse = flowchart.AddNode(node.Children[2]);
                        flowchart = whenFalse.Item1;
                        NodeId whenFalseId = whenFalse.Item2;
                        flowchart = flowchart.AddEdge(conditionId, whenFalseId);
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(whenFalseId, c));
                        flowchart = flowchart.ExpandExpression(whenFalseId);
                        // The condition is expanded last, once both of its successors exist, so an
                        // and or or inside it can branch straight to them.
                        return flowchart.ExpandExpression(conditionId);
                    }
                // The left operand decides whether the right one runs. For a && b with successor
                // s, a gets edges to b then s, so true goes on to b and false skips to s. For a ||
                // b the order flips, so true skips to s.
                case NodeName.Or:
                case NodeName.And:
                    var left = flowchart.AddNode(node.Children[0]);
                    flowchart = left.Item1;
                    NodeId leftId = left.Item2;
                    var right = flowchart.AddNode(node.Children[1]);
                    flowchart = right.Item1;
                    NodeId rightId = right.Item2;
                    flowchart = flowchart.MoveFocusTo(id, leftId).RemoveNode(id);
                    if (parents.Count == 1)
                    {
                        NodeId parent = parents[0];
                        flowchart =
                            node.Name == NodeName.And
                            ? flowchart.AddEdge(leftId, rightId).AddEdge(leftId, parent)
                            : flowchart.AddEdge(leftId, parent).AddEdge(leftId, rightId);
                        flowchart = flowchart.AddEdge(rightId, parent);
                    }
                    else if (parents.Count == 2)
                    {
                        // Two successors mean this operand is itself a condition, for example
                        // inside a conditional or an enclosing and or or. A false left side of and
                        // jumps to the false target, and a true left side of or jumps to the true
                        // target.
                        flowchart =
                            node.Name == NodeName.And
                            ? flowchart.AddEdge(leftId, rightId).AddEdge(leftId, parents[1])
                            : flowchart.AddEdge(leftId, parents[0]).AddEdge(leftId, rightId);
                        flowchart = flowchart.AddEdge(rightId, parents[0]).AddEdge(rightId, parents[1]);
                    }
                    else
                        throw new Exception();
                    return flowchart.ExpandExpression(leftId).ExpandExpression(rightId);
                default:
                    // Other operators become their children in order. The first child takes the
                    // incoming edges, each child leads to the next, and the last leads to every
                    // former successor, so children x, y with successor s give x, y, s.
                    List<NodeId> ids = new List<NodeId>(node.Children.Count);
                    var array = node.Children.ToArray();
                    flowchart = array
                        .Aggregate(
                            flowchart,
                            (f, c) => SaveNodeId(f.AddNode(c), ids));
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
        /// Replaces the statement at id with control flow. parentWhile is the branch node of the
        /// innermost enclosing loop; it is the target of continue and, through its exit edge, of
        /// break. With whileNoLoop set, a loop body leads on to the loop's successors instead of
        /// back to its condition.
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
                    if (parentWhile == null)
                        throw new Exception();
                    // Successor 1 of the loop's branch node is its exit edge, so whatever led into
                    // break now leads past the loop.
                    return flowchart.MoveFocusTo(
                        id, flowchart.Children[parentWhile.Value][1])
                        .RemoveNode(id);
                case NodeName.Continue:
                    if (parentWhile == null)
                        throw new Exception();
                    // Whatever led into continue now leads back to the loop's condition.
                    return flowchart.MoveFocusTo(id, parentWhile.Value).RemoveNode(id);
                case NodeName.List:
                    // An empty list is bypassed by redirecting its incoming edges to its first
                    // successor, then removed like break and continue.
                    if (node.Children.Count == 0)
                        return flowchart.MoveFocusTo(id, flowchart.Children[id][0]).RemoveNode(id);
                    // A list [a, b, c] with successor s becomes the chain a, b, c, s, with a
                    // taking the list's incoming edges.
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
                    // A new node holding the whole statement becomes the branch. Its first child
                    // is the condition that Simplify and AddEvaluationNodes read.
                    Tuple<Flowchart<Node>, NodeId> branch = flowchart.AddNode(node);
                    flowchart = branch.Item1;
                    NodeId branchId = branch.Item2;
                    flowchart = flowchart.MoveFocusTo(id, branchId).RemoveNode(id);
                    Tuple<Flowchart<Node>, NodeId> body = flowchart.AddNode((Node)node.Children[1]);
                    flowchart = body.Item1;
                    NodeId bodyId = body.Item2;
                    // The body edge becomes successor 0. If and while add their exit edges next,
                    // and an if-else adds its else edge later.
                    flowchart = flowchart.AddEdge(branchId, bodyId);
                    if (node.Name != NodeName.IfElse)
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(branchId, c));
                    // A loop body returns to its branch node unless whileNoLoop is set; other
                    // bodies go on to the successors.
                    flowchart =
                        node.Name == NodeName.While && !whileNoLoop
                        ? flowchart.AddEdge(bodyId, branchId)
                        : parents.Aggregate(flowchart, (f, c) => f.AddEdge(bodyId, c));
                    // Only a while opens a new loop context. An if keeps the enclosing one, so a
                    // break inside it still leaves the loop.
                    flowchart = flowchart.Expand(bodyId, node.Name == NodeName.While ? new NodeId?(branchId) : parentWhile, whileNoLoop);
                    if (node.Name == NodeName.IfElse)
                    {
                        var elseBody = flowchart.AddNode((Node)node.Children[2]);
                        flowchart = elseBody.Item1;
                        NodeId elseBodyId = elseBody.Item2;
                        flowchart = flowchart.AddEdge(branchId, elseBodyId);
                        flowchart = parents.Aggregate(flowchart, (f, c) => f.AddEdge(elseBodyId, c));
                        flowchart = flowchart.Expand(elseBodyId, parentWhile, whileNoLoop);
                    }
                    return flowchart;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Expands from the root with no enclosing loop, so a break or continue outside every loop
        /// throws, and then simplifies the result.
        /// </summary>
        public static Flowchart<Node> ToFlowchart(this Node node, bool whileNoLoop)
        {
            var root = Flowchart<Node>.Empty.AddNode(node);

            return root.Item1
                .AddEdge(NodeId.StartNode, root.Item2)
                .AddEdge(root.Item2, NodeId.EndNode)
                .Expand(root.Item2, null, whileNoLoop)
                .Simplify();
        }

        /// <summary>
        /// For each statement that evaluates an expression, moves the statement's incoming edges to
        /// a new node for that expression. The new node leads to the statement and is then
        /// expanded. It has one successor, so an and or or inside it takes the one-successor path.
        /// </summary>
        public static Flowchart<ITree> AddEvaluationNodes(this Flowchart<Node> flowchart)
        {
            var evaluationFlowchart =
                flowchart.Map<ITree>(n => n);
            // Iterates the input graph, not the one being built, so inserted nodes are never
            // revisited.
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
                        index = 0;
                        break;
                    case (NodeName.Assign):
                        index = 1;
                        break;
                    default:
                        continue;
                }
                var evaluation = evaluationFlowchart.AddNode(node.Children[index]);
                evaluationFlowchart = evaluation.Item1;
                NodeId evaluationId = evaluation.Item2;
                evaluationFlowchart = evaluationFlowchart.MoveFocusTo(id, evaluationId).AddEdge(evaluationId, id);
                evaluationFlowchart = evaluationFlowchart.ExpandExpression(evaluationId);
            }
            return evaluationFlowchart;
        }


        /// <summary>
        /// Replaces each branch whose condition is constant with a direct edge to the chosen
        /// successor, restarting after every change because the node set has changed. The nodes
        /// this leaves without parents can no longer run, and are removed.
        /// </summary>
        private static Flowchart<Node> Simplify(this Flowchart<Node> flowchart)
        {
            // Each change returns at once and restarts on the new graph, so the enumeration never
            // continues over a changed node set.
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
