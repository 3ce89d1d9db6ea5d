/*
 * Button for the gold bypass purchase. Its "cost" text shows _cost, which the constructor sets to
 * 3. Every text object, whatever its type, is still added to the state's children and refreshed.
 */
using Jalreza.Core;
using Jalreza.XNA;
using System;

namespace BattlePillars.XNA
{
    public class GoldRequirementUnlockButton : ElementComponent
    {
        public int _cost;
        public GoldRequirementUnlockButton(JalrezaGame game) : base(game)
        {
            _cost = 3;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);

            switch (textObject.Type)
            {
                case "cost":
                    textObjectComponent.SetText(_cost.ToString());
                    break;
            }

            _stateComponent.Children.Add(textObjectComponent);
            RefreshText(textObjectComponent);
            return textObjectComponent;
        }
    }
}
