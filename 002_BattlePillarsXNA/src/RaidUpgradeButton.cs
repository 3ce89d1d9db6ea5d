/*
 * Shows the apple cost of the next raid upgrade on a button's "cost" text. All other text objects
 * are left as the base class creates them.
 */
using Jalreza.Core;
using Jalreza.XNA;
using System;

namespace BattlePillars.XNA
{
	public class RaidUpgradeButton : ElementComponent
	{
        private readonly SaveGameManager _saveGameManager;

		public RaidUpgradeButton(JalrezaGame game)
			: base(game)
		{
            _saveGameManager = _game.Services.GetService<SaveGameManager>();
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			var component = base.CreateTextObject(textObject);

		    bool cost = component.Type == "cost";

            if (cost)
            {
                // The next level is the owned upgrade count plus one. For example, with 2 upgrades
                // the button shows the cost of level 3.
                var level = _saveGameManager.RaidUpgrades + 1;
                var value = Constants.GetRaidUpgradeCost(level).ToString();
                component.SetText(value);
            }

			return component;
		}
	}
}
