/*
 * Immutable constant node of a formula tree, holding a bool, double or string value plus an
 * optional location and file name. Equality and hashing use only the value. Ordering compares
 * values of the same type directly and otherwise compares type names.
 */
using System;
using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Print;

namespace Tornevio.FormulaLanguage.Tree
{
    public sealed class Leaf : ITree, IComparable<ITree>
    {
        public readonly object Value;
        public readonly LexLocation Location;
        public readonly string FileName;

        public Leaf(object value, LexLocation location = null, string fileName = null)
        {
            Location = location;
            Value = value;
            FileName = fileName;
        }

        /// <summary>
        /// Returns a copy instead of changing this leaf, since every field is readonly.
        /// </summary>
        public Leaf SetFileName(string fileName)
        {
            return new Leaf(Value, Location, fileName);
        }

        public ExpressionType Type
        {
            get
            {
                // Only bool and double map to an expression type; a string value reaches the
                // throw.
                if (Value is bool) return ExpressionType.Boolean;
                if (Value is double) return ExpressionType.Double;
                throw new Exception();
            }
        }

        public OperatorPrecedence Precedence
        {
            get { return OperatorPrecedence.Highest; }
        }

        public ExpressionClass ExpressionClass
        {
            get { return ExpressionClass.Constant; }
        }

        public ExpressionClass ExpressionClassCSharp
        {
            get { return ExpressionClass.Constant; }
        }

        /// <summary>
        /// Orders leaves by value. Against a non-leaf, or between values of different types, it
        /// falls back to comparing the type names, which gives a fixed order between kinds but one
        /// with no meaning.
        /// </summary>
        public int CompareTo(ITree other)
        {
            var leaf = other as Leaf;
            if(leaf == null)
                return string.CompareOrdinal(this.GetType().FullName, other.GetType().FullName);
            return CompareValues(Value, leaf.Value);
        }

        public override bool Equals(object obj)
        {
            if(!(obj is Leaf))
                return false;
            // Location and FileName are ignored here. A leaf holding 1.0 never equals one holding
            // true, because the boxed Equals checks the type.
            return Value.Equals(((Leaf)obj).Value);
        }

        public override int GetHashCode()
        {
            // Mixing in the value's type keeps hashes in step with Equals, and unchecked lets the
            // multiplication wrap on overflow.
            return unchecked((Value.GetHashCode()*397) ^ Value.GetType().GetHashCode());
        }

        private static int CompareValues(object val1, object val2)
        {
            // Example: true against 1.0 compares "System.Boolean" with "System.Double" ordinally,
            // so the result is negative and booleans sort first.
            if (val1.GetType() != val2.GetType())
                return string.CompareOrdinal(val1.GetType().FullName, val2.GetType().FullName);
            if (val1 is double)
                return ((double) val1).CompareTo((double) val2);
            if (val1 is bool)
                return ((bool) val1).CompareTo((bool) val2);
            // string.CompareTo is culture-sensitive, unlike the ordinal type-name fallback above.
            if (val1 is string)
                return ((string) val1).CompareTo((string) val2);
            throw new Exception();
        }

        public override string ToString()
        {
            // A Leaf binds to the ITree overload, so false here turns off spaces, not new lines.
            return this.Print(false);
        }
    }

}
