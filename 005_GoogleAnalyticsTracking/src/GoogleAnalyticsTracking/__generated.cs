/*
 * Exposes part of a Java analytics tracking package to C# over JNI: an invoker that forwards the
 * three ServiceManager interface calls to a Java object, a static wrapper around a Java Log class,
 * and a class of string key constants. Each wrapped call takes the same path: get a Java class
 * reference, look up the JNI method ID on first use and cache it, pack the arguments into JValue,
 * make the call, then free any local reference the call created. The invoker holds a global
 * reference to the wrapped object's runtime class from construction until Dispose, and its
 * method-ID lookups rely on it. Calls coming from Java into managed code enter through the static
 * n_ methods, which find the managed peer and forward to the same interface methods.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace GoogleAnalyticsTracking {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ServiceManager']"
	[Register ("com/google/analytics/tracking/android/ServiceManager", DoNotGenerateAcw=true)]
	internal class IServiceManagerInvoker : Java.Lang.Object, IServiceManager {

		/// <summary>
		/// Class reference for the interface type itself, looked up once when the type initializes
		/// and shared by every invoker; Validate uses it only to check that a handle implements the
		/// interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/ServiceManager");

		/// <summary>
		/// Hides the base GetObject so callers get the managed peer already typed as
		/// IServiceManager; the transfer value tells the runtime whether it now owns the handle.
		/// </summary>
		public static new IServiceManager GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IServiceManager> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle whose Java object does not
		/// implement the interface throws InvalidCastException before the base object takes
		/// ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The message names both the actual Java class of the object and the expected
			// interface, e.g. a handle to an unrelated object reports its own class name beside
			// the ServiceManager name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.ServiceManager"));
			// The handle is returned unchanged so it can feed straight into the base constructor.
			return handle;
		}

		/// <summary>
		/// Releases the class reference this invoker took in its constructor, then lets the base
		/// class release the object handle under the ownership it was given.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check plus the reset below make a second Dispose call skip the delete
			// instead of freeing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// Called last, so the invoker's own reference is released before the base class deals
			// with the object handle.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Handle is read after the base constructor has stored the validated reference, so the
		/// class lookup below works on the checked object.
		/// </summary>
		public IServiceManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives the runtime class of the wrapped object, which can be a
			// concrete implementing class rather than the interface; method IDs are later resolved
			// against it.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// A local reference only lives for the current native frame, so it is promoted to a
			// global one that can be kept in a field across calls.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global copy exists; deleting it
			// keeps the JNI local-reference table from growing.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports the per-instance runtime class to the base binding machinery, matching the class
		/// the method IDs come from.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		/// <summary>
		/// Reports the invoker type to the base binding machinery alongside the class above.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (IServiceManagerInvoker); }
		}

		/// <summary>
		/// Global reference owned by this instance; valid from the constructor until Dispose sets
		/// it back to zero.
		/// </summary>
		IntPtr class_ref;
		/// <summary>
		/// The callback delegates are static, so all invokers share one instance per method, and
		/// holding them in static fields keeps them reachable for as long as native code may call
		/// them.
		/// </summary>
		static Delegate cb_dispatch;
		/// <summary>
		/// Method IDs are per instance because each is resolved against this instance's class_ref;
		/// zero means not looked up yet.
		/// </summary>
		IntPtr id_dispatch;
		static Delegate cb_setDispatchPeriod_I;
		IntPtr id_setDispatchPeriod_I;
		static Delegate cb_updateConnectivityStatus_Z;
		IntPtr id_updateConnectivityStatus_Z;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Java-to-managed callback delegate for dispatch on first request and hands
		/// back the cached one afterwards.
		/// </summary>
		static Delegate GetDispatchHandler ()
		{
			// The cast picks the two-pointer Action shape (JNI environment, Java this) that
			// n_Dispatch matches.
			if (cb_dispatch == null)
				cb_dispatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Dispatch);
			return cb_dispatch;
		}

		/// <summary>
		/// Entry point when Java calls dispatch on an object that has a managed peer; it forwards
		/// to that peer's Dispatch.
		/// </summary>
		static void n_Dispatch (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI caller's frame; the managed
			// side must not release it.
			var __this = Java.Lang.Object.GetObject<GoogleAnalyticsTracking.IServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Dispatch ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java dispatch method on the wrapped object, which takes no arguments and
		/// returns nothing.
		/// </summary>
		public void Dispatch ()
		{
			// Looked up on the first call and reused afterwards; the signature "()V" means no
			// parameters and a void result.
			if (id_dispatch == IntPtr.Zero)
				id_dispatch = JNIEnv.GetMethodID (class_ref, "dispatch", "()V");
			// Handle is the wrapped Java object; with no arguments there is nothing to convert or
			// free.
			JNIEnv.CallVoidMethod (Handle, id_dispatch);
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy-cache pattern as GetDispatchHandler, with a delegate shape that carries one
		/// int after the two pointers.
		/// </summary>
		static Delegate GetSetDispatchPeriod_IHandler ()
		{
			// The Action's third type parameter, int, lines up with the "I" in the Java signature.
			if (cb_setDispatchPeriod_I == null)
				cb_setDispatchPeriod_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDispatchPeriod_I);
			return cb_setDispatchPeriod_I;
		}

		/// <summary>
		/// Java-to-managed entry for setDispatchPeriod; the int arrives as a plain value, so no
		/// conversion is needed before forwarding.
		/// </summary>
		static void n_SetDispatchPeriod_I (IntPtr jnienv, IntPtr native__this, int dispatchPeriodInSeconds)
		{
			// As in n_Dispatch, the peer is found without taking ownership of the caller's
			// reference.
			var __this = Java.Lang.Object.GetObject<GoogleAnalyticsTracking.IServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDispatchPeriod (dispatchPeriodInSeconds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes the period to the Java object unchanged; no range check is done here, so zero or
		/// negative values reach Java as given.
		/// </summary>
		public void SetDispatchPeriod (int dispatchPeriodInSeconds)
		{
			// "(I)V" selects the overload that takes one int and returns void.
			if (id_setDispatchPeriod_I == IntPtr.Zero)
				id_setDispatchPeriod_I = JNIEnv.GetMethodID (class_ref, "setDispatchPeriod", "(I)V");
			// The int is wrapped in a JValue, e.g. 30 travels as a JNI int of 30; a primitive
			// needs no reference cleanup.
			JNIEnv.CallVoidMethod (Handle, id_setDispatchPeriod_I, new JValue (dispatchPeriodInSeconds));
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazy, cached callback creator for updateConnectivityStatus, shaped for one bool after
		/// the two pointers.
		/// </summary>
		static Delegate GetUpdateConnectivityStatus_ZHandler ()
		{
			// The bool type parameter lines up with the "Z" in the Java signature.
			if (cb_updateConnectivityStatus_Z == null)
				cb_updateConnectivityStatus_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_UpdateConnectivityStatus_Z);
			return cb_updateConnectivityStatus_Z;
		}

		/// <summary>
		/// Java-to-managed entry for updateConnectivityStatus; the connected flag is forwarded as
		/// received.
		/// </summary>
		static void n_UpdateConnectivityStatus_Z (IntPtr jnienv, IntPtr native__this, bool connected)
		{
			// Peer lookup leaves ownership of the reference with the JNI caller.
			var __this = Java.Lang.Object.GetObject<GoogleAnalyticsTracking.IServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.UpdateConnectivityStatus (connected);
		}
#pragma warning restore 0169

		/// <summary>
		/// Tells the wrapped Java object whether it is connected by passing the flag straight
		/// through.
		/// </summary>
		public void UpdateConnectivityStatus (bool connected)
		{
			// "(Z)V" means one boolean parameter and a void result.
			if (id_updateConnectivityStatus_Z == IntPtr.Zero)
				id_updateConnectivityStatus_Z = JNIEnv.GetMethodID (class_ref, "updateConnectivityStatus", "(Z)V");
			// The bool is carried in a JValue; like the int call, there is no local reference to
			// delete afterwards.
			JNIEnv.CallVoidMethod (Handle, id_updateConnectivityStatus_Z, new JValue (connected));
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']"
	[Register ("com/google/analytics/tracking/android/Log", DoNotGenerateAcw=true)]
	public class Log : Java.Lang.Object {
		/// <summary>
		/// Cache slot that FindClass fills on the first class_ref read; zero until then.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every static call in Log goes through this property, so the class is looked up once and
		/// the cached handle is returned on later reads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass store the result there and
				// return it directly on the next read.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Log", ref java_class_handle);
			}
		}

		/// <summary>
		/// Log uses the static class reference, unlike the invoker above, which uses a per-instance
		/// one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs the managed Log type with the class reference above for the base binding
		/// machinery.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (Log); }
		}

		/// <summary>
		/// Protected, so instances only come from the runtime wrapping an existing Java reference
		/// or from subclasses; every other member here is static.
		/// </summary>
		protected Log (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Zero until the getter first runs, then holds the static method ID for isDebugEnabled.
		/// </summary>
		static IntPtr id_isDebugEnabled;
		/// <summary>
		/// Each read makes a fresh call into Java, so the value reflects the current Java-side
		/// state, e.g. right after SetDebug changes it.
		/// </summary>
		public static bool IsDebugEnabled {
			[Register ("isDebugEnabled", "()Z", "GetIsDebugEnabledHandler")]
			get {
				// "()Z" means no parameters and a boolean result; the ID is looked up once and
				// reused.
				if (id_isDebugEnabled == IntPtr.Zero)
					id_isDebugEnabled = JNIEnv.GetStaticMethodID (class_ref, "isDebugEnabled", "()Z");
				try {
					// The Java boolean comes back directly as a C# bool; no arguments means
					// nothing to free.
					return JNIEnv.CallStaticBooleanMethod  (class_ref, id_isDebugEnabled);
				} finally {
				}
			}
		}

		/// <summary>
		/// Method ID cache for the static Java method d; zero means not looked up yet.
		/// </summary>
		static IntPtr id_d_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='d' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("d", "(Ljava/lang/String;)I", "")]
		public static unsafe int D (string msg)
		{
			// "(Ljava/lang/String;)I" selects the overload taking one String and returning an int.
			if (id_d_Ljava_lang_String_ == IntPtr.Zero)
				id_d_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "d", "(Ljava/lang/String;)I");
			// Makes a new Java string as a local reference; it must be deleted below or it stays
			// in the local-reference table until the native frame ends.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				// One JValue slot on the stack, enough for the single argument and gone when the
				// method returns.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// Returns whatever int the Java method d produces, passed back unchanged.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_d_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// In finally, so the Java string is released even when the call throws; e.g.
				// D("x") creates one string, calls d, then frees that string.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for dDebug, filled on the first DDebug call.
		/// </summary>
		static IntPtr id_dDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='dDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("dDebug", "(Ljava/lang/String;)I", "")]
		public static unsafe int DDebug (string msg)
		{
			// Same one-String, int-returning signature as d, resolved once against the Log class.
			if (id_dDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_dDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "dDebug", "(Ljava/lang/String;)I");
			// Local reference to the converted message; freed in the finally below.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				// Single-argument array on the stack, as in D.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// The int from dDebug is returned as is.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_dDebug_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Runs on both normal return and exception, so each call frees exactly the one
				// string it made.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for e; zero until E first runs.
		/// </summary>
		static IntPtr id_e_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='e' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("e", "(Ljava/lang/String;)I", "")]
		public static unsafe int E (string msg)
		{
			// Looked up once; later calls skip straight to the string conversion.
			if (id_e_Ljava_lang_String_ == IntPtr.Zero)
				id_e_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "e", "(Ljava/lang/String;)I");
			// Creates the Java copy of msg that the call takes as its only argument.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// The result of e comes back as a plain int.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_e_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Freeing here keeps repeated E calls, e.g. many in a loop, from piling up local
				// references.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for eDebug.
		/// </summary>
		static IntPtr id_eDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='eDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("eDebug", "(Ljava/lang/String;)I", "")]
		public static unsafe int EDebug (string msg)
		{
			// Same signature string as the other message methods, so only the Java method name
			// differs.
			if (id_eDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_eDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "eDebug", "(Ljava/lang/String;)I");
			// Local string reference owned by this call.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// Returns eDebug's int to the caller without change.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_eDebug_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Released whether or not eDebug throws.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for i.
		/// </summary>
		static IntPtr id_i_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='i' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("i", "(Ljava/lang/String;)I", "")]
		public static unsafe int I (string msg)
		{
			// Resolved against class_ref, which triggers the class lookup itself on the first Log
			// call of all.
			if (id_i_Ljava_lang_String_ == IntPtr.Zero)
				id_i_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "i", "(Ljava/lang/String;)I");
			// Converted message; its lifetime ends in the finally block.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// The int from i is passed back to the caller.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_i_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Deleting the local reference is the only cleanup this method needs.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for iDebug.
		/// </summary>
		static IntPtr id_iDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='iDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("iDebug", "(Ljava/lang/String;)I", "")]
		public static unsafe int IDebug (string msg)
		{
			// First call looks up the ID; later ones reuse it.
			if (id_iDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_iDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "iDebug", "(Ljava/lang/String;)I");
			// Java copy of msg, released below.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// iDebug's int result goes back unchanged.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_iDebug_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Freed on every exit path.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for setDebug.
		/// </summary>
		static IntPtr id_setDebug_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "")]
		public static unsafe void SetDebug (bool debug)
		{
			// "(Z)V" means one boolean and no result.
			if (id_setDebug_Z == IntPtr.Zero)
				id_setDebug_Z = JNIEnv.GetStaticMethodID (class_ref, "setDebug", "(Z)V");
			// Only a primitive is passed, so unlike the string methods there is no local reference
			// to free afterwards.
			try {
				JValue* __args = stackalloc JValue [1];
				// The flag is carried in a JValue; a later IsDebugEnabled read asks Java again
				// rather than using a stored copy.
				__args [0] = new JValue (debug);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setDebug_Z, __args);
			} finally {
			}
		}

		/// <summary>
		/// Method ID cache for v.
		/// </summary>
		static IntPtr id_v_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='v' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("v", "(Ljava/lang/String;)I", "")]
		public static unsafe int V (string msg)
		{
			// Same String-to-int signature as the other message methods.
			if (id_v_Ljava_lang_String_ == IntPtr.Zero)
				id_v_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "v", "(Ljava/lang/String;)I");
			// Local reference to the converted message.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// v's int result is returned unchanged.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_v_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Frees the string whether or not v throws.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for vDebug.
		/// </summary>
		static IntPtr id_vDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='vDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("vDebug", "(Ljava/lang/String;)I", "")]
		public static unsafe int VDebug (string msg)
		{
			// Looked up once per process against the shared Log class reference.
			if (id_vDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_vDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "vDebug", "(Ljava/lang/String;)I");
			// Message string created for this call only.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// vDebug's int is returned as received.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_vDebug_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Released in finally, as in every message method here.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for w.
		/// </summary>
		static IntPtr id_w_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='w' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("w", "(Ljava/lang/String;)I", "")]
		public static unsafe int W (string msg)
		{
			// Same signature and lazy lookup as the other message methods.
			if (id_w_Ljava_lang_String_ == IntPtr.Zero)
				id_w_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "w", "(Ljava/lang/String;)I");
			// Local Java string holding msg.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// w's int result passes straight back.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_w_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// The string is deleted on both normal and exceptional exit.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		/// <summary>
		/// Method ID cache for wDebug.
		/// </summary>
		static IntPtr id_wDebug_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='Log']/method[@name='wDebug' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("wDebug", "(Ljava/lang/String;)I", "")]
		public static unsafe int WDebug (string msg)
		{
			// First WDebug call resolves the ID; later ones reuse it.
			if (id_wDebug_Ljava_lang_String_ == IntPtr.Zero)
				id_wDebug_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "wDebug", "(Ljava/lang/String;)I");
			// Java copy of the message, owned by this call.
			IntPtr native_msg = JNIEnv.NewString (msg);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_msg);
				// Returns wDebug's int unchanged.
				int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_wDebug_Ljava_lang_String_, __args);
				return __ret;
			} finally {
				// Frees the one string this call created.
				JNIEnv.DeleteLocalRef (native_msg);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']"
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ModelFields", DoNotGenerateAcw=true)]
	public sealed class ModelFields : Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ANDROID_APP_UID']"
		[Register ("ANDROID_APP_UID")]
		public const string AndroidAppUid = "AppUID";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ANONYMIZE_IP']"
		[Register ("ANONYMIZE_IP")]
		public const string AnonymizeIp = "anonymizeIp";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='API_VERSION']"
		[Register ("API_VERSION")]
		public const string ApiVersion = "apiVersion";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_ID']"
		[Register ("APP_ID")]
		public const string AppId = "appId";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_INSTALLER_ID']"
		[Register ("APP_INSTALLER_ID")]
		public const string AppInstallerId = "appInstallerId";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_NAME']"
		[Register ("APP_NAME")]
		public const string AppName = "appName";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_SCREEN']"
		[Register ("APP_SCREEN")]
		public const string AppScreen = "description";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_VERSION']"
		[Register ("APP_VERSION")]
		public const string AppVersion = "appVersion";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='APP_VIEW']"
		[Register ("APP_VIEW")]
		public const string AppView = "appview";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CACHE_BUSTER']"
		[Register ("CACHE_BUSTER")]
		public const string CacheBuster = "z";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN']"
		[Register ("CAMPAIGN")]
		public const string Campaign = "campaign";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_CONTENT']"
		[Register ("CAMPAIGN_CONTENT")]
		public const string CampaignContent = "campaignContent";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_ID']"
		[Register ("CAMPAIGN_ID")]
		public const string CampaignId = "campaignId";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_KEYWORD']"
		[Register ("CAMPAIGN_KEYWORD")]
		public const string CampaignKeyword = "campaignKeyword";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_MEDIUM']"
		[Register ("CAMPAIGN_MEDIUM")]
		public const string CampaignMedium = "campaignMedium";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_NAME']"
		[Register ("CAMPAIGN_NAME")]
		public const string CampaignName = "campaignName";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CAMPAIGN_SOURCE']"
		[Register ("CAMPAIGN_SOURCE")]
		public const string CampaignSource = "campaignSource";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CLIENT_ID']"
		[Register ("CLIENT_ID")]
		public const string ClientId = "clientId";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CONTENT_GROUPING']"
		[Register ("CONTENT_GROUPING")]
		public const string ContentGrouping = "contentGrouping";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CUSTOM_DIMENSION']"
		[Register ("CUSTOM_DIMENSION")]
		public const string CustomDimension = "customDimension";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='CUSTOM_METRIC']"
		[Register ("CUSTOM_METRIC")]
		public const string CustomMetric = "customMetric";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='DCLID']"
		[Register ("DCLID")]
		public const string Dclid = "dclid";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='DESCRIPTION']"
		[Register ("DESCRIPTION")]
		public const string Description = "description";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ENCODING']"
		[Register ("ENCODING")]
		public const string Encoding = "encoding";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT']"
		[Register ("EVENT")]
		public const string Event = "event";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_ACTION']"
		[Register ("EVENT_ACTION")]
		public const string EventAction = "eventAction";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_CATEGORY']"
		[Register ("EVENT_CATEGORY")]
		public const string EventCategory = "eventCategory";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_LABEL']"
		[Register ("EVENT_LABEL")]
		public const string EventLabel = "eventLabel";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EVENT_VALUE']"
		[Register ("EVENT_VALUE")]
		public const string EventValue = "eventValue";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EXCEPTION']"
		[Register ("EXCEPTION")]
		public const string Exception = "exception";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EXCEPTION_THREAD_NAME']"
		[Register ("EXCEPTION_THREAD_NAME")]
		public const string ExceptionThreadName = "exceptionThreadName";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EX_DESCRIPTION']"
		[Register ("EX_DESCRIPTION")]
		public const string ExDescription = "exDescription";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='EX_FATAL']"
		[Register ("EX_FATAL")]
		public const string ExFatal = "exFatal";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='FLASH_VERSION']"
		[Register ("FLASH_VERSION")]
		public const string FlashVersion = "flashVersion";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='GCLID']"
		[Register ("GCLID")]
		public const string Gclid = "gclid";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='GMOB_T']"
		[Register ("GMOB_T")]
		public const string GmobT = "gmob_t";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='HIT_TYPE']"
		[Register ("HIT_TYPE")]
		public const string HitType = "hitType";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM']"
		[Register ("ITEM")]
		public const string Item = "item";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_CATEGORY']"
		[Register ("ITEM_CATEGORY")]
		public const string ItemCategory = "itemCategory";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_CODE']"
		[Register ("ITEM_CODE")]
		public const string ItemCode = "itemCode";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_NAME']"
		[Register ("ITEM_NAME")]
		public const string ItemName = "itemName";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_PRICE']"
		[Register ("ITEM_PRICE")]
		public const string ItemPrice = "itemPrice";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='ITEM_QUANTITY']"
		[Register ("ITEM_QUANTITY")]
		public const string ItemQuantity = "itemQuantity";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='JAVA_ENABLED']"
		[Register ("JAVA_ENABLED")]
		public const string JavaEnabled = "javaEnabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='LANGUAGE']"
		[Register ("LANGUAGE")]
		public const string Language = "language";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='NON_INTERACTION']"
		[Register ("NON_INTERACTION")]
		public const string NonInteraction = "nonInteraction";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='PAGE']"
		[Register ("PAGE")]
		public const string Page = "page";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='QUEUE_TIME']"
		[Register ("QUEUE_TIME")]
		public const string QueueTime = "qt";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='RAW_EXCEPTION']"
		[Register ("RAW_EXCEPTION")]
		public const string RawException = "rawException";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='REFERRER']"
		[Register ("REFERRER")]
		public const string Referrer = "referrer";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SAMPLE_RATE']"
		[Register ("SAMPLE_RATE")]
		public const string SampleRate = "sampleRate";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SCREEN_COLORS']"
		[Register ("SCREEN_COLORS")]
		public const string ScreenColors = "screenColors";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SCREEN_RESOLUTION']"
		[Register ("SCREEN_RESOLUTION")]
		public const string ScreenResolution = "screenResolution";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SESSION_CONTROL']"
		[Register ("SESSION_CONTROL")]
		public const string SessionControl = "sessionControl";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL']"
		[Register ("SOCIAL")]
		public const string Social = "social";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL_ACTION']"
		[Register ("SOCIAL_ACTION")]
		public const string SocialAction = "socialAction";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL_NETWORK']"
		[Register ("SOCIAL_NETWORK")]
		public const string SocialNetwork = "socialNetwork";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='SOCIAL_TARGET']"
		[Register ("SOCIAL_TARGET")]
		public const string SocialTarget = "socialTarget";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING']"
		[Register ("TIMING")]
		public const string Timing = "timing";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_CATEGORY']"
		[Register ("TIMING_CATEGORY")]
		public const string TimingCategory = "timingCategory";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_LABEL']"
		[Register ("TIMING_LABEL")]
		public const string TimingLabel = "timingLabel";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_VALUE']"
		[Register ("TIMING_VALUE")]
		public const string TimingValue = "timingValue";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TIMING_VAR']"
		[Register ("TIMING_VAR")]
		public const string TimingVar = "timingVar";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TITLE']"
		[Register ("TITLE")]
		public const string Title = "title";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRACKING_ID']"
		[Register ("TRACKING_ID")]
		public const string TrackingId = "trackingId";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION']"
		[Register ("TRANSACTION")]
		public const string Transaction = "tran";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_AFFILIATION']"
		[Register ("TRANSACTION_AFFILIATION")]
		public const string TransactionAffiliation = "transactionAffiliation";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_ID']"
		[Register ("TRANSACTION_ID")]
		public const string TransactionId = "transactionId";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_SHIPPING']"
		[Register ("TRANSACTION_SHIPPING")]
		public const string TransactionShipping = "transactionShipping";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_TAX']"
		[Register ("TRANSACTION_TAX")]
		public const string TransactionTax = "transactionTax";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='TRANSACTION_TOTAL']"
		[Register ("TRANSACTION_TOTAL")]
		public const string TransactionTotal = "transactionTotal";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='USE_SECURE']"
		[Register ("USE_SECURE")]
		public const string UseSecure = "useSecure";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.analytics.tracking.android']/class[@name='ModelFields']/field[@name='VIEWPORT_SIZE']"
		[Register ("VIEWPORT_SIZE")]
		public const string ViewportSize = "viewportSize";

		/// <summary>
		/// Filled on the first class_ref read; the string constants above are compile-time values
		/// and never go through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Only the binding machinery reads this, through ThresholdClass; reading a constant needs
		/// no JNI call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Like Log's lookup, it caches the class in java_class_handle and returns the
				// cached value later.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/ModelFields", ref java_class_handle);
			}
		}

		/// <summary>
		/// Hands the cached class reference to the base binding machinery.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs the managed ModelFields type with the class above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ModelFields); }
		}

		/// <summary>
		/// Internal, so only this assembly or the runtime can wrap an existing Java reference; code
		/// outside uses just the constants.
		/// </summary>
		internal ModelFields (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

}
