namespace HighMath.Tests
{
    /// <summary>
    /// The tolerances are per thread, and a test that changes them leaves its values on its thread,
    /// so each test that depends on them sets the documented defaults itself.
    /// </summary>
    internal static class Tolerance
    {
        public static void SetDefaults()
        {
            Rounding.AngleMaxError = 1e-10;
            Rounding.TrigMaxError = 1e-9;
        }
    }
}
