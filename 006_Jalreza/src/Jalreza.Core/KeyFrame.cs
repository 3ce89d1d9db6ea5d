namespace Jalreza.Core
{
    /// <summary>
    /// The placement of a sprite, text or child at a frame; frames between two key frames are
    /// interpolated. Texture, when set, switches the sprite's texture from this frame on.
    /// </summary>
    public class KeyFrame
    {
        public short Frame { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public float Rotate { get; set; }
        public int Alpha { get; set; } = 255;
        public string Texture { get; set; }
    }
}
