/*
 * When a grub segment dies it leaves a zone on the battlefield. Setup takes the first bounds of
 * the first state and, if that bounds is typed "swarm", stores its centre; Kill runs the base
 * death handling and then spawns the segment's zone at its world position plus that stored centre,
 * on the segment's team and one above the pillar's draw order.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace BattlePillars.XNA
{
    public class GrubSegmentComponent : SegmentComponent
    {
        /// <summary>
        /// Stays zero unless Setup finds a swarm bounds, in which case the zone spawns at the
        /// segment's world top-left corner.
        /// </summary>
        Vector2 _swarmOffset;
        public GrubSegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar, SegmentStats segmentStats, byte position) : 
            base(game, battlepillar, segmentStats, position){ }

        #region Setup
        public override void Setup()
        {
            base.Setup();
            Bounds bounds = _states.First().Bounds.First();
            if (bounds != null)
            {
                if (bounds.Type == "swarm")
                {
                    _swarmOffset = new Vector2(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
                }
            }
        }
        #endregion
        #region Transposition
        public override void Kill()
        {
            base.Kill();
            Vector2 spawnVector = new Vector2(WorldRectangle.X, WorldRectangle.Y) + _swarmOffset;
            _parentBattlepillar.Battlefield.ZoneManager.SpawnZone(
                spawnVector,
                Stats.ZoneStats,
                Stats.Team,
                _parentBattlepillar.DrawOrder + 1,
                _parentBattlepillar.Facing == Facing.Left);
        }
        #endregion
    }
}
