/*
 * Draws an element as a tree of components: its own box, an ElementStateComponent holding the
 * current state's sprites and texts, and the child elements built for that state. Setup loads the
 * element, folds the ChildElement's placement into this component once, computes the first
 * geometry and colour, and picks a start state. That state is applied at the first Update, or the
 * first Draw if no Update came. State changes are always queued in _newState and applied at the
 * start of the next Update, which rebuilds the state component and its children. Children are
 * placed again whenever this element's GeometryVersion moves, which happens on every geometry
 * recompute, frame step or state change. ParentElement must be set before Setup, since Setup
 * already places the box inside it.
 */
using System;
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jalreza.XNA
{
    /// <summary>
    /// Shows an element: builds the current state's sprites, texts and child elements, places them,
    /// runs the state's animation and turns a click on its box into OnClick/OnClickFinished.
    /// Positions and sizes are pixels; Left/Top/Right/Bottom are margins in the parent's box (or
    /// the screen) that the alignments pick from, and the origin is a fraction of the size.
    /// </summary>
    public class ElementComponent : BaseDrawableGameComponent
    {
        /// <summary>
        /// A public field rather than a property so children can pass it by reference when mixing
        /// in the parent's colour. CalculateRenderColor rebuilds it.
        /// </summary>
        public Color RenderColor;

        protected BinaryLoader _binaryLoader;
        protected ElementBuilder _builder;
        protected Camera _camera;
        protected Vector2 _center;
        protected List<ElementComponent> _childElementComponents = new List<ElementComponent>();
        /// <summary>
        /// State played on a click. It is taken from the ClickState of each applied state that
        /// names one, and otherwise keeps its earlier value.
        /// </summary>
        protected ElementState _clickState;
        protected Color _color = Color.White;
        protected ContentLoader _contentLoader;
        protected Color _defaultColor = Color.White;
        protected bool _flippedHorizontal;
        protected bool _flippedHorizontalSet;
        /// <summary>
        /// Seconds per animation frame, 30 frames a second.
        /// </summary>
        protected float _frameDuration = 1f / 30f;
        /// <summary>
        /// Zero means a state has just been applied, so the next UpdateFrameCounter steps a frame
        /// at once.
        /// </summary>
        protected float _frameTimer;
        protected InputManager _inputManager;
        protected float _left;
        /// <summary>
        /// State waiting to be applied at the next update; null when none is waiting.
        /// </summary>
        protected ElementState _newState;
        /// <summary>
        /// Frame the waiting state starts at, applied after its state component is set up.
        /// </summary>
        protected short? _newStateStartFrame;
        protected float _scaleX = 1f;
        protected float _scaleY = 1f;
        protected ScreenManager _screenManager;
        protected SoundManager _soundManager;
        protected SpriteBatch _spriteBatch;
        protected ElementStateComponent _stateComponent;
        protected List<ElementState> _states = new List<ElementState>();
        protected float _top;
        protected float? _width;
        protected Rectangle _worldRectangle;

        /// <summary>
        /// True when a subclass overrides OnClick or OnClickFinished. UpdateInput hit-tests such
        /// elements even when no action or click state is set.
        /// </summary>
        private readonly bool _overridesClick;
        private float _right;
        private float _bottom;
        private float? _height;
        private float _originX;
        private float _originY;
        private float _translateX;
        private float _translateY;
        private int _alpha = 255;
        /// <summary>
        /// Set once the ChildElement's placement has been folded in, so a second Setup does not add
        /// the offsets again.
        /// </summary>
        private bool _placed;
        private bool _pressed;
        /// <summary>
        /// Set while a click state plays; UpdateClickState clears it and calls OnClickFinished.
        /// </summary>
        private bool _clickPending;
        /// <summary>
        /// State to return to once the click state has played.
        /// </summary>
        private ElementState _stateBeforeClick;
        /// <summary>
        /// Parent's GeometryVersion at this element's last placement. Versions count up from zero,
        /// so -1 never matches one.
        /// </summary>
        private int _parentGeometryVersion = -1;

        public ElementComponent(JalrezaGame game) : base(game)
        {
            _binaryLoader = game.Services.GetService<BinaryLoader>();
            _camera = game.Services.GetService<Camera>();
            _contentLoader = game.Services.GetService<ContentLoader>();
            _inputManager = game.Services.GetService<InputManager>();
            _screenManager = game.Services.GetService<ScreenManager>();
            _soundManager = game.Services.GetService<SoundManager>();
            _spriteBatch = game.Services.GetService<SpriteBatch>();
            _builder = new ElementBuilder(game);
            RenderColor = Color.White;
            PressOverColor = Color.Gray;
            GrayOnPressed = true;
            RenderColorInvalid = true;
            // Both flags start set so the first RefreshRender computes geometry and colour even
            // without Setup.
            RenderGeometryInvalid = true;

            System.Type type = GetType();
            // GetMethod returns the most derived declaration, so DeclaringType differs from
            // ElementComponent only when a subclass overrides the parameterless method.
            _overridesClick = type.GetMethod("OnClick", System.Type.EmptyTypes).DeclaringType != typeof(ElementComponent)
                || type.GetMethod("OnClickFinished", System.Type.EmptyTypes).DeclaringType != typeof(ElementComponent);
        }

        #region Properties

        public int Alpha
        {
            get { return _alpha; }
            // Any alpha change only marks the colour invalid; the tint is recomputed at the next
            // RefreshRender.
            set { _alpha = value; RenderColorInvalid = true; }
        }

        /// <summary>
        /// When flipped, the element's own sprites' images are mirrored but not their places; its
        /// child elements still take mirrored places, as a unit's segments do.
        /// </summary>
        public bool AltFlip { get; set; }

        public float Bottom
        {
            get { return _bottom; }
            set { _bottom = value; RenderGeometryInvalid = true; }
        }

        public Vector2 Center
        {
            get { return _center; }
        }

        public ChildElement ChildElement { get; set; }

        public List<ElementComponent> ChildElementComponents
        {
            get { return _childElementComponents; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; RenderColorInvalid = true; }
        }

        public ElementState CurrentState { get; set; }

        public Color DefaultColor
        {
            get { return _defaultColor; }
            set { _defaultColor = value; }
        }

        public bool DoNotEnableOnSetup { get; set; }

        public Element Element { get; set; }

        public string ElementFile { get; set; }

        public bool FlippedHorizontal
        {
            get { return _flippedHorizontal; }
            set { _flippedHorizontal = value; _flippedHorizontalSet = true; RenderGeometryInvalid = true; }
        }

        public bool GrayOnPressed { get; set; }

        public bool HardCull { get; set; }

        public float? Height
        {
            get { return _height; }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public bool IgnoreParentScale { get; set; }

        public string InitialStateName { get; set; }

        public float Left
        {
            get { return _left; }
            set { _left = value; RenderGeometryInvalid = true; }
        }

        public Vector2 Location
        {
            get { return new Vector2(_left, _top); }
        }

        public string Name
        {
            get { return Element != null ? Element.Name : ElementFile; }
        }

        public Action<ElementComponent> OnClickAction { get; set; }

        public Action<ElementComponent> OnClickFinishedAction { get; set; }

        public float OriginX
        {
            get { return _originX; }
            set { _originX = value; RenderGeometryInvalid = true; }
        }

        public float OriginY
        {
            get { return _originY; }
            set { _originY = value; RenderGeometryInvalid = true; }
        }

        public ElementComponent ParentElement { get; set; }

        public float PreScaledHeight
        {
            // Unscaled size, zero while no size is known.
            get { return _height ?? 0f; }
        }

        public float PreScaledWidth
        {
            get { return _width ?? 0f; }
        }

        public Color PressOverColor { get; set; }

        public bool RenderColorInvalid { get; set; }

        public bool RenderGeometryInvalid { get; set; }

        public float Right
        {
            get { return _right; }
            set { _right = value; RenderGeometryInvalid = true; }
        }

        public float ScaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; RenderGeometryInvalid = true; }
        }

        public float ScaleY
        {
            get { return _scaleY; }
            set { _scaleY = value; RenderGeometryInvalid = true; }
        }

        public ElementStateComponent StateComponent
        {
            get { return _stateComponent; }
        }

        public float Top
        {
            get { return _top; }
            set { _top = value; RenderGeometryInvalid = true; }
        }

        public float TranslateX
        {
            get { return _translateX; }
            set { _translateX = value; RenderGeometryInvalid = true; }
        }

        public float TranslateY
        {
            get { return _translateY; }
            set { _translateY = value; RenderGeometryInvalid = true; }
        }

        public string Type
        {
            get { return ChildElement != null ? ChildElement.Type : null; }
        }

        public VerticalAlignment VerticalAlignment { get; set; }

        public float? Width
        {
            get { return _width; }
            set { _width = value; RenderGeometryInvalid = true; }
        }

        public Vector2 WorldOrigin { get; private set; }

        public Rectangle WorldRectangle
        {
            get { return _worldRectangle; }
        }

        /// <summary>
        /// Top-left of the box in world pixels, before rounding.
        /// </summary>
        internal Vector2 WorldPosition { get; private set; }

        /// <summary>
        /// Own scale times the key frame's scale times the parent's WorldScale, unless
        /// IgnoreParentScale.
        /// </summary>
        internal Vector2 WorldScale { get; private set; } = Vector2.One;

        /// <summary>
        /// Whether the contents are drawn mirrored (this element's flip combined with its parents').
        /// </summary>
        internal bool WorldFlipped { get; private set; }

        /// <summary>
        /// Counts placement changes (geometry or animation frame), so children know to place
        /// themselves again.
        /// </summary>
        internal int GeometryVersion { get; private set; }

        #endregion

        #region Setup

        public override void Setup()
        {
            // An Element assigned before Setup is kept, and ElementFile is loaded only when none
            // was given.
            if (Element == null && !string.IsNullOrEmpty(ElementFile))
            {
                Element = _binaryLoader.LoadElement(ElementFile);
            }
            if (Element != null)
            {
                _states = Element.States;
                // A Width set before Setup wins over the element's own width.
                if (!_width.HasValue)
                {
                    _width = Element.Width;
                }
                if (!_height.HasValue)
                {
                    _height = Element.Height;
                }
            }
            if (ChildElement != null && !_placed)
            {
                _placed = true;
                // Values set before Setup act as offsets on the ChildElement's. For example, Left
                // 10 plus ChildElement.Left 40 gives 50, and ScaleX 2 times ChildElement.ScaleX
                // 0.5 gives 1.
                _left += ChildElement.Left;
                _top += ChildElement.Top;
                _scaleX *= ChildElement.ScaleX;
                _scaleY *= ChildElement.ScaleY;
                // An origin of 0 counts as unset, so an explicit 0 is replaced by the
                // ChildElement's origin.
                _originX = _originX == 0f ? ChildElement.OriginX : _originX;
                _originY = _originY == 0f ? ChildElement.OriginY : _originY;
                // The ChildElement's Left or Top alignment counts as unset and keeps the alignment
                // given before Setup.
                HorizontalAlignment = ChildElement.HorizontalAlignment == HorizontalAlignment.Left ? HorizontalAlignment : ChildElement.HorizontalAlignment;
                VerticalAlignment = ChildElement.VerticalAlignment == VerticalAlignment.Top ? VerticalAlignment : ChildElement.VerticalAlignment;
            }

            // No state component exists yet, so this first colour pass has no children to
            // recolour.
            PreFirstCalculations();
            CalculateRenderGeometry();
            CalculateRenderColor();

            string stateName = InitialStateName;
            if (string.IsNullOrEmpty(stateName) && ChildElement != null)
            {
                stateName = ChildElement.State;
            }
            ElementState state = string.IsNullOrEmpty(stateName) ? null : GetState(stateName);
            if (state == null)
            {
                // Falls back to the first state whose name matches the initial or ChildElement
                // state, then to "default", then to the first state. With no states at all,
                // nothing is shown.
                state = GetState("default") ?? (_states.Count > 0 ? _states[0] : null);
            }
            // Applied, and its children built, at the first update, so a subclass can finish its
            // own setup after base.Setup() before its CreateChildElement runs.
            _newState = state;

            // Enabled is set last, so the component takes part in updates only once it is fully
            // set up.
            Enabled = !DoNotEnableOnSetup;
        }

        /// <summary>
        /// Runs once the element is loaded and its size known, before it is first placed.
        /// </summary>
        public virtual void PreFirstCalculations()
        {
        }

        /// <summary>
        /// Shrinks the children by the screen manager's extra-small ratio, when the screen has one.
        /// </summary>
        public void ApplyExtraSmallRatio()
        {
            // Does nothing without a screen manager or a ratio.
            if (_screenManager == null || !_screenManager.ExtraSmallRatio.HasValue)
            {
                return;
            }
            // Only scales children that already exist. A later state change builds a fresh child
            // list that is not scaled. With ratio 0.5, a child at Left 40 and ScaleX 1 ends at
            // Left 20 and ScaleX 0.5.
            float ratio = _screenManager.ExtraSmallRatio.Value;
            foreach (ElementComponent child in _childElementComponents)
            {
                child.ScaleX *= ratio;
                child.ScaleY *= ratio;
                child.Left *= ratio;
                child.Right *= ratio;
                child.Top *= ratio;
                child.Bottom *= ratio;
            }
        }

        #endregion

        #region Building

        public virtual ElementComponent CreateChildElement(ChildElement childElement)
        {
            // Needs _stateComponent. ApplyNewState assigns it before calling its Setup, so the
            // create methods work from that point on.
            ElementComponent component = _builder.CreateElementComponent(childElement, this);
            _stateComponent.Children.Add(component);
            _childElementComponents.Add(component);
            // The hook runs after the child is registered, so it can reach the child through
            // ChildElementComponents.
            RefreshChildElement(component);
            return component;
        }

        public virtual SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent component = _builder.CreateSpriteComponent(sprite, this);
            _stateComponent.Children.Add(component);
            RefreshSprite(component);
            return component;
        }

        public virtual TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent component = _builder.CreateTextComponent(textObject, this);
            _stateComponent.Children.Add(component);
            RefreshText(component);
            return component;
        }

        /// <summary>
        /// Lets a subclass fill in a child element after it is built.
        /// </summary>
        public virtual void RefreshChildElement(ElementComponent element)
        {
        }

        /// <summary>
        /// Lets a subclass adjust a sprite after it is built.
        /// </summary>
        public virtual void RefreshSprite(SpriteComponent sprite)
        {
        }

        /// <summary>
        /// Lets a subclass fill in a text after it is built.
        /// </summary>
        public virtual void RefreshText(TextObjectComponent text)
        {
        }

        #endregion

        #region States

        public ElementState GetState(string name)
        {
            // Returns the first state with that exact name, or null, which SetState ignores.
            return _states.Find(s => s.Name == name);
        }

        public bool IsState(string name)
        {
            // Compares names, not instances.
            return CurrentState != null && CurrentState.Name == name;
        }

        /// <summary>
        /// Whether a state change to the named state is waiting for the next update.
        /// </summary>
        public bool IsNewState(string name)
        {
            return _newState != null && _newState.Name == name;
        }

        /// <summary>
        /// Asks for the named state from the next update on. Asking for the state the element is
        /// already in does nothing unless forceRestart; startFrame starts it at that frame.
        /// </summary>
        public virtual void SetState(string stateName, bool forceRestart = false, short? startFrame = null)
        {
            SetState(GetState(stateName), forceRestart, startFrame);
        }

        public void SetState(ElementState state, bool forceRestart = false)
        {
            SetState(state, forceRestart, null);
        }

        private void SetState(ElementState state, bool forceRestart, short? startFrame)
        {
            // Compares against the waiting state if there is one, otherwise the current one.
            // Asking for the waiting state again is ignored, while asking for the current state
            // replaces a different waiting one. An unknown name gives null and changes nothing.
            if (state == null || (!forceRestart && (_newState ?? CurrentState) == state))
            {
                return;
            }
            _newState = state;
            // A restart request with no start frame clears any start frame an earlier request
            // left.
            _newStateStartFrame = startFrame;
        }

        /// <summary>
        /// Makes the waiting state current and builds its components.
        /// </summary>
        protected virtual void ApplyNewState()
        {
            CurrentState = _newState;
            _newState = null;

            if (CurrentState != null)
            {
                // A new list, so children of the previous state are dropped from
                // ChildElementComponents.
                _childElementComponents = new List<ElementComponent>();
                _stateComponent = new ElementStateComponent(_game, CurrentState, this);
                _stateComponent.Setup();

                if (!string.IsNullOrEmpty(_stateComponent.ClickState))
                {
                    _clickState = GetState(_stateComponent.ClickState);
                }
                // Applied after Setup, which would otherwise build the state from its start.
                if (_newStateStartFrame.HasValue)
                {
                    _stateComponent.CurrentFrame = _newStateStartFrame.Value;
                    _newStateStartFrame = null;
                }
            }
        }

        /// <summary>
        /// Advances the animation one frame every frame duration; the first call shows the first
        /// frame at once.
        /// </summary>
        public virtual void UpdateFrameCounter()
        {
            // A zero timer marks a freshly applied state. If Elapsed is also zero, the next call
            // steps again.
            if (_frameTimer == 0)
            {
                IncrementFrame();
            }
            else if (_frameTimer > _frameDuration)
            {
                IncrementFrame();
                _frameTimer -= _frameDuration;
            }
            _frameTimer += _game.Elapsed;
        }

        public virtual void IncrementFrame()
        {
            if (_stateComponent != null)
            {
                _stateComponent.NextFrame();
                // Lets children pick up the key frame of the new frame.
                GeometryVersion++;
            }
        }

        #endregion

        #region Geometry and colour

        /// <summary>
        /// Places the box: the origin point goes to the aligned margin in the parent's box (or the
        /// screen), scaled by the parent's scale.
        /// </summary>
        public virtual void CalculateRenderGeometry()
        {
            RenderGeometryInvalid = false;

            Vector2 parentPosition = Vector2.Zero;
            Vector2 parentScale = Vector2.One;
            // With no parent, the margins are taken in the screen's box.
            float containerWidth = Jalreza.Core.Screen.Width;
            float containerHeight = Jalreza.Core.Screen.Height;
            bool parentFlipped = false;
            KeyFrame keyFrame = null;
            if (ParentElement != null)
            {
                parentPosition = ParentElement.WorldPosition;
                parentScale = IgnoreParentScale ? Vector2.One : ParentElement.WorldScale;
                // The parent's unscaled size is the container, and the result is scaled by
                // parentScale below. A parent with no size gives a zero container.
                containerWidth = ParentElement.Width ?? 0f;
                containerHeight = ParentElement.Height ?? 0f;
                parentFlipped = ParentElement.WorldFlipped;
                _parentGeometryVersion = ParentElement.GeometryVersion;
                if (ChildElement != null && ParentElement.StateComponent != null)
                {
                    // Key frames of this child inside the parent's current animation frame.
                    keyFrame = KeyFrame.At(ChildElement.Frames, ParentElement.StateComponent.CurrentFrame);
                }
            }

            float x = Align(HorizontalAlignment, _left, _right, containerWidth) + _translateX;
            float y = Align(VerticalAlignment, _top, _bottom, containerHeight) + _translateY;
            Vector2 scale = new Vector2(_scaleX, _scaleY);
            if (keyFrame != null)
            {
                // The key frame is given in the ChildElement's terms, whose base Left/Top Setup
                // already added to _left/_top, so only the difference is applied.
                x += keyFrame.Left - ChildElement.Left;
                y += keyFrame.Top - ChildElement.Top;
                scale *= new Vector2(keyFrame.ScaleX, keyFrame.ScaleY);
            }
            float originX = _originX;
            if (parentFlipped)
            {
                // Mirrors the point inside the parent's unscaled box. For width 200, x 110 becomes
                // 90, and the origin fraction is mirrored to match.
                x = containerWidth - x;
                originX = 1f - originX;
            }

            // XOR, so a flipped element inside a flipped parent draws unflipped.
            WorldFlipped = _flippedHorizontal ^ (ParentElement != null && ParentElement.WorldFlipped);
            WorldScale = scale * parentScale;
            // Example: parent at x 50 with scale 2, container width 200, Center alignment, Left
            // 10. That gives x = 100 + 10 = 110, so WorldOrigin.X = 50 + 110 × 2 = 270.
            WorldOrigin = parentPosition + new Vector2(x, y) * parentScale;
            float width = (_width ?? 0f) * WorldScale.X;
            float height = (_height ?? 0f) * WorldScale.Y;
            // The element's own scale works about the centre of its box, so a box placed by its
            // unscaled size (Left = centre - PreScaledWidth / 2) keeps that centre when scaled.
            Vector2 box = new Vector2(_width ?? 0f, _height ?? 0f) * parentScale;
            // Continuing the example with width 40 and own scale 1: width 80 and box 80. Origin
            // 0.5 puts the left edge at 270 - 40 = 230, and origin 0 puts it at 270 + 40 - 40 =
            // 270. With own scale 2 and origin 0, the box is 160 wide with its left edge at 230,
            // keeping centre 310.
            WorldPosition = WorldOrigin + new Vector2((0.5f - originX) * box.X - width / 2f, (0.5f - _originY) * box.Y - height / 2f);
            // The int casts truncate, so 230.7 becomes 230.
            _worldRectangle = new Rectangle((int)WorldPosition.X, (int)WorldPosition.Y, (int)width, (int)height);
            _center = WorldPosition + new Vector2(width / 2f, height / 2f);
            // Children compare this against their stored version and place themselves again.
            GeometryVersion++;
        }

        /// <summary>
        /// Where a margin puts the origin along one axis of a container.
        /// </summary>
        internal static float Align(HorizontalAlignment alignment, float near, float far, float size)
        {
            // Center treats near as an offset from the middle, and Right measures far in from the
            // right edge. With size 200: Center with near 10 gives 110, and Right with far 30
            // gives 170.
            switch (alignment)
            {
                case HorizontalAlignment.Center:
                    return size / 2f + near;
                case HorizontalAlignment.Right:
                    return size - far;
                default:
                    return near;
            }
        }

        /// <summary>
        /// Same rule as the horizontal form, for the vertical axis.
        /// </summary>
        internal static float Align(VerticalAlignment alignment, float near, float far, float size)
        {
            switch (alignment)
            {
                case VerticalAlignment.Center:
                    return size / 2f + near;
                case VerticalAlignment.Bottom:
                    return size - far;
                default:
                    return near;
            }
        }

        public virtual void CalculateRenderColor()
        {
            RenderColorInvalid = false;
            // The press colour replaces the colour rather than mixing with it.
            RenderColor = _pressed && GrayOnPressed ? PressOverColor : _color;
            if (_alpha < 255)
            {
                // Scales all four channels by alpha / 255, so 128 gives about 0.5. A negative
                // alpha counts as zero.
                RenderColor *= Math.Max(_alpha, 0) / 255f;
            }
            if (ParentElement != null)
            {
                // Uses the parent's last computed RenderColor.
                ColorUtil.ApplyParentColor(ref RenderColor, ref ParentElement.RenderColor);
            }
            if (_stateComponent != null)
            {
                // Recolours the state's sprites, texts and children from the new RenderColor.
                _stateComponent.RefreshChildrenColor();
            }
        }

        /// <summary>
        /// Places the box again when it or its parent moved, then recolours it when asked.
        /// </summary>
        private void RefreshRender()
        {
            // A parent's version that has moved forces a new placement even though nothing on this
            // element changed.
            if (RenderGeometryInvalid || (ParentElement != null && ParentElement.GeometryVersion != _parentGeometryVersion))
            {
                CalculateRenderGeometry();
            }
            if (RenderColorInvalid)
            {
                CalculateRenderColor();
            }
        }

        #endregion

        #region Clicks

        /// <summary>
        /// A click on the box: runs OnClickAction and plays the click state; OnClickFinished follows
        /// when that state has played, so an element whose states name no click state never finishes one.
        /// </summary>
        public virtual void OnClick()
        {
            // A subclass override that skips base.OnClick runs neither the action nor the click
            // state.
            if (OnClickAction != null)
            {
                OnClickAction(this);
            }
            if (_clickState != null)
            {
                // Taken before SetState, so it is the state the element was in, or was about to
                // enter.
                _stateBeforeClick = _newState ?? CurrentState;
                _clickPending = true;
                // forceRestart, so clicking during the click state plays it again from the start.
                SetState(_clickState, true);
            }
        }

        public virtual void OnClickFinished()
        {
            if (OnClickFinishedAction != null)
            {
                OnClickFinishedAction(this);
            }
        }

        private void UpdateInput()
        {
            // Skips hit-testing when there is no input manager, the current state is not tappable,
            // or nothing would react to a click.
            if (_inputManager == null || (CurrentState != null && !CurrentState.Tappable) || !(_overridesClick || OnClickAction != null || OnClickFinishedAction != null || _clickState != null))
            {
                return;
            }
            // Tests against the truncated rectangle from the last placement.
            bool inside = _worldRectangle.Contains(_inputManager.ScreenPosition);
            // A press only counts when it starts inside the box.
            if (_inputManager.JustPressed && inside)
            {
                _pressed = true;
                RenderColorInvalid = true;
            }
            else if (_pressed && _inputManager.JustReleased)
            {
                _pressed = false;
                RenderColorInvalid = true;
                // Releasing outside the box clears the press without a click.
                if (inside)
                {
                    OnClick();
                }
            }
            else if (_pressed && (!_inputManager.Pressed || !inside))
            {
                _pressed = false;
                RenderColorInvalid = true;
            }
        }

        private void UpdateClickState()
        {
            // Waits while a state change is pending, including the click state itself before it is
            // applied.
            if (!_clickPending || _newState != null || _stateComponent == null)
            {
                return;
            }
            // The click state counts as playing until its frame reaches MaxFrame. If another state
            // replaced it, it counts as finished at once.
            bool playing = CurrentState == _clickState && _stateComponent.CurrentFrame < _stateComponent.MaxFrame;
            if (!playing)
            {
                _clickPending = false;
                // Goes back only if the click state is still current and the earlier state was a
                // different one.
                if (CurrentState == _clickState && _stateBeforeClick != null && _stateBeforeClick != _clickState)
                {
                    SetState(_stateBeforeClick);
                }
                OnClickFinished();
            }
        }

        #endregion

        #region Update and draw

        public override void Update()
        {
            // Applied first, so a state asked for during the last update is built before it is
            // placed, animated or clicked.
            ApplyPendingState();
            RefreshRender();
            if (_stateComponent != null)
            {
                UpdateFrameCounter();
                // A state that has played through moves on to the state its data names.
                if (_newState == null && _stateComponent.Finished && CurrentState.NextState != null)
                {
                    // Only when no other change is waiting, so an explicit SetState wins over the
                    // state's follow-on.
                    SetState(CurrentState.NextState);
                }
            }
            UpdateInput();
            // After UpdateInput, so a click made this update waits until its click state has been
            // applied.
            UpdateClickState();
            if (_stateComponent != null && _stateComponent.Enabled)
            {
                _stateComponent.Update();
            }
        }

        private void ApplyPendingState()
        {
            if (_newState != null)
            {
                // Done here rather than in ApplyNewState, which subclasses replace.
                ApplyNewState();
                // A zero timer makes the next UpdateFrameCounter step a frame at once.
                _frameTimer = 0f;
                // Makes children place themselves again against the new state's frames.
                GeometryVersion++;
                // Makes the next RefreshRender colour the new state's components.
                RenderColorInvalid = true;
            }
        }

        public override void Draw()
        {
            // An element that a paused parent never updates is still drawn in its first state.
            if (CurrentState == null)
            {
                ApplyPendingState();
            }
            if (!Enabled || _stateComponent == null)
            {
                return;
            }
            // Draw places and colours the element itself, so it stays correct without updates.
            RefreshRender();
            // HardCull skips drawing when the box lies wholly outside the camera bounds.
            if (HardCull && _camera != null && !_camera.Bounds.Intersects(_worldRectangle))
            {
                return;
            }
            if (_stateComponent.Enabled)
            {
                _stateComponent.Draw();
            }
        }

        #endregion
    }
}
