using System;
using System.Collections.Generic;
using System.IO;
using ImmutableCollections;
using Tornevio.FormulaLanguage.Compile;
using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Print;
using Tornevio.FormulaLanguage.Run;
using Xunit;

public class InterpreterTests
{
    [Fact]
    public void RunsAScript()
    {
        var tree = Parser.ParseString(@"
            n = 0; i = 0;
            while (true) {
                i = i + 1;
                if (i > 10) { break; }
                if (i % 2 == 0) { continue; } else { n = n + i ^ 2; }
            }
            print ""odd squares"";
            n > 100 ? max(n, |-sqrt(n)|) : 0");
        var output = new StringWriter();
        var interpreter = new Interpreter();
        var result = interpreter.Run(tree, output);
        Assert.Equal(165.0, (double)result.ReturnValue.Value);
        Assert.Equal("odd squares", output.ToString());
        Assert.Equal(11.0, (double)interpreter.Variables["i"]);
    }

    [Fact]
    public void RunsScriptsOfAFolderWithASubfolder()
    {
        using (var scripts = new Scripts("main", "x = call(\"lib/f\") + 1; call(\"lib/p\"); x", "lib/f", "y = call(\"g\"); y * 2", "lib/g", "20", "lib/p", "call(\"q\");", "lib/q", "print \"p\";", ".hidden/lib/h", "1"))
        {
            var forest = Parser.ParseForest(scripts.Folder);
            Assert.Equal(new[] { "lib/f", "lib/g", "lib/p", "lib/q", "main" }, new SortedSet<string>(forest.Keys));
            Assert.Equal(forest.Keys, Parser.ParseForest(scripts.Folder + Path.DirectorySeparatorChar).Keys);
            var output = new StringWriter();
            Assert.Equal(41.0, (double)new LazyScriptLoader(scripts.Folder).CreateNewStateInterpreted().Run("main", output).Value);
            Assert.Equal("p", output.ToString());
            Assert.Equal(41.0, (double)new Interpreter().Run(Parser.LoadTree(scripts["main"])).ReturnValue.Value);
            var inlined = new LazyScriptLoader(scripts.Folder).InlineProcedures("main");
            Assert.DoesNotContain("call(\"lib/", inlined.ToString());
            Assert.Equal(41.0, (double)new Interpreter(new Dictionary<string, FlVariant>(), (s, l, f) => forest[s]).Run(inlined).ReturnValue.Value);
            Assert.DoesNotContain("call", Parser.LoadTree(scripts["main"], true).ToString());
            Assert.Equal("print \"p\"; ", new LazyScriptLoader(scripts.Folder).InlineProcedures("lib/p").Print());
            Assert.Equal(41.0, (double)new Interpreter().Run(Parser.LoadTree(scripts["main"], true)).ReturnValue.Value);
        }
    }

    [Fact]
    public void ErrorTypes()
    {
        Func<string, Exception> run = source => Assert.ThrowsAny<InterpreterException>(() => new Interpreter(50).Run(Parser.ParseString(source)));
        Assert.IsType<UnitializedVariableException>(run("x = y + 1;"));
        Assert.Equal("(1,3): Variable \"y\" is used before being initialized", run("1+y").Message);
        var user = run("if (true) { error \"stop here\"; }");
        Assert.IsType<UserErrorException>(user);
        Assert.Equal("(1,19): stop here", user.Message);
        Assert.IsType<ComputationTooLongException>(run("while (true) { x = 1; }"));
        using (var scripts = new Scripts("main", "x = call(\"p\") + 1;", "p", "print \"no value\";", "missing", "call(\"nothere\");"))
        {
            var state = new LazyScriptLoader(scripts.Folder).CreateNewStateInterpreted();
            Assert.Throws<NotAFunctionException>(() => state.Run("main"));
            Assert.Throws<ProcedureNotFoundException>(() => state.Run("missing"));
            Assert.Throws<FailedToLoadFileException>(() => new Interpreter().Run(Parser.LoadTree(scripts["missing"])));
        }
    }

    [Fact]
    public void CallsAnExtension()
    {
        var calls = 0;
        var extensions = ImmutableMap<string, Func<LexLocation, string, FlVariant?>>.Empty
            .Add("seven", (location, file) => { calls++; return 7.0; })
            .Add("noop", (location, file) => null);
        var interpreter = new Interpreter(new Dictionary<string, FlVariant>(), Interpreter.DefaultProcedureProvider, extensions);
        Assert.Equal(14.0, (double)interpreter.Run(Parser.ParseString("call(\"noop\"); call(\"seven\") * 2")).ReturnValue.Value);
        Assert.Equal(1, calls);
        interpreter.Variables.Clear();
        Assert.Throws<NotAFunctionException>(() => interpreter.Run(Parser.ParseString("x = call(\"noop\");")));
    }
}
