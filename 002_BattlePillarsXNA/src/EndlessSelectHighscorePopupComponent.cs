/*
 * A popup over the endless select menu that lists the top five saved high scores, with a standard
 * tab and a hardcore tab. _tab chooses which SaveGameManager list fills the score1–score5 text
 * objects when they are created. The tab buttons set _tab and switch to the "standard" or
 * "hardcore" state. After "appear" finishes, Update moves to _goToState. Like the contest popup,
 * it keeps the menu paused while showing, unpauses it during "disappear", and disables itself once
 * back in "default". Setup requires the parent to be an EndlessSelectMenuComponent.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Jalreza.Core.Conversion;

namespace BattlePillars.XNA
{
	public class EndlessSelectHighscorePopupComponent : ElementComponent
	{
		EndlessSelectMenuComponent _endlessSelect;
		SaveGameManager _saveGameManager;
		/// <summary>
		/// 1 selects the hardcore list; any other value selects the standard list.
		/// </summary>
		int _tab;
		/// <summary>
		/// Nothing here changes it, so the popup always moves on to "standard" after appearing.
		/// </summary>
		string _goToState = "standard";

		public EndlessSelectHighscorePopupComponent (BattlepillarsGame game, bool network = false) : base (game)
		{
			_saveGameManager = _game.Services.GetService<SaveGameManager> ();
			ElementFile = "endlessselecthighscorepopup";
		}

		public override void Setup ()
		{
			_endlessSelect = ParentElement as EndlessSelectMenuComponent;
			if (_endlessSelect == null)
				throw new Exception ("Parent Element must be an EndlessSelectMenuComponent");
			base.Setup ();
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent childElementComponent;
			Element childChildElement = _binaryLoader.LoadElement (childElement.File);

			switch (childElement.Type) {
			case "standard":
				childElementComponent = new ElementComponent ((_game as BattlepillarsGame)) {
					OnClickAction = ToggleStandard
				};
				break;
			case "hardcore":
				childElementComponent = new ElementComponent ((_game as BattlepillarsGame)) {
					OnClickAction = ToggleHardcore
				};
				break;
			case "confirm":
				childElementComponent = new ElementComponent ((_game as BattlepillarsGame)) {
					OnClickFinishedAction = Close
				};
				break;
			default:
				childElementComponent = new ElementComponent ((_game as BattlepillarsGame)) {
					GrayOnPressed = false
				};
				break;
			}
			childElementComponent.Element = childChildElement;
			childElementComponent.ChildElement = childElement;
			childElementComponent.ParentElement = this;
			childElementComponent.Setup ();
			_stateComponent.Children.Add (childElementComponent);
			_childElementComponents.Add (childElementComponent);
			return childElementComponent;
		}

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			TextObjectComponent textObjectComponent = _builder.CreateTextComponent (textObject, this);
			// Scores are written only when the text object is created, so a tab change affects
			// only text objects made afterwards. score1 through score5 read indexes 0 through 4,
			// so each list needs at least five entries.
			if (textObject.Type == "score1") {
				if (_tab == 1)
					textObjectComponent.SetText (_saveGameManager.HardcoreHighScores [0].ToString ("#,0"));
				else
					textObjectComponent.SetText (_saveGameManager.HighScores [0].ToString ("#,0"));
			}

			if (textObject.Type == "score2") {
				if (_tab == 1)
					textObjectComponent.SetText (_saveGameManager.HardcoreHighScores [1].ToString ("#,0"));
				else
					textObjectComponent.SetText (_saveGameManager.HighScores [1].ToString ("#,0"));
			}

			if (textObject.Type == "score3") {
				if (_tab == 1)
					textObjectComponent.SetText (_saveGameManager.HardcoreHighScores [2].ToString ("#,0"));
				else
					textObjectComponent.SetText (_saveGameManager.HighScores [2].ToString ("#,0"));
			}

			if (textObject.Type == "score4") {
				if (_tab == 1)
					textObjectComponent.SetText (_saveGameManager.HardcoreHighScores [3].ToString ("#,0"));
				else
					textObjectComponent.SetText (_saveGameManager.HighScores [3].ToString ("#,0"));
			}

			if (textObject.Type == "score5") {
				if (_tab == 1)
					textObjectComponent.SetText (_saveGameManager.HardcoreHighScores [4].ToString ("#,0"));
				else
					textObjectComponent.SetText (_saveGameManager.HighScores [4].ToString ("#,0"));
			}

			_stateComponent.Children.Add (textObjectComponent);
			return textObjectComponent;
		}

		public void Close (ElementComponent sender = null)
		{
			_endlessSelect.Pause ();
			SetState ("disappear");
			// Resetting to 0 means the next opening reads the standard list, which matches the
			// state entered after "appear".
			_tab = 0;
		}

		public override void Update ()
		{
			base.Update ();
			if (CurrentState != null && CurrentState.Name == "default") {
				Enabled = false;
			} else {
				if (CurrentState != null && CurrentState.Name != "disappear") {
					if (!_endlessSelect.Paused)
						_endlessSelect.Paused = true;
				} else {
					_endlessSelect.Paused = false;
				}
			}

			// Runs after the pause handling, so a finished "appear" still keeps the menu paused on
			// the frame it moves to the tab state.
			if (CurrentState != null && CurrentState.Name == "appear" && StateComponent.Finished)
				SetState (_goToState);
		}

		public void Show ()
		{
			Enabled = true;
			SetState ("appear", true);
			if (!_endlessSelect.Paused)
				_endlessSelect.Paused = true;
		}

		public void ToggleStandard (ElementComponent sender)
		{
			// _tab is set before SetState so that text objects created from then on read the list
			// for this tab.
			_tab = 0;
			SetState ("standard");
		}

		public void ToggleHardcore (ElementComponent sender)
		{
			_tab = 1;
			SetState ("hardcore");
		}
	}
}
