using System;
using Beldarex;
using Microsoft.Xna.Framework;

namespace Jalreza.XNA
{
    /// <summary>
    /// The offer wall (004's BelsaVex SDK). Currency earned there stays on the offer-wall server
    /// until CheckForCurrency collects it: it reads the balance, spends all of it and raises
    /// CurrencyEarned with the amount spent. Supported once the SDK has connected; without an
    /// app id it never connects.
    /// </summary>
    public class BeldarexService : Java.Lang.Object, IBelsaVexNotifier, IBeldarexNotifier, IBeldarexSpendPointsNotifier
    {
        /// <summary>
        /// The balance being spent; it is paid out when the spend succeeds.
        /// </summary>
        private int _collecting;

        public BeldarexService(string appId = null, string secretKey = null)
        {
            if (!string.IsNullOrEmpty(appId))
                BelsaVex.RequestBelsaVex(Game.Activity, appId, secretKey, null, this);
        }

        public event EventHandler<CurrencyEventArgs> CurrencyEarned;

        public bool Supported { get; private set; }

        /// <summary>
        /// The SDK shows its offers in its own web view.
        /// </summary>
        public bool OpenWebsiteSupported
        {
            get { return Supported; }
        }

        public void OpenWebsite()
        {
            OpenOfferwall();
        }

        public void OpenOfferwall()
        {
            if (Supported)
                BelsaVex.BelsaVexInstance.ShowOffers();
        }

        public void CheckForCurrency()
        {
            if (Supported)
                BelsaVex.BelsaVexInstance.GetTapPoints(this);
        }

        public void ConnectSuccess()
        {
            Supported = true;
        }

        public void ConnectFail()
        {
            Supported = false;
        }

        public void GetUpdatePoints(string currencyName, int pointTotal)
        {
            if (pointTotal <= 0)
                return;

            _collecting = pointTotal;
            BelsaVex.BelsaVexInstance.SpendTapPoints(pointTotal, this);
        }

        public void GetUpdatePointsFailed(string error)
        {
        }

        public void GetSpendPointsResponse(string currencyName, int pointTotal)
        {
            var amount = _collecting;
            _collecting = 0;
            var handler = CurrencyEarned;
            if (amount > 0 && handler != null)
                handler(this, new CurrencyEventArgs(amount));
        }

        public void GetSpendPointsResponseFailed(string error)
        {
            _collecting = 0;
        }
    }
}
