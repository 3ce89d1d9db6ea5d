using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// Fits the layout screen to the window. At start the layout takes the window's size in
    /// pixels and the art scale that suits its height (0.5, 1 or 2); AdjustedMatrix stretches the
    /// layout onto the window when the window's size changes later.
    /// </summary>
    public class ScreenManager
    {
        private readonly JalrezaGame _game;

        public ScreenManager(JalrezaGame game)
        {
            _game = game;
            var viewport = game.GraphicsDevice.Viewport;
            float scale = viewport.Height >= 1280 ? 2f : viewport.Height < 480 ? 0.5f : 1f;
            Core.Screen.Set(viewport.Width, viewport.Height, scale);
        }

        /// <summary>
        /// Set on screens too small for the normal menu scale; never on this platform.
        /// </summary>
        public float? ExtraSmallRatio
        {
            get { return null; }
        }

        public Matrix AdjustedMatrix
        {
            get
            {
                var viewport = _game.GraphicsDevice.Viewport;
                return Matrix.CreateScale(viewport.Width / Core.Screen.Width, viewport.Height / Core.Screen.Height, 1f);
            }
        }
    }
}
