/*
 * Gives a UI element whose text objects show one fixed tip string passed in at construction.
 * CreateTextObject builds a text component, attaches it to this element, calls Setup, then sets
 * the tip text and adds the component to the state component's children.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class TipBalloonComponent : ElementComponent
    {
        private string _tip;
        public TipBalloonComponent ( JalrezaGame game, string tip) : base ( game)
        {
            _tip = tip;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            var textObjectComponent = new TextObjectComponent(_game);
            textObjectComponent.TextObject = textObject;
            textObjectComponent.ParentElement = this;
            textObjectComponent.Setup();

            // Runs after Setup, so the tip is applied to an already set-up component.
            textObjectComponent.SetText(_tip, false);

            _stateComponent.Children.Add(textObjectComponent);
            return textObjectComponent;
        }

    }
}
