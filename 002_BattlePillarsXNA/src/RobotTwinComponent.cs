/*
 * Base class for the paired robot bosses. Each twin links to its partner and to the robot that
 * takes over when the pair is beaten, and both advance left, attacking in turns. In story mode a
 * twin starts idle with AI off; after leaving idle, UpdateAI runs a scripted intro attack, pauses,
 * then enables AI on both twins and releases player control. With AI on, UpdateAI picks Moving,
 * Stopped or Attacking when the animation finishes, moves the boss and calls the subclass Attack.
 * WaitForPartner and _justFired make the twins alternate turns.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using BattlePillars.XNA;

namespace BattlePillars.XNA
{
    public class RobotTwinComponent : BossComponent
    {
        /// <summary>
        /// This robot is passed to Battlefield.StartFinalBoss when the pair is beaten; when it is
        /// null, OnDeath starts nothing.
        /// </summary>
        public RobotBossComponent RobotDad;
        public RobotTwinComponent RobotPartner;
        protected bool _justFired;
        protected ElementState _attackState;
        private bool _shaken;
        protected bool _canAttack = true;
        /// <summary>
        /// This is the horizontal gap to the closest unit above which the twin keeps moving instead
        /// of attacking.
        /// </summary>
        protected float _minAttackRange = new ScreenUnit(450);

        /// <summary>
        /// While this is true, the twin only stops after each animation. It resumes when its
        /// partner fires, dies, falls more than _twinThreshold behind, or this twin is hurt.
        /// </summary>
        public bool WaitForPartner;
        public bool EnableAI;
        /// <summary>
        /// This holds the seconds left in the pause after the scripted intro attack; 0 means the
        /// pause has not started.
        /// </summary>
        private float _launchTimer;

        protected bool _moveY;
        private bool _movedY;
        /// <summary>
        /// When the twin's face is more than this far ahead of its partner's face, it stops
        /// waiting.
        /// </summary>
        protected float _twinThreshold = new ScreenUnit(300);
        /// <summary>
        /// _moveY twins descend until they are this far below the partner's Top.
        /// </summary>
        private float _yOffset = new ScreenUnit(20);

        public RobotTwinComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield)
        {
            NormalHealthBar = true;

            // In story mode the twin waits idle for a scripted rise or fire. Elsewhere it rises
            // straight away with AI on.
            if (_playerVsAIState != null)
            {
                InitialStateName = "idle";
                EnableAI = false;	
            }
            else
            {
                InitialStateName = "rise";
                EnableAI = true;
            }

            FadeOnDeath = true;
            Speed = new ScreenUnit(250);

            Health = MaxHealth = 700;
            SlowResist = 1;
            BlowBack = false;

            HealthBarOffset = new Vector2(0, new ScreenUnit(180));
        }

        public void Rise()
        {
            SetState("rise");
        }

        public void Fire()
        {
            SetState("attack");
        }

        public override void UpdateAI()
        {
            base.UpdateAI();

            // beforeSpawnPoint means still behind the team 2 base face; nearSpawnPoint widens that
            // zone by 200 units so the twin keeps walking until it is clear of its own base.
            bool beforeSpawnPoint = Left > Battlefield.Team2Base.FaceX;
            bool nearSpawnPoint = Left > Battlefield.Team2Base.FaceX - new ScreenUnit(200);
            bool afterDeathPoint = Left <= Battlefield.Team1Base.FaceX;

            // The rise ends in Stopped, and no other decisions are made until it finishes.
            if (IsState("rise"))
            {
                if (_stateComponent.Finished)
                    SetAction(BossAction.Stopped);
            }
            else if (!EnableAI && !IsState("idle"))
            {
                // On the scripted path, the attack state fires the no-target attack. A finished
                // default animation, or any other non-attack state, restarts default.
                if (IsState("attack"))
                    NoTargetAttack();

                if (!IsState("default") || _stateComponent.Finished)
                {
                    if (!IsState("attack"))
                        SetState("default", true);
                }

                // When the intro attack finishes, the twin returns to default and starts a
                // one-second pause.
                if (_launchTimer == 0)
                {
                    if (IsState("attack") && _stateComponent.Finished)
                    {
                        SetState("default", false);
                        _launchTimer = 1;
                    }
                }
                else
                {
                    _launchTimer -= _game.Elapsed;

                    // After the pause and a finished animation, player control and the camera are
                    // released and both twins enable AI and start moving. RobotPartner is
                    // dereferenced here, so it must be assigned by then.
                    if (_stateComponent.Finished && _launchTimer <= 0)
                    {
                        Battlefield.EnableControl();
                        _cameraControl.StopMoveX();

                        if (_playerVsAIState != null)
                        {
                            _playerVsAIState.Letterbox = false;
                            _playerVsAIState.EnableAttack();
                        }

                        EnableAI = true;
                        RobotPartner.EnableAI = true;

                        SetAction(BossAction.Moving);

                        _launchTimer = 0f;
                    }
                }
            }
            else
            {
                if (!IsState("idle"))
                {
                    // Decisions happen while moving, when an animation finishes, or while the twin
                    // is still behind its spawn point.
                    if (CurrentAction == BossAction.Moving || _stateComponent.Finished || beforeSpawnPoint)
                    {
                        if (WaitForPartner)
                        {
                            // partner has been killed or is too far away so we don't need to wait for him anymore
                            if (RobotPartner == null || RobotPartner.Dead || (FaceX - RobotPartner.FaceX) > _twinThreshold)
                            {
                                WaitForPartner = false;
                            }
                            // wait for partner
                            else if (_stateComponent.Finished)
                                SetAction(BossAction.Stopped);
                        }
                        // partner is ready, let's fire and tell him to wait
                        else if (_justFired)
                        {
                            // The twin that just fired stops and hands the turn to its partner
                            // through JustFired.
                            JustFired();
                        }
                        // fire!
                        else if (!WaitForPartner)
                        {
                            _canAttack = true;

                            if (beforeSpawnPoint && CurrentAction != BossAction.Moving)
                            {
                                SetAction(BossAction.Moving);
                            }

                            // Before reaching team 1's base, the twin targets the closest unit;
                            // after reaching it, the twin attacks the base.
                            if (!afterDeathPoint)
                            {
                                Target = Battlefield.ClosestTeam1Unit;

                                if (Target != null)
                                {
                                    RangeFromTarget = Left - Target.Left;

                                    // no target, advance.
                                    if ((Target is BaseCityComponent) || RangeFromTarget > _minAttackRange || nearSpawnPoint)
                                    {
                                        // SetAction is skipped when the twin is already moving,
                                        // presumably so the walking animation is not restarted.
                                        if (CurrentAction != BossAction.Moving)
                                            SetAction(BossAction.Moving);
                                    }
                                    else if ((beforeSpawnPoint == false))
                                    {
                                        SetAction(BossAction.Attacking);
                                    }
                                }
                            }
                            else
                            {
                                Target = Battlefield.Team1Base;
                                SetAction(BossAction.Attacking);	
                            }

                        }
                    }
                }

                if (CurrentAction == BossAction.Moving)
                {
                    // Moving drifts the twin left by 0.2 × Speed × Elapsed per update, and
                    // reaching team 1's base switches it to attacking.
                    float distance = Speed * _game.Elapsed * 0.2f;
                    Left -= distance;

                    if (afterDeathPoint)
                    {
                        SetAction(BossAction.Attacking);
                    }

                    // The camera shakes once per moving cycle from frame 15. A frame below 15
                    // re-arms the shake.
                    if (_stateComponent.CurrentFrame < 15)
                    {
                        _shaken = false;
                    }
                    else if (_shaken == false)
                    {
                        Battlefield.CameraControl.Shake(3, 0.97f);
                        _shaken = true;
                    }

                    // move Y
                    if (_moveY && _movedY == false)
                    {
                        // The twin descends at half its horizontal rate. Once its Top reaches the
                        // partner's Top plus _yOffset, _movedY stops further vertical movement.
                        Top += distance * 0.5f;

                        if (Top >= RobotPartner.Top + _yOffset)
                        {
                            _movedY = true;
                        }
                    }
                }

                // Attack runs on every AI update while attacking, so subclasses must guard their
                // own frame timing and one-shot flags.
                if (IsState("attack") && CurrentAction == BossAction.Attacking)
                {
                    Attack();
                }
            }
        }

        /// <summary>
        /// This is the subclass hook for attacking a target; here it does nothing.
        /// </summary>
        protected virtual void Attack()
        {
        }

        /// <summary>
        /// This is the subclass hook for the scripted intro attack, which has no target; here it
        /// does nothing.
        /// </summary>
        protected virtual void NoTargetAttack()
        {
        }

        /// <summary>
        /// Ends this twin's turn: it starts waiting, its partner stops waiting, and it stops
        /// moving.
        /// </summary>
        protected virtual void JustFired()
        {
            _justFired = false;

            if (RobotPartner != null)
            {
                WaitForPartner = true;
                RobotPartner.WaitForPartner = false;
            }

            SetAction(BossAction.Stopped);
        }

        public override void Hurt(float damage, DamageType damageType = DamageType.Normal)
        {
            base.Hurt(damage, damageType);

            // Damage taken while the target is alive cancels waiting, so a twin under fire acts
            // without waiting for its turn.
            if (Target != null && Target.Dead == false)
                WaitForPartner = false;
        }

        protected override void OnDeath()
        {
            base.OnDeath();

            // last robot to die.
            if (RobotDad != null)
            {
                // my partner is dead
                if (RobotPartner == null || RobotPartner.Dead)
                {
                    if (_playerVsAIState != null)
                    {
                        // In story mode the camera pans to this twin before the handover.
                        Battlefield.CameraControl.MoveX(WorldRectangle.Center.X, 0.1f, true);
                    }

                    Battlefield.StartFinalBoss(RobotDad);
                }
            }
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent s;

            // In nightmare mode, texture names pass through NightmareTextureName to swap the head
            // parts for moon versions.
            if(_nightmare)
                s = _builder.CreateSpriteComponent(sprite, this, NightmareTextureName, false);
            else
                s = _builder.CreateSpriteComponent(sprite, this, false);
			
			// The sprite is added to the state component's children so it is drawn with the
			// current state.
			_stateComponent.Children.Add(s);
			
			RefreshSprite(s);
			
			return s;
        }

        /// <summary>
        /// The four head-part textures map to their "_moon" versions; any other name is returned
        /// unchanged.
        /// </summary>
        public string NightmareTextureName(string texture)
        {
            switch (texture)
            {
                case "boss_robot_eyeleft":
                    texture = "boss_robot_eyeleft_moon";
                    break;
                case "boss_robot_eyeright":
                    texture = "boss_robot_eyeright_moon";
                    break;
                case "boss_robot_jaw":
                    texture = "boss_robot_jaw_moon";
                    break;
                case "boss_robot_head":
                    texture = "boss_robot_head_moon";
                    break;
            }

            return texture;
        }
    }
}
