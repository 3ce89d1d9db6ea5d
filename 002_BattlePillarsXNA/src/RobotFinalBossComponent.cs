/*
 * Drives the final robot boss. It rises with a camera pan and music, then advances left toward
 * team 1, mixing flying, beam attacks and roars that blow units back until it dies. Update handles
 * the scripted side: camera, letterbox, control release and a fade to white three seconds after
 * death. Update also pushes back infantry that get past the boss's face. UpdateAI picks the next
 * BossAction when the current animation finishes, then performs that action's movement, beam spawn
 * or roar. The flags _firedBeam, _blewBack and _shaken limit each effect to once per animation
 * cycle. A non-nightmare story win saves progress and opens the credits.
 */
using System;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using BattlePillars.XNA;

namespace BattlePillars.XNA
{
    public class RobotFinalBossComponent : BossComponent
    {
        private ZoneManager _zoneManager;

        private Vector4 _beamBounds;

        protected int _beamFrame = 43;
        protected ElementState _attackState;
        protected bool _firedBeam;
        private bool _shaken;

        /// <summary>
        /// This is the horizontal gap between the boss's Left and the target's Left above which the
        /// boss keeps flying instead of attacking. The roar uses the same distance as its reach.
        /// </summary>
        private float _minAttackRange = new ScreenUnit(700);
        protected bool _canAttack = true;
        private bool _justFired;
        private bool _justBit;
        private bool _blewBack;
        private ZoneStats _zoneStats;
        private bool _finishedZoom;
        private bool _songStarted;
        private SaveGameManager _saveGameManager;

        /// <summary>
        /// _setFade marks that the fade is scheduled, _startedFade that FadeToWhite has run.
        /// _startFadeTime is the UTC moment the fade should begin.
        /// </summary>
        private bool _setFade;
        private bool _startedFade;
        private DateTime _startFadeTime;

        public RobotFinalBossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield)
        {
            ElementFile = "boss_robot3";
            InitialStateName = "rise";
            // Health starts at 1700; Setup raises it to 2400 in nightmare mode.
            MaxHealth = Health = 1700;
            Speed = new ScreenUnit(30);

            _saveGameManager = _game.Services.GetService<SaveGameManager>();

            HealthBarOffset = new Vector2(0, new ScreenUnit(300));
        }

        public override void Setup()
        {
            base.Setup();

            if (_nightmare)
            {
                MaxHealth = Health = 2400;
            }

            _zoneManager = Battlefield.ZoneManager;

            _zoneStats = new ZoneStats()
            {
                Type = ZoneType.FinalBeam,
                ZoneDuration = 1.5f,
                Interval = 0.1333f,
                Amount = 10,
                EffectBehindOnly = false,
                EffectType = EffectType.Damage
            };

            _attackState = GetState("attack");
            // Only the first bounds rectangle of the attack state is used as the beam origin.
            Bounds b = _attackState.Bounds[0];
            _beamBounds = new Vector4((int)b.X, (int)b.Y, (int)b.Width, (int)b.Height);

            if (_nightmare)
            {
                ScaleX = ScaleY = 1.5f;
                // The nightmare offsets move the beam origin to fit the sprite scaled by 1.5.
                _beamBounds.X += new ScreenUnit(46);
                _beamBounds.Y += new ScreenUnit(240);
            }

            CalculateRenderGeometry();

            // The boss starts in the Rising action, which UpdateAI holds until the rise animation
            // finishes.
            SetAction(BossAction.Rising);

            if (_playerVsAIState != null)
            {
                // In story mode (a player-vs-AI state exists), the camera pans to just left of the
                // boss's centre during the rise.
                Battlefield.CameraControl.MoveX(WorldRectangle.Center.X - new ScreenUnit(50), 0.1f, 1.2f);
            }
        }

        public override void Update()
        {
            base.Update();

            if (_playerVsAIState != null)
            {
                // The fade is scheduled once, three seconds after the death animation is seen. The
                // boss is handed to the state as the final cutscene boss at the same time.
                if (_setFade == false && _playerVsAIState.BossDefeated == true && Dead == true && IsState("death"))
                {
                    _startFadeTime = DateTime.UtcNow.AddSeconds(3);
                    _playerVsAIState.FinalCutsceneBoss = this;
                    _setFade = true;
                }

                if (_setFade == true && _startedFade == false && DateTime.UtcNow > _startFadeTime)
                {
                    _playerVsAIState.FadeToWhite();
                    _startedFade = true;
                }

                if (IsState("rise"))
                {
                    // From frame 135 of the rise, the camera pans onto the boss and the boss music
                    // starts. _songStarted keeps SetMusic from being called again on later
                    // updates.
                    if (_finishedZoom == false && _stateComponent.CurrentFrame >= 135)
                    {
                        _cameraControl.MoveX(WorldRectangle.Center.X, 0.03f, 0.5f);

                        if (_songStarted == false)
                        {
                            _soundManager.SetMusic("robotboss", false);
                            _songStarted = true;
                        }
                    }
                }
                else if (Dead == false && _cameraControl.InputEnabled == false && (_stateComponent != null && _stateComponent.Finished))
                {
                    // Once the rise is over, the next animation has finished and input is still
                    // off, the letterbox goes away and player control, attacks and the camera are
                    // released.
                    _playerVsAIState.Letterbox = false;
                    _playerVsAIState.EnableControl();
                    _cameraControl.StopMoveX();
                    _playerVsAIState.EnableAttack();
                }
            }

            // blowback location
            if (!IsState("rise") && Battlefield.ClosestTeam1Unit.FaceX > FaceX - new ScreenUnit(2))
            {
                // Every living infantry unit whose face is within 2 units of the boss's face, or
                // past it, is pushed back with strength 1.1 ± 0.3. For example, NextDouble 0.75
                // gives 0.5 × 0.3 = 0.15, for a push of 1.25.
                foreach (InfantryUnitComponent unit in Battlefield.Team1Units)
                {
                    if (!unit.Dead && unit.FaceX > FaceX - new ScreenUnit(2))
                    {
                        unit.BlowBack(1.1f + ((((float)(_random.NextDouble() * 2 - 1)) * 0.3f)));
                    }
                }
            }
        }

        public override void UpdateAI()
        {
            base.UpdateAI();

            // beforeSpawnPoint holds while Left is still right of team 2's base face.
            // nearSpawnPoint holds up to 200 units past it. afterDeathPoint holds once Left
            // reaches team 1's base face.
            bool beforeSpawnPoint = Left > Battlefield.Team2Base.FaceX;
            bool nearSpawnPoint = Left > Battlefield.Team2Base.FaceX - new ScreenUnit(200);
            bool afterDeathPoint = Left <= Battlefield.Team1Base.FaceX;

            // small hurt routine
            if (Health / MaxHealth < _hurtShowPoint && CurrentAction != BossAction.Dying)
            {
                SetAction(BossAction.Hit);
                _hurtShowPoint -= 0.25f;
            }
            else if (_stateComponent.Finished || beforeSpawnPoint)
            {
                if (_justFired || _justBit)
                {
                    SetAction(BossAction.Stopped);
                    _justFired = false;
                    _justBit = false;
                    _blewBack = false;
                }
                else
                {
                    // CAN ATTACK
                    _canAttack = true;
                    // Clearing _firedBeam lets the next attack animation spawn its one beam.
                    _firedBeam = false;

                    if (CurrentAction == BossAction.Rising)
                    {
                        if (_stateComponent.Finished)
                            SetAction(BossAction.Flying);
                    }
                    else
                    {
                        // MOVE
                        if (beforeSpawnPoint)
                            SetAction(BossAction.Flying);

                        if (!afterDeathPoint)
                        {
                            Target = Battlefield.ClosestTeam1Unit;

                            if (Target != null)
                            {
                                RangeFromTarget = Left - Target.Left;

                                // no target, advance.
                                if (Target is BaseCityComponent || RangeFromTarget > _minAttackRange || nearSpawnPoint == true)
                                {
                                    SetAction(BossAction.Flying);
                                }
                                // attack
                                else if (beforeSpawnPoint == false)
                                {
                                    // Random.Next(1, 6) returns 1 to 5. Attacking is therefore
                                    // chosen four times in five and Roar once in five.
                                    switch (_random.Next(1, 6))
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                            SetAction(BossAction.Attacking);
                                            break;
                                        case 5:
                                            SetAction(BossAction.Roar);
                                            break;
                                    }

                                }
                            }
                        }
                        else
                        {
                            // Once past team 1's base face, the boss attacks the base directly.
                            Target = Battlefield.Team1Base;
                            SetAction(BossAction.Attacking);
                        }
                    }
                }
            }

            if (CurrentAction == BossAction.Flying)
            {
                // slow down if pushing in
                if (_stateComponent.CurrentFrame < 20)
                {
                    float distance = Speed * _game.Elapsed;

                    if (beforeSpawnPoint)
                    {
                        // do big push.
                        distance *= 50;
                    }

                    Left -= distance;
                }
                else
                {
                    float distance = Speed * _game.Elapsed * 0.2f;
                    Left -= distance;
                }

                if (afterDeathPoint)
                {
                    SetAction(BossAction.Attacking);
                }

                // The camera shakes once per flying cycle, from frame 15 on. A frame below 15,
                // meaning the animation restarted, re-arms the shake.
                if (_stateComponent.CurrentFrame < 15)
                {
                    _shaken = false;
                }
                else if (_shaken == false)
                {
                    Battlefield.CameraControl.Shake(2, 0.98f);
                    _shaken = true;
                }
            }
            else if (!IsState("rise"))
            {
                // Every action except rise and flying still drifts the boss left at 0.4 of Speed.
                float distance = Speed * _game.Elapsed * 0.4f;
                Left -= distance;
            }

            // The beam spawns once per attack cycle, after _beamFrame in the wrapped frame count,
            // and only while the "attack" state is the one actually shown.
            if (CurrentAction == BossAction.Attacking && _stateComponent.CurrentFrame % _stateComponent.MaxFrame > _beamFrame &&
                _firedBeam == false && CurrentState.Name.ToLower() == "attack")
            {
                // The zone is centred on the beam rectangle and drawn just behind the boss.
                _zoneManager.SpawnZone(new Vector2(Left + _beamBounds.X + _beamBounds.Z / 2,
                                 Top + _beamBounds.Y + _beamBounds.W / 2),
                                 _zoneStats, Team, DrawOrder - 1, false);
                _firedBeam = true;
            }

            // From frame 31 of the roar, every infantry unit whose face is within _minAttackRange
            // to the left of the boss is blown back, once per roar.
            if (CurrentAction == BossAction.Roar && _stateComponent.CurrentFrame > 30 && _blewBack == false)
            {
                foreach (InfantryUnitComponent unit in Battlefield.Team1Units)
                {
                    if (unit.FaceX > Left - _minAttackRange)
                    {
                        unit.BlowBack(RandomBlow(1.3f, 0.3f));
                    }
                }
                _blewBack = true;
            }
        }

        public override void SetVictoryTimer()
        {
            // A story-mode win outside nightmare records the duration, winner and loser and the
            // currency analytics. It then reports the defeated level, saves, and switches to the
            // credits. In every other case the base victory timer runs.
            if (_playerVsAIState != null && _nightmare == false)
            {
                _playerVsAIState.BattleStats.CalculateBattleDuration(DateTime.UtcNow);

                _playerVsAIState.BattleStats.Winner = _playerVsAIState.Team1;
                _playerVsAIState.BattleStats.Loser = _playerVsAIState.Team2;
                _playerVsAIState.CollectedCurrencyAnalytics();

                _saveGameManager.OnLevelDefeated(_playerVsAIState.BattleStats,
                                                 _playerVsAIState.SetupConditions.Level, 0);

                _saveGameManager.Save();

                _game.SwitchGameState(new CreditsGameState(_game as BattlepillarsGame, _playerVsAIState.BattleStats), true);
            }
            else
            {
                base.SetVictoryTimer();
            }
        }

        public override void UpdateFrameCounter()
        {
            // While the boss is alive, frames advance through the base counter.
            if (!Dead)
            {
                base.UpdateFrameCounter();
                return;
            }

            // After death, a zero timer advances a frame at once. Later, one frame is consumed per
            // _frameDuration and the remainder carries over.
            if (_frameTimer == 0f)
                IncrementFrame();
            else if (_frameTimer > _frameDuration)
            {
                IncrementFrame();
                _frameTimer -= _frameDuration;
            }

            // Dead animation speed is 0.8 × (0.34 + 0.66 × SpeedMod) of elapsed time. SpeedMod 1
            // gives 0.8 and SpeedMod 0 gives about 0.27.
            _frameTimer += _game.Elapsed * (0.34f + SpeedMod * 0.66f) * 0.8f;
        }

        public override SpriteComponent CreateSprite(Jalreza.Core.Sprite sprite)
        {
            SpriteComponent s;

            // In nightmare mode, texture names pass through NightmareTextureName so the head parts
            // use their moon variants.
            if (_nightmare)
                s = _builder.CreateSpriteComponent(sprite, this, NightmareTextureName, false);
            else
                s = _builder.CreateSpriteComponent(sprite, this, false);

            // The sprite is added to the state component's children so it is drawn and animated
            // with the current state.
            _stateComponent.Children.Add(s);

            RefreshSprite(s);

            return s;
        }

        public string NightmareTextureName(string texture)
        {
            // The four head-part textures map to their "_moon" versions; any other name is
            // returned unchanged.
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
