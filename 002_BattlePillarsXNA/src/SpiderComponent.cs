/*
 * A spider infantry unit that walks forward, stops within a randomised minimum range of its
 * target, plays an attack animation and deals damage when that animation's timer runs out, then
 * waits a short recharge before it can attack again. It starts in "appear", switches to "walk"
 * when that finishes, and goes to "die" on death until the battlefield removes it. Setup must run
 * before any update, since it computes the attack duration from the attack state's frame count.
 * The attack flag, attack and recharge counters and the chosen target are shared between the
 * attack start and its resolution in UpdateAlive.
 */
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
	public class SpiderComponent : InfantryUnitComponent
	{
		#region Fields
		private UnitComponent _spiderDad;
		protected ElementState _attackState;
		private bool _attacking;
		private float _attackCounter;
		private float _attackTime;
		protected float _rechargeCounter;
		protected float _rechargeTime = 0.5f;
		protected float _damage = 0.45f;
		protected UnitComponent _chosenTarget;

		
		/// <summary>
		/// Sprites are flipped only when facing Right, and geometry is re-rendered only when the
		/// facing actually changes.
		/// </summary>
		public override Facing Facing
		{
			get { return _facing; }
			set
			{
				if(value != _facing)
				{
					_facing = value;
					_flippedHorizontalSet = true;
					_flippedHorizontal = _facing == Facing.Right;
					RenderGeometryInvalid = true;
				}
			}
		}
		private bool _nightmare;
		#endregion //Fields
		
		#region Constructors
		public SpiderComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield, UnitComponent spiderDad) : base(game, team, battlefield)
		{
			ElementFile = "boss_spider";
			MaxHealth = Health = 20f;
			// Random.Next excludes its upper bound, so speed falls between 120 and 160 screen
			// units.
			Speed = new ScreenUnit(140 + _random.Next(-20, 21));
			_spiderDad = spiderDad;
			// The range falls between 4 and 8 segments.
			MinimumRange = (6 + _random.Next(-2, 3)) * Constants.SegmentSize;
			_nightmare = battlefield.SetupConditions.NightmareMode;
			
			if(_nightmare)
			{
				_damage = 0.5f;
			}
			
			_rechargeCounter = 0;
			_attackCounter = 0;
			_attacking = false;
		}
		#endregion //Constructors
		
		#region Methods
		public override void Setup()
		{
			base.Setup();
			// If no "attack" state exists, the first state stands in; the attack lasts its frame
			// count times the frame duration, e.g. 10 frames at 0.1 gives 1 second.
			_attackState = GetState("attack");
			
			if(_attackState == null)
			{
				_attackState = _states.First();
			}
			_attackTime = _attackState.MaxFrame * _frameDuration;
			
			InitialStateName = "appear";
			SetState("appear", false);
		}
		
		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			var spriteComponent = new SpriteComponent(_game, sprite, this);
			spriteComponent.HardCull = HardCull;
			
			// In nightmare mode the cannon texture is swapped through PrestigeCannon, which
			// ignores its input and always returns the prestige name.
			if(_nightmare && sprite.Texture == "cannon")
			{
				spriteComponent.TextureRenamer = PrestigeCannon;
			}
			
			spriteComponent.Setup();
			_stateComponent.Children.Add(spriteComponent);
			RefreshSprite(spriteComponent);
			return spriteComponent;
		}
		
		public string PrestigeCannon(string texture)
		{
			return "cannon_prestige";
		}
		
		public override void UpdateDead()
		{
			// The first dead update switches to "die"; later ones wait for that animation to
			// finish before removing and disabling the unit.
			if(_stateComponent != null)
			{
				if(CurrentState.Name != "die")
				{
					SetState("die", false);
				}
				else if(_stateComponent.Finished)
				{
					Battlefield.RemoveInfantryUnit(this);
					Enabled = false;
				}
			}
		}
		
		public override void UpdateAlive()
		{
			base.UpdateAlive();
			
			if(_behindOwnBase) SpeedMod *= 3;
			
			if(_stateComponent != null && _stateComponent.Finished && CurrentState.Name == "appear")
			{
				SetState("walk", false);
			}
			
			// While an attack plays, the rest of the update is skipped; damage lands only if
			// Target is still the one chosen at the start, so a target switch mid-swing cancels
			// the hit.
			if(_attacking)
			{
				if(_attackCounter > 0f)
				{
					_attackCounter -= _game.Elapsed * SpeedMod;
				}
				else
				{
					_attacking = false;
					SetState("default", false);
					
					if(Target == _chosenTarget)
					{
						Target.Hurt(_damage, DamageType.Normal);
						Battlefield.ExplosionManager.SpawnExplosion(Target.DamagePoint, ExplosionType.Cannon, Target.DrawOrder + 1);
					}
					
					_chosenTarget = null;
				}
				return;
			}
			
			_moveForward = false;
			
			if(!_atEnemyBase)
			{
				// The spider keeps advancing while behind its own base or while its FaceX is above
				// its parent's FaceX minus 20 screen units.
				if(_behindOwnBase || (_spiderDad != null && FaceX > (_spiderDad.FaceX - new ScreenUnit(20f).Value)))
				{
					_moveForward = true;
				}
				else if(Defending)
				{
					if(Target != null && Threatened && RangeFromTarget > MinimumRange)
					{
						_moveForward = true;
					}
				}
				else
				{
					_moveForward = (Target == null || RangeFromTarget > MinimumRange);
				}
			}
			
			if(_moveForward)
			{
				MoveForward();
			}
			else
			{
				if(CurrentState != null && CurrentState.Name == "walk")
				{
					SetState("default", false);
				}
				
				if(Target != null)
				{
					Target.Threatened = true;
				}
				else
				{
					Threatened = false;
				}
				
				// The recharge must reach zero before a new attack starts, and no attack begins
				// from behind the spider's own base.
				if(_rechargeCounter > 0)
				{
					_rechargeCounter -= _game.Elapsed * SpeedMod;
				}
				else if(Target != null && RangeFromTarget <= MinimumRange && !_behindOwnBase)
				{
					_chosenTarget = Target;
					_attacking = true;
					_attackCounter = _attackTime;
					_rechargeCounter = _rechargeTime;
					SetState(_attackState, false);
				}
			}
		}
		
		public override void UpdateFrameCounter()
		{
			// A zero timer advances the frame at once, so the first frame shows without waiting.
			if(_frameTimer == 0f)
			{
				IncrementFrame();
			}
			else if(_frameTimer > _frameDuration)
			{
				IncrementFrame();
				_frameTimer -= _frameDuration;
			}
			
			// Animation speed only partly follows SpeedMod: at 0 it runs at 0.34 rate, at 1 at
			// full rate, at 3 at 2.32.
			_frameTimer += _game.Elapsed * (0.34f + (SpeedMod * 0.66f));
		}
		
		public override void MoveForward()
		{
			base.MoveForward();
			
			// Moving forward does not interrupt an unfinished "appear" animation.
			if(CurrentState != null && CurrentState.Name != "walk" && CurrentState.Name != "appear")
			{
				SetState("walk", false);
			}
		}
		
		public override void Kill()
		{
			base.Kill();
			SetState("die", false);
		}
		
		public override bool BlowBack(float amount)
		{
			// The animation resets to default only when the base class reports the blow-back took
			// effect.
			if(base.BlowBack(amount))
			{
				SetState("default", false);
				return true;
			}
			
			return false;
		}
		#endregion //Methods
	}
}
