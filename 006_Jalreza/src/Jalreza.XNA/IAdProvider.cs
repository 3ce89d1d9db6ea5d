using System;
using Android.Widget;

namespace Jalreza.XNA
{
    /// <summary>
    /// An ad network. View is the layout its banner is put in; AdService adds it to the activity. A rewarded
    /// video ends in AdRewarded when watched to the end, else in AdRewardedDeclined.
    /// </summary>
    public interface IAdProvider
    {
        string AppId { get; set; }
        Action AdLoadedCallback { get; set; }
        Action AdLoadedFailed { get; set; }
        FrameLayout View { get; set; }
        FrameLayout.LayoutParams LayoutParams { get; set; }
        Action AdRewarded { get; set; }
        Action AdRewardedDeclined { get; set; }
        bool HasRewardAd { get; }
        void ShowBanner(AdPlacement placement);
        void ShowFullscreen();
        void ShowRewardedVideo();
        void RemoveViews();
    }
}
