/*
 * Points each incoming broadcast intent at the AzureCloudMessagingService component and starts
 * that service through the wakeful-receiver helper, which keeps a wake lock while the service
 * starts, then reports success to the broadcast sender.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.OS;
using Android.Support.V4.Content;
using Java.Lang;

namespace Jalreza.GooglePlay
{
    public class CloudMessagingBroadcastReceiver : WakefulBroadcastReceiver
    {
        private const string TAG = "CloudMessagingBroadcastReceiver";

        public override void OnReceive(Context context, Intent intent)
        {
            intent.SetClassName(context, "jalreza.googleplay.AzureCloudMessagingService");

            // This flag lets the intent reach the package even while it is in the stopped state.
            intent.AddFlags(ActivityFlags.IncludeStoppedPackages);

            // Start the service, keeping the device awake while it is launching.
            StartWakefulService(context, intent);
            ResultCode = global::Android.App.Result.Ok;
        }
    }
}
