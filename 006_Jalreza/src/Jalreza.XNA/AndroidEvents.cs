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
            OnCreate?.Invoke(bundle);
        }

        public static void InvokeOnStart()
        {
            OnStart?.Invoke();
        }

        public static void InvokeOnResume()
        {
            OnResume?.Invoke();
        }

        public static void InvokeOnPause()
        {
            OnPause?.Invoke();
        }

        public static void InvokeOnStop()
        {
            OnStop?.Invoke();
        }

        public static void InvokeOnDestroy()
        {
            OnDestroy?.Invoke();
        }

        public static void InvokeActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult?.Invoke(requestCode, resultCode, data);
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
    }
}
