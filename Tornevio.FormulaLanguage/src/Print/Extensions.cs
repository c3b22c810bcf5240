/*
 * Extension methods that hand a tree to Printer and either return the text or write it to a given
 * TextWriter. The Node overloads take both a new-line flag and a space flag. The ITree overloads
 * take only the space flag.
 */
using System.IO;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Print
{
    public static class Extensions
    {
        public static string Print(this Node tree, bool allowNewLines = false, bool allowSpaces = true)
        {
            return Printer.PrintToString(tree, allowNewLines, allowSpaces);
        }

        public static void Print(this Node tree, TextWriter tw, bool allowNewLines, bool allowSpaces)
        {
            new Printer(tw).Print(tree, allowNewLines, allowSpaces);
        }

        public static string Print(this ITree tree, bool allowSpaces = true)
        {
            return Printer.PrintToString(tree, allowSpaces);
        }

        public static void Print(this ITree tree, TextWriter tw, bool allowSpaces)
        {
            new Printer(tw).Print(tree, allowSpaces);
        }
    }
}
