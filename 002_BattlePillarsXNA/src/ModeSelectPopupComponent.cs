/*
 * A popup on the mode select menu that announces locked or unlocked modes. Show records a target
 * state and plays "appear", and when that finishes Update switches to the target. While any state
 * other than "default" or "disappear" is shown, the parent menu stays paused. Closing plays
 * "disappear", during which the menu is unpaused, and reaching "default" disables the popup.
 * Outside network play, Setup shows a one-time tip for a newly unlocked mode and records it in the
 * save data.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.IO;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class ModeSelectPopupComponent : ElementComponent
	{
		ModeSelectMenuComponent _modeSelect;
		SaveGameManager _saveGameManager;
		bool _network;
		string _goToState = "available";

		public ModeSelectPopupComponent(BattlepillarsGame game, bool network = false) : base(game)
		{
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_network = network;
		}

		public override void Setup()
		{
			// The parent must be a mode select menu before base setup runs, because Close and
			// Update drive its pause state; any other parent throws.
			_modeSelect = ParentElement as ModeSelectMenuComponent;
			if (_modeSelect == null)
			{
				throw new Exception("Parent Element must be a ModeSelectMenuComponent");
			}

			base.Setup();

			if (!_network)
			{
				// Test zone is checked first and at most one tip shows per setup. Once a tip is
				// added to TipsShown, it is not shown again.
				if (_saveGameManager.UnlockedModes.Contains(GameMode.TestZone) && !_saveGameManager.TipsShown.Contains(Tips.TestZone))
				{
					Show(GameMode.TestZone, true);
					_saveGameManager.TipsShown.Add(Tips.TestZone);
				}
				else if (_saveGameManager.UnlockedModes.Contains(GameMode.Endless) && !_saveGameManager.TipsShown.Contains(Tips.Endless))
				{
					Show(GameMode.Endless, true);
					_saveGameManager.TipsShown.Add(Tips.Endless);
				}
			}

		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent component;
			var element = _binaryLoader.LoadElement(childElement.File);

			switch (childElement.Type)
            {
                case "confirm":
                    component = new ElementComponent(_game as BattlepillarsGame);
                    // Confirm and cancel both just close the popup.
                    component.OnClickFinishedAction = Close;
                    break;
                case "cancel":
                    component = new ElementComponent(_game as BattlepillarsGame);
                    component.OnClickFinishedAction = Close;
                    break;
                case "learnmore":
                    component = new ElementComponent(_game as BattlepillarsGame);
                    component.OnClickFinishedAction = LearnMore;
                    break;
                default:
                    component = new ElementComponent(_game as BattlepillarsGame);
					// Other children do not gray out when pressed.
					component.GrayOnPressed = false;
                    break;
            }
			component.Element = element;
			component.ChildElement = childElement;
			component.ParentElement = this;
			component.Setup();

			_stateComponent.Children.Add(component);
			_childElementComponents.Add(component);
			return component;
		}

		public void Close(ElementComponent sender = null)
		{
			_modeSelect.Pause();
			SetState("disappear");
		}

		public override void Update()
		{
			base.Update();
			if (CurrentState != null && CurrentState.Name == "default")
			{
				Enabled = false;
			}
			else if (CurrentState != null && CurrentState.Name != "disappear")
			{
				if (!_modeSelect.Paused)
					_modeSelect.Paused = true;
			}
			else
			{
				// This branch runs during "disappear" or when there is no state, and it unpauses
				// the menu.
				_modeSelect.Paused = false;
			}
			if (CurrentState != null && CurrentState.Name == "appear" && _stateComponent.Finished)
			{
				SetState(_goToState);
			}
		}

		public void Show(GameMode mode, bool unlocked)
		{
			// This maps a mode and its lock status to a target state. Endless with unlocked set to
			// false gives "endlessLocked"; multiplayer and any other mode give "available".
			switch (mode)
			{
				case GameMode.Endless:
					if (unlocked)
					{
						_goToState = "endlessUnlocked";
					}
					else
					{
						_goToState = "endlessLocked";
					}
					break;
				case GameMode.TestZone:
					if (unlocked)
					{
						_goToState = "testzoneUnlocked";
					}
					else
					{
						_goToState = "testzoneLocked";
					}
					break;
				case GameMode.Multiplayer:
				default:
					_goToState = "available";
					break;
			}
			Enabled = true;
			SetState("appear", true);
		}

		public void Show(string goToState)
		{
			// This overload lets the caller name the target state directly.
			_goToState = goToState;
			Enabled = true;
			SetState("appear", true);
		}

		public void LearnMore(ElementComponent element = null)
		{
			var fileService = _game.Services.GetService<FileService>();
			fileService.OpenUrl("http://www.gamestudio.example/games/battlepillars");
		}
	}
}
