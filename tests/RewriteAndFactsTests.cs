using System.Collections.Generic;
using System.Linq;
using Tornevio.FormulaLanguage.Analysis;
using Tornevio.FormulaLanguage.Facts;
using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Print;
using Tornevio.FormulaLanguage.Run;
using Tornevio.FormulaLanguage.Tree;
using Xunit;

public class RewriteAndFactsTests
{
    static ITree Expression(string source)
    {
        return ((Node)Parser.ParseString(source).Children.Last()).Children[0];
    }

    static string Cnf(string condition)
    {
        return Expression(condition).ToProposition().ToCnf().ToTree().Print();
    }

    [Fact]
    public void ConjunctiveNormalFormAndSatisfiability()
    {
        Assert.Equal("p && !p", Cnf("p && !p"));
        Assert.False(Expression("p && !p").ToProposition().ToCnf().IsSatisfiable());
        Assert.True(Expression("p || !p").ToProposition().ToCnf().IsSatisfiable());
        Assert.Equal("(a || c) && (b || c)", Cnf("a && b || c"));
        Assert.Equal("(!a || !b) && (!a || !c)", Expression("a && (b || c)").ToProposition().Invert().ToCnf().ToTree().Print());
        Assert.Equal(ConditionValue.AlwaysFalse, Expression("x < 1 && !(x < 1)").AnalyseCondition());
        Assert.Equal(ConditionValue.AlwaysTrue, Expression("c ? p || !p : true").AnalyseCondition());
        Assert.Equal(ConditionValue.Unknown, Expression("(a || b) && (a || !b)").AnalyseCondition());
        var known = Expression("a && b").ToProposition().ToCnf();
        Assert.Equal("true", Expression("a || c").ToProposition().ToCnf().SimplifyCnfKnowing(known).ToTree().Print());
        Assert.Equal("c", Expression("!a || c").ToProposition().ToCnf().SimplifyCnfKnowing(known).ToTree().Print());
        Assert.Equal("!a", Expression("!a || !c && !d").ToProposition().ToCnf()
            .SimplifyCnfKnowing(Expression("(a || b) && (c || d)").ToProposition().ToCnf()).ToTree().Print());
        Assert.Equal("(c || !a) && (d || !b)", Expression("(!a || c) && (!b || d)").ToProposition().ToCnf()
            .SimplifyCnfKnowing(Expression("a || b").ToProposition().ToCnf()).ToTree().Print());
    }

    [Fact]
    public void ImpliedConditionsAreSimplifiedAndEliminated()
    {
        var tree = (Node)Parser.ParseString("if (a && b) if (a) x = 1; else x = 2; else if (a) x = 3; else x = 4;").Children[0];
        Assert.Equal("if (a && b) { if (true) x = 1; else x = 2; } else if (a) x = 3; else x = 4; ", ((Node)tree.SimplifyIfElseConditions()).Print());
        Assert.Equal("if (a && b) x = 1; else if (a) x = 3; else x = 4; ", ((Node)tree.EliminateIfElseConditions()).Print());
        Assert.Equal("if (p) { if (false) x = 1; else x = 2; } else x = 3; ",
            ((Node)Parser.ParseString("if (p) if (!p) x = 1; else x = 2; else x = 3;").Children[0].SimplifyIfElseConditions()).Print());
        Assert.Null(Parser.ParseString("if (a && !a) x = 1;").Children[0].EliminateIfElseConditions());
    }

    [Fact]
    public void RewritesExpressions()
    {
        Assert.Equal("x = z; w = 0; w", Parser.ParseString("x = 0 + y * 0 + (z + 0); w = 0 * 3; w").EliminateZerosFromSums().Print());
        Assert.Equal("x = 2 + b; x*2", Parser.ParseString("x = a + b; x * a").SubstituteVariables(n => n == "a" ? (object)2.0 : null).Print());
        Assert.Equal("a + b + c + d", Expression("a + (b + (c + d))").ApplyTransformation(Substitution.ChangeToNaturalAssociativity)
            .ApplyTransformation(Substitution.ChangeToNaturalAssociativity).Print());
        Assert.Equal("!a ? 3 : b ? 1 : 2", Expression("a ? (b ? 1 : 2) : 3").ApplyTransformation(Substitution.MakeConditionalAsSequence).Print());
        Assert.Equal("a >= b", Expression("a < b").InvertCondition().Print());
        Assert.Equal("c", Expression("!c").InvertCondition().Print());
        Assert.Equal("a = 1; b = 2; c = 3; ", Substitution.MergeStatements(Parser.ParseString("a = 1;"), Parser.ParseString("b = 2; c = 3;")).Print());
    }

    [Fact]
    public void InlinesAProcedureUsedAsAFunction()
    {
        var procedures = new Dictionary<string, Node> { { "f", Parser.ParseString("t = 2; t * 3") }, { "p", Parser.ParseString("z = 5;") } };
        var main = Parser.ParseString("call(\"p\"); y = call(\"f\") + 1; while (call(\"f\") < y) { y = y - 1; } y");
        var inlined = main.InlineProcedures((name, location, file) => procedures[name], new HashSet<string>());
        Assert.Equal("z = 5; t = 2; __f1 = t*3; y = __f1 + 1; t = 2; __f2 = t*3; while (__f2 < y) { y = y - 1; t = 2; __f2 = t*3; } y", inlined.Print());
        Assert.Equal(6.0, (double)new Interpreter().Run(inlined).ReturnValue.Value);
        Assert.Throws<NotAFunctionException>(() => main.InlineProcedures((name, location, file) => procedures["p"], new HashSet<string>()));
    }
}
