/*
 * Exposes a Java analytics object to C# by forwarding each member across JNI, and lets Java call
 * back into C# overrides of those members. Each instance member looks up its Java method ID
 * against class_ref on first use and caches it. It then calls either virtually or, for a managed
 * subclass, non-virtually on ThresholdClass. Each virtual member's Register attribute names a
 * Get…Handler method, which builds once a delegate to the matching static n_ method. That n_
 * method rewraps the Java receiver and arguments without taking ownership and invokes the public
 * virtual member. The nested invoker lets C# call any Java object that implements the opt-out
 * callback interface.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace GoogleAnalyticsTracking
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics", DoNotGenerateAcw=true)]
	public class GoogleAnalytics : global::Java.Lang.Object, ITrackerHandler {
		/// <summary>
		/// Cache for the Java class handle; it starts as zero and is filled by FindClass on the
		/// first read of class_ref, and later reads reuse it instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID in this class, static or instance, is resolved against this handle, so
		/// it must name the same Java class as the Register attribute on the type.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/GoogleAnalytics", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used when the runtime type is a managed subclass: a non-virtual call on this class runs
		/// the Java implementation directly. A virtual call would dispatch back through the n_
		/// callbacks into the C# override and could loop.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every instance member; equality means the object is exactly
		/// this wrapper and not a subclass, so a normal virtual Java call is enough.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (GoogleAnalytics); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether this wrapper
		/// takes over that reference and releases it later, or only borrows it.
		/// </summary>
		protected GoogleAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable 0169
		/// <summary>
		/// Created lazily by the handler method below and then reused; it stays null until the
		/// runtime asks for it.
		/// </summary>
		static Delegate cb_getDefaultTracker;
		/// <summary>
		/// Named by the getter's Register attribute; the runtime asks for this delegate when Java's
		/// getDefaultTracker must be routed into a C# override.
		/// </summary>
		static Delegate GetGetDefaultTrackerHandler ()
		{
			if (cb_getDefaultTracker == null)
				cb_getDefaultTracker = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultTracker);
			return cb_getDefaultTracker;
		}

		/// <summary>
		/// Entry point from Java. native__this is borrowed (DoNotTransfer), so the wrapper never
		/// deletes it. The tracker goes back as a new local reference, because Java expects a
		/// handle it can own.
		/// </summary>
		static IntPtr n_GetDefaultTracker (IntPtr jnienv, IntPtr native__this)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DefaultTracker);
		}

		static Delegate cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		static Delegate GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		/// <summary>
		/// Both handles are borrowed from the Java caller, so neither wrapper takes ownership;
		/// assigning the property then runs the setter, which for a subclass may be a C# override.
		/// </summary>
		static void n_SetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tracker)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			global::GoogleAnalyticsTracking.Tracker tracker = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Tracker> (native_tracker, JniHandleOwnership.DoNotTransfer);
			__this.DefaultTracker = tracker;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs start as zero and are looked up on first use, then kept in these static
		/// fields for the rest of the process.
		/// </summary>
		static IntPtr id_getDefaultTracker;
		static IntPtr id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_;
		// Metadata.xml XPath property reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/property[@name='defaultTracker']"
		public virtual unsafe global::GoogleAnalyticsTracking.Tracker DefaultTracker {
			[global::Android.Runtime.Register ("getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;", "GetGetDefaultTrackerHandler")]
			get {
				// Example: the first read finds zero and does one GetMethodID lookup; each later
				// read finds a non-zero ID and goes straight to the call.
				if (id_getDefaultTracker == IntPtr.Zero)
					id_getDefaultTracker = JNIEnv.GetMethodID (class_ref, "getDefaultTracker", "()Lcom/google/analytics/tracking/android/Tracker;");
				// TransferLocalRef makes the tracker wrapper adopt the local reference that Java
				// returned, so the caller does not release it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Tracker> (JNIEnv.CallObjectMethod (Handle, id_getDefaultTracker), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Tracker> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getDefaultTracker), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetSetDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_Handler")]
			set {
				// Same lazy ID lookup as the getter, but against the setter's own signature, which
				// takes a Tracker and returns void.
				if (id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
					id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "setDefaultTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
				// The same subclass check as the getter; a void call is used because
				// setDefaultTracker returns nothing.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setDefaultTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (value));
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for isDebugEnabled; null until the handler method first runs.
		/// </summary>
		static Delegate cb_isDebugEnabled;
		static Delegate GetIsDebugEnabledHandler ()
		{
			if (cb_isDebugEnabled == null)
				cb_isDebugEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDebugEnabled);
			return cb_isDebugEnabled;
		}

		/// <summary>
		/// The receiver handle is borrowed; the managed bool goes back to Java as is, with no
		/// reference to convert or release.
		/// </summary>
		static bool n_IsDebugEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDebugEnabled;
		}
#pragma warning restore 0169

		static IntPtr id_isDebugEnabled;
		public virtual unsafe bool IsDebugEnabled {
			[global::Android.Runtime.Register ("isDebugEnabled", "()Z", "GetIsDebugEnabledHandler")]
			get {
				// The ()Z signature means a primitive boolean return, which is why
				// CallBooleanMethod is used rather than an object call.
				if (id_isDebugEnabled == IntPtr.Zero)
					id_isDebugEnabled = JNIEnv.GetMethodID (class_ref, "isDebugEnabled", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isDebugEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_isDebugEnabled);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for closeTracker; built on first request, like the other cb_
		/// fields.
		/// </summary>
		static Delegate cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		static Delegate GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		/// <summary>
		/// The tracker arrives as a borrowed handle; CloseTracker receives a wrapper that does not
		/// own it and must not dispose the Java object's reference.
		/// </summary>
		static void n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tracker)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			global::GoogleAnalyticsTracking.Tracker tracker = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Tracker> (native_tracker, JniHandleOwnership.DoNotTransfer);
			__this.CloseTracker (tracker);
		}
#pragma warning restore 0169

		static IntPtr id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='closeTracker' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.Tracker']]"
		[global::Android.Runtime.Register ("closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler")]
		public virtual unsafe void CloseTracker (global::GoogleAnalyticsTracking.Tracker tracker)
		{
			// The ID is resolved against the exact Tracker signature, so the lookup finds only the
			// one-parameter closeTracker overload.
			if (id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == IntPtr.Zero)
				id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = JNIEnv.GetMethodID (class_ref, "closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (tracker));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_, new JValue (tracker));
		}

		/// <summary>
		/// Static method ID, so it is fetched with GetStaticMethodID. There is no Get…Handler
		/// (empty third Register argument) because a static Java call cannot be overridden in C#.
		/// </summary>
		static IntPtr id_getInstance_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;", "")]
		public static unsafe global::GoogleAnalyticsTracking.GoogleAnalytics GetInstance (global::Android.Content.Context context)
		{
			// Works before any instance exists; only class_ref is needed, which is resolved on
			// demand.
			if (id_getInstance_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstance_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Landroid/content/Context;)Lcom/google/analytics/tracking/android/GoogleAnalytics;");
			try {
				// The static Java result is wrapped as a GoogleAnalytics, and the wrapper adopts
				// its local reference; no ThresholdType check applies because there is no
				// receiver.
				return global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance_Landroid_content_Context_, new JValue (context)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for getTracker(String); built at most once by the handler
		/// method unless two threads race on first use.
		/// </summary>
		static Delegate cb_getTracker_Ljava_lang_String_;
		static Delegate GetGetTracker_Ljava_lang_String_Handler ()
		{
			if (cb_getTracker_Ljava_lang_String_ == null)
				cb_getTracker_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTracker_Ljava_lang_String_);
			return cb_getTracker_Ljava_lang_String_;
		}

		/// <summary>
		/// trackingId arrives as a borrowed Java string and is converted to a managed string before
		/// the virtual GetTracker runs. The result goes back as a local reference owned by Java.
		/// </summary>
		static IntPtr n_GetTracker_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_trackingId)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			string trackingId = JNIEnv.GetString (native_trackingId, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetTracker (trackingId));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getTracker_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='getTracker' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;", "GetGetTracker_Ljava_lang_String_Handler")]
		public virtual unsafe global::GoogleAnalyticsTracking.Tracker GetTracker (string trackingId)
		{
			// Looked up with the String parameter in the signature, so it matches only the
			// one-argument getTracker.
			if (id_getTracker_Ljava_lang_String_ == IntPtr.Zero)
				id_getTracker_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getTracker", "(Ljava/lang/String;)Lcom/google/analytics/tracking/android/Tracker;");
			// The managed string is turned into a new Java local reference that must stay valid
			// for the whole call; it is deleted only after the result has been wrapped.
			IntPtr native_trackingId = JNIEnv.NewString (trackingId);
			global::GoogleAnalyticsTracking.Tracker __ret;
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Tracker> (JNIEnv.CallObjectMethod (Handle, id_getTracker_Ljava_lang_String_, new JValue (native_trackingId)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Tracker> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getTracker_Ljava_lang_String_, new JValue (native_trackingId)), JniHandleOwnership.TransferLocalRef);
			// Only the temporary string reference is freed here; the returned tracker holds its
			// own reference through TransferLocalRef.
			JNIEnv.DeleteLocalRef (native_trackingId);
			return __ret;
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for requestAppOptOut; null until first requested.
		/// </summary>
		static Delegate cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
		static Delegate GetRequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_Handler ()
		{
			if (cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ == null)
				cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_);
			return cb_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
		}

		/// <summary>
		/// optOut is rewrapped as the callback interface. That interface's Register attribute names
		/// IAppOptOutCallbackInvoker as the wrapper type for Java implementations.
		/// </summary>
		static void n_RequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_optOut)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			global::GoogleAnalyticsTracking.GoogleAnalytics.IAppOptOutCallback optOut = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics.IAppOptOutCallback> (native_optOut, JniHandleOwnership.DoNotTransfer);
			__this.RequestAppOptOut (optOut);
		}
#pragma warning restore 0169

		static IntPtr id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='requestAppOptOut' and count(parameter)=1 and parameter[1][@type='com.google.analytics.tracking.android.GoogleAnalytics.AppOptOutCallback']]"
		[global::Android.Runtime.Register ("requestAppOptOut", "(Lcom/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback;)V", "GetRequestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_Handler")]
		public virtual unsafe void RequestAppOptOut (global::GoogleAnalyticsTracking.GoogleAnalytics.IAppOptOutCallback optOut)
		{
			// The signature uses the nested-class name with '$', which is how JNI names the inner
			// AppOptOutCallback type.
			if (id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ == IntPtr.Zero)
				id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_ = JNIEnv.GetMethodID (class_ref, "requestAppOptOut", "(Lcom/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_, new JValue (optOut));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_requestAppOptOut_Lcom_google_analytics_tracking_android_GoogleAnalytics_AppOptOutCallback_, new JValue (optOut));
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for sendHit(Map); built once on request.
		/// </summary>
		static Delegate cb_sendHit_Ljava_util_Map_;
		static Delegate GetSendHit_Ljava_util_Map_Handler ()
		{
			if (cb_sendHit_Ljava_util_Map_ == null)
				cb_sendHit_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendHit_Ljava_util_Map_);
			return cb_sendHit_Ljava_util_Map_;
		}

		static void n_SendHit_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hit)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			// The Java map is exposed as an IDictionary<string, string> over the borrowed handle,
			// without taking ownership of it.
			global::System.Collections.Generic.IDictionary<string, string> hit = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_hit, JniHandleOwnership.DoNotTransfer);
			__this.SendHit (hit);
		}
#pragma warning restore 0169

		static IntPtr id_sendHit_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='sendHit' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[global::Android.Runtime.Register ("sendHit", "(Ljava/util/Map;)V", "GetSendHit_Ljava_util_Map_Handler")]
		public virtual unsafe void SendHit (global::System.Collections.Generic.IDictionary<string, string> hit)
		{
			if (id_sendHit_Ljava_util_Map_ == IntPtr.Zero)
				id_sendHit_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "sendHit", "(Ljava/util/Map;)V");
			IntPtr native_hit = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (hit);
			// The dictionary is turned by ToInteroperableCollection into the value passed as the
			// java.util.Map argument, on both the virtual and non-virtual branch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_sendHit_Ljava_util_Map_, new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (hit)));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendHit_Ljava_util_Map_, new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (hit)));
			JNIEnv.DeleteLocalRef (native_hit);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for setAppOptOut(boolean); the Z suffix mirrors the JNI boolean
		/// type code.
		/// </summary>
		static Delegate cb_setAppOptOut_Z;
		static Delegate GetSetAppOptOut_ZHandler ()
		{
			if (cb_setAppOptOut_Z == null)
				cb_setAppOptOut_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAppOptOut_Z);
			return cb_setAppOptOut_Z;
		}

		/// <summary>
		/// A primitive bool crosses JNI by value, so only the receiver needs wrapping before the
		/// virtual call.
		/// </summary>
		static void n_SetAppOptOut_Z (IntPtr jnienv, IntPtr native__this, bool optOut)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAppOptOut (optOut);
		}
#pragma warning restore 0169

		static IntPtr id_setAppOptOut_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setAppOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setAppOptOut", "(Z)V", "GetSetAppOptOut_ZHandler")]
		public virtual unsafe void SetAppOptOut (bool optOut)
		{
			// Looked up once with the (Z)V signature: one boolean parameter, void return.
			if (id_setAppOptOut_Z == IntPtr.Zero)
				id_setAppOptOut_Z = JNIEnv.GetMethodID (class_ref, "setAppOptOut", "(Z)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setAppOptOut_Z, new JValue (optOut));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAppOptOut_Z, new JValue (optOut));
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for setDebug(boolean); built on the first request from the
		/// runtime.
		/// </summary>
		static Delegate cb_setDebug_Z;
		static Delegate GetSetDebug_ZHandler ()
		{
			if (cb_setDebug_Z == null)
				cb_setDebug_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDebug_Z);
			return cb_setDebug_Z;
		}

		/// <summary>
		/// The receiver handle is borrowed; debug is passed on unchanged to the possibly overridden
		/// SetDebug.
		/// </summary>
		static void n_SetDebug_Z (IntPtr jnienv, IntPtr native__this, bool debug)
		{
			global::GoogleAnalyticsTracking.GoogleAnalytics __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDebug (debug);
		}
#pragma warning restore 0169

		static IntPtr id_setDebug_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setDebug", "(Z)V", "GetSetDebug_ZHandler")]
		public virtual unsafe void SetDebug (bool debug)
		{
			// Same lazy ID lookup and subclass dispatch as SetAppOptOut, with a different Java
			// method name.
			if (id_setDebug_Z == IntPtr.Zero)
				id_setDebug_Z = JNIEnv.GetMethodID (class_ref, "setDebug", "(Z)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDebug_Z, new JValue (debug));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setDebug_Z, new JValue (debug));
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/interface[@name='GoogleAnalytics.AppOptOutCallback']"
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback", "", "GoogleAnalyticsTracking.GoogleAnalytics/IAppOptOutCallbackInvoker")]
		public interface IAppOptOutCallback : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='GoogleAnalytics']/interface[@name='GoogleAnalytics.AppOptOutCallback']/method[@name='reportAppOptOut' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("reportAppOptOut", "(Z)V", "GetReportAppOptOut_ZHandler:GoogleAnalyticsTracking.GoogleAnalytics/IAppOptOutCallbackInvoker, GoogleAnalytics")]
			void ReportAppOptOut (bool optOut);

		}

		/// <summary>
		/// Calls a Java object that implements the opt-out callback interface from C#. Unlike the
		/// outer class, it resolves methods against the wrapped object's own runtime class, holds
		/// that class as a per-instance global reference, and always calls virtually.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback", DoNotGenerateAcw=true)]
		internal class IAppOptOutCallbackInvoker : global::Java.Lang.Object, IAppOptOutCallback {

			/// <summary>
			/// Interface class handle, found once when the type is first used; Validate checks
			/// every incoming handle against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/GoogleAnalytics$AppOptOutCallback");

			/// <summary>
			/// Global reference to the wrapped object's runtime class; owned by this instance and
			/// released in Dispose.
			/// </summary>
			IntPtr class_ref;
			/// <summary>
			/// Hides the base GetObject so callers get the Java object typed as the callback
			/// interface.
			/// </summary>
			public static new IAppOptOutCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				   return global::Java.Lang.Object.GetObject<IAppOptOutCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor's base call, so a handle whose object does not implement
			/// the interface throws InvalidCastException before the base class adopts it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.GoogleAnalytics.AppOptOutCallback"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference before base disposal; zeroing the field makes a
			/// second Dispose skip the delete instead of freeing the reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IAppOptOutCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference, valid only in the current JNI frame, so
				// it is promoted to a global reference kept by this instance and the local one is
				// freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Returns the wrapped object's concrete class rather than the interface, so method IDs
			/// come from the actual implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IAppOptOutCallbackInvoker); }
			}

#pragma warning disable 0169
			/// <summary>
			/// Cached delegate the runtime uses so Java can invoke reportAppOptOut on a C#
			/// implementation of the interface.
			/// </summary>
			static Delegate cb_reportAppOptOut_Z;
			static Delegate GetReportAppOptOut_ZHandler ()
			{
				if (cb_reportAppOptOut_Z == null)
					cb_reportAppOptOut_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ReportAppOptOut_Z);
				return cb_reportAppOptOut_Z;
			}

			/// <summary>
			/// The receiver is borrowed; GetObject returns the managed implementation, whose
			/// ReportAppOptOut then receives the flag.
			/// </summary>
			static void n_ReportAppOptOut_Z (IntPtr jnienv, IntPtr native__this, bool optOut)
			{
				global::GoogleAnalyticsTracking.GoogleAnalytics.IAppOptOutCallback __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GoogleAnalytics.IAppOptOutCallback> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.ReportAppOptOut (optOut);
			}
#pragma warning restore 0169

			/// <summary>
			/// Instance field rather than static, because the ID is resolved against this
			/// instance's class_ref, which can differ between wrapped objects.
			/// </summary>
			IntPtr id_reportAppOptOut_Z;
			public unsafe void ReportAppOptOut (bool optOut)
			{
				if (id_reportAppOptOut_Z == IntPtr.Zero)
					id_reportAppOptOut_Z = JNIEnv.GetMethodID (class_ref, "reportAppOptOut", "(Z)V");
				// There is no ThresholdType check here; the call always dispatches virtually to
				// the Java object's own implementation.
				JNIEnv.CallVoidMethod (Handle, id_reportAppOptOut_Z, new JValue (optOut));
			}

		}

	}
}
