/*
 * Holds one battle's statistics for both teams and turns the start time, end time and paused time
 * into a battle length and per-minute kill and segment-destroy rates.
 */
namespace BattlePillars.XNA
{
    using System;
    using System.Collections.Generic;

    public class BattleStats
    {
        public DateTime BattleStart;
        public DateTime BattleEnd;
        public TimeSpan BattleDuration;

        /// <summary>
        /// Paused time is subtracted from wall-clock time in both CalculateBattleDuration and
        /// CurrentBattleTime.
        /// </summary>
        public TimeSpan TimePaused;

        public Team Winner;
        public Team Loser;

        public int BonusLeavesCollected;
        public int TimesProductionUpgraded;

        public List<SegmentType> SegmentsUsed = new List<SegmentType>();

        public Team Team1;
        public Team Team2;

        public int Team1LeavesSpent;
        public int Team2LeavesSpent;

        public int Team1LongestCaterpillar;
        public int Team2LongestCaterpillar;
        public int Team1ShortestCaterpillar = 8;
        public int Team2ShortestCaterpillar = 8;

        public int Team1Kills;
        public int Team2Kills;

        public bool Team1FirstAlive;

        public int SegmentsDestroyedByTeam1;
        public int SegmentsDestroyedByTeam2;

        public float Team1KPM;
        public float Team2KPM;

        public float Team1SDPM;
        public float Team2SDPM;

        public int StartingApples;
        public int EndingApples;
        public int ApplesGained;


        public int StartingStarfruit;
        public int EndingStarfruit;
        public int StarfruitGained;

        public int Score;

        /// <summary>
        /// Stores the end time, subtracts paused time and divides kills and destroyed segments by
        /// the minutes played. For example, a start at 10:00, an end at 10:06 and 1 minute paused
        /// give 5 minutes, so 10 kills give a KPM of 2. With zero minutes, the float divisions give
        /// infinity, or NaN when the count is also zero.
        /// </summary>
        public void CalculateBattleDuration(DateTime battleEnd)
        {
            BattleEnd = battleEnd;
            BattleDuration = (BattleEnd - BattleStart) - TimePaused;

            var minutes = (float)BattleDuration.TotalMinutes;

            Team1KPM = Team1Kills / minutes;
            Team2KPM = Team2Kills / minutes;

            Team1SDPM = SegmentsDestroyedByTeam1 / minutes;
            Team2SDPM = SegmentsDestroyedByTeam2 / minutes;
        }

        public TimeSpan CurrentBattleTime()
        {
            // Uses DateTime.UtcNow, so BattleStart must have been recorded in UTC for the running
            // time to be correct.
            return (DateTime.UtcNow - BattleStart) - TimePaused;
        }
    }

}
