/*
 * Runs a two-team side-scrolling battle: it builds the layered scenery, both bases, the allied
 * helpers and the popups, then each frame advances the lanes, projectiles and helpers, clears dead
 * units and rebuilds an ordered target list for each team. CreateComponents and SetupComponents
 * must run before Update or Draw, since most fields those two read are created there. Units enter
 * through the spawn methods, which put them in a team list and in Lanes. They leave through
 * RemoveInfantryUnit, which only queues them until the next pausable update. Draw shows nothing
 * until two pausable updates have run, and paused time is tracked so that turtle expiries and
 * battle stats skip it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	/// <summary>
	/// Most creation steps and rule checks are virtual so a derived state can replace them. The
	/// defaults here give every base upgrade level zero, accept any segment and any cost, and
	/// report zero maximum leaves.
	/// </summary>
	public class BattlefieldGameState : CombatGameState
	{
		protected readonly SegmentStatManager _segmentStatManager;

		protected ExpendablePopUpComponent _expendablePopUp;
		protected AppleCounterComponent _appleCounter;
		public LightningComponent Lightning;
		public CameraControlComponent CameraControl;

		public Team Team1;
		public Team Team2;
		public ArmyBattleProfile Team1Profile;
		public ArmyBattleProfile Team2Profile;
		public List<InfantryUnitComponent> Team1Units;
		public List<InfantryUnitComponent> Team2Units;
		public List<InfantryUnitComponent> UnitsToRemove;
		public LanesComponent Lanes;
		public UnitComponent ClosestTeam1Unit;
		/// <summary>
		/// Target slots for Team1's units, with slot 0 as the front. SetClosestTeam1Units replaces
		/// the array on each pausable update, and Constants.MaxMultiTarget fixes its length; empty
		/// slots stay null.
		/// </summary>
		public UnitComponent[] ClosestTeam1Units = new UnitComponent[Constants.MaxMultiTarget];
		public UnitComponent ClosestTeam2Unit;
		public UnitComponent[] ClosestTeam2Units = new UnitComponent[Constants.MaxMultiTarget];
		/// <summary>
		/// Screen-space y of the menu bar's top edge, 130 scaled units above the bottom of the
		/// screen; the constructor of CameraControl receives it.
		/// </summary>
		public readonly int MenuBarY = (int)(Screen.Height - new ScreenUnit(130));

		public BaseCityComponent Team1Base;
		public BaseCityFrontComponent Team1BaseFront;
		/// <summary>
		/// Sum of AttackPower over live Team1 units that are at the enemy base or within their
		/// MaximumRange of Team2Base. Each scan recomputes it from zero.
		/// </summary>
		public int Team1SegmentsAttackingBase;

		public BaseCityComponent Team2Base;
		public BaseCityFrontComponent Team2BaseFront;
		public int Team2SegmentsAttackingBase;

		protected Effect _nightmareEffect;
		protected EffectParameter _nightmareEffectAmount;
		protected EffectTechnique _nightmareSkyTechnique;
		protected EffectTechnique _nightmareGroundTechnique;
		protected EffectTechnique _nightmareBackgroundTechnique;
		protected EffectTechnique _nightmareForegroundTechnique;

		/// <summary>
		/// Per-layer blend strength handed to the nightmare shader, where 1 is the full effect.
		/// CreateComponents lowers the background to .5 and the ground to .75. The sky value also
		/// weights the tint of the clear color in CreateBackgrounds.
		/// </summary>
		protected float _nightmareSkyAmount = 1f;
		protected float _nightmareGroundAmount = 1f;
		protected float _nightmareBackgroundAmount = 1f;
		protected float _nightmareForegroundAmount = 1f;

		protected BackgroundElementComponent _sky;
		protected BackgroundElementComponent _background;
		protected BackgroundElementComponent _ground;
		protected BackgroundElementComponent _foreground;
		protected Color _foregroundColor;
		protected Rectangle _foregroundBottom;

		public ProjectileManager ProjectileManager;
		public DeathSplatManager DeathSplatManager;

		public BirdComponent BirdTeam1;
		public PooperComponent PooperTeam1;

		public BirdComponent BirdTeam2;
		public PooperComponent PooperTeam2;

		public WizardTurtleComponent WizardTeam1;
		public WizardTurtleComponent WizardTeam2;

		public LeafSquirrelComponent Squirrel;

		public ZoneManager ZoneManager;

		public float Team1ProductionRate = 1;
		public float Team2ProductionRate = 1;

		/// <summary>
		/// World size in scaled units. Height follows Width at the screen's aspect ratio, as set in
		/// the constructor.
		/// </summary>
		public float Width;
		public float Height;

		public BattlefieldSetupConditions SetupConditions;

		public BattleStats BattleStats = new BattleStats();

		/// <summary>
		/// Counts pausable updates up to two. The second one calls OnReady, and Draw returns early
		/// until then.
		/// </summary>
		private int _updates;
		public bool Ready;
		public bool PopupPaused;
		protected DateTime _pauseStart;
		protected float _cameraControlUpperThreshold;
		private byte _lightningAlpha = 255;
		/// <summary>
		/// A darkness overlay lasts _darknessTime seconds and fades in and out over _darknessFade
		/// seconds at each end.
		/// </summary>
		private float _darknessFade = 1.5f;
		private float _darknessTime = 5.5f;
		private Color _lightningColor1 = Color.White;
		private Color _lightningColor2 = Color.White;
		private Color _darknessColor = Constants.RainColor;

		/// <summary>
		/// Leaves held by each team, starting at zero. SpawnBattlepillar subtracts the cost from
		/// the spawning team's entry unless pillars are free.
		/// </summary>
		public Dictionary<Team, int> Leaves;

		public byte Team1Turtled;
		/// <summary>
		/// Expiry time of each active turtle effect, one entry per Turtle call, in the order they
		/// were added. Each expiry that passes lowers Team1Turtled by one.
		/// </summary>
		private List<DateTime> _team1TurtleTimes;
		public byte Team2Turtled;
		private List<DateTime> _team2TurtleTimes;

		public bool DrawHealthBars = true;

		/// <summary>
		/// Elements that keep updating while the battle is paused, but not during a popup pause.
		/// They are drawn above the pause shade.
		/// </summary>
		protected List<ElementComponent> _alwaysUpdateAndDraw;
		/// <summary>
		/// Overlay elements that update even during a popup pause and draw last, above the popup
		/// shade.
		/// </summary>
		protected List<ElementComponent> _popups;

		public CameraMode CameraControlMode;

		protected string _environmentName;

		/// <summary>
		/// When AddBoss runs, it knocks back any Team1 pillar whose FaceX is greater than the new
		/// boss's FaceX minus this distance.
		/// </summary>
		private float _bossBlowbackRange = new ScreenUnit(1000);

		/// <summary>
		/// _lightningCounter times the full-strength flash and _lightningCounter2 times the fade
		/// after it; both count down in Draw. _darknessCounter counts down in Update.
		/// </summary>
		private float _lightningCounter;
		private float _lightningCounter2;
		private float _darknessCounter;

		public bool DieAtBase;

		public List<BossComponent> Bosses;
		/// <summary>
		/// Next ID handed out by SpawnBattlepillar. IDs also settle near-ties in target ordering,
		/// so an earlier spawn takes the slot ahead of a later one.
		/// </summary>
		protected int _nextUnitID;

		public Vector2 BossStart;

		protected GoogleAnalyticsService _googleAnalytics;

		public bool NoHurtMode;
		protected bool _sentFirstUnit;

		public BattlefieldGameState(BattlepillarsGame game, BattlefieldSetupConditions setupConditions)
			: base(game)
		{
			// Example: a setup width W becomes W scaled units, and Height = W × Screen.Height /
			// Screen.Width, so a 1280×720 screen with a Width of 3200 gives a Height of 1800.
			BattleStats = new BattleStats();

			SetupConditions = setupConditions;

			Team1 = SetupConditions.Team1.Team;
			Team2 = SetupConditions.Team2.Team;

			BattleStats.Team1 = Team1;
			BattleStats.Team2 = Team2;

			Leaves = new Dictionary<Team, int>()
			{
				{ SetupConditions.Team1.Team, 0 },
				{ SetupConditions.Team2.Team, 0 },
			};

			Width = new ScreenUnit(setupConditions.Width);
			Height = Width * Screen.Height / Screen.Width;

			_googleAnalytics = _game.Services.GetService<GoogleAnalyticsService>();
			_segmentStatManager = _game.Services.GetService<SegmentStatManager>();

			_saveGameManager.Team1 = Team1;

			Team1Units = new List<InfantryUnitComponent>();
			Team2Units = new List<InfantryUnitComponent>();
			UnitsToRemove = new List<InfantryUnitComponent>();

			Team1Profile = new ArmyBattleProfile();
			Team2Profile = new ArmyBattleProfile();

			// Apples and starfruit held in the save are recorded before the battle starts.
			BattleStats.StartingApples = _saveGameManager.PlayerApples;
			BattleStats.StartingStarfruit = _saveGameManager.PlayerStarFruit;

			// The camera may scroll across the full Width and up to twice Height vertically.
			_bpCamera.MaxPosition = new Vector2(Width, Height * 2);
			_bpCamera.ResetZoom(Vector2.Zero);

			Bosses = new List<BossComponent>();

			BossStart = new Vector2();
			// Bosses enter at the right edge of the field, 400 scaled units above its bottom.
			BossStart.X = Width;
			BossStart.Y = Height - new ScreenUnit(400);
		}

		/// <summary>
		/// The order of steps matters. _environmentName must be set before CreateBackgrounds and
		/// CreateBases build asset names from it. Lanes must exist before the collectible draw
		/// orders are read and before bases and allies are added to it. CameraControl receives
		/// _cameraControlUpperThreshold at this point, so a derived class has to set it before
		/// CreateComponents runs.
		/// </summary>
		public override void CreateComponents()
		{
			_nightmareEffect = _contentLoader.LoadEffect("nightmare");
			_nightmareEffectAmount = _nightmareEffect.Parameters["amount"];

			_nightmareSkyTechnique = _nightmareEffect.Techniques["ColorizeRed"];

			_nightmareBackgroundTechnique = _nightmareEffect.Techniques["ColorizeRed"];
			_nightmareBackgroundAmount = .5f;

			_nightmareGroundTechnique = _nightmareEffect.Techniques["Desaturate"];
			_nightmareGroundAmount = .75f;

			_nightmareForegroundTechnique = _nightmareEffect.Techniques["ColorizeRed"];

			_soundManager.StopMusic();

			_popups = new List<ElementComponent>();

			// The environment enum's name in lower case becomes part of asset names; Garden gives
			// "garden", as in "level_garden_sky1".
			_environmentName = SetupConditions.Environment.ToString().ToLower();

			Lanes = new LanesComponent(_game, this);

			// Falling collectibles use the top lane's draw order. Landed ones take the order one
			// past Lanes.Bottom.
			CollectibleFallDrawOrder = (int) Lanes.Top;
			CollectibleLandDrawOrder = Lanes.Bottom + 1;

			_alwaysUpdateAndDraw = new List<ElementComponent>();

			CameraControl = new CameraControlComponent(_game, _cameraControlUpperThreshold, MenuBarY, Height);

			// CreateFirst runs before any scenery exists, and CreateAfterBases runs once both
			// bases are built and in Lanes.
			CreateFirst();
			CreateBackgrounds();
			CreateBases();
			CreateAfterBases();

			base.CreateComponents();

			CreateAllies();

			_expendablePopUp = new ExpendablePopUpComponent(_battlepillarsGame, this)
			{
				ElementFile = "expendablepopup",
			};
			_popups.Add(_expendablePopUp);

			_appleCounter = new AppleCounterComponent(_battlepillarsGame)
			{
				ElementFile = "applecounter",
				Left = new ScreenUnit(20),
				Top = new ScreenUnit(20),
				WhiteText = true,
			};
			_popups.Add(_appleCounter);
		}

		public override void SetMusic()
		{
			// Glitch matches no case, so no track is set for it; the volume is reset in every
			// case.
			switch (SetupConditions.Environment)
			{
				case EnvironmentType.Garden:
					_soundManager.SetMusic("battlepillars1", true);
					break;
				case EnvironmentType.Jungle:
					_soundManager.SetMusic("junglepillar1", true);
					break;
				case EnvironmentType.Spooky:
					_soundManager.SetMusic("spookypillar1", true);
					break;
				case EnvironmentType.Junk:
					_soundManager.SetMusic("junkpillar1", true);
					break;
				case EnvironmentType.Robot:
					_soundManager.SetMusic("robotpillar1", true);
					break;
			}
			
			_soundManager.SetMusicVolumeToDefault();
		}

		public virtual void CreateFirst() { }

		public virtual void CreateAfterBases() { }

		public virtual void CreateBackgrounds()
		{
			#region Backgrounds

			// Above GraphicsLevel 0 the clear color becomes the sky-bottom constant.
			// _foregroundColor fills the bottom strip that DrawSky draws.
			switch (SetupConditions.Environment)
			{
				case EnvironmentType.Garden:
				{
					_game.BackgroundColor = Constants.GardenSky;
					if (_game.GraphicsLevel > 0)
					{
						_game.BackgroundColor = Constants.GardenSkyBottom;
					}
					_foregroundColor = Constants.GardenForeground;
					break;
				}
				case EnvironmentType.Jungle:
				{
					_game.BackgroundColor = Constants.JungleSky;
					if (_game.GraphicsLevel > 0)
					{
						_game.BackgroundColor = Constants.JungleSkyBottom;
					}
					_foregroundColor = Constants.JungleForeground;
					break;
				}
				case EnvironmentType.Junk:
				{
					_game.BackgroundColor = Constants.JunkSky;
					if (_game.GraphicsLevel > 0)
					{
						_game.BackgroundColor = Constants.JunkSkyBottom;
					}
					_foregroundColor = Constants.JunkForeground;
					break;
				}
				case EnvironmentType.Robot:
				{
					_game.BackgroundColor = Constants.RobotSky;
					if (_game.GraphicsLevel > 0)
					{
						_game.BackgroundColor = Constants.RobotSkyBottom;
					}
					_foregroundColor = Constants.RobotForeground;
					break;
				}
				case EnvironmentType.Spooky:
				{
					_game.BackgroundColor = Constants.SpookySky;
					if (_game.GraphicsLevel > 0)
					{
						_game.BackgroundColor = Constants.SpookySkyBottom;
					}
					_foregroundColor = Constants.SpookyForeground;
					break;
				}
				case EnvironmentType.Glitch:
				{
					// Glitch picks a random clear color and a random strip color, with each
					// channel drawn from 0 to 255.
					_game.BackgroundColor = new Color(_random.Next(256), _random.Next(256), _random.Next(256));
					_foregroundColor = new Color(_random.Next(256), _random.Next(256), _random.Next(256));
					break;
				}
			}

			// The clear color is tinted on the CPU, because the shader only applies inside sprite
			// batches. Example: (100,150,200) gives gray 140.5, so R = 210.75 and G = B = 70.25,
			// stored as (210,70,70). A sky amount below 1 blends back toward the original color
			// first.
			if (SetupConditions.NightmareMode && _nightmareSkyAmount > 0
					&& _nightmareSkyTechnique != null)
			{
				Vector3 originalVector = new Vector3(_game.BackgroundColor.R, _game.BackgroundColor.G, _game.BackgroundColor.B);
				Vector3 nightmareVector = new Vector3(_game.BackgroundColor.R, _game.BackgroundColor.G, _game.BackgroundColor.B);
				float gray = (nightmareVector.X * 0.3f + nightmareVector.Y * 0.59f + nightmareVector.Z * 0.11f);
				nightmareVector.X = MathHelper.Clamp(gray * 1.5f, 0, 255);
				nightmareVector.Y = MathHelper.Clamp(gray * 0.5f, 0, 255);
				nightmareVector.Z = MathHelper.Clamp(gray * 0.5f, 0, 255);
				if (_nightmareSkyAmount != 1)
				{
					nightmareVector = Vector3.Lerp(originalVector, nightmareVector, _nightmareSkyAmount);
				}
				_game.BackgroundColor = new Color((byte)nightmareVector.X, (byte)nightmareVector.Y, (byte)nightmareVector.Z);
			}

			// The variant is always 1, so the names take the form "level_jungle_ground1".
			int environmentVariant = 1;
			_sky = new BackgroundElementComponent(_game, CameraDistance.Sky, SetupConditions.NightmareMode)
			{
				ElementFile = "level_" + _environmentName + "_sky" + environmentVariant
			};
			_background = new BackgroundElementComponent(_game, CameraDistance.Far, SetupConditions.NightmareMode)
			{
				ElementFile = "level_" + _environmentName + "_background" + environmentVariant
			};
			_ground = new BackgroundElementComponent(_game, CameraDistance.Normal, SetupConditions.NightmareMode)
			{
				ElementFile = "level_" + _environmentName + "_ground" + environmentVariant
			};
			_foreground = new BackgroundElementComponent(_game, CameraDistance.Near, SetupConditions.NightmareMode)
			{
				ElementFile = "level_" + _environmentName + "_foreground" + environmentVariant
			};
			_foregroundBottom = new Rectangle(0, (int) (Screen.Height - Screen.Height / 3), (int) Screen.Width, (int) (Screen.Height / 3 + new ScreenUnit(10)));
			
			// Each of the four layers picks its own random environment, so one Glitch field can
			// mix scenery from different environments.
			if (SetupConditions.Environment == EnvironmentType.Glitch)
			{
				_sky.Glitch = true;
				_sky.ElementFile = "level_" + GetRandomEnvironmentName() + "_sky" + environmentVariant;
				_background.Glitch = true;
				_background.ElementFile = "level_" + GetRandomEnvironmentName() + "_background" + environmentVariant;
				_ground.Glitch = true;
				_ground.ElementFile = "level_" + GetRandomEnvironmentName() + "_ground" + environmentVariant;
				_foreground.Glitch = true;
				_foreground.ElementFile = "level_" + GetRandomEnvironmentName() + "_foreground" + environmentVariant;
			}
			#endregion
		}

		/// <summary>
		/// Both teams get the same backdrop and front Element instances. Each front is linked to
		/// its parent base before either is set up, and the production rate is read only after
		/// Setup. The four parts go into Lanes so that they update and draw with the units. Restart
		/// calls this again after Lanes.Clear.
		/// </summary>
		public virtual void CreateBases()
		{
			Element backdrop;
			Element front;
			if (SetupConditions.Environment == EnvironmentType.Glitch)
			{
				backdrop = _binaryLoader.LoadElement("base_" + GetRandomEnvironmentName());
				front = _binaryLoader.LoadElement("base_" + GetRandomEnvironmentName() + "_front");
			}
			else
			{
				backdrop = _binaryLoader.LoadElement("base_" + _environmentName);
				front = _binaryLoader.LoadElement("base_" + _environmentName + "_front");
			}

			Team1BaseFront = new BaseCityFrontComponent(_battlepillarsGame, Team1, this)
			{
				Element = front
			};
			Team1Base = new BaseCityComponent(_battlepillarsGame, Team1BaseFront, Team1, this, GetTeam1BaseStats())
			{
				Element = backdrop
			};
			Team1BaseFront.ParentBase = Team1Base;
			Team1Base.Setup();
			Team1BaseFront.Setup();
			Team1ProductionRate = Team1Base.ProductionRate;

			Team2BaseFront = new BaseCityFrontComponent(_battlepillarsGame, Team2, this)
			{
				Element = front
			};
			Team2Base = new BaseCityComponent(_battlepillarsGame, Team2BaseFront, Team2, this, GetTeam2BaseStats())
			{
				Element = backdrop
			};
			Team2BaseFront.ParentBase = Team2Base;
			Team2Base.Setup();
			Team2BaseFront.Setup();
			Team2ProductionRate = Team2Base.ProductionRate;

			Lanes.Add(Team1Base);
			Lanes.Add(Team1BaseFront);
			Lanes.Add(Team2Base);
			Lanes.Add(Team2BaseFront);
		}

		protected override void CreateManagers()
		{
			base.CreateManagers();
			ProjectileManager = new ProjectileManager(_battlepillarsGame, this);
			DeathSplatManager = new DeathSplatManager(_battlepillarsGame, this);
			ZoneManager = new ZoneManager(_battlepillarsGame, this);
			PooperTeam1 = new PooperComponent(_battlepillarsGame, this, Team1);
			PooperTeam2 = new PooperComponent(_battlepillarsGame, this, Team2);
		}

		protected virtual void CreateAllies()
		{
			#region Team 1

			WizardTeam1 = new WizardTurtleComponent(_battlepillarsGame, this, Team1);
			BirdTeam1 = new BirdComponent(_battlepillarsGame, this, Team1);

			Squirrel = new LeafSquirrelComponent(_battlepillarsGame, this);

			Lanes.Add(WizardTeam1);
			Lanes.Add(BirdTeam1);

			#endregion

			#region Team 2

			WizardTeam2 = new WizardTurtleComponent(_battlepillarsGame, this, Team2);
			BirdTeam2 = new BirdComponent(_battlepillarsGame, this, Team2);

			Lanes.Add(WizardTeam2);
			Lanes.Add(BirdTeam2);

			#endregion

			_team1TurtleTimes = new List<DateTime>();
			_team2TurtleTimes = new List<DateTime>();
		}

		#region StatModifier

		/// <summary>
		/// Gives every BaseUpgradeType a level of 0; Team 2 below does the same.
		/// </summary>
		public virtual Dictionary<BaseUpgradeType, int> GetTeam1BaseStats()
		{
			Dictionary<BaseUpgradeType, int> baseStatDictionary = new Dictionary<BaseUpgradeType, int>();

			foreach (BaseUpgradeType baseUpgradeType in Enum.GetValues(typeof(BaseUpgradeType)))
			{
				baseStatDictionary.Add(baseUpgradeType, 0);
			}

			return baseStatDictionary;
		}

		public virtual Dictionary<BaseUpgradeType, int> GetTeam2BaseStats()
		{
			Dictionary<BaseUpgradeType, int> baseStatDictionary = new Dictionary<BaseUpgradeType, int>();

			foreach (BaseUpgradeType baseUpgradeType in Enum.GetValues(typeof(BaseUpgradeType)))
			{
				baseStatDictionary.Add(baseUpgradeType, 0);
			}

			return baseStatDictionary;
		}

		#endregion

		/// <summary>
		/// Lightning is only created when the weather flags include it, which is why Update checks
		/// it for null. BattleStart is stamped here, after all loading, so setup time is not
		/// counted. The apple counter stays hidden until it is shown.
		/// </summary>
		public override void SetupComponents()
		{
			base.SetupComponents();
			CameraControl.Setup();
			SetupBackgrounds();
			Lanes.Setup();
			ProjectileManager.Setup();
			DeathSplatManager.Setup();
			ZoneManager.Setup();
			Squirrel.Setup();
			foreach (ElementComponent element in _alwaysUpdateAndDraw)
			{
				element.Setup();
			}
			foreach (ElementComponent popu in _popups)
			{
				popu.Setup();
			}
			_appleCounter.Enabled = false;

			if ((SetupConditions.Weather & Weather.Lightning) == Weather.Lightning)
			{
				Lightning = new LightningComponent(_game as BattlepillarsGame, this);
				Lightning.Setup();
			}

			BattleStats.BattleStart = DateTime.UtcNow;
		}

		/// <summary>
		/// Each layer's size is read only after its Setup. All layers are anchored to the bottom of
		/// the field. The background is lowered 20 units, with an extra 16 for Garden or 32 for
		/// Junk, and is centered on one third of Width. For example, a Width of 3000 and a
		/// background 1200 wide give Left = 1000 − 600 = 400.
		/// </summary>
		public void SetupBackgrounds()
		{
			#region Backgrounds

			_sky.Setup();
			_background.Setup();
			_background.Top = Height - _background.WorldRectangle.Height + new ScreenUnit(20);
			switch (SetupConditions.Environment)
			{
				case EnvironmentType.Garden:
					_background.Top += new ScreenUnit(16);
					break;
				case EnvironmentType.Junk:
					_background.Top += new ScreenUnit(32);
					break;
			}
			_background.Left = Width / 3 - _background.WorldRectangle.Width / 2;
			_ground.Setup();
			_ground.Top = Height - _ground.WorldRectangle.Height;
			_ground.Top += new ScreenUnit(16);
			_foreground.Setup();
			_foreground.Top = Height - _foreground.WorldRectangle.Height;

			#endregion
		}

		public override void Destroy()
		{
			// The rain effect is destroyed before the base state. The null checks allow Destroy on
			// a state whose Lanes was never created.
			if (Lanes != null && Lanes.Rainer != null)
			{
				Lanes.Rainer.Destroy();
			}

			base.Destroy();

			_soundManager.StopMusic();
		}

		public override void Update()
		{
			// Multiplayer keeps advancing while paused. In other modes either kind of pause
			// freezes the battle.
			if (SetupConditions.GameMode == GameMode.Multiplayer ||
				(!Paused && !PopupPaused))
			{
				UpdatePausable();
			}

			// Rain sound updates even during pauses.
			if (Lanes.Rainer != null)
			{
				Lanes.Rainer.UpdateSound();
			}

			if (!PopupPaused)
			{
				foreach (ElementComponent element in _alwaysUpdateAndDraw)
				{
					if (element.Enabled)
					{
						element.Update();
					}
				}
			}

			UpdatePopUps();

			// The alpha ramps up over the first _darknessFade seconds, holds at 110, then ramps
			// down over the last _darknessFade seconds. With 5.5 and 1.5: a counter of 5.0 gives
			// (0.5/1.5)·110 = 36, a counter of 3 gives 110, and a counter of 0.75 gives 55.
			if (_darknessCounter > 0)
			{
				byte maxAlpha = 110;
				byte useAlpha = maxAlpha;
				if (_darknessCounter > _darknessTime - _darknessFade)
				{
					useAlpha = (byte) ((_darknessTime - _darknessCounter) / _darknessFade * maxAlpha);
				}
				if (_darknessCounter < _darknessFade)
				{
					useAlpha = (byte) ((_darknessCounter / _darknessFade) * maxAlpha);
				}

				_darknessColor = Constants.RainColor;
				ColorUtil.ApplyAlpha(ref _darknessColor, useAlpha);

				_darknessCounter -= _game.Elapsed;
			}
			// While the first flash runs, its color is full white at _lightningAlpha. The return
			// keeps the fade color from being computed until the flash is over.
			if (_lightningCounter > 0)
			{
				_lightningColor1 = Color.White;
				ColorUtil.ApplyAlpha(ref _lightningColor1, _lightningAlpha);
				return;
			}
			if (_lightningCounter2 > 0)
			{
				_lightningColor2 = Color.White;
				ColorUtil.ApplyAlpha(ref _lightningColor2, (byte) (_lightningAlpha * (_lightningCounter2 / .1f)));
				return;
			}
		}

		public virtual void UpdatePopUps()
		{
			foreach (ElementComponent popup in _popups)
			{
				if (popup.Enabled)
				{
					popup.Update();
				}
			}
		}

		public virtual void UpdateCameraControl()
		{
			CameraControl.Update();
		}

		/// <summary>
		/// Sky and background update only above GraphicsLevel 0, the same level at which Draw shows
		/// them.
		/// </summary>
		public virtual void UpdatePausable()
		{
			UpdateCameraControl();
			if (_game.GraphicsLevel > 0)
			{
				_sky.Update();
				_background.Update();
			}
			_ground.Update();

			Lanes.Update();

			if (Lightning != null && Lightning.Enabled)
			{
				Lightning.Update();
			}

			// Queued dead units leave the team lists and Lanes here, before the target scan, so
			// the rebuilt slots do not point at removed units.
			RemoveCasualites();

			SetClosestUnits();

			if (PooperTeam1.Enabled)
			{
				PooperTeam1.Update();
			}
			if (PooperTeam2.Enabled)
			{
				PooperTeam2.Update();
			}
			if (Squirrel.Enabled)
			{
				Squirrel.Update();
			}
			ProjectileManager.Update();
			_foreground.Update();

			if (_updates < 2)
			{
				_updates++;
				if (_updates > 1)
				{
					OnReady();
				}
			}

			// Only the oldest expiry is checked, and at most one is removed per team on each
			// update. The list stays in time order because every entry has the same duration and
			// TogglePause shifts all of them equally.
			if (_team1TurtleTimes.Count > 0 && _team1TurtleTimes[0] < DateTime.UtcNow)
			{
				Team1Turtled--;
				_team1TurtleTimes.RemoveAt(0);
			}
			if (_team2TurtleTimes.Count > 0 && _team2TurtleTimes[0] < DateTime.UtcNow)
			{
				Team2Turtled--;
				_team2TurtleTimes.RemoveAt(0);
			}
		}

		public virtual void OnReady()
		{
			Ready = true;
		}

		/// <summary>
		/// Layers are drawn back to front, each in its own batch. The sky uses screen space, the
		/// background FarMatrix, the ground and battle the camera Matrix, and the foreground
		/// NearMatrix, followed by screen-space overlays. In nightmare mode each layer restarts the
		/// batch with its own technique and amount.
		/// </summary>
		public override void Draw()
		{
			if (!Ready)
			{
				return;
			}
			#region Sky
			if (SetupConditions.NightmareMode && _nightmareSkyTechnique != null)
			{
				_game.SpriteBatchRestart(Matrix.Identity, _nightmareEffect);
				_nightmareEffect.CurrentTechnique = _nightmareSkyTechnique;
				_nightmareEffectAmount.SetValue(_nightmareSkyAmount);
			}
			else
			{
				_game.SpriteBatchRestart(Matrix.Identity);
			}

			DrawSky();
			#endregion

			#region Background

			if (_game.GraphicsLevel > 0)
			{
				if (SetupConditions.NightmareMode && _nightmareBackgroundTechnique != null)
				{
					_game.SpriteBatchRestart(_bpCamera.FarMatrix, _nightmareEffect);
					_nightmareEffect.CurrentTechnique = _nightmareBackgroundTechnique;
					_nightmareEffectAmount.SetValue(_nightmareBackgroundAmount);
				}
				else
				{
					_game.SpriteBatchRestart(_bpCamera.FarMatrix);
				}

				DrawBackGround();
			}

			#endregion

			#region Ground

			// After the ground, the batch restarts without the effect, so DrawBattle's units are
			// drawn unfiltered.
			if (SetupConditions.NightmareMode)
			{
				_game.SpriteBatchRestart(_bpCamera.Matrix, _nightmareEffect);
				_nightmareEffect.CurrentTechnique = _nightmareGroundTechnique;
				_nightmareEffectAmount.SetValue(_nightmareGroundAmount);

				_ground.Draw();
				_game.SpriteBatchRestart(_bpCamera.Matrix);
			}
			else
			{

				_game.SpriteBatchRestart(_bpCamera.Matrix);
				_ground.Draw();
			}
			#endregion

			#region Battle

			DrawBattle();
			#endregion

			#region Foreground

			// At GraphicsLevel 0 the batch is not restarted, so the foreground draws in whatever
			// batch DrawBattle left active.
			if (_game.GraphicsLevel > 0)
			{
				if (SetupConditions.NightmareMode)
				{
					_game.SpriteBatchRestart(_bpCamera.NearMatrix, _nightmareEffect);
					_nightmareEffect.CurrentTechnique = _nightmareForegroundTechnique;
					_nightmareEffectAmount.SetValue(_nightmareForegroundAmount);
				}
				else
				{
					_game.SpriteBatchRestart(_bpCamera.NearMatrix);
				}
			}

			DrawForeground();
			#endregion

			#region Menu

			// Overlays go in this order: rain tint, darkness, menu, lightning, pause shade,
			// always-on elements, popup shade, popups. Popups therefore stay visible above both
			// shades.
			_game.SpriteBatchRestart(Matrix.Identity);

			if (Lanes.Rainer != null)
			{
				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, Constants.RainColor);
			}

			if (_darknessCounter > 0)
			{
				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, _darknessColor);
			}

			DrawMenu();
			#endregion

			#region Lightning

			// Timing of a DrawLightning call: 0.05 s of full flash, then _lightningCounter2 falls
			// from .12 to .1 with no overlay. After that it fades, with alpha scaled by
			// counter2/0.1 down to zero.
			if (_lightningCounter > 0)
			{
				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, _lightningColor1);
				_lightningCounter -= _game.Elapsed;
			}
			else if (_lightningCounter2 > 0)
			{
				if (_lightningCounter2 < .1f)
				{
					_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, _lightningColor2);
				}
				_lightningCounter2 -= _game.Elapsed;
			}

			#endregion

			#region Pause

			if (Paused)
			{
				_spriteBatch.Draw(_debug, new Rectangle(0, 0, (int) Screen.Width, (int) Screen.Height), Constants.BackgroundBlack);
			}

			foreach (ElementComponent element in _alwaysUpdateAndDraw)
			{
				if (element.Enabled)
				{
					element.Draw();
				}
			}

			if (PopupPaused)
			{
				_spriteBatch.Draw(_debug, new Rectangle(0, 0, (int) Screen.Width, (int) Screen.Height), Constants.BackgroundBlack);
			}

			DrawPopUps();

			#endregion
		}

		public virtual void DrawPopUps()
		{
			foreach (ElementComponent popup in _popups)
			{
				if (popup.Enabled)
				{
					popup.Draw();
				}
			}
		}

		/// <summary>
		/// After the sky, a screen-space strip is filled in the foreground color. It covers the
		/// bottom third of the screen plus 10 units; on a 720-high screen it starts at y 480 and is
		/// 250 tall.
		/// </summary>
		public virtual void DrawSky()
		{
			if (_game.GraphicsLevel > 0)
			{
				_sky.Draw();
			}

			if (SetupConditions.NightmareMode)
			{
				_game.SpriteBatchRestart(Matrix.Identity, _nightmareEffect);
				_nightmareEffect.CurrentTechnique = _nightmareForegroundTechnique;
				_nightmareEffectAmount.SetValue(_nightmareForegroundAmount);
			}
			
			_spriteBatch.Draw(_debug, _foregroundBottom, _foregroundColor);
		}

		public virtual void DrawBackGround()
		{
			_background.Draw();
		}

		public virtual void DrawBattle()
		{
			Lanes.Draw();
			Team1Base.HealthBar.Draw();
			Team2Base.HealthBar.Draw();

			ProjectileManager.Draw();
		}

		public virtual void DrawForeground()
		{
			_foreground.Draw();
		}

		public virtual void DrawMenu()
		{
			if (Squirrel.Enabled)
			{
				Squirrel.Draw();
			}
		}

		public override void Pause()
		{
			// Only the first call stamps the start time, so repeated Pause calls do not shorten
			// the measured pause.
			if (!Paused)
			{
				Paused = true;
				_pauseStart = DateTime.UtcNow;
			}
		}
		/// <summary>
		/// On resume, the paused span is added to BattleStats.TimePaused, and every pending turtle
		/// expiry moves later by the same amount. For example, after a 4 s pause, an effect that
		/// was due in 2 s is due in 6 s.
		/// </summary>
		public override void TogglePause()
		{
			base.TogglePause();
			if (Paused)
			{
				_pauseStart = DateTime.UtcNow;
			}
			else
			{
				TimeSpan timePaused = DateTime.UtcNow - _pauseStart;
				BattleStats.TimePaused += timePaused;

				for (int i = 0; i < _team1TurtleTimes.Count; i++)
				{
					_team1TurtleTimes[i] = _team1TurtleTimes[i] + timePaused;
				}
				for (int i = 0; i < _team2TurtleTimes.Count; i++)
				{
					_team2TurtleTimes[i] = _team2TurtleTimes[i] + timePaused;
				}
			}
		}

		protected virtual void SetClosestUnits()
		{
			SetClosestTeam1Units();
			SetClosestTeam2Units();
		}

		/// <summary>
		/// Builds the Team1 slots with the unit furthest right first. A unit is compared with each
		/// slot in turn. An empty slot takes it. A unit more than ScreenUnit4 to the right is
		/// inserted ahead of that slot. Units within ScreenUnit4 count as level, and the lower ID
		/// goes first; a higher ID moves on to the next slot. A unit further left than that ends
		/// the scan at that slot.
		/// </summary>
		protected virtual void SetClosestTeam1Units()
		{
			ClosestTeam1Unit = null;
			ClosestTeam1Units = new UnitComponent[Constants.MaxMultiTarget];
			float distance;

			Team1SegmentsAttackingBase = 0;

			foreach (InfantryUnitComponent otherTeamUnit in Team1Units)
			{
				if (otherTeamUnit.Dead)
				{
					continue;
				}

				// [0] is closest

				if (ClosestTeam1Units[Constants.MaxMultiTarget - 1] == null || otherTeamUnit.FaceX - ClosestTeam1Units[Constants.MaxMultiTarget - 1].FaceX > Constants.ScreenUnit4)
				{
					for (int i = 0; i < ClosestTeam1Units.Length; i++)
					{
						if (ClosestTeam1Units[i] == null)
						{
							if (i == 0)
							{
								ClosestTeam1Unit = otherTeamUnit;
							}
							ClosestTeam1Units[i] = otherTeamUnit;
							break;
						}
						distance = otherTeamUnit.FaceX - ClosestTeam1Units[i].FaceX;
						if (Math.Abs(distance) <= Constants.ScreenUnit4)
						{
							if (otherTeamUnit.ID < ClosestTeam1Units[i].ID)
							{
								InsertClosestTeam1Unit(otherTeamUnit, i);
							}
							else
							{
								continue;
							}
						}
						else if (distance > 0)
						{
							InsertClosestTeam1Unit(otherTeamUnit, i);
						}
						break;
					}
				}

				// A unit adds to the base pressure if it is at the enemy base or within its
				// MaximumRange of Team2Base.
				if (otherTeamUnit.AtEnemyBase || Math.Abs(otherTeamUnit.FaceX - Team2Base.FaceX) <= otherTeamUnit.MaximumRange)
				{
					Team1SegmentsAttackingBase += otherTeamUnit.AttackPower;
				}
			}

			// A living own base enters the list where its FaceX fits. It becomes the front if no
			// unit is listed or if the front unit has fallen behind the base.
			if (!Team1Base.Destroyed)
			{
				if (ClosestTeam1Unit == null || ClosestTeam1Unit.FaceX < Team1Base.FaceX)
				{
					ClosestTeam1Unit = Team1Base;
					InsertClosestTeam1Unit(Team1Base, 0);
				}
				else if (ClosestTeam1Units[Constants.MaxMultiTarget - 1] == null || ClosestTeam1Units[Constants.MaxMultiTarget - 1].FaceX < Team1Base.FaceX)
				{
					for (int i = 0; i < ClosestTeam1Units.Length; i++)
					{
						if (ClosestTeam1Units[i] == null)
						{
							ClosestTeam1Units[i] = Team1Base;
							break;
						}
						if (ClosestTeam1Units[i].FaceX < Team1Base.FaceX)
						{
							InsertClosestTeam1Unit(Team1Base, i);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Mirrors the Team1 scan with the order reversed, so the unit furthest left comes first.
		/// Live bosses are then placed by the same leftmost-first rule.
		/// </summary>
		protected virtual void SetClosestTeam2Units()
		{
			ClosestTeam2Unit = null;
			ClosestTeam2Units = new UnitComponent[Constants.MaxMultiTarget];
			float distance;

			Team2SegmentsAttackingBase = 0;

			foreach (InfantryUnitComponent otherTeamUnit in Team2Units)
			{
				if (otherTeamUnit.Dead)
				{
					continue;
				}

				// [0] is closest

				if (ClosestTeam2Units[Constants.MaxMultiTarget - 1] == null || otherTeamUnit.FaceX - ClosestTeam2Units[Constants.MaxMultiTarget - 1].FaceX < Constants.ScreenUnit4)
				{
					for (int i = 0; i < ClosestTeam2Units.Length; i++)
					{
						if (ClosestTeam2Units[i] == null)
						{
							if (i == 0)
							{
								ClosestTeam2Unit = otherTeamUnit;
							}
							ClosestTeam2Units[i] = otherTeamUnit;
							break;
						}
						distance = otherTeamUnit.FaceX - ClosestTeam2Units[i].FaceX;
						if (Math.Abs(distance) <= Constants.ScreenUnit4)
						{
							if (otherTeamUnit.ID < ClosestTeam2Units[i].ID)
							{
								InsertClosestTeam2Unit(otherTeamUnit, i);
							}
							else
							{
								continue;
							}
						}
						else if (distance < 0)
						{
							InsertClosestTeam2Unit(otherTeamUnit, i);
						}
						break;
					}
				}

				if (otherTeamUnit.AtEnemyBase || Math.Abs(otherTeamUnit.FaceX - Team1Base.FaceX) <= otherTeamUnit.MaximumRange)
				{
					Team2SegmentsAttackingBase += otherTeamUnit.AttackPower;
				}
			}

			if (!Team2Base.Destroyed)
			{
				// The base also takes the front slot when the current front reports Dead.
				if (ClosestTeam2Unit == null || ClosestTeam2Unit.FaceX > Team2Base.FaceX || ClosestTeam2Unit.Dead)
				{
					ClosestTeam2Unit = Team2Base;
					InsertClosestTeam2Unit(Team2Base, 0);
				}
				else if (ClosestTeam2Units[Constants.MaxMultiTarget - 1] == null || ClosestTeam2Units[Constants.MaxMultiTarget - 1].FaceX > Team2Base.FaceX)
				{
					for (int i = 0; i < ClosestTeam2Units.Length; i++)
					{
						if (ClosestTeam2Units[i] == null)
						{
							ClosestTeam2Units[i] = Team2Base;
							break;
						}
						if (ClosestTeam2Units[i].FaceX > Team2Base.FaceX)
						{
							InsertClosestTeam2Unit(Team2Base, i);
							break;
						}
					}
				}
			}
			// A boss left of the current front becomes the front. Otherwise it fills an empty slot
			// or goes ahead of the first slot that is further right, provided it is left of the
			// last slot.
			foreach (BossComponent boss in Bosses)
			{
				if (boss.Dead)
				{
					continue;
				}
				if (ClosestTeam2Unit == null || boss.FaceX < ClosestTeam2Unit.FaceX)
				{
					ClosestTeam2Unit = boss;
					InsertClosestTeam2Unit(boss, 0);
				}
				else if (ClosestTeam2Units[Constants.MaxMultiTarget - 1] == null || boss.FaceX < ClosestTeam2Units[Constants.MaxMultiTarget - 1].FaceX)
				{
					for (int i = 0; i < ClosestTeam2Units.Length; i++)
					{
						if (ClosestTeam2Units[i] == null)
						{
							ClosestTeam2Units[i] = boss;
							break;
						}
						if (ClosestTeam2Units[i].FaceX > boss.FaceX)
						{
							InsertClosestTeam2Unit(boss, i);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Shifts every slot from index onward one place toward the end, dropping the last entry,
		/// then writes unit at index. Example: [A,B,C] with X at 1 becomes [A,X,B], and C is lost.
		/// </summary>
		public void InsertClosestTeam1Unit(UnitComponent unit, int index)
		{
			if (index == 0)
			{
				ClosestTeam1Unit = unit;
			}

			for (int i = ClosestTeam1Units.Length - 1; i >= index; i--)
			{
				if (i == index)
				{
					ClosestTeam1Units[i] = unit;
				}
				else
				{
					ClosestTeam1Units[i] = ClosestTeam1Units[i - 1];
				}
			}
		}
		public void InsertClosestTeam2Unit(UnitComponent unit, int index)
		{
			if(index==0)
			{
				ClosestTeam2Unit=unit;
			}
			
			for (int i = ClosestTeam2Units.Length - 1; i >= index; i--)
			{
				if (i == index)
				{
					ClosestTeam2Units[i] = unit;
				}
				else
				{
					ClosestTeam2Units[i] = ClosestTeam2Units[i - 1];
				}
			}
		}

		/// <summary>
		/// Each queued unit leaves its team list and Lanes; Battlepillars also give back their
		/// segment stats. The opposite team is credited with the kill and with the unit's
		/// AttackPower. The queue is emptied afterwards, so no unit is processed twice.
		/// </summary>
		protected virtual void RemoveCasualites()
		{
			foreach (InfantryUnitComponent unit in UnitsToRemove)
			{
				BattlepillarComponent c = unit as BattlepillarComponent;
				if (unit.Team == SetupConditions.Team1.Team)
				{
					Team1Units.Remove(unit);

					if(c!=null)
					{
						Team1Profile.RemoveSegments(c.SegmentStats);
					}

					BattleStats.Team2Kills++;
					BattleStats.SegmentsDestroyedByTeam2 += unit.AttackPower;
				}
				else
				{
					Team2Units.Remove(unit);

					if (c != null)
					{
						Team2Profile.RemoveSegments(c.SegmentStats);
					}

					BattleStats.Team1Kills++;
					BattleStats.SegmentsDestroyedByTeam1 += unit.AttackPower;
				}
				Lanes.Remove(unit);
			}
			UnitsToRemove.Clear();
		}

		/// <summary>
		/// Each call adds one stacked turtle effect that lasts Constants.TurtleTime seconds. Any
		/// team that is not Team1 counts as Team2.
		/// </summary>
		public void Turtle(Team team)
		{
			if(team==SetupConditions.Team1.Team)
			{
				Team1Turtled++;
				_team1TurtleTimes.Add(DateTime.UtcNow.AddSeconds(Constants.TurtleTime));
			}
			else
			{
				Team2Turtled++;
				_team2TurtleTimes.Add(DateTime.UtcNow.AddSeconds(Constants.TurtleTime));
			}
		}

		/// <summary>
		/// Turns segment types into stats from the team's available list. A BasicHead's level
		/// depends on the requested segment count: level 1 below Level2HeadSegmentCount, level 2
		/// below Level3HeadSegmentCount, otherwise level 3. Other types always use level 1. Types
		/// with no match are skipped. The method returns -1 when nothing matches or no list exists.
		/// </summary>
		public virtual int SpawnBattlepillar(List<SegmentType> segments, Team team, byte? lane = null)
		{
			int unitID = -1;

			List<SegmentStats> available;
			if (team == Team1)
			{
				available = SetupConditions.Team1.AvailableSegments;
			}
			else
			{
				available = SetupConditions.Team2.AvailableSegments;
			}
			
			if(available!=null)
			{
				List<SegmentStats> stats = new List<SegmentStats>();
				foreach (SegmentType segmentType in segments)
				{
					int level = 1;
					if (segmentType == SegmentType.BasicHead)
					{
						if (segments.Count < Constants.Level2HeadSegmentCount)
						{
							level = 1;
						}
						else if (segments.Count < Constants.Level3HeadSegmentCount)
						{
							level = 2;
						}
						else
						{
							level = 3;
						}
					}
					SegmentStats foundStat = available.Find(s => s.Type == segmentType && s.Level == level);
					if (foundStat != null)
					{
						stats.Add(foundStat);
					}
				}

				if (stats.Count > 0)
				{
					return SpawnBattlepillar(stats, team, lane);
				}

				return unitID;
			}

			return unitID;
		}
		/// <summary>
		/// Unless pillars are free, the total cost is taken from the team's leaves and added to its
		/// spent stat. The model file follows the count: 5 segments load
		/// "full_caterpillar_4_segments". An ID is used up and returned even when Lanes returns no
		/// component.
		/// </summary>
		public virtual int SpawnBattlepillar(List<SegmentStats> segments, Team team, byte? lane = null)
		{
			int unitID = -1;

			if (!SetupConditions.FreePillars)
			{
				int cost = 0;
				foreach (SegmentStats s in segments)
				{
					cost += s.Cost;
				}
				Leaves[team] -= cost;

				if (team == Team1)
				{
					BattleStats.Team1LeavesSpent += cost;
				}
				else if (team == Team2)
				{
					BattleStats.Team2LeavesSpent += cost;
				}
			}

			String file = "full_caterpillar_" + (segments.Count - 1) + "_segments";

			Element element = _binaryLoader.LoadElement(file);
			BattlepillarComponent toSpawn = Lanes.AddBattlepillar(element, segments, team, null, lane);
			unitID = _nextUnitID;
			_nextUnitID++;
			if (toSpawn != null)
			{
				toSpawn.ID = unitID;
				if (team == SetupConditions.Team1.Team)
				{
					// Because && binds before ||, every Team1 pillar in Multiplayer is marked as
					// first, while Campaign marks only the first one.
					if(!_sentFirstUnit && SetupConditions.GameMode==GameMode.Campaign || SetupConditions.GameMode==GameMode.Multiplayer)
					{
						BattleStats.Team1FirstAlive = true;
						toSpawn.FirstUnit = true;
						_sentFirstUnit = true;
					}

					Team1Units.Add(toSpawn);
					Team1Profile.AddSegments(segments);
				}
				else
				{
					Team2Units.Add(toSpawn);
					Team2Profile.AddSegments(segments);
				}
			}

			return unitID;
		}

		public virtual void SpawnSpider(Team team, Vector2 position, UnitComponent spiderDad)
		{
			// Spiders join their team list as well as Lanes, so the target scans and casualty
			// removal include them.
			SpiderComponent spiderComponent = new SpiderComponent(_game as BattlepillarsGame, team, this, spiderDad);
			spiderComponent.Setup();
			spiderComponent.InitialStateName = "appear";
			spiderComponent.Left = position.X;
			spiderComponent.Top = position.Y;
			Lanes.Add(spiderComponent);
			if (team == SetupConditions.Team1.Team)
			{
				Team1Units.Add(spiderComponent);
			}
			else
			{
				Team2Units.Add(spiderComponent);
			}
		}

		public virtual void SpawnRoboTwins(Team team, Vector2 beamPosition, Vector2 misslePosition, RobotBossComponent robotDad)
		{
			RobotBeamBossComponent beamComponent = null;
			RobotMissileBossComponent missileComponent = null;
			beamComponent = new RobotBeamBossComponent(_game as BattlepillarsGame, Team2, this)
			{
				StartingPosition = beamPosition,
				RobotDad = robotDad,
			};
			missileComponent = new RobotMissileBossComponent(_game as BattlepillarsGame, Team2, this)
			{
				StartingPosition = misslePosition,
				RobotDad = robotDad,
			};
			// Each twin is linked to its partner before its own Setup runs. Both go into Bosses
			// and Lanes.
			beamComponent.RobotPartner = missileComponent;
			beamComponent.Setup();
			Bosses.Add(beamComponent);
			Lanes.Add(beamComponent);
			missileComponent.RobotPartner = beamComponent;
			missileComponent.Setup();
			Bosses.Add(missileComponent);
			Lanes.Add(missileComponent);
		}

		public virtual void RemoveInfantryUnit(InfantryUnitComponent unit)
		{
			// The unit stays in play until the next pausable update, when RemoveCasualites removes
			// it and credits the kill.
			UnitsToRemove.Add(unit);
		}

		public virtual void OnUnitKilled(UnitComponent unit) { }

		public virtual void BaseDestroyed(Team team)
		{
			BattleStats.CalculateBattleDuration(DateTime.UtcNow);
		}

		public virtual bool AddSegmentCheck(SegmentStats segment, Team team)
		{
			return true;
		}

		public virtual bool BattlepillarCostCheck(int cost, Team team)
		{
			return true;
		}

		public virtual int GetMaxLeaves(Team team)
		{
			return 0;
		}

		/// <summary>
		/// Team2 never gets a squirrel helper; it gains 500 leaves instead. Only Team1's use is
		/// taken from the saved stock, which is then flagged for saving.
		/// </summary>
		public virtual void UseExpendable(ExpendableType expendableType, Team team)
		{
			switch (expendableType)
			{
				case ExpendableType.Turtle:
				{
					if (team == Team1)
					{
						LaunchWizardTeam1();
					}
					else
					{
						LaunchWizardTeam2();
					}
					break;
				}
				case ExpendableType.Squirrel:
				{
					if (team == Team1)
					{
						Squirrel.Spawn(new Vector2((Screen.Width / 2 - new ScreenUnit(310)), Screen.Height - new ScreenUnit(227)));
					}
					else
					{
						Leaves[Team2] += 500;
					}
					break;
				}
				case ExpendableType.Bird:
				{
					if (team == Team1)
					{
						BirdTeam1.Spawn(new Vector2(new ScreenUnit(-200), Height - new ScreenUnit(300)));
					}
					else
					{
						BirdTeam2.Spawn(new Vector2(Width + new ScreenUnit(200), Height - new ScreenUnit(300)));
					}
					break;
				}
			}

			if (team == Team1)
			{
				_saveGameManager.ExpendablesOwned[expendableType]--;
				_saveGameManager.NeedsToSave = true;
			}

		}

		protected void LaunchWizardTeam1()
		{
			// Targets the leftmost enemy whose FaceX lies inside the camera's horizontal bounds;
			// the point is tested at the camera's top edge, so only x decides. With no such enemy,
			// it aims 170 units right of the camera center. The spawn point is half a screen width
			// left of the target.
			InfantryUnitComponent pillar = Team2Units.OrderBy(c => c.FaceX).FirstOrDefault(c => _bpCamera.Bounds.Contains(new Vector2(c.FaceX, _bpCamera.Bounds.Top)));

			float? unitX = null;
			if (pillar != null)
			{
				unitX = pillar.FaceX;
			}
			else
			{
				unitX = _bpCamera.Center.X + new ScreenUnit(170);
			}

			WizardTeam1.Spawn(new Vector2(unitX.Value - Screen.Width / 2, Height - Screen.Height + new ScreenUnit(20)));
		}
		protected void LaunchWizardTeam2()
		{
			// Mirror of Team 1: it targets the rightmost Team1 unit in view, or 170 units left of
			// the camera center, and spawns half a screen width to the right.
			InfantryUnitComponent pillar = Team1Units.OrderByDescending(c => c.FaceX).FirstOrDefault(c => _bpCamera.Bounds.Contains(new Vector2(c.FaceX, _bpCamera.Bounds.Top)));

			float? unitX = null;
			if (pillar != null)
			{
				unitX = pillar.FaceX;
			}
			else
			{
				unitX = _bpCamera.Center.X - new ScreenUnit(170);
			}

			WizardTeam2.Spawn(new Vector2(unitX.Value + Screen.Width / 2, Height - Screen.Height + new ScreenUnit(20)));
		}

		/// <summary>
		/// Deals zero damage to every unit on the team and puts each Battlepillar in the Stopped
		/// action.
		/// </summary>
		public void HurtTeam1()
		{
			foreach(InfantryUnitComponent unit in Team1Units)
			{
				unit.Hurt(0, DamageType.Normal);
				BattlepillarComponent b = unit as BattlepillarComponent;
				if(b!=null)
				{
					b.SetAction(PillarAction.Stopped);
				}
			}
		}
		public void HurtTeam2()
		{
			foreach (InfantryUnitComponent unit in Team2Units)
			{
				unit.Hurt(0, DamageType.Normal);
				BattlepillarComponent b = unit as BattlepillarComponent;
				if(b!=null)
				{
					b.SetAction(PillarAction.Stopped);
				}
			}
		}

		/// <summary>
		/// Union of projectile types from both teams' available segments, without duplicates. A
		/// team without a list adds nothing.
		/// </summary>
		public virtual List<ProjectileType> GetRequiredProjectiles()
		{
			List<ProjectileType> requiredProjectiles = new List<ProjectileType>();

			if(SetupConditions.Team1.AvailableSegments!=null)
			{
				foreach(SegmentStats stats in SetupConditions.Team1.AvailableSegments)
				{
					if(stats.ProjectileStats!=null)
					{
						if (!requiredProjectiles.Contains(stats.ProjectileStats.Type))
						{
							requiredProjectiles.Add(stats.ProjectileStats.Type);
						}
					}
				}
			}
			if (SetupConditions.Team2.AvailableSegments != null)
			{
				foreach (SegmentStats stats in SetupConditions.Team2.AvailableSegments)
				{
					if (stats.ProjectileStats != null)
					{
						if (!requiredProjectiles.Contains(stats.ProjectileStats.Type))
						{
							requiredProjectiles.Add(stats.ProjectileStats.Type);
						}
					}
				}
			}

			return requiredProjectiles;
		}
		/// <summary>
		/// Collects zone types both from segments and from their projectiles, for both teams,
		/// without duplicates.
		/// </summary>
		public virtual List<ZoneType> GetRequiredZones()
		{
			List<ZoneType> requiredZones = new List<ZoneType>();

			if (SetupConditions.Team1.AvailableSegments != null)
			{
				foreach (SegmentStats stats in SetupConditions.Team1.AvailableSegments)
				{
					ZoneStats zoneStats = stats.ZoneStats;
					if (zoneStats != null)
					{
						if (!requiredZones.Contains(zoneStats.Type))
						{
							requiredZones.Add(zoneStats.Type);
						}
					}
					if (stats.ProjectileStats != null)
					{
						ZoneStats projZoneStats = stats.ProjectileStats.ZoneStats;
						if (projZoneStats != null)
						{
							if (!requiredZones.Contains(projZoneStats.Type))
							{
								requiredZones.Add(projZoneStats.Type);
							}
						}
					}
				}
			}
			if (SetupConditions.Team2.AvailableSegments != null)
			{
				foreach (SegmentStats stats in SetupConditions.Team2.AvailableSegments)
				{
					ZoneStats zoneStats = stats.ZoneStats;
					if (zoneStats != null)
					{
						if (!requiredZones.Contains(zoneStats.Type))
						{
							requiredZones.Add(zoneStats.Type);
						}
					}
					if (stats.ProjectileStats != null)
					{
						ZoneStats projZoneStats = stats.ProjectileStats.ZoneStats;
						if (projZoneStats != null)
						{
							if (!requiredZones.Contains(projZoneStats.Type))
							{
								requiredZones.Add(projZoneStats.Type);
							}
						}
					}
				}
			}

			return requiredZones;
		}

		public void TogglePopupPause()
		{
			PopupPaused = !PopupPaused;
		}

		/// <summary>
		/// Resets leaves, unit lists, the removal queue and the profiles, then clears Lanes before
		/// rebuilding the bases. CreateBases adds to Lanes, so the clear must come first.
		/// </summary>
		public virtual void Restart()
		{
			_collectedApples = 0;

			Leaves = new Dictionary<Team, int>
           {
               { SetupConditions.Team1.Team, 0 },
               { SetupConditions.Team2.Team, 0 }
           };

			ClosestTeam2Unit = null;
			Team2Units.Clear();

			ClosestTeam1Unit = null;
			Team1Units.Clear();

			UnitsToRemove.Clear();

			Team1Profile = new ArmyBattleProfile();
			Team2Profile = new ArmyBattleProfile();

			Lanes.Clear();
			CreateBases();



			Paused = false;
		}

		public string GetRandomEnvironmentName()
		{
			// Next(0, 5) yields 0 to 4, and each value maps to one name.
			switch (_random.Next(0, 5))
			{
				case 0:
					return "garden";
				case 1:
					return "robot";
				case 2:
					return "jungle";
				case 3:
					return "junk";
				case 4:
					return "spooky";
			}
			return "garden";
		}

		public virtual void ShowExpendablePopUp(ExpendableType expendableType)
		{
			// Setting PopupPaused stops the pausable updates and the always-on updates while the
			// popups keep running.
			PopupPaused = true;
			_appleCounter.Enabled = true;
			_appleCounter.SetState("default", false);
			_expendablePopUp.Show(expendableType);
		}

		public virtual void HideExpendablePopUp()
		{
			PopupPaused = false;
			_expendablePopUp.SetState("disappear", false);
			_appleCounter.Enabled = false;
		}

		public virtual void ShowAppleCounter(bool starfruit = false)
		{
			_appleCounter.Enabled = true;
			if (!starfruit)
			{
				_appleCounter.SetState("anim", true);
			}
			else
			{
				_appleCounter.SetState("animstarfruit", true);
			}
		}

		public virtual void EnableControl()
		{
			CameraControl.InputEnabled = true;
		}

		public virtual void DisableControl()
		{
			CameraControl.InputEnabled = false;
		}

		public virtual void ShowLeafGain(int amount)
		{
			
		}

		public virtual void OnBattleFinished()
		{
			// Once more than one level has been defeated, the upgrade menu opens next; otherwise
			// the stage select does.
			if (_saveGameManager.TotalLevelsDefeated > 1)
			{
				_game.SwitchGameState(new UpgradeMenuGameState(_game as BattlepillarsGame, null, true), true);
			}
			else
			{
				_game.SwitchGameState(new StageSelectGameState(_game as BattlepillarsGame), true);
			}
		}

		/// <summary>
		/// Arms the two-phase flash that Update colors and Draw counts down; alpha sets its peak
		/// opacity.
		/// </summary>
		public void DrawLightning(byte alpha = 255)
		{
			_lightningAlpha = alpha;
			_lightningCounter = .05f;
			_lightningCounter2 = .12f;
		}

		public void DrawDarkness()
		{
			// Restarts the darkness overlay at its full length, whether or not one was already
			// running.
			_darknessCounter = _darknessTime;
		}

		/// <summary>
		/// Creates the boss on Team2 and sets it up before adding it to Bosses and Lanes. Every
		/// boss except the robot twins knocks back nearby Team1 pillars with strength 1.4 ± 0.3, a
		/// range of [1.1, 1.7). Types with no case return null and add nothing.
		/// </summary>
		public virtual BossComponent AddBoss(BossType type, Vector2? startingPosition = null)
		{
			BossComponent boss = null;
			switch (type)
			{
				case BossType.Garden:
					boss = new GardenBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
				case BossType.Jungle:
					boss = new JungleBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
				case BossType.Spooky:
					boss = new SpookyBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
				case BossType.Junk:
					boss = new JunkBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
				case BossType.Robot1:
					boss = new RobotBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
				case BossType.Robot2Beam:
					boss = new RobotBeamBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
				case BossType.Robot2Missle:
					boss = new RobotMissileBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
				case BossType.Robot3:
					boss = new RobotFinalBossComponent(_game as BattlepillarsGame, Team2, this);
					break;
			}
			if(boss!=null)
			{
				boss.StartingPosition = startingPosition;
				boss.Setup();
				Bosses.Add(boss);
				Lanes.Add(boss);
				foreach (InfantryUnitComponent pillar in Team1Units)
				{
					if ((!(boss is RobotTwinComponent)) && pillar.FaceX > boss.FaceX - _bossBlowbackRange)
					{
						pillar.BlowBack(1.4f + (float)(_random.NextDouble() * 2 - 1) * 0.3f);
					}
				}
			}

			return boss;
		}

		public virtual void BossDeathFinished(BossComponent boss) { }

		public virtual void BossKilled(BossComponent boss) { }

		public virtual void RemoveBoss(BossComponent boss)
		{
			Bosses.Remove(boss);
			Lanes.Remove(boss);
		}

		public virtual void StartFinalBoss(RobotBossComponent boss)
		{
			boss.Metamorph();
		}

		/// <summary>
		/// Elements passed in and out by the base state, such as collectibles, live in Lanes
		/// alongside the units.
		/// </summary>
		public override void AddElement(ElementComponent collectible)
		{
			Lanes.Add(collectible);
		}

		public override void RemoveElement(ElementComponent collectible)
		{
			Lanes.Remove(collectible);
		}
	}
}
