/*
 * Runs one raid round: battleflies defend a tree while fruit drops from the top of the screen, and
 * a countdown runs only while the tree is under attack. The round ends in victory, defeat or
 * retreat. The constructor reads the raid conditions to decide which special fruit can drop, and
 * it records the player's starting apple and starfruit totals. CreateComponents then builds the
 * sky, tree, battleflies, counters, timer and menus, and SetupComponents sets the menus up
 * afterwards. Each Update handles hardware keys, the delayed first-raid tip, the timer, the spawn
 * cadence and the end checks, then recycles fruit that fell off screen. Victory, Defeat and
 * Retreat pause the game, record the ending totals, save the raid result and show the result
 * menus.
 */
using System;
using System.Collections.Generic;
using Android.Util;
using Newtonsoft.Json.Serialization;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Jalreza.Core;
using Newtonsoft.Json;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
	public class RaidGameState : CombatGameState
	{
		/// <summary>
		/// Seconds until the next spawn tick. Update counts it down by elapsed time and resets it
		/// from the number of attacking battleflies.
		/// </summary>
		private float _dropCounter;
		public RaidTreeComponent RaidTree;
		public RaidConditions SetupConditions;
		public CollectibleAppleAnim AppleAnim;
		public CollectibleStarfruitAnim StarfruitAnim;

		protected AppleCounterComponent _appleCounter;

		public ProgressBar Timer;
		/// <summary>
		/// Seconds left in the raid. It starts at RaidDuration and only goes down while
		/// RaidTree.UnderAttack is set; _timePercent is the fraction fed to Timer.
		/// </summary>
		private float _timeLeft;
		private float _timePercent;

		public ElementComponent _sky;
		private Rectangle _bottomSky;

		/// <summary>
		/// Set in the constructor when the raid conditions list poison fruit or starfruit; they
		/// gate those drop branches in Update.
		/// </summary>
		private bool _posionApples;
		private bool _starfruit;

		public PauseMenuComponent PauseMenu;

		protected RaidVictoryDefeatComponent _victoryDefeatMenu;
		protected RaidFirstResultComponent _firstResultPopup;

		public List<BattleflyComponent> Battleflies = new List<BattleflyComponent>();
		/// <summary>
		/// Battleflies queued by RemoveBattlefly or Retreat. They are taken out of Battleflies in a
		/// separate pass, so the live list is never changed while it is being enumerated.
		/// </summary>
		private List<BattleflyComponent> _battlefliesToRemove = new List<BattleflyComponent>();

		private List<CollectibleComponent> _fruit = new List<CollectibleComponent>();
		/// <summary>
		/// Off-screen fruit collected in CleanGutter and removed from _fruit after its loop, for
		/// the same enumeration reason.
		/// </summary>
		private List<CollectibleComponent> _fruitToRemove = new List<CollectibleComponent>();

		public int StartingApples;
		public int EndingApples;
		public int StartingStarfruit;
		public int EndingStarfruit;
		private float _fruitScale;
		/// <summary>
		/// Starfruit spawned this raid, capped by SetupConditions.MaxStarfruit.
		/// </summary>
		private int _starfruitDropped;

		public bool GameFinished;

		/// <summary>
		/// Available fruit other than Default, poison and starfruit; a rare drop picks among these
		/// with equal chance.
		/// </summary>
		private List<FruitType> _rareFruit = new List<FruitType>();

		/// <summary>
		/// _updateCount delays the first-raid popup by a few updates once _showFirstRaid is set in
		/// SetupComponents.
		/// </summary>
		private int _updateCount;
		private bool _showFirstRaid;

		private ElementComponent _poisonSkull;

		private GoogleAnalyticsService _googleAnalytics;
		private FloaterTextComponent _buzzText;
		/// <summary>
		/// Spawn X range leaves a ninth of the screen width on each side. A width of 900 gives min
		/// 100 and max 800, and Random.Next excludes the upper bound, so X falls in 100..799.
		/// </summary>
		private int _spawnMinX;
		private int _spawnMaxX;

		public RaidGameState(BattlepillarsGame game, RaidConditions setupConditions) : base(game)
		{
			SetupConditions = setupConditions;
			_timeLeft = SetupConditions.RaidDuration;

			_debug = _contentLoader.GetDebugTexture();

			_googleAnalytics = _game.Services.GetService<GoogleAnalyticsService>();

			// Sorts each available fruit type into the poison flag, the starfruit flag or the rare
			// list, skipping Default.
			foreach (FruitType type in SetupConditions.AvailableFruit)
			{
				if (type == FruitType.Default) continue;

				if (type == FruitType.Posion)
				{
					_posionApples = true;
				}
				else if (type == FruitType.Starfruit)
				{
					_starfruit = true;
				}
				else
				{
					_rareFruit.Add(type);
				}
			}

			// Starting totals are kept so the result screens can compare them with EndingApples
			// and EndingStarfruit.
			StartingApples = _saveGameManager.PlayerApples;
			StartingStarfruit = _saveGameManager.PlayerStarFruit;
			_fruitScale = 1.333f;

			_googleAnalytics.LevelStarted("Raid");

			_buzzText = new FloaterTextComponent(_game) {ScaleX = 1.5f, ScaleY = 1.5f};

			_spawnMinX = (int)Jalreza.Core.Screen.Width / 9;
			_spawnMaxX = (int)(Jalreza.Core.Screen.Width - _spawnMinX);
		}

		public override void CreateComponents()
		{
			// CollectibleLandDrawOrder also serves as the landing Y of every fruit spawned in
			// Update, 80 screen units below the screen bottom.
			CollectibleFallDrawOrder = (int)Jalreza.XNA.Screen.Bounds.Top;
			CollectibleLandDrawOrder = (int)(Jalreza.XNA.Screen.Bounds.Bottom + (float)new ScreenUnit(80));

			_sky = new BackgroundElementComponent(_game, CameraDistance.Sky, false) {
				ElementFile = "level_garden_sky1",
			};
			_sky.Setup();
			// The sky element starts 40% of the way down the screen; _bottomSky covers the area
			// below it and is filled in Draw.
			_sky.Top = Jalreza.Core.Screen.Height * 0.4f;
			_mainGroup.Add(_sky);

			_bottomSky = new Rectangle(0, (int)(_sky.Top + _sky.Height.Value), (int)Jalreza.Core.Screen.Width, (int)(Jalreza.Core.Screen.Height - _sky.Top + _sky.Height.Value));

			_game.BackgroundColor = Constants.GardenSky;

			RaidTree = new RaidTreeComponent(_battlepillarsGame, this);
			_mainGroup.Add(RaidTree);
			// Only whole battleflies spawn: 3.7 current battleflies gives 3.
			int battleflyCounter = (int)Math.Floor(SetupConditions.CurrentBattleflies);
			for (int i = 0; i < battleflyCounter; ++i)
			{
				BattleflyComponent battlefly = new BattleflyComponent(_game, this);
				// Battleflies alternate sides and pair up by draw index. For i = 0,1,2,3,4 the
				// sides are left, right, left, right, left and the DrawIndex values are 0,0,1,1,2.
				battlefly.IsLeft = i % 2 == 0;
				battlefly.DrawIndex = i / 2;
				Battleflies.Add(battlefly);
				_mainGroup.Add(battlefly);
			}

			AppleAnim = new CollectibleAppleAnim(_game);
			AppleAnim.Enabled = false;
			_mainGroup.Add(AppleAnim);

			StarfruitAnim = new CollectibleStarfruitAnim(_game);
			StarfruitAnim.Enabled = false;
			_mainGroup.Add(StarfruitAnim);

			_poisonSkull = new ElementComponent(_game) {
				ElementFile = "poisonskull",
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Middle,
			};
			_mainGroup.Add(_poisonSkull);

			_appleCounter = new AppleCounterComponent(_battlepillarsGame) {
				ElementFile = "applecounter",

				Left = (float)new ScreenUnit(10),
				Top = (float)new ScreenUnit(10),
				WhiteText = true,

				Enabled = false,
				InitialStateName = "unavailable",
			};
			_mainGroup.Add(_appleCounter);

			_timePercent = _timeLeft / SetupConditions.RaidDuration;

			ScreenUnit width = new ScreenUnit(200);

			Timer = new ProgressBar(_game, new Vector2((float)width, (float)new ScreenUnit(20)));
			Timer.UpdatePercent(_timePercent);
			Timer.UpdatePosition(new Vector2(Jalreza.XNA.Screen.Center.X - (float)width / 2f, (float)new ScreenUnit(60)));

			// The base components are created after the game-world elements; the pause, result and
			// first-result menus are built afterwards and are updated and drawn separately by this
			// class.
			base.CreateComponents();

			PauseMenu = new PauseMenuComponent(_battlepillarsGame, this) {
				ElementFile = "pausemenu",
			};

			_victoryDefeatMenu = new RaidVictoryDefeatComponent (_battlepillarsGame, this) {
				ElementFile = "raidvictorydefeatmenu",
			};

			// The first-result popup exists only while any of the three first-raid tips is
			// unrecorded. Otherwise _firstResultPopup stays null, which every later use checks.
			if (!_saveGameManager.TipsShown.Contains(Tips.FirstRaidVictory) || !_saveGameManager.TipsShown.Contains(Tips.FirstRaidDefeat) || !_saveGameManager.TipsShown.Contains(Tips.FirstRaidAttempt))
			{
				_firstResultPopup = new RaidFirstResultComponent (_battlepillarsGame, this) {
					ElementFile = "raidfirstresultpopup",
					DoNotEnableOnSetup = true,
				};
			}
		}

		public override void SetMusic()
		{
			_soundManager.SetMusic("battlepillarstheme", false);
			_soundManager.SetMusicVolumeToDefault();
		}

		public override void SetupComponents()
		{
			base.SetupComponents();
			_buzzText.Setup();
			PauseMenu.Setup();
			PauseMenu.Enabled = true;

			_victoryDefeatMenu.Setup();

			if (_firstResultPopup != null)
			{
				_firstResultPopup.Setup();
				// The first-attempt tip is queued only if it was never shown.
				_showFirstRaid = !_saveGameManager.TipsShown.Contains(Tips.FirstRaidAttempt);
			}
		}

		public override void Update()
		{
			if (_inputManager.IsKeyDown(Keys.Home))
			{
				PauseMenu.ShowHide();
			}
			if (_inputManager.IsKeyDown(Keys.Back))
			{
				HardwarBack();
			}

			// The popup appears on the fifth update after setup: calls one to four raise
			// _updateCount to 4. The tip is then recorded and a save is flagged so it shows only
			// once.
			if (_showFirstRaid)
			{
				if (_updateCount < 4)
				{
					_updateCount++;
				}
				else
				{
					_firstResultPopup.FirstRaid();
					_saveGameManager.TipsShown.Add(Tips.FirstRaidAttempt);
					_saveGameManager.NeedsToSave = true;

					_showFirstRaid = false;
				}
			}

			// Gameplay, the timer and spawning freeze while paused; the menus below still update.
			if (!Paused)
			{
				base.Update();

				_buzzText.Update();

				// The timer starts only after some battlefly has attacked, because the spawn tick
				// is what sets UnderAttack.
				if (RaidTree.UnderAttack)
				{
					_timeLeft -= _game.Elapsed;
					_timePercent = _timeLeft / SetupConditions.RaidDuration;
					Timer.UpdatePercent(_timePercent);
				}

				if (_dropCounter > 0)
				{
					_dropCounter -= _game.Elapsed;
				}
				else
				{
					int attackingBattleflies = 0;

					// The removal queue is flushed here, so a removed battlefly still counts in
					// Battleflies until the next spawn tick.
					foreach (BattleflyComponent battlefly in _battlefliesToRemove)
					{
						Battleflies.Remove(battlefly);
					}
					_battlefliesToRemove.Clear();

					foreach (BattleflyComponent battlefly in Battleflies)
					{
						if (battlefly.Attacking)
						{
							attackingBattleflies++;
						}
					}

					if (attackingBattleflies > 0)
					{
						RaidTree.UnderAttack = true;

						// Spawn interval in seconds is 0.033 + 3.3 / attackers. One attacker gives
						// about 3.33 s; three attackers give about 1.13 s.
						_dropCounter = 0.033f + 1.0f / attackingBattleflies * 3.3f;

						// Fruit falls straight down from the top edge at a random X to the landing
						// line.
						Vector2 start = new Vector2(_random.Next(_spawnMinX, _spawnMaxX), 0);
						Vector2 end = new Vector2(start.X, CollectibleLandDrawOrder);

						// One roll picks the kind of drop. Below RareDropChance it is a rare drop;
						// otherwise it is poison when poison is available and the roll is above
						// 0.75, else an apple. With RareDropChance 0.1, rolls of 0.05, 0.8 and 0.5
						// give rare, poison and apple.
						double roll = _random.NextDouble();
						// Rarer kinds bounce higher.
						ScreenUnit normalBounce = new ScreenUnit(450);
						ScreenUnit poisonBounce = new ScreenUnit(500);
						ScreenUnit rareBounce = new ScreenUnit(550);
						if (roll < SetupConditions.RareDropChance)
						{
							double roll2 = _random.NextDouble();
							// About a fifth of rare drops become starfruit while starfruit is
							// available and under its cap; the rest go to the rare list.
							if (_starfruit && roll2 < 0.20f && _starfruitDropped < SetupConditions.MaxStarfruit)
							{
								_fruit.Add(CollectibleManager.SpawnRaidFruit(FruitType.Starfruit, start, end, (float)rareBounce, _fruitScale));
								_starfruitDropped++;
							}
							else
							{
								// The rare list is split into equal buckets. With three types the
								// increment is 1/3, so a roll3 of 0.5 fails 0.333, passes 0.667
								// and spawns the second type. If the list is empty, the loop does
								// not run and this tick spawns nothing.
								double roll3 = _random.NextDouble();
								int rareFruitCount = _rareFruit.Count;
								float increment = 1f / rareFruitCount;
								int incrementCounter = 1;
								foreach (FruitType type in _rareFruit)
								{
									if (roll3 < incrementCounter * increment)
									{
										_fruit.Add (CollectibleManager.SpawnRaidFruit (type, start, end, (float)rareBounce, _fruitScale));
										break;
									}
									incrementCounter++;
								}
							}
						}
						else if (_posionApples && roll > 0.75)
						{
							_fruit.Add(CollectibleManager.SpawnRaidFruit(FruitType.Posion, start, end, (float)poisonBounce, _fruitScale));
						}
						else
						{
							_fruit.Add(CollectibleManager.SpawnApple(start, end, (float)normalBounce, _fruitScale));
						}
					}
				}

				// The end checks run once. Running out of time switches the tree to "destroy";
				// losing every battlefly calls Defeat.
				if (!GameFinished)
				{
					if (_timeLeft <= 0)
					{
						RaidTree.SetState("destroy");
						GameFinished = true;
					}
					else if (Battleflies.Count <= 0)
					{
						Defeat();
						GameFinished = true;
					}
				}
			}

			if (PauseMenu.Enabled)
			{
				PauseMenu.Update();
			}

			// While the first-result popup is enabled, it gets the updates in place of the
			// victory/defeat menu.
			if (_firstResultPopup != null && _firstResultPopup.Enabled)
			{
				_firstResultPopup.Update();
			}
			else if (_victoryDefeatMenu.Enabled)
			{
				_victoryDefeatMenu.Update();
			}

			// Runs every update, paused or not, so fallen fruit is always recycled.
			CleanGutter();
		}

		public override void Draw()
		{
			// The band below the sky is drawn before everything else so it stays behind the scene,
			// tinted by stretching the debug texture.
			_spriteBatch.Draw(_debug, _bottomSky, Constants.GardenSkyBottom);

			base.Draw();

			_buzzText.Draw();

			// A purple overlay at alpha 64 tints the screen while the poison skull is in its
			// "appear" state.
			if (_poisonSkull != null && _poisonSkull.IsState("appear"))
			{
				Color color = Color.Purple;
				ColorUtil.ApplyAlpha(ref color, 64);
				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, color);
			}

			Timer.Draw();

			// The dim overlay sits above the scene and timer but below the menus drawn after it.
			if (Paused)
			{
				_spriteBatch.Draw(_debug, Jalreza.XNA.Screen.Bounds, Constants.BackgroundBlack);
			}

			if (PauseMenu.Enabled)
			{
				PauseMenu.Draw();
			}

			if (_firstResultPopup != null && _firstResultPopup.Enabled)
			{
				_firstResultPopup.Draw();
			}

			if (_victoryDefeatMenu.Enabled)
			{
				_victoryDefeatMenu.Draw();
			}
		}

		/// <summary>
		/// The hardware back key only dismisses the first-result popup when it is showing.
		/// </summary>
		public void HardwarBack()
		{
			if (_firstResultPopup != null && _firstResultPopup.Enabled)
			{
				_firstResultPopup.Hide();
			}
		}

		/// <summary>
		/// Queues the battlefly; it leaves Battleflies at the next spawn tick.
		/// </summary>
		public void RemoveBattlefly(BattleflyComponent battlefly)
		{
			_battlefliesToRemove.Add(battlefly);
		}

		public void Victory()
		{
			_soundManager.PlaySound("victory");
			Paused = true;

			EndingApples = _saveGameManager.PlayerApples;
			EndingStarfruit = _saveGameManager.PlayerStarFruit;

			PauseMenu.Enabled = false;

			_saveGameManager.TimeOfLastRaid = DateTime.UtcNow;
			// The survivor count is saved along with the time of the raid before the result menu
			// is shown.
			_saveGameManager.SurvivingBattleflies = Battleflies.Count;
			_saveGameManager.Save();

			_victoryDefeatMenu.Victory();

			// The first-victory popup plays only once and only when the popup exists.
			if (!_saveGameManager.TipsShown.Contains(Tips.FirstRaidVictory) && _firstResultPopup != null)
			{
				_saveGameManager.TipsShown.Add(Tips.FirstRaidVictory);
				_saveGameManager.NeedsToSave = true;
				_firstResultPopup.Victory();
			}

			_googleAnalytics.LevelCompleted("Raid");
		}

		public void Defeat()
		{
			_soundManager.PlaySound("defeat");
			Paused = true;

			EndingApples = _saveGameManager.PlayerApples;
			EndingStarfruit = _saveGameManager.PlayerStarFruit;

			PauseMenu.Enabled = false;

			_saveGameManager.TimeOfLastRaid = DateTime.UtcNow;
			// A defeat saves zero survivors.
			_saveGameManager.SurvivingBattleflies = 0;
			_saveGameManager.Save();

			_victoryDefeatMenu.Defeat();
			if (!_saveGameManager.TipsShown.Contains(Tips.FirstRaidDefeat) && _firstResultPopup != null)
			{
				_saveGameManager.TipsShown.Add(Tips.FirstRaidDefeat);
				_saveGameManager.NeedsToSave = true;
				_firstResultPopup.Defeat();
			}

			_googleAnalytics.LevelFailed("Raid", "Battleflies Killed");
		}

		public void Retreat()
		{
			_soundManager.PlaySound("defeat");
			Paused = true;

			// On retreat, every battlefly below full health is killed and dropped. Only undamaged
			// ones count as survivors, and the queue is flushed right away because the game is now
			// paused and no spawn tick will run.
			foreach (BattleflyComponent battlefly in Battleflies)
			{
				if (battlefly.Health < battlefly.MaxHealth)
				{
					battlefly.Health = 0;
					_battlefliesToRemove.Add(battlefly);
				}
			}
			foreach (BattleflyComponent battlefly in _battlefliesToRemove)
			{
				Battleflies.Remove(battlefly);
			}
			_battlefliesToRemove.Clear();

			EndingApples = _saveGameManager.PlayerApples;
			EndingStarfruit = _saveGameManager.PlayerStarFruit;

			PauseMenu.Enabled = false;

			_saveGameManager.TimeOfLastRaid = DateTime.UtcNow;
			_saveGameManager.SurvivingBattleflies = Battleflies.Count;
			_saveGameManager.Save();

			_victoryDefeatMenu.Defeat();
			if (!_saveGameManager.TipsShown.Contains(Tips.FirstRaidDefeat) && _firstResultPopup != null)
			{
				_saveGameManager.TipsShown.Add(Tips.FirstRaidDefeat);
				_saveGameManager.NeedsToSave = true;
				_firstResultPopup.Defeat();
			}

			_googleAnalytics.LevelFailed("Raid", "Retreat");
		}

		public override void AddElement(ElementComponent collectible)
		{
			_mainGroup.Add(collectible);
		}

		public override void RemoveElement(ElementComponent collectible)
		{
			_mainGroup.Remove(collectible);
		}

		public override void CollectHealthApple()
		{
			_soundManager.PlaySound("healing");
			foreach (BattleflyComponent battlefly in Battleflies)
			{
				// Each battlefly heals by a quarter of its MaxHealth.
				battlefly.Heal(battlefly.MaxHealth / 4);
			}
		}

		public override void CollectPoisonApple()
		{
			_soundManager.PlaySound("poisonskull");
			_poisonSkull.SetState("appear");

			foreach (BattleflyComponent battlefly in Battleflies)
			{
				// Poison removes half of each battlefly's current health: a battlefly at 80 takes
				// 40.
				battlefly.Hurt(battlefly.Health / 2, DamageType.Poison);
			}
		}

		public override void ShowAppleAnim(CollectibleAppleComponent apple)
		{
			_soundManager.PlaySound("spendleaves2");
			AppleAnim.Show(apple, false);
			_buzzText.Start = new Vector2(apple.WorldRectangle.Center.X, apple.WorldRectangle.Center.Y);
			// Green and gold fruit float "5" and "25" and show the counter. Poison and health
			// fruit show neither, and any other type shows the counter without text.
			switch (apple.FruitType)
			{
				case FruitType.Green:
					_buzzText.Show("5");
					ShowAppleCounter();
					break;
				case FruitType.Gold:
					_buzzText.Show("25");
					ShowAppleCounter();
					break;
				case FruitType.Posion:
					break;
				case FruitType.Health:
					break;
				default:
					ShowAppleCounter();
					break;
			}
		}

		public override void ShowStarfruitAnim(CollectibleStarfruitComponent starfruit)
		{
			_soundManager.PlaySound("spendleaves2");
			StarfruitAnim.Show(starfruit);
			_buzzText.Start = new Vector2(starfruit.WorldRectangle.Center.X, starfruit.WorldRectangle.Center.Y);
			_buzzText.ShowComplex("+1", Color.Gold);
			// Passing true switches the counter to its starfruit animation.
			ShowAppleCounter (true);
		}

		public void Continue()
		{
			_game.SwitchGameState(new RaidSetupGameState(_game as BattlepillarsGame));
		}

		public virtual void ShowAppleCounter(bool starfruit = false)
		{
			_appleCounter.Enabled = true;
			if (!starfruit)
			{
				_appleCounter.SetState("anim");
			}
			else
			{
				_appleCounter.SetState("animstarfruit");
			}
		}

		public void CleanGutter()
		{
			foreach (CollectibleComponent fruit in _fruit)
			{
				// Fruit whose top passes the screen bottom is recycled and queued, then removed
				// from _fruit after the loop.
				if (fruit.Top > Jalreza.XNA.Screen.Bounds.Bottom)
				{
					fruit.Recycle();
					_fruitToRemove.Add(fruit);
				}
			}
			foreach (CollectibleComponent fruit in _fruitToRemove)
			{
				_fruit.Remove(fruit);
			}

			_fruitToRemove.Clear();
		}
	}
}
