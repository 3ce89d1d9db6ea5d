/*
 * Offers a value bundle from the start screen. Show plays appear. Confirm opens the upgrade menu
 * on its store, while decline, or Back while available, plays disappear, after which the start
 * state is told the bundle is finished. Pieces typed ads are dropped when ads are off or reward
 * ads are on. The starfruit and apples texts are filled with the bundle quantities.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Input;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class ValueBundlePopupComponent : ElementComponent
	{
		private BattlepillarsGame _bpGame;
		private StartGameState _startGame;
		private SaveGameManager _saveGameManager;
		private LanguageService _languageService;

		public ValueBundlePopupComponent (JalrezaGame game, StartGameState startGame) : base(game)
		{
			_bpGame = game as BattlepillarsGame;
			_saveGameManager = game.Services.GetService<SaveGameManager> ();
			_languageService = game.Services.GetService<LanguageService> ();
			this._startGame = startGame;

			ElementFile = "valuebundlepopup";
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent element = _builder.CreateElementComponent (childElement, this);

			switch (childElement.Type)
			{
			case "confirm":
				element.OnClickAction = GoToStore;
				break;
			case "decline":
				element.OnClickAction = Hide;
				break;
			}

			// The child is built through the builder rather than the base, so it is added to the
			// state and child lists here by hand.
			_stateComponent.Children.Add (element);
			_childElementComponents.Add(element);
			RefreshChildElement (element);



			return element;
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			if (sprite.Type == "ads")
			{
				if (_saveGameManager.AdsDisabled || _bpGame.RewardAds)
				{
					// Returning null leaves the ads sprite out of the popup.
					return null;
				}
			}
			return base.CreateSprite (sprite);
		}

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			TextObjectComponent textComponent;

			if (textObject.Type == "ads")
			{
				if (_saveGameManager.AdsDisabled || _bpGame.RewardAds)
				{
					return null;
				}
				else
				{
					textComponent = base.CreateTextObject (textObject);
					if (textObject.ScaleForeignLatin != null && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
					{
						// When the layout marks this text with ScaleForeignLatin, Latin-script
						// translations other than English shift it 80 screen units left.
						textComponent.Left -= (float) (new ScreenUnit (80));
					}

					return textComponent;
				}
			}

			var component = base.CreateTextObject (textObject);
			if (textObject.Type == "starfruit")
			{
				// The saved bundle count replaces the localized template's <AMOUNT> placeholder;
				// for example, a count of 50 puts 50 in its place.
				var text = _languageService.GetString ("starfruitname").Replace ("<AMOUNT>", _saveGameManager.GetBundleStarfruitQuantity ().ToString ());
				component.SetText (text);
				if (textObject.ScaleForeignLatin != null && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
				{
					component.Left -= (float) (new ScreenUnit (80));
				}
			}
			else if (textObject.Type == "apples")
			{
				var text = _languageService.GetString ("applesname").Replace ("<AMOUNT>", _saveGameManager.GetBundleAppleQuantity ().ToString ());
				component.SetText (text);
				if (textObject.ScaleForeignLatin != null && _languageService.RomanCharacters && _languageService.Culture != Culture.English)
				{
					component.Left -= (float) (new ScreenUnit (80));
				}
			}

			return component;
		}
			
		public override void Update ()
		{
			base.Update ();
			if (IsState ("available") && _inputManager.IsKeyJustPressed (Keys.Back))
			{
				Hide ();
			}
			if (IsState ("disappear") && _stateComponent.Finished)
			{
				// Runs on every update after the disappear animation has finished.
				_startGame.BundleFinished ();
			}
		}

		public void Show ()
		{
			SetState ("appear");
		}

		public void Hide (ElementComponent sender = null)
		{
			SetState ("disappear");
		}

		public void GoToStore(ElementComponent sender = null)
		{
			// Leaves this state entirely. The flag asks the upgrade menu to open on its store.
			_game.SwitchGameState (new UpgradeMenuGameState (_game as BattlepillarsGame, null, false) { GoToStore = true }, true);
		}
	}
}
