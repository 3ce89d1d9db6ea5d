using System;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Com.Android.Vending.Billing;

namespace Jalreza.GooglePlay
{
    /// <summary>
    /// Client of Google Play's in-app billing service (billing API 3). The service's calls block, so requests run
    /// off the caller's thread; a buy ends when its purchase screen returns through HandleActivityResult.
    /// </summary>
    public class InAppPurchasing : IDisposable
    {
        public enum BillingResponseCodes
        {
            RESULT_OK = 0,
            USER_CANCELED = 1,
            SERVICE_UNAVAILABLE = 2,
            BILLING_UNAVAILABLE = 3,
            ITEM_UNAVAILABLE = 4,
            DEVELOPER_ERROR = 5,
            ERROR = 6,
            ITEM_ALREADY_OWNED = 7,
            ITEM_NOT_OWNED = 8
        }

        internal const int ApiVersion = 3;
        internal const string ResponseCodeKey = "RESPONSE_CODE";

        /// <summary>
        /// Buys waiting for their purchase screen, by request Id, which is also the activity request code.
        /// </summary>
        private readonly ConcurrentDictionary<int, BuyRequest> _pendingBuys = new ConcurrentDictionary<int, BuyRequest>();

        /// <summary>
        /// The app's licence key (base64 RSA public key) that each purchase's signature is verified with.
        /// </summary>
        private readonly string _key;

        public InAppPurchasing(string key)
        {
            _key = key;
            CurrentInventory = new Inventory();
        }

        /// <summary>
        /// Product details and owned purchases as the requests have returned them.
        /// </summary>
        public Inventory CurrentInventory
        {
            get; private set;
        }

        public bool Connected
        {
            get { return Service != null; }
        }

        public bool PurchasesSupported
        {
            get; private set;
        }

        internal IInAppBillingService Service
        {
            get; private set;
        }

        internal string PackageName
        {
            get; private set;
        }

        /// <summary>
        /// Binds to the billing service and asks whether it sells in-app products to this app.
        /// </summary>
        public Task Connect()
        {
            var activity = Microsoft.Xna.Framework.Game.Activity;
            return Task.Run(() =>
            {
                var service = InAppBillingService.Bind(activity);
                PackageName = activity.PackageName;
                PurchasesSupported = service.IsBillingSupported(ApiVersion, PackageName, "inapp") == (int)BillingResponseCodes.RESULT_OK;
                Service = service;
            });
        }

        public Task<T> SendRequest<T>(BillingRequest<T> request) where T : Response
        {
            if (!Connected)
                return Task.FromException<T>(new InvalidOperationException("Not connected!"));
            return Task.Run(() => request.Execute(this));
        }

        /// <summary>
        /// Shows the purchase screen of a buy; its result comes back through HandleActivityResult.
        /// </summary>
        internal void StartBuy(BuyRequest request, PendingIntent buyIntent)
        {
            _pendingBuys[request.Id] = request;
            var activity = Microsoft.Xna.Framework.Game.Activity;
            activity.RunOnUiThread(() => activity.StartIntentSenderForResult(buyIntent.IntentSender, request.Id, new Intent(), 0, 0, 0));
        }

        /// <summary>
        /// Every activity result of the app passes through here; only those of a pending buy are taken.
        /// </summary>
        public void HandleActivityResult(int requestCode, int resultCode, Intent data)
        {
            BuyRequest request;
            if (_pendingBuys.TryRemove(requestCode, out request))
                request.Complete(resultCode, data, this);
        }

        /// <summary>
        /// Whether Google Play signed the purchase data with the app's key (SHA1withRSA, base64 signature); a
        /// purchase that does not verify is not taken.
        /// </summary>
        internal bool Verify(string purchaseData, string signature)
        {
            try
            {
                using (var rsa = RSA.Create())
                {
                    rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(_key), out _);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(purchaseData), Convert.FromBase64String(signature), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentNullException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            Service = null;
            foreach (var request in _pendingBuys.Values)
                request.TaskSource.TrySetCanceled();
            _pendingBuys.Clear();
        }
    }
}
