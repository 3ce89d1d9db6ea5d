/*
 * Hosts the mode-select screen. It gathers shared services, builds the menu component (choosing
 * its element file by multiplayer support) and a logon popup, and exposes the actions the menu's
 * buttons call to move to other game states. While a logon is active, the menu is not updated and
 * a dark overlay is drawn under the popup. _logonTime accumulates frame time so LogonFinished can
 * pick which popup state to show. At setup, if the first save load has not succeeded, a startup
 * load is started and its outcome is reported through LogonFinished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
	public class ModeSelectGameState : GameState
	{
		private readonly ContentLoader _contentLoader;
		private readonly SaveGameManager _saveGameManager;
		private readonly FacebookService _facebookService;
		private readonly MultiplayerService _multiplayerService;
		/// <summary>
		/// True from LogonStart until a successful LogonFinished, or until the popup newly enters
		/// "unavailable"; blocks menu updates meanwhile.
		/// </summary>
		private bool _logonActive;
		private float _logonTime;

		public LogonPopupComponent _logonPopup;
		private ModeSelectMenuComponent _modeSelectMenu;
		private SegmentStatManager _segmentStatManager;
		private FileService _fileService;

		public ModeSelectGameState(BattlepillarsGame game) : base(game)
		{
			_contentLoader = game.Services.GetService<ContentLoader>();
			_saveGameManager = game.Services.GetService<SaveGameManager>();
			_facebookService = game.Services.GetService<FacebookService>();
			_segmentStatManager = game.Services.GetService<SegmentStatManager>();
			_fileService = game.Services.GetService<FileService>();
			_multiplayerService = game.Services.GetService<MultiplayerService>();
			_camera.ResetZoom(Vector2.Zero);
			_camera.SetInitialStates();
			_camera.Scale = 1;
		}

		public override void CreateComponents()
		{
			_logonPopup = new LogonPopupComponent(_game);

			_modeSelectMenu = new ModeSelectMenuComponent(_game as BattlepillarsGame, this);
			_modeSelectMenu.ElementFile = _multiplayerService.Supported ? "modeselectmenu" : "modeselectmenuamazon";
			base.CreateComponents();
			_soundManager.SetMusic("menu");
			_soundManager.SetMusicVolumeToDefault();
		}

		public override void SetupComponents()
		{
			_modeSelectMenu.Setup();
			_modeSelectMenu.Update();
			_logonPopup.Setup();
			base.SetupComponents();
			if (! _saveGameManager.FirstLoadSuceeded)
			{
				// The spinner is shown only when a user id exists. Without one, the load still
				// runs, but its continuation does nothing because _logonActive stays false.
				if(string.IsNullOrEmpty(_facebookService.UserId) == false)
				{
					LogonStart("loadingsavedgame");
				}
				// The continuation runs on the synchronization context captured here, so popup
				// state changes happen on the same context as Update and Draw.
				_saveGameManager.LoadGameStartup(false).ContinueWith(
					(t) =>
					{
						if (_logonActive)
						{
							if (! t.IsFaulted && ! t.IsCanceled)
							{
								LogonFinished(true);
							}
							else
							{
								LogonFinished(false);
							}
						}
					}, 
					TaskScheduler.FromCurrentSynchronizationContext()
				);
			}
		}

		/// <summary>
		/// Repeated calls while a logon is active only change the spinner text and do not reset the
		/// timer. For example, "facebookconnect" followed by "loadingsavedgame" is timed as one
		/// logon.
		/// </summary>
		public void LogonStart(string textKey)
		{
			if (! _logonActive)
			{
				_logonTime = 0;
				_logonActive = true;
				_logonPopup.SetState("spinning");
			}

			_logonPopup.SetSpinningTextKey(textKey);
		}

		/// <summary>
		/// On success, a logon that lasted over 0.2 of elapsed time shows "success", and a shorter
		/// one shows "unavailable" (0.15 gives "unavailable"). On failure, _logonActive is left
		/// unchanged.
		/// </summary>
		public void LogonFinished(bool success)
		{
			if (success)
			{
				_logonActive = false;
				if (_logonTime > 0.2f)
				{
					_logonPopup.SetState("success");
				}
				else
				{
					_logonPopup.SetState("unavailable");
				}
			}
			else
			{
				_logonPopup.SetState("failure");
			}
		}

		public override void Update()
		{
			if (! _logonActive)
			{
				_modeSelectMenu.Update();
			}
			else
			{
				// A popup that has just entered "unavailable" ends the logon here, which lets the
				// menu update again.
				if (_logonPopup.IsNewState("unavailable"))
				{
					_logonActive = false;
				}
				_logonTime += _game.Elapsed;
			}

			_logonPopup.Update();
			base.Update();
		}

		public override void Draw()
		{
			base.Draw();

			_modeSelectMenu.Draw();

			// The overlay is drawn after the menu and before the popup, so only the menu is
			// dimmed.
			if (_logonActive)
			{
				_spriteBatch.Draw(_contentLoader.GetDebugTexture(), Screen.Bounds, Constants.BackgroundBlack2);
			}
			_logonPopup.Draw();
		}

		public void StartGame()
		{
			// Players who have beaten any level go to stage select. New players start the level 1
			// tutorial directly, without allies.
			if (_saveGameManager.TotalLevelsDefeated > 0)
			{
				_game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
			}
			else
			{
				short level = 1;
				BattlefieldSetupConditions conditions = new BattlefieldSetupConditions();
				conditions.Level = level;
				conditions.Environment = Constants.GetLevelEnviroment(level);
				conditions.Width = Constants.GetLevelWidth(level);
				conditions.Weather = Constants.GetLevelWeather(level);
				conditions.Team1 = new TeamProfile();
				conditions.Team1.Team = Team.Player1;
				conditions.AllowAllies = false;
				conditions.Tutorial = true;
				conditions.Team2 = new GardenGeneralProfile(_game as BattlepillarsGame, level);

				List<SegmentStats> stats = new List<SegmentStats>();

				Skin skin = _saveGameManager.CampaignSkin;

				// The Cannon is left out of the starting segments. Each other starting segment
				// gets level 1 stats in the campaign skin, and heads are added afterwards.
				foreach (SegmentType type in Constants.StartingSegments)
				{
					if (type != SegmentType.Cannon)
					{
						SegmentStats entry = _segmentStatManager.MakeStats(type, Team.Player1, 1, true, skin);
						stats.Add(entry);
					}
				}
				_segmentStatManager.AddHeadsToAvailableState(stats, Team.Player1, skin);
				conditions.Team1.AvailableSegments = stats ;

				_game.SwitchGameState(new SplashScreenState(_game as BattlepillarsGame, conditions), true);
			}
		}

		public void StartEndlessGame()
		{
			_game.SwitchGameState(new EndlessSelectGameState(_game as BattlepillarsGame), true);
		}

		/// <summary>
		/// Test zone uses fixed settings: a 2000-wide garden, no weather, level 1, free pillars and
		/// bare team profiles. It starts the battlefield directly instead of switching game state.
		/// </summary>
		public void StartTestZone()
		{
			BattlefieldSetupConditions conditions = new BattlefieldSetupConditions();
			conditions.GameMode = GameMode.TestZone;
			conditions.Width = 2000;
			conditions.Environment = EnvironmentType.Garden;
			conditions.Weather = Weather.None;
			conditions.Level = 1;
			conditions.Team1 = new TeamProfile();
			conditions.Team1.Team = Team.Player1;
			conditions.Team2 = new TeamProfile();
			conditions.Team2.Team = Team.Player2;
			conditions.FreePillars = true;
			(_game as BattlepillarsGame).StartBattleField(conditions);
		}

		public void DebugMenu()
		{
			_game.SwitchGameState(new DebugMenuGameState(_game as BattlepillarsGame), true);
		}

		public void GoToPreviousState(ElementComponent element)
		{
			_game.SwitchGameState(new StartGameState(_game as BattlepillarsGame), true);
		}

		public void GoToUpgradeMenu(ElementComponent element)
		{
			_game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, null), true);
		}

		public void MoreGames(ElementComponent element)
		{
			// Recording this tip makes the menu skip the button's "notification" state the next
			// time the button is built.
			if (! _saveGameManager.TipsShown.Contains(Tips.MoreGames))
			{
				_saveGameManager.TipsShown.Add(Tips.MoreGames);
			}

			_fileService.OpenUrl("http://play.google.com/store/search?q=pub:Alsavio");
		}
	}
}
