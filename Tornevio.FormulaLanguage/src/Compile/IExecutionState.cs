/*
 * A store of FlVariant variables by name that can also run the code at a path.
 */
using System.IO;
using Tornevio.FormulaLanguage.Run;

namespace Tornevio.FormulaLanguage.Compile
{
    public interface IExecutionState : System.Collections.Generic.IDictionary<string, FlVariant>
    {
        FlVariant? Run(string path, TextWriter tw = null);
    }
}
