/*
 * Exposes the Java Tracker class and its nested SimpleModel class to managed code through JNI, so
 * that each managed property or method forwards to the Java member with the same name and
 * signature. Every member keeps two lazily filled statics: a method ID that is looked up on first
 * use and then reused, and a callback delegate that the Android runtime fetches, by the handler
 * name in the RegisterAttribute, when a managed subclass overrides that member. Managed calls turn
 * strings into JNI local references, call the Java method, and then delete those references. Calls
 * coming back from Java enter through the static n_ methods, which wrap the raw handles and
 * dispatch to the virtual managed member. Each call uses virtual or non-virtual JNI dispatch
 * depending on whether the instance is exactly the bound type or a managed subclass.
 */
using System;
using Android.Runtime;

namespace GoogleAnalyticsTracking
{
	/// <summary>
	/// Binds this managed type to the JVM class named in the attribute. DoNotGenerateAcw=true tells
	/// the build not to emit a Java callable wrapper for it, because the Java class already exists
	/// and these objects wrap existing Java instances.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/Tracker", DoNotGenerateAcw=true)]
	public class Tracker : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference for the Java Tracker class. It starts as IntPtr.Zero,
		/// FindClass fills it the first time class_ref is read, and every method-ID lookup in this
		/// class reuses it afterwards.
		/// </summary>
		internal	static	IntPtr	java_class_handle;
		/// <summary>
		/// Every GetMethodID call and every non-virtual call in this class goes through this
		/// property, so the class lookup happens once rather than on every call.
		/// </summary>
		internal	static	IntPtr	class_ref {
			get {
				// FindClass takes the cache field by ref, so it can store the handle it finds and
				// skip the lookup on later reads. The string is the JVM internal name, which uses
				// slashes rather than dots.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/Tracker", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose implementation the non-virtual branch of each member calls.
		/// Returning class_ref keeps that branch aimed at Tracker's own code even when the instance
		/// is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member. An exact match means a plain Tracker wrapper;
		/// any other type means a managed subclass whose overrides must not be re-entered from
		/// Java.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Tracker); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer tells the base
		/// class whether it takes over the incoming reference or leaves it with the caller. This is
		/// the only constructor the class declares, and it is protected.
		/// </summary>
		protected Tracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate built on first request and then kept in a static field, so it stays reachable
		/// for as long as native code may call n_GetAppId through it.
		/// </summary>
		static Delegate cb_getAppId;
		/// <summary>
		/// JNI method ID for getAppId, resolved on the first AppId read. IntPtr.Zero means it has
		/// not been looked up yet.
		/// </summary>
		static IntPtr id_getAppId;

		/// <summary>
		/// Named by the third argument of the getter's RegisterAttribute. The runtime finds it by
		/// that name when a managed subclass overrides AppId and registers the returned delegate as
		/// the native body of getAppId.
		/// </summary>
		private static Delegate GetGetAppIdHandler ()
		{
			// The delegate is created only once. JNINativeWrapper.CreateDelegate wraps n_GetAppId
			// in the runtime's handling for calls that arrive from Java.
			if (cb_getAppId == null)
				cb_getAppId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppId);
			return cb_getAppId;
		}

		/// <summary>
		/// Entry point for Java calls to getAppId on a subclass instance. jnienv is the calling
		/// thread's JNI environment and native__this is the Java object's handle.
		/// </summary>
		static IntPtr n_GetAppId (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the incoming handle belongs to the Java caller's
			// frame. GetObject finds or creates the managed peer for that Java object.
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so a managed override supplies the value, then hands
			// Java a new local string reference as the method's result.
			return JNIEnv.NewString (__this.AppId);
		}

		/// <summary>
		/// Delegate and method ID for the Java setter. The suffix records its single String
		/// parameter, which keeps these fields apart from the getter's.
		/// </summary>
		static Delegate cb_setAppId_Ljava_lang_String_;
		static IntPtr id_setAppId_Ljava_lang_String_;

		/// <summary>
		/// Runtime lookup target for the setter's RegisterAttribute; it is only needed when a
		/// managed subclass overrides the AppId setter.
		/// </summary>
		private static Delegate GetSetAppId_Ljava_lang_String_Handler ()
		{
			if (cb_setAppId_Ljava_lang_String_ == null)
				cb_setAppId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAppId_Ljava_lang_String_);
			return cb_setAppId_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setAppId. The Java string arrives as a borrowed handle, is
		/// copied into a managed string, and is assigned through the virtual setter.
		/// </summary>
		static void n_SetAppId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appId)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the characters out, so the managed string stays valid after the
			// Java frame ends. DoNotTransfer leaves the reference for JNI to free.
			string appId = JNIEnv.GetString (native_appId, JniHandleOwnership.DoNotTransfer);
			__this.AppId = appId;
		}

		/// <summary>
		/// Both accessors go to the Java object on every use and keep no copy on the managed side,
		/// so a read reflects whatever the Java object holds at that moment.
		/// </summary>
		public virtual unsafe string AppId {
			// The signature ()Ljava/lang/String; means no parameters and a java.lang.String
			// result. Name and signature together select the Java method, and the third argument
			// names the callback factory above.
			[global::Android.Runtime.RegisterAttribute ("getAppId", "()Ljava/lang/String;", "GetGetAppIdHandler")]
			get {
				// A method ID stays valid while its class is loaded, so one lookup serves every
				// later call. Reading class_ref here may also trigger the one-time class lookup.
				if (id_getAppId == IntPtr.Zero)
					id_getAppId = JNIEnv.GetMethodID (class_ref, "getAppId", "()Ljava/lang/String;");
				// An exact Tracker uses a virtual call, so the Java object's own override runs.
				// For a managed subclass, a virtual call would come back through the registered
				// callback into the managed override and recurse, so the non-virtual call pins
				// execution to Tracker's Java implementation.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAppId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getAppId), JniHandleOwnership.TransferLocalRef);
			}
			// (Ljava/lang/String;)V means a single String parameter and a void return.
			[global::Android.Runtime.RegisterAttribute ("setAppId", "(Ljava/lang/String;)V", "GetSetAppId_Ljava_lang_String_Handler")]
			set {
				if (id_setAppId_Ljava_lang_String_ == IntPtr.Zero)
					id_setAppId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAppId", "(Ljava/lang/String;)V");
				// The managed string is copied into a new Java string held as a local reference.
				// That reference must stay alive until the call below returns.
				IntPtr native_value = JNIEnv.NewString (value);
				// Same dispatch rule as the getter; JValue carries the string reference as a
				// jobject argument.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAppId_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAppId_Ljava_lang_String_, new JValue (native_value));
				// Releases the local reference once Java has returned. Deleting it before the call
				// would pass a dead handle, and skipping it would leave a slot of the thread's
				// local reference table in use until the native frame ends.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Callback delegate for getAppInstallerId overrides. It stays null until the runtime asks
		/// for it through GetGetAppInstallerIdHandler.
		/// </summary>
		static Delegate cb_getAppInstallerId;
		/// <summary>
		/// Method ID for getAppInstallerId, kept apart from id_getAppId because each Java method
		/// has its own ID even when two signatures are identical.
		/// </summary>
		static IntPtr id_getAppInstallerId;

		/// <summary>
		/// Used only when the runtime registers an override of the AppInstallerId getter; for a
		/// plain Tracker, reads go straight to Java through the property below.
		/// </summary>
		private static Delegate GetGetAppInstallerIdHandler ()
		{
			if (cb_getAppInstallerId == null)
				cb_getAppInstallerId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppInstallerId);
			return cb_getAppInstallerId;
		}

		/// <summary>
		/// Mirrors n_GetAppId: it resolves the managed peer, calls the possibly overridden getter,
		/// and returns a fresh local Java string.
		/// </summary>
		static IntPtr n_GetAppInstallerId (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AppInstallerId);
		}

		/// <summary>
		/// Setter counterpart of the fields above; the suffix spells out the String parameter of
		/// setAppInstallerId.
		/// </summary>
		static Delegate cb_setAppInstallerId_Ljava_lang_String_;
		static IntPtr id_setAppInstallerId_Ljava_lang_String_;

		/// <summary>
		/// Factory named in the setter's RegisterAttribute; it creates the delegate once and
		/// returns the cached instance on later calls.
		/// </summary>
		private static Delegate GetSetAppInstallerId_Ljava_lang_String_Handler ()
		{
			if (cb_setAppInstallerId_Ljava_lang_String_ == null)
				cb_setAppInstallerId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAppInstallerId_Ljava_lang_String_);
			return cb_setAppInstallerId_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives both handles as borrowed references. Only the managed copy of the string
		/// outlives this call.
		/// </summary>
		static void n_SetAppInstallerId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appInstallerId)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string appInstallerId = JNIEnv.GetString (native_appInstallerId, JniHandleOwnership.DoNotTransfer);
			__this.AppInstallerId = appInstallerId;
		}

		/// <summary>
		/// Same shape as AppId: every get or set crosses into Java, and no value is held in managed
		/// memory.
		/// </summary>
		public virtual unsafe string AppInstallerId {
			[global::Android.Runtime.RegisterAttribute ("getAppInstallerId", "()Ljava/lang/String;", "GetGetAppInstallerIdHandler")]
			get {
				// Lazy lookup of getAppInstallerId, done on the first read of the property.
				if (id_getAppInstallerId == IntPtr.Zero)
					id_getAppInstallerId = JNIEnv.GetMethodID (class_ref, "getAppInstallerId", "()Ljava/lang/String;");
				// The same exact-type test as every member: true for a Tracker wrapper, false for
				// any subclass.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAppInstallerId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getAppInstallerId), JniHandleOwnership.TransferLocalRef);
			}
			// The setter binds to setAppInstallerId with one String parameter and no result.
			[global::Android.Runtime.RegisterAttribute ("setAppInstallerId", "(Ljava/lang/String;)V", "GetSetAppInstallerId_Ljava_lang_String_Handler")]
			set {
				if (id_setAppInstallerId_Ljava_lang_String_ == IntPtr.Zero)
					id_setAppInstallerId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAppInstallerId", "(Ljava/lang/String;)V");
				// The Java string is created before dispatch and freed after it, so the reference
				// exists for exactly the span of the call.
				IntPtr native_value = JNIEnv.NewString (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAppInstallerId_Ljava_lang_String_, new JValue (native_value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAppInstallerId_Ljava_lang_String_, new JValue (native_value));
				// Frees the argument string now that setAppInstallerId has returned.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Callback delegate for overrides of the exception parser getter.
		/// </summary>
		static Delegate cb_getExceptionParser;
		/// <summary>
		/// Method ID for getExceptionParser, filled on the first read of ExceptionParser.
		/// </summary>
		static IntPtr id_getExceptionParser;

		private static Delegate GetGetExceptionParserHandler ()
		{
			if (cb_getExceptionParser == null)
				cb_getExceptionParser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExceptionParser);
			return cb_getExceptionParser;
		}

		/// <summary>
		/// Returns the parser to Java as a local JNI handle. ToLocalJniHandle produces a reference
		/// Java can use as the method's return value.
		/// </summary>
		static IntPtr n_GetExceptionParser (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ExceptionParser);
		}

		/// <summary>
		/// The long field names spell out the JNI parameter list, so that each overload and each
		/// accessor gets its own cached delegate and method ID.
		/// </summary>
		static Delegate cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;
		static IntPtr id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;

		/// <summary>
		/// Factory for the setExceptionParser callback; it builds an Action taking the env, this
		/// and parser handles.
		/// </summary>
		private static Delegate GetSetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_Handler ()
		{
			if (cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ == null)
				cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_);
			return cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;
		}

		/// <summary>
		/// Java-to-managed path for setExceptionParser; the parser arrives as a borrowed handle to
		/// a Java object implementing the interface.
		/// </summary>
		static void n_SetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exceptionParser)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// Because the Java type is an interface, GetObject returns an object that implements
			// the managed IExceptionParser over that Java reference.
			GoogleAnalyticsTracking.IExceptionParser exceptionParser = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.IExceptionParser> (native_exceptionParser, JniHandleOwnership.DoNotTransfer);
			__this.ExceptionParser = exceptionParser;
		}

		/// <summary>
		/// Property typed by the interface binding. Both accessors pass the parser by its Java
		/// handle rather than copying anything.
		/// </summary>
		public virtual unsafe GoogleAnalyticsTracking.IExceptionParser ExceptionParser {
			// The return type Lcom/google/analytics/tracking/android/ExceptionParser; is the Java
			// interface that IExceptionParser stands for.
			[global::Android.Runtime.RegisterAttribute ("getExceptionParser", "()Lcom/google/analytics/tracking/android/ExceptionParser;", "GetGetExceptionParserHandler")]
			get {
				if (id_getExceptionParser == IntPtr.Zero)
					id_getExceptionParser = JNIEnv.GetMethodID (class_ref, "getExceptionParser", "()Lcom/google/analytics/tracking/android/ExceptionParser;");
				// TransferLocalRef gives GetObject ownership of the local reference that Java
				// returned, so no DeleteLocalRef is needed in this getter.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.IExceptionParser> (JNIEnv.CallObjectMethod  (Handle, id_getExceptionParser), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.IExceptionParser> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getExceptionParser), JniHandleOwnership.TransferLocalRef);
			}
			// (Lcom/google/analytics/tracking/android/ExceptionParser;)V takes one parser object
			// and returns nothing.
			[global::Android.Runtime.RegisterAttribute ("setExceptionParser", "(Lcom/google/analytics/tracking/android/ExceptionParser;)V", "GetSetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_Handler")]
			set {
				if (id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ == IntPtr.Zero)
					id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ = JNIEnv.GetMethodID (class_ref, "setExceptionParser", "(Lcom/google/analytics/tracking/android/ExceptionParser;)V");
				// JValue is built straight from the IExceptionParser value, which supplies its own
				// Java handle, so no local reference is created here and nothing is deleted
				// afterwards.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_, new JValue (value));
			}
		}

		/// <summary>
		/// Callback delegate for overrides of isAnonymizeIpEnabled. Its Func returns bool, matching
		/// the Z return code.
		/// </summary>
		static Delegate cb_isAnonymizeIpEnabled;
		/// <summary>
		/// Method ID for isAnonymizeIpEnabled, looked up on the first read.
		/// </summary>
		static IntPtr id_isAnonymizeIpEnabled;

		/// <summary>
		/// Factory named in the getter's RegisterAttribute; it caches the delegate after the first
		/// call.
		/// </summary>
		private static Delegate GetIsAnonymizeIpEnabledHandler ()
		{
			if (cb_isAnonymizeIpEnabled == null)
				cb_isAnonymizeIpEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAnonymizeIpEnabled);
			return cb_isAnonymizeIpEnabled;
		}

		/// <summary>
		/// A managed override's bool result goes straight back to Java as a jboolean; primitives
		/// need no reference handling.
		/// </summary>
		static bool n_IsAnonymizeIpEnabled (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAnonymizeIpEnabled;
		}

		/// <summary>
		/// Read-only here. The matching write is the SetAnonymizeIp method further down, which
		/// calls setAnonymizeIp(Z)V on the Java object.
		/// </summary>
		public virtual unsafe bool IsAnonymizeIpEnabled {
			// ()Z means no parameters and a boolean result.
			[global::Android.Runtime.RegisterAttribute ("isAnonymizeIpEnabled", "()Z", "GetIsAnonymizeIpEnabledHandler")]
			get {
				if (id_isAnonymizeIpEnabled == IntPtr.Zero)
					id_isAnonymizeIpEnabled = JNIEnv.GetMethodID (class_ref, "isAnonymizeIpEnabled", "()Z");
				// Primitive results come back by value from CallBooleanMethod, so there is no
				// local reference to release.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isAnonymizeIpEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, id_isAnonymizeIpEnabled);
			}
		}

		/// <summary>
		/// Delegate and method ID for getSampleRate, whose Func returns double to match the D
		/// return code.
		/// </summary>
		static Delegate cb_getSampleRate;
		static IntPtr id_getSampleRate;

		/// <summary>
		/// Creates the getSampleRate callback on first use and returns the cached delegate
		/// afterwards.
		/// </summary>
		private static Delegate GetGetSampleRateHandler ()
		{
			if (cb_getSampleRate == null)
				cb_getSampleRate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetSampleRate);
			return cb_getSampleRate;
		}

		/// <summary>
		/// Returns the overridden getter's double to Java unchanged.
		/// </summary>
		static double n_GetSampleRate (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SampleRate;
		}

		/// <summary>
		/// The _D suffix records the single double parameter of setSampleRate, which keeps these
		/// fields apart from the getter's.
		/// </summary>
		static Delegate cb_setSampleRate_D;
		static IntPtr id_setSampleRate_D;

		/// <summary>
		/// Factory for the setSampleRate callback: an Action whose last parameter is a double.
		/// </summary>
		private static Delegate GetSetSampleRate_DHandler ()
		{
			if (cb_setSampleRate_D == null)
				cb_setSampleRate_D = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, double>) n_SetSampleRate_D);
			return cb_setSampleRate_D;
		}

		/// <summary>
		/// The double arrives unboxed from Java and is passed unchanged to the virtual setter.
		/// </summary>
		static void n_SetSampleRate_D (IntPtr jnienv, IntPtr native__this, double sampleRate)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SampleRate = sampleRate;
		}

		/// <summary>
		/// Maps to getSampleRate ()D and setSampleRate (D)V. The value is a double in both
		/// directions, and this class applies no range check before handing it to Java.
		/// </summary>
		public virtual unsafe double SampleRate {
			[global::Android.Runtime.RegisterAttribute ("getSampleRate", "()D", "GetGetSampleRateHandler")]
			get {
				if (id_getSampleRate == IntPtr.Zero)
					id_getSampleRate = JNIEnv.GetMethodID (class_ref, "getSampleRate", "()D");
				// CallDoubleMethod returns the jdouble directly, so nothing needs freeing.
				if (GetType () == ThresholdType)
					return JNIEnv.CallDoubleMethod (Handle, id_getSampleRate);
				else
					return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, id_getSampleRate);
			}
			// (D)V means one double argument and a void return.
			[global::Android.Runtime.RegisterAttribute ("setSampleRate", "(D)V", "GetSetSampleRate_DHandler")]
			set {
				if (id_setSampleRate_D == IntPtr.Zero)
					id_setSampleRate_D = JNIEnv.GetMethodID (class_ref, "setSampleRate", "(D)V");
				// new JValue(value) stores the double in the jvalue as a jdouble, matching the D
				// in the signature. A JValue of a different type would hand the Java method wrong
				// bits in that slot.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSampleRate_D, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setSampleRate_D, new JValue (value));
			}
		}

		/// <summary>
		/// Delegate and method ID for getTrackingId; the pair exists only for reading, since no
		/// setter fields are declared for it.
		/// </summary>
		static Delegate cb_getTrackingId;
		static IntPtr id_getTrackingId;

		/// <summary>
		/// Factory named by the TrackingId getter's RegisterAttribute.
		/// </summary>
		private static Delegate GetGetTrackingIdHandler ()
		{
			if (cb_getTrackingId == null)
				cb_getTrackingId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTrackingId);
			return cb_getTrackingId;
		}

		/// <summary>
		/// Supplies an override's tracking ID to Java as a new local string.
		/// </summary>
		static IntPtr n_GetTrackingId (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TrackingId);
		}

		/// <summary>
		/// Read-only: no setTrackingId is bound in this class, so this wrapper offers no direct way
		/// to change the value.
		/// </summary>
		public virtual unsafe string TrackingId {
			[global::Android.Runtime.RegisterAttribute ("getTrackingId", "()Ljava/lang/String;", "GetGetTrackingIdHandler")]
			get {
				if (id_getTrackingId == IntPtr.Zero)
					id_getTrackingId = JNIEnv.GetMethodID (class_ref, "getTrackingId", "()Ljava/lang/String;");
				// Java returns a local string reference; GetString with TransferLocalRef copies it
				// into a managed string and takes charge of releasing it.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTrackingId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getTrackingId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java getter is named isUseSecure while the managed property is UseSecure; the field
		/// names follow the Java names.
		/// </summary>
		static Delegate cb_isUseSecure;
		static IntPtr id_isUseSecure;

		/// <summary>
		/// Creates the isUseSecure callback, a Func returning bool, on first request.
		/// </summary>
		private static Delegate GetIsUseSecureHandler ()
		{
			if (cb_isUseSecure == null)
				cb_isUseSecure = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUseSecure);
			return cb_isUseSecure;
		}

		/// <summary>
		/// Returns an override's UseSecure value to Java as a boolean.
		/// </summary>
		static bool n_IsUseSecure (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UseSecure;
		}

		/// <summary>
		/// The _Z suffix marks the single boolean parameter of setUseSecure.
		/// </summary>
		static Delegate cb_setUseSecure_Z;
		static IntPtr id_setUseSecure_Z;

		/// <summary>
		/// Factory for the setUseSecure callback; the delegate's last parameter is the incoming
		/// bool.
		/// </summary>
		private static Delegate GetSetUseSecure_ZHandler ()
		{
			if (cb_setUseSecure_Z == null)
				cb_setUseSecure_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUseSecure_Z);
			return cb_setUseSecure_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the virtual setter so that a managed override observes the
		/// write.
		/// </summary>
		static void n_SetUseSecure_Z (IntPtr jnienv, IntPtr native__this, bool useSecure)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.UseSecure = useSecure;
		}

		/// <summary>
		/// The managed name UseSecure covers the Java pair isUseSecure ()Z and setUseSecure (Z)V.
		/// </summary>
		public virtual unsafe bool UseSecure {
			[global::Android.Runtime.RegisterAttribute ("isUseSecure", "()Z", "GetIsUseSecureHandler")]
			get {
				if (id_isUseSecure == IntPtr.Zero)
					id_isUseSecure = JNIEnv.GetMethodID (class_ref, "isUseSecure", "()Z");
				// Boolean getter dispatch; the result is a value, so nothing is released.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isUseSecure);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, id_isUseSecure);
			}
			// (Z)V: a single boolean argument and no result.
			[global::Android.Runtime.RegisterAttribute ("setUseSecure", "(Z)V", "GetSetUseSecure_ZHandler")]
			set {
				if (id_setUseSecure_Z == IntPtr.Zero)
					id_setUseSecure_Z = JNIEnv.GetMethodID (class_ref, "setUseSecure", "(Z)V");
				// new JValue(value) carries the flag as a jboolean, and no reference is created
				// for a primitive.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setUseSecure_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setUseSecure_Z, new JValue (value));
			}
		}

		/// <summary>
		/// Delegate and method ID for the argument-less close method.
		/// </summary>
		static Delegate cb_close;
		static IntPtr id_close;

		/// <summary>
		/// Builds an Action over env and this only, since close takes no parameters.
		/// </summary>
		private static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Forwards a Java close call to the virtual Close so a managed override runs.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}

		/// <summary>
		/// ()V: no arguments and no result.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// Resolves the close method ID on first use.
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// With no arguments there is nothing to allocate or free, so the call reduces to the
			// dispatch choice.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_close);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_close);
		}

		/// <summary>
		/// The suffix lists the four parameter types, three Strings and a Long, in JNI signature
		/// order.
		/// </summary>
		static Delegate cb_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		static IntPtr id_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;

		/// <summary>
		/// Factory for the constructEvent callback; the Func has six IntPtr inputs (env, this,
		/// three strings, the boxed Long) and returns the Map handle.
		/// </summary>
		private static Delegate GetConstructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler ()
		{
			if (cb_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == null)
				cb_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ConstructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_);
			return cb_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		}

		/// <summary>
		/// Java-to-managed path for constructEvent. value is a java.lang.Long object, so it arrives
		/// as a handle rather than as a primitive.
		/// </summary>
		static IntPtr n_ConstructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_category, IntPtr native_action, IntPtr native_label, IntPtr native_value)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// Each string handle is copied into a managed string while the Java caller keeps
			// ownership of the handle.
			string category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			string action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer);
			string label = JNIEnv.GetString (native_label, JniHandleOwnership.DoNotTransfer);
			// The boxed Long is wrapped, not unboxed, so the managed method receives a
			// Java.Lang.Long bound to the same Java object.
			global::Java.Lang.Long value = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_value, JniHandleOwnership.DoNotTransfer);
			// The override returns an IDictionary. ToLocalJniHandle turns it into a local
			// java.util.Map reference that Java receives as the method's result.
			IntPtr __ret = JavaDictionary<string, string>.ToLocalJniHandle (__this.ConstructEvent (category, action, label, value));
			return __ret;
		}

		/// <summary>
		/// The signature decodes as (String, String, String, Long) returning java.util.Map. The
		/// Long here is the boxed reference type, unlike the primitive J used by the timing
		/// methods.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("constructEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)Ljava/util/Map;", "GetConstructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> ConstructEvent (string category, string action, string label, global::Java.Lang.Long value)
		{
			// Method ID lookup happens before any local references are created.
			if (id_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == IntPtr.Zero)
				id_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "constructEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)Ljava/util/Map;");
			// Three local string references are created up front; all three stay alive until after
			// the Java call and are deleted afterwards.
			IntPtr native_category = JNIEnv.NewString (category);
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_label = JNIEnv.NewString (label);
			// Declared before the branch so that both dispatch paths assign it and the cleanup
			// below runs once.
			global::System.Collections.Generic.IDictionary<string, string> __ret;
			// value goes in as a JValue built from the Java.Lang.Long object, using that object's
			// existing handle, so unlike the strings it needs no local reference and no deletion.
			if (GetType () == ThresholdType)
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_category), new JValue (native_action), new JValue (native_label), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_constructEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_category), new JValue (native_action), new JValue (native_label), new JValue (value)), JniHandleOwnership.TransferLocalRef);
			// The argument references are released only after the call returns. The result's own
			// reference was handed to FromJniHandle with TransferLocalRef and is not touched here.
			JNIEnv.DeleteLocalRef (native_category);
			JNIEnv.DeleteLocalRef (native_action);
			JNIEnv.DeleteLocalRef (native_label);
			// The dictionary is a managed view of the Map returned by Java, not a copy made by
			// this method.
			return __ret;
		}

		/// <summary>
		/// The _Z suffix marks the boolean fatal flag that follows the String description.
		/// </summary>
		static Delegate cb_constructException_Ljava_lang_String_Z;
		static IntPtr id_constructException_Ljava_lang_String_Z;

		/// <summary>
		/// Factory for the constructException callback.
		/// </summary>
		private static Delegate GetConstructException_Ljava_lang_String_ZHandler ()
		{
			// Func<IntPtr, IntPtr, IntPtr, bool, IntPtr> holds env, this, description handle and
			// fatal flag, followed by the Map handle returned to Java.
			if (cb_constructException_Ljava_lang_String_Z == null)
				cb_constructException_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_ConstructException_Ljava_lang_String_Z);
			return cb_constructException_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path for constructException; only the description needs conversion,
		/// since fatal arrives as a plain bool.
		/// </summary>
		static IntPtr n_ConstructException_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_exceptionDescription, bool fatal)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string exceptionDescription = JNIEnv.GetString (native_exceptionDescription, JniHandleOwnership.DoNotTransfer);
			// Converts the override's dictionary into a local Map reference for Java.
			IntPtr __ret = JavaDictionary<string, string>.ToLocalJniHandle (__this.ConstructException (exceptionDescription, fatal));
			return __ret;
		}

		/// <summary>
		/// (Ljava/lang/String;Z)Ljava/util/Map; takes a description String and a boolean and
		/// returns a Map, which this wrapper exposes as IDictionary&lt;string, string&gt;.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("constructException", "(Ljava/lang/String;Z)Ljava/util/Map;", "GetConstructException_Ljava_lang_String_ZHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> ConstructException (string exceptionDescription, bool fatal)
		{
			// Lazy lookup of constructException's method ID.
			if (id_constructException_Ljava_lang_String_Z == IntPtr.Zero)
				id_constructException_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "constructException", "(Ljava/lang/String;Z)Ljava/util/Map;");
			// Only the description needs a local reference; the flag is a primitive.
			IntPtr native_exceptionDescription = JNIEnv.NewString (exceptionDescription);
			global::System.Collections.Generic.IDictionary<string, string> __ret;
			// fatal crosses as a primitive jboolean after the description's jobject.
			if (GetType () == ThresholdType)
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_constructException_Ljava_lang_String_Z, new JValue (native_exceptionDescription), new JValue (fatal)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_constructException_Ljava_lang_String_Z, new JValue (native_exceptionDescription), new JValue (fatal)), JniHandleOwnership.TransferLocalRef);
			// Releases the description only after the returned map has been wrapped.
			JNIEnv.DeleteLocalRef (native_exceptionDescription);
			return __ret;
		}

		/// <summary>
		/// Fields for constructRawException; the suffix lists String, Throwable and boolean in
		/// order.
		/// </summary>
		static Delegate cb_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z;
		static IntPtr id_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z;

		/// <summary>
		/// Factory for the constructRawException callback, a Func of env, this, two handles and a
		/// bool that returns a Map handle.
		/// </summary>
		private static Delegate GetConstructRawException_Ljava_lang_String_Ljava_lang_Throwable_ZHandler ()
		{
			if (cb_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z == null)
				cb_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_ConstructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z);
			return cb_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z;
		}

		/// <summary>
		/// Java-to-managed path for constructRawException.
		/// </summary>
		static IntPtr n_ConstructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_threadName, IntPtr native_exception, bool fatal)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string threadName = JNIEnv.GetString (native_threadName, JniHandleOwnership.DoNotTransfer);
			// The Throwable arrives as a handle and is wrapped as Java.Lang.Throwable, so the
			// managed override receives the Java exception object rather than a .NET exception.
			global::Java.Lang.Throwable exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_exception, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaDictionary<string, string>.ToLocalJniHandle (__this.ConstructRawException (threadName, exception, fatal));
			return __ret;
		}

		/// <summary>
		/// Takes a thread name, a java.lang.Throwable and a fatal flag. The exception parameter is
		/// typed Java.Lang.Throwable, so a .NET exception cannot be passed in directly.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("constructRawException", "(Ljava/lang/String;Ljava/lang/Throwable;Z)Ljava/util/Map;", "GetConstructRawException_Ljava_lang_String_Ljava_lang_Throwable_ZHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> ConstructRawException (string threadName, global::Java.Lang.Throwable exception, bool fatal)
		{
			// Resolves constructRawException's method ID on first use.
			if (id_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z == IntPtr.Zero)
				id_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z = JNIEnv.GetMethodID (class_ref, "constructRawException", "(Ljava/lang/String;Ljava/lang/Throwable;Z)Ljava/util/Map;");
			// Only the thread name needs conversion; exception is already a Java-backed object and
			// goes into JValue by its handle.
			IntPtr native_threadName = JNIEnv.NewString (threadName);
			global::System.Collections.Generic.IDictionary<string, string> __ret;
			// Argument order in the JValues follows the signature: the thread name string, then
			// the Throwable, then the boolean.
			if (GetType () == ThresholdType)
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z, new JValue (native_threadName), new JValue (exception), new JValue (fatal)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_constructRawException_Ljava_lang_String_Ljava_lang_Throwable_Z, new JValue (native_threadName), new JValue (exception), new JValue (fatal)), JniHandleOwnership.TransferLocalRef);
			// The thread name reference is the only one created here, so it is the only one
			// deleted.
			JNIEnv.DeleteLocalRef (native_threadName);
			return __ret;
		}

		/// <summary>
		/// Fields for constructSocial, whose three parameters are all Strings.
		/// </summary>
		static Delegate cb_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Factory for the constructSocial callback: five IntPtr inputs and an IntPtr Map result.
		/// </summary>
		private static Delegate GetConstructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ConstructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for constructSocial; network, action and target are each copied
		/// into managed strings.
		/// </summary>
		static IntPtr n_ConstructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_network, IntPtr native_action, IntPtr native_target)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string network = JNIEnv.GetString (native_network, JniHandleOwnership.DoNotTransfer);
			string action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer);
			string target = JNIEnv.GetString (native_target, JniHandleOwnership.DoNotTransfer);
			// The dictionary returned by the override goes back to Java as a local Map reference.
			IntPtr __ret = JavaDictionary<string, string>.ToLocalJniHandle (__this.ConstructSocial (network, action, target));
			return __ret;
		}

		/// <summary>
		/// (String, String, String) returning Map: network, action and target are each passed as
		/// Java strings.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("constructSocial", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "GetConstructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> ConstructSocial (string network, string action, string target)
		{
			// Lazy method ID lookup for constructSocial.
			if (id_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "constructSocial", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;");
			// Three allocations here are matched by three deletions after the call. Adding a
			// parameter means adding both its NewString and its DeleteLocalRef.
			IntPtr native_network = JNIEnv.NewString (network);
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_target = JNIEnv.NewString (target);
			global::System.Collections.Generic.IDictionary<string, string> __ret;
			// All three string references are passed in declaration order: network, action,
			// target.
			if (GetType () == ThresholdType)
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_network), new JValue (native_action), new JValue (native_target)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_constructSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_network), new JValue (native_action), new JValue (native_target)), JniHandleOwnership.TransferLocalRef);
			// Cleanup of the three argument strings once the map result is held.
			JNIEnv.DeleteLocalRef (native_network);
			JNIEnv.DeleteLocalRef (native_action);
			JNIEnv.DeleteLocalRef (native_target);
			return __ret;
		}

		/// <summary>
		/// The J between the String types in the suffix is the JNI code for a primitive long, here
		/// the interval in milliseconds.
		/// </summary>
		static Delegate cb_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;
		static IntPtr id_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Factory for the constructTiming callback.
		/// </summary>
		private static Delegate GetConstructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_Handler ()
		{
			// The Func has a plain long in its fourth position, after env and this, so
			// intervalMillis crosses without boxing while the three strings are handles.
			if (cb_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ == null)
				cb_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, IntPtr, IntPtr, IntPtr>) n_ConstructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_);
			return cb_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for constructTiming; the long is used as received, and the three
		/// string handles are copied.
		/// </summary>
		static IntPtr n_ConstructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_category, long intervalMillis, IntPtr native_name, IntPtr native_label)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string label = JNIEnv.GetString (native_label, JniHandleOwnership.DoNotTransfer);
			// Returns the override's dictionary to Java as a local Map reference.
			IntPtr __ret = JavaDictionary<string, string>.ToLocalJniHandle (__this.ConstructTiming (category, intervalMillis, name, label));
			return __ret;
		}

		/// <summary>
		/// Decoding (Ljava/lang/String;JLjava/lang/String;Ljava/lang/String;)Ljava/util/Map; gives
		/// String category, long intervalMillis, String name and String label, returning Map. The
		/// JValue order below must match this order exactly, because JNI matches arguments by
		/// position.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("constructTiming", "(Ljava/lang/String;JLjava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "GetConstructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> ConstructTiming (string category, long intervalMillis, string name, string label)
		{
			// Lazy lookup of constructTiming's method ID.
			if (id_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "constructTiming", "(Ljava/lang/String;JLjava/lang/String;Ljava/lang/String;)Ljava/util/Map;");
			// Only the three strings get local references; intervalMillis is wrapped directly in a
			// JValue as a jlong.
			IntPtr native_category = JNIEnv.NewString (category);
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_label = JNIEnv.NewString (label);
			global::System.Collections.Generic.IDictionary<string, string> __ret;
			// For example, intervalMillis = 1500 goes across as the jlong 1500 in the second
			// argument slot, between category and name.
			if (GetType () == ThresholdType)
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_, new JValue (native_category), new JValue (intervalMillis), new JValue (native_name), new JValue (native_label)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_constructTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_, new JValue (native_category), new JValue (intervalMillis), new JValue (native_name), new JValue (native_label)), JniHandleOwnership.TransferLocalRef);
			// Releases category, name and label after the call; intervalMillis has nothing to
			// free.
			JNIEnv.DeleteLocalRef (native_category);
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_label);
			return __ret;
		}

		/// <summary>
		/// Fields for constructTransaction, which takes one Transaction object.
		/// </summary>
		static Delegate cb_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_;
		static IntPtr id_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_;

		/// <summary>
		/// Factory for the constructTransaction callback, a Func of env, this and transaction
		/// handle that returns a Map handle.
		/// </summary>
		private static Delegate GetConstructTransaction_Lcom_google_analytics_tracking_android_Transaction_Handler ()
		{
			if (cb_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_ == null)
				cb_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ConstructTransaction_Lcom_google_analytics_tracking_android_Transaction_);
			return cb_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_;
		}

		/// <summary>
		/// Java-to-managed path for constructTransaction.
		/// </summary>
		static IntPtr n_ConstructTransaction_Lcom_google_analytics_tracking_android_Transaction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_trans)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming handle as the managed Transaction binding type, so the override
			// receives a typed object.
			global::GoogleAnalyticsTracking.Transaction trans = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Transaction> (native_trans, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaDictionary<string, string>.ToLocalJniHandle (__this.ConstructTransaction (trans));
			return __ret;
		}

		/// <summary>
		/// (Lcom/google/analytics/tracking/android/Transaction;)Ljava/util/Map; takes one
		/// Transaction and returns a Map.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("constructTransaction", "(Lcom/google/analytics/tracking/android/Transaction;)Ljava/util/Map;", "GetConstructTransaction_Lcom_google_analytics_tracking_android_Transaction_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> ConstructTransaction (GoogleAnalyticsTracking.Transaction trans)
		{
			// Resolves the method ID on the first call.
			if (id_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_ == IntPtr.Zero)
				id_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_ = JNIEnv.GetMethodID (class_ref, "constructTransaction", "(Lcom/google/analytics/tracking/android/Transaction;)Ljava/util/Map;");
			global::System.Collections.Generic.IDictionary<string, string> __ret;
			// trans is a Java-backed object, so its own handle goes into the JValue and no local
			// reference is left to release afterwards.
			if (GetType () == ThresholdType)
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_, new JValue (trans)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_constructTransaction_Lcom_google_analytics_tracking_android_Transaction_, new JValue (trans)), JniHandleOwnership.TransferLocalRef);
			// No cleanup precedes the return, because no argument references were created.
			return __ret;
		}

		/// <summary>
		/// Fields for Tracker's get(String). SimpleModel declares fields with the same names, but
		/// as a nested class it keeps its own separate copies.
		/// </summary>
		static Delegate cb_get_Ljava_lang_String_;
		static IntPtr id_get_Ljava_lang_String_;

		/// <summary>
		/// Factory for the get callback, a Func of env, this and key that returns a string handle.
		/// </summary>
		private static Delegate GetGet_Ljava_lang_String_Handler ()
		{
			if (cb_get_Ljava_lang_String_ == null)
				cb_get_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Ljava_lang_String_);
			return cb_get_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for get(String).
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			// The override's result becomes a new local Java string, which is get's return value
			// on the Java side.
			IntPtr __ret = JNIEnv.NewString (__this.Get (key));
			return __ret;
		}

		/// <summary>
		/// (Ljava/lang/String;)Ljava/lang/String; takes a String key and returns a String.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("get", "(Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_String_Handler")]
		public virtual unsafe string Get (string key)
		{
			// Lazy lookup of get's method ID.
			if (id_get_Ljava_lang_String_ == IntPtr.Zero)
				id_get_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/String;)Ljava/lang/String;");
			// The key's local reference lives until after the call below.
			IntPtr native_key = JNIEnv.NewString (key);
			string __ret;
			// The result reference is consumed by GetString with TransferLocalRef, while the key
			// reference stays owned here and is deleted below.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_String_, new JValue (native_key)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_get_Ljava_lang_String_, new JValue (native_key)), JniHandleOwnership.TransferLocalRef);
			// Releases the key after its value has been read.
			JNIEnv.DeleteLocalRef (native_key);
			return __ret;
		}

		/// <summary>
		/// Fields for send(String, Map).
		/// </summary>
		static Delegate cb_send_Ljava_lang_String_Ljava_util_Map_;
		static IntPtr id_send_Ljava_lang_String_Ljava_util_Map_;

		/// <summary>
		/// Factory for the send callback, an Action over env, this, the hit type handle and the map
		/// handle.
		/// </summary>
		private static Delegate GetSend_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_send_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_send_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Send_Ljava_lang_String_Ljava_util_Map_);
			return cb_send_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path for send(String, Map).
		/// </summary>
		static void n_Send_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hitType, IntPtr native__params)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string hitType = JNIEnv.GetString (native_hitType, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle with DoNotTransfer wraps the Java map that the caller passed, leaving
			// that reference with the caller.
			global::System.Collections.Generic.IDictionary<string, string> _params = JavaDictionary<string, string>.FromJniHandle (native__params, JniHandleOwnership.DoNotTransfer);
			__this.Send (hitType, _params);
		}

		/// <summary>
		/// (Ljava/lang/String;Ljava/util/Map;)V takes a hit type String and a parameter map and
		/// returns nothing.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("send", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSend_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe void Send (string hitType, global::System.Collections.Generic.IDictionary<string, string> @params)
		{
			// Resolves send's method ID on first use.
			if (id_send_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_send_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "send", "(Ljava/lang/String;Ljava/util/Map;)V");
			// The hit type becomes a local Java string for the duration of the call.
			IntPtr native_hitType = JNIEnv.NewString (hitType);
			IntPtr native_params = JavaDictionary<string, string>.ToLocalJniHandle (@params);
			// ToInteroperableCollection yields a Java-backed map object for @params, and that
			// object's handle is what the Java send method receives as its Map argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_send_Ljava_lang_String_Ljava_util_Map_, new JValue (native_hitType), new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (@params)));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_send_Ljava_lang_String_Ljava_util_Map_, new JValue (native_hitType), new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (@params)));
			// Releases the hit type string once send has returned.
			JNIEnv.DeleteLocalRef (native_hitType);
			JNIEnv.DeleteLocalRef (native_params);
		}

		/// <summary>
		/// Fields for sendEvent, whose parameters match constructEvent: three Strings and a boxed
		/// Long.
		/// </summary>
		static Delegate cb_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		static IntPtr id_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;

		/// <summary>
		/// Factory for the sendEvent callback; the Action takes six IntPtr values and returns
		/// nothing.
		/// </summary>
		private static Delegate GetSendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler ()
		{
			if (cb_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == null)
				cb_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_);
			return cb_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		}

		/// <summary>
		/// Java-to-managed path for sendEvent. The three strings are copied, and the Long stays a
		/// wrapped Java object.
		/// </summary>
		static void n_SendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_category, IntPtr native_action, IntPtr native_label, IntPtr native_value)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			string action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer);
			string label = JNIEnv.GetString (native_label, JniHandleOwnership.DoNotTransfer);
			// The Long is wrapped as Java.Lang.Long rather than converted to a C# long.
			global::Java.Lang.Long value = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.SendEvent (category, action, label, value);
		}

		/// <summary>
		/// Same four-argument shape as constructEvent but with a void result. The Long is boxed, so
		/// a Java.Lang.Long instance is required rather than a C# long.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V", "GetSendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler")]
		public virtual unsafe void SendEvent (string category, string action, string label, global::Java.Lang.Long value)
		{
			// Lazy lookup of sendEvent's method ID.
			if (id_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == IntPtr.Zero)
				id_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "sendEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V");
			// Creates the three string arguments that must outlive the call.
			IntPtr native_category = JNIEnv.NewString (category);
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_label = JNIEnv.NewString (label);
			// The boxed Long is passed by its own handle after the three strings.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_category), new JValue (native_action), new JValue (native_label), new JValue (value));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_category), new JValue (native_action), new JValue (native_label), new JValue (value));
			// Deletes the category, action and label references after sendEvent returns.
			JNIEnv.DeleteLocalRef (native_category);
			JNIEnv.DeleteLocalRef (native_action);
			JNIEnv.DeleteLocalRef (native_label);
		}

		/// <summary>
		/// First of two sendException overloads. The suffix keeps its fields apart from those of
		/// the Throwable overload below.
		/// </summary>
		static Delegate cb_sendException_Ljava_lang_String_Z;
		static IntPtr id_sendException_Ljava_lang_String_Z;

		/// <summary>
		/// Factory for the two-argument sendException callback.
		/// </summary>
		private static Delegate GetSendException_Ljava_lang_String_ZHandler ()
		{
			if (cb_sendException_Ljava_lang_String_Z == null)
				cb_sendException_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_SendException_Ljava_lang_String_Z);
			return cb_sendException_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path for sendException(String, boolean); it calls the matching managed
		/// overload.
		/// </summary>
		static void n_SendException_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_description, bool fatal)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string description = JNIEnv.GetString (native_description, JniHandleOwnership.DoNotTransfer);
			// Overload resolution in C# picks the (string, bool) overload here, so the Throwable
			// overload's override is not involved.
			__this.SendException (description, fatal);
		}

		/// <summary>
		/// Overload taking only a description and a fatal flag. GetMethodID needs the full
		/// signature to tell it apart from the other sendException.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendException", "(Ljava/lang/String;Z)V", "GetSendException_Ljava_lang_String_ZHandler")]
		public virtual unsafe void SendException (string description, bool fatal)
		{
			// The method ID is resolved with the two-argument signature only.
			if (id_sendException_Ljava_lang_String_Z == IntPtr.Zero)
				id_sendException_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "sendException", "(Ljava/lang/String;Z)V");
			// The description becomes a local Java string.
			IntPtr native_description = JNIEnv.NewString (description);
			// The description travels as a jobject and fatal as a jboolean.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendException_Ljava_lang_String_Z, new JValue (native_description), new JValue (fatal));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendException_Ljava_lang_String_Z, new JValue (native_description), new JValue (fatal));
			// Frees the description after the call.
			JNIEnv.DeleteLocalRef (native_description);
		}

		/// <summary>
		/// Fields for the three-argument sendException overload.
		/// </summary>
		static Delegate cb_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z;
		static IntPtr id_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z;

		/// <summary>
		/// Factory for the Throwable overload's callback, an Action of env, this, two handles and a
		/// bool.
		/// </summary>
		private static Delegate GetSendException_Ljava_lang_String_Ljava_lang_Throwable_ZHandler ()
		{
			if (cb_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z == null)
				cb_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SendException_Ljava_lang_String_Ljava_lang_Throwable_Z);
			return cb_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z;
		}

		/// <summary>
		/// Java-to-managed path for sendException(String, Throwable, boolean).
		/// </summary>
		static void n_SendException_Ljava_lang_String_Ljava_lang_Throwable_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_description, IntPtr native_exception, bool fatal)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string description = JNIEnv.GetString (native_description, JniHandleOwnership.DoNotTransfer);
			// The exception handle is wrapped as Java.Lang.Throwable for the managed override.
			global::Java.Lang.Throwable exception = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_exception, JniHandleOwnership.DoNotTransfer);
			__this.SendException (description, exception, fatal);
		}

		/// <summary>
		/// (Ljava/lang/String;Ljava/lang/Throwable;Z)V: description, Java exception and fatal flag,
		/// with no result.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendException", "(Ljava/lang/String;Ljava/lang/Throwable;Z)V", "GetSendException_Ljava_lang_String_Ljava_lang_Throwable_ZHandler")]
		public virtual unsafe void SendException (string description, global::Java.Lang.Throwable exception, bool fatal)
		{
			// A separate ID from the two-argument overload, because the signatures differ.
			if (id_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z == IntPtr.Zero)
				id_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z = JNIEnv.GetMethodID (class_ref, "sendException", "(Ljava/lang/String;Ljava/lang/Throwable;Z)V");
			// Only the description needs a local reference; the Throwable already has a handle.
			IntPtr native_description = JNIEnv.NewString (description);
			// Arguments go in signature order: description, exception and fatal.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z, new JValue (native_description), new JValue (exception), new JValue (fatal));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendException_Ljava_lang_String_Ljava_lang_Throwable_Z, new JValue (native_description), new JValue (exception), new JValue (fatal));
			// Releases the description string after the call.
			JNIEnv.DeleteLocalRef (native_description);
		}

		/// <summary>
		/// Fields for sendSocial, with three String parameters.
		/// </summary>
		static Delegate cb_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Factory for the sendSocial callback.
		/// </summary>
		private static Delegate GetSendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for sendSocial; it copies network, action and target and calls the
		/// virtual method.
		/// </summary>
		static void n_SendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_network, IntPtr native_action, IntPtr native_target)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string network = JNIEnv.GetString (native_network, JniHandleOwnership.DoNotTransfer);
			string action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer);
			string target = JNIEnv.GetString (native_target, JniHandleOwnership.DoNotTransfer);
			__this.SendSocial (network, action, target);
		}

		/// <summary>
		/// (String, String, String)V mirrors constructSocial but sends instead of returning a map.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendSocial", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SendSocial (string network, string action, string target)
		{
			// Lazy lookup of sendSocial's method ID.
			if (id_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendSocial", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			// Three local references are created here and released after the call.
			IntPtr native_network = JNIEnv.NewString (network);
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_target = JNIEnv.NewString (target);
			// Network, action and target are passed in that order as jobjects.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_network), new JValue (native_action), new JValue (native_target));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_network), new JValue (native_action), new JValue (native_target));
			// Cleanup of the three argument strings.
			JNIEnv.DeleteLocalRef (native_network);
			JNIEnv.DeleteLocalRef (native_action);
			JNIEnv.DeleteLocalRef (native_target);
		}

		/// <summary>
		/// Fields for sendTiming; the J in the suffix is the primitive long interval.
		/// </summary>
		static Delegate cb_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;
		static IntPtr id_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Factory for the sendTiming callback; its Action has a long in the fourth position.
		/// </summary>
		private static Delegate GetSendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ == null)
				cb_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr, IntPtr>) n_SendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_);
			return cb_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for sendTiming. intervalMillis is used as received, and the three
		/// strings are copied.
		/// </summary>
		static void n_SendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_category, long intervalMillis, IntPtr native_name, IntPtr native_label)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string label = JNIEnv.GetString (native_label, JniHandleOwnership.DoNotTransfer);
			__this.SendTiming (category, intervalMillis, name, label);
		}

		/// <summary>
		/// Same parameter order as constructTiming (String, long, String, String) but with a void
		/// result.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendTiming", "(Ljava/lang/String;JLjava/lang/String;Ljava/lang/String;)V", "GetSendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SendTiming (string category, long intervalMillis, string name, string label)
		{
			// Resolves sendTiming's method ID on first use.
			if (id_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendTiming", "(Ljava/lang/String;JLjava/lang/String;Ljava/lang/String;)V");
			// Strings only; the interval is a primitive and needs no reference.
			IntPtr native_category = JNIEnv.NewString (category);
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_label = JNIEnv.NewString (label);
			// intervalMillis sits in the second JValue, between category and name, as the
			// signature requires.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_, new JValue (native_category), new JValue (intervalMillis), new JValue (native_name), new JValue (native_label));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_, new JValue (native_category), new JValue (intervalMillis), new JValue (native_name), new JValue (native_label));
			// Deletes category, name and label once sendTiming has returned.
			JNIEnv.DeleteLocalRef (native_category);
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_label);
		}

		/// <summary>
		/// Fields for sendTransaction, which takes a single Transaction object.
		/// </summary>
		static Delegate cb_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_;
		static IntPtr id_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_;

		/// <summary>
		/// Factory for the sendTransaction callback.
		/// </summary>
		private static Delegate GetSendTransaction_Lcom_google_analytics_tracking_android_Transaction_Handler ()
		{
			if (cb_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_ == null)
				cb_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendTransaction_Lcom_google_analytics_tracking_android_Transaction_);
			return cb_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_;
		}

		/// <summary>
		/// Java-to-managed path for sendTransaction.
		/// </summary>
		static void n_SendTransaction_Lcom_google_analytics_tracking_android_Transaction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_transaction)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the transaction handle as the managed Transaction type.
			global::GoogleAnalyticsTracking.Transaction transaction = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Transaction> (native_transaction, JniHandleOwnership.DoNotTransfer);
			__this.SendTransaction (transaction);
		}

		/// <summary>
		/// (Lcom/google/analytics/tracking/android/Transaction;)V: one Transaction and no result.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendTransaction", "(Lcom/google/analytics/tracking/android/Transaction;)V", "GetSendTransaction_Lcom_google_analytics_tracking_android_Transaction_Handler")]
		public virtual unsafe void SendTransaction (GoogleAnalyticsTracking.Transaction transaction)
		{
			// Lazy lookup of sendTransaction's method ID.
			if (id_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_ == IntPtr.Zero)
				id_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_ = JNIEnv.GetMethodID (class_ref, "sendTransaction", "(Lcom/google/analytics/tracking/android/Transaction;)V");
			// The transaction is passed by its existing Java handle, so there is nothing to clean
			// up afterwards.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_, new JValue (transaction));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendTransaction_Lcom_google_analytics_tracking_android_Transaction_, new JValue (transaction));
		}

		/// <summary>
		/// Fields for the argument-less sendView overload; the String overload below has its own
		/// suffixed fields.
		/// </summary>
		static Delegate cb_sendView;
		static IntPtr id_sendView;

		/// <summary>
		/// Factory for the no-argument sendView callback.
		/// </summary>
		private static Delegate GetSendViewHandler ()
		{
			if (cb_sendView == null)
				cb_sendView = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SendView);
			return cb_sendView;
		}

		/// <summary>
		/// Forwards a Java sendView() call to the virtual managed overload with no arguments.
		/// </summary>
		static void n_SendView (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SendView ();
		}

		/// <summary>
		/// ()V picks the overload without a screen name.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendView", "()V", "GetSendViewHandler")]
		public virtual unsafe void SendView ()
		{
			// Resolved separately from the String overload's ID.
			if (id_sendView == IntPtr.Zero)
				id_sendView = JNIEnv.GetMethodID (class_ref, "sendView", "()V");
			// No arguments, so only the dispatch choice remains.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendView);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendView);
		}

		/// <summary>
		/// Fields for sendView(String).
		/// </summary>
		static Delegate cb_sendView_Ljava_lang_String_;
		static IntPtr id_sendView_Ljava_lang_String_;

		/// <summary>
		/// Factory for the sendView(String) callback.
		/// </summary>
		private static Delegate GetSendView_Ljava_lang_String_Handler ()
		{
			if (cb_sendView_Ljava_lang_String_ == null)
				cb_sendView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SendView_Ljava_lang_String_);
			return cb_sendView_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for sendView(String); it copies the screen name and calls the
		/// one-argument overload.
		/// </summary>
		static void n_SendView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appScreen)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string appScreen = JNIEnv.GetString (native_appScreen, JniHandleOwnership.DoNotTransfer);
			__this.SendView (appScreen);
		}

		/// <summary>
		/// (Ljava/lang/String;)V picks the overload that takes a screen name.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sendView", "(Ljava/lang/String;)V", "GetSendView_Ljava_lang_String_Handler")]
		public virtual unsafe void SendView (string appScreen)
		{
			// Lazy lookup of the one-argument sendView's method ID.
			if (id_sendView_Ljava_lang_String_ == IntPtr.Zero)
				id_sendView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendView", "(Ljava/lang/String;)V");
			// The screen name becomes a local Java string for the call.
			IntPtr native_appScreen = JNIEnv.NewString (appScreen);
			// The single string argument is passed as a jobject.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_sendView_Ljava_lang_String_, new JValue (native_appScreen));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_sendView_Ljava_lang_String_, new JValue (native_appScreen));
			// Releases the screen name after the call.
			JNIEnv.DeleteLocalRef (native_appScreen);
		}

		/// <summary>
		/// Fields for Tracker's set(String, String).
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_set_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Factory for the set callback: an Action over env, this, key and value.
		/// </summary>
		private static Delegate GetSet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_set_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_set_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Ljava_lang_String_);
			return cb_set_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for set; key and value are both copied from borrowed handles.
		/// </summary>
		static void n_Set_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Set (key, value);
		}

		/// <summary>
		/// (Ljava/lang/String;Ljava/lang/String;)V takes a key and a value and returns nothing.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("set", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSet_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Set (string key, string value)
		{
			// Resolves set's method ID on first use.
			if (id_set_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_set_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Key first, then value; both references are held until after the call.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			// Key and value are passed in that order; swapping the JValues would swap them on the
			// Java side.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_set_Ljava_lang_String_Ljava_lang_String_, new JValue (native_key), new JValue (native_value));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_set_Ljava_lang_String_Ljava_lang_String_, new JValue (native_key), new JValue (native_value));
			// Deletes both references after set returns.
			JNIEnv.DeleteLocalRef (native_key);
			JNIEnv.DeleteLocalRef (native_value);
		}

		/// <summary>
		/// Fields for setAnonymizeIp; the _Z suffix is its boolean parameter.
		/// </summary>
		static Delegate cb_setAnonymizeIp_Z;
		static IntPtr id_setAnonymizeIp_Z;

		/// <summary>
		/// Factory for the setAnonymizeIp callback.
		/// </summary>
		private static Delegate GetSetAnonymizeIp_ZHandler ()
		{
			if (cb_setAnonymizeIp_Z == null)
				cb_setAnonymizeIp_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAnonymizeIp_Z);
			return cb_setAnonymizeIp_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the virtual SetAnonymizeIp.
		/// </summary>
		static void n_SetAnonymizeIp_Z (IntPtr jnienv, IntPtr native__this, bool anonymizeIp)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAnonymizeIp (anonymizeIp);
		}

		/// <summary>
		/// A method rather than a property setter, so IsAnonymizeIpEnabled above stays read-only
		/// while this writes the value.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setAnonymizeIp", "(Z)V", "GetSetAnonymizeIp_ZHandler")]
		public virtual unsafe void SetAnonymizeIp (bool anonymizeIp)
		{
			// Lazy lookup of setAnonymizeIp's method ID.
			if (id_setAnonymizeIp_Z == IntPtr.Zero)
				id_setAnonymizeIp_Z = JNIEnv.GetMethodID (class_ref, "setAnonymizeIp", "(Z)V");
			// The flag goes across as a jboolean; nothing is allocated.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setAnonymizeIp_Z, new JValue (anonymizeIp));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAnonymizeIp_Z, new JValue (anonymizeIp));
		}

		/// <summary>
		/// Fields for setAppName.
		/// </summary>
		static Delegate cb_setAppName_Ljava_lang_String_;
		static IntPtr id_setAppName_Ljava_lang_String_;

		/// <summary>
		/// Factory for the setAppName callback.
		/// </summary>
		private static Delegate GetSetAppName_Ljava_lang_String_Handler ()
		{
			if (cb_setAppName_Ljava_lang_String_ == null)
				cb_setAppName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAppName_Ljava_lang_String_);
			return cb_setAppName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setAppName.
		/// </summary>
		static void n_SetAppName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appName)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string appName = JNIEnv.GetString (native_appName, JniHandleOwnership.DoNotTransfer);
			__this.SetAppName (appName);
		}

		/// <summary>
		/// (Ljava/lang/String;)V: one String argument.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setAppName", "(Ljava/lang/String;)V", "GetSetAppName_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAppName (string appName)
		{
			// Resolves setAppName's method ID on first use.
			if (id_setAppName_Ljava_lang_String_ == IntPtr.Zero)
				id_setAppName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAppName", "(Ljava/lang/String;)V");
			// The app name becomes a local Java string until the call returns.
			IntPtr native_appName = JNIEnv.NewString (appName);
			// Dispatch with the single string argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setAppName_Ljava_lang_String_, new JValue (native_appName));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAppName_Ljava_lang_String_, new JValue (native_appName));
			// Releases the app name reference.
			JNIEnv.DeleteLocalRef (native_appName);
		}

		/// <summary>
		/// Fields for setAppScreen.
		/// </summary>
		static Delegate cb_setAppScreen_Ljava_lang_String_;
		static IntPtr id_setAppScreen_Ljava_lang_String_;

		/// <summary>
		/// Factory for the setAppScreen callback.
		/// </summary>
		private static Delegate GetSetAppScreen_Ljava_lang_String_Handler ()
		{
			if (cb_setAppScreen_Ljava_lang_String_ == null)
				cb_setAppScreen_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAppScreen_Ljava_lang_String_);
			return cb_setAppScreen_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setAppScreen.
		/// </summary>
		static void n_SetAppScreen_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appScreen)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string appScreen = JNIEnv.GetString (native_appScreen, JniHandleOwnership.DoNotTransfer);
			__this.SetAppScreen (appScreen);
		}

		/// <summary>
		/// Binds setAppScreen, which takes one String and returns nothing.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setAppScreen", "(Ljava/lang/String;)V", "GetSetAppScreen_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAppScreen (string appScreen)
		{
			// Lazy lookup of setAppScreen's method ID.
			if (id_setAppScreen_Ljava_lang_String_ == IntPtr.Zero)
				id_setAppScreen_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAppScreen", "(Ljava/lang/String;)V");
			// Local reference for the screen name, freed below.
			IntPtr native_appScreen = JNIEnv.NewString (appScreen);
			// The screen name is the only argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setAppScreen_Ljava_lang_String_, new JValue (native_appScreen));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAppScreen_Ljava_lang_String_, new JValue (native_appScreen));
			// Frees the screen name after the call.
			JNIEnv.DeleteLocalRef (native_appScreen);
		}

		/// <summary>
		/// Fields for setAppVersion.
		/// </summary>
		static Delegate cb_setAppVersion_Ljava_lang_String_;
		static IntPtr id_setAppVersion_Ljava_lang_String_;

		/// <summary>
		/// Factory for the setAppVersion callback.
		/// </summary>
		private static Delegate GetSetAppVersion_Ljava_lang_String_Handler ()
		{
			if (cb_setAppVersion_Ljava_lang_String_ == null)
				cb_setAppVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAppVersion_Ljava_lang_String_);
			return cb_setAppVersion_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setAppVersion.
		/// </summary>
		static void n_SetAppVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appVersion)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string appVersion = JNIEnv.GetString (native_appVersion, JniHandleOwnership.DoNotTransfer);
			__this.SetAppVersion (appVersion);
		}

		/// <summary>
		/// Binds setAppVersion with a single String argument.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setAppVersion", "(Ljava/lang/String;)V", "GetSetAppVersion_Ljava_lang_String_Handler")]
		public virtual unsafe void SetAppVersion (string appVersion)
		{
			// Resolves setAppVersion's method ID on first use.
			if (id_setAppVersion_Ljava_lang_String_ == IntPtr.Zero)
				id_setAppVersion_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAppVersion", "(Ljava/lang/String;)V");
			// Local Java string for the version text.
			IntPtr native_appVersion = JNIEnv.NewString (appVersion);
			// The version string is passed as a jobject.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setAppVersion_Ljava_lang_String_, new JValue (native_appVersion));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAppVersion_Ljava_lang_String_, new JValue (native_appVersion));
			// Releases the version string.
			JNIEnv.DeleteLocalRef (native_appVersion);
		}

		/// <summary>
		/// Fields for setCampaign.
		/// </summary>
		static Delegate cb_setCampaign_Ljava_lang_String_;
		static IntPtr id_setCampaign_Ljava_lang_String_;

		/// <summary>
		/// Factory for the setCampaign callback.
		/// </summary>
		private static Delegate GetSetCampaign_Ljava_lang_String_Handler ()
		{
			if (cb_setCampaign_Ljava_lang_String_ == null)
				cb_setCampaign_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCampaign_Ljava_lang_String_);
			return cb_setCampaign_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setCampaign.
		/// </summary>
		static void n_SetCampaign_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_campaign)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string campaign = JNIEnv.GetString (native_campaign, JniHandleOwnership.DoNotTransfer);
			__this.SetCampaign (campaign);
		}

		/// <summary>
		/// Binds setCampaign, taking one String.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setCampaign", "(Ljava/lang/String;)V", "GetSetCampaign_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCampaign (string campaign)
		{
			// Lazy lookup of setCampaign's method ID.
			if (id_setCampaign_Ljava_lang_String_ == IntPtr.Zero)
				id_setCampaign_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCampaign", "(Ljava/lang/String;)V");
			// Local Java string for the campaign text.
			IntPtr native_campaign = JNIEnv.NewString (campaign);
			// Single-argument dispatch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCampaign_Ljava_lang_String_, new JValue (native_campaign));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setCampaign_Ljava_lang_String_, new JValue (native_campaign));
			// Frees the campaign string.
			JNIEnv.DeleteLocalRef (native_campaign);
		}

		static Delegate cb_setCustomDimension_ILjava_lang_String_;
		static IntPtr id_setCustomDimension_ILjava_lang_String_;

		/// <summary>
		/// Factory for the setCustomDimension callback; its Action carries a plain int between this
		/// and the string handle.
		/// </summary>
		private static Delegate GetSetCustomDimension_ILjava_lang_String_Handler ()
		{
			if (cb_setCustomDimension_ILjava_lang_String_ == null)
				cb_setCustomDimension_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_SetCustomDimension_ILjava_lang_String_);
			return cb_setCustomDimension_ILjava_lang_String_;
		}

		/// <summary>
		/// The index arrives as a plain int; only the value string needs copying.
		/// </summary>
		static void n_SetCustomDimension_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomDimension (index, value);
		}

		/// <summary>
		/// (ILjava/lang/String;)V takes an int index and a String value. This side performs no
		/// range check on the index.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setCustomDimension", "(ILjava/lang/String;)V", "GetSetCustomDimension_ILjava_lang_String_Handler")]
		public virtual unsafe void SetCustomDimension (int index, string value)
		{
			// Resolves setCustomDimension's method ID on first use.
			if (id_setCustomDimension_ILjava_lang_String_ == IntPtr.Zero)
				id_setCustomDimension_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCustomDimension", "(ILjava/lang/String;)V");
			// Only the value needs a local reference; the index is a jint.
			IntPtr native_value = JNIEnv.NewString (value);
			// For example, index 3 with value "x" goes over as the jint 3 followed by a reference
			// to the Java string "x".
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCustomDimension_ILjava_lang_String_, new JValue (index), new JValue (native_value));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setCustomDimension_ILjava_lang_String_, new JValue (index), new JValue (native_value));
			// Releases the value string after the call.
			JNIEnv.DeleteLocalRef (native_value);
		}

		/// <summary>
		/// Fields for setCustomDimensionsAndMetrics, which takes two Maps.
		/// </summary>
		static Delegate cb_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_;
		static IntPtr id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_;

		/// <summary>
		/// Factory for the setCustomDimensionsAndMetrics callback, an Action over env, this and two
		/// map handles.
		/// </summary>
		private static Delegate GetSetCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_Handler ()
		{
			if (cb_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_ == null)
				cb_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_);
			return cb_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path: both incoming Map handles are wrapped as typed dictionaries over
		/// the caller's Java maps and then passed to the virtual method.
		/// </summary>
		static void n_SetCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dimensions, IntPtr native_metrics)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> dimensions = JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_dimensions, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Java.Lang.Long> metrics = JavaDictionary<global::Java.Lang.Integer, global::Java.Lang.Long>.FromJniHandle (native_metrics, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomDimensionsAndMetrics (dimensions, metrics);
		}

		/// <summary>
		/// dimensions maps Integer to String and metrics maps Integer to Long. The keys are boxed
		/// java.lang.Integer objects, so an int key has to be a Java.Lang.Integer here.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setCustomDimensionsAndMetrics", "(Ljava/util/Map;Ljava/util/Map;)V", "GetSetCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_Handler")]
		public virtual unsafe void SetCustomDimensionsAndMetrics (global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> dimensions, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, global::Java.Lang.Long> metrics)
		{
			// Lazy lookup of the two-map method's ID.
			if (id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_ == IntPtr.Zero)
				id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setCustomDimensionsAndMetrics", "(Ljava/util/Map;Ljava/util/Map;)V");
			IntPtr native_dimensions = JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (dimensions);
			IntPtr native_metrics = JavaDictionary<global::Java.Lang.Integer, global::Java.Lang.Long>.ToLocalJniHandle (metrics);
			// Each dictionary goes through ToInteroperableCollection so that Java receives a
			// Java-backed Map object for each argument, dimensions first and metrics second.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_, new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (dimensions)), new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (metrics)));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setCustomDimensionsAndMetrics_Ljava_util_Map_Ljava_util_Map_, new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (dimensions)), new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (metrics)));
			JNIEnv.DeleteLocalRef (native_dimensions);
			JNIEnv.DeleteLocalRef (native_metrics);
		}

		/// <summary>
		/// Fields for setCustomMetric: an int index and a boxed Long.
		/// </summary>
		static Delegate cb_setCustomMetric_ILjava_lang_Long_;
		static IntPtr id_setCustomMetric_ILjava_lang_Long_;

		/// <summary>
		/// Factory for the setCustomMetric callback; the int is passed directly and the Long as a
		/// handle.
		/// </summary>
		private static Delegate GetSetCustomMetric_ILjava_lang_Long_Handler ()
		{
			if (cb_setCustomMetric_ILjava_lang_Long_ == null)
				cb_setCustomMetric_ILjava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_SetCustomMetric_ILjava_lang_Long_);
			return cb_setCustomMetric_ILjava_lang_Long_;
		}

		/// <summary>
		/// Java-to-managed path for setCustomMetric.
		/// </summary>
		static void n_SetCustomMetric_ILjava_lang_Long_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// The Long is wrapped as Java.Lang.Long rather than unboxed.
			global::Java.Lang.Long value = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomMetric (index, value);
		}

		/// <summary>
		/// (ILjava/lang/Long;)V: a primitive int index and a boxed Long value.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setCustomMetric", "(ILjava/lang/Long;)V", "GetSetCustomMetric_ILjava_lang_Long_Handler")]
		public virtual unsafe void SetCustomMetric (int index, global::Java.Lang.Long value)
		{
			// Resolves setCustomMetric's method ID on first use.
			if (id_setCustomMetric_ILjava_lang_Long_ == IntPtr.Zero)
				id_setCustomMetric_ILjava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "setCustomMetric", "(ILjava/lang/Long;)V");
			// Neither argument needs a new local reference: index is a jint, and value uses the
			// Long object's own handle.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCustomMetric_ILjava_lang_Long_, new JValue (index), new JValue (value));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setCustomMetric_ILjava_lang_Long_, new JValue (index), new JValue (value));
		}

		/// <summary>
		/// Fields for setReferrer.
		/// </summary>
		static Delegate cb_setReferrer_Ljava_lang_String_;
		static IntPtr id_setReferrer_Ljava_lang_String_;

		/// <summary>
		/// Factory for the setReferrer callback.
		/// </summary>
		private static Delegate GetSetReferrer_Ljava_lang_String_Handler ()
		{
			if (cb_setReferrer_Ljava_lang_String_ == null)
				cb_setReferrer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReferrer_Ljava_lang_String_);
			return cb_setReferrer_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setReferrer.
		/// </summary>
		static void n_SetReferrer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_referrer)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string referrer = JNIEnv.GetString (native_referrer, JniHandleOwnership.DoNotTransfer);
			__this.SetReferrer (referrer);
		}

		/// <summary>
		/// Binds setReferrer with a single String.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setReferrer", "(Ljava/lang/String;)V", "GetSetReferrer_Ljava_lang_String_Handler")]
		public virtual unsafe void SetReferrer (string referrer)
		{
			// Lazy lookup of setReferrer's method ID.
			if (id_setReferrer_Ljava_lang_String_ == IntPtr.Zero)
				id_setReferrer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setReferrer", "(Ljava/lang/String;)V");
			// Local Java string for the referrer text.
			IntPtr native_referrer = JNIEnv.NewString (referrer);
			// Single-argument dispatch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setReferrer_Ljava_lang_String_, new JValue (native_referrer));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setReferrer_Ljava_lang_String_, new JValue (native_referrer));
			// Frees the referrer string.
			JNIEnv.DeleteLocalRef (native_referrer);
		}

		/// <summary>
		/// Fields for setStartSession and its boolean parameter.
		/// </summary>
		static Delegate cb_setStartSession_Z;
		static IntPtr id_setStartSession_Z;

		/// <summary>
		/// Factory for the setStartSession callback.
		/// </summary>
		private static Delegate GetSetStartSession_ZHandler ()
		{
			if (cb_setStartSession_Z == null)
				cb_setStartSession_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetStartSession_Z);
			return cb_setStartSession_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the virtual SetStartSession.
		/// </summary>
		static void n_SetStartSession_Z (IntPtr jnienv, IntPtr native__this, bool startSession)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStartSession (startSession);
		}

		/// <summary>
		/// (Z)V: one boolean and no result.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setStartSession", "(Z)V", "GetSetStartSession_ZHandler")]
		public virtual unsafe void SetStartSession (bool startSession)
		{
			// Resolves setStartSession's method ID on first use.
			if (id_setStartSession_Z == IntPtr.Zero)
				id_setStartSession_Z = JNIEnv.GetMethodID (class_ref, "setStartSession", "(Z)V");
			// The flag is passed by value, so there is no cleanup.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setStartSession_Z, new JValue (startSession));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setStartSession_Z, new JValue (startSession));
		}

		/// <summary>
		/// Fields for setThrottlingEnabled and its boolean parameter.
		/// </summary>
		static Delegate cb_setThrottlingEnabled_Z;
		static IntPtr id_setThrottlingEnabled_Z;

		/// <summary>
		/// Factory for the setThrottlingEnabled callback.
		/// </summary>
		private static Delegate GetSetThrottlingEnabled_ZHandler ()
		{
			if (cb_setThrottlingEnabled_Z == null)
				cb_setThrottlingEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetThrottlingEnabled_Z);
			return cb_setThrottlingEnabled_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the virtual SetThrottlingEnabled.
		/// </summary>
		static void n_SetThrottlingEnabled_Z (IntPtr jnienv, IntPtr native__this, bool throttlingEnabled)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetThrottlingEnabled (throttlingEnabled);
		}

		/// <summary>
		/// Binds setThrottlingEnabled, taking one boolean.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setThrottlingEnabled", "(Z)V", "GetSetThrottlingEnabled_ZHandler")]
		public virtual unsafe void SetThrottlingEnabled (bool throttlingEnabled)
		{
			// Lazy lookup of setThrottlingEnabled's method ID.
			if (id_setThrottlingEnabled_Z == IntPtr.Zero)
				id_setThrottlingEnabled_Z = JNIEnv.GetMethodID (class_ref, "setThrottlingEnabled", "(Z)V");
			// Boolean argument only; nothing to release afterwards.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setThrottlingEnabled_Z, new JValue (throttlingEnabled));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setThrottlingEnabled_Z, new JValue (throttlingEnabled));
		}

		/// <summary>
		/// Fields for trackEvent, whose parameter types are the same as sendEvent's: three Strings
		/// and a boxed Long.
		/// </summary>
		static Delegate cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		static IntPtr id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;

		/// <summary>
		/// Factory for the trackEvent callback.
		/// </summary>
		private static Delegate GetTrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler ()
		{
			if (cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == null)
				cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_);
			return cb_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_;
		}

		/// <summary>
		/// Java-to-managed path for trackEvent. The parameters are named p0 to p3 and are passed on
		/// in the same positions.
		/// </summary>
		static void n_TrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// p3 stays a wrapped Java.Lang.Long object.
			global::Java.Lang.Long p3 = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.TrackEvent (p0, p1, p2, p3);
		}

		/// <summary>
		/// (String, String, String, Long)V. The parameters carry positional names only, so the
		/// signature is the guide to their types.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V", "GetTrackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Handler")]
		public virtual unsafe void TrackEvent (string p0, string p1, string p2, global::Java.Lang.Long p3)
		{
			// Resolves trackEvent's method ID on first use.
			if (id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ == IntPtr.Zero)
				id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_ = JNIEnv.GetMethodID (class_ref, "trackEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Long;)V");
			// p0, p1 and p2 become local strings; p3 already has a Java handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Arguments are passed strictly in positional order p0 to p3.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			// Deletes the three string references after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Fields for the two-argument trackException overload.
		/// </summary>
		static Delegate cb_trackException_Ljava_lang_String_Z;
		static IntPtr id_trackException_Ljava_lang_String_Z;

		/// <summary>
		/// Factory for trackException(String, boolean).
		/// </summary>
		private static Delegate GetTrackException_Ljava_lang_String_ZHandler ()
		{
			if (cb_trackException_Ljava_lang_String_Z == null)
				cb_trackException_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_TrackException_Ljava_lang_String_Z);
			return cb_trackException_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path for the two-argument trackException; p1 is the boolean.
		/// </summary>
		static void n_TrackException_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TrackException (p0, p1);
		}

		/// <summary>
		/// (Ljava/lang/String;Z)V picks the overload without a Throwable.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackException", "(Ljava/lang/String;Z)V", "GetTrackException_Ljava_lang_String_ZHandler")]
		public virtual unsafe void TrackException (string p0, bool p1)
		{
			// ID for the two-argument overload only.
			if (id_trackException_Ljava_lang_String_Z == IntPtr.Zero)
				id_trackException_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "trackException", "(Ljava/lang/String;Z)V");
			// Only p0 needs a local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// p0 as a jobject, then p1 as a jboolean.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackException_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackException_Ljava_lang_String_Z, new JValue (native_p0), new JValue (p1));
			// Frees p0's reference.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Fields for the three-argument trackException overload.
		/// </summary>
		static Delegate cb_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z;
		static IntPtr id_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z;

		/// <summary>
		/// Factory for trackException(String, Throwable, boolean).
		/// </summary>
		private static Delegate GetTrackException_Ljava_lang_String_Ljava_lang_Throwable_ZHandler ()
		{
			if (cb_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z == null)
				cb_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_TrackException_Ljava_lang_String_Ljava_lang_Throwable_Z);
			return cb_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z;
		}

		/// <summary>
		/// Java-to-managed path for the three-argument trackException.
		/// </summary>
		static void n_TrackException_Ljava_lang_String_Ljava_lang_Throwable_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Here p1 is the Throwable, wrapped as Java.Lang.Throwable, and p2 is the boolean.
			global::Java.Lang.Throwable p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.TrackException (p0, p1, p2);
		}

		/// <summary>
		/// (Ljava/lang/String;Ljava/lang/Throwable;Z)V: String, Throwable and boolean.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackException", "(Ljava/lang/String;Ljava/lang/Throwable;Z)V", "GetTrackException_Ljava_lang_String_Ljava_lang_Throwable_ZHandler")]
		public virtual unsafe void TrackException (string p0, global::Java.Lang.Throwable p1, bool p2)
		{
			// Distinct ID from the two-argument overload.
			if (id_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z == IntPtr.Zero)
				id_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z = JNIEnv.GetMethodID (class_ref, "trackException", "(Ljava/lang/String;Ljava/lang/Throwable;Z)V");
			// p0 is the only argument that needs conversion.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// p1 is passed by its own handle and p2 as a jboolean.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z, new JValue (native_p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackException_Ljava_lang_String_Ljava_lang_Throwable_Z, new JValue (native_p0), new JValue (p1), new JValue (p2));
			// Releases p0 after the call.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Fields for trackSocial with three String parameters.
		/// </summary>
		static Delegate cb_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Factory for the trackSocial callback.
		/// </summary>
		private static Delegate GetTrackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for trackSocial; all three handles are copied into managed strings.
		/// </summary>
		static void n_TrackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.TrackSocial (p0, p1, p2);
		}

		/// <summary>
		/// (String, String, String)V with positional parameter names.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackSocial", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetTrackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void TrackSocial (string p0, string p1, string p2)
		{
			// Lazy lookup of trackSocial's method ID.
			if (id_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "trackSocial", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
			// Three local strings, all released after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// p0, p1 and p2 are passed in order.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackSocial_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2));
			// Cleanup of the three references.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Fields for trackTiming; J marks the primitive long in second position.
		/// </summary>
		static Delegate cb_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;
		static IntPtr id_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Factory for the trackTiming callback.
		/// </summary>
		private static Delegate GetTrackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ == null)
				cb_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, IntPtr, IntPtr>) n_TrackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_);
			return cb_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for trackTiming. p1 is the long and needs no conversion, so only
		/// p0, p2 and p3 are copied.
		/// </summary>
		static void n_TrackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2, IntPtr native_p3)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.TrackTiming (p0, p1, p2, p3);
		}

		/// <summary>
		/// (String, long, String, String)V, the same layout as sendTiming.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackTiming", "(Ljava/lang/String;JLjava/lang/String;Ljava/lang/String;)V", "GetTrackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void TrackTiming (string p0, long p1, string p2, string p3)
		{
			// Resolves trackTiming's method ID on first use.
			if (id_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "trackTiming", "(Ljava/lang/String;JLjava/lang/String;Ljava/lang/String;)V");
			// No reference is created for p1, because it is a primitive.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			// p1 stays in the second JValue slot as a jlong, between p0 and p2.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackTiming_Ljava_lang_String_JLjava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			// Deletes p0, p2 and p3; p1 has nothing to free.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
		}

		/// <summary>
		/// Fields for trackTransaction, which takes one Transaction.
		/// </summary>
		static Delegate cb_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_;
		static IntPtr id_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_;

		/// <summary>
		/// Factory for the trackTransaction callback.
		/// </summary>
		private static Delegate GetTrackTransaction_Lcom_google_analytics_tracking_android_Transaction_Handler ()
		{
			if (cb_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_ == null)
				cb_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_TrackTransaction_Lcom_google_analytics_tracking_android_Transaction_);
			return cb_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_;
		}

		/// <summary>
		/// Java-to-managed path for trackTransaction.
		/// </summary>
		static void n_TrackTransaction_Lcom_google_analytics_tracking_android_Transaction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps p0 as the managed Transaction type.
			global::GoogleAnalyticsTracking.Transaction p0 = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.Transaction> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TrackTransaction (p0);
		}

		/// <summary>
		/// (Lcom/google/analytics/tracking/android/Transaction;)V: one Transaction object.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackTransaction", "(Lcom/google/analytics/tracking/android/Transaction;)V", "GetTrackTransaction_Lcom_google_analytics_tracking_android_Transaction_Handler")]
		public virtual unsafe void TrackTransaction (GoogleAnalyticsTracking.Transaction p0)
		{
			// Lazy lookup of trackTransaction's method ID.
			if (id_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_ == IntPtr.Zero)
				id_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_ = JNIEnv.GetMethodID (class_ref, "trackTransaction", "(Lcom/google/analytics/tracking/android/Transaction;)V");
			// p0 is passed by its own handle, so there is no cleanup.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackTransaction_Lcom_google_analytics_tracking_android_Transaction_, new JValue (p0));
		}

		/// <summary>
		/// Fields for the argument-less trackView overload.
		/// </summary>
		static Delegate cb_trackView;
		static IntPtr id_trackView;

		/// <summary>
		/// Factory for the trackView() callback.
		/// </summary>
		private static Delegate GetTrackViewHandler ()
		{
			if (cb_trackView == null)
				cb_trackView = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TrackView);
			return cb_trackView;
		}

		/// <summary>
		/// Forwards a Java trackView() call to the no-argument managed overload.
		/// </summary>
		static void n_TrackView (IntPtr jnienv, IntPtr native__this)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.TrackView ();
		}

		/// <summary>
		/// ()V picks the overload without a screen argument.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackView", "()V", "GetTrackViewHandler")]
		public virtual unsafe void TrackView ()
		{
			// Resolved separately from trackView(String).
			if (id_trackView == IntPtr.Zero)
				id_trackView = JNIEnv.GetMethodID (class_ref, "trackView", "()V");
			// No arguments, so only the dispatch choice remains.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackView);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackView);
		}

		/// <summary>
		/// Fields for trackView(String).
		/// </summary>
		static Delegate cb_trackView_Ljava_lang_String_;
		static IntPtr id_trackView_Ljava_lang_String_;

		/// <summary>
		/// Factory for the trackView(String) callback.
		/// </summary>
		private static Delegate GetTrackView_Ljava_lang_String_Handler ()
		{
			if (cb_trackView_Ljava_lang_String_ == null)
				cb_trackView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_TrackView_Ljava_lang_String_);
			return cb_trackView_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for trackView(String).
		/// </summary>
		static void n_TrackView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Tracker __this = global::Java.Lang.Object.GetObject<Tracker> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TrackView (p0);
		}

		/// <summary>
		/// (Ljava/lang/String;)V picks the one-argument trackView.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("trackView", "(Ljava/lang/String;)V", "GetTrackView_Ljava_lang_String_Handler")]
		public virtual unsafe void TrackView (string p0)
		{
			// Lazy lookup of the one-argument overload's method ID.
			if (id_trackView_Ljava_lang_String_ == IntPtr.Zero)
				id_trackView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "trackView", "(Ljava/lang/String;)V");
			// Local Java string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// p0 is the only argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_trackView_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_trackView_Ljava_lang_String_, new JValue (native_p0));
			// Releases p0 after the call.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Binds the nested Java class Tracker$SimpleModel, where $ is the JVM separator for nested
		/// classes. It follows the same pattern as Tracker but with its own class handle, method
		/// IDs and delegates.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/google/analytics/tracking/android/Tracker$SimpleModel", DoNotGenerateAcw=true)]
		public class SimpleModel : global::Java.Lang.Object {
			/// <summary>
			/// A separate class-handle cache from the outer Tracker's field of the same name;
			/// inside SimpleModel, this one is what class_ref reads.
			/// </summary>
			internal	static	IntPtr	java_class_handle;
			internal	static	IntPtr	class_ref {
				get {
					// Looks up the nested class by its $-qualified internal name and caches the
					// handle.
					return JNIEnv.FindClass ("com/google/analytics/tracking/android/Tracker$SimpleModel", ref java_class_handle);
				}
			}

			/// <summary>
			/// Non-virtual calls on SimpleModel target the nested Java class, not Tracker.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Exact-type test value for SimpleModel instances; subclasses of SimpleModel take the
			/// non-virtual path.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (Tracker.SimpleModel); }
			}

			/// <summary>
			/// Wraps an existing Java SimpleModel; transfer decides who owns the incoming
			/// reference.
			/// </summary>
			protected SimpleModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Fields for getKeysAndValues, which returns a Map.
			/// </summary>
			static Delegate cb_getKeysAndValues;
			static IntPtr id_getKeysAndValues;

			/// <summary>
			/// Factory for the getKeysAndValues callback.
			/// </summary>
			private static Delegate GetGetKeysAndValuesHandler ()
			{
				if (cb_getKeysAndValues == null)
					cb_getKeysAndValues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKeysAndValues);
				return cb_getKeysAndValues;
			}

			/// <summary>
			/// Returns an override's dictionary to Java as a local Map reference.
			/// </summary>
			static IntPtr n_GetKeysAndValues (IntPtr jnienv, IntPtr native__this)
			{
				Tracker.SimpleModel __this = global::Java.Lang.Object.GetObject<Tracker.SimpleModel> (native__this, JniHandleOwnership.DoNotTransfer);
				return JavaDictionary<string, string>.ToLocalJniHandle (__this.KeysAndValues);
			}

			/// <summary>
			/// Each read calls Java and wraps the returned Map, so the dictionary views whatever
			/// getKeysAndValues returns at that moment.
			/// </summary>
			public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> KeysAndValues {
				// ()Ljava/util/Map; means no parameters and a Map result.
				[global::Android.Runtime.RegisterAttribute ("getKeysAndValues", "()Ljava/util/Map;", "GetGetKeysAndValuesHandler")]
				get {
					if (id_getKeysAndValues == IntPtr.Zero)
						id_getKeysAndValues = JNIEnv.GetMethodID (class_ref, "getKeysAndValues", "()Ljava/util/Map;");
					// FromJniHandle with TransferLocalRef takes the returned local reference, so
					// nothing is deleted here.
					if (GetType () == ThresholdType)
						return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getKeysAndValues), JniHandleOwnership.TransferLocalRef);
					else
						return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getKeysAndValues), JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Fields for clearTemporaryValues.
			/// </summary>
			static Delegate cb_clearTemporaryValues;
			static IntPtr id_clearTemporaryValues;

			/// <summary>
			/// Factory for the clearTemporaryValues callback.
			/// </summary>
			private static Delegate GetClearTemporaryValuesHandler ()
			{
				if (cb_clearTemporaryValues == null)
					cb_clearTemporaryValues = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearTemporaryValues);
				return cb_clearTemporaryValues;
			}

			/// <summary>
			/// Forwards a Java clearTemporaryValues call to the virtual managed method.
			/// </summary>
			static void n_ClearTemporaryValues (IntPtr jnienv, IntPtr native__this)
			{
				Tracker.SimpleModel __this = global::Java.Lang.Object.GetObject<Tracker.SimpleModel> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.ClearTemporaryValues ();
			}

			/// <summary>
			/// ()V: no arguments and no result.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("clearTemporaryValues", "()V", "GetClearTemporaryValuesHandler")]
			public virtual unsafe void ClearTemporaryValues ()
			{
				// Resolves clearTemporaryValues' method ID against the nested class.
				if (id_clearTemporaryValues == IntPtr.Zero)
					id_clearTemporaryValues = JNIEnv.GetMethodID (class_ref, "clearTemporaryValues", "()V");
				// No arguments, so only the dispatch choice remains.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clearTemporaryValues);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_clearTemporaryValues);
			}

			/// <summary>
			/// SimpleModel's own get(String) fields, distinct from Tracker's identically named
			/// ones.
			/// </summary>
			static Delegate cb_get_Ljava_lang_String_;
			static IntPtr id_get_Ljava_lang_String_;

			/// <summary>
			/// Factory for SimpleModel's get callback.
			/// </summary>
			private static Delegate GetGet_Ljava_lang_String_Handler ()
			{
				if (cb_get_Ljava_lang_String_ == null)
					cb_get_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Get_Ljava_lang_String_);
				return cb_get_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for SimpleModel.get; p0 is the key.
			/// </summary>
			static IntPtr n_Get_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Tracker.SimpleModel __this = global::Java.Lang.Object.GetObject<Tracker.SimpleModel> (native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The override's string result becomes a new local Java string.
				IntPtr __ret = JNIEnv.NewString (__this.Get (p0));
				return __ret;
			}

			/// <summary>
			/// (Ljava/lang/String;)Ljava/lang/String; looked up on the nested class.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("get", "(Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_String_Handler")]
			public virtual unsafe string Get (string p0)
			{
				// The method ID is resolved against SimpleModel's class_ref, not Tracker's.
				if (id_get_Ljava_lang_String_ == IntPtr.Zero)
					id_get_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "get", "(Ljava/lang/String;)Ljava/lang/String;");
				// Local reference for p0, freed after the result is read.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				string __ret;
				// GetString with TransferLocalRef consumes the returned string reference.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_get_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_get_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Releases the key reference.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// SimpleModel's own set(String, String) fields.
			/// </summary>
			static Delegate cb_set_Ljava_lang_String_Ljava_lang_String_;
			static IntPtr id_set_Ljava_lang_String_Ljava_lang_String_;

			/// <summary>
			/// Factory for SimpleModel's set callback.
			/// </summary>
			private static Delegate GetSet_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_set_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_set_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Ljava_lang_String_);
				return cb_set_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for SimpleModel.set; p0 and p1 are both copied.
			/// </summary>
			static void n_Set_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				Tracker.SimpleModel __this = global::Java.Lang.Object.GetObject<Tracker.SimpleModel> (native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.Set (p0, p1);
			}

			/// <summary>
			/// (Ljava/lang/String;Ljava/lang/String;)V on the nested class.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("set", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSet_Ljava_lang_String_Ljava_lang_String_Handler")]
			public virtual unsafe void Set (string p0, string p1)
			{
				// Lazy lookup against SimpleModel's class.
				if (id_set_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_set_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "set", "(Ljava/lang/String;Ljava/lang/String;)V");
				// Both strings become local references held across the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				// p0, then p1, in signature order.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_set_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_set_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
				// Deletes both references after the call.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// Fields for setAll, which takes a Map and a boxed Boolean.
			/// </summary>
			static Delegate cb_setAll_Ljava_util_Map_Ljava_lang_Boolean_;
			static IntPtr id_setAll_Ljava_util_Map_Ljava_lang_Boolean_;

			/// <summary>
			/// Factory for the setAll callback, an Action over env, this and two handles.
			/// </summary>
			private static Delegate GetSetAll_Ljava_util_Map_Ljava_lang_Boolean_Handler ()
			{
				if (cb_setAll_Ljava_util_Map_Ljava_lang_Boolean_ == null)
					cb_setAll_Ljava_util_Map_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAll_Ljava_util_Map_Ljava_lang_Boolean_);
				return cb_setAll_Ljava_util_Map_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Java-to-managed path for setAll; the map is wrapped over the caller's Java map and
			/// the Boolean stays a Java object.
			/// </summary>
			static void n_SetAll_Ljava_util_Map_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				Tracker.SimpleModel __this = global::Java.Lang.Object.GetObject<Tracker.SimpleModel> (native__this, JniHandleOwnership.DoNotTransfer);
				global::System.Collections.Generic.IDictionary<string, string> p0 = JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				// p1 is wrapped as Java.Lang.Boolean rather than converted to a C# bool.
				global::Java.Lang.Boolean p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.SetAll (p0, p1);
			}

			/// <summary>
			/// (Ljava/util/Map;Ljava/lang/Boolean;)V: a String-to-String map and a boxed Boolean.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("setAll", "(Ljava/util/Map;Ljava/lang/Boolean;)V", "GetSetAll_Ljava_util_Map_Ljava_lang_Boolean_Handler")]
			public virtual unsafe void SetAll (global::System.Collections.Generic.IDictionary<string, string> p0, global::Java.Lang.Boolean p1)
			{
				// Resolves setAll's method ID on the nested class.
				if (id_setAll_Ljava_util_Map_Ljava_lang_Boolean_ == IntPtr.Zero)
					id_setAll_Ljava_util_Map_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "setAll", "(Ljava/util/Map;Ljava/lang/Boolean;)V");
				IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
				// p0 is passed as the Java-backed map from ToInteroperableCollection, and p1 by
				// the Boolean object's own handle.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setAll_Ljava_util_Map_Ljava_lang_Boolean_, new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (p0)), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setAll_Ljava_util_Map_Ljava_lang_Boolean_, new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (p0)), new JValue (p1));
				JNIEnv.DeleteLocalRef (native_p0);
			}

			/// <summary>
			/// Fields for setForNextHit with two String parameters.
			/// </summary>
			static Delegate cb_setForNextHit_Ljava_lang_String_Ljava_lang_String_;
			static IntPtr id_setForNextHit_Ljava_lang_String_Ljava_lang_String_;

			/// <summary>
			/// Factory for the setForNextHit callback.
			/// </summary>
			private static Delegate GetSetForNextHit_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_setForNextHit_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_setForNextHit_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetForNextHit_Ljava_lang_String_Ljava_lang_String_);
				return cb_setForNextHit_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path for setForNextHit; both strings are copied from borrowed
			/// handles.
			/// </summary>
			static void n_SetForNextHit_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				Tracker.SimpleModel __this = global::Java.Lang.Object.GetObject<Tracker.SimpleModel> (native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.SetForNextHit (p0, p1);
			}

			/// <summary>
			/// (Ljava/lang/String;Ljava/lang/String;)V: two Strings and no result.
			/// </summary>
			[global::Android.Runtime.RegisterAttribute ("setForNextHit", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetForNextHit_Ljava_lang_String_Ljava_lang_String_Handler")]
			public virtual unsafe void SetForNextHit (string p0, string p1)
			{
				// Lazy lookup against SimpleModel's class.
				if (id_setForNextHit_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_setForNextHit_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setForNextHit", "(Ljava/lang/String;Ljava/lang/String;)V");
				// Both arguments become local references that live until after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				// p0, then p1, passed in signature order.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setForNextHit_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setForNextHit_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1));
				// Releases both argument strings.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
