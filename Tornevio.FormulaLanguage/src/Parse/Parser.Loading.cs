/*
 * Turns formula-language source into Node trees from a string, a single file, or every .fl file
 * under a root directory, each parsed from a stream by a Lexer-fed shift-reduce parse that throws
 * when Parse reports failure. The operator helpers map an operator token's text to a NodeName and
 * build a binary node, while ReturnResult appends to the tree field that Tree exposes. File loads
 * pass the plain parse through Substitution to attach folder and file-name information. When
 * inlining is requested, each procedure name is resolved to a .fl file beside the including file
 * and loaded recursively, sharing one set of used variable names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Tornevio.FormulaLanguage.Run;
using Tornevio.FormulaLanguage.Tree;
using QUT.Gppg;

namespace Tornevio.FormulaLanguage.Parse
{
  public partial class Parser : ShiftReduceParser<ITree, LexLocation>
  {
    protected override string TerminalToString(int terminal)
    {
      // Aliases win first, then a named Tokens member; a terminal without a named member prints as
      // its own number, so the comparison fails and it is shown as a character.
      if (aliasses != null && aliasses.ContainsKey(terminal))
        return aliasses[terminal];
      else if (((Tokens)terminal).ToString() != terminal.ToString(CultureInfo.InvariantCulture))
        return ((Tokens)terminal).ToString();
      else
        return CharToString((char)terminal);
    }

    static string EscapeString(string str)
    {
      // Escapes are read left to right, so the backslash that an escaped backslash leaves is
      // never read as the start of \" or \n. Example: a\\b becomes a\b, while a\b or a trailing \
      // throws with the offending escape as the message.
      int n = str.IndexOf('\\');
      while (n != -1)
      {
        if (n == str.Length - 1)
          throw new Exception(str.Substring(n, 1));
        if (str[n + 1] != '\\' && str[n + 1] != '"' && str[n + 1] != 'n')
          throw new Exception(str.Substring(n, 2));
        var escaped = str[n + 1] == 'n' ? "\r\n" : str.Substring(n + 1, 1);
        str = str.Substring(0, n) + escaped + str.Substring(n + 2);
        // Goes on after the escaped text, so "\\\\" is read as two pairs and not as overlapping
        // ones.
        n = str.IndexOf('\\', n + escaped.Length);
      }
      return str;
    }

    /// <summary>
    /// Casts a to Node, so a non-Node first argument throws; tree is replaced by whatever AddChild
    /// returns, and a itself is what goes back to the caller.
    /// </summary>
    private ITree ReturnResult(NodeName name, ITree a, ITree b)
    {
      var n = (Node)a;
      tree = n.AddChild(new Node(name, b));
      return n;
    }
    
    /// <summary>
    /// b carries the operator token and a and c the operands; any other operator text throws.
    /// </summary>
    static ITree Multiplicative(ITree a, ITree b, ITree c)
    {
      NodeName name;
      switch (b.AsString())
      {
        case "*":
          name = NodeName.Mul;
          break;
        case "/":
          name = NodeName.Div;
          break;
        case "%":
          name = NodeName.Mod;
          break;
        default:
          throw new Exception();
      }
      return new Node(name, a, c);
    }

    static ITree Additive(ITree a, ITree b, ITree c)
    {
      NodeName name;
      switch (b.AsString())
      {
        case "+":
          name = NodeName.Add;
          break;
        case "-":
          name = NodeName.Sub;
          break;
        default:
          throw new Exception();
      }
      return new Node(name, a, c);
    }

    /// <summary>
    /// Matching is on the whole operator string, so "&lt;=" never falls into the "&lt;" case.
    /// </summary>
    static ITree Relational(ITree a, ITree b, ITree c)
    {
      NodeName name;
      switch (b.AsString())
      {
        case "<=":
          name = NodeName.Le;
          break;
        case ">=":
          name = NodeName.Ge;
          break;
        case "<":
          name = NodeName.Lt;
          break;
        case ">":
          name = NodeName.Gt;
          break;
        default:
          throw new Exception();
      }
      return new Node(name, a, c);
    }

    static ITree Equality(ITree a, ITree b, ITree c)
    {
      NodeName name;
      switch (b.AsString())
      {
        case "==":
          name = NodeName.Eq;
          break;
        case "!=":
          name = NodeName.Neq;
          break;
        default:
          throw new Exception();
      }
      return new Node(name, a, c);
    }
    /// <summary>
    /// Starts as an empty List node, so Tree is never null even if nothing is appended.
    /// </summary>
    Node tree = new Node(NodeName.List);

    public Parser(Stream stream)
      : base(null)
    {
      this.Scanner = new Lexer(stream);
    }

    public static Node ParseString(string code)
    {
      var mem = new MemoryStream();
      var writer = new StreamWriter(mem);
      writer.Write(code);
      // Flush pushes the writer's buffered text into the stream and the rewind lets the lexer read
      // from its start; without either, the parse would see no input.
      writer.Flush();
      mem.Position = 0;
      var parser = new Parser(mem);
      if (!parser.Parse())
        throw new Exception();
      return parser.Tree;
    }

    public static IDictionary<string, Node> ParseForest(string root)
    {
      var dictionary = new Dictionary<string, Node>();
      root = Path.GetFullPath(root);
      // The +1 drops the separator after the root, so root C:\f and file C:\f\a\b.fl leave a\b.fl. A
      // root that ends with a separator, such as C:\ or f/, has it counted once.
      int rootLength = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + 1;
      var filenames = GetFilesInVisibleDirectories(root);
      foreach (var filename in filenames)
      {
        var name = filename.Substring(rootLength); // Lose first part of filename such that only the relative path is used from now on.
        // The key is the relative folder joined with the bare name, so a\b.fl gives a\b and a
        // root-level b.fl gives b; a repeated key keeps the file loaded last.
        var key = Path.GetFileNameWithoutExtension(name);
        if (key == null)
          throw new Exception();
        
        var folder = Path.GetDirectoryName(name);
        if (folder == null)
          throw new Exception();

        dictionary[Path.Combine(folder, key)] = LoadTree(root, name);
      }
      return dictionary;
    }

    public static Node LoadTree(string root, string filename)
    {
      // Path info gets the folder relative to root, while the file name attached is the full
      // combined path.
      return (Node)Substitution.AddFileName(Substitution.AddPathInfo(LoadTreePlain(Path.Combine(root, filename)), Path.GetDirectoryName(filename)), Path.Combine(root, filename));
    }
    public static Node LoadTree(string filename)
    {
      // Unlike the root overload, path info here is the absolute folder of the file.
      var fullFilename = Path.GetFullPath(filename);
      var folder = Path.GetDirectoryName(fullFilename);
      return (Node)Substitution.AddFileName(Substitution.AddPathInfo(LoadTreePlain(filename), folder), fullFilename);
    }

    public static Node LoadTree(string path, bool inlineProcedures)
    {
      // One fresh set of used variable names is shared by this file and every procedure inlined
      // beneath it.
      return LoadTree(path, inlineProcedures, new HashSet<string>());
    }

    private static Node LoadTreePlain(string filename)
    {
      // The stream is closed once the parse returns or throws.
      using (var file = File.OpenRead(filename))
      {
        var parser = new Parser(file);
        if (!parser.Parse())
          throw new Exception();
        return parser.Tree;
      }
    }

    private static IEnumerable<string> GetFilesInVisibleDirectories(String path)
    {
      // Hidden directories, and those inside one under the root, are filtered out. The root is
      // appended afterwards, so its own .fl files are included even when the root itself is hidden.
      return Directory.EnumerateDirectories(path, "*", SearchOption.AllDirectories).Select(d => new DirectoryInfo(d))
                      .Where(d =>
                      {
                        // Walks from each directory up through its parents, checking only those
                        // longer than the root path, so the root and anything above it are never
                        // tested.
                        for (var p = d; p.FullName.Length > path.Length; p = p.Parent)
                          if ((p.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                            return false;
                        return true;
                      }).Select(d => d.FullName)
                      .Concat(new[] { path })
                      .SelectMany(d => Directory.EnumerateFiles(d, "*.fl", SearchOption.TopDirectoryOnly));
    }

    private static Node LoadTree(string path, bool inlineProcedures, ICollection<string> usedVarNames)
    {
      var tree = LoadTree(path);
      if (inlineProcedures)
      {
        // The inliner calls back into this overload with inlining on, so inlined procedures are
        // themselves inlined.
        tree = Substitution.InlineProcedures(tree, (s, l, p) => ProcedureInliner(s, l, p, usedVarNames), usedVarNames);
      }
      return tree;
    }

    private static Node ProcedureInliner(string s, LexLocation location, string path, ICollection<string> usedVarNames)
    {
      var filename = s + ".fl";
      var folder = Path.GetDirectoryName(path);
      if (folder != null)
        filename = Path.Combine(folder, filename);
      try
      {
        return LoadTree(filename, true, usedVarNames);
      }
      catch (FileNotFoundException)
      {
        // Only a missing file is rewrapped, with the name looked for, the call's location and the
        // including path; other failures pass through unchanged.
        throw new FailedToLoadFileException(filename, location, path);
      }
    }

    public Node Tree
    {
      get { return tree; }
    }
  }
}
