/*
 * A timed or permanent effect attached to one unit. Each Update advances its age and removes the
 * effect from the unit once it is past Duration. Otherwise it sets the unit's fire, poison or slow
 * state for this frame. When an Interval is given, it also applies damage or healing every
 * Interval.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class OngoingEffect
    {
        private OngoingEffectStats _stats;
        private UnitComponent _unit;
        private JalrezaGame _game;
        private float _timeExtant = 0f;
        public float _effectCounter = 0f;
        private bool _permanent = false;

        public OngoingEffect(JalrezaGame game, UnitComponent unit, OngoingEffectStats stats)
        {
            _game = game;
            _unit = unit;

            _stats = stats;

            // A null Duration means the effect never expires on its own.
            if (_stats.Duration == null)
            {
                _permanent = true;
            }
        }

        public void Update()
        {
            _timeExtant += _game.Elapsed;

            // Returning right after removal keeps the expired effect from setting state or ticking
            // once more.
            if (!_permanent && _timeExtant > _stats.Duration)
            {
                _unit.RemoveOngoingEffect(this);
                return;
            }

            switch (_stats.DamageType)
            {
                case DamageType.Fire:
                    _unit.OnFire = true;
                    break;
                case DamageType.Poison:
                    _unit.Poisoned = true;
                    break;
                default:
                    break;
            }

            if (_stats.Type == EffectType.Slow)
            {
                _unit.Slowed = true;

                float slowAmount = _stats.Amount;

                // SlowResist scales the fraction of speed lost: Amount 0.6 with resist 0.5 loses
                // 0.4 × 0.5 = 0.2, leaving a multiplier of 0.8; resist 1 applies Amount unchanged.
                if (_unit.SlowResist != 1f)
                {
                    float lostSpeed = (1f - slowAmount);
                    lostSpeed *= _unit.SlowResist;
                    slowAmount = (1f - lostSpeed);
                }

                _unit.SpeedMod *= slowAmount;
            }

            // Without an Interval the effect only sets state and slow, and never damages or heals.
            if (_stats.Interval == null)
            {
                return;
            }

            // The counter starts at 0, so the first tick happens on the first update that reaches
            // this point.
            if (_effectCounter > 0f)
            {
                _effectCounter -= _game.Elapsed;
            }
            else
            {
                switch (_stats.Type)
                {
                    case EffectType.Damage:
                        _unit.Hurt(_stats.Amount, _stats.DamageType);
                        _effectCounter = (float)_stats.Interval;
                        break;
                    case EffectType.Heal:
                        // At full health the counter is not reset, so healing resumes on the first
                        // update after the unit is hurt.
                        if (_unit.Health < _unit.MaxHealth)
                        {
                            _unit.Heal(_stats.Amount);
                            _effectCounter = (float)_stats.Interval;
                        }
                        break;
                }
            }
        }
    }
}
