/*
 * An area on the battlefield that periodically applies its effect to enemy units, bases and bosses
 * that overlap it. Spawn configures it from ZoneStats and registers it in the battlefield's Lanes.
 * Update runs a hit check every Interval and fades out and removes the zone after FadeAndRemove.
 * It also fades the zone over the last unit of ZoneDuration and then removes it. ResolveHit turns
 * each overlap into damage, an explosion, knockback or an ongoing effect. Recycle disables the
 * zone and takes it out of Lanes, the same two steps the explosion case performs inline.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class ZoneComponent : RecyclableElementComponent
    {
        protected BattlefieldGameState _battlefield;
        protected PlayerVsAIGameState _playerVsAI;
        protected EndlessGameState _endless;

        protected Team _team;

        protected ZoneStats _stats;

        protected OngoingEffectStats _ongoingEffectStats;
        protected float _timeExtant = 0f;
        public float _effectCounter = 0.0f;
        public bool Recycling;
        protected float _fadeCounter = 0.0f;

        public float TimeExtant
        {
            get { return _timeExtant; }
        }

        public ZoneComponent(JalrezaGame game, BattlefieldGameState battleField)
            : base(game)
        {
            _battlefield = battleField;
            // These casts return null when the battlefield is a different kind of game state.
            _playerVsAI = _battlefield as PlayerVsAIGameState;
            _endless = _battlefield as EndlessGameState;
        }

        public override void Update()
        {
            base.Update();

            // Spawn sets the counter to Interval, so the first hit check comes one interval after
            // spawning and repeats every Interval after that.
            if (_effectCounter > 0f)
            {
                _effectCounter -= _game.Elapsed;
            }
            else
            {
                CheckForHit();
                _effectCounter = _stats.Interval;
            }

            _timeExtant += _game.Elapsed;

            // After FadeAndRemove, alpha drops by 255 × elapsed per update for one unit of elapsed
            // time, and then the zone is recycled.
            if (Recycling)
            {
                if (_fadeCounter > 0f)
                {
                    _fadeCounter -= _game.Elapsed;

                    if (Alpha > 0)
                    {
                        Alpha -= (byte)(255f * _game.Elapsed); 
                    }
                }
                else
                {
                    Recycle();
                }
            }

            if (_stats.ZoneDuration != null || _timeExtant > 1200)
            {
                // With ZoneDuration 5, alpha starts falling after age 4 and the zone is recycled
                // once its age passes 5; a null ZoneDuration makes these comparisons false, so
                // nothing expires here.
                if (_timeExtant > _stats.ZoneDuration - 1 && _stats.ZoneDuration != null && Alpha > 0)
                {
                    Alpha -= (byte)(255f * _game.Elapsed); 
                }
                
                if (_timeExtant > _stats.ZoneDuration)
                {
                    Recycle();
                    
                }
            }
        }

        /// <summary>
        /// Team1 zones test Team2 infantry, Team2's base and every boss; Team2 zones test Team1
        /// infantry and Team1's base only.
        /// </summary>
        public void CheckForHit()
        {
            if (_team == _battlefield.Team1)
            {
                foreach (InfantryUnitComponent unit in _battlefield.Team2Units)
                {
                    // With EffectBehindOnly set, only units whose draw order is lower than the
                    // zone's are affected.
                    if (!_stats.EffectBehindOnly || unit.DrawOrder < DrawOrder)
                    {
                        if (WorldRectangle.Intersects(unit.WorldRectangle))
                        {
                            ResolveHit(unit);
                        }
                    }
                }

                if (WorldRectangle.Intersects(_battlefield.Team2Base.WorldRectangle))
                {
                    ResolveHit(_battlefield.Team2Base);
                }

                foreach (BossComponent boss in _battlefield.Bosses)
                {
                    if (WorldRectangle.Intersects(boss.WorldRectangle))
                    {
                        ResolveHit(boss);
                    }
                }
            }
            else
            {
                foreach (InfantryUnitComponent unit in _battlefield.Team1Units)
                {
                    if (!_stats.EffectBehindOnly || unit.DrawOrder < DrawOrder)
                    {
                        if (WorldRectangle.Intersects(unit.WorldRectangle))
                        {
                            ResolveHit(unit);
                        }
                    }
                }

                if (WorldRectangle.Intersects(_battlefield.Team1Base.WorldRectangle))
                {
                    ResolveHit(_battlefield.Team1Base);
                }
            }
        }

        public void ResolveHit(UnitComponent unit)
        {
            // An AsOngoingEffect zone gives the unit its short-lived effect and skips both the
            // switch and any ongoing effect from the stats.
            if (_stats.AsOngoingEffect)
            {
                unit.AddOngoingEffect (_ongoingEffectStats);
                return;
            }

            switch (_stats.EffectType)
            {
                case EffectType.Damage:
                    unit.Hurt(_stats.Amount, _stats.DamageType);
                    break;
                case EffectType.Explode:
                    if (_stats.ExplosionStats != null && Enabled)
                    {
                        _battlefield.ExplosionManager.SpawnExplosion(new Vector2(Center.X, _worldRectangle.Bottom), _stats.ExplosionStats, DrawOrder + 1);
                        // Explode disables and removes the zone on the first hit, so later targets
                        // in the same check find it disabled and trigger nothing more.
                        Enabled = false;
                        _battlefield.Lanes.Remove(this);
                    }
                    break;
                case EffectType.Blow:
                    InfantryUnitComponent iu = unit as InfantryUnitComponent;

                    if (iu != null)
                    {
                        // Knockback applies only to infantry; bases and bosses are not blown back.
                        iu.BlowBack(_stats.Amount);
                    }
                    break;
                default:
                    break;
            }

            // For other zones, the stats' ongoing effect is added on every hit, on top of the
            // immediate effect.
            if (_ongoingEffectStats != null)
            {
                unit.AddOngoingEffect(_ongoingEffectStats);
            }
        }

        public void FadeAndRemove()
        {
            // Update counts this second down and then recycles the zone.
            _fadeCounter = 1f;
            Recycling = true;
        }

        public void Recycle()
        {
            Enabled = false;
            _battlefield.Lanes.Remove(this);
        }

        public virtual void Spawn(Vector2 position, ZoneStats stats, Team team, int drawOrder = 0, bool flip = false)
        {
            Alpha = 255;
            _stats = stats;
            _prestige = stats.Prestige;
            _team = team;
            DrawOrder = drawOrder;

            Recycling = false;
            _fadeCounter = 0f;

            if (_stats.RandomFlip)
            {
                // Next(0, 2) returns 0 or 1, so each orientation has even odds.
                if (_random.Next(0, 2) == 0)
                {
                    FlippedHorizontal = true;
                }
                else
                {
                    FlippedHorizontal = false;
                }
            }
            else
            {
                FlippedHorizontal = flip;
            }

            if (_stats.AsOngoingEffect)
            {
                _ongoingEffectStats = new OngoingEffectStats();
                _ongoingEffectStats.Type = _stats.EffectType;
                _ongoingEffectStats.Amount = stats.Amount;
                // The generated effect lasts just over one Interval and has no ticks, so a unit
                // inside the zone gets it again at each check and loses it soon after leaving;
                // with Interval 0.5 it lasts 0.51.
                _ongoingEffectStats.Duration = _stats.Interval + .01f;
                _ongoingEffectStats.Interval = null;
            }
            else if (_stats.OngoingEffectStats != null)
            {
                _ongoingEffectStats = _stats.OngoingEffectStats;
            }
            else
            {
                _ongoingEffectStats = null;
            }

            _prestige = stats.Prestige;
            base.Spawn(position);
            // Both timers restart for the new life, so a reused zone waits a full Interval before
            // its first hit.
            _effectCounter = _stats.Interval;
            _timeExtant = 0f;

            // Recycle and the explosion case undo this registration in Lanes.
            _battlefield.Lanes.Add(this);
        }
    }
}
