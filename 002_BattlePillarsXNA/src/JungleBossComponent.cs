/*
 * Controls a boss that walks toward the first team's base and chooses between a bite, toxic honey
 * and a rain of spikes. UpdateAI runs every frame and works in three steps. It first spawns spikes
 * for any rain in progress. It then either plays a hit reaction or decides the next action.
 * Finally it carries out the current action, keyed to animation frames. Ranged attacks wait in
 * _nextAction while the boss walks into range, and the SetAction override clears that queue. The
 * _just flags let each attack land once and force a Stopped pause afterward.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework;
using Android.OS;

namespace BattlePillars.XNA
{
    public class JungleBossComponent : BossComponent
    {
        #region protected variable

        /// <summary>
        /// The bite deals damage on frames after this one, once per bite.
        /// </summary>
        protected int _biteFrame = 19;

        /// <summary>
        /// Honey fires when the frame within the animation loop reaches this value.
        /// </summary>
        protected int _honeyFireFrame = 38;

        protected ElementState _honeyState;

        /// <summary>
        /// A queued honey attack starts when RangeFromTarget is at or below this value.
        /// </summary>
        private float _honeyRange = new ScreenUnit(350);

        /// <summary>
        /// A queued bite starts when RangeFromTarget is at or below this value.
        /// </summary>
        private float _biteRange = new ScreenUnit(200);

        #endregion

        #region private variable

        int _biteDamage = 50;

        /// <summary>
        /// Limits the camera shake to once per walk cycle. It is reset while the frame is below 15.
        /// </summary>
        bool _shaken = false;
        ProjectileManager _projectileManager;
        Bounds _honeyBounds;
        Vector2 _shootOffset;
        /// <summary>
        /// These three flags are set when an attack lands. The next decision consumes them and
        /// inserts a Stopped pause.
        /// </summary>
        bool _justSpiked = false;
        bool _justHoneyed = false;
        bool _justBit = false;
        ProjectileStats _honeyStats;
        ProjectileStats _spikeStats;
        /// <summary>
        /// Each rain lowers the health threshold for the next rain by 1/16 of max health per
        /// increment. It is incremented when the attack is chosen and again when RainSpikes starts,
        /// so after one full rain the threshold is 14/16.
        /// </summary>
        int _spikeRainsTotal = 0;
        /// <summary>
        /// Seconds left in the current rain: 30 × 0.2 = 6.
        /// </summary>
        float _spikeRainCounter = 0;
        float _spikeInterval = 0.2f;
        float _spikeCounter = 0;
        int _minSpikeX;
        int _maxSpikeX;
        int _spikeWidth;
        int _spikeY;
        /// <summary>
        /// Horizontal gap between spike targets. _spikesInWidth is the number of columns before the
        /// targets wrap back to _minSpikeX.
        /// </summary>
        int _spikeSpacing = (int)new ScreenUnit(100);
        int _totalSpikes = 30;
        int _currentSpike;
        int _spikesInWidth;
        int _honeyY;
        /// <summary>
        /// A ranged attack waiting for the boss to reach range. Null means a new decision is due.
        /// </summary>
        BossAction? _nextAction = null;
        /// <summary>
        /// Makes honey the first attack once the target comes within honey range.
        /// </summary>
        bool _firstHoneyShot = false;

        #endregion

        public JungleBossComponent (BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield)
		{
            ElementFile = "boss_jungle";
            PoisonResist = 0.75f;
            Speed = new ScreenUnit(75);
            MaxHealth = Health = 1800;
		}
        public override void Setup()
        {
            base.Setup();
            _projectileManager = Battlefield.ProjectileManager;
            _honeyStats = new ProjectileStats
            {
                Team = Team,
                Time = 0.5f,
                Type = ProjectileType.ToxicHoney,
                Damage = 10,
                Arc = new ScreenUnit(70),
                ZoneStats = new ZoneStats
                {
                    Type = ZoneType.ToxicHoney,
                    EffectType = EffectType.Damage,
                    DamageType = DamageType.ToxicHoney,
                    Amount = 3,
                    ZoneDuration = 6,
                    Interval = 0.25f,
                    EffectBehindOnly = false,
                    RandomFlip = true,
                    OngoingEffectStats = new OngoingEffectStats()
                    {
                        Type = EffectType.Slow,
                        Duration = 0.26f,
                        Amount = 0.5f
                    }
                }
            };
            _honeyState = GetState("honey");
            // If the honey state defines no bounds, a small fixed box near the sprite's origin is
            // used as the muzzle.
            _honeyBounds = _honeyState.Bounds.FirstOrDefault();
            if (_honeyBounds == null)
            {
                _honeyBounds = new Bounds()
                {
                    X = 2,
                    Y = 2,
                    Width = 10,
                    Height = 10
                };
            }
            // Spikes land from the first team's base face up to just ahead of the boss. Honey
            // lands at mid-lane height; with a lane top of 100 and a bottom of 300, _honeyY is
            // 200.
            _minSpikeX = (int)Battlefield.Team1Base.FaceX;
            _spikeY = Battlefield.Lanes.Bottom;
            _honeyY = (int)(Battlefield.Lanes.Top + (_spikeY - Battlefield.Lanes.Top) / 2f);

            // Spikes are spawned at height 0 and fall onto their targets. They hit any target and
            // add poison over time.
            _spikeStats = new ProjectileStats
            {
                Team = Team,
                Type = ProjectileType.Boss_Spikes,
                Time = 2,
                Damage = 20,
                AnyTarget = true,
                OngoingEffect = new OngoingEffectStats
                {
                    Type = EffectType.Damage,
                    DamageType = DamageType.Poison,
                    Interval = 0.25f,
                    Duration = 5,
                    Amount = 1
                }
            };
            CalculateRenderGeometry();
        }
        public override void UpdateAI()
        {
            base.UpdateAI();
            // beforeSpawnPoint means the boss is still entering from beyond the second team's
            // base. nearSpawnPoint adds 200 units of margin. afterDeathPoint means the boss has
            // reached the first team's base.
            bool beforeSpawnPoint = Left > Battlefield.Team2Base.FaceX;
            bool nearSpawnPoint = Left > Battlefield.Team2Base.FaceX - new ScreenUnit(200);
            bool afterDeathPoint = Left <= Battlefield.Team1Base.FaceX;
            if (_spikeRainCounter > 0)
            {
                _spikeRainCounter -= _game.Elapsed;
                if (_spikeCounter > 0)
                {
                    _spikeCounter -= _game.Elapsed;
                }
                else
                {
                    // Targets cycle across the columns. With 4 columns, spikes 0 to 3 step right
                    // by one spacing each, and spike 4 wraps back to _minSpikeX.
                    var spikeTarget = new Vector2(_minSpikeX + _spikeSpacing * (_currentSpike % _spikesInWidth), _spikeY);
                    _projectileManager.SpawnProjectile(new Vector2(spikeTarget.X, 0), spikeTarget, null, _spikeStats);
                    _spikeCounter = _spikeInterval;
                    _currentSpike++;
                    if (_currentSpike == 5)
                    {
                        _soundManager.PlaySound("birdwhistle");
                    }
                }
            }
            // Each time the health ratio falls below _hurtShowPoint, the hit reaction interrupts
            // any queued attack and the point drops by 0.25.
            if (CurrentAction != BossAction.Dying && Health / MaxHealth < _hurtShowPoint)
            {
                SetAction(BossAction.Hit);
                _nextAction = null;
                _hurtShowPoint -= 0.25f;
            }
            else
            {
                Target = Battlefield.ClosestTeam1Unit;
                if (afterDeathPoint)
                {
                    Target = Battlefield.Team1Base;
                }
                if (Target != null)
                {
                    // Only updated when there is a target; otherwise the last value remains.
                    RangeFromTarget = FaceX - Target.FaceX;
                }
                if (_nextAction.HasValue)
                {
                    switch (_nextAction)
                    {
                        case BossAction.Biting:
                            if (RangeFromTarget <= _biteRange)
                            {
                                SetAction(BossAction.Biting);
                            }
                            else if (StateComponent.Finished || CurrentAction != BossAction.Stopped)
                            {
                                SetAction(BossAction.Moving);
                            }
                            break;

                        case BossAction.Honey:
                            if (RangeFromTarget <= _honeyRange)
                            {
                                SetAction(BossAction.Honey);
                            }
                            else if (StateComponent.Finished || CurrentAction != BossAction.Stopped)
                            {
                                SetAction(BossAction.Moving);
                            }
                            break;
                    }
                }
                else if (StateComponent.Finished || CurrentAction == BossAction.Stopped || beforeSpawnPoint)
                {
                    if (_justHoneyed || _justBit || _justSpiked)
                    {
                        SetAction(BossAction.Stopped);
                        _justHoneyed = false;
                        _justBit = false;
                        _justSpiked = false;
                    }
                    else
                    {
                        if (beforeSpawnPoint && CurrentAction != BossAction.Moving)
                        {
                            SetAction(BossAction.Moving);
                        }
                        if (!afterDeathPoint)
                        {
                            if (nearSpawnPoint)
                            {
                                if (CurrentAction != BossAction.Stopped)
                                {
                                    SetAction(BossAction.Moving);
                                }
                            }
                            else if (!_firstHoneyShot && RangeFromTarget <= _honeyRange)
                            {
                                _firstHoneyShot = true;
                                _nextAction = BossAction.Honey;
                            }
                            else
                            {
                                // With 1800 max health and no rains yet, the threshold is 1800, so
                                // the first decision with more than one team-1 unit already
                                // triggers a rain. After one full rain the count is 2 and the
                                // threshold is 1575.
                                var threshold = (MaxHealth * (16 - _spikeRainsTotal) / 16);
                                bool spikeRain = Health <= threshold;
                                if (spikeRain && Battlefield.Team1Units.Count > 1)
                                {
                                    _spikeRainsTotal++;
                                    SetAction(BossAction.Attacking);
                                }
                                else if (_random.NextDouble() < 0.5)
                                {
                                    _nextAction = BossAction.Biting;
                                }
                                else
                                {
                                    _nextAction = BossAction.Honey;
                                }
                            }
                        }
                        else
                        {
                            // At the base, the boss bites it directly.
                            Target = Battlefield.Team1Base;
                            SetAction(BossAction.Biting);
                        }
                    }
                }
            }
            switch (CurrentAction)
            {
                case BossAction.Moving:
                    // The boss moves only during the first 20 frames of the walk animation. While
                    // entering it moves 50 times faster.
                    if (StateComponent.CurrentFrame < 20)
                    {
                        var value = Speed * _game.Elapsed;
                        if (beforeSpawnPoint)
                            value *= 50;
                        Left -= value;
                    }
                    if (afterDeathPoint)
                    {
                        SetAction(BossAction.Biting);
                    }
                    if (StateComponent.CurrentFrame < 15)
                    {
                        _shaken = false;
                    }
                    else if (!_shaken)
                    {
                        // Shakes once, when the walk animation reaches frame 15.
                        Battlefield.CameraControl.Shake(3, 0.97f);
                        _shaken = true;
                    }
                    break;

                case BossAction.Biting:
                    if (CurrentState.Name == "bite" && StateComponent.CurrentFrame > _biteFrame && !_justBit && Target != null)
                    {
                        Target.Hurt(_biteDamage, DamageType.Normal);
                        _justBit = true;
                    }
                    break;

                case BossAction.Honey:
                    // The muzzle is the centre of the honey bounds, measured from the boss's
                    // top-left corner. The honey aims at the target's x position at mid-lane
                    // height.
                    _shootOffset = new Vector2(Left + _honeyBounds.X + _honeyBounds.Width * 0.5f, Top + _honeyBounds.Y + _honeyBounds.Height * 0.5f);
                    if (StateComponent.CurrentFrame % StateComponent.MaxFrame >= _honeyFireFrame && !_justHoneyed && Target != null)
                    {
                        _projectileManager.SpawnProjectile(_shootOffset, new Vector2(Target.Center.X, _honeyY), Target, _honeyStats);
                        _justHoneyed = true;
                    }
                    break;

                case BossAction.Attacking:
                    // A rain starts at frame 30 of the attack animation, and only when no rain is
                    // already running.
                    if (CurrentState.Name == "attack" && StateComponent.CurrentFrame % StateComponent.MaxFrame >= 30 && _spikeRainCounter <= 0)
                    {
                        RainSpikes();
                    }
                    break;
            }
        }

        public override void SetAction(BossAction action)
        {
            base.SetAction(action);
            // Starting the queued action clears the queue. Other actions, such as Moving, leave it
            // in place.
            if (_nextAction.HasValue && _nextAction.Value == action)
            {
                _nextAction = null;
            }
        }

        public void RainSpikes()
        {
            _justSpiked = true;
            _spikeRainsTotal++;
            _currentSpike = 0;
            _spikeCounter = _spikeInterval;

            // With _minSpikeX 100, FaceX 680 and a spacing of 100, the maximum is 700 and the
            // width 600, which gives 7 columns. The first spike falls after one interval.
            _maxSpikeX = (int)(FaceX + new ScreenUnit(20));
            _spikeWidth = _maxSpikeX - _minSpikeX;
            _spikesInWidth = _spikeWidth / _spikeSpacing + 1;
            _spikeRainCounter = _totalSpikes * _spikeInterval;
        }
    }
}
