/*
 * Names the five arithmetic operations, numbered from zero upward.
 */
namespace HighMath
{
    public enum ArithmeticOperator
    {
        Add = 0,
        Subtract = 1,
        Multiply = 2,
        Divide = 3,
        Exponent = 4,
    }
}
