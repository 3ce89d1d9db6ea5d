/*
 * Registers the device with Google Cloud Messaging and then with an Azure notification hub, and
 * schedules or cancels local notifications through the alarm manager. Start runs on every activity
 * start. In Start, a background task gets a GCM registration id for SenderIds, and a continuation
 * builds the hub from NotificationHubName and ConnectionString and passes that id to RegisterHub.
 * RegisterHub keeps the hub and GCM ids in private shared preferences, so an unchanged id is not
 * registered again. Local notifications are broadcasts to LocalNotificationReceiver carrying the
 * message, icon, id, package name and optional sound as extras.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Jalreza.XNA;

namespace Jalreza.GooglePlay
{
    public class GooglePlayPushService : PushService
    {
        /// <summary>
        /// Preference file name, plus the keys for the last hub registration id and the last GCM id
        /// sent.
        /// </summary>
        const string PUSHPREFERENCES = "GooglePlayPushService";
        const string AZUREHUB = "AzureHubRegistrationId";
        const string GCMREGISTRATION = "GcmRegistrationId";
        /// <summary>
        /// RegisterHub relies on this being set; Start assigns it just before calling RegisterHub.
        /// </summary>
        private WindowsAzure.Messaging.NotificationHub _hub;

        public GooglePlayPushService() : base()
        {
            // Registration is repeated on every activity start.
            AndroidEvents.OnStart += OnStart;
        }

        private void OnStart()
        {
            Start(null);
        }

        /// <summary>
        /// Set to each local notification id as it is scheduled, so it holds the latest one.
        /// </summary>
        public int NotificationId
        {
            get; set;
        }

        /// <summary>
        /// Read by Start for every GCM registration.
        /// </summary>
        public string[] SenderIds
        {
            get; set;
        }

        /// <summary>
        /// Once a hub registration id is stored in private preferences, later calls skip
        /// registering unless registrationId differs from the one last sent. Errors are swallowed.
        /// </summary>
        public void RegisterHub(string registrationId)
        {
            // Preferences are opened on the calling thread, while the registration runs on a
            // background task, so this method returns at once.
            var preferences = Microsoft.Xna.Framework.Game.Activity.GetSharedPreferences(PUSHPREFERENCES, Android.Content.FileCreationMode.Private);

            Task.Factory.StartNew(() =>
            {
                try
                {
                    //Get current registration id
                    var hub = preferences.GetString(AZUREHUB, string.Empty);
                    var sent = preferences.GetString(GCMREGISTRATION, string.Empty);
                    // Registers when no hub id is stored yet or the GCM id changed, e.g. stored A
                    // and new B; the same id again is skipped.
                    if(String.IsNullOrEmpty(hub) || sent != registrationId)
                    {
                        var reg = _hub.Register(registrationId, null);
                        // Both ids are stored together only after a successful registration; an
                        // exception before this leaves the stored values unchanged.
                        preferences.Edit().PutString(AZUREHUB, reg.RegistrationId).PutString(GCMREGISTRATION, registrationId).Commit();
                    }
                }
                catch (Exception)
                {
                    
                }
            });
        }

        public override void Start(object token)
        {
            Task.Factory.StartNew( () =>
            {
                try
                {
                    // The blocking GCM registration runs off the calling thread; on failure the
                    // stack trace is logged and an empty string is passed on.
                    var gcm = Android.Gms.Gcm.GoogleCloudMessaging.GetInstance(Microsoft.Xna.Framework.Game.Activity);
                    var regId = gcm.Register(SenderIds);
                    Android.Util.Log.Info("Register", "Registration Id: " + regId);
                    return regId;
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("Register", ex.StackTrace);
                    return string.Empty;
                }
            }).ContinueWith((t) =>
            {
                try
                {
                    // The hub is rebuilt on every Start and then receives the GCM id, even an
                    // empty one.
                    _hub = new WindowsAzure.Messaging.NotificationHub(NotificationHubName, ConnectionString, Microsoft.Xna.Framework.Game.Activity);
                    RegisterHub(t.Result);
                }
                catch(Exception ex)
                {
                    Android.Util.Log.Error("Register", ex.StackTrace);
                }
            });
        }

        public override void CreateLocalNotification(int id, string message, DateTime date, string sound = null)
        {
            // The base class gets the call first.
            base.CreateLocalNotification(id, message, date, sound);

            // Only UTC dates are converted; Local and Unspecified dates are used as given.
            if(date.Kind == DateTimeKind.Utc)
                date = date.ToLocalTime();

            // The calendar starts at the current time and its fields are then overwritten, so the
            // current millisecond value stays.
            var dateTime = Java.Util.Calendar.Instance;
            dateTime.TimeInMillis = Java.Lang.JavaSystem.CurrentTimeMillis();
            dateTime.Set(Java.Util.CalendarField.HourOfDay, date.Hour);
            dateTime.Set(Java.Util.CalendarField.Minute, date.Minute);
            dateTime.Set(Java.Util.CalendarField.DayOfMonth, date.Day);
            // Java Calendar months start at 0, so e.g. March (3) becomes 2.
            dateTime.Set(Java.Util.CalendarField.Month, date.Month - 1);
            dateTime.Set(Java.Util.CalendarField.Year, date.Year);
            dateTime.Set(Java.Util.CalendarField.Second, date.Second);

			Intent notificationIntent =  new Intent(Microsoft.Xna.Framework.Game.Activity, typeof(LocalNotificationReceiver));
			// Lets the broadcast reach the app's receiver even while the app is in the stopped
			// state.
			notificationIntent.AddFlags(ActivityFlags.IncludeStoppedPackages );
			notificationIntent.PutExtra( "message", message );
			notificationIntent.PutExtra( "icon", Resource.Drawable.Icon );
			notificationIntent.PutExtra( "id", id);
			notificationIntent.PutExtra( "packagename", Microsoft.Xna.Framework.Game.Activity.PackageName);
			if(!string.IsNullOrEmpty(sound))
                notificationIntent.PutExtra( "sound", sound);
            NotificationId = id;
            
			AlarmManager alarmManager = AlarmManager.FromContext(Microsoft.Xna.Framework.Game.Activity);
			// Intent equality ignores extras, so the id is the request code. Each id gets its
			// own PendingIntent, and scheduling the same id again replaces its pending alarm.
			PendingIntent pendingIntent = PendingIntent.GetBroadcast(Microsoft.Xna.Framework.Game.Activity, id, notificationIntent, PendingIntentFlags.UpdateCurrent);
            // API levels above 18 use SetExact, since plain Set may fire inexactly there;
            // RtcWakeup uses wall-clock time and wakes the device.
            if(Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.JellyBeanMr2)
                alarmManager.SetExact(AlarmType.RtcWakeup, dateTime.TimeInMillis, pendingIntent);
            else
                alarmManager.Set(AlarmType.RtcWakeup, dateTime.TimeInMillis, pendingIntent);
		}

		public override void CancellLocalNotification(int id)
		{
			base.CancellLocalNotification(id);
			// The pending alarm for this id is cancelled, and a notification already shown with this id is removed.
			Intent notificationIntent = new Intent(Microsoft.Xna.Framework.Game.Activity, typeof(LocalNotificationReceiver));
			// Same receiver class and request code as used when scheduling, so this matches that
			// PendingIntent.
			PendingIntent pendingIntent = PendingIntent.GetBroadcast(Microsoft.Xna.Framework.Game.Activity, id, notificationIntent, PendingIntentFlags.UpdateCurrent);
			AlarmManager.FromContext(Microsoft.Xna.Framework.Game.Activity).Cancel(pendingIntent);
			NotificationManager.FromContext(Microsoft.Xna.Framework.Game.Activity).Cancel(id);
		}
    }
}
