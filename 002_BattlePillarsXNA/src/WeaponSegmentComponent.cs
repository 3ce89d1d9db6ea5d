using Jalreza.XNA;
using System;
using System.Linq;
namespace BattlePillars.XNA
{
    /// <summary>
    /// Base for segments that recharge, play an attack animation, and deal damage once when that
    /// animation ends; subclasses may replace how the damage is delivered.
    /// </summary>
    public class WeaponSegmentComponent : SegmentComponent
    {
        /// <summary>
        /// Counts down from Stats.RechargeTime, scaled by the pillar's SpeedMod; the weapon can
        /// only re-arm once it reaches zero or below.
        /// </summary>
        protected float _rechargeCounter;
        //Whether or not this segment has recharged and is ready to fire
        protected bool _canAttack;
        //Whether or not this weapon is currently attacking
        protected bool _attacking;
        //The amount of time the weapon attack animation will last
        protected float _attackTime;
        //Time keeper for when this weapon can attack again
        protected float _attackCounter;
        //The state the weapon will use when attacking
        protected Jalreza.Core.ElementState _attackState;
        //The Target of the parent pillar
        protected UnitComponent _target;
        //The Target when this weapon begins the attack animation
        protected UnitComponent _chosenTarget;
        /// <summary>
        /// Stats.Range shortened by how far back this segment sits, e.g. range 300, position 2,
        /// SegmentSize 40 gives 220, so rear segments need a closer target.
        /// </summary>
        private float _adjustedRange;
        public WeaponSegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar, SegmentStats stats, byte position)
            : base(game, battlepillar, stats, position)
        {
            _rechargeCounter = 0;
            _canAttack = false;
            _attackCounter = 0;
            _attacking = false;
            // Position 0 keeps the full Stats.Range; a large enough position makes this negative,
            // and then the weapon fires only when RangeFromTarget is at or below that value.
            _adjustedRange = Stats.Range - this._position * Constants.SegmentSize;
        }

        public override void Setup()
        {
            base.Setup();
            _attackState = GetState("fire");

            //If there's no state called "fire", use the first one
            if (_attackState == null)
            {
                // First() throws if the segment has no states at all, so every weapon segment
                // needs at least one.
                _attackState = _states.First();
            }
            // The attack lasts exactly one pass of the attack animation, e.g. 8 frames at 0.1
            // gives 0.8.
            _attackTime = _attackState.MaxFrame * _frameDuration;
        }

        public override void Update()
        {
            //Get the current target
            _target = _parentBattlepillar.Target;

            //Recharge weapon after attacking
            if (_rechargeCounter > 0)
            {
                // Recharge runs even while attacking, so a RechargeTime shorter than _attackTime
                // still waits for AttackEnd before _canAttack is set again.
                _rechargeCounter -= _game.Elapsed * this._parentBattlepillar.SpeedMod;
            }

            //Allow weapon to attack
            else if (_parentBattlepillar.CanFire && !_attacking)
            {
                _canAttack = true;
            }

            //Fire the weapon at the current target
            if (_canAttack && _target != null && _parentBattlepillar.RangeFromTarget <= _adjustedRange)
            {
                // Begins at most once per recharge, because AttackBegin clears _canAttack and
                // restarts the recharge counter.
                AttackBegin();
            }

            //Attack lasts as long as the attack animation does
            if (_attacking)
            {
                if (_attackCounter > 0)
                {
                    _attackCounter -= _game.Elapsed * this._parentBattlepillar.SpeedMod;
                }
                else
                {
                    // Damage is applied here, at the end of the animation, not when the attack
                    // begins.
                    AttackEnd();
                }
            }

            base.Update();
        }

        public override void Draw()
        {
            base.Draw();
        }

        //What happens when the weapon begins its attack animation
        public virtual void AttackBegin()
        {
            // Remembered so AttackEnd can skip damage if the pillar switched targets during the
            // animation.
            _chosenTarget = _target;
            _attacking = true;
            _canAttack = false;

            //Setup attack timers
            _attackCounter = _attackTime;
            _rechargeCounter = Stats.RechargeTime;

            //Increment the number of weapons attacking
            _parentBattlepillar.WeaponsAttacking++;

            //Begin the weapon animation if there is one
            SetState(_attackState, true);
        }

        //What happens when the weapon stops attacking
        public virtual void AttackEnd()
        {

            _attacking = false;

            //Return the animation to its default position
            SetState("default", false);


            //If the current target has not changed...
            if (_target == _chosenTarget)
            {
                // Multitarget 0 or 1 hits only the single current target.
                if (Stats.Multitarget > 1)
                {
                    int targetCount = 0;
                    var targets = Stats.Team ==
                        _parentBattlepillar.Battlefield.Team1 ?
                        _parentBattlepillar.Battlefield.ClosestTeam2Units :
                        _parentBattlepillar.Battlefield.ClosestTeam1Units;
                    var targetsAttacked = 0;
                    // Repeats the sweep over the closest enemies while the last sweep found
                    // anyone, until Multitarget hits are reached, so one unit can be hit more than
                    // once when there are fewer valid targets than Multitarget. A sweep stops as
                    // soon as Multitarget hits are reached.
                    for (bool firstLoop = true; (firstLoop || targetsAttacked > 0) && targetCount < Stats.Multitarget; firstLoop = false)
                    {
                        targetsAttacked = 0;
                        foreach (var target in targets)
                        {

                            if (_parentBattlepillar.IsValidTarget(target, _adjustedRange))
                            {
                                targetsAttacked++;

                                //Deal damage to target
                                target.Hurt(Stats.Damage, DamageType.Normal);

                                if (Stats.OngoingEffect != null)
                                {
                                    target.AddOngoingEffect(Stats.OngoingEffect);
                                }

                                //Play visual feedback on target
                                if (Stats.HitGraphic != ExplosionType.None)
                                    _parentBattlepillar.Battlefield.ExplosionManager.SpawnExplosion(target.DamagePoint, Stats.HitGraphic, target.DrawOrder + 1);

                                targetCount++;
                                if (targetCount >= Stats.Multitarget)
                                    break;
                            }

                        }
                    }
                }
                else
                {

                    //Deal damage to target
                    _target.Hurt(Stats.Damage, DamageType.Normal);

                    if (Stats.OngoingEffect != null)
                    {
                        _target.AddOngoingEffect(Stats.OngoingEffect);
                    }

                    //Play visual feedback on target
                    if (Stats.HitGraphic != ExplosionType.None)
                        _parentBattlepillar.Battlefield.ExplosionManager.SpawnExplosion(_parentBattlepillar.Target.DamagePoint, Stats.HitGraphic, _target.DrawOrder + 1);


                }
            }
            //Reset target chosen for attack
            _chosenTarget = null;

            //Decrement the number of weapons attacking
            _parentBattlepillar.WeaponsAttacking--;
        }
        protected override void ApplyNewState()
        {
            base.ApplyNewState();
            // The handler is attached again on each state change, so sound events also fire for
            // states applied after Setup.
            _stateComponent.ExternalEventHandler = WeaponSound;
        }
        public void WeaponSound(Jalreza.Core.Event e)
        {
            if (e.Name == "sound")
            {
                var soundName = e.Parameter;
                // Any "gun…" or "chaingun…" sound name is replaced by a random variant: gun1 to
                // gun4, or chaingun1 to chaingun3 (the upper bound of Next is exclusive).
                if (soundName.StartsWith("gun", StringComparison.Ordinal))
                {
                    soundName = "gun" + _random.Next(1, 5);
                }
                else if (soundName.StartsWith("chaingun", StringComparison.Ordinal))
                {
                    soundName = "chaingun" + _random.Next(1, 4);
                }
                _soundManager.PlaySound(soundName, Center);
            }
        }
    }
}
