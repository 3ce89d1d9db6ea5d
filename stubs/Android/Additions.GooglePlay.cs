// Stand-in of Android's API (Xamarin.Android's Mono.Android): the members that the Google Play part (003) and the
// Google Play services stand-in add.
using System.Collections.Generic;
using Android.Content;

namespace Android.OS
{
    public sealed partial class Bundle
    {
        public void PutInt(string key, int value) { Put(key, value); }
        public void PutLong(string key, long value) { Put(key, value); }
        public void PutParcelable(string key, IParcelable value) { Put(key, value); }
        public void PutStringArrayList(string key, IList<string> value) { Put(key, value); }
    }
}

namespace Android.Content
{
    public partial class IntentSender : Java.Lang.Object
    {
    }
}

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>
        /// The sender's activity belongs to another app, and none runs here: it answers Canceled at once.
        /// </summary>
        public void StartIntentSenderForResult(IntentSender intent, int requestCode, Intent fillInIntent, ActivityFlags flagsMask, ActivityFlags flagsValues, int extraFlags)
        {
            OnActivityResult(requestCode, Result.Canceled, null);
        }

        /// <summary>
        /// The activity manager's part: hands the activity the result of a screen it started (the Google Play
        /// services stand-in's sign-in screen).
        /// </summary>
        public void DispatchActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }
    }

    public sealed partial class PendingIntent
    {
        public IntentSender IntentSender
        {
            get { return new IntentSender(); }
        }
    }

    public partial class Notification
    {
        public Notification(int icon, string tickerText, long when)
        {
        }
    }
}
