/*
 * Enemy profile that tunes the Junk team by level and nightmare mode. The constructor sets traits
 * and per-situation strategies shared by all levels, then adds to or overwrites some of them
 * through a level switch. The Set methods compute hesitations and the available segment list,
 * store each result in the inherited property and also return it. GetSegmentLevel and
 * GetBaseUpgradeLevel raise strengths at level thresholds, and nightmare mode lifts them to
 * prestige or full values. SetPillarLists fills the inherited design lists, one per strategy, with
 * segment sequences that each end in BasicHead.
 */
using System.Collections.Generic;

namespace BattlePillars.XNA
{
    /// <summary>
    /// The junkyard general of levels 31 to 40: flamethrowers and grenades behind armor, mines and
    /// medics, faster and better upgraded than the spooky general.
    /// </summary>
    public class JunkGeneralProfile : AIGeneralProfile
    {
        public JunkGeneralProfile(BattlepillarsGame game, short level, bool nightmare = false) : base(game, Team.Junk, level, nightmare)
        {
            AITraits = AITraits.Comeback | AITraits.ComeOutSwinging | AITraits.Smart | AITraits.Defensive;
            // These two strategies are set for every level; the switch below only overwrites the
            // strategies it names, so any strategy a case leaves out keeps this value or the base
            // class's.
            StrategyDefault = AIStrategies.Preferred;
            StrategyBaseMobbed = AIStrategies.BaseDefense;

            switch (_level)
            {
                // Level 40 is the only level that sets an opening strategy; it also lists every
                // situational strategy.
                case 40:
                    AITraits |= AITraits.LastStand;
                    StrategyOpening = AIStrategies.BigPillars;
                    StrategyDefault = AIStrategies.TankRush;
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    StrategyBloodied = AIStrategies.BigPillars;
                    StrategyOutnumbered = AIStrategies.CrowdControl;
                    break;
                // Stacked case labels give 38 and 39 identical settings, as for 36–37 and 34–35.
                case 39:
                case 38:
                    AITraits |= AITraits.LastStand;
                    StrategyDefault = AIStrategies.TankRush;
                    StrategyPlayerBloodied = AIStrategies.Rush;
                    StrategyOutnumbered = AIStrategies.CrowdControl;
                    break;
                case 37:
                case 36:
                    AITraits |= AITraits.LastStand;
                    StrategyBloodied = AIStrategies.BigPillars;
                    StrategyOutnumbered = AIStrategies.CrowdControl;
                    break;
                case 35:
                case 34:
                    StrategyDefault = AIStrategies.TankRush;
                    StrategyBloodied = AIStrategies.Rush;
                    StrategyOutnumbered = AIStrategies.CrowdControl;
                    break;
                // Covers every level not listed above, such as 31 to 33; this is the only branch
                // that adds Arrogant, while 36 to 40 add LastStand instead.
                default:
                    AITraits |= AITraits.Arrogant;
                    StrategyBloodied = AIStrategies.BigPillars;
                    StrategyOutnumbered = AIStrategies.Rush;
                    break;
            }
        }

        /// <summary>
        /// Nightmare is tested first, so nightmare level 40 gets 0.4 rather than 0.6. Otherwise the
        /// value falls with level: 1 up to 35, 0.75 for 36–39 and 0.6 at 40.
        /// </summary>
        public override float SetBuildHesitation()
        {
            if (Nightmare)
                BuildHesitation = 0.4f;
            else if (_level == 40)
                BuildHesitation = 0.6f;
            else if (_level >= 36)
                BuildHesitation = 0.75f;
            else
                BuildHesitation = 1f;

            return BuildHesitation;
        }

        /// <summary>
        /// Expressed as a fraction of 1400: 200/1400 ≈ 0.143 below level 36, 175/1400 = 0.125 from
        /// 36 on, and 0 in nightmare mode.
        /// </summary>
        public override float SetSegmentHesitation()
        {
            if (Nightmare)
                SegmentHesitation = 0;
            else if (_level >= 36)
                SegmentHesitation = (float)(175.0 / 1400.0);
            else
                SegmentHesitation = (float)(200.0 / 1400.0);

            return SegmentHesitation;
        }

        public override List<SegmentStats> SetAvailableSegments()
        {
            // A new list on every call, so calling again replaces the eight segment types instead
            // of adding duplicates.
            AvailableSegments = new List<SegmentStats>();

            AddToAvailableSegments(SegmentType.Armor);
            AddToAvailableSegments(SegmentType.Carapace);
            AddToAvailableSegments(SegmentType.Gun);
            AddToAvailableSegments(SegmentType.Grenade);
            AddToAvailableSegments(SegmentType.Mines);
            AddToAvailableSegments(SegmentType.Bellows);
            AddToAvailableSegments(SegmentType.Medic);
            AddToAvailableSegments(SegmentType.FlameThrower);

            return AvailableSegments;
        }

        /// <summary>
        /// Levels 1 to 3; nightmare adds 3, giving the prestige levels 4 to 6.
        /// </summary>
        public override byte GetSegmentLevel(SegmentType segmentType)
        {
            byte segmentLevel;
            // Each type has its own threshold; level 35 gives FlameThrower 2, Mines 3, Grenade 3
            // and Carapace 2. Armor, Gun and any other type fall to the default of 3.
            switch (segmentType)
            {
                case SegmentType.FlameThrower:
                    segmentLevel = (byte)(_level >= 38 ? 3 : _level >= 34 ? 2 : 1);
                    break;
                case SegmentType.Mines:
                    segmentLevel = (byte)(_level >= 33 ? 3 : 2);
                    break;
                case SegmentType.Grenade:
                    segmentLevel = (byte)(_level >= 35 ? 3 : 2);
                    break;
                case SegmentType.Carapace:
                case SegmentType.Medic:
                    segmentLevel = (byte)(_level >= 36 ? 3 : 2);
                    break;
                case SegmentType.Bellows:
                    segmentLevel = (byte)(_level >= 37 ? 3 : 2);
                    break;
                default:
                    segmentLevel = 3;
                    break;
            }

            // Adding 3 after the switch means a level 35 nightmare FlameThrower is 5; the result
            // never goes above 6.
            if (Nightmare)
                segmentLevel += 3;

            return segmentLevel;
        }

        public override byte GetBaseUpgradeLevel(BaseUpgradeType upgradeType)
        {
            // In nightmare mode every upgrade is 3, whatever the level.
            if (Nightmare)
                return 3;

            // Without nightmare, level 37 gives Defense 3 and Production 2; every other upgrade
            // type is 3.
            switch (upgradeType)
            {
                case BaseUpgradeType.Defense:
                    return (byte)(_level >= 36 ? 3 : 2);
                case BaseUpgradeType.Production:
                    return (byte)(_level >= 38 ? 3 : 2);
                default:
                    return 3;
            }
        }

        public override void SetPillarLists()
        {
            // The base call runs before anything is added, and every design below is appended to
            // the inherited lists.
            base.SetPillarLists();

            DerpPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
            DerpPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Grenade, SegmentType.BasicHead });
            DerpPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.FlameThrower, SegmentType.BasicHead });

            // Preferred designs grow with level: four designs of up to five segments before the
            // head from 38 on, three designs for 34–37, and three shorter ones below 34.
            if (_level >= 38)
            {
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Medic, SegmentType.FlameThrower, SegmentType.FlameThrower, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Grenade, SegmentType.Grenade, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Bellows, SegmentType.FlameThrower, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Medic, SegmentType.Mines, SegmentType.Grenade, SegmentType.FlameThrower, SegmentType.BasicHead });
            }
            else if (_level >= 34)
            {
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.FlameThrower, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Grenade, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Medic, SegmentType.FlameThrower, SegmentType.BasicHead });
            }
            else
            {
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.FlameThrower, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Grenade, SegmentType.Gun, SegmentType.BasicHead });
                PreferredPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.Armor, SegmentType.Gun, SegmentType.BasicHead });
            }

            // From level 36 the tank rush pairs two heavy pillars with three single-weapon
            // escorts; below 36 it uses one heavy pillar, two Gun pillars and one Mines pillar.
            if (_level >= 36)
            {
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Carapace, SegmentType.Medic, SegmentType.Bellows, SegmentType.FlameThrower, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Grenade, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Grenade, SegmentType.FlameThrower, SegmentType.Gun, SegmentType.Gun, SegmentType.BasicHead });
            }
            else
            {
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Bellows, SegmentType.FlameThrower, SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
                TankRushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
            }

            // Rush designs are single-weapon pillars; Gun and FlameThrower each appear twice as
            // separate entries.
            RushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.FlameThrower, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Grenade, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Gun, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.FlameThrower, SegmentType.BasicHead });
            RushPillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });

            // The big, crowd-control and base-defense designs are the same at every level.
            BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Armor, SegmentType.Carapace, SegmentType.Medic, SegmentType.Mines, SegmentType.Grenade, SegmentType.FlameThrower, SegmentType.BasicHead });
            BigPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.Carapace, SegmentType.Bellows, SegmentType.FlameThrower, SegmentType.FlameThrower, SegmentType.Gun, SegmentType.BasicHead });

            CrowdControlPillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.FlameThrower, SegmentType.FlameThrower, SegmentType.BasicHead });
            CrowdControlPillars.Add(new List<SegmentType>() { SegmentType.Carapace, SegmentType.Grenade, SegmentType.Grenade, SegmentType.BasicHead });
            CrowdControlPillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.Mines, SegmentType.FlameThrower, SegmentType.BasicHead });

            // Base defense relies mostly on short Bellows, FlameThrower and Mines pillars, plus
            // one armored three-segment pillar.
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Bellows, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.FlameThrower, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Mines, SegmentType.BasicHead });
            BaseDefensePillars.Add(new List<SegmentType>() { SegmentType.Armor, SegmentType.FlameThrower, SegmentType.Gun, SegmentType.BasicHead });
        }
    }
}
