/*
 * Wraps a Java object that implements the TrackerHandler interface so managed code can call it
 * through JNI, and turns calls arriving from Java into calls on a managed ITrackerHandler. The
 * constructor checks the handle's Java type, then keeps a global reference to the object's runtime
 * class. That class reference is used to look up method IDs, which are cached per instance. For
 * each Java method there is a lazily built static delegate whose target converts raw JNI handles
 * into managed objects before dispatching.
 */
namespace GoogleAnalyticsTracking {
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/TrackerHandler", DoNotGenerateAcw=true)]
	internal class ITrackerHandlerInvoker : global::Java.Lang.Object, global::GoogleAnalyticsTracking.ITrackerHandler {
		/// <summary>
		/// Looked up once, when the type is initialised; Validate uses it only to test whether an
		/// incoming handle implements the interface.
		/// </summary>
		static System.IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/google/analytics/tracking/android/TrackerHandler");

		/// <summary>
		/// Global reference to the wrapped object's concrete class; it is set in the constructor,
		/// used for GetMethodID and ThresholdClass, and released in Dispose.
		/// </summary>
		System.IntPtr class_ref;

		public static new global::GoogleAnalyticsTracking.ITrackerHandler GetObject (System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.ITrackerHandler> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so a wrong-typed object fails with
		/// InvalidCastException naming its actual class.
		/// </summary>
		static System.IntPtr Validate (System.IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.TrackerHandler"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != System.IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);

			// Zeroing the field means a second Dispose skips DeleteGlobalRef instead of releasing
			// the same reference twice.
			class_ref = System.IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITrackerHandlerInvoker (System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame, so it is promoted to a global reference and the local one is freed.
			var c = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (c);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (c);
		}

		protected override System.IntPtr ThresholdClass { 
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ITrackerHandlerInvoker); }
		}

#pragma warning disable 0169
		static global::System.Delegate cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		/// <summary>
		/// Builds the delegate on first request and returns the same instance afterwards.
		/// </summary>
		static global::System.Delegate GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler ()
		{
			if (cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == null)
				cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<System.IntPtr, System.IntPtr, System.IntPtr>) n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_);
			return cb_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		}

		static void n_CloseTracker_Lcom_google_analytics_tracking_android_Tracker_ (System.IntPtr jnienv, System.IntPtr native__this, System.IntPtr native_p0)
		{
			// DoNotTransfer wraps the handles without taking ownership, because the caller still
			// owns these references.
			global::GoogleAnalyticsTracking.ITrackerHandler __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.ITrackerHandler> (native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::GoogleAnalyticsTracking.Tracker p0 = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Tracker> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.CloseTracker (p0);
		}
#pragma warning restore 0169

		System.IntPtr id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_;
		public void CloseTracker (global::GoogleAnalyticsTracking.Tracker p0)
		{
			// A zero field means the ID has not been looked up yet; later calls reuse the cached
			// value.
			if (id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ == System.IntPtr.Zero)
				id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V");
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_closeTracker_Lcom_google_analytics_tracking_android_Tracker_, new global::Android.Runtime.JValue (p0));
		}

#pragma warning disable 0169
		static global::System.Delegate cb_sendHit_Ljava_util_Map_;
		static global::System.Delegate GetSendHit_Ljava_util_Map_Handler ()
		{
			if (cb_sendHit_Ljava_util_Map_ == null)
				cb_sendHit_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<System.IntPtr, System.IntPtr, System.IntPtr>) n_SendHit_Ljava_util_Map_);
			return cb_sendHit_Ljava_util_Map_;
		}

		static void n_SendHit_Ljava_util_Map_ (System.IntPtr jnienv, System.IntPtr native__this, System.IntPtr native_p0)
		{
			global::GoogleAnalyticsTracking.ITrackerHandler __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.ITrackerHandler> (native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Exposes the Java Map as a string-to-string IDictionary for the managed
			// implementation.
			System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SendHit (p0);
		}
#pragma warning restore 0169

		System.IntPtr id_sendHit_Ljava_util_Map_;
		public void SendHit (System.Collections.Generic.IDictionary<string, string> p0)
		{
			if (id_sendHit_Ljava_util_Map_ == System.IntPtr.Zero)
				id_sendHit_Ljava_util_Map_ = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "sendHit", "(Ljava/util/Map;)V");
			System.IntPtr native_p0  = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_sendHit_Ljava_util_Map_, new global::Android.Runtime.JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (p0)));
			// Frees the local reference that ToLocalJniHandle created from p0 once the call has
			// returned.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
