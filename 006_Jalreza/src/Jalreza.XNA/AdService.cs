using System;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// Shows ads through an IAdProvider. With no provider it is unsupported and shows nothing.
    /// </summary>
    public class AdService
    {
        /// <summary>
        /// Height of a standard banner (320x50).
        /// </summary>
        private const float StandardBannerHeight = 50f;

        private readonly IAdProvider _provider;

        public AdService(IAdProvider provider = null)
        {
            _provider = provider;
            Supported = provider != null;
            if (provider != null)
            {
                provider.AdRewarded = () => AdRewarded?.Invoke(true);
                provider.AdRewardedDeclined = () => AdRewarded?.Invoke(false);
            }
        }

        /// <summary>
        /// The game switches ads off by setting this to false, for example once they are bought.
        /// </summary>
        public bool Supported { get; set; }

        public bool FullscreenSupported
        {
            get { return _provider != null; }
        }

        public float BannerHeight
        {
            get { return Supported ? StandardBannerHeight : 0f; }
        }

        public bool HasRewardAd
        {
            get { return _provider != null && _provider.HasRewardAd; }
        }

        /// <summary>
        /// Called with true when a reward ad was watched to the end, false otherwise.
        /// </summary>
        public Action<bool> AdRewarded { get; set; }

        public void ShowBanner(AdPlacement placement)
        {
            if (!Supported)
                return;

            if (_provider.LayoutParams == null)
                _provider.LayoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            _provider.ShowBanner(placement);

            // The provider makes its view on the first banner; it joins the activity once.
            if (_provider.View != null && _provider.View.Parent == null)
                Game.Activity.AddContentView(_provider.View, _provider.LayoutParams);
        }

        public void Hide()
        {
            if (_provider != null)
                _provider.RemoveViews();
        }

        public void ShowFullscreen()
        {
            if (FullscreenSupported)
                _provider.ShowFullscreen();
        }

        public void ShowRewardAd()
        {
            if (_provider != null)
                _provider.ShowRewardedVideo();
            else if (AdRewarded != null)
                AdRewarded(false);
        }
    }
}
