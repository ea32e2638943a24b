/*
 * Checks that setting the rounding tolerances clamps out-of-range values, and that a zero angle
 * tolerance turns off snapping.
 */
using Xunit;

namespace HighMath.Tests
{
    public class RoundingTests
    {
        #region Tolerances

        [Fact]
        public void TolerancesAreClampedAndDecideTheSnap()
        {
            // A negative tolerance is clamped to 0, and then .2500000000001 is no longer snapped.
            Rounding.AngleMaxError = -1;
            Assert.Equal(0, Rounding.AngleMaxError);
            Assert.Equal(.2500000000001, new Angle(.2500000000001, AngleUnit.Turn)[AngleUnit.Turn].Amount);
            // Zero is clamped up to double.Epsilon.
            Rounding.TrigMaxError = 0;
            Assert.Equal(double.Epsilon, Rounding.TrigMaxError);
        }

        #endregion
    }
}
