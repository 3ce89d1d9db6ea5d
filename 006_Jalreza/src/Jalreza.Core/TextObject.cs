/*
 * Describes one placed text as settable data: its key, font and size, its box, origin, scale,
 * tint, alignment, wrapping and the key frames it may animate through.
 */
using System.Collections.Generic;

namespace Jalreza.Core
{
    /// <summary>
    /// A text placed in a state; TextKey is looked up in the string table unless IsLiteral.
    /// </summary>
    public class TextObject
    {
        public string Type { get; set; }
        public string TextKey { get; set; }
        public bool IsLiteral { get; set; }
        public string Font { get; set; }
        public float FontSize { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float OriginX { get; set; }
        public float OriginY { get; set; }
        /// <summary>
        /// As in Sprite, scale defaults to 1 and alpha and colour channels to 255, so an unset text
        /// draws at its own size, untinted and opaque.
        /// </summary>
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        /// <summary>
        /// Nullable, so an absent value stays distinct from any number given.
        /// </summary>
        public float? ScaleForeignLatin { get; set; }
        public int Alpha { get; set; } = 255;
        public int Red { get; set; } = 255;
        public int Green { get; set; } = 255;
        public int Blue { get; set; } = 255;
        public TextAlignment TextAlignment { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public bool TextWrap { get; set; }
        public bool IgnoreSpecialLanguageFlags { get; set; }
        public List<KeyFrame> Frames { get; set; }
    }
}
