// Stand-in of Android's API (Xamarin.Android's Mono.Android): android.net, android.util, android.webkit, support-v4.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Net
{
    public abstract partial class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString)
        {
            return new StringUri(uriString);
        }

        sealed class StringUri : Uri
        {
            readonly string _text;

            public StringUri(string text)
            {
                _text = text;
            }

            public override string ToString()
            {
                return _text;
            }
        }
    }
}

namespace Android.Util
{
    /// <summary>
    /// Writes log lines to the console, as logcat would show them.
    /// </summary>
    public sealed partial class Log : Java.Lang.Object
    {
        public static int Debug(string tag, string msg)
        {
            return Write("D", tag, msg);
        }

        public static int Info(string tag, string msg)
        {
            return Write("I", tag, msg);
        }

        public static int Error(string tag, string msg)
        {
            return Write("E", tag, msg);
        }

        static int Write(string level, string tag, string msg)
        {
            string line = level + "/" + tag + ": " + msg;
            Console.WriteLine(line);
            return line.Length;
        }
    }
}

namespace Android.Webkit
{
    public partial class WebViewClient : Java.Lang.Object
    {
        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>
    /// Starting a service goes to <see cref="Context.ActivityStarter"/>, like any other start.
    /// </summary>
    public abstract partial class WakefulBroadcastReceiver : BroadcastReceiver
    {
        public static ComponentName StartWakefulService(Context context, Intent intent)
        {
            // No wake lock is taken here, unlike the support library.
            Context.ActivityStarter?.Invoke(context, intent);
            return new ComponentName();
        }

        public static bool CompleteWakefulIntent(Intent intent)
        {
            // Always true here, while the support library returns false when the intent carries no
            // wake lock.
            return true;
        }
    }
}
