/*
 * Runs the end-of-raid panel. Victory and Defeat compute the gains as ending minus starting
 * totals, report them to analytics, stop the music and switch to the matching state. Update then
 * counts the displayed numbers up from zero in steps: apples and starfruit together first, then
 * the victory bonus, and finally it plays a sound once. The text components are caught in
 * CreateTextObject, and the tally only runs once the apples text exists. Continue, from the start
 * button or the Back key, resets the panel and hands control back to the raid state.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class RaidVictoryDefeatComponent : ElementComponent
	{
		private RaidGameState _raidGameState;
		private TextObjectComponent _applesText;
		private TextObjectComponent _starfruitText;
		private TextObjectComponent _bonusText;
		private SaveGameManager _saveGameManager;
		private GoogleAnalyticsService _googleAnalytics;
		private LanguageService _languageService;
		/// <summary>
		/// The first tally step waits 0.05 s; after that, steps come every 0.01 s.
		/// </summary>
		private float _appleCounter = 0.05f;

		private int _newApples;
		private int _currentApples;
		private int _appleTallyRate;

		private int _newStarfruit;
		private int _currentStarfruit;

		private int _newBonus;
		private int _currentBonus;

		private List<TextObjectComponent> scores;

		private bool _victoryImage;

		private bool _chaChing;

		public RaidVictoryDefeatComponent(BattlepillarsGame game, RaidGameState raidGameState)
			: base(game)
		{
			_raidGameState = raidGameState;
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_languageService = _game.Services.GetService<LanguageService>();
			_googleAnalytics = _game.Services.GetService<GoogleAnalyticsService>();

			// && binds tighter than ||, so this is true for a non-China build in US culture or a
			// China build in China culture. When true, the "usText" sprite is shown and
			// "globalText" is left out.
			_victoryImage = !game.ChinaVersion && _languageService.Culture == Culture.US ||
			                game.ChinaVersion && _languageService.Culture == Culture.China;
			scores = new List<TextObjectComponent>(5);
		}

		public override void Update()
		{
			base.Update();

			// Back only closes the panel while it is showing a result, not in "default".
			if (_inputManager.IsKeyJustPressed(Keys.Back) && !IsState("default"))
			{
				Continue();
			}

			if (_applesText != null)
			{
				if (_currentStarfruit < _newStarfruit || _currentApples < _newApples || _currentBonus < _newBonus)
				{
					if(_appleCounter > 0)
					{
						_appleCounter -= _game.Elapsed;
					}
					else
					{
						// Apples and starfruit advance together. The bonus only starts once both
						// have reached their targets.
						if (_currentApples < _newApples || _currentStarfruit < _newStarfruit)
						{
							if (_currentApples < _newApples)
							{
								// Apples move up by _appleTallyRate and are clamped to the target.
								// For example, 120 apples gives a rate of ceil(2.4) = 3, so the
								// count finishes in 40 steps.
								_currentApples += _appleTallyRate;
								if (_currentApples > _newApples)
								{
									_currentApples = _newApples;
								}
							}
							else if (_currentApples > _newApples)
							{
								_currentApples = _newApples;
							}
							if (_currentStarfruit < _newStarfruit)
							{
								// Starfruit goes up by one per step, so a large starfruit gain
								// keeps the bonus waiting longer.
								_currentStarfruit++;
							}
							else if (_currentStarfruit > _newStarfruit)
							{
								_currentStarfruit = _newStarfruit;
							}
						}
						else if (_currentBonus < _newBonus)
						{
							_currentBonus += _appleTallyRate;
							if (_currentBonus > _newBonus)
							{
								_currentBonus = _newBonus;
							}
						}
						else if (_currentBonus > _newBonus)
						{
							_currentBonus = _newBonus;
						}

						_applesText.SetText(_currentApples.ToString("#,0"));
						_starfruitText.SetText(_currentStarfruit.ToString("#,0"));

						if (_bonusText != null)
						{
							_bonusText.SetText(_currentBonus.ToString("#,0"));
						}

						_appleCounter = 0.01f;
					}
				}
				else
				{
					// _chaChing makes sure the sound plays only once, the first update after every
					// counter has reached its target.
					if (!_chaChing)
					{
						_chaChing = true;
						_soundManager.PlaySound("spendleaves2");
					}
				}
			}
		}

		public override ElementComponent CreateChildElement(ChildElement childElement)
		{
			// The reward-ads button is never created; null goes back to the caller instead.
			if(childElement.Type == "rewardadsbutton")
				return null;

			ElementComponent element = base.CreateChildElement(childElement);

			switch (element.Type)
			{
				case "startButton":
					element.OnClickAction = Continue;
					break;

			}

			return element;
		}

		public void Victory()
		{
			_currentApples = 0;
			_newApples = _raidGameState.EndingApples - _raidGameState.StartingApples;
			// Dividing by 50 makes the apple tally take about 50 steps whatever the amount. Zero
			// gained apples gives a rate of 0, but then the tally condition is already false.
			_appleTallyRate = (int)System.Math.Ceiling(_newApples / 50f);

			_currentStarfruit = 0;
			_newStarfruit = _raidGameState.EndingStarfruit - _raidGameState.StartingStarfruit;

			// Only victory gives a bonus: half the gained apples, truncated (125 gives 62). It is
			// added to the save at once, while the panel only counts it up for display.
			int bonus = (int)((_raidGameState.EndingApples - _raidGameState.StartingApples) * 0.5f);
			_saveGameManager.AddApples(bonus);
			_currentBonus = 0;
			_newBonus = bonus;

			_googleAnalytics.RewardCurrency(_newApples, "Raid Victory Apples");
			_googleAnalytics.RewardCurrency(_newStarfruit, "Raid Victory Starfruit");
			_googleAnalytics.RewardCurrency(_newBonus, "Raid Victory Bonus Apples");

			_soundManager.StopMusic();
			_soundManager.SetMusicVolume(0.5f);

			SetState("victory");
		}

		public void Defeat()
		{
			_currentApples = 0;
			_newApples = _raidGameState.EndingApples - _raidGameState.StartingApples;
			_appleTallyRate = (int)System.Math.Ceiling(_newApples/50f);

			_currentStarfruit = 0;
			_newStarfruit = _raidGameState.EndingStarfruit - _raidGameState.StartingStarfruit;

			_googleAnalytics.RewardCurrency(_newApples, "Raid Defeat Apples");
			_googleAnalytics.RewardCurrency(_newStarfruit, "Raid Defeat Starfruit");

			_soundManager.StopMusic();
			_soundManager.SetMusicVolume(0.5f);

			SetState("defeat");
		}

		public void Continue(ElementComponent sender = null)
		{
			SetState("default");
			_raidGameState.Continue();
		}

		protected override void ApplyNewState()
		{
			base.ApplyNewState();
		}

		public override TextObjectComponent CreateTextObject(TextObject textObject)
		{
			var textComponent = _builder.CreateTextComponent(textObject, this);

			switch (textObject.Type)
			{
				case "applestext":

					_applesText = textComponent;
					// Setting the current value here means the text shows the count as it stands
					// whenever the component is built.
					_applesText.SetText(_currentApples.ToString("#,0"));
					break;

				case "starfruittext":
					_starfruitText = textComponent;
					_starfruitText.SetText(_currentStarfruit.ToString("#,0"));
					break;

				case "bonustext":
					_bonusText = textComponent;
					_bonusText.SetText(_currentBonus.ToString("#,0"));
					break;

				case "globalText":
					if (_victoryImage)
					{
						textComponent.SetText("");
						// The text is cleared and null is returned, so it is never added to the
						// state's children.
						return null;
					}
					break;
			}

			_stateComponent.Children.Add(textComponent);
			return textComponent;
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = _builder.CreateSpriteComponent(sprite, this);

			// The sprite is built first but left unattached when it is the US text and the victory
			// image is off.
			if (sprite.Type == "usText" && !_victoryImage)
				return null;

			_stateComponent.Children.Add(spriteComponent);
			RefreshSprite(spriteComponent);
			return spriteComponent;
		}

		public override void Draw()
		{
			base.Draw();
		}

		public override void Setup()
		{
			// The extra-small ratio is applied before base.Setup.
			base.ApplyExtraSmallRatio();
			base.Setup();
		}
	}
}
