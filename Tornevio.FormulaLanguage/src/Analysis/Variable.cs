/*
 * Two immutable value types pair a variable's identifier and source location with one more field.
 * A use records an InitializationOn value, and an assignment records a ConsumedOn value. Each
 * constructor sets all three readonly fields.
 */
using Tornevio.FormulaLanguage.Parse;
namespace Tornevio.FormulaLanguage.Analysis
{
    public struct VariableUse
    {
        public readonly string Identifier;
        public readonly LexLocation Location;
        public readonly InitializationOn InitializationOn;
        public VariableUse(string identifier, LexLocation location, InitializationOn initializationOn)
        {
            Identifier = identifier;
            InitializationOn = initializationOn;
            Location = location;
        }
    }
    public struct VariableAssignment
    {
        public readonly string Identifier;
        public readonly LexLocation Location;
        public readonly ConsumedOn ConsumedOn;
        public VariableAssignment(string identifier, LexLocation location, ConsumedOn consumedOn)
        {
            Identifier = identifier;
            ConsumedOn = consumedOn;
            Location = location;
        }
    }
}
