/*
 * Wraps the Java class com/beldarex/BeldarexFullScreenAd so managed code can create it from an
 * Android Context, read and write its static fullScreenAdURLParams string, request full-screen and
 * featured-app ads with notifier objects, set a display count and show those ads. Each Java member
 * is reached through a field or method ID that is looked up by name and JNI signature on first
 * use, cached in a static field and resolved against class_ref. Calls into Java choose virtual or
 * non-virtual dispatch depending on whether the runtime type is exactly this class. The static n_
 * methods carry calls the other way: Java invokes them for managed subclasses, and they turn raw
 * handles into managed peers before calling the matching virtual method.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;

namespace Beldarex {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']"
	[global::Android.Runtime.Register ("com/beldarex/BeldarexFullScreenAd", DoNotGenerateAcw=true)]
	public class BeldarexFullScreenAd : global::Java.Lang.Object {


		/// <summary>
		/// JNI field ID of the static Java field, zero until the first get or set looks it up; both
		/// accessors then share the cached value.
		/// </summary>
		static IntPtr fullScreenAdURLParams_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/field[@name='fullScreenAdURLParams']"
		[Register ("fullScreenAdURLParams")]
		public static string FullScreenAdURLParams {
			get {
				// Both accessors repeat this lazy lookup because either one may be the first to
				// run.
				if (fullScreenAdURLParams_jfieldId == IntPtr.Zero)
					fullScreenAdURLParams_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "fullScreenAdURLParams", "Ljava/lang/String;");
				// Reads the static field as a local JNI reference to a Java string object.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, fullScreenAdURLParams_jfieldId);
				// TransferLocalRef lets GetString convert the Java string to a managed string and
				// release the local reference, so repeated reads do not build up references.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (fullScreenAdURLParams_jfieldId == IntPtr.Zero)
					fullScreenAdURLParams_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "fullScreenAdURLParams", "Ljava/lang/String;");
				// Builds a temporary Java string from the managed value; the field keeps its own
				// reference once set, so this local one is only needed for the call below.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.SetStaticField (class_ref, fullScreenAdURLParams_jfieldId, native_value);
				// Releasing the local reference right after the set keeps repeated writes from
				// filling the thread's JNI local reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Storage that JNIEnv.FindClass fills on the first lookup and reuses afterward; every ID
		/// lookup and object creation in this class reads it through class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class by its JNI name, caching the result in java_class_handle so
		/// later accesses skip the search.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/BeldarexFullScreenAd", ref java_class_handle);
			}
		}

		/// <summary>
		/// Paired with ThresholdType: when the instance's runtime type differs from ThresholdType,
		/// calls are made non-virtually against this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexFullScreenAd); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer tells the base
		/// class whether this peer takes over the given reference.
		/// </summary>
		protected BeldarexFullScreenAd (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID for the Context constructor, looked up only when this exact type is
		/// constructed directly.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/constructor[@name='BeldarexFullScreenAd' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public BeldarexFullScreenAd (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer is already bound to a Java object, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;


			// For a managed subclass the Java object must be an instance of the subclass's own
			// Java type rather than of this class, so Java calls to overridden methods reach
			// managed code; CreateInstance builds it from the runtime type using the same
			// constructor signature and Context argument.
			if (GetType () != typeof (BeldarexFullScreenAd)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;)V", 
							new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// Returning here skips the direct construction below, which would otherwise
				// replace the subclass instance with a plain base-class object.
				return;
			}

			// Direct construction of exactly this type: the constructor ID is fetched once, then
			// NewObject returns a local reference that SetHandle takes ownership of through
			// TransferLocalRef.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)), 
					JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Delegate for the one-argument getFeaturedApp callback; the static field builds it once
		/// and keeps it referenced for as long as Java may call it.
		/// </summary>
		static Delegate cb_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_;
		#pragma warning restore 0169

		/// <summary>
		/// Named as the connector in the Register attribute below; returns the callback delegate,
		/// creating it on the first request.
		/// </summary>
		static Delegate GetGetFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_Handler ()
		{
			if (cb_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_ == null)
				cb_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_);
			return cb_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_;
		}

		/// <summary>
		/// Runs when Java calls getFeaturedApp(notifier) on an object whose managed type supplies
		/// the method: it maps both handles to managed peers and forwards to the virtual method, so
		/// a managed override receives the call.
		/// </summary>
		static void n_GetFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because the receiver and argument references belong to the Java caller
			// and must not be released here.
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexFeaturedAppNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFeaturedAppNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetFeaturedApp (p0);
		}

		/// <summary>
		/// Method ID for getFeaturedApp(BeldarexFeaturedAppNotifier), fetched once and shared by
		/// every instance.
		/// </summary>
		static IntPtr id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='getFeaturedApp' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexFeaturedAppNotifier']]"
		[Register ("getFeaturedApp", "(Lcom/beldarex/BeldarexFeaturedAppNotifier;)V", "GetGetFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_Handler")]
		public virtual void GetFeaturedApp (global::Beldarex.IBeldarexFeaturedAppNotifier p0)
		{
			if (id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_ == IntPtr.Zero)
				id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_ = JNIEnv.GetMethodID (class_ref, "getFeaturedApp", "(Lcom/beldarex/BeldarexFeaturedAppNotifier;)V");

			// An exact match makes an ordinary virtual call; for a subclass a non-virtual call
			// runs this Java class's own implementation, so a managed override that calls the base
			// method does not dispatch back into itself without end.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_, new JValue (p0));
		}

		#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for the two-argument getFeaturedApp overload, which adds a string
		/// before the notifier.
		/// </summary>
		static Delegate cb_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_;
		#pragma warning restore 0169

		static Delegate GetGetFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_Handler ()
		{
			if (cb_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_ == null)
				cb_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_);
			return cb_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_;
		}

		/// <summary>
		/// Java-to-managed entry for getFeaturedApp(String, notifier), converting each argument
		/// before calling the managed overload.
		/// </summary>
		static void n_GetFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the borrowed Java string to a managed string without releasing the caller's
			// reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexFeaturedAppNotifier p1 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFeaturedAppNotifier> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.GetFeaturedApp (p0, p1);
		}

		/// <summary>
		/// Method ID for getFeaturedApp(String, BeldarexFeaturedAppNotifier), separate from the
		/// one-argument ID because JNI identifies overloads by signature.
		/// </summary>
		static IntPtr id_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='getFeaturedApp' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.beldarex.BeldarexFeaturedAppNotifier']]"
		[Register ("getFeaturedApp", "(Ljava/lang/String;Lcom/beldarex/BeldarexFeaturedAppNotifier;)V", "GetGetFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_Handler")]
		public virtual void GetFeaturedApp (string p0, global::Beldarex.IBeldarexFeaturedAppNotifier p1)
		{
			if (id_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_ == IntPtr.Zero)
				id_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_ = JNIEnv.GetMethodID (class_ref, "getFeaturedApp", "(Ljava/lang/String;Lcom/beldarex/BeldarexFeaturedAppNotifier;)V");
			// The managed string has to become a Java string before the call; the notifier already
			// wraps a Java object, so it is passed by its existing handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getFeaturedApp_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_, new JValue (native_p0), new JValue (p1));
			// The temporary Java string is released only after either call path has finished using
			// it.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for getFullScreenAd(notifier), following the same routing as the
		/// featured-app overloads but with a full-screen notifier type.
		/// </summary>
		static Delegate cb_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_;
		#pragma warning restore 0169

		static Delegate GetGetFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_Handler ()
		{
			if (cb_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_ == null)
				cb_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_);
			return cb_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_;
		}

		/// <summary>
		/// Maps the receiver and full-screen notifier handles to managed peers and forwards to the
		/// virtual GetFullScreenAd.
		/// </summary>
		static void n_GetFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexFullScreenAdNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFullScreenAdNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetFullScreenAd (p0);
		}

		/// <summary>
		/// Method ID for getFullScreenAd(BeldarexFullScreenAdNotifier), cached after the first
		/// call.
		/// </summary>
		static IntPtr id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='getFullScreenAd' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexFullScreenAdNotifier']]"
		[Register ("getFullScreenAd", "(Lcom/beldarex/BeldarexFullScreenAdNotifier;)V", "GetGetFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_Handler")]
		public virtual void GetFullScreenAd (global::Beldarex.IBeldarexFullScreenAdNotifier p0)
		{
			if (id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_ == IntPtr.Zero)
				id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getFullScreenAd", "(Lcom/beldarex/BeldarexFullScreenAdNotifier;)V");

			// Same exact-type test as the other calls, so a managed override that calls the base
			// method reaches the Java implementation rather than itself.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_, new JValue (p0));
		}

		#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for the getFullScreenAd overload that takes a string and a notifier.
		/// </summary>
		static Delegate cb_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_;
		#pragma warning restore 0169

		static Delegate GetGetFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_Handler ()
		{
			if (cb_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_ == null)
				cb_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_);
			return cb_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_;
		}

		/// <summary>
		/// Entry point for Java calls to getFullScreenAd(String, notifier) on managed subclasses;
		/// the string is converted to a managed string while its reference is left to the caller.
		/// </summary>
		static void n_GetFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexFullScreenAdNotifier p1 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFullScreenAdNotifier> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.GetFullScreenAd (p0, p1);
		}

		/// <summary>
		/// Method ID for the string-and-notifier overload of getFullScreenAd.
		/// </summary>
		static IntPtr id_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='getFullScreenAd' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.beldarex.BeldarexFullScreenAdNotifier']]"
		[Register ("getFullScreenAd", "(Ljava/lang/String;Lcom/beldarex/BeldarexFullScreenAdNotifier;)V", "GetGetFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_Handler")]
		public virtual void GetFullScreenAd (string p0, global::Beldarex.IBeldarexFullScreenAdNotifier p1)
		{
			if (id_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_ == IntPtr.Zero)
				id_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getFullScreenAd", "(Ljava/lang/String;Lcom/beldarex/BeldarexFullScreenAdNotifier;)V");
			// Temporary Java copy of the string, created before dispatch and released just after
			// it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getFullScreenAd_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_, new JValue (native_p0), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for getFullScreenAdMain, which takes only a string.
		/// </summary>
		static Delegate cb_getFullScreenAdMain_Ljava_lang_String_;
		#pragma warning restore 0169

		static Delegate GetGetFullScreenAdMain_Ljava_lang_String_Handler ()
		{
			if (cb_getFullScreenAdMain_Ljava_lang_String_ == null)
				cb_getFullScreenAdMain_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetFullScreenAdMain_Ljava_lang_String_);
			return cb_getFullScreenAdMain_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the receiver and the borrowed string handle, then calls the managed
		/// GetFullScreenAdMain.
		/// </summary>
		static void n_GetFullScreenAdMain_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetFullScreenAdMain (p0);
		}

		/// <summary>
		/// Method ID for getFullScreenAdMain(String), cached on first use.
		/// </summary>
		static IntPtr id_getFullScreenAdMain_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='getFullScreenAdMain' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFullScreenAdMain", "(Ljava/lang/String;)V", "GetGetFullScreenAdMain_Ljava_lang_String_Handler")]
		public virtual void GetFullScreenAdMain (string p0)
		{
			if (id_getFullScreenAdMain_Ljava_lang_String_ == IntPtr.Zero)
				id_getFullScreenAdMain_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFullScreenAdMain", "(Ljava/lang/String;)V");
			// Temporary Java string for the single argument, valid until the release after
			// dispatch.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_getFullScreenAdMain_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_getFullScreenAdMain_Ljava_lang_String_, new JValue (native_p0));
			// Frees the temporary string once the Java method has returned.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for setDisplayCount, whose single int parameter is passed as a plain
		/// value.
		/// </summary>
		static Delegate cb_setDisplayCount_I;
		#pragma warning restore 0169

		static Delegate GetSetDisplayCount_IHandler ()
		{
			if (cb_setDisplayCount_I == null)
				cb_setDisplayCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDisplayCount_I);
			return cb_setDisplayCount_I;
		}

		/// <summary>
		/// The int arrives directly as a value, so only the receiver handle needs mapping to its
		/// managed peer.
		/// </summary>
		static void n_SetDisplayCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDisplayCount (p0);
		}

		/// <summary>
		/// Method ID for setDisplayCount(int).
		/// </summary>
		static IntPtr id_setDisplayCount_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='setDisplayCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDisplayCount", "(I)V", "GetSetDisplayCount_IHandler")]
		public virtual void SetDisplayCount (int p0)
		{
			if (id_setDisplayCount_I == IntPtr.Zero)
				id_setDisplayCount_I = JNIEnv.GetMethodID (class_ref, "setDisplayCount", "(I)V");

			// The int is boxed into a JValue by value, so this method creates no reference that
			// needs releasing.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setDisplayCount_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setDisplayCount_I, new JValue (p0));
		}

		#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for the parameterless showFeaturedAppFullScreenAd.
		/// </summary>
		static Delegate cb_showFeaturedAppFullScreenAd;
		#pragma warning restore 0169

		static Delegate GetShowFeaturedAppFullScreenAdHandler ()
		{
			if (cb_showFeaturedAppFullScreenAd == null)
				cb_showFeaturedAppFullScreenAd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowFeaturedAppFullScreenAd);
			return cb_showFeaturedAppFullScreenAd;
		}

		/// <summary>
		/// With no arguments, only the receiver is mapped before the virtual method is called.
		/// </summary>
		static void n_ShowFeaturedAppFullScreenAd (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowFeaturedAppFullScreenAd ();
		}

		static IntPtr id_showFeaturedAppFullScreenAd;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='showFeaturedAppFullScreenAd' and count(parameter)=0]"
		[Register ("showFeaturedAppFullScreenAd", "()V", "GetShowFeaturedAppFullScreenAdHandler")]
		public virtual void ShowFeaturedAppFullScreenAd ()
		{
			if (id_showFeaturedAppFullScreenAd == IntPtr.Zero)
				id_showFeaturedAppFullScreenAd = JNIEnv.GetMethodID (class_ref, "showFeaturedAppFullScreenAd", "()V");

			// With no arguments the call passes just the handle and method ID, still choosing
			// dispatch by exact type.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showFeaturedAppFullScreenAd);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showFeaturedAppFullScreenAd);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Callback delegate for the parameterless showFullScreenAd.
		/// </summary>
		static Delegate cb_showFullScreenAd;
		#pragma warning restore 0169

		static Delegate GetShowFullScreenAdHandler ()
		{
			if (cb_showFullScreenAd == null)
				cb_showFullScreenAd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ShowFullScreenAd);
			return cb_showFullScreenAd;
		}

		/// <summary>
		/// Maps the receiver handle to its managed peer and calls ShowFullScreenAd so a managed
		/// override runs.
		/// </summary>
		static void n_ShowFullScreenAd (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BeldarexFullScreenAd __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFullScreenAd> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowFullScreenAd ();
		}

		/// <summary>
		/// Method ID for showFullScreenAd(), looked up on the first call.
		/// </summary>
		static IntPtr id_showFullScreenAd;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAd']/method[@name='showFullScreenAd' and count(parameter)=0]"
		[Register ("showFullScreenAd", "()V", "GetShowFullScreenAdHandler")]
		public virtual void ShowFullScreenAd ()
		{
			if (id_showFullScreenAd == IntPtr.Zero)
				id_showFullScreenAd = JNIEnv.GetMethodID (class_ref, "showFullScreenAd", "()V");

			// Virtual dispatch for this exact type, non-virtual into this Java class for
			// subclasses.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_showFullScreenAd);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_showFullScreenAd);
		}


	}
}
