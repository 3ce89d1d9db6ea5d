/*
 * Runs one enemy battlefly during a raid, from its start off-screen to its removal. Setup gives it
 * health from the raid's setup conditions. It starts beyond the left or right screen edge, offset
 * by DrawIndex, and gets a first target beside the screen center. Each Update picks a new random
 * target on a timer and flies toward it. It also counts down the hurt and poison tints that
 * CalculateRenderColor turns into a colour, and once the fly is close, it loops the attack
 * animation and calls RaidTree.Hit once per cycle. At zero health it plays the death state, then
 * asks the raid game state to remove it and disables itself.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
	public class BattleflyComponent : ElementComponent
	{
		#region Fields

		private readonly SaveGameManager _saveGameManager;
		private RaidGameState _raidGameState;

		private float _screenCenter;
		/// <summary>
		/// Horizontal gap from screen center where the fly hovers to attack; Setup enlarges it in
		/// place by DrawIndex / 8 of itself, and CalculateTarget uses the enlarged value.
		/// </summary>
		private float _attackDistance;
		/// <summary>
		/// Distance moved per unit of _game.Elapsed on each axis that is outside the dead zone.
		/// </summary>
		private float _speed = 80f;
		/// <summary>
		/// Interval, in _game.Elapsed units, between re-picks of _targetPoint.
		/// </summary>
		private float _thinkTime = 0.5f;
		private Vector2 _targetPoint;
		private float _targetCounter;

		/// <summary>
		/// Becomes true once the fly is horizontally near its target; nothing in this class sets it
		/// back to false.
		/// </summary>
		public bool Attacking = false;

		public float MaxHealth;
		public float Health;
		protected float _healthPercent;
		protected float _hurtCounter;
		protected bool _justDamaged;
		protected Color _damageColor = new Color(255, 164, 164);

		private bool _poisoned;
		protected Color _posionColor = new Color(255, 128, 255);
		private float _poisonCounter;

		/// <summary>
		/// While positive, the health bar is drawn and follows the fly; Hurt, Heal and
		/// ShowHealthBar reset it to 1.
		/// </summary>
		protected float _showHealthBarCounter = 0;
		protected ProgressBar _healthBar;
		public int DrawIndex;

		private string _attackState = "attack";
		private string _deathState = "death";

		private Skin _skin;
		private Hat _hat;

		private HatComponent _hatComponent;

		/// <summary>
		/// Running count of basicsegment sprites, used by CreateSprite to build only some of them.
		/// </summary>
		private int _bodySegmentSpriteCount;
		#endregion Fields

		#region Properties

		public bool IsLeft = true;
		public bool JustDamaged
		{
			get { return _justDamaged; }
		}

		public virtual float RandomX
		{
			get { return WorldRectangle.X + _random.Next(0, WorldRectangle.Width); }
		}

		public virtual float RandomY
		{
			get { return WorldRectangle.Y + _random.Next(0, WorldRectangle.Height); }
		}
		public virtual Vector2 HealPoint
		{
			// Random point along the top edge, used as the spawn point for the heal effect.
			get { return new Vector2(RandomX, WorldRectangle.Top); }
		}

		#endregion Properties

		public BattleflyComponent(Jalreza.XNA.JalrezaGame game, RaidGameState raidGameState)
			: base(game)
		{
			ElementFile = "battlefly";
			InitialStateName = "default";

			AltFlip = true;

			_saveGameManager = _game.Services.GetService<SaveGameManager>();
			_raidGameState = raidGameState;

			_screenCenter = Screen.Width / 2;
			_attackDistance = raidGameState.RaidTree.AttackDistance;

			// The Player1 skin decides which face sprites are built, the body and death-splat
			// texture names, and the hat.
			_skin = _saveGameManager.GetTeamSkin(Team.Player1, false);
			_hat = Constants.GetHatFromSkin(_skin);
		}

		public override void Setup()
		{
			base.Setup();
			Health = MaxHealth = _raidGameState.SetupConditions.BattleflyHealth;

			// With attack distance 100 and DrawIndex 2, the modifier is 25, _attackDistance
			// becomes 125, the fly starts 50 further out and its first target x is center minus
			// 150.
			float attackDistanceModifier = DrawIndex * _attackDistance / 8;
			_attackDistance += DrawIndex * _attackDistance / 8;

			if (IsLeft)
			{
				Left = -Width.Value - attackDistanceModifier * 2;
			}
			else
			{
				Left = Screen.Width + attackDistanceModifier * 2;
				FlippedHorizontal = true;
			}

			// Random start height within the middle half of the screen.
			Top = (float)(Screen.Height / 4f + _random.NextDouble() * Screen.Height / 2);
			
			// Recomputed so that _worldRectangle.Center.Y, read below for the first target,
			// reflects the new Left and Top.
			CalculateRenderGeometry();

			float tx = _flippedHorizontal ? _screenCenter + _attackDistance + attackDistanceModifier : _screenCenter - _attackDistance - attackDistanceModifier;
			_targetPoint = new Vector2(tx, _worldRectangle.Center.Y);

			// Bar width grows with max health: 15 screen units per 10 health, so 40 health gives
			// 60 units.
			_healthBar = new ProgressBar(_game, new Vector2(new ScreenUnit(15f) * (MaxHealth / 10f), new ScreenUnit(12f)));

			//Calculate and scale.
			float f = (int)_raidGameState.SetupConditions.CurrentBattleflies / 2f;
			// Scale starts at 0.75 and grows by 0.5 / f per DrawIndex; with 6 battleflies, f is 3
			// and the step is about 0.167, so DrawIndex 3 gives 1.25. With no battleflies, f is 0
			// and the scale is left unchanged.
			if (f > 0)
			{
				float min = 0.5f;
				float max = 0.75f;
			
				float step = min / f;

				float scale = max + step * DrawIndex;
				ScaleX = ScaleY = scale;
			}
		}

		public override SpriteComponent CreateSprite(Sprite sprite)
		{
			SpriteComponent spriteComponent = null;
			
			switch (sprite.Texture)
			{
				case "bomberflysmile":
				case "bomberflyfrown":
					// Face parts are left out, with null returned, for skins in the matching
					// exclusion list.
					if (!Constants.NoMouthSkins.Contains(_skin))
					{
						spriteComponent = _builder.CreateSpriteComponent(sprite, this);
					}
					break;
				case "bomberflymouth_angry":
					if (!Constants.NoOpenMouthSkins.Contains(_skin))
					{
						spriteComponent = _builder.CreateSpriteComponent(sprite, this);
					}
					break;
				case "bomberflyeye":
				case "bomberflyeye_death":
				case "bomberflyeye_angry":
					if (!Constants.NoEyesSkins.Contains(_skin))
					{
						spriteComponent = _builder.CreateSpriteComponent(sprite, this);
					}
					break;
				case "basicsegment":
					// Cycle of five: counts 1, 3 and 5 are built and 2 and 4 are skipped, then the
					// count resets at 5, so three of every five segments are drawn.
					_bodySegmentSpriteCount++;
					if (_bodySegmentSpriteCount >= 5)
					{
						_bodySegmentSpriteCount = 0;
					}
					else if (_bodySegmentSpriteCount % 2 != 1)
					{
						return null;
					}
					spriteComponent = _builder.CreateSpriteComponent(sprite, this, TeamSpriteName);
					break;
				case "basichead":
					spriteComponent = _builder.CreateSpriteComponent(sprite, this, TeamSpriteName);
				
					// The hat is attached to the head sprite with a fixed offset and scale; it is
					// updated and drawn by hand in Update and Draw.
					if (_hat != Hat.None)
					{
						_hatComponent = new HatComponent(_game, _hat);
						_hatComponent.ParentElement = this;
						_hatComponent.PositionMethod = 1;
						_hatComponent.Setup();

						_hatComponent.SetHead(spriteComponent);
						
						_hatComponent.HorizontalAlignment = this.HorizontalAlignment;
						
						//Modify with some prudence.
						_hatComponent.ModifyOffset(new Vector2(new ScreenUnit(-10), new ScreenUnit(-2)));
						_hatComponent.ModifyScale(new Vector2(0.8f,0.7f));
					}
					break;
				case "deathpop1":
				case "deathpop2":
					spriteComponent = _builder.CreateSpriteComponent(sprite, this, DeathSplatName);
					break;
				default:
					spriteComponent = _builder.CreateSpriteComponent(sprite, this);
					break;
			}

			// Skipped sprites are never added to the state's children.
			if (spriteComponent != null)
			{
				_stateComponent.Children.Add(spriteComponent);
				RefreshSprite(spriteComponent);
			}
			return spriteComponent;
		}

		private void CalculateTarget()
		{
			float range = (float)(_random.NextDouble() * _attackDistance);
			// _random.Next(-1, 2) returns -1, 0 or 1, so the vertical offset goes up, goes down or
			// is zero.
			float rangeY = (float)(_random.NextDouble() * _attackDistance * _random.Next(-1, 2));

			float tx = _flippedHorizontal ? _screenCenter + _attackDistance + range : _screenCenter - _attackDistance - range;
			// The target x lies between one and two attack distances from center on the fly's own
			// side; y is clamped to the middle half of the screen.
			float ty = MathHelper.Clamp(_worldRectangle.Center.Y + rangeY, Screen.Height / 4f, Screen.Height * 0.75f);

			_targetPoint = new Vector2(tx, ty);
		}

		public override void Update()
		{
			base.Update();

			if (_hatComponent != null) _hatComponent.Update();

			// The first dead frame switches to the death state, and later frames wait for it to
			// finish before removal; the return stops all movement and attacks meanwhile.
			if (Health <= 0)
			{
				if (_stateComponent != null)
				{
					if (CurrentState.Name != _deathState)
					{
						SetState(_deathState);
					}
					else if (_stateComponent.Finished)
					{
						_raidGameState.RemoveBattlefly(this);
						Enabled = false;
					}
				}
				return;
			}

			if (_healthBar != null)
			{
				// While the counter runs, the bar tracks the fly; otherwise a release over the fly
				// shows it again.
				if (_showHealthBarCounter > 0)
				{
					_showHealthBarCounter -= _game.Elapsed;
					_healthBar.UpdatePosition(new Vector2(_worldRectangle.Left + (_worldRectangle.Width - _healthBar.Size.X) / 2, WorldRectangle.Top - _healthBar.Size.Y * 3));
				}
				else if (_inputManager.JustReleased && _worldRectangle.Contains(_inputManager.WorldPosition))
				{
					ShowHealthBar();
				}
			}

			if (_targetCounter > 0)
			{
				_targetCounter -= _game.Elapsed;
			}
			else
			{
				CalculateTarget();
				_targetCounter = _thinkTime;
			}

			float dx = Center.X - _targetPoint.X;
			float ax = Math.Abs(dx);
			// Dead zone of half the fly's size on each axis stops it from oscillating around the
			// target.
			if (ax > WorldRectangle.Width / 2)
			{
				if (dx < 0)
				{
					Left += _speed * _game.Elapsed;
				}
				else
				{
					Left -= _speed * _game.Elapsed;
				}
			}

			float dy = Center.Y - _targetPoint.Y;
			float ay = Math.Abs(dy);
			if (ay > WorldRectangle.Height / 2)
			{
				if (dy < 0)
				{
					Top += _speed * _game.Elapsed;
				}
				else
				{
					Top -= _speed * _game.Elapsed;
				}
			}

			if (_poisonCounter > 0)
			{
				_poisonCounter -= _game.Elapsed;
			}
			else if (_poisoned)
			{
				_poisoned = false;
				CalculateRenderColor();
			}

			// During the hurt flash, the rest of Update is skipped, so no attack starts or
			// repeats.
			if (_justDamaged)
			{
				if (_hurtCounter > 0)
				{
					_hurtCounter -= _game.Elapsed;
				}
				else
				{
					_justDamaged = false;
					CalculateRenderColor();
				}
				return;
			}

			if (!Attacking)
			{
				// The fly starts attacking once it is within 4 * ScreenUnit4 horizontally of its
				// current target.
				Attacking = (ax < Constants.ScreenUnit4 * 4);
				return;
			}

			// Restarts the attack animation whenever it is not playing or has finished, and lands
			// one hit on the raid tree per restart.
			if (!IsState(_attackState) || _stateComponent.Finished)
			{
				SetState(_attackState, true);
				_raidGameState.RaidTree.Hit();
			}
		}

		public override void Draw()
		{
			base.Draw();
			if (_hatComponent != null) _hatComponent.Draw();
			if (_healthBar != null && _showHealthBarCounter > 0) _healthBar.Draw();
		}

		public override void CalculateRenderColor()
		{
			RenderColorInvalid = false;

			// Poison tint takes precedence over the damage tint, and either replaces the base
			// colour before the parent colour is applied.
			if (_poisoned)
			{
				RenderColor = _posionColor;
			}
			else if (_justDamaged)
			{
				RenderColor = _damageColor;
			}
			else
			{
				RenderColor = _color;
			}

			if (ParentElement != null)
			{
				ColorUtil.ApplyParentColor(ref RenderColor, ref ParentElement.RenderColor);
			}

			if (_stateComponent != null)
			{
				_stateComponent.RefreshChildrenColor();
			}
		}

		protected void ShowHealthBar()
		{
			if (_healthBar != null)
			{
				_showHealthBarCounter = 1f;
				_healthBar.UpdatePosition(new Vector2(_worldRectangle.Left + (_worldRectangle.Width - _healthBar.Size.X) / 2, WorldRectangle.Top - _healthBar.Size.Y * 3));
			}
		}

		public virtual void Heal(float amount)
		{
			// At full health nothing happens, not even the heal effect; overflow past MaxHealth is
			// clamped below.
			if (Health >= MaxHealth)
			{
				return;
			}

			//Can't do PlayerHurt here as we don't know who's calling.
			_raidGameState.ExplosionManager.SpawnExplosion(this.HealPoint, ExplosionType.Heal, this.DrawOrder);
			Health += amount;

			if (Health > MaxHealth)
			{
				Health = MaxHealth;
			}
			_healthPercent = Health / MaxHealth;

			if (amount > 0 && _healthBar != null)
			{
				_showHealthBarCounter = 1f;
				_healthBar.UpdatePercent(_healthPercent);
			}
		}

		public virtual void Hurt(float damage, DamageType damageType = DamageType.Normal)
		{
			// The hurt tint lasts 0.25; health may drop below zero, which Update then treats as
			// death.
			_justDamaged = true;
			_hurtCounter = 0.25f;
			CalculateRenderColor();

			Health -= damage;
			_healthPercent = Health / MaxHealth;

			if (damage > 0 && _healthBar != null)
			{
				// Poison tint lasts 1.25, and it is only recorded when damage is positive and the
				// health bar exists.
				if (damageType == DamageType.Poison)
				{
					_poisoned = true;
					_poisonCounter = 1.25f;
				}

				_showHealthBarCounter = 1f;
				_healthBar.UpdatePercent(_healthPercent);
			}
		}

		public string TeamSpriteName(string texture)
		{
			return Constants.GetTeamSprite(_skin, texture);
		}

		public string DeathSplatName(string texture)
		{
			return Constants.DeathSplatTextureRenamer(_skin, texture);
		}
	}
}
