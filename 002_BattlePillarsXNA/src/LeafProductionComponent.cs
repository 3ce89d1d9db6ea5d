/*
 * Produces leaves for one team over time and lets that team buy production upgrades. Update counts
 * down a timer by the game's elapsed time and adds one leaf to the battlefield's shared per-team
 * leaf count when it runs out, as long as Paused is false and the count is below MaxLeaves.
 * SetInitialProductionValues resets the level, cap, cost and rate; Upgrade spends leaves to raise
 * all three.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class LeafProductionComponent : BaseGameComponent
    {
        private BattlefieldGameState _battlefield;

        public byte Level;
        public Team Team;

        private float _leafTime;

        private float _leafCounter;

        public short MaxLeaves;

        public short UpgradeCost;
        
        public bool Paused;

        public LeafProductionComponent(JalrezaGame game, BattlefieldGameState battlefield, Team team)
            : base(game)
        {
            Team = team;
      
            _battlefield = battlefield;

            SetInitialProductionValues();
        }

        public override void Update()
        {
            base.Update();
            // The cap only stops this producer; leaves from other sources can push the count past
            // MaxLeaves, and production then waits until the count falls below it again.
            if (!Paused && _battlefield.Leaves[Team] < MaxLeaves)
            {
                if (_leafCounter > 0f)
                {
                    _leafCounter -= _game.Elapsed;
                }
                else
                {
                    _battlefield.Leaves[Team]++;
                    // Adding the interval instead of assigning it carries any overshoot below zero
                    // into the next wait; at most one leaf is added per Update.
                    _leafCounter += _leafTime;
                }
            }
        }

        public void SetInitialProductionValues()
        {
            _leafCounter = 0f;

            if (Team == _battlefield.Team1)
            {
                // A higher production rate shortens the wait: rate 1.5 gives 0.045 / 1.5 = 0.03
                // per leaf.
                _leafTime = 0.045f / _battlefield.Team1ProductionRate;
            }
            else
            {
                _leafTime = 0.045f / _battlefield.Team2ProductionRate;
            }

            _battlefield.Leaves[Team] = 0;

            Level = 1;

            MaxLeaves = 250;

            UpgradeCost = 50;
        }


        public bool Upgrade()
        {
            // Level is checked before it is incremented, so 6 is the highest level reached.
            if (_battlefield.Leaves[Team] >= UpgradeCost && Level < 6)
            {
                _battlefield.Leaves[Team] -= UpgradeCost;

                Level++;

                // Level 2 gives a cap of 350 and a base interval of 0.04; level 6 gives 750 and
                // 0.02, before division by the team's rate.
                MaxLeaves = (short)(150 + (100 * Level));

                _leafTime = 0.05f - (0.005f * Level);

                if (Team == _battlefield.Team1)
                {
                    // The amount is recorded before UpgradeCost is raised below, so the stats get
                    // the price actually paid.
                    _battlefield.BattleStats.Team1LeavesSpent += UpgradeCost;

                    _leafTime /= _battlefield.Team1ProductionRate; 
                }
                else
                {
                    _battlefield.BattleStats.Team2LeavesSpent += UpgradeCost;

                    _leafTime /= _battlefield.Team2ProductionRate; 
                }

                UpgradeCost = (short)(50 * Level);

                return true;
            }

            return false;
        }
    }
}
