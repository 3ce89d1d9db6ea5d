using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// The layout screen (Jalreza.Core.Screen) as a rectangle at the origin.
    /// </summary>
    public static class Screen
    {
        public static Rectangle Bounds
        {
            get { return new Rectangle(0, 0, (int)Core.Screen.Width, (int)Core.Screen.Height); }
        }

        public static Vector2 Center
        {
            get { return new Vector2(Core.Screen.Width / 2f, Core.Screen.Height / 2f); }
        }
    }
}
