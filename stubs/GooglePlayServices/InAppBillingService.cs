// Stand-in of Google Play's in-app billing service (IInAppBillingService.aidl, billing API 3) and of binding to it.
// The store lists every product asked for and sells nothing: the user owns no purchase and every buy ends
// cancelled. Only a test's own call to SetPurchase gives the user a purchase, with the signature the test gives.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Com.Android.Vending.Billing
{
    public interface IInAppBillingService : IInterface
    {
        int IsBillingSupported(int apiVersion, string packageName, string type);
        Bundle GetSkuDetails(int apiVersion, string packageName, string type, Bundle skusBundle);
        Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload);
        Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken);
        int ConsumePurchase(int apiVersion, string packageName, string purchaseToken);
    }

    public sealed class InAppBillingService : Java.Lang.Object, IInAppBillingService
    {
        const int ResultOk = 0;
        const int ResultItemAlreadyOwned = 7;
        const int ResultItemNotOwned = 8;

        /// <summary>Purchase JSON and its signature by product id: what the user owns and has not consumed.</summary>
        static readonly ConcurrentDictionary<string, Tuple<string, string>> _owned = new ConcurrentDictionary<string, Tuple<string, string>>();

        /// <summary>
        /// Stands in for Context.BindService with "com.android.vending.billing.InAppBillingService.BIND" and
        /// IInAppBillingService.Stub.asInterface on the binder: the service is there at once.
        /// </summary>
        public static IInAppBillingService Bind(Context context)
        {
            return new InAppBillingService();
        }

        /// <summary>
        /// For tests only: the user owns the product, as after a paid buy, with signature as the purchase data's signature.
        /// </summary>
        public static void SetPurchase(string packageName, string productId, string signature)
        {
            string data = "{\"orderId\":\"" + Guid.NewGuid().ToString("N") + "\",\"packageName\":\"" + packageName
                + "\",\"productId\":\"" + productId + "\",\"purchaseTime\":" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
                + ",\"purchaseState\":0,\"developerPayload\":\"\",\"purchaseToken\":\"" + productId + "\"}";
            _owned[productId] = Tuple.Create(data, signature);
        }

        public int IsBillingSupported(int apiVersion, string packageName, string type)
        {
            return ResultOk;
        }

        /// <summary>
        /// Details of each product in ITEM_ID_LIST, with the id as title and a placeholder price.
        /// </summary>
        public Bundle GetSkuDetails(int apiVersion, string packageName, string type, Bundle skusBundle)
        {
            var details = skusBundle.GetStringArrayList("ITEM_ID_LIST").Select(id =>
                "{\"productId\":\"" + id + "\",\"type\":\"" + type + "\",\"price\":\"0.00\",\"title\":\"" + id
                + "\",\"description\":\"" + id + "\"}").ToList();
            var bundle = Response(ResultOk);
            bundle.PutStringArrayList("DETAILS_LIST", details);
            return bundle;
        }

        /// <summary>
        /// A buy intent whose purchase screen is not here: starting it ends cancelled. An owned product
        /// answers ITEM_ALREADY_OWNED.
        /// </summary>
        public Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload)
        {
            if (_owned.ContainsKey(sku))
                return Response(ResultItemAlreadyOwned);
            var bundle = Response(ResultOk);
            bundle.PutParcelable("BUY_INTENT", PendingIntent.GetActivity(null, 0, new Intent(), 0));
            return bundle;
        }

        public Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken)
        {
            var owned = _owned.ToArray();
            var bundle = Response(ResultOk);
            bundle.PutStringArrayList("INAPP_PURCHASE_DATA_LIST", owned.Select(o => o.Value.Item1).ToList());
            bundle.PutStringArrayList("INAPP_DATA_SIGNATURE_LIST", owned.Select(o => o.Value.Item2).ToList());
            return bundle;
        }

        /// <summary>
        /// The purchase token of a stand-in purchase is its product id.
        /// </summary>
        public int ConsumePurchase(int apiVersion, string packageName, string purchaseToken)
        {
            Tuple<string, string> purchase;
            return _owned.TryRemove(purchaseToken, out purchase) ? ResultOk : ResultItemNotOwned;
        }

        static Bundle Response(int code)
        {
            var bundle = new Bundle();
            bundle.PutInt("RESPONSE_CODE", code);
            return bundle;
        }
    }
}
