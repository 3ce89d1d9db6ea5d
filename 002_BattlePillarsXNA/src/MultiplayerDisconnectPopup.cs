/*
 * Shows the popup built from the "disconnectpopup" element file over a multiplayer battlefield.
 * Show sets the battlefield's PopupPaused flag and plays "appear". A "confirm" child ends the
 * battle through OnBattleFinished, and a "cancel" child clears PopupPaused and plays "disappear".
 * Children are built from element definitions read by the binary loader.
 */
using System;

using Jalreza.Core;
using Jalreza.XNA;

using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class MultiplayerDisconnectPopup : ElementComponent
    {
        MultiplayerGameState _battlefield;

        public MultiplayerDisconnectPopup(JalrezaGame game, MultiplayerGameState battlefield)
            : base(game)
        {
            ElementFile = "disconnectpopup";
            _battlefield = battlefield;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent returnable;
            // Each child's definition is read from the file its ChildElement names.
            Element childElementDef = _binaryLoader.LoadElement(childElement.File);

            switch (childElement.Type)
            {
                case "confirm":
                    returnable = new ElementComponent(_game as BattlepillarsGame);
                    returnable.OnClickFinishedAction = Confirm;
                    break;
                case "cancel":
                    returnable = new ElementComponent(_game as BattlepillarsGame);
                    returnable.OnClickFinishedAction = Hide;
                    break;
                default:
                    returnable = new ElementComponent(_game as BattlepillarsGame);
                    // Children of any other type have no action and are not grayed when pressed.
                    returnable.GrayOnPressed = false;
                    break;
            }

            if (returnable != null)
            {
                returnable.Element = childElementDef;
                returnable.ChildElement = childElement;
                returnable.ParentElement = this;
                // Setup runs only after Element, ChildElement and ParentElement are assigned. The
                // child is then tracked both in the state component and in the child element list.
                returnable.Setup();

                _stateComponent.Children.Add(returnable);
                _childElementComponents.Add(returnable);
            }

            return returnable;
        }
        public void Show()
        {
            _battlefield.PopupPaused = true;
            SetState("appear");
        }

        public void Confirm(ElementComponent sender)
        {
            SetState("default");
            _battlefield.OnBattleFinished();
        }

        public void Hide(ElementComponent sender)
        {
            _battlefield.PopupPaused = false;
            SetState("disappear");
        }
    }
}
