using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BattlePillars.Droid;
using BattlePillars.XNA;
using Jalreza.GooglePlay;
using Jalreza.XNA;
using Xunit;

namespace BattlePillars.Tests
{
    /// <summary>
    /// The game's own tests. Each test's saves go to a temporary data folder (XDG_DATA_HOME, read
    /// when the game makes its FileService), never to the user's battlepillarSave.xml.
    /// </summary>
    [Collection("Graphics")]
    public class GameTests : IDisposable
    {
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string _dataHome = Directory.CreateTempSubdirectory("battlepillars-tests").FullName;

        public GameTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
            Directory.Delete(_dataHome, true);
        }

        [Fact]
        public void SavedGameLoadsBackAtStartup()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                var saves = game.Services.GetService<SaveGameManager>();
                saves.AddApples(42);
                saves.LevelStates[1] = LevelState.Completed;
                saves.LevelStates[2] = LevelState.Unlocked;
                saves.BestTimes[1] = TimeSpan.FromSeconds(93);
                saves.UnlockedSegments.Add(SegmentType.Grenade);
                saves.CampaignSkin = Skin.Ninja;
                saves.AddHighScore(170, true);
                saves.ExpendablesOwned[ExpendableType.Turtle] = 3;
                saves.Save().Wait();

                var loaded = new SaveGameManager(game);
                loaded.LoadGameStartup().Wait();

                Assert.True(loaded.FirstLoadSuceeded);
                Assert.False(loaded.NotLegit);
                Assert.Equal(42, loaded.PlayerApples);
                Assert.Equal(LevelState.Completed, loaded.LevelStates[1]);
                Assert.Equal(LevelState.Unlocked, loaded.LevelStates[2]);
                Assert.Equal(TimeSpan.FromSeconds(93), loaded.BestTimes[1]);
                Assert.Contains(SegmentType.Grenade, loaded.UnlockedSegments);
                Assert.Equal(Skin.Ninja, loaded.CampaignSkin);
                Assert.Equal(170, loaded.HardcoreHighScores[0]);
                Assert.Equal(3, loaded.ExpendablesOwned[ExpendableType.Turtle]);
            }
        }

        /// <summary>
        /// The victory panel's reward button plays Chartboost's rewarded video through the AdService: with no
        /// video ready nothing is granted; a video watched to the end grants the button's apples.
        /// </summary>
        [Fact]
        public void RewardedVideoWatchedToTheEndGrantsTheButtonsReward()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                game.RunOneFrame();
                Microsoft.Xna.Framework.Game.Activity = new Android.App.Activity();
                var ads = new AdService(new ChartboostAdProvider(game));
                AndroidEvents.InvokeOnCreate(null);
                game.Services.RemoveService(typeof(AdService));
                game.Services.AddService(ads);
                var saves = game.Services.GetService<SaveGameManager>();
                var button = new RewardAdsButton(game, new VictoryDefeatMenuComponent(game, null));
                button.SetReward(CurrencyType.Apples, 7);
                int apples = saves.PlayerApples;

                button.OnClickFinished();
                Assert.Equal(apples, saves.PlayerApples);
                Com.Chartboost.Sdk.Chartboost.CacheRewardedVideoForTest();
                Assert.True(ads.HasRewardAd);
                button.OnClickFinished();
                Assert.Equal(apples + 7, saves.PlayerApples);
            }
        }

        /// <summary>
        /// A start that the title's first load counts as the third asks for a review; NO THANKS is saved, and
        /// the next start that would ask again (the fifth, in a new game that loads the save) asks no more.
        /// </summary>
        [Fact]
        public void ReviewDeclinedIsNotAskedAgain()
        {
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                var review = Field<ReviewPopUpComponent>(StartTitle(game, 2), "_reviewPopup");
                Assert.True(review.IsState("appear"));
                review.ChildElementComponents.Single(c => c.Type == "decline").OnClickFinished();
                var loaded = new SaveGameManager(game);
                for (int i = 0; i < 300 && !loaded.AppReviewDeclined; i++)
                {
                    game.RunOneFrame();
                    Thread.Sleep(10);
                    loaded.LoadGameStartup().Wait();
                }
                Assert.True(loaded.AppReviewDeclined);
            }
            using (var game = new BattlePillars.XNA.BattlepillarsGame())
            {
                var title = StartTitle(game, 4);
                Assert.Equal(5, game.Services.GetService<SaveGameManager>().TimesAppStarted);
                Assert.False(Field<bool>(title, "_reviewPopupPresent"));
            }
        }

        /// <summary>
        /// The title of a new game whose save holds the given start count, run until its start-up pop-ups
        /// have reached the review.
        /// </summary>
        private static StartGameState StartTitle(BattlePillars.XNA.BattlepillarsGame game, int timesStarted)
        {
            game.RunOneFrame();
            var saves = game.Services.GetService<SaveGameManager>();
            saves.TimesAppStarted = timesStarted;
            saves.Save().Wait();
            var title = new StartGameState(game);
            game.SwitchGameState(title);
            for (int i = 0; i < 300 && !Field<bool>(title, "_checkedForReview"); i++)
            {
                game.RunOneFrame();
                Thread.Sleep(10);
            }
            return title;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Started as Android starts MainActivity: OnCreate initializes the game and returns, OnStart's
        /// subscribers run before play (Play services' connect at start signs the player in), and the game's
        /// frames then go from the splash to the title screen, whose first load, finding no save, writes one.
        /// </summary>
        [Fact]
        public void MainActivityRunsTheAndroidGameFromSplashToTitle()
        {
            var activity = new MainActivity();
            string save = Path.Combine(_dataHome, "Battlepillars", SaveGameManager.BattlepillarsSave);

            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();

            using (var game = (JalrezaGame)Assert.IsType<Microsoft.Xna.Framework.AndroidGameView>(activity.ContentView).Game)
            {
                Assert.True(game.Services.GetService<MultiplayerService>().IsSignedIn);
                for (int i = 0; i < 600 && !(game.GameState is StartGameState && File.Exists(save)); i++)
                {
                    game.RunOneFrame();
                    Thread.Sleep(10);
                }
                Assert.IsType<StartGameState>(game.GameState);
                Assert.True(File.Exists(save));
                Assert.IsType<GooglePlayPurchaseService>(game.Services.GetService<PurchaseService>());
            }
        }
    }
}
