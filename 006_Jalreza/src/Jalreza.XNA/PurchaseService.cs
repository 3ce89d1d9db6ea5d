using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jalreza.XNA
{
    /// <summary>
    /// In-app purchases of the platform's store. A task that faults or is cancelled means the
    /// store did not answer or nothing was bought.
    /// </summary>
    public abstract class PurchaseService
    {
        protected PurchaseService(JalrezaGame game)
        {
        }

        public abstract bool Supported { get; }

        /// <summary>
        /// Products keyed by id. An id the store does not know is missing from the result.
        /// </summary>
        public abstract Task<Dictionary<string, Purchase>> GetPurchases(params string[] ids);

        public abstract Task Purchase(string id);

        /// <summary>
        /// Ids of the products the player owns.
        /// </summary>
        public abstract Task<string[]> RestorePurchases();

        /// <summary>
        /// One product, or null when the store does not list it.
        /// </summary>
        public Task<Purchase> GetPurchase(string id)
        {
            return GetPurchases(id).ContinueWith(t =>
            {
                Purchase purchase;
                t.Result.TryGetValue(id, out purchase);
                return purchase;
            });
        }
    }
}
