/*
 * Adds two parallax view matrices to the base camera. The far layer moves at a quarter of the
 * camera's horizontal speed and scales halfway toward the camera zoom. The near layer moves at
 * twice the horizontal speed. CalculateScale builds the far post-matrix, CalculateMatrix then uses
 * it to produce FarMatrix and NearMatrix, and Update derives FarBounds from the far matrix.
 * JustMoved is true for the first Update after each matrix recalculation and false after that.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class BattlepillarsCamera : Camera
    {
        public Matrix FarMatrix;
        public Matrix NearMatrix;
        private Matrix _farPost;
        public Rectangle FarBounds;
        public float _farZoomOffsetY;
        private float _farMod = 0.25f;
        private float _nearMod = 2f;
        public bool JustMoved = true;
        public byte moveCheck = 1;

        public BattlepillarsCamera(Game game)
            : base(game)
        {
            // Computed once at construction from the screen height, so a later change in
            // Screen.Height does not affect it.
            _farZoomOffsetY = (float)new ScreenUnit(266) - (Screen.Height - (float)new ScreenUnit(640)) * 0.4f;
        }

        /// <summary>
        /// Allows the game component to update itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            
            var position = Vector2.Transform(Vector2.Zero, Matrix.Invert(FarMatrix));
            // The top-left corner is the screen origin mapped back through the inverted far matrix
            // into far-layer space. The size is divided by the camera's own Scale, not by the far
            // layer's reduced zoom factor.
            FarBounds = new Rectangle((int)position.X, (int)position.Y, (int)(Screen.Width / Scale), (int)(Screen.Height / Scale));

            // CalculateMatrix resets moveCheck to 1, so JustMoved stays true for one Update after
            // a recalculation and then drops to false.
            if (moveCheck > 0)
            {
                JustMoved = true;
                moveCheck--;
            }
            else
            {
                JustMoved = false;
            }
        }

        protected override void CalculateMatrix()
        {
            base.CalculateMatrix();

            // At Scale 1 both terms are zero, so the far layer gets no vertical correction. Away
            // from 1 it offsets the far layer vertically to make up for its smaller zoom.
            var farZoomCorrectionY = (float)new ScreenUnit(100) * (1f - (1f / Scale)) + _farZoomOffsetY * (1f - Scale);
            FarMatrix = Matrix.CreateTranslation(new Vector3(-Position.X * _farMod, -Position.Y + farZoomCorrectionY, 0)) * _farPost;

            NearMatrix = Matrix.CreateTranslation(new Vector3(-Position.X * _nearMod, -Position.Y, 0)) * _postTranslateMatrix;
            moveCheck = 1;
        }

        protected override void CalculateScale()
        {
            // The far layer zooms halfway between no zoom and the camera zoom. For example, Scale
            // 2 gives 1.5 and Scale 0.5 gives 0.75.
            var factor = (1f + Scale) / 2;
            var scaling = Matrix.CreateScale(factor);
            // The far post-matrix is built from the pre-scale and post-scale matrices as they
            // stand before base.CalculateScale runs.
            _farPost = _preScaleMatrix;
            _farPost *= scaling;
            _farPost *= _postScaleMatrix;
            base.CalculateScale();
        }
    }
}
