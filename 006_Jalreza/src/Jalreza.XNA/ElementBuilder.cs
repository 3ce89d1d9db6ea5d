/*
 * Creates element, sprite and text components for a parent element. Each create method fills in
 * the new component's properties and only then calls its Setup, so that setup already sees them.
 * ElementComponent.Setup reads ElementFile and ChildElement to load and place the element, and
 * reads ParentElement to place the box inside its parent.
 */
using System;
using Jalreza.Core;

namespace Jalreza.XNA
{
    /// <summary>
    /// Builds and sets up the plain components of an element's parts; the element adds them to
    /// its state.
    /// </summary>
    public class ElementBuilder
    {
        /// <summary>
        /// Passed to every component built, which takes its services from it.
        /// </summary>
        private readonly JalrezaGame _game;

        public ElementBuilder(JalrezaGame game)
        {
            _game = game;
        }

        public ElementComponent CreateElementComponent(ChildElement childElement, ElementComponent parent)
        {
            ElementComponent component = new ElementComponent(_game);
            component.ElementFile = childElement.File;
            component.ChildElement = childElement;
            component.ParentElement = parent;
            // Must follow the assignments above, because Setup loads the element from ElementFile
            // and computes its first geometry against ParentElement.
            component.Setup();
            return component;
        }

        public SpriteComponent CreateSpriteComponent(Sprite sprite, ElementComponent parent, Func<string, string> textureRenamer = null, bool ignoreAnimation = false)
        {
            SpriteComponent component = new SpriteComponent(_game, sprite, parent);
            component.TextureRenamer = textureRenamer;
            component.IgnoreAnimation = ignoreAnimation;
            component.Setup();
            return component;
        }

        /// <summary>
        /// Same as the overload above with no texture renamer, for callers that only need to set
        /// IgnoreAnimation.
        /// </summary>
        public SpriteComponent CreateSpriteComponent(Sprite sprite, ElementComponent parent, bool ignoreAnimation)
        {
            return CreateSpriteComponent(sprite, parent, null, ignoreAnimation);
        }

        public TextObjectComponent CreateTextComponent(TextObject textObject, ElementComponent parent, Func<string, string> textOverride = null)
        {
            TextObjectComponent component = new TextObjectComponent(_game);
            component.TextObject = textObject;
            component.ParentElement = parent;
            component.TextOverride = textOverride;
            component.Setup();
            return component;
        }
    }
}
