using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BattlePillars.XNA;
using Com.Android.Vending.Billing;
using Jalreza.GooglePlay;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Xunit;

namespace BattlePillars.Tests
{
    /// <summary>
    /// The upgrade menu, the store and the daily reward, run frame by frame in the game as it
    /// joins them. Saves go to a temporary data folder, as in GameTests.
    /// </summary>
    [Collection("Graphics")]
    public class UpgradeTests
    {
        /// <summary>
        /// One game for the class, with the store the Android game registers. It is never
        /// disposed: disposing a game shuts MonoGame's audio down for the whole process, and a game
        /// started with Run after that (GameTests' MainActivity) crashes. Its saves go to a
        /// temporary data folder of its own, and its sounds are off, as the title's toggle sets them.
        /// </summary>
        private static readonly Lazy<BattlePillars.XNA.BattlepillarsGame> _game = new Lazy<BattlePillars.XNA.BattlepillarsGame>(() =>
        {
            string previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("battlepillars-tests").FullName);
            Microsoft.Xna.Framework.Game.Activity = new GameActivity();
            var game = new BattlePillars.XNA.BattlepillarsGame();
            game.Services.AddService<GoogleAnalyticsService>(new AndroidGoogleAnalyticsService());
            game.Services.AddService<PurchaseService>(new GooglePlayPurchaseService(game, Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.BillingKey)));
            _gameThread = GameThread.FirstFrame(game);
            game.Services.GetService<SoundManager>().MuteSFX();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previousDataHome);
            return game;
        });

        private static SynchronizationContext _gameThread;

        private readonly BattlePillars.XNA.BattlepillarsGame game = _game.Value;

        /// <summary>
        /// Each test starts from a new save, made by the game's own reset, on the game's thread.
        /// </summary>
        public UpgradeTests()
        {
            var testThread = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_gameThread);
            Microsoft.Xna.Framework.Game.Activity = new GameActivity();
            var saves = game.Services.GetService<SaveGameManager>();
            saves.DeleteSave().Wait();
            Settle(saves);
            saves.TipsShown.Add(Tips.UpgradeFirstVisit);
            // The body starts with the test runner's context (see GameThread).
            SynchronizationContext.SetSynchronizationContext(testThread);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Runs frames until done holds (at most 10 s), as the game's loop would.</summary>
        private static void RunUntil(Game game, Func<bool> done)
        {
            for (int i = 0; i < 2000 && !done(); i++)
            {
                game.RunOneFrame();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        /// <summary>
        /// A purchase answers before its own save has written; a player's next tap comes after it. That save
        /// runs beside this one and commits its totals on a pool thread, which is given time to.
        /// </summary>
        private static void Settle(SaveGameManager saves)
        {
            saves.Save().Wait();
            Thread.Sleep(200);
        }

        private static UpgradeMenuComponent OpenUpgradeMenu(BattlePillars.XNA.BattlepillarsGame game)
        {
            SynchronizationContext.SetSynchronizationContext(_gameThread);
            var state = new UpgradeMenuGameState(game, null);
            game.SwitchGameState(state);
            var menu = Field<UpgradeMenuComponent>(state, "_upgradeMenuComponent");
            RunUntil(game, () => menu.CurrentState != null);
            return menu;
        }

        private SaveGameManager Saves
        {
            get { return game.Services.GetService<SaveGameManager>(); }
        }

        [Fact]
        public void SegmentUpgradePaysApplesBelowLevelThreeAndStarfruitFromThere()
        {
            var saves = Saves;
            saves.PlayerSegmentLevels[SegmentType.Gun] = 2;
            saves.AddApples(Constants.SegmentCostApples[SegmentType.Gun][3]);
            saves.AddStarFruit(Constants.SegmentCostStarFruit[SegmentType.Gun][4]);
            var menu = OpenUpgradeMenu(game);
            var carousel = Field<UpgradeSegmentCarousel>(menu, "_segmentCarousel");
            carousel.SelectedElement = carousel.Children.OfType<UpgradeSegmentButtonComponent>().Single(b => b.SegmentStats.Type == SegmentType.Gun);

            menu.PurchaseSelectedSegmentUpgrade();
            RunUntil(game, () => !menu.SpinnerPaused);
            Settle(saves);
            Assert.Equal(3, saves.PlayerSegmentLevels[SegmentType.Gun]);
            Assert.Equal(0, saves.PlayerApples);
            Assert.Equal(Constants.SegmentCostStarFruit[SegmentType.Gun][4], saves.PlayerStarFruit);

            menu.PurchaseSelectedSegmentUpgrade();
            RunUntil(game, () => !menu.SpinnerPaused);
            Settle(saves);
            Assert.Equal(4, saves.PlayerSegmentLevels[SegmentType.Gun]);
            Assert.Equal(0, saves.PlayerStarFruit);

            // Nothing left to pay with: refused, and the not-enough pop-up opens.
            menu.PurchaseSelectedSegmentUpgrade();
            RunUntil(game, () => !menu.SpinnerPaused);
            Settle(saves);
            Assert.Equal(4, saves.PlayerSegmentLevels[SegmentType.Gun]);
            Assert.True(menu.PopUpPaused);
        }

        [Fact]
        public void BaseUpgradeStopsAtGold()
        {
            var saves = Saves;
            var costs = Constants.CostToLevelBaseUpgrade[BaseUpgradeType.Gun];
            saves.AddApples(costs[1]);
            Assert.Equal(PurchaseResult.Unlocked, saves.PurchaseBaseUpgrade(BaseUpgradeType.Gun).Result);
            Settle(saves);
            Assert.Equal(0, saves.PlayerApples);

            saves.PlayerBaseUpgradeLevels[BaseUpgradeType.Gun] = 2;
            saves.AddApples(costs[3] * 2);
            Assert.Equal(PurchaseResult.Success, saves.PurchaseBaseUpgrade(BaseUpgradeType.Gun).Result);
            Settle(saves);
            Assert.Equal(PurchaseResult.MaxedOut, saves.PurchaseBaseUpgrade(BaseUpgradeType.Gun).Result);
            Settle(saves);
            Assert.Equal((int)GunLevel.Gold, saves.GetPlayerBaseUpgradeLevel(BaseUpgradeType.Gun));
            Assert.Equal(costs[3], saves.PlayerApples);
        }

        [Fact]
        public void AlliesAreBoughtUpToNinetyNine()
        {
            var saves = Saves;
            int cost = Constants.ExpendableCost[ExpendableType.Turtle];
            saves.ExpendablesOwned[ExpendableType.Turtle] = 98;
            saves.AddApples(cost * 2 - 1);

            Assert.Equal(PurchaseResult.Success, saves.PurchaseExpendable(ExpendableType.Turtle).Result);
            Settle(saves);
            Assert.Equal(PurchaseResult.MaxedOut, saves.PurchaseExpendable(ExpendableType.Turtle).Result);
            Assert.Equal(99, saves.ExpendablesOwned[ExpendableType.Turtle]);
            saves.ExpendablesOwned[ExpendableType.Turtle] = 0;
            Assert.Equal(PurchaseResult.NotEnoughCurrency, saves.PurchaseExpendable(ExpendableType.Turtle).Result);
            Settle(saves);
            Assert.Equal(cost - 1, saves.PlayerApples);
        }

        [Fact]
        public void BoughtSkinIsWornInTheCampaign()
        {
            var saves = Saves;
            saves.AddApples(Constants.GetSkinCost(Skin.Purple, true));
            var menu = OpenUpgradeMenu(game);
            var carousel = Field<UpgradeSkinCarousel>(menu, "_skinCarousel");
            carousel.SelectedElement = carousel.Children.OfType<UpgradeSkinButtonComponent>().Single(b => b.Skin == Skin.Purple);

            menu.PurchaseSelectedSkin();
            RunUntil(game, () => !menu.SpinnerPaused);
            Settle(saves);

            Assert.Contains(Skin.Purple, saves.SkinsOwned);
            Assert.Equal(Skin.Purple, saves.CampaignSkin);
            Assert.Equal(0, saves.PlayerApples);
        }

        /// <summary>
        /// The store, on the billing stand-in: prices come back, the
        /// buy ends unpaid and nothing is granted.
        /// </summary>
        [Fact]
        public void StoreThatLeavesTheBuyUnpaidGrantsNothing()
        {
            var saves = Saves;
            var menu = OpenUpgradeMenu(game);
            menu.TabApples(null);
            RunUntil(game, () => Field<object>(menu, "_purchases") != null);
            var apples = menu.AppleCarousel.Children.OfType<UpgradeAppleButtonComponent>().Single(b => b.PurchaseType == PurchaseType.Apples1);
            Assert.NotEqual("N/A", apples._textPrice);
            menu.AppleCarousel.SelectedElement = apples;

            menu.ApplePurchaseClicked();
            var popup = Field<UpgradeBuyApplesPopUp>(menu, "_buyApplesPopUp");
            RunUntil(game, () => popup.IsState("failure"));

            Assert.Equal(0, saves.PlayerApples);
            Assert.False(saves.VIP);
        }

        /// <summary>
        /// With the app's own licence key, a purchase the billing stand-in holds, unsigned or with a
        /// signature no key made, is not taken: the restore finds nothing, buying it again neither
        /// grants it nor consumes it, and no VIP comes of either.
        /// </summary>
        [Fact]
        public void PurchasesThatDoNotVerifyAreNotTaken()
        {
            var saves = Saves;
            var package = Microsoft.Xna.Framework.Game.Activity.PackageName;
            InAppBillingService.SetPurchase(package, package + ".starfruit1", string.Empty);
            InAppBillingService.SetPurchase(package, package + ".apples1", Convert.ToBase64String(new byte[256]));
            var menu = OpenUpgradeMenu(game);
            menu.TabApples(null);
            RunUntil(game, () => Field<object>(menu, "_purchases") != null);
            var popup = Field<UpgradeBuyApplesPopUp>(menu, "_buyApplesPopUp");

            menu.RestorePurchases(null);
            RunUntil(game, () => popup.IsState("failure"));
            popup.Close();
            RunUntil(game, () => popup.IsState("disappear"));
            menu.AppleCarousel.SelectedElement = menu.AppleCarousel.Children.OfType<UpgradeAppleButtonComponent>().Single(b => b.PurchaseType == PurchaseType.Apples1);
            menu.ApplePurchaseClicked();
            RunUntil(game, () => popup.IsState("failure"));

            Assert.Equal(0, saves.PlayerApples);
            Assert.False(saves.VIP);
            // Both are still owned, so not consumed; consuming them here leaves the stand-in as the other tests find it.
            Assert.Equal((int)InAppPurchasing.BillingResponseCodes.RESULT_OK, new InAppBillingService().ConsumePurchase(3, package, package + ".starfruit1"));
            Assert.Equal((int)InAppPurchasing.BillingResponseCodes.RESULT_OK, new InAppBillingService().ConsumePurchase(3, package, package + ".apples1"));
        }

        [Fact]
        public void DailyRewardIsGrantedOncePerDay()
        {
            var saves = Saves;
            Func<int> held = () => saves.PlayerApples + saves.PlayerStarFruit + saves.ExpendablesOwned.Values.Sum();
            saves.TotalLevelsDefeated = 1;
            saves.LastDailyReward = DateTime.UtcNow.Date.AddDays(-1);
            saves.Save().Wait();
            int before = held();

            game.SwitchGameState(new StartGameState(game));
            RunUntil(game, () => saves.LastDailyReward == DateTime.UtcNow.Date);
            Settle(saves);
            int rewarded = held();
            Assert.True(rewarded > before);

            var again = new StartGameState(game);
            game.SwitchGameState(again);
            RunUntil(game, () => Field<bool>(again, "_checkedForReward"));
            Assert.Equal(rewarded, held());
        }

        /// <summary>
        /// The title's pop-out INFO button plays the credits; with their timeline brought forward, the
        /// credits show their own victory panel at the end, and its Continue goes back to the title.
        /// </summary>
        [Fact]
        public void CreditsFromTheTitleEndOnTheirVictoryPanel()
        {
            SynchronizationContext.SetSynchronizationContext(_gameThread);
            var title = new StartGameState(game);
            game.SwitchGameState(title);
            var popOut = Field<StartMenuComponent>(title, "_startMenu").ChildElementComponents.OfType<StartMenuPopOutComponent>().Single();
            popOut.OnClick();
            RunUntil(game, () => popOut.IsState("opened"));
            popOut.ChildElementComponents.Single(c => c.Type == "info").OnClick();
            var credits = Assert.IsAssignableFrom<CreditsGameState>(game.GameState);

            var now = DateTime.UtcNow;
            credits.CelebratorInstructions.ForEach(c => c.SpawnTime = now);
            credits.CreditTimes = credits.CreditTimes.ConvertAll(t => now);
            credits.CelebratorsLeave = credits.AdditionalCreditsStart = credits.CreditsEnd = now;
            RunUntil(game, () => credits.Victory.Enabled);
            Assert.True(credits.TurtleFinished);

            credits.Victory.ChildElementComponents.Single(c => c.Type == "startButton").OnClick();
            Assert.IsType<StartGameState>(game.GameState);
        }
    }
}
