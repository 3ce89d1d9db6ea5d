using Jalreza.Core;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// Shorthands the game calls on colours and numbers.
    /// </summary>
    public static class JalrezaExtensions
    {
        /// <summary>
        /// Sets the colour's alpha in place (see ColorUtil.ApplyAlpha).
        /// </summary>
        public static void ApplyAlpha(this ref Color self, byte alpha)
        {
            ColorUtil.ApplyAlpha(ref self, alpha);
        }

        /// <summary>
        /// Converts reference units to whole layout pixels (see ScreenUnit).
        /// </summary>
        public static int ScreenUnits(this float self)
        {
            return new ScreenUnit(self);
        }

        public static int ScreenUnits(this int self)
        {
            return new ScreenUnit(self);
        }
    }
}
