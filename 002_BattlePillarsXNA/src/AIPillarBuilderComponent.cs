/*
 * Runs a computer opponent that spends leaves on battlepillars. Each Update stops if paused or if
 * Team2's base is dead, may upgrade Team2's leaf producer, and launches once leaves reach the
 * current threshold, the cost check passes and a hesitation timer has run out. LaunchBattlepillar
 * spawns the prepared pillar and calls NewBattlepillar, which dequeues the next segment list from
 * a strategy queue and sets its cost and hesitation. ChooseNewStrategy refills that queue when it
 * is empty. The component uses Team2's producer, base and units as its own side and Team1's as the
 * opponent's.
 */
using Jalreza.XNA;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattlePillars.XNA
{
    public class AIPillarBuilderComponent:BaseGameComponent
    {
        PlayerVsAIGameState _battlefield;

        /// <summary>
        /// Stats of the pillar that the next launch will spawn. They stay null until
        /// NewBattlepillar first runs, so the first LaunchBattlepillar spawns nothing and only
        /// prepares a pillar.
        /// </summary>
        private List<SegmentStats> _currentPillarStats;
        /// <summary>
        /// Sum of segment costs in _currentPillarStats. Update compares it against leaves and max
        /// leaves.
        /// </summary>
        private int _nextPillarCost;

        /// <summary>
        /// Seconds left before the prepared pillar may launch. Update counts it down only while the
        /// pillar is affordable.
        /// </summary>
        private float _hesitationCounter;
        private float _buildHesitation;
        private float _segmentHesitation;

        public Team Team;

        AIGeneralProfile _generalProfile;
        /// <summary>
        /// Probability from 0 to 1 that ChooseNewStrategy builds DerpPillars instead of the chosen
        /// strategy's pillars.
        /// </summary>
        private float _derpChance;

        /// <summary>
        /// Pillars still to build under the current strategy, launched in queue order. When it is
        /// empty, ChooseNewStrategy refills it.
        /// </summary>
        protected Queue<List<SegmentType>> _pillarsToBuild;

        protected List<AIStrategies> _possibleStrategies;

        protected AIStrategies _currentStrategy;
        /// <summary>
        /// Times each strategy has been chosen, keyed by every AIStrategies value.
        /// </summary>
        protected Dictionary<AIStrategies, short> _strategyCounter;
        /// <summary>
        /// Number of ChooseNewStrategy calls so far. Zero selects the opening strategy, and up to
        /// one applies the ComeOutSwinging speed-up.
        /// </summary>
        protected short _strategiesInacted;

        /// <summary>
        /// True when Team1 has more segments on the field than Team2, as of the last
        /// NewBattlepillar.
        /// </summary>
        protected bool _outNumbered;

        /// <summary>
        /// Total leaf cost of every segment in every RushPillars entry. It is zero unless the
        /// profile has SaveForRush.
        /// </summary>
        protected int _rushLeafThreshold;
        /// <summary>
        /// Leaves that must be held before launching. A Rush sets it to the rush total and each
        /// launch subtracts that pillar's cost, so it can fall below zero and then never blocks.
        /// </summary>
        protected int _currentLeafTheshold;

        public bool Paused;

        public AIPillarBuilderComponent(BattlepillarsGame game, AIGeneralProfile generalProfile, PlayerVsAIGameState battlefield):base(game)
        {
            Team = generalProfile.Team;
            _battlefield = battlefield;
            _generalProfile = generalProfile;
            _buildHesitation = generalProfile.BuildHesitation;
            _segmentHesitation = generalProfile.SegmentHesitation;

            // Every enum value starts at zero, so the increment in ChooseNewStrategy always finds
            // its key.
            _strategyCounter = new Dictionary<AIStrategies, short>();
            foreach (AIStrategies strategy in Enum.GetValues(typeof(AIStrategies)))
            {
                _strategyCounter.Add(strategy, 0);
            }

            // Dumb is tested first, so a profile flagged both Dumb and Smart gets 0.25.
            if ((_generalProfile.AITraits & AITraits.Dumb) == AITraits.Dumb)
            {
                _derpChance = 0.25f;
            }
            else if ((_generalProfile.AITraits & AITraits.Smart) == AITraits.Smart)
            {
                _derpChance = 0f;
            }
            else
            {
                _derpChance = 0.05f;
            }

            _rushLeafThreshold = 0;
            if ((_generalProfile.AITraits & AITraits.SaveForRush) == AITraits.SaveForRush)
            {
                // Example: two rush pillars whose segments cost 10+20 and 15+25 give a threshold
                // of 70.
                foreach (List<SegmentType> pillartype in _generalProfile.RushPillars)
                {
                    List<SegmentStats> rushStats = _generalProfile.StatsFromTypeList(pillartype);
                    foreach (SegmentStats stat in rushStats)
                    {
                        _rushLeafThreshold += stat.Cost;
                    }
                }
            }
        }

        public override void Update()
        {
            base.Update();

            if (Paused || _battlefield.Team2Base.Dead)
            {
                return;
            }

            // Below producer level 6, an upgrade is requested whenever the next pillar or the rush
            // threshold needs more leaves than the team can hold. Otherwise neither could ever be
            // reached. The request repeats every frame while this holds.
            if (_battlefield.Team2LeafProducer.Level < 6)
            {
                int maxLeaves = _battlefield.GetMaxLeaves(Team);
                if (_nextPillarCost > maxLeaves || _currentLeafTheshold > maxLeaves)
                {
                    _battlefield.Team2LeafProducer.Upgrade();
                }
            }

            if (_battlefield.Leaves[Team] >= _currentLeafTheshold && _battlefield.BattlepillarCostCheck(_nextPillarCost, Team))
            {
                // The producer is upgraded only when the spend still leaves enough for the pillar.
                // Example: 100 leaves, upgrade cost 50 and pillar 40 gives 100 > 90, so it
                // upgrades.
                if ((_battlefield.Leaves[Team] > (_battlefield.Team2LeafProducer.UpgradeCost + _nextPillarCost)))
                {
                    _battlefield.Team2LeafProducer.Upgrade();
                }

                // Hesitation only ticks once the pillar is affordable, so the delay is added on
                // top of saving time.
                if (_hesitationCounter > 0)
                {
                    _hesitationCounter -= _game.Elapsed;
                    return;
                }

                // Pacifist never launches while the opponent has no units. The expired hesitation
                // stays spent, so the launch happens on the first frame the opponent fields a
                // unit.
                if (_battlefield.Team1Units.Count < 1 && (_generalProfile.AITraits & AITraits.Pacifist) == AITraits.Pacifist)
                {
                    return;
                }

                // HoldBack waits until the opponent has more units than this side.
                if (_battlefield.Team1Units.Count <= _battlefield.Team2Units.Count && (_generalProfile.AITraits & AITraits.HoldBack) == AITraits.HoldBack)
                {
                    return;
                }

                LaunchBattlepillar();
            }
        }

        public void NewBattlepillar()
        {
            // Computed before ChooseNewStrategy, because the outnumbered strategy depends on it.
            _outNumbered = _battlefield.Team1Profile.TotalSegementsOnField > _battlefield.Team2Profile.TotalSegementsOnField;

            if (_pillarsToBuild == null || _pillarsToBuild.Count <= 0)
            {
                ChooseNewStrategy();
            }

            // Each call consumes one pillar, so a strategy runs through its whole list before
            // another is chosen.
            _currentPillarStats = _generalProfile.StatsFromTypeList(_pillarsToBuild.Dequeue());

            _nextPillarCost = 0;

            // Hesitation is the base build time plus one segment time per segment, then scaled by
            // trait factors. Example: build 2, segment 0.5, three segments under TankRush gives
            // 2*0.75 + 1.5 = 3.0.
            _hesitationCounter = _buildHesitation;

            if (_currentStrategy == AIStrategies.TankRush)
            {
                _hesitationCounter *= 0.75f;
            }

            foreach (SegmentStats segment in _currentPillarStats)
            {
                _nextPillarCost += segment.Cost;
                _hesitationCounter += _segmentHesitation;
            }

            // ChooseNewStrategy has already incremented the count, so a value of one or less means
            // the pillars of the first strategy.
            if (_strategiesInacted <= 1 && (_generalProfile.AITraits & AITraits.ComeOutSwinging) == AITraits.ComeOutSwinging)
            {
                _hesitationCounter *= 0.5f;
            }

            if (_currentStrategy == AIStrategies.Rush && (_generalProfile.AITraits & AITraits.SaveForRush) == AITraits.SaveForRush)
            {
                _hesitationCounter *= 0.5f;
            }

            // When the opponent has zero segments, the check 0*2 holds, so the arrogant delay is
            // doubled.
            if (!_outNumbered && (_generalProfile.AITraits & AITraits.Arrogant) == AITraits.Arrogant)
            {
                if (_battlefield.Team2Profile.TotalSegementsOnField >= (_battlefield.Team1Profile.TotalSegementsOnField * 2))
                {
                    _hesitationCounter *= 2f;
                }
                else
                {
                    _hesitationCounter *= 1.25f;
                }
            }

            // The Comeback and LastStand factors stack. A bloodied base below a quarter health
            // with both traits gets 0.75*0.05.
            if (_battlefield.Team2Base.Bloodied)
            {
                if ((_generalProfile.AITraits & AITraits.Comeback) == AITraits.Comeback)
                {
                    _hesitationCounter *= 0.75f;
                }

                if (_battlefield.Team2Base.Health < (_battlefield.Team2Base.MaxHealth / 4f) && (_generalProfile.AITraits & AITraits.LastStand) == AITraits.LastStand)
                {
                    _hesitationCounter *= 0.05f;
                }
            }

            if (_battlefield.Team2Base.Mobbed && (_generalProfile.AITraits & AITraits.Defensive) == AITraits.Defensive)
            {
                _hesitationCounter *= 0.5f;
            }

            // A weakened opponent slows building. The factors multiply with the earlier ones, for
            // example 3.0 * 0.5 * 2.0 = 3.0.
            if (_battlefield.Team1Base.Bloodied)
            {
                if (_battlefield.Team1Base.Health <= (_battlefield.Team1Base.MaxHealth / 4f))
                {
                    _hesitationCounter *= 2.0f;
                }
                else
                {
                    _hesitationCounter *= 1.25f;
                }
            }
        }

        public void ChooseNewStrategy()
        {
            // The queue is cleared first so that the null check further down can detect when no
            // pillar list was found.
            _pillarsToBuild = null;
            _currentStrategy = AIStrategies.None;

            // The profile's opening strategy is used only on the very first call.
            if (_strategiesInacted == 0 && _generalProfile.StrategyOpening != AIStrategies.None)
            {
                _currentStrategy = _generalProfile.StrategyOpening;
            }
            else
            {
                // Each applicable situational strategy is added once, and one is then picked
                // uniformly at random. Example: default plus bloodied gives each a 1 in 2 chance.
                _possibleStrategies = new List<AIStrategies>();
                if (_outNumbered && _generalProfile.StrategyOutnumbered != AIStrategies.None)
                {
                    _possibleStrategies.Add(_generalProfile.StrategyOutnumbered);
                }
                if (_generalProfile.StrategyDefault != AIStrategies.None)
                {
                    _possibleStrategies.Add(_generalProfile.StrategyDefault);
                }

                if (_battlefield.Team2Base.Bloodied && _generalProfile.StrategyBloodied != AIStrategies.None)
                {
                    _possibleStrategies.Add(_generalProfile.StrategyBloodied);
                }
                if (_battlefield.Team1Base.Bloodied && _generalProfile.StrategyPlayerBloodied != AIStrategies.None)
                {
                    _possibleStrategies.Add(_generalProfile.StrategyPlayerBloodied);
                }

                if (_battlefield.Team2Base.Mobbed && _generalProfile.StrategyBaseMobbed != AIStrategies.None)
                {
                    _possibleStrategies.Add(_generalProfile.StrategyBaseMobbed);
                }

                if (_possibleStrategies.Count > 0)
                {
                    _currentStrategy = _possibleStrategies[_random.Next(0, _possibleStrategies.Count)];
                }
                else
                {
                    // With no candidates, StrategyDefault is used even if it is None, and the
                    // switch then falls through to the preferred fallback.
                    _currentStrategy = _generalProfile.StrategyDefault;
                }
            }

            // A derp roll replaces only the pillar list. _currentStrategy keeps the chosen value,
            // so a Rush can still set the rush threshold. With Dumb's 0.25, about one call in four
            // derps.
            float derpRoll = (float)_random.NextDouble();
            if (derpRoll < _derpChance)
            {
                if (_generalProfile.DerpPillars != null && _generalProfile.DerpPillars.Count > 0)
                {
                    _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.DerpPillars);
                }
            }
            else
            {
                // Strategies with no case here, and lists that are missing or empty, leave the
                // queue null.
                switch (_currentStrategy)
                {
                    case AIStrategies.BaseDefense:
                        {
                            if (_generalProfile.BaseDefensePillars != null && _generalProfile.BaseDefensePillars.Count > 0)
                            {
                                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.BaseDefensePillars);
                            }
                            break;
                        }
                    case (AIStrategies.BigPillars):
                        {
                            if (_generalProfile.BigPillars != null && _generalProfile.BigPillars.Count > 0)
                            {
                                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.BigPillars);
                            }
                            break;
                        }
                    case (AIStrategies.CrowdControl):
                        {
                            if (_generalProfile.CrowdControlPillars != null && _generalProfile.CrowdControlPillars.Count > 0)
                            {
                                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.CrowdControlPillars);
                            }
                            break;
                        }
                    case (AIStrategies.Derp):
                        {
                            if (_generalProfile.DerpPillars != null && _generalProfile.DerpPillars.Count > 0)
                            {
                                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.DerpPillars);
                            }
                            break;
                        }
                    case (AIStrategies.FastPillars):
                        {
                            if (_generalProfile.FastPillars != null && _generalProfile.FastPillars.Count > 0)
                            {
                                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.FastPillars);
                            }
                            break;
                        }
                    case (AIStrategies.Rush):
                        {
                            if (_generalProfile.RushPillars != null && _generalProfile.RushPillars.Count > 0)
                            {
                                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.RushPillars);
                            }
                            break;
                        }
                    case (AIStrategies.TankRush):
                        {
                            if (_generalProfile.TankRushPillars != null && _generalProfile.TankRushPillars.Count > 0)
                            {
                                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.TankRushPillars);
                            }
                            break;
                        }
                }
            }

            // Fallback: build PreferredPillars and record the strategy as Preferred.
            if (_pillarsToBuild == null)
            {
                _currentStrategy = AIStrategies.Preferred;
                _pillarsToBuild = new Queue<List<SegmentType>>(_generalProfile.PreferredPillars);
            }

            _strategyCounter[_currentStrategy]++;
            _strategiesInacted++;

            // The rush threshold is set here and reduced by each launch, so the AI saves the full
            // rush cost before the first rush pillar. Example: a threshold of 70 with pillars
            // costing 30 and 40 becomes 40 and then 0.
            if (_currentStrategy == AIStrategies.Rush)
            {
                _currentLeafTheshold = _rushLeafThreshold;
            }
        }

        protected void LaunchBattlepillar()
        {
            if (_currentPillarStats != null)
            {
                _battlefield.SpawnBattlepillar(_currentPillarStats, Team, null);

                // Records the segment count minus one in Team2's longest and shortest pillar
                // stats.
                int length = _currentPillarStats.Count - 1;
                if (length > _battlefield.BattleStats.Team2LongestCaterpillar)
                {
                    _battlefield.BattleStats.Team2LongestCaterpillar = length;
                }
                if (length < _battlefield.BattleStats.Team2ShortestCaterpillar)
                {
                    _battlefield.BattleStats.Team2ShortestCaterpillar = length;
                }
            }

            // Subtracting even outside a rush keeps lowering the threshold below zero.
            _currentLeafTheshold -= _nextPillarCost;

            NewBattlepillar();
        }

        /// <summary>
        /// Spawns the first preferred pillar immediately, skipping the leaf, cost and hesitation
        /// checks, then prepares the next pillar.
        /// </summary>
        public void TutorialLaunch()
        {
            _currentPillarStats = _generalProfile.StatsFromTypeList(_generalProfile.PreferredPillars.FirstOrDefault());

            _battlefield.SpawnBattlepillar(_currentPillarStats, Team, null);

            NewBattlepillar();
        }
    }
}
