/*
 * Shows a modal tip pop-up on the battlefield, whose text can come from a localized string key.
 * The constructor resolves the key, and CreateTextObject puts the string into the text object
 * typed "tip". The confirm button closes the pop-up. Show and Close each call the battlefield's
 * TogglePopupPause before changing state, so a Show followed by a Close toggles it twice.
 */
using System;
using System.Text;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class BattlefieldToolTipComponent : ElementComponent
    {
        BattlefieldGameState _battlefield;
        LanguageService _languageService;

        TextObjectComponent _tipComponent;

        string _tipText;

        public BattlefieldToolTipComponent(JalrezaGame game, BattlefieldGameState battlefield, string tipKey = null)
            : base(game)
        {
            _battlefield = battlefield;
            _languageService = _game.Services.GetService<LanguageService>();

            // Without a key the tip text stays null, and the tip text object is left as the
            // builder created it.
            if (tipKey != null)
            {
                _tipText = _languageService.GetString(tipKey);
            }
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent childElementComponent = base.CreateChildElement(childElement);

            // The confirm button is found by the Type of the child the base method created. Other
            // children keep whatever the base gives them.
            if (childElementComponent.Type == "confirmbutton")
            {
                childElementComponent.OnClickAction = Close;
            }

            return childElementComponent;
        }

        public override TextObjectComponent CreateTextObject(TextObject textObject)
        {
            TextObjectComponent textObjectComponent = _builder.CreateTextComponent(textObject, this);

            if (textObject.Type == "tip")
            {
                _tipComponent = textObjectComponent;

                if (!string.IsNullOrEmpty(_tipText))
                {
                    _tipComponent.SetText(_tipText);
                }
            }

            _stateComponent.Children.Add(textObjectComponent);

            return textObjectComponent;
        }

        public void Close(ElementComponent element)
        {   
            _battlefield.TogglePopupPause();
            SetState("disappear");
        }

        public void Show()
        {
            _battlefield.TogglePopupPause();
            SetState("appear");
        }
    }
}
