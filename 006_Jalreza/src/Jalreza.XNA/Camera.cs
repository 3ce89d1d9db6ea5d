/*
 * Builds a world-to-screen matrix for a 2D view from a top-left position and a zoom about the
 * screen centre. Every setter stores position and scale, then Recalculate clamps the view centre,
 * rebuilds the zoom matrix and then the full matrix, which also yields Bounds. PointToScreen and
 * ScreenToPoint use that matrix in each direction.
 */
using System;
using Microsoft.Xna.Framework;
using CoreScreen = Jalreza.Core.Screen;

namespace Jalreza.XNA
{
    /// <summary>
    /// The view onto the world. Position is the world point at the screen's top-left when
    /// unzoomed; Scale zooms about the screen's centre. The view is kept between MinPosition and
    /// MaxPosition (centred when it is larger than that range).
    /// </summary>
    public class Camera : GameComponent
    {
        protected Matrix _preScaleMatrix;
        protected Matrix _postScaleMatrix;
        protected Matrix _postTranslateMatrix;
        private Vector2 _position;
        private float _scale = 1f;

        public Camera(Game game)
            : base(game)
        {
            _preScaleMatrix = Matrix.CreateTranslation(-CoreScreen.Width / 2f, -CoreScreen.Height / 2f, 0f);
            _postScaleMatrix = Matrix.CreateTranslation(CoreScreen.Width / 2f, CoreScreen.Height / 2f, 0f);
            _postTranslateMatrix = Matrix.Identity;
            // The identity matrix at scale 1 gives Bounds at the origin with the size of the
            // screen.
            SetMatrix(Matrix.Identity);
        }

        public Matrix Matrix { get; private set; }

        public Vector2 Position
        {
            get { return _position; }
        }

        public float Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                Recalculate();
            }
        }

        /// <summary>
        /// World edges that the visible area is kept inside; SetInitialStates sets them to zero and
        /// the screen size.
        /// </summary>
        public Vector2 MinPosition { get; set; }

        public Vector2 MaxPosition { get; set; }

        public Vector2 Center
        {
            // Zoom is about this same point, so it stays the centre of the view at any zoom.
            get { return _position + ScreenSize / 2f; }
        }

        /// <summary>
        /// The part of the world in view; worked out when the matrix changes.
        /// </summary>
        public Rectangle Bounds { get; private set; }

        private static Vector2 ScreenSize
        {
            get { return new Vector2(CoreScreen.Width, CoreScreen.Height); }
        }

        /// <summary>
        /// Unzoomed view of the layout screen at the origin, limited to that screen.
        /// </summary>
        public void SetInitialStates()
        {
            MinPosition = Vector2.Zero;
            MaxPosition = ScreenSize;
            _scale = 1f;
            _position = Vector2.Zero;
            Recalculate();
        }

        public void ResetZoom()
        {
            // Keeps the current centre and returns to zoom 1.
            SetCameraCenter(Center, 1f);
        }

        public void ResetZoom(Vector2 position)
        {
            _scale = 1f;
            _position = position;
            Recalculate();
        }

        public void SetCameraCenter(Vector2 center, float zoom)
        {
            _scale = zoom;
            // On a 960x640 screen, centre (1000, 500) gives position (520, 180) before clamping.
            _position = center - ScreenSize / 2f;
            Recalculate();
        }

        public void SetCameraTopLeft(Vector2 position)
        {
            _position = position;
            Recalculate();
        }

        public Vector2 PointToScreen(Vector2 point)
        {
            return Vector2.Transform(point, Matrix);
        }

        public Vector2 ScreenToPoint(Vector2 screenPosition)
        {
            // Inverts the matrix on every call.
            return Vector2.Transform(screenPosition, Matrix.Invert(Matrix));
        }

        protected virtual void CalculateScale()
        {
            // Rebuilt from Screen each time, so a changed layout size is picked up on the next
            // recalculation.
            _preScaleMatrix = Matrix.CreateTranslation(-CoreScreen.Width / 2f, -CoreScreen.Height / 2f, 0f);
            _postScaleMatrix = Matrix.CreateTranslation(CoreScreen.Width / 2f, CoreScreen.Height / 2f, 0f);
            _postTranslateMatrix = _preScaleMatrix * Matrix.CreateScale(_scale) * _postScaleMatrix;
        }

        protected virtual void CalculateMatrix()
        {
            // The world point is first moved by minus the position, then zoomed about the screen
            // centre.
            SetMatrix(Matrix.CreateTranslation(-_position.X, -_position.Y, 0f) * _postTranslateMatrix);
        }

        private void SetMatrix(Matrix matrix)
        {
            Matrix = matrix;
            // The inverse maps the screen's top-left corner back into the world; the size is the
            // screen divided by the zoom, so at zoom 2 on 960x640 Bounds covers 480x320.
            var topLeft = Vector2.Transform(Vector2.Zero, Matrix.Invert(matrix));
            var size = ScreenSize / _scale;
            Bounds = new Rectangle((int)topLeft.X, (int)topLeft.Y, (int)size.X, (int)size.Y);
        }

        private void Recalculate()
        {
            var half = ScreenSize / 2f;
            // Clamps the centre, not the top-left, using half the view size at the current zoom.
            // With a 960x640 screen at zoom 2 and a range from 0 to (1920, 1280), halfView X is
            // 240, so a centre X of 100 becomes 240 and position X becomes -240.
            var center = new Vector2(
                Clamp(_position.X + half.X, MinPosition.X, MaxPosition.X, half.X / _scale),
                Clamp(_position.Y + half.Y, MinPosition.Y, MaxPosition.Y, half.Y / _scale));
            _position = center - half;
            // CalculateMatrix reads the _postTranslateMatrix that CalculateScale has just rebuilt,
            // so this order must hold.
            CalculateScale();
            CalculateMatrix();
        }

        private static float Clamp(float center, float min, float max, float halfView)
        {
            // When the range is no wider than the view, the view is centred on the range: a range
            // of 0 to 960 with halfView 480 returns 480.
            if (max - min <= halfView * 2f)
            {
                return (min + max) / 2f;
            }
            // Reaching here means min + halfView is below max - halfView, which Math.Clamp
            // requires.
            return Math.Clamp(center, min + halfView, max - halfView);
        }
    }
}
