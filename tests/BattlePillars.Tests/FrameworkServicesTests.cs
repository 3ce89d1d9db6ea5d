/*
 * Tests two services without a game. One is a store whose GetPurchases is overridden to return a
 * single product, which checks that GetPurchase picks a product by id or returns null. The other
 * is a BeldarexService whose points callbacks are called directly, which checks that
 * CurrencyEarned reports the balance only once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Jalreza.XNA;
using Xunit;

namespace BattlePillars.Tests
{
    public class FrameworkServicesTests
    {
        private class OneProductStore : TestPurchaseService
        {
            /// <summary>
            /// The base constructor gets null, and the override below never uses it.
            /// </summary>
            public OneProductStore() : base(null)
            {
            }

            public override Task<Dictionary<string, Purchase>> GetPurchases(params string[] ids)
            {
                return Task.FromResult(new Dictionary<string, Purchase> { { "apples1", new Purchase { Id = "apples1", Price = "$0.99" } } });
            }
        }

        [Fact]
        public async Task GetPurchasePicksTheProductOrNull()
        {
            var store = new OneProductStore();

            Assert.Equal("$0.99", (await store.GetPurchase("apples1")).Price);
            Assert.Null(await store.GetPurchase("starfruit1"));
        }

        [Fact]
        public void BeldarexPaysOutTheBalanceOnceItIsSpent()
        {
            var beldarex = new BeldarexService();
            var earned = new List<int>();
            beldarex.CurrencyEarned += (s, e) => earned.Add(e.Amount);

            Assert.False(beldarex.Supported);
            // 30 points are reported and then spent. The repeated spend reply and the zero update
            // that follow add no second payout, so only 30 is earned.
            beldarex.GetUpdatePoints("apples", 30);
            beldarex.GetSpendPointsResponse("apples", 0);
            beldarex.GetSpendPointsResponse("apples", 0);
            beldarex.GetUpdatePoints("apples", 0);

            Assert.Equal(new[] { 30 }, earned);
        }
    }
}
