using Jalreza.Core;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    public static class JalrezaExtensions
    {
        public static void ApplyAlpha(this ref Color self, byte alpha)
        {
            ColorUtil.ApplyAlpha(ref self, alpha);
        }

        /// <summary>
        /// Converts reference units to layout pixels (see ScreenUnit).
        /// </summary>
        public static float ScreenUnits(this float self)
        {
            return new ScreenUnit(self);
        }

        public static float ScreenUnits(this int self)
        {
            return new ScreenUnit(self);
        }
    }
}
