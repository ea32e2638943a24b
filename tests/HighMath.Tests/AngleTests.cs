/*
 * Checks Angle unit conversion through turn ratios and the snapping of amounts that lie near a
 * value, within AngleMaxError. It also checks Fix and FixQuadrant normalisation and how the
 * operators mix units. Each test first resets the per-thread tolerances, because snapping depends
 * on them.
 */
using System;
using Xunit;

namespace HighMath.Tests
{
    public class AngleTests
    {
        #region Units

        [Fact]
        public void ConvertsBetweenUnitsThroughTheTurnAndSnapsWithinTheTolerance()
        {
            Tolerance.SetDefaults();
            // Constructing with only a unit gives one full turn in that unit.
            Assert.Equal(360, new Angle(AngleUnit.Degree).Amount);
            Assert.Equal(2 * Math.PI, new Angle(AngleUnit.Radian).Amount);
            Assert.Equal(1, Angle.TurnRatio(AngleUnit.Turn));
            // 90 degrees is a quarter turn, and a quarter of 400 gradians is 100.
            Assert.Equal(100, new Angle(90, AngleUnit.Degree)[AngleUnit.Gradian].Amount, 12);
            Assert.Equal(Math.PI / 2, new Angle(100, AngleUnit.Gradian).Radians, 15);
            Assert.Equal(AngleUnit.Radian, new Angle(1.0).Unit);

            // .2500000000001 is 1e-13 from .25, inside the default 1e-10, so it snaps. The next
            // two lines show snapping reaching 1/3 and .4 as well. .2501 is 1e-4 away, so it is
            // kept as given.
            Assert.Equal(.25, new Angle(.2500000000001, AngleUnit.Turn)[AngleUnit.Turn].Amount);
            Assert.Equal(1.0 / 3.0, new Angle(1.0 / 3.0 + 1e-12, AngleUnit.Turn)[AngleUnit.Turn].Amount);
            Assert.Equal(.4, new Angle(.4 + 1e-12, AngleUnit.Turn)[AngleUnit.Turn].Amount);
            Assert.Equal(.2501, new Angle(.2501, AngleUnit.Turn)[AngleUnit.Turn].Amount);
        }

        [Fact]
        public void ConvertsANegativeAmountAndSnapsItsNegativeRemainder()
        {
            Tolerance.SetDefaults();
            Assert.Equal(-1.5707963267948966, new Angle(-90, AngleUnit.Degree).Radians, 15);
            // A negative amount snaps to -.25 and keeps its sign.
            Assert.Equal(-.25, new Angle(-.2500000000001, AngleUnit.Turn)[AngleUnit.Turn].Amount);
        }

        #endregion

        #region Normalising

        [Fact]
        public void FixLandsInOneTurnAndFixQuadrantSplitsOffsetAndQuadrant()
        {
            Tolerance.SetDefaults();
            // Fix adds whole turns: -90 + 360 = 270 degrees, and -3.75 + 4 = .25 turn.
            Assert.Equal(270, new Angle(-90, AngleUnit.Degree).Fix().Amount);
            Assert.Equal(.25, new Angle(-3.75, AngleUnit.Turn).Fix().Amount);

            // 450 - 360 = 90 degrees, which is exactly where the second quadrant starts, so the
            // offset is 0.
            Tuple<Angle, AngleQuadrant> q = new Angle(450, AngleUnit.Degree).FixQuadrant();
            Assert.Equal(0, q.Item1.Amount);
            Assert.Equal(AngleQuadrant.TopLeft2, q.Item2);
            Assert.Equal(AngleQuadrant.TopRight1, new Angle(30, AngleUnit.Degree).FixQuadrant().Item2);
            // -160 fixes to 200 degrees, and 200 - 180 = 20 degrees into the third quadrant.
            q = new Angle(-160, AngleUnit.Degree).FixQuadrant();
            Assert.Equal(20, q.Item1.Amount, 12);
            Assert.Equal(AngleQuadrant.BottomLeft3, q.Item2);
            // -.125 turn fixes to .875, and .875 - .75 = .125 into the fourth quadrant.
            q = new Angle(-.125, AngleUnit.Turn).FixQuadrant();
            Assert.Equal(.125, q.Item1.Amount);
            Assert.Equal(AngleQuadrant.BottomRight4, q.Item2);
        }

        #endregion

        #region Operators

        [Fact]
        public void OperatorsKeepTheLeftUnit()
        {
            Tolerance.SetDefaults();
            Angle degrees = new Angle(90, AngleUnit.Degree);
            Angle turn = new Angle(.25, AngleUnit.Turn);

            // The right operand is converted into the left unit: .25 turn = 90 degrees, so the sum
            // is 180 degrees.
            Angle sum = degrees + turn;
            Assert.Equal(AngleUnit.Degree, sum.Unit);
            Assert.Equal(180, sum.Amount);
            // Here the left operand is in turns, so 90 degrees becomes .25 turn and the difference
            // is 0 turns.
            Assert.Equal(0, (turn - degrees).Amount);
            Assert.Equal(AngleUnit.Turn, (turn - degrees).Unit);
            Assert.Equal(270, (degrees * 3).Amount);
            Assert.Equal(45, (degrees / 2).Amount);
            // Angle times Angle gives a plain number in the left unit, 90 * 90 = 8100. Likewise
            // turn / degrees is .25 / .25 = 1.
            Assert.Equal(8100, degrees * turn);
            Assert.Equal(1, turn / degrees);
            // 100 gradians converts to 90 degrees, and 120 mod 90 = 30.
            Assert.Equal(30, (new Angle(120, AngleUnit.Degree) % new Angle(100, AngleUnit.Gradian)).Amount);
            // Comparisons also convert units. .25 turn is 90 degrees, which lies between 80 and
            // 100 and is not greater than 90.
            Assert.True(turn < new Angle(100, AngleUnit.Degree));
            Assert.True(turn > new Angle(80, AngleUnit.Degree));
            Assert.False(turn > degrees);
        }

        #endregion
    }
}
