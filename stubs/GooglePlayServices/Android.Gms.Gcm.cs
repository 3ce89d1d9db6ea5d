// Stand-in of Google Play services (Xamarin binding): Google Cloud Messaging, which cannot be reached here.
using System.IO;
using Android.Content;

namespace Android.Gms.Gcm
{
    public class GoogleCloudMessaging : Java.Lang.Object
    {
        public static GoogleCloudMessaging GetInstance(Context context)
        {
            return new GoogleCloudMessaging();
        }

        /// <summary>
        /// Fails as GCM does when it has no connection to Google's servers.
        /// </summary>
        public virtual string Register(params string[] senderIds)
        {
            throw new IOException("SERVICE_NOT_AVAILABLE");
        }
    }
}
