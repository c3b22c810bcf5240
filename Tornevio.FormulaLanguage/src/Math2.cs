/*
 * Exposes the System.Math functions over FlVariant values, so formula code can work on the
 * language's own variant type. Each wrapper hands its arguments straight to System.Math. It relies
 * on FlVariant converting implicitly to a numeric type that some System.Math overload accepts, and
 * on the result converting back to FlVariant. MinAbs and MaxAbs choose between two arguments by
 * magnitude, but return the chosen argument itself, sign included.
 */
using FlVariant = Tornevio.FormulaLanguage.Run.FlVariant;

namespace Tornevio.FormulaLanguage
{
    public class Math2
    {
        public static FlVariant Abs(FlVariant x)        { return System.Math.Abs              (x); }
        public static FlVariant Acos(FlVariant x)       { return System.Math.Acos             (x); }
        public static FlVariant Asin(FlVariant x)       { return System.Math.Asin             (x); }
        public static FlVariant Atan(FlVariant x)       { return System.Math.Atan             (x); }
        public static FlVariant Ceiling(FlVariant x)    { return System.Math.Ceiling          (x); }
        public static FlVariant Cos(FlVariant x)        { return System.Math.Cos              (x); }
        public static FlVariant Cosh(FlVariant x)       { return System.Math.Cosh             (x); }
        public static FlVariant Exp(FlVariant x)        { return System.Math.Exp              (x); }
        public static FlVariant Floor(FlVariant x)      { return System.Math.Floor            (x); }
        public static FlVariant Log(FlVariant x)        { return System.Math.Log              (x); }
        public static FlVariant Log10(FlVariant x)      { return System.Math.Log10            (x); }
        /// <summary>
        /// With no rounding mode given, System.Math.Round sends midpoints to the nearest even
        /// value, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static FlVariant Round(FlVariant x)      { return System.Math.Round            (x); }
        /// <summary>
        /// System.Math.Sign yields -1, 0 or 1, which is converted back to FlVariant.
        /// </summary>
        public static FlVariant Sign(FlVariant x)       { return System.Math.Sign             (x); }
        public static FlVariant Sin(FlVariant x)        { return System.Math.Sin              (x); }
        public static FlVariant Sinh(FlVariant x)       { return System.Math.Sinh             (x); }
        public static FlVariant Sqrt(FlVariant x)       { return System.Math.Sqrt             (x); }
        public static FlVariant Tan(FlVariant x)        { return System.Math.Tan              (x); }
        public static FlVariant Tanh(FlVariant x)       { return System.Math.Tanh             (x); }
        public static FlVariant Truncate(FlVariant x)   { return System.Math.Truncate         (x); }
        public static FlVariant Pow(FlVariant x, FlVariant y)      { return System.Math.Pow           (x,y); }
        /// <summary>
        /// The order is y then x, as in System.Math.Atan2, so Atan2(1, 0) is about 1.5708, the
        /// angle straight up.
        /// </summary>
        public static FlVariant Atan2(FlVariant y, FlVariant x)    { return System.Math.Atan2         (y,x); }
        public static FlVariant Max(FlVariant x, FlVariant y)      { return System.Math.Max           (x,y); }
        public static FlVariant Min(FlVariant x, FlVariant y)      { return System.Math.Min           (x,y); }
        /// <summary>
        /// The sign of the result comes from the chosen argument. MinAbs(-2, 3) returns -2, and on
        /// a tie a wins, so MinAbs(-3, 3) returns -3.
        /// </summary>
        public static FlVariant MinAbs(FlVariant a, FlVariant b)   { return Abs(a) <= Abs(b) ? a : b; }
        /// <summary>
        /// The tie also goes to a, so MaxAbs(-3, 3) returns -3, and MaxAbs(2, -5) returns -5.
        /// </summary>
        public static FlVariant MaxAbs(FlVariant a, FlVariant b)   { return Abs(a) >= Abs(b) ? a : b; }
    }
}
