/*
 * Runs the debug menu screen. CreateComponents builds a DebugMenuComponent that loads the
 * "debugmenu" element and routes each button press to one of the public handlers here. Those
 * handlers edit the shared SaveGameManager directly: they unlock levels, upgrades and skins, top
 * up currencies, delete the save or switch state, and most then ask the menu to refresh its
 * counters. The menu must be created in CreateComponents before SetupComponents sets it up. Every
 * frame, the camera is reset whenever its scale drifts from 1.
 */
namespace BattlePillars.XNA
{
	using System.Threading.Tasks;

	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;
	using Microsoft.Xna.Framework.Input;

	using Jalreza.Core;
	using Jalreza.XNA;
	
	public class DebugMenuGameState : GameState
	{
		DebugMenuComponent _debugMenu;
		SaveGameManager _saveGameManager;

		// Set by UnlockAll so that repeated presses do nothing until DeleteSave clears it.
		public bool AllUnlocked = false;

		public DebugMenuGameState(BattlepillarsGame game)
			: base(game)
		{
			_saveGameManager = game.Services.GetService<SaveGameManager>();
			_camera.SetInitialStates();
		}

		/// <summary>
		/// Music is stopped before the menu is built and restarted as "menu" afterwards.
		/// ElementFile is set right after construction, ahead of base.CreateComponents.
		/// </summary>
		public override void CreateComponents()
		{
            _soundManager.StopMusic();
            _debugMenu = new DebugMenuComponent(_game as BattlepillarsGame, this);
			_debugMenu.ElementFile = "debugmenu";

			base.CreateComponents();

			_soundManager.SetMusic("menu", false);
			_soundManager.SetMusicVolumeToDefault();
			_camera.SetInitialStates();
		}

		public override void SetupComponents()
		{
			_debugMenu.Setup();
			_debugMenu.Update();

			base.SetupComponents();

			// Counters are refreshed after setup, once the apple counter and the levels label
			// exist, so they show current save values.
			_debugMenu.RefreshCounters();

			_camera.SetInitialStates();
		}

		public override void Update()
		{
			_debugMenu.Update();

			// The Back key exits the whole game rather than returning to the previous state.
			if (_inputManager.IsKeyJustPressed(Keys.Back))
			{
				_game.Exit();
			}

			if(_camera.Scale != 1f)
			{
				_camera.SetInitialStates();
			}


			base.Update();
		}

		public override void Draw()
		{
			// The background is cleared to a fixed brown. The menu is drawn after base.Draw so it
			// appears on top.
			_game.GraphicsDevice.Clear(new Color(142, 93, 34));
			base.Draw();
			_debugMenu.Draw();
		}

		public void DeleteSave(ElementComponent element)
		{
			// The continuation runs on the captured synchronization context once the delete task
			// completes. It clears AllUnlocked so UnlockAll can run again.
			_saveGameManager.DeleteSave().ContinueWith(t =>
				{
					AllUnlocked = false; //Reset boolean
					_debugMenu.RefreshCounters();
				}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		public void StartTestGame(ElementComponent element)
		{
			// A fixed 2000-wide garden test field at level 1, with no weather and player 1 against
			// player 2.
			BattlefieldSetupConditions bsc = new BattlefieldSetupConditions()
			{
				GameMode = GameMode.TestZone,
				Width = 2000,
				Environment = EnvironmentType.Garden,
				Weather = Weather.None,
				Level = 1,
				Team1 = new TeamProfile { Team = Team.Player1 },
				Team2 = new TeamProfile { Team = Team.Player2 }
			};

			_game.SwitchGameState(new TestRangeGameState(_game as BattlepillarsGame, bsc));
		}

		public void AdvanceLevel(ElementComponent element)
		{            
            // Levels are capped at 50; at the cap a press only refreshes the counters. Otherwise
            // the next level is recorded as a player 1 win, after adding the apples for that
            // level's base drop. For example, with 7 levels defeated, level 8 is used.
            if (_saveGameManager.TotalLevelsDefeated < 50)
			{
                var s = new BattleStats
				{
					Winner = Team.Player1
				};

				_saveGameManager.VisitedStore = true;
				_saveGameManager.AddApples(_saveGameManager.GetMaxApplesFromBaseDrop((short)(_saveGameManager.TotalLevelsDefeated + 1)));
				_saveGameManager.OnLevelDefeated(s, (short)(_saveGameManager.TotalLevelsDefeated + 1), 0);

				// TotalLevelsDefeated is read again after OnLevelDefeated, so the number recorded
				// is the count that call left behind.
				if (!_saveGameManager.ChallengeLevelsCompleted.Contains((int)_saveGameManager.TotalLevelsDefeated))
				{
					_saveGameManager.ChallengeLevelsCompleted.Add((int)_saveGameManager.TotalLevelsDefeated);
				}
                _saveGameManager.Save();

			}
            _debugMenu.RefreshCounters();
		}

		public void UnlockAll(ElementComponent element)
		{
            //Levels
			if (!AllUnlocked)
			{
				AllUnlocked = true;

				// Walks from the next undefeated level up to 50; with 12 defeated, that is levels
				// 13 to 50. Each level is marked defeated, demoted from JustCompleted to
				// Completed, recorded as a completed challenge, and has its nightmare level opened
				// if it is still locked.
				for (int i = _saveGameManager.TotalLevelsDefeated + 1; i <= 50; i++)
				{
					var s = new BattleStats
					{
						Winner = Team.Player1
					};

					_saveGameManager.OnLevelDefeated(s, (short)(i), 0);

					if (_saveGameManager.LevelStates[(short)(i)] == LevelState.JustCompleted)
					{
						_saveGameManager.LevelStates[(short)(i)] = LevelState.Completed;
					}

					if (!_saveGameManager.ChallengeLevelsCompleted.Contains(i))
					{
						_saveGameManager.ChallengeLevelsCompleted.Add(i);
					}
					if(_saveGameManager.NightmareLevelStates[(short)(i)] == LevelState.Locked)
					{
						_saveGameManager.NightmareLevelStates[(short)(i)] = LevelState.JustUnlocked;
					}
				}

                //Upgrades & skins:
                //Segments
                foreach (var type in System.Enum.GetValues(typeof(SegmentType)))
                {
                    //appears in the shop
                    if (!_saveGameManager.UnlockedSegments.Contains(((SegmentType)type)))
                    _saveGameManager.UnlockedSegments.Add(((SegmentType)type));

                    //full level for all segments
                    _saveGameManager.PlayerSegmentLevels[((SegmentType)type)] = 3;
                }
                
                //Base upgrades
                foreach (var type in System.Enum.GetValues(typeof(BaseUpgradeType)))
                { 
                    // Every base upgrade is set to level 3, matching the segment levels above.
                    _saveGameManager.PlayerBaseUpgradeLevels[((BaseUpgradeType)type)] = 3;
                }


                //Skins
                foreach (var skin in System.Enum.GetValues(typeof(Skin)))
                {
                    if(!_saveGameManager.SkinsOwned.Contains((Skin)skin))
                    _saveGameManager.SkinsOwned.Add((Skin)skin);
                }


		        //Don't want them all right away
				_saveGameManager.SelectedSegments.Clear();
				
				//Unlock all tips
				foreach (var tip in System.Enum.GetValues(typeof(Tips)))
				{   
					if(!_saveGameManager.TipsShown.Contains((Tips)tip))
					_saveGameManager.TipsShown.Add((Tips)tip);
				}

                // Reuses the MaxAllies handler, which sets each of the three expendables to 9.
                MaxAllies(element);

                //Extra apples for skins and upgrades
                _saveGameManager.AddApples(99999 - _saveGameManager.PlayerApples);

				// Sets six segment slots and marks the store visited. A single Save then persists
				// every change made above.
				_saveGameManager.SegmentSlots = 6;
				_saveGameManager.VisitedStore = true;
				_saveGameManager.Save();
			}

			_debugMenu.RefreshCounters();
		}

		public void MaxApples(ElementComponent element)
		{
			// Adds 99999 minus the current amount to reach 99999. For example, holding 1200 apples
			// adds 98800.
			_saveGameManager.AddApples(99999 - _saveGameManager.PlayerApples);
			_saveGameManager.AddStarFruit(99999 - _saveGameManager.PlayerStarFruit);
			_debugMenu.RefreshCounters();
		}

		public void MaxAllies(ElementComponent element)
		{
			// Writes counts of 9 straight into the save's dictionary. When this is called from
			// UnlockAll, that handler's Save call follows.
			_saveGameManager.ExpendablesOwned[ExpendableType.Bird] = 9;
			_saveGameManager.ExpendablesOwned[ExpendableType.Turtle] = 9;
			_saveGameManager.ExpendablesOwned[ExpendableType.Squirrel] = 9;
		}

		public void GoToPreviousState(ElementComponent element)
		{
			// Always goes to a new StartGameState, whichever state opened this menu.
			_game.SwitchGameState(new StartGameState(_game as BattlepillarsGame));
		}

		public void GiveVIP(ElementComponent element)
		{
			_saveGameManager.GiveVIP();
		}

		public void HatchAll(ElementComponent element)
		{
			_saveGameManager.TimeOfLastRaid = Constants.DateTimeMin;
		}
	}
}
