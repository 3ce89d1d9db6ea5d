// Stand-in of the StartApp ad SDK binding (Startapp): no ad is ever loaded or shown.
using Android.Content;
using Startapp.Model;

namespace Startapp
{
    public class Ad : Java.Lang.Object
    {
    }

    public interface IAdDisplayListener
    {
        void AdDisplayed(Ad ad);

        void AdHidden(Ad ad);

        void AdClicked(Ad ad);
    }

    public class StartAppAd : Java.Lang.Object
    {
        public virtual void LoadAd(AdPreferences adPreferences)
        {
        }

        /// <summary>Returns false: there is never an ad to show.</summary>
        public virtual bool ShowAd(IAdDisplayListener listener)
        {
            return false;
        }

        public virtual void OnPause()
        {
        }
    }
}

namespace Startapp.Banner
{
    /// <summary>A banner view that stays empty.</summary>
    public class Banner : Android.Views.View
    {
        public Banner(Context context) : base(context)
        {
        }
    }
}

namespace Startapp.Model
{
    public class AdPreferences : Java.Lang.Object
    {
    }
}
