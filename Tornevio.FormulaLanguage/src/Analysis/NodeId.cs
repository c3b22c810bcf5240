/*
 * Identifies a flowchart node by one integer, which alone decides equality, ordering and text
 * form.
 */
namespace Tornevio.FormulaLanguage.Analysis
{
    //Identifies a node (statement) inside a flowchart
    public struct NodeId : System.IComparable<NodeId>
    {
        private readonly int _id;

        /// <summary>
        /// Negative ids keep start and end apart from ordinary ids, which Flowchart counts upward
        /// from zero via Next.
        /// </summary>
        public static NodeId StartNode = new NodeId(-1);
        public static NodeId EndNode = new NodeId(-2);

        public NodeId Next => new NodeId(_id+1);

        public int CompareTo(NodeId other)
        {
            return _id.CompareTo(other._id);
        }
        public static bool operator ==(NodeId left, NodeId right) => left._id == right._id;
        public static bool operator !=(NodeId left, NodeId right) => left._id != right._id;
        public override string ToString() => _id.ToString();

        private NodeId(int id)
        {
            _id = id;
        }
    }
}
