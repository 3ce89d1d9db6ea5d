/*
 * Defines a twin robot boss whose attack lays down a damaging beam zone instead of firing a
 * projectile. Setup builds the zone settings once and reads the beam rectangle from the first
 * bounds of the "attack" state. While the twin is attacking, the base twin AI calls Attack on each
 * AI update. Attack spawns at most one zone per attack cycle, guarded by the shared _canAttack
 * flag.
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
    public class RobotBeamBossComponent : RobotTwinComponent
    {
        private ZoneManager _zoneManager;

        private Vector4 _beamBounds;

        /// <summary>
        /// This is the frame of the attack animation after which the beam spawns. It is compared
        /// with the current frame wrapped by the animation length, so it counts within each loop.
        /// </summary>
        protected int _beamFrame = 23;
        protected bool _firedBeam;
        private ZoneStats _zoneStats;
        public RobotBeamBossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield)
        {
            ElementFile = "boss_robot2_1";
        }

        public override void Setup()
        {
            base.Setup();

            _zoneManager = Battlefield.ZoneManager;

            _zoneStats = new ZoneStats()
            {
                Type = ZoneType.Beam,
                ZoneDuration = 1.5f,
                Interval = 0.1333f,
                Amount = 4,
                EffectBehindOnly = false,
                EffectType = EffectType.Damage
            };

            _attackState = GetState("attack");
            // The beam rectangle is stored as X, Y, width (Z) and height (W), relative to the
            // boss's Left and Top.
            _beamBounds = new Vector4((int)_attackState.Bounds[0].X, (int)_attackState.Bounds[0].Y, (int)_attackState.Bounds[0].Width, (int)_attackState.Bounds[0].Height);

            if (_nightmare)
            {
                // In nightmare mode the boss is drawn 1.5 times larger, so the beam origin is
                // shifted to match the bigger sprite.
                ScaleX = ScaleY = 1.5f;
                _beamBounds.X -= new ScreenUnit(28);
                _beamBounds.Y += new ScreenUnit(36);
            }

            CalculateRenderGeometry();
        }

        protected override void Attack()
        {
            // Clearing _canAttack and setting _justFired ends this cycle. The base AI only
            // re-enables attacking after its JustFired turn handling.
            if (_stateComponent.CurrentFrame % _stateComponent.MaxFrame > _beamFrame && _canAttack == true)
            {
                // The zone is centred on the beam rectangle (Left + X + width/2, Top + Y +
                // height/2) and drawn one layer below the boss.
                _zoneManager.SpawnZone(new Vector2(Left + _beamBounds.X + _beamBounds.Z / 2,
                                                   Top + _beamBounds.Y + _beamBounds.W / 2),
                                                   _zoneStats, Team, DrawOrder - 1, false);
                _canAttack = false;
                _justFired = true;
            }
        }

        protected override void NoTargetAttack()
        {
            // The beam needs no target position, so the scripted intro attack reuses Attack
            // unchanged.
            Attack();
        }
    }
}
