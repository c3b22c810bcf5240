/*
 * Delegate type taking a char array and two ints and returning an int.
 */
namespace Tornevio.FormulaLanguage.Parse {
    public delegate int BlockReader(char[] block, int index, int number);
}
