using System;

namespace HighMath
{
    public enum AngleUnit : byte
    {
        /// <summary>
        /// A unit of angular measurement equal to the angle subtended at the centre of a circle by an arc equal in length to the radius.
        /// </summary>
        Radian = 0b0000,
        /// <summary>
        /// A unit of angular measurement equal to one 360th of the circumference of a circle (symbol °).
        /// </summary>
        Degree = 0b0001,
        /// <summary>
        /// A unit of angular measurement equal to 2π radians (360°)
        /// </summary>
        Turn = 0b0010,
        /// <summary>
        /// A unit of angular measurement equaling 360/400ths of a Degree.
        /// </summary>
        Gradian = 0b0011,
    }
    public enum AngleQuadrant : byte
    {
        /// <summary>
        /// The first quadrant. Angle equal or greater than 0 and less than π/2 
        /// </summary>
        TopRight1 = 0b0000,
        /// <summary>
        /// The second quadrant. Angle greater or eqal to π/2 and less than π.
        /// </summary>
        TopLeft2 = 0b0001,
        /// <summary>
        /// The third quadrant. Angle greater or equal to π and less than 3π/2.
        /// </summary>
        BottomLeft3 = 0b0010,
        /// <summary>
        /// The fourth quadrant. Angle greater or equal to 3π/2 and less than 2π.
        /// </summary>
        BottomRight4 = 0b0011,
    }

    /// <summary>
    /// An amount tagged with its unit. It is never normalised on its own; conversions go through
    /// the fraction of a full turn.
    /// </summary>
    public struct Angle
    {
        #region Constructors

        /// <summary>
        /// Initializes a new Angle instance in radians.
        /// </summary>
        /// <remarks>This overload takes radians, which are assumed as the base unit.
        /// </remarks>
        /// <param name="radians"></param>
        public Angle(double radians)
            : this()
        {
            Unit = AngleUnit.Radian;
            Amount = radians;
        }
        /// <summary>
        /// Initializes a new instance of Angle.
        /// A Turn is 2π Radians, 360 Degrees, and 400 Gradians. If using Turns, this is a circle.
        /// </summary>
        /// <remarks>
        /// This overload takes the specified AngleUnit and creates one full Turn, using TurnRatio(unit) for Amount.
        /// Effectively, instantiating new Angle(AngleUnit.Degree) is equivalent to new Angle(360, AngleUnit.Degree).
        /// Effectively, instantiating new Angle(AngleUnit.Gradian) is equivalent to new Angle(400, AngleUnit.Gradian).
        /// Effectively, instantiating new Angle(AngleUnit.Radian) is equivalent to new Angle(2π, AngleUnit.Radian).
        /// </remarks>
        /// <param name="unit"></param>
        public Angle(AngleUnit unit)
            : this(TurnRatio(unit), unit)
        {

        }
        /// <summary>
        /// Initializes a new instance of Angle.
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="unit"></param>
        public Angle(double amount, AngleUnit unit)
            : this()
        {
            Unit = unit;
            Amount = amount;
        }
        /// <summary>
        /// Initializes a new instance of Angle.
        /// </summary>
        /// <param name="equivalent"></param>
        /// <param name="newUnit"></param>
        public Angle(Angle equivalent, AngleUnit newUnit, double maxRound)
            : this()
        {
            Unit = newUnit;
            // Converts through the fraction of a turn. Example: 90 degrees to radians is 90/360 *
            // 2π = π/2.
            Amount = (equivalent.Amount / TurnRatio(equivalent.Unit)) * TurnRatio(newUnit);
            // Snaps to a multiple of a quarter, a third or a fifth when the remainder is within
            // maxRound. These are tried in that order and the first match wins. The remainder is
            // taken on the amount in the new unit. Example: 0.2500000000001 turns with 1e-10
            // becomes 0.25.
            if (maxRound > 0)
            {
                double b;
                double[] arr = { .25, 1.0 / 3.0, .2 };
                for (int i = 0; i < arr.Length; i++)
                {
                    b = arr[i];
                    if (Math.Abs(Amount % b) <= maxRound)
                    {
                        Amount -= Amount % b;
                        return;
                    }
                }
            }
        }
        #endregion

        #region Properties

        private AngleUnit _Unit;
        public AngleUnit Unit
        {
            get { return _Unit; }
            private set { _Unit = value; }
        }
        private double _Amount;
        public double Amount
        {
            get { return _Amount; }
            private set { _Amount = value; }
        }
        public double Radians { get { return this[AngleUnit.Radian].Amount; } }

        #endregion

        #region Methods

        public Angle this[AngleUnit newUnit]
        {
            get
            {
                return new Angle(this, newUnit, Rounding.AngleMaxError);
            }
        }
        /// <summary>
        /// In C#, % keeps the sign of the dividend, so a negative remainder gets full turns added
        /// until it lands in [0, one turn). Example: -90 degrees becomes 270.
        /// </summary>
        public Angle Fix()
        {
            Angle T = new Angle(Amount % TurnRatio(Unit), Unit);
            while (T.Amount < 0)
            {
                T += new Angle(Unit);
            }
            return T;
        }
        /// <summary>
        /// Returns the offset inside the quadrant together with the quadrant. Example: 450 degrees
        /// fixes to 90, so the offset is 0 and the quadrant is TopLeft2.
        /// </summary>
        public Tuple<Angle, AngleQuadrant> FixQuadrant()
        {
            Angle f = Fix();
            AngleQuadrant q = AngleQuadrant.BottomRight4;
            Angle r = f % RightAngle;
            if (f < RightAngle)
                q = AngleQuadrant.TopRight1;
            else if (f < RightAngle * 2)
                q = AngleQuadrant.TopLeft2;
            else if (f < RightAngle * 3)
                q = AngleQuadrant.BottomLeft3;
            return new Tuple<Angle, AngleQuadrant>(r, q);
        }

        /// <summary>
        /// The amount that makes one full turn in each unit. Turn falls to the default and yields
        /// 1.
        /// </summary>
        public static double TurnRatio(AngleUnit unit)
        {
            switch (unit)
            {
                case AngleUnit.Degree:
                    return 360;
                case AngleUnit.Gradian:
                    return 400;
                case AngleUnit.Radian:
                    return Math.Tau;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// The result keeps the left unit, and the right side is converted into it first.
        /// </summary>
        public static Angle operator +(Angle left, Angle right)
        {
            return new Angle(left.Amount + right[left.Unit].Amount, left.Unit);
        }
        public static Angle operator -(Angle left, Angle right)
        {
            return new Angle(left.Amount - right[left.Unit].Amount, left.Unit);
        }
        public static Angle operator *(Angle left, double right)
        {
            return new Angle(left.Amount * right, left.Unit);
        }
        public static Angle operator /(Angle left, double right)
        {
            return new Angle(left.Amount / right, left.Unit);
        }
        /// <summary>
        /// Returns a plain double, the product of the amounts expressed in the left unit.
        /// </summary>
        public static double operator *(Angle left, Angle right)
        {
            return left.Amount * right[left.Unit].Amount;
        }
        public static double operator /(Angle left, Angle right)
        {
            return left.Amount / right[left.Unit].Amount;
        }
        public static Angle operator %(Angle left, Angle right)
        {
            return new Angle(left.Amount % right[left.Unit].Amount, left.Unit);
        }

        public static bool operator >(Angle left, Angle right)
        {
            return left.Amount > right[left.Unit].Amount;
        }
        public static bool operator <(Angle left, Angle right)
        {
            return left.Amount < right[left.Unit].Amount;
        }

        #endregion

        /// <summary>
        /// Stored in turns, so they convert through the indexer when combined with other units.
        /// </summary>
        public static readonly Angle RightAngle = new Angle(.25, AngleUnit.Turn);
        public static readonly Angle StraightAngle = new Angle(.5, AngleUnit.Turn);
        public static readonly Angle FullTurn = new Angle(1, AngleUnit.Turn);
    }
}
