/*
 * Describes one placed image as plain settable data: its texture, position, optional size, origin,
 * scale, rotation, tint, alignment and the key frames it may animate through.
 */
using System.Collections.Generic;

namespace Jalreza.Core
{
    /// <summary>
    /// A texture (or sprite-sheet tile) placed in a state.
    /// </summary>
    public class Sprite
    {
        public string Type { get; set; }
        public string Texture { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        /// <summary>
        /// Nullable, unlike Left and Top, so an unset size stays distinct from a size of zero.
        /// </summary>
        public float? Width { get; set; }
        public float? Height { get; set; }
        public float OriginX { get; set; }
        public float OriginY { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Rotate { get; set; }
        /// <summary>
        /// Alpha and colour channels default to 255, an untinted opaque image, on the 0-255 range
        /// that ColorUtil.ApplyAlpha takes.
        /// </summary>
        public int Alpha { get; set; } = 255;
        public int Red { get; set; } = 255;
        public int Green { get; set; } = 255;
        public int Blue { get; set; } = 255;
        public bool FlipHorizontal { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public List<KeyFrame> Frames { get; set; }
    }
}
