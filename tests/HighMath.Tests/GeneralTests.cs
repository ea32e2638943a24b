/*
 * Checks BigInteger factorials, including the extension form on short, and FactorialReciprical
 * with and without a numerator, including its exception on negative input.
 */
using System;
using System.Numerics;
using Xunit;

namespace HighMath.Tests
{
    public class GeneralTests
    {
        #region Factorials

        [Fact]
        public void FactorialsAndTheirReciprocals()
        {
            Assert.Equal(new BigInteger(1), General.Factorial(0));
            Assert.Equal(new BigInteger(120), General.Factorial(5));
            Assert.Equal(new BigInteger(720), ((short)6).Factorial());
            // 257! is far beyond double range but stays exact, so the recurrence n! = n·(n-1)!
            // holds.
            Assert.Equal(257 * General.Factorial(256), General.Factorial(257));

            Assert.Equal(1.0 / 24.0, General.FactorialReciprical(4), 15);
            Assert.Equal(1.0 / 720.0, ((short)6).FactorialReciprical(), 15);
            // The second argument is a numerator: 3/24 = .125. Both 0! and 1! are 1, so both of
            // the next calls give 3.
            Assert.Equal(.125, General.FactorialReciprical(4, 3), 15);
            Assert.Equal(3, General.FactorialReciprical(1, 3));
            Assert.Equal(3, General.FactorialReciprical(0, 3));
            Assert.Throws<InvalidOperationException>(() => General.FactorialReciprical(-1));
        }

        #endregion
    }
}
