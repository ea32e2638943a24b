using System;
using System.Numerics;

namespace HighMath
{
    public static class General
    {
        #region Factorials

        /// <summary>
        /// Recurses down to 0, which returns 1, so the result is number! for non-negative inputs.
        /// </summary>
        public static BigInteger Factorial(this int number)
        {
            if (number == 0)
                return 1;
            else
                return number * Factorial(number - 1);
        }
        public static double FactorialReciprical(this int number)
        {
            return FactorialReciprical(number, 1);
        }
        /// <summary>
        /// Divides the coefficient by number, then number-1, down to 2, giving coefficient/number!.
        /// Example: 4 with coefficient 1 gives 1/4/3/2 = 1/24. Inputs 0 and 1 return the
        /// coefficient unchanged, and negatives throw.
        /// </summary>
        public static double FactorialReciprical(this int number, double coeffecient)
        {
            if (number < 0)
                throw new InvalidOperationException("Number needs to be greater than or equal to zero.");
            if (number <= 1)
                return coeffecient;
            else
                return FactorialReciprical(number - 1, coeffecient / number);
        }

        public static BigInteger Factorial(this short number)
        {
            return Factorial((int)number);
        }
        public static double FactorialReciprical(this short number)
        {
            return FactorialReciprical((int)number);
        }

        //We could throw in others, but they probably aren't necessary for our purposes.

        #endregion
    }
}
