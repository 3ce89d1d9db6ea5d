/*
 * Builds the camera's new center and zoom each frame and sends them to the shared Camera only when
 * the center has changed. Update applies these in order: a decaying random shake, horizontal touch
 * drag with momentum that coasts after release, the arrow keys, a scripted glide started by MoveX,
 * and zoom from keys or pinch, clamped between MinZoom and MaxZoom. The vertical center is derived
 * from the zoom and is never dragged. SetX jumps to a position at once. FirstSwipe and FirstPinch
 * record the first move and zoom change made while input is enabled.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class CameraControlComponent : BaseGameComponent
    {
        Vector2? _oldTouch;
        Vector2? _lastTouch;

        Camera _camera;

        /// <summary>
        /// Share of momentum kept each frame after release: 10 becomes 9, then 8.1, until it falls
        /// below 0.001 and is zeroed.
        /// </summary>
        float _cameraFriction = 0.9f;
        InputManager _inputManager;
        float _lowerThreshold;
        float _upperThreshold;
        float _moveSpeed = 10f;

        float _cameraMomentum = 0.0f;

        float _lastZoom = 0.0f;

        public float Zoom = 1.0f;
        public float MinZoom;
        public float MaxZoom = 1f;

        float _height;

        float _worldOffset;

        float _shakeAmount;
        Vector2 _shakeDelta;
        float _shakeDecay = 0.8f;

        float _moveXPosition;
        float _moveXAmount;
        bool _movingX;
        public bool MovingX { get { return _movingX; } }

        bool _moveXZoom;
        float _moveXZoomValue;

        public bool InputEnabled = true;

        public bool MoveFreely = true;
        public bool FirstSwipe = false;
        public bool FirstPinch = false;

        float _startX;

        bool _dragging;

        float _inputThreshold = (float)new ScreenUnit(10);

        public CameraControlComponent(JalrezaGame game, float upperThreshold, float lowerThreshold, float height)
            : base(game) 
        {
            _upperThreshold = upperThreshold;
            _lowerThreshold = lowerThreshold;
            _height = height;

            // This is the zoom at which the given world height fills the screen: a world 960 high
            // on a screen 480 high gives 0.5.
            MinZoom = Jalreza.Core.Screen.Height / height;
        }

        public override void Setup()
        {
            base.Setup();

            _camera = _game.Services.GetService<Camera>();
            _inputManager = _game.Services.GetService<InputManager>();

            // On short screens, a zoom still at its default of 1 is reduced so that 660 screen
            // units fit the height. The offset above used the old zoom, but _lastZoom starts at 0,
            // so the first Update sees a zoom change and recomputes the offset and the vertical
            // center.
            _worldOffset = (float)new ScreenUnit(100) - (float)new ScreenUnit(100) / Zoom;

            if (Zoom == 1f && Jalreza.Core.Screen.Height < (float)new ScreenUnit(640))
            {
                Zoom = Jalreza.Core.Screen.Height / (float)new ScreenUnit(660);
            }
        }

        Vector2 _lastCameraCenter;
        Vector2 _newCameraCenter;

        public override void Update()
        {
            base.Update();
            
            var previousCenter = _camera.Center;

            _newCameraCenter = _camera.Center;

            if (_shakeAmount != 0f)
            {
                // The previous shake offset is removed before a new one is added, so shaking never
                // shifts the camera over time. Once the amount falls below 0.5, the old offset is
                // removed and no new one is added.
                _newCameraCenter -= _shakeDelta;

                if (_shakeAmount < 0.5f)
                {
                    _shakeAmount = 0f;
                }
                else
                {
                    _shakeAmount *= _shakeDecay;
                    // Each axis gets a random offset between minus and plus the decayed amount.
                    // With amount 10 and decay 0.8, the limits are 8, then 6.4.
                    _shakeDelta.X = (((float)_random.NextDouble() * 2f) - 1) * _shakeAmount;
                    _shakeDelta.Y = (((float)_random.NextDouble() * 2f) - 1) * _shakeAmount;

                    _newCameraCenter += _shakeDelta;
                }
            }

            // Drag counts only while pressed inside the vertical band between the two thresholds,
            // and never with exactly two touches.
            if (InputEnabled && _inputManager.Pressed && _inputManager.ScreenPosition.Y < _lowerThreshold && _inputManager.ScreenPosition.Y > _upperThreshold && _inputManager.TouchCollection.Count != 2)
            {
                // The first pressed frame records the touch and its start X, and the second copies
                // it into the older sample. Only from the third frame on can the press become a
                // drag, once it moves more than _inputThreshold from the start X.
                if (_lastTouch == null)
                {
                    _lastTouch = _inputManager.ScreenPosition;
                    _startX = _lastTouch.Value.X;
                }
                else if (_oldTouch == null)
                {
                    _oldTouch = _lastTouch;
                }
                else
                {
                    float delta = Math.Abs(_startX - _inputManager.ScreenPosition.X);

                    if(!_dragging)
                    {                        
                        if(delta > _inputThreshold)
                        {
                            _dragging = true;

                            if (!MoveFreely)
                            {
                                MoveFreely = true;
                            }
                        }
                    }
                    else
                    {
                        // Momentum is the older sample minus the newer one, so moving the finger
                        // right moves the center left. The same value keeps the camera coasting
                        // after release.
                        _cameraMomentum = _oldTouch.Value.X - _lastTouch.Value.X;
                        _newCameraCenter.X += _cameraMomentum;
                        _oldTouch = _lastTouch;
                        _lastTouch = _inputManager.ScreenPosition;
                    }
                }
            }
            else
            {
                // The first frame after release only clears the touch samples. Coasting with
                // friction starts on the next frame.
                if (_lastTouch != null && InputEnabled)
                {
                    _oldTouch = null;
                    _lastTouch = null;
                    _dragging = false;
                }
                else
                {
                    if (_cameraMomentum != 0.0f)
                    {
                        _newCameraCenter.X += _cameraMomentum;
                        _cameraMomentum *= _cameraFriction;
                    }

                    if (Math.Abs(_cameraMomentum) < 0.001f)
                        _cameraMomentum = 0.0f;
                }
            }

            if (InputEnabled)
            {

                // Left moves the camera only when Right is not held. Setting momentum makes the
                // camera coast after the key is released.
                if (_inputManager.IsKeyDown(Keys.Left) && _inputManager.IsKeyUp(Keys.Right))
                {
                    float change = -_moveSpeed;
                    _cameraMomentum = change;
                    _newCameraCenter.X += change;

                    if (!MoveFreely)
                    {
                        MoveFreely = true;
                    }
                }
                else if (_inputManager.IsKeyDown(Keys.Right))
                {
                    float change = _moveSpeed;
                    _cameraMomentum = change;
                    _newCameraCenter.X += change;

                    if (!MoveFreely)
                    {
                        MoveFreely = true;
                    }
                }
            }

            if (_movingX)
            {
                // The glide moves a fixed fraction of the remaining distance each frame. With
                // target 1000, bounds center 600 and amount 0.1, the center moves 40, then 36.
                // Zoom eases toward its target the same way and snaps to it once the gap is under
                // 0.001.
                float change = _moveXPosition - _camera.Bounds.Center.X;
                _newCameraCenter.X += change * _moveXAmount;

                float changeZoom = 0f;

                if (_moveXZoom)
                {
                    changeZoom = _moveXZoomValue - Zoom;
                    Zoom += changeZoom * _moveXAmount;

                    if (Math.Abs(changeZoom) < 0.001f)
                    {
                        Zoom = _moveXZoomValue;
                    }
                }

                // The glide ends when this frame's step is under one screen unit and any zoom
                // target has been reached.
                if (Math.Abs(_camera.Center.X - _newCameraCenter.X) < (float)new ScreenUnit(1))
                {
                    if (!_moveXZoom || Zoom == _moveXZoomValue)
                    {
                        _movingX = false;
                    }
                }
            }

            if (InputEnabled)
            {
                KeyboardState keyboardState = Keyboard.GetState();

                // Keys change zoom by 0.01 per frame. The clamp below runs only while input is
                // enabled.
                if (keyboardState.IsKeyDown(Keys.Up))
                    Zoom -= 0.01f;

                if (Keyboard.GetState().IsKeyDown(Keys.Down))
                    Zoom += 0.01f;

                Zoom += _inputManager.GetPinchZoom() * 0.001f;

                if (Zoom < MinZoom)
                {
                    Zoom = MinZoom;
                }
                else if (Zoom > MaxZoom)
                {
                    Zoom = MaxZoom;
                }

                if (!FirstPinch && _lastZoom != Zoom)
                {
                    FirstPinch = true;
                }
            }

            if (_lastZoom != Zoom)
            {
                // The vertical center follows the zoom. At zoom 1 the offset is 0, and at 0.5 it
                // is minus 100 screen units. The center is the world height minus half the screen
                // height, plus that offset.
                _worldOffset = (float)new ScreenUnit(100) * (1 - (1 / Zoom));

                _newCameraCenter.Y = _height - Jalreza.Core.Screen.Height / 2f + _worldOffset;
            }

            if (_newCameraCenter != _lastCameraCenter)
            {
                _camera.SetCameraCenter(_newCameraCenter, Zoom);

                if (!FirstSwipe)
                {
                    if (InputEnabled && MoveFreely)
                    {
                        FirstSwipe = true;
                    }
                }
            }

            _lastZoom = Zoom;
            _lastCameraCenter = _newCameraCenter;

            // If the camera's center is the same as at the start of the frame, any MoveX glide is
            // ended.
            if (_camera.Center == previousCenter)
            {
                
                _movingX = false;
            }

        }

        public void Shake(float amount, float decay)
        {
            // Amount is in screen units. The delta is cleared only when no shake is active, so
            // Update does not subtract an offset that was never added.
            if (_shakeAmount == 0f)
            {
                _shakeDelta = Vector2.Zero;
            }
            _shakeAmount = (float)new ScreenUnit(amount);
            _shakeDecay = decay;
        }

        public void MoveX(float pos, float amount, bool zoom = false)
        {
            // Starts a glide. With zoom true this overload also eases the zoom back to 1; the
            // float overload below eases to the given zoom.
            _moveXPosition = pos;
            _moveXAmount = amount;
            _movingX = true;
            _moveXZoom = zoom;
            _moveXZoomValue = 1f;
        }

        public void MoveX(float pos, float amount, float zoom)
        {
            _moveXPosition = pos;
            _moveXAmount = amount;
            _movingX = true;
            _moveXZoom = true;
            _moveXZoomValue = zoom;

        }

        public void StopMoveX()
        {
            _moveXPosition = 0f;
            _moveXAmount = 0f;
            _movingX = false;
        }

        public void SetX(float X)
        {
            // Jumps straight to X, with the vertical center for the current zoom. It stores the
            // zoom and center as last sent, so the next Update has nothing to send unless
            // something else moves.
            _worldOffset = (float)new ScreenUnit(100) * (1 - (1 / Zoom));
            _newCameraCenter.X = X;
            _newCameraCenter.Y = _height - Jalreza.Core.Screen.Height / 2f + _worldOffset;

            _camera.SetCameraCenter(_newCameraCenter, Zoom);

            _lastZoom = Zoom;
            _lastCameraCenter = _newCameraCenter;
        }
    }
}
