using System.Collections.Generic;
using System.Threading.Tasks;
using Jalreza.XNA;
using Xunit;

namespace BattlePillars.Tests
{
    public class FrameworkServicesTests
    {
        private class OneProductStore : TestPurchaseService
        {
            public OneProductStore() : base(null)
            {
            }

            public override Task<Dictionary<string, Purchase>> GetPurchases(params string[] ids)
            {
                return Task.FromResult(new Dictionary<string, Purchase> { { "apples1", new Purchase { Id = "apples1", Price = "$0.99" } } });
            }
        }

        private class LoopbackMultiplayerService : TestMultiplayerService
        {
            public void Receive(int messageId, object message)
            {
                OnReceived(messageId, message);
            }

            public void Disconnect()
            {
                OnDisconnected();
            }
        }

        [Fact]
        public async Task TestPurchaseServiceTakesNoPayment()
        {
            var store = new TestPurchaseService(null);

            var buy = store.Purchase("apples1");
            Assert.True(buy.IsCanceled);
            Assert.Empty(await store.RestorePurchases());
            Assert.Empty(await store.GetPurchases("apples1", "disableads"));
            Assert.Null(await store.GetPurchase("apples1"));
        }

        [Fact]
        public async Task GetPurchasePicksTheProductOrNull()
        {
            var store = new OneProductStore();

            Assert.Equal("$0.99", (await store.GetPurchase("apples1")).Price);
            Assert.Null(await store.GetPurchase("starfruit1"));
        }

        [Fact]
        public void AdServiceWithoutProviderIsUnsupportedAndNeverRewards()
        {
            var ads = new AdService();
            bool? rewarded = null;
            ads.AdRewarded = success => rewarded = success;

            ads.ShowBanner(AdPlacement.BottomCenter);
            ads.ShowFullscreen();
            ads.Hide();
            ads.ShowRewardAd();

            Assert.False(ads.Supported);
            Assert.False(ads.FullscreenSupported);
            Assert.False(ads.HasRewardAd);
            Assert.Equal(0f, ads.BannerHeight);
            Assert.False(rewarded);
        }

        [Fact]
        public void AnalyticsCallsBeforeStartAreSafe()
        {
            var analytics = new AndroidGoogleAnalyticsService();

            analytics.TrackScreen("StageSelect");
            analytics.TrackEvent("Campaign", "Victory", "Garden", 3);
            analytics.LevelStarted("Garden 3");
            analytics.LevelCompleted("Garden 3");
            analytics.LevelFailed("Garden 3", "Base Destroyed");
            analytics.RewardCurrency(25, "Campaign Collected Apples");
            analytics.PurchaseItem("Skin Robot", 1, 500);
            analytics.StartPurchase("apples1", "t1");
            analytics.CompletePurchase("apples1", "t1");
        }

        [Fact]
        public void MultiplayerServiceRaisesEventsThroughItsOnMethods()
        {
            var service = new LoopbackMultiplayerService();
            var message = new object();
            MessageEventArgs received = null;
            object sender = null;
            var disconnected = false;
            service.Received += (s, e) => { sender = s; received = e; };
            service.Disconnected += (s, e) => disconnected = true;

            service.Receive(17, message);
            service.Disconnect();

            Assert.Same(service, sender);
            Assert.Equal(17, received.Type);
            Assert.Same(message, received.Message);
            Assert.True(disconnected);
        }

        [Fact]
        public void BeldarexPaysOutTheBalanceOnceItIsSpent()
        {
            var beldarex = new BeldarexService();
            var earned = new List<int>();
            beldarex.CurrencyEarned += (s, e) => earned.Add(e.Amount);

            Assert.False(beldarex.Supported);
            beldarex.GetUpdatePoints("apples", 30);
            beldarex.GetSpendPointsResponse("apples", 0);
            beldarex.GetSpendPointsResponse("apples", 0);
            beldarex.GetUpdatePoints("apples", 0);

            Assert.Equal(new[] { 30 }, earned);
        }
    }
}
