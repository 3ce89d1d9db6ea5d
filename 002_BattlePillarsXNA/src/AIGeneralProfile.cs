/*
 * Defines a serializable team profile and an AI profile that fills it with segment stats when
 * constructed. The constructor runs the virtual setters in a fixed order. Available segments are
 * created first, then three basic heads are added, then the pillar lists and the hesitation values
 * are set. Subclasses supply segments, pillars, segment levels and base upgrade levels by
 * overriding. StatsFromTypeList turns a pillar, given as a list of segment types, into stats taken
 * from AvailableSegments. It picks the head's level from the pillar's length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    [DataContract]
    public class TeamProfile
    {
        [DataMember]
        public Team Team;

        [DataMember]
        public List<SegmentStats> AvailableSegments;
    }

    public class AIGeneralProfile : TeamProfile
    {
        protected SegmentStatManager _segmentStatManager;
        
        public List<List<SegmentType>> PreferredPillars;
        public List<List<SegmentType>> DerpPillars;
        public List<List<SegmentType>> BigPillars;
        public List<List<SegmentType>> RushPillars;
        public List<List<SegmentType>> TankRushPillars;
        public List<List<SegmentType>> BaseDefensePillars;
        public List<List<SegmentType>> CrowdControlPillars;
        public List<List<SegmentType>> FastPillars;

        public float BuildHesitation;
        public float SegmentHesitation;

        public AITraits AITraits;
        protected short _level;
        
        public AIStrategies StrategyOpening;
        public AIStrategies StrategyDefault;
        public AIStrategies StrategyBloodied;
        public AIStrategies StrategyPlayerBloodied;
        public AIStrategies StrategyOutnumbered;
        public AIStrategies StrategyBaseMobbed;
        public AIStrategies StrategyJustPooped;
        public AIStrategies StrategyJustTurtled;

        private Skin _skin;
        public bool Nightmare;

        /// <summary>
        /// Order matters here: SetAvailableSegments must assign AvailableSegments before
        /// SetAvailableHeadsAndCombos adds to it. These virtual calls run a subclass's overrides
        /// before that subclass's own constructor body, so overrides cannot rely on fields that
        /// body sets.
        /// </summary>
        public AIGeneralProfile(BattlepillarsGame game, Team team, short level, bool nightmare=false)
        {
            Team = team;
            Nightmare = nightmare;

            _segmentStatManager = game.Services.GetService<SegmentStatManager>();  
         
            // The skin depends on the team and the nightmare flag and is passed into every stats
            // object this profile makes.
            _skin = Constants.GetAITeamSkin(Team, nightmare);
            _level = level;

            SetAvailableSegments();
            SetAvailableHeadsAndCombos();
            SetPillarLists();
            SetBuildHesitation();
            SetSegmentHesitation();
          
        }


        public virtual float SetBuildHesitation()
        {
            BuildHesitation = 4f;
            return BuildHesitation;
        }

        public virtual float SetSegmentHesitation()
        {
            SegmentHesitation = 1f;
            return SegmentHesitation;
        }

        /// <summary>
        /// The base creates a fresh empty list. An override must still assign AvailableSegments,
        /// because the heads are appended to it right after this call.
        /// </summary>
        public virtual List<SegmentStats> SetAvailableSegments()
        {
            AvailableSegments = new List<SegmentStats>();

            return AvailableSegments;
        }

        public virtual void SetPillarLists()
        {
            PreferredPillars = new List<List<SegmentType>>();
            DerpPillars = new List<List<SegmentType>>();
            RushPillars = new List<List<SegmentType>>();
            TankRushPillars = new List<List<SegmentType>>();
            BigPillars = new List<List<SegmentType>>();
            BaseDefensePillars = new List<List<SegmentType>>();
            CrowdControlPillars = new List<List<SegmentType>>();
        }

        /// <summary>
        /// The base gives level 1 for every type; MakeStats asks this method for each non-head
        /// segment's level.
        /// </summary>
        public virtual byte GetSegmentLevel(SegmentType segmentType)
        {
            return 1;
        }

        public virtual byte GetBaseUpgradeLevel(BaseUpgradeType upgradeType)
        {
            return 0;
        }

        /// <summary>
        /// Builds one entry per BaseUpgradeType value, each holding the level from the virtual
        /// GetBaseUpgradeLevel, so in the base class every entry is 0.
        /// </summary>
        public Dictionary<BaseUpgradeType, int> GetBaseUpgradeStats()
        {
            Dictionary<BaseUpgradeType, int> stats = new Dictionary<BaseUpgradeType, int>();
            foreach (BaseUpgradeType upgradeType in Enum.GetValues(typeof(BaseUpgradeType)))
            {
                stats.Add(upgradeType, (int)this.GetBaseUpgradeLevel(upgradeType));
            }
            return stats;
        }

        /// <summary>
        /// Heads are added at levels 1, 2 and 3 regardless of GetSegmentLevel, so that
        /// StatsFromTypeList can find a head of each level.
        /// </summary>
        protected void SetAvailableHeadsAndCombos()
        {
            AvailableSegments.Add(_segmentStatManager.MakeStats(SegmentType.BasicHead, this.Team, 1, true, _skin));
            AvailableSegments.Add(_segmentStatManager.MakeStats(SegmentType.BasicHead, this.Team, 2, true, _skin));
            AvailableSegments.Add(_segmentStatManager.MakeStats(SegmentType.BasicHead, this.Team, 3, true, _skin));
        }

        /// <summary>
        /// BasicHead is skipped because its three levels were already added by
        /// SetAvailableHeadsAndCombos.
        /// </summary>
        protected void AddToAvailableSegments(SegmentType segmentType)
        {
            if (segmentType != SegmentType.BasicHead)
            {
                AvailableSegments.Add(MakeStats(segmentType));
            }
        }

        public List<SegmentStats> StatsFromTypeList(List<SegmentType> segmentTypes)
        {
            //Get heads depending on number of segments.
            List<SegmentStats> result = new List<SegmentStats>();
            byte n;
            for (n = 0; n < segmentTypes.Count; n++)
            {
                SegmentType segType = segmentTypes[n];
                SegmentStats stat;
                if (segType == SegmentType.BasicHead)
                {
                    // The head level grows with pillar length. A list shorter than
                    // Level2HeadSegmentCount gets the level 1 head. One at least that long but
                    // shorter than Level3HeadSegmentCount gets level 2. Anything longer gets level
                    // 3.
                    if (segmentTypes.Count < Constants.Level2HeadSegmentCount)
                    {
                        stat = this.AvailableSegments.Find(s => s.Type == segType && s.Level == 1);
                    }
                    else if (segmentTypes.Count < Constants.Level3HeadSegmentCount)
                    {
                        stat = this.AvailableSegments.Find(s => s.Type == segType && s.Level == 2);
                    }
                    else
                    {
                        stat = this.AvailableSegments.Find(s => s.Type == segType && s.Level == 3);
                    }
                }
                else
                {
                    // Takes the first stats of that type, at whatever level it was made with.
                    stat = this.AvailableSegments.Find(s => s.Type == segType);
                }

                // Types with no matching stats are dropped, so the result can be shorter than the
                // input list.
                if (stat != null)
                {
                    result.Add(stat);
                }
            }
            return result;
        }

        /// <summary>
        /// The level comes from the virtual GetSegmentLevel, and the team and skin come from this
        /// profile.
        /// </summary>
        public SegmentStats MakeStats(SegmentType segmentType)
        {
            return _segmentStatManager.MakeStats(segmentType, this.Team, this.GetSegmentLevel(segmentType), true, _skin);
        }

    }
}
