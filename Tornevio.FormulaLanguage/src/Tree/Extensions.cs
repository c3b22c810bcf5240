/*
 * Reads a leaf's string value; a non-leaf tree makes the cast throw.
 */
namespace Tornevio.FormulaLanguage.Tree
{
    public static class Extensions
    {
        public static string AsString(this ITree tree)
        {
            return (string) ((Leaf) tree).Value;
        }
    }
}
