using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Fires Stats.ProjectileCount projectiles during the attack animation, starting at
    /// ProjectileStartFrame and spaced ProjectileRechargeFrames apart, instead of dealing damage
    /// directly.
    /// </summary>
    public class ProjectileSegmentComponent : WeaponSegmentComponent
    {
        private ProjectileManager _projectileManager;

        //The point during this segment's animation to spawn the projectiles
        protected float _shootFrame;

        //The offset from which to shoot
        protected Vector2 _shootOffset;

        //The initial shooting point
        protected Vector2 _shootPoint;

        //Whether or not the required amount of projectiles have been shot
        protected bool _allProjectilesShot;

        //The number of projectiles that still need to be spawned during the animation
        protected int _remainingProjectiles;

        //The unit that was targetted when the projectiles began spawning
        protected UnitComponent _targetUnit;

        //The point that was targetted by the projectile
        protected Vector2 _targetDestination;

        protected bool _onShootFrame;

        public ProjectileSegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar,
            SegmentStats stats, byte position)
            : base(game, battlepillar, stats, position)
        {
            // _shootFrame moves forward with each projectile and is reset in AttackEnd.
            _shootFrame = stats.ProjectileStartFrame;
            _remainingProjectiles = stats.ProjectileCount;
        }

        public override void Setup()
        {
            base.Setup();
            _projectileManager = _parentBattlepillar.Battlefield.ProjectileManager;

            if (_attackState != null)
            {
                var shootFrame = _attackState.Bounds.FirstOrDefault();
                if (shootFrame != null && shootFrame.Type == "projectile")
                {
                    // Shots leave from the centre of the first bound in the attack state, but only
                    // when that bound is of type "projectile"; otherwise the offset stays zero.
                    _shootOffset = new Vector2(shootFrame.X + shootFrame.Width * 0.5f,
                        shootFrame.Y + shootFrame.Height * 0.5f) + Stats.ProjectileSpawnOffset;
                }
            }

            // Runs one frame of logic at once so the segment has state before it is first drawn.
            Update();
        }

        public override void Update()
        {
            base.Update();

            // IncrementFrame raises the flag and Update consumes it, so each matching frame spawns
            // at most one projectile.
            if (_onShootFrame && !_allProjectilesShot)
            {
                _onShootFrame = false;

                //If Pillar is on the left,...
                if (_parentBattlepillar.Facing == Facing.Left)
                {
                    //Shoot from the left...
                    _shootPoint = new Vector2(WorldRectangle.X, WorldRectangle.Y) + _shootOffset;
                }
                else
                {
                    //Otherwise, shoot from the right
                    _shootPoint = new Vector2(WorldRectangle.Right - _shootOffset.X, WorldRectangle.Y + _shootOffset.Y);
                }

                //target the location of ground the target stands on
                if (_targetUnit != null && !_targetUnit.Dead)
                {
                    // If the target has died, the destination saved earlier is kept so remaining
                    // shots still land there.
                    _targetDestination = new Vector2(_targetUnit.RandomX, _targetUnit.WorldRectangle.Bottom);
                }

                //shoot toward the destination. But spin the projectile if shooting to the right
                bool flip = _parentBattlepillar.Facing == Facing.Left;
                if (Stats.ProjectileStats != null)
                {
                    _projectileManager.SpawnProjectile(_shootPoint, _targetDestination, _targetUnit,
                        Stats.ProjectileStats, flip);
                }

                // With ProjectileCount 3, start frame 2 and recharge 3, shots land on frames 2, 5
                // and 8.
                if (_remainingProjectiles <= 1)
                {
                    _allProjectilesShot = true;
                }
                else
                {
                    _shootFrame += Stats.ProjectileRechargeFrames;
                }

                _remainingProjectiles--;
            }
        }

        public override void IncrementFrame()
        {
            base.IncrementFrame();
            // Exact float equality with the frame number, so a start frame or spacing that is not
            // a whole frame never triggers.
            if (_attacking && _stateComponent.CurrentFrame == _shootFrame)
            {
                _onShootFrame = true;
            }
        }

        public override void AttackBegin()
        {
            base.AttackBegin();
            _allProjectilesShot = false;
            _targetUnit = _parentBattlepillar.Target;

            // Assumes the pillar has a target; Update only calls AttackBegin when _target is
            // non-null.
            _targetDestination = new Vector2(_targetUnit.RandomX, _targetUnit.WorldRectangle.Bottom);
        }
        /// <summary>
        /// Replaces the base method, so projectile segments deal no direct damage on end;
        /// WeaponsAttacking is still decremented here to balance AttackBegin.
        /// </summary>
        public override void AttackEnd()
        {
            _attacking = false;
            _allProjectilesShot = false;
            SetState("default");

            //Decrement the number of weapons attacking
            _parentBattlepillar.WeaponsAttacking--;
            _shootFrame = Stats.ProjectileStartFrame;
            _remainingProjectiles = Stats.ProjectileCount;
        }
    }
}
