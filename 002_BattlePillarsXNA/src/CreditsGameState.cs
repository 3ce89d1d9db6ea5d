/*
 * Plays the end-credits sequence as a game state run by wall-clock deadlines, all computed in the
 * constructor from DateTime.UtcNow. Update moves through phases gated by boolean flags: a white
 * fade-in with fireworks and a music fade, celebrating caterpillars marching into lanes, one
 * developer caterpillar per credit slot, a turtle sequence, then scrolling text credits with a
 * squirrel, a missile, a logo explosion and finally the victory screen. Draw paints scrolling
 * garden layers and the lanes until TurtleFinished is set, and a black backdrop with the credits
 * after it. SetupComponents configures objects built by CreateComponents, so it relies on that
 * call order.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using BattlePillars.XNA;
using Screen = Jalreza.Core.Screen;
#endregion

namespace BattlePillars.XNA
{
	public class CreditsGameState : GameState
	{
		public BattleStats BattleStats;

		public CreditsVictoryComponent Victory;

		ContentLoader _contentLoader;
		SaveGameManager _saveGameManager;

		/// <summary>
		/// Top of lane 0, 233 screen units above the bottom edge; SpawnBattlepillar steps each
		/// further lane 15 units down from here.
		/// </summary>
		public float LanesTop = Screen.Height - 233.ScreenUnits();

		private CreditsBackgroundParallaxComponent _background;
		private CreditsBackgroundParallaxComponent _background2;
		private CreditsBackgroundParallaxComponent _grass;
		private CreditsBackgroundParallaxComponent _ground;
		private CreditsBackgroundParallaxComponent _ground2;
		private CreditsBackgroundParallaxComponent _sky;

		private Texture2D _debug;

		/// <summary>
		/// Fade state: the white overlay waits until _startFade, then _fadeAlpha falls from 255 to
		/// 0 over _fadeTime seconds, and _finishedFade stops both the fade logic and the overlay
		/// draw.
		/// </summary>
		private bool _startFadeIn = false;
		private DateTime _startFade;

		/// <summary>
		/// Colour and alpha of the dusk overlay drawn over the garden while drawDusk is true.
		/// </summary>
		private byte _r;
		private byte _g;
		private byte _b;
		private byte _a;

		/// <summary>
		/// Shared scale for the scrolling layers, the caterpillars and the apples; ChangeScale
		/// adjusts it at run time.
		/// </summary>
		private float scale = 0.6f;
		private float bgoffset = 15.ScreenUnits();
		private bool drawDusk = true;

		/// <summary>
		/// Next index into CelebratorInstructions and into CreditTimes, so each instruction or
		/// credit slot is used at most once.
		/// </summary>
		private int celebratorid = 0;
		private int devid = 0;

		private float _fadeAlpha = 255f;
		private float _fadeTime = 5f;
		private bool _finishedFade = false;
		private Rectangle _skyBounds = new Rectangle(0, 0, (int)Jalreza.Core.Screen.Width, (int)Jalreza.Core.Screen.Height);

		/// <summary>
		/// Pushes the ground, backgrounds and crowds 7 units lower than their bottom-aligned
		/// positions.
		/// </summary>
		private float _groundOffset = 7.ScreenUnits();

		private List<CreditsBackgroundParallaxComponent> parallaxList;

		public ComponentGroup Lanes;

		/// <summary>
		/// Lane for the next spawned caterpillar, in the range 0 to 5; the celebrator and developer
		/// phases advance it differently.
		/// </summary>
		private int lane = 0;

		public DateTime Start;
		public bool MoveCamera;
		public DateTime CelebratorsLeave;
		public bool CelebratorsLeft = false;

		public Skin CelebratorSkin;
		public List<CelebratorInstruction> CelebratorInstructions;

		private bool _celebrated = false;
		private DateTime _celebrateTime;

		private DateTime _creditsSongTime;

		public List<string> DevNameList;
		public List<string> DevRoleList;
		public List<string> CreditsCategoryList;
		public List<List<string>> CreditsPeopleList;

		public DevCreditComponent DevCredit;

		private float _musicDefaultVolume;
		private bool _fadeMusicIn = false;
		private bool _fadeMusicOut = false;
		/// <summary>
		/// Starts slightly below zero, so the fade-in holds at silence for a short while after the
		/// clamp before it becomes audible.
		/// </summary>
		private float _musicCurrentVolume = -0.1f;
		private float _musicFadeTime = 9f;

		private bool _startedCreditsSong = false;

		public List<DateTime> CreditTimes;
		public List<DateTime> AdditionalCreditTimes;
		public bool DevsFinished = false;
		public bool TurtleFinished = false;

		public DateTime AdditionalCreditsStart;
		public DateTime CreditsEnd;
		private DateTime _creditsSongStop;
		private bool _stoppedCreditsSong = false;

		public List<CreditComponent> NormalCredits;
		private CreditComponent _logo;
		private ElementComponent _squirrel;
		private ElementComponent _missile;

		public CreditsTurtleComponent Turtle;

		public CreditsCircleTransition CircleTransition;

		private FireworksComponent _fireworks1;
		private FireworksComponent _fireworks2;

		CreditsCrowdComponent _crowd1;
		CreditsCrowdComponent _crowd2;

		CreditsBirdComponent _bird;
		DateTime _birdTime;
		bool _birded = false;

		private DateTime _squirrelAppear;
		private DateTime _logoExplode;
		private bool _squirrelAppeared = false;
		private bool _logoExploded = false;
		private bool _missileLaunched = false;
		private DateTime _missileLaunch;

		protected AppleCounterComponent _appleCounter;
		public CollectibleAppleAnim AppleAnim;

		/// <summary>
		/// Counted only for this visit to the credits and reported by CollectedCurrencyAnalytics;
		/// the saved total is updated separately in CollectApple.
		/// </summary>
		private int _collectedApples = 0;
		private GoogleAnalyticsService _googleAnalytics;

		public CreditsGameState(BattlepillarsGame game, BattleStats battleStats) : base(game)
		{
			BattleStats = battleStats;
			// The victory component is built and set up here but stays disabled until Update
			// reaches CreditsEnd.
			Victory = new CreditsVictoryComponent(_game as BattlepillarsGame, this);
			Victory.Setup();
			Victory.Enabled = false;
			_contentLoader = game.Services.GetService<ContentLoader>();
			_saveGameManager = game.Services.GetService<SaveGameManager>();
			_googleAnalytics = game.Services.GetService<GoogleAnalyticsService>();

			// Puts the camera at unit zoom with no offset; Update enforces the same state again on
			// any frame where the scale has drifted.
			_camera.ResetZoom(Vector2.Zero);
			_camera.SetInitialStates();
			_camera.Scale = 1;
			parallaxList = new List<CreditsBackgroundParallaxComponent>();

			_debug = _contentLoader.GetDebugTexture();

			// Timeline measured from construction: the fade starts at +4 s, celebrators appear at
			// +13 s (Start), they cheer at +20 s, and they leave at +33 s (CelebratorsLeave).
			_startFade = DateTime.UtcNow.AddSeconds(4);
			Start = _startFade.AddSeconds(9);
			CelebratorsLeave = Start.AddSeconds(20);

			// Target volume for the fade-in, set 1.5 times the current music volume; Update clamps
			// the applied value to the 0 to 1 range.
			_musicDefaultVolume = _soundManager.MusicVolume * 1.5f;

			// Each instruction spawns one caterpillar at SpawnTime, StartX units past the
			// offscreen left edge, walking to DestinationX relative to screen centre. The first
			// three share Start and spawn in the same frame. The last three spawn at
			// CelebratorsLeave with a destination twice the screen width, so they walk straight
			// off.
			CelebratorInstructions = new List<CelebratorInstruction>
			{
				new CelebratorInstruction{
					SpawnTime = Start,
					Segments = new List<SegmentType>{ SegmentType.Feet, SegmentType.Armor, SegmentType.Missile, SegmentType.Gun, SegmentType.BasicHead },
					StartX = -100.ScreenUnits(),
					DestinationX = 0.ScreenUnits()},
				new CelebratorInstruction{
					SpawnTime = Start,
					Segments = new List<SegmentType>{ SegmentType.Feet, SegmentType.Armor, SegmentType.Armor, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead },
					StartX = 0.ScreenUnits(),
					DestinationX = 100.ScreenUnits()},
				new CelebratorInstruction{
					SpawnTime = Start,
					Segments = new List<SegmentType>{ SegmentType.Feet, SegmentType.Medic, SegmentType.Grenade, SegmentType.BasicHead },
					StartX = -50.ScreenUnits(),
					DestinationX = 50.ScreenUnits()},
				new CelebratorInstruction{
					SpawnTime = Start.AddSeconds(4),
					Segments = new List<SegmentType>{ SegmentType.Armor, SegmentType.Carapace, SegmentType.Spikes, SegmentType.BasicHead },
					StartX = 0.ScreenUnits(),
					DestinationX = -125.ScreenUnits()},
				new CelebratorInstruction{
					SpawnTime = Start.AddSeconds(6),
					Segments = new List<SegmentType>{ SegmentType.Grub, SegmentType.Honey, SegmentType.BasicHead },
					StartX = 0.ScreenUnits(),
					DestinationX = -75.ScreenUnits()},
				new CelebratorInstruction{
					SpawnTime = Start.AddSeconds(8),
					Segments = new List<SegmentType>{ SegmentType.Feet, SegmentType.Mines, SegmentType.Grub, SegmentType.Bellows, SegmentType.BasicHead },
					StartX = 0.ScreenUnits(),
					DestinationX = -175.ScreenUnits()},
				new CelebratorInstruction{
					SpawnTime = Start.AddSeconds(10),
					Segments = new List<SegmentType>{ SegmentType.Feet, SegmentType.Armor, SegmentType.Missile, SegmentType.FlameThrower, SegmentType.BasicHead },
					StartX = 0.ScreenUnits(),
					DestinationX = -225.ScreenUnits()},
				new CelebratorInstruction{
					SpawnTime = CelebratorsLeave,
					Segments = new List<SegmentType>{ SegmentType.Medic, SegmentType.Cannon, SegmentType.Gun, SegmentType.BasicHead },
					StartX = 0.ScreenUnits(),
					DestinationX = Screen.Width*2},
				new CelebratorInstruction{
					SpawnTime = CelebratorsLeave,
					Segments = new List<SegmentType>{ SegmentType.Feet, SegmentType.Carapace, SegmentType.Armor, SegmentType.Spikes, SegmentType.BasicHead },
					StartX = -200.ScreenUnits(),
					DestinationX = Screen.Width*2},
				new CelebratorInstruction{
					SpawnTime = CelebratorsLeave,
					Segments = new List<SegmentType>{ SegmentType.Feet, SegmentType.Cannon, SegmentType.Grenade, SegmentType.BasicHead },
					StartX = -400.ScreenUnits(),
					DestinationX = Screen.Width*2}
			};

			_celebrateTime = Start.AddSeconds(7);

			// Credits song at +43 s, about when the theme's 9-second fade-out that starts at +33 s
			// has reached silence.
			_creditsSongTime = CelebratorsLeave.AddSeconds(10);

			CreditTimes = new List<DateTime>();
			// Sixteen developer slots, 4.7 s apart, beginning 9 s after the celebrators leave:
			// slot 0 at +42 s and slot 15 at 9 + 70.5 = +79.5 s past CelebratorsLeave, which is
			// +112.5 s overall.
			for(var i = 0; i < 16; i++)
			{
				CreditTimes.Add(CelebratorsLeave.AddSeconds(9 + (float)(i * 4.7)));
			}

			// Extra credits start 8 s after the last developer slot (+120.5 s); the credits song
			// stops 35 s later (+155.5 s).
			AdditionalCreditsStart = CreditTimes[CreditTimes.Count - 1].AddSeconds(8);
			_creditsSongStop = AdditionalCreditsStart.AddSeconds(35);

			// Ending beats keyed to the song stop: squirrel at +155.5 s, missile at +157.6 s, logo
			// explosion at +159 s.
			_squirrelAppear = _creditsSongStop;
			_missileLaunch = _squirrelAppear.AddSeconds(2.1);
			_logoExplode = _squirrelAppear.AddSeconds(3.5);

			// Victory screen at +164.5 s, 44 s after the extra credits start.
			CreditsEnd = AdditionalCreditsStart.AddSeconds(44);

			// Per-burst colours and offsets for the two firework components; each list is passed
			// in order alongside its matching time list.
			var listColor = new List<Color>()
			{
				Color.Red,
				Color.LightSkyBlue,
				Color.Yellow,
				Color.LightGreen,
				Color.Red,
				Color.LightSkyBlue,
				Color.Yellow,
				Color.LightGreen,
				Color.Red,
				Color.LightSkyBlue
			};

			var listColor2 = new List<Color> ()
			{
				Color.LightGreen,
				Color.Purple,
				Color.Orange,
				Color.Pink,
				Color.LightGreen,
				Color.Purple,
				Color.Orange,
				Color.Pink,
				Color.LightGreen,
				Color.Purple
			};

			var listVector = new List<Vector2>()
			{
				new Vector2(-200, -200),
				new Vector2(300, -120),
				new Vector2(-150, -180),
				new Vector2(20, -200),
				new Vector2(-300, -250),
				new Vector2(50, -100),
				new Vector2(270, -110),
				new Vector2(200, -150),
				new Vector2(300, -120)
			};

			var listVector2 = new List<Vector2>()
			{
				new Vector2(-100, -100),
				new Vector2(150, -100),
				new Vector2(-300, -160),
				new Vector2(250, -190),
				new Vector2(-190, -220),
				new Vector2(220, -100),
				new Vector2(-120, -200),
				new Vector2(170, -200),
				new Vector2(250, -190),
				new Vector2(20, -200),
				new Vector2(170, -200)
			};

			// Burst times in seconds handed to each FireworksComponent; both components are shown
			// together when the white fade begins.
			var firework1Times = new List<float>()
			{
				13,
				15,
				16,
				17.5f,
				19,
				20,
				20.9f,
				23.2f,
				25.5f,
				26.5f,
			};

			var firework2Times = new List<float>()
			{
				14,
				15.5f,
				16.5f,
				17.8f,
				19.3f,
				21,
				22.5f,
				24,
				26,
				27.2f
			};

			_fireworks1 = new FireworksComponent(_game, listColor, listVector, firework1Times);
			_fireworks2 = new FireworksComponent(_game, listColor2, listVector2, firework2Times);
		}

		public override void CreateComponents()
		{
			// The current music is stopped before the base components are created, so the previous
			// track does not carry into the credits.
			_soundManager.StopMusic();
			base.CreateComponents();

			_soundManager.SetMusic("battlepillarstheme", false);
			_soundManager.SetMusicVolumeToDefault();

			// Each layer uses a CameraDistance to set its depth; the ground and background each
			// come in a pair so that two tiles can cover the scroll.
			_grass = new CreditsBackgroundParallaxComponent (_game, CameraDistance.Near, this) { ElementFile = "level_garden_foreground1" };
			_ground = new CreditsBackgroundParallaxComponent(_game, CameraDistance.Normal, this) { ElementFile = "level_garden_ground1" };
			_ground2 = new CreditsBackgroundParallaxComponent (_game, CameraDistance.Normal, this) { ElementFile = "level_garden_ground1" };

			_background = new CreditsBackgroundParallaxComponent (_game, CameraDistance.Normal, this) { ElementFile = "level_garden_background1" };
			_background2 = new CreditsBackgroundParallaxComponent(_game, CameraDistance.Normal, this) { ElementFile = "level_garden_background1" };

			_sky = new CreditsBackgroundParallaxComponent(_game, CameraDistance.Normal, this) { ElementFile = "level_garden_sky1" };
			// The sky is not added to this list, and ChangeScale also leaves the sky at its own
			// size.
			parallaxList.Add(_grass);
			parallaxList.Add(_ground);
			parallaxList.Add(_ground2);
			parallaxList.Add(_background);
			parallaxList.Add(_background2);

			Lanes = new ComponentGroup(_game);
			// Caterpillars are sorted by DrawOrder, which SpawnBattlepillar sets to each one's
			// bottom edge, so a lower caterpillar is drawn over a higher one.
			Lanes.SortByDrawOrder = true;

			DevCredit = new DevCreditComponent(_game);
			DevCredit.Setup();
			// Centres the developer credit panel, lifted 50 units above the middle of the screen.
			DevCredit.Left = Jalreza.Core.Screen.Width/2 - DevCredit.Width.Value/2;
			DevCredit.Top = Jalreza.Core.Screen.Height/2 - DevCredit.Height.Value/2 - 50.ScreenUnits();

			Turtle = new CreditsTurtleComponent(_game as BattlepillarsGame, this);
			Turtle.Setup();
			Turtle.Enabled = false;

			CircleTransition = new CreditsCircleTransition(_game as BattlepillarsGame, this);
			CircleTransition.Setup();
			CircleTransition.Enabled = false;

			_crowd1 = new CreditsCrowdComponent(_game, CameraDistance.Normal, this, 1);
			_crowd2 = new CreditsCrowdComponent(_game, CameraDistance.Normal, this, 2);

			_crowd1.Setup ();
			_crowd2.Setup ();

			// Both crowds start offscreen to the right, at 1.5 and 2 screen widths, and share the
			// ground's scroll speed.
			_crowd1.SetX (Screen.Width * 1.5f);
			_crowd2.SetX (Screen.Width * 2);

			_crowd1.Top = Screen.Height - 320.ScreenUnits () + _groundOffset;
			_crowd2.Top = Screen.Height - 320.ScreenUnits () + _groundOffset;

			_crowd1.Speed = 6.ScreenUnits ();
			_crowd2.Speed = 6.ScreenUnits ();

			_bird = new CreditsBirdComponent(_game as BattlepillarsGame);
			_bird.Setup();
			// The bird flies in 12 s after Start.
			_birdTime = Start.AddSeconds(12);

			_squirrel = new ElementComponent (_game) { ElementFile = "theend_squirrel" };
			_squirrel.Setup ();
			_squirrel.Enabled = false;

			_missile = new CreditsMissileComponent (_game) { };
			_missile.Setup ();
			_missile.Enabled = false;

			_appleCounter = new AppleCounterComponent(_game)
			{
				ElementFile = "applecounter",
				Left = 20.ScreenUnits(),
				Top = 20.ScreenUnits(),
				WhiteText = true
			};

			// Fixed position in unscaled pixels, unlike the other positions here, which use
			// ScreenUnits.
			AppleAnim = new CollectibleAppleAnim(_game)
			{
				ElementFile = "collectible_applezap",
				Left = 549.821f,
				Top = 344.0f
			};
		}

		public override void SetupComponents()
		{
			base.SetupComponents();

			_grass.Setup();
			_grass.ScaleX = _grass.ScaleY = scale;
			// Each layer is scaled and bottom-aligned: Top = screen height minus its scaled
			// height, plus the offsets. Speeds of 10, 6 and 3 units give the parallax, with the
			// nearest layer fastest.
			_grass.Top = Screen.Height - _grass.Height.Value*_grass.ScaleY;
			_grass.Speed = 10.ScreenUnits();
			_grass.BGwidth = 1024.ScreenUnits();

			_ground.Setup();
			_ground.ScaleX = _ground.ScaleY = scale;
			_ground.Top = Screen.Height - _ground.Height.Value*_ground.ScaleY + _groundOffset;
			_ground.Speed = 6.ScreenUnits();
			_ground.BGwidth = 4095.ScreenUnits();

			_ground2.Setup();
			_ground2.ScaleX = _ground2.ScaleY = scale;
			_ground2.Top = Screen.Height - _ground2.Height.Value*_ground2.ScaleY + _groundOffset;
			_ground2.Speed = 6.ScreenUnits();
			_ground2.BGwidth = 4095.ScreenUnits();
			// The second tile starts one tile width (4095 units) to the right, so the pair joins
			// with no gap.
			_ground2.SetX(4095.ScreenUnits());

			_background.Setup();
			_background.ScaleX = _background.ScaleY = scale;
			_background.Top = Screen.Height - _background.Height.Value * _background.ScaleY + bgoffset + _groundOffset;
			_background.Speed = 3.ScreenUnits();
			_background.BGwidth = 4095.ScreenUnits();

			_background2.Setup();
			_background2.ScaleX = _background2.ScaleY = scale;
			_background2.Top = Screen.Height - _background2.Height.Value * _background2.ScaleY + bgoffset + _groundOffset;
			_background2.Speed = 3.ScreenUnits();
			_background2.BGwidth = 4095.ScreenUnits();
			_background2.SetX(4095.ScreenUnits());

			_sky.Setup();
			_sky.Top = 0f;
			_sky.Speed = 0f;
			// Sky speed 0 with width 1 keeps the sky still.
			_sky.BGwidth = 1;

			Lanes.Setup();

			// Must run before the loop below, which reads CreditsCategoryList and
			// CreditsPeopleList.
			GetCreditsLists();

			NormalCredits = new List<CreditComponent>();
			// Stacks the credits downward from just below the screen: the first top is (height −
			// 200) + 200 = height. Each later top is the previous top plus 38 units per listed
			// person, plus a 200-unit gap. With 6 names, for example, the next one starts 228 +
			// 200 units lower.
			var currentY = (Screen.Height - 200.ScreenUnits());
			for(var i = 0; i < CreditsCategoryList.Count; i++)
			{
				var credit = new CreditComponent(_game, CreditsCategoryList[i], CreditsPeopleList[i], currentY + 200.ScreenUnits(), "creditsnametext");
				credit.Setup();
				credit.Enabled = false;
				credit.DrawOrder = 0;

				NormalCredits.Add(credit);
				currentY = credit.Top + (38.ScreenUnits() * CreditsPeopleList[i].Count);
			}

			// "produced by" gets a larger 300-unit gap, and the logo goes 150 + 200 units below
			// that; the logo is also kept in _logo so Update can stop it and later explode it.
			var producedBy = new CreditComponent(_game, "produced by", new List<string>(), currentY + 300.ScreenUnits(), "creditsalsavio");
			producedBy.Setup();
			producedBy.Enabled = false;
			producedBy.DrawOrder = 0;
			NormalCredits.Add(producedBy);

			currentY = producedBy.Top + 150.ScreenUnits();
			_logo = new CreditComponent(_game, "", new List<string>(), currentY + 200.ScreenUnits(), "theend_explosion");
			_logo.Setup();
			_logo.Enabled = false;
			_logo.DrawOrder = 0;
			NormalCredits.Add(_logo);

			currentY = _logo.Top + 150.ScreenUnits();

			// Every celebrating caterpillar wears the campaign skin from the save data.
			CelebratorSkin = _saveGameManager.CampaignSkin;

			_fireworks1.Setup();
			_fireworks2.Setup();

			// The theme restarts at volume 0 so the fade-in in Update can raise it from silence.
			_soundManager.SetMusicVolume(0);
			_soundManager.SetMusic("battlepillarstheme", true);

			_appleCounter.Setup();
			_appleCounter.Enabled = false;
			AppleAnim.Setup();

			// Twenty candidate apples, each kept with a 75% chance. Left = 7500 + 1000·i + a
			// random 0–200 units, so they sit well to the right and come into view only as the
			// scene scrolls. Top falls randomly within 75 units below LanesTop.
			var appleStartSpacing = 500.ScreenUnits();
			var appleStepSpacing = 200.ScreenUnits();
			var appleVerticalJitter = 75.ScreenUnits();
			for (int i = 0; i < 20; i++)
			{
				if(_random.NextDouble() > 0.25)
				{
					var apple = new CreditsAppleComponent(_game, this) { Left = (appleStartSpacing * 15) + (i * appleStepSpacing * 5) + (float)(_random.NextDouble() * appleStepSpacing), Top = LanesTop + (float)(_random.NextDouble() * appleVerticalJitter), ScaleX = scale, ScaleY = scale };
					apple.Setup();
				}
			}
		}

		public override void Update()
		{
			if(_fadeMusicIn)
			{
				// Linear fade: each second adds default/9, so a full rise takes about 9 s, plus a
				// little extra because the volume starts below zero.
				_musicCurrentVolume += (_game.Elapsed / _musicFadeTime) * _musicDefaultVolume;
				if(_musicCurrentVolume >= _musicDefaultVolume)
				{
					_musicCurrentVolume = _musicDefaultVolume;
					_fadeMusicIn = false;
				}
				_soundManager.SetMusicVolume(MathHelper.Clamp(_musicCurrentVolume, 0f, 1f));
			}

			if(_fadeMusicOut)
			{
				// Once the credits song has started it owns the volume, so the fade-out stops
				// touching it.
				if(!_startedCreditsSong)
				{
					_musicCurrentVolume -= (_game.Elapsed / _musicFadeTime) * _musicDefaultVolume;
					if(_musicCurrentVolume <= 0)
					{
						_musicCurrentVolume = 0;

						_fadeMusicOut = false;
					}
					_soundManager.SetMusicVolume(_musicCurrentVolume);
				}
			}

			if(!_finishedFade)
			{
				if(_startFadeIn)
				{
					// Alpha drops by 255/5 per second, so the white overlay clears in 5 s.
					_fadeAlpha -= _game.Elapsed * 255f / _fadeTime;
					if(_fadeAlpha <= 0)
					{
						_finishedFade = true;
					}
				} else if(DateTime.UtcNow > _startFade)
				{
					_startFadeIn = true;
					_fireworks1.Show();
					_fireworks2.Show();

					_fadeMusicIn = true;
				}
			}

			// Keeps the camera at unit zoom on every frame.
			if(_camera.Scale != 1f)
			{
				_camera.SetInitialStates();
				_camera.ResetZoom(Vector2.Zero);
				_camera.Scale = 1f;
			}

			// Scrolling layers, crowd, bird, lanes, developer panel and fireworks update every
			// frame, whatever the phase.
			_sky.Update();
			_background.Update();
			_background2.Update();
			_ground.Update();
			_ground2.Update();
			_grass.Update();

			_crowd1.Update();
			_crowd2.Update();

			_bird.Update();

			Lanes.Update();

			DevCredit.Update();

			_fireworks1.Update();
			_fireworks2.Update();

			base.Update();

			if(CircleTransition.Enabled)
			{
				CircleTransition.Update();
			}

			if(Turtle.Enabled)
			{
				Turtle.Update();
			}

			if(Victory.Enabled)
			{
				Victory.Update();
			}

			// The squirrel switches itself off once its state animation reports Finished.
			if(_squirrel.Enabled)
			{
				_squirrel.Update ();
				if(_squirrel.StateComponent.Finished)
				{
					_squirrel.Enabled = false;
				}
			}

			if(_missile.Enabled)
			{
				_missile.Update ();
			}

			// Phase chain: celebrators until CelebratorsLeft, then developers until DevsFinished,
			// then the turtle until TurtleFinished, and after that the text credits and the
			// ending.
			if(!CelebratorsLeft)
			{
				// The while loop spawns every instruction whose time has passed in one frame, so
				// the three that share Start all appear together.
				if(celebratorid < CelebratorInstructions.Count && DateTime.UtcNow > CelebratorInstructions[celebratorid].SpawnTime)
				{
					while(celebratorid < CelebratorInstructions.Count && DateTime.UtcNow > CelebratorInstructions[celebratorid].SpawnTime)
					{
						var num = celebratorid % CelebratorInstructions.Count;

						var ci = CelebratorInstructions[num];

						// Walk-in speed is 250, or 150 when MoveCamera is set, scaled by screen
						// width over 960 units. The second instruction sends every celebrator off
						// to twice the screen width at CelebratorsLeave.
						int speed = 150;
						if(!MoveCamera) speed = 250;
						var CreditpillarInstructions = new List<CreditpillarInstruction>
						{
							new CreditpillarInstruction{ Speed = speed * (Screen.Width / (960f).ScreenUnits()), ExecutionTime = DateTime.UtcNow, DestinationX = Screen.Width / 2 + ci.DestinationX},
							new CreditpillarInstruction{ Speed = 150f * (Screen.Width / (960f).ScreenUnits()), ExecutionTime = CelebratorsLeave, DestinationX = Screen.Width * 2}
						};

						SpawnBattlepillar(ci.Segments, CelebratorSkin, lane, CreditpillarInstructions, ci.StartX);

						celebratorid++;

						// Steps the lane by 2 and wraps with % 5, giving lanes 0, 2, 4, 1, 3, 5,
						// 2, 4, 1 and so on, so neighbouring spawns do not stack.
						lane += 2;
						if(lane > 5)
						{
							lane = lane % 5;
						}
					}
				} else if(DateTime.UtcNow > CelebratorsLeave)
				{
					CelebratorsLeft = true;
					_fadeMusicOut = true;

					lane = 0;
				}

				if(!_birded && DateTime.UtcNow > _birdTime)
				{
					_bird.Spawn(new Vector2(-200.ScreenUnits(), Screen.Height - 150.ScreenUnits()), "default");
					_birded = true;
				}

				if(!_celebrated && DateTime.UtcNow > _celebrateTime)
				{
					_celebrated = true;
					_soundManager.PlaySound("bugscelebrating");
				}
			} else if(!DevsFinished)
			{
				if(!_startedCreditsSong && DateTime.UtcNow >= _creditsSongTime)
				{
					_soundManager.SetMusic("credits", true);
					// The credits song starts directly at the default volume, with no fade.
					_musicCurrentVolume = _soundManager.DefaultMusicVolume;
					_soundManager.SetMusicVolume(_musicCurrentVolume);
					_startedCreditsSong = true;
				}

				// One developer caterpillar per CreditTimes slot. devid % DevNameList.Count picks
				// the name, and the name's first word chooses the skin and segments.
				if(devid < CreditTimes.Count && DateTime.UtcNow > CreditTimes[devid])
				{
					var devpillarid = devid % DevNameList.Count;

					var dev = GetDevFromName(DevNameList[devpillarid]);
					var devSegments = GetDevSegments(dev);

					// Walks to centre, offset right by half its scaled length (for example, 5
					// segments at scale 0.6 gives 0.6·44·5/2 = 66 units), holds 4 s carrying the
					// developer index, then at 6.5 s walks off to twice the screen width.
					var CreditpillarInstructions = new List<CreditpillarInstruction> {
						new CreditpillarInstruction{Speed = 160f * (Screen.Width / (960f).ScreenUnits()), ExecutionTime = DateTime.UtcNow, DestinationX = Screen.Width / 2 + (scale * 44f * devSegments.Count / 2).ScreenUnits()},
						new CreditpillarInstruction{Speed = 0f, ExecutionTime = DateTime.UtcNow + new TimeSpan(0,0,4), DeveloperID = devpillarid},
						new CreditpillarInstruction{Speed = 160f * (Screen.Width / (960f).ScreenUnits()), ExecutionTime = DateTime.UtcNow + new TimeSpan(0,0,0,6,500), DestinationX = Screen.Width * 2}
					};

					SpawnBattlepillar(devSegments, GetDevSkin(dev), lane, CreditpillarInstructions, 0, dev);
					devid++;

					// Developer lanes advance by one and wrap from 5 back to 0.
					lane++;
					if(lane > 5)
					{
						lane = 0;
					}
				} else if(DateTime.UtcNow > AdditionalCreditsStart)
				{
					DevsFinished = true;
				}
			} else if(!TurtleFinished)
			{
				// Spawn is called on every frame in this phase until the turtle reports Enabled.
				if(!Turtle.Enabled)
				{
					Turtle.Spawn(new Vector2(Screen.Width / 2 - 500.ScreenUnits(), Screen.Height / 2 - 240.ScreenUnits()), "default");
				}
			} else
			{
				foreach(var credit in NormalCredits)
				{
					// Credits begin hidden and are enabled on the first frame of this final phase.
					if(!credit.Enabled)
					{
						credit.Enabled = true;
					}
					credit.Update();
				}

				if(!_stoppedCreditsSong && DateTime.UtcNow > _creditsSongStop)
				{
					_soundManager.StopMusic();
					_stoppedCreditsSong = true;
				}

				if(DateTime.UtcNow > CreditsEnd && !Victory.Enabled)
				{
					Victory.Enabled = true;
					Victory.Victory();
				}

				if(_logo != null)
				{
					if(_logo.Move)
					{
						// The logo moves until its top reaches 30 units above vertical centre,
						// then it is snapped there and stopped.
						if(_logo.Top <= (Screen.Height / 2 - _logo.Height.Value / 2 - 30.ScreenUnits()))
						{
							_logo.Top = Screen.Height / 2 - _logo.Height.Value / 2 - 30.ScreenUnits();
							_logo.Move = false;
						}
					}
				}

				if(_squirrel != null)
				{
					if(!_squirrelAppeared && DateTime.UtcNow >= _squirrelAppear)
					{
						// The squirrel is placed relative to the logo's final position, 68 units
						// above it and 120 to the right.
						_squirrel.Top = _logo.Top - 68.ScreenUnits();
						_squirrel.Left = _logo.Left + 120.ScreenUnits();
						_squirrel.Enabled = true;

						_squirrelAppeared = true;

						_soundManager.PlaySound("squirrelend");
					}
				}

				if(_missile != null)
				{
					if(!_missileLaunched && DateTime.UtcNow > _missileLaunch)
					{
						_missile.Enabled = true;

						_soundManager.PlaySound("theendexplosion");
						_missileLaunched = true;
					}
				}

				if(_logo != null)
				{
					if(!_logoExploded && DateTime.UtcNow >= _logoExplode)
					{
						_logo.SetState("explode", false);
						_logoExploded = true;
					}
				}
			}

			// The apple pickup animation and the counter run in every phase.
			AppleAnim.Update();
			_appleCounter.Update();
		}

		public override void Draw()
		{
			base.Draw();

			// The garden is drawn back to front: sky colour fill, sky, backgrounds, rain tint,
			// ground, crowds, bird, lanes, grass, dusk tint, then fireworks.
			if(!TurtleFinished)
			{
				_spriteBatch.Draw(_debug, _skyBounds, Constants.GardenSkyBottom);
				_sky.Draw();
				_background.Draw();
				_background2.Draw();

				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, Constants.RainColor);

				_ground.Draw();
				_ground2.Draw();

				_crowd1.Draw();
				_crowd2.Draw();

				_bird.Draw();

				Lanes.Draw();

				_bird.Draw();
				_grass.Draw();

				if(drawDusk)
				{
					var color = new Color(_r, _g, _b);
					ColorUtil.ApplyAlpha(ref color, _a);
					_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, color);
				}

				_fireworks1.Draw();
				_fireworks2.Draw();

			} else
			{
				// After the turtle phase, a solid black backdrop replaces the garden.
				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, Color.Black);
			}

			if(CircleTransition.Enabled)
			{
				CircleTransition.Draw();
			}

			if(Turtle.Enabled)
			{
				Turtle.Draw();
			}

			DevCredit.Draw();

			if(TurtleFinished)
			{
				if(_missile.Enabled)
				{
					_missile.Draw ();
				}

				if(_squirrel.Enabled)
				{
					_squirrel.Draw();
				}

				foreach(var credit in NormalCredits)
				{
					credit.Draw();
				}
			}

			// The white fade overlay is drawn after the scene so that it covers everything except
			// the victory screen and the apple effects.
			if(!_finishedFade)
			{
				var color = Color.White;
				ColorUtil.ApplyAlpha(ref color, (byte)_fadeAlpha);
				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, color);
			}

			if(Victory.Enabled)
			{
				Victory.Draw();
			}

			AppleAnim.Draw();
			_appleCounter.Draw();
		}

		/// <summary>
		/// Adds scalediff to the shared scale and each layer's scale, then bottom-aligns the layers
		/// again. Unlike SetupComponents, this leaves out _groundOffset, and the sky is left
		/// untouched.
		/// </summary>
		public void ChangeScale(float scalediff)
		{
			scale += scalediff;

			_grass.ChangeScale(scalediff);
			_ground.ChangeScale(scalediff);
			_ground2.ChangeScale(scalediff);
			_background.ChangeScale(scalediff);
			_background2.ChangeScale(scalediff);

			_grass.Top = Screen.Height - _grass.Height.Value*_grass.ScaleY;
			_ground.Top = Screen.Height - _ground.Height.Value*_ground.ScaleY;
			_ground2.Top = Screen.Height - _ground2.Height.Value*_ground2.ScaleY;
			_background.Top = Screen.Height - _background.Height.Value * _background.ScaleY + bgoffset;
			_background2.Top = Screen.Height - _background2.Height.Value * _background2.ScaleY + bgoffset;
		}

		/// <summary>
		/// Builds a caterpillar that runs its instructions in queue order. The sprite sheet name
		/// uses segments.Count − 1, so 5 segments load "full_caterpillar_4_segments". It starts one
		/// body width left of the screen, shifted by initx. Its draw order is its bottom edge.
		/// </summary>
		public void SpawnBattlepillar(List<SegmentType> segments, Skin skin, int lane, List<CreditpillarInstruction> instructions, float initx = 0f, Developers developer = Developers.None)
		{
			var battlepillar = new CreditpillarComponent(_game as BattlepillarsGame, segments, skin, this)
			{
				ElementFile = "full_caterpillar_" + (segments.Count - 1) + "_segments",
				Instuctions = new Queue<CreditpillarInstruction>(instructions),
				Developer = developer
			};

			battlepillar.Top = LanesTop + lane * (15).ScreenUnits();
			battlepillar.ScaleX = scale;
			battlepillar.ScaleY = scale;
			battlepillar.Setup();
			battlepillar.Left = -battlepillar.WorldRectangle.Width + initx;
			battlepillar.DrawOrder = battlepillar.WorldRectangle.Bottom;
			Lanes.Add(battlepillar);

		}

		/// <summary>
		/// Taking the caterpillar out of Lanes stops Lanes from updating or drawing it.
		/// </summary>
		public void BrutallyMurderBattlepillar(CreditpillarComponent pillar)
		{
			Lanes.Remove(pillar);
		}

		/// <summary>
		/// Parses two '/'-separated strings. Developer entries are "name-role"; credit entries are
		/// "category-person-person…". Empty pieces, such as the one after a trailing '/', are
		/// skipped. The lists are rebuilt from scratch on each call.
		/// </summary>
		public void GetCreditsLists()
		{
			DevNameList = new List<string>();
			DevRoleList = new List<string>();
			CreditsCategoryList = new List<string>();
			CreditsPeopleList = new List<List<string>>();

			var devNameString = "Dorian Harlow-Producer/Felix Harlow-Producer/Gus Harlow-Producer/Hugo Quenby-Designer/" +
				"Ivan Ashdown-Sr. Developer/Lionel Brantley-Project Manager/Owen Calloway-Lead Programmer/" +
				"Roland Dunmore-Developer/Simon Everton-Cloud Programming/Trevor Fairbank-Android Programming/Victor Ashdown-Project Maintenance/" +
				"Wade Galloway-Art and Animation/Beth Ivers-Artist/Cole Galloway-Animator/Mira Jessop-Animator/Lena Kell-Chinese Culturalization/";

			var creditsString = "PROGRAMMING-Owen Calloway-Roland Dunmore-Trevor Fairbank-Ivan Ashdown-Victor Ashdown-Simon Everton/" + 
				"ART-Wade Galloway-Beth Ivers-Hugo Quenby/ANIMATION-Cole Galloway-Wade Galloway-Mira Jessop/" + 
				"MUSIC-Owen Calloway-Roland Dunmore/SOUND EFFECTS-Owen Calloway-Cole Galloway-Roland Dunmore/" + 
				"MARKETING AND PR-Ralph Sutter-Nora Whitlock-Elliot Marsh-Grant Oakes-Karl Penrose-Irene Stroud-Milo Perrin-Dale Finch/" + 
				"SPECIAL THANKS-Focus Group Testers-MonoGame and Xamarin-Perry Langdon as-President Barack Obama/";

			// Split on '-' means a role or name containing a hyphen would be cut at that hyphen.
			var devNameList= devNameString.Split('/').ToList();
			var creditsCategoryList = creditsString.Split('/').ToList();

			foreach(var str in devNameList)
			{
				if(str.Length > 0)
				{
					var devStuff = str.Split('-').ToList();
					DevNameList.Add(devStuff[0]);
					DevRoleList.Add(devStuff[1]);
				}
			}
			foreach(var str in creditsCategoryList)
			{
				if(str.Length > 0)
				{
					var creditsStuff = str.Split('-').ToList();
					CreditsCategoryList.Add(creditsStuff[0]);
					var peopleList = new List<string>();
					for(var i = 1; i < creditsStuff.Count; i += 1)
					{
						peopleList.Add(creditsStuff[i]);
					}
					CreditsPeopleList.Add(peopleList);
				}
			}
		}

		/// <summary>
		/// Matches on the lowercased first word of the name; a name that matches no case returns
		/// Developers.None.
		/// </summary>
		public Developers GetDevFromName(string name)
		{
			var str = name.Split(' ')[0].ToLower();

			switch(str)
			{
				case "roland":
					return Developers.Andrew;
				case "beth":
					return Developers.Annie;
				case "simon":
					return Developers.Brian;
				case "felix":
					return Developers.Chris;
				case "dorian":
					return Developers.Clinton;
				case "cole":
					return Developers.Craig;
				case "gus":
					return Developers.Ed;
				case "wade":
					return Developers.Jeff;
				case "ivan":
					return Developers.Jon;
				case "mira":
					return Developers.Joy;
				case "owen":
					return Developers.Matt;
				case "trevor":
					return Developers.Mitch;
				case "victor":
					return Developers.Nick;
				case "hugo":
					return Developers.Phil;
				case "lionel":
					return Developers.Stuart;
				case "lena":
					return Developers.Tina;
			}
			return Developers.None;
		}

		public void CreateCircleTransition(CreditsTurtleComponent sender)
		{
			// Centres the circle transition on the screen.
			CircleTransition.Show(new Vector2(Screen.Width / 2 - CircleTransition.Width.Value / 2, Screen.Height / 2 - CircleTransition.Height.Value / 2));
		}

		/// <summary>
		/// Adds one apple to both the session count and the saved total on each call.
		/// </summary>
		public virtual void CollectApple()
		{
			_collectedApples++;
			_saveGameManager.AddApples(1);
		}

		public virtual void ShowAppleCounter()
		{
			_appleCounter.Enabled = true;
			_appleCounter.SetState("anim");
		}

		public virtual void ShowAppleAnim(CreditsAppleComponent apple)
		{
			AppleAnim.Show(apple);
			ShowAppleCounter();
		}

		/// <summary>
		/// Chooses a skin for each developer; any developer without a case, None included, gets
		/// Skin.Green.
		/// </summary>
		public Skin GetDevSkin(Developers developer)
		{
			switch(developer)
			{
				case Developers.Andrew:
					return Skin.Tuxedo;
				case Developers.Annie:
					return Skin.TieDye;
				case Developers.Brian:
					return Skin.Stripey;
				case Developers.Chris:
					return Skin.Ninja;
				case Developers.Clinton:
					return Skin.Red;
				case Developers.Craig:
					return Skin.Red;
				case Developers.Ed:
					return Skin.Spooky;
				case Developers.Jeff:
					return Skin.Green;
				case Developers.Jon:
					return Skin.CoolRobot;
				case Developers.Joy:
					return Skin.TribalBlue;
				case Developers.Matt:
					return Skin.FuzzyStripes;
				case Developers.Mitch:
					return Skin.Jungle;
				case Developers.Nick:
					return Skin.Freedom;
				case Developers.Phil:
					return Skin.Scales;
				case Developers.Stuart:
					return Skin.Spotty;
				case Developers.Tina:
					return Skin.Red;
			}
			return Skin.Green;
		}

		/// <summary>
		/// Builds the body segments for a developer, with a three-segment default for unmatched
		/// values. DevHead is always added last, so the list is never empty and the head is the
		/// final segment.
		/// </summary>
		public List<SegmentType> GetDevSegments(Developers developer)
		{
			var segments = new List<SegmentType> ();

			switch(developer)
			{
				case Developers.Andrew:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.Cannon);
					break;
				case Developers.Annie:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Spikes);
					segments.Add (SegmentType.FlameThrower);
					segments.Add (SegmentType.Feet);
					break;
				case Developers.Brian:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Carapace);
					segments.Add (SegmentType.Carapace);
					segments.Add (SegmentType.Carapace);
					segments.Add (SegmentType.Carapace);
					segments.Add (SegmentType.Carapace);
					segments.Add (SegmentType.Bellows);
					break;
				case Developers.Chris:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.FlameThrower);
					break;
				case Developers.Clinton:
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					break;
				case Developers.Craig:
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.Cannon);
					break;
				case Developers.Ed:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Gun);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Honey);
					break;
				case Developers.Jeff:
					segments.Add (SegmentType.Medic);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.Cannon);
					break;
				case Developers.Jon:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					break;
				case Developers.Joy:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Carapace);
					segments.Add (SegmentType.FlameThrower);
					segments.Add (SegmentType.Feet);
					break;
				case Developers.Matt:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Feet);
					break;
				case Developers.Mitch:
					segments.Add (SegmentType.Medic);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Honey);
					segments.Add (SegmentType.Bellows);
					segments.Add (SegmentType.FlameThrower);
					break;
				case Developers.Nick:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Armor);
					segments.Add (SegmentType.Medic);
					segments.Add (SegmentType.Medic);
					segments.Add (SegmentType.Spikes);
					segments.Add (SegmentType.Spikes);
					segments.Add (SegmentType.Spikes);
					break;
				case Developers.Phil:
					segments.Add (SegmentType.Mines);
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Grenade);
					segments.Add (SegmentType.Gun);
					break;
				case Developers.Stuart:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Carapace);
					segments.Add (SegmentType.Medic);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Bellows);
					break;
				case Developers.Tina:
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.Cannon);
					segments.Add (SegmentType.Missile);
					segments.Add (SegmentType.Honey);
					segments.Add (SegmentType.Medic);
					segments.Add (SegmentType.Gun);
					segments.Add (SegmentType.Spikes);
					break;
				default:
					segments.Add (SegmentType.Feet);
					segments.Add (SegmentType.Gun);
					segments.Add (SegmentType.Missile);
					break;
			}
			segments.Add(SegmentType.DevHead);

			return segments;
		}

		/// <summary>
		/// Reports only the apples collected during this credits run.
		/// </summary>
		public void CollectedCurrencyAnalytics()
		{
			_googleAnalytics.RewardCurrency(_collectedApples, "Credits Collected Apples");
		}
	}
}
