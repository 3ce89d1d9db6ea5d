/*
 * Holds the game's fixed rules and tables as static lookups. These cover per-level settings
 * derived from a level number, shop prices, skin stats and texture names, agreement between two
 * players' unlocks for multiplayer, in-app purchase identifiers and pack sizes, and colours.
 * Array-backed level getters pass the number through LevelIndex, which clamps it to 1..50 before
 * indexing, so they never throw on a bad level. Dictionary-backed getters use the raw level and
 * fall back to a neutral value (None, 0 or an empty list) when there is no entry. The purchase
 * helpers convert between PurchaseType, ID strings and pack amounts through the shared
 * AppleAmounts and StarfruitAmounts arrays, so those arrays must stay in step with the ID
 * suffixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.Core;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    /// <summary>
    /// Game data: the 50 campaign levels (ten per environment), prices, skins, purchases and
    /// colours. Lengths in screen units are computed on each read, since Screen.Scale is set only
    /// once the game runs.
    /// </summary>
    public static class Constants
    {
        #region Units and battle rules
        public const int MaxMultiTarget = 5;
        public const int Level2HeadSegmentCount = 4;
        public const int Level3HeadSegmentCount = 7;
        public const int BaseDefenseBonus = 50;
        public const float MinimumSpeedMod = 0.25f;
        public const float TurtleEffect = 0.6f;
        public const double TurtleTime = 8;

        /// <summary>
        /// Declared static readonly rather than const because C# allows no DateTime constants.
        /// </summary>
        public static readonly DateTime DateTimeMin = DateTime.MinValue;

        /// <summary>
        /// Each length is a number of screen units; ScreenUnit.Value gives the scaled float.
        /// Copying one of these into a static field initializer would freeze it at whatever scale
        /// applied when the class was first touched.
        /// </summary>
        public static float SegmentSize
        {
            get { return new ScreenUnit(40).Value; }
        }

        public static float ScreenUnit4
        {
            get { return new ScreenUnit(4).Value; }
        }

        public static float FrontLineBuffer
        {
            get { return new ScreenUnit(300).Value; }
        }

        /// <summary>
        /// World units per second of one speed step, the unit of segment speeds.
        /// </summary>
        public static float SpeedUnit
        {
            get { return new ScreenUnit(8).Value; }
        }

        public static float StartingSpeed
        {
            get { return new ScreenUnit(60).Value; }
        }

        public static float MinimumSpeed
        {
            get { return new ScreenUnit(12).Value; }
        }

        /// <summary>
        /// Damage multiplier after the flat armor subtraction: 1 with no armor, 0.5 at 25 armor.
        /// </summary>
        public static float CalculateArmorResist(float armor)
        {
            // Armor is floored at 0, so the multiplier never exceeds 1. At 50 armor it is 1 / (1 +
            // 2) = 0.333, and at 100 armor 1 / 5 = 0.2. The value falls toward zero but never
            // reaches it.
            return 1f / (1f + Math.Max(armor, 0f) * 0.04f);
        }
        #endregion

        #region Levels
        /// <summary>
        /// Indexed by (level - 1) / 10, so the order sets the campaign: levels 1–10 Garden, 11–20
        /// Jungle, 21–30 Spooky, 31–40 Junk and 41–50 Robot. Exactly five entries are needed,
        /// because a clamped index reaches 4.
        /// </summary>
        private static readonly EnvironmentType[] LevelEnvironments =
        {
            EnvironmentType.Garden, EnvironmentType.Jungle, EnvironmentType.Spooky, EnvironmentType.Junk, EnvironmentType.Robot
        };

        /// <summary>
        /// Challenges needed to open the first level of each environment: 1, 11, 21, 31 and 41.
        /// </summary>
        private static readonly short[] GoldRequirements = { 0, 5, 12, 20, 28 };

        /// <summary>
        /// These are level numbers, not indices. GetBattlefieldMode compares them with the raw
        /// stage number without clamping.
        /// </summary>
        private static readonly short[] LeafChallengeLevels = { 7, 14, 28, 32, 45 };

        /// <summary>
        /// Flags are combined with | for levels that have both rain and lightning. Levels missing
        /// here get Weather.None from GetLevelWeather.
        /// </summary>
        private static readonly Dictionary<short, Weather> LevelWeather = new Dictionary<short, Weather>
        {
            { 6, Weather.Rain }, { 13, Weather.Rain }, { 16, Weather.Rain }, { 19, Weather.Rain },
            { 22, Weather.Rain | Weather.Lightning }, { 25, Weather.Rain | Weather.Lightning }, { 28, Weather.Rain | Weather.Lightning },
            { 30, Weather.Rain | Weather.Lightning }, { 34, Weather.Rain }, { 38, Weather.Rain }, { 43, Weather.Lightning },
            { 47, Weather.Lightning }, { 50, Weather.Rain | Weather.Lightning }
        };

        /// <summary>
        /// Levels 1 to 50 in order. Leaf-challenge levels, where production and leaves are fixed,
        /// get time, size and segment challenges only.
        /// </summary>
        private static readonly ChallengeType[] LevelChallenges =
        {
            ChallengeType.Time, ChallengeType.Segment, ChallengeType.Size, ChallengeType.Leaf, ChallengeType.Collect,
            ChallengeType.Production, ChallengeType.Size, ChallengeType.Segment, ChallengeType.Leaf, ChallengeType.Time,
            ChallengeType.Time, ChallengeType.Segment, ChallengeType.Size, ChallengeType.Time, ChallengeType.Collect,
            ChallengeType.Production, ChallengeType.Size, ChallengeType.Segment, ChallengeType.Leaf, ChallengeType.Time,
            ChallengeType.Time, ChallengeType.Segment, ChallengeType.Size, ChallengeType.Leaf, ChallengeType.Collect,
            ChallengeType.Production, ChallengeType.Size, ChallengeType.Segment, ChallengeType.Leaf, ChallengeType.Time,
            ChallengeType.Time, ChallengeType.Segment, ChallengeType.Size, ChallengeType.Leaf, ChallengeType.Collect,
            ChallengeType.Production, ChallengeType.Size, ChallengeType.Segment, ChallengeType.Leaf, ChallengeType.Time,
            ChallengeType.Time, ChallengeType.Segment, ChallengeType.Size, ChallengeType.Leaf, ChallengeType.Size,
            ChallengeType.Production, ChallengeType.Size, ChallengeType.Segment, ChallengeType.Leaf, ChallengeType.Time
        };

        /// <summary>
        /// GetChallengeSegment returns these list instances themselves, not copies. Callers must
        /// treat the returned list as read-only, or later reads of the same level will see their
        /// changes.
        /// </summary>
        private static readonly Dictionary<short, List<SegmentType>> ChallengeSegments = new Dictionary<short, List<SegmentType>>
        {
            { 2, new List<SegmentType> { SegmentType.Gun, SegmentType.Armor, SegmentType.Feet } },
            { 8, new List<SegmentType> { SegmentType.Cannon, SegmentType.Armor } },
            { 12, new List<SegmentType> { SegmentType.Gun, SegmentType.Grenade, SegmentType.Feet } },
            { 18, new List<SegmentType> { SegmentType.Cannon, SegmentType.Armor, SegmentType.Medic } },
            { 22, new List<SegmentType> { SegmentType.Spikes, SegmentType.Carapace, SegmentType.Feet } },
            { 28, new List<SegmentType> { SegmentType.Cannon, SegmentType.Grenade, SegmentType.Armor } },
            { 32, new List<SegmentType> { SegmentType.Grub, SegmentType.Honey, SegmentType.Armor } },
            { 38, new List<SegmentType> { SegmentType.Mines, SegmentType.Bellows, SegmentType.Armor } },
            { 42, new List<SegmentType> { SegmentType.FlameThrower, SegmentType.Carapace, SegmentType.Feet } },
            { 48, new List<SegmentType> { SegmentType.Cannon, SegmentType.Spikes, SegmentType.Medic } }
        };

        /// <summary>
        /// Negative: the longest pillar may have at most that many segments. Positive: the shortest
        /// needs at least that many.
        /// </summary>
        private static readonly Dictionary<short, int> ChallengeSizes = new Dictionary<short, int>
        {
            { 3, -3 }, { 7, 4 }, { 13, -4 }, { 17, 5 }, { 23, -4 }, { 27, 6 },
            { 33, -5 }, { 37, 6 }, { 43, -5 }, { 45, 6 }, { 47, 7 }
        };

        /// <summary>
        /// Bonus leaves to catch: positive is at least, negative at most.
        /// </summary>
        private static readonly Dictionary<short, int> ChallengeCollects = new Dictionary<short, int>
        {
            { 5, 5 }, { 15, -2 }, { 25, 10 }, { 35, -3 }
        };

        /// <summary>
        /// Maps a level to a zero-based array position in 0..49, so an out-of-range level reads as
        /// level 1 or 50 instead of throwing. For example, level 23 gives 22, level 0 gives 0 and
        /// level 57 gives 49.
        /// </summary>
        private static int LevelIndex(short level)
        {
            return MathHelper.Clamp(level, 1, 50) - 1;
        }

        public static EnvironmentType GetLevelEnviroment(short level)
        {
            // Level 23 gives index 22, then 22 / 10 = 2, which is Spooky.
            return LevelEnvironments[LevelIndex(level) / 10];
        }

        /// <summary>
        /// 2000 units on level 1, 100 more per level within an environment and 250 more per
        /// environment.
        /// </summary>
        public static short GetLevelWidth(short level)
        {
            // Level 23 gives index 22, so 2000 + 100·2 + 250·2 = 2700. Level 50 gives index 49, so
            // 2000 + 900 + 1000 = 3900, which fits easily in a short.
            int index = LevelIndex(level);
            return (short)(2000 + 100 * (index % 10) + 250 * (index / 10));
        }

        public static Weather GetLevelWeather(short level)
        {
            Weather weather;
            // Looked up by the unclamped level, so any level not in the table, including
            // out-of-range ones, has no weather.
            return LevelWeather.TryGetValue(level, out weather) ? weather : Weather.None;
        }

        public static BattlefieldMode GetBattlefieldMode(short stageNumber)
        {
            // The LINQ Contains runs over the short array, so the stage number must match one of
            // the five entries exactly.
            return LeafChallengeLevels.Contains(stageNumber) ? BattlefieldMode.LeafChallenge : BattlefieldMode.Normal;
        }

        public static string GetLevelName(BattlefieldSetupConditions setupConditions)
        {
            // For example, level 12 in nightmare mode gives "Level 12 Nightmare", and in normal
            // mode just "Level 12".
            return "Level " + setupConditions.Level + (setupConditions.NightmareMode ? " Nightmare" : string.Empty);
        }

        public static short GetGoldRequirement(short level)
        {
            // Shares the environment index with GetLevelEnviroment, so every level in one
            // environment needs the same count. Level 23 needs GoldRequirements[2] = 12.
            return GoldRequirements[LevelIndex(level) / 10];
        }

        /// <summary>
        /// 10 plus the level number, doubled on boss levels and again in nightmare mode.
        /// </summary>
        public static int GetLevelApples(short level, bool nightmareMode)
        {
            // Unlike the array lookups, this uses the raw level. Level 7 pays 17 apples. Level 20
            // pays 30, doubled to 60 as a boss level and to 120 in nightmare mode.
            int apples = 10 + level;
            if (level % 10 == 0)
                apples *= 2;
            return nightmareMode ? apples * 2 : apples;
        }

        /// <summary>
        /// Paid on the first win only: 1 on every fifth level, 2 on boss levels, doubled in
        /// nightmare mode.
        /// </summary>
        public static int GetLevelStarfruit(short level, bool nightmare)
        {
            // The boss test comes first because every multiple of 10 is also a multiple of 5.
            // Level 15 gives 1, level 20 gives 2 (4 in nightmare mode), and level 7 gives 0 in
            // either mode.
            int starfruit = level % 10 == 0 ? 2 : level % 5 == 0 ? 1 : 0;
            return nightmare ? starfruit * 2 : starfruit;
        }

        public static ChallengeType GetLevelChallenge(short level)
        {
            // LevelChallenges must keep exactly 50 entries in level order, since the clamped index
            // can reach 49.
            return LevelChallenges[LevelIndex(level)];
        }

        /// <summary>
        /// Two minutes plus five seconds a level, one minute more on boss levels.
        /// </summary>
        public static TimeSpan GetChallengeTime(short level)
        {
            // Level 23 gets 120 + 115 = 235 seconds. Boss level 10 gets 120 + 50 + 60 = 230
            // seconds. A boss level can allow less time than the level just before it in a later
            // environment, since only the level number scales the base.
            return TimeSpan.FromSeconds(120 + 5 * level + (level % 10 == 0 ? 60 : 0));
        }

        public static List<SegmentType> GetChallengeSegment(short level)
        {
            List<SegmentType> segments;
            // On a miss, a new empty list is built for each call, so only misses give the caller a
            // list of its own.
            return ChallengeSegments.TryGetValue(level, out segments) ? segments : new List<SegmentType>();
        }

        public static int GetChallengeSize(short level)
        {
            int size;
            // 0 means the level has no size rule. The sign of a stored value picks between a
            // maximum and a minimum, as described on ChallengeSizes.
            return ChallengeSizes.TryGetValue(level, out size) ? size : 0;
        }

        /// <summary>
        /// Most leaves the player may spend: 600 plus 60 a level.
        /// </summary>
        public static int GetChallengeLeaf(short level)
        {
            // Grows linearly with the raw level: level 7 allows 600 + 420 = 1020 leaves, and level
            // 50 allows 3600.
            return 600 + 60 * level;
        }

        /// <summary>
        /// Most production upgrades allowed: 1 to 3, rising every 20 levels.
        /// </summary>
        public static int GetChallengeProduction(short level)
        {
            // Integer division gives 1 for levels 1–19, 2 for 20–39 and 3 for 40–50. A level above
            // 59 would give more than 3, since the level is not clamped here.
            return 1 + level / 20;
        }

        public static int GetChallengeCollect(short level)
        {
            int collect;
            // 0 means the level has no collect rule. Only levels 5, 15, 25 and 35 have one, with
            // the sign as described on ChallengeCollects.
            return ChallengeCollects.TryGetValue(level, out collect) ? collect : 0;
        }

        /// <summary>
        /// The title screen's demo battle, a new instance each time since its teams are filled in.
        /// </summary>
        public static BattlefieldSetupConditions StartBattle
        {
            get
            {
                // Width 2000 and Garden match what GetLevelWidth and GetLevelEnviroment give for
                // level 1, the level named here.
                return new BattlefieldSetupConditions
                {
                    GameMode = GameMode.Title,
                    Width = 2000,
                    Environment = EnvironmentType.Garden,
                    Weather = Weather.None,
                    Level = 1,
                    Team1 = new TeamProfile { Team = Team.Player1 },
                    Team2 = new TeamProfile { Team = Team.Player2 },
                    AllowMinimap = false,
                    FreePillars = true
                };
            }
        }

        /// <summary>
        /// Unlocked in a new game; all but the cannon fill the three first slots.
        /// </summary>
        public static readonly List<SegmentType> StartingSegments = new List<SegmentType>
        {
            SegmentType.Gun, SegmentType.Armor, SegmentType.Feet, SegmentType.Cannon
        };
        #endregion

        #region Costs
        /// <summary>
        /// Keys start at 1, so each key is the upgrade level rather than the array position. For
        /// example, Costs(0, 50, 120) gives {1: 0, 2: 50, 3: 120}, and a level-2 lookup reads the
        /// second price.
        /// </summary>
        private static Dictionary<int, short> Costs(params short[] costs)
        {
            var byLevel = new Dictionary<int, short>();
            for (int i = 0; i < costs.Length; i++)
                byLevel.Add(i + 1, costs[i]);
            return byLevel;
        }

        /// <summary>
        /// Apple price by level: level 1 unlocks the segment, 2 and 3 upgrade it.
        /// </summary>
        public static readonly Dictionary<SegmentType, Dictionary<int, short>> SegmentCostApples = new Dictionary<SegmentType, Dictionary<int, short>>
        {
            { SegmentType.BasicHead, Costs(0, 50, 120) },
            { SegmentType.Gun, Costs(0, 40, 120) },
            { SegmentType.Armor, Costs(0, 40, 120) },
            { SegmentType.Feet, Costs(0, 40, 120) },
            { SegmentType.Cannon, Costs(0, 60, 150) },
            { SegmentType.Grenade, Costs(30, 80, 180) },
            { SegmentType.Medic, Costs(50, 100, 200) },
            { SegmentType.Carapace, Costs(60, 110, 220) },
            { SegmentType.Spikes, Costs(75, 125, 250) },
            { SegmentType.Grub, Costs(90, 150, 275) },
            { SegmentType.Honey, Costs(100, 160, 300) },
            { SegmentType.Mines, Costs(120, 180, 325) },
            { SegmentType.Bellows, Costs(130, 200, 350) },
            { SegmentType.FlameThrower, Costs(150, 225, 400) },
            { SegmentType.Missile, Costs(175, 250, 450) }
        };

        /// <summary>
        /// Starfruit price by level: levels 1 to 3 are the starfruit alternative to apples, 4 to 6
        /// the prestige levels.
        /// </summary>
        public static readonly Dictionary<SegmentType, Dictionary<int, short>> SegmentCostStarFruit = new Dictionary<SegmentType, Dictionary<int, short>>
        {
            { SegmentType.BasicHead, Costs(1, 2, 3, 10, 15, 20) },
            { SegmentType.Gun, Costs(1, 2, 3, 10, 15, 20) },
            { SegmentType.Armor, Costs(1, 2, 3, 10, 15, 20) },
            { SegmentType.Feet, Costs(1, 2, 3, 10, 15, 20) },
            { SegmentType.Cannon, Costs(1, 2, 4, 12, 18, 24) },
            { SegmentType.Grenade, Costs(2, 3, 4, 12, 18, 24) },
            { SegmentType.Medic, Costs(2, 3, 5, 14, 20, 28) },
            { SegmentType.Carapace, Costs(3, 4, 5, 14, 20, 28) },
            { SegmentType.Spikes, Costs(3, 4, 6, 16, 22, 30) },
            { SegmentType.Grub, Costs(4, 5, 6, 16, 22, 30) },
            { SegmentType.Honey, Costs(4, 5, 7, 18, 25, 32) },
            { SegmentType.Mines, Costs(5, 6, 7, 18, 25, 32) },
            { SegmentType.Bellows, Costs(5, 6, 8, 20, 28, 36) },
            { SegmentType.FlameThrower, Costs(6, 7, 9, 22, 30, 40) },
            { SegmentType.Missile, Costs(7, 8, 10, 24, 32, 44) }
        };

        /// <summary>
        /// Base upgrades have three priced levels, keyed 1 to 3 by Costs. Raising Defense to level
        /// 2 costs 150.
        /// </summary>
        public static readonly Dictionary<BaseUpgradeType, Dictionary<int, short>> CostToLevelBaseUpgrade = new Dictionary<BaseUpgradeType, Dictionary<int, short>>
        {
            { BaseUpgradeType.Defense, Costs(50, 150, 300) },
            { BaseUpgradeType.Gun, Costs(75, 175, 350) },
            { BaseUpgradeType.Production, Costs(60, 160, 320) }
        };

        /// <summary>
        /// Stored as int, unlike the short prices in the tables above.
        /// </summary>
        public static readonly Dictionary<ExpendableType, int> ExpendableCost = new Dictionary<ExpendableType, int>
        {
            { ExpendableType.Squirrel, 15 },
            { ExpendableType.Bird, 20 },
            { ExpendableType.Turtle, 25 }
        };

        public static float GetBaseGunDamage(int level)
        {
            // Rises by 2 per level: level 0 deals 4, and level 3 deals 10.
            return 4f + 2f * level;
        }

        /// <summary>
        /// Seconds between shots.
        /// </summary>
        public static float GetBaseGunRateOfFire(int level)
        {
            // Each level takes a quarter second off the interval: level 0 fires every 2.5 s, and
            // level 3 every 1.75 s.
            return 2.5f - 0.25f * level;
        }

        public static float GetBaseProductionRate(int upgradeLevel)
        {
            // Each upgrade adds 20 percent to a base rate of 1, so upgrade level 3 gives 1.6.
            return 1f + 0.2f * upgradeLevel;
        }

        /// <summary>
        /// Starfruit for the given raid upgrade, 5 more for each one.
        /// </summary>
        public static int GetRaidUpgradeCost(int value)
        {
            // The cost grows linearly: the fourth raid upgrade costs 20 starfruit.
            return 5 * value;
        }
        #endregion

        #region Multiplayer agreements
        public static List<Skin> GetMinimumSkins(List<Skin> skinsOwned, List<Skin> skinsOwned2)
        {
            // A null list counts as empty. Intersect keeps only the skins both players own, and
            // the union with Green makes sure at least Green is always offered, even when nothing
            // is shared. Both LINQ operators drop duplicates.
            return (skinsOwned ?? new List<Skin>()).Intersect(skinsOwned2 ?? new List<Skin>()).Union(new[] { Skin.Green }).ToList();
        }

        public static List<Skin> GetMaximumSkins(List<Skin> skinsOwned, List<Skin> skinsOwned2)
        {
            // Null lists count as empty, and duplicates are removed. Green is not added here, so
            // two null lists give an empty result.
            return (skinsOwned ?? new List<Skin>()).Union(skinsOwned2 ?? new List<Skin>()).ToList();
        }

        /// <summary>
        /// Only the types both sides have, each at the lower level.
        /// </summary>
        public static Dictionary<SegmentType, int> GetMinimumSegments(Dictionary<SegmentType, int> unlockedSegmentLevels, Dictionary<SegmentType, int> segmentLevels)
        {
            // {Gun: 3, Medic: 2} against {Gun: 1, Armor: 2} gives {Gun: 1}. Medic and Armor drop
            // out because only one side has each.
            return Agree(unlockedSegmentLevels, segmentLevels, false);
        }

        /// <summary>
        /// Every type either side has, each at the higher level.
        /// </summary>
        public static Dictionary<SegmentType, int> GetMaximumSegments(Dictionary<SegmentType, int> unlockedSegmentLevels, Dictionary<SegmentType, int> segmentLevels)
        {
            // {Gun: 3, Medic: 2} against {Gun: 1, Armor: 2} gives {Gun: 3, Medic: 2, Armor: 2}.
            return Agree(unlockedSegmentLevels, segmentLevels, true);
        }

        public static Dictionary<BaseUpgradeType, int> GetMinimumBaseUpgrades(Dictionary<BaseUpgradeType, int> playerBaseUpgradeLevels, Dictionary<BaseUpgradeType, int> baseUpgrades)
        {
            return Agree(playerBaseUpgradeLevels, baseUpgrades, false);
        }

        public static Dictionary<BaseUpgradeType, int> GetMaximumBaseUpgrades(Dictionary<BaseUpgradeType, int> playerBaseUpgradeLevels, Dictionary<BaseUpgradeType, int> baseUpgrades)
        {
            return Agree(playerBaseUpgradeLevels, baseUpgrades, true);
        }

        /// <summary>
        /// Always returns a new dictionary and never writes to either input, so callers can keep
        /// using their own level tables.
        /// </summary>
        private static Dictionary<T, int> Agree<T>(Dictionary<T, int> first, Dictionary<T, int> second, bool maximum)
        {
            // Replacing a null with an empty dictionary only changes the local parameter, not the
            // caller's reference.
            first = first ?? new Dictionary<T, int>();
            second = second ?? new Dictionary<T, int>();
            var agreed = new Dictionary<T, int>();
            foreach (var pair in first)
            {
                int other;
                // A key held by both sides takes the lower or higher level. A key only in the
                // first side is kept only when maximum is true.
                if (second.TryGetValue(pair.Key, out other))
                    agreed[pair.Key] = maximum ? Math.Max(pair.Value, other) : Math.Min(pair.Value, other);
                else if (maximum)
                    agreed[pair.Key] = pair.Value;
            }
            // The second pass runs only for maximum mode and adds keys held by the second side
            // alone. The ContainsKey check stops it from overwriting the agreed value for keys the
            // first loop already set.
            if (maximum)
            {
                foreach (var pair in second)
                {
                    if (!agreed.ContainsKey(pair.Key))
                        agreed[pair.Key] = pair.Value;
                }
            }
            return agreed;
        }
        #endregion

        #region Skins
        /// <summary>
        /// These skin lists are separate instances, even where two have the same contents, so
        /// editing one leaves the others unchanged.
        /// </summary>
        public static readonly List<Skin> NoEyesSkins = new List<Skin> { Skin.CoolDude, Skin.Ninja };
        public static readonly List<Skin> NoMouthSkins = new List<Skin> { Skin.Ninja, Skin.Mummy, Skin.EvilRobot, Skin.CoolRobot };
        public static readonly List<Skin> NoOpenMouthSkins = new List<Skin> { Skin.Ninja, Skin.Mummy, Skin.EvilRobot, Skin.CoolRobot };
        public static readonly List<Skin> NoHelmetSkins = new List<Skin> { Skin.Tuxedo, Skin.Shaman, Skin.CoolDude, Skin.Ninja, Skin.Skeleton };

        /// <summary>
        /// Apple prices of the skins sold in the store. Skins missing here are rewards and cost 0.
        /// </summary>
        private static readonly Dictionary<Skin, short> SkinCosts = new Dictionary<Skin, short>
        {
            { Skin.Purple, 75 }, { Skin.TieDye, 100 }, { Skin.Stripey, 100 }, { Skin.Spotty, 100 },
            { Skin.FuzzyStripes, 125 }, { Skin.Alien, 150 }, { Skin.TribalBlue, 150 }, { Skin.TribalRed, 150 },
            { Skin.TribalBlack, 150 }, { Skin.Scales, 150 }, { Skin.Tiger, 150 }, { Skin.Freedom, 175 },
            { Skin.SpiderWeb, 175 }, { Skin.Ninja, 200 }, { Skin.Frost, 200 }, { Skin.Mummy, 200 },
            { Skin.Wall, 225 }, { Skin.CoolRobot, 250 }, { Skin.Shaman, 250 }, { Skin.Dragon, 300 }
        };

        /// <summary>
        /// Only skins with a stat effect are listed. Any other skin, such as Green, gets a newly
        /// built SkinStats from GetSkinStats.
        /// </summary>
        private static readonly Dictionary<Skin, SkinStats> SkinStatsBySkin = new Dictionary<Skin, SkinStats>
        {
            { Skin.Red, new SkinStats { DamageMod = 1.05f } },
            { Skin.Jungle, new SkinStats { HealthMod = 1.1f } },
            { Skin.Spooky, new SkinStats { PoisonResist = 0.8f } },
            { Skin.Junk, new SkinStats { ArmorBonus = 1 } },
            { Skin.EvilRobot, new SkinStats { DamageMod = 1.1f, HealthMod = 1.1f } },
            { Skin.Gold, new SkinStats { DamageMod = 1.15f } },
            { Skin.Silver, new SkinStats { HealthMod = 1.15f } },
            { Skin.Bronze, new SkinStats { ArmorBonus = 1 } },
            { Skin.Skeleton, new SkinStats { BiteMod = 1.5f, PoisonResist = 0.5f } },
            { Skin.Tuxedo, new SkinStats { SpeedBonus = 0.25f } },
            { Skin.CoolDude, new SkinStats { SpeedBonus = 0.5f } },
            { Skin.Alien, new SkinStats { DamageMod = 1.1f, PriceAdjust = 25 } },
            { Skin.TieDye, new SkinStats { BiteMod = 1.2f } },
            { Skin.Stripey, new SkinStats { SpeedBonus = 0.25f } },
            { Skin.Ninja, new SkinStats { SpeedBonus = 0.5f, PriceAdjust = 25 } },
            { Skin.CoolRobot, new SkinStats { ArmorBonus = 1, HealthMod = 1.05f, PriceAdjust = 25 } },
            { Skin.TribalBlue, new SkinStats { DamageMod = 1.05f } },
            { Skin.FuzzyStripes, new SkinStats { HealthMod = 1.05f } },
            { Skin.Freedom, new SkinStats { DamageMod = 1.05f, HealthMod = 1.05f } },
            { Skin.Scales, new SkinStats { ArmorBonus = 0.5f } },
            { Skin.Spotty, new SkinStats { BiteMod = 1.1f } },
            { Skin.Frost, new SkinStats { HealthMod = 1.1f } },
            { Skin.Shaman, new SkinStats { PoisonResist = 0.75f } },
            { Skin.Mummy, new SkinStats { PoisonResist = 0.75f, HealthMod = 1.05f } },
            { Skin.Dragon, new SkinStats { FireDamageMod = 1.25f, PriceAdjust = 50 } },
            { Skin.Purple, new SkinStats { FireDamageMod = 1.1f } },
            { Skin.SpiderWeb, new SkinStats { PoisonResist = 0.85f } },
            { Skin.Tiger, new SkinStats { BiteMod = 1.25f } },
            { Skin.TribalRed, new SkinStats { DamageMod = 1.05f } },
            { Skin.TribalBlack, new SkinStats { ArmorBonus = 0.5f } },
            { Skin.Wall, new SkinStats { ArmorBonus = 1.5f, SpeedBonus = -0.25f } }
        };

        public static SkinStats GetSkinStats(Skin skin)
        {
            SkinStats stats;
            // On a miss, a new SkinStats is built for each call, carrying whatever values its
            // initializers give.
            return SkinStatsBySkin.TryGetValue(skin, out stats) ? stats : new SkinStats();
        }

        /// <summary>
        /// The apple price; with adjust set it includes the skin's PriceAdjust for its stats.
        /// </summary>
        public static short GetSkinCost(Skin s, bool adjust)
        {
            short cost;
            // The TryGetValue result is ignored on purpose, because a miss leaves cost at 0, the
            // price of reward skins. The sum is cast back to short because C# adds two shorts as
            // int. For example, Alien with adjust costs 150 + 25 = 175, and Dragon costs 300 + 50
            // = 350.
            SkinCosts.TryGetValue(s, out cost);
            return adjust ? (short)(cost + GetSkinStats(s).PriceAdjust) : cost;
        }

        public static Hat GetHatFromSkin(Skin skin)
        {
            // Only these three skins map to a hat; every other skin gets Hat.None.
            switch (skin)
            {
                case Skin.Tuxedo:
                    return Hat.TopHat;
                case Skin.Shaman:
                    return Hat.Shaman;
                case Skin.CoolDude:
                    return Hat.CoolDude;
                default:
                    return Hat.None;
            }
        }

        /// <summary>
        /// Each environment's army wears the skin its boss awards; in nightmare mode all wear
        /// Skeleton.
        /// </summary>
        public static Skin GetAITeamSkin(Team team, bool nightmare)
        {
            // Checked before the team switch, so nightmare mode overrides every team, including
            // Player1.
            if (nightmare)
                return Skin.Skeleton;

            // Player1 wears Green. Any team not named below, including Player2, falls to the
            // default and wears Red.
            switch (team)
            {
                case Team.Player1:
                    return Skin.Green;
                case Team.Jungle:
                    return Skin.Jungle;
                case Team.Spooky:
                    return Skin.Spooky;
                case Team.Junk:
                    return Skin.Junk;
                case Team.Robot:
                    return Skin.EvilRobot;
                default:
                    return Skin.Red;
            }
        }

        /// <summary>
        /// Team-coloured textures carry the skin as a suffix, e.g. "body" for Red is "body_red";
        /// Green uses the plain name.
        /// </summary>
        public static string GetTeamSprite(Skin skin, string texture)
        {
            // The suffix is the enum name in lower case: "body" with TribalBlue gives
            // "body_tribalblue", and with Green it stays "body".
            return skin == Skin.Green ? texture : texture + "_" + skin.ToString().ToLower();
        }

        /// <summary>
        /// Splats come in a few colours shared by skins of the same body colour.
        /// </summary>
        public static string DeathSplatTextureRenamer(Skin skin, string texture)
        {
            // Skins not listed, Green among them, keep the plain texture name without a colour
            // suffix.
            switch (skin)
            {
                case Skin.Red:
                case Skin.Jungle:
                case Skin.Junk:
                case Skin.TribalRed:
                case Skin.Tiger:
                case Skin.Dragon:
                    return texture + "_red";
                case Skin.Spooky:
                case Skin.Purple:
                case Skin.Skeleton:
                case Skin.Mummy:
                case Skin.SpiderWeb:
                    return texture + "_purple";
                case Skin.EvilRobot:
                case Skin.CoolRobot:
                case Skin.Gold:
                case Skin.Silver:
                case Skin.Bronze:
                case Skin.Wall:
                    return texture + "_oil";
                case Skin.Alien:
                case Skin.Frost:
                case Skin.TribalBlue:
                case Skin.Freedom:
                    return texture + "_blue";
                default:
                    return texture;
            }
        }
        #endregion

        #region Purchases and rewards
        /// <summary>
        /// These are the same strings that GetPurchaseIDFromPurchaseType builds. The number after
        /// "apples" or "starfruit" is the one-based position of the pack in AppleAmounts or
        /// StarfruitAmounts.
        /// </summary>
        public static readonly string[] PurchaseIDs =
        {
            "apples1", "apples2", "apples3", "apples4", "apples5", "apples6",
            "starfruit1", "starfruit2", "starfruit3", "starfruit4", "starfruit5", "starfruit6",
            "valuebundle", "disableads"
        };

        /// <summary>
        /// Six packs each, matching the six numbered IDs per currency. The pack for tier n is at
        /// index n - 1, so "apples3" gives 600 and "starfruit3" gives 30.
        /// </summary>
        private static readonly int[] AppleAmounts = { 100, 250, 600, 1400, 3200, 8000 };
        private static readonly int[] StarfruitAmounts = { 5, 12, 30, 70, 160, 400 };

        /// <summary>
        /// A reward in apples with no purchase ID, so it is returned directly by
        /// GetAmountFromPurchaseType instead of through the pack arrays.
        /// </summary>
        private const int FacebookShareApples = 25;

        public static string GetPurchaseIDFromPurchaseType(PurchaseType purchaseType)
        {
            // This relies on Apples1 to Apples6 being consecutive enum values. Apples3 - Apples1 +
            // 1 = 3 gives "apples3". Starfruit works the same way. Any type not handled below
            // returns null.
            if (purchaseType >= PurchaseType.Apples1 && purchaseType <= PurchaseType.Apples6)
                return "apples" + (purchaseType - PurchaseType.Apples1 + 1);
            if (purchaseType >= PurchaseType.Starfruit1 && purchaseType <= PurchaseType.Starfruit6)
                return "starfruit" + (purchaseType - PurchaseType.Starfruit1 + 1);
            if (purchaseType == PurchaseType.Bundle)
                return "valuebundle";
            if (purchaseType == PurchaseType.DisableAds)
                return "disableads";
            return null;
        }

        /// <summary>
        /// Apples or starfruit a product gives, before any sale bonus; 0 for products that give
        /// neither.
        /// </summary>
        public static int GetAmountFromPurchaseType(PurchaseType purchaseType)
        {
            // The share reward is checked first because it has no purchase ID. Any other type
            // without an ID gives null, which GetAmountForPurchaseID turns into 0.
            if (purchaseType == PurchaseType.FacebookShare)
                return FacebookShareApples;
            return GetAmountForPurchaseID(GetPurchaseIDFromPurchaseType(purchaseType));
        }

        public static int GetAmountForPurchaseID(string purchaseID)
        {
            int tier;
            if (purchaseID == null)
                return 0;
            // "apples" is six characters, so Substring(6) leaves the tier number: "apples4" parses
            // to 4 and gives AppleAmounts[3] = 1400. "apples9" is out of range and gives 0.
            // "valuebundle" and "disableads" match neither prefix and also give 0.
            if (purchaseID.StartsWith("apples") && int.TryParse(purchaseID.Substring(6), out tier) && tier >= 1 && tier <= AppleAmounts.Length)
                return AppleAmounts[tier - 1];
            // "starfruit" is nine characters, hence Substring(9): "starfruit2" gives
            // StarfruitAmounts[1] = 12.
            if (purchaseID.StartsWith("starfruit") && int.TryParse(purchaseID.Substring(9), out tier) && tier >= 1 && tier <= StarfruitAmounts.Length)
                return StarfruitAmounts[tier - 1];
            return 0;
        }

        public static CurrencyType GetCurrencyTypeFromPurchaseID(string purchaseID)
        {
            // Only the prefix decides, so the bundle, the ad removal and null all return
            // CurrencyType.Default.
            if (purchaseID != null && purchaseID.StartsWith("apples"))
                return CurrencyType.Apples;
            if (purchaseID != null && purchaseID.StartsWith("starfruit"))
                return CurrencyType.StarFruit;
            return CurrencyType.Default;
        }

        /// <summary>
        /// The smallest pack of that currency covering the amount needed, or the largest pack.
        /// </summary>
        public static string GetPurchaseIDForCurrency(int neededCurrency, CurrencyType currencyType)
        {
            // Any currency type other than StarFruit, Default included, is served from the apple
            // packs.
            bool starfruit = currencyType == CurrencyType.StarFruit;
            int[] amounts = starfruit ? StarfruitAmounts : AppleAmounts;
            int tier = 1;
            // The loop walks up until a pack covers the need. For 700 apples, 100, 250 and 600 all
            // fall short, and 1400 covers it, so "apples4". The tier < Length guard stops at the
            // last pack, so 10000 apples gives "apples6" even though 8000 is less. A need of 0 or
            // below gives tier 1.
            while (tier < amounts.Length && amounts[tier - 1] < neededCurrency)
                tier++;
            return (starfruit ? "starfruit" : "apples") + tier;
        }

        /// <summary>
        /// Daily rewards as DailyReward values; each entry is one equally likely draw, so smaller
        /// apple rewards come up more often.
        /// </summary>
        public static readonly int[] AppleRewardPool =
        {
            (int)DailyReward.ApplesX5, (int)DailyReward.ApplesX5, (int)DailyReward.ApplesX5,
            (int)DailyReward.ApplesX10, (int)DailyReward.ApplesX10, (int)DailyReward.ApplesX10,
            (int)DailyReward.ApplesX15, (int)DailyReward.ApplesX15, (int)DailyReward.ApplesX20,
            (int)DailyReward.ApplesX20, (int)DailyReward.ApplesX25, (int)DailyReward.ApplesX30,
            (int)DailyReward.ApplesX35, (int)DailyReward.ApplesX40, (int)DailyReward.ApplesX45,
            (int)DailyReward.ApplesX50
        };

        /// <summary>
        /// One entry per ally, so under the same one-entry-one-draw rule as the apple pool, each
        /// ally is equally likely. Values are cast to int so both pools share the int[] type.
        /// </summary>
        public static readonly int[] AllyRewardPool =
        {
            (int)DailyReward.Turtle, (int)DailyReward.Squirrel, (int)DailyReward.Bird
        };

        /// <summary>
        /// The endless-mode high-score contest, a window already past.
        /// </summary>
        public static readonly DateTime ContestStart = new DateTime(2015, 3, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Pairs with ContestStart to bound the contest window, both in UTC.
        /// </summary>
        public static readonly DateTime ContestEnd = new DateTime(2015, 3, 15, 0, 0, 0, DateTimeKind.Utc);

        public static string GetRaidFruitTexture(FruitType fruitType)
        {
            // Regular apples, and any fruit type not listed, use the plain apple texture.
            switch (fruitType)
            {
                case FruitType.Starfruit:
                    return "collectible_starfruit";
                case FruitType.Green:
                    return "collectible_apple_green";
                case FruitType.Gold:
                    return "collectible_apple_gold";
                case FruitType.Posion:
                    return "collectible_apple_poison";
                case FruitType.Health:
                    return "collectible_apple_health";
                default:
                    return "collectible_apple";
            }
        }
        #endregion

        #region Colours
        /// <summary>
        /// The fourth argument is alpha out of 255: 160 gives a see-through black, and
        /// BackgroundBlack2 at 210 is nearly opaque.
        /// </summary>
        public static readonly Color BackgroundBlack = new Color(0, 0, 0, 160);
        public static readonly Color BackgroundBlack2 = new Color(0, 0, 0, 210);
        public static readonly Color RainColor = new Color(0, 0, 0, 90);
        public static readonly Color BrownText = new Color(102, 51, 0);
        public static readonly Color DarkRed = new Color(160, 20, 20);
        public static readonly Color LockedColor = new Color(110, 110, 110);
        public static readonly Color SelectedGreen = new Color(150, 255, 150);

        /// <summary>
        /// Each environment has three colours: Sky, SkyBottom and Foreground.
        /// </summary>
        public static readonly Color GardenSky = new Color(120, 200, 255);
        public static readonly Color GardenSkyBottom = new Color(190, 230, 255);
        public static readonly Color GardenForeground = new Color(255, 255, 255);
        public static readonly Color JungleSky = new Color(90, 170, 150);
        public static readonly Color JungleSkyBottom = new Color(170, 220, 190);
        public static readonly Color JungleForeground = new Color(200, 230, 200);
        public static readonly Color SpookySky = new Color(50, 30, 80);
        public static readonly Color SpookySkyBottom = new Color(110, 80, 140);
        public static readonly Color SpookyForeground = new Color(170, 150, 200);
        public static readonly Color JunkSky = new Color(200, 150, 90);
        public static readonly Color JunkSkyBottom = new Color(240, 210, 150);
        public static readonly Color JunkForeground = new Color(230, 210, 180);
        public static readonly Color RobotSky = new Color(70, 80, 100);
        public static readonly Color RobotSkyBottom = new Color(150, 160, 180);
        public static readonly Color RobotForeground = new Color(200, 210, 220);

        /// <summary>
        /// GetTreeColorFromRaidLevel also uses these, in its own order.
        /// </summary>
        public static readonly Color MapTreeGreen = new Color(60, 160, 60);
        public static readonly Color MapTreeRed = new Color(200, 60, 50);
        public static readonly Color MapTreeDarkGreen = new Color(30, 100, 50);
        public static readonly Color MapTreePurple = new Color(120, 60, 150);
        public static readonly Color MapTreeBrown = new Color(130, 90, 50);
        public static readonly Color MapTreeGray = new Color(120, 120, 130);

        /// <summary>
        /// Glitch has an entry even though no level maps to it in LevelEnvironments. Each inner
        /// dictionary comes from TreeTops and holds Default, Alternate1 and Alternate2.
        /// </summary>
        public static readonly Dictionary<EnvironmentType, Dictionary<TreeTopColor, Color>> TreeColor = new Dictionary<EnvironmentType, Dictionary<TreeTopColor, Color>>
        {
            { EnvironmentType.Garden, TreeTops(new Color(80, 180, 60), new Color(200, 70, 50), new Color(230, 180, 40)) },
            { EnvironmentType.Jungle, TreeTops(new Color(40, 120, 60), new Color(90, 160, 40), new Color(160, 190, 60)) },
            { EnvironmentType.Spooky, TreeTops(new Color(110, 60, 140), new Color(70, 50, 100), new Color(150, 90, 60)) },
            { EnvironmentType.Junk, TreeTops(new Color(130, 100, 60), new Color(160, 130, 80), new Color(100, 110, 60)) },
            { EnvironmentType.Robot, TreeTops(new Color(120, 130, 150), new Color(90, 100, 120), new Color(150, 160, 170)) },
            { EnvironmentType.Glitch, TreeTops(new Color(255, 0, 255), new Color(0, 255, 255), new Color(255, 255, 0)) }
        };

        /// <summary>
        /// A new dictionary is built for each environment, so no two environments share an inner
        /// table.
        /// </summary>
        private static Dictionary<TreeTopColor, Color> TreeTops(Color standard, Color alternate1, Color alternate2)
        {
            return new Dictionary<TreeTopColor, Color>
            {
                { TreeTopColor.Default, standard },
                { TreeTopColor.Alternate1, alternate1 },
                { TreeTopColor.Alternate2, alternate2 }
            };
        }

        /// <summary>
        /// The raid tree's canopy changes colour with each upgrade, cycling through the map trees.
        /// </summary>
        public static Color GetTreeColorFromRaidLevel(int value)
        {
            // The array is rebuilt on each call from the static colours. Its order, not the order
            // of the field declarations, sets the cycle.
            Color[] colors = { MapTreeGreen, MapTreeDarkGreen, MapTreeRed, MapTreePurple, MapTreeBrown, MapTreeGray };
            // Values 0 and 1 both give Green, and 3 gives Red. Value 7 gives 6 % 6 = 0, so the
            // cycle starts again at Green. Negative values are floored to index 0.
            return colors[Math.Max(value - 1, 0) % colors.Length];
        }
        #endregion
    }
}
