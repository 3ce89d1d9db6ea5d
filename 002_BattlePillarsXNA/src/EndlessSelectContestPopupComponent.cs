/*
 * A contest rules popup, built from the "contestrulespopup" element, shown over the endless select
 * menu. Its parent must be an EndlessSelectMenuComponent, or Setup throws. In any state other than
 * "default" or "disappear" it keeps the menu paused, and during "disappear" it clears that pause.
 * Once it is back in "default" it disables itself. The learn-more button opens a web page through
 * FileService and then closes the popup, and the cancel button closes it too.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
	public class EndlessSelectContestPopupComponent : ElementComponent
	{
		EndlessSelectMenuComponent _endlessSelect;
		FileService _fileService;

		public EndlessSelectContestPopupComponent (BattlepillarsGame game, bool network = false) : base (game)
		{
			ElementFile = "contestrulespopup";
			_fileService = _game.Services.GetService<FileService> ();
		}

		public override void Setup ()
		{
			// The parent is checked before base.Setup runs, so a wrong parent fails early.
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
			case "learnmore":
				childElementComponent = new ElementComponent ((_game as BattlepillarsGame)) {
					OnClickAction = LearnMore
				};
				break;
			case "cancel":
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

		void Close (ElementComponent element)
		{
			// Close asks the menu to Pause and starts "disappear"; Update then sets the menu's
			// Paused to false for as long as the popup stays in that state.
			_endlessSelect.Pause ();
			SetState ("disappear");
		}

		public override void Update ()
		{
			base.Update ();
			// "default" is the resting state after "disappear", so reaching it turns the popup off
			// until Show enables it again.
			if (CurrentState != null && CurrentState.Name == "default") {
				Enabled = false;
			} else {
				// A null state also falls into this branch and unpauses the menu.
				if (CurrentState != null && CurrentState.Name != "disappear") {
					if (!_endlessSelect.Paused)
						_endlessSelect.Paused = true;
				} else {
					_endlessSelect.Paused = false;
				}
			}
		}

		public void Show ()
		{
			Enabled = true;
			SetState ("appear", true);
			if (!_endlessSelect.Paused)
				_endlessSelect.Paused = true;
		}

		public void LearnMore (ElementComponent sender)
		{
			_fileService.OpenUrl ("http://www.studio.example/games/battlepillars");
			Close (this);
		}
	}
}
