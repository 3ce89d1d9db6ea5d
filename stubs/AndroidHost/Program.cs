// Stand-in of Android's part in starting the app: the launcher and the activity manager. It registers each
// binding assembly's Java type mappings as the Android runtime does, starts the launcher activity
// (SplashActivity) and drives each activity's life cycle: OnCreate, OnStart, OnResume when it starts, then
// OnPause, OnStop, OnDestroy when it finishes. Starting an activity is queued, as on Android, and runs on the
// main thread after the caller returns. A game's view, an activity's content, runs its frames from the main
// loop, which runs what is queued between them; closing the game's window ends the loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Microsoft.Xna.Framework;

namespace AndroidHost
{
    public static class Program
    {
        static readonly Queue<Action> _looper = new Queue<Action>();
        static readonly List<Activity> _running = new List<Activity>();

        public static void Main()
        {
            foreach (string binding in new[] { "WindowsAzure.Messaging", "BelsaVex", "GoogleAnalytics" })
            {
                Assembly.Load(binding).GetType("Java.Interop.__TypeRegistrations")
                    .GetMethod("RegisterPackages", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
            }
            Context.ActivityStarter = (context, intent) =>
            {
                if (intent.Component == null)
                {
                    // An implicit intent (a web page, a share) names another app: none is installed here.
                    Console.WriteLine("No app here handles " + intent.Action + " " + intent.Data);
                    return;
                }
                _looper.Enqueue(() => Start(intent));
            };
            Activity.Finished = activity => _looper.Enqueue(() => Finish(activity));
            Start(new Intent(null, typeof(BattlePillars.Droid.SplashActivity)));
            RunQueued();
            AndroidGameView view = _running.Select(activity => activity.ContentView).OfType<AndroidGameView>().FirstOrDefault();
            if (view != null)
            {
                view.Game.Components.Add(new MainLoop(view.Game));
                view.Game.Run();
            }
            // The app's window has closed: Android tears down what is still running.
            foreach (Activity activity in _running.ToArray())
            {
                Finish(activity);
            }
        }

        static void RunQueued()
        {
            while (_looper.Count > 0)
            {
                _looper.Dequeue()();
            }
        }

        /// <summary>Runs what is queued on the main loop between the game's frames.</summary>
        class MainLoop : GameComponent
        {
            public MainLoop(Game game) : base(game)
            {
            }

            public override void Update(GameTime gameTime)
            {
                RunQueued();
            }
        }

        static void Start(Intent intent)
        {
            Activity activity = (Activity)Activator.CreateInstance(intent.Component);
            _running.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            activity.OnAttachedToWindow();
            activity.OnWindowFocusChanged(true);
        }

        static void Finish(Activity activity)
        {
            if (!_running.Remove(activity))
            {
                return;
            }
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
        }
    }
}
