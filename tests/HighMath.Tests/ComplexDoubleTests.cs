/*
 * Checks ComplexDouble arithmetic, conversions, equality and text form, and its polar form. It
 * also checks logarithms, powers and roots, where an extra integer argument picks the branch.
 */
using System;
using Xunit;

namespace HighMath.Tests
{
    public class ComplexDoubleTests
    {
        /// <summary>
        /// Compares to 12 decimal places, for results that carry rounding from division or
        /// transcendental functions.
        /// </summary>
        private static void AssertNear(double real, double imaginary, ComplexDouble actual)
        {
            Assert.Equal(real, actual.Real, 12);
            Assert.Equal(imaginary, actual.Imaginary, 12);
        }

        #region Arithmetic

        [Fact]
        public void ArithmeticConversionsAndEquality()
        {
            ComplexDouble z = new ComplexDouble(1, 1);
            ComplexDouble w = new ComplexDouble(3, -4);
            Assert.Equal(new ComplexDouble(4, -3), ComplexDouble.Add(z, w));
            Assert.Equal(new ComplexDouble(-2, 5), ComplexDouble.Subtract(z, w));
            // (1+i)(3-4i) = 3 - 4i + 3i + 4 = 7 - i. Dividing multiplies by the conjugate:
            // (-1+7i)/25 = -.04+.28i.
            Assert.Equal(new ComplexDouble(7, -1), ComplexDouble.Multiply(z, w));
            AssertNear(-.04, .28, ComplexDouble.Divide(z, w));
            Assert.Equal(new ComplexDouble(-3, 4), ComplexDouble.Negate(w));
            Assert.Equal(new ComplexDouble(3, 4), ComplexDouble.Conjugate(w));
            // 1/(3-4i) = (3+4i)/25 = .12+.16i.
            AssertNear(.12, .16, ComplexDouble.Recriprocal(w));
            Assert.Equal(new ComplexDouble(4, -3), z + w);
            Assert.Equal(new ComplexDouble(-2, 5), z - w);
            Assert.Equal(new ComplexDouble(7, -1), z * w);
            AssertNear(-.04, .28, z / w);
            Assert.Equal(new ComplexDouble(-1, -1), -z);

            // Implicit conversions exist from int, decimal and System.Numerics.Complex.
            ComplexDouble fromInt = 5;
            ComplexDouble fromDecimal = 2.5m;
            ComplexDouble fromComplex = new System.Numerics.Complex(1, 2);
            // The byte operand converts implicitly, so == and != compare complex values.
            Assert.True(fromInt == (byte)5);
            Assert.True(fromInt != (byte)4);
            Assert.Equal(new ComplexDouble(2.5), fromDecimal);
            Assert.Equal(new ComplexDouble(1, 2), fromComplex);
            Assert.False(z.Equals(w));
            // Equals returns false for a string and does not parse it.
            Assert.False(z.Equals("1+1i"));
            // ToString joins the parts with a literal "+", so a negative imaginary part appears as
            // "+-3i".
            Assert.Equal("4+-3i", (z + w).ToString());
        }

        #endregion

        #region Polar form

        [Fact]
        public void MagnitudePhasePolarCoordinatesAndExp()
        {
            Tolerance.SetDefaults();
            Assert.Equal(5, new ComplexDouble(3, 4).Magnitude);
            // The phase of zero is an angle of amount 0.
            Assert.Equal(0, new ComplexDouble(0, 0).Phase.Amount);
            Assert.Equal(Math.PI / 2, new ComplexDouble(0, 2).Phase.Radians);
            // The phase of 1-i comes back as -π/4, not reduced to a positive angle.
            Assert.Equal(-Math.PI / 4, new ComplexDouble(1, -1).Phase.Radians, 15);
            // Equality is exact here because the cosine of 90 degrees is one of the exact trig
            // values.
            Assert.Equal(new ComplexDouble(0, 2), ComplexDouble.FromPolarCoordinates(2, new Angle(90, AngleUnit.Degree)));
            // exp(iπ) gives exactly -1.
            Assert.Equal(new ComplexDouble(-1, 0), ComplexDouble.Exp(new ComplexDouble(0, Math.PI)));
            AssertNear(Math.E * Math.Cos(1), Math.E * Math.Sin(1), ComplexDouble.Exp(new ComplexDouble(1, 1)));
        }

        #endregion

        #region Logarithms

        [Fact]
        public void LogarithmsPickTheirBranchByVersion()
        {
            Tolerance.SetDefaults();
            // ln(1+i) = ln √2 + iπ/4, which is .3466 + .7854i.
            AssertNear(.34657359027997264, .78539816339744831, ComplexDouble.NaturalLog(new ComplexDouble(1, 1)));
            AssertNear(.34657359027997264, -.78539816339744831, ComplexDouble.NaturalLog(new ComplexDouble(1, -1)));
            // Branch k adds 2πk to the imaginary part, so branch 1 adds 2π.
            AssertNear(.34657359027997264, .78539816339744831 + 2 * Math.PI, ComplexDouble.NaturalLog(new ComplexDouble(1, 1), 1));
            AssertNear(3, 0, ComplexDouble.Log(8, 2));
            // On branch 1, ln 1 is 2πi, which is then divided by ln 2.
            AssertNear(0, 2 * Math.PI / Math.Log(2), ComplexDouble.Log(1, 2, 1));
            // Log base i of -1 is iπ / (iπ/2) = 2.
            AssertNear(2, 0, ComplexDouble.Log(-1, new ComplexDouble(0, 1)));
            // The fourth argument puts the base on branch 1, so ln i = iπ/2 + 2πi = 5πi/2, and iπ
            // / (5πi/2) = .4.
            AssertNear(.4, 0, ComplexDouble.Log(-1, new ComplexDouble(0, 1), 0, 1));
            AssertNear(2, 0, ComplexDouble.Log10(100));
            // (ln 100 + 2πi) / ln 10 = 2 + 2πi / ln 10.
            AssertNear(2, 2 * Math.PI / Math.Log(10), ComplexDouble.Log10(100, 1));
        }

        #endregion

        #region Powers and roots

        [Fact]
        public void PowersAndRootsPickTheirBranchByVersion()
        {
            Tolerance.SetDefaults();
            ComplexDouble z = new ComplexDouble(1, 1);
            Assert.Equal(new ComplexDouble(1), ComplexDouble.Pow(z, (byte)0));
            // (1+i)^2 = 2i, and 2i(1+i) = -2+2i.
            Assert.Equal(new ComplexDouble(-2, 2), z ^ (byte)3);
            AssertNear(-1, 0, ComplexDouble.Pow(new ComplexDouble(0, -1), 2.0));
            AssertNear(-1, 0, new ComplexDouble(0, -1) ^ 2.0);
            // Pow(-1, .5) is exp(.5·iπ) = i. Branch 1 uses ln(-1) = 3πi, giving exp(1.5πi) = -i.
            AssertNear(0, 1, ComplexDouble.Pow(-1, .5));
            AssertNear(0, -1, ComplexDouble.Pow(-1, .5, 1));
            // i^i = exp(i · iπ/2) = exp(-π/2), a real number.
            AssertNear(Math.Exp(-Math.PI / 2), 0, new ComplexDouble(0, 1) ^ new ComplexDouble(0, 1));
            Assert.Equal(new ComplexDouble(0, 2), ComplexDouble.Sqrt(-4));
            // Branch 1 gives the other square root, -2i.
            AssertNear(0, -2, ComplexDouble.Sqrt(-4, 1));
            // (2+i)^2 = 3+4i.
            AssertNear(2, 1, ComplexDouble.Sqrt(new ComplexDouble(3, 4)));
        }

        #endregion
    }
}
