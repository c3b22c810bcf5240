using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tornevio.FormulaLanguage.Analysis;
using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Tree;
using Xunit;

public class AnalysisTests
{
    static Flowchart<ITree> Chart(string source)
    {
        return Parser.ParseString(source).ToFlowchart(false).AddEvaluationNodes();
    }

    static string Uses(string source, Func<string, Flowchart<ITree>> procedures = null)
    {
        return string.Join(" ", Chart(source).GetVariableUses(procedures).Select(u => u.Identifier + ":" + u.InitializationOn).OrderBy(s => s));
    }

    static string Assignments(string source, Func<string, Flowchart<ITree>> procedures = null)
    {
        return string.Join(" ", Chart(source).GetVariableAssignments(procedures)
            .Select(a => a.Identifier + a.Location.StartColumn + ":" + a.ConsumedOn).OrderBy(s => s));
    }

    [Fact]
    public void VariablesReadBeforeTheyAreAssigned()
    {
        Assert.Equal("c:NoPath x:SomePaths", Uses("if (c) { x = 1; } y = x;"));
        Assert.Equal("c:NoPath x:AllPaths", Uses("if (c) { x = 1; } else { x = 2; } y = x;"));
        Assert.Equal("c:NoPath x:AllPaths", Uses("x = 1; if (c) { } y = x;"));
        Assert.Equal("x:NoPath", Uses("if (false) { x = 1; } y = x;"));
        Assert.Equal("c:NoPath x:SomePaths", Uses("while (c) { x = 1; } y = x;"));
        Assert.Equal("x:AllPaths x:AllPaths x:AllPaths", Uses("x = 0; while (x < 3) { x = x + 1; } y = x;"));
        Assert.Equal("c:NoPath k:AllPaths", Uses("k = 5; while (c) { } y = k;"));
    }

    [Fact]
    public void AssignmentsWhoseValueIsNotUsed()
    {
        Assert.Equal("x1:NoPath x8:AllPaths y15:NoPath", Assignments("x = 1; x = 2; y = x;"));
        Assert.Equal("x1:SomePaths x17:AllPaths y26:NoPath", Assignments("x = 1; if (c) { x = 2; } y = x;"));
        Assert.Equal("x1:AllPaths x24:AllPaths y37:NoPath", Assignments("x = 0; while (x < 3) { x = x + 1; } y = x;"));
        Assert.Equal("k1:AllPaths y22:NoPath", Assignments("k = 5; while (c) { } y = k;"));
        Assert.Equal("x16:AllPaths y23:NoPath", Assignments("while (true) { x = 1; y = x; }"));
    }

    [Fact]
    public void AnalysesFollowCalledProcedures()
    {
        var procedures = new Dictionary<string, Flowchart<ITree>> { { "init", Chart("x = 1;") }, { "maybe", Chart("if (c) { x = 1; }") }, { "reads", Chart("z = x;") } };
        Func<string, Flowchart<ITree>> get = name => procedures[name];
        Assert.Equal("x:AllPaths", Uses("call(\"init\"); y = x;", get));
        Assert.Equal("c:NoPath x:SomePaths", Uses("call(\"maybe\"); y = x;", get));
        Assert.Equal("x1:AllPaths z1:NoPath", Assignments("x = 2; call(\"reads\");", get));
        Assert.Equal("x1:AllPaths x1:NoPath y22:NoPath", Assignments("x = 2; call(\"init\"); y = x;", get));
    }

    [Fact]
    public void BuildsAndEditsFlowcharts()
    {
        var always = Parser.ParseString("if (c || !c) { x = 1; } else { x = 2; } while (false) { y = 1; }").ToFlowchart(false);
        Assert.True(always.IsCoherent());
        Assert.Equal(new[] { "x = 1; " }, always.Nodes.Values.Select(n => n.ToString()));
        var inner = Parser.ParseString("if (c) { if (true) { x = 1; } } else { x = 2; }").ToFlowchart(false);
        Assert.Equal(new[] { "x = 1; ", "x = 2; " }, inner.Children[inner.Children[NodeId.StartNode][0]].Select(i => inner.Nodes[i].ToString()));

        var loop = Parser.ParseString("while (c) { x = 1; if (d) { break; } continue; }").ToFlowchart(false);
        Assert.True(loop.IsCoherent());
        Assert.Equal(3, loop.Nodes.Count);
        Assert.Equal(2, Parser.ParseString("while (c) { x = 1; }").ToFlowchart(true).TopologicalSort().Count());

        var chart = Flowchart<string>.Empty;
        var a = chart.AddNode("a"); chart = a.Item1;
        var b = chart.AddNode("b"); chart = b.Item1;
        var c = chart.AddNode("c"); chart = c.Item1;
        chart = chart.AddEdge(NodeId.StartNode, a.Item2).AddEdge(a.Item2, b.Item2).AddEdge(a.Item2, c.Item2)
            .AddEdge(b.Item2, c.Item2).AddEdge(c.Item2, NodeId.EndNode);
        Assert.True(chart.IsCoherent());
        Assert.Equal("a b c", string.Join(" ", chart.TopologicalSort().Select(i => chart.Nodes[i])));
        var duplicated = chart.DuplicateSharedTarget(c.Item2, b.Item2);
        Assert.Equal(4, duplicated.Nodes.Count);
        Assert.Single(duplicated.Parents[c.Item2]);
        var replaced = chart.Replace(a.Item2, c.Item2, "ab");
        Assert.True(replaced.IsCoherent());
        Assert.Equal(new[] { "ab", "c" }, replaced.TopologicalSort().Select(i => replaced.Nodes[i]));
        Assert.Throws<Exception>(() => chart.Replace(a.Item2, b.Item2, "x"));
        var removed = chart.RemoveEdge(a.Item2, c.Item2).RemoveNode(b.Item2);
        Assert.Empty(removed.Children[a.Item2]);
        Assert.Empty(removed.Parents[c.Item2]);

        var dot = new StringWriter();
        chart.PrintDotFormat(dot, s => s + "\"");
        Assert.Contains("node0 [label=\"a\\\"\"]", dot.ToString());
        Assert.Contains("node0 -> node2 [label=\"b\"]", dot.ToString());
    }

    [Fact]
    public void ForwardAndBackwardDataflow()
    {
        var chart = Parser.ParseString("a = 1; if (c) { b = 2; } d = 3;").ToFlowchart(false);
        var before = chart.Forward<Node, Counted>((n, node) => new Counted(n.Value + 1), ins => new Counted(ins.Max(i => i.Value)), new Counted(0));
        Assert.Equal(4, before.Values.Max(v => v.Value));
        var after = chart.Backward<Node, Counted>((n, node) => new Counted(n.Value + 1), outs => new Counted(outs.Min(i => i.Value)), new Counted(0));
        Assert.Equal(3, after.Values.Max(v => v.Value));
    }

    struct Counted : IEquatable<Counted>
    {
        public readonly int Value;
        public Counted(int value) { Value = value; }
        public bool Equals(Counted other) { return Value == other.Value; }
    }
}
