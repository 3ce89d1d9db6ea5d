using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Jalreza.GooglePlay;
using Jalreza.XNA;
using Xunit;

namespace BattlePillars.Tests
{
    [Collection("Graphics")]
    public class GooglePlayTests
    {
        private class TestGame : JalrezaGame
        {
            public TestGame() : base("GooglePlayTests")
            {
                Services.AddService<GoogleAnalyticsService>(new AndroidGoogleAnalyticsService());
            }
        }

        private static readonly Lazy<TestGame> _game = new Lazy<TestGame>(() => new TestGame());

        private static readonly GameSynchronizationContext _gameThread = new GameSynchronizationContext();

        /// <summary>
        /// A store that has bound to the billing service, called from a thread that has the game's
        /// synchronization context, as the game's own thread has.
        /// </summary>
        private static GooglePlayPurchaseService ConnectedStore()
        {
            SynchronizationContext.SetSynchronizationContext(_gameThread);
            Microsoft.Xna.Framework.Game.Activity = new GameActivity();
            var store = new GooglePlayPurchaseService(_game.Value, Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.BillingKey));
            for (int i = 0; i < 100 && !store.Supported; i++)
                Thread.Sleep(20);
            Assert.True(store.Supported);
            return store;
        }

        /// <summary>
        /// Waits as the game's thread would, running the work posted to it meanwhile (up to 5 s).
        /// </summary>
        private static T Run<T>(T task) where T : Task
        {
            for (int i = 0; i < 5000 && !task.IsCompleted; i++)
            {
                _gameThread.RunPosted();
                Thread.Sleep(1);
            }
            return task;
        }

        [Fact]
        public void StoreLeavesABuyUnpaidAndRestoresNothing()
        {
            var store = ConnectedStore();

            var buy = Run(store.Purchase("apples1"));
            Assert.True(buy.IsFaulted);
            Assert.Equal(Util.GetResponseDesc((int)InAppPurchasing.BillingResponseCodes.USER_CANCELED), buy.Exception.InnerException.Message);
            Assert.Empty(Run(store.RestorePurchases()).Result);
        }

        [Fact]
        public void ResponseCodeOtherThanOkFailsTheRequest()
        {
            Microsoft.Xna.Framework.Game.Activity = new GameActivity();
            var billing = new InAppPurchasing(Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.BillingKey));
            billing.Connect().Wait();

            // Waited for, not awaited: the graphics tests after it must stay on this thread.
            var response = billing.SendRequest(new ConsumePurchaseRequest(new Jalreza.GooglePlay.Purchase { Token = "not-owned" })).Result;
            Assert.False(response.Success);
            Assert.Equal((int)InAppPurchasing.BillingResponseCodes.ITEM_NOT_OWNED, response.ResponseCode);
        }

        [Fact]
        public void PushServiceSchedulesShowsAndCancelsALocalNotification()
        {
            var activity = new GameActivity();
            Microsoft.Xna.Framework.Game.Activity = activity;
            var push = new GooglePlayPushService();
            push.CreateLocalNotification(5, "Your battleflies have hatched!", DateTime.Now, "Content/Sounds/chaingun3.mp3");
            Assert.Equal(5, push.NotificationId);

            // The alarm fires now: its broadcast reaches LocalNotificationReceiver, which shows the notification.
            var shown = NotificationManager.FromContext(activity).Active;
            SpinWait.SpinUntil(() => shown.ContainsKey(5), 5000);
            Assert.Equal("Your battleflies have hatched!", shown[5].ContentText);

            push.CancellLocalNotification(5);
            Assert.False(shown.ContainsKey(5));

            // Each id keeps its own alarm, and cancelling one that has not fired yet stops it.
            push.CreateLocalNotification(6, "Claim your daily reward!", DateTime.Now.AddSeconds(1));
            push.CreateLocalNotification(7, "40% Bonus Sale ends in 2hrs", DateTime.Now.AddSeconds(1));
            push.CancellLocalNotification(7);
            Assert.True(SpinWait.SpinUntil(() => shown.ContainsKey(6), 5000));
            Thread.Sleep(500);
            Assert.False(shown.ContainsKey(7));
        }
    }
}
