/*
 * Defines the twin robot boss that fires two missiles per attack cycle, each ending in a blast
 * explosion. Setup builds one ProjectileStats shared by both missiles and reads the launch
 * rectangles from the "attack" state. The base twin AI calls Attack while engaging a target, or
 * NoTargetAttack during the scripted intro. Both methods fire missile one from _launchFrame1 and
 * missile two from _launchFrame2, with _fired1 and _fired2 limiting each to once. The second
 * launch ends the cycle through _canAttack and _justFired, and JustFired re-arms both flags for
 * the next cycle.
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
    public class RobotMissileBossComponent : RobotTwinComponent
    {
        private ProjectileManager _projectileManager;

        private Vector4 _missile1Bounds;
        private Vector4 _missile2Bounds;

        /// <summary>
        /// These are attack-animation frames, compared with the wrapped frame count, so the two
        /// missiles leave one after the other.
        /// </summary>
        protected int _launchFrame1 = 21;
        protected int _launchFrame2 = 26;
        protected ElementState _missileState;
        protected bool _fired1;
        protected bool _fired2;
        private Vector2 _shootOffset1;
        private Vector2 _shootOffset2;

        private ProjectileStats _projectileStats;

        public RobotMissileBossComponent(BattlepillarsGame game, Team team, BattlefieldGameState battlefield) : base(game, team, battlefield)
        {
            ElementFile = "boss_robot2_2";
            // With _moveY set, the base AI lowers this twin while it moves until it sits _yOffset
            // below its partner.
            _moveY = true;
        }

        public override void Setup()
        {
            base.Setup();

            _projectileManager = Battlefield.ProjectileManager;

            // Each missile deals 70 direct damage, then a grenade-type explosion deals 40 blast
            // damage within its radius.
            _projectileStats = new ProjectileStats()
            {
                Team = Team,
                Time = 0.9f,
                Type = ProjectileType.Boss_Missile,
                Damage = 70,
                Arc = new ScreenUnit(80),

                ExplosionStats = new ExplosionStats()
                {
                    Team = Team,
                    Type = ExplosionType.Grenade,
                    Radius = new ScreenUnit(200),
                    Damage = 40,
                    DamageType = DamageType.Blast
                }
            };

            _missileState = GetState("attack");
            Bounds b = _missileState.Bounds[1];
            _missile1Bounds = new Vector4((int)b.X, (int)b.Y, (int)b.Width, (int)b.Height);
            Bounds v = _missileState.Bounds[1];
            _missile2Bounds = new Vector4((int)v.X, (int)v.Y, (int)v.Width, (int)v.Height);

            if (_nightmare)
            {
                ScaleX = ScaleY = 1.5f;
                // The nightmare sprite is drawn 1.5 times larger, so the launch offsets are scaled
                // by the same factor.
                _missile1Bounds.X *= ScaleX;
                _missile1Bounds.Y *= ScaleY;
                _missile2Bounds.X *= ScaleX;
                _missile2Bounds.Y *= ScaleY;
            }

            CalculateRenderGeometry();
        }

        protected override void Attack()
        {
            // Launch points are recomputed on every call from the current Left and Top: the
            // horizontal middle and top edge of each launch rectangle.
            _shootOffset1 = new Vector2(Left + _missile1Bounds.X + (_missile1Bounds.Z * 0.5f), Top + _missile1Bounds.Y);
            _shootOffset2 = new Vector2(Left + _missile2Bounds.X + (_missile2Bounds.Z * 0.5f), Top + _missile2Bounds.Y);

            if (_stateComponent.CurrentFrame % _stateComponent.MaxFrame >= _launchFrame1 && _canAttack == true && _fired1 == false)
            {
                // The first missile aims at the target's centre shifted by the vertical gap
                // between the launch points. The second aims at the target's top, shifted the
                // other way. For example, launch Y values of 100 and 80 give offsets of +20 and
                // −20.
                _projectileManager.SpawnProjectile(_shootOffset1,
                                                   new Vector2(Target.WorldRectangle.Center.X + (_shootOffset1.Y - _shootOffset2.Y),
                                                   Target.WorldRectangle.Center.Y),
                                                   Target, _projectileStats, false, ScaleX, ScaleY);
                _fired1 = true;
            }

            if (_stateComponent.CurrentFrame % _stateComponent.MaxFrame >= _launchFrame2 && _canAttack == true && _fired2 == false)
            {
                _projectileManager.SpawnProjectile(_shootOffset2,
                                                   new Vector2(Target.WorldRectangle.Center.X - (_shootOffset1.Y - _shootOffset2.Y),
                                                   Target.WorldRectangle.Top),
                                                   Target, _projectileStats, false, ScaleX, ScaleY);
                _fired2 = true;
                // The second launch closes the cycle, so the base AI stops and hands the turn to
                // the partner.
                _canAttack = false;
                _justFired = true;
            }
        }

        protected override void NoTargetAttack()
        {
            _shootOffset1 = new Vector2(Left + _missile1Bounds.X + (_missile1Bounds.Z * 0.5f), Top + _missile1Bounds.Y);
            _shootOffset2 = new Vector2(Left + _missile2Bounds.X + (_missile2Bounds.Z * 0.5f), Top + _missile2Bounds.Y);

            // With no target, the missiles aim 300 units left of the boss's left edge and 50 above
            // its bottom. The boss itself is passed as the target object.
            Vector2 target = new Vector2(WorldRectangle.Left - new ScreenUnit(300), WorldRectangle.Bottom - new ScreenUnit(50));

            if (_stateComponent.CurrentFrame % _stateComponent.MaxFrame >= _launchFrame1 && _canAttack == true && _fired1 == false)
            {
                _projectileManager.SpawnProjectile(_shootOffset1,
                                                   new Vector2(target.X + (_shootOffset1.Y - _shootOffset2.Y),
                                                   target.Y),
                                                   this, _projectileStats, false, ScaleX, ScaleY);
                _fired1 = true;
            }

            if (_stateComponent.CurrentFrame % _stateComponent.MaxFrame >= _launchFrame2 && _canAttack == true && _fired2 == false)
            {
                _projectileManager.SpawnProjectile(_shootOffset2,
                                                   new Vector2(target.X - (_shootOffset1.Y - _shootOffset2.Y),
                                                               target.Y - new ScreenUnit(30)),
                                                   this, _projectileStats, false, ScaleX, ScaleY);
                _fired2 = true;
                _canAttack = false;
                _justFired = true;
            }
        }

        protected override void JustFired()
        {
            base.JustFired();

            // Re-arms both launches so the next attack cycle fires two missiles again.
            _fired1 = false;
            _fired2 = false;
        }
    }
}
