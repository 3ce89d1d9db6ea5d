// Stand-in of the Chartboost ad SDK binding (Com.Chartboost.Sdk): no ad is ever loaded, so every
// cache or show request reports a failure to load through the delegate. Only a test's own call to
// CacheRewardedVideoForTest makes one rewarded video ready, which then plays to the end when shown.
using Android.App;
using Com.Chartboost.Sdk.Libraries;
using Com.Chartboost.Sdk.Model;

namespace Com.Chartboost.Sdk
{
    public sealed class Chartboost : Java.Lang.Object
    {
        private static ChartboostDelegate _delegate;
        private static bool _rewardedVideoReady;

        public static CBLogging.Level LoggingLevel { get; set; }

        /// <summary>
        /// Nothing starts: no session opens and the id and signature go unchecked.
        /// </summary>
        public static void StartWithAppId(Activity activity, string appId, string appSignature)
        {
        }

        public static void SetDelegate(ChartboostDelegate @delegate)
        {
            _delegate = @delegate;
        }

        public static void OnCreate(Activity activity)
        {
        }

        public static void OnStart(Activity activity)
        {
        }

        public static void OnResume(Activity activity)
        {
        }

        public static void OnPause(Activity activity)
        {
        }

        public static void OnStop(Activity activity)
        {
        }

        public static void OnDestroy(Activity activity)
        {
        }

        public static bool HasInterstitial(string location)
        {
            return false;
        }

        public static bool HasRewardedVideo(string location)
        {
            return _rewardedVideoReady;
        }

        /// <summary>
        /// For tests only: a rewarded video is cached, as after a successful load.
        /// </summary>
        public static void CacheRewardedVideoForTest()
        {
            _rewardedVideoReady = true;
        }

        public static void CacheInterstitial(string location)
        {
            // The delegate runs at once, inside the request; the real SDK reports load results
            // later.
            if (_delegate != null)
                _delegate.DidFailToLoadInterstitial(location, CBError.CBImpressionError.NoAdFound);
        }

        public static void CacheRewardedVideo(string location)
        {
            if (_delegate != null)
                _delegate.DidFailToLoadRewardedVideo(location, CBError.CBImpressionError.NoAdFound);
        }

        public static void ShowInterstitial(string location)
        {
            CacheInterstitial(location);
        }

        public static void ShowRewardedVideo(string location)
        {
            if (!_rewardedVideoReady || _delegate == null || !_delegate.ShouldDisplayRewardedVideo(location))
            {
                CacheRewardedVideo(location);
                return;
            }
            _rewardedVideoReady = false;
            // The reward is always 0 here, rather than the amount set for the rewarded video.
            _delegate.DidCompleteRewardedVideo(location, 0);
            _delegate.DidDismissRewardedVideo(location);
        }
    }

    public abstract class ChartboostDelegate : Java.Lang.Object
    {
        public virtual bool ShouldDisplayRewardedVideo(string location)
        {
            return true;
        }

        public virtual void DidCacheInterstitial(string location)
        {
        }

        public virtual void DidFailToLoadInterstitial(string location, CBError.CBImpressionError error)
        {
        }

        public virtual void DidDisplayInterstitial(string location)
        {
        }

        public virtual void DidDismissInterstitial(string location)
        {
        }

        public virtual void DidCacheRewardedVideo(string location)
        {
        }

        public virtual void DidFailToLoadRewardedVideo(string location, CBError.CBImpressionError error)
        {
        }

        public virtual void DidClickRewardedVideo(string location)
        {
        }

        public virtual void DidCompleteRewardedVideo(string location, int reward)
        {
        }

        public virtual void DidDismissRewardedVideo(string location)
        {
        }
    }
}

namespace Com.Chartboost.Sdk.Libraries
{
    public sealed class CBLogging : Java.Lang.Object
    {
        public sealed class Level : Java.Lang.Enum
        {
            public static Level All { get; } = new Level();
        }
    }
}

namespace Com.Chartboost.Sdk.Model
{
    public sealed class CBError : Java.Lang.Object
    {
        public sealed class CBImpressionError : Java.Lang.Enum
        {
            public static CBImpressionError NoAdFound { get; } = new CBImpressionError();
        }
    }
}
