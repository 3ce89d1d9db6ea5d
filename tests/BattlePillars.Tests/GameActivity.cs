using Android.App;
using Android.Content;
using Jalreza.XNA;

namespace BattlePillars.Tests
{
    /// <summary>Passes activity results on to the services, as the game's MainActivity does.</summary>
    internal class GameActivity : Activity
    {
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            AndroidEvents.InvokeActivityResult(requestCode, resultCode, data);
        }
    }
}
