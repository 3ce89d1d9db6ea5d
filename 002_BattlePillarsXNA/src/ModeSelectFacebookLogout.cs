/*
 * Drives a two-button confirmation popup for logging out of Facebook on the mode select menu.
 * Child elements typed "confirm" run the menu's log-out and those typed "cancel" close the popup,
 * while Show and Close play the appear and disappear states and keep the public Visible flag in
 * step.
 */
using System;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class ModeSelectFacebookLogout : ElementComponent
    {
        ModeSelectMenuComponent _modeSelect;

        public bool Visible = false;

        public ModeSelectFacebookLogout(JalrezaGame game, ModeSelectMenuComponent modeSelect) : base(game)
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

            // Child types other than these two get no click action and are only displayed.
            switch(childElement.Type)
            {
                case "confirm":
                    returnable.OnClickAction = LogOut;
                    break;
                case "cancel":
                    returnable.OnClickAction = Close;
                    break;
                default:
                    break;
            }

            // The child joins the state component's children before its own Setup runs.
            _stateComponent.Children.Add(returnable);
            returnable.Setup();
            return returnable;
        }

        public void LogOut(ElementComponent sender)
        {
            // Returns to the "default" state instead of playing "disappear", then hands off to the
            // menu's log-out.
            SetState("default");
            Visible = false;
            _modeSelect.FacebookLogOut();
        }

        public void Show(ElementComponent sender = null)
        {
            SetState("appear");
            Visible = true;
            _modeSelect.Pause();
        }

        public void Close(ElementComponent sender = null)
        {
            SetState("disappear");
            Visible = false;
            _modeSelect.Pause();
        }
    }
}
