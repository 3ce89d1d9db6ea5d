/*
 * Runs a boss that walks toward smaller Left and, on each AI decision, keeps walking, fires a beam
 * zone or launches two missiles at its target. When its death animation finishes, it spawns tube
 * scenery and a pair of twin bosses. Setup turns the attack, missile and death state bounds into
 * offsets from Left and Top, scaling them when _nightmare is set, and the action code adds Left
 * and Top back to get world points. The flags _fired1, _fired2, _firedBeam and _canAttack let each
 * volley fire once per animation loop and are cleared when a new decision is taken. Metamorph
 * replaces the boss with a Robot3 boss.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class RobotBossComponent : BossComponent
    {
        /// <summary>
        /// A target farther ahead than this keeps the boss walking instead of attacking.
        /// </summary>
        private float _minAttackRange = new ScreenUnit(450);
        private bool _shaken;
        private ProjectileManager _projectileManager;
        private Vector4 _missile1Bounds;
        private Vector4 _missile2Bounds;
        private ZoneManager _zoneManager;
        private Vector4 _beamBounds;
        protected ElementState _attackState;
        protected ElementState _missileState;
        protected bool _fired1;

        /// <summary>
        /// Frame of the missile loop from which the first missile may fire; the second missile uses
        /// _launchFrame2, and the beam fires after _beamFrame.
        /// </summary>
        protected int _launchFrame1 = 21;

        protected bool _fired2;

        protected int _launchFrame2 = 26;

        protected bool _firedBeam;

        protected bool _canAttack = true;

        protected int _beamFrame = 23;
        private Vector2 _shootOffset1;
        private Vector2 _shootOffset2;
        /// <summary>
        /// After a missile volley, the next decision sets Stopped once instead of choosing a new
        /// action.
        /// </summary>
        private bool _justFired;
        private bool _justBit;
        private ProjectileStats _projectileStats;
        private ZoneStats _zoneStats;
        public ElementComponent Tubes;
        /// <summary>
        /// Makes the death spawn in Update run only once.
        /// </summary>
        private bool _spawnedForm2;
        private Vector4 _beamBotBounds;
        private Vector4 _missleBotBounds;
        private Vector4 _finalBounds;
        private Rectangle _tubeBounds;

        public RobotBossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield)
        {
            ElementFile = "boss_robot";
            MaxHealth = Health = 1400f;
            Speed = new ScreenUnit(40);
        }

        public override void Setup()
        {
            base.Setup();
            // Runs after base.Setup and overrides the constructor's 1400 health.
            if (_nightmare) { MaxHealth = Health = 2800; }

            _projectileManager = Battlefield.ProjectileManager;
            _zoneManager = Battlefield.ZoneManager;
            _projectileManager = Battlefield.ProjectileManager;
            _zoneManager = Battlefield.ZoneManager;

            // Each missile deals 70 damage on hit and carries a grenade-type explosion of radius
            // 200 screen units that deals 40 blast damage.
            _projectileStats = new ProjectileStats
            {
                Team = Team,
                Time = 0.9f,
                Type = ProjectileType.Boss_Missile,
                Damage = 70,
                Arc = new ScreenUnit(80),
                ExplosionStats = new ExplosionStats
                {
                    Team = Team,
                    Type = ExplosionType.Grenade,
                    Radius = new ScreenUnit(200),
                    Damage = 40,
                    DamageType = DamageType.Blast
                }
            };

            // An Interval of 1/7.5 is about 0.133 s, so the 1.5 s beam spans about 11 intervals.
            _zoneStats = new ZoneStats
            {
                Type = ZoneType.Beam,
                ZoneDuration = 1.5f,
                Interval = 1f / 7.5f,
                Amount = 5,
                EffectBehindOnly = false,
                EffectType = EffectType.Damage
            };

            #region State Connections

            _attackState = GetState("attack");
            // Bound order matters: the beam comes from attack bound 0, the first missile from
            // missile bound 1 and the second missile from missile bound 0.
            Bounds bounds = _attackState.Bounds[0];
            _beamBounds = new Vector4(bounds.X, bounds.Y, bounds.Width, bounds.Height);

            _missileState = GetState("missile");
            bounds = _missileState.Bounds[1];
            _missile1Bounds = new Vector4(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            bounds = _missileState.Bounds[0];
            _missile2Bounds = new Vector4(bounds.X, bounds.Y, bounds.Width, bounds.Height);

            ElementState deathState = GetState("death");
            // Find returns null when no bound has the given name, so the death state must define
            // robot2beam, robot2missle, robot3 and robottubes; the values are truncated to whole
            // units.
            Bounds deathBeamBounds = deathState.Bounds.Find(b => b.Name == "robot2beam");
            _beamBotBounds = new Vector4((int)deathBeamBounds.X, (int)deathBeamBounds.Y, (int)deathBeamBounds.Width, (int)deathBeamBounds.Height);
            Bounds deathMissleBounds = deathState.Bounds.Find(b => b.Name == "robot2missle");
            _missleBotBounds = new Vector4((int)deathMissleBounds.X, (int)deathMissleBounds.Y, (int)deathMissleBounds.Width, (int)deathMissleBounds.Height);
            Bounds finalBounds = deathState.Bounds.Find(b => b.Name == "robot3");
            _finalBounds = new Vector4((int)finalBounds.X, (int)finalBounds.Y, (int)finalBounds.Width, (int)finalBounds.Height);
            Bounds tubes = deathState.Bounds.Find(b => b.Name == "robottubes");
            _tubeBounds = new Rectangle((int)tubes.X, (int)tubes.Y, (int)tubes.Width, (int)tubes.Height);

            if (_nightmare)
            {
                // The 1.5 scale is applied to the X and Y offsets only, so a missile offset X of
                // 100 becomes 150 while widths and heights stay unscaled; the beam offset is
                // shifted by fixed amounts instead.
                ScaleX = ScaleY = 1.5f;
                Top -= new ScreenUnit(60f);

                _beamBounds.X += new ScreenUnit(46);
                _beamBounds.Y -= new ScreenUnit(40);
                _missile1Bounds.X *= ScaleX;
                _missile1Bounds.Y *= ScaleY;
                _missile2Bounds.X *= ScaleX;
                _missile2Bounds.Y *= ScaleY;
                _beamBotBounds.X = (int)(_beamBotBounds.X * ScaleX);
                _beamBotBounds.Y = (int)(_beamBotBounds.Y * ScaleY);
                _missleBotBounds.X = (int)(_missleBotBounds.X * ScaleX);
                _missleBotBounds.Y = (int)(_missleBotBounds.Y * ScaleY);
                _finalBounds.X = (int)(_finalBounds.X * ScaleX);
                _finalBounds.Y = (int)(_finalBounds.Y * ScaleY);
                _tubeBounds.X = (int)(_tubeBounds.X * ScaleX);
                _tubeBounds.Y = (int)(_tubeBounds.Y * ScaleY);
            }
            #endregion

            // Recomputed after the nightmare scale and Top change.
            CalculateRenderGeometry();
        }

        public override void Update()
        {
            base.Update();

            if (IsState("death") && StateComponent.Finished && !_spawnedForm2)
            {
                // World spawn points for the two twins, taken from the death state's bounds.
                Vector2 beam = new Vector2(Left + _beamBotBounds.X, Top + _beamBotBounds.Y);
                Vector2 missles = new Vector2(Left + _missleBotBounds.X, Top + _missleBotBounds.Y);

                Tubes = new ElementComponent(_game as BattlepillarsGame)
                {
                    Left = (Left + _tubeBounds.X),
                    Top = (Top + _tubeBounds.Y),
                    ElementFile = "boss_robottubes"
                };
                Tubes.Setup();

                Battlefield.Lanes.Add(Tubes);

                // The scale is set after Setup, and CalculateRenderGeometry runs before DrawOrder
                // is read, so WorldRectangle.Bottom reflects the scaled tubes.
                Tubes.ScaleX = Tubes.ScaleY = ScaleX;
                Tubes.CalculateRenderGeometry();
                Tubes.DrawOrder = Tubes.WorldRectangle.Bottom;

                Battlefield.SpawnRoboTwins(Team, beam, missles, this);

                _spawnedForm2 = true;
            }
        }

        public override void UpdateAI()
        {
            base.UpdateAI();

            // atTeamBase holds until the boss passes the team 2 base face; atTeam1Watch becomes
            // true once it reaches the team 1 base face.
            bool atTeamBase = Left > Battlefield.Team2Base.FaceX;
            bool atTeam1Watch = Left <= Battlefield.Team1Base.FaceX;

            // Each crossing of the hurt threshold plays Hit once and lowers the threshold by 0.25:
            // with a threshold of 0.75, dropping from 1400 to 1000 health (0.71) plays Hit and
            // moves it to 0.5. A Hit skips the decision for that tick, but the action code below
            // still runs.
            if ((Health / MaxHealth) < _hurtShowPoint && CurrentAction != BossAction.Dying)
            {
                SetAction(BossAction.Hit);
                _hurtShowPoint -= 0.25f;
            }
            else
            {
                // A decision is taken when the animation has finished, while the boss is still
                // behind the team 2 base, or on every tick while moving.
                if (StateComponent.Finished || atTeamBase || CurrentAction == BossAction.Moving)
                {
                    if (CurrentAction != BossAction.Dying)
                    {
                        if (_justFired || _justBit)
                        {
                            SetAction(BossAction.Stopped);
                            _justFired = false; _justBit = false;
                        }
                        else
                        {
                            // Clearing these lets the next missile or beam loop fire again.
                            _canAttack = true;
                            _fired1 = _fired2 = _firedBeam = false;

                            if (atTeamBase && CurrentAction != BossAction.Moving)
                            {
                                SetAction(BossAction.Moving);
                            }

                            if (!atTeam1Watch)
                            {
                                Target = Battlefield.ClosestTeam1Unit;

                                if (Target != null)
                                {
                                    // Positive when the target lies left of the boss: a boss Left
                                    // of 900 and a target Left of 500 give 400, which is compared
                                    // with _minAttackRange.
                                    RangeFromTarget = Left - Target.Left;

                                    // A base city target is walked toward rather than attacked
                                    // from range.
                                    if (Target is BaseCityComponent || RangeFromTarget > _minAttackRange)
                                    {
                                        if (CurrentAction != BossAction.Moving)
                                        {
                                            SetAction(BossAction.Moving);
                                        }
                                    }
                                    else if (!atTeamBase)
                                    {
                                        // Next(1, 11) returns 1 to 10, so the beam is chosen 4
                                        // times in 10 and missiles 6 times in 10.
                                        switch (_random.Next(1, 11))
                                        {
                                            case 1:
                                            case 2:
                                            case 3:
                                            case 4:
                                                SetAction(BossAction.Attacking);
                                                break;

                                            case 5:
                                            case 6:
                                            case 7:
                                            case 8:
                                            case 9:
                                            case 10:
                                                SetAction(BossAction.Missiles);
                                                break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // At the team 1 base face, the boss targets the base and uses the
                                // beam attack.
                                Target = Battlefield.Team1Base;
                                SetAction(BossAction.Attacking);
                            }
                        }
                    }
                }
            }

            #region Actions
            // Moving is the entrance walk: it moves at full speed for the first 20 frames, then at a
            // fifth of that speed, and at 50x while still behind the team 2 base face.
            if (CurrentAction == BossAction.Moving)
            {
                if (StateComponent.CurrentFrame < 20)
                {
                    float amount = Speed * _game.Elapsed;

                    if (atTeamBase) { amount = amount * 50f; }

                    Left -= amount;
                }
                else
                {
                    float amount = (Speed * _game.Elapsed) * .2f;
                    Left -= amount;
                }

                // Reaching the team 1 base face ends the walk and switches to the beam attack.
                if (atTeam1Watch)
                {
                    SetAction(BossAction.Attacking);
                }

                // _shaken resets while the frame is below 15, so the camera shakes once each time
                // the walk animation passes frame 15.
                if (StateComponent.CurrentFrame < 15) { _shaken = false; }
                else
                {
                    if (!_shaken)
                    {
                        Battlefield.CameraControl.Shake(3f, .97f);
                        _shaken = true;
                    }
                }
            }

            // The action and the displayed state must both be missile before anything fires.
            if (CurrentAction == BossAction.Missiles && CurrentState.Name == "missile")
            {
                // Each launch point is the horizontal middle (X + Z/2) of its bound at the bound's
                // top edge, in world space.
                _shootOffset1 = new Vector2(Left + _missile1Bounds.X + _missile1Bounds.Z * .5f, Top + _missile1Bounds.Y);
                _shootOffset2 = new Vector2(Left + _missile2Bounds.X + _missile2Bounds.Z * .5f, Top + _missile2Bounds.Y);

                // The frame is taken modulo MaxFrame to get the position in the loop: with a
                // MaxFrame of 30, frame 51 gives 21 and the first missile fires.
                if ((StateComponent.CurrentFrame % StateComponent.MaxFrame) >= _launchFrame1)
                {
                    if (_canAttack && !_fired1)
                    {
                        _projectileManager.SpawnProjectile
                        (
                            _shootOffset1,
                            new Vector2(Target.WorldRectangle.Center.X + (_shootOffset1.Y - _shootOffset2.Y), (float)Target.WorldRectangle.Center.Y),
                            Target,
                            _projectileStats,
                            false, ScaleX, ScaleY
                        );

                        // Only the first missile sets _justFired; the second clears _canAttack,
                        // which ends the volley until the next decision.
                        _fired1 = true;
                        _justFired = true;
                    }
                }

                if ((StateComponent.CurrentFrame % StateComponent.MaxFrame) >= _launchFrame2)
                {
                    if (_canAttack && !_fired2)
                    {
                        _projectileManager.SpawnProjectile
                        (
                            _shootOffset2,
                            new Vector2(Target.WorldRectangle.Center.X - (_shootOffset1.Y - _shootOffset2.Y), Target.WorldRectangle.Top),
                            Target,
                            _projectileStats,
                            false, ScaleX, ScaleY
                        );

                        _fired2 = true;
                        _canAttack = false;
                    }
                }
            }

            if (CurrentAction == BossAction.Attacking)
            {
                // The comparison is strictly greater-than, so the beam starts after frame 23 of
                // the loop, once per attack loop, and only when the state name is attack in any
                // letter case.
                if ((StateComponent.CurrentFrame % StateComponent.MaxFrame) > _beamFrame)
                {
                    if (!_firedBeam && CurrentState.Name.ToLower() == "attack")
                    {
                        // The zone is centred on the beam bound and given a draw order one below
                        // the boss's.
                        _zoneManager.SpawnZone(new Vector2(Left + _beamBounds.X + _beamBounds.Z / 2, Top + _beamBounds.Y + _beamBounds.W / 2), _zoneStats, Team, DrawOrder - 1, false);
                        _firedBeam = true;
                    }
                }
            }
            #endregion
        }

        public void Metamorph()
        {
            // The tubes are removed first; the Robot3 boss is placed at the final offset from this
            // boss's current position, this boss is then removed, and the boss health is redrawn
            // when a player-versus-AI state exists.
            Battlefield.Lanes.Remove(Tubes);
            Vector2 final = new Vector2(Left + _finalBounds.X, Top + _finalBounds.Y);
            Battlefield.AddBoss(BossType.Robot3, final);
            Battlefield.RemoveBoss(this);

            if (_playerVsAIState != null)
            {
                _playerVsAIState.DrawBossHealth(true);
            }
        }

        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent component;

            if (_nightmare)
            {
                // Nightmare sprites look up their textures through NightmareTextureName.
                component = _builder.CreateSpriteComponent(sprite, this, NightmareTextureName);
            }
            else
            {
                component = _builder.CreateSpriteComponent(sprite, this);
            }

            _stateComponent.Children.Add(component);

            RefreshSprite(component);

            return component;
        }

        public string NightmareTextureName(string texture)
        {
            // Four robot textures map to their _moon variants; any other name is returned
            // unchanged.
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
