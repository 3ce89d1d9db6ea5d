/*
 * Runs a turret mounted on a base. Each update it targets the nearest enemy unit that is not a
 * base. Once recharged, it starts the fire animation when the target is in range. When the
 * animation time runs out, it damages the target only if that target is still the nearest.
 * Recharge and attack timers are scaled by the parent base's SpeedMod. The gun dies and switches
 * to "disabled" when the parent base dies. BaseCityComponent creates, positions, updates and draws
 * it.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class BaseCityGunComponent : UnitComponent
    {
        #region Protected Properties
        protected float _rechargeTime;
        protected float _rechargeCounter;
        protected bool _canAttack;
        protected bool _attacking;
        protected float _attackTime;
        protected float _attackCounter;

        protected ElementState _attackState;

        protected UnitComponent _target;
        protected UnitComponent _chosenTarget;
        protected float _range;
        protected float _damage;
        protected float _rangeFromTarget;

        protected BaseCityComponent _parentBase;
        protected int _level;
        #endregion Protected Properties

        #region Constructors
        public BaseCityGunComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield, BaseCityComponent parentBase, int level) : base(game, team, battlefield)
        {
            _parentBase = parentBase;
            _rechargeCounter = 0;
            _canAttack = false;

            _attackCounter = 0;
            _attacking = false;
            _level = level;
            // Range grows by two segments per level: level 1 is 9 segments, level 2 is 11 and
            // level 3 is 13.
            _range = (9 + (_level-1) * 2) * Constants.SegmentSize;
            _damage = Constants.GetBaseGunDamage(level);

            _rechargeTime = Constants.GetBaseGunRateOfFire(level);
        }
        #endregion Constructors

        #region Public Methods
        public override void Setup()
        {
            base.Setup();
            _attackState = GetState("fire");

            // Without a "fire" state, the first state serves as the attack animation.
            if(_attackState == null)
                _attackState = _states.First();

            // The attack lasts exactly one play of that animation: frame count times frame
            // duration.
            _attackTime = _attackState.MaxFrame * _frameDuration;
        }

        public override void Update()
        {
            if (!Dead)
            {
                if(Team == Battlefield.Team1)
                {
                    _target = Battlefield.ClosestTeam2Unit;
                    // Distance is measured along this team's facing direction between the two
                    // FaceX values.
                    if (_target != null) _rangeFromTarget = _target.FaceX - this.FaceX;
                }
                else
                {
                    _target = Battlefield.ClosestTeam1Unit;
                    if (_target != null) _rangeFromTarget = this.FaceX - _target.FaceX;
                }

                if (_target is BaseCityComponent) // sanity check for matchups where the base gun maybe matches up against the base of the other team
                    _target = null;

                // A new attack becomes possible only after the recharge has run out and no attack
                // is in progress.
                if (_rechargeCounter > 0)
                {
                    _rechargeCounter -= _game.Elapsed * _parentBase.SpeedMod;
                }
                else if (!_attacking)
                {
                    _canAttack = true;
                }

                if(_canAttack && _target != null && (_rangeFromTarget <= _range))
                {
                    AttackBegin();
                }

                if(_attacking)
                {
                    if(_attackCounter > 0)
                    {
                        _attackCounter -= _game.Elapsed * _parentBase.SpeedMod;
                    }
                    else
                    {
                        AttackEnd();
                    }
                }

                if(_parentBase.Dead)
                {
                    Dead = true;
                    SetState("disabled");
                }
            }
            
            // The base update runs whether or not the gun is dead.
            base.Update();
        }

        public virtual void AttackBegin()
        {
            _chosenTarget = _target;
            _attacking = true;
            _canAttack = false;
            _attackCounter = _attackTime;
            // Recharge starts together with the attack, so the two timers overlap.
            _rechargeCounter = _rechargeTime;

            SetState(_attackState);
        }

        public virtual void AttackEnd()
        {
            _attacking = false;
            SetState("default");

            // Damage lands only if the nearest enemy now is the same unit as when the attack
            // began. Otherwise the shot has no effect.
            if (_target == _chosenTarget)
            {
                _target.Hurt(_damage);
            }

            _chosenTarget = null;
        }
        #endregion Public Methods

        #region Protected Methods
        protected override void ApplyNewState()
        {
            base.ApplyNewState();
            // The sound handler is reattached after every state change.
            _stateComponent.ExternalEventHandler = WeaponSound;
        }

        public void WeaponSound(Event e)
        {
            if(e.Name == "sound")
            {
                string sound = e.Parameter;
                // Any sound name starting with "gun" is replaced by one of gun1 to gun4, because
                // Next's upper bound 5 is exclusive.
                if(sound.StartsWith("gun", StringComparison.Ordinal))
                    sound = "gun" + _random.Next(1, 5);

                _soundManager.PlaySound(sound, Center);
            }
        }
        #endregion Protected Methods
    }
}
