/*
 * Three-way choice bar for the setup menu. Each child of type left, middle or right becomes a
 * button whose index is its creation order and whose label is the text at that index. A click
 * stores the button's index in Value and turns every other button off. Setup applies DefaultValue,
 * if one is set, and switches each button on or off to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class SetupBarComponent : ElementComponent
    {
        private List<SetupBarButtonComponent> _buttons;
        private List<string> _text;

        public int? DefaultValue;

        public int Value { get { return _value; } }
        /// <summary>
        /// Starts at 1, the middle button, unless DefaultValue replaces it in Setup.
        /// </summary>
        private int _value = 1;

        public SetupBarComponent(BattlepillarsGame game, List<string> text):base(game)
        {
            _text = text;
            _buttons = new List<SetupBarButtonComponent>();
            ElementFile = "setupbar";
        }

        public void SetValue(ElementComponent senderbutton)
        {
            // A sender that is not a SetupBarButtonComponent gives null here, and reading Index
            // then throws.
            _value = (senderbutton as SetupBarButtonComponent).Index;

            foreach (var button in _buttons)
            {
                if(button.Index != _value)
                {
                    button.SetState("off");
                }
            }
        }

        public override void Setup()
        {
            base.Setup();
            // Buttons are matched to Value only after ApplyNewState has run and the default has
            // been applied.
            ApplyNewState();
            if(DefaultValue!=null)
            {
                _value = DefaultValue.Value;
            }
            foreach(SetupBarButtonComponent button in _buttons)
            {
                if(button.Index != _value)
                {
                    button.SetState("off");
                }
                else
                {
                    button.SetState("on");
                }
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent;

            var element = _binaryLoader.LoadElement(childElement.File);

            if (childElement.Type == "left" || childElement.Type == "middle" || childElement.Type == "right")
            {
                // The first button gets text[0]; if there are more buttons than texts, the indexer
                // throws ArgumentOutOfRangeException.
                var text = _text[_buttons.Count];

                childElementComponent = new SetupBarButtonComponent(_game as BattlepillarsGame, _buttons.Count, text)
                {
                    Element = element,
                    ChildElement = childElement,
                    ParentElement = this,
                };

                childElementComponent.OnClickAction = SetValue;

                _buttons.Add(childElementComponent as SetupBarButtonComponent);
            }
            else
            {
                childElementComponent = new ElementComponent(_game)
                                        {
                                            Element = element,
                                            ChildElement = childElement,
                                            ParentElement = this,
                                        };
            }

            // Both branches create a component, so this always holds; each child is set up before
            // it is attached and refreshed.
            if (childElementComponent != null)
            {
                childElementComponent.Setup();

                _stateComponent.Children.Add(childElementComponent);

                _childElementComponents.Add(childElementComponent);

                RefreshChildElement(childElementComponent);
            }

            return childElementComponent;
        }
    }
}
