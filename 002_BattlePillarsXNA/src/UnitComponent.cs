/*
 * Base for battlefield units, holding health, armor, resistances, facing and status tint. Each
 * Update drops the effects that expired during the last frame, clears the status flags and speed
 * modifier, and lets each OngoingEffect set them again. It then applies the team's turtle slowdown
 * and minimum speed, and recolours when a status changes or the damage flash ends. Hurt reduces
 * health by damage type, Heal restores it up to the maximum, and Kill notifies the battlefield
 * once.
 */
using Jalreza.XNA;
using Jalreza.Core;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class UnitComponent:ElementComponent
    {
        public int ID;
        public bool Dead;
        public BattlefieldGameState Battlefield;

        private List<OngoingEffect> _ongoingEffects;
        /// <summary>
        /// Effects removed during their own Update are queued here and taken out at the next
        /// Update. Removing them from _ongoingEffects while it is being enumerated would throw.
        /// </summary>
        private List<OngoingEffect> _expiredEffects;
        protected Facing _facing;
        public float FaceX;
        public float ButtX;

        public bool KilledByMessage;

        public Team Team;

        public float MaxHealth;
        public float Health;
        public float Armor;

        public virtual Facing Facing
        {
            get { return _facing; }
            // Only a real change touches the flip state and invalidates geometry. Left means
            // flipped, read together with AltFlip.
            set
            {
                if (value != _facing)
                {
                    _facing = value;
                    _flippedHorizontalSet = true;
                    _flippedHorizontal = _facing == Facing.Left;
                    RenderGeometryInvalid = true;
                }
            }
        }

        public virtual float RandomX
        {
            get
            {
                // In multiplayer the centre is returned instead of a random point. Otherwise
                // Random.Next excludes Width, so X falls in [X, X+Width).
                if (Battlefield.SetupConditions.GameMode == GameMode.Multiplayer)
                {
                    return Center.X;
                }
                return (WorldRectangle.X + _random.Next(0, WorldRectangle.Width));
            }
        }
        public virtual float RandomY
        {
            get
            {
                if (Battlefield.SetupConditions.GameMode == GameMode.Multiplayer)
                {
                    return Center.Y;
                }
                return (WorldRectangle.Y + _random.Next(0, WorldRectangle.Height));
            }
        }

        /// <summary>
        /// Damage effects appear on the bottom edge and heal effects on the top edge, each at
        /// RandomX.
        /// </summary>
        public virtual Vector2 DamagePoint
        {
            get
            {
                return new Vector2(RandomX, WorldRectangle.Bottom);
            }
        }
        public virtual Vector2 HealPoint
        {
            get
            {
                return new Vector2(RandomX, WorldRectangle.Top);
            }
        }

        protected bool _justDamaged;
        public bool JustDamaged
        {
            get { return _justDamaged; }
        }

        protected float _hurtCounter;

        protected Microsoft.Xna.Framework.Color _damageColor = new Microsoft.Xna.Framework.Color(255, 196, 196);
        protected Microsoft.Xna.Framework.Color _posionColor = new Microsoft.Xna.Framework.Color(128, 255, 128);
        protected Microsoft.Xna.Framework.Color _fireColor = new Microsoft.Xna.Framework.Color(150, 120, 120);
        protected Microsoft.Xna.Framework.Color _slowColor = new Microsoft.Xna.Framework.Color(255, 200, 64);

        public bool OnFire;
        private bool _lastOnFire;
        public float ArmorResist = 1f;

        public bool Poisoned;
        private bool _lastPoisoned;
        public float PoisonResist = 1f;

        public bool Slowed;
        private bool _lastSlowed;
        public float SlowResist = 1f;
        public float SpeedMod = 1f;

        protected float _healthPercent;

        public bool Bloodied;

        public bool Threatened = false;

        public UnitComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game)
        {
            HardCull = true;
            Team = team;
            Battlefield = battlefield;

            //Flip left = normal for units
            AltFlip = true;

            _ongoingEffects = new List<OngoingEffect>();
            _expiredEffects = new List<OngoingEffect>();
        }

        public override void Update()
        {
            base.Update();

            foreach (OngoingEffect effect in _expiredEffects)
            {
                _ongoingEffects.Remove(effect);
            }
            _expiredEffects.Clear();

            // Flags are reset each frame, so a status lasts only while some effect sets it again
            // during effect.Update.
            Poisoned = false;
            Slowed = false;
            OnFire = false;
            SpeedMod = 1.0f;
            foreach (OngoingEffect effect in _ongoingEffects)
            {
                effect.Update();
            }

            // The slowdown compounds: n turtles multiply SpeedMod by TurtleEffect n times, on top
            // of any effect slowdown.
            if (Team == Battlefield.Team1)
            {
                if (Battlefield.Team1Turtled > 0)
                {
                    for (int i = 0; i < Battlefield.Team1Turtled; i++)
                    {
                        SpeedMod *= Constants.TurtleEffect;
                    }
                }
            }
            else
            {
                if (Battlefield.Team2Turtled > 0)
                {
                    for (int i = 0; i < Battlefield.Team2Turtled; i++)
                    {
                        SpeedMod *= Constants.TurtleEffect;
                    }
                }
            }

            if (SpeedMod < Constants.MinimumSpeedMod)
            {
                SpeedMod = Constants.MinimumSpeedMod;
            }

            // The colour is recomputed only when a status flag flips, not every frame.
            if (_lastPoisoned != Poisoned || _lastSlowed != Slowed || _lastOnFire != OnFire)
            {
                CalculateRenderColor();
            }
            _lastOnFire = OnFire;
            _lastPoisoned = Poisoned;
            _lastSlowed = Slowed;

            // The damage tint lasts until _hurtCounter, set to 0.15 by Hurt, runs out. The colour
            // is then recomputed without it.
            if (_justDamaged)
            {
                if (_hurtCounter > 0)
                {
                    _hurtCounter -= _game.Elapsed;
                    return;
                }
                _justDamaged = false;
                CalculateRenderColor();
            }
        }

        public override void Setup()
        {
            // Team1 faces right and the other team faces left. Facing is set before base.Setup.
            if (Team == Battlefield.Team1)
            {
                Facing = Facing.Right;
            }
            else
            {
                Facing = Facing.Left;
            }

            base.Setup();
        }

        public override void CalculateRenderGeometry()
        {
            base.CalculateRenderGeometry();
            // FaceX is the leading edge in the facing direction and ButtX is the trailing edge.
            if (_facing == Facing.Left)
            {
                FaceX = _worldRectangle.X;
                ButtX = _worldRectangle.Right;
            }
            else
            {
                FaceX = _worldRectangle.Right;
                ButtX = _worldRectangle.X;
            }
        }

        public override void CalculateRenderColor()
        {
            RenderColorInvalid = false;

            // Tint priority is poison, then fire, then slow, then damage flash, then the base
            // colour. Only one tint shows at a time.
            if (Poisoned)
            {
                RenderColor = _posionColor;
            }
            else if (OnFire)
            {
                RenderColor = _fireColor;
            }
            else if (Slowed)
            {
                RenderColor = _slowColor;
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
                // The parent's colour is applied on top, and children are refreshed so that their
                // tint follows.
                ColorUtil.ApplyParentColor(ref RenderColor, ref ParentElement.RenderColor);
            }

            if (_stateComponent != null)
            {
                _stateComponent.RefreshChildrenColor();
            }
        }

        public virtual void AddOngoingEffect(OngoingEffectStats effectStats)
        {
            OngoingEffect effect = new OngoingEffect(_game, this, effectStats);
            _ongoingEffects.Add(effect);
        }

        public virtual void RemoveOngoingEffect(OngoingEffect effect)
        {
            _expiredEffects.Add(effect);
        }

        public virtual void Hurt(float damage, DamageType damageType = DamageType.Normal)
        {
            // Zero or negative damage, or no-hurt mode, returns before the flash, so nothing
            // changes.
            if (damage <= 0 || Battlefield.NoHurtMode)
            {
                return;
            }

            _justDamaged = true;
            _hurtCounter = 0.15f;
            CalculateRenderColor();

            float minimum = 0;
            bool resist = true;
            // Example with 10 damage and 8 armor: Normal gives max(10-8, 5) = 5, Blast gives
            // max(2, 1) = 2, Poison gives 10*PoisonResist, and Mandatory or DeathRay gives the
            // full 10. ArmorResist then scales Normal and Blast only.
            switch (damageType)
            {
                case (DamageType.Mandatory):
                    {
                        resist = false;
                        break;
                    }
                case (DamageType.Blast):
                    {
                        minimum = damage / 10;
                        damage -= Armor;
                        break;
                    }
                case (DamageType.DeathRay):
                    {
                        resist = false;
                        break;
                    }
                case (DamageType.Poison):
                    {
                        minimum = 0;
                        damage *= PoisonResist;
                        resist = false;
                        break;
                    }
                default:
                    {
                        minimum = damage / 2;
                        damage -= Armor;
                        break;
                    }
            }
            if (damage < minimum)
            {
                damage = minimum;
            }
            if (resist)
            {
                damage *= ArmorResist;
            }
            // Health can fall below zero. Hurt itself never sets Dead or calls Kill, and never
            // clears Bloodied.
            Health -= damage;
            _healthPercent = Health / MaxHealth;

            if (Health < (MaxHealth / 2))
            {
                Bloodied = true;
            }
        }

        public virtual void Heal(float amount)
        {
            // At full health nothing happens, including no heal explosion.
            if (Health >= MaxHealth)
            {
                return;
            }

            Battlefield.ExplosionManager.SpawnExplosion(HealPoint, ExplosionType.Heal, DrawOrder);
            Health += amount;
            if (Health > MaxHealth)
            {
                Health = MaxHealth;
            }
            _healthPercent = Health / MaxHealth;

            // Bloodied is cleared only here, once health is back to half or more.
            if (Health >= (MaxHealth / 2))
            {
                Bloodied = false;
            }
        }

        public virtual void Kill()
        {
            // OnUnitKilled fires only on the first call, so repeated kills do not notify the
            // battlefield twice.
            if (!Dead)
            {
                Battlefield.OnUnitKilled(this);
            }
            Dead = true;
        }
    }
}
