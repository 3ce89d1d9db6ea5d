/*
 * Adapts the game's purchase abstraction to Google Play in-app billing through an InAppPurchasing
 * object built from the key and connected in the constructor. Game product ids get the app's
 * package name plus a dot in front before they go to the store, and that prefix is stripped from
 * ids coming back. Each of the three task-returning calls first checks the connection and hands
 * back an already faulted task if it is down. Otherwise the call sends a request and chains
 * continuations that turn the billing Response into a result or an exception. Bought items are
 * consumed afterwards, except disableads, and activity results are forwarded to the billing
 * object.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Jalreza.XNA;

namespace Jalreza.GooglePlay
{
    /// <summary>
    /// Interface with Jalreza's purchase service abstraction
    /// </summary>
	public class GooglePlayPurchaseService : PurchaseService
    {
		private readonly InAppPurchasing _purchaseService;
        /// <summary>
        /// Package name plus a trailing dot, e.g. package a.b with id coins gives store id
        /// a.b.coins.
        /// </summary>
        private readonly string _bundleId;
        /// <summary>
        /// The as cast yields null when the registered analytics service is not an
        /// AndroidGoogleAnalyticsService.
        /// </summary>
        private readonly AndroidGoogleAnalyticsService _tracker;
        private JalrezaGame _game;
        public GooglePlayPurchaseService(JalrezaGame game, string key) : base(game)
        {
            _game = game;
            _tracker = _game.Services.GetService<GoogleAnalyticsService>() as AndroidGoogleAnalyticsService;
            _purchaseService = new InAppPurchasing(key);
            _bundleId = Microsoft.Xna.Framework.Game.Activity.PackageName + ".";
            // Connect is async void, so the constructor returns without waiting for the connection
            // to finish.
            Connect();
            AndroidEvents.OnActivityResult += OnActivityResult;
            // The billing object is disposed when the activity is destroyed.
            AndroidEvents.OnDestroy += () =>
            {
                if (_purchaseService != null) _purchaseService.Dispose();
            };
        }

        /// <summary>
        /// A failure is only written to the console; nothing is rethrown to the caller.
        /// </summary>
        private async void Connect()
        {
            try
            {
                await _purchaseService.Connect();
            }
            catch(Exception e)
            {
                Console.WriteLine("Error connecting IAP: " + e);
            }
        }

        public override bool Supported
        {
            get
            {
                // Both must hold: the service is connected and it reports billing support.
                return _purchaseService.Connected && _purchaseService.PurchasesSupported;
            }
        }

        public override Task<Dictionary<string, Jalreza.XNA.Purchase>> GetPurchases(params string[] ids)
        {
            // Fails with an already faulted task rather than throwing synchronously.
            if(!_purchaseService.Connected)
            {
                var t = new TaskCompletionSource<Dictionary<string, Jalreza.XNA.Purchase>>();
                t.SetException(new Exception("Not connected!"));
                return t.Task;
            }

            // Owned purchases are queried first, and only a successful answer leads on to the
            // product-details query; the owned list itself is not part of the returned dictionary.
            var request = new GetPurchasesRequest("inapp");
            return _purchaseService.SendRequest(request).ContinueWith(t =>
            {
                //Check for error
                if(t.Result.Success)
                {
                    //Send off query for SKU details
                    var detailsRequest = new GetProductDetailsRequest("inapp", ids.Select(i => _bundleId + i).ToList());

                    // Details are requested for the prefixed ids, e.g. coins is sent as a.b.coins;
                    // if the request task itself faulted, reading skuTask.Result rethrows and the
                    // returned task faults.
                    return _purchaseService.SendRequest(detailsRequest).ContinueWith(skuTask =>
                    {
                        var results = new Dictionary<string, Jalreza.XNA.Purchase>();

                        // A null result or a null Details list yields an empty dictionary.
                        if(skuTask.Result != null && skuTask.Result.Details != null)
                        {
                            foreach(var d in skuTask.Result.Details)
                            {
                                // The package prefix is removed so keys match the caller's ids; an
                                // empty ProductId gives an empty key, and a repeated id overwrites
                                // the earlier entry.
                                Jalreza.XNA.Purchase p = new Jalreza.XNA.Purchase
                                {
                                    Id = !string.IsNullOrEmpty(d.ProductId) ? d.ProductId.Replace(_bundleId, string.Empty) : string.Empty,
                                    Price = d.Price,
                                    Description = d.Description,
                                    Title = d.Title
                                };
                                results[p.Id] = p;
                            }
                        }

                        return results;
                    });
                }
                else
                {
                    // A failed purchase query becomes a faulted task carrying the response
                    // message; Unwrap below flattens the nested task from either branch.
                    var tx = new TaskCompletionSource<Dictionary<string, Jalreza.XNA.Purchase>>();
                    tx.SetException(new Exception(t.Result.Message));
                    return tx.Task;
                }
            }).Unwrap();
        }

        //Kick off a purchse
        public override Task Purchase(string id)
        {
            if(!_purchaseService.Connected)
            {
                var t = new TaskCompletionSource<bool>();
                t.SetException(new Exception("Not connected!"));
                return t.Task;
            }

            // A fresh id of 32 hex digits (format N) that ties together the start and completion
            // tracker events of this one purchase.
            var transactionId = Guid.NewGuid().ToString("N");

            var request = new BuyRequest(_bundleId + id, "inapp");
            _tracker.StartPurchase(id, transactionId);

            // The continuation runs on the caller's synchronization context, so Purchase must be
            // called where one exists, since TaskScheduler.FromCurrentSynchronizationContext
            // throws otherwise.
            return _purchaseService.SendRequest(request).ContinueWith<Task>(t =>
            {
                // An already-owned item counts as bought, so it is tracked and then consumed like
                // a fresh purchase.
                if(t.Result.Success || t.Result.ResponseCode == (int)InAppPurchasing.BillingResponseCodes.ITEM_ALREADY_OWNED)
                {
                    _tracker.CompletePurchase(id, transactionId);

                    //Removed ad's immediately
                    if(id == "disableads")
                    {
                        // disableads is not consumed, unlike every other id.
                        return Task.FromResult(true);
                    }

                    // The returned task completes only when the consumption request finishes.
                    return ConsumePurchase(id);
                }
                else
                {
                    var tx = new TaskCompletionSource<bool>();
                    tx.SetException(new Exception(t.Result.Message));
                    return tx.Task;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext()).Unwrap();
        }

        public override Task<string[]> RestorePurchases()
        {
            if(!_purchaseService.Connected)
            {
                var t = new TaskCompletionSource<string[]>();
                t.SetException(new Exception("Not connected!"));
                return t.Task;
            }

            var request = new GetPurchasesRequest("inapp");
            return _purchaseService.SendRequest(request).ContinueWith(t =>
            {
                if(t.Result.Success)
                {
                    // Prefix stripped, e.g. a.b.coins becomes coins; the throw in the other branch
                    // faults the returned task.
                    return (from i in t.Result.Items select i.ProductId.Replace(_bundleId, string.Empty)).ToArray();
                }
                else
                {
                    throw new Exception(t.Result.Message);
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

		private Task ConsumePurchase(string id)
		{
			// Looks up the local inventory entry by full store id; a missing entry faults the task
			// without contacting the store.
			var purchase = _purchaseService.CurrentInventory.Purchases.Where(x => x.ProductId == _bundleId + id).FirstOrDefault();
			if(purchase == null)
			{
				var t = new TaskCompletionSource<bool>();
				t.SetException(new Exception("Purchase not found: " + id));
				return t.Task;
			}

            Util.Log("Attempting to consume item: " + purchase.ProductId, Util.LogType.Debug, "InAppPurchasingV3");

			var request = new ConsumePurchaseRequest(purchase);
			return _purchaseService.SendRequest(request).ContinueWith(t =>
			{
				if(t.Result.Success)
				{
					// The local inventory entry is removed only after the store reports success.
					_purchaseService.CurrentInventory.ErasePurchase(purchase.ProductId);
				    Util.Log("Consume complete for item: " + purchase.ProductId, Util.LogType.Debug, "InAppPurchasingV3");
					return;
				}
				else
				{
					throw new Exception(t.Result.Message);
				}
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

        private void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Every activity result is forwarded, with its result code converted to int.
            _purchaseService.HandleActivityResult(requestCode, (int)resultCode, data);
        }
    }
}
