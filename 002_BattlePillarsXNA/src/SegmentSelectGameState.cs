/*
 * Runs the screen where the player picks segments before a battle. The constructor fetches the
 * shared services and, in multiplayer, trims the saved selection to the agreed types and slot
 * count. The menu component then adds and removes segments through AddSegment and RemoveSegment.
 * GoToBattlefield either starts at once or, in multiplayer, sends the selection, waits for the
 * opponent's, filters it and compares apple values before StartLevel. Destroy writes the chosen
 * types back to SelectedSegments, which the next constructor reads, and it needs CreateComponents
 * to have built the list first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System.Threading.Tasks;

namespace BattlePillars.XNA
{
	public class SegmentSelectGameState : GameState
	{
		private readonly SegmentStatManager segmentStatManager;
		private readonly SaveGameManager saveGameManager;
		private readonly BattlepillarsMultiplayerService bpMultiplayer;

		public List<SegmentStats> AvailablePlayerSegments;

		private SegmentSelectMenuComponent segmentSelectMenuComponent;

		public BattlefieldSetupConditions BattlefieldSetup;
		public bool Multiplayer;
		public Dictionary<SegmentType, int> AgreedSegmentLevels;

		public SegmentSelectGameState(BattlepillarsGame game,  BattlefieldSetupConditions battlefieldSetup) : base(game)
		{
			BattlefieldSetup = battlefieldSetup;

			saveGameManager = game.Services.GetService<SaveGameManager>();
			bpMultiplayer = game.Services.GetService<BattlepillarsMultiplayerService>();
			segmentStatManager = game.Services.GetService<SegmentStatManager>();

			_camera.ResetZoom(Vector2.Zero);

			Multiplayer = BattlefieldSetup.GameMode == GameMode.Multiplayer;
			if (Multiplayer) {
				AgreedSegmentLevels = bpMultiplayer.AgreedSegments;
				if (AgreedSegmentLevels == null) {
					throw new Exception("_bpMultiplayer.AgreedSegmentLevels cannot be null in a multiplayer match");
				}

				// Drops any saved type that isn't in the agreed set, so the slot trim below only
				// counts legal types.
				saveGameManager.SelectedSegments.RemoveAll((SegmentType s) => !bpMultiplayer.AgreedSegments.ContainsKey(s));

				if (saveGameManager.SelectedSegments.Count > bpMultiplayer.UnlockedSlots) {
					// Cuts from the end of the list, keeping the earliest choices. For example, 6
					// saved with 4 slots gives removeCount 2, and RemoveRange(4, 2) drops the last
					// two.
					int removeCount = saveGameManager.SelectedSegments.Count - bpMultiplayer.UnlockedSlots;
					saveGameManager.SelectedSegments.RemoveRange(saveGameManager.SelectedSegments.Count - removeCount, removeCount);
				}
			}

			saveGameManager.Team1 = battlefieldSetup.Team1.Team;
		}

		public override void CreateComponents ()
		{
			// The list is created here, not in the constructor, so AddSegment, StartLevel and
			// Destroy all depend on CreateComponents having run.
			AvailablePlayerSegments = new List<SegmentStats>();

			segmentSelectMenuComponent = new SegmentSelectMenuComponent(_game as BattlepillarsGame, this)
			{
				ElementFile = "segmentselectmenu"
			};
			_mainGroup.Add(segmentSelectMenuComponent);

			base.CreateComponents ();

			if (BattlefieldSetup.NightmareMode) {
				_soundManager.SetMusic("nightmaremenu", false);
			} else {
				_soundManager.SetMusic("menu", false);
			}
			_soundManager.SetMusicVolumeToDefault();
		}

		public void Back (ElementComponent element) {
			switch (BattlefieldSetup.GameMode) {
			case GameMode.Multiplayer:
				// The session is stopped before returning to the lobby so no connection outlives
				// the screen.
				bpMultiplayer.Stop();
				_game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame), true);
				break;
			case GameMode.Endless:
				_game.SwitchGameState(new EndlessSelectGameState(_game as BattlepillarsGame), true);
				break;
			default:
				_game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
				break;
			}

		}

		public void GoToBattlefield (ElementComponent element) {
			if (Multiplayer) {
				// With an empty selection the multiplayer button does nothing, and no request is
				// sent.
				if (AvailablePlayerSegments.Count > 0) {
					segmentSelectMenuComponent.SpinningText.SetTextByKey("waitopponent");
					segmentSelectMenuComponent.StartSpinner();

					bpMultiplayer.SelectedSegmentStats = AvailablePlayerSegments.ToArray();
					Task<SegmentStatsAndSkin> requestSegmentTask = bpMultiplayer.RequestSelectedSegmentStats();
					// The continuation runs on the captured synchronization context, so the
					// spinner and game-state switch happen on the thread that started the request.
					requestSegmentTask.ContinueWith((Task<SegmentStatsAndSkin> t) => {
						if (!t.IsFaulted && !t.IsCanceled && t.Result != null) {
							segmentSelectMenuComponent.StopSpinner();

							List<SegmentStats> statsList = t.Result.SelectedSegments.ToList();
							saveGameManager.Team2Skin = t.Result.Skin;
							// Team 2's list is rebuilt from scratch with stats made locally, using
							// the opponent's type, level and unlocked flag and the local team-2
							// skin.
							BattlefieldSetup.Team2.AvailableSegments = new List<SegmentStats>();
							Team team2 = BattlefieldSetup.Team2.Team;
							Skin team2Skin = saveGameManager.GetTeamSkin(team2, Multiplayer);
							foreach (SegmentStats mpStats in statsList) {
								// The opponent's list is filtered here: heads and nulls are
								// skipped, the count is capped at the agreed slot count, each type
								// must be in the agreed set at or below its agreed level, and a
								// type is taken only once.
								if (mpStats == null || mpStats.Type == SegmentType.BasicHead) {
									continue;
								}
								if (BattlefieldSetup.Team2.AvailableSegments.Count >= bpMultiplayer.UnlockedSlots) {
									break;
								}
								int agreedLevel;
								if (!AgreedSegmentLevels.TryGetValue(mpStats.Type, out agreedLevel) ||
								    mpStats.Level > agreedLevel ||
								    BattlefieldSetup.Team2.AvailableSegments.Any((SegmentStats s) => s.Type == mpStats.Type)) {
									continue;
								}
								BattlefieldSetup.Team2.AvailableSegments.Add(
									segmentStatManager.MakeStats(mpStats.Type, team2, mpStats.Level, mpStats.Unlocked, team2Skin)
									);
							}

							// The opponent's value uses the raw received list, not the filtered
							// one. The flag is only ever set to true here, never cleared.
							int playerApples = GetAppleValueOfPlayerSelection(
								                   saveGameManager.Team1Skin,
								                   AvailablePlayerSegments,
								                   saveGameManager.PlayerBaseUpgradeLevels);
							int opponentApples = GetAppleValueOfPlayerSelection(
								                     saveGameManager.Team2Skin,
								                     statsList,
								                     bpMultiplayer.OpponentInfo.BaseUpgrades);
							if (playerApples < opponentApples) {
								BattlefieldSetup.Team1Disadvantaged = true;
							}

							// Heads are added only after filtering, because the filter drops any
							// head the opponent sent.
							segmentStatManager.AddHeadsToAvailableState(
								BattlefieldSetup.Team2.AvailableSegments,
								team2,
								team2Skin);
							StartLevel();
						} else {
							// A faulted, cancelled or null result stops the session and returns to
							// the lobby marked as disconnected.
							segmentSelectMenuComponent.StopSpinner();
							bpMultiplayer.Stop();
							_game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame)
							{
								Disconnected = true
							}, true);
						}
					}, TaskScheduler.FromCurrentSynchronizationContext());
				}
			} else {
				StartLevel();
			}
		}

		/// <summary>
		/// Sums the apple cost of each non-null segment, looked up by type and then level, plus
		/// each base upgrade's cost at its level. Entries missing from either table add nothing.
		/// For example, segments costing 3 and 5 plus an upgrade costing 10 total 18.
		/// </summary>
		public int GetAppleValueOfPlayerSelection (Skin skin, List<SegmentStats> stats, Dictionary<BaseUpgradeType, int> baseUpgrades) {
			int total = 0;
			Dictionary<int, short> upgradeCostsByLevel;
			short segmentCost = Constants.GetSkinCost(skin, false);

			foreach (SegmentStats stat in stats) {
				if (stat != null &&
				    Constants.SegmentCostApples.TryGetValue(stat.Type, out upgradeCostsByLevel) &&
				    upgradeCostsByLevel.TryGetValue(stat.Level, out segmentCost)) {
					total += segmentCost;
				}
			}

			foreach (KeyValuePair<BaseUpgradeType,int> baseUpgrade in baseUpgrades) {
				if (Constants.CostToLevelBaseUpgrade.TryGetValue(baseUpgrade.Key, out upgradeCostsByLevel) &&
				    upgradeCostsByLevel.TryGetValue(baseUpgrade.Value, out segmentCost)) {
					total += segmentCost;
				}
			}

			return total;
		}

		public void GoToUpgradeMenu (ElementComponent element) {
			_game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, BattlefieldSetup, false), true);
		}

		public override void Draw ()
		{
			_game.GraphicsDevice.Clear(new Color(100,55,27));
			base.Draw();
		}

		/// <summary>
		/// An empty selection starts nothing. Otherwise heads are appended to the player's own
		/// list, which then becomes Team 1's segments.
		/// </summary>
		public void StartLevel () {
			if (AvailablePlayerSegments.Count > 0) {
				Skin playerSkin = saveGameManager.GetTeamSkin(BattlefieldSetup.Team1.Team, BattlefieldSetup.GameMode == GameMode.Multiplayer);
				segmentStatManager.AddHeadsToAvailableState(
					AvailablePlayerSegments,
					BattlefieldSetup.Team1.Team,
					playerSkin);
				BattlefieldSetup.Team1.AvailableSegments = AvailablePlayerSegments;

				if (BattlefieldSetup.GameMode == GameMode.Campaign) {
					// Only campaign matches derive the battlefield mode from the level number;
					// other modes keep the mode already in the setup.
					BattlefieldSetup.BattlefieldMode = Constants.GetBattlefieldMode(BattlefieldSetup.Level);
				}
				(_game as BattlepillarsGame).StartBattleField(BattlefieldSetup);
			}
		}

		public void AddSegment (SegmentStats segmentStats) {
			// The cap of 8 is fixed here, whatever GetUnlockedSlots reports. Extra adds are
			// silently ignored, and unlike RemoveSegment no preview refresh happens.
			if (AvailablePlayerSegments.Count < 8) {
				AvailablePlayerSegments.Add(segmentStats);
			}
		}

		public void RemoveSegment (SegmentStats segmentStats) {
			AvailablePlayerSegments.Remove(segmentStats);
			segmentSelectMenuComponent.RefreshPreviews();
		}

		public void ToggleSegment (SegmentType type) {
			segmentSelectMenuComponent.ToggleSegment(type);
		}

		public override void Destroy ()
		{
			// After the base teardown, the current list replaces the saved selection in the same
			// order. The constructor's trailing trim relies on that order.
			base.Destroy ();

			//save selected segments
			saveGameManager.SelectedSegments.Clear();
			foreach (SegmentStats stat in AvailablePlayerSegments) {
				saveGameManager.SelectedSegments.Add(stat.Type);
			}
		}

		/// <summary>
		/// Multiplayer uses the session's slot count; other modes use the count stored in the save.
		/// </summary>
		public byte GetUnlockedSlots () {
			if (Multiplayer) {
				return bpMultiplayer.UnlockedSlots;
			} else {
				return saveGameManager.SegmentSlots;
			}
		}
	}
}
