using System;
using System.Collections.Generic;
using System.Linq;
using ImmutableCollections;

namespace Tornevio.FormulaLanguage.Analysis
{

    //Implementation of a graph containing statement instructions which represent our parsed code

    public class Flowchart<TNode>
    {
        /// <summary>
        /// Start and end exist from the outset with empty links, so every flowchart keeps entries
        /// for both in Children and Parents even though Nodes never holds them.
        /// </summary>
        public static readonly Flowchart<TNode> Empty =
            new Flowchart<TNode>(ImmutableMap<NodeId, TNode>.Empty,
                ImmutableMap<NodeId, IArrayImmutable<NodeId>>.Empty.
                    Add(NodeId.StartNode, ImmutableArray<NodeId>.Empty).Add(NodeId.EndNode, ImmutableArray<NodeId>.Empty),
                ImmutableMap<NodeId, ISetImmutable<NodeId>>.Empty.
                    Add(NodeId.StartNode, ImmutableSet<NodeId>.Empty).Add(NodeId.EndNode, ImmutableSet<NodeId>.Empty), new NodeId());

        /// <summary>
        /// Instances are immutable; every edit returns a new flowchart and leaves this one
        /// unchanged.
        /// </summary>
        public readonly IMapImmutable<NodeId, TNode> Nodes;
        /// <summary>
        /// Children keep their order, so a node's first and second successors stay distinguishable;
        /// Parents is an unordered set.
        /// </summary>
        public readonly IMapImmutable<NodeId, IArrayImmutable<NodeId>> Children;
        public readonly IMapImmutable<NodeId, ISetImmutable<NodeId>> Parents;
        /// <summary>
        /// Ids are handed out by counting up from the default NodeId and are never reused, even
        /// after RemoveNode.
        /// </summary>
        private NodeId _nextNodeId;

        //maps an operation to all nodes in a flowchart
        public Flowchart<T> Map<T>(Func<TNode, T> f)
        {
            // Only the payloads change; ids, links and the id counter carry over, so node ids stay
            // valid in the mapped chart.
            return new Flowchart<T>(Nodes.Select(kv => new KeyValuePair<NodeId, T>(kv.Key, f(kv.Value))).ToDictionaryImmutable(kv => kv.Key, kv => kv.Value),
                Children, Parents, _nextNodeId);
        }

        //adds a node to the graph
        public Tuple<Flowchart<TNode>, NodeId> AddNode(TNode node)
        {
            return
                new Tuple<Flowchart<TNode>, NodeId>(
                new Flowchart<TNode>(Nodes.Add(_nextNodeId, node), Children.Add(_nextNodeId, ImmutableArray<NodeId>.Empty),
                    Parents.Add(_nextNodeId, ImmutableSet<NodeId>.Empty), _nextNodeId.Next),
                _nextNodeId);
        }

        //removes edge from a node 'from' to node 'to'
        public Flowchart<TNode> RemoveEdge(NodeId from, NodeId to)
        {
            // Both directions must be updated together, or IsCoherent and parent-count checks
            // would see a half-removed link.
            return new Flowchart<TNode>(Nodes, Children.Set(from, Children[from].Remove(to)),
                Parents.Set(to, Parents[to].Remove(from).Item1), _nextNodeId);
        }

        //adds edge from node 'start' to node 'target'
        public Flowchart<TNode> AddEdge(NodeId start, NodeId target)
        {
            return
                new Flowchart<TNode>(Nodes, Children.Set(start, Children[start].Add(target)),
                    Parents.Set(target, Parents[target].Add(start).Item1), _nextNodeId);
        }

        /// <summary>
        /// Every edge from a parent of 'before' is redirected to 'after' (a branch whose two edges
        /// both lead to 'before' has both moved), which cuts 'before' off from its parents while
        /// keeping its own children.
        /// </summary>
        public Flowchart<TNode> MoveFocusTo(NodeId before, NodeId after)
        {
            return Parents[before].Aggregate(this, (f, p) => Children[p].Where(c => c == before)
                .Aggregate(f, (g, c) => g.ChangeEdgeTarget(p, before, after)));
        }

        //if node 'start' links to node 'end1' we change it so node 'start' links to node 'end2' afterwards
        public Flowchart<TNode> ChangeEdgeTarget(NodeId start, NodeId end1, NodeId end2)
        {
            // Only the first matching child is redirected; the position is kept so branch order
            // survives.
            var endIndex = Children[start].IndexOf(end1);
            return new Flowchart<TNode>(Nodes, Children.Set(start, Children[start].Set(endIndex, end2)),
                Parents.Set(end1, Parents[end1].Remove(start).Item1).Set(end2, Parents[end2].Add(start).Item1), _nextNodeId);
        }

        //removes a node from the graph, afterwards no other node is able to reference this node anymore
        public Flowchart<TNode> RemoveNode(NodeId id)
        {
            var newNodes = Nodes.Remove(id).Item1;
            var newChildren = Children.Remove(id).Item1;
            var newParents = Parents.Remove(id).Item1;
            // Each former parent drops its link to the removed node.
            newChildren = Parents[id]
                .Aggregate(newChildren, (l, i) => l.Set(i, l[i].Remove(id)));
            // Each former child drops the removed node from its parent set.
            newParents = Children[id]
                .Aggregate(newParents, (l, i) => l.Set(i, l[i].Remove(id).Item1));

            return new Flowchart<TNode>(newNodes, newChildren, newParents, _nextNodeId);
        }

        //replaces a part of this graph, beginning at node 'first' and ending at node 'target' with a new node
        public Flowchart<TNode> Replace(NodeId first, NodeId target, TNode node)
        {
            // The subgraph is computed and validated before any change, so an invalid range throws
            // on the unchanged graph.
            var subgraphNodes = GetSubgraphNodes(first, target).ToArray();

            var added = AddNode(node);
            var res = added.Item1;
            var id = added.Item2;
            // Parents outside the range are redirected first so that removing the old nodes does
            // not drop their links.
            res = Parents[first].Aggregate(res,
                (fc, i) => fc.ChangeEdgeTarget(i, first, id));

            res = subgraphNodes.Aggregate(res, (fc, i) => fc.RemoveNode(i));

            // The new node takes over the single exit of the replaced range, linking to 'target'.
            res = res.AddEdge(id, target);

            return res;
        }

        //gives 'parentId' its own copy of a node that has several parents, with the same children
        public Flowchart<TNode> DuplicateSharedTarget(NodeId id, NodeId parentId)
        {
            // A node with zero or one parent is left as is, so the call only splits real sharing.
            if (Parents[id].Count <= 1) return this;

            var added = AddNode(Nodes[id]);
            var res = added.Item1;
            var newId = added.Item2;
            // The copy gets the same children in the same order, and only 'parentId' is moved onto
            // it.
            res = Children[id].Aggregate(res.ChangeEdgeTarget(parentId, id, newId), (fc, c) => fc.AddEdge(newId, c));
            return res;
        }

        //checks that all parent and child links are set correctly
        public bool IsCoherent()
        {
            var allNodeIds = new HashSet<NodeId>(Nodes.Keys.Concat(new[] {NodeId.StartNode, NodeId.EndNode}));
            var childLinks = Children.SelectMany(kv => kv.Value).Distinct();
            var parentLinks = Parents.SelectMany(kv => kv.Value).Distinct();
            // Start must lead to exactly one node and have no parents; end must have no children.
            return Children[NodeId.StartNode].Count == 1 && Parents[NodeId.StartNode].Count == 0
                   && Children[NodeId.EndNode].Count == 0
                   && allNodeIds.SetEquals(Children.Keys) && allNodeIds.SetEquals(Parents.Keys)
                   && !childLinks.Except(allNodeIds).Any() && !parentLinks.Except(allNodeIds).Any();
        }

        //writes graph in DOT format to a file for debugging purposes
        //use: \tools\windows_10_cmake_Release_Graphviz-2.38-win64\release\bin\dot.exe -Tpdf [outputFilePath] -o out.pdf
        public void PrintDotFormat(string filename, Func<TNode, string> getNodeLabel)
        {
            using (var sw = new System.IO.StreamWriter(System.IO.File.Open(filename,
                System.IO.FileMode.Create, System.IO.FileAccess.Write)))
            {
                PrintDotFormat(sw, getNodeLabel);
                sw.Flush();
            }
        }

        //simple topological sort of the nodes, without start and end node
        public IEnumerable<NodeId> TopologicalSort()
        {
            var flowchart = this;
            var l = new List<NodeId>();
            var s = new HashSet<NodeId>() {NodeId.StartNode};

            while (s.Any())
            {
                var n = s.First();
                s.Remove(n);
                l.Add(n);
                foreach (var m in flowchart.Children[n])
                {
                    // Edges are removed from a working copy; a node becomes ready once its last
                    // incoming edge is gone.
                    flowchart = flowchart.RemoveEdge(n, m);

                    if (flowchart.Parents[m].Count == 0)
                        s.Add(m);
                }
            }

            // Any ids still pending are appended; nodes on cycles are never reached and are absent
            // from the result.
            l.AddRange(s);

            l.Remove(NodeId.StartNode);
            l.Remove(NodeId.EndNode);

            return l;
        }

        public void PrintDotFormat(System.IO.TextWriter tw, Func<TNode, string> getNodeLabel)
        {
            tw.WriteLine("digraph g {");
            tw.WriteLine("start [label=Start, shape=ellipse]");
            tw.WriteLine("end [label=End, shape=ellipse]");
            tw.WriteLine("node [shape=box, labeljust=l, fontname=consolas]");

            // Backslashes are escaped before quotes so the added escape characters are not
            // doubled; "\r\n" becomes DOT's left-aligned line break.
            Func<TNode, string> toLabel = s => getNodeLabel(s).Replace("\\", "\\\\")
                .Replace("\r\n", "\\l").Replace("\"", "\\\"");

            foreach (var kv in Nodes)
                tw.WriteLine("node{0} [label=\"{1}\"]", kv.Key, toLabel(kv.Value));
            for (int i = 0; i < Children[NodeId.StartNode].Count; i++)
            {
                var n = Children[NodeId.StartNode][i];
                // With more than one successor, edges are labelled a, b, c... in child order to
                // show which branch is which.
                tw.WriteLine(n == NodeId.EndNode ? "start -> end" : "start -> node{0}{1}",
                    n, Children[NodeId.StartNode].Count == 1 ? "" : $" [label=\"{(char)('a'+i)}\"]");
            }

            foreach (var k in Nodes.Keys)
            {
                for (int i = 0; i < Children[k].Count; i++)
                {
                    var c = Children[k][i];
                    tw.WriteLine(c == NodeId.EndNode ? "node{0} -> end{2}" : "node{0} -> node{1}{2}", k, c,
                        Children[k].Count == 1 ? "" : $" [label=\"{(char)('a'+i)}\"]");
                }
            }

            tw.WriteLine("}");
        }

        //returns subgraph beginning at node 'first'
        private IEnumerable<NodeId> GetSubgraphNodes(NodeId first, NodeId target)
        {
            // Seeding with 'target' stops the walk there, so nodes past it are not collected.
            var visitedNodes = new SortedSet<NodeId>() {target};
            GetNodes(first, visitedNodes);
            visitedNodes.Remove(target);
            //all links from subgraph nodes must lead to subgraph or target node:
            var possibleChildren = visitedNodes.Concat(new[] {target});
            // No node in the range may jump outside it except to 'target'.
            if (visitedNodes.Any(id => Children[id].Except(possibleChildren).Any()))
                throw new Exception("Subgraph does not end at the specified node");
            // Only 'first' may have parents outside the range.
            if (visitedNodes.Except(new[] {first}).Any(id => Parents[id].Except(visitedNodes).Any()))
                throw new Exception("Multiple entry nodes inside specified subgraph");

            return visitedNodes;
        }

        private void GetNodes(NodeId current, ISet<NodeId> visitedNodes)
        {
            // Add returns false for a visited node, which stops the walk on cycles.
            if (!visitedNodes.Add(current))
                return;
            foreach (var c in Children[current])
            {
                GetNodes(c, visitedNodes);
            }
        }

        private Flowchart(IMapImmutable<NodeId, TNode> nodes, IMapImmutable<NodeId, IArrayImmutable<NodeId>> children, IMapImmutable<NodeId, ISetImmutable<NodeId>> parents, NodeId nextNodeId)
        {
            this.Nodes = nodes;
            this.Children = children;
            this.Parents = parents;
            _nextNodeId = nextNodeId;
        }
    }
}
