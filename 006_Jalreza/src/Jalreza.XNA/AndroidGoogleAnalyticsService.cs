using GoogleAnalyticsTracking;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// Sends analytics through the Google Analytics SDK (005). Until Start has made the tracker,
    /// calls are dropped.
    /// </summary>
    public class AndroidGoogleAnalyticsService : GoogleAnalyticsService
    {
        private Tracker _tracker;

        public override void Start(string trackingId, string appName, string appVersion)
        {
            _tracker = GoogleAnalytics.GetInstance(Game.Activity).GetTracker(trackingId);
            _tracker.SetAppName(appName);
            _tracker.SetAppVersion(appVersion);
        }

        public override void TrackScreen(string screenName)
        {
            if (_tracker != null)
                _tracker.SendView(screenName);
        }

        public override void TrackEvent(string category, string action, string label, int value)
        {
            if (_tracker != null)
                _tracker.SendEvent(category, action, label, new Java.Lang.Long(value));
        }

        /// <summary>
        /// A store purchase begins. Only the completed one is sent as a transaction.
        /// </summary>
        public void StartPurchase(string productId, string transactionId)
        {
            TrackEvent("Purchase", "Started", productId, 0);
        }

        /// <summary>
        /// A store purchase went through: sent as a transaction of one item. The price is not
        /// known here, so it is sent as 0.
        /// </summary>
        public void CompletePurchase(string productId, string transactionId)
        {
            if (_tracker == null)
                return;

            var transaction = new Transaction.Builder(transactionId, 0).Build();
            transaction.AddItem(new Transaction.Item.Builder(productId, productId, 0, 1).Build());
            _tracker.SendTransaction(transaction);
        }
    }
}
