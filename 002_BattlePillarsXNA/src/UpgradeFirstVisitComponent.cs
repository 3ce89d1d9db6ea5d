/*
 * A popup that Show brings up with the appear state; the confirm button or the Back key closes it.
 */
using System;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    class UpgradeFirstVisitComponent : ElementComponent 
    {
        private UpgradeMenuComponent _upgradeMenu;

        public UpgradeFirstVisitComponent(JalrezaGame game, UpgradeMenuComponent upgrade)
        : base(game)
        {
            _upgradeMenu = upgrade;
        }

        public override ElementComponent CreateChildElement(Jalreza.Core.ChildElement childElement)
        {
            var comp = base.CreateChildElement(childElement);

            // The match is on the created component's Type, not on the child element definition's.
            switch (comp.Type)
            {
                case "confirmbutton":
                    comp.OnClickAction = Close;
                    break;
            }

            return comp;
        }

        public void Close(ElementComponent element)
        {
            // Informs the menu through PopUpPause before playing disappear. The element argument
            // is unused, which is why Update passes null.
            _upgradeMenu.PopUpPause();
            SetState("disappear");
        }

        public void Show()
        {
            SetState("appear");
        }

        public override void Update()
        {
            base.Update();

            // Back closes the popup in any state other than default.
            if (CurrentState.Name != "default" && _inputManager.IsKeyJustPressed(Microsoft.Xna.Framework.Input.Keys.Back))
            {
                Close(null);
            }
        }
    }
}
