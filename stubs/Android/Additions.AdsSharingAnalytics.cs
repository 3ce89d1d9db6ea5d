// Stand-in of Android's API (Xamarin.Android's Mono.Android): the members the framework's ad
// and sharing services and its analytics add to the stand-in.
using Android.Runtime;

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>No window here: an added view is not shown.</summary>
        public virtual void AddContentView(Android.Views.View view, Android.Views.ViewGroup.LayoutParams @params)
        {
        }
    }
}

namespace Android.Views
{
    public partial class View
    {
        /// <summary>No view is ever attached to a parent here.</summary>
        public Android.Views.ViewGroup Parent
        {
            get { return null; }
        }
    }

    public abstract partial class ViewGroup
    {
        public partial class LayoutParams
        {
            public const int MatchParent = -1;
        }
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent(string action)
        {
            Action = action;
        }

        public virtual Intent SetType(string type)
        {
            return this;
        }

        /// <summary>A chooser wrapping the target, as Android's is, with the target in its extras.</summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent("android.intent.action.CHOOSER");
            chooser.Extras.Put("android.intent.extra.INTENT", target);
            return chooser;
        }
    }
}

namespace Java.Lang
{
    public sealed partial class Long
    {
        public Long(long value) : base(JNIEnv.NewHandle(), JniHandleOwnership.TransferLocalRef)
        {
        }
    }
}
