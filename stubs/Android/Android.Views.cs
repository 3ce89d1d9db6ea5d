// Stand-in of Android's API (Xamarin.Android's Mono.Android): android.views and android.widget.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public partial class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper()
        {
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
    }

    [Flags]
    public enum SystemUiFlags
    {
        HideNavigation = 2,
        Fullscreen = 4,
        LayoutStable = 256,
        LayoutHideNavigation = 512,
        LayoutFullscreen = 1024,
        ImmersiveSticky = 4096,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
    }

    public partial class View : Java.Lang.Object
    {
        public View()
        {
        }

        public View(Context context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual StatusBarVisibility SystemUiVisibility { get; set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public virtual void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable background)
        {
        }
    }

    public abstract partial class ViewGroup : View
    {
        protected ViewGroup(Context context) : base(context)
        {
        }

        /// <summary>
        /// The child is not kept, so nothing added can be found or drawn, as it would be on
        /// Android.
        /// </summary>
        public virtual void AddView(View child)
        {
        }

        public virtual void RemoveAllViews()
        {
        }

        public partial class LayoutParams : Java.Lang.Object
        {
            public const int WrapContent = -2;

            /// <summary>
            /// Width and height are dropped; Android keeps them in the Width and Height fields.
            /// </summary>
            public LayoutParams(int width, int height)
            {
            }
        }
    }

    public partial class Window : Java.Lang.Object
    {
        readonly View _decorView = new View();

        public virtual View DecorView
        {
            get { return _decorView; }
        }

        public virtual void AddFlags(WindowManagerFlags flags)
        {
        }

        public virtual void ClearFlags(WindowManagerFlags flags)
        {
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public new partial class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public virtual void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
        }

        public virtual void SetScaleType(ScaleType scaleType)
        {
        }

        public sealed partial class ScaleType : Java.Lang.Enum
        {
            public static ScaleType FitXy { get; } = new ScaleType();
        }
    }

    public partial class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        public virtual void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style)
        {
        }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        /// <summary>
        /// Never raised here, as no input reaches a view; on Android a tap on the button raises it.
        /// </summary>
        public event EventHandler Click;
    }
}
