/*
 * Wraps the Java class com/beldarex/PELLEVELOffers so C# code can build it from an Android Context
 * and call its six methods: award, spend and fetch points, register an earned-points listener, and
 * show offers, with or without a currency ID and a flag. Each public method resolves and caches
 * its JNI method ID on first use, then calls into Java. It dispatches virtually for an exact
 * instance and non-virtually on this class for a C# subclass. The point methods return void and
 * take notifier interface objects as arguments. For each method, a static handler hands out a
 * cached delegate to a static n_ entry point, which Java uses to reach C# overrides.
 */
using System;
using System.Text;

using Android.Runtime;
using Android.Content;

namespace Beldarex {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']"
	[global::Android.Runtime.Register ("com/beldarex/PELLEVELOffers", DoNotGenerateAcw=true)]
	public class PELLEVELOffers : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/field[@name='BELDAREX_OFFERS']"
		[Register ("BELDAREX_OFFERS")]
		public const string BeldarexOffers = (string) "BeldarexOffers";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/field[@name='BELDAREX_POINTS']"
		[Register ("BELDAREX_POINTS")]
		public const string BeldarexPoints = (string) "BeldarexPoints";
		/// <summary>
		/// Cached JNI reference to com/beldarex/PELLEVELOffers, filled in the first time class_ref
		/// is read and shared by every method ID lookup below.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass does the lookup only while java_class_handle is zero and stores the
				// result there, so later reads reuse it.
				return JNIEnv.FindClass ("com/beldarex/PELLEVELOffers", ref java_class_handle);
			}
		}

		/// <summary>
		/// Paired with ThresholdType below: each method compares GetType() against ThresholdType to
		/// choose between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PELLEVELOffers); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; no Java constructor runs
		/// here.
		/// </summary>
		protected PELLEVELOffers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java constructor that takes a Context; it stays zero until the first
		/// direct PELLEVELOffers construction.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/constructor[@name='PELLEVELOffers' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public PELLEVELOffers (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Construction is skipped if a Java object is already attached to this instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a C# subclass, the Java object must be an instance of the subclass's own
				// Java peer so that Java calls to overridden methods reach the C# overrides.
				// CreateInstance builds that object with the same Context argument.
				if (GetType () != typeof (PELLEVELOffers)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					return;
				}

				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				// The Context is passed as its Java handle through JValue, and TransferLocalRef
				// hands the local reference returned by NewObject over to SetHandle.
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the awardTapPoints callback, created lazily by the handler method
		/// below and then held in this static field.
		/// </summary>
		static Delegate cb_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AwardTapPoints; the runtime calls it when a C#
		/// subclass overrides that method, to get the native entry point Java should bind to.
		/// </summary>
		static Delegate GetAwardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_Handler ()
		{
			// The delegate is created once and kept in the static field, so the pointer handed to
			// Java keeps referring to a live delegate.
			if (cb_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_ == null)
				cb_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_AwardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_);
			return cb_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_;
		}

		/// <summary>
		/// Entry point that Java calls on a subclass peer: jnienv and native__this come from JNI,
		/// p0 arrives as a plain int and native_p1 as a Java reference.
		/// </summary>
		private static void n_AwardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			// DoNotTransfer is used because these references belong to the JNI caller; GetObject
			// maps the handle back to its managed object.
			PELLEVELOffers __this = global::Java.Lang.Object.GetObject<PELLEVELOffers> (native__this, JniHandleOwnership.DoNotTransfer);
			// The Register attribute on IBeldarexAwardPointsNotifier names an invoker type, which
			// is used to wrap Java implementations that have no C# object behind them.
			global::Beldarex.IBeldarexAwardPointsNotifier p1 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexAwardPointsNotifier> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The call goes through the virtual method, so the subclass override is what runs.
			__this.AwardTapPoints (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached Java method ID for awardTapPoints, resolved on the first call.
		/// </summary>
		static IntPtr id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/method[@name='awardTapPoints' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.beldarex.BeldarexAwardPointsNotifier']]"
		[Register ("awardTapPoints", "(ILcom/beldarex/BeldarexAwardPointsNotifier;)V", "GetAwardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_Handler")]
		public virtual unsafe void AwardTapPoints (int p0, global::Beldarex.IBeldarexAwardPointsNotifier p1)
		{
			// The signature (ILcom/beldarex/BeldarexAwardPointsNotifier;)V means an int and a
			// notifier argument with a void return. It must match the Java method exactly, or the
			// lookup fails.
			if (id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_ == IntPtr.Zero)
				id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_ = JNIEnv.GetMethodID (class_ref, "awardTapPoints", "(ILcom/beldarex/BeldarexAwardPointsNotifier;)V");
			try {
				// For an exact instance this is a normal virtual call. For a subclass, the
				// non-virtual call on ThresholdClass runs this class's own Java implementation, so
				// a C# override that calls the base method does not loop back into itself through
				// the Java override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// The getTapPoints members follow the same delegate, entry point and dispatch pattern as
		/// awardTapPoints, with a single BeldarexNotifier argument.
		/// </summary>
		static Delegate cb_getTapPoints_Lcom_beldarex_BeldarexNotifier_;
#pragma warning disable 0169
		static Delegate GetGetTapPoints_Lcom_beldarex_BeldarexNotifier_Handler ()
		{
			if (cb_getTapPoints_Lcom_beldarex_BeldarexNotifier_ == null)
				cb_getTapPoints_Lcom_beldarex_BeldarexNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetTapPoints_Lcom_beldarex_BeldarexNotifier_);
			return cb_getTapPoints_Lcom_beldarex_BeldarexNotifier_;
		}

		private static void n_GetTapPoints_Lcom_beldarex_BeldarexNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			PELLEVELOffers __this = global::Java.Lang.Object.GetObject<PELLEVELOffers> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped notifier to the virtual GetTapPoints.
			__this.GetTapPoints (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getTapPoints_Lcom_beldarex_BeldarexNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/method[@name='getTapPoints' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexNotifier']]"
		[Register ("getTapPoints", "(Lcom/beldarex/BeldarexNotifier;)V", "GetGetTapPoints_Lcom_beldarex_BeldarexNotifier_Handler")]
		public virtual unsafe void GetTapPoints (global::Beldarex.IBeldarexNotifier p0)
		{
			// The method ID is looked up with signature (Lcom/beldarex/BeldarexNotifier;)V and
			// then reused.
			if (id_getTapPoints_Lcom_beldarex_BeldarexNotifier_ == IntPtr.Zero)
				id_getTapPoints_Lcom_beldarex_BeldarexNotifier_ = JNIEnv.GetMethodID (class_ref, "getTapPoints", "(Lcom/beldarex/BeldarexNotifier;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_getTapPoints_Lcom_beldarex_BeldarexNotifier_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getTapPoints_Lcom_beldarex_BeldarexNotifier_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// The same cached-delegate pattern is used for setEarnedPointsNotifier, whose only
		/// argument is the listener object.
		/// </summary>
		static Delegate cb_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_;
#pragma warning disable 0169
		static Delegate GetSetEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_Handler ()
		{
			if (cb_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_ == null)
				cb_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_);
			return cb_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_;
		}

		private static void n_SetEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			PELLEVELOffers __this = global::Java.Lang.Object.GetObject<PELLEVELOffers> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexEarnedPointsNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexEarnedPointsNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEarnedPointsNotifier (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/method[@name='setEarnedPointsNotifier' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexEarnedPointsNotifier']]"
		[Register ("setEarnedPointsNotifier", "(Lcom/beldarex/BeldarexEarnedPointsNotifier;)V", "GetSetEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_Handler")]
		public virtual unsafe void SetEarnedPointsNotifier (global::Beldarex.IBeldarexEarnedPointsNotifier p0)
		{
			if (id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_ == IntPtr.Zero)
				id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_ = JNIEnv.GetMethodID (class_ref, "setEarnedPointsNotifier", "(Lcom/beldarex/BeldarexEarnedPointsNotifier;)V");
			try {
				// The listener's Java handle is passed as-is; no local reference is created here,
				// so there is nothing to delete afterward.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// showOffers takes no arguments, so its delegate type is Action&lt;IntPtr, IntPtr&gt;,
		/// carrying only the JNI environment and the receiver.
		/// </summary>
		static Delegate cb_showOffers;
#pragma warning disable 0169
		static Delegate GetShowOffersHandler ()
		{
			if (cb_showOffers == null)
				cb_showOffers = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowOffers);
			return cb_showOffers;
		}

		private static void n_ShowOffers (IntPtr jnienv, IntPtr native__this)
		{
			PELLEVELOffers __this = global::Java.Lang.Object.GetObject<PELLEVELOffers> (native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual ShowOffers so a C# override handles a Java-side call.
			__this.ShowOffers ();
		}
#pragma warning restore 0169

		static IntPtr id_showOffers;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/method[@name='showOffers' and count(parameter)=0]"
		[Register ("showOffers", "()V", "GetShowOffersHandler")]
		public virtual unsafe void ShowOffers ()
		{
			// Resolved with signature ()V: no arguments and a void return.
			if (id_showOffers == IntPtr.Zero)
				id_showOffers = JNIEnv.GetMethodID (class_ref, "showOffers", "()V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_showOffers);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showOffers);
			} finally {
			}
		}

		/// <summary>
		/// The Z in this name and in the signature is the JNI type code for a Java boolean, which
		/// arrives in C# as bool.
		/// </summary>
		static Delegate cb_showOffersWithCurrencyID_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetShowOffersWithCurrencyID_Ljava_lang_String_ZHandler ()
		{
			if (cb_showOffersWithCurrencyID_Ljava_lang_String_Z == null)
				cb_showOffersWithCurrencyID_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_ShowOffersWithCurrencyID_Ljava_lang_String_Z);
			return cb_showOffersWithCurrencyID_Ljava_lang_String_Z;
		}

		private static void n_ShowOffersWithCurrencyID_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			PELLEVELOffers __this = global::Java.Lang.Object.GetObject<PELLEVELOffers> (native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string arrives as a reference, and GetString copies it into a C# string
			// before the override runs.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ShowOffersWithCurrencyID (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_showOffersWithCurrencyID_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/method[@name='showOffersWithCurrencyID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("showOffersWithCurrencyID", "(Ljava/lang/String;Z)V", "GetShowOffersWithCurrencyID_Ljava_lang_String_ZHandler")]
		public virtual unsafe void ShowOffersWithCurrencyID (string p0, bool p1)
		{
			if (id_showOffersWithCurrencyID_Ljava_lang_String_Z == IntPtr.Zero)
				id_showOffersWithCurrencyID_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "showOffersWithCurrencyID", "(Ljava/lang/String;Z)V");
			// The C# string is copied into a new Java string, which is a local reference owned by
			// this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Both branches pass native_p0, the Java string, not the C# string p0.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_showOffersWithCurrencyID_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showOffersWithCurrencyID_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			} finally {
				// The local reference is deleted in finally so it is released even if the Java
				// call throws, because JNI local reference tables are limited in size.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// spendTapPoints mirrors awardTapPoints exactly, except that its second argument is a
		/// BeldarexSpendPointsNotifier.
		/// </summary>
		static Delegate cb_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_;
#pragma warning disable 0169
		static Delegate GetSpendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_Handler ()
		{
			if (cb_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_ == null)
				cb_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_SpendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_);
			return cb_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_;
		}

		private static void n_SpendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			PELLEVELOffers __this = global::Java.Lang.Object.GetObject<PELLEVELOffers> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexSpendPointsNotifier p1 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexSpendPointsNotifier> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Forwards the int amount unchanged along with the wrapped spend notifier.
			__this.SpendTapPoints (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffers']/method[@name='spendTapPoints' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.beldarex.BeldarexSpendPointsNotifier']]"
		[Register ("spendTapPoints", "(ILcom/beldarex/BeldarexSpendPointsNotifier;)V", "GetSpendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_Handler")]
		public virtual unsafe void SpendTapPoints (int p0, global::Beldarex.IBeldarexSpendPointsNotifier p1)
		{
			// The lookup uses signature (ILcom/beldarex/BeldarexSpendPointsNotifier;)V, which
			// holds the int first and the notifier second.
			if (id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_ == IntPtr.Zero)
				id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_ = JNIEnv.GetMethodID (class_ref, "spendTapPoints", "(ILcom/beldarex/BeldarexSpendPointsNotifier;)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

	}
}
