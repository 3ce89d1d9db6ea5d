/*
 * Animates a one-shot text. Show or ShowComplex resets the timer and enables the text. Update
 * advances the timer, then moves and fades the text through Place. Draw keeps it hidden until the
 * delay has passed.
 */
using Jalreza.Core;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// A short text that rises from Start and fades out over Time seconds, after waiting
    /// DelayTime seconds; it switches itself off when done.
    /// </summary>
    public class FloaterTextComponent : TextObjectComponent
    {
        private static readonly Color GainColor = new Color(120, 255, 120);
        private static readonly Color LossColor = new Color(255, 90, 90);

        private Color _showColor;
        private float _timer;

        public FloaterTextComponent(JalrezaGame game) : base(game)
        {
            OriginX = 0.5f;
            OriginY = 1f;
            Time = 1f;
            Enabled = false;
        }

        public float DelayTime { get; set; }

        public Vector2 Start { get; set; }

        public float Time { get; set; }

        public override void Setup()
        {
            base.Setup();
            Enabled = false;
        }

        public void Show(string text)
        {
            Show(text, true);
        }

        /// <summary>
        /// Shows a gain (positive) or a loss.
        /// </summary>
        public void Show(string text, bool positive)
        {
            ShowComplex(text, positive ? GainColor : LossColor);
        }

        public void ShowComplex(string text, Color color)
        {
            SetText(text, false);
            _showColor = color;
            _timer = 0f;
            Place(0f);
            Enabled = true;
        }

        public override void Update()
        {
            if (!Enabled)
            {
                return;
            }
            _timer += _game.Elapsed;
            // Progress is negative during the delay and runs from 0 to 1 over the next Time
            // seconds. For example, with DelayTime 0.5 and Time 1, a timer of 1 gives 0.5. A Time
            // of zero or less ends the text at once.
            float progress = Time > 0f ? (_timer - DelayTime) / Time : 1f;
            if (progress >= 1f)
            {
                Enabled = false;
                return;
            }
            // Clamped, so the text waits at Start in full colour.
            Place(MathHelper.Max(progress, 0f));
            base.Update();
        }

        public override void Draw()
        {
            if (_timer >= DelayTime)
            {
                base.Draw();
            }
        }

        private void Place(float progress)
        {
            Left = Start.X;
            // At progress p the text sits 40 screen units times p above Start, with its colour
            // scaled by 1 - p; halfway through it is 20 units up at half strength.
            Top = Start.Y - new ScreenUnit(40f) * progress;
            Color = _showColor * (1f - progress);
            CalculateRenderColor();
        }
    }
}
