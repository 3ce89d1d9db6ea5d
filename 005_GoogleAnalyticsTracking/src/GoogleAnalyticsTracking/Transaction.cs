/*
 * Wraps the Java Transaction class, its Builder, its nested Item and the Item's Builder as .NET
 * objects, each holding a JNI handle to its Java counterpart. A caller creates a
 * Transaction.Builder from an id and a total cost and chains setters, each of which calls the Java
 * method and wraps the builder it returns. Build then yields a Transaction, and items made the
 * same way through Item.Builder are attached with AddItem. Every member looks up its Java method
 * ID on first use, caches it in a static field shared by all instances, and calls it on the
 * instance's Handle.
 */
namespace GoogleAnalyticsTracking {
	using System;
	using System.Collections.Generic;
	using Android.Runtime;



	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction", DoNotGenerateAcw=true)]
	public sealed class Transaction : global::Java.Lang.Object {
		/// <summary>
		/// Passed by ref to FindClass, so the class found on the first read of class_ref is stored
		/// here and reused on later reads instead of being looked up by name again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Java class reference that every method ID lookup in Transaction uses; each nested type
		/// keeps its own handle and class_ref under its own Java name, with '$' marking a nested
		/// Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction", ref java_class_handle);
			}
		}
 
		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Transaction); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists, such as the Transaction that Builder.Build
		/// receives; transfer tells the base how to treat that reference.
		/// </summary>
		internal Transaction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Zero until Affiliation is first read; every member below follows the same check, look up
		/// once, then reuse pattern with its own static ID field.
		/// </summary>
		static IntPtr id_getAffiliation;
		public string Affiliation {
			[global::Android.Runtime.Register ("getAffiliation", "()Ljava/lang/String;", "GetGetAffiliationHandler")]
			get {
				if (id_getAffiliation == IntPtr.Zero)
					id_getAffiliation = JNIEnv.GetMethodID (class_ref, "getAffiliation", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference to a Java string; GetString converts
				// it, and TransferLocalRef releases that reference so repeated reads do not pile
				// up local references.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAffiliation), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getCurrencyCode;
		public string CurrencyCode {
			[global::Android.Runtime.Register ("getCurrencyCode", "()Ljava/lang/String;", "GetGetCurrencyCodeHandler")]
			get {
				if (id_getCurrencyCode == IntPtr.Zero)
					id_getCurrencyCode = JNIEnv.GetMethodID (class_ref, "getCurrencyCode", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCurrencyCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getItems;
		public IList<GoogleAnalyticsTracking.Transaction.Item> Items {
			[global::Android.Runtime.Register ("getItems", "()Ljava/util/List;", "GetGetItemsHandler")]
			get {
				if (id_getItems == IntPtr.Zero)
					id_getItems = JNIEnv.GetMethodID (class_ref, "getItems", "()Ljava/util/List;");
				// JavaList.FromJniHandle presents the returned java.util.List as an IList of Item
				// and takes over the local reference CallObjectMethod produced.
				return global::Android.Runtime.JavaList<GoogleAnalyticsTracking.Transaction.Item>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getItems), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getShippingCostInMicros;
		public long ShippingCostInMicros {
			[global::Android.Runtime.Register ("getShippingCostInMicros", "()J", "GetGetShippingCostInMicrosHandler")]
			get {
				if (id_getShippingCostInMicros == IntPtr.Zero)
					id_getShippingCostInMicros = JNIEnv.GetMethodID (class_ref, "getShippingCostInMicros", "()J");
				// The signature ()J means no arguments and a Java long result, which
				// CallLongMethod returns as a C# long; no reference is created, so nothing is
				// freed.
				return JNIEnv.CallLongMethod (Handle, id_getShippingCostInMicros);
			}
		}

		static IntPtr id_getTotalCostInMicros;
		public long TotalCostInMicros {
			[global::Android.Runtime.Register ("getTotalCostInMicros", "()J", "GetGetTotalCostInMicrosHandler")]
			get {
				if (id_getTotalCostInMicros == IntPtr.Zero)
					id_getTotalCostInMicros = JNIEnv.GetMethodID (class_ref, "getTotalCostInMicros", "()J");
				// Same long-returning pattern as ShippingCostInMicros, with its own cached method
				// ID.
				return JNIEnv.CallLongMethod (Handle, id_getTotalCostInMicros);
			}
		}

		static IntPtr id_getTotalTaxInMicros;
		public long TotalTaxInMicros {
			[global::Android.Runtime.Register ("getTotalTaxInMicros", "()J", "GetGetTotalTaxInMicrosHandler")]
			get {
				if (id_getTotalTaxInMicros == IntPtr.Zero)
					id_getTotalTaxInMicros = JNIEnv.GetMethodID (class_ref, "getTotalTaxInMicros", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getTotalTaxInMicros);
			}
		}

		static IntPtr id_getTransactionId;
		public string TransactionId {
			[global::Android.Runtime.Register ("getTransactionId", "()Ljava/lang/String;", "GetGetTransactionIdHandler")]
			get {
				if (id_getTransactionId == IntPtr.Zero)
					id_getTransactionId = JNIEnv.GetMethodID (class_ref, "getTransactionId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTransactionId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_;
		/// <summary>
		/// The signature names one Transaction$Item parameter and a void return; JValue passes the
		/// item's Java handle, and the managed item is not disposed or taken over by this call.
		/// </summary>
		[global::Android.Runtime.Register ("addItem", "(Lcom/google/analytics/tracking/android/Transaction$Item;)V", "")]
		public unsafe void AddItem (GoogleAnalyticsTracking.Transaction.Item item)
		{
			if (id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_ == IntPtr.Zero)
				id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_ = JNIEnv.GetMethodID (class_ref, "addItem", "(Lcom/google/analytics/tracking/android/Transaction$Item;)V");
			JNIEnv.CallVoidMethod  (Handle, id_addItem_Lcom_google_analytics_tracking_android_Transaction_Item_, new JValue (item));
		}

		/// <summary>
		/// Managed side of Transaction$Builder: construct it with the required id and total cost,
		/// apply any optional setters, then call Build to get a Transaction.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction$Builder", ref java_class_handle);
				}
			}
	 
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Wraps a builder reference that Java returns, as happens for each setter's result.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor_Ljava_lang_String_J;
			/// <summary>
			/// The base receives IntPtr.Zero so no Java object exists yet; the body below creates
			/// one and binds it with SetHandle.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;J)V", "")]
			public unsafe Builder (string transactionId, long totalCostInMicros) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An instance that already has a handle is left as it is, so no second Java object
				// is created for it.
				if (Handle != IntPtr.Zero)
					return;

				// The id becomes a Java string local reference, which has to be deleted on every
				// exit path once the Java constructor has read it.
				IntPtr native_transactionId = JNIEnv.NewString (transactionId);
				if (GetType () != typeof (Builder)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "(Ljava/lang/String;J)V",
								new JValue (native_transactionId), new JValue (totalCostInMicros)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.DeleteLocalRef (native_transactionId);
					return;
				}

				// The constructor signature (Ljava/lang/String;J)V means one String and one long,
				// matching the two JValue arguments below, for example an id string followed by
				// 2500000L.
				if (id_ctor_Ljava_lang_String_J == IntPtr.Zero)
					id_ctor_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;J)V");
				// NewObject returns a local reference to the new Java builder, and
				// TransferLocalRef makes SetHandle take it over.
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor_Ljava_lang_String_J,
							new JValue (native_transactionId), new JValue (totalCostInMicros)),
						JniHandleOwnership.TransferLocalRef);
				// Deleted only after NewObject returns, because the Java constructor reads the
				// string during that call.
				JNIEnv.DeleteLocalRef (native_transactionId);
			}

			static IntPtr id_build;
			[global::Android.Runtime.Register ("build", "()Lcom/google/analytics/tracking/android/Transaction;", "")]
			public unsafe GoogleAnalyticsTracking.Transaction Build ()
			{
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/google/analytics/tracking/android/Transaction;");
				// GetObject wraps the Java Transaction in a managed Transaction, taking over the
				// local reference returned by CallObjectMethod.
				return global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.Transaction> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_setAffiliation_Ljava_lang_String_;
			[global::Android.Runtime.Register ("setAffiliation", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe GoogleAnalyticsTracking.Transaction.Builder SetAffiliation (string affiliation)
			{
				if (id_setAffiliation_Ljava_lang_String_ == IntPtr.Zero)
					id_setAffiliation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAffiliation", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				IntPtr native_affiliation = JNIEnv.NewString (affiliation);
				// Java hands back a builder, which is wrapped before the argument string is freed;
				// returning that wrapper lets calls chain, as in
				// SetAffiliation(a).SetCurrencyCode(c).Build().
				GoogleAnalyticsTracking.Transaction.Builder __ret = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setAffiliation_Ljava_lang_String_, new JValue (native_affiliation)), JniHandleOwnership.TransferLocalRef);
				// Freeing the argument reference after each call keeps repeated setter calls from
				// filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_affiliation);
				return __ret;
			}

			static IntPtr id_setCurrencyCode_Ljava_lang_String_;
			[global::Android.Runtime.Register ("setCurrencyCode", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe GoogleAnalyticsTracking.Transaction.Builder SetCurrencyCode (string currencyCode)
			{
				if (id_setCurrencyCode_Ljava_lang_String_ == IntPtr.Zero)
					id_setCurrencyCode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCurrencyCode", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				IntPtr native_currencyCode = JNIEnv.NewString (currencyCode);
				// Same string-argument pattern as SetAffiliation: make the Java string, call, wrap
				// the returned builder, then delete the string reference.
				GoogleAnalyticsTracking.Transaction.Builder __ret = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setCurrencyCode_Ljava_lang_String_, new JValue (native_currencyCode)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_currencyCode);
				return __ret;
			}

			static IntPtr id_setShippingCostInMicros_J;
			[global::Android.Runtime.Register ("setShippingCostInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe GoogleAnalyticsTracking.Transaction.Builder SetShippingCostInMicros (long shippingCostInMicros)
			{
				if (id_setShippingCostInMicros_J == IntPtr.Zero)
					id_setShippingCostInMicros_J = JNIEnv.GetMethodID (class_ref, "setShippingCostInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				// A long argument goes into JValue as a plain value, with no Java reference to
				// free, so the wrapped builder can be returned at once.
				return global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setShippingCostInMicros_J, new JValue (shippingCostInMicros)), JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_setTotalTaxInMicros_J;
			[global::Android.Runtime.Register ("setTotalTaxInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;", "")]
			public unsafe GoogleAnalyticsTracking.Transaction.Builder SetTotalTaxInMicros (long totalTaxInMicros)
			{
				if (id_setTotalTaxInMicros_J == IntPtr.Zero)
					id_setTotalTaxInMicros_J = JNIEnv.GetMethodID (class_ref, "setTotalTaxInMicros", "(J)Lcom/google/analytics/tracking/android/Transaction$Builder;");
				// Same long-argument pattern as SetShippingCostInMicros.
				return global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.Transaction.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setTotalTaxInMicros_J, new JValue (totalTaxInMicros)), JniHandleOwnership.TransferLocalRef);
			}

		}

		/// <summary>
		/// Managed view of Transaction$Item, exposing only getters; instances come from
		/// Item.Builder.Build and are attached to a transaction with Transaction.AddItem.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction$Item", DoNotGenerateAcw=true)]
		public sealed class Item : global::Java.Lang.Object {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction$Item", ref java_class_handle);
				}
			}
	 
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Item); }
			}

			/// <summary>
			/// Wraps an existing Item reference, such as the one Item.Builder.Build receives or
			/// each element read from Transaction.Items.
			/// </summary>
			internal Item (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_getCategory;
			public string Category {
				[global::Android.Runtime.Register ("getCategory", "()Ljava/lang/String;", "GetGetCategoryHandler")]
				get {
					if (id_getCategory == IntPtr.Zero)
						id_getCategory = JNIEnv.GetMethodID (class_ref, "getCategory", "()Ljava/lang/String;");
					// Same string-getter pattern as Transaction.Affiliation: the local reference
					// is converted and then released.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCategory), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_getName;
			public string Name {
				[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
				get {
					if (id_getName == IntPtr.Zero)
						id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr id_getPriceInMicros;
			public long PriceInMicros {
				[global::Android.Runtime.Register ("getPriceInMicros", "()J", "GetGetPriceInMicrosHandler")]
				get {
					if (id_getPriceInMicros == IntPtr.Zero)
						id_getPriceInMicros = JNIEnv.GetMethodID (class_ref, "getPriceInMicros", "()J");
					// Returns the Java long from ()J directly, with no reference to release.
					return JNIEnv.CallLongMethod (Handle, id_getPriceInMicros);
				}
			}

			static IntPtr id_getQuantity;
			public long Quantity {
				[global::Android.Runtime.Register ("getQuantity", "()J", "GetGetQuantityHandler")]
				get {
					if (id_getQuantity == IntPtr.Zero)
						id_getQuantity = JNIEnv.GetMethodID (class_ref, "getQuantity", "()J");
					return JNIEnv.CallLongMethod (Handle, id_getQuantity);
				}
			}

			static IntPtr id_getSKU;
			public string SKU {
				[global::Android.Runtime.Register ("getSKU", "()Ljava/lang/String;", "GetGetSKUHandler")]
				get {
					if (id_getSKU == IntPtr.Zero)
						id_getSKU = JNIEnv.GetMethodID (class_ref, "getSKU", "()Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSKU), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Managed side of Transaction$Item$Builder: SKU, name, price and quantity are required
			/// at construction, and product category is the one optional setter shown.
			/// </summary>
			[global::Android.Runtime.Register ("com/google/analytics/tracking/android/Transaction$Item$Builder", DoNotGenerateAcw=true)]
			public sealed class Builder : global::Java.Lang.Object {
				internal static IntPtr java_class_handle;
				internal static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/google/analytics/tracking/android/Transaction$Item$Builder", ref java_class_handle);
					}
				}
		 
				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override global::System.Type ThresholdType {
					get { return typeof (Builder); }
				}

				internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_JJ;
				[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;JJ)V", "")]
				public unsafe Builder (string SKU, string name, long priceInMicros, long quantity) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					if (Handle != IntPtr.Zero)
						return;

					// Both string references are created up front, and each exit path deletes both
					// once the Java constructor has returned.
					IntPtr native_SKU = JNIEnv.NewString (SKU);
					IntPtr native_name = JNIEnv.NewString (name);
					if (GetType () != typeof (Builder)) {
						SetHandle (
								JNIEnv.CreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;JJ)V",
									new JValue (native_SKU), new JValue (native_name), new JValue (priceInMicros), new JValue (quantity)),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.DeleteLocalRef (native_SKU);
						JNIEnv.DeleteLocalRef (native_name);
						return;
					}

					// The signature (Ljava/lang/String;Ljava/lang/String;JJ)V takes SKU, name,
					// price, then quantity, in the same order as the JValue arguments below;
					// swapping the two longs would pass a price as a quantity.
					if (id_ctor_Ljava_lang_String_Ljava_lang_String_JJ == IntPtr.Zero)
						id_ctor_Ljava_lang_String_Ljava_lang_String_JJ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;JJ)V");
					SetHandle (
							JNIEnv.NewObject (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_JJ,
								new JValue (native_SKU), new JValue (native_name), new JValue (priceInMicros), new JValue (quantity)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.DeleteLocalRef (native_SKU);
					JNIEnv.DeleteLocalRef (native_name);
				}

				static IntPtr id_build;
				[global::Android.Runtime.Register ("build", "()Lcom/google/analytics/tracking/android/Transaction$Item;", "")]
				public unsafe GoogleAnalyticsTracking.Transaction.Item Build ()
				{
					if (id_build == IntPtr.Zero)
						id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/google/analytics/tracking/android/Transaction$Item;");
					// GetObject wraps the returned Java Item and takes over the local reference,
					// so the result can be handed straight to Transaction.AddItem.
					return global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.Transaction.Item> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
				}

				static IntPtr id_setProductCategory_Ljava_lang_String_;
				[global::Android.Runtime.Register ("setProductCategory", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Item$Builder;", "")]
				public unsafe GoogleAnalyticsTracking.Transaction.Item.Builder SetProductCategory (string productCategory)
				{
					if (id_setProductCategory_Ljava_lang_String_ == IntPtr.Zero)
						id_setProductCategory_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProductCategory", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Transaction$Item$Builder;");
					IntPtr native_productCategory = JNIEnv.NewString (productCategory);
					// As in the Transaction.Builder setters, the returned builder is wrapped
					// before the category string's reference is deleted.
					GoogleAnalyticsTracking.Transaction.Item.Builder __ret = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.Transaction.Item.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setProductCategory_Ljava_lang_String_, new JValue (native_productCategory)), JniHandleOwnership.TransferLocalRef);
					JNIEnv.DeleteLocalRef (native_productCategory);
					return __ret;
				}

			}
		}
	}
}
