using System.Linq;
using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Print;
using Tornevio.FormulaLanguage.Tree;
using Xunit;

public class ParseAndPrintTests
{
    const string Source = "`my var` = 1.5e2 + sqrt(16) - -2;\nif (!(`my var` > 3) || true && false) { x = atan2(1, 2); } else if (y == 1) x = 0; else { x = maxabs(-3, 2) % 2 ^ 3 ^ 2; }\nwhile (x < 10) { x = x + 1; if (x > 5) { break; } }\nx > 1 ? min(x, 3) : |x|";

    [Fact]
    public void PrintsOnOneLineAndLaidOutAndParsesBack()
    {
        var tree = Parser.ParseString(Source);
        Assert.Equal("`my var` = 150 + sqrt(16) - -2; ", tree.Print().Split('\n')[0].Substring(0, 32));
        Assert.Equal("x > 1 ? min(x, 3) : |x|", tree.ToString(false));
        var laidOut = tree.Print(true, true);
        Assert.Contains("} else if (y == 1)\n    x = 0;\nelse {\n    x = maxabs(-3, 2)%2^(3^2);\n}", laidOut.Replace("\r", ""));
        Assert.Equal(tree, Parser.ParseString(laidOut));
        Assert.Equal(tree, Parser.ParseString(tree.Print(false, false)));
        var blocks = Parser.ParseString("if (a) { if (b) x = 1; else if (c) x = 2; } else { y = 2; } if (a) { x = 1; } while (a) { x = 1; } if (a) { if (b) x = 1; } else y = 2; z = aaaaaaaaaa + bbbbbbbbbbbb + cccccccccccccc + dddddddddddddd;");
        Assert.Equal("if (a) { if (b) x = 1; else if (c) x = 2; } else { y = 2; } if (a) { x = 1; } while (a) { x = 1; } if (a) { if (b) x = 1; } else y = 2; " +
            "z = aaaaaaaaaa + bbbbbbbbbbbb + cccccccccccccc + dddddddddddddd; ", blocks.Print());
        Assert.Equal(blocks, Parser.ParseString(blocks.Print()));
    }

    [Fact]
    public void BuildsTheTreeShapesTheRestOfTheCodeReads()
    {
        var tree = Parser.ParseString("x = 2 ^ 3 ^ 2 - 1 - 1; print \"a\\\"b\\\\c\"; call(\"p\"); error \"e\"; x");
        Assert.Equal(NodeName.List, tree.Name);
        var assign = (Node)tree.Children[0];
        Assert.Equal("x", assign.Children[0].AsString());
        var sub = (Node)assign.Children[1];
        Assert.Equal(NodeName.Sub, sub.Name);
        Assert.Equal(NodeName.Sub, ((Node)sub.Children[0]).Name);
        var pow = (Node)((Node)sub.Children[0]).Children[0];
        Assert.Equal(new Node(NodeName.Pow, new Leaf(2.0), new Node(NodeName.Pow, new Leaf(3.0), new Leaf(2.0))), pow);
        Assert.Equal("a\"b\\c", ((Node)tree.Children[1]).AsIdentifier());
        Assert.Equal("a\\nb\\", ((Node)Parser.ParseString("print \"a\\\\nb\\\\\";").Children[0]).AsIdentifier());
        Assert.Equal(new[] { NodeName.Assign, NodeName.Print, NodeName.Call, NodeName.Error, NodeName.ReturnResult },
            tree.Children.Select(c => ((Node)c).Name).ToArray());
        Assert.True(Parser.ParseString("1.5").IsSingleConstant());
    }

    [Fact]
    public void SyntaxErrorCarriesItsLocation()
    {
        var e = Assert.Throws<FailedToParseException>(() => Parser.ParseString("x = 1;\n  y = (x;"));
        Assert.Equal(2, e.Location.StartLine);
        Assert.Equal(9, e.Location.StartColumn);
        Assert.Equal("(2,9): Syntax error, unexpected ';'", e.Message);
        Assert.Contains("INVALID_CHARACTER", Assert.Throws<FailedToParseException>(() => Parser.ParseString("x = 1 # 2;")).Message);
        Assert.Throws<FailedToParseException>(() => Parser.ParseString("x = 1; x;"));
    }
}
