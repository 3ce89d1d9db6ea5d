/*
 * Shows a one-button notice on the start screen and, when it closes, reports to the start state
 * that it has finished and unpauses it.
 */
using System;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class SonyPopupComponent : ElementComponent
	{
		StartGameState _startGame;

		public SonyPopupComponent (JalrezaGame game, StartGameState startGame) : base(game)
		{
			ElementFile = "sonypopup";
			this._startGame = startGame;
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent element = base.CreateChildElement (childElement);

			switch (childElement.Type)
			{
			case "okaybutton":
				element.OnClickFinishedAction = Close;
				break;
			}
			return element;
		}

		public override void Update ()
		{
			base.Update ();
			// Calls the start state's finish method on every update after the disappear animation
			// has finished.
			if (IsState ("disappear") && _stateComponent.Finished)
			{
				_startGame.SonyFinished ();
			}
		}

		public void Close (ElementComponent sender)
		{
			_startGame.SonyFinished ();
			_startGame.Paused = false;
			SetState ("disappear");
		}
	}
}
