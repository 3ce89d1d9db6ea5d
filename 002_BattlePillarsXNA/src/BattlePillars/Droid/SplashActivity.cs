/*
 * Shows a full-screen splash screen and then hands off to MainActivity. OnCreate picks an image by
 * Screen.Scale and centres it over a tiled gradient in a FrameLayout, keeping both drawables in
 * fields. Once the window is attached, it starts MainActivity without animation and finishes
 * itself. OnDestroy then frees both bitmaps.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Jalreza.Core;
using System.Threading.Tasks;
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace BattlePillars.Droid
{
	[Activity(MainLauncher = true, Icon = "@drawable/icon", Theme="@android:style/Theme.NoTitleBar.Fullscreen", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorLandscape)]
	public class SplashActivity : Activity
	{
		private BitmapDrawable _background;
		private BitmapDrawable _icon;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			string image = "Content/Images/splash.png";
			// Exact float match: a scale of 2.0 takes the large image, 0.5 the small one, and any
			// other value keeps the default.
			if (Screen.Scale == 2.0f)
			{
				image = "Content/Images/splash_large.png";
			}
			if (Screen.Scale == 0.5f)
			{
				image = "Content/Images/splash_small.png";
			}

			ViewGroup root = new FrameLayout(this);

			using (Stream stream = this.Assets.Open("Content/Images/tiled_bluegradient.png"))
			{
				_background = new BitmapDrawable(stream);
				// The gradient repeats across the width, and its edge pixels stretch to fill the
				// remaining height.
				_background.SetTileModeXY(Shader.TileMode.Repeat, Shader.TileMode.Clamp);
				root.SetBackgroundDrawable(_background);
			}

			using (Stream stream = this.Assets.Open(image))
			{
				_icon = new BitmapDrawable(stream);

				// The view is sized to the bitmap's own pixel size, so FitXy draws it without
				// rescaling.
				FrameLayout.LayoutParams lp = new FrameLayout.LayoutParams(_icon.Bitmap.Width, _icon.Bitmap.Height);
				lp.Gravity = GravityFlags.Center;

				ImageView icon = new ImageView(this);
				icon.LayoutParameters = lp;
				root.AddView(icon);
				icon.SetScaleType(ImageView.ScaleType.FitXy);
				icon.SetImageDrawable(_icon);
			}

			SetContentView(root);
		}

		public override async void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			await Task.Delay(0);
			Intent intent = new Intent(this, typeof(MainActivity));
			intent.AddFlags(ActivityFlags.NoAnimation);
			this.StartActivity(intent);
			await Task.Delay(0);
			Finish();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Recycle releases the pixel data before the wrappers are disposed, and nulling the
			// fields makes a second pass skip this block.
			if (_background != null)
			{
				_background.Bitmap.Recycle();
				_background.Bitmap.Dispose();
				_background.Dispose();
				_background = null;
			}
			if (_icon != null)
			{
				_icon.Bitmap.Recycle();
				_icon.Bitmap.Dispose();
				_icon.Dispose();
				_icon = null;
			}
		}
	}
}
