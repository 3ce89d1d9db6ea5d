/*
 * Implements a projectile that explodes on impact. The blast damages enemy units and the enemy
 * base inside a radius. When the ball belongs to the team other than Team1, surviving Team1 units
 * are also knocked back. Part-way through the explosion animation it scatters five zones around
 * the impact point, and once the animation ends it disables itself. The exploding and _fire flags
 * carry this sequence across Update calls, and Spawn clears both.
 */
using System;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Microsoft.Xna.Framework.Input;

namespace BattlePillars.XNA
{
    public class MagmaBallComponent : ProjectileComponent
    {
        /// <summary>
        /// Set only by OnHit when stats exist; while true, further hit checks are skipped and
        /// Update drives the explosion.
        /// </summary>
        public bool exploding = false;
        /// <summary>
        /// Ensures the zones are spawned a single time per explosion.
        /// </summary>
        private bool _fire = false;
        /// <summary>
        /// Largest random offset of a zone from the impact point: ±150 horizontally and ±50
        /// vertically.
        /// </summary>
        private Vector2 _randomMax = new Vector2(150, 50);

        public MagmaBallComponent(JalrezaGame game, BattlefieldGameState battleField, ProjectileType projectileType)
            : base(game, battleField, projectileType)
        {
        }

        public override void CheckForHit()
        {
            // Without this guard, an exploding ball could register a second hit and run OnHit
            // again.
            if (!exploding)
            {
                base.CheckForHit();
            }
        }

        public override void OnHit()
        {
            SetState("explode");

            // With no stats, only the animation state changes; exploding stays false, so Update
            // neither disables the ball nor spawns zones.
            if (_stats != null)
            {
                exploding = true;

                if (_stats.ExplosionStats != null)
                {
                    float blastRadius = _stats.ExplosionStats.Radius;
                    float blastDamage = _stats.ExplosionStats.Damage;
                    DamageType blastDamageType = _stats.ExplosionStats.DamageType;

                    // A Team1 ball hurts Team2 units and base; any other team's ball hurts
                    // Team1's, and only in that branch are survivors knocked back.
                    if (_team == _battlefield.Team1)
                    {
                        foreach (InfantryUnitComponent unit in _battlefield.Team2Units)
                        {
                            if (InBlastRadius(unit, blastRadius))
                            {
                                unit.Hurt(blastDamage, blastDamageType);
                            }
                        }

                        if (InBlastRadius(_battlefield.Team2Base, blastRadius))
                        {
                            _battlefield.Team2Base.Hurt(blastDamage, blastDamageType);
                        }
                    }
                    else
                    {
                        foreach (InfantryUnitComponent unit in _battlefield.Team1Units)
                        {
                            if (InBlastRadius(unit, blastRadius))
                            {
                                unit.Hurt(blastDamage, blastDamageType);
                                
                                // Knockback applies only to units still alive after the damage,
                                // with a random strength between 0.7 and 1.0.
                                if (unit.Health > 0)
                                {
                                    unit.BlowBack(0.7f + 0.3f * (float)_random.NextDouble());
                                }
                            }
                        }

                        if (InBlastRadius(_battlefield.Team1Base, blastRadius))
                        {
                            _battlefield.Team1Base.Hurt(blastDamage, blastDamageType);
                        }
                    }
                }
            }
        }

        public override void Update()
        {
            if (exploding)
            {
                // The ball turns itself off once the "explode" animation has played through.
                if (_stateComponent != null && _stateComponent.Finished && CurrentState.Name == "explode")
                {
                    this.Enabled = false;
                }

                // Zones appear only after the sixth animation frame (index above 5) and only if
                // the stats define zone stats.
                if (!_fire && _stats.ZoneStats != null && _stateComponent != null && _stateComponent.CurrentFrame > 5)
                {
                    float topPoint = _battlefield.Lanes.Top;

                    for (int i = 0; i < 5; i++)
                    {
                        // X is shifted by a random amount in [-150, 150] and then by a further
                        // -75; Y is the target's Y shifted by up to ±50. For example, Center.X 400
                        // with NextDouble 0.75 gives 400 + 75 - 75 = 400, and target Y 300 with
                        // NextDouble 0.25 gives 300 - 25 = 275.
                        Vector2 zonePoint = new Vector2(this.Center.X + (ScreenUnit)(((_random.NextDouble() * 2) - 1) * _randomMax.X) - (ScreenUnit)75,
                            _targetPoint.Y + (ScreenUnit)(((_random.NextDouble() * 2) - 1) * _randomMax.Y));

                        // Zones are clamped so none lands above the top of the lanes. For example,
                        // Y 275 with a lanes top of 280 becomes 280.
                        if (zonePoint.Y < topPoint)
                        {
                            zonePoint.Y = topPoint;
                        }

                        // The last argument is the zone's Y rounded down, plus 1.
                        _battlefield.ZoneManager.SpawnZone(zonePoint, _stats.ZoneStats, _stats.Team, (int)zonePoint.Y + 1);
                    }

                    _fire = true;
                }
            }

            base.Update();
        }

        /// <summary>
        /// Tests a circle centred on the ball against the unit's rectangle, treated as centred on
        /// the unit's center. Distances beyond half-size plus radius reject early. A centre inside
        /// the rectangle's horizontal or vertical band accepts. Otherwise the nearest corner
        /// decides. For example, with half sizes 20 and 30, radius 10, distX 25 and distY 35, the
        /// corner term is 5² + 5² = 50, which is ≤ 100, so it returns true.
        /// </summary>
        public bool InBlastRadius(UnitComponent unit, float blastRadius)
        {
            float distX = Math.Abs(_center.X - unit.Center.X);
            float distY = Math.Abs(_center.Y - unit.Center.Y);

            float unitWidth = unit.WorldRectangle.Width / 2;
            float unitHeight = unit.WorldRectangle.Height / 2;

            if (distX > (unitWidth + blastRadius)) { return false; }
            if (distY > (unitHeight + blastRadius)) { return false; }

            if (distX <= (unitWidth)) { return true; }
            if (distY <= (unitHeight)) { return true; }

            float cornerDistance_sq = ((distX - unitWidth) * (distX - unitWidth)) + ((distY - unitHeight) * (distY - unitHeight));

            // true if corner hit
            return (cornerDistance_sq <= (blastRadius * blastRadius));
        }

        public override void Spawn(Vector2 startPoint, Vector2 targetPoint, UnitComponent targetUnit, ProjectileStats stats, bool flip = false, float scaleX = 1, float scaleY = 1)
        {
            // Resets both flags after the base spawn, so a ball spawned again can hit and spawn
            // zones anew.
            base.Spawn(startPoint, targetPoint, targetUnit, stats, flip, scaleX, scaleY);
            exploding = false;
            _fire = false;
        }
    }
}
