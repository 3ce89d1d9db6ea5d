/*
 * Provides base behavior for ground units on the battlefield. Each frame, Update advances the
 * health bar timer, then sends a dead unit to UpdateDead, a knocked-back unit to UpdateBlownBack
 * and any other unit to UpdateAlive. UpdateAlive picks the closest enemy as Target, measures
 * RangeFromTarget toward it, and records whether the unit is past the enemy base or behind its
 * own; subclasses use those values for movement and attacks. BlowBack launches the unit on an arc
 * that UpdateBlownBack plays out with gravity and bounces, limited by a cooldown in
 * _blowBackCounter. Hurt and Heal refresh an optional health bar that shows for one second.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class InfantryUnitComponent : UnitComponent
    {
        /// <summary>
        /// Blowback cooldown, counted in _game.Elapsed units; a blowback also ends once half of it
        /// has passed.
        /// </summary>
        protected const float _blowBackTime = 4;
        public int AttackPower;
        protected bool _atEnemyBase;
        protected bool _behindOwnBase;
        
        public float Speed;

        public float MinimumRange;
        public float MaximumRange;
        public UnitComponent Target;
        public float RangeFromTarget;


        protected float _showHealthBarCounter = 0;
        protected ProgressBar _healthBar;


        protected float _blowBackCounter;
        protected Vector2 _blowBackVector;

        public Vector2 BlowBackMomentum;
        public bool BlownBack;
        protected Vector2 _initPosition;

        public bool Defending;
        public bool DisableAttack;

        /// <summary>
        /// Cached screen-unit conversions used by UpdateBlownBack.
        /// </summary>
        public static readonly float SU150 = (float)new ScreenUnit(150);
        public static readonly float SU60 = (float)new ScreenUnit(60);

        protected bool _moveForward;
        public bool AtEnemyBase { get { return _atEnemyBase; } }
        public bool BehindOwnBase { get { return _behindOwnBase; } }

        public InfantryUnitComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield)
            : base(game, team, battlefield)
        {

        }

        public override void Setup()
        {
            base.Setup();

            PressOverColor = Color.White;

            if (Battlefield.DrawHealthBars)
            {
                // Bar width scales with MaxHealth at 15 screen units per 10 health, so MaxHealth
                // 40 gives a 60 by 12 bar; for a battlepillar, CalculateStats has already summed
                // MaxHealth in its constructor.
                _healthBar = new ProgressBar(_game, new Vector2((float)new ScreenUnit(15) * (MaxHealth / 10), (float)new ScreenUnit(12)));
            }
        }

        public override void Update()
        {
            // Disabled units do nothing, including dead pillars that UpdateDead has switched off.
            if (!Enabled) return;

            base.Update();

            if (_healthBar != null)
            {
                // While the counter runs, the bar follows the unit; once it has run out, a click
                // released over the unit shows it again.
                if (_showHealthBarCounter > 0)
                {
                    _showHealthBarCounter -= _game.Elapsed;

                    // The bar sits three bar heights above the unit, ending at FaceX when facing
                    // right and starting there when facing left.
                    if(Facing == Facing.Right)
                        _healthBar.UpdatePosition(new Vector2(FaceX - _healthBar.Size.X, WorldRectangle.Top - _healthBar.Size.Y * 3));
                    else
                        _healthBar.UpdatePosition(new Vector2(FaceX, WorldRectangle.Top - _healthBar.Size.Y * 3));
                }
                else
                {
                    if (_inputManager.JustReleased && _worldRectangle.Contains(_inputManager.WorldPosition))
                    {
                        ShowHealthBar();
                    }
                }
            }

            // Dead units skip all alive and blowback logic.
            if (Dead)
            {
                UpdateDead();
                return;
            }

            // The cooldown keeps counting down both during and after a blowback.
            if (_blowBackCounter > 0) _blowBackCounter -= _game.Elapsed;

            if (BlownBack)
            {
                UpdateBlownBack();
            }
            else
                UpdateAlive();
        }

        /// <summary>
        /// The default removes the unit at once; BattlepillarComponent overrides this with a
        /// segment-by-segment death.
        /// </summary>
        public virtual void UpdateDead()
        {
            Battlefield.RemoveInfantryUnit(this);
        }

        public virtual void UpdateAlive()
        {
            // A unit at zero health is killed, but the rest of this update still runs.
            if (this.Health <= 0) Kill();

            //determine target unit
            if (this.Team == Battlefield.Team1)
            {
                // Team1 targets the closest Team2 unit and measures range as target X minus own X;
                // a dead or disabled target is dropped, and RangeFromTarget then keeps its
                // previous value.
                Target = Battlefield.ClosestTeam2Unit;
                if (Target != null)
                {
                    if (Target.Dead || !Target.Enabled)
                        Target = null;
                    else
                    {
                        RangeFromTarget = Target.FaceX - this.FaceX;
                        // With DieAtBase on, non-base targets count as twice as far, so 80 becomes
                        // 160.
                        if (Battlefield.DieAtBase && !(Target is BaseCityComponent))
                        {
                            RangeFromTarget *= 2;
                        }
                    }
                }
            }
            else
            {
                Target = Battlefield.ClosestTeam1Unit;
                if (Target != null)
                {
                    // For other teams, a defending unit also drops a base as target, and range is
                    // measured as own X minus target X.
                    if (Target.Dead || !Target.Enabled || (Defending && Target is BaseCityComponent))
                        Target = null;
                    else
                    {
                        RangeFromTarget = this.FaceX - Target.FaceX;
                        if (Battlefield.DieAtBase && !(Target is BaseCityComponent))
                        {
                            RangeFromTarget *= 2;
                        }
                    }
                }
            }

            // Both flags are recomputed only when both bases exist.
            if (Battlefield.Team1Base != null && Battlefield.Team2Base != null)
            {
                _atEnemyBase = ((this.Team != Battlefield.Team1 && this.FaceX <= Battlefield.Team1Base.FaceX) || (this.Team == Battlefield.Team1 && this.FaceX >= Battlefield.Team2Base.FaceX));
                _behindOwnBase = ((this.Team != Battlefield.Team1 && this.FaceX > Battlefield.Team2Base.FaceX) || (this.Team == Battlefield.Team1 && this.FaceX < Battlefield.Team1Base.FaceX));
            }

            // Threatened once the range falls below 1.5 × MinimumRange, for example below 150 with
            // a minimum range of 100; nothing here clears it.
            if (RangeFromTarget < MinimumRange * 1.5f)
            {
                Threatened = true;
            }
        }

        /// <summary>
        /// Measures range the same way as UpdateAlive, including the DieAtBase doubling, and
        /// succeeds only when that range is strictly below range. Null, dead or disabled targets
        /// fail, and so does a base for a defending unit.
        /// </summary>
        public virtual bool IsValidTarget(UnitComponent target, float range)
        {
            float unitRange = 0;
            if (target == null || target.Dead || !target.Enabled || (Defending && target is BaseCityComponent)) return false;

            if (this.Team == Battlefield.Team1)
            {
                unitRange = target.FaceX - FaceX;
            }
            else
            {
                unitRange = FaceX - target.FaceX;
            }
            if (Battlefield.DieAtBase && !(target is BaseCityComponent))
            {
                unitRange *= 2;
            }

            if (unitRange < range)
                return true;

            return false;
        }

        public virtual void UpdateBlownBack()
        {
            // Team1 is pushed toward smaller X and other teams toward larger X, while Top
            // decreases as the unit rises.
            if (Team == Battlefield.Team1)
            {
                Left -= (BlowBackMomentum.X * _game.Elapsed);
            }
            else
            {
                Left += (BlowBackMomentum.X * _game.Elapsed);
            }

            Top -= BlowBackMomentum.Y * _game.Elapsed;

            // X momentum decays at 2 × SU60 per unit time, and Y at 50 × SU60, which acts as
            // gravity.
            BlowBackMomentum.X -= SU60 * _game.Elapsed * 2;
            BlowBackMomentum.Y -= SU60 * _game.Elapsed * 50;

            // On reaching launch height, the unit bounces back with 60% of its vertical speed
            // reversed, so a fall at -400 rebounds at 240; a rebound below SU150 stops vertical
            // motion.
            if (Top >= _initPosition.Y)
            {
                Top = _initPosition.Y;
                BlowBackMomentum.Y = (BlowBackMomentum.Y * -0.6f);
                if (BlowBackMomentum.Y < SU150)
                {
                    Top = _initPosition.Y;
                    BlowBackMomentum.Y = 0;
                }

                // On landing, the blowback ends once at most half the cooldown remains or
                // horizontal momentum is under one screen unit.
                if (_blowBackCounter <= _blowBackTime / 2f || BlowBackMomentum.X < (float)new ScreenUnit(1)) BlownBack = false;
            }
        }

        public override void Draw()
        {
            base.Draw();

            if (_healthBar != null && _showHealthBarCounter > 0)
            {
                _healthBar.Draw();
            }
        }

        public override void CalculateRenderGeometry()
        {
            base.CalculateRenderGeometry();

            // Depth sorts by the bottom edge; while blown back, the unit keeps the order it had
            // before launch.
            if (!BlownBack)
                DrawOrder = WorldRectangle.Bottom;
        }

        /// <summary>
        /// Shows the bar for one second, placed as in Update.
        /// </summary>
        protected void ShowHealthBar()
        {
            if (_healthBar != null)
            {
                _showHealthBarCounter = 1f;
                if (Facing == Facing.Right)
                    _healthBar.UpdatePosition(new Vector2(FaceX - _healthBar.Size.X, WorldRectangle.Top - _healthBar.Size.Y * 3));
                else
                    _healthBar.UpdatePosition(new Vector2(FaceX, WorldRectangle.Top - _healthBar.Size.Y * 3f));
            }
        }

        //Returns whether the unit was blown back or not.
        public virtual bool BlowBack(float amount)
        {
            // Possible only after the previous cooldown has run out; a refused blowback returns
            // false and changes nothing.
            if (_blowBackCounter <= 0)
            {
                _blowBackCounter = _blowBackTime;
                // Each attack power point above 3 removes 40 screen units from both components:
                // amount 1 with AttackPower 5 gives 300 − 80 = 220 horizontally and 700 − 80 = 620
                // vertically.
                float blowAmountDueToAttackPower = (AttackPower - 3) * (float)new ScreenUnit(-40);
                _blowBackVector = new Vector2((float)new ScreenUnit(300) * amount + blowAmountDueToAttackPower, (float)new ScreenUnit(700) * amount + blowAmountDueToAttackPower);
                // If either component is negative, the unit still counts as blown back but gets no
                // momentum.
                if (_blowBackVector.X < 0 || _blowBackVector.Y < 0) _blowBackVector = Vector2.Zero;

                BlowBackMomentum = _blowBackVector;
                BlownBack = true;
                // The launch position gives UpdateBlownBack its ground height.
                _initPosition = new Vector2(Left, Top);
                // Target stays cleared until UpdateAlive runs again after the blowback ends.
                Target = null;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Steps by Speed × Elapsed × SpeedMod; against a blown-back infantry target, the step is
        /// capped at that target's backward step, so the unit follows it without closing in faster.
        /// Only Left or Right facing moves the unit.
        /// </summary>
        public virtual void MoveForward()
        {
            float amount = this.Speed * _game.Elapsed;
            amount *= SpeedMod;
            //If this thing is a pillar, it moves as far as the blown back unit moves backward.
            float amountX = amount;
            InfantryUnitComponent u = Target as InfantryUnitComponent;
            if (u != null && u.BlownBack && amount > Math.Abs(u.BlowBackMomentum.X * _game.Elapsed))
            {
                amountX = Math.Abs(u.BlowBackMomentum.X * _game.Elapsed);
            }


            if (this.Facing == Facing.Left)
            {
                this.Left -= amountX;
            }
            else if (this.Facing == Facing.Right)
            {
                this.Left += amountX;
            }
        }


        public override void Hurt(float damage, DamageType damageType = DamageType.Normal)
        {
            // NoHurtMode skips both the damage and the health bar update.
            if (Battlefield.NoHurtMode) return;
            
            base.Hurt(damage, damageType);
            // Zero or negative damage still reaches base.Hurt but does not show the bar.
            if (damage > 0)
            {
                if (_healthBar != null)
                {
                    _showHealthBarCounter = 1f;
                    _healthBar.UpdatePercent(Health / MaxHealth);
                }
            }
        }

        public override void Heal(float amount)
        {
            base.Heal(amount);

            // Healing shows the bar for one second whatever the amount.
            if (_healthBar != null)
            {
                _showHealthBarCounter = 1f;
                _healthBar.UpdatePercent(Health / MaxHealth);
            }
        }
    }
}
