/*
 * Connects the game's ad interface to the Chartboost SDK on Android. The constructor subscribes to
 * AndroidEvents, so the SDK is started when the activity raises OnCreate, and later lifecycle
 * calls are passed on to Chartboost. Interstitials and rewarded videos both use the "Default"
 * location. The show methods play a cached ad if one is ready and otherwise ask for one to be
 * cached, so a later call can succeed. A nested delegate gets the SDK callbacks: it mutes game
 * music while an ad plays, caches a new ad after dismissal, and reports failure, reward or decline
 * through the Action properties that callers assign.
 */
using System;
using System.Text;
using Com.Chartboost.Sdk;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Android.Graphics;
using Com.Chartboost.Sdk.Libraries;
using Com.Chartboost.Sdk.Model;
using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Widget;
using Android.Graphics.Drawables;

namespace BattlePillars.Droid
{
	public class ChartboostAdProvider : IAdProvider
    {
		private readonly Game _game;
        private Random _random = new Random();

        /// <summary>
        /// Only hooks lifecycle events. The provider must be built before the activity calls
        /// AndroidEvents.InvokeOnCreate, or OnCreate never runs and Chartboost is never started.
        /// </summary>
        public ChartboostAdProvider(JalrezaGame game)
        {
			_game = game;
            AndroidEvents.OnCreate += OnCreate;
            AndroidEvents.OnDestroy += OnDestroy;
            AndroidEvents.OnStart += OnStart;
            AndroidEvents.OnPause += OnPause;
            AndroidEvents.OnResume += this.OnResume;
            AndroidEvents.OnStop += OnStop;
        }

        /// <summary>
        /// Starts the SDK with the app id and signature read from Android string resources. It sets
        /// the delegate before passing on onCreate, so callbacks for any ad requested afterwards
        /// reach ChartDelegate.
        /// </summary>
        private void OnCreate(Android.OS.Bundle obj)
        {
			Chartboost.StartWithAppId(
				Microsoft.Xna.Framework.Game.Activity,
				Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.ChartBoostAppId), 
				Microsoft.Xna.Framework.Game.Activity.Resources.GetString(Resource.String.ChartBoostAppSignature));
            // Set the logging level.
            Chartboost.LoggingLevel = CBLogging.Level.All;

            // Set the delegate to get callbacks for key Chartboost events
            Chartboost.SetDelegate(new ChartDelegate(this));

            if (Microsoft.Xna.Framework.Game.Activity != null)
            {
                // Notify Chartboost of the onCreate() event.
                Chartboost.OnCreate(Microsoft.Xna.Framework.Game.Activity);
            }
        }

        private void OnDestroy()
        {
            if (Microsoft.Xna.Framework.Game.Activity != null)
            {
                // Notify Chartboost of the onDestroy() event.
                Chartboost.OnDestroy(Microsoft.Xna.Framework.Game.Activity);
            }
        }

        /// <summary>
        /// Asks for both ad kinds on every start, so an ad is likely cached by the time
        /// ShowFullscreen or ShowRewardedVideo is called.
        /// </summary>
        private void OnStart()
        {
            if (Microsoft.Xna.Framework.Game.Activity != null)
            {
                // Notify Chartboost of the onStart() event.
                Chartboost.OnStart(Microsoft.Xna.Framework.Game.Activity);
            }

            // Cache an interstitial in advance to avoid latency when showing one
            Chartboost.CacheInterstitial("Default");

            // Cache a rewarded video in advance to avoid latency when showing it
            Chartboost.CacheRewardedVideo("Default");
        }

        private void OnResume()
        {
            if (Microsoft.Xna.Framework.Game.Activity != null)
            {
                // Notify Chartboost of the onResume() event.
                Chartboost.OnResume(Microsoft.Xna.Framework.Game.Activity);
            }
        }

        private void OnPause()
        {
            if (Microsoft.Xna.Framework.Game.Activity != null)
            {
                // Notify Chartboost of the onPause() event.
                Chartboost.OnPause(Microsoft.Xna.Framework.Game.Activity);
            }
        }

        private void OnStop()
        {
            if (Microsoft.Xna.Framework.Game.Activity != null)
            {
                // Notify Chartboost of the onStop() event.
                Chartboost.OnStop(Microsoft.Xna.Framework.Game.Activity);
            }
        }

        public string AppId { get; set; }
        public System.Action AdLoadedCallback { get; set; }
		public System.Action AdLoadedFailed { get; set; }
		public System.Action AdRewarded { get; set; }
		public System.Action AdRewardedDeclined { get; set; }
        public Android.Widget.FrameLayout View { get; set; }
        public FrameLayout.LayoutParams LayoutParams { get; set; }
		/// <summary>
		/// Reading this property has a side effect. When no rewarded video is cached, it starts
		/// caching one and returns false, so a later read may return true.
		/// </summary>
		public bool HasRewardAd
		{
			get
			{
				var hasAd = Chartboost.HasRewardedVideo("Default");
				if (!hasAd)
				{
					Chartboost.CacheRewardedVideo("Default");
				}
				return hasAd;
			}
		}


		/// <summary>
		/// Keeps two flags across callbacks. _unMute records that this delegate muted the music, so
		/// dismissal unmutes only music it muted itself. _completedReward tells a finished rewarded
		/// video apart from one closed early.
		/// </summary>
		internal class ChartDelegate : ChartboostDelegate
		{
			private	ChartboostAdProvider _parent;
			private bool _unMute;
			private bool _completedReward;
            public ChartDelegate(ChartboostAdProvider parent)
				: base()
			{
				_parent = parent;
			}
			/// <summary>
			/// Mutes only if music is playing. If the player had already muted it, _unMute stays
			/// false and the music stays muted after the ad.
			/// </summary>
			public override void DidDisplayInterstitial(string location)
			{
				var sound = _parent._game.Services.GetService<SoundManager>();
				if (!sound.MusicMuted)
				{
					sound.MuteMusic();
					_unMute = true;
				}
			}

			public override void DidFailToLoadInterstitial(string location, CBError.CBImpressionError error)
			{
				if (_parent.AdLoadedFailed != null)
					_parent.AdLoadedFailed();
			}

			/// <summary>
			/// Caching again here lets the next ShowFullscreen find an ad ready.
			/// </summary>
			public override void DidDismissInterstitial(string location)
			{
				var sound = _parent._game.Services.GetService<SoundManager>();
				if (_unMute)
				{
					sound.UnmuteMusic();
					_unMute = false;
				}
				Chartboost.CacheInterstitial("Default");
			}

			public override void DidCacheInterstitial(string location)
			{
			}

			/// <summary>
			/// For rewarded videos the music is muted in this click callback, not in a display
			/// callback.
			/// </summary>
			public override void DidClickRewardedVideo(string p0)
			{
				base.DidClickRewardedVideo(p0);
				var sound = _parent._game.Services.GetService<SoundManager>();
				if (!sound.MusicMuted)
				{
					sound.MuteMusic();
					_unMute = true;
				}
			}

			public override void DidFailToLoadRewardedVideo(string p0, CBError.CBImpressionError error)
			{
				if (_parent.AdLoadedFailed != null)
					_parent.AdLoadedFailed();
			}

			/// <summary>
			/// After unmuting and caching the next video, raises AdRewardedDeclined only if
			/// DidCompleteRewardedVideo did not run since ShouldDisplayRewardedVideo reset the
			/// flag. Example: the video plays to the end, the flag becomes true, and AdRewarded has
			/// already fired, so dismissal raises nothing more.
			/// </summary>
			public override void DidDismissRewardedVideo(string p0)
			{
				var sound = _parent._game.Services.GetService<SoundManager>();
				if (_unMute)
				{
					sound.UnmuteMusic();
					_unMute = false;
				}
				Chartboost.CacheRewardedVideo("Default");
				if (!_completedReward)  // if ad wasnt completed
				{
					if (_parent.AdRewardedDeclined!=null)
						_parent.AdRewardedDeclined();
				}
			}

			public override void DidCompleteRewardedVideo(string location, int reward)
			{
				_completedReward = true;
				if (_parent.AdRewarded!=null)
					_parent.AdRewarded();
			}

			/// <summary>
			/// Clears the completion flag at the start of each display, so a completion from an
			/// earlier video does not count for this one.
			/// </summary>
			public override bool ShouldDisplayRewardedVideo(string p0)
			{
				_completedReward = false;
				return base.ShouldDisplayRewardedVideo(p0);
			}

			public override void DidCacheRewardedVideo(string location)
			{

			}
		}

        public void ShowBanner(AdPlacement placement)
        {
            
        }

        /// <summary>
        /// If no video is ready, this only starts caching and no callback follows. Any exception
        /// thrown by these SDK calls is caught and ignored.
        /// </summary>
        public void ShowRewardedVideo()
        {
            try
            {
                if (Chartboost.HasRewardedVideo("Default"))
                    Chartboost.ShowRewardedVideo("Default");
                else
                    Chartboost.CacheRewardedVideo("Default");
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Same show-or-cache pattern as ShowRewardedVideo, but without the exception handler.
		/// </summary>
		public void ShowFullscreen()
		{
			if (Chartboost.HasInterstitial("Default"))
                Chartboost.ShowInterstitial("Default");
			else
			{
				Chartboost.CacheInterstitial("Default");
			}
		}

		public void RemoveViews()
		{

		}

        
    }
}
