/*
 * Builds the segment select carousel for team 1 and restores the saved selection. In multiplayer,
 * unless upgrades are Personal, it uses the agreed segment levels. Otherwise it uses the player's
 * unlocked stats for each segment type. Each button gets its index as CarouselPosition. Saved
 * types then go through AddToAvailableSegments, so SelectedSegments and the game state match the
 * buttons.
 */
using System;
using System.Collections.Generic;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class SegmentSelectCarousel : CarouselComponent
	{
		protected SaveGameManager _saveGameManager;
		protected SegmentStatManager _statManager;

		public SegmentSelectGameState SegmentSelectState;
		public SegmentSelectMenuComponent SegmentSelectMenu;
		public int SelectedSegments;
		public int MaxSegments;
        public Team Team1;

		public SegmentSelectCarousel(JalrezaGame game, SegmentSelectMenuComponent segmentSelectMenu)
			: base(game)
		{
			SegmentSelectState = segmentSelectMenu.SegmentSelectGameState;
			SegmentSelectMenu = segmentSelectMenu;
            Team1 = SegmentSelectState.BattlefieldSetup.Team1.Team;
		}

		public SegmentSelectCarousel(JalrezaGame game, SegmentSelectMenuComponent segmentSelectMenu, Vector2 position)
			: base(game, position)
		{
			SegmentSelectState = segmentSelectMenu.SegmentSelectGameState;
			SegmentSelectMenu = segmentSelectMenu;
            Team1 = SegmentSelectState.BattlefieldSetup.Team1.Team;
		}

		public override void Setup()
		{
			// SetupChildren reads both managers, so they are fetched before base.Setup.
			_statManager = _game.Services.GetService<SegmentStatManager>();
			_saveGameManager = _game.Services.GetService<SaveGameManager>();

			base.Setup();
			Update();
		}

		public override void SetupChildren()
		{
			var stats = new List<SegmentStats>();
            var skin = _saveGameManager.GetTeamSkin(Team1, SegmentSelectState.Multiplayer);

            // agreed segment levels for multiplayer
            if (SegmentSelectState.Multiplayer && SegmentSelectState.BattlefieldSetup.AllowedUpgrades != AllowedUpgrades.Personal)
            {
	            var segmentLevels = SegmentSelectState.AgreedSegmentLevels;

	            foreach (var segment in segmentLevels)
	            {
		            // Head segments are left out of the agreed list.
		            if (segment.Key != SegmentType.BasicHead && segment.Key != SegmentType.DevHead)
		            {
			            var stat = _statManager.MakeStats(segment.Key, Team1, segment.Value, true, skin);
			            stats.Add(stat);
		            }
	            }
            }
            // default
            else
            {
                foreach (SegmentType type in Enum.GetValues(typeof(SegmentType)))
                {
                    // This skips the enum member with value 0 and DevHead.
                    if (type != 0 && type != SegmentType.DevHead)
                    {
                        var stat = _statManager.MakePlayerStats(type, SegmentSelectState.Multiplayer, Team1);
                        // Locked segments never get a button in the default path.
                        if (stat.Unlocked)
                        {
                            stats.Add(stat);
                        }
                    }
                }
            }

			// One loaded element is shared by every button.
			var element = _binaryLoader.LoadElement("segmentselectbutton");

			for (int i = 0; i < stats.Count; i++)
			{
				var ss = stats[i];
				var button = new SegmentSelectButtonComponent(_game, ss, this);
				button.Element = element;
				button.Setup();
				// Buttons scroll to this index when clicked.
				button.CarouselPosition = i;
				Children.Add(button);
			}

			var selectedSegmentTypes = _saveGameManager.SelectedSegments;
			// A saved type with no button changes nothing. A type listed twice is counted twice in
			// SelectedSegments.
			foreach (var type in selectedSegmentTypes)
			{
				ToggleSegment(type);
			}
		}

		public void ToggleSegment(SegmentType type)
		{
			// The loop casts every child, so Children must hold only segment buttons. Every button
			// of the given type gets selected.
			foreach (SegmentSelectButtonComponent button in Children)
			{
				if (button.SegmentStats.Type == type)
				{
					button.AddToAvailableSegments();
				}
			}
		}

		public override void OnSelectedElementChanged()
		{
			base.OnSelectedElementChanged();
			// The as cast passes null when the selected element is not a segment button.
			SegmentSelectMenu.SetSelectedItem(SelectedElement as SegmentSelectButtonComponent);
		}
	}
}
