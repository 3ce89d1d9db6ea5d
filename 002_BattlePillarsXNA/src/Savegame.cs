/*
 * Plain data holder for the saved game; SaveGameManager reads and writes it. Property initializers
 * set the values a new game starts with, and members without one take the language defaults.
 */
using System;
using System.Collections.Generic;

namespace BattlePillars.XNA
{
    /// <summary>
    /// The saved file, written as JSON by SaveGameManager and read from JSON or the older
    /// DataContract XML. Enums are kept as ints. Defaults match a new game, so a file that lacks a
    /// member loads that member as new.
    /// </summary>
    public class Savegame
    {
        public int Version { get; set; }
        public string GameVersion { get; set; }
        public string Email { get; set; }
        public int TimeAppStarted { get; set; }
        public bool AppReviewDeclined { get; set; }
        public bool AppReviewPageVisited { get; set; }
        public bool SFXMuted { get; set; }
        public bool MusicMuted { get; set; }

        /// <summary>
        /// Lists and dictionaries have no initializer, so they are null on a new object until
        /// filled.
        /// </summary>
        public Dictionary<short, LevelState> LevelStates { get; set; }
        public Dictionary<short, LevelState> NightmareLevelStates { get; set; }
        public Dictionary<short, TimeSpan> BestTimes { get; set; }
        public byte TotalLevelsDefeated { get; set; }
        public byte TotalNightmareLevelsDefeated { get; set; }
        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        public int LastVisitedLevel { get; set; } = 1;

        public int PlayerApples { get; set; }
        public int PlayerStarfruit { get; set; }
        public int StarfruitCollected { get; set; }
        /// <summary>
        /// A new game starts with 3 segment slots.
        /// </summary>
        public byte SegmentSlots { get; set; } = 3;
        public bool VisitedStore { get; set; }

        public List<int> TipsShown { get; set; }
        public List<int> TabsVisited { get; set; }
        public List<int> ChallengeLevelsCompleted { get; set; }
        public List<int> GoldLocksBypassed { get; set; }
        public List<int> HighScores { get; set; }
        public List<int> HardcoreHighScores { get; set; }
        public List<int> SelectedSegments { get; set; }
        public List<int> UnlockedSegments { get; set; }
        public List<int> UnlockedModes { get; set; }
        public List<int> DefeatedEnvironments { get; set; }
        public List<int> SkinsOwned { get; set; }
        /// <summary>
        /// Keyed by enum values; the summary notes that enums are stored as ints in the file.
        /// </summary>
        public Dictionary<SegmentType, int> PlayerSegmentLevels { get; set; }
        public Dictionary<BaseUpgradeType, int> PlayerBaseUpgradeLevels { get; set; }
        public Dictionary<ExpendableType, int> ExpendablesOwned { get; set; }
        public int Campaign1Skin { get; set; }
        public int Team1Skin { get; set; }

        public bool UpgradeFacebookShared { get; set; }
        public bool SonyApplesAwarded { get; set; }
        public bool AdsDisabled { get; set; }
        public bool VIP { get; set; }
        public bool BundlePurchased { get; set; }
        public bool NightmareSelected { get; set; }
        public bool HideExpendablesBar { get; set; }
        public int RaidUpgrades { get; set; }
        /// <summary>
        /// A new game starts with 2.
        /// </summary>
        public int SurvivingBattleflies { get; set; } = 2;
        public int DaysAppStarted { get; set; }

        /// <summary>
        /// Defaults to the UTC date, with the time at midnight, when the object is built, so a file
        /// without this member loads with today's date rather than the minimum.
        /// </summary>
        public DateTime LastDailyReward { get; set; } = DateTime.UtcNow.Date;
        /// <summary>
        /// The other timestamps default to Constants.DateTimeMin rather than to now.
        /// </summary>
        public DateTime LastStoreVisit { get; set; } = Constants.DateTimeMin;
        public DateTime TimeOfLastRaid { get; set; } = Constants.DateTimeMin;
        public DateTime AppFirstStarted { get; set; } = Constants.DateTimeMin;
        public DateTime LastBundleNag { get; set; } = Constants.DateTimeMin;
        public DateTime LastDayAppStarted { get; set; } = Constants.DateTimeMin;
        public DateTime SaleEnds { get; set; } = Constants.DateTimeMin;

        public int SaveHash { get; set; }
        public byte DeploymentOffset { get; set; }
    }
}
