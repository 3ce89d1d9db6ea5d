/*
 * Wraps a Java daily reward ad class through JNI so C# code can create it from an Android Context,
 * read and write its static URL-parameter string, and call its three ad methods. Each Java field
 * or method ID is looked up on first use and cached in a static field, always resolved against
 * class_ref, which caches the class handle. Calls from C# reach Java through the virtual wrapper
 * methods. Calls from Java into a C# subclass arrive at the static n_ methods, which the Register
 * attributes reach through the Get...Handler methods, and those forward to the same virtual
 * methods.
 */
using System;
using Android.Runtime;
using Android.Content;

namespace Beldarex
{
	[global::Android.Runtime.Register ("com/beldarex/BeldarexDailyRewardAd", DoNotGenerateAcw=true)]
	public partial class BeldarexDailyRewardAd : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI field ID for the static string field, shared by the getter and setter; zero
		/// until either is first used.
		/// </summary>
		static IntPtr dailyRewardURLParams_jfieldId;

		/// <summary>
		/// Holds the Java class handle once found; class_ref passes it by ref to FindClass, so the
		/// lookup runs once and later reads reuse it.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/beldarex/BeldarexDailyRewardAd", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the bound Java class; the methods compare
		/// GetType() with ThresholdType to choose between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexDailyRewardAd); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer decides whether
		/// this wrapper takes over the given reference.
		/// </summary>
		protected BeldarexDailyRewardAd (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAd']/constructor[@name='BeldarexDailyRewardAd' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public BeldarexDailyRewardAd (Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means the Java object exists, for example when a C# peer is
			// built for it, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

                        // For a C# subclass, CreateInstance builds the Java object of the
                        // subclass's own Java type, so Java calls can reach its overrides; the
                        // path below would only make a plain base-class Java object.
                        if (GetType () != typeof (BeldarexDailyRewardAd)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// Constructor ID is cached on the first construction and reused by every later one.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// TransferLocalRef hands the new local reference to SetHandle, which owns it from here
			// on.
			SetHandle (
					global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAd']/field[@name='dailyRewardURLParams']"
		[Register ("dailyRewardURLParams")]
		public unsafe static string DailyRewardURLParams {
			get {
				if (dailyRewardURLParams_jfieldId == IntPtr.Zero)
					dailyRewardURLParams_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "dailyRewardURLParams", "Ljava/lang/String;");
				// The static field is read fresh from Java on each access, so a value set on the
				// Java side is seen here.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, dailyRewardURLParams_jfieldId);
				// GetString takes over the local reference and returns a .NET copy of the text.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (dailyRewardURLParams_jfieldId == IntPtr.Zero)
					dailyRewardURLParams_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "dailyRewardURLParams", "Ljava/lang/String;");
				// The setter makes a local Java string, stores it in the static field, then
				// deletes its local reference; the field keeps the string alive in Java, and
				// skipping the delete would leak one local reference per assignment.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, dailyRewardURLParams_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate cached so CreateDelegate runs only once; the Register attribute on
		/// GetDailyRewardAd names the handler below that returns it.
		/// </summary>
		static Delegate cb_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;
#pragma warning disable 0169
		static Delegate GetGetDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_Handler ()
		{
			if (cb_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ == null)
				cb_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_);
			return cb_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;
		}

		/// <summary>
		/// Entry point for Java calling into a C# subclass: it wraps the raw this and notifier
		/// handles with DoNotTransfer, since Java still owns those references, then calls the
		/// virtual method so an override runs.
		/// </summary>
		static void n_GetDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			BeldarexDailyRewardAd __this = global::Java.Lang.Object.GetObject<BeldarexDailyRewardAd> (native__this, JniHandleOwnership.DoNotTransfer);
			IBeldarexDailyRewardAdNotifier p0 = global::Java.Lang.Object.GetObject<IBeldarexDailyRewardAdNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetDailyRewardAd (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAd']/method[@name='getDailyRewardAd' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexDailyRewardAdNotifier']]"
		[Register ("getDailyRewardAd", "(Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V", "GetGetDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_Handler")]
		public virtual unsafe void GetDailyRewardAd (Beldarex.IBeldarexDailyRewardAdNotifier p0)
		{
			// Method ID is looked up on the first call and reused afterwards.
			if (id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ == IntPtr.Zero)
				id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getDailyRewardAd", "(Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V");

			// For this exact type a normal virtual call lets Java dispatch as usual; for a
			// subclass the call is non-virtual on ThresholdClass so the Java base code runs, since
			// a virtual call would come back through n_ into the C# override and recurse.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_, new JValue (p0));
		}

		static Delegate cb_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;
#pragma warning disable 0169
		static Delegate GetGetDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_Handler ()
		{
			if (cb_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ == null)
				cb_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_);
			return cb_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;
		}

		static void n_GetDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			BeldarexDailyRewardAd __this = global::Java.Lang.Object.GetObject<BeldarexDailyRewardAd> (native__this, JniHandleOwnership.DoNotTransfer);
			// The currency ID string is copied with DoNotTransfer because the reference belongs to
			// the Java caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IBeldarexDailyRewardAdNotifier p1 = global::Java.Lang.Object.GetObject<IBeldarexDailyRewardAdNotifier> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.GetDailyRewardAdWithCurrencyID (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAd']/method[@name='getDailyRewardAdWithCurrencyID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.beldarex.BeldarexDailyRewardAdNotifier']]"
		[Register ("getDailyRewardAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V", "GetGetDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_Handler")]
		public virtual unsafe void GetDailyRewardAdWithCurrencyID (string p0, Beldarex.IBeldarexDailyRewardAdNotifier p1)
		{
			if (id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ == IntPtr.Zero)
				id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getDailyRewardAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V");
			// Local Java string for the currency ID; it must live through the call in either
			// branch and is released only after it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_, new JValue (native_p0), new JValue (p1));
			// Releases the local string reference; without this each call would hold one until the
			// thread returns to Java.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_showDailyRewardAd;
#pragma warning disable 0169
		static Delegate GetShowDailyRewardAdHandler ()
		{
			if (cb_showDailyRewardAd == null)
				cb_showDailyRewardAd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowDailyRewardAd);
			return cb_showDailyRewardAd;
		}

		/// <summary>
		/// Java callback for the no-argument show method; it finds the C# peer for the Java this
		/// and calls its virtual ShowDailyRewardAd.
		/// </summary>
		static void n_ShowDailyRewardAd (IntPtr jnienv, IntPtr native__this)
		{
			BeldarexDailyRewardAd __this = global::Java.Lang.Object.GetObject<BeldarexDailyRewardAd> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowDailyRewardAd ();
		}
#pragma warning restore 0169

		static IntPtr id_showDailyRewardAd;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAd']/method[@name='showDailyRewardAd' and count(parameter)=0]"
		[Register ("showDailyRewardAd", "()V", "GetShowDailyRewardAdHandler")]
		public virtual unsafe void ShowDailyRewardAd ()
		{
			// Same ID caching and virtual or non-virtual choice as GetDailyRewardAd, with no
			// arguments to convert or release.
			if (id_showDailyRewardAd == IntPtr.Zero)
				id_showDailyRewardAd = JNIEnv.GetMethodID (class_ref, "showDailyRewardAd", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showDailyRewardAd);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showDailyRewardAd);
		}
	}
}
