/*
 * Row of environment buttons in which each button child gets an index in creation order. A click
 * stores that index in Value and turns the other buttons off. Value starts at 5, which
 * MultiplayerSetupGameState reads as a random environment, while 0 to 4 name fixed environments.
 */
using System;
using System.Collections.Generic;


using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{

    public class SetupEnvironmentRowComponent : ElementComponent
    {
        private List<SetupEnvironmentRowButtonComponent> _buttons;

        public int Value { get { return _value; } }
        private int _value = 5;

        public SetupEnvironmentRowComponent(BattlepillarsGame game) : base(game)
        {
            _buttons = new List<SetupEnvironmentRowButtonComponent>();
        }

        public void SetValue(ElementComponent senderbutton)
        {
            // Same click rule as SetupBarComponent: a sender of another type makes this line
            // throw.
            _value = (senderbutton as SetupEnvironmentRowButtonComponent).Index;

            foreach (var button in _buttons)
            {
                if (button.Index != _value)
                {
                    button.SetState("off");
                }
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent;

            if (childElement.Type == "button")
            {

                // The button is given a file name instead of a preloaded element, and its click
                // handler is set before its Setup runs.
                childElementComponent = new SetupEnvironmentRowButtonComponent(_game as BattlepillarsGame, _buttons.Count)
                                        {
                                            ElementFile = childElement.File,
                                            ChildElement = childElement,
                                            ParentElement = this,
                                        };

                childElementComponent.OnClickAction = SetValue;

                childElementComponent.Setup();

                _buttons.Add(childElementComponent as SetupEnvironmentRowButtonComponent);
            }
            else
            {
                // Children that are not buttons are built by the shared builder.
                childElementComponent = _builder.CreateElementComponent(childElement, this);
            }

            _stateComponent.Children.Add(childElementComponent);

            _childElementComponents.Add(childElementComponent);

            RefreshChildElement(childElementComponent);

            return childElementComponent;
        }
    }

    public class SetupEnvironmentRowButtonComponent : ElementComponent
    {
        /// <summary>
        /// Position in the row, and the value reported when the button is clicked.
        /// </summary>
        public int Index;

        public SetupEnvironmentRowButtonComponent(BattlepillarsGame game, int index) : base(game)

        {
            Index = index;
        }
    }
}
