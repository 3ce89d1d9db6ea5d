/*
 * Shows StartApp full-screen and banner ads inside an XNA game on Android. ShowBanner builds a
 * FrameLayout container and one banner inside it on first use. RemoveViews empties that container
 * and drops the banner, so the next ShowBanner builds a new one. After a full-screen ad is
 * dismissed, the display callback requests the next ad on the same _ad instance.
 */
using System;

using Android.Widget;
using Android.Content;
using Android.Views;

using Startapp;
using Startapp.Banner;
using Startapp.Model;

using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.Droid
{
    public class StartAppAdProvider : Java.Lang.Object, IAdProvider, IAdDisplayListener
    {
        private StartAppAd _ad;

        private FrameLayout _layout;
        private Banner _banner;

        public void ShowFullscreen()
        {
            // Passes itself as the display listener, which is how AdHidden gets called when the ad
            // closes.
            _ad.ShowAd(this);
        }

        private void OnPause()
        {
            try { _ad.OnPause(); }
            catch (Exception) { }
        }

        public void ShowBanner(AdPlacement placement)
        {
            // The container is created once and kept, taking whatever LayoutParams holds at that
            // first call.
            if (this._layout == null)
            {
                this._layout = new FrameLayout(Game.Activity);
                this._layout.LayoutParameters = LayoutParams;
            }

            if (this._banner == null)
            {
                // Placement only applies when the banner is built, so a later call with another
                // placement keeps the old gravity until RemoveViews runs.
                var layoutParam = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent)
                {
                    Gravity = placement == AdPlacement.Top ? GravityFlags.Top | GravityFlags.CenterHorizontal : GravityFlags.Bottom | GravityFlags.CenterHorizontal
                };
                this._banner = new Banner(Game.Activity);
                this._banner.LayoutParameters = layoutParam;
                this._layout.AddView(this._banner);
            }

            // Fires on every call, even when the banner already existed.
            if (AdLoadedCallback != null)
                AdLoadedCallback();
        }

        public void RemoveViews()
        {
            if (this._layout != null)
            {
                this._layout.RemoveAllViews();
            }
            if (this._banner != null)
            {
                this._banner.Dispose();
                // Nulling lets ShowBanner rebuild the banner, while the container itself is
                // reused.
                this._banner = null;
            }
        }

        public string AppId { get; set; }
        public Action AdLoadedCallback { get; set; }
        public Action AdLoadedFailed { get; set; }
        public Action AdRewarded { get; set; }
        public Action AdRewardedDeclined { get; set; }
        /// <summary>
        /// No rewarded video is offered, and ShowRewardedVideo does nothing.
        /// </summary>
        public bool HasRewardAd { get { return false; } }
        public void ShowRewardedVideo() { }

        public FrameLayout View
        {
            get { return _layout;}
            set { _layout = value; }
        }

        public FrameLayout.LayoutParams LayoutParams { get; set; }

        #region IAdDisplayListener Members

        public void AdDisplayed(Ad ad)
        {
        }

        public void AdHidden(Ad ad)
        {
            // Loads the next full-screen ad as soon as one is dismissed.
            _ad.LoadAd(new AdPreferences());
        }

        public void AdClicked(Ad p0)
        {
            
        }

        #endregion
    }
}
