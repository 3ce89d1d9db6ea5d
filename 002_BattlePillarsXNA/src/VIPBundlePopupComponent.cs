/*
 * Popup opened from the upgrade menu that plays its appear state on Show. When the confirm button
 * or the Back key closes it, it calls the menu's PopUpPause and plays its disappear state.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using System;

namespace BattlePillars.XNA
{
    class VIPBundlePopupComponent : ElementComponent
    {
        UpgradeMenuComponent _upgradeMenu;
        public VIPBundlePopupComponent(JalrezaGame game, UpgradeMenuComponent upgrade) : base(game)
        {
            _upgradeMenu = upgrade;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            ElementComponent element = base.CreateChildElement(childElement);
            switch (element.Type)
            {
                case "confirmbutton":
                    element.OnClickAction = Close;
                    break;
            }
            return element;
        }

        public void Close(ElementComponent element)
        {
            _upgradeMenu.PopUpPause();
            SetState("disappear", false);

        }

        public void Show()
        {
            SetState("appear", false);
        }

        public override void Update()
        {
            base.Update();
            // Back closes the popup only while it is in a state other than default. Close does not
            // use its element, so null is passed.
            if (this.CurrentState.Name != "default")
            {
                if (_inputManager.IsKeyJustPressed(Keys.Back))
                {
                    Close(null);
                }
            }
        }

    }
}
