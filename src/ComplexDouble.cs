/*
 * Represents a complex number as real and imaginary doubles plus a phase that the constructor
 * computes once with Math.Atan2 and stores as a radian Angle. Magnitude is recomputed on each
 * read, while the logarithm and square-root routines read the stored phase and return to Cartesian
 * form through FromPolarCoordinates, which uses Trig.Cos and Trig.Sin. Multivalued results take an
 * integer version that adds whole turns to the phase. Operators and implicit conversions delegate
 * to the named static methods, so every value, including the literal 1 in Pow, passes through the
 * same constructor.
 */
using System;

namespace HighMath
{
    /// <summary>
    /// No member writes the fields after construction, and default(ComplexDouble) is 0+0i with a
    /// zero radian phase, the same as the constructor gives the origin.
    /// </summary>
    public struct ComplexDouble

    {

        #region Constructors

        /// <summary>
        /// Math.Atan2 puts the phase in (-π, π]: (0, -1) gives -π/2 and (-1, 0) gives π.
        /// </summary>
        public ComplexDouble(double real, double imaginary)
        {
            double phase;
            if (real == 0 && imaginary == 0)
                phase = 0;
            else
                phase = Math.Atan2(imaginary, real);
            this._Real = real;
            this._Imaginary = imaginary;
            this._Phase = new Angle(phase);
        }
        public ComplexDouble(double real)
            : this(real, 0) { }

        #endregion

        #region Properties

        private double _Real;
        public double Real
        {
            get { return this._Real; }
        }
        private double _Imaginary;
        public double Imaginary
        {
            get { return this._Imaginary; }
        }
        /// <summary>
        /// Recomputed from the stored parts on each read; 3+4i gives 5.
        /// </summary>
        public double Magnitude
        {
            get
            {
                return Math.Sqrt(_Real * _Real + _Imaginary * _Imaginary);
            }
        }
        /// <summary>
        /// Set only by the constructor from the same parts, so it stays consistent with Real and
        /// Imaginary.
        /// </summary>
        private Angle _Phase;
        public Angle Phase
        {
            get { return this._Phase; }
        }

        #endregion

        #region Methods

        #region Natural Log Functions

        /// <summary>
        /// Returns ln|z| + i(phase + version·2π); -1 has magnitude 1 and phase π, so version 0
        /// gives 0+πi and version 1 gives 0+3πi. Reading Radians passes the sum through Angle's
        /// unit conversion, which may snap an amount lying just above a multiple of 0.25, 1/3 or
        /// 0.2. A zero input gives a real part of negative infinity from Math.Log.
        /// </summary>
        public static ComplexDouble NaturalLog(ComplexDouble number, int version)
        {
            return new ComplexDouble(Math.Log(number.Magnitude), (number.Phase + Angle.FullTurn * version).Radians);
        }
        public static ComplexDouble NaturalLog(ComplexDouble number)
        {
            return NaturalLog(number, 0);
        }

        #endregion

        #region Arithmetic Operators

        public static ComplexDouble Add(ComplexDouble left, ComplexDouble right)
        {
            return new ComplexDouble(left.Real + right.Real, left.Imaginary + right.Imaginary);
        }
        /// <summary>
        /// The constructor recomputes the phase, so 1+i at π/4 becomes 1-i at -π/4.
        /// </summary>
        public static ComplexDouble Conjugate(ComplexDouble value)
        {
            return new ComplexDouble(value.Real, -1 * value.Imaginary);
        }
        /// <summary>
        /// Example (1+i)/(1-i): Recriprocal(1-i) is 0.5+0.5i, and (1+i)(0.5+0.5i) is 0+1i. A zero
        /// divisor gives NaN parts through Recriprocal.
        /// </summary>
        public static ComplexDouble Divide(ComplexDouble left, ComplexDouble right)
        {
            return Multiply(left, Recriprocal(right));
        }
        /// <summary>
        /// Builds e^a(cos b + i sin b) for a+bi, reading b as radians, so it passes Trig's exact
        /// table; Exp(0+πi) gives -1+0i.
        /// </summary>
        public static ComplexDouble Exp(ComplexDouble value)
        {
            return FromPolarCoordinates(Math.Exp(value.Real), new Angle(value.Imaginary));
        }
        public static ComplexDouble FromPolarCoordinates(double magnitude, Angle phase)
        {
            return new ComplexDouble(magnitude * Trig.Cos(phase), magnitude * Trig.Sin(phase));
        }
        /// <summary>
        /// Change of base: the real Math.Log(baseValue) converts implicitly to a ComplexDouble with
        /// zero imaginary part. A base of 1 makes the divisor 0 and the parts NaN.
        /// </summary>
        public static ComplexDouble Log(ComplexDouble value, double baseValue, int version)
        {
            return Divide(NaturalLog(value, version), Math.Log(baseValue));
        }
        public static ComplexDouble Log(ComplexDouble value, double baseValue)
        {
            return Log(value, baseValue, 0);
        }
        /// <summary>
        /// Each logarithm takes its own version, so the branches of value and base are chosen
        /// separately.
        /// </summary>
        public static ComplexDouble Log(ComplexDouble value, ComplexDouble baseValue, int version1, int version2)
        {
            return Divide(NaturalLog(value, version1), NaturalLog(baseValue, version2));
        }
        public static ComplexDouble Log(ComplexDouble value, ComplexDouble baseValue)
        {
            return Log(value, baseValue, 0, 0);
        }
        public static ComplexDouble Log10(ComplexDouble value)
        {
            return Log10(value, 0);
        }
        /// <summary>
        /// Log10(100) is ln 100 / ln 10, which is 2 up to rounding.
        /// </summary>
        public static ComplexDouble Log10(ComplexDouble value, int version)
        {
            return Log(value, 10, version);
        }
        public static ComplexDouble Multiply(ComplexDouble left, ComplexDouble right)
        {
            return new ComplexDouble(left.Real * right.Real - left.Imaginary * right.Imaginary,
                left.Imaginary * right.Real + left.Real * right.Imaginary);
        }
        public static ComplexDouble Negate(ComplexDouble value)
        {
            return new ComplexDouble(-1 * value.Real, -1 * value.Imaginary);
        }
        /// <summary>
        /// Repeated multiplication starting from 1, so power 0 returns 1+0i; (1+i)^2 goes 1+i, then
        /// 0+2i.
        /// </summary>
        public static ComplexDouble Pow(ComplexDouble value, byte power)
        {
            ComplexDouble result = 1;
            for (int i = 0; i < power; i++)
            {
                result = Multiply(result, value);
            }
            return result;
        }
        /// <summary>
        /// Computes exp(power · ln value) on the chosen branch; Pow(-1, 0.5) takes ln(-1) = πi,
        /// halves it to (π/2)i and returns 0+1i.
        /// </summary>
        public static ComplexDouble Pow(ComplexDouble value, ComplexDouble power, int version)
        {
            return Exp(Multiply(power, NaturalLog(value, version)));
        }
        public static ComplexDouble Pow(ComplexDouble value, ComplexDouble power)
        {
            return Pow(value, power, 0);
        }
        /// <summary>
        /// Conjugate divided by |z|², computed inline; 1-i gives 0.5+0.5i. For zero both parts are
        /// 0/0, so NaN.
        /// </summary>
        public static ComplexDouble Recriprocal(ComplexDouble value)
        {
            return new ComplexDouble(value.Real / (value.Real * value.Real + value.Imaginary * value.Imaginary),
                -1 * value.Imaginary / (value.Real * value.Real + value.Imaginary * value.Imaginary));
        }
        /// <summary>
        /// Square root of the magnitude at half the phase, plus version half turns; -4 (phase π)
        /// gives 0+2i, version 1 gives 0-2i, and version 2 returns to 0+2i.
        /// </summary>
        public static ComplexDouble Sqrt(ComplexDouble value, int version)
        {
            return FromPolarCoordinates(Math.Sqrt(value.Magnitude), value.Phase / 2 + Angle.RightAngle * 2 * version);
        }
        public static ComplexDouble Sqrt(ComplexDouble value)
        {
            return Sqrt(value, 0);
        }
        public static ComplexDouble Subtract(ComplexDouble left, ComplexDouble right)
        {
            return new ComplexDouble(left.Real - right.Real, left.Imaginary - right.Imaginary);
        }

        #endregion

        #endregion

        #region Operators

        public static ComplexDouble operator -(ComplexDouble value)
        {
            return ComplexDouble.Negate(value);
        }
        public static ComplexDouble operator -(ComplexDouble left, ComplexDouble right)
        {
            return Subtract(left, right);
        }
        public static ComplexDouble operator +(ComplexDouble left, ComplexDouble right)
        {
            return Add(left, right);
        }
        public static ComplexDouble operator *(ComplexDouble left, ComplexDouble right)
        {
            return Multiply(left, right);
        }
        public static ComplexDouble operator /(ComplexDouble left, ComplexDouble right)
        {
            return Divide(left, right);
        }
        /// <summary>
        /// C# gives ^ lower precedence than + and *, so a + b ^ c raises a + b to c.
        /// </summary>
        public static ComplexDouble operator ^(ComplexDouble left, ComplexDouble right)
        {
            return Pow(left, right);
        }
        /// <summary>
        /// A double has no implicit conversion to byte, so this resolves to the complex Pow: z ^
        /// 2.0 goes through logarithms while z ^ (byte)2 multiplies.
        /// </summary>
        public static ComplexDouble operator ^(ComplexDouble left, double right)
        {
            return Pow(left, right);
        }
        public static ComplexDouble operator ^(ComplexDouble left, byte right)
        {
            return Pow(left, right);
        }
        /// <summary>
        /// Converts the byte and compares both parts exactly through Equals, so z == 0 holds only
        /// when both parts are zero.
        /// </summary>
        public static bool operator ==(ComplexDouble left, byte right)
        {
            return left.Equals((ComplexDouble)right);
        }
        public static bool operator !=(ComplexDouble left, byte right)
        {
            return !left.Equals((ComplexDouble)right);
        }

        public static implicit operator ComplexDouble(System.Numerics.Complex value)
        {
            return new ComplexDouble(value.Real, value.Imaginary);
        }
        public static implicit operator ComplexDouble(double value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(float value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(int value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(uint value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(decimal value)
        {
            return new ComplexDouble((double)value, 0);
        }
        /// <summary>
        /// Magnitudes beyond 2^53 are rounded to the nearest double, as are large ulong values.
        /// </summary>
        public static implicit operator ComplexDouble(long value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(ulong value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(System.Numerics.BigInteger value)
        {
            return new ComplexDouble((double)value, 0);
        }
        public static implicit operator ComplexDouble(short value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(ushort value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(byte value)
        {
            return new ComplexDouble(value, 0);
        }
        public static implicit operator ComplexDouble(SByte value)
        {
            return new ComplexDouble(value, 0);
        }

        #endregion

        /// <summary>
        /// Plain concatenation in the current culture's number format; a negative imaginary part
        /// follows the plus sign, as in 1+-2i.
        /// </summary>
        public override string ToString()
        {
            return Real.ToString() + "+" + Imaginary.ToString() + "i";
        }
        public override int GetHashCode()
        {
            return (Real.GetHashCode() + Imaginary.GetHashCode()) / 2;
        }
        /// <summary>
        /// Exact double.Equals on each part: NaN equals NaN, while a real part of 0.1+0.2 differs
        /// from 0.3. Any other boxed type, Complex included, returns false; the derived phase is
        /// not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ComplexDouble))
                return false;
            else
            {
                ComplexDouble other = (ComplexDouble)obj;
                return Real.Equals(other.Real) && Imaginary.Equals(other.Imaginary);
            }
        }
    }
}
