// Stand-in of Android's API: MonoGame's Android-only members (AndroidGameActivity, Game.Activity).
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
