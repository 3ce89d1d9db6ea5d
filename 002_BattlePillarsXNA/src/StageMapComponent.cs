/*
 * Shows a scrollable stage-select map whose children are built from loaded element descriptions,
 * with states and colors chosen from the save's count of defeated levels and the nightmare flag.
 * Each frame Update runs one of three modes: easing the camera toward a selected stage button,
 * easing it back to screen center at scale 1, or, when not zoomed, drag-to-scroll with momentum
 * and friction. After that a spring pulls Top back within bounds. CreateChildElement records stage
 * button centers into a 50-slot list, which SelectLevel reads as zoom targets, and ZoomOut
 * reverses the zoom. Nothing is drawn until Ready, which is set once the start position is placed
 * and the input delay has run out.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.XNA;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class StageMapComponent : ElementComponent
	{
		/// <summary>
		/// Momentum is multiplied by this each frame after release; a flick of 10 becomes 9.5, then
		/// 9.025, until it drops below 0.001 and is zeroed.
		/// </summary>
		private float _friction = 0.95f;
		/// <summary>
		/// Counted down by elapsed time before any input is read; Ready and dragging wait until it
		/// reaches zero.
		/// </summary>
		private float _inputDelay = 0.1f;
		/// <summary>
		/// A vertical move between two touch samples larger than this marks the drag as Scrolling.
		/// </summary>
		private float _scrollDelta = new ScreenUnit(20);

		private SaveGameManager _saveGameManager;

		public StageSelectGameState StageSelect;

		public bool Drawn = false;
		public int CompletedLevel = -1;

		/// <summary>
		/// The latest touch sample while a drag is active, or null when no drag is in progress;
		/// _oldTouch holds the sample before it.
		/// </summary>
		Vector2? _lastTouch = null;
		Vector2? _oldTouch = null;

		float _momentum;
		/// <summary>
		/// The Y center of the stage button for the last visited level, captured in
		/// CreateChildElement and used once to place Top.
		/// </summary>
		float? _startStageY = null;
		bool _startYSet = false;
		public bool Ready = false;
		public bool Scrolling = false;

		private Vector2 _zoomTarget = Vector2.Zero;
		private float _zoomMax = 3f;
		private Vector2 _zoomInit = Vector2.Zero;
		public bool ZoomedIn = false;
		bool _zoom = false;
		bool _zoomOut = false;
		float _zoomDistance;
		float _lastDistance;
		/// <summary>
		/// Indexed by stage number minus one; Vector2.Zero means no button center has been recorded
		/// for that stage yet.
		/// </summary>
		List<Vector2> _stageButtonLocations;

		/// <summary>
		/// The Top value that is eased toward during a zoom while _topMove is set.
		/// </summary>
		float _topTarget;
		bool _topMove = false;

		private AdService _adService;
		/// <summary>
		/// Height kept clear for an ad banner, applied only when ads are supported and not
		/// disabled.
		/// </summary>
		private float adBump = new ScreenUnit( 120 );

		public StageMapComponent(JalrezaGame game, StageMenuComponent stageMenuComponent)
			: base(game)
		{
			StageSelect = stageMenuComponent.StageSelect;

			// Filled in advance so entries can be assigned by index in CreateChildElement without
			// calling Add.
			_stageButtonLocations = new List<Vector2>(50);
			for (int i=0; i<50; i++)
				_stageButtonLocations.Add( Vector2.Zero );
		}

		public override void Setup ()
		{
			// Services are resolved before base.Setup so they are available to anything it
			// triggers.
			_camera = _game.Services.GetService<Camera>();
			_inputManager = _game.Services.GetService<InputManager>();
			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_adService = _game.Services.GetService<AdService>();

			base.Setup ();
		}

		public override void Update ()
		{
			base.Update ();

			if (_zoom)
			{
				// The zoom finishes when the center is within 0.01 of the target and the scale is
				// within 0.0001 of _zoomMax.
				if( Vector2.Distance( new Vector2(_camera.Center.X, _camera.Center.Y), _zoomTarget) < 0.01f &&
					Math.Abs(_camera.Scale - _zoomMax) < 0.0001)
				{
					_zoomInit = new Vector2(_camera.Center.X, _camera.Center.Y);
					_zoom = false;
				}
				else if( Vector2.Distance( new Vector2(_camera.Center.X, _camera.Center.Y), _zoomTarget) > _lastDistance )
				{
					_zoomInit = new Vector2(_camera.Center.X, _camera.Center.Y);
					_camera.SetCameraCenter( _zoomTarget, _camera.Scale );
					_lastDistance = 0;
					_topMove = false;
				}
				else
				{
					_lastDistance = Vector2.Distance( new Vector2(_camera.Center.X, _camera.Center.Y), _zoomTarget);

					// Each frame covers 12% of the remaining offset; a center 100 units away moves
					// to 88, then 77.44.
					float step = 0.12f;
					Vector2 center = new Vector2(_camera.Center.X, _camera.Center.Y);

					center.X -= ( center.X - _zoomTarget.X ) * step;
					center.Y -= ( center.Y - _zoomTarget.Y ) * step;

					if (_topMove)
						Top += (_topTarget - Top) * step;

					// Below a gap of 1 the scale eases by 10% of the gap; otherwise it grows
					// linearly by 0.12 × 2 × 0.2 = 0.048 per frame. From 1 that takes about 21
					// frames to pass 2.
					if (_camera.Scale > _zoomMax) _camera.Scale = _zoomMax;
					else if ( _zoomMax - _camera.Scale < 1 )
						_camera.Scale += ( _zoomMax - _camera.Scale ) * 0.1f;
					else
						_camera.Scale += step * ( _zoomMax - 1f ) * 0.2f;
					_camera.SetCameraCenter( center, _camera.Scale );
				}
			}
			else if (_zoomOut)
			{
				// The center eases 8% toward screen center and the scale eases 10% toward 1; a
				// scale of 3 becomes 2.8.
				_camera.SetCameraCenter(
					new Vector2(
						_camera.Center.X - ( _camera.Center.X - Screen.Width/2f ) * 0.08f,
						_camera.Center.Y - ( _camera.Center.Y - Screen.Height/2f ) * 0.08f
					),
					_camera.Scale - (_camera.Scale - 1) * 0.1f );

				// Snaps to scale 1 and exact center once close; only the X offset is checked, not
				// Y.
				if ( _camera.Scale < 1.01f && Math.Abs(_camera.Center.X - Screen.Width/2f) < 0.5f )
				{
					_camera.Scale = 1;
					_camera.SetCameraCenter(
						new Vector2(Screen.Width/2f, Screen.Height/2f),
						_camera.Scale );
					_zoomOut = false;
				}
			}
			else if (!ZoomedIn)
			{
				if (_inputDelay > 0)
					_inputDelay -= _game.Elapsed;

				// On the first pass the start stage is centered vertically and then clamped so the
				// map's bottom does not rise above the screen bottom. With a height of 800, a
				// start Y of 2000 and a world height of 2200, Top goes to -1600 and is then
				// clamped to -1400. No input is read on this frame.
				if (!_startYSet)
				{
					if ( _startStageY != null )
					{
						Top = -_startStageY.Value + Screen.Height * 0.5f;
						if( Top < Screen.Height - _worldRectangle.Height ) Top = Screen.Height - _worldRectangle.Height;
					}
					else
						Top = 0;

					CalculateRenderGeometry();
					_startYSet = true;
				}
				else if ( _inputDelay <= 0 )
				{
					Ready = true;

					if( _inputManager.Pressed )
					{
						if( !_lastTouch.HasValue )
						{
							// A drag starts only inside the map; both samples are set equal, so
							// the first delta is zero.
							if (_worldRectangle.Contains(_inputManager.ScreenPosition) )
							{
								_lastTouch = _inputManager.ScreenPosition;
								_oldTouch = _lastTouch;
							}
						}
						else
						{
							// The delta comes from the two previous samples, so the applied
							// movement trails the finger by one frame.
							if (_worldRectangle.Contains(_inputManager.ScreenPosition) && _worldRectangle.Contains(_lastTouch.Value))
							{
								float delta = _lastTouch.Value.Y - _oldTouch.Value.Y;

								if ( Math.Abs(delta) > _scrollDelta ) Scrolling = true;

								//weaken drag when nearing bottom and top of the screen
								if (_worldRectangle.Bottom < Screen.Height)
								{
									float factor = Screen.Height - _worldRectangle.Bottom;
									if (_adService.Supported && !_saveGameManager.AdsDisabled)
										factor -= adBump;
									// With no ads, a gap of 180 gives a factor of 20, so the drag
									// moves at 1/20 strength. Any factor below 1 is raised to 1,
									// so gaps under 9 leave the drag at full strength. With ads,
									// the ad height is subtracted first.
									factor = factor/9f;
									if ( factor < 1 ) factor = 1;

									delta *= (1f/factor);
								}
								else if ( Top > 0 )
								{
									// When the map is pulled below the top, Top 90 gives a factor
									// of 10, so the drag moves at a tenth of its strength.
									float factor = Top / 9f;
									if ( factor < 1 ) factor = 1;

									delta *= (1f/factor);
								}
								
								_momentum = delta;
								Top += _momentum;
								_oldTouch = _lastTouch;
								_lastTouch = _inputManager.ScreenPosition;
							}
							else
								_lastTouch = null;
						}
					}
					else
					{
						// On the first released frame only the drag state is cleared; coasting on
						// _momentum starts the next frame.
						if (_lastTouch.HasValue)
						{
							_lastTouch = null;
							Scrolling = false;
						}
						else if (_momentum != 0)
						{
							Top += _momentum;
							_momentum *= _friction;

							if (Math.Abs (_momentum) < 0.001)
							{
								_momentum = 0;
							}
						}
					} //end if( _inputManager.Pressed )

				} //end if (_inputDelay <= 0)
			} //end if (_zoom)

			// The spring also runs during zoom-out, so the map settles back into bounds while the
			// camera returns.
			if (!ZoomedIn || _zoomOut)
			{
				//top stop
				float screenHeight = ( _adService.Supported && !_saveGameManager.AdsDisabled ) ? Screen.Height - adBump : Screen.Height;
				
				if (_worldRectangle.Bottom < screenHeight )
				{
					// Moves Top a ninth of the way toward the position where the map bottom meets
					// the screen bottom, or the top of the ad space.
					float difference = Screen.Height - _worldRectangle.Height - Top*ParentElement.ScaleY;
					if (!_saveGameManager.AdsDisabled && _adService.Supported)
						difference -= adBump;

					Top += difference	/ 9;
				}
				else if( Top > 0 )
				{
					// Top eases back toward 0; 90 becomes 80, then about 71.1.
					Top -= Top / 9;
				}
			}
		}

		public override void Draw ()
		{
			// Drawing is held back until the start position has been placed and input is live.
			if (Ready)
			{
				base.Draw ();
				Drawn = true;
			}
		}
		
		public override ElementComponent CreateChildElement (Jalreza.Core.ChildElement childElement)
		{
			Jalreza.Core.Element element = _binaryLoader.LoadElement(childElement.File);
			ElementComponent child = null;
			Color? defaultColor = null;
			bool isStartStage = false;
			bool isButton = false;
			short stageNumber = 0;
			
			
			// Region heads use thresholds of ten levels each. With 25 defeated, jungle is
			// complete, spooky is available and junk is unavailable. In nightmare mode all heads
			// are darkened, and locked ones are not enabled on setup.
			switch (childElement.Type)
			{
			case "mapHeadGarden":
				child = new ElementComponent(_game);

				if (_saveGameManager.TotalLevelsDefeated >= 10) child.InitialStateName = "complete";
				if( StageSelect.Nightmare ) child.Color = Color.DarkGray;
				break;
			case "mapHeadJungle":
				child = new ElementComponent(_game);

				if (_saveGameManager.TotalLevelsDefeated >= 10)
				{
					if (_saveGameManager.TotalLevelsDefeated >= 20) child.InitialStateName = "complete";
					else child.InitialStateName = "available";
				}
				else
				{
					child.InitialStateName = "unavailable";
					if( StageSelect.Nightmare ) child.DoNotEnableOnSetup = true;
				}
				if( StageSelect.Nightmare ) child.Color = Color.DarkGray;
				break;
			case "mapHeadSpooky":
				child = new ElementComponent(_game);

				if (_saveGameManager.TotalLevelsDefeated >= 20)
				{
					if (_saveGameManager.TotalLevelsDefeated >= 30) child.InitialStateName = "complete";
					else child.InitialStateName = "available";
				}
				else
				{
					child.InitialStateName = "unavailable";
					if( StageSelect.Nightmare ) child.DoNotEnableOnSetup = true;
				}
				if( StageSelect.Nightmare ) child.Color = Color.DarkGray;
				break;
			case "mapHeadJunk":
				child = new ElementComponent(_game);

				if (_saveGameManager.TotalLevelsDefeated >= 30)
				{
					if (_saveGameManager.TotalLevelsDefeated >= 40) child.InitialStateName = "complete";
					else child.InitialStateName = "available";
				}
				else
				{
					child.InitialStateName = "unavailable";
					if( StageSelect.Nightmare ) child.DoNotEnableOnSetup = true;
				}
				if( StageSelect.Nightmare ) child.Color = Color.DarkGray;
				break;
			case "mapHeadRobot":
				child = new ElementComponent(_game);

				if (_saveGameManager.TotalLevelsDefeated >= 40)
				{
					if (_saveGameManager.TotalLevelsDefeated >= 50) child.InitialStateName = "complete";
					else child.InitialStateName = "available";
				}
				else
				{
					child.InitialStateName = "unavailable";
					if( StageSelect.Nightmare ) child.DoNotEnableOnSetup = true;
				}
				if( StageSelect.Nightmare ) child.Color = Color.DarkGray;
				break;
			case "treePlayer":
				child = new MapTreeComponent(_game, EnvironmentType.Garden, true, true);
				break;
			case "treeGarden":
				child = new MapTreeComponent(_game, EnvironmentType.Garden, true, false);
				break;
			case "treeJungle":
				// A tree is passed as active once its region is unlocked; locked trees get a black
				// default color at alpha 50 further down.
				child = new MapTreeComponent(_game, EnvironmentType.Jungle, (_saveGameManager.TotalLevelsDefeated >= 10), false);
				if( _saveGameManager.TotalLevelsDefeated < 10 ) defaultColor = Color.Black;
				break;
			case "treeSpooky":
				child = new MapTreeComponent(_game, EnvironmentType.Spooky, (_saveGameManager.TotalLevelsDefeated >= 20), false);
				if( _saveGameManager.TotalLevelsDefeated < 20 ) defaultColor = Color.Black;
				break;
			case "treeJunk":
				child = new MapTreeComponent(_game, EnvironmentType.Junk, (_saveGameManager.TotalLevelsDefeated >= 30), false);
				if( _saveGameManager.TotalLevelsDefeated < 30 ) defaultColor = Color.Black;
				break;
			case "treeRobot":
				child = new MapTreeComponent(_game, EnvironmentType.Robot, (_saveGameManager.TotalLevelsDefeated >= 40), false);
				if( _saveGameManager.TotalLevelsDefeated < 40 ) defaultColor = Color.Black;
				break;
			case "stageButton":
				child = new ElementComponent(_game);

				short stage = 0;
				// A name such as "stage12" yields 12; if parsing fails, stage stays 0.
				if( childElement.Name.StartsWith("stage") ) short.TryParse(childElement.Name.Remove(0, 5), out stage);

				child = new StageButtonComponent(_game, this, stage);
				// The start stage is only marked once at least 10 levels are defeated and this
				// button matches the last visited level.
				if( _saveGameManager.TotalLevelsDefeated >= 10 && stage == _saveGameManager.LastVisitedLevel )
				{
					isStartStage = true;
				}

				isButton = true;
				stageNumber = stage;

				break;
			case "mapStep":
				// In nightmare mode child stays null, so no step is added and null is returned.
				if( StageSelect.Nightmare ) break;

				child = new ElementComponent(_game);

				short actualStage = 0;
				if( childElement.Name.StartsWith("step") )
					short.TryParse(childElement.Name.Remove(0, 4), out actualStage);

				// A name such as "step5" yields 5. The step plays "appear" when level 6 has just
				// been unlocked.
				if ( _saveGameManager.LevelStates[(short)(actualStage+1)] == LevelState.JustUnlocked)
					child.InitialStateName = "appear";
				else if ( actualStage <= _saveGameManager.TotalLevelsDefeated )
					child.InitialStateName = "available";
				else
					child.InitialStateName = "default";

				break;
			default:
				child = new ElementComponent(_game);
				break;
			}
			
			if (child != null)
			{
				child.Element = element;
				child.ChildElement = childElement;

				child.ParentElement = this;
				child.Setup();

				if (defaultColor != null)
				{
					// Applied after Setup so the darkened color and alpha are the ones left in
					// place.
					child.DefaultColor = child.Color = defaultColor.Value ;
					child.Alpha = 50;
				}

				if (isStartStage)
				{
					_startStageY = child.Center.Y;
				}

				_stateComponent.Children.Add(child);
				_childElementComponents.Add(child);

				// Only the first button seen for each stage number is recorded.
				if (isButton && _stageButtonLocations[stageNumber-1] == Vector2.Zero)
				{
					_stageButtonLocations[stageNumber-1] = new Vector2(child.WorldRectangle.Center.X, child.WorldRectangle.Center.Y);
				}
			}
			
			return child;
		}

		public override TextObjectComponent CreateTextObject (Jalreza.Core.TextObject textObject)
		{
			TextObjectComponent textComponent = null;
			
			// In nightmare mode every text object uses the Stickrunes font and NightmareText,
			// whatever its type. Otherwise only labels for unlocked regions are created; the rest
			// return null and are not added.
			if( StageSelect.Nightmare )
			{
				textComponent = new TextObjectComponent(_game)
				{
					TextObject = textObject,
					ParentElement = this,
				};
				textComponent.Font = "Stickrunes";
				textComponent.IgnoreSpecialLanguageFlags = true;
				textComponent.TextOverride = NightmareText;
			}
			else
			{
				switch (textObject.Type)
				{
				case "gardenText":
					textComponent = new TextObjectComponent(_game)
					{
						TextObject = textObject,
						ParentElement = this,
					};
					break;
				case "jungleText":
					if( _saveGameManager.TotalLevelsDefeated >= 10 )
						textComponent = new TextObjectComponent(_game)
						{
							TextObject = textObject,
							ParentElement = this,
						};
					break;
				case "spookyText":
					if( _saveGameManager.TotalLevelsDefeated >= 20 )
						textComponent = new TextObjectComponent(_game)
						{
							TextObject = textObject,
							ParentElement = this,
						};
					break;
				case "junkText":
					if( _saveGameManager.TotalLevelsDefeated >= 30 )
						textComponent = new TextObjectComponent(_game)
					{
						TextObject = textObject,
						ParentElement = this,
					};
					break;
				case "robotText":
					if( _saveGameManager.TotalLevelsDefeated >= 40 )
						textComponent = new TextObjectComponent(_game)
					{
						TextObject = textObject,
						ParentElement = this,
					};
					break;
				}
			}

			if (textComponent != null)
			{
				textComponent.Setup();
				_stateComponent.Children.Add(textComponent);
			}

			return textComponent;
		}

		public void SelectLevel( short level )
		{
			short requirement = Constants.GetGoldRequirement(level);
			// Level 20 gives levelInStage 10 and a first level of 11; level 23 gives 3 and 21.
			int levelInStage = level % 10 == 0 ? 10 : level % 10;
			short firstLevelInStage = (short)(level - levelInStage + 1);

			// A level can be opened if it was bypassed, enough challenge levels are completed, or
			// the first level of its stage is completed; otherwise the gold requirement is shown.
			if( _saveGameManager.GoldLocksBypassed.Contains(level) ||
				_saveGameManager.ChallengeLevelsCompleted.Count >= requirement ||
			    _saveGameManager.LevelStates[firstLevelInStage] == LevelState.Completed)
			{
				_zoom = true;
				_zoomOut = false;
				_zoomTarget = _stageButtonLocations[level-1];
				_zoomInit = new Vector2(_camera.Center.X, _camera.Center.Y);
				// The 1.1 margin seeds _lastDistance above the current distance, so the first
				// Update frame is not taken as moving away.
				_zoomDistance = Vector2.Distance( _zoomTarget, _zoomInit ) * 1.1f;
				_lastDistance = _zoomDistance;

				((StageMenuComponent)ParentElement).ShowLevelPreview(level, !ZoomedIn);

				ZoomedIn = true;

				// For levels above 10 whose button lies below the lowest camera center, the target
				// Y is clamped there and the rest of the offset moves Top instead. That offset is
				// divided by ScaleY when ExtraSmallRatio has a value.
				if (_zoomTarget.Y > _camera.MaxPosition.Y - _camera.Bounds.Height/2f && level > 10)
				{
					float factor = 1;
					if (_screenManager.ExtraSmallRatio.HasValue)
					{
						factor = 1/ParentElement.ScaleY;
					}

					_topTarget = -(_zoomTarget.Y - (_camera.MaxPosition.Y - _camera.Bounds.Height/2f))*factor;
					_zoomTarget.Y = _camera.MaxPosition.Y - _camera.Bounds.Height/2f;
				}
				else _topTarget = 0 ;

				_topMove = true;
			}
			else
			{
				((StageMenuComponent)ParentElement).GoldRequirement.Show(level, false);
			}
		}

		public string NightmareText(string key)
		{
			// Returns an empty string outside nightmare mode and for unknown keys.
			string text = string.Empty;
			if (StageSelect.Nightmare)
			{

				switch ( key )
				{
				case "gardenstageselect": text = "BIG BAR BLASTER MAN"; break;
				case "junglestageselect": text = "RIKI TIKI BIKI BOK"; break;
				case "spookystageselect": text = "SPIDERS FOR DAYS"; break;
				case "junkstageselect": text = "GREAT NUMBER ONE"; break;
				case "robotstageselect": text = "BIGGER BAR BLASTER MAN"; break;
				}
			}
			return text;
		}

		public void ZoomOut()
		{
			// Update then eases the camera back to screen center and scale 1, and the bounds
			// spring runs again.
			_zoom = false;
			_zoomOut = true;

			ZoomedIn = false;
			_topMove = false;
		}
	}
}
