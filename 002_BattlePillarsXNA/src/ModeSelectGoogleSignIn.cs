/*
 * Drives the Google sign-in prompt on the mode select menu. A "confirm" child starts the menu's
 * Google sign-in, and "closebutton" or "cancel" children close the prompt. Show pauses the menu
 * through its Pause method, Close clears the menu's Paused flag directly, and Visible records
 * which of the two ran last.
 */
using System;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class ModeSelectGoogleSignIn : ElementComponent
    {
        ModeSelectMenuComponent _modeSelect;

        public bool Visible = false;

        public ModeSelectGoogleSignIn(JalrezaGame game, ModeSelectMenuComponent modeSelect) : base(game)
        {
            _modeSelect = modeSelect;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent returnable;
            ElementComponent element = new ElementComponent(_game);
            element.ElementFile = childElement.File;
            element.ChildElement = childElement;
            element.ParentElement = this;
            returnable = element;

            switch(childElement.Type)
            {
                case "confirm":
                    returnable.OnClickAction = SignIn;
                    break;
                case "closebutton":
                case "cancel":
                    returnable.OnClickAction = Close;
                    break;
                // Any other child type is display only, with no click action.
                default:
                    break;
            }

            _stateComponent.Children.Add(returnable);
            returnable.Setup();
            return returnable;
        }

        public void SignIn(ElementComponent sender)
        {
            // Signing in resets to the "default" state instead of the disappear animation before
            // the menu takes over.
            SetState("default");
            Visible = false;
            _modeSelect.GoogleSignIn();
        }

        public void Show()
        {
            SetState("appear");
            Visible = true;
            _modeSelect.Pause();
        }

        public void Close(ElementComponent sender = null)
        {
            SetState("disappear");
            Visible = false;
            _modeSelect.Paused = false;
        }
    }
}
