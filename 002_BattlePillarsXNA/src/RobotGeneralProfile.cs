/*
 * Enemy profile for the Robot team that scales by level and nightmare mode. The constructor turns
 * on six traits for every level and sets default, base-mobbed and outnumbered strategies. A level
 * switch then adds SaveForRush and changes the opening, default and bloodied strategies. The Set
 * methods store hesitations and the nine available segment types in inherited properties and
 * return them. Segment levels rise only for Missile and Feet, and base upgrades are always full.
 * SetPillarLists appends level-dependent preferred designs and fixed designs for the other
 * strategies.
 */
using System.Collections.Generic;

namespace BattlePillars.XNA
{
    /// <summary>
    /// The robot general of levels 41 to 50, the last and hardest: missiles and cannons behind
    /// fully upgraded armor, quick to build and quick to switch strategy.
    /// </summary>
    public class RobotGeneralProfile : AIGeneralProfile
    {
        public RobotGeneralProfile(BattlepillarsGame game, short level, bool nightmare = false) : base(game, Team.Robot, level, nightmare)
        {
            AITraits = AITraits.Comeback | AITraits.ComeOutSwinging | AITraits.Arrogant | AITraits.Smart | AITraits.Defensive | AITraits.LastStand;
            StrategyDefault = AIStrategies.Preferred;
            StrategyBaseMobbed = AIStrategies.BaseDefense;
            // No case overwrites StrategyOutnumbered, so CrowdControl holds at every level.
            StrategyOutnumbered = AIStrategies.CrowdControl;

            switch (_level)
            {
                // Level 50 swaps the opening and default of levels 47–49: it opens with TankRush,
                // then defaults to BigPillars, and turns to TankRush when bloodied.
                case 50:
                    AITraits |= AITraits.SaveForRush;
                    StrategyOpening = AIStrategies.TankRush;
                    StrategyDefault = AIStrategies.BigPillars;
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    StrategyBloodied = AIStrategies.TankRush;
                    break;
                case 49:
                case 48:
                case 47:
                    AITraits |= AITraits.SaveForRush;
                    StrategyOpening = AIStrategies.BigPillars;
                    StrategyDefault = AIStrategies.TankRush;
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    StrategyBloodied = AIStrategies.BigPillars;
                    break;
                // Levels 44–46 do not add SaveForRush; it starts at 47.
                case 46:
                case 45:
                case 44:
                    StrategyDefault = AIStrategies.TankRush;
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    StrategyBloodied = AIStrategies.BigPillars;
                    break;
                // Covers any level below 44, such as 41–43, which keep Preferred as the default
                // strategy.
                default:
                    StrategyBloodied = AIStrategies.BigPillars;
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    break;
            }
        }

        /// <summary>
        /// Nightmare is checked first and gives 0.3. Otherwise level 50 gets 0.4, levels 45–49 get
        /// 0.5, and lower levels get 0.6, so level 44 switches to TankRush without getting the
        /// faster building.
        /// </summary>
        public override float SetBuildHesitation()
        {
            if (Nightmare)
                BuildHesitation = 0.3f;
            else if (_level == 50)
                BuildHesitation = 0.4f;
            else if (_level >= 45)
                BuildHesitation = 0.5f;
            else
                BuildHesitation = 0.6f;

            return BuildHesitation;
        }

        /// <summary>
        /// 150/1400 ≈ 0.107 from level 45 on, 175/1400 = 0.125 below it, and 0 in nightmare mode.
        /// </summary>
        public override float SetSegmentHesitation()
        {
            if (Nightmare)
                SegmentHesitation = 0;
            else if (_level >= 45)
                SegmentHesitation = (float)(150.0 / 1400.0);
            else
                SegmentHesitation = (float)(175.0 / 1400.0);

            return SegmentHesitation;
        }

        public override List<SegmentStats> SetAvailableSegments()
        {
            // Rebuilt on each call, holding nine segment types.
            AvailableSegments = new List<SegmentStats>();

            AddToAvailableSegments(SegmentType.Armor);
            AddToAvailableSegments(SegmentType.Carapace);
            AddToAvailableSegments(SegmentType.Feet);
            AddToAvailableSegments(SegmentType.Medic);
            AddToAvailableSegments(SegmentType.Cannon);
            AddToAvailableSegments(SegmentType.Spikes);
            AddToAvailableSegments(SegmentType.Honey);
            AddToAvailableSegments(SegmentType.FlameThrower);
            AddToAvailableSegments(SegmentType.Missile);

            return AvailableSegments;
        }

        /// <summary>
        /// Levels 1 to 3; nightmare adds 3, giving the prestige levels 4 to 6.
        /// </summary>
        public override byte GetSegmentLevel(SegmentType segmentType)
        {
            byte segmentLevel;
            // Only Missile and Feet scale: level 46 gives Missile 2 and Feet 3, and level 43 gives
            // Missile 1 and Feet 2. Every other type is 3.
            switch (segmentType)
            {
                case SegmentType.Missile:
                    segmentLevel = (byte)(_level >= 48 ? 3 : _level >= 44 ? 2 : 1);
                    break;
                case SegmentType.Feet:
                    segmentLevel = (byte)(_level >= 45 ? 3 : 2);
                    break;
                default:
                    segmentLevel = 3;
                    break;
            }

            // Nightmare lifts each result by 3, so a level 41 nightmare Missile is 4 and the
            // maximum is 6.
            if (Nightmare)
                segmentLevel += 3;

            return segmentLevel;
        }

        public override byte GetBaseUpgradeLevel(BaseUpgradeType upgradeType)
        {
            // Full upgrades at every level, with or without nightmare.
            return 3;
        }

        public override void SetPillarLists()
        {
            base.SetPillarLists();

            DerpPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
            DerpPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Spikes, SegmentType.BasicHead });
            DerpPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Missile, SegmentType.BasicHead });

            // Four preferred designs from level 47, three from 44 to 46, and three shorter ones
            // below 44.
            if (_level >= 47)
            {
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Medic, SegmentType.Missile, SegmentType.Missile, SegmentType.Cannon, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Armor, SegmentType.Honey, SegmentType.FlameThrower, SegmentType.Spikes, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Medic, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Missile, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Feet, SegmentType.FlameThrower, SegmentType.Missile, SegmentType.BasicHead });
            }
            else if (_level >= 44)
            {
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Missile, SegmentType.Cannon, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Honey, SegmentType.FlameThrower, SegmentType.Spikes, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Medic, SegmentType.Cannon, SegmentType.Cannon, SegmentType.BasicHead });
            }
            else
            {
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Missile, SegmentType.Cannon, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.FlameThrower, SegmentType.Spikes, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Honey, SegmentType.Cannon, SegmentType.BasicHead });
            }

            // From here on the designs do not depend on level.
            TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Carapace, SegmentType.Medic, SegmentType.Honey, SegmentType.Missile, SegmentType.Cannon, SegmentType.BasicHead });
            TankRushPillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
            TankRushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.FlameThrower, SegmentType.BasicHead });
            TankRushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
            TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Missile, SegmentType.Missile, SegmentType.Spikes, SegmentType.BasicHead });

            // Feet with Spikes appears twice among the rush designs.
            RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Spikes, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.FlameThrower, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Cannon, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Feet, SegmentType.Spikes, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Missile, SegmentType.BasicHead });

            BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Carapace, SegmentType.Medic, SegmentType.Honey, SegmentType.Missile, SegmentType.Missile, SegmentType.BasicHead });
            BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Feet, SegmentType.FlameThrower, SegmentType.Cannon, SegmentType.Cannon, SegmentType.Spikes, SegmentType.BasicHead });

            CrowdControlPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Missile, SegmentType.Missile, SegmentType.BasicHead });
            CrowdControlPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.FlameThrower, SegmentType.FlameThrower, SegmentType.BasicHead });
            CrowdControlPillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.Cannon, SegmentType.BasicHead });

            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Honey, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.FlameThrower, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Spikes, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Missile, SegmentType.Cannon, SegmentType.BasicHead });
        }
    }
}
