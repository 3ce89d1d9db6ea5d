using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Com.Android.Vending.Billing;
using Jalreza.GooglePlay;
using Jalreza.XNA;
using Xunit;

namespace BattlePillars.Tests
{
    public class GooglePlayTests
    {
        /// <summary>Passes activity results on to the services, as the game's MainActivity does.</summary>
        private class GameActivity : Activity
        {
            protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
            {
                AndroidEvents.InvokeActivityResult(requestCode, resultCode, data);
            }
        }

        private static async Task<GooglePlayPurchaseService> ConnectedStore()
        {
            Microsoft.Xna.Framework.Game.Activity = new GameActivity();
            var game = new JalrezaGame();
            game.Services.AddService<GoogleAnalyticsService>(new AndroidGoogleAnalyticsService());
            var store = new GooglePlayPurchaseService(game, "key");
            for (int i = 0; i < 100 && !store.Supported; i++)
                await Task.Delay(20);
            Assert.True(store.Supported);
            return store;
        }

        [Fact]
        public async Task StoreListsProductsAndLeavesABuyUnpaid()
        {
            var store = await ConnectedStore();

            var products = await store.GetPurchases("apples1", "disableads");
            Assert.Equal(new[] { "apples1", "disableads" }, products.Keys.OrderBy(k => k));

            var error = await Assert.ThrowsAnyAsync<Exception>(() => store.Purchase("apples1"));
            Assert.Equal(Util.GetResponseDesc((int)InAppPurchasing.BillingResponseCodes.USER_CANCELED), error.Message);
            Assert.Empty(await store.RestorePurchases());
        }

        [Fact]
        public async Task OwnedProductIsConsumedWhenBoughtAgain()
        {
            var store = await ConnectedStore();
            InAppBillingService.SetPurchase("com.example.battlepillars", "com.example.battlepillars.starfruit1");

            Assert.Contains("starfruit1", await store.RestorePurchases());
            await store.Purchase("starfruit1");
            Assert.DoesNotContain("starfruit1", await store.RestorePurchases());
        }

        [Fact]
        public async Task ResponseCodeOtherThanOkFailsTheRequest()
        {
            Microsoft.Xna.Framework.Game.Activity = new GameActivity();
            var billing = new InAppPurchasing("key");
            await billing.Connect();

            var response = await billing.SendRequest(new ConsumePurchaseRequest(new Jalreza.GooglePlay.Purchase { Token = "not-owned" }));
            Assert.False(response.Success);
            Assert.Equal((int)InAppPurchasing.BillingResponseCodes.ITEM_NOT_OWNED, response.ResponseCode);
        }
    }
}
