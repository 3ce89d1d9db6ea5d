using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Jalreza.XNA
{
    /// <summary>
    /// The activity's lifecycle, passed on to services. MainActivity calls the Invoke methods
    /// from its overrides.
    /// </summary>
    public static class AndroidEvents
    {
        public static event Action<Bundle> OnCreate;
        public static event Action OnStart;
        public static event Action OnResume;
        public static event Action OnPause;
        public static event Action OnStop;
        public static event Action OnDestroy;
        public static event Action<int, Result, Intent> OnActivityResult;

        public static void InvokeOnCreate(Bundle bundle)
        {
            if (OnCreate != null)
                OnCreate(bundle);
        }

        public static void InvokeOnStart()
        {
            Invoke(OnStart);
        }

        public static void InvokeOnResume()
        {
            Invoke(OnResume);
        }

        public static void InvokeOnPause()
        {
            Invoke(OnPause);
        }

        public static void InvokeOnStop()
        {
            Invoke(OnStop);
        }

        public static void InvokeOnDestroy()
        {
            Invoke(OnDestroy);
        }

        public static void InvokeActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (OnActivityResult != null)
                OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// No service keeps state in the bundle, so nothing listens.
        /// </summary>
        public static void InvokeOnSaveInstanceState(Bundle outState)
        {
        }

        /// <summary>
        /// No service reads new intents, so nothing listens.
        /// </summary>
        public static void InvokeNewIntent(Intent intent)
        {
        }

        private static void Invoke(Action lifecycleEvent)
        {
            if (lifecycleEvent != null)
                lifecycleEvent();
        }
    }
}
