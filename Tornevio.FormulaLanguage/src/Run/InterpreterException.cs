/*
 * Defines the exceptions the formula interpreter raises at run time, all derived from
 * InterpreterException so that one handler can catch any of them. Most constructors format a
 * message and pass it through Lexer.ErrorAddLocation together with a source location and file
 * name. They take these either from a syntax-tree Leaf or from explicit arguments.
 * ComputationTooLongException reports only the operation limit, with no location.
 */
using System;
using Tornevio.FormulaLanguage.Tree;
using Tornevio.FormulaLanguage.Parse;

namespace Tornevio.FormulaLanguage.Run
{
    public class InterpreterException : Exception
    {
        public InterpreterException() { }
        public InterpreterException(string message) : base(message) { }
    }

    public class UnitializedVariableException : InterpreterException
    {
        /// <summary>
        /// leaf.Value supplies the variable name quoted in the message, and the leaf's Location and
        /// FileName place the error.
        /// </summary>
        public UnitializedVariableException(Leaf leaf) 
            : base(Lexer.ErrorAddLocation(String.Format("Variable \"{0}\" is used before being initialized", leaf.Value), leaf.Location, leaf.FileName)) { }
    }

    public class InvalidTypeException : InterpreterException
    {
        /// <summary>
        /// Type.Name gives the short name without namespace, so a message reads, for example,
        /// "expected Double but received String".
        /// </summary>
        public InvalidTypeException(String identifier, Type expectedType, Type receivedType, Leaf leaf)
            : base(Lexer.ErrorAddLocation(String.Format("Invalid type for \"{0}\": expected {1} but received {2}",
                identifier, expectedType.Name, receivedType.Name), leaf.Location, leaf.FileName)) { }
    }

    public class ComputationTooLongException : InterpreterException
    {
        /// <summary>
        /// With a limit of 1000 the message is "Exceeded the limit of 1000 operations".
        /// </summary>
        public ComputationTooLongException(int maxNbOperations)
            : base(String.Format("Exceeded the limit of {0} operations", maxNbOperations)) { }
    }

    public class UserErrorException : InterpreterException
    {
        public UserErrorException(String message, LexLocation location, string fileName) : base(Lexer.ErrorAddLocation(message, location, fileName)) { }
    }

    public class ProcedureNotFoundException : InterpreterException
    {
        public ProcedureNotFoundException(string procedure, LexLocation location, string path) :
            base(Lexer.ErrorAddLocation(string.Format("Procedure {0} not found", procedure), location, path))
        { }
    }

    public class FailedToLoadFileException : InterpreterException
    {
        public FailedToLoadFileException(String filename, LexLocation location, String path) :
        base(Lexer.ErrorAddLocation(String.Format("Failed to load file {0}", filename), location, path))
        { }
    }


    public class NotAFunctionException : InterpreterException
    {
        public NotAFunctionException(string functionName, Leaf leaf) :
            base(Lexer.ErrorAddLocation(string.Format("Procedure {0} is not a function", functionName), leaf.Location, leaf.FileName))
        { }
    }

}
