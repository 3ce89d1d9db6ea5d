/*
 * Each request runs one blocking call on the billing service and turns the reply bundle into a
 * response; InAppPurchasing.SendRequest runs Execute on a worker thread. A reply code other than
 * RESULT_OK ends the request at once with a response that carries only that code. Purchase data
 * whose signature fails service.Verify is skipped, and whatever is taken goes into
 * service.CurrentInventory as it is read, not after the whole request succeeds. BuyRequest
 * finishes later than the others: it stores a TaskCompletionSource, hands itself to StartBuy, and
 * Complete resolves that task when the purchase screen returns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Newtonsoft.Json;

namespace Jalreza.GooglePlay
{
    /// <summary>
    /// Owned purchases of one item type whose signatures verify, which also go into the inventory.
    /// </summary>
    public class GetPurchasesRequest : BillingRequest<GetPurchasesResponse>
    {
        private readonly string _itemType;

        public GetPurchasesRequest(string itemType)
        {
            _itemType = itemType;
        }

        public override Task<GetPurchasesResponse> Execute(InAppPurchasing service)
        {
            var items = new List<Purchase>();
            string continuationToken = null;
            // The service answers in pages; a continuation token asks for the next one.
            do
            {
                // The first call passes a null token; each later call passes the token from the
                // page before.
                var bundle = service.Service.GetPurchases(InAppPurchasing.ApiVersion, service.PackageName, _itemType, continuationToken);
                int responseCode = bundle.GetInt(InAppPurchasing.ResponseCodeKey);
                if (responseCode != (int)InAppPurchasing.BillingResponseCodes.RESULT_OK)
                    return Task.FromResult(new GetPurchasesResponse(responseCode));

                var data = bundle.GetStringArrayList("INAPP_PURCHASE_DATA_LIST");
                var signatures = bundle.GetStringArrayList("INAPP_DATA_SIGNATURE_LIST");
                // Signature i belongs to purchase data i, so both lists are read at the same
                // index.
                for (int i = 0; i < data.Count; i++)
                {
                    if (!service.Verify(data[i], signatures[i]))
                        continue;
                    var purchase = Purchase.Create(data[i], signatures[i]);
                    // Purchases go into the inventory page by page, so if the second page returns
                    // an error code, the first page's purchases stay in the inventory while the
                    // caller gets only the error response.
                    service.CurrentInventory.AddPurchase(purchase);
                    items.Add(purchase);
                }
                // A reply without the token key gives null, which ends the loop; an empty token
                // ends it as well.
                continuationToken = bundle.GetString("INAPP_CONTINUATION_TOKEN", null);
            }
            while (!string.IsNullOrEmpty(continuationToken));

            return Task.FromResult(new GetPurchasesResponse(items));
        }
    }

    /// <summary>
    /// Store details of the given product ids, which also go into the inventory.
    /// </summary>
    public class GetProductDetailsRequest : BillingRequest<GetProductDetailsResponse>
    {
        private readonly string _itemType;
        private readonly List<string> _skus;

        public GetProductDetailsRequest(string itemType, List<string> skus)
        {
            _itemType = itemType;
            _skus = skus;
        }

        public override Task<GetProductDetailsResponse> Execute(InAppPurchasing service)
        {
            var query = new Bundle();
            query.PutStringArrayList("ITEM_ID_LIST", _skus);
            var bundle = service.Service.GetSkuDetails(InAppPurchasing.ApiVersion, service.PackageName, _itemType, query);
            int responseCode = bundle.GetInt(InAppPurchasing.ResponseCodeKey);
            if (responseCode != (int)InAppPurchasing.BillingResponseCodes.RESULT_OK)
                return Task.FromResult(new GetProductDetailsResponse(responseCode));

            var details = new List<ProductDetail>();
            // Each entry is one product's JSON text, which Newtonsoft turns into a ProductDetail.
            foreach (var json in bundle.GetStringArrayList("DETAILS_LIST"))
            {
                var detail = JsonConvert.DeserializeObject<ProductDetail>(json);
                service.CurrentInventory.AddDetails(detail);
                details.Add(detail);
            }
            return Task.FromResult(new GetProductDetailsResponse(details));
        }
    }

    /// <summary>
    /// Buys a product: the service hands out a buy intent, whose purchase screen ends the request through
    /// InAppPurchasing.HandleActivityResult. A bought product whose signature verifies goes into the inventory.
    /// </summary>
    public class BuyRequest : BillingRequest<Response>
    {
        private readonly string _sku;
        private readonly string _itemType;

        public BuyRequest(string sku, string itemType)
        {
            _sku = sku;
            _itemType = itemType;
        }

        public override Task<Response> Execute(InAppPurchasing service)
        {
            // The last argument is the developer payload, sent as an empty string.
            var bundle = service.Service.GetBuyIntent(InAppPurchasing.ApiVersion, service.PackageName, _sku, _itemType, string.Empty);
            int responseCode = bundle.GetInt(InAppPurchasing.ResponseCodeKey);
            if (responseCode != (int)InAppPurchasing.BillingResponseCodes.RESULT_OK)
                return Task.FromResult(new Response(responseCode));

            // TaskSource must be set before StartBuy, because Complete resolves this same source
            // once the purchase screen comes back.
            TaskSource = new TaskCompletionSource<Response>();
            service.StartBuy(this, (PendingIntent)bundle.GetParcelable("BUY_INTENT"));
            return TaskSource.Task;
        }

        /// <summary>
        /// The purchase screen's result: anything but Ok means the user backed out.
        /// </summary>
        internal void Complete(int resultCode, Intent data, InAppPurchasing service)
        {
            // A missing result intent counts as a cancel too, because without it there is no
            // purchase data to read.
            if (resultCode != (int)Result.Ok || data == null)
            {
                TaskSource.TrySetResult(new Response((int)InAppPurchasing.BillingResponseCodes.USER_CANCELED));
                return;
            }

            // A missing response code extra reads as 0, which equals RESULT_OK, so in that case
            // the outcome rests on the signature check alone.
            int responseCode = data.GetIntExtra(InAppPurchasing.ResponseCodeKey, 0);
            string purchaseData = data.GetStringExtra("INAPP_PURCHASE_DATA"), signature = data.GetStringExtra("INAPP_DATA_SIGNATURE");
            // A bought item whose signature does not verify is reported as ERROR, so the next
            // check keeps it out of the inventory.
            if (responseCode == (int)InAppPurchasing.BillingResponseCodes.RESULT_OK && !service.Verify(purchaseData, signature))
                responseCode = (int)InAppPurchasing.BillingResponseCodes.ERROR;
            if (responseCode == (int)InAppPurchasing.BillingResponseCodes.RESULT_OK)
                service.CurrentInventory.AddPurchase(Purchase.Create(purchaseData, signature));
            // TrySetResult returns false instead of throwing when Dispose has already cancelled
            // this task.
            TaskSource.TrySetResult(new Response(responseCode));
        }
    }

    /// <summary>
    /// Consumes a purchase so that the product can be bought again.
    /// </summary>
    public class ConsumePurchaseRequest : BillingRequest<Response>
    {
        private readonly Purchase _purchase;

        public ConsumePurchaseRequest(Purchase purchase)
        {
            _purchase = purchase;
        }

        public override Task<Response> Execute(InAppPurchasing service)
        {
            // The service's code is returned unchanged, and the purchase is not removed from the
            // inventory here.
            int responseCode = service.Service.ConsumePurchase(InAppPurchasing.ApiVersion, service.PackageName, _purchase.Token);
            return Task.FromResult(new Response(responseCode));
        }
    }
}
