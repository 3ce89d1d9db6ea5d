namespace Jalreza.Core
{
    /// <summary>
    /// The screen the game lays itself out in: Width and Height in pixels of the scaled layout,
    /// Scale the factor from reference units (a 960x640 screen) to those pixels.
    /// </summary>
    public static class Screen
    {
        public static float Width { get; private set; } = 960;

        public static float Height { get; private set; } = 640;

        public static float Scale { get; private set; } = 1;

        internal static void Set(float width, float height, float scale)
        {
            Width = width;
            Height = height;
            Scale = scale;
        }
    }
}
