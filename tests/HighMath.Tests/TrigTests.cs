/*
 * Checks that Trig gives exact values at multiples of 15 degrees in any unit and falls back to a
 * series elsewhere. It also checks the SinSeries and CosSeries term, sum and term-count helpers.
 */
using System;
using Xunit;

namespace HighMath.Tests
{
    public class TrigTests
    {
        #region Sine, cosine and tangent

        [Fact]
        public void ExactAtMultiplesOf15DegreesAndTheSeriesElsewhere()
        {
            Tolerance.SetDefaults();
            // Exact values are compared without a precision, whatever the unit. 50 gradians is 45
            // degrees, 1/24 turn is 15 degrees, and -5π/12 radians is -75 degrees.
            Assert.Equal(.5, Trig.Sin(new Angle(30, AngleUnit.Degree)));
            Assert.Equal(-.5, Trig.Sin(new Angle(210, AngleUnit.Degree)));
            Assert.Equal(Trig.Sin_CosPi4, Trig.Sin(new Angle(50, AngleUnit.Gradian)));
            Assert.Equal(Trig.SinPi12_Cos5Pi12, Trig.Sin(new Angle(1.0 / 24.0, AngleUnit.Turn)));
            Assert.Equal(-Trig.Sin5Pi12_CosPi12, Trig.Sin(new Angle(-5 * Math.PI / 12)));
            Assert.Equal(.5, Trig.Cos(new Angle(Math.PI / 3)));
            Assert.Equal(-1, Trig.Cos(new Angle(180, AngleUnit.Degree)));
            Assert.Equal(1, Trig.Tan(new Angle(45, AngleUnit.Degree)));
            Assert.Equal(double.PositiveInfinity, Trig.Tan(new Angle(.25, AngleUnit.Turn)));

            // Other angles go through the series, so they match Math only to 9 places, or 8 for
            // tangent.
            Assert.Equal(Math.Sin(1), Trig.Sin(new Angle(1.0)), 9);
            Assert.Equal(Math.Sin(-5), Trig.Sin(new Angle(-5.0)), 9);
            Assert.Equal(Math.Cos(100 * Math.PI / 180), Trig.Cos(new Angle(100, AngleUnit.Degree)), 9);
            Assert.Equal(Math.Tan(2), Trig.Tan(new Angle(2.0)), 8);

            // Under the default 1e-9 tolerance, a difference of 1e-11 counts as within and a
            // difference of 1e-9 does not.
            Assert.True(Trig.AreNumbersWithinMaxRound(1, 1 + 1e-11));
            Assert.False(Trig.AreNumbersWithinMaxRound(1, 1 + 1e-9));
        }

        #endregion

        #region Series

        [Fact]
        public void SeriesGiveTermsSumsAndTermCounts()
        {
            Trig.SinSeries sin = new Trig.SinSeries(2);
            Trig.CosSeries cos = new Trig.CosSeries(2);
            // With x = 2, sine term 1 is -x³/3! = -8/6 and cosine term 1 is -x²/2! = -2.
            Assert.Equal(-8.0 / 6.0, sin[1], 15);
            Assert.Equal(-2, cos[1], 15);
            // A count of zero or less sums to 0, and Sum(2) adds terms 0 and 1.
            Assert.Equal(0, sin.Sum(0));
            Assert.Equal(0, cos.Sum(-1));
            Assert.Equal(2 - 8.0 / 6.0, sin.Sum(2), 15);
            // TermsToEstimate returns enough terms for the given error. With an error of 10, one
            // term is enough.
            Assert.Equal(Math.Sin(2), sin.Sum(sin.TermsToEstimate(1e-12)), 12);
            Assert.Equal(Math.Cos(2), cos.Sum(cos.TermsToEstimate(1e-12)), 12);
            Assert.Equal(1, sin.TermsToEstimate(10));

            Trig.SinSeries negative = new Trig.SinSeries(-3);
            // The term count is the same for x and -x.
            Assert.Equal(new Trig.SinSeries(3).TermsToEstimate(1e-9), negative.TermsToEstimate(1e-9));
            Assert.Equal(new Trig.CosSeries(3).TermsToEstimate(1e-9), new Trig.CosSeries(-3).TermsToEstimate(1e-9));
            Assert.Equal(Math.Sin(-3), negative.Sum(negative.TermsToEstimate(1e-9)), 9);
        }

        #endregion
    }
}
