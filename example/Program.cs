using System;
using System.IO;
using Tornevio.FormulaLanguage.Compile;
using Tornevio.FormulaLanguage.Print;

/// <summary>
/// Loads a folder of .fl scripts, prints one of them back as source, then runs it interpreted
/// and compiled and shows what each printed and returned.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: Example.exe FOLDER SCRIPT");
            return 2;
        }
        var loader = new LazyScriptLoader(args[0]);
        try
        {
            Console.WriteLine(loader.Trees[args[1]].Print(true, true));
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
            return 1;
        }
        var ok = Run("interpreted", () => loader.CreateNewStateInterpreted(), args[1]);
        return Run("compiled", () => loader.CreateNewStateCompiled(false), args[1]) && ok ? 0 : 1;
    }

    static bool Run(string kind, Func<IExecutionState> createState, string script)
    {
        var output = new StringWriter();
        try
        {
            var value = createState().Run(script, output);
            Console.WriteLine("{0}: printed \"{1}\", returned {2}", kind, output, value?.ToString() ?? "nothing");
            return true;
        }
        catch (Exception e)
        {
            Console.WriteLine("{0}: printed \"{1}\", error: {2}", kind, output, e.Message);
            return false;
        }
    }
}
