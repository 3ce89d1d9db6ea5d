/*
 * Handles intents passed on by a wakeful broadcast receiver for Google cloud messaging.
 * Registration results are only logged; every other intent is treated as a message and shown as a
 * status-bar notification. OnHandleIntent picks the route, OnMessage reads the "msg", "url" and
 * "id" extras, and CreateNotification builds the notification with an API chosen by the device's
 * SDK level. The wakeful intent is completed after handling, so the receiver's wake lock is
 * released.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.OS;

using System;
using System.Text;
using Android.Support.V4.Content;

namespace Jalreza.GooglePlay
{
    public class AzureCloudMessagingService : IntentService
    {
        /// <summary>
        /// The name passed to IntentService is used to name its worker thread.
        /// </summary>
        public AzureCloudMessagingService() : base("AzureCloudMessagingService") { }


        /// <summary>
        /// Runs on the IntentService worker thread, one queued intent at a time, so the
        /// notification work never blocks the UI thread.
        /// </summary>
        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                Context context = this.ApplicationContext;
                string action = intent.Action;

                // A registration result carries "registration_id" on success, or an "error" extra
                // when it fails; neither case produces a notification.
                if (action == "com.google.android.c2dm.intent.REGISTRATION")
                {
                    string registrationId = intent.GetStringExtra("registration_id");
                    string error = intent.GetStringExtra("error");
                    string unregistered = intent.GetStringExtra("unregistered");

                    if (!String.IsNullOrEmpty(registrationId))
                        Android.Util.Log.Debug("Wakeful Service", "Registration successful " + registrationId);
                    else
                        Android.Util.Log.Debug("Wakeful Service", "Registration failed " + error);
                }
                else
                {
                    // Any action other than registration, including one with no extras, is handed
                    // to OnMessage.
                    OnMessage(this, intent);
                }
            }
            catch (Exception ex)
            {
            }

            // Release the power lock, so phone can get back to sleep.
            CloudMessagingBroadcastReceiver.CompleteWakefulIntent(intent);
        }

        private void OnMessage(Context context, Intent intent)
        {
            Log.Info("AzureCloudMessagingService", "GCM Message Received!");

            var msg = new StringBuilder();
            if (intent != null && intent.Extras != null)
            {
                foreach (var key in intent.Extras.KeySet())
                    msg.AppendLine(key + "=" + intent.Extras.Get(key).ToString());
            }

            var notificationIcon = Resource.Drawable.Icon; // Icon must be provided to display notification
            var title = "BattlePillars";
            // Defaults matter here: a missing "msg" gives an empty body, and a missing "url"
            // leaves url null, which makes CreateNotification open the main activity.
            var text = intent.Extras.GetString("msg", string.Empty);
            var url = intent.Extras.GetString("url", null);
            var id = intent.GetIntExtra("id", 0);

            CreateNotification(context, title, text, notificationIcon, id, PackageName, url);
        }

        private void CreateNotification(
            Context context,
            string title,
            string description,
            int icon,
          int id,
          string packageName,
          string url = null)
        {
            var notificationManager = NotificationManager.FromContext(context);

            Intent intent = null;

            if (url != null)
            {
                //Notification for websites
                intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url));
            }
            else
            {
                // Create an intent that will go to your main activity
                intent = new Intent();
                intent.SetClassName(context, "battlepillars.droid.MainActivity");
            }

            Notification notification = null;

            // SdkInt above 15 (API 16 or later) gets BigTextStyle so the full description shows
            // when expanded. For example, API 14 falls to the plain Builder branch, and API 10 or
            // lower to the legacy Notification constructor.
            if ((int)Build.VERSION.SdkInt > 15)
            {
                // The sound URI points at the raw resource "notification" inside the given
                // package, and auto-cancel removes the notification once it is tapped.
                notification =
                    new Notification.BigTextStyle(
                        new Notification.Builder(context)
                            .SetContentTitle(title)
                            .SetTicker(title)
                            .SetContentText(description)
                            .SetSmallIcon(icon)
                            .SetAutoCancel(true)
                            .SetContentIntent(PendingIntent.GetActivity(context, 0, intent, 0))
                            .SetDefaults(NotificationDefaults.Lights)
                            .SetSound(global::Android.Net.Uri.Parse("android.resource://" + packageName +
                                "/raw/notification")))
                        .BigText(description).Build();

            }
            else if ((int)Build.VERSION.SdkInt > 10)
            {
                notification = new Notification.Builder(context).SetContentTitle(title)
                        .SetTicker(title)
                        .SetContentText(description)
                        .SetSmallIcon(icon)
                        .SetAutoCancel(true)
                        .SetContentIntent(PendingIntent.GetActivity(context, 0, intent, 0))
                        .SetDefaults(NotificationDefaults.Lights)
                    .SetSound(global::Android.Net.Uri.Parse("android.resource://" + packageName +
                                "/raw/notification")).Notification;
            }
            else
            {
                // The legacy path sets the timestamp explicitly from the current time in
                // milliseconds, along with the same lights, auto-cancel and sound as the builder
                // paths.
                notification = new Notification(icon, title, Java.Lang.JavaSystem.CurrentTimeMillis());
                notification.Defaults = NotificationDefaults.Lights;
                notification.Flags = NotificationFlags.AutoCancel;
                notification.Sound = global::Android.Net.Uri.Parse("android.resource://" + packageName +
                                "/raw/notification");
                notification.SetLatestEventInfo(context, title, description, PendingIntent.GetActivity(this, 0, intent, 0));
            }

            // Every notification is posted with the fixed id 1, so a new message replaces the one
            // already shown.
            notificationManager.Notify(1, notification);
        }
    }
}
