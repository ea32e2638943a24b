using System;

namespace HighMath
{
    public static class Rounding
    {
        /// <summary>
        /// ThreadStatic gives each thread its own tolerance. A field initializer would run only once,
        /// so the fields start empty on every thread and the getters fall back to the defaults.
        /// </summary>
        [ThreadStatic]
        private static double? _AngleMaxError;
        [ThreadStatic]
        private static double? _TrigMaxError;

        /// <summary>
        /// Gets or sets the maximum error accepted for an angle to be considered equal to another angle.
        /// </summary>
        /// <remarks>
        /// Default: 1E-10
        /// </remarks>
        /// <value>
        /// Must be greater than or equal to zero. Negative values are set to zero.
        /// Default value: 1E-10
        /// </value>
        /// <returns>
        /// Cached value of AngleMaxError for current thread.
        /// Default value: 1E-10
        /// </returns>
        public static double AngleMaxError
        {
            get
            {
                return _AngleMaxError ?? .0000000001d;
            }
            set
            {
                // A negative tolerance is clamped to zero, which turns angle comparisons into
                // exact equality.
                if (value < 0)
                    _AngleMaxError = 0;
                else
                    _AngleMaxError = value;
            }
        }
        /// <summary>
        /// Gets or sets the maximum 'value error' accepted for a trigonmetric function.
        /// </summary>
        /// <remarks>
        /// Default: 1E-9
        /// </remarks>
        /// <value>
        /// Must be a double greater than or equal to double.Epsilon. Values less than double.Epsilon are set to double.Epsilon.
        /// Default value: 1E-9
        /// </value>
        /// <returns>
        /// Cached value of TrigMaxError for current thread.
        /// Default value: 1E-9
        /// </returns>

        public static double TrigMaxError
        {
            get
            {
                return _TrigMaxError ?? .000000001d;
            }
            set
            {
                // Clamped to double.Epsilon so the series term-count loops always have a positive
                // bound to stop at.
                if (value < double.Epsilon)
                    _TrigMaxError = double.Epsilon;
                else
                    _TrigMaxError = value;
            }
        }

    }
}
