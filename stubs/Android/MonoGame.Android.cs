// Stand-in of Android's API: MonoGame's Android-only members (AndroidGameActivity, AndroidGameView, Game.Activity).
using Android.OS;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The activity that hosts a game; on creation it becomes <c>Game.Activity</c>.
    /// </summary>
    public partial class AndroidGameActivity : Android.App.Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Game.Activity = this;
        }
    }

    /// <summary>
    /// A game's view: set as an activity's content, the app's main loop runs the game's frames in it.
    /// </summary>
    public class AndroidGameView : Android.Views.View
    {
        public AndroidGameView(Game game)
        {
            Game = game;
        }

        public Game Game { get; private set; }
    }
}

/// <summary>
/// MonoGame-Android's static Game.Activity, declared in the global namespace so that it is found
/// with or without <c>using Microsoft.Xna.Framework</c>.
/// </summary>
public static partial class GameActivityExtensions
{
    static Android.App.Activity _activity;

    extension(Microsoft.Xna.Framework.Game)
    {
        public static Android.App.Activity Activity
        {
            get { return _activity; }
            set { _activity = value; }
        }
    }
}
