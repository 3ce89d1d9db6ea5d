/*
 * Fills the segment carousel with one upgrade button per segment type, skipping BasicHead and
 * DevHead, and builds each from the player's saved level and unlock flag. All buttons read their
 * layout from one loaded element. Purchase requests from the buttons arrive through
 * ConfirmPurchase and, like selection changes, are forwarded to the upgrade menu.
 */
using Jalreza.Core;
using Jalreza.XNA;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattlePillars.XNA
{
    public class UpgradeSegmentCarousel : CarouselComponent
    {
        protected SaveGameManager _saveGameManager;
        protected SegmentStatManager _statManager;
        UpgradeMenuComponent _upgradeMenu;

        public UpgradeSegmentCarousel(JalrezaGame game, UpgradeMenuComponent upgradeMenu) : base(game)
        {
            _upgradeMenu = upgradeMenu;
        }

        public override void Setup()
        {
            _statManager = _game.Services.GetService<SegmentStatManager>();
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
            base.Setup();
        }

        public override void SetupChildren()
        {
           List<SegmentStats> segments = new List<SegmentStats>();
            foreach (SegmentType type in Enum.GetValues(typeof(SegmentType)))
            {
                if (type == SegmentType.BasicHead || type == SegmentType.DevHead)
                    continue;

                bool unlocked = _saveGameManager.UnlockedSegments.Contains(type);
                int segmentLevel = _saveGameManager.GetPlayerSegmentLevel(type);

                SegmentStats stats = _statManager.MakeStats(type, Team.Player1, segmentLevel, unlocked, Skin.Green);
                segments.Add(stats);
            }

            // Unlocked segments come first, because true sorts above false in a descending order,
            // and each group is then ordered by its apple cost at index 1.
            segments = segments.OrderByDescending(s => s.Unlocked).ThenBy(s => Constants.SegmentCostApples[s.Type][1]).ToList();

            Element element = _binaryLoader.LoadElement("upgradesegmentbutton");
            for (int i = 0; i < segments.Count; i++)
            {
                SegmentStats segmentStats = segments[i];
                // Because unlocked entries lead the list, the carousel starts on the last unlocked
                // segment.
                if (segmentStats.Unlocked)
                    _startingPosition = i;
                UpgradeSegmentButtonComponent upgradeSegmentButton = new UpgradeSegmentButtonComponent(_game, segmentStats,  this)
                {
                    Element = element
                };
                // The list index doubles as the carousel position the button scrolls to when
                // tapped.
                upgradeSegmentButton.CarouselPosition = i;
                upgradeSegmentButton.Setup();
                Children.Add(upgradeSegmentButton);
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
