using System;
using System.Collections.Generic;
using Jalreza.Core;

namespace Jalreza.XNA
{
    /// <summary>
    /// One state of an element while it is shown: the components its element built for the
    /// state's sprites, texts and child elements, and the state's frame counter and events.
    /// </summary>
    public class ElementStateComponent : BaseDrawableGameComponent
    {
        private readonly ElementState _state;
        private readonly ElementComponent _elementComponent;
        private readonly SoundManager _soundManager;
        private bool _started;

        public ElementStateComponent(JalrezaGame game, ElementState state, ElementComponent elementComponent) : base(game)
        {
            _state = state;
            _elementComponent = elementComponent;
            _soundManager = game.Services.GetService<SoundManager>();
            Children = new List<BaseDrawableGameComponent>();
        }

        public List<BaseDrawableGameComponent> Children { get; private set; }

        public string ClickState
        {
            get { return _state.ClickState; }
        }

        public int CurrentFrame { get; set; }

        /// <summary>
        /// Receives the state's events instead of the default handling (sounds are played).
        /// </summary>
        public Action<Event> ExternalEventHandler { get; set; }

        public bool Finished
        {
            get { return !_state.Loops && CurrentFrame >= _state.MaxFrame; }
        }

        public bool Loops
        {
            get { return _state.Loops; }
        }

        public short MaxFrame
        {
            get { return _state.MaxFrame; }
        }

        /// <summary>
        /// Has the element build the state's sprites, then texts, then child elements.
        /// </summary>
        public override void Setup()
        {
            foreach (Sprite sprite in _state.Sprites)
            {
                _elementComponent.CreateSprite(sprite);
            }
            foreach (TextObject textObject in _state.TextObjects)
            {
                _elementComponent.CreateTextObject(textObject);
            }
            foreach (ChildElement childElement in _state.ChildElements)
            {
                _elementComponent.CreateChildElement(childElement);
            }
            Enabled = true;
        }

        /// <summary>
        /// Moves to the next frame (the first call stays on the start frame), wrapping when the
        /// state loops, and fires the events of the frame reached.
        /// </summary>
        internal void NextFrame()
        {
            if (!_started)
            {
                _started = true;
            }
            else if (CurrentFrame < _state.MaxFrame)
            {
                CurrentFrame++;
            }
            else if (_state.Loops)
            {
                CurrentFrame = 0;
            }
            else
            {
                return;
            }

            foreach (Event e in _state.Events)
            {
                if (e.Frame != CurrentFrame)
                {
                    continue;
                }
                if (ExternalEventHandler != null)
                {
                    ExternalEventHandler(e);
                }
                else if (e.Name == "sound" && _soundManager != null)
                {
                    _soundManager.PlaySound(e.Parameter);
                }
            }
        }

        /// <summary>
        /// Makes every child take the element's new colour.
        /// </summary>
        public void RefreshChildrenColor()
        {
            foreach (BaseDrawableGameComponent child in Children)
            {
                if (child is ElementComponent element)
                {
                    element.RenderColorInvalid = true;
                }
                else if (child is SpriteComponent sprite)
                {
                    sprite.CalculateRenderColor();
                }
                else if (child is TextObjectComponent text)
                {
                    text.CalculateRenderColor();
                }
            }
        }

        public override void Update()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i].Enabled)
                {
                    Children[i].Update();
                }
            }
        }

        public override void Draw()
        {
            foreach (BaseDrawableGameComponent child in Children)
            {
                if (child.Enabled)
                {
                    child.Draw();
                }
            }
        }
    }
}
