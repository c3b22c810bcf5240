/*
 * Holds Interpreter.Run's outcome: the operations counted and any value left in "_result".
 */
namespace Tornevio.FormulaLanguage.Run;

public struct InterpreterResult
{
    public readonly int NbOperations;
    public FlVariant? ReturnValue;

    public InterpreterResult(int nbOperations, FlVariant? returnValue)
    {
        NbOperations = nbOperations;
        ReturnValue = returnValue;
    }
}
