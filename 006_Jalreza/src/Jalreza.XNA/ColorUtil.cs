using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// Colour helpers for premultiplied-alpha drawing.
    /// </summary>
    public static class ColorUtil
    {
        /// <summary>
        /// Sets the colour's alpha (0-255), scaling its channels to match.
        /// </summary>
        public static void ApplyAlpha(ref Color color, int alpha)
        {
            color = new Color(color.R, color.G, color.B) * (alpha / 255f);
        }

        /// <summary>
        /// Tints the colour by its parent's colour, channel by channel.
        /// </summary>
        public static void ApplyParentColor(ref Color color, ref Color parentColor)
        {
            color = new Color(color.ToVector4() * parentColor.ToVector4());
        }
    }
}
