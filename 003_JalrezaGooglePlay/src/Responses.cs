/*
 * Response subclasses that add a result list. The list constructor marks the response RESULT_OK,
 * while the code-only constructor leaves the list null.
 */
using System.Collections.Generic;
namespace Jalreza.GooglePlay
{
    public class GetProductDetailsResponse : Response
    {
        private List<ProductDetail> _details;

        public GetProductDetailsResponse(List<ProductDetail> details) : base((int)InAppPurchasing.BillingResponseCodes.RESULT_OK)
        {
            _details = details;
        }

        /// <summary>
        /// Details stays null here, so callers must check it before use.
        /// </summary>
        public GetProductDetailsResponse(int responseCode) : base(responseCode)
        {
        }

        public List<ProductDetail> Details
        {
            get
            {
                return _details;
            }
        }
    }

    public class GetPurchasesResponse : Response
    {
        private List<Purchase> _items;

        public GetPurchasesResponse(List<Purchase> items) : base((int)InAppPurchasing.BillingResponseCodes.RESULT_OK)
        {
            _items = items;
        }

        /// <summary>
        /// Items stays null here, so readers should check Success first.
        /// </summary>
        public GetPurchasesResponse(int responseCode) : base(responseCode)
        {
            
        }

        public List<Purchase> Items
        {
            get
            {
                return _items;
            }
        }
    }
}
