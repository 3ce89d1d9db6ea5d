/*
 * Wraps a length in reference units and converts it to layout pixels only when read, so a value
 * made before Screen.Set follows the scale set later.
 */
namespace Jalreza.Core
{
    /// <summary>
    /// A length in reference units (a 960x640 screen), converted to layout pixels by Screen.Scale.
    /// </summary>
    public struct ScreenUnit
    {
        private readonly float _amount;

        public ScreenUnit(float amount)
        {
            _amount = amount;
        }

        public float Value
        {
            // Screen.Scale is read on every access rather than stored: at Scale 2, a ScreenUnit of
            // 15 gives 30.
            get { return _amount * Screen.Scale; }
        }

        public static explicit operator ScreenUnit(int value)
        {
            return new ScreenUnit(value);
        }

        public static explicit operator ScreenUnit(float value)
        {
            return new ScreenUnit(value);
        }

        public static explicit operator ScreenUnit(double value)
        {
            return new ScreenUnit((float)value);
        }

        public static implicit operator float(ScreenUnit value)
        {
            return value.Value;
        }

        public static implicit operator int(ScreenUnit value)
        {
            // The cast truncates toward zero: 10.5 at Scale 1.5 is 15.75, which reads as 15.
            return (int)value.Value;
        }
    }
}
