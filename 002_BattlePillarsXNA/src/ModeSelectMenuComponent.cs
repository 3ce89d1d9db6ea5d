/*
 * Lays out and drives the mode-select menu. CreateChildElement turns each child element of the
 * loaded layout into a component chosen by its Type and wires its click callbacks to this class or
 * to the owning ModeSelectGameState. Most of these components are kept in _buttons or in popup
 * fields, so this class's own Update and Draw handle them instead of the state's child lists.
 * Popups are updated only after the first Draw has run. Facebook login and logout, and multiplayer
 * sign-in, run as tasks whose continuations report back through LogonStart and LogonFinished.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;
using Jalreza.XNA;
using System.Collections.Concurrent;
using Microsoft.Xna.Framework.Input.Touch;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class ModeSelectMenuComponent : ElementComponent
	{
		private readonly SaveGameManager _saveGameManager;
		private readonly LanguageService _languageService;
		private readonly FacebookService _facebook;
		private readonly InternetService _internet;
		private readonly MultiplayerService _multiplayerService;

		private ModeSelectGameState _modeSelectGameState;
		/// <summary>
		/// When true, buttons and the nag timer are not updated and a translucent black overlay is
		/// drawn. Contest popups set it, and Pause toggles it.
		/// </summary>
		public bool Paused;
		/// <summary>
		/// Gets an alpha of 150 in the constructor, for the paused overlay.
		/// </summary>
		private Color _pausedColor = Color.Black;
		private ModeSelectPopupComponent _modePopup;
		private ModeSelectPopupComponent _networkErrorPopup;
		private ModeSelectPopupComponent _contestPopup;
		private List<ElementComponent> _buttons;
		private ElementComponent _facebookButton;
		private Texture2D _debug;
		private ElementComponent _facebookNag;
		/// <summary>
		/// Starts at 3.5 and counts down by elapsed time. When it reaches zero or below, the nag
		/// balloon is sent to "disappear".
		/// </summary>
		private float _facebookNagCounter;
		private bool _facebookNagUp;
		private ModeSelectFacebookLogout _facebookLogOut;
		private ModeSelectGoogleSignIn _googleSignIn;
		private bool _showPopupGetReady;
		private bool _showPopupStarted;
		/// <summary>
		/// Set by the first Draw. Popups, the logout dialog and the sign-in dialog are not updated
		/// before that.
		/// </summary>
		private bool _drawn;
		/// <summary>
		/// Stays 1 unless the screen is smaller than 900 by 620 ScreenUnits.
		/// </summary>
		private float _screenRatio = 1;
		private BattlepillarsGame _bpGame;
		public ModeSelectMenuComponent(BattlepillarsGame game, ModeSelectGameState modeSelectGameState) : base(game)
		{
			_bpGame = game;
			_modeSelectGameState = modeSelectGameState;
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_languageService = _game.Services.GetService<LanguageService>();
			_facebook = _game.Services.GetService<FacebookService>();
			_internet = _game.Services.GetService<InternetService>();
			_multiplayerService = _game.Services.GetService<MultiplayerService>();
			_buttons = new List<ElementComponent>();
			_debug = _contentLoader.GetDebugTexture();
			ColorUtil.ApplyAlpha(ref _pausedColor, 150);
		}

		protected override void ApplyNewState()
		{
			// _buttons is emptied before the base class applies the new state, so it holds only
			// components created after the state change.
			_buttons.Clear();
			base.ApplyNewState();
		}

		public override void Setup()
		{
			base.Setup();
			ApplyExtraSmallRatio();
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent childComponent = null;
			Jalreza.Core.Element element = _binaryLoader.LoadElement(childElement.File);
			bool sizeMenuButton = false;
			bool changeScale = false;
			bool drawnByMenu = false;
			bool setup = true;
			switch(childElement.Type)
			{
				case "upgradeMenuButton":
				// Leaving the switch with a null component returns null, the same result as the
				// early returns below.
				if (! _saveGameManager.VisitedStore)
				{
					break;
				}
				childComponent = new ElementComponent(_game as BattlepillarsGame);
				childComponent.OnClickFinishedAction = GoToUpgradeMenu;
				_buttons.Add(childComponent);
				// A child that this menu draws and updates itself is kept out of the state's own
				// child lists.
				drawnByMenu = true;
				break;
				case "facebook":
				if (_game.DisableSocial)
				{
					return null;
				}
				childComponent = new ElementComponent(_game);
				childComponent.OnClickFinishedAction = Facebook;
				_facebookButton = childComponent;
				// A user who is already logged in sees the button in its "logout" state.
				if (! String.IsNullOrEmpty(_facebook.UserId))
				{
					_facebookButton.InitialStateName = "logout";
				}
				_buttons.Add(childComponent);
				drawnByMenu = true;
				changeScale = true;
				break;
				case "facebookNag":
				if (_game.DisableSocial)
				{
					return null;
				}
				// The nag needs at least one defeated level and an unshown tip. The tip is
				// recorded even when the user is already logged in, so the balloon can appear only
				// once, and a logged-in user never gets the "appear" state.
				if (_saveGameManager.TotalLevelsDefeated <= 0 || _saveGameManager.TipsShown.Contains(Tips.Facebook))
				{
					break;
				}
				childComponent = new TipBalloonComponent(_game, _languageService.GetString("facebooknag"));
				if (String.IsNullOrEmpty(_facebook.UserId))
				{
					_facebookNag = childComponent;
					_facebookNagCounter = 3.5f;
					_facebookNagUp = true;
					_facebookNag.InitialStateName = "appear";
				}
				_saveGameManager.TipsShown.Add(Tips.Facebook);
				_saveGameManager.NeedsToSave = true;
				_buttons.Add(childComponent);
				drawnByMenu = true;
				changeScale = true;
				break;
				case "facebookLogOut":
				if (_game.DisableSocial)
				{
					return null;
				}
				_facebookLogOut= new ModeSelectFacebookLogout(_game, this);
				childComponent = _facebookLogOut;
				drawnByMenu = true;
				break;
				case "googleSignIn":
				_googleSignIn = new ModeSelectGoogleSignIn(_game, this);
				childComponent = _googleSignIn;
				drawnByMenu = true;
				break;
				case "buttonCampaign":
				childComponent = new ModeSelectButtonComponent(_game, GameMode.Campaign);
				childComponent.OnClickFinishedAction = StartGame;
				_buttons.Add(childComponent);
				drawnByMenu = true;
				sizeMenuButton = true;
				break;
				case "buttonMultiplayer":
				if (! _multiplayerService.Supported)
				{
					return null;
				}
				childComponent = new ModeSelectButtonComponent(_game, GameMode.Multiplayer);
				childComponent.OnClickFinishedAction = GoToMultiplayer;
				_buttons.Add(childComponent);
				drawnByMenu = true;
				sizeMenuButton = true;
				break;
				case "buttonEndless":
				childComponent = new ModeSelectButtonComponent(_game, GameMode.Endless);
				childComponent.OnClickAction = ShowEndlessPopup;
				childComponent.OnClickFinishedAction = StartEndlessGame;
				_buttons.Add(childComponent);
				drawnByMenu = true;
				sizeMenuButton = true;
				break;
				case "buttonTestZone":
				childComponent = new ModeSelectButtonComponent(_game, GameMode.TestZone);
				childComponent.OnClickAction = ShowTestZonePopup;
				childComponent.OnClickFinishedAction = StartTestZone;
				_buttons.Add(childComponent);
				drawnByMenu = true;
				sizeMenuButton = true;
				break;
				case "backButton":
				childComponent = new ElementComponent(_game);
				childComponent.OnClickFinishedAction = _modeSelectGameState.GoToPreviousState;
				_buttons.Add(childComponent);
				drawnByMenu = true;
				break;
				case "moregamesbutton":
				childComponent = new ElementComponent(_game);
				childComponent.OnClickFinishedAction = _modeSelectGameState.MoreGames;
				_buttons.Add(childComponent);
				drawnByMenu = true;
				changeScale = true;
				// This button is set up here, before its "notification" state is applied, so setup
				// is switched off to keep the shared block below from setting it up again.
				setup = false;
				childComponent.Element = element;
				childComponent.ChildElement = childElement;
				childComponent.ParentElement = this;
				childComponent.Setup();
				if (! _saveGameManager.TipsShown.Contains(Tips.MoreGames))
				{
					childComponent.SetState("notification");
				}
				break;
				case "modeselectpopup":
				childComponent = new ModeSelectPopupComponent(_game as BattlepillarsGame, false);
				_modePopup = childComponent as ModeSelectPopupComponent;
				drawnByMenu = true;
				break;
				case "networkErrorPopup":
				childComponent = new ModeSelectPopupComponent(_game as BattlepillarsGame, true);
				_networkErrorPopup = childComponent as ModeSelectPopupComponent;
				drawnByMenu = true;
				break;
				case "contestStarted":
				if (! _bpGame.ChinaVersion)
				{
					return null;
				}
				childComponent = new ModeSelectPopupComponent(_game as BattlepillarsGame, true);
				_contestPopup = childComponent as ModeSelectPopupComponent;
				drawnByMenu = true;
				// "getready" is queued before the contest start and takes precedence. "started" is
				// queued between start and end. Each is queued only while its tip is unrecorded.
				if (! _saveGameManager.TipsShown.Contains(Tips.ContestGetReady) && DateTime.UtcNow < Constants.ContestStart)
				{
					_showPopupGetReady = true;
					break;
				}
				if (! _saveGameManager.TipsShown.Contains(Tips.ContestStarted) && DateTime.UtcNow >= Constants.ContestStart && 
					DateTime.UtcNow < Constants.ContestEnd)
				{
					_showPopupStarted = true;
				}
				break;
				default:
				childComponent = new ElementComponent(_game);
				break;
			}
			if (childComponent != null)
			{
				if (setup == true)
				{
					childComponent.Element = element;
					childComponent.ChildElement = childElement;
					childComponent.ParentElement = this;
					childComponent.Setup();
				}
				if (drawnByMenu == false)
				{
					_stateComponent.Children.Add(childComponent);
					_childElementComponents.Add(childComponent);
				}
				// Worked example: a screen 900 units wide and 496 high gives min(496/620, 900/900)
				// = 0.8. Mode buttons are scaled to 0.8 and their Left and Right are multiplied by
				// 0.84, while changeScale children have their current scale multiplied by 0.8. No
				// case sets both flags.
				if (_screenManager.ExtraSmallRatio == null)
				{
					if(Screen.Height < (float)new ScreenUnit(620) || Screen.Width < (float)new ScreenUnit(900))
					{
						_screenRatio = Math.Min(Screen.Height / (float)new ScreenUnit(620), Screen.Width / (float)new ScreenUnit(900));
						if (sizeMenuButton)
						{
							childComponent.ScaleX = childComponent.ScaleY = _screenRatio;
							childComponent.Left *= _screenRatio * 1.050f;
							childComponent.Right *= _screenRatio * 1.050f;
						}
						if (changeScale)
						{
							childComponent.ScaleX *= _screenRatio;
							childComponent.ScaleY *= _screenRatio;
						}
					}
				}
			}

			return childComponent;
		}

		public void StartGame(ElementComponent element)
		{
			_modeSelectGameState.StartGame();
		}

		public void StartEndlessGame(ElementComponent element)
		{
			_modeSelectGameState.StartEndlessGame();
		}

		public void StartTestZone(ElementComponent element)
		{
			_modeSelectGameState.StartTestZone();
		}

		/// <summary>
		/// Online and signed in opens the lobby. Online but not signed in shows the sign-in dialog.
		/// Offline shows the network error popup.
		/// </summary>
		public void GoToMultiplayer(ElementComponent element)
		{
			if (_internet.IsOnline())
			{
				if (_multiplayerService.IsSignedIn)
				{
					_game.SwitchGameState(new GameLobbyGameState(_game as BattlepillarsGame), true);
				}
				else
				{
					_googleSignIn.Show();
				}
			}
			else
			{
				_networkErrorPopup.Show(GameMode.Multiplayer, true);
			}
		}

		public void GoToUpgradeMenu(ElementComponent element)
		{
			_game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, null), true);
		}

		public void ShowEndlessPopup(ElementComponent element)
		{
			// The popup opens only when the button is currently in its "locked" state.
			if (element.IsState("locked"))
			{
				_modePopup.Show(GameMode.Endless, false);
			}
		}

		public void ShowTestZonePopup(ElementComponent element)
		{
			if (element.IsState("locked"))
			{
				_modePopup.Show(GameMode.TestZone, false);
			}
		}

		public override void Update()
		{
			if (! Paused)
			{
				// Only enabled components in _buttons are updated here, and they are skipped
				// entirely while paused.
				foreach (ElementComponent childComponent in _buttons)
				{
					if (childComponent.Enabled)
					{
						childComponent.Update();
					}
				}

				if (_facebookNagUp)
				{
					if (_facebookNagCounter > 0)
					{
						_facebookNagCounter -= _game.Elapsed;
					}
					else
					{
						_facebookNag.SetState("disappear");
						_facebookNagUp = false ;
					}
				}
			}

			if (_drawn)
			{
				// The mode popup takes precedence, so at most one of the mode and contest popups
				// is updated per frame.
				if (_modePopup != null && _modePopup.Enabled)
				{
					_modePopup.Update();
				}
				else if (_contestPopup != null && _contestPopup.Enabled)
				{
					_contestPopup.Update();
				}

				if (_networkErrorPopup != null)
				{
					_networkErrorPopup.Update();

					// The save manager's network error flag is consumed: the popup is shown once
					// and the flag is cleared.
					if(_saveGameManager.NetworkError)
					{
						_networkErrorPopup.Show(GameMode.Multiplayer, true);
						_saveGameManager.NetworkError = false;
					}
				}

				if (_facebookLogOut != null)
				{
					_facebookLogOut.Update();
				}

				if (_googleSignIn != null)
				{
					_googleSignIn.Update();
				}

				// These flags are set only after _contestPopup exists. Showing a notice pauses the
				// menu and records its tip so it does not repeat.
				if (_showPopupGetReady)
				{
					_contestPopup.Show("getready");
					Paused = true;
					_saveGameManager.TipsShown.Add(Tips.ContestGetReady);
					_showPopupGetReady = false;
				}

				if (_showPopupStarted)
				{
					_contestPopup.Show("started");
					Paused = true;
					_saveGameManager.TipsShown.Add(Tips.ContestStarted);
					_showPopupStarted = false;
				}
			}

			// The Back key is checked every frame, including while paused.
			if (_inputManager.IsKeyJustPressed(Keys.Back))
			{
				HardwareBack();
			}

			base.Update();
		}

		/// <summary>
		/// Closes the first open dialog in the order logout, sign-in, mode popup. With none open,
		/// it returns to the start state.
		/// </summary>
		public void HardwareBack()
		{
			if (_facebookLogOut != null && _facebookLogOut.Visible)
			{
				_facebookLogOut.Close(null);
			}
			else if (_googleSignIn != null && _googleSignIn.Visible)
			{
				_googleSignIn.Close(null);
			}
			else if (_modePopup != null && _modePopup.Enabled)
			{
				_modePopup.Close(null);
			}
			else
			{
				_game.SwitchGameState(new StartGameState(_game as BattlepillarsGame), true);
			}
		}

		public override void Draw()
		{
			base.Draw();

			foreach (ElementComponent childComponent in _buttons)
			{
				if (childComponent.Enabled)
				{
					childComponent.Draw();
				}
			}

			// The overlay is drawn after the buttons and before the popups, so only the buttons
			// are dimmed.
			if (Paused)
			{
				this._spriteBatch.Draw(_debug, new Rectangle(0,0, (int)Screen.Width, (int)Screen.Height), _pausedColor);
			}

			if (_contestPopup != null)
			{
				(_contestPopup).Draw();
			}

			if (_networkErrorPopup != null)
			{
				_networkErrorPopup.Draw();
			}

			if (_modePopup != null)
			{
				_modePopup.Draw();
			}

			if (_facebookLogOut != null)
			{
				_facebookLogOut.Draw();
			}

			if (_googleSignIn != null)
			{
				_googleSignIn.Draw();
			}

			if (! _drawn)
			{
				_drawn = true;
			}
		}

		/// <summary>
		/// With no user id, login runs as a chain. The first continuation, on the UI context,
		/// records success and changes the spinner text. The second continuation runs on the
		/// default scheduler and starts the startup load only if success was recorded. That load's
		/// result comes back on the UI context through OnSaveManagerTaskComplete. With a user id,
		/// the logout dialog is shown instead.
		/// </summary>
		public void Facebook(ElementComponent element)
		{
			if (String.IsNullOrEmpty(_facebook.UserId))
			{
				_modeSelectGameState.LogonStart("facebookconnect");
				TaskScheduler context = TaskScheduler.FromCurrentSynchronizationContext();
				bool success = false;
				
				_facebook.Login().ContinueWith(
					(t) =>
					{
						if (! t.IsFaulted && ! t.IsCanceled)
						{
							_modeSelectGameState.LogonStart("loadingsavedgame");
							success = true;
						}
						else
						{
							_modeSelectGameState.LogonFinished(false);
						}
					}, context
				).ContinueWith(
					(t) =>
					{
						if (success)
						{
							_saveGameManager.LoadGameStartup(true).ContinueWith(
								OnSaveManagerTaskComplete, 
								context
							);
						}
					}
				);
			}
			else
			{
				_facebookLogOut.Show(null);
			}
		}

		/// <summary>
		/// Shared completion for both the login load and the logout save deletion. Success finishes
		/// the logon and resets the menu to "default".
		/// </summary>
		private void OnSaveManagerTaskComplete(Task task)
		{
			if (! task.IsFaulted && ! task.IsCanceled)
			{
				_modeSelectGameState.LogonFinished(true);
				SetState("default", true);
			}
			else
			{
				_modeSelectGameState.LogonFinished(false);
			}
		}

		public void Pause()
		{
			Paused = ! Paused;
		}

		/// <summary>
		/// Unpauses, shows the disconnect spinner, then logs out. On success the Facebook button
		/// returns to "default" and the save is deleted, with the result handled by
		/// OnSaveManagerTaskComplete. On failure the logon is reported as failed and nothing is
		/// deleted.
		/// </summary>
		public void FacebookLogOut()
		{
			Paused = false;
			_modeSelectGameState.LogonStart("facebookdisconnect");
			TaskScheduler context = TaskScheduler.FromCurrentSynchronizationContext();
			bool success = false;

			_facebook.Logout().ContinueWith(
				(t) =>
				{
					if (! t.IsFaulted && ! t.IsCanceled)
					{
						success = true;
						if (_facebookButton != null)
						{
							_facebookButton.SetState("default", true);
						}
					}
					else
					{
						_modeSelectGameState.LogonFinished(false);
					}
				}, context
			).ContinueWith(
				(t) =>
				{
					if (success)
					{
						_saveGameManager.DeleteSave().ContinueWith(
							OnSaveManagerTaskComplete, 
							context
						);
					}
				}
			);
		

		}

		/// <summary>
		/// After a successful sign-in, GoToMultiplayer runs again and re-checks connectivity and
		/// sign-in. A failed or canceled sign-in puts the dialog in its "failure" state.
		/// </summary>
		public void GoogleSignIn()
		{
			TaskScheduler context = TaskScheduler.FromCurrentSynchronizationContext();

			_multiplayerService.SignIn().ContinueWith(
				(t) =>
				{
					if (! t.IsFaulted && ! t.IsCanceled)
					{
						GoToMultiplayer(this);
					}
					else
					{
						_googleSignIn.SetState("failure");
					}
				}, 
				context
			);
		}
	}
}
