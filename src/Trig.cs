/*
 * Computes sine, cosine and tangent of Angle values. Sine normalizes the angle to one turn and
 * checks it, within Rounding.AngleMaxError, against each multiple of 1/24 turn (15°), returning a
 * stored exact value; otherwise it sums a Maclaurin series whose length comes from
 * Rounding.TrigMaxError. Cosine shifts the angle by a quarter turn and reuses sine, and tangent
 * divides the two. Both tolerances are per-thread values in Rounding, so threads that set them
 * differently can get different results.
 */
using System;
using System.Linq;

namespace HighMath
{
    /// <summary>
    /// Contract shared by both series: the indexer gives term n, Sum adds the first M terms, and
    /// TermsToEstimate picks M for a tolerance.
    /// </summary>
    internal interface IMclaurinSeries
    {
        double this[int index] { get; }
        double Sum(int howManyTerms);
        int TermsToEstimate(double maxError);
    }

    public static class Trig
    {

        /// <summary>
        /// Inclusive test against AngleMaxError, which the table applies to fractions of a turn.
        /// </summary>
        public static bool AreNumbersWithinMaxRound(double left, double right)
        {
            return Math.Abs(left - right) <= Rounding.AngleMaxError;
        }

        /// <summary>
        /// Exact values at multiples of π/12; each name pairs a sine with the cosine of the
        /// complementary angle, so SinPi6_CosPi3 is 0.5.
        /// </summary>
        public static readonly double Sin0Pi_CosPi2 = 0;
        public static readonly double SinPi12_Cos5Pi12 = (-1 + Math.Sqrt(3)) / Math.Sqrt(8);
        public static readonly double SinPi6_CosPi3 = .5;
        public static readonly double SinPi3_CosPi6 = Math.Sqrt(3) / 2;
        public static readonly double Sin_CosPi4 = 1 / Math.Sqrt(2);
        public static readonly double SinPi2_Cos0Pi = 1;
        public static readonly double Sin5Pi12_CosPi12 = (1 + Math.Sqrt(3)) / Math.Sqrt(8);

        #region Sine

        /// <summary>
        /// The series receives the angle after Fix, which holds it between zero and one turn, so
        /// its radian argument stays in [0, 2π).
        /// </summary>
        public static double Sin(this Angle angle)
        {
            double? value = ExactSin(angle);
            if (value.HasValue)
                return value.Value;
            else
                return ApproximateSin(angle.Fix());
        }
        private static double? ExactSin(Angle angle)
        {
            // Fix followed by conversion to turns puts the amount in [0, 1), so the tests compare
            // fractions of 24; the conversion may snap an amount lying just above a multiple of
            // 0.25, 1/3 or 0.2.
            Angle temp = angle.Fix()[AngleUnit.Turn];
            // Half a turn stays in this branch and matches 1/2, giving 0. In each half, k/24 and
            // (12−k)/24 share a sine, so each test checks a pair: 30° is 2/24 and 150° is 10/24,
            // both giving 0.5.
            if (temp.Amount <= .5)
            {
                if (AreNumbersWithinMaxRound(temp.Amount, 0) || AreNumbersWithinMaxRound(temp.Amount, 1.0 / 2.0))
                    return Sin0Pi_CosPi2; //0
                else if (AreNumbersWithinMaxRound(temp.Amount, 11.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 1.0 / 24.0))
                    return SinPi12_Cos5Pi12;
                else if (AreNumbersWithinMaxRound(temp.Amount, 10.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 2.0 / 24.0))
                    return SinPi6_CosPi3; //.5
                else if (AreNumbersWithinMaxRound(temp.Amount, 9.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 3.0 / 24.0))
                    return Sin_CosPi4;
                else if (AreNumbersWithinMaxRound(temp.Amount, 8.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 4.0 / 24.0))
                    return SinPi3_CosPi6;
                else if (AreNumbersWithinMaxRound(temp.Amount, 7.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 5.0 / 24.0))
                    return Sin5Pi12_CosPi12;
                else if (AreNumbersWithinMaxRound(temp.Amount, 6.0 / 24.0))
                    return SinPi2_Cos0Pi; //1
            }

            else
            {
                // Because sin(x + π) = −sin x, the upper half shifts down and negates: 210° is
                // 14/24, becomes 2/24 and returns −0.5. The test on 1/2 here catches amounts just
                // under a full turn.
                temp -= Angle.RightAngle * 2;
                if (AreNumbersWithinMaxRound(temp.Amount, 0) || AreNumbersWithinMaxRound(temp.Amount, 1.0 / 2.0))
                    return -Sin0Pi_CosPi2; //0
                else if (AreNumbersWithinMaxRound(temp.Amount, 11.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 1.0 / 24.0))
                    return -SinPi12_Cos5Pi12;
                else if (AreNumbersWithinMaxRound(temp.Amount, 10.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 2.0 / 24.0))
                    return -SinPi6_CosPi3; //-.5
                else if (AreNumbersWithinMaxRound(temp.Amount, 9.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 3.0 / 24.0))
                    return -Sin_CosPi4;
                else if (AreNumbersWithinMaxRound(temp.Amount, 8.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 4.0 / 24.0))
                    return -SinPi3_CosPi6;
                else if (AreNumbersWithinMaxRound(temp.Amount, 7.0 / 24.0) || AreNumbersWithinMaxRound(temp.Amount, 5.0 / 24.0))
                    return -Sin5Pi12_CosPi12;
                else if (AreNumbersWithinMaxRound(temp.Amount, 6.0 / 24.0))
                    return -SinPi2_Cos0Pi; //-1
            }
            // With the default tolerance, far below the 1/24 spacing, at most one pair can match;
            // a larger tolerance lets the first listed test win. Null sends Sin to the series.
            return null;
        }
        private static double ApproximateSin(Angle angle)
        {
            SinSeries series = new SinSeries(angle.Radians);
            return series.Sum(series.TermsToEstimate(Rounding.TrigMaxError));
        }

        #endregion

        #region Cosine

        /// <summary>
        /// Uses cos x = sin(x + quarter turn), with the quarter turn converted into the angle's own
        /// unit: 60° becomes 150°, which the table maps to 0.5.
        /// </summary>
        public static double Cos(this Angle angle)
        {
            return Sin(angle + Angle.RightAngle);
        }

        #endregion

        #region Tangent

        /// <summary>
        /// 45° gives Sin_CosPi4 over Sin(135°), the same constant, so 1; 90° gives 1 over an exact
        /// 0, which IEEE division makes positive infinity.
        /// </summary>
        public static double Tan(this Angle angle)
        {
            return Sin(angle) / Cos(angle);
        }

        #endregion

        public struct SinSeries : IMclaurinSeries
        {
            public SinSeries(double xValue)
            {
                this.XValue = xValue;
            }

            private double XValue;

            /// <summary>
            /// Returns the value at index of
            /// (-1)^index*(XValue^(2*index+1)/((2*index+1)!
            /// </summary>
            public double this[int index]
            {
                get
                {
                    double result;
                    if (index % 2 == 0)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                    result *= Math.Pow(this.XValue, 2 * index + 1);
                    // FactorialReciprical divides 1 by each factor from 2n+1 down to 2, so index 1
                    // gives 1/3/2 = 1/6 and, for x = 1, a term of −1/6.
                    result *= (2 * index + 1).FactorialReciprical();
                    return result;
                }
            }
            /// <summary>
            /// Computes the sum of the series, using 
            /// Sum((-1)^n(XValue^(2n+1))/((2n+1)!),n=0 to M-1)
            /// </summary>
            /// <param name="howManyTerms">The M value in Sum((-1)^n(XValue^(2n+1))/((2n+1)!),n=0 to M-1)</param>
            public double Sum(int howManyTerms)
            {
                // Empty sums are zero, negative counts included.
                if (howManyTerms < 1)
                    return 0;
                double result = 0;
                for (int i = 0; i < howManyTerms; i++)
                {
                    result += this[i];
                }
                return result;
            }
            /// <summary>
            /// Computes a (minumum) M value s.t.
            /// x^(M+1)/(M+1)! is not greater than maxError
            /// </summary>
            /// <param name="maxError"></param>
            public int TermsToEstimate(double maxError)
            {
                // A zero or negative tolerance is raised to double.Epsilon, the smallest positive
                // double, so the loop always compares against a positive bound.
                if (maxError < double.Epsilon)
                    maxError = double.Epsilon;
                // For x = 1 and the default 1E-9: 1/12! ≈ 2.1E-9 is above it and 1/13! ≈ 1.6E-10
                // is not, so M+1 = 13 and M = 12; x = 0 returns 1 at once.
                int M = 1;
                // Starts at 1 and increases until |x|^(M+1)/(M+1)! is no greater than maxError.
                while (((M + 1).FactorialReciprical() * Math.Pow(Math.Abs(XValue), M + 1)) > maxError)
                {
                    M++;
                }
                // Sum then uses M terms, whose highest power of x is 2M−1, 23 in the example
                // above.
                return M;
            }

        }
        /// <summary>
        /// Same layout as SinSeries with even powers; term 0 is 1, since Math.Pow(x, 0) is 1 and
        /// FactorialReciprical returns its coefficient for 0.
        /// </summary>
        public struct CosSeries : IMclaurinSeries
        {
            public CosSeries(double xValue)
            {
                this.XValue = xValue;
            }

            private double XValue;

            /// <summary>
            /// Returns the value at index of
            /// (-1)^index*(XValue^(2*index)/((2*index)!
            /// </summary>
            public double this[int index]
            {
                get
                {
                    double result;
                    if (index % 2 == 0)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                    result *= Math.Pow(this.XValue, 2 * index);
                    // Index 1 gives 1/2!, so x = 2 contributes −4/2 = −2.
                    result *= (2 * index).FactorialReciprical();
                    return result;
                }
            }
            /// <summary>
            /// Computes the sum of the series, using 
            /// Sum((-1)^n(XValue^(2n))/((2n)!),n=0 to M-1)
            /// </summary>
            /// <param name="howManyTerms">The M value in Sum((-1)^n(XValue^(2n)/((2n)!),n=0 to M-1)</param>
            public double Sum(int howManyTerms)
            {
                if (howManyTerms < 1)
                    return 0;
                double result = 0;
                for (int i = 0; i < howManyTerms; i++)
                {
                    result += this[i];
                }
                return result;
            }
            /// <summary>
            /// Computes a (minumum) M value s.t.
            /// x^(M+1)/(M+1)! is not greater than maxError
            /// </summary>
            /// <param name="maxError"></param>
            public int TermsToEstimate(double maxError)
            {
                if (maxError < double.Epsilon)
                    maxError = double.Epsilon;
                int M = 1;
                // Uses the same bound as the sine series, |x|^(M+1)/(M+1)!.
                while (((M + 1).FactorialReciprical() * Math.Pow(Math.Abs(XValue), M + 1)) > maxError)
                {
                    M++;
                }
                return M;
            }

        }
    }
}
