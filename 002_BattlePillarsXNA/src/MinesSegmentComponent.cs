/*
 * A mines segment drops up to Level mines over a battle, one per randomized recharge interval
 * while the pillar can fire. Each drop hides the next of up to three mine sprites and spawns the
 * segment's zone at its world position plus the centre of a "swarm" bounds read in Setup.
 * RefreshSprite re-hides mines already dropped when their sprites are created, and it repeats the
 * base shadow handling because it does not call the base method.
 */
using System;
using System.Linq;
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class MinesSegmentComponent : SegmentComponent
    {
        Vector2 _mineOffset;
        protected float _rechargeCounter;
        protected int _minesFired;
        protected int _minesToFire;
        protected SpriteComponent _mine1;
        protected SpriteComponent _mine2;
        protected SpriteComponent _mine3;
        public MinesSegmentComponent(BattlepillarsGame game, BattlepillarComponent battlepillar, SegmentStats segmentStats, byte position)
            : base(game, battlepillar, segmentStats, position)
        {
            // NextDouble is in [0, 1), so the interval falls in [R/2, 3R/2); with a RechargeTime
            // of 4 it lies between 2 and just under 6.
            _rechargeCounter = Stats.RechargeTime + (float) (Stats.RechargeTime / 2f * (_random.NextDouble() * 2 - 1)); // Rand in range
            _minesFired = 0;
            // Level 0 drops nothing; levels above three still spawn zones but have no further
            // sprites to hide.
            _minesToFire = segmentStats.Level;
        }
        public override void Setup()
        {
            base.Setup();
            Bounds bounds = _states.First().Bounds.First();
            if (bounds != null)
            {
                if (bounds.Type == "swarm")
                {
                    _mineOffset = new Vector2(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
                }
            }
        }
        public override void Update()
        {
            base.Update();
            // The countdown pauses while the pillar cannot fire, and the counter is not
            // decremented on the update that drops a mine.
            if (_parentBattlepillar.CanFire && _minesFired < _minesToFire)
            {
                if (_rechargeCounter > 0)
                {
                    _rechargeCounter -= _game.Elapsed;
                }
                else
                {
                    DropMine();
                    _rechargeCounter = Stats.RechargeTime + (float) (Stats.RechargeTime / 2f * (_random.NextDouble() * 2 - 1)); // Rand in range
                }
            }
        }
        public void DropMine()
        {
            _minesFired ++;
            // Sprites are hidden in order: the first drop hides mine1, the second mine2 and the
            // third mine3.
            if (_minesFired == 1 && _mine1 != null)
            {
                _mine1.Enabled = false;
            }
            else if (_minesFired == 2 && _mine2 != null)
            {
                _mine2.Enabled = false;
            }
            else if (_minesFired == 3 && _mine3 != null)
            {
                _mine3.Enabled = false;
            }
            // Without a swarm bounds the offset stays zero, and mines spawn at the segment's world
            // top-left corner.
            Vector2 spawnVector = new Vector2(WorldRectangle.X, WorldRectangle.Y) + _mineOffset;
            _parentBattlepillar.Battlefield.ZoneManager.SpawnZone(
                spawnVector,
                Stats.ZoneStats, 
                Stats.Team, 
                _parentBattlepillar.DrawOrder + 1,
                _parentBattlepillar.Facing == Facing.Left);
        }
        public override void RefreshSprite(SpriteComponent spriteComponent)
        {
            switch (spriteComponent.Type)
            {
                case "mine1":
                    _mine1 = spriteComponent;
                    // Checks the fired count so that a newly assigned sprite for an already
                    // dropped mine starts hidden.
                    if (_minesFired >= 1)
                    {
                        _mine1.Enabled = false;
                    }
                    break;
                case "mine2":
                    _mine2 = spriteComponent;
                    if (_minesFired >= 2)
                    {
                        _mine2.Enabled = false;
                    }
                    break;
                case "mine3":
                    _mine3 = spriteComponent;
                    if (_minesFired >= 3)
                    {
                        _mine3.Enabled = false;
                    }
                    break;
                case "shadow":
                    _shadow = spriteComponent;
                    if (_shadowInitTop.HasValue)
                        _shadow.Top = _shadowInitTop.Value;
                    if (_parentBattlepillar.BlownBack)
                        spriteComponent.IgnoreAnimation = true;
                    break;
            }
        }
    }
}
