using System.Collections.Generic;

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

        /// <summary>
        /// The placement at a frame: the key frame before it blended towards the one after it.
        /// Texture is the last one set at or before the frame. Null when there are no key frames.
        /// </summary>
        public static KeyFrame At(List<KeyFrame> frames, int frame)
        {
            if (frames == null || frames.Count == 0)
            {
                return null;
            }
            KeyFrame before = frames[0];
            KeyFrame after = frames[0];
            string texture = null;
            foreach (KeyFrame keyFrame in frames)
            {
                if (keyFrame.Frame <= frame)
                {
                    before = keyFrame;
                    after = keyFrame;
                    texture = keyFrame.Texture ?? texture;
                }
                else
                {
                    after = keyFrame;
                    break;
                }
            }
            float amount = after.Frame > before.Frame ? (frame - before.Frame) / (float)(after.Frame - before.Frame) : 0f;
            amount = amount < 0f ? 0f : amount;
            return new KeyFrame
            {
                Frame = (short)frame,
                Left = before.Left + (after.Left - before.Left) * amount,
                Top = before.Top + (after.Top - before.Top) * amount,
                ScaleX = before.ScaleX + (after.ScaleX - before.ScaleX) * amount,
                ScaleY = before.ScaleY + (after.ScaleY - before.ScaleY) * amount,
                Rotate = before.Rotate + (after.Rotate - before.Rotate) * amount,
                Alpha = (int)(before.Alpha + (after.Alpha - before.Alpha) * amount),
                Texture = texture
            };
        }
    }
}
