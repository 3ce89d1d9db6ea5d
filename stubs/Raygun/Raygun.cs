// Stand-in of the Raygun4Net crash reporter (Mindscape.Raygun4Net, Xamarin.Android flavour):
// reports go nowhere.
using System;

namespace Mindscape.Raygun4Net
{
    public class RaygunClient
    {
        public static RaygunClient Current { get; } = new RaygunClient();

        public void SendInBackground(Exception exception)
        {
        }
    }
}

namespace Mindscape.Raygun4Net.Xamarin.Android
{
    /// <summary>The library's resource ids, which the app's designer sets at start-up.</summary>
    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }
}
