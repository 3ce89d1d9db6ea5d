/*
 * Drives a flying zone unit that first climbs a fixed height after spawning and then, while its
 * state is "move", chases a point on the nearest enemy unit. Spawn records the starting top edge
 * and arms the climb; Update runs the climb until done, and only then does the chase logic run.
 * Every half second the chase picks a fresh target unit and aim point; in between, each frame
 * steps the unit toward that point along each axis. CalculateRenderGeometry offsets the draw order
 * by the climb height.
 */
using System;
using Microsoft.Xna.Framework;
using Jalreza.Core;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class SwarmComponent : ZoneComponent
    {

        /// <summary>
        /// Movement rate shared by the climb and the chase, multiplied by _game.Elapsed each frame.
        /// </summary>
        private float _speed = (float)new ScreenUnit (75f);
        /// <summary>
        /// How far the unit climbs above its spawn top before chasing; also added to DrawOrder.
        /// </summary>
        private float _riseHeight = (float)new ScreenUnit (20f);
        private float _startY;
        private bool _rising;
        private UnitComponent _targetUnit;
        private float _thinkTime = 0.5f;
        /// <summary>
        /// Countdown until the next retarget; Spawn sets it to 0 so the first "move" frame picks a
        /// target at once.
        /// </summary>
        private float _targetCounter;
        private Vector2 _targetPoint;
        /// <summary>
        /// Cycles through 0..11 in multiplayer to rotate which side of the target is aimed at.
        /// </summary>
        private int _targetSwitchCount;

        public SwarmComponent (JalrezaGame game, BattlefieldGameState battleField) : base (game, battleField)
        {

        }

        public override void Update ()
        {
            base.Update ();

            // While climbing, the unit only rises and returns early, so no targeting or chasing
            // happens until the climb ends.
            if (_rising)
            {
                // Top shrinks as the unit rises; the climb ends once Top reaches _startY -
                // _riseHeight.
                if (Top > _startY - _riseHeight)
                {
                    Top -= _speed * _game.Elapsed;
                }
                else
                {
                    _rising = false;
                }
                return;
            }

            if (CurrentState != null && CurrentState.Name == "move")
            {
                if (_targetCounter > 0)
                {
                    _targetCounter -= _game.Elapsed;
                }
                else
                {
                    // Targets the closest unit of the other team; this may be null when that team
                    // has no units.
                    if (_team == _battlefield.Team1)
                    {
                        _targetUnit = _battlefield.ClosestTeam2Unit;
                    }
                    else
                    {
                        _targetUnit = _battlefield.ClosestTeam1Unit;
                    }


                    // With no target, _targetPoint keeps its last value and the unit keeps heading
                    // there; the counter is still reset below.
                    if (_targetUnit != null)
                    {
                        if (_battlefield.SetupConditions.GameMode == GameMode.Multiplayer)
                        {
                            // The counter is incremented before the switch, so the first retarget
                            // uses case 1. Over twelve retargets the aim goes face/bottom twice,
                            // rear/middle twice, top twice, rear/middle twice, face/middle twice,
                            // then top twice via default for 10 and 11.
                            _targetSwitchCount += 1;
                            _targetSwitchCount %= 12;
                            switch (_targetSwitchCount)
                            {
                                case 0:
                                case 1:
                                    _targetPoint = new Vector2 (_targetUnit.FaceX, _targetUnit.WorldRectangle.Bottom);
                                    break;
                                case 2:
                                case 3:
                                    _targetPoint = new Vector2 (_targetUnit.ButtX, _targetUnit.Center.Y);
                                    break;
                                case 4:
                                case 5:
                                    _targetPoint = new Vector2 (_targetUnit.Center.X, _targetUnit.WorldRectangle.Top);
                                    break;
                                case 6:
                                case 7:
                                    _targetPoint = new Vector2 (_targetUnit.ButtX, _targetUnit.Center.Y);
                                    break;
                                case 8:
                                case 9:
                                    _targetPoint = new Vector2 (_targetUnit.FaceX, _targetUnit.Center.Y);
                                    break;
                                default:
                                    _targetPoint = new Vector2 (_targetUnit.Center.X, _targetUnit.WorldRectangle.Top);
                                    break;
                            }

                        }
                        else
                        {
                            // Outside multiplayer the aim point is a random point taken from the
                            // target unit.
                            _targetPoint = new Vector2 (_targetUnit.RandomX, _targetUnit.RandomY);
                        }
                    }
                    _targetCounter = _thinkTime;
                }
                float xDiff = Center.X - _targetPoint.X;
                float xDiffAbs = Math.Abs (xDiff);
                // Dead zone of half the unit's width: no horizontal step while the target is
                // within it, which stops jitter around the point.
                if (xDiffAbs > WorldRectangle.Width / 2)
                {
                    if (xDiff < 0)
                    {
                        // Moving right clears the flip and moving left sets it, so the sprite
                        // faces its direction of travel.
                        FlippedHorizontal = false;
                        Left += _speed * _game.Elapsed;
                    }
                    else
                    {
                        FlippedHorizontal = true;
                        Left -= _speed * _game.Elapsed;
                    }
                }

                float yDiff = Center.Y - _targetPoint.Y;
                float yDiffAbs = Math.Abs (yDiff);
                // Vertical uses the same dead-zone rule with half the height. Each axis steps at
                // full _speed on its own, so a diagonal chase covers both axes in the same frame.
                if (yDiffAbs > WorldRectangle.Height / 2)
                {
                    if (yDiff < 0)
                    {
                        Top += _speed * _game.Elapsed;
                    }
                    else
                    {
                        Top -= _speed * _game.Elapsed;
                    }
                }
            }
        }

        public override void CalculateRenderGeometry ()
        {
            base.CalculateRenderGeometry ();

            // Adding _riseHeight cancels the climb, so a fully risen unit sorts as if its bottom
            // were still at the spawn height.
            DrawOrder = WorldRectangle.Bottom + (int)_riseHeight;
        }

        public override void Spawn (Vector2 position, ZoneStats stats, Team team, int drawOrder, bool flip = false)
        {
            base.Spawn (position, stats, team, drawOrder, flip);
            // Stores the spawn top edge as the reference for the climb; this must come after
            // base.Spawn has placed the unit.
            _startY = Top;
            _rising = true;
            _targetCounter = 0;
        }
    }
}
