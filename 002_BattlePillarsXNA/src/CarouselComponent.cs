/*
 * Runs a scrollable carousel of child elements along one axis. A float position counts element
 * slots from the first child, and its rounded value picks the selected child. Setup has subclasses
 * fill Children through SetupChildren, then derives the slot range and the starting position,
 * shrinks the layout on short screens and computes the touch bounds. Each Update either applies a
 * drag through HandleInputPressed or, when released, glides toward a target, decays momentum and
 * eases onto whole slots, and then pulls any overshoot back inside the range. A change of rounded
 * position refreshes SelectedElement and calls OnSelectedElementChanged, and PositionElements lays
 * the children out again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;
using System;
using System.Linq;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class CarouselComponent : ComponentGroup
    {        
        protected BinaryLoader _binaryLoader;
        protected InputManager _inputManager;

        public float Position {
            get {
                return _carouselPosition;
            }
        }
        /// <summary>
        /// Set by subclasses before Setup runs; when null, Setup starts at _unitCount / 2 in
        /// integer division, so both 4 and 5 children start at slot 2.
        /// </summary>
        protected float? _startingPosition;
        /// <summary>
        /// Fractional slot at the centre of the carousel: 2.4 means the centre lies 40% of the way
        /// from child 2 to child 3, and Math.Round of it gives the selected index.
        /// </summary>
        protected float _carouselPosition;
        protected float _lastCarouselPosition;
        /// <summary>
        /// Fractional part taken with % 1; C# keeps the sign of the dividend, so a position of -0.3
        /// gives -0.3, not 0.7.
        /// </summary>
        protected float _carouselRemainder;
        /// <summary>
        /// Distance in slots from the touch start after which a drag counts as scrolling.
        /// </summary>
        protected float _scrollDelta = 0.5f;
        /// <summary>
        /// Carousel position when the current press began; a release clears it together with
        /// Scrolling.
        /// </summary>
        protected float? _touchStartPosition;
        /// <summary>
        /// Set by ScrollToPosition and only pursued on frames with no press; a new press clears it.
        /// </summary>
        protected float? _targetPosition;
        protected float _minPosition;
        protected float _maxPosition;
        protected int _unitCount;
        /// <summary>
        /// Slots added per released Update; once input is accepted it is multiplied by 0.95 on
        /// every Update.
        /// </summary>
        protected float _carouselMomentum;
        /// <summary>
        /// Pixel gap between neighbouring slots before the perspective factor and GlobalScale are
        /// applied.
        /// </summary>
        protected int _baseElementSpacing = (int)new ScreenUnit(205);
        protected int _currentIndex;
        protected int _lastIndex;
        public bool Ready;
        public bool Scrolling;
        /// <summary>
        /// Seconds counted down by _game.Elapsed before Ready becomes true and the input and motion
        /// logic starts.
        /// </summary>
        protected float _inputDelay = 0.1f;
        public float GlobalScale;
        public ElementComponent SelectedElement;

        /// <summary>
        /// With scaling on, ScaleX is 0.75 + 0.2 * (_carouselX - distance) / _carouselX, so a
        /// centred element gets 0.95, and any result under 0.3 sets the scale to 0.
        /// </summary>
        protected bool _scaleElements = true;
        protected float _scaleBase = 0.75f;
        protected float _scaleDistanceMod = 0.2f;
        protected float _scaleThreshold = 0.3f;
        protected float _carouselX = Screen.Width / 2;
        protected float _carouselY = Screen.Height / 2.25f;
        protected float _carouselSize = (float)new ScreenUnit(200);
        public bool Horizontal = true;

        protected float _lastInputPosition;
        protected float _oldInputPosition;
        /// <summary>
        /// Strip of the screen where presses move the carousel, _carouselSize thick across the
        /// scroll axis, and optionally clipped to UIArea.
        /// </summary>
        public Rectangle Bounds;        
        public Rectangle? UIArea;

        public CarouselComponent(JalrezaGame game) : base(game) {            
        }
        /// <summary>
        /// Replaces the default centre of half the width and height / 2.25 with the given point.
        /// </summary>
        public CarouselComponent(JalrezaGame game, Vector2 position) : base(game) {
            _carouselX = position.X;
            _carouselY = position.Y;
        }

        public override void Setup() {
            Ready = false;
            _binaryLoader = _game.Services.GetService<BinaryLoader>();
            _inputManager = _game.Services.GetService<InputManager>();
            base.Setup();

            // Children must be filled before they are counted, and Setup indexes Children at the
            // start slot, so it needs at least one child here.
            SetupChildren();
            _unitCount = Children.Count;
            _minPosition = 0;
            _maxPosition = _unitCount-1;
            if (_startingPosition.HasValue) {
                _carouselPosition = _startingPosition.Value;
            }
            else {
                _carouselPosition = _unitCount / 2;
            }
            // Both indices start equal so the first Update does not report a selection change.
            _lastIndex = _currentIndex = (int)Math.Round(_carouselPosition);
            SelectedElement = Children[_currentIndex] as ElementComponent;
            OnSelectedElementChanged();
            
            // Ratio of logical height to 640; a ratio below 1 is shrunk further, so 0.75 becomes
            // 0.75 - 0.25 * 0.6 = 0.6, and the carousel centre moves by 20% of the gap between 640
            // screen units and the screen height.
            GlobalScale = Screen.Height / Screen.Scale / 640;
            if (GlobalScale < 1) {            
                GlobalScale -= (1 - GlobalScale) * 0.6f;
                _carouselY += ((float)new ScreenUnit(640) - Screen.Height) * 0.2f;
            }

            SetupBounds();
            // Ready is still false here, so this Update calls PositionElements even though nothing
            // has moved, which lays the children out at once.
            Update();
        }

        /// <summary>
        /// Builds a strip that spans the whole screen along the scroll axis and is centred on the
        /// carousel across it, then clips that strip to UIArea.
        /// </summary>
        public virtual void SetupBounds() {
            if (Horizontal) {
                Bounds = new Rectangle(
                    0,
                    (int)(_carouselY - _carouselSize/2),
                    (int)Screen.Width,
                    (int)_carouselSize
                );
            }
            else {
                Bounds = new Rectangle(
                    (int)(_carouselX-_carouselSize/2),
                    0,
                    (int)_carouselSize,
                    (int)Screen.Height
                );
            }

            // Moving X or Y inward keeps the old size, so the Right and Bottom checks that follow
            // use the moved edge; a column from 0 to 800 with a UIArea bottom of 700 ends with
            // Height 700.
            if (UIArea.HasValue) {
                if(Bounds.X < UIArea.Value.X) {
                    Bounds.X = UIArea.Value.X;
                }
                if(Bounds.Y < UIArea.Value.Y) {
                    Bounds.Y = UIArea.Value.Y;
                }
                if(Bounds.Right > UIArea.Value.Right) {
                    Bounds.Width = UIArea.Value.Right - Bounds.X;
                }
                if(Bounds.Bottom > UIArea.Value.Bottom) {
                    Bounds.Height = UIArea.Value.Bottom - Bounds.Y;
                }
            }
        }

        public virtual void SetupChildren() {
        }

        /// <summary>
        /// Only records the target; Update moves toward it on released frames.
        /// </summary>
        public void ScrollToPosition(float position) {
            _targetPosition = position;
        }

        public override void Update() {
            base.Update();

            // wait a little bit before accepting input at startup
            if (_inputDelay > 0) {
                // No input or motion is handled until the delay runs out, but the layout call
                // below still runs.
                _inputDelay -= _game.Elapsed;
            }
            else {
                Ready = true;

                // slow momentum
                if (_carouselMomentum != 0) {
                    _carouselMomentum *= 0.95f;
                }                

                if (_inputManager.Pressed) {
                    HandleInputPressed();
                }                
                else { // no input pressed
                    if (_targetPosition.HasValue) {
                        // Momentum is recomputed as a ninth of the remaining distance on each
                        // frame, so going from 2 toward 5 starts at 0.333 slots per frame and
                        // slows down near the end; within 0.1 the target is dropped and the
                        // snapping below finishes the move.
                        var distance = _targetPosition.Value - _carouselPosition;
                        if (distance < 0.1 && distance > -0.1) {
                            _targetPosition = null;
                            _carouselMomentum = 0;
                        }
                        else {
                            _carouselMomentum = distance / 9;
                        }
                        
                    }
                    else if (_touchStartPosition.HasValue) {
                        _touchStartPosition = null;
                        Scrolling = false;
                    }

                    // apply momentum
                    _carouselPosition += _carouselMomentum;

                    _carouselRemainder = _carouselPosition % 1;
                    float absMomentum = Math.Abs(_carouselMomentum);

                    // Easing applies only when nearly stopped and inside (min, max]. At 2.3 it
                    // moves back by 0.3 / 5 = 0.06 per frame. Once the remainder is under 0.01 and
                    // momentum is under 0.005, Floor or Ceiling lands it exactly on the slot.
                    if(absMomentum < 0.05 && _carouselPosition > _minPosition && _carouselPosition <= _maxPosition) {
                        if (absMomentum < 0.005) {
                            if (_carouselRemainder > 0.99f) {
                                _carouselPosition = (float)Math.Ceiling(_carouselPosition);
                                _carouselRemainder = 0;
                            }
                            else if (_carouselRemainder < 0.01f) {
                                _carouselPosition = (float)Math.Floor(_carouselPosition);
                                _carouselRemainder = 0;
                            }
                        }
                        if (_carouselRemainder != 0) {
                            if (_carouselRemainder > 0.5f) {
                                _carouselPosition += (1 - _carouselRemainder) / 5;
                            } else {
                                _carouselPosition -= _carouselRemainder / 5;
                            }
                        }
                    }
                }

                // correct to bounds
                if (_carouselPosition <= _minPosition) {
                    if(_carouselPosition +_minPosition > -0.0001f) {
                        _carouselPosition = _minPosition;
                    }
                    else {                    
                        _carouselPosition -= (_carouselPosition +_minPosition)/ 9;
                        _carouselRemainder = _carouselPosition % 1;
                    }
                }
                else if (_carouselPosition > _maxPosition) {
                    // Same pull-back at the top end: with a maximum of 4, a position of 5.9
                    // becomes 5.9 - 1.9 / 9 ≈ 5.689.
                    if(_carouselPosition-_maxPosition < 0.0001f) {
                        _carouselPosition = _maxPosition;
                    }
                    else {                    
                        _carouselPosition -= (_carouselPosition -_maxPosition)/ 9;
                        _carouselRemainder = _carouselPosition % 1;
                    }
                }

                _lastIndex = _currentIndex;
                // During an overshoot the rounded index can leave the range (-0.6 rounds to -1),
                // and then no element is selected.
                _currentIndex = (int)Math.Round(_carouselPosition);
                if (_currentIndex != _lastIndex) {                                    
                    if (_currentIndex >= _minPosition && _currentIndex <= _maxPosition) {
                        SelectedElement = Children[_currentIndex] as ElementComponent;
                    }
                    else {
                        SelectedElement = null;
                    }
                    OnSelectedElementChanged();
                }
            }
            
            // Skips the layout pass when the position has not moved, except during the startup
            // delay.
            if (_lastCarouselPosition != _carouselPosition  || !Ready) {
                PositionElements();
            }

            _lastCarouselPosition = _carouselPosition;
        }

        public virtual void OnSelectedElementChanged() {            
        }

        /// <summary>
        /// Presses outside Bounds are ignored. The first press frame only records the axis
        /// coordinate and the start position and cancels any target. Later frames move the carousel
        /// by the finger movement measured between the two previous samples, as a fraction of the
        /// screen size.
        /// </summary>
        protected virtual void HandleInputPressed() {
            if (Bounds.Contains(_inputManager.ScreenPosition)) {
                if (_inputManager.JustPressed) {
                    if (Horizontal) {
                        _lastInputPosition = _inputManager.ScreenPosition.X;
                        // Old and last are set to the same value so the first held frame gives a
                        // delta of 0.
                        _oldInputPosition = _lastInputPosition;
                    }
                    else {
                        _lastInputPosition = _inputManager.ScreenPosition.Y;
                        _oldInputPosition = _lastInputPosition;
                    }
                    _touchStartPosition = _carouselPosition;
                    _targetPosition = null;
                }
                else {
                    float newPosition;
                    float delta;
                    if(Horizontal) {
                        // calculate new position
                        newPosition = _inputManager.ScreenPosition.X;
                        delta = (_lastInputPosition - _oldInputPosition) / Screen.Width;                        
                    }
                    else {
                        // calculate new position
                        newPosition = _inputManager.ScreenPosition.Y;
                        delta = (_lastInputPosition - _oldInputPosition) / Screen.Height;
                    }

                    if (_scaleElements) {
                        if (_carouselPosition > _minPosition && _carouselPosition <= _maxPosition) {
                            // The carousel moves against the finger. Moving 80 px on an 800 px
                            // wide screen gives a delta of 0.1, which is 0.45 slots inside the
                            // range but only 0.2 slots past an end, so overshooting feels stiffer.
                            _carouselPosition -= delta * 4.5f;
                        }
                        else {
                            _carouselPosition -= delta * 2f;
                        }
                    }
                    else {
                        if (_carouselPosition > _minPosition && _carouselPosition <= _maxPosition) {
                            _carouselPosition -= delta * 10;
                        }
                        else {
                            _carouselPosition -= delta * 2f;
                        }
                    }

                    // set opposite momentum
                    _carouselMomentum = -delta*5;

                    _oldInputPosition = _lastInputPosition;
                    _lastInputPosition = newPosition;
                }

                // mark as scrolling once moved far enough from the touch start
                if (_touchStartPosition.HasValue && Math.Abs(_touchStartPosition.Value - _carouselPosition) >= _scrollDelta) {
                    Scrolling = true;
                }
            }
        }

        /// <summary>
        /// Each child is placed by its slot offset (position - index). The perspective factor p =
        /// 40 / (|offset| + 40) tightens spacing slightly with distance: at an offset of 2, p = 40
        /// / 42 ≈ 0.952. The foreach casts each child to ElementComponent.
        /// </summary>
        protected virtual void PositionElements() {
            int index = 0;
            foreach (ElementComponent element in Children) {                
                
                if (Horizontal) {
                    if (_scaleElements) {
                        // Scale is read from element.Center before Left is reassigned, so it
                        // follows the element's previous placement. A centre of 400 with the
                        // element at 600 gives 0.75 + 0.2 * 200 / 400 = 0.85.
                        float distFromCenter = Math.Abs(element.Center.X - _carouselX);
                        element.ScaleX = _scaleBase + _scaleDistanceMod * ((_carouselX - distFromCenter) / _carouselX);
                        if (element.ScaleX < _scaleThreshold) element.ScaleX = 0;
                        element.ScaleY = element.ScaleX;
                        var p = 40 / (Math.Abs(_carouselPosition - index) + 40);
                        // Children with an index below the position land before the centre;
                        // subtracting half the unscaled width centres the element on its slot, and
                        // GlobalScale is applied to the scale afterwards.
                        element.Left = _carouselX - ((_carouselPosition - index) * _baseElementSpacing * p * GlobalScale) - element.PreScaledWidth/2;
                        element.ScaleX *= GlobalScale;
                        element.ScaleY *= GlobalScale;
                    }
                    else {
                        // Without scaling, slots are half the base spacing apart and every element
                        // is drawn at a fixed scale of 0.5.
                        element.Left = _carouselX - ((_carouselPosition - index) * _baseElementSpacing / 2) - element.PreScaledWidth/2;
                        element.ScaleX = 0.5f;
                        element.ScaleY = 0.5f;
                    }
                    element.Top = _carouselY - element.PreScaledHeight/2;

                }
                else {
                    if (_scaleElements) {
                        float distFromCenter = Math.Abs(element.Center.Y - _carouselY);
                        element.ScaleX = _scaleBase + _scaleDistanceMod * ((_carouselY - distFromCenter) / _carouselY);
                        if (element.ScaleX < _scaleThreshold) element.ScaleX = 0;
                        element.ScaleY = element.ScaleX;
                        var p = 40 / (Math.Abs(_carouselPosition - index) + 40);
                        element.Top = _carouselY - ((_carouselPosition - index) * _baseElementSpacing * p * GlobalScale) - element.PreScaledHeight/2;
                        element.ScaleX *= GlobalScale;
                        element.ScaleY *= GlobalScale;
                    }
                    else {
                        element.Top = _carouselY - ((_carouselPosition - index) * _baseElementSpacing / 2) - element.PreScaledHeight/2;
                        element.ScaleX = 0.5f;
                        element.ScaleY = 0.5f;
                    }
                    element.Left = _carouselX - element.PreScaledWidth/2;
                }                

                // Recomputes drawing geometry after the new position and scale.
                element.CalculateRenderGeometry();

                index++;
            }
        }

        /// <summary>
        /// Recomputes the range and clamps the current index to the new last slot. SelectedElement
        /// is reassigned without calling OnSelectedElementChanged.
        /// </summary>
        protected override void PostAddChildren() {
            base.PostAddChildren();
            _unitCount = Children.Count;
            _minPosition = 0;
            _maxPosition = _unitCount-1;
            // Clamps the selection when children change.
            _currentIndex = _currentIndex > _maxPosition ? (int)_maxPosition : _currentIndex;
            SelectedElement = Children[_currentIndex] as ElementComponent;
            PositionElements();
        }

        protected override void PostRemoveChildren() {
            base.PostRemoveChildren();
            _unitCount = Children.Count;
            _minPosition = 0;
            _maxPosition = _unitCount-1;
            // Unlike PostAddChildren, this copes with an emptied list by clamping to 0 and
            // clearing the selection.
            _currentIndex = _currentIndex > _maxPosition ? Math.Max((int)_maxPosition, 0) : _currentIndex;
            SelectedElement = _unitCount > 0 ? Children[_currentIndex] as ElementComponent : null;
            PositionElements();
        }
    }

}
