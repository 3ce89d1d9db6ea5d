/*
 * Runs the game itself on a temporary save folder and plays the campaign by calling its states and
 * pop-ups directly. The constructor points XDG_DATA_HOME at a fresh folder, builds the game and
 * keeps the SynchronizationContext from its first frame. Helpers install that context before they
 * create a state, switch to the state and run a few frames. RunUntil then polls frames until a
 * condition holds, and the test's assertions decide the result. Pop-ups and menus that the states
 * keep in private fields are reached through Field. Dispose closes the game, restores the variable
 * and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BattlePillars.XNA;
using Jalreza.XNA;
using Xunit;

namespace BattlePillars.Tests
{
    /// <summary>
    /// The campaign's jobs, played through the game's own states: Start → Campaign into the
    /// level-1 battle and its end, the stage map's gold locks, segment select's slot purchase, and
    /// the bonus-challenge rules a win is checked against. Saves go to a temporary data folder.
    /// </summary>
    [Collection("Graphics")]
    public class CampaignTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the variable, so Dispose can restore it. If it
        /// was unset this is null, and setting null removes the variable again.
        /// </summary>
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own empty folder
        /// and starts with no save.
        /// </summary>
        private readonly string _dataHome = Directory.CreateTempSubdirectory("battlepillars-campaign").FullName;
        private readonly BattlepillarsGame _game;
        private readonly SaveGameManager _saves;
        /// <summary>
        /// The context that GameThread.FirstFrame returns. It is installed on the test thread
        /// before any game state is constructed.
        /// </summary>
        private readonly SynchronizationContext _gameThread;

        public CampaignTests()
        {
            // This is set before BattlepillarsGame is constructed, so the game's saves go to
            // _dataHome.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
            _game = new BattlepillarsGame();
            _gameThread = GameThread.FirstFrame(_game);
            // The game's own SaveGameManager. Several tests set its fields or call its methods
            // directly instead of playing a battle.
            _saves = _game.Services.GetService<SaveGameManager>();
        }

        public void Dispose()
        {
            // The game is disposed before the folder is deleted.
            _game.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
            // The delete is recursive, so the game's subfolders and save files go with the folder.
            Directory.Delete(_dataHome, true);
        }

        /// <summary>
        /// Mode select's Campaign with no level won: the splash hands over to the level-1 battle.
        /// </summary>
        private PlayerVsAIGameState StartCampaign()
        {
            SynchronizationContext.SetSynchronizationContext(_gameThread);
            var modeSelect = new ModeSelectGameState(_game);
            _game.SwitchGameState(modeSelect);
            // One frame lets mode select set up before StartGame is called.
            _game.RunOneFrame();
            modeSelect.StartGame();
            // Up to 10 frames give the splash time to hand over. If it never does, the loop stops
            // and Assert.IsType below fails.
            for (int i = 0; i < 10 && !(_game.GameState is PlayerVsAIGameState); i++)
            {
                _game.RunOneFrame();
            }
            var battle = Assert.IsType<PlayerVsAIGameState>(_game.GameState);
            // One more frame lets the battle state run before the test acts on it.
            _game.RunOneFrame();
            return battle;
        }

        /// <summary>
        /// Polls up to 300 frames with a 10 ms sleep after each, which is about three seconds plus
        /// frame time. It never fails by itself: the caller's assertions decide the result.
        /// </summary>
        private void RunUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                _game.RunOneFrame();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void WinningTheFirstLevelSavesTheWinTheNextLevelAndTheReward()
        {
            PlayerVsAIGameState battle = StartCampaign();

            // Destroying Player2's base is the player's win here, and the loss test destroys
            // Player1's base.
            battle.BaseDestroyed(Team.Player2);

            SaveGameManager loaded = null;
            // The save is written asynchronously. Each poll loads a fresh SaveGameManager from
            // disk, so the assertions check the file, not the in-memory service.
            RunUntil(() =>
            {
                loaded = new SaveGameManager(_game);
                loaded.LoadGameStartup().Wait();
                return loaded.TotalLevelsDefeated == 1;
            });
            Assert.Equal(1, loaded.TotalLevelsDefeated);
            Assert.Equal(LevelState.JustCompleted, loaded.LevelStates[1]);
            Assert.Equal(LevelState.JustUnlocked, loaded.LevelStates[2]);
            // ApplesGained may be more than the level-1 reward. The save must hold exactly that
            // amount, because the new save started with none, as the loss test's zero balance
            // shows.
            Assert.True(battle.BattleStats.ApplesGained >= Constants.GetLevelApples(1, false));
            Assert.Equal(battle.BattleStats.ApplesGained, loaded.PlayerApples);
            Assert.True(loaded.BestTimes.ContainsKey(1));
        }

        [Fact]
        public void LosingALevelRecordsNoWinAndContinueGoesBackToTheMap()
        {
            PlayerVsAIGameState battle = StartCampaign();

            battle.BaseDestroyed(Team.Player1);
            // OnBattleFinished is called directly with no frame in between. The switch to the
            // stage map has already happened when the next line runs.
            battle.OnBattleFinished();

            Assert.IsType<StageSelectGameState>(_game.GameState);
            // These checks read the in-memory _saves, not a reloaded file.
            Assert.Equal(0, _saves.TotalLevelsDefeated);
            Assert.Equal(LevelState.Unlocked, _saves.LevelStates[1]);
            Assert.Equal(LevelState.Locked, _saves.LevelStates[2]);
            Assert.Equal(0, _saves.PlayerApples);
            Assert.False(_saves.BestTimes.ContainsKey(1));
        }

        [Fact]
        public void SegmentChallengeIsMetOnlyWithTheListedSegmentsAndOpensTheNightmareLevel()
        {
            // Gun and Cannon together must not meet level 2's segment challenge. OnLevelDefeated
            // is called without any battle.
            var offList = new BattleStats();
            offList.SegmentsUsed.Add(SegmentType.Gun);
            offList.SegmentsUsed.Add(SegmentType.Cannon);
            _saves.OnLevelDefeated(offList, 2);
            Assert.DoesNotContain((short)2, _saves.ChallengeLevelsCompleted);
            Assert.Equal(LevelState.Locked, _saves.NightmareLevelStates[2]);

            var onList = new BattleStats();
            // Exactly the listed segments, which both completes the challenge and moves Nightmare
            // level 2 from Locked to JustUnlocked.
            onList.SegmentsUsed.AddRange(Constants.GetChallengeSegment(2));
            _saves.OnLevelDefeated(onList, 2);
            Assert.Contains((short)2, _saves.ChallengeLevelsCompleted);
            Assert.Equal(LevelState.JustUnlocked, _saves.NightmareLevelStates[2]);
        }

        [Fact]
        public void SizeChallengeSignChoosesBetweenAtMostAndAtLeast()
        {
            // Scans levels 1 to 50 for the first size challenge with a negative value and the
            // first with a positive value. First throws if either is missing.
            short atMost = Enumerable.Range(1, 50).Select(l => (short)l).First(l => Constants.GetLevelChallenge(l) == ChallengeType.Size && Constants.GetChallengeSize(l) < 0);
            short atLeast = Enumerable.Range(1, 50).Select(l => (short)l).First(l => Constants.GetLevelChallenge(l) == ChallengeType.Size && Constants.GetChallengeSize(l) > 0);
            // The sign sets the rule. Negative caps the longest caterpillar: for -4 the limit is
            // 4, so a longest of 5 fails and 4 passes. Positive sets a floor on the shortest: for
            // 3, a shortest of 2 fails and 3 passes.
            int limit = Math.Abs(Constants.GetChallengeSize(atMost));
            int floor = Constants.GetChallengeSize(atLeast);

            // Each of these misses by one: one above the cap, one below the floor. So neither
            // level is recorded.
            _saves.OnLevelDefeated(new BattleStats { Team1LongestCaterpillar = limit + 1, Team1ShortestCaterpillar = limit + 1 }, atMost);
            _saves.OnLevelDefeated(new BattleStats { Team1LongestCaterpillar = floor - 1, Team1ShortestCaterpillar = floor - 1 }, atLeast);
            Assert.Empty(_saves.ChallengeLevelsCompleted);

            _saves.OnLevelDefeated(new BattleStats { Team1LongestCaterpillar = limit, Team1ShortestCaterpillar = 1 }, atMost);
            // Here the longest caterpillar (8) is unrelated to the at-least rule, and only the
            // shortest is held to the floor.
            _saves.OnLevelDefeated(new BattleStats { Team1LongestCaterpillar = 8, Team1ShortestCaterpillar = floor }, atLeast);
            Assert.Contains(atMost, _saves.ChallengeLevelsCompleted);
            Assert.Contains(atLeast, _saves.ChallengeLevelsCompleted);
        }

        /// <summary>
        /// Level 11 is gold-locked on the map until enough challenges are done; the lock's pop-up
        /// refuses the bypass without starfruit, sells it for 3, and the map then opens the level.
        /// </summary>
        [Fact]
        public void GoldLockedLevelOpensOnlyWithEnoughChallengesOrABoughtBypass()
        {
            // Levels 1 to 10 are won, 11 is open and only one challenge is done, which is too few
            // for 11's gold lock, as the Locked_Gold state shows.
            for (short level = 1; level <= 10; level++)
            {
                _saves.LevelStates[level] = LevelState.Completed;
            }
            _saves.LevelStates[11] = LevelState.Unlocked;
            _saves.TotalLevelsDefeated = 10;
            _saves.ChallengeLevelsCompleted.Add(1);

            StageSelectGameState stageSelect = OpenStageSelect();
            GoldRequirementPopupComponent popup = stageSelect.StageMenuComponent.GoldRequirement;
            Assert.Equal("Locked_Gold", StageButton(stageSelect, 11).CurrentState.Name);
            // Selecting a gold-locked level does not zoom the map. It brings up the
            // gold-requirement pop-up, which the test waits for in its "available" state.
            stageSelect.StageMenuComponent.Map.SelectLevel(11);
            Assert.False(stageSelect.StageMenuComponent.Map.ZoomedIn);
            RunUntil(() => popup.IsState("available"));

            // With no starfruit the bypass is refused and nothing is recorded.
            popup.PurchaseBypass(null);
            RunUntil(() => popup.IsState("notenough"));
            Assert.True(popup.IsState("notenough"));
            Assert.DoesNotContain(11, _saves.GoldLocksBypassed);

            // The 3 starfruit are saved before the second attempt. The zero balance afterwards
            // shows that the bypass costs exactly 3.
            _saves.AddStarFruit(3);
            _saves.Save().Wait();
            popup.PurchaseBypass(null);
            RunUntil(() => popup.IsState("success"));
            popup.Close();
            // The test waits for the pop-up to close, then runs one frame so the map can update
            // the level-11 button before it is checked.
            RunUntil(() => !popup.Enabled);
            _game.RunOneFrame();

            Assert.Contains(11, _saves.GoldLocksBypassed);
            Assert.Equal(0, _saves.PlayerStarFruit);
            Assert.NotEqual("Locked_Gold", StageButton(stageSelect, 11).CurrentState.Name);
            stageSelect.StageMenuComponent.Map.SelectLevel(11);
            Assert.True(stageSelect.StageMenuComponent.Map.ZoomedIn);
        }

        /// <summary>
        /// For a player without VIP, the map's Nightmare toggle offers VIP: its buy button opens the store,
        /// the store leaves the value bundle's buy unpaid, and back on the map Nightmare is still off.
        /// </summary>
        [Fact]
        public void NightmareWithoutVIPOffersItAndStaysOffWhenTheBuyIsUnpaid()
        {
            // The toggle shows after a challenge and a store visit; the bundle is on offer, as the title's
            // value-bundle pop-up leaves it.
            _saves.ChallengeLevelsCompleted.Add(1);
            _saves.VisitedStore = true;
            _saves.BundleAvailable = true;
            _saves.LastStoreVisit = DateTime.UtcNow.Date;
            _saves.TipsShown.Add(Tips.UpgradeFirstVisit);
            StageSelectGameState stageSelect = OpenStageSelect();
            GoldRequirementPopupComponent popup = stageSelect.StageMenuComponent.GoldRequirement;

            // Without VIP, the Nightmare toggle opens the pop-up in its "availablenightmarelocked"
            // state instead of switching Nightmare on.
            stageSelect.StageMenuComponent.NightmareButton.OnClick();
            RunUntil(() => popup.IsState("availablenightmarelocked"));
            Assert.True(popup.IsState("availablenightmarelocked"));
            // The buy button is found by its Type. Its click switches to the store state at once,
            // with no frame needed.
            popup.ChildElementComponents.Single(c => c.Type == "buybutton").OnClick();
            var upgrade = Assert.IsType<UpgradeMenuGameState>(_game.GameState);
            var store = (UpgradeMenuComponent)Field(upgrade, "_upgradeMenuComponent");
            RunUntil(() => store.Tab == UpgradeMenuTabType.Apples);
            // The bundle button is made the carousel's selected element first, because
            // ApplePurchaseClicked buys whatever is selected.
            store.AppleCarousel.SelectedElement = store.AppleCarousel.Children.OfType<UpgradeAppleButtonComponent>().Single(b => b.PurchaseType == PurchaseType.Bundle);
            store.ApplePurchaseClicked();
            var buy = (UpgradeBuyApplesPopUp)Field(store, "_buyApplesPopUp");
            // The buy ends in the pop-up's "failure" state, and VIP stays false.
            RunUntil(() => buy.IsState("failure"));
            Assert.True(buy.IsState("failure"));
            Assert.False(_saves.VIP);

            upgrade.Back(null);
            stageSelect = Assert.IsType<StageSelectGameState>(_game.GameState);
            // One frame back on the map runs before the Nightmare flags are read.
            _game.RunOneFrame();
            Assert.False(stageSelect.Nightmare);
            Assert.False(_saves.NightmareSelected);
        }

        private StageSelectGameState OpenStageSelect()
        {
            SynchronizationContext.SetSynchronizationContext(_gameThread);
            var stageSelect = new StageSelectGameState(_game);
            _game.SwitchGameState(stageSelect);
            // Two frames let the map and its buttons be built before the test reads them.
            _game.RunOneFrame();
            _game.RunOneFrame();
            return stageSelect;
        }

        private static StageButtonComponent StageButton(StageSelectGameState stageSelect, short level)
        {
            // Single throws unless exactly one button on the map has the level.
            return stageSelect.StageMenuComponent.Map.ChildElementComponents.OfType<StageButtonComponent>().Single(b => b.Level == level);
        }

        /// <summary>
        /// The slot balloon's OK spends the next slot's price; with too few apples the slot count
        /// stays and the not-enough-apples pop-up opens.
        /// </summary>
        [Fact]
        public void SlotPurchaseWithoutApplesIsRefused()
        {
            // 19 apples, saved before the menu opens. The test needs the next slot to cost more
            // than this.
            _saves.AddApples(19);
            _saves.Save().Wait();
            byte slots = _saves.SegmentSlots;
            // Segment select for level 2, with the player on Player1.
            var conditions = new BattlefieldSetupConditions { Level = 2, Team1 = new TeamProfile { Team = Team.Player1 } };
            SynchronizationContext.SetSynchronizationContext(_gameThread);
            var segmentSelect = new SegmentSelectGameState(_game, conditions);
            _game.SwitchGameState(segmentSelect);
            _game.RunOneFrame();
            _game.RunOneFrame();

            // These private fields are read by name, so renaming any of them makes Field return
            // null and the cast or the call fails.
            var menu = (SegmentSelectMenuComponent)Field(segmentSelect, "segmentSelectMenuComponent");
            var balloon = (SegmentSlotPopUpComponent)Field(menu, "_segmentSlotPopup");
            var notEnough = (ApplesPopUpComponent)Field(menu, "_notEnoughApples");
            balloon.Show();
            _game.RunOneFrame();
            // The balloon's OK is found by its Type. The refusal leaves both the slot count and
            // the 19 apples unchanged.
            balloon.ChildElementComponents.Single(c => c.Type == "confirmbutton").OnClick();
            RunUntil(() => notEnough.Visible);

            Assert.True(notEnough.Visible);
            Assert.Equal(slots, _saves.SegmentSlots);
            Assert.Equal(19, _saves.PlayerApples);
        }

        /// <summary>
        /// Reads a private instance field declared on the object's own runtime type. Fields
        /// declared only on a base class are not found, and GetValue on a missing field throws
        /// NullReferenceException.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
