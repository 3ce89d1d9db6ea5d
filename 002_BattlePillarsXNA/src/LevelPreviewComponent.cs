/*
 * Shows the preview panel for one stage-map level and links it to the stage menu, the map and the
 * challenge popup. ShowHide picks a level, reads its saved state from the normal or nightmare
 * table, and starts the "appear" animation. Update then switches to a world state, which rebuilds
 * the children through the Create* overrides. Those overrides fill in best time, apples, starfruit
 * and level name, and drop or shift items in nightmare mode. While the popup is open, Paused
 * freezes the panel, dims it in Draw, and routes updates only to the popup.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class LevelPreviewComponent : ElementComponent
	{
		/// <summary>
		/// Set from ParentElement in Setup, and read by every Create* override and by the
		/// navigation and start actions.
		/// </summary>
		public StageMenuComponent StageMenu;
		private string _goToState;
		private short _level;
		private LevelState _levelState;
		private MapChallengePopupComponent _challenge;
		private SaveGameManager _saveGameManager;
		private LanguageService _languageService;
		private Texture2D _debug;
		private bool _justNext;
		private bool _justPrev;
		public bool Paused;
		/// <summary>
		/// Vertical offset added to time, apples, starfruit and tip items in nightmare mode.
		/// </summary>
		private float _nightmareShiftValue = new ScreenUnit(80);
		
		public short Level { get { return _level; } }
		
		public LevelPreviewComponent(BattlepillarsGame game)
			:base(game)
		{
			_saveGameManager = game.Services.GetService<SaveGameManager>();
			_languageService = game.Services.GetService<LanguageService>();
			_debug = _contentLoader.GetDebugTexture();
		}
		
		public override void Setup ()
		{
			// The parent must be resolved before base.Setup, because the Create* overrides
			// dereference StageMenu.
			StageMenu = ParentElement as StageMenuComponent;
			if (StageMenu == null)
			{
				throw new Exception("Parent Element must be a StageMenuComponent");
			}
			
			base.Setup();
		}
		
		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			ElementComponent elementComponent;
			var element = _binaryLoader.LoadElement(childElement.File);
			
			switch(childElement.Type)
			{
			case "start":
				elementComponent = new ElementComponent(_game as BattlepillarsGame);
				elementComponent.OnClickFinishedAction = this.StartLevel;
				break;
				
			case "challenge":
				// Nightmare levels get no challenge button; returning null leaves it out of both
				// child lists.
				if (StageMenu.StageSelect.Nightmare) return null;
				elementComponent = new ElementComponent(_game as BattlepillarsGame);
				elementComponent.OnClickFinishedAction = this.ShowChallenge;
				break;
				
			case "bonusBalloon":
				// The popup is kept in _challenge so Update and Draw can drive it while paused. It
				// goes into the state's children but not into _childElementComponents, so it
				// returns early.
				elementComponent = new MapChallengePopupComponent(_game as BattlepillarsGame, this);
				_challenge = elementComponent as MapChallengePopupComponent;
				elementComponent.Element = element;
				elementComponent.ChildElement = childElement;
				elementComponent.ParentElement = this;
				elementComponent.Setup();
				_stateComponent.Children.Add(elementComponent);
				return elementComponent;
				
			case "previous":
				elementComponent = new NavigationButtonComponent(_game as BattlepillarsGame, this, false);
				elementComponent.OnClickAction = this.Previous;
				
				// After a Previous click, the rebuilt button starts in "click" so it looks
				// pressed. The flag is cleared so this happens only once.
				if (_justPrev)
				{
					elementComponent.InitialStateName = "click";
					_justPrev = false;
				}
				
				break;
				
			case "next":
				elementComponent = new NavigationButtonComponent(_game as BattlepillarsGame, this, true);
				elementComponent.OnClickAction = this.Next;
				
				if (_justNext)
				{
					elementComponent.InitialStateName = "click";
					_justNext = false;
				}
				
				// The "next" button uses the same element as "previous", mirrored.
				elementComponent.FlippedHorizontal = true;
				break;
				
			default:
				elementComponent = new ElementComponent(_game as BattlepillarsGame);
				break;
			}

			elementComponent.Element = element;
			elementComponent.ChildElement = childElement;
			elementComponent.ParentElement = this;
			elementComponent.Setup();
			
			_stateComponent.Children.Add(elementComponent);
			_childElementComponents.Add(elementComponent);
			return elementComponent;
		}
		
		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			var component = _builder.CreateTextComponent(textObject, this);
			
			TimeSpan bestTime;
			
			switch(textObject.Type)
			{
			// The best time is shown as minutes and two-digit seconds, so 83 seconds reads "1:23";
			// a level with no saved time shows "--:--".
			case "time":
			        string text;
			        if (_saveGameManager.BestTimes.TryGetValue(_level, out bestTime))
			        {
			        	text = bestTime.ToString(@"m\:ss");
			        }
			        else
			        {
			        	text = "--:--";
			        }
				
				component.SetText(text, false);
				
				if (StageMenu.StageSelect.Nightmare)
				{
					// In nightmare mode these items are left out during the appear and disappear
					// animations and shifted down in every other state. A null return means the
					// component is never added to the state's children.
					if (IsState("appear") || IsState("disappear")) return null;
					component.TranslateY += _nightmareShiftValue;	
				}
				break;
				
			case "nightmare":
				if (!StageMenu.StageSelect.Nightmare) return null;
				break;
				
			case "apples":
				// A completed level shows a third of its apples, so 30 becomes 10. Otherwise the
				// full amount is shown.
				if (_levelState == LevelState.Completed || _levelState == LevelState.JustCompleted)
				{
					component.SetText((Constants.GetLevelApples(_level, StageMenu.StageSelect.Nightmare) / 3).ToString(), false);
				}
				else
				{
					component.SetText(Constants.GetLevelApples(_level, StageMenu.StageSelect.Nightmare).ToString(), false);
				}
				
				if (StageMenu.StageSelect.Nightmare)
				{
					if (IsState("appear") || IsState("disappear")) return null;
					component.TranslateY += _nightmareShiftValue;	
				}
				break;
				
			case "starfruit":
				int starfruit = Constants.GetLevelStarfruit(_level, StageMenu.StageSelect.Nightmare);
					
				// Starfruit text appears only for uncompleted levels that award some; otherwise
				// the item is omitted.
				if (!(_levelState == LevelState.Completed 
				    || _levelState == LevelState.JustCompleted) && starfruit > 0)
				{
					component.SetText(starfruit.ToString(), false);
				} 
				else
				{
					return null;
				}
				
				if (StageMenu.StageSelect.Nightmare)
				{
					if (IsState("appear") || IsState("disappear")) return null;
					component.TranslateY += _nightmareShiftValue;	
				}
				break;
				
			case "level":
				EnvironmentType env = Constants.GetLevelEnviroment(_level);
				// Turns the global level number into its place within its world of ten: 23 gives
				// 3, and 20 gives 10 rather than 0.
				int level = _level;
				level %= 10;
				if (level == 0) { level = 10; }

				// The Portuguese "level" string carries an <X> placeholder for the number; other
				// cultures append the number after a space.
				if (_languageService.Culture == Culture.Portuguese)
				{
					var text2 = _languageService.GetString(env.ToString().ToLowerInvariant() + "Level") + " - " + _languageService.GetString("level").Replace("<X>", level.ToString());
					component.SetText(text2, false);
				}
				else
				{
					component.SetText(_languageService.GetString(env.ToString().ToLowerInvariant() + "Level") + " - " + _languageService.GetString("level") + " " + level, false);	
				}
				component.ScaleForeignLatin = 0.75f;
				break;
				
			case "tip":
				if (StageMenu.StageSelect.Nightmare)
				{
					if (IsState("appear") || IsState("disappear")) return null;
					component.TranslateY += _nightmareShiftValue;
				}

				break;
			}
			
			_stateComponent.Children.Add(component);
			
			return component;
		}
		
		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			// Nightmare-only sprites are dropped outside nightmare mode.
			if (sprite.Type == "nightmare" && !StageMenu.StageSelect.Nightmare)
			{
				return null;
			}
			
			if (sprite.Type == "starfruit")
			{
				// This count is always read with the non-nightmare flag, unlike the starfruit
				// text.
				int starfruit = Constants.GetLevelStarfruit(_level, false);
				
				if (starfruit <= 0 || _levelState == LevelState.Completed || _levelState == LevelState.JustCompleted)
				{
					return null;
				}
			}
			
			var component = _builder.CreateSpriteComponent(sprite, this);
			
			if (StageMenu.StageSelect.Nightmare)
			{
				// Time, apple and starfruit sprites follow the same nightmare rule as their texts.
				if (sprite.Texture.Contains("victory_time")
				    || sprite.Texture == "apple"
				    || sprite.Texture == "starfruit")
				{
					if (IsState("appear") || IsState("disappear")) return null;
					component.TranslateY += _nightmareShiftValue;
				}
			}
			
			_stateComponent.Children.Add(component);
			RefreshSprite(component);
			
			return component;
		}
		
		public override void Update ()
		{
			// While paused, only the popup is updated, so the preview's own animation stays
			// frozen.
			if (!Paused)
			{
				base.Update();
				
				if (_stateComponent != null && _stateComponent.Finished)
				{				
					// Once the appear animation finishes, the panel moves to the world state that
					// ShowHide chose.
					if (IsState("appear"))
					{
						SetState(_goToState);
					}
				}
			}
			else
			{
				if (_challenge != null && _challenge.Enabled)
				{
					_challenge.Update();
				}
			}
		}
		
		public override void Draw ()
		{
			base.Draw();
			
			// The dimming rectangle is drawn over the panel but before the popup, so the popup
			// stays undimmed.
			if (Paused)
			{
				_spriteBatch.Draw(_debug, 
				                  new Rectangle(0, 0, 
				                                (int)Screen.Width, 
				                                (int)Screen.Height), 
				                  Constants.BackgroundBlack);
			}
			
			if (_challenge != null && _challenge.Enabled)
			{
				_challenge.Draw();
			}
		}
		
		public void ShowHide(short level, bool animate = true)
		{
			// Works as a toggle. From "default", or when animate is false, it loads the given
			// level; in any other state it hides the panel and closes the popup.
			if (IsState("default") || !animate)
			{
				_level = level;
				
				if (StageMenu.StageSelect.Nightmare)
				{
					// When the level has no saved entry, TryGetValue sets _levelState to its
					// default value.
					_saveGameManager.NightmareLevelStates.TryGetValue(_level, out _levelState);
				}
				else
				{
					_saveGameManager.LevelStates.TryGetValue(_level, out _levelState);
				}
				
				// Worlds come in blocks of ten: 1–10 garden, 11–20 jungle, 21–30 spooky, 31–40
				// junk, 41–50 robot. Above 50, the previous _goToState is kept.
				if (_level <= 10)
				{
					_goToState = "garden";
				}
				else if (_level <= 20)
				{
					_goToState = "jungle";
				}
				else if (_level <= 30)
				{
					_goToState = "spooky";
				}
				else if (_level <= 40)
				{
					_goToState = "junk";
				}
				else if (_level <= 50)
				{
					_goToState = "robot";
				}
				
				if (animate)
				{
					SetState("appear");
				}
				else
				{
					// Without animation, the world state is applied at once and "appear" is
					// skipped.
					SetState(_goToState, true);
				}
			}
			else
			{
				SetState("disappear");
				_challenge.Close(null);
			}
		}
		
		public void StartLevel(ElementComponent element)
		{
			// The level is recorded as last visited before the stage select loads it.
			_saveGameManager.LastVisitedLevel = this._level;
			
			this.StageMenu.StageSelect.SelectStage(this._level);
		}
		
		public void ShowChallenge(ElementComponent element)
		{
			if (_challenge != null) 
			{
				_challenge.ShowHide(_level);
			}
		}
		
		public void Next(ElementComponent element)
		{
			// Asks the map for the adjacent level. _justNext is then read the next time
			// CreateChildElement builds the "next" button.
			StageMenu.Map.SelectLevel((short)(_level + 1));
			_justNext = true;
		}
		
		public void Previous(ElementComponent element)
		{
			StageMenu.Map.SelectLevel((short)(_level - 1));
			_justPrev = true;
		}
	}
}
