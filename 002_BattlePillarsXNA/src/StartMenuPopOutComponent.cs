/*
 * A pop-out on the start menu holding credits, sound and music buttons, each built from its child
 * file. The sound and music buttons start in an on or off state that matches the current mute
 * setting and whether the pop-out is opening or closing. A click toggles the mute, marks the save
 * data for saving and flips the button between "on" and "off". The info button and the C key both
 * switch to the credits title state.
 */
using System;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class StartMenuPopOutComponent : ElementComponent
	{
		SaveGameManager _saveGameManager;

		public StartMenuPopOutComponent(JalrezaGame game) : base(game)
		{
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			ElementComponent component;

			component = new ElementComponent(_game)
			{
				ElementFile = childElement.File,
				ChildElement = childElement,
				ParentElement = this
			};

			switch (childElement.Type)
			{
				case "info":
					component.OnClickAction = Credits;
					break;
				case "sound":
					// The initial state is on or off by the mute setting, with Appear when the
					// pop-out is opened and Disappear when it is closing. In any other pop-out
					// state the button keeps its default.
					if (!_soundManager.SFXMuted)
					{
						if (IsState("opened"))
						{
							component.InitialStateName = "onAppear";
						}
						else if (IsState("closing"))
						{
							component.InitialStateName = "onDisappear";
						}
					}
					else
					{
						if (IsState("opened"))
						{
							component.InitialStateName = "offAppear";
						}
						else if (IsState("closing"))
						{
							component.InitialStateName = "offDisappear";
						}
					}
					component.OnClickAction = SoundClicked;
					break;
				case "music":
					if (!_soundManager.MusicMuted)
					{
						if (IsState("opened"))
						{
							component.InitialStateName = "onAppear";
						}
						else if (IsState("closing"))
						{
							component.InitialStateName = "onDisappear";
						}
					}
					else
					{
						if (IsState("opened"))
						{
							component.InitialStateName = "offAppear";
						}
						else if (IsState("closing"))
						{
							component.InitialStateName = "offDisappear";
						}
					}
					component.OnClickAction = MusicClicked;
					break;
			}

			component.Setup();
			_stateComponent.Children.Add(component);
			_childElementComponents.Add(component);

			return component;
		}

		public void Credits(ElementComponent sender)
		{
			_game.SwitchGameState(new CreditsTitleGameState(_game as BattlepillarsGame), true);
		}

		public void SoundClicked(ElementComponent sender)
		{
			_soundManager.ToggleMuteSFX();
			// The save data is flagged so the new mute setting is saved.
			_saveGameManager.NeedsToSave = true;
			if (sender.IsState("on"))
			{
				sender.SetState("off");
			}
			else
			{
				sender.SetState("on");
			}
		}

		public void MusicClicked(ElementComponent sender)
		{
			_soundManager.ToggleMuteMusic();
			_saveGameManager.NeedsToSave = true;
			if (sender.IsState("on"))
			{
				sender.SetState("off");
			}
			else
			{
				sender.SetState("on");
			}
		}

		public override void Update()
		{
			base.Update();

			if (_inputManager.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.C))
			{
				Credits(null);
			}
		}

	}
}
