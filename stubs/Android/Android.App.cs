// Stand-in of Android's API (Xamarin.Android's Mono.Android): android.app.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android
{
    public sealed partial class Resource
    {
        public sealed partial class String
        {
            public const int Ok = 17039370;
        }
    }
}

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    /// <summary>
    /// An activity: the host drives its life cycle; Finish tells the host through
    /// <see cref="Finished"/>.
    /// </summary>
    public partial class Activity : ContextThemeWrapper
    {
        /// <summary>Set by the host: called when an activity finishes.</summary>
        public static Action<Activity> Finished;

        readonly Window _window = new Window();

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Window Window
        {
            get { return _window; }
        }

        public bool IsFinishing { get; private set; }

        /// <summary>The view the host shows: a game's view runs its game's frames.</summary>
        public View ContentView { get; private set; }

        public virtual void SetContentView(View view)
        {
            ContentView = view;
        }

        /// <summary>
        /// Finish only flags the activity and calls Finished, once; Android instead has the system
        /// tear the activity down and later calls OnPause, OnStop and OnDestroy, none of which this
        /// stub calls.
        /// </summary>
        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Finished?.Invoke(this);
        }

        /// <summary>
        /// Screens of other apps that answer with a result, by intent action, filled by those apps' stand-ins
        /// (Play services' player picker and invitation inbox): each gives the result's data, or null when the
        /// user backs out.
        /// </summary>
        public static readonly Dictionary<string, Func<Intent, Intent>> ResultScreens = new Dictionary<string, Func<Intent, Intent>>();

        /// <summary>The screen answers at once; a screen that is not here comes back Canceled.</summary>
        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            Func<Intent, Intent> screen;
            // Android delivers the result later, after the caller resumes, and throws
            // ActivityNotFoundException when nothing handles the intent; here OnActivityResult
            // runs before this call returns, and an unknown action comes back Canceled.
            Intent data = intent.Action != null && ResultScreens.TryGetValue(intent.Action, out screen) ? screen(intent) : null;
            OnActivityResult(requestCode, data != null ? Result.Ok : Result.Canceled, data);
        }

        public void RunOnUiThread(Action action)
        {
            // Android posts the action to the UI thread unless already on it; this stub always
            // runs it at once on the calling thread, such as an alarm's timer thread.
            action();
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnAttachedToWindow() { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
    }

    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        readonly Context _context;
        readonly System.Collections.Generic.Dictionary<int, View> _views = new System.Collections.Generic.Dictionary<int, View>();

        public Dialog(Context context, int theme)
        {
            _context = context;
        }

        public bool IsShowing { get; private set; }

        public virtual void SetContentView(int layoutResID)
        {
            _views.Clear();
        }

        /// <summary>
        /// The layout is not inflated: each id gets a view of the asked type, made on first use.
        /// </summary>
        public T FindViewById<T>(int id) where T : View
        {
            // Android gives null for an id missing from the layout; here any id yields a view.
            if (!_views.TryGetValue(id, out View view))
                _views[id] = view = (T)Activator.CreateInstance(typeof(T), _context);
            return (T)view;
        }

        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            // Android's Dialog runs OnCreate only on its first Show; here a dialog shown again
            // after Dismiss runs OnCreate each time.
            OnCreate(null);
            OnAttachedToWindow();
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            OnDetachedFromWindow();
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnAttachedToWindow() { }
        public virtual void OnDetachedFromWindow() { }
    }

    public partial class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context, 0)
        {
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            public virtual Builder SetMessage(string message)
            {
                // The message is dropped here, as are the button's text and handler below, so no
                // click ever reaches the handler, unlike Android's builder.
                return this;
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return this;
            }

            public virtual AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }
        }
    }

    public abstract partial class Service : ContextWrapper
    {
    }

    public abstract partial class IntentService : Service
    {
        protected IntentService(string name)
        {
        }

        protected abstract void OnHandleIntent(Intent intent);
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
    }

    /// <summary>
    /// Fires each alarm on a timer, in this process.
    /// </summary>
    public partial class AlarmManager : Java.Lang.Object
    {
        static readonly AlarmManager _instance = new AlarmManager();

        public static AlarmManager FromContext(Context context)
        {
            return _instance;
        }

        readonly Dictionary<string, System.Threading.Timer> _alarms = new Dictionary<string, System.Threading.Timer>();

        static string Key(PendingIntent operation)
        {
            return operation.Intent.Component + "|" + operation.Intent.Action + "|" + operation.RequestCode;
        }

        /// <summary>
        /// At the trigger time the alarm sends its broadcast. An alarm for an equal pending intent
        /// (same receiver, action and request code; extras aside) replaces the one pending.
        /// </summary>
        public virtual void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            string key = Key(operation);
            long delay = Math.Max(0, triggerAtMillis - Java.Lang.JavaSystem.CurrentTimeMillis());
            lock (_alarms)
            {
                if (_alarms.TryGetValue(key, out System.Threading.Timer pending))
                    pending.Dispose();
                // Android runs OnReceive on the main thread and treats Set as inexact; this timer
                // fires on a thread-pool thread at the trigger time, and the alarm type is
                // ignored.
                _alarms[key] = new System.Threading.Timer(_ => operation.Send(), null, delay, System.Threading.Timeout.Infinite);
            }
        }

        public virtual void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            Set(type, triggerAtMillis, operation);
        }

        /// <summary>
        /// The pending alarm for an equal pending intent, if any, never fires.
        /// </summary>
        public virtual void Cancel(PendingIntent operation)
        {
            lock (_alarms)
            {
                if (_alarms.Remove(Key(operation), out System.Threading.Timer pending))
                    pending.Dispose();
            }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728,
    }

    public sealed partial class PendingIntent : Java.Lang.Object, IParcelable
    {
        readonly Context _context;

        PendingIntent(Context context, int requestCode, Intent intent)
        {
            _context = context;
            RequestCode = requestCode;
            Intent = intent;
        }

        public Intent Intent { get; }

        public int RequestCode { get; }

        /// <summary>
        /// Delivers a broadcast intent to a new instance of its receiver.
        /// </summary>
        public void Send()
        {
            ((BroadcastReceiver)Activator.CreateInstance(Intent.Component)).OnReceive(_context, Intent);
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // Flags are ignored: Android's UpdateCurrent updates the extras of an existing equal
            // pending intent, while each call here makes a new one.
            return new PendingIntent(context, requestCode, intent);
        }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, requestCode, intent);
        }
    }

    [Flags]
    public enum NotificationDefaults
    {
        Lights = 4,
    }

    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16,
    }

    public partial class Notification : Java.Lang.Object, IParcelable
    {
        public string ContentText { get; private set; }
        public NotificationDefaults Defaults { get; set; }
        public NotificationFlags Flags { get; set; }
        public Android.Net.Uri Sound { get; set; }

        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            ContentText = contentText;
        }

        public partial class Builder : Java.Lang.Object
        {
            readonly Notification _notification = new Notification(0, null, 0);

            public Builder(Context context)
            {
            }

            public virtual Notification Notification
            {
                // Android's builder makes a new Notification on each read; this returns one shared
                // instance, so later setter calls change a notification already passed to Notify.
                get { return _notification; }
            }

            public Builder SetContentText(string text)
            {
                _notification.ContentText = text;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                return this;
            }

            public Builder SetTicker(string tickerText)
            {
                return this;
            }

            public virtual Builder SetAutoCancel(bool autoCancel)
            {
                if (autoCancel)
                    _notification.Flags |= NotificationFlags.AutoCancel;
                return this;
            }

            public virtual Builder SetContentIntent(PendingIntent intent)
            {
                return this;
            }

            public virtual Builder SetDefaults(NotificationDefaults defaults)
            {
                _notification.Defaults = defaults;
                return this;
            }

            public virtual Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public virtual Builder SetSound(Android.Net.Uri sound)
            {
                _notification.Sound = sound;
                return this;
            }
        }

        public abstract partial class Style : Java.Lang.Object
        {
            internal Builder _builder;

            public virtual Notification Build()
            {
                return _builder.Notification;
            }
        }

        public partial class BigTextStyle : Style
        {
            public BigTextStyle(Builder builder)
            {
                _builder = builder;
            }

            public BigTextStyle BigText(string cs)
            {
                _builder.SetContentText(cs);
                return this;
            }
        }
    }

    /// <summary>
    /// Holds the notifications that are showing, by id.
    /// </summary>
    public partial class NotificationManager : Java.Lang.Object
    {
        static readonly NotificationManager _instance = new NotificationManager();

        public System.Collections.Generic.Dictionary<int, Notification> Active { get; } = new System.Collections.Generic.Dictionary<int, Notification>();

        public static NotificationManager FromContext(Context context)
        {
            return _instance;
        }

        public virtual void Notify(int id, Notification notification)
        {
            Active[id] = notification;
        }

        public virtual void Cancel(int id)
        {
            Active.Remove(id);
        }
    }
}
