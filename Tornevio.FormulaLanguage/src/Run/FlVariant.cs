/*
 * Holds a formula-language runtime value that is either a double or a boolean, storing both in one
 * double field with a flag that says which. Implicit conversions from double and bool create
 * values. Casts back check the flag and throw when the kind does not match, so arithmetic and
 * ordering operators work only on numbers, and &, |, ! and the true/false operators work only on
 * booleans. Binary serialization writes one entry named after the kind, and the deserializing
 * constructor reads it back.
 */
using System;
using System.Runtime.Serialization;

namespace Tornevio.FormulaLanguage.Run
{
    [Serializable]
    public struct FlVariant : ISerializable
    {
        /// <summary>
        /// Holds the numeric value, or 1 for true and 0 for false when _isBool is set.
        /// </summary>
        private readonly double _value;
        private readonly bool _isBool;
        private FlVariant(double value)
        {
            _value = value;
            _isBool = false;
        }
        private FlVariant(bool value)
        {
            _value = value ? 1 : 0;
            _isBool = true;
        }

        public bool IsDouble { get { return !_isBool; } }
        public bool IsBool { get { return _isBool; } }

        public override string ToString()
        {
            // A boolean prints through operator true as "true" or "false"; a double uses the
            // current culture's default formatting.
            return IsDouble ? _value.ToString() : (this ? "true" : "false");
        }

        public FlVariant(SerializationInfo info, StreamingContext context)
        {
            // If the "double" entry is missing, GetValue throws SerializationException, and the
            // catch reads the "bool" entry instead; if neither entry is present, the second
            // exception escapes.
            try
            {
                _isBool = false;
                _value = (double) info.GetValue("double", typeof (double));
            }
            catch (SerializationException)
            {
                _isBool = true;
                _value = (bool) info.GetValue("bool", typeof (bool)) ? 1 : 0;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (IsBool)
            {
                info.AddValue("bool", (bool) this);
            }
            else
            {
                info.AddValue("double", (double) this);
            }
        }

        public static bool operator ==(FlVariant left, FlVariant right)
        {

            // Equality is defined only between values of the same kind, so comparing a double with
            // a boolean throws instead of returning false. Numeric equality follows double rules,
            // so NaN == NaN is false.
            if (left._isBool != right._isBool) throw new Exception("Comparing apples and oranges !");
            return left._value == right._value;
        }

        public static bool operator !=(FlVariant left, FlVariant right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Each arithmetic operator casts both operands through the double conversion, which throws
        /// for booleans, and the double result converts back implicitly.
        /// </summary>
        public static FlVariant operator +(FlVariant left, FlVariant right)
        {
            return (double) left + (double) right;
        }

        public static FlVariant operator -(FlVariant left, FlVariant right)
        {
            return (double) left - (double) right;
        }

        public static FlVariant operator *(FlVariant left, FlVariant right)
        {
            return (double) left * (double) right;
        }

        public static FlVariant operator /(FlVariant left, FlVariant right)
        {
            // Division follows IEEE rules rather than throwing: 1 / 0 gives positive infinity and
            // 0 / 0 gives NaN.
            return (double) left / (double) right;
        }
        public static FlVariant operator %(FlVariant left, FlVariant right)
        {
            return (double)left % (double)right;
        }
        public static FlVariant operator -(FlVariant me)
        {
            return -(double) me;
        }
        public static bool operator <(FlVariant left, FlVariant right)
        {
            return (double)left < (double)right;
        }
        public static bool operator >(FlVariant left, FlVariant right)
        {
            return (double)left > (double)right;
        }
        public static bool operator <=(FlVariant left, FlVariant right)
        {
            return (double)left <= (double)right;
        }
        public static bool operator >=(FlVariant left, FlVariant right)
        {
            return (double) left >= (double) right;
        }
        /// <summary>
        /// Both operands are evaluated and cast to bool, and the cast throws for numbers. Because
        /// this returns FlVariant and true/false operators exist, &amp;&amp; and || also work on
        /// this type and short-circuit.
        /// </summary>
        public static FlVariant operator &(FlVariant left, FlVariant right)
        {
            return (bool) left & (bool) right;
        }
        public static FlVariant operator |(FlVariant left, FlVariant right)
        {
            return (bool)left | (bool)right;
        }
        public static bool operator !(FlVariant me)
        {
            return !(bool) me;
        }
        public static explicit operator bool(FlVariant v)
        {
            if (!v._isBool) 
                throw new Exception();
            // Booleans are stored as exactly 1 or 0, so comparing with 1 recovers the flag.
            return v._value == 1;
        }

        public static implicit operator double(FlVariant v)
        {
            if (v._isBool)
                throw new Exception(); 
            return v._value;
        }
        public static explicit operator int(FlVariant v)
        {
            if (v._isBool)
                throw new Exception();
            // Truncation must lose nothing: 3.0 gives 3, while 3.5 truncates to 3, differs from
            // the stored value and throws.
            int value = (int) v._value;
            if (value != v._value)
                throw new Exception();
            return value;
        }

        public static implicit operator FlVariant(double v)
        {
            return new FlVariant(v);
        }

        public static implicit operator FlVariant(bool v)
        {
            return new FlVariant(v);
        }

        /// <summary>
        /// Lets a value serve directly as an if, ternary or &amp;&amp;/|| condition; a numeric
        /// value throws through the bool cast.
        /// </summary>
        public static bool operator true(FlVariant me)
        {
            return (bool) me;
        }

        public static bool operator false(FlVariant me)
        {
            return !(bool) me;
        }
    }
}
