using System;
using System.IO;
using Tornevio.FormulaLanguage.Compile;
using Tornevio.FormulaLanguage.Run;
using Xunit;

public class CompiledTests
{
    static readonly string[] Forest =
    {
        "main", "total = 0; i = 1;\nwhile (i <= 5) { if (i % 2 == 0) { i = i + 1; continue; } total = total + call(\"square\"); i = i + 1; }\ncall(\"greet\");\ntotal > 30 ? max(total, 100) : |-total|",
        "square", "i ^ 2",
        "greet", "print \"hello\"; if (total < 0 || !(total >= 0)) { error \"negative\"; }",
        "mixed", "x = start * 2; flag = x > 3 && true; flag ? x : -x",
        "broken", "call(\"nothere\");",
        "misuse", "total = 1; y = call(\"greet\") + 1;",
        "stops", "error \"stop\"; total = 1;",
    };

    [Fact]
    public void GivesTheSameResultsAsTheInterpreter()
    {
        using (var scripts = new Scripts(Forest))
        {
            var loader = new LazyScriptLoader(scripts.Folder);
            var interpreted = new StringWriter();
            var compiled = new StringWriter();
            Assert.Equal(100.0, (double)loader.CreateNewStateInterpreted().Run("main", interpreted).Value);
            Assert.Equal(100.0, (double)loader.CreateNewStateCompiled(false).Run("main", compiled).Value);
            Assert.Equal("hello", compiled.ToString());
            Assert.Equal(interpreted.ToString(), compiled.ToString());
        }
    }

    [Fact]
    public void StateHoldsTheScriptsVariables()
    {
        using (var scripts = new Scripts(Forest))
        {
            var loader = new LazyScriptLoader(scripts.Folder);
            var state = loader.CreateNewStateCompiled(false);
            state["start"] = 2.5;
            Assert.Equal(5.0, (double)state.Run("mixed").Value);
            Assert.True((bool)state["flag"]);
            Assert.False(state.ContainsKey("total"));
            Assert.Throws<InvalidOperationException>(() => state["other"] = 1.0);
            var extra = loader.CreateNewStateCompiled(true);
            extra["other"] = 1.0;
            Assert.Equal(1.0, (double)extra["other"]);
        }
    }

    [Fact]
    public void ErrorsAreTheInterpretersOwn()
    {
        using (var scripts = new Scripts(Forest))
        {
            var state = new LazyScriptLoader(scripts.Folder).CreateNewStateCompiled(false);
            Assert.Throws<ProcedureNotFoundException>(() => state.Run("broken"));
            Assert.Throws<NotAFunctionException>(() => state.Run("misuse"));
            Assert.Throws<UserErrorException>(() => state.Run("stops"));
            Assert.Throws<UnitializedVariableException>(() => state.Run("mixed"));
            state["start"] = true;
            Assert.ThrowsAny<Exception>(() => state.Run("mixed"));
        }
    }
}
