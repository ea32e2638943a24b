/*
 * Runs a console tour of the library. It converts and normalises an angle, prints sine, cosine and
 * tangent for a few degree values, and works through complex arithmetic, logarithm, power and
 * square root. It ends by printing a factorial.
 */
using System;
using HighMath;

namespace HighMath.Example
{
    /// <summary>
    /// A short tour of the library, as a caller would use it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            #region Angles

            // 450 degrees is more than one turn. The angle tests show FixQuadrant reducing it to
            // an offset of 0 at the start of the second quadrant.
            Angle angle = new Angle(450, AngleUnit.Degree);
            Tuple<Angle, AngleQuadrant> quadrant = angle.FixQuadrant();
            // The indexer returns the same angle converted to another unit, and Radians reads it
            // in radians without changing the stored unit.
            Console.WriteLine("450 degrees = " + angle[AngleUnit.Gradian].Amount + " gradians = " + angle.Radians + " radians");
            Console.WriteLine("450 degrees lies " + quadrant.Item1.Amount + " degrees into " + quadrant.Item2);

            #endregion

            #region Trigonometry

            foreach (double degrees in new double[] { 30, 45, 60, 100 })
            {
                Angle a = new Angle(degrees, AngleUnit.Degree);
                Console.WriteLine("sin " + degrees + " = " + Trig.Sin(a) + ", cos = " + Trig.Cos(a) + ", tan = " + Trig.Tan(a));
            }
            // A quarter turn is where tangent has no finite value, and the trig tests show it
            // comes back as positive infinity rather than throwing.
            Console.WriteLine("tan 90 = " + Trig.Tan(new Angle(90, AngleUnit.Degree)));

            #endregion

            #region Complex numbers

            ComplexDouble z = new ComplexDouble(1, 1);
            ComplexDouble w = new ComplexDouble(3, -4);
            Console.WriteLine("(1+i) + (3-4i) = " + (z + w));
            Console.WriteLine("(1+i) * (3-4i) = " + (z * w));
            Console.WriteLine("(1+i) / (3-4i) = " + (z / w));
            Console.WriteLine("ln(1+i) = " + ComplexDouble.NaturalLog(z));
            // The byte cast selects the integer-power overload of ^. (1+i)^3 works out to -2+2i.
            Console.WriteLine("(1+i)^3 = " + (z ^ (byte)3));
            // The real -4 converts implicitly to ComplexDouble, and the default branch gives 2i.
            Console.WriteLine("sqrt(-4) = " + ComplexDouble.Sqrt(-4));

            #endregion

            #region Factorials

            // Factorial returns a BigInteger, so the result is exact.
            Console.WriteLine("20! = " + General.Factorial(20));

            #endregion
        }
    }
}
