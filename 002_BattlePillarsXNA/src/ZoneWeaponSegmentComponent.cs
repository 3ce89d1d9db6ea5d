using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System.Linq;
namespace BattlePillars.XNA
{
    public class ZoneWeaponSegmentComponent : WeaponSegmentComponent
    {
        private ZoneManager _zoneManager;

        //The point during this segment's animation to spawn the zone
        protected float _shootFrame;

        //The offset from which to shoot
        protected Vector2 _shootOffset;

        //The initial shooting point
        protected Vector2 _shootPoint;

        //Whether or not the zone has been spawned during this attack
        protected bool _zoneGenerated;

        //The lane that this zone head targets
        protected byte _targetLane;

        protected int _zoneDrawOrder;
        protected float _accelerateAttackAmount;

        public ZoneWeaponSegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar,
            SegmentStats stats, byte position)
            : base(game, battlepillar, stats, position)
        {
            // The zone is spawned on animation frame 1 of each attack.
            _shootFrame = 1;

            //Zone will appear above enemy units
            _zoneDrawOrder = _parentBattlepillar.Battlefield.Lanes.Bottom;
        }

        public override void Setup()
        {
            base.Setup();
            _zoneManager = _parentBattlepillar.Battlefield.ZoneManager;

            if (_attackState != null)
            {
                var shootFrame = _attackState.Bounds.FirstOrDefault();
                if (shootFrame != null && shootFrame.Type == "zone")
                {
                    _shootOffset = new Vector2(shootFrame.X + shootFrame.Width / 2,
                        shootFrame.Y + shootFrame.Height / 2);
                }
            }

            if (Stats.ZoneStats.ZoneDuration != null)
            {
                // A set ZoneDuration replaces the animation length, so the attack lasts as long as
                // the zone.
                _attackTime = Stats.ZoneStats.ZoneDuration.Value;
            }
        }

        public override void Update()
        {
            base.Update();

            // _zoneGenerated keeps it to one zone per attack even if frame 1 is seen on several
            // updates.
            if (_attacking && !_zoneGenerated && _stateComponent.CurrentFrame == _shootFrame)
            {
                //If Pillar is on the left,...
                if (_parentBattlepillar.Facing == Facing.Left)
                {
                    //Zone comes from the right...
                    _shootPoint = new Vector2(WorldRectangle.X, WorldRectangle.Y) + _shootOffset;

                    _zoneManager.SpawnZone(_shootPoint, Stats.ZoneStats, Stats.Team, _zoneDrawOrder);
                }
                else
                {
                    //Otherwise, zone comes from the left
                    _shootPoint = new Vector2(WorldRectangle.Right - _shootOffset.X, WorldRectangle.Y + _shootOffset.Y);

                    _zoneManager.SpawnZone(_shootPoint, Stats.ZoneStats, Stats.Team, _zoneDrawOrder, flip: true);
                }

                _zoneGenerated = true;

            }
        }

        public override void AttackBegin()
        {
            base.AttackBegin();
            _zoneGenerated = false;
        }
        /// <summary>
        /// Replaces the base method, so zone segments deal no direct damage; still balances
        /// WeaponsAttacking.
        /// </summary>
        public override void AttackEnd()
        {
            _attacking = false;
            _zoneGenerated = false;
            SetState("default");

            //Decrement the number of weapons attacking
            _parentBattlepillar.WeaponsAttacking--;
        }
    }
}
