/*
 * Fills the base-upgrade carousel with one UpgradeBaseButtonComponent per BaseUpgradeType, ordered
 * by the player's saved level with the highest first. Selection changes and purchase confirmations
 * are forwarded to the upgrade menu.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using System.Linq;

namespace BattlePillars.XNA
{
    public class UpgradeBaseCarousel : CarouselComponent
    {
        protected SaveGameManager _saveGameManager;
        private UpgradeMenuComponent _upgradeMenu;

        public UpgradeBaseCarousel(JalrezaGame game, UpgradeMenuComponent upgradeMenu)
            : base(game)
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            _upgradeMenu = upgradeMenu;
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void SetupChildren()
        {
            Dictionary<BaseUpgradeType, int> dict = new Dictionary<BaseUpgradeType, int>();
            foreach (BaseUpgradeType type in Enum.GetValues(typeof(BaseUpgradeType)))
            {
                var level = _saveGameManager.GetPlayerBaseUpgradeLevel(type);

                dict.Add(type, level);
            }

            var index = 0;
            // OrderByDescending is a stable sort, so types with equal levels keep their enum
            // order. For example, levels 0, 2, 0 put the middle type at position 0, then the first
            // type, then the third.
            foreach (var pair in dict.OrderByDescending(k => k.Value))
            {
                var type = pair.Key;
                var level = pair.Value;

                var btn = new UpgradeBaseButtonComponent(_game, type, level, this);
                btn.ElementFile = "upgradebasebutton";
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
