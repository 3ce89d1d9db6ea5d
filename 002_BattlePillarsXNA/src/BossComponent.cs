/*
 * A boss unit that places itself at a start point, maps each BossAction to a named sprite state,
 * and does nothing in Update until it has been drawn once. While alive, Update keeps a
 * click-revealed health bar in place and hands control to UpdateAI, which subclasses fill in. When
 * health reaches zero it calls OnDeath. After the death animation ends, a victory timer counts
 * down, optionally fading the sprite, and then reports to the battlefield. Hurt scales damage by
 * type, applies armor with a minimum floor, and refreshes the health bar.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class BossComponent : UnitComponent
    {
        public UnitComponent Target;
        public float RangeFromTarget = 0;
        protected CameraControlComponent _cameraControl;
        public BossAction CurrentAction;
        /// <summary>
        /// 0 means the countdown has not started and positive values count down once per Update. -1
        /// marks that BossDeathFinished has already been called, so it is reported only once.
        /// </summary>
        protected int _victoryTimer = 0;
        /// <summary>
        /// Makes sure the death blow-back, explosion sound and camera shake happen once, even
        /// though the death frame stays above 80 for many updates.
        /// </summary>
        protected bool _finalShake = false;
        public bool NormalHealthBar = false;
        /// <summary>
        /// Visibility time left for the health bar. Hurt and ShowHealthBar set it to 1, and Update
        /// lowers it by _game.Elapsed.
        /// </summary>
        protected float _showHealthBarCounter = 0f;
        protected ProgressBar _healthBar;
        public bool FadeOnDeath = false;
        public Vector2? StartingPosition;

        protected float _hurtShowPoint = 0.75f;

        public PlayerVsAIGameState _playerVsAIState;
        public Vector2 HealthBarOffset = new Vector2();

        public float Speed = new ScreenUnit(120 / 2);

        /// <summary>
        /// Multipliers applied in Hurt: poop damage is quartered and blast damage halved before
        /// armor.
        /// </summary>
        protected float _poopResist = 0.25f;
        protected float _blastResist = 0.5f;

        public bool BlowBack = true;

        /// <summary>
        /// Set by Draw. Update returns early while it is false, so AI and death logic wait for the
        /// first draw.
        /// </summary>
        public bool Drawn;
        protected bool _nightmare;
        /// <summary>
        /// A new facing flips the sprite when it faces right and marks geometry for recalculation.
        /// Setting the same value does nothing.
        /// </summary>
        public override Facing Facing
        {
            get { return _facing; }
            set
            {
                if (value != _facing)
                {
                    _facing = value;
                    _flippedHorizontalSet = true;
                    _flippedHorizontal = _facing == Facing.Right;
                    RenderGeometryInvalid = true;
                }
            }
        }

        public BossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield)
            : base(game, team, battlefield)
        {
            // Defaults that derived bosses may overwrite after construction. _playerVsAIState
            // stays null on other battlefield types.
            MaxHealth = Health = 1000;
            SlowResist = 0.25f;
            _playerVsAIState = Battlefield as PlayerVsAIGameState;
            _nightmare = battlefield.SetupConditions.NightmareMode;
        }

        public override void Setup()
        {
            base.Setup();
            // An explicit StartingPosition overrides the battlefield's BossStart.
            if (StartingPosition != null)
            {
                Left = StartingPosition.Value.X;
                Top = StartingPosition.Value.Y;
            }
            else
            {
                Left = Battlefield.BossStart.X;
                Top = Battlefield.BossStart.Y;
            }
            _cameraControl = Battlefield.CameraControl;
            CurrentAction = BossAction.Stopped;
            if (Battlefield is EndlessGameState)
                NormalHealthBar = true;
            // Bar width grows with MaxHealth: at 1000 health it is ScreenUnit(10) * 25 wide.
            if (NormalHealthBar && Battlefield.DrawHealthBars)
                _healthBar = new ProgressBar(_game, new Vector2(new ScreenUnit(10) * (MaxHealth / 40), new ScreenUnit(36)));
        }

        public virtual void SetAction(BossAction action)
        {
            // Once Dying is set, no later action can replace it, so the death animation cannot be
            // interrupted. Actions not listed fall back to the "default" state.
            if (CurrentAction != BossAction.Dying)
            {
                CurrentAction = action;
                string state = "default";
                switch (action) {
                    case BossAction.Moving:
                        state = "move";
                        break;
                    case BossAction.Stopped:
                        state = "default";
                        break;
                    case BossAction.Attacking:
                        state = "attack";
                        break;
                    case BossAction.Dying:
                        state = "death";
                        break;
                    case BossAction.Biting:
                        state = "bite";
                        break;
                    case BossAction.Hit:
                        state = "hit";
                        break;
                    case BossAction.Roar:
                        state = "roar";
                        break;
                    case BossAction.Honey:
                        state = "honey";
                        break;
                    case BossAction.Spiders:
                        state = "spiders";
                        break;
                    case BossAction.Magma:
                        state = "magma";
                        break;
                    case BossAction.Missiles:
                        state = "missile";
                        break;
                    case BossAction.Flying:
                        state = "fly";
                        break;
                    case BossAction.Rising:
                        state = "rise";
                        break;
                }
                SetState(state);
            }
        }

        public virtual void UpdateAI()
        {

        }

        public override void Update()
        {
            if (!Enabled || !Drawn)
                return;

            base.Update();

            if (_healthBar != null && !Dead)
            {
                // While shown, the bar follows the boss: when facing left its right edge sits at
                // FaceX, otherwise its left edge does, three bar heights above the top. Releasing
                // input over the boss shows it again.
                if (_showHealthBarCounter > 0)
                {
                    _showHealthBarCounter -= _game.Elapsed;
                    if (Facing == Facing.Left)
                        _healthBar.UpdatePosition(new Vector2(FaceX - _healthBar.Size.X, WorldRectangle.Top - _healthBar.Size.Y * 3) + HealthBarOffset);
                    else
                        _healthBar.UpdatePosition(new Vector2(FaceX, WorldRectangle.Top - _healthBar.Size.Y * 3) + HealthBarOffset);
                }
                else if (_inputManager.JustReleased && _worldRectangle.Contains(_inputManager.WorldPosition))
                    ShowHealthBar();
            }
            if (_victoryTimer > 0)
            {
                _victoryTimer--;
                // Alpha follows the timer, so with FadeOnDeath the sprite fades from 250 down to 0
                // over 250 updates.
                if (FadeOnDeath)
                    Alpha = (byte)_victoryTimer;
                if (_victoryTimer == 0)
                {
                    Battlefield.BossDeathFinished(this);
                    _victoryTimer = -1;
                }
            }

            if (Dead)
            {
                // Starts the countdown only once the death state has finished and the timer is
                // still unstarted (0).
                if (_stateComponent.Finished && _victoryTimer == 0)
                    SetVictoryTimer();
                if (StateComponent.CurrentFrame > 80)
                {
                    if (!_finalShake)
                    {
                        if (BlowBack)
                        {
                            // Each team-1 unit is pushed with a force of 1.6 ± 0.3.
                            foreach (BattlepillarComponent unit in Battlefield.Team1Units)
                            {
                                unit.BlowBack(RandomBlow(1.6f, 0.3f));
                            }
                            _soundManager.PlaySound("explosion");
                            _cameraControl.Shake(70f, 0.98f);
                        }
                        _finalShake = true;
                    }
                }
            }
            else
            {
                // Death is detected here rather than in Hurt, so OnDeath runs on the next update
                // after health drops to zero or below.
                if (Health <= 0)
                    OnDeath();
                else
                    UpdateAI();
            }
        }

        public virtual void SetVictoryTimer()
        {
            _victoryTimer = 250;
        }

        /// <summary>
        /// A frame advances at once when the timer is zero, then each time the timer passes
        /// _frameDuration. Speed scales from 34% at SpeedMod 0 to full at SpeedMod 1. For example,
        /// SpeedMod 0.5 gives 0.34 + 0.33 = 0.67 of Elapsed.
        /// </summary>
        public override void UpdateFrameCounter()
        {
            if (_frameTimer == 0)
                IncrementFrame();
            else if (_frameTimer > _frameDuration)
            {
                IncrementFrame();
                _frameTimer -= _frameDuration;
            }
            _frameTimer += (.34f + SpeedMod * .66f) * _game.Elapsed;
        }

        public override void Draw()
        {
            base.Draw();
            // The health bar is hidden while the player-vs-AI letterbox is on.
            if (_healthBar != null && _showHealthBarCounter > 0f)
                if (_playerVsAIState == null || !_playerVsAIState.Letterbox)
                    _healthBar.Draw();
            Drawn = true;
        }

        protected void ShowHealthBar()
        {
            if (_healthBar != null)
            {
                // Positions the bar immediately, so it appears at the boss before the next Update
                // moves it.
                _showHealthBarCounter = 1;
                if (Facing == Facing.Left)
                    _healthBar.UpdatePosition(new Vector2(FaceX - _healthBar.Size.X, WorldRectangle.Top - _healthBar.Size.Y * 3));
                else
                    _healthBar.UpdatePosition(new Vector2(FaceX, WorldRectangle.Top - _healthBar.Size.Y * 3));
            }
        }

        public override void Hurt(float damage, DamageType damageType = DamageType.Normal)
        {
            // Zero or negative damage neither flashes the boss nor changes health.
            if (damage <= 0)
                return;
            _justDamaged = true;
            _hurtCounter = .15f;
            CalculateRenderColor();

            // The floor is set before armor is subtracted. Normal: 100 damage with 80 armor gives
            // max(20, 50) = 50. Blast: 100 becomes 50, the floor is 5, and armor is then
            // subtracted. Poison and poop ignore armor and have no floor.
            float min;
            switch (damageType) {
                case DamageType.Blast:
                    damage *= _blastResist;
                    min = damage / 10;
                    damage -= Armor;
                    break;
                case DamageType.Poison:
                    min = 0;
                    damage *= PoisonResist;
                    break;
                case DamageType.Poop:
                    min = 0;
                    damage *= _poopResist;
                    break;
                default:
                    min = damage / 2;
                    damage -= Armor;
                    break;
            }
            if (damage < min)
                damage = min;

            Health -= damage;
            _healthPercent = Health / MaxHealth;
            

            // Bloodied is set once health falls below half and is never cleared here.
            if (Health < MaxHealth / 2)
                Bloodied = true;

            if (_healthBar != null)
            {
                _showHealthBarCounter = 1;
                _healthBar.UpdatePercent(Health / MaxHealth);
            }
        }

        public override void CalculateRenderGeometry()
        {
            base.CalculateRenderGeometry();
            // Draw order follows the boss's lower edge, so sorting places it by how low it stands
            // on screen.
            DrawOrder = WorldRectangle.Bottom;
        }

        /// <summary>
        /// Uniform value in [value - random, value + random), for example 1.6, 0.3 gives 1.3 to
        /// 1.9.
        /// </summary>
        protected float RandomBlow(float value, float random)
        {
            return (value + (float)(_random.NextDouble() * 2 - 1) * random);
        }

        protected virtual void OnDeath()
        {
            // Counts the kill and switches to the death state, then notifies the battlefield.
            Dead = true;
            Battlefield.BattleStats.Team1Kills++;
            SetAction(BossAction.Dying);
            Battlefield.BossKilled(this);
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent result = _builder.CreateSpriteComponent(sprite, this, false);
            // Nightmare mode tints every part reddish. Textures whose name contains "eye" are
            // shrunk to 70%, centred, and turned half-transparent black. Colour and geometry are
            // recalculated so the changes apply.
            if (Battlefield.SetupConditions.NightmareMode)
            {
                result.Color = result.RenderColor = new Microsoft.Xna.Framework.Color(200, 100, 100);
                if (sprite.Texture.Contains("eye"))
                {
                    result.ScaleX *= 0.7f;
                    result.ScaleY *= 0.7f;
                    result.OriginX = result.OriginY = 0.5f;
                    result.Color = result.RenderColor = new Microsoft.Xna.Framework.Color(0f, 0f, 0f, 0.5f);
                }
                result.CalculateRenderColor();
                result.CalculateRenderGeometry();
            }
            _stateComponent.Children.Add(result);
            RefreshSprite(result);
            return result;
        }
    }
}
