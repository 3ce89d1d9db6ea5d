/*
 * A boss that advances slowly across the battlefield and, from cooldown timers, chooses between a
 * lightning barrage, hatching spiders, biting nearby units and moving. UpdateAI counts down the
 * cooldowns, picks an action, then carries it out based on CurrentAction and the animation frame,
 * using flags so each bite or hatch happens once per animation. The barrage spans two methods:
 * StartLightningStrike arms a six-second delay, then Update calls StrikeLightning at fixed
 * intervals until five strikes have fired. Falling below each health threshold interrupts
 * everything with a hit reaction. Nightmare mode raises health and spider output in Setup and
 * tints the sprites in CreateSprite.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class SpookyBossComponent : BossComponent
	{
		#region Fields
		private bool _shaken;
		private ZoneManager _zoneManager;
		private ZoneStats _strikeStats;
		private bool _striking;
		private bool _justBit;
		private bool _justDarkened;
		private bool _justSpidered;
		private int _currentStrike;
		private float _strikeTimer;
		private float _biteRange = new ScreenUnit (200).Value;
		private Vector2 _spiderPoint;
		protected int _biteFrame = 19;
		protected int _darkFrame = 30;
		protected int _spiderFrame = 30;
		
		private int _biteDamage = 30;
		private float _lightningTimer = 4f;
		private float _lightningRecharge = 20f;
		private float _spiderTimer = 15f;
		private float _spiderRecharge = 15f;
		private float _strikeNumber = 5f;
		private float _spidersToSpawn = 3f;
		private float _strikeInterval = 0.25f;
		private ScreenUnit ScreenUnit200 = new ScreenUnit(200f);
		private BossAction? _nextAction;
		#endregion //Fields
		
		#region Constructors
		public SpookyBossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield)
		{
			ElementFile = "boss_spooky";
			MaxHealth = Health = 2400;
			Speed = new ScreenUnit(40f);
		}
		#endregion //Constructors
		
		#region Methods
		public override void Setup()
		{
			base.Setup();
			_zoneManager = Battlefield.ZoneManager;
			// This overrides the field's initial value, so the count is always 5 or 8.
			_spidersToSpawn = _nightmare ? 8 : 5;
			
			if(_nightmare)
			{
				// Setting health here overrides the value set in the constructor.
				MaxHealth = Health = 3000;
				_spiderTimer = _spiderRecharge = 10f;
			}
			
			_strikeStats = new ZoneStats()
			{
				Team = Team,
				EffectType = EffectType.Damage,
				Type = ZoneType.Lightning,
				DamageType = DamageType.Lightning,
				ZoneDuration = 0.5f,
				Interval = 0.26f,
				Amount = 27f,
				EffectBehindOnly = false,
				RandomFlip = true
			};
			
			// Spiders hatch from the first bounds of the "spiders" state, raised 40 screen units;
			// the point is relative to the boss's Left and Top.
			ElementState spiderState = GetState("spiders");
			Bounds bounds = spiderState.Bounds.FirstOrDefault();
			_spiderPoint = new Vector2(bounds.X, bounds.Y - new ScreenUnit(40f).Value);
			CalculateRenderGeometry();
		}
		
		public override void Update()
		{
			base.Update();
			// While the delay runs no strike fires; once it is spent, each update fires one strike
			// for as long as striking is on.
			if(_strikeTimer > 0)
			{
				_strikeTimer -= _game.Elapsed;
				return;
			}
			
			if(_striking)
			{
				StrikeLightning();
			}
		}
		
		public override void UpdateAI()
		{
			base.UpdateAI();
			// goingFurther means the boss is past Team2Base's FaceX; nearSpawnPoint means it is
			// within 200 screen units of it.
			bool goingFurther = Left > Battlefield.Team2Base.FaceX;
			bool nearSpawnPoint = Left > (Battlefield.Team2Base.FaceX - new ScreenUnit(200f).Value);
			bool atEnemyGate = Left <= Battlefield.Team1Base.FaceX;
			
			if(_lightningTimer > 0)
			{
				_lightningTimer -= _game.Elapsed;
			}
			
			if(_spiderTimer > 0)
			{
				_spiderTimer -= _game.Elapsed;
			}
			
			// Each crossing of the health threshold lowers it by 0.25 (e.g. 0.75 to 0.5) and
			// cancels any pending action and lightning sequence.
			if(CurrentAction != BossAction.Dying && (Health / MaxHealth) < _hurtShowPoint)
			{
				SetAction(BossAction.Hit);
				_nextAction = null;
				_hurtShowPoint -= 0.25f;
				_striking = false;
				_currentStrike = 0;
			}
			else if(_nextAction != null)
			{
				Target = Battlefield.ClosestTeam1Unit;
				
				if(Target != null)
				{
					RangeFromTarget = (FaceX - Target.FaceX);
					
					// Of the pending actions, only Biting is handled here.
					switch(_nextAction.Value)
					{
					case BossAction.Biting:
						if(RangeFromTarget <= _biteRange)
						{
							SetAction(BossAction.Biting);
						}
						else if(StateComponent.Finished || CurrentAction != BossAction.Stopped)
						{
							SetAction(BossAction.Moving);
						}
						break;
					}
				}
			}
			else if(StateComponent.Finished || CurrentAction == BossAction.Stopped || goingFurther)
			{
				// After a bite, or during a barrage, the boss stops; thunder and darkness play
				// once per barrage because StartLightningStrike resets the darkened flag.
				if(_justBit || _striking)
				{
					SetAction(BossAction.Stopped);
					_justBit = false;
					
					if(_striking && !_justDarkened)
					{
						_soundManager.PlaySound("thunderroll");
						Battlefield.DrawDarkness();
						_justDarkened = true;
					}
					
				}
				else
				{
					if(goingFurther && CurrentAction != BossAction.Moving)
					{
						SetAction(BossAction.Moving);
					}
					
					if(!atEnemyGate)
					{
						// Priority order is lightning (only with enemy units present), then
						// spiders (not near the spawn point), then biting or moving.
						if(_lightningTimer <= 0 && Battlefield.Team1Units.Count > 0)
						{
							SetAction(BossAction.Attacking);
							StartLightningStrike();
						}
						else if(_spiderTimer <= 0 && !nearSpawnPoint)
						{
							_justSpidered = false;
							_spiderTimer = _spiderRecharge;
							_soundManager.PlaySound("hatch");
							SetAction(BossAction.Spiders);
						}
						else
						{
							Target = Battlefield.ClosestTeam1Unit;
							
							if(Target != null)
							{
								RangeFromTarget = (Left - Target.Left);
								
								if(RangeFromTarget <= _biteRange)
								{
									SetAction(BossAction.Biting);
								}
								else if(CurrentAction != BossAction.Stopped)
								{
									SetAction(BossAction.Moving);
								}
							}
							else if(StateComponent.Finished || CurrentAction != BossAction.Stopped)
							{
								SetAction(BossAction.Moving);
							}
						}
					}
					else
					{
						// At the enemy gate the boss targets the base and bites.
						Target = Battlefield.Team1Base;
						SetAction(BossAction.Biting);
					}
				}
			}
			
			switch (CurrentAction)
			{
			case BossAction.Moving:
				// Movement happens only in the first 20 animation frames; going too far multiplies
				// the step by 50.
				if(StateComponent.CurrentFrame < 20)
				{
					float amount = Speed * _game.Elapsed;
					
					if(goingFurther) amount *= 50;
					
					Left -= amount;
				}
				
				if(atEnemyGate)
				{
					SetAction(BossAction.Biting);
				}
				
				// The camera shakes once per walk cycle, when the animation reaches frame 15.
				if(StateComponent.CurrentFrame < 15)
				{
					_shaken = false;
				}
				else if(!_shaken)
				{
					Battlefield.CameraControl.Shake(3, 0.97f);
					_shaken = true;
				}
				break;
				
			case BossAction.Biting:
				
				// Damage lands once per bite, after frame 19; a base target is hurt directly, plus
				// every enemy unit within bite range of FaceX.
				if(CurrentState.Name == "bite" && StateComponent.CurrentFrame > _biteFrame && !_justBit)
				{
					if(Target != null)
					{
						if(Target is BaseCityComponent)
						{
							Target.Hurt(_biteDamage, DamageType.Normal);
						}
						
						foreach(UnitComponent unit in Battlefield.Team1Units)
						{
							if(unit.FaceX > (FaceX - _biteRange))
							{
								unit.Hurt(_biteDamage, DamageType.Normal);
							}
						}
					}
					
					_justBit = true;
				}
				break;
				
			case BossAction.Spiders:
				if(CurrentState.Name == "spiders" && StateComponent.CurrentFrame > _spiderFrame && !_justSpidered)
				{
					var iX = (int)new ScreenUnit(90f);
					var iY = (int)new ScreenUnit(32f);
					
					// Each spider is jittered by up to 90 screen units horizontally and 32
					// vertically around the hatch point.
					for(int i = 0; i < _spidersToSpawn; i++)
					{
						var random = new Vector2(_random.Next(-iX, iX + 1), _random.Next(-iY, iY + 1));
						Battlefield.SpawnSpider(Team, _spiderPoint + new Vector2(Left, Top) + random, this);
					}
					
					_justSpidered = true;
				}
				break;
			case BossAction.Attacking:
				break;
			case BossAction.Honey:
				break;
			default:
				break;
			}
		}
		
		public override void SetAction(BossAction action)
		{
			base.SetAction(action);
			
			// Performing the pending action clears it, so it is not retried.
			if(_nextAction != null && _nextAction.Value == action)
			{
				_nextAction = null;
			}
		}
		
		public void StrikeLightning()
		{
			if(Battlefield.Team1Units.Count > 0)
			{
				// Strikes cycle through enemy units by index, e.g. with two units the five strikes
				// hit 0, 1, 0, 1, 0.
				var unit = Battlefield.Team1Units[_currentStrike % Battlefield.Team1Units.Count];
				// The lightning zone appears 80 screen units above the unit.
				_zoneManager.SpawnZone(new Vector2(unit.Center.X, unit.Top - ((float)ScreenUnit200 * 0.4f)), _strikeStats, Team.Spooky, unit.DrawOrder + 1);
				_soundManager.PlaySound("thunder");
				Battlefield.DrawLightning(150);
				unit.Hurt(1000, DamageType.Normal);
			}
			
			// After the fifth strike (index 4) the sequence ends; otherwise the next strike waits
			// 0.25 seconds.
			if(_currentStrike >= (_strikeNumber - 1))
			{
				_striking = false;
				_currentStrike = 0;
			}
			else
			{
				_strikeTimer = _strikeInterval;
				_currentStrike ++;
			}
		}
		
		public void StartLightningStrike()
		{
			_soundManager.PlaySound("zap");
			_striking = true;
			_currentStrike = 0;
			// A six-second wind-up comes before the first strike, and the 20-second cooldown
			// restarts here.
			_strikeTimer = 6;
			_lightningTimer = _lightningRecharge;
			_justDarkened = false;
		}
		
		public void SendFirstSpiders()
		{
			int iX = (int)new ScreenUnit(250f);
			int iY = (int)new ScreenUnit(75f);
			
			// The three spiders scatter by up to 250 by 75 screen units around a point 600 screen
			// units beyond Team2Base's FaceX.
			Vector2 point = new Vector2(Battlefield.Team2Base.FaceX + new ScreenUnit(600f).Value, Battlefield.Lanes.Top + new ScreenUnit(70f).Value);
			
			for(int i = 0; i < 3; i ++)
			{
				Vector2 random = new Vector2(_random.Next(-iX, iX + 1), _random.Next(-iY, iY + 1));
				Battlefield.SpawnSpider(Team, point + random, this);
			}
		}
		
		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = _builder.CreateSpriteComponent(sprite, this, false);
			
			if(Battlefield.SetupConditions.NightmareMode)
			{
				spriteComponent.Color = spriteComponent.RenderColor = new Color(150, 100, 255);
				
				// In nightmare mode, eye sprites are shrunk to 70%, centred, and tinted
				// half-transparent red instead of purple.
				if(sprite.Texture.Contains("eye"))
				{
					spriteComponent.ScaleX *= 0.7f;
					spriteComponent.ScaleY *= 0.7f;
					spriteComponent.OriginX = spriteComponent.OriginY = 0.5f;
					var red = new Color(255,0,0, 0.5f);
					spriteComponent.Color = spriteComponent.RenderColor = red;
				}
				
				spriteComponent.CalculateRenderColor();
				spriteComponent.CalculateRenderGeometry();
			}
			
			_stateComponent.Children.Add(spriteComponent);
			RefreshSprite(spriteComponent);
			return spriteComponent;
		}
		#endregion //Methods
	}
}
