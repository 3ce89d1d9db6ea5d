using Jalreza.GooglePlay;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.Droid
{
    /// <summary>
    /// The Android game. It registers the platform services before the shared setup runs, which
    /// only creates defaults for services still missing. Keys and ids come from the app's string
    /// resources.
    /// </summary>
    public class BattlepillarsGame : BattlePillars.XNA.BattlepillarsGame
    {
        public override void SetupGame()
        {
            var resources = Game.Activity.Resources;

            // Analytics comes first: the purchase service takes it from Services when built.
            Services.AddService<GoogleAnalyticsService>(new AndroidGoogleAnalyticsService());
            Services.AddService<AdService>(new AdService(new ChartboostAdProvider(this)));
            Services.AddService<PurchaseService>(new GooglePlayPurchaseService(this, resources.GetString(Resource.String.BillingKey)));
            // The achievement service reaches Google Play through the multiplayer service.
            Services.AddService<MultiplayerService>(new GooglePlayMultiplayerService(this));
            Services.AddService<AchievementService>(new GooglePlayAchievementService(this));
            Services.AddService<RatingService>(new GooglePlayRatingService(this));
            Services.AddService<PushService>(new GooglePlayPushService
            {
                SenderIds = new[] { resources.GetString(Resource.String.PushNotificationId) },
                NotificationHubName = resources.GetString(Resource.String.NotificationHubName),
                ConnectionString = resources.GetString(Resource.String.NotificationHubConnectionString)
            });
            Services.AddService<IResumeManager>(new ResumeManager(this));

            base.SetupGame();
        }
    }
}
