/*
 * A head segment bites the pillar's target and can wear a hat. Each Update counts the recharge
 * down at the pillar's speed and starts a bite when the target is within bite range. It plays the
 * attack state for its full length and only then applies bite damage, keeping the pillar's
 * WeaponsAttacking count raised meanwhile. Setup creates the hat when HatType is set,
 * RefreshSprite attaches it to the current head sprite, and the hat is updated and drawn alongside
 * the segment.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class HeadSegmentComponent : SegmentComponent
    {
        public Hat HatType;
        protected float _rechargeCounter;
        protected bool _canAttack;
        protected bool _attacking;
        protected float _attackTime;
        protected float _attackCounter;
        protected ElementState _attackState;
        float _biteRange = new ScreenUnit(4f);
        private HatComponent _hat;
        public HeadSegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar, SegmentStats segmentStats, byte position)
            : base(game, battlepillar, segmentStats, position)
        {
            _rechargeCounter = 0f;
            _canAttack = false;
            _attackCounter = 0f;
            _attacking = false;
        }
        #region Setup
        public override void Setup()
        {
            base.Setup();
            _attackState = GetState("attack");
            // Attack length equals the attack animation's length; for example, 6 frames of 0.1
            // each give 0.6.
            _attackTime = _attackState.MaxFrame * _frameDuration;
            // HatType must be set before Setup runs; setting it afterwards creates no hat.
            if (HatType != Hat.None)
            {
                _hat = new HatComponent(_game, HatType);
                _hat.ParentElement = this;
                _hat.Setup();
            }
        }
        #endregion
        #region Update
        public override void Update()
        {
            // Recharge is scaled by SpeedMod but the attack countdown below is not. Because the
            // recharge restarts when a bite begins, it also covers the attack animation.
            if (_rechargeCounter > 0)
            {
                _rechargeCounter -= _game.Elapsed * _parentBattlepillar.SpeedMod;
            }
            else if (!_parentBattlepillar.Dead)
            {
                // _canAttack starts false, so the first Update with an empty recharge arms the
                // head.
                if (!_attacking) _canAttack = true;
            }

            if (_canAttack && _parentBattlepillar.Target != null)
            {
                if (_parentBattlepillar.RangeFromTarget <= _biteRange)
                {
                    _canAttack = false;
                    _attacking = true;
                    _attackCounter = _attackTime;
                    _rechargeCounter = Stats.RechargeTime;
                    _parentBattlepillar.WeaponsAttacking += 1;
                    SetState(_attackState);
                }
            }

            if (_attacking)
            {
                if (_attackCounter > 0)
                {
                    _attackCounter -= _game.Elapsed;
                }
                else
                {
                    _attacking = false;
                    SetState("default");
                    // Damage lands when the animation ends. If the target is gone by then, the
                    // bite does nothing, but WeaponsAttacking is still decremented so the count
                    // stays balanced.
                    if (_parentBattlepillar.Target != null)
                    {
                        _parentBattlepillar.Target.Hurt(_parentBattlepillar.BiteDamage, DamageType.Normal);
                    }
                    _parentBattlepillar.WeaponsAttacking -= 1;
                }
            }
            base.Update();
            // The hat is updated after the segment and drawn before the segment's front layer.
            if (_hat != null)_hat.Update();
        }
        #endregion
        #region Draw
        public override void DrawFront()
        {
            if (_hat != null) _hat.Draw();
            base.DrawFront();
        }
        #endregion
        #region States
        public override void SetState(string stateName, bool forceRestart = false, short? startFrame = null)
        {
            if (CurrentState != null)
            {
                // The death state is final: every later state request is ignored.
                if (CurrentState.Name == "death")
                    return;

                // A hit that ends while the pillar is moving resumes the move animation rather
                // than idling.
                if (CurrentState.Name == "hit" && stateName == "default" &&
                    _parentBattlepillar.CurrentAction == PillarAction.Moving)
                    stateName = "move";
            }
            base.SetState(stateName, forceRestart, startFrame);
        }
        #endregion
        public override void RefreshSprite(SpriteComponent spriteComponent)
        {
            base.RefreshSprite(spriteComponent);
            if (_hat != null)
            {
                // Team sprites bind the hat normally, and sprites whose file name contains "dev"
                // bind it with the dev shift. Any other sprite leaves the hat's head unchanged.
                if (spriteComponent.Type == "teamsprite")
                {
                    _hat.SetHead(spriteComponent, false);
                }
                else if (spriteComponent.Image.SpriteTile.File.Contains("dev"))
                {
                    _hat.SetHead(spriteComponent, true);
                }
            }
        }
    }
}
