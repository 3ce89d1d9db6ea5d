using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Jalreza.XNA
{
    /// <summary>
    /// The store used when the platform registers none: a store where nothing is paid. It lists
    /// no products, cancels every buy and has nothing to restore.
    /// </summary>
    public class TestPurchaseService : PurchaseService
    {
        public TestPurchaseService(JalrezaGame game) : base(game)
        {
        }

        public override bool Supported
        {
            get { return true; }
        }

        public override Task<Dictionary<string, Purchase>> GetPurchases(params string[] ids)
        {
            return Task.FromResult(new Dictionary<string, Purchase>());
        }

        public override Task Purchase(string id)
        {
            return Task.FromCanceled(new CancellationToken(true));
        }

        public override Task<string[]> RestorePurchases()
        {
            return Task.FromResult(new string[0]);
        }
    }
}
