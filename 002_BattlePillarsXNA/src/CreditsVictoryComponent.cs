/*
 * The victory panel shown at the end of the credits battle. Victory loads the starting and ending
 * apple totals from the battle stats, stops the music, plays a victory sound and enters the
 * victory state. Update then counts the shown apples up by one every 0.05 seconds. Text and sprite
 * creation fill in kills, battle time and apples, and _victoryImage decides between text and an
 * image title. The start button returns to the start game state.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
	public class CreditsVictoryComponent : ElementComponent
	{
		CreditsGameState _credits;
		TextObjectComponent _applesText;
		int _newApples, _currentApples;
		float _appleCounter = 0.05f;
		LanguageService _languageService;
		bool _victoryImage;

		public CreditsVictoryComponent(BattlepillarsGame game, CreditsGameState credits) : base(game)
		{
			ElementFile = "victorydefeatmenu";
			_credits = credits;
			_languageService = _game.Services.GetService<LanguageService>();
			// This is true for the non-China build in English or the China build in Chinese. In
			// those cases the image title is shown and the globalText is hidden.
			_victoryImage = (!game.ChinaVersion && _languageService.Culture == Jalreza.Core.Culture.EN) || (game.ChinaVersion && _languageService.Culture == Culture.CN);

		}

		public override void Update()
		{
			base.Update();
			if (_applesText != null)
			{
				if (_currentApples < _newApples)
				{
					if (_appleCounter > 0)
					{
						_appleCounter -= _game.Elapsed;
					}
					else
					{
						// One apple is added per 0.05 s, so going from 10 to 30 apples takes about
						// one second.
						_currentApples++;
						_applesText.SetText(_currentApples.ToString("#,0"));
						_appleCounter = 0.05f;
					}
				}
			}
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			var actualElement = base.CreateChildElement(childElement);
			switch (actualElement.Type)
            {
                case "startButton":
                    actualElement.OnClickAction = Continue;
                    break;
                default:
                    break;
            }
			return actualElement;
		}

		public void Victory()
		{
			_currentApples = _credits.BattleStats.StartingApples;
			_newApples = _credits.BattleStats.EndingApples;
			_soundManager.StopMusic();
			_soundManager.SetMusicVolume(0.5f);
			_soundManager.PlaySound("victory");
			SetState("victory");
			_credits.CollectedCurrencyAnalytics ();
		}

		public void Continue(ElementComponent sender)
		{
			_game.SwitchGameState(new StartGameState(_game as BattlepillarsGame), true);
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			var textObjectComponent = _builder.CreateTextComponent(textObject, this);

			if (textObject.Type == "killstext")
			{
				textObjectComponent.SetText(_credits.BattleStats.Team1Kills.ToString("#,0"));
			}
			if (textObject.Type == "timetext")
			{
				// The time shows as minutes and zero-padded seconds; 83 seconds appears as 1:23.
				textObjectComponent.SetText(_credits.BattleStats.BattleDuration.ToString(@"m\:ss"));
			}
			if (textObject.Type == "applestext")
			{
				_applesText = textObjectComponent;
				_applesText.SetText(_currentApples.ToString("#,0"));
			}
			if (textObject.Type == "globalText" && _victoryImage)
			{
				textObjectComponent.SetText("");
				// Returning null here keeps the text out of the state's children.
				return null;
			}

			_stateComponent.Children.Add(textObjectComponent);
			return textObjectComponent;
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = _builder.CreateSpriteComponent(sprite, this);

			if (sprite.Type == "usText" && !_victoryImage)
			{
				return null;
			}

			_stateComponent.Children.Add(spriteComponent);
			RefreshSprite(spriteComponent);
			return spriteComponent;
		}

		public override void Draw()
		{
			base.Draw();
		}
	}
}
