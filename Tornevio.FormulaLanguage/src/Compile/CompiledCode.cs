/*
 * Turns a set of named formula trees into C# source, compiles it in memory into a single class,
 * and keeps reflection handles to that class's methods and fields. The constructor writes the
 * source through Compile into a memory stream and compiles it against the assembly that defines
 * FlVariant. It then maps each tree key to its generated method and each variable name to its
 * generated field. GetMethodNames and GetFieldNames run once inside Compile and again in the
 * constructor. Both number items in enumeration order, so the forest must enumerate in the same
 * order on every pass for the names to match.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Reflection;
using System.IO;
using Microsoft.CSharp;

using Tornevio.FormulaLanguage.Tree;
using Tornevio.FormulaLanguage.Run;
using Tornevio.FormulaLanguage.Print;

namespace Tornevio.FormulaLanguage.Compile
{
    public class CompiledCode
    {
        readonly Type _resultType;
        readonly Dictionary<string, MethodInfo> _methods;
        readonly Dictionary<string, FieldInfo> _fields;

        public CompiledCode(IEnumerable<KeyValuePair<string, Node>> forest)
        {
            // Random GUIDs with dashes replaced give unique identifiers. The letter prefix keeps
            // the name valid when a GUID starts with a digit.
            var ns = "n" + Guid.NewGuid().ToString().Replace('-', '_');
            var classN = "c" + Guid.NewGuid().ToString().Replace('-', '_');

            var ms = new MemoryStream();
            var sw = new StreamWriter(ms);
            Compile(forest, ns, classN, sw);
            sw.Flush();
            // Flushing and rewinding lets the reader see the whole generated source from its
            // start; buffered text would otherwise be missing.
            ms.Position = 0;

            var compiler = new CSharpCodeProvider();
            var param = new CompilerParameters
            {
                GenerateExecutable = false,
                GenerateInMemory = true
            };
            // The generated code uses FlVariant and the Run namespace, so it must reference their
            // assembly.
            param.ReferencedAssemblies.Add(Assembly.GetAssembly(typeof(FlVariant)).Location);
            var results = compiler.CompileAssemblyFromSource(param, new StreamReader(ms).ReadToEnd());

            if (results.Errors.HasErrors)
            {
                // Only the first compiler error is reported; warnings, such as unreachable code
                // after a break or an error, do not stop the compilation.
                throw new Exception(results.Errors.Cast<CompilerError>().First(e => !e.IsWarning).ErrorText);
            }

            _resultType = results.CompiledAssembly.GetType(ns + "." + classN);
            var names = GetMethodNames(forest);
            var fNames = GetFieldNames(forest);
            _methods = new Dictionary<string, MethodInfo>();
            _fields = new Dictionary<string, FieldInfo>();
            foreach (var m in names)
            {
                // Each tree key maps to its generated method, for example the first key to "M0".
                _methods.Add(m.Key, _resultType.GetMethod(m.Value));
            }
            foreach (var f in fNames)
            {
                _fields.Add(f.Key, _resultType.GetField(f.Value));
            }
        }

        /// <summary>
        /// Every instance gets its own ScriptStateCompiled, while the compiled type and the method
        /// and field maps are shared.
        /// </summary>
        public ScriptStateCompiled CreateInstance(bool allowExtraVariables)
        {
            return new ScriptStateCompiled(_resultType, _methods, _fields, allowExtraVariables);
        }

        public static void Compile(IEnumerable<KeyValuePair<string, Node>> forest, string @namespace, string @class, TextWriter tw)
        {
            tw.WriteLine("using System.IO;");
            tw.WriteLine("using System.Collections.Generic;");
            tw.WriteLine("using Tornevio.FormulaLanguage;");
            tw.WriteLine("using Tornevio.FormulaLanguage.Run;");
            tw.WriteLine();

            tw.WriteLine("namespace {0}", @namespace);
            tw.WriteLine("{");
            tw.WriteLine("    public class {0}", @class);
            tw.WriteLine("    {");
            var fieldNames = GetFieldNames(forest);
            foreach (var f in fieldNames.Values)
            {
                // One nullable field is written per variable found in any tree. This gives all
                // methods a single shared set of variables.
                tw.WriteLine("        public FlVariant? {0};", f);
            }
            tw.WriteLine();

            var methodNames = GetMethodNames(forest);
            var count = forest.Count();
            var i = 0;
            foreach (var kv in forest)
            {
                // A tree whose last child is ReturnResult becomes a method returning FlVariant;
                // any other tree becomes void. The doubled braces write one literal brace.
                tw.WriteLine("        public {0} {1}(TextWriter tw) {{", IsFunction(kv.Value) ? "FlVariant" : "void", methodNames[kv.Key]);
                var printer = new PrinterCSharp(tw, methodNames, fieldNames);
                printer.Print(kv.Value);
                tw.WriteLine("        }");
                // Methods are separated by a blank line, with none written after the last one.
                if (++i != count)
                {
                    tw.WriteLine();
                }
            }

            tw.WriteLine("    }");
            tw.WriteLine("}");
        }

        static bool IsFunction(Node node)
        {
            // Last() throws on a node with no children.
            return ((Node)node.Children.Last()).Name == NodeName.ReturnResult;
        }

        static IDictionary<string, string> GetMethodNames(IEnumerable<KeyValuePair<string, Node>> trees)
        {
            var i = 0;
            return trees
                .Select(kv => kv.Key)
                .ToDictionary(path => path, path => "M" + (i++));
        }

        static IDictionary<string, string> GetFieldNames(IEnumerable<KeyValuePair<string, Node>> trees)
        {
            var result = new Dictionary<string, string>();
            var i = 0;

            foreach (var tree in trees.Select(kv => kv.Value))
            {
                GetFieldNames(tree, result, ref i);
            }

            return result;
        }
        
        static void GetFieldNames(ITree tree, IDictionary<string, string> result, ref int i)
        {
            // Leaves that are not Node contain no variables and are skipped.
            var node = tree as Node;
            if (node == null)
            {
                return;
            }

            switch (node.Name)
            {
                case NodeName.Identifier:
                    var name = node.AsIdentifier();
                    if (result.ContainsKey(name))
                    {
                        return;
                    }

                    // Variables are numbered in the order first seen, across all trees. A name
                    // already seen keeps its earlier field.
                    result.Add(name, "V" + (i++));
                    break;
                case NodeName.Assign:
                    // The target of an assignment is read as a string rather than walked, and only
                    // the value child is searched. For "x = y" with both names new, x becomes V0
                    // and y becomes V1.
                    var id = node.Children[0].AsString();
                    if (!result.ContainsKey(id))
                    {
                        result.Add(id, "V" + (i++));
                    }
                    GetFieldNames(node.Children[1], result, ref i);
                    break;
                default:
                    foreach (var child in node.Children)
                    {
                        GetFieldNames(child, result, ref i);
                    }
                    break;
            }
        }
    }
}
