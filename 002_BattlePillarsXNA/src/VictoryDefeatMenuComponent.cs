/*
 * Runs the end-of-battle menu. Victory or Defeat toggles the battle's pause, lowers the music and
 * switches to the matching state, while the Create overrides fill texts, sprites and buttons from
 * the battle stats and save data. The apple and starfruit counters count up one unit at a time
 * toward their target totals. Each state change highlights the battle score among the top five
 * high scores when it matches one. Continue, reached from the start button or the Back key, may
 * show a fullscreen ad, returns the menu to its default state and hands control back to the
 * battlefield.
 */
using System;
using System.Collections.Generic;

// The XNA Framework
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

// Jalreza Game Framework:
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
	public class VictoryDefeatMenuComponent : ElementComponent
	{
		BattlepillarsGame _bpGame;
		BattlefieldGameState _battlefield;

		TextObjectComponent _applesText = null;
		TextObjectComponent _starfruitText = null;

		SaveGameManager _saveGameManager = null;

		int _newApples = 0;
		int _currentApples = 0;
		int _newStarfruit = 0;
		int _currentStarfruit = 0;

		float _appleCounter = 0.05f;

		List<TextObjectComponent> scores = null;
		private ElementComponent _highscore = null;

		EndlessGameState _endless = null;

		bool _hardcore = false;
		private LanguageService _languageService = null;

		private bool _victoryImage = false;

		private AdService _adService = null;

		public VictoryDefeatMenuComponent( BattlepillarsGame game, BattlefieldGameState battlefield )
			:base( game )
		{
			_bpGame = game;
			_battlefield = battlefield;
			_saveGameManager = (SaveGameManager)_game.Services.GetService(typeof(SaveGameManager));
			_languageService = (LanguageService)_game.Services.GetService( typeof( LanguageService ) );

			// True for US culture outside the China build, or Chinese culture inside it. When
			// true, the usText sprite is kept and globalText is dropped.
			_victoryImage = ( !game.ChinaVersion && _languageService.Culture == Culture.US ) || ( game.ChinaVersion && _languageService.Culture == Culture.CH );

			scores = new List<TextObjectComponent>(5);

			_endless = _battlefield as EndlessGameState;

			_adService = _game.Services.GetService<AdService>();

			if( _endless != null && _endless.Hardcore )
			{
				_hardcore = true;
			}
		}

		public override void Update ()
		{
			base.Update ();

			if( _inputManager.IsKeyJustPressed(Keys.Back) && !IsState( "default" ) )
			{
				Continue();
			}

			if( _applesText != null )
			{
				if( _currentStarfruit < _newStarfruit || _currentApples < _newApples )
				{
					// Both counters step by one every 0.05 s until they reach their targets. For
					// example, a gain of 20 apples takes 20 ticks, roughly one second.
					if( _appleCounter > 0.0f )
					{
						_appleCounter -= _game.Elapsed;
					}
					else
					{
						if( _currentApples < _newApples )
						{
							_currentApples++;
						}

						if( _currentStarfruit < _newStarfruit )
						{
							_currentStarfruit++;
						}

						_applesText.SetText( _currentApples.ToString("#,0"), false );
						if( _starfruitText != null )
						{
							_starfruitText.SetText( _currentStarfruit.ToString( "#,0" ), false );
						}
						_appleCounter = 0.05f;
					}
				}
			}
		}

		public override ElementComponent CreateChildElement (ChildElement childElement)
		{
			if( childElement.Type == "rewardadsbutton" )
			{
				// The button is created only when reward ads are on, an ad is ready and the mode
				// is Campaign; otherwise the child is skipped by returning null.
				if( _bpGame.RewardAds && _adService.HasRewardAd && _battlefield.SetupConditions.GameMode == GameMode.Campaign )
				{
					Element element = _binaryLoader.LoadElement( childElement.File);
					RewardAdsButton rewardAds = new RewardAdsButton( _game, this ) { Element = element, ChildElement = childElement, ParentElement = this };
					rewardAds.Setup();
					_stateComponent.Children.Add( rewardAds );
					_childElementComponents.Add( rewardAds );

					RefreshChildElement( rewardAds );

					if( rewardAds != null )
					{
						if( _battlefield.BattleStats.Winner == Team.Player1 )
						{
							// A win gives one starfruit about a quarter of the time and the
							// level's apple reward otherwise. A loss offers half the level's
							// apples.
							if( _random.NextDouble() > 0.75 )
							{
								rewardAds.SetReward( CurrencyType.StarFruit, 1 );
							}
							else
							{
								rewardAds.SetReward( CurrencyType.Apples, Constants.GetLevelApples( _battlefield.SetupConditions.Level, _battlefield.SetupConditions.NightmareMode ) );
							}
						}
						else
						{
							if( rewardAds != null )
							{
								rewardAds.SetReward( CurrencyType.Apples, Constants.GetLevelApples( _battlefield.SetupConditions.Level, _battlefield.SetupConditions.NightmareMode ) / 2 );
							}
						}
					}

					return rewardAds;
				}

				return null;
			}
			else
			{
				ElementComponent obj = base.CreateChildElement (childElement);
				{
					// The start button is wired to Continue, and the highscore element is kept so
					// ApplyNewState can switch it to available.
					switch( obj.Type )
					{
					case "startButton":
						obj.OnClickAction = Continue;
						break;
					case "highscore":
						_highscore = obj;
						break;
					}
				}
				return obj;
			}
		}

		public void Victory()
		{
			_currentApples = _battlefield.BattleStats.StartingApples;
			_newApples = _battlefield.BattleStats.EndingApples;

			_currentStarfruit = _battlefield.BattleStats.StartingStarfruit;
			_newStarfruit = _battlefield.BattleStats.EndingStarfruit;

			_battlefield.TogglePause();
			_soundManager.StopMusic();
			_soundManager.SetMusicVolume( 0.5f );
			
			// The starfruit layout is chosen only when the battle changed the starfruit total.
			if( _newStarfruit != _currentStarfruit )
			{
				SetState( "victoryStarfruit" );
			}
			else
			{
				SetState( "victory" );
			}
		}

		public void Defeat()
		{
			_battlefield.TogglePause();
			_soundManager.StopMusic();
			_soundManager.SetMusicVolume( 0.5f );
			SetState( "defeat" );
		}


		public void RefreshCurrencyTotals()
		{
			// Retargets the count-up to the saved totals. The shown counters keep climbing from
			// their current values.
			_newApples = _saveGameManager.PlayerApples;
			_newStarfruit = _saveGameManager.PlayerStarFruit;
		}

		public void Continue( ElementComponent sender = null )
		{
			// Fullscreen ads are considered only when reward ads are off, the player has not
			// disabled ads and the service supports them. Even then, one shows on about a quarter
			// of continues.
			if( !_bpGame.RewardAds && !_saveGameManager.AdsDisabled && _adService.Supported && _adService.FullscreenSupported )
			{
				_adService.Hide();

				if( _random.NextDouble() < 0.25 )
				{
					_adService.ShowFullscreen();
				}
			}

			SetState( "default" );
			_battlefield.OnBattleFinished();
		}

	

		protected override void ApplyNewState ()
		{
			base.ApplyNewState ();

			if( scores.Count > 0 )
			{
				// Compares against the first five entries of scores in creation order. It
				// therefore needs all five score texts created, in score1 to score5 order, once
				// any exists. The first matching slot is coloured and the search stops.
				for( int i = 0; i < 5; i++ )
				{
					if( scores[i] != null )
					{
						if( ( !_hardcore && _battlefield.BattleStats.Score == _saveGameManager.HighScores[i] ) || ( _hardcore && _battlefield.BattleStats.Score == _saveGameManager.HardcoreHighScores[i] ) )
						{
							scores[i].Color = Constants.DarkRed;
							_highscore.SetState( "available" );
							return;
						}
					}
				}
			}
		}

		public override TextObjectComponent CreateTextObject (TextObject textObject)
		{
			TextObjectComponent newTextObject = _builder.CreateTextComponent( textObject, this );

			int index;

			switch( textObject.Type )
			{
			case "killstext":
				newTextObject.SetText( _battlefield.BattleStats.Team1Kills.ToString( "#,0" ), false );
				break;
			case "timetext":
				newTextObject.SetText( _battlefield.BattleStats.BattleDuration.ToString( "m\\:ss"), false );
				break;
			case "applestext":
				_applesText = newTextObject;
				_applesText.SetText( _currentApples.ToString( "#,0" ), false );
				break;
			case "starfruittext":
				_starfruitText = newTextObject;
				_starfruitText.SetText( _currentStarfruit.ToString( "#,0" ), false );
				break;
			case "scoretext":
				newTextObject.SetText( _battlefield.BattleStats.Score.ToString("#,0"), false);
				break;
			case "score1":
			case "score2":
			case "score3":
			case "score4":
			case "score5":
				// Strips the five letters of "score", leaving the digit. For example, score3 gives
				// 3, and the decrement turns it into slot index 2.
				int.TryParse( textObject.Type.Remove( 0, 5 ), out index );
				index--;
				if( _hardcore )
				{
					newTextObject.SetText( _saveGameManager.HardcoreHighScores[index].ToString( "#,0" ), false );
				}
				else
				{
					newTextObject.SetText( _saveGameManager.HighScores[index].ToString( "#,0" ), false ); 
				}
					scores.Add( newTextObject );
				break;
			case "hardcore":
				// Returning null keeps the text out of the layout. The hardcore label is dropped
				// only in a non-hardcore endless game.
				if( _endless != null && !_endless.Hardcore )
				{
					newTextObject.SetText( "", false );
					return null;
				}
				break;
			case "globalText":
				// globalText is dropped when the victory image replaces it.
				if( _victoryImage )
				{
					newTextObject.SetText( "", false );
					return null;
				}
				break;
			}

			_stateComponent.Children.Add( newTextObject );
			return newTextObject;
		}

		public override SpriteComponent CreateSprite (Sprite sprite)
		{
			SpriteComponent newSprite = _builder.CreateSpriteComponent( sprite, this );
			// The usText sprite appears only when the victory image is used.
			if( sprite.Type == "usText" && !_victoryImage )
			{
				return null;
			}
			_stateComponent.Children.Add( newSprite );
			RefreshSprite( newSprite );
			return newSprite;
		}

		public override void Draw ()
		{
			base.Draw ();
		}

		public override void Setup ()
		{
			ApplyExtraSmallRatio ();
			base.Setup ();
		}

	}	
}
