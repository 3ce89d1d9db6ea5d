/*
 * Places new battlepillars on one of six lanes and keeps them in a group sorted by draw order.
 * Each team cycles through laneOrder separately. A pillar's Top is the group's Top plus 20 screen
 * units per lane number plus random jitter. Unless a position is given, Team1 pillars start just
 * off the left edge by their own length, and others start at the battlefield's width. When the
 * setup weather includes rain, a RainerComponent is created and updated before the group.
 */
using System.Collections.Generic;

using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BattlePillars.XNA
{
    public class LanesComponent : ComponentGroup
    {
        private readonly float _laneOffset = new ScreenUnit(20f);
        /// <summary>
        /// Lane sequence, so a team's consecutive spawns go to lanes 1, 3, 5, 2, 4, 6 and then
        /// repeat.
        /// </summary>
        public byte[] laneOrder = new byte[] { 1, 3, 5, 2, 4, 6 };

        private BattlefieldGameState _battlefield;

        public float Top;
        public int Bottom;

        private short _team1BuildOrder = 0;
        private short _team2BuildOrder = 0;

        public RainerComponent Rainer;
        
        public LanesComponent(JalrezaGame game, BattlefieldGameState battlefield)
            : base(game)
        {
            SortByDrawOrder = true;
            _battlefield = battlefield;
            Top = battlefield.Height - new ScreenUnit(390f);
            Bottom = (int)(battlefield.Height - new ScreenUnit(130f));
        }

        public BattlepillarComponent AddBattlepillar(Element battlepillar, List<SegmentStats> segments, Team team, float? position = null, byte? setLane = null)
        {
            byte lane;

            if (team == _battlefield.Team1)
            {
                if (setLane != null)
                    lane = (byte)setLane;
                else
                    lane = laneOrder[_team1BuildOrder];

                // The counter advances even when setLane is given, so a forced lane still uses up
                // a step of the cycle.
                _team1BuildOrder++;

                if (_team1BuildOrder >= laneOrder.Length)
                    _team1BuildOrder = 0;
            }
            else
            {
                if (setLane != null)
                    lane = (byte)setLane;
                else
                lane = laneOrder[_team2BuildOrder];
                _team2BuildOrder++;

                if (_team2BuildOrder >= laneOrder.Length)
                    _team2BuildOrder= 0;
            }

            BattlepillarComponent component = new BattlepillarComponent(_game as BattlepillarsGame, segments, team, _battlefield);
            component.Element = battlepillar;
            component.Setup();

            // For example, lane 3 gives Top + 60 screen units, then a jitter of -10 to +10, since
            // the upper bound of Next is exclusive.
            component.Top = Top + (lane * _laneOffset) + new ScreenUnit(_random.Next(-10, 11)); 

            if (position != null)
                component.Left = new ScreenUnit((float)position);
            else if(team == _battlefield.Team1)
                component.Left = 0f - (segments.Count * Constants.SegmentSize); 
            else
                component.Left = _battlefield.Width;
            
            Add(component);     

            return component;
        }

        public override void Setup()
        {
            base.Setup();

            // Weather is a flag set, so rain combined with other weather still creates the Rainer.
            if ((_battlefield.SetupConditions.Weather & Weather.Rain) == Weather.Rain)
            {
                Rainer = new RainerComponent(_game as BattlepillarsGame, _battlefield);
                Rainer.Setup();
            }
        }

        public override void Update()
        {
            if (Rainer != null)
                Rainer.Update();

            base.Update();
        }
    }
}
