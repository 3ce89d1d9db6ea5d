/*
 * A popup that shows an endless-mode score. Show sets PopupPaused on the endless state, stores the
 * score and starts "appear". The confirm button's click-finished action calls Hide, which clears
 * PopupPaused and plays "disappear". The "score" text is filled whenever RefreshText handles it,
 * using the value Show stored.
 */
using JalrezaGame = Jalreza.XNA.JalrezaGame;
using System;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Jalreza.Core.Conversion;

namespace BattlePillars.XNA
{
	public class EndlessContestHighScorePopUp : ElementComponent
	{
		EndlessGameState _endless;
		int _score;
		TextObjectComponent _scoreText;

		public EndlessContestHighScorePopUp (JalrezaGame game, EndlessGameState endless) : base (game)
		{
			_endless = endless;
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent childElementComponent;
			Element childChildElement = _binaryLoader.LoadElement (childElement.File);
			// Only a "confirmbutton" child gets an action, namely Hide; other children get no
			// click action here and do not gray when pressed.
			if (childElement.Type == "confirmbutton") {
				childElementComponent = new ElementComponent ((_game as BattlepillarsGame)) {
					OnClickFinishedAction = Hide
				};
			} else {
				childElementComponent = new ElementComponent ((_game as BattlepillarsGame)) {
					GrayOnPressed = false
				};
			}
			if (childElementComponent != null) {
				childElementComponent.Element = childChildElement;
				childElementComponent.ChildElement = childElement;
				childElementComponent.ParentElement = this;
				childElementComponent.Setup ();
				_stateComponent.Children.Add (childElementComponent);
				_childElementComponents.Add (childElementComponent);
			}
			return childElementComponent;
		}

		public override void RefreshText (TextObjectComponent text)
		{
			base.RefreshText (text);
			if (text.Type == "score") {
				_scoreText = text;
				// "#,0" adds group separators, e.g. 1234567 shows as "1,234,567" in an English
				// culture.
				_scoreText.SetText (_score.ToString ("#,0"));
			}
		}

		public void Show (int score)
		{
			_endless.PopupPaused = true;
			SetState ("appear");
			// RefreshText reads _score, so the text shows whatever value was stored when it last
			// ran.
			_score = score;
		}

		public void Hide (ElementComponent sender)
		{
			_endless.PopupPaused = false;
			SetState ("disappear");
		}
	}
}
