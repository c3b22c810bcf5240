using QUT.Gppg;

namespace Tornevio.FormulaLanguage.Parse
{
    /// <summary>
    /// Where a token or a rule's tokens stand in the source: lines and columns count from 1, and
    /// the end column is the one just past the last character.
    /// </summary>
    public class LexLocation : IMerge<LexLocation>
    {
        public readonly int StartLine;
        public readonly int StartColumn;
        public readonly int EndLine;
        public readonly int EndColumn;

        public LexLocation()
        {
        }

        public LexLocation(int startLine, int startColumn, int endLine, int endColumn)
        {
            StartLine = startLine;
            StartColumn = startColumn;
            EndLine = endLine;
            EndColumn = endColumn;
        }

        public LexLocation Merge(LexLocation last)
        {
            return new LexLocation(StartLine, StartColumn, last.EndLine, last.EndColumn);
        }

        public override string ToString()
        {
            return string.Format("({0},{1})", StartLine, StartColumn);
        }
    }
}
