using System;
using System.Collections.Generic;
using System.Linq;
using ImmutableCollections;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Analysis
{
	public static class NotUsedValues
	{
		public static IEnumerable<VariableAssignment> GetVariableAssignments(this Flowchart<ITree> flowchart, Func<string, Flowchart<ITree>> getProcedure = null)
		{
			return flowchart.GetVariableAssignments(getProcedure, ImmutableMap<string, bool>.Empty, ImmutableSet<string>.Empty);
		}

		private static IEnumerable<VariableAssignment> GetVariableAssignments(this Flowchart<ITree> flowchart, Func<string, Flowchart<ITree>> getProcedure, IMapImmutable<string, bool> initialUses, ISetImmutable<string> alreadyExplored)
		{
			// Each call node starts with an empty explored set, so each call site follows its
			// callee on its own.
			var uses = DataflowAnalysis.Backward(flowchart, (a, n) => Transfer(a, n, getProcedure, ImmutableSet<string>.Empty), Join, initialUses);

			var result = new List<VariableAssignment>();

			foreach (var c in flowchart.Nodes)
			{
				var nodeId = c.Key;
				var expr = c.Value as Node;
				if (expr != null && (expr.Name.GetClass() == NodeClass.Expression || expr.Name == NodeName.Assign))
				{
					var children = flowchart.Children[nodeId];
					// Uses after the node are the join of its successors. A node without
					// successors gives an empty map, so each assignment there is reported as
					// NoPath.
					result.AddRange(GetExprVariableAssignments(() => Join(children.Select(p => uses[p])), expr, getProcedure, alreadyExplored));
				}
			}
			return result;
		}

		private static IMapImmutable<string, bool> Transfer(IMapImmutable<string, bool> uses, ITree tree, Func<string, Flowchart<ITree>> getProcedure, ISetImmutable<string> alreadyExplored)
		{
			var node = tree as Node;
			if (node == null)
			{
				return uses;
			}
			switch (node.Name)
			{
				case NodeName.Identifier:
					return uses.Set(node.AsIdentifier(), true);
				case NodeName.Call:
					if (getProcedure == null)
					{
						return uses;
					}
					var called = node.AsIdentifier();
					// Add returns the new set and whether the name was new. A procedure already on
					// the set is skipped, which stops endless recursion.
					var explored = alreadyExplored.Add(called);
					if (!explored.Item2)
					{
						return uses;
					}
					alreadyExplored = explored.Item1;
					var procedure = getProcedure(called);
					if (procedure == null)
					{
						return uses;
					}
					var calleeUses = DataflowAnalysis.Backward(procedure, (a, n) => Transfer(a, n, getProcedure, alreadyExplored), Join, uses);
					// The callee ends in the state after the call, so its entry state tells what is
					// read, inside it or after it, before being assigned again.
					return Join(procedure.Children[NodeId.StartNode].Select(p => calleeUses[p]));
				// An assignment ends the life of the value before it.
				case NodeName.Assign:
					return uses.Remove(node.Children[0].AsString()).Item1;
				default:
					return uses;
			}
		}

		/// <summary>
		/// A name is true only if every input map holds it as true. If any input lacks it or holds
		/// false, it becomes false, meaning some paths. An empty input gives an empty map.
		/// </summary>
		private static IMapImmutable<string, bool> Join(IEnumerable<IMapImmutable<string, bool>> uses)
		{
			bool allPaths;
			return uses
				.SelectMany(a => a.Keys)
				.Distinct()
				.Aggregate(
				ImmutableMap<string, bool>.Empty,
				(r, k) => r.Add(k, uses.All(a => a.TryGetValue(k, out allPaths) && allPaths))
			);
		}

		private static IEnumerable<VariableAssignment> GetExprVariableAssignments(Func<IMapImmutable<string, bool>> getOutput, ITree expr, Func<string, Flowchart<ITree>> getProcedure, ISetImmutable<string> alreadyExplored)
		{
			var node = expr as Node;
			if (node == null)
			{
				return new VariableAssignment[0];
			}
			switch (node.Name)
			{
				case NodeName.Call:
					if (getProcedure == null)
					{
						break;
					}
					var called = node.AsIdentifier();
					var explored = alreadyExplored.Add(called);
					if (!explored.Item2)
					{
						break;
					}
					alreadyExplored = explored.Item1;
					var procedure = getProcedure(called);
					if (procedure != null)
					{
						// The callee is analysed starting from the uses that follow the call in
						// the caller.
						return GetVariableAssignments(procedure, getProcedure, getOutput(), alreadyExplored);
					}
					break;
				case NodeName.Assign:
					var id = (Leaf)node.Children[0];
					var name = id.AsString();
					bool allPaths;
					// A name mapped to true gives AllPaths, one mapped to false gives SomePaths,
					// and a missing name gives NoPath.
					return new[] { new VariableAssignment(name, id.Location, getOutput().TryGetValue(name, out allPaths) ? allPaths ? ConsumedOn.AllPaths : ConsumedOn.SomePaths : ConsumedOn.NoPath) };
			}
			return new VariableAssignment[0];
		}
	}
}
