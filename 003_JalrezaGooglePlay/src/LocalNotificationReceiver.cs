using Android.App;
using Android.Content;

namespace Jalreza.GooglePlay
{
    /// <summary>
    /// Receives the alarm that GooglePlayPushService.CreateLocalNotification sets and shows its notification,
    /// under the id that CancellLocalNotification removes. A tap opens the game.
    /// </summary>
    public class LocalNotificationReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var message = intent.GetStringExtra("message");
            var packageName = intent.GetStringExtra("packagename");
            var sound = intent.GetStringExtra("sound");

            var launchIntent = new Intent();
            launchIntent.SetClassName(context, "battlepillars.droid.MainActivity");

            // The sound is an asset path; without one the app's raw/notification sound plays.
            var soundUri = string.IsNullOrEmpty(sound)
                ? "android.resource://" + packageName + "/raw/notification"
                : "file:///android_asset/" + sound;

            var notification = new Notification.Builder(context)
                .SetContentTitle("BattlePillars")
                .SetTicker(message)
                .SetContentText(message)
                .SetSmallIcon(intent.GetIntExtra("icon", 0))
                .SetAutoCancel(true)
                .SetContentIntent(PendingIntent.GetActivity(context, 0, launchIntent, 0))
                .SetDefaults(NotificationDefaults.Lights)
                .SetSound(global::Android.Net.Uri.Parse(soundUri))
                .Notification;

            NotificationManager.FromContext(context).Notify(intent.GetIntExtra("id", 0), notification);
        }
    }
}
