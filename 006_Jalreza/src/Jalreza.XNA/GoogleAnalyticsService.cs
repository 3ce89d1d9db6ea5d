namespace Jalreza.XNA
{
    /// <summary>
    /// Game analytics. This one has no tracker and sends nothing; a platform service overrides
    /// Start, TrackScreen and TrackEvent. Level, currency and item reports are events. Every call
    /// is safe before Start.
    /// </summary>
    public class GoogleAnalyticsService
    {
        public virtual void Start(string trackingId, string appName, string appVersion)
        {
        }

        public virtual void TrackScreen(string screenName)
        {
        }

        public virtual void TrackEvent(string category, string action, string label, int value)
        {
        }

        public void LevelStarted(string levelName)
        {
            TrackEvent("Level", "Started", levelName, 0);
        }

        public void LevelCompleted(string levelName)
        {
            TrackEvent("Level", "Completed", levelName, 0);
        }

        public void LevelFailed(string levelName, string reason)
        {
            TrackEvent("Level", "Failed", levelName + ": " + reason, 0);
        }

        public void RewardCurrency(int amount, string source)
        {
            TrackEvent("Currency", "Reward", source, amount);
        }

        /// <summary>
        /// An item bought with game currency; the value is the total cost.
        /// </summary>
        public void PurchaseItem(string itemName, int quantity, int cost)
        {
            TrackEvent("Currency", "Purchase", itemName, quantity * cost);
        }
    }
}
