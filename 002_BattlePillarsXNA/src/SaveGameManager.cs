/*
 * Holds all of the player's progress in one in-memory object: currencies, campaign and nightmare
 * level states, segment and base upgrade levels, expendables, skins, scores and purchase flags. It
 * keeps that object in step with one save file, which it reads through two FileService calls, Read
 * and ReadLocal. Loads keep whichever copy has the higher Version and merge it into memory field
 * by field, usually keeping the better of the two values. Currency is held as a saved total plus
 * an unsaved delta, so amounts earned or spent here survive a merge with a newer file. Every
 * purchase reloads currency from disk, changes state and then starts Save, which merges again
 * before it writes JSON and raises WorkingVersion. Game events such as level wins, multiplayer
 * battles and daily rewards grant rewards and unlocks through this same state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Mindscape.Raygun4Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BattlePillars.XNA
{
    public class SaveGameManager 
    {
        /// <summary>
        /// Every read, write and delete uses this one name. WriteToSave always writes JSON even
        /// though the name ends in .xml, and ReadStream also accepts DataContractSerializer XML
        /// when the JSON parse fails.
        /// </summary>
        public const string BattlepillarsSave = "battlepillarSave.xml";

        public int TimesAppStarted;
        public bool ReviewPopUpShown;
        public bool AppReviewPageVisited;
        public bool AppReviewDeclined;

        /// <summary>
        /// NotLegit becomes true when a loaded file's DeploymentOffset does not match
        /// CalculateCheckSum. While it is set, WriteToSave writes no checksum and chooses the other
        /// SaveHash constant. In this class only NewGame sets it back to false.
        /// </summary>
        public bool NotLegit;
        public bool NetworkError;

        public List<Skin> SkinsOwned = new List<Skin>();


        /// <summary>
        /// NewGame adds one entry for every enum value, so the purchase methods index these with []
        /// directly. LoadGameNoMerge swaps in the loaded file's dictionaries as they are, so after
        /// that load a key can be missing.
        /// </summary>
        public Dictionary<SegmentType, int> PlayerSegmentLevels = new Dictionary<SegmentType, int>();
        public Dictionary<BaseUpgradeType, int> PlayerBaseUpgradeLevels = new Dictionary<BaseUpgradeType, int>();
        public Dictionary<ExpendableType, int> ExpendablesOwned = new Dictionary<ExpendableType, int>();
        /// <summary>
        /// Holds a copy of ExpendablesOwned taken at the last WriteToSave. MergeSavedGames
        /// subtracts it from the loaded counts to find what another writer changed since then, and
        /// applies only that difference to the local counts.
        /// </summary>
        public Dictionary<ExpendableType, int> PreviousExpendables = new Dictionary<ExpendableType, int>();

        /// <summary>
        /// NewGame fills keys 1 to 50. Campaign levels unlock one after another through
        /// OnLevelDefeated. A nightmare level unlocks when the challenge of the campaign level with
        /// the same number is completed, either in OnLevelDefeated or when ChallengeLevelsCompleted
        /// is merged.
        /// </summary>
        public Dictionary<short, LevelState> LevelStates = new Dictionary<short, LevelState>();
        public Dictionary<short, LevelState> NightmareLevelStates = new Dictionary<short, LevelState>();


        /// <summary>
        /// These counts rise by one only on a level's first completion. When merging, the larger of
        /// the local and loaded values is kept.
        /// </summary>
        public byte TotalLevelsDefeated;
        public byte TotalNightmareLevelsDefeated;

        public DateTime LastDailyReward;
        public DateTime LastStoreVisit;

        /// <summary>
        /// Returns the cached _playerApples, which AddApples, GetBundle, LoadCurrency, the load and
        /// merge paths and WriteToSave recompute as _savedApples + _unsavedApples. Between those
        /// calls it does not reread the file.
        /// </summary>
        public int PlayerApples
        {
            get
            {
                return _playerApples;
            }
        }

        public int PlayerStarFruit
        {
            get
            {
                return _playerStarfruit;
            }
        }

        private int _playerApples;
        private int _playerStarfruit;
        public Dictionary<short, TimeSpan> BestTimes = new Dictionary<short, TimeSpan>();

        public List<Tips> TipsShown = new List<Tips>();
        public List<UpgradeMenuTabType> TabsVisted = new List<UpgradeMenuTabType>();

        public byte SegmentSlots;
        public bool VisitedStore;
        public bool AlliesUnlocked;
        public int LastVisitedLevel;

        public List<int> ChallengeLevelsCompleted = new List<int>();

        public List<int> HighScores = new List<int>();
        public List<int> HardcoreHighScores = new List<int>();

        public List<SegmentType> SelectedSegments = new List<SegmentType>();
        public List<SegmentType> UnlockedSegments = new List<SegmentType>();
        public List<EnvironmentType> DefeatedEnviroments = new List<EnvironmentType>();

        public List<GameMode> UnlockedModes = new List<GameMode>();
        public List<int> GoldLocksBypassed = new List<int>();

        private JalrezaGame _game;
        private FileService _fileService;
        private SoundManager _soundManager;
        private FacebookService _facebookService;

        private DataContractSerializer _oldSerializer;
        private JsonSerializer _saveGameSerializer;
        /// <summary>
        /// Set to true only after a file has actually been applied, either by LoadGameNoMerge or by
        /// LoadGameStartup. Failed or empty loads leave it unchanged.
        /// </summary>
        private bool _firstLoadSuceeded = false;

        public bool FirstLoadSuceeded
        {
            get
            {
                return _firstLoadSuceeded;
            }
        }

        /// <summary>
        /// _saved* holds the total last read from or written to the file. _unsaved* collects this
        /// device's changes since then, and it goes negative after spending. Example: saved 100,
        /// then 30 spent, gives unsaved -30 and a player total of 70. If a newer file shows 150,
        /// LoadCurrency sets saved to 150 and the total becomes 120. After a successful write,
        /// saved becomes 120 and unsaved becomes 0.
        /// </summary>
        int _unsavedApples;
        int _savedApples;
        int _unsavedStarfruit;
        int _savedStarfruit;


        public Team Team1;

        /// <summary>
        /// GetTeamSkin uses CampaignSkin for single-player and Team1Skin/Team2Skin for multiplayer.
        /// Team2Skin is not part of the saved file, so it keeps whatever NewGame or the caller last
        /// set.
        /// </summary>
        public Skin CampaignSkin;
        public Skin Team1Skin;
        public Skin Team2Skin;

        GoogleAnalyticsService _googleAnalytics;

        /// <summary>
        /// The Version of the newest file this instance has merged, loaded or written. NewGame sets
        /// it to 0 and WriteToSave raises it by one before each write. MergeSavedGames and
        /// LoadCurrency ignore any file whose Version is not higher.
        /// </summary>
        public int WorkingVersion;
        public string Email;

        public bool UpgradeFacebookShared;
        public bool SonyApplesAwarded;
        public bool AdsDisabled;
        public bool VIP;
        public bool BundlePurchased;
        public bool BundleAvailable;
        public int StarfruitCollected;
        public int RaidUpgrades;
        public int SurvivingBattleflies;
        public DateTime TimeOfLastRaid;
        public bool NightmareSelected;
        /// <summary>
        /// AddApples, AddStarFruit and GetBundle set this flag. Only a successful write in
        /// WriteToSave clears it, and nothing in this class reads it.
        /// </summary>
        public bool NeedsToSave;
        public bool ShownRaidButton;
        public DateTime AppFirstStarted;
        public DateTime SaleEnds;
        public DateTime LastBundleNag;
        public DateTime LastDayAppStarted;
        public int DaysAppStarted;
        public bool HideExpendablesBar;

        /// <summary>
        /// Stays true for 48 hours after SaleEnds. The bundle and pack amount methods, by contrast,
        /// apply their 1.4 multiplier only while UtcNow is before SaleEnds. Example: if SaleEnds is
        /// 12:00 on some day, the bonus amounts stop at 12:00 but SaleActive stays true until 12:00
        /// two days later.
        /// </summary>
        public bool SaleActive{
            get
            {
                return DateTime.UtcNow < SaleEnds + new TimeSpan(48, 0,0);
            }
        }

        /// <summary>
        /// Gets the analytics, file, sound and social services from the game's service container
        /// and builds both serializers. It then calls NewGame, so every collection and default
        /// exists before any load. Of these services, only _facebookService is checked for null
        /// before use in this class.
        /// </summary>
        public SaveGameManager(JalrezaGame game)
        {
            _game = game;

            _googleAnalytics = _game.Services.GetService<GoogleAnalyticsService>();

            _fileService = _game.Services.GetService<FileService>();
            _soundManager = _game.Services.GetService<SoundManager>();
            _facebookService = _game.Services.GetService<FacebookService>();

            _saveGameSerializer = new JsonSerializer();

            _oldSerializer = new DataContractSerializer(typeof(Savegame));

            NewGame();
        }

        /// <summary>
        /// Resets memory to fresh-install values and does not touch the disk. ReviewPopUpShown,
        /// NetworkError, NeedsToSave, ShownRaidButton, Team1 and _firstLoadSuceeded are not reset
        /// here, so they keep their current values.
        /// </summary>
        public void NewGame()
        {
            Email = string.Empty;

            TimesAppStarted = 0;

            AppReviewDeclined = false;
            AppReviewPageVisited = false;


            NotLegit = false;
            CampaignSkin = Skin.Green;
            Team1Skin = Skin.Green;
            Team2Skin = Skin.Red;

            SkinsOwned = new List<Skin>();
            SkinsOwned.Add(Skin.Green);



            TipsShown = new List<Tips>();
            TabsVisted = new List<UpgradeMenuTabType>();
            TabsVisted.Add(UpgradeMenuTabType.Segments);

            ChallengeLevelsCompleted = new List<int>();
            GoldLocksBypassed = new List<int>();

            // Both score lists start as five zeros. AddHighScore and MergeSavedGames sort each
            // list in descending order and cut it back to five entries.
            HighScores = new List<int>(5);
            for (int i = 0; i < 5; i++)
                HighScores.Add(0);

            HardcoreHighScores = new List<int>(5);
            for (int i = 0; i < 5; i++)
                HardcoreHighScores.Add(0);

            UnlockedSegments = new List<SegmentType>();

            UnlockedModes = new List<GameMode>();
            UnlockedModes.Add(GameMode.Campaign);
            UnlockedModes.Add(GameMode.Multiplayer);
            DefeatedEnviroments = new List<EnvironmentType>();
            

            SelectedSegments = new List<SegmentType>();

            // Every starting segment is unlocked, and every one except Cannon also goes into the
            // selected loadout.
            foreach (var seg in Constants.StartingSegments)
            {
                UnlockedSegments.Add(seg);

                if (seg != SegmentType.Cannon)
                    SelectedSegments.Add(seg);
            }

            // PreviousExpendables gets the same starting counts as ExpendablesOwned: Bird 1 and
            // the rest 0. The first merge after a new game therefore measures change against that
            // baseline. A loaded Bird count of 1 gives a difference of 0 and changes nothing.
            // Without matching starting values, the merge would add changes that never happened.
            PreviousExpendables = new Dictionary<ExpendableType, int>();
            foreach (var t in Enum.GetValues(typeof(ExpendableType)))
            {
                ExpendableType type = (ExpendableType)t;
                if (type == ExpendableType.Bird)
                    PreviousExpendables.Add(type, 1);
                else
                    PreviousExpendables.Add(type, 0);
            }

            ExpendablesOwned = new Dictionary<ExpendableType, int>();
            foreach (var t in Enum.GetValues(typeof(ExpendableType)))
            {
                ExpendableType type = (ExpendableType)t;
                if (type == ExpendableType.Bird)
                    ExpendablesOwned.Add(type, 1);
                else
                    ExpendablesOwned.Add(type, 0);
            }

            LevelStates = new Dictionary<short, LevelState>();

            // Only level 1 starts Unlocked. OnLevelDefeated moves each following level to
            // JustUnlocked, one at a time.
            for (short i = 1; i <= 50; i++)
            {
                if (i == 1)
                    LevelStates.Add(1, LevelState.Unlocked);
                else
                    LevelStates.Add(i, LevelState.Locked);
            }

            // Every nightmare level starts Locked. Completing the matching campaign challenge, or
            // merging a file that lists it as completed, unlocks it.
            NightmareLevelStates = new Dictionary<short, LevelState>();

            for (short i = 1; i <= 50; i++)
            {
                NightmareLevelStates.Add(i, LevelState.Locked);
            }

            BestTimes = new Dictionary<short, TimeSpan>();

            TotalLevelsDefeated = 0;
            TotalNightmareLevelsDefeated = 0;

            PlayerSegmentLevels = new Dictionary<SegmentType, int>();
            foreach (var type in Enum.GetValues(typeof(SegmentType)))
            {
                PlayerSegmentLevels.Add((SegmentType)type, 1);
            }

            PlayerBaseUpgradeLevels = new Dictionary<BaseUpgradeType, int>();
            foreach (var type in Enum.GetValues(typeof(BaseUpgradeType)))
            {
                PlayerBaseUpgradeLevels.Add((BaseUpgradeType)type, 0);
            }

            // Setting both halves to zero keeps PlayerApples and PlayerStarFruit equal to saved +
            // unsaved, which is 0.
            _playerApples = 0;

            _unsavedApples = 0;
            _savedApples = 0;
            _playerStarfruit = 0;
            _unsavedStarfruit = 0;
            _savedStarfruit = 0;


            SegmentSlots = 3;
            LastVisitedLevel = 1;
            VisitedStore = false;

            // Set to today's UTC date, the same value GiveDailyReward stores when a reward is
            // claimed. The other timestamps start at Constants.DateTimeMin.
            LastDailyReward = DateTime.UtcNow.Date;
            LastStoreVisit = Constants.DateTimeMin;

            // With WorkingVersion at 0, any stored file whose Version is 1 or more counts as
            // newer, so the next merge applies it.
            WorkingVersion = 0;

            UpgradeFacebookShared = false;
            SonyApplesAwarded = false;
            AdsDisabled = false;
            VIP = false;
            BundlePurchased = false;
            BundleAvailable = false;
            StarfruitCollected = 0;
            RaidUpgrades = 0;
            SurvivingBattleflies = 2;
            TimeOfLastRaid = Constants.DateTimeMin;
            NightmareSelected = false;

            AppFirstStarted = Constants.DateTimeMin;
            LastBundleNag = Constants.DateTimeMin;
            LastDayAppStarted = Constants.DateTimeMin;
            SaleEnds = Constants.DateTimeMin;
            DaysAppStarted = 0;
            HideExpendablesBar = false;
        }

        /// <summary>
        /// Merges the newest file before writing, so changes saved elsewhere since the last load
        /// are folded in rather than overwritten. ContinueWith runs WriteToSave even when the merge
        /// faulted. Unwrap makes the returned task finish only when the write itself finishes.
        /// </summary>
        public Task Save()
        {
            return LoadGameMerge()
                .ContinueWith(_ => WriteToSave())
                .Unwrap();
        }

        /// <summary>
        /// Builds the snapshot on the calling thread and hands it to the file write. Order matters:
        /// currency totals are folded first, the checksum is taken after every field is set, and
        /// the version is raised last. The in-memory saved/unsaved split only advances once the
        /// write task reports success.
        /// </summary>
        public Task WriteToSave()
        {
		    Savegame gameToSave = new Savegame();
            try
            {
                // Totals are recomputed and floored at zero before they are stored. Example: saved
                // 20 and unsaved -35 give -15, which is written as 0. After a successful write,
                // _savedApples then becomes 0.
                _playerApples = _savedApples + _unsavedApples;
                _playerStarfruit = _savedStarfruit + _unsavedStarfruit;

                if (_playerApples < 0)
                    _playerApples = 0;

                if (_playerStarfruit < 0)
                    _playerStarfruit = 0;

                // A non-empty email from _facebookService replaces the stored one before the
                // snapshot is taken.
                if (_facebookService != null && !string.IsNullOrEmpty(_facebookService.Email))
                    Email = _facebookService.Email;


                // A fixed string that goes into every file. Nothing in this class reads it back.
                gameToSave.GameVersion = "1.0.3.1";

                gameToSave.Email = Email;

                gameToSave.TimeAppStarted = TimesAppStarted;

                gameToSave.AppReviewDeclined = AppReviewDeclined;
                gameToSave.AppReviewPageVisited = AppReviewPageVisited;

                gameToSave.SFXMuted = _soundManager.SFXMuted;
                gameToSave.MusicMuted = _soundManager.MusicMuted;

                // The live collections are copied because serialization happens later, inside the
                // Write callback. Without the copies, changes made between here and that callback
                // would leak into the file.
                gameToSave.LevelStates = new Dictionary<short, LevelState>(LevelStates);
                gameToSave.NightmareLevelStates = new Dictionary<short, LevelState>(NightmareLevelStates);

                gameToSave.PlayerApples = _playerApples;
                gameToSave.PlayerStarfruit = _playerStarfruit;
                gameToSave.SegmentSlots = SegmentSlots;
                gameToSave.VisitedStore = VisitedStore;

                // Enum lists are stored as int lists, and the load paths cast them back. Changing
                // the numeric values of Tips, UpgradeMenuTabType, SegmentType, GameMode,
                // EnvironmentType or Skin would change what existing files mean.
                gameToSave.TipsShown = TipsShown.Select(t => (int)t).ToList();
                gameToSave.TabsVisited = TabsVisted.Select(t => (int)t).ToList();
                gameToSave.ChallengeLevelsCompleted = new List<int>(ChallengeLevelsCompleted);
                gameToSave.GoldLocksBypassed = new List<int>(GoldLocksBypassed);
                gameToSave.PlayerSegmentLevels = new Dictionary<SegmentType, int>(PlayerSegmentLevels);
                gameToSave.PlayerBaseUpgradeLevels = new Dictionary<BaseUpgradeType, int>(PlayerBaseUpgradeLevels);
                gameToSave.TotalLevelsDefeated = TotalLevelsDefeated;
                gameToSave.TotalNightmareLevelsDefeated = TotalNightmareLevelsDefeated;
                gameToSave.LastVisitedLevel = LastVisitedLevel;
                gameToSave.HighScores = HighScores.Select(t => t).ToList();
                gameToSave.HardcoreHighScores = HardcoreHighScores.Select(t => t).ToList();
                gameToSave.SelectedSegments = SelectedSegments.Select(t => (int)t).ToList();
                gameToSave.UnlockedSegments = UnlockedSegments.Select(t => (int)t).ToList();
                gameToSave.UnlockedModes = UnlockedModes.Select(t => (int)t).ToList();
                gameToSave.DefeatedEnvironments = DefeatedEnviroments.Select(t => (int)t).ToList();
                gameToSave.BestTimes = new Dictionary<short, TimeSpan>(BestTimes);
                gameToSave.ExpendablesOwned = new Dictionary<ExpendableType, int>(ExpendablesOwned);
                gameToSave.Campaign1Skin = (int)CampaignSkin;
                gameToSave.Team1Skin = (int)Team1Skin;
                gameToSave.SkinsOwned = SkinsOwned.Select(s => (int)s).ToList();

                gameToSave.LastDailyReward = LastDailyReward;

                // Chooses one of two fixed constants depending on NotLegit. No decision in this
                // class is made by reading SaveHash back.
                gameToSave.SaveHash = NotLegit ? 230148347 : 291381290;

                gameToSave.UpgradeFacebookShared = UpgradeFacebookShared;
                gameToSave.SonyApplesAwarded = SonyApplesAwarded;
                gameToSave.AdsDisabled = AdsDisabled;
                gameToSave.VIP = VIP;
                gameToSave.BundlePurchased = BundlePurchased;
                gameToSave.RaidUpgrades = RaidUpgrades;
                gameToSave.TimeOfLastRaid = TimeOfLastRaid;
                gameToSave.SurvivingBattleflies = SurvivingBattleflies;
                gameToSave.NightmareSelected = NightmareSelected;

                gameToSave.LastStoreVisit = LastStoreVisit;
                gameToSave.AppFirstStarted = AppFirstStarted;
                gameToSave.LastBundleNag = LastBundleNag;
                gameToSave.LastDayAppStarted = LastDayAppStarted;
                gameToSave.DaysAppStarted = DaysAppStarted;
                gameToSave.HideExpendablesBar = HideExpendablesBar;
                gameToSave.SaleEnds = SaleEnds;

                // Skipped when NotLegit is set, so a flagged session does not write a checksum
                // computed from its own data.
                if (!NotLegit)
                {
                    gameToSave.DeploymentOffset = CalculateCheckSum(gameToSave);
                }

                // Example: with WorkingVersion at 4, the file is written with Version 5, and
                // LoadNewestSave then prefers it over any copy below 5. The number advances here
                // even if the write later fails.
                WorkingVersion++;
                gameToSave.Version = WorkingVersion;

                // This becomes the baseline MergeSavedGames subtracts on the next merge. Taking it
                // from the counts just written means only changes made by other writers after this
                // point are applied.
                PreviousExpendables = new Dictionary<ExpendableType, int>(ExpendablesOwned);
            }
            catch (Exception ex)
            {
                // The exception is reported in the background and then rethrown, so it leaves
                // WriteToSave directly rather than through the returned task. When Save calls this
                // from its continuation, the rethrow faults the task Save returns.
                RaygunClient.Current.SendInBackground(ex);
                throw ex;
            }

            return _fileService.Write(BattlepillarsSave, stream =>
            {
                using(var sw = new StreamWriter(stream, Encoding.Default, 1024, true)) //this last parameter is needed so the stream is not closed with the streamWriter
                using(var jtr = new JsonTextWriter(sw))
                {
                    // Serialized with a default JsonSerializer, the same instance ReadStream uses
                    // to parse, so both sides share the same settings.
                    _saveGameSerializer.Serialize(jtr, gameToSave);
                }
            }).ContinueWith(t =>
            {
                // The local deltas are folded into the saved totals only after a successful write.
                // If the write fails or is cancelled, the unsaved amounts stay and the next save
                // includes them. Any exception in this step is swallowed, so it cannot fault the
                // returned task.
                try
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        // Example: PlayerApples 120 becomes _savedApples 120 and _unsavedApples 0,
                        // so the total stays 120 while the delta is cleared.
                        _savedApples = PlayerApples;
                        _unsavedApples = 0;
                        _savedStarfruit = PlayerStarFruit;
                        _unsavedStarfruit = 0;
                        NeedsToSave = false;
                    }
                }
                catch (Exception ex)
                {
                }
            });
        }

        /// <summary>
        /// Adds each hardcore score divided by 17, using integer division, and reduces the sum
        /// modulo 255 before casting to byte. Example: scores 170, 340, 16, 0, 0 give 10 + 20 + 0 =
        /// 30, so 30. A sum of 600 gives 90. A null list gives 0. WriteToSave stores the result in
        /// DeploymentOffset, and both load paths compare it again.
        /// </summary>
        public byte CalculateCheckSum(Savegame saveGame)
        {
            if (saveGame.HardcoreHighScores == null)
                return 0;

            var checkSum = 0;
            foreach (var score in saveGame.HardcoreHighScores)
            {
                checkSum += score / 17;
            }

            return (byte)(checkSum % 255);
        }
        
        /// <summary>
        /// Reads only through _fileService.Read, without comparing versions, and overwrites nearly
        /// all progress with the file's values. Dictionaries and int lists are taken from the
        /// loaded object as they are, not copied. Local unsaved currency deltas are kept on top of
        /// the loaded totals. A null result leaves memory unchanged. Any exception leads to
        /// DeleteSave.
        /// </summary>
        public Task LoadGameNoMerge()
        {
            return _fileService.Read(BattlepillarsSave, stream => 
            {
                try
                {
                    Savegame loadedGame = ReadStream(stream);
                    if (loadedGame != null)
                    {
                        // A mismatch marks the session NotLegit. A match does not clear a flag
                        // that was already set.
                        var checkSum = CalculateCheckSum(loadedGame);
                        if (loadedGame.DeploymentOffset != checkSum)
                        {
                            NotLegit = true;
                            loadedGame.SaveHash = 230148347;
                        }

                        // Adopts the file's Version as WorkingVersion, so later merges only apply
                        // files newer than this one.
                        WorkingVersion = loadedGame.Version;

                        // The loaded totals become the saved part, and this device's unsaved
                        // deltas are added on top. Example: file apples 80 and unsaved -10 give
                        // 70.
                        _savedApples = loadedGame.PlayerApples;
                        _playerApples = _savedApples + _unsavedApples;
                        _savedStarfruit = loadedGame.PlayerStarfruit;
                        _playerStarfruit = _savedStarfruit + _unsavedStarfruit;
                        SegmentSlots = loadedGame.SegmentSlots;
                        VisitedStore = loadedGame.VisitedStore;
                        LastVisitedLevel = loadedGame.LastVisitedLevel;
                        TotalLevelsDefeated = loadedGame.TotalLevelsDefeated;
                        TotalNightmareLevelsDefeated = loadedGame.TotalNightmareLevelsDefeated;
                        Team1Skin = (Skin)loadedGame.Team1Skin;
                        CampaignSkin = (Skin)loadedGame.Campaign1Skin;
                        LastDailyReward = loadedGame.LastDailyReward;


                        UpgradeFacebookShared = loadedGame.UpgradeFacebookShared;
                        SonyApplesAwarded = loadedGame.SonyApplesAwarded;
                        AdsDisabled = loadedGame.AdsDisabled;
                        VIP = loadedGame.VIP;
                        BundlePurchased = loadedGame.BundlePurchased;
                        StarfruitCollected = loadedGame.StarfruitCollected;
                        RaidUpgrades = loadedGame.RaidUpgrades;
                        TimeOfLastRaid = loadedGame.TimeOfLastRaid;
                        SurvivingBattleflies = loadedGame.SurvivingBattleflies;

                        NightmareSelected = loadedGame.NightmareSelected;

                        LastStoreVisit = loadedGame.LastStoreVisit;

                        AppFirstStarted = loadedGame.AppFirstStarted;
                        LastBundleNag = loadedGame.LastBundleNag;
                        LastDayAppStarted = loadedGame.LastDayAppStarted;
                        DaysAppStarted = loadedGame.DaysAppStarted;
                        HideExpendablesBar = loadedGame.HideExpendablesBar;

                        SaleEnds = loadedGame.SaleEnds;

                        // A few fields only move forward here. A non-empty email replaces the
                        // current one, TimesAppStarted keeps the larger value, and the review
                        // flags can only become true.
                        if (!string.IsNullOrEmpty(loadedGame.Email))
                            Email = loadedGame.Email;

                        if (loadedGame.TimeAppStarted > TimesAppStarted)
                            TimesAppStarted = loadedGame.TimeAppStarted;

                        if (loadedGame.AppReviewDeclined)
                            AppReviewDeclined = loadedGame.AppReviewDeclined;

                        if (loadedGame.AppReviewPageVisited)
                            AppReviewPageVisited = loadedGame.AppReviewPageVisited;

                        // A collection that is null in the file keeps its current in-memory value.
                        // A non-null one replaces it completely, with no merging.
                        if (loadedGame.SkinsOwned != null)
                        {
                            SkinsOwned = loadedGame.SkinsOwned.Select(t => (Skin)t).ToList();
                        }

                        if (loadedGame.ExpendablesOwned != null)
                        {
                            ExpendablesOwned = loadedGame.ExpendablesOwned;
                        }

                        if (loadedGame.TipsShown != null)
                        {
                            TipsShown = loadedGame.TipsShown.Select(t => (Tips)t).ToList();
                        }

                        if (loadedGame.HighScores != null)
                        {
                            HighScores = loadedGame.HighScores.Select(t => t).ToList();
                        }

                        if (loadedGame.HardcoreHighScores != null)
                        {
                            HardcoreHighScores = loadedGame.HardcoreHighScores.Select(t => t).ToList();
                        }

                        if (loadedGame.TabsVisited != null)
                        {
                            TabsVisted = loadedGame.TabsVisited.Select(t => (UpgradeMenuTabType)t).ToList();
                        }

                        if (loadedGame.ChallengeLevelsCompleted != null)
                        {
                            ChallengeLevelsCompleted = loadedGame.ChallengeLevelsCompleted;
                        }

                        if (loadedGame.GoldLocksBypassed != null)
                        {
                            GoldLocksBypassed = loadedGame.GoldLocksBypassed;
                        }

                        if (loadedGame.LevelStates != null)
                        {
                            LevelStates = loadedGame.LevelStates;
                        }

                        if (loadedGame.NightmareLevelStates != null)
                        {
                            NightmareLevelStates = loadedGame.NightmareLevelStates;
                        }

                        if (loadedGame.PlayerSegmentLevels != null)
                        {
                            PlayerSegmentLevels = loadedGame.PlayerSegmentLevels;
                        }

                        if (loadedGame.PlayerBaseUpgradeLevels != null)
                        {
                            PlayerBaseUpgradeLevels = loadedGame.PlayerBaseUpgradeLevels;
                        }

                        if (loadedGame.SelectedSegments != null)
                        {
                            SelectedSegments = loadedGame.SelectedSegments.Select(t => (SegmentType)t).ToList();
                        }

                        if (loadedGame.UnlockedSegments != null)
                        {
                            UnlockedSegments = loadedGame.UnlockedSegments.Select(t => (SegmentType)t).ToList();
                        }

                        if (loadedGame.UnlockedModes != null)
                        {
                            UnlockedModes = loadedGame.UnlockedModes.Select(t => (GameMode)t).ToList();
                        }

                        if (loadedGame.DefeatedEnvironments != null)
                        {
                            DefeatedEnviroments = loadedGame.DefeatedEnvironments.Select(t => (EnvironmentType)t).ToList();
                        }

                        if (loadedGame.BestTimes != null)
                        {
                            BestTimes = loadedGame.BestTimes;
                        }

                        // Muting is applied only when the file says muted. A file that is unmuted
                        // does not unmute sound that is already muted.
                        if (loadedGame.MusicMuted)
                            _soundManager.MuteMusic();

                        if (loadedGame.SFXMuted)
                            _soundManager.MuteSFX();

                        _firstLoadSuceeded = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while parsing or applying the file deletes it, resets to NewGame
                    // and saves a fresh game. The task DeleteSave returns is not awaited, so this
                    // read task can finish before the reset does.
                    DeleteSave();
                }
            });
        }

        /// <summary>
        /// Merges the newest copy, then copies a group of fields straight from that file. Merging
        /// does not carry these fields: skins, daily-reward and first-start dates, last level,
        /// nightmare selection, store, bundle and sale dates, and the selected loadout. If
        /// saveAfter is set, the result is written back. When no readable copy exists, the game is
        /// reset and saved.
        /// </summary>
        public Task LoadGameStartup(bool saveAfter = false)
        {
            return LoadNewestSave()
                    .ContinueWith(t =>
                    {
                        if (!t.IsFaulted && !t.IsCanceled && t.Result != null)
                        {
                            Savegame loadedGame = t.Result;
                            if (loadedGame != null)
                            {
                                MergeSavedGames(loadedGame);

                                // These assignments run even when MergeSavedGames returned early
                                // because the file's Version was not newer, so these fields always
                                // follow the file at startup.
                                Team1Skin = (Skin)loadedGame.Team1Skin;
                                CampaignSkin = (Skin)loadedGame.Campaign1Skin;
                                LastDailyReward = loadedGame.LastDailyReward;
                                AppFirstStarted = loadedGame.AppFirstStarted;
                                LastVisitedLevel = loadedGame.LastVisitedLevel;
                                NightmareSelected = loadedGame.NightmareSelected;

                                LastStoreVisit = loadedGame.LastStoreVisit;
                                LastBundleNag = loadedGame.LastBundleNag;

                                LastDayAppStarted = loadedGame.LastDayAppStarted;
                                DaysAppStarted = loadedGame.DaysAppStarted;
                                HideExpendablesBar = loadedGame.HideExpendablesBar;
                                SaleEnds = loadedGame.SaleEnds;

                                if (loadedGame.SelectedSegments != null)
                                {
                                    SelectedSegments = loadedGame.SelectedSegments.Select(s => (SegmentType)s).ToList();
                                }

                                if (loadedGame.MusicMuted)
                                    _soundManager.MuteMusic();

                                if (loadedGame.SFXMuted)
                                    _soundManager.MuteSFX();

                                _firstLoadSuceeded = true;

                                var adService = _game.Services.GetService<AdService>();


                                // AdsDisabled may have just been set by the merge, and that value
                                // turns ad support off here.
                                if(adService != null && AdsDisabled)
                                {
                                    adService.Supported = false;
                                }

                                // Returning the write task lets Unwrap wait for it. Otherwise an
                                // already-finished empty task is returned.
                                if(saveAfter)
                                    return WriteToSave();
                                return Task.Factory.StartNew(delegate { });
                            }
                            else
                            {
                                return Task.Factory.StartNew(delegate { });
                            }
                        }
                        else
                        {
                            // LoadNewestSave swallows read errors and returns null when neither
                            // copy is readable. So a first launch, or a missing or unreadable
                            // file, ends here and writes a brand-new save.
                            return DeleteSave();
                        }
                    })
                    .Unwrap();
        }

        /// <summary>
        /// Merges the newest copy without any of the startup overrides; Save uses this before each
        /// write. A failed or empty load is ignored, and the returned task still completes
        /// normally.
        /// </summary>
        public Task LoadGameMerge()
        {
            return LoadNewestSave()
                .ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled && t.Result != null)
                    {
                        MergeSavedGames(t.Result);
                    }
                });
        }

        /// <summary>
        /// Runs on the task factory and waits on both reads in turn. A failing read is swallowed
        /// and leaves that copy null. The local copy wins unless the other copy's Version is
        /// strictly higher. Example: local 7 and other 9 returns the other copy; 9 and 9 returns
        /// local. If there is no local copy, the other copy is returned, which may be null.
        /// </summary>
        public Task<Savegame> LoadNewestSave()
        {
            return Task.Factory.StartNew<Savegame>(() =>
            {
                Savegame cloudGame = null;
                Savegame localGame = null;
                try
                {
                    _fileService.Read(BattlepillarsSave, stream =>
                    {
                        cloudGame = ReadStream(stream);
                    }).Wait();
                }
                catch (Exception ex)
                {
                }

                try
                {
                    _fileService.ReadLocal(BattlepillarsSave, stream =>
                    {
                        localGame = ReadStream(stream);
                    }).Wait();
                }
                catch (Exception ex)
                {
                }

                if(localGame != null)
                {
                    if(cloudGame != null && cloudGame.Version > localGame.Version)
                    {
                        return cloudGame;
                    }
                    else
                    {
                        return localGame;
                    }
                }
                else
                {
                    return cloudGame;
                }
            });
        }

        /// <summary>
        /// Copies the whole stream into memory so the same bytes can be parsed twice. JSON is tried
        /// first. Any exception rewinds the copy and parses it with DataContractSerializer. If that
        /// parse throws too, the exception reaches the caller. The StreamReader is left open,
        /// because disposing it would dispose memstream before the rewind.
        /// </summary>
        private Savegame ReadStream(Stream stream)
        {
            using (MemoryStream memstream = new MemoryStream())
            {
                stream.CopyTo(memstream);
                memstream.Seek(0, SeekOrigin.Begin);

                try
                {
                    using(var sr = new StreamReader(memstream, Encoding.Default, true, 1024, true))
                    using(var jr = new JsonTextReader(sr))
                    {
                        return _saveGameSerializer.Deserialize<Savegame>(jr);
                    }
                }
                catch
                {
                    memstream.Seek(0, SeekOrigin.Begin);
                    return _oldSerializer.ReadObject(memstream) as Savegame;
                }
            }
        }

        /// <summary>
        /// Applies a loaded file only if its Version is higher than WorkingVersion, so merging the
        /// same file twice does nothing. Flags can only turn on, counters keep their maximum, and
        /// sets are joined without duplicates. Currency comes from the file with the local deltas
        /// added. Expendables apply only the change since the last write.
        /// </summary>
        private void MergeSavedGames(Savegame loadedGame)
        {
            if (loadedGame.Version <= WorkingVersion)
                return;

            if (loadedGame.TimeAppStarted > TimesAppStarted)
                TimesAppStarted = loadedGame.TimeAppStarted;

            if (loadedGame.UpgradeFacebookShared)
                UpgradeFacebookShared = loadedGame.UpgradeFacebookShared;

            if (loadedGame.SonyApplesAwarded)
                SonyApplesAwarded = loadedGame.SonyApplesAwarded;

            if (loadedGame.AdsDisabled)
                AdsDisabled = loadedGame.AdsDisabled;

            if (loadedGame.VIP)
                VIP = loadedGame.VIP;

            if (loadedGame.BundlePurchased)
                BundlePurchased = loadedGame.BundlePurchased;


            if (loadedGame.AppReviewDeclined)
                AppReviewDeclined = loadedGame.AppReviewDeclined;

            if (loadedGame.AppReviewPageVisited)
                AppReviewPageVisited = loadedGame.AppReviewPageVisited;




            // The file's totals replace the saved part, and the unsaved deltas stay. Example: file
            // starfruit 12 with unsaved -3 gives 9.
            WorkingVersion = loadedGame.Version;

            _savedApples = loadedGame.PlayerApples;
            _playerApples = _savedApples + _unsavedApples;
            _savedStarfruit = loadedGame.PlayerStarfruit;
            _playerStarfruit = _savedStarfruit + _unsavedStarfruit;

            if (!string.IsNullOrEmpty(loadedGame.Email))
                Email = loadedGame.Email;

            // Slot count keeps the larger value. VisitedStore, once true locally, stays true
            // whatever the file says.
            if (loadedGame.SegmentSlots > SegmentSlots)
                SegmentSlots = loadedGame.SegmentSlots;

            if (VisitedStore == false)
                VisitedStore = loadedGame.VisitedStore;

            if (loadedGame.TotalLevelsDefeated > TotalLevelsDefeated)
                TotalLevelsDefeated = loadedGame.TotalLevelsDefeated;

            if (loadedGame.TotalNightmareLevelsDefeated > TotalNightmareLevelsDefeated)
                TotalNightmareLevelsDefeated = loadedGame.TotalNightmareLevelsDefeated;

            if (loadedGame.SkinsOwned != null)
            {
                var savedSkins = loadedGame.SkinsOwned.Select(t => (Skin)t).ToList();
                // The file's skins and the local skins are combined by Constants.GetMaximumSkins,
                // and its result replaces SkinsOwned.
                SkinsOwned = Constants.GetMaximumSkins(savedSkins, SkinsOwned);
            }

            // For each type, the file's count minus PreviousExpendables is the change made
            // elsewhere since this device last wrote, and it is added to the local count, held
            // between 0 and 99. Example: previous Bird 1 and file Bird 3 give +2; local 2 becomes
            // 4. Local 98 with +3 becomes 99.
            if (loadedGame.ExpendablesOwned != null)
            {
                foreach(var pair in loadedGame.ExpendablesOwned)
                {
                    int previousExpendableValue;
                    if(PreviousExpendables.TryGetValue(pair.Key, out previousExpendableValue))
                    {
                        var valueDifference = pair.Value - previousExpendableValue;
                        if (valueDifference != 0)
                        {
                            int currentValue = ExpendablesOwned[pair.Key];
                            currentValue += valueDifference;
                            if (currentValue > 99)
                                ExpendablesOwned[pair.Key] = 99;
                            else if (currentValue < 0)
                                ExpendablesOwned[pair.Key] = 0;
                            else
                                ExpendablesOwned[pair.Key] = currentValue;
                        }
                    }
                    else
                    {
                        // A type missing from PreviousExpendables has no baseline, so the larger
                        // of the local and file counts is kept, and a type missing locally is
                        // added with the file's count.
                        int localValue;
                        if (ExpendablesOwned.TryGetValue(pair.Key, out localValue))
                        {
                            if (pair.Value > localValue)
                            {
                                ExpendablesOwned[pair.Key] = pair.Value;
                            }
                        }
                        else
                        {
                            ExpendablesOwned[pair.Key] = pair.Value;
                        }
                    }
                }
            }

            if (loadedGame.TipsShown != null)
            {
                foreach (int t in loadedGame.TipsShown)
                {
                    Tips tip = (Tips)t;
                    if(TipsShown.Contains(tip) == false)
                        TipsShown.Add(tip);
                }
            }

            // Both lists are joined without repeats, sorted in descending order and cut to five.
            // Example: local 50, 40, 0, 0, 0 with file 60, 40, 10, 0, 0 gives 60, 50, 40, 10, 0.
            // Equal scores collapse to one entry here, unlike in AddHighScore.
            if (loadedGame.HighScores != null)
            {
                var intValues = new List<int>(HighScores);
                foreach (var value in loadedGame.HighScores)
                {
                    if (!intValues.Contains(value))
                        intValues.Add(value);
                }
                HighScores = intValues.OrderByDescending(s => s).ToArray().Take(5).ToList();
            }

            if (loadedGame.HardcoreHighScores != null)
            {
                var intValues = new List<int>(HardcoreHighScores);
                foreach (var value in loadedGame.HardcoreHighScores)
                {
                    if (!intValues.Contains(value))
                        intValues.Add(value);
                }
                HardcoreHighScores = intValues.OrderByDescending(s => s).ToArray().Take(5).ToList();
            }

            if (loadedGame.TabsVisited != null)
            {
                foreach (int t in loadedGame.TabsVisited)
                {
                    UpgradeMenuTabType tab = (UpgradeMenuTabType)t;
                    if (TabsVisted.Contains(tab) == false)
                        TabsVisted.Add(tab);
                }
            }

            // Each completed challenge listed in the file also unlocks the matching nightmare
            // level as JustUnlocked when it is missing or Locked, just as completing it in
            // OnLevelDefeated does.
            if (loadedGame.ChallengeLevelsCompleted != null)
            {
                foreach (short c in loadedGame.ChallengeLevelsCompleted)
                {
                    LevelState state;
                    if(!NightmareLevelStates.TryGetValue(c, out state) || state == LevelState.Locked)
                    {
                        NightmareLevelStates[c] = LevelState.JustUnlocked;
                    }

                    if (ChallengeLevelsCompleted.Contains(c) == false)
                        ChallengeLevelsCompleted.Add(c);
                }
            }

            if (loadedGame.GoldLocksBypassed != null)
            {
                foreach (int l in loadedGame.GoldLocksBypassed)
                {
                    if (GoldLocksBypassed.Contains(l) == false)
                        GoldLocksBypassed.Add(l);
                }
            }

            // States only move forward. Locked takes any non-Locked value. Unlocked takes
            // JustCompleted or Completed. JustUnlocked takes any non-Locked value, including
            // Unlocked. JustCompleted takes only Completed. Completed, and any state not listed,
            // never changes. Levels missing locally are copied in.
            if (loadedGame.LevelStates != null)
            {
                foreach (var pair in loadedGame.LevelStates)
                {
                    LevelState localState;
                    if (LevelStates.TryGetValue(pair.Key, out localState))
                    {
                        switch (localState)
                        {
                            case LevelState.Locked:
                                {
                                    if (pair.Value != LevelState.Locked)
                                        LevelStates[pair.Key] = pair.Value;
                                }
                                break;
                            
                            case LevelState.JustCompleted:
                                {
                                    if (pair.Value == LevelState.Completed)
                                        LevelStates[pair.Key] = pair.Value;
                                }
                                break;

                            case LevelState.Unlocked:
                                {
                                    if (pair.Value == LevelState.JustCompleted || pair.Value == LevelState.Completed)
                                        LevelStates[pair.Key] = pair.Value;
                                }
                                break;

                            case LevelState.JustUnlocked:
                                {
                                    if (pair.Value != LevelState.Locked)
                                        LevelStates[pair.Key] = pair.Value;
                                }
                                break;
                        }
                    }
                    else
                    {
                        LevelStates[pair.Key] = pair.Value;
                    }
                }
            }

            // The same forward-only rules as the campaign states, applied to the nightmare
            // dictionary.
            if (loadedGame.NightmareLevelStates != null)
            {
                foreach (var pair in loadedGame.NightmareLevelStates)
                {
                    LevelState localState;
                    if (NightmareLevelStates.TryGetValue(pair.Key, out localState))
                    {
                        switch (localState)
                        {
                            case LevelState.Locked:
                                {
                                    if(pair.Value != LevelState.Locked)
                                        NightmareLevelStates[pair.Key] = pair.Value;
                                }
                                break;

                            case LevelState.JustCompleted:
                                {
                                    if (pair.Value == LevelState.Completed)
                                        NightmareLevelStates[pair.Key] = pair.Value;
                                }
                                break;

                            case LevelState.Unlocked:
                                {
                                    if (pair.Value == LevelState.JustCompleted || pair.Value == LevelState.Completed)
                                        NightmareLevelStates[pair.Key] = pair.Value;
                                }
                                break;

                            case LevelState.JustUnlocked:
                                {
                                    if (pair.Value != LevelState.Locked)
                                        NightmareLevelStates[pair.Key] = pair.Value;
                                }
                                break;
                        }
                    }
                    else
                    {
                        NightmareLevelStates[pair.Key] = pair.Value;
                    }
                }
            }
            
            // Segment and base upgrade levels are combined by the Constants helpers, and their
            // results replace the local dictionaries.
            if (loadedGame.PlayerSegmentLevels != null)
            {
                PlayerSegmentLevels = Constants.GetMaximumSegments(loadedGame.PlayerSegmentLevels, PlayerSegmentLevels);
            }

             if (loadedGame.PlayerBaseUpgradeLevels != null)
            {
                PlayerBaseUpgradeLevels = Constants.GetMaximumBaseUpgrades(loadedGame.PlayerBaseUpgradeLevels, PlayerBaseUpgradeLevels);
            }

            if (loadedGame.DefeatedEnvironments != null)
            {
                foreach (int e in loadedGame.DefeatedEnvironments)
                {
                    EnvironmentType environment = (EnvironmentType)e;
                    if (DefeatedEnviroments.Contains(environment) == false)
                        DefeatedEnviroments.Add(environment);
                }
            }

            if (loadedGame.UnlockedSegments != null)
            {
                foreach (int s in loadedGame.UnlockedSegments)
                {
                    SegmentType seg = (SegmentType)s;

                    if (UnlockedSegments.Contains(seg) == false)
                        UnlockedSegments.Add(seg);
                }
            }

            if (loadedGame.UnlockedModes != null)
            {
                foreach (int m in loadedGame.UnlockedModes)
                {
                    GameMode mode = (GameMode)m;
                    if (UnlockedModes.Contains(mode) == false)
                        UnlockedModes.Add(mode);
                }
            }

            // The shorter time wins for each level, and levels recorded only in the file are
            // copied in.
            if (loadedGame.BestTimes != null)
            {

                foreach(var pair in loadedGame.BestTimes)
                {
                    TimeSpan localTime;
                    if(BestTimes.TryGetValue(pair.Key, out localTime))
                    {
                        if (pair.Value < localTime)
                            BestTimes[pair.Key] = pair.Value;
                    }
                    else
                    {
                        BestTimes[pair.Key] = pair.Value;
                    }
                }
            }

            // Starfruit collected and raid upgrades keep their maximum.
            if (loadedGame.StarfruitCollected > StarfruitCollected)
                StarfruitCollected = loadedGame.StarfruitCollected;

             if (loadedGame.RaidUpgrades > RaidUpgrades)
                RaidUpgrades = loadedGame.RaidUpgrades;

             // The later raid wins, and its SurvivingBattleflies is taken along with it so the
             // pair stays consistent. An equal or earlier timestamp leaves both unchanged.
             if (loadedGame.TimeOfLastRaid > TimeOfLastRaid)
             {
                TimeOfLastRaid = loadedGame.TimeOfLastRaid;
                SurvivingBattleflies = loadedGame.SurvivingBattleflies;
             }


            // The checksum is checked after merging. A mismatch marks the session NotLegit, and
            // WriteToSave then stops writing checksums.
            var checkSum = CalculateCheckSum(loadedGame);
            if (loadedGame.DeploymentOffset != checkSum)
            {
                NotLegit = true;
                loadedGame.SaveHash = 230148347;
            }
        }

        /// <summary>
        /// Deletes the file, then resets to NewGame and starts Save whether or not the delete
        /// succeeded. Save is not awaited, so the returned task completes once the save has
        /// started, not when it is written.
        /// </summary>
        public Task DeleteSave()
        {
            return _fileService.Delete(BattlepillarsSave).ContinueWith(t => 
            {
                NewGame();
                Save();
            });
        }

        /// <summary>
        /// Returns the stored level, or 1 when the segment has no entry. It throws when the stored
        /// value is above the Diamond rank, so a bad level fails loudly instead of reaching the
        /// game.
        /// </summary>
        public int GetPlayerSegmentLevel(SegmentType type)
        {
            int level;
            if (PlayerSegmentLevels.TryGetValue(type, out level))
            {
                if (level > (byte)SegmentRank.Diamond)
                    throw new Exception(
                        "Level " + level + " of segment \"" + type + "\" does not exist!");
                return level;
            }
            return 1;
        }

        /// <summary>
        /// Builds a fresh map with one entry per unlocked segment and its level. Dictionary.Add
        /// throws if UnlockedSegments lists the same segment twice. Any level above Diamond throws
        /// through GetPlayerSegmentLevel.
        /// </summary>
        public Dictionary<SegmentType, int> GetUnlockedSegmentLevels()
        {
            Dictionary<SegmentType, int> unlockedSegments = new Dictionary<SegmentType, int>();

            foreach (SegmentType segment in UnlockedSegments)
            {
                unlockedSegments.Add(segment, GetPlayerSegmentLevel(segment));
            }

            return unlockedSegments;
        }

        /// <summary>
        /// Returns the stored upgrade level, or the None level when missing, and throws for values
        /// above Gold.
        /// </summary>
        public int GetPlayerBaseUpgradeLevel(BaseUpgradeType type)
        {
            int level;
            if (PlayerBaseUpgradeLevels.TryGetValue(type, out level))
            {
                if (level > (byte)GunLevel.Gold)
                    throw new Exception(
                        "Level " + level + " of upgrade \"" + type + "\" does not exist!");
                return level;
            }
            return (byte)GunLevel.None;
        }

        /// <summary>
        /// Adds the starfruit prices from the next level up to and including Prestige, plus the
        /// level-1 unlock price if the segment is still locked. Example: at level 2, with Prestige
        /// rank value P, entries 3 through P are added. When currentLevel + 1 is not below
        /// Prestige, the cost is 0.
        /// </summary>
        public short GetPrestigeCost(SegmentType segmentType)
        {
            short prestigeCost = 0;
            var currentLevel = GetPlayerSegmentLevel(segmentType);
            if (currentLevel + 1 < (byte)SegmentRank.Prestige)
            {
                if (!UnlockedSegments.Contains(segmentType))
                    prestigeCost += Constants.SegmentCostStarFruit[segmentType][1];

                for (int i = currentLevel + 1; i <= (int)SegmentRank.Prestige; i++)
                {
                    prestigeCost += Constants.SegmentCostStarFruit[segmentType][i];
                }
            }

            return prestigeCost;
        }

        /// <summary>
        /// Gives nothing when team 1 scored no kills. Otherwise it pays 10 base apples plus
        /// bonuses, with the total held between 10 and 50. Example: a 50-second battle (+5), team 1
        /// first alive (+5) and segments destroyed 6 to 2 (6/2*5 = 15) give 10 + 25 = 35. The
        /// segment ratio uses integer division, so 3 to 4 gives 0.
        /// </summary>
        public void AwardMultiplayerApples(BattleStats battleStats, BattlefieldSetupConditions setupConditions)
        {
            if (battleStats.Team1Kills == 0)
                return;

            int baseApples = 10;
            int maxApples =  50;
            int bonusApples = 0;

            if (battleStats.BattleDuration < new TimeSpan(0, 1, 0))
                bonusApples += 5;

            if (battleStats.Team1FirstAlive)
                bonusApples += 5;

            if (setupConditions.Team1Disadvantaged)
                bonusApples += 15;

            if (battleStats.SegmentsDestroyedByTeam2 > 0)
            {
                var bonusPerSegmentKilled = 5;
                bonusApples += MathHelper.Clamp(battleStats.SegmentsDestroyedByTeam1 / battleStats.SegmentsDestroyedByTeam2 * bonusPerSegmentKilled, 0, maxApples);
            }

            var totalApplesAwarded = MathHelper.Clamp(baseApples + bonusApples,
                                      baseApples,
                                      maxApples);

            _googleAnalytics.RewardCurrency(totalApplesAwarded, "Multiplayer Apples");

            AddApples(totalApplesAwarded);
        }

        /// <summary>
        /// Works out the apple and starfruit reward, updates level states and unlocks, checks the
        /// level's challenge once, records best times, then grants the currency and writes the
        /// results into battleStats. Indexing LevelStates[level] directly requires the level to be
        /// in the 1 to 50 table.
        /// </summary>
        public void OnLevelDefeated(BattleStats battleStats, short level, int bonusApples = 0)
        {
            var applesGained = Constants.GetLevelApples(level, false);
            var starfruitGained = Constants.GetLevelStarfruit(level, false);

            var battlefieldMode = Constants.GetBattlefieldMode(level);
            if (battlefieldMode == BattlefieldMode.LeafChallenge)
                applesGained += 15;

            // Only the first completion, while the state is neither Completed nor JustCompleted,
            // changes level state, counts the level and applies the unlocks.
            if (LevelStates[level] != LevelState.Completed && LevelStates[level] != LevelState.JustCompleted)
            {

                LevelStates[level] = LevelState.JustCompleted;

                // Beating level 8 ensures the Gun base upgrade is at least level 1 without
                // lowering a higher level.
                if (level == 8)
                {
                    int baseUpgradeLevel;
                    if (!PlayerBaseUpgradeLevels.TryGetValue(BaseUpgradeType.Gun, out baseUpgradeLevel) || baseUpgradeLevel < 1)
                        PlayerBaseUpgradeLevels[BaseUpgradeType.Gun] = 1;
                }

                // Unlocks the next level as JustUnlocked, except after level 50. The key goes
                // through a byte cast, which works for levels up to 254.
                if (level != 50)
                {
                    LevelStates[(byte)(level + 1)] = LevelState.JustUnlocked;

                    _googleAnalytics.TrackEvent("Campaign", "Level Unlocked", Constants.GetLevelEnviroment((short)(level+1)).ToString(), level + 1);
                }

                // Every tenth level completes its environment, records it in DefeatedEnviroments
                // and grants that environment's skin through GiveSkin.
                if (level % 10 == 0)
                {
                    var environment = Constants.GetLevelEnviroment(level);

                    if (!DefeatedEnviroments.Contains(environment))
                        DefeatedEnviroments.Add(environment);

                    GiveSkin(environment);
                }

                TotalLevelsDefeated += 1;
            }
            else
            {
	            //penalty?
                applesGained /= 3;
                // On repeat clears, apples were already divided by 3 with integer division, so 20
                // becomes 6, and starfruit drops to 0. The LeafChallenge +15 was added before the
                // division, so it is divided too.
                starfruitGained = 0;
            }

            // TestZone unlocks on any win at level 20 or above, and Endless on a win at level 50.
            // These checks run on repeat clears as well.
            if(level >= 20)
            {
                if (!UnlockedModes.Contains(GameMode.TestZone))
                    UnlockedModes.Add(GameMode.TestZone);
            }

            if(level == 50)
            {
                if (!UnlockedModes.Contains(GameMode.Endless))
                    UnlockedModes.Add(GameMode.Endless);
            }

            TimeSpan bestDuration;
            // A challenge already in ChallengeLevelsCompleted is not evaluated again, so its +10
            // apples and nightmare unlock happen only once.
            if (!ChallengeLevelsCompleted.Contains(level))
            {
                var levelChallenge = Constants.GetLevelChallenge(level);

                switch (levelChallenge)
                {
                    case ChallengeType.Time:
                        {
                            if (battleStats.BattleDuration.TotalSeconds <= Constants.GetChallengeTime(level).TotalSeconds)
                            {
                                ChallengeLevelsCompleted.Add(level);
                                _googleAnalytics.TrackEvent("Challenge", "Complete", "Time", level);
                            }
                        }
                        break;
                    // Passes when every segment used is in the required list, so extra required
                    // segments that went unused are fine. An empty SegmentsUsed also passes.
                    case ChallengeType.Segment:
                        {
                            bool metSegmentRequirements = true;
                            var requiredSegments = Constants.GetChallengeSegment(level);
                            foreach (var seg in battleStats.SegmentsUsed)
                            {
                                if (!requiredSegments.Contains(seg))
                                    metSegmentRequirements = false;
                            }

                            if (metSegmentRequirements)
                            {
                                ChallengeLevelsCompleted.Add(level);
                                _googleAnalytics.TrackEvent("Challenge", "Complete", "Segment", level);
                            }

                        }
                        break;
                    case ChallengeType.Leaf:
                        {
                            if (battleStats.Team1LeavesSpent <= Constants.GetChallengeLeaf(level))
                            {
                                ChallengeLevelsCompleted.Add(level);
                                _googleAnalytics.TrackEvent("Challenge", "Complete", "Leaf", level);
                            }
                        }
                        break;
                    // The sign of the limit picks the rule. Negative means the longest caterpillar
                    // must be at most |n|, and positive means the shortest must be at least n.
                    // Example: -4 passes with a longest of 4; 3 passes with a shortest of 3. A
                    // limit of 0 never passes.
                    case ChallengeType.Size:
                        {
                            var challengeSize = Constants.GetChallengeSize(level);
                            if ((challengeSize < 0 && battleStats.Team1LongestCaterpillar <= Math.Abs(challengeSize)) || (challengeSize > 0 && battleStats.Team1ShortestCaterpillar >= Math.Abs(challengeSize)))
                            {
                                ChallengeLevelsCompleted.Add(level);
                                _googleAnalytics.TrackEvent("Challenge", "Complete", "Size", level);
                            }
                            
                        }
                        break;
                    // Uses the same sign rule for bonus leaves. Negative caps the leaves collected
                    // at |n|, and positive requires at least n. Example: -2 passes with 2 leaves;
                    // 5 fails with 4. A limit of 0 never passes.
                    case ChallengeType.Collect:
                        {
                            var challengeCollect = Constants.GetChallengeCollect(level);
                            if ((challengeCollect < 0 && battleStats.BonusLeavesCollected <= Math.Abs(challengeCollect)) || (challengeCollect > 0 && battleStats.BonusLeavesCollected >= Math.Abs(challengeCollect)))
                            {
                                ChallengeLevelsCompleted.Add(level);
                                _googleAnalytics.TrackEvent("Challenge", "Complete", "Collect", level);
                            }
                        }
                        break;
                    case ChallengeType.Production:
                        {
                            if (battleStats.TimesProductionUpgraded <= Constants.GetChallengeProduction(level))
                            {
                                ChallengeLevelsCompleted.Add(level);
                                _googleAnalytics.TrackEvent("Challenge", "Complete", "Production", level);
                            }
                        }
                        break;
                }

                // Checking the list again catches whichever branch just added the level. That
                // completion unlocks the matching nightmare level if it is still Locked and adds
                // 10 apples.
                if (ChallengeLevelsCompleted.Contains(level))
                {
                    if(NightmareLevelStates[level] == LevelState.Locked)
                    {
                        NightmareLevelStates[level] = LevelState.JustUnlocked;
                    }

                    applesGained += 10;
                }
            }
            

            // The first recorded time earns nothing. Only a strictly faster later run replaces it
            // and earns 5 apples.
            if (BestTimes.TryGetValue(level, out bestDuration))
            {
                if (battleStats.BattleDuration < bestDuration)
                {
                    BestTimes[level] = battleStats.BattleDuration;
                    applesGained += 5;
                }
            }
            else
            {
                BestTimes.Add(level, battleStats.BattleDuration);
            }
            
            // The bonus is added after the repeat-clear division, so it is never reduced.
            applesGained += bonusApples;


            AddApples(applesGained);
            AddStarFruit(starfruitGained);

            _googleAnalytics.RewardCurrency(applesGained, "Level " + level + " Defeated Apples");
            _googleAnalytics.RewardCurrency(starfruitGained, "Level " + level + " Defeated Starfruit");

            // battleStats gets the gains and the totals after granting. The Ending values include
            // every earlier unsaved change, and nothing has been saved yet at this point.
            battleStats.StarfruitGained = starfruitGained;
            battleStats.ApplesGained = applesGained;
            battleStats.EndingApples = PlayerApples;
            battleStats.EndingStarfruit = PlayerStarFruit;
        }

        /// <summary>
        /// Mirrors OnLevelDefeated for nightmare levels, but it has no unlock chain, environment,
        /// mode or challenge logic. Best times are kept in the same BestTimes dictionary as
        /// campaign levels, under the same level number.
        /// </summary>
        public void OnNightmareLevelDefeated(BattleStats battleStats, short level, int bonusApples = 0)
        {
            var applesGained = Constants.GetLevelApples(level, true);
            var starfruitGained = Constants.GetLevelStarfruit(level, true);

            var battlefieldMode = Constants.GetBattlefieldMode(level);
            if (battlefieldMode == BattlefieldMode.LeafChallenge)
                applesGained += 15;

            if (NightmareLevelStates[level] != LevelState.Completed && NightmareLevelStates[level] != LevelState.JustCompleted)
            {
                NightmareLevelStates[level] = LevelState.JustCompleted;

                if (level == 8)
                {
                    int baseUpgradeLevel;
                    if (!PlayerBaseUpgradeLevels.TryGetValue(BaseUpgradeType.Gun, out baseUpgradeLevel) || baseUpgradeLevel < 1)
                        PlayerBaseUpgradeLevels[BaseUpgradeType.Gun] = 1;
                }

                TotalNightmareLevelsDefeated += 1;
            }
            else
            {
                //penalty?
                applesGained /= 3;
                starfruitGained = 0;
            }

            TimeSpan bestDuration;
            if (BestTimes.TryGetValue(level, out bestDuration))
            {
                if (battleStats.BattleDuration < bestDuration)
                {
                    BestTimes[level] = battleStats.BattleDuration;
                    applesGained += 5;
                }
            }
            else
            {
                BestTimes.Add(level, battleStats.BattleDuration);
            }

            applesGained += bonusApples;


            AddApples(applesGained);
            AddStarFruit(starfruitGained);

            _googleAnalytics.RewardCurrency(applesGained, "Nightmare Level " + level + " Defeated Apples");
            _googleAnalytics.RewardCurrency(starfruitGained, "Nightmare Level " + level + " Defeated Starfruit");

            battleStats.StarfruitGained = starfruitGained;
            battleStats.ApplesGained = applesGained;
            battleStats.EndingApples = PlayerApples;
            battleStats.EndingStarfruit = PlayerStarFruit;
        }

        /// <summary>
        /// Checks prices synchronously, then reloads currency from the newest file, checks the
        /// balance, takes the cost out of the unsaved delta, applies the change and starts Save.
        /// Save is not awaited, so the result can arrive before the write finishes. Save runs even
        /// when the balance is too low.
        /// </summary>
        public Task<PurchaseResult> PurchaseSegmentUpgradeApples(SegmentType segmentType)
        {
            return Task.Factory.StartNew(() =>
            {
                short cost;
                int currentLvl = PlayerSegmentLevels[segmentType];
                var newLvl = currentLvl + 1;
                bool unlock = false;

                if (!UnlockedSegments.Contains(segmentType))
                {
                    // A locked segment's unlock price is read at its current level, while an
                    // unlocked segment's upgrade price is read at the next level. A missing table
                    // entry means the segment cannot be bought with apples at that point.
                    if (Constants.SegmentCostApples[segmentType].TryGetValue(currentLvl, out cost))
                    {
                        unlock = true;
                    }
                    else
                    {
                        return Task.Factory.StartNew(() => PurchaseResult.InvalidCurrency);
                    }
                }
                else if (!Constants.SegmentCostApples[segmentType].TryGetValue(newLvl, out cost))
                {
                    return Task.Factory.StartNew(() => PurchaseResult.InvalidCurrency);
                }

                // The Diamond cap is checked only after the price lookup, so a segment with no
                // next-level price returns InvalidCurrency rather than MaxedOut.
                if (currentLvl < (byte)SegmentRank.Diamond) //for now no prestige
                {
                    PurchaseResult result = PurchaseResult.Error;
                    return LoadCurrency().ContinueWith(t =>
                    {
                        if (!t.IsFaulted && !t.IsCanceled)
                        {
                            if ((_playerApples - cost) >= 0)
                            {
                                // Unlocking adds the segment without changing its level; upgrading
                                // raises the stored level by one.
                                _unsavedApples -= cost;
                                if (unlock)
                                {
                                    result = PurchaseResult.Unlocked;
                                    UnlockedSegments.Add(segmentType);

                                    _googleAnalytics.TrackEvent("Segments", "Unlocked", segmentType.ToString(), TotalLevelsDefeated + 1);
                                    _googleAnalytics.PurchaseItem("Segment Unlocked " + segmentType, 1, cost);
                                }
                                else
                                {
                                    result = PurchaseResult.Success;
                                    var newLevel = ++PlayerSegmentLevels[segmentType];

                                    _googleAnalytics.TrackEvent("Segments", "Upgraded", segmentType.ToString(), TotalLevelsDefeated + 1);
                                    _googleAnalytics.PurchaseItem("Segment Upgraded " + segmentType + " LVL" + newLevel, 1, cost);
                                }

                            }
                            else
                            {
                                result = PurchaseResult.NotEnoughCurrency;
                            }
                            Save();
                        }
                        else
                        {
                            result = PurchaseResult.Error;
                        }
                        return result;
                    });
                }
                else
                {
                    return Task.Factory.StartNew(() => PurchaseResult.MaxedOut);
                }
            }).Unwrap();
        }

        /// <summary>
        /// Same flow as the apple purchase, with prices from the starfruit table and payment from
        /// the starfruit delta.
        /// </summary>
        public Task<PurchaseResult> PurchaseSegmentUpgradeStarFruit(SegmentType segmentType)
        {
            return Task.Factory.StartNew(() =>
            {
                short cost;
                int currentLvl = PlayerSegmentLevels[segmentType];
                var newLvl = currentLvl + 1;
                bool unlock = false;

                if (!UnlockedSegments.Contains(segmentType))
                {
                    if (Constants.SegmentCostStarFruit[segmentType].TryGetValue(currentLvl, out cost))
                    {
                        unlock = true;
                    }
                    else
                    {
                        return Task.Factory.StartNew(() => PurchaseResult.InvalidCurrency);
                    }
                }
                else if (!Constants.SegmentCostStarFruit[segmentType].TryGetValue(newLvl, out cost))
                {
                    return Task.Factory.StartNew(() => PurchaseResult.InvalidCurrency);
                }

                if (currentLvl < (byte)SegmentRank.Diamond)
                {
                    PurchaseResult result = PurchaseResult.Error;
                    return LoadCurrency().ContinueWith(t =>
                    {
                        if (!t.IsFaulted && !t.IsCanceled)
                        {
                            if ((_playerStarfruit - cost) >= 0)
                            {
                                _unsavedStarfruit -= cost;
                                if (unlock)
                                {
                                    result = PurchaseResult.Unlocked;
                                    UnlockedSegments.Add(segmentType);

                                    _googleAnalytics.TrackEvent("Segments", "Unlocked Starfruit", segmentType.ToString(), TotalLevelsDefeated + 1);
                                    _googleAnalytics.PurchaseItem("Segment Unlocked Starfruit " + segmentType, 1, cost);
                                }
                                else
                                {
                                    result = PurchaseResult.Success;
                                    var newLevel = ++PlayerSegmentLevels[segmentType];

                                    _googleAnalytics.TrackEvent("Segments", "Upgraded Starfruit", segmentType.ToString(), TotalLevelsDefeated + 1);
                                    _googleAnalytics.PurchaseItem("Segment Upgraded Starfruit " + segmentType + " LVL" + newLevel, 1, cost);
                                }

                            }
                            else
                            {
                                result = PurchaseResult.NotEnoughCurrency;
                            }
                            Save();
                        }
                        else
                        {
                            result = PurchaseResult.Error;
                        }
                        return result;
                    });
                }
                else
                {
                    return Task.Factory.StartNew(() => PurchaseResult.MaxedOut);
                }
            }).Unwrap();
        }

        /// <summary>
        /// The price is read for the next upgrade number, RaidUpgrades + 1. There is no cap here,
        /// so the price table decides the limits.
        /// </summary>
        public Task<PurchaseResult> PurchaseRaidUpgrade()
        {
            return Task.Factory.StartNew(() =>
            {
                int cost = Constants.GetRaidUpgradeCost(RaidUpgrades + 1);

                PurchaseResult result = PurchaseResult.Error;
                return LoadCurrency().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if ((_playerStarfruit - cost) >= 0)
                        {
                            _unsavedStarfruit -= cost;

                            result = PurchaseResult.Success;
                            RaidUpgrades += 1;

                            _googleAnalytics.TrackEvent("Raid Upgrade", "Purchased", RaidUpgrades.ToString(), TotalLevelsDefeated + 1);
                            _googleAnalytics.PurchaseItem("Raid Upgrade LVL" + RaidUpgrades, 1, cost);
                        }
                        else
                        {
                            result = PurchaseResult.NotEnoughCurrency;
                        }
                        Save();
                    }
                    else
                    {
                        result = PurchaseResult.Error;
                    }
                    return result;
                });
            }).Unwrap();
        }

        /// <summary>
        /// Moves the segment straight to the Prestige rank for the total from GetPrestigeCost,
        /// unlocking it if needed. Segments already at Prestige or above return MaxedOut.
        /// </summary>
        public Task<PurchaseResult> PurchaseSegmentGetPrestige(SegmentType segmentType)
        {
            return Task.Factory.StartNew(() =>
            {
                int currentLvl = PlayerSegmentLevels[segmentType];
                short cost = GetPrestigeCost(segmentType);

                if (currentLvl < (byte)SegmentRank.Prestige)
                {
                    PurchaseResult result = PurchaseResult.Error;
                    return LoadCurrency().ContinueWith(t =>
                    {
                        if (!t.IsFaulted && !t.IsCanceled)
                        {
                            if ((_playerStarfruit - cost) >= 0)
                            {
                                _unsavedStarfruit -= cost;
                                if (!UnlockedSegments.Contains(segmentType))
                                {
                                    UnlockedSegments.Add(segmentType);
                                }

                                result = PurchaseResult.Success;
                                PlayerSegmentLevels[segmentType] = (byte)SegmentRank.Prestige;

                                _googleAnalytics.TrackEvent("Segments", "GetPrestige", segmentType.ToString(), TotalLevelsDefeated + 1);
                                _googleAnalytics.PurchaseItem("Segment Get Prestige " + segmentType, 1, cost);

                            }
                            else
                            {
                                result = PurchaseResult.NotEnoughCurrency;
                            }
                            Save();
                        }
                        else
                        {
                            result = PurchaseResult.Error;
                        }
                        return result;
                    });
                }
                else
                {
                    return Task.Factory.StartNew(() => PurchaseResult.MaxedOut);
                }
            }).Unwrap();
        }

        /// <summary>
        /// Reads the price for the next level and rejects upgrades already at Gold. Buying from the
        /// None level reports Unlocked, and any later level reports Success. In both cases the
        /// stored level goes up by one.
        /// </summary>
        public Task<PurchaseResult> PurchaseBaseUpgrade(BaseUpgradeType upgradeType)
        {
            return Task.Factory.StartNew(() =>
            {
                int currentLevel = PlayerBaseUpgradeLevels[upgradeType];
                int newLevel = (byte)(currentLevel + 1);

                if (currentLevel < (byte)GunLevel.Gold)
                {
                    var cost = Constants.CostToLevelBaseUpgrade[upgradeType][newLevel];

                    PurchaseResult result = PurchaseResult.Error;
                    return LoadCurrency().ContinueWith(t =>
                    {
                        if (!t.IsFaulted && !t.IsCanceled)
                        {
                            if ((_playerApples - cost) >= 0)
                            {
                                _unsavedApples -= cost;
                                if (currentLevel == (byte)GunLevel.None)
                                {
                                    result = PurchaseResult.Unlocked;
                                }
                                else
                                {
                                    result = PurchaseResult.Success;
                                }

                                _googleAnalytics.TrackEvent("Baseupgrades", "Upgraded", upgradeType + "_lvl" + currentLevel + 1, TotalLevelsDefeated + 1);
                                _googleAnalytics.PurchaseItem("Base Upgrade " + upgradeType + " LVL" + currentLevel + 1, 1, cost);

                                PlayerBaseUpgradeLevels[upgradeType] = PlayerBaseUpgradeLevels[upgradeType] + 1;
                            }
                            else
                            {
                                result = PurchaseResult.NotEnoughCurrency;
                            }
                            Save();
                        }
                        else
                        {
                            result = PurchaseResult.Error;
                        }
                        return result;
                    });
                }
                else
                {
                    return Task.Factory.StartNew(() => PurchaseResult.MaxedOut);
                }
            }).Unwrap();
        }

        /// <summary>
        /// Each level's gold lock can be bypassed once, for a fixed 3 starfruit. Asking again for
        /// the same level returns MaxedOut.
        /// </summary>
        public Task<PurchaseResult> PurchaseGoldBypass(int level)
        {
            return Task.Factory.StartNew(() =>
            {
                if (!GoldLocksBypassed.Contains(level))
                {
                    short cost = 3;

                    PurchaseResult result = PurchaseResult.Error;
                    return LoadCurrency().ContinueWith(t =>
                    {
                        if (!t.IsFaulted && !t.IsCanceled)
                        {
                            if ((_playerStarfruit - cost) >= 0)
                            {
                                _unsavedStarfruit -= cost;
                                result = PurchaseResult.Success;

                                _googleAnalytics.TrackEvent("Gold Bypass", "Lock Bypassed", "Level " + level, TotalLevelsDefeated + 1);
                                _googleAnalytics.PurchaseItem("Gold Lock Bypassed Level " + level, 1, cost);
                                GoldLocksBypassed.Add(level);
                            }
                            else
                            {
                                result = PurchaseResult.NotEnoughCurrency;
                            }
                            Save();
                        }
                        else
                        {
                            result = PurchaseResult.Error;
                        }
                        return result;
                    });
                }
                else
                {
                    return Task.Factory.StartNew(() => PurchaseResult.MaxedOut);
                }
            }).Unwrap();
        }

        /// <summary>
        /// A skin already owned returns MaxedOut without loading anything. The price comes from
        /// Constants.GetSkinCost. If the currency load fails, the result stays Error and no save is
        /// started.
        /// </summary>
        public Task<PurchaseResult> PurchaseSkin(Skin skin)
        {
            return Task.Factory.StartNew(() =>
            {
                if(SkinsOwned.Contains(skin))
                    return Task.Factory.StartNew(() => PurchaseResult.MaxedOut);

                PurchaseResult result = PurchaseResult.Error;
                var cost = Constants.GetSkinCost(skin, true);

                return LoadCurrency().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if ((_playerApples - cost) >= 0)
                        {
                            _unsavedApples -= cost;

                            SkinsOwned.Add(skin);

                            _googleAnalytics.TrackEvent("Skins", "Purchased", skin.ToString(), TotalLevelsDefeated + 1);
                            _googleAnalytics.PurchaseItem("Skin " + skin, 1, cost);

                            result = PurchaseResult.Unlocked;
                        }
                        else
                        {
                            result = PurchaseResult.NotEnoughCurrency;
                        }

                        Save();
                    }
                    return result;
                });
            }).Unwrap<PurchaseResult>();
        }

        /// <summary>
        /// Rejected only when the count is already 99 or more, so a purchase at 98 is allowed and
        /// reaches 99.
        /// </summary>
        public Task<PurchaseResult> PurchaseExpendable(ExpendableType expendableType)
        {
            return Task.Factory.StartNew(() =>
            {
                if (ExpendablesOwned[expendableType] >= 99)
                    return Task.Factory.StartNew(() => PurchaseResult.MaxedOut);

                PurchaseResult result = PurchaseResult.Error;
                var cost = Constants.ExpendableCost[expendableType];

                return LoadCurrency().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if ((_playerApples - cost) >= 0)
                        {
                            _unsavedApples -= cost;

                            ExpendablesOwned[expendableType] += 1;

                            _googleAnalytics.TrackEvent("Expendables", "Purchased", expendableType.ToString(), TotalLevelsDefeated + 1);
                            _googleAnalytics.PurchaseItem("Expendable " + expendableType, 1, cost);

                            result = PurchaseResult.Success;
                        }
                        else
                        {
                            result = PurchaseResult.NotEnoughCurrency;
                        }
                    }
                    Save();
                    return result;
                });
            }).Unwrap<PurchaseResult>();
        }

        /// <summary>
        /// Adds the store reward for the given product ID: starfruit or apple packs through
        /// GetAmountForPurchaseID, the value bundle, or ad removal. GiveVIP runs for any ID,
        /// including ones no case matches. Saves unless skipSave is set.
        /// </summary>
        public Task PurchaseSuccessful(string purchaseID, bool skipSave = false)
        {
            switch (purchaseID)
            {
                case "starfruit1":
                case "starfruit2":
                case "starfruit3":
                case "starfruit4":
                case "starfruit5":
                case "starfruit6":
                    {
                        var amount = GetAmountForPurchaseID(purchaseID);
                        AddStarFruit(amount);
                    }
                    break;

                case "apples1":
                case "apples2":
                case "apples3":
                case "apples4":
                case "apples5":
                case "apples6":
                    {
                        var amount = GetAmountForPurchaseID(purchaseID);
                        AddApples(amount);
                    }
                    break;

                case "valuebundle":
                    {
                        GetBundle();
                    }
                    break;

                case "disableads":
                    {
                        AdsDisabled = true;
                    }
                    break;
            }

            GiveVIP();

            if (!skipSave)
                return Save();
            else
                return Task.Factory.StartNew(delegate { });
        }

        /// <summary>
        /// Only ad removal is restored. Consumable packs and the bundle are not granted again. An
        /// empty list gives no VIP, does not save and returns a finished task.
        /// </summary>
        public Task RestorePurchases(string[] purchaseIDs)
        {
            if (purchaseIDs.Length > 0)
            {
                foreach (var purchaseID in purchaseIDs)
                {
                    switch (purchaseID)
                    {
                        case "disableads":
                            {
                                AdsDisabled = true;
                            }
                            break;
                    }
                }

                GiveVIP();
                return Save();
            }

            return Task.Factory.StartNew(delegate { });
        }

        /// <summary>
        /// Sets VIP once and adds the Tuxedo skin if it is missing. Calling it again does nothing.
        /// </summary>
        public void GiveVIP()
        {
            if (!VIP)
            {
                VIP = true;

                if (!SkinsOwned.Contains(Skin.Tuxedo))
                    SkinsOwned.Add(Skin.Tuxedo);
            }
        }

        /// <summary>
        /// Maps each listed environment to its skin and adds the skin if it is not owned yet. Any
        /// other environment returns without granting a skin.
        /// </summary>
        public void GiveSkin(EnvironmentType environment)
        {
            Skin skinToUnlock;

            switch (environment)
            {
                case EnvironmentType.Garden:
                    skinToUnlock = Skin.Red;
                    break;
                case EnvironmentType.Jungle:
                    skinToUnlock = Skin.Jungle;
                    break;
                case EnvironmentType.Spooky:
                    skinToUnlock = Skin.Spooky;
                    break;
                case EnvironmentType.Junk:
                    skinToUnlock = Skin.Junk;
                    break;
                case EnvironmentType.Robot:
                    skinToUnlock = Skin.EvilRobot;
                    break;
                default:
                    skinToUnlock = Skin.Red;
                    return;
            }

            if (!SkinsOwned.Contains(skinToUnlock))
                SkinsOwned.Add(skinToUnlock);
        }

        /// <summary>
        /// No check or floor is applied, so a negative value is allowed and lowers the total. The
        /// value is only persisted by a later save.
        /// </summary>
        public void AddApples(int apples)
        {
            _unsavedApples += apples;
            _playerApples = _savedApples + _unsavedApples;
            NeedsToSave = true;
        }

        public void AddStarFruit(int starfruit)
        {
            _unsavedStarfruit += starfruit;
            _playerStarfruit = _savedStarfruit + _unsavedStarfruit;
            NeedsToSave = true;
        }

        /// <summary>
        /// Adds the bundle currency to the unsaved deltas, turns on AdsDisabled and
        /// BundlePurchased, and refreshes both totals. It does not save; PurchaseSuccessful does
        /// that.
        /// </summary>
        public void GetBundle()
        {
            _unsavedApples += GetBundleAppleQuantity();
            _unsavedStarfruit += GetBundleStarfruitQuantity();
            AdsDisabled = true;
            BundlePurchased = true;

            _playerStarfruit = _savedStarfruit + _unsavedStarfruit;
            _playerApples = _savedApples + _unsavedApples;
            NeedsToSave = true;
        }

        /// <summary>
        /// During a sale the amount is 500 * 1.4 = 700, rounded up; otherwise it is 500.
        /// </summary>
        public int GetBundleAppleQuantity()
        {
            if(DateTime.UtcNow < SaleEnds)
            {
                return (int)Math.Ceiling(500 * 1.4f);
            }

            return 500;
        }

        /// <summary>
        /// During a sale the amount is 10 * 1.4 rounded up, which is 14; otherwise it is 10.
        /// </summary>
        public int GetBundleStarfruitQuantity()
        {
            if (DateTime.UtcNow < SaleEnds)
            {
                return (int)Math.Ceiling(10 * 1.4f);
            }

            return 10;
        }

        /// <summary>
        /// Applies the 1.4 sale multiplier, rounded up, to every purchase type except Bundle,
        /// because the bundle methods add their own sale amounts. Example: 100 becomes 140 during a
        /// sale.
        /// </summary>
        public int GetAmountFromPurchaseType(PurchaseType purchaseType)
        {
            var quantity = Constants.GetAmountFromPurchaseType(purchaseType);

            if (DateTime.UtcNow < SaleEnds && purchaseType != PurchaseType.Bundle)
                quantity = (int)Math.Ceiling(quantity * 1.4f);

            return quantity;
        }

        /// <summary>
        /// Applies the sale multiplier to every product ID. PurchaseSuccessful uses this amount for
        /// apple and starfruit packs.
        /// </summary>
        public int GetAmountForPurchaseID(string purchaseID)
        {

            var quantity = Constants.GetAmountForPurchaseID(purchaseID);
            if (DateTime.UtcNow < SaleEnds)
                quantity = (int)Math.Ceiling(quantity * 1.4f);

            return quantity;
        }

        /// <summary>
        /// Adds the score, sorts in descending order and keeps five. Example: 30 added to 50, 40,
        /// 20, 10, 0 gives 50, 40, 30, 20, 10. Duplicates are kept here, unlike in the merge.
        /// </summary>
        public void AddHighScore(int score, bool hardcore = false)
        {
            if(hardcore)
            {
                HardcoreHighScores.Add(score);
                HardcoreHighScores = HardcoreHighScores.OrderByDescending(s => s).ToArray().Take(5).ToList();
            }
            else
            {
                HighScores.Add(score);
                HighScores = HighScores.OrderByDescending(s => s).ToArray().Take(5).ToList();
            }
        }

        /// <summary>
        /// Same reload, check and deduct flow as the purchases, with no item involved. Save is
        /// started but not awaited. If the currency load fails, the result is Error.
        /// </summary>
        public Task<PurchaseResult> SpendApples(int apples)
        {
            return Task.Factory.StartNew<Task<PurchaseResult>>(() =>
            {

                PurchaseResult result = PurchaseResult.Error;

                return LoadCurrency().ContinueWith(t =>
                {
                    if (!t.IsFaulted && !t.IsCanceled)
                    {
                        if ((_playerApples - apples) >= 0)
                        {
                            _unsavedApples -= apples;
                            result = PurchaseResult.Success;
                        }
                        else
                        {
                            result = PurchaseResult.NotEnoughCurrency;
                        }

                        Save();
                    }
                    return result;
                });

            }).Unwrap<PurchaseResult>();
        }

        /// <summary>
        /// Checks the cached apple total without reloading from disk, so the result can differ from
        /// the reloaded check the purchase methods make.
        /// </summary>
        public bool SoftPriceCheck(int cost)
        {
            if ((_playerApples - cost) >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes the file's totals only when its Version is higher than WorkingVersion, but leaves
        /// WorkingVersion as it is, so a later LoadGameMerge still merges that file completely.
        /// Totals are recomputed from saved + unsaved in every case, even when loading failed.
        /// </summary>
        public Task LoadCurrency()
        {
            return LoadNewestSave().ContinueWith(t => 
            {
                if (!t.IsFaulted && !t.IsCanceled)
                {
                    if (t.Result != null && t.Result.Version > WorkingVersion)
                    {
                        _savedApples = t.Result.PlayerApples;
                        _savedStarfruit = t.Result.PlayerStarfruit;
                    }
                }

                _playerStarfruit = _savedStarfruit + _unsavedStarfruit;
                _playerApples = _savedApples + _unsavedApples;
            });
        }

        /// <summary>
        /// In multiplayer, Team1 == Player2 means the sides are swapped: Player1 gets Team2Skin and
        /// Player2 gets Team1Skin. Outside multiplayer, Player1 uses CampaignSkin and Player2 uses
        /// Team2Skin. Any other team value gets Green.
        /// </summary>
        public Skin GetTeamSkin(Team team, bool Multiplayer)
        {
            Skin teamSkin;
            Skin team1Skin;
            if (Multiplayer)
            {
                if (Team1 == Team.Player2)
                {
                    teamSkin = Team2Skin;
                    team1Skin = Team1Skin;
                }
                else
                {
                    teamSkin = Team1Skin;
                    team1Skin = Team2Skin;
                }
            }
            else
            {
                teamSkin = CampaignSkin;
                team1Skin = Team2Skin;
            }

            switch (team)
            {
                case Team.Player1:
                    return teamSkin;
                case Team.Player2:
                    return team1Skin;
            }

            return Skin.Green;
        }

        /// <summary>
        /// Records today (UTC date) as claimed before granting. Enum values below Turtle are apple
        /// rewards of value*5+5. For example, the value 2 gives 15 apples. A full expendable stack
        /// (99) gets nothing, but the day is still used.
        /// </summary>
        public void GiveDailyReward(DailyReward reward, bool saveOnCompletion = true)
        {
            LastDailyReward = DateTime.UtcNow.Date;

            if ((int)reward < (int)DailyReward.Turtle)  //apples
            {
                int amount = ((int)reward * 5) + 5;

                AddApples(amount);
                _googleAnalytics.RewardCurrency(amount, "Daily Reward Apples");
            }
            else if (reward == DailyReward.StarfruitX1)
            {
                AddStarFruit(1);
                _googleAnalytics.RewardCurrency(1, "Daily Reward Starfruit");
            }
            else
            {
                // Reward values that none of these cases match grant nothing but still count as
                // the day's reward and are saved.
                switch (reward)
                {
                    case DailyReward.Bird:
                        {
                            if (ExpendablesOwned[ExpendableType.Bird] < 99)
                            {
                                ExpendablesOwned[ExpendableType.Bird] += 1;
                                _googleAnalytics.TrackEvent("Expendables", "Daily Reward", "Bird", TotalLevelsDefeated + 1);
                                _googleAnalytics.PurchaseItem("Expendable Bird", 1, 0);
                            }
                        }
                        break;
                    case DailyReward.Squirrel:
                        {
                            if (ExpendablesOwned[ExpendableType.Squirrel] < 99)
                            {
                                ExpendablesOwned[ExpendableType.Squirrel] += 1;
                                _googleAnalytics.TrackEvent("Expendables", "Daily Reward", "Squirrel", TotalLevelsDefeated + 1);
                                _googleAnalytics.PurchaseItem("Expendable Squirrel", 1, 0);
                            }
                        }
                        break;
                    case DailyReward.Turtle:
                        {
                            if (ExpendablesOwned[ExpendableType.Turtle] < 99)
                            {
                                ExpendablesOwned[ExpendableType.Turtle] += 1;
                                _googleAnalytics.TrackEvent("Expendables", "Daily Reward", "Turtle", TotalLevelsDefeated + 1);
                                _googleAnalytics.PurchaseItem("Expendable Turtle", 1, 0);
                            }
                        }
                        break;
                }
            }

            // Save is started and not awaited, so the reward exists in memory before it reaches
            // disk.
            if (saveOnCompletion)
                Save();
        }

        /// <summary>
        /// The apple amount goes up by bracket: levels up to 10 give 10, up to 20 give 13, up to 30
        /// give 16, up to 40 give 20, and higher levels give 25. A level in the Completed state
        /// gets a third, using integer division. Example: level 25 gives 16, or 5 once Completed.
        /// JustCompleted is not reduced.
        /// </summary>
        public int GetMaxApplesFromBaseDrop(short level)
        {
            int applesEarnable;
            if (level <= 10)
            {
                applesEarnable = 10;
            }
            else if (level <= 20)
            {
                applesEarnable = 13;
            }
            else if (level <= 30)
            {
                applesEarnable = 16;
            }
            else if (level <= 40)
            {
                applesEarnable = 20;
            }
            else
            {
                applesEarnable = 25;
            }

            LevelState state;
            if (LevelStates.TryGetValue(level, out state) && state == LevelState.Completed)
            {
                applesEarnable /= 3;
            }

            return applesEarnable;
        }

        /// <summary>
        /// Bundles the raid upgrade count, surviving battleflies and last raid time into a new
        /// RaidConditions value. The last raid time is the one MergeSavedGames keeps in step with
        /// the battleflies count.
        /// </summary>
        public RaidConditions GetRaidConditions()
        {
            return new RaidConditions(RaidUpgrades, SurvivingBattleflies, TimeOfLastRaid);
        }
    }
}
