/*
 * Android entry activity that creates and runs the game, starts analytics, shows the game's
 * backing view, and passes each lifecycle callback on through AndroidEvents so other classes, such
 * as the Chartboost provider, can react. Orientation, keyboard and screen-size changes are handled
 * in place instead of recreating the activity. The screen follows the sensor in landscape, and
 * SingleTop launch sends repeat launches to OnNewIntent. Immersive full-screen mode is applied
 * again whenever the window regains focus.
 */
using Microsoft.Xna.Framework;
using Android.OS;
using Jalreza.XNA;
using Microsoft.Xna.Framework.Audio;
using Android.Content;
namespace BattlePillars.Droid
{
    using Android.App;
    using Android.Content.PM;
    using Android.Graphics;

    [Activity(
        Icon = @"@drawable/icon",
		ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize, 
        ScreenOrientation = ScreenOrientation.SensorLandscape, 
		Theme = "@style/GameTheme",
		LaunchMode = Android.Content.PM.LaunchMode.SingleTop 
		)]
    public class MainActivity : AndroidGameActivity
    {
        private JalrezaGame _game;
		private GoogleAnalyticsService _googleAnalytics;

        /// <summary>
        /// Services are read from the game only after Run. InvokeOnCreate is raised last, after the
        /// content view is set, so subscribers start against an activity that already shows the
        /// game.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            CheckSignature();


            // Create our OpenTK Game, which will control the game and 
            // run the game loop.
            _game = new BattlepillarsGame();
            _game.Run();

			_googleAnalytics = _game.Services.GetService<GoogleAnalyticsService>();
			_googleAnalytics.Start("UA-00000000-0", "Battlepillars", string.Empty);

            // Find the View object which is the backing object for Microsoft.Xna.Framework.Game
            var view = _game.Services.GetService<Android.Views.View>();
            this.SetContentView(view);

            AndroidEvents.InvokeOnCreate(bundle);
        }

        /// <summary>
        /// Sticky immersive mode hides the status and navigation bars until the user swipes. The
        /// ImmersiveSticky flag exists only from API level 19, hence the version check.
        /// </summary>
        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);

            // Re-apply sticky immersive mode when the window regains focus
            // (it will come out of sticky immersive mode after a device returns from sleep mode)
            if (hasFocus && (int)Build.VERSION.SdkInt >= 19)
            {
                // The flags are combined as an int and cast, because SystemUiVisibility is typed
                // as StatusBarVisibility in this binding.
                int uiOptions = (int)(
                    Android.Views.SystemUiFlags.LayoutStable |
                    Android.Views.SystemUiFlags.Fullscreen |
                    Android.Views.SystemUiFlags.HideNavigation |
                    Android.Views.SystemUiFlags.LayoutHideNavigation |
                    Android.Views.SystemUiFlags.LayoutFullscreen |
                    Android.Views.SystemUiFlags.ImmersiveSticky
                    ); // from http://developer.android.com/training/system-ui/immersive.html

                this.Window.DecorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)uiOptions;
            }
        }

        private void CheckSignature()
        {
        }

        /// <summary>
        /// Shows a dialog whose OK handler throws. The exception goes unhandled on the UI thread
        /// and ends the app once the user has read the message.
        /// </summary>
        private void ForceClose(string message )
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
            alert.SetMessage(message).SetPositiveButton(Android.Resource.String.Ok, (sender, e) =>
            {
                throw new System.Exception(message);
            }).Show();
        }

        /// <summary>
        /// Returns the MD5 digest as uppercase hex, two characters per byte, so the 16 digest bytes
        /// become 32 characters. For example, byte 0x0A appends "0A".
        /// </summary>
        private string CalculateMD5Hash(byte[] input)
        {
            var md5 = System.Security.Cryptography.MD5.Create();
            byte[] hash = md5.ComputeHash(input);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int x = 0; x < hash.Length; x++)
            {
                sb.Append(hash[x].ToString("X2"));
            }
            return sb.ToString();
        }

        #region Block lifecycle events to other classes

        /// <summary>
        /// Each override calls base first and then raises the matching AndroidEvents event, so
        /// subscribers run after the framework has handled the callback.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            AndroidEvents.InvokeOnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
            AndroidEvents.InvokeOnResume();
        }

        protected override void OnStart()
        {
            base.OnStart();
            AndroidEvents.InvokeOnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
            AndroidEvents.InvokeOnStop();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            AndroidEvents.InvokeOnDestroy();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            AndroidEvents.InvokeOnSaveInstanceState(outState);
        }

        /// <summary>
        /// Passes activity results on unchanged, so the class that started an activity can pick out
        /// its own requestCode.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            base.OnActivityResult(requestCode, resultCode, intent);
            AndroidEvents.InvokeActivityResult(requestCode, resultCode, intent);
        }

        /// <summary>
        /// With SingleTop launch, a relaunch of the running activity arrives here instead of
        /// through OnCreate.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            AndroidEvents.InvokeNewIntent(intent);
        }

        #endregion Block lifecycle events to other classes
    }
}
