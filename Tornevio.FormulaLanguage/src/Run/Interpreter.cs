/*
 * Runs a parsed formula tree: RunPrivate walks statement nodes and EvalExpr evaluates expression
 * nodes, both reading and writing the one Variables dictionary. A call looks up its name in
 * Extensions first, and otherwise asks Procedures for a tree, which runs recursively with the same
 * variables, writer and counter. The "_result" entry of Variables carries return values.
 * ReturnResult statements and extensions set it, CallFunction reads and removes it,
 * ExecuteProcedure removes it, and the public Run reports whatever is left. One counter is passed
 * by ref through every nested call and bounds the total work of a run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tornevio.FormulaLanguage.Tree;
using Tornevio.FormulaLanguage.Parse;
using ImmutableCollections;

namespace Tornevio.FormulaLanguage.Run;

public class Interpreter
{
    /// <summary>
    /// Shared by every nested procedure run with no scoping, so assignments made by a callee stay
    /// visible to the caller afterwards.
    /// </summary>
    public readonly IDictionary<string, FlVariant> Variables;
    /// <summary>
    /// Receives the procedure name, call location and file name, and returns the tree to execute.
    /// It is invoked on every call that no extension matches, and nothing here caches its result.
    /// </summary>
    public readonly Func<String, LexLocation, string, Node> Procedures;
    /// <summary>
    /// Keyed by the same name used for procedures, including any directory prefix. A null return
    /// means the extension produced no value.
    /// </summary>
    public readonly IMapImmutable<string, Func<LexLocation, string, FlVariant?>> Extensions;
    /// <summary>
    /// Compared against the shared counter before each statement runs.
    /// </summary>
    private readonly int _maxNbOperations;

    /// <summary>
    /// Supplies every dependency explicitly; the default limit is 1,000,000 operations.
    /// </summary>
    public Interpreter(
      IDictionary<string, FlVariant> variables, 
      Func<String, LexLocation, string, Node> procedures, 
      IMapImmutable<string, Func<LexLocation, string, FlVariant?>> extensions, 
      int maxNbOperations = 1000000)
    {
        Variables = variables;
        Procedures = procedures;
        Extensions = extensions;
        _maxNbOperations = maxNbOperations;
    }

    /// <summary>
    /// Same as the full constructor, but with an empty extension map, so every call resolves
    /// through Procedures.
    /// </summary>
    public Interpreter(IDictionary<string, FlVariant> variables, Func<String, LexLocation, string, Node> procedures, int maxNbOperations = 1000000)
    {
        Variables = variables;
        Procedures = procedures;
        Extensions = ImmutableCollections.ImmutableMap<string, Func<LexLocation, string, FlVariant?>>.Empty;
        _maxNbOperations = maxNbOperations;
    }

    /// <summary>
    /// Procedures come from ".fl" files through DefaultProcedureProvider.
    /// </summary>
    public Interpreter(IDictionary<string, FlVariant> variables, int maxNbOperations = 1000000)
    {
        Variables = variables;
        Procedures = DefaultProcedureProvider;
        Extensions = ImmutableCollections.ImmutableMap<string, Func<LexLocation, string, FlVariant?>>.Empty;
        _maxNbOperations = maxNbOperations;
    }

    /// <summary>
    /// Starts with a fresh empty variable dictionary and file-based procedures.
    /// </summary>
    public Interpreter(int maxNbOperations = 1000000)
    {
        Variables = new Dictionary<string, FlVariant>();
        Procedures = DefaultProcedureProvider;
        Extensions = ImmutableCollections.ImmutableMap<string, Func<LexLocation, string, FlVariant?>>.Empty;
        _maxNbOperations = maxNbOperations;
    }

    /// <summary>
    /// Appends ".fl" to the possibly path-prefixed name and parses that file, so "geo/area" loads
    /// "geo/area.fl". Only FileNotFoundException is translated, into FailedToLoadFileException
    /// carrying the call site.
    /// </summary>
    public static Node DefaultProcedureProvider(String s, LexLocation location, string path)
    {
        string filename = s + ".fl";
        try
        {
            return Parser.LoadTree(filename);
        }
        catch (FileNotFoundException)
        {
            throw new FailedToLoadFileException(filename, location, path);
        }
    }

    /// <summary>
    /// The counter starts at zero for each call. The result is read from "_result" without removing
    /// it, and is null when the tree never set it.
    /// </summary>
    public InterpreterResult Run(Node tree, TextWriter tw = null)
    {
        var nbOperations = 0;
        RunPrivate(tree, ref nbOperations, tw);

        var resultValue = Variables.TryGetValue("_result", out var result) ? result : default(FlVariant?);
        return new InterpreterResult(nbOperations, resultValue);
    }

    /// <summary>
    /// Used for nested procedure trees so that they keep the caller's counter, which makes the
    /// limit cover the whole call chain.
    /// </summary>
    private void Run(Node tree, ref int nbOperations, TextWriter tw = null)
    {
        RunPrivate(tree, ref nbOperations, tw);
    }

    /// <summary>
    /// Expression evaluation itself does not advance the counter; only calls count, through the
    /// statements they run and the extensions they invoke.
    /// </summary>
    private FlVariant EvalExpr(ITree obj, ref int nbOperations, TextWriter tw)
    {
        // Leaves are literals, and only double and bool values are accepted.
        if (obj is not Node node)
        {
            var value = ((Leaf) obj).Value;
            return value switch
            {
                double d => d,
                bool b => b,
                _ => throw new Exception(),
            };
        }

        // Operands are converted with FlVariant's explicit conversions to the type each operator
        // needs, and are evaluated left to right. Or and And short-circuit, and Conditional
        // evaluates only the chosen branch.
        return node switch
        {
            // Arithmetic
            {Name: NodeName.Add} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) + (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Sub} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) - (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Mul} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) * (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Mod} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) % (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Div} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) / (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Pow} => Math.Pow((double) EvalExpr(node.Children[0], ref nbOperations, tw), (double) EvalExpr(node.Children[1], ref nbOperations, tw)),
            {Name: NodeName.Conditional} => (bool) EvalExpr(node.Children[0], ref nbOperations, tw) ? EvalExpr(node.Children[1], ref nbOperations, tw) : EvalExpr(node.Children[2], ref nbOperations, tw),
            {Name: NodeName.Atan2} => Math.Atan2((double) EvalExpr(node.Children[0], ref nbOperations, tw), (double) EvalExpr(node.Children[1], ref nbOperations, tw)),
            {Name: NodeName.Min} => Math.Min((double) EvalExpr(node.Children[0], ref nbOperations, tw), (double) EvalExpr(node.Children[1], ref nbOperations, tw)),
            {Name: NodeName.Max} => Math.Max((double) EvalExpr(node.Children[0], ref nbOperations, tw), (double) EvalExpr(node.Children[1], ref nbOperations, tw)),
            {Name: NodeName.MinAbs} => Math2.MinAbs((double) EvalExpr(node.Children[0], ref nbOperations, tw), (double) EvalExpr(node.Children[1], ref nbOperations, tw)),
            {Name: NodeName.MaxAbs} => Math2.MaxAbs((double) EvalExpr(node.Children[0], ref nbOperations, tw), (double) EvalExpr(node.Children[1], ref nbOperations, tw)),
            {Name: NodeName.UnaryMinus} => -(double) EvalExpr(node.Children[0], ref nbOperations, tw),
            {Name: NodeName.Abs} => Math.Abs((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Acos} => Math.Acos((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Asin} => Math.Asin((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Atan} => Math.Atan((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Ceiling} => Math.Ceiling((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Cos} => Math.Cos((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Cosh} => Math.Cosh((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Exp} => Math.Exp((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Floor} => Math.Floor((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Log} => Math.Log((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Log10} => Math.Log10((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Round} => Math.Round((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Sign} => (double) Math.Sign((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Sin} => Math.Sin((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Sinh} => Math.Sinh((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Sqrt} => Math.Sqrt((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Tan} => Math.Tan((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Tanh} => Math.Tanh((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            {Name: NodeName.Truncate} => Math.Truncate((double) EvalExpr(node.Children[0], ref nbOperations, tw)),
            
            // Variables
            {Name: NodeName.Identifier} => GetIdentifierValue(node),
            {Name: NodeName.Call} => CallFunction(node, ref nbOperations, tw),
            
            // Logic
            {Name: NodeName.Not} => !(bool) EvalExpr(node.Children[0], ref nbOperations, tw),
            {Name: NodeName.Or} => (bool) EvalExpr(node.Children[0], ref nbOperations, tw) || (bool) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.And} => (bool) EvalExpr(node.Children[0], ref nbOperations, tw) && (bool) EvalExpr(node.Children[1], ref nbOperations, tw),
            
            // Comparison
            {Name: NodeName.Lt} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) < (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Gt} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) > (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Le} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) <= (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Ge} => (double) EvalExpr(node.Children[0], ref nbOperations, tw) >= (double) EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Eq} => EvalExpr(node.Children[0], ref nbOperations, tw) == EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Neq} => EvalExpr(node.Children[0], ref nbOperations, tw) != EvalExpr(node.Children[1], ref nbOperations, tw),
            {Name: NodeName.Error} => throw new UserErrorException((string) ((Leaf) node.Children[0]).Value, ((Leaf) node.Children[0]).Location, ((Leaf) node.Children[0]).FileName),
            _ => throw new Exception(),
        };
    }

    /// <summary>
    /// Reading a name that was never assigned raises UnitializedVariableException for that leaf.
    /// </summary>
    private FlVariant GetIdentifierValue(Node node)
    {
        var leaf = (Leaf) node.Children[0];
        return Variables.TryGetValue((string) leaf.Value, out var value) ? value : throw new UnitializedVariableException(leaf);
    }

    /// <summary>
    /// Builds the callee name from the first child. An optional second child is joined in front of
    /// it as a directory with Path.Combine, so a prefix "geo" and a name "area" give "geo/area",
    /// using the platform separator.
    /// </summary>
    private void ExecuteCommon(Node node, ref int nbOperations, TextWriter tw)
    {
        var leaf = ((Leaf) node.Children[0]);
        var name = (string) leaf.Value;
        if (node.Children.Count > 1)
        {
            name = Path.Combine(node.Children[1].AsString(), name);
        }

        // Extensions take priority over procedures of the same name.
        if (Extensions.TryGetValue(name, out var value))
        {
            // An extension counts as one operation but skips the limit check here; the next
            // statement's check enforces it.
            nbOperations++;
            var extensionRet = value(leaf.Location, leaf.FileName);
            // A null return leaves "_result" exactly as it was.
            if (extensionRet != null)
            {
                Variables["_result"] = (FlVariant) extensionRet;
            }
            else
            {
                // do nothing
                // nothing should be set to _result
            }
        }
        else
        {
            // The loaded tree runs against the same variables, counter and writer, so its prints
            // and assignments take effect in this run.
            Run(Procedures(name, leaf.Location, leaf.FileName), ref nbOperations, tw);
        }
    }


    /// <summary>
    /// A call used as a statement discards any value, so a later read of "_result" does not pick it
    /// up.
    /// </summary>
    private void ExecuteProcedure(Node node, ref int nbOperations, TextWriter tw)
    {
        ExecuteCommon(node, ref nbOperations, tw);
        Variables.Remove("_result");
    }

    /// <summary>
    /// A function must leave "_result" set. Removing it after the read means the next call starts
    /// without a value.
    /// </summary>
    private FlVariant CallFunction(Node node, ref int nbOperations, TextWriter tw)
    {
        ExecuteCommon(node, ref nbOperations, tw);
        if (!Variables.TryGetValue("_result", out var value))
        {
            throw new NotAFunctionException(node.AsIdentifier(), (Leaf) node.Children[0]);
        }

        Variables.Remove("_result");
        return value;
    }

    /// <summary>
    /// Break and Continue unwind nested RunPrivate frames up to the nearest While, which is the
    /// only place that catches them. One raised outside any loop propagates out of Run.
    /// </summary>
    private class Break : Exception
    {
        // Nothing special
    }

    private class Continue : Exception
    {
        // Nothing special
    }

    /// <summary>
    /// The post-increment check lets exactly the limit number of statements run. With a limit of 3,
    /// the counter reads 0, 1 and 2 for the first three statements, and the fourth sees 3 and
    /// throws. List nodes count too.
    /// </summary>
    private void RunPrivate(Node tree, ref int nbOperations, TextWriter tw)
    {
        // Limit check
        if (nbOperations++ >= _maxNbOperations)
        {
            throw new ComputationTooLongException(_maxNbOperations);
        }

        switch (tree.Name)
        {
            case NodeName.List:
                // Each child of a list must itself be a statement Node.
                foreach (var child in tree.Children)
                {
                    RunPrivate((Node) child, ref nbOperations, tw);
                }

                break;

            case NodeName.Break:
                throw new Break();

            case NodeName.Continue:
                throw new Continue();

            case NodeName.If:
                if ((bool) EvalExpr(tree.Children[0], ref nbOperations, tw))
                {
                    RunPrivate((Node) tree.Children[1], ref nbOperations, tw);
                }

                break;

            case NodeName.IfElse:
                if ((bool) EvalExpr(tree.Children[0], ref nbOperations, tw))
                {
                    RunPrivate((Node) tree.Children[1], ref nbOperations, tw);
                }
                else
                {
                    RunPrivate((Node) tree.Children[2], ref nbOperations, tw);
                }

                break;

            // The condition is evaluated again before every iteration. Each iteration runs the
            // body statement, which advances the counter, so an endless loop eventually hits the
            // limit.
            case NodeName.While:
                while (true)
                {
                    if (!(bool) EvalExpr(tree.Children[0], ref nbOperations, tw))
                    {
                        break;
                    }

                    try
                    {
                        RunPrivate((Node) tree.Children[1], ref nbOperations, tw);
                    }
                    catch (Break)
                    {
                        // Leaves only this loop; any enclosing loop keeps running.
                        break;
                    }
                    catch (Continue)
                    {
                        // nothing to do
                    }
                }

                break;

            case NodeName.Assign:
                // Creates the variable or overwrites it; the name comes from the first child.
                Variables[tree.Children[0].AsString()] = EvalExpr(tree.Children[1], ref nbOperations, tw);
                break;

            case NodeName.ReturnResult:
                // This does not stop execution, so later statements still run and may overwrite
                // the value.
                Variables["_result"] = EvalExpr(tree.Children[0], ref nbOperations, tw);
                break;

            case NodeName.Error:
            {
                var leaf = ((Leaf) tree.Children[0]);
                throw new UserErrorException((string) leaf.Value, leaf.Location, leaf.FileName);
            }

            case NodeName.Call:
                ExecuteProcedure(tree, ref nbOperations, tw);
                break;

            case NodeName.Print:
                // Returning here has the same effect as break, because nothing follows the switch.
                if (tw == null) return;
                // Flushes after every print so output appears immediately.
                tw.Write(tree.AsIdentifier());
                tw.Flush();
                break;

            default:
            {
                throw new Exception();
            }
        }
    }
}
