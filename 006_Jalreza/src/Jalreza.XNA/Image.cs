using Jalreza.Core;
using Microsoft.Xna.Framework.Graphics;

namespace Jalreza.XNA
{
    /// <summary>
    /// A loaded texture, or a tile of a sprite sheet when SpriteTile is set.
    /// </summary>
    public class Image
    {
        public Texture2D Texture { get; set; }

        public SpriteTile SpriteTile { get; set; }

        public bool IsFromSpriteSheet
        {
            get { return SpriteTile != null; }
        }

        /// <summary>
        /// Set when the art has no file: Texture is then a single white pixel, to be drawn at the
        /// size the element gives.
        /// </summary>
        public bool IsPlaceholder { get; set; }
    }
}
