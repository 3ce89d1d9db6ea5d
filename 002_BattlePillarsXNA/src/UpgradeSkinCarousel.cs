/*
 * Builds the skin carousel from every Skin value, listing each skin except those in a fixed set
 * that only appear once owned. Buttons are first ordered by cost, then owned skins are moved to
 * the front, and the carousel starts on the current campaign skin. Selection changes and purchase
 * requests are passed on to the upgrade menu, and UnchooseAll lets a button clear every button's
 * chosen mark.
 */
using Jalreza.Core;
using Jalreza.XNA;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattlePillars.XNA
{
    public class UpgradeSkinCarousel : CarouselComponent
    {
        protected SaveGameManager _saveGameManager;
        UpgradeMenuComponent _upgradeMenu;

        public UpgradeSkinCarousel(JalrezaGame game, UpgradeMenuComponent upgradeMenu) : base(game)
        {
            _upgradeMenu = upgradeMenu;
        }

        public override void Setup()
        {
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            base.Setup();
        }

        public override void SetupChildren()
        {
            Element element = _binaryLoader.LoadElement("upgradeskinbutton");
            List<UpgradeSkinButtonComponent> skins = new List<UpgradeSkinButtonComponent>();

            List<Skin> allSkins = Enum.GetValues(typeof(Skin)).Cast<Skin>().ToList();
            // Skins are sorted by GetSkinCost with true, the same figure the buttons show as their
            // price.
            allSkins = allSkins.OrderBy(s => Constants.GetSkinCost(s, true)).ToList();

           foreach (Skin s in allSkins)
            {
                switch (s)
                {
                    // These skins are left out unless owned; every other skin is listed whether it
                    // is owned or not.
                    case Skin.Red:
                    case Skin.Jungle:
                    case Skin.Spooky:
                    case Skin.Junk:
                    case Skin.EvilRobot:
                    case Skin.Gold:
                    case Skin.Silver:
                    case Skin.Bronze:
                    case Skin.Skeleton:
                    case Skin.Tuxedo:
                    case Skin.CoolDude:
                        if (!_saveGameManager.SkinsOwned.Contains(s))
                            continue;
                        UpgradeSkinButtonComponent skinButton = new UpgradeSkinButtonComponent(_game, s, this);
                        skinButton.Element = element;
                        skinButton.Setup();
                        skins.Add(skinButton);
                        break;
                    default:
                        UpgradeSkinButtonComponent forSaleButton = new UpgradeSkinButtonComponent(_game, s, this);
                        forSaleButton.Element = element;
                        forSaleButton.Setup();
                        skins.Add(forSaleButton);
                        break;
                }
            }
            int index = 0;
            // LINQ's OrderByDescending is stable, so owned skins move to the front while each
            // group keeps its cost order.
            skins = skins.OrderByDescending(s => s.Unlocked).ToList();
            foreach (UpgradeSkinButtonComponent skin in skins)
            {
                skin.CarouselPosition = index;
                // If the campaign skin has no button, _startingPosition is not set here.
                if (skin.Skin == _saveGameManager.CampaignSkin)
                    _startingPosition = index;
                Children.Add(skin);
                index++;
            }
        }

        public void UnchooseAll()
        {
            // The cast holds because SetupChildren adds only skin buttons to Children.
            foreach (UpgradeSkinButtonComponent b in this.Children)
            {
                b.Unchoose();
            }
        }

        public override void OnSelectedElementChanged()
        {
            base.OnSelectedElementChanged();
            _upgradeMenu.SetSelectedItem(SelectedElement);
        }

        public void ConfirmPurchase(ElementComponent element)
        {
            _upgradeMenu.ShowPurchaseConfirmation(element);
        }
    }
}
