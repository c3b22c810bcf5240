/*
 * Holds one value boxed as object; IsLeft and IsRight test its runtime type, and Left and Right
 * cast it back.
 */
namespace Tornevio.FormulaLanguage
{
    public struct Either<TL, TR>
    {
        private readonly object _value;
        public bool IsLeft() { return _value is TL; }
        public bool IsRight() { return _value is TR; }
        public Either(TL value) { _value = value; }
        public Either(TR value) { _value = value; }
        public TL Left { get { return (TL)_value; } }
        public TR Right { get { return (TR)_value; } }
    }

}
