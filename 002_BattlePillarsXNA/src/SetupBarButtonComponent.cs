/*
 * Implements a setup-bar button that carries an index and a fixed caption. When its layout asks
 * for a text object, the button builds the text component, gives it that caption and attaches it
 * under its state component.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class SetupBarButtonComponent : ElementComponent
    {
        public int Index;

        private string _text = "";

        public SetupBarButtonComponent(BattlepillarsGame game, int index, string text)
            : base(game)
        {
            this.Index = index;
            _text = text;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textComponent = _builder.CreateTextComponent(textObject, this);
            textComponent.SetText(_text);
            // The text component is attached to the state component's children and then refreshed,
            // so it shows the caption.
            _stateComponent.Children.Add(textComponent);
            RefreshText(textComponent);
            return textComponent;
        }
    }
}
