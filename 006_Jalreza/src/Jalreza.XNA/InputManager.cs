using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Jalreza.XNA
{
    /// <summary>
    /// The frame's input. On the desktop the left mouse button stands for a touch, the mouse
    /// wheel for a pinch and Escape for the Back key. Positions are in layout pixels (screen) and
    /// in world units through the camera (world).
    /// </summary>
    public class InputManager
    {
        private readonly JalrezaGame _game;
        private MouseState _mouse;
        private MouseState _lastMouse;
        private KeyboardState _keyboard;
        private KeyboardState _lastKeyboard;

        public InputManager(JalrezaGame game)
        {
            _game = game;
        }

        public bool Pressed
        {
            get { return _mouse.LeftButton == ButtonState.Pressed; }
        }

        public bool JustPressed
        {
            get { return Pressed && _lastMouse.LeftButton == ButtonState.Released; }
        }

        public bool JustReleased
        {
            get { return !Pressed && _lastMouse.LeftButton == ButtonState.Pressed; }
        }

        public Vector2 ScreenPosition { get; private set; }

        public Vector2 WorldPosition { get; private set; }

        /// <summary>
        /// The touches down this frame: the mouse, while its left button is held.
        /// </summary>
        public TouchCollection TouchCollection
        {
            get
            {
                return Pressed
                    ? new TouchCollection(new[] { new TouchLocation(0, JustPressed ? TouchLocationState.Pressed : TouchLocationState.Moved, ScreenPosition) })
                    : new TouchCollection(new TouchLocation[0]);
            }
        }

        /// <summary>
        /// How far the fingers spread this frame; here the wheel turn (120 a notch, up = zoom in).
        /// </summary>
        public float GetPinchZoom()
        {
            return _mouse.ScrollWheelValue - _lastMouse.ScrollWheelValue;
        }

        public bool IsKeyDown(Keys key)
        {
            return IsDown(_keyboard, key);
        }

        public bool IsKeyUp(Keys key)
        {
            return !IsDown(_keyboard, key);
        }

        public bool IsKeyJustPressed(Keys key)
        {
            return IsDown(_keyboard, key) && !IsDown(_lastKeyboard, key);
        }

        public void Update()
        {
            _lastMouse = _mouse;
            _lastKeyboard = _keyboard;
            _mouse = Mouse.GetState();
            _keyboard = Keyboard.GetState();

            var screenManager = _game.Services.GetService<ScreenManager>();
            var position = new Vector2(_mouse.X, _mouse.Y);
            ScreenPosition = screenManager == null ? position : Vector2.Transform(position, Matrix.Invert(screenManager.AdjustedMatrix));
            var camera = _game.Services.GetService<Camera>();
            WorldPosition = camera == null ? ScreenPosition : camera.ScreenToPoint(ScreenPosition);
        }

        private static bool IsDown(KeyboardState state, Keys key)
        {
            return state.IsKeyDown(key) || (key == Keys.Back && state.IsKeyDown(Keys.Escape));
        }
    }
}
