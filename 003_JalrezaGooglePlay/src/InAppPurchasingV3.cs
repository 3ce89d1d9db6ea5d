/*
 * Holds billing data in memory: an Inventory of product details and purchases keyed by product id,
 * and the two data-contract classes filled from store JSON. Both maps are concurrent dictionaries.
 * Adding an entry with an existing id replaces it, and lookups return null when the id is missing.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Lang;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;
using Jalreza;
using System.Collections.Concurrent;
using System.Runtime.Serialization;

namespace Jalreza.GooglePlay
{
	public class Inventory
	{
		ConcurrentDictionary<string, ProductDetail> _detailsMap = new ConcurrentDictionary<string, ProductDetail>();
		ConcurrentDictionary<string, Purchase> _purchaseMap = new ConcurrentDictionary<string, Purchase>();

		public Inventory()
		{
		}

		/// <summary>
		/// Each read returns a new list copied from the map at that moment.
		/// </summary>
		public List<Purchase> Purchases
		{
			get
			{
				return _purchaseMap.Values.ToList();
			}
		}

		public List<ProductDetail> ProductDetails
		{
			get
			{
				return _detailsMap.Values.ToList();
			}
		}

		/// <summary>
		/// Returns null rather than throwing when the id is absent.
		/// </summary>
		public ProductDetail GetProductDetails(string id)
		{
			if(_detailsMap.ContainsKey(id))
				return _detailsMap[id];
			return null;
		}

        public Purchase GetPurchase(string id)
        {
            if (_purchaseMap.ContainsKey(id))
                return _purchaseMap[id];
            return null;
        }

		public bool HasPurchase(string id)
		{
			return _purchaseMap.ContainsKey(id);
		}

		public bool HasDetails(string id)
		{
			return _detailsMap.ContainsKey(id);
		}

		/// <summary>
		/// Erasing an absent id does nothing.
		/// </summary>
		public void ErasePurchase(string id)
		{
			Purchase item;

			if (_purchaseMap.ContainsKey(id))
			{
				_purchaseMap.TryRemove(id, out item);
			}
		}

		public void AddDetails(ProductDetail d)
		{
			_detailsMap[d.ProductId] = d;
		}

		public void AddPurchase(Purchase p)
		{
			_purchaseMap[p.ProductId] = p;
		}
	}

	/// <summary>
	/// DataMember names map JSON keys such as productId onto these properties.
	/// </summary>
	[DataContract()]
	public class ProductDetail
	{
		[DataMember(Name="productId")]
		public string ProductId
		{
			get; set;
		}

		[DataMember(Name="type")]
		public string Type
		{
			get; set;
		}

		[DataMember(Name="price")]
		public string Price
		{
			get; set;
		}

		[DataMember(Name="title")]
		public string Title
		{
			get; set;
		}

		[DataMember(Name="description")]
		public string Description
		{
			get; set;
		}
	}

	[DataContract()]
	public class Purchase
	{
		[DataMember(Name="orderId")]
		public string OrderId
		{
			get; set;
		}

		[DataMember(Name="packageName")]
		public string PackageName
		{
			get; set;
		}

		[DataMember(Name="productId")]
		public string ProductId
		{
			get; set;
		}

		[DataMember(Name="purchaseTime")]
		public long PurchaseTime
		{
			get; set;
		}

		[DataMember(Name="purchaseState")]
		public int PurchaseState
		{
			get; set;
		}

		[DataMember(Name="developerPayload")]
		public string DeveloperPayload
		{
			get; set;
		}

		[DataMember(Name="purchaseToken")]
		public string Token
		{
			get; set;
		}

		/// <summary>
		/// Not read from the JSON; Create fills it in.
		/// </summary>
		[IgnoreDataMember()] public string Signature
		{
			get; set;
		}

		/// <summary>
		/// Json.NET honors the DataMember names when deserializing; the separately supplied
		/// signature is then attached.
		/// </summary>
		public static Purchase Create(string json, string signature)
		{
			var p = JsonConvert.DeserializeObject<Purchase>(json);
			p.Signature = signature;
			return p;
		}
	}
}
