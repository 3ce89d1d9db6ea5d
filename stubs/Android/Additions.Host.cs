// Stand-in of Android's API: the entry points through which Android's activity manager (stubs/AndroidHost)
// drives an activity's life cycle.
using Android.OS;

namespace Android.App
{
    public partial class Activity
    {
        public void PerformCreate(Bundle savedInstanceState) { OnCreate(savedInstanceState); }
        public void PerformStart() { OnStart(); }
        public void PerformResume() { OnResume(); }
        public void PerformPause() { OnPause(); }
        public void PerformStop() { OnStop(); }
        public void PerformDestroy() { OnDestroy(); }
    }
}
