/*
 * Fills the consumable-item carousel with one UpgradeExpendableButtonComponent per ExpendableType,
 * in enum order, at positions 0, 1, 2 and so on. Selection changes and purchase confirmations are
 * passed on to the upgrade menu.
 */
using System;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class UpgradeExpendableCarousel : CarouselComponent
    {
        protected SaveGameManager _saveGameManager;
        private UpgradeMenuComponent _upgradeMenu;

        public UpgradeExpendableCarousel(JalrezaGame game, UpgradeMenuComponent upgradeMenu)
            : base(game)
        {
            _upgradeMenu = upgradeMenu;
        }

        public override void Setup()
        {
            // Fetched in Setup before base.Setup(), so this field stays null until Setup runs.
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            base.Setup();
        }

        public override void SetupChildren()
        {
            var index = 0;
            foreach (ExpendableType type in Enum.GetValues(typeof(ExpendableType)))
            {
                UpgradeExpendableButtonComponent btn = new UpgradeExpendableButtonComponent(_game, type, this);
                btn.ElementFile = "upgradeexpendablebutton";
                btn.CarouselPosition = index;
                btn.Setup();
                Children.Add(btn);
                index++;
            }
        }

        public override void OnSelectedElementChanged()
        {
            base.OnSelectedElementChanged();
            _upgradeMenu.SetSelectedItem(SelectedElement);
        }

        /// <summary>
        /// Reached from a button's OnClickFinished after a tap on the centred button.
        /// </summary>
        public void ConfirmPurchase(ElementComponent element)
        {
            _upgradeMenu.ShowPurchaseConfirmation(element);
        }
    }


}
