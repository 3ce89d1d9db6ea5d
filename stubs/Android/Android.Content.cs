// Stand-in of Android's API (Xamarin.Android's Mono.Android): contexts, intents, preferences, assets and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        IncludeStoppedPackages = 32,
        NoAnimation = 65536,
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public abstract partial class Context : Java.Lang.Object
    {
        /// <summary>
        /// Set by the host: receives every StartActivity call, so that it can start the activity.
        /// </summary>
        public static Action<Context, Intent> ActivityStarter;

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract Context ApplicationContext { get; }
        public abstract Android.Content.Res.AssetManager Assets { get; }
        public abstract Android.Content.Res.Resources Resources { get; }
        public abstract string PackageName { get; }
        public abstract ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode);
        public abstract void StartActivity(Intent intent);
    }

    /// <summary>
    /// The app's one context: assets from the folder of the program, preferences in
    /// memory, and StartActivity passed to <see cref="Context.ActivityStarter"/>.
    /// </summary>
    public partial class ContextWrapper : Context
    {
        static readonly Dictionary<string, ISharedPreferences> _preferences = new Dictionary<string, ISharedPreferences>();

        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Context ApplicationContext
        {
            get { return this; }
        }

        public override Android.Content.Res.AssetManager Assets
        {
            get { return Android.Content.Res.AssetManager.Instance; }
        }

        public override Android.Content.Res.Resources Resources
        {
            get { return Android.Content.Res.Resources.Instance; }
        }

        public override string PackageName
        {
            get { return ManifestPackageName; }
        }

        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // Unlike Android, which keeps each preferences file on disk, preferences here live
            // only in memory for the run, are shared by every context under the same name, and the
            // mode is ignored.
            lock (_preferences)
            {
                if (!_preferences.TryGetValue(name, out ISharedPreferences preferences))
                    _preferences[name] = preferences = new SharedPreferences();
                return preferences;
            }
        }

        public override void StartActivity(Intent intent)
        {
            ActivityStarter?.Invoke(this, intent);
        }

        sealed class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
        {
            readonly Dictionary<string, string> _values = new Dictionary<string, string>();

            /// <summary>
            /// The editor is the preferences object itself, so PutString changes values at once,
            /// even before Commit; on Android the edits wait in the editor until commit or apply.
            /// </summary>
            public ISharedPreferencesEditor Edit()
            {
                return this;
            }

            public string GetString(string key, string defValue)
            {
                lock (_values)
                    return _values.TryGetValue(key, out string value) ? value : defValue;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                lock (_values)
                    _values[key] = value;
                return this;
            }

            /// <summary>
            /// Always reports success, since there is nothing to write.
            /// </summary>
            public bool Commit()
            {
                return true;
            }
        }
    }

    internal partial class ContextInvoker : ContextWrapper
    {
        public ContextInvoker(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public partial interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public partial interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    public partial class Intent : Java.Lang.Object, Android.OS.IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";

        readonly Android.OS.Bundle _extras = new Android.OS.Bundle();

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>The activity or service class this intent names, if any.</summary>
        public Type Component { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public virtual string Action { get; set; }

        public virtual Android.OS.Bundle Extras
        {
            get { return _extras; }
        }

        /// <summary>
        /// The flags are dropped here, while Android keeps them on the intent.
        /// </summary>
        public virtual Intent AddFlags(ActivityFlags flags)
        {
            return this;
        }

        /// <summary>
        /// The class name is ignored here and Component stays unchanged, while Android sets the
        /// intent's component.
        /// </summary>
        public virtual Intent SetClassName(Context packageContext, string className)
        {
            return this;
        }

        public virtual Intent PutExtra(string name, int value)
        {
            _extras.Put(name, value);
            return this;
        }

        public virtual Intent PutExtra(string name, string value)
        {
            _extras.Put(name, value);
            return this;
        }

        public virtual int GetIntExtra(string name, int defaultValue)
        {
            // A key holding a non-int value gives 0 here, where Android's bundle returns the
            // default.
            return _extras.ContainsKey(name) ? _extras.GetInt(name) : defaultValue;
        }

        public virtual string GetStringExtra(string name)
        {
            return _extras.GetString(name, null);
        }
    }

    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        public Android.App.Result ResultCode { get; set; }

        public abstract void OnReceive(Context context, Intent intent);
    }

    public partial class ComponentName : Java.Lang.Object
    {
    }

    public partial interface IDialogInterface : Android.Runtime.IJavaObject
    {
    }

    public partial class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 16,
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum LaunchMode
    {
        SingleTop = 1,
    }

    public enum ScreenOrientation
    {
        SensorLandscape = 6,
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Reads the app's assets, which are copied next to the running program.
    /// </summary>
    public sealed partial class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(AppContext.BaseDirectory, fileName));
        }
    }

    public partial class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        /// <summary>
        /// The app's string resources by id; filled by whoever loads the string table.
        /// </summary>
        public static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

        public virtual string GetString(int id)
        {
            lock (Strings)
            {
                if (Strings.TryGetValue(id, out string value))
                    return value;
            }
            throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        public partial class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
