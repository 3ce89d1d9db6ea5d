/*
 * Exposes a Java class and three of its nested classes to managed code through JNI. Most members
 * look up a JNI class reference and a method ID on first use and keep them in static fields. They
 * then marshal the arguments and forward the call to Java; managed strings become temporary Java
 * local references that are deleted after the call. Static members call the Java class directly.
 * Instance members call through the object's Handle and switch to nonvirtual dispatch when the
 * runtime type is a managed subclass. The cb_ fields and n_ methods carry calls the other way, so
 * Java calls to overridable methods reach managed overrides.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// Binds the existing Java class com/beldarex/BelsaVexCore. DoNotGenerateAcw is set because
	/// the Java type already exists, so no Java callable wrapper is emitted for it. Each member
	/// resolves its JNI ID once and then forwards the call.
	/// </summary>
	[global::Android.Runtime.Register ("com/beldarex/BelsaVexCore", DoNotGenerateAcw=true)]
	public class BelsaVexCore : global::Java.Lang.Object {

		/// <summary>
		/// Holds the class reference that FindClass fills on the first read of class_ref. It is
		/// reused afterward and stays zero until that first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing the field by ref lets the lookup happen once. Every method ID below is
				// resolved against this class reference, so it must be valid before any
				// GetMethodID or GetStaticMethodID call.
				return JNIEnv.FindClass ("com/beldarex/BelsaVexCore", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding's own Java class ends. When
		/// GetType() equals ThresholdType, instance members make a normal virtual call. Otherwise
		/// they make a nonvirtual call on ThresholdClass, which runs the Java implementation
		/// instead of looping back into a managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The nested types override this with their own type, so each member's equality test
		/// compares against the class that declared that member.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BelsaVexCore); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists, such as
		/// results from GetObject in Instance or in the n_ callbacks. transfer says whether the
		/// wrapper takes over the incoming reference.
		/// </summary>
		protected BelsaVexCore (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java BelsaVexCore bound to the given Android context.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public BelsaVexCore (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java handle is already attached, the object is already bound and the
			// constructor stops here, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs a Java peer of its own generated Java type, not a plain
			// BelsaVexCore. CreateInstance builds that peer from the runtime type, and
			// NewObject on class_ref would lose the subclass's overrides.
			if (GetType () != typeof (BelsaVexCore)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// The constructor ID is kept in a static field after the first plain construction, so
			// later instances skip the lookup.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// NewObject returns a local reference. TransferLocalRef hands it to SetHandle, which
			// takes ownership, so the constructor does not delete it.
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_ctor_Landroid_content_Context_;

		/// <summary>
		/// A compile-time constant mirrored from the Java field BELSAVEX. Reading it makes no
		/// JNI call.
		/// </summary>
		[Register ("BELSAVEX")]
		public const string BelsaVex = (string) "BelsaVex";

		/// <summary>
		/// Each static property has its own method ID field, and zero means the ID has not been
		/// looked up yet. The string properties that follow repeat this pattern.
		/// </summary>
		static IntPtr id_getAppID;
		public static unsafe string AppID {
			[Register ("getAppID", "()Ljava/lang/String;", "GetGetAppIDHandler")]
			get {
				if (id_getAppID == IntPtr.Zero)
					id_getAppID = JNIEnv.GetStaticMethodID (class_ref, "getAppID", "()Ljava/lang/String;");
				// CallStaticObjectMethod returns a local reference to a Java string. GetString
				// copies it into a managed string and, with TransferLocalRef, releases that
				// reference, so the getter has nothing left to delete.
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAppID), JniHandleOwnership.TransferLocalRef);
			}
		}


		static IntPtr id_getCarrierName;
		public static unsafe string CarrierName {
			[Register ("getCarrierName", "()Ljava/lang/String;", "GetGetCarrierNameHandler")]
			get {
				if (id_getCarrierName == IntPtr.Zero)
					id_getCarrierName = JNIEnv.GetStaticMethodID (class_ref, "getCarrierName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCarrierName), JniHandleOwnership.TransferLocalRef);
			}
		}


		static IntPtr id_getClientPackage;
		public static unsafe string ClientPackage {
			[Register ("getClientPackage", "()Ljava/lang/String;", "GetGetClientPackageHandler")]
			get {
				if (id_getClientPackage == IntPtr.Zero)
					id_getClientPackage = JNIEnv.GetStaticMethodID (class_ref, "getClientPackage", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getClientPackage), JniHandleOwnership.TransferLocalRef);
			}
		}


		static IntPtr id_getConnectionType;
		public static unsafe string ConnectionType {
			[Register ("getConnectionType", "()Ljava/lang/String;", "GetGetConnectionTypeHandler")]
			get {
				if (id_getConnectionType == IntPtr.Zero)
					id_getConnectionType = JNIEnv.GetStaticMethodID (class_ref, "getConnectionType", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getConnectionType), JniHandleOwnership.TransferLocalRef);
			}
		}


		static IntPtr id_getContext;
		public static unsafe global::Android.Content.Context Context {
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				if (id_getContext == IntPtr.Zero)
					id_getContext = JNIEnv.GetStaticMethodID (class_ref, "getContext", "()Landroid/content/Context;");
				// Unlike the string getters, this result is wrapped as a managed Context through
				// GetObject, which takes ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getContext), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This cb_ field starts the reverse-call path for CurrencyMultiplier. The delegate is
		/// built on first request and kept for reuse. The getter's Register attribute names
		/// GetGetCurrencyMultiplierHandler, which is how a Java call reaches a managed override.
		/// </summary>
		static Delegate cb_getCurrencyMultiplier;
#pragma warning disable 0169
		static Delegate GetGetCurrencyMultiplierHandler ()
		{
			if (cb_getCurrencyMultiplier == null)
				cb_getCurrencyMultiplier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetCurrencyMultiplier);
			return cb_getCurrencyMultiplier;
		}

		static float n_GetCurrencyMultiplier (IntPtr jnienv, IntPtr native__this)
		{
			// Java calls this method with raw environment and object handles. DoNotTransfer is
			// used because the caller owns native__this. The lookup returns the managed peer, and
			// the property read then dispatches virtually to any override.
			global::Beldarex.BelsaVexCore __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrencyMultiplier;
		}
#pragma warning restore 0169

		static Delegate cb_setCurrencyMultiplier_F;
		static Delegate GetSetCurrencyMultiplier_FHandler ()
		{
			if (cb_setCurrencyMultiplier_F == null)
				cb_setCurrencyMultiplier_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetCurrencyMultiplier_F);
			return cb_setCurrencyMultiplier_F;
		}

		static void n_SetCurrencyMultiplier_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Beldarex.BelsaVexCore __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (native__this, JniHandleOwnership.DoNotTransfer);
			// This is the setter counterpart: the Java float arrives as p0 and is assigned through
			// the virtual property, so a managed override of the setter runs.
			__this.CurrencyMultiplier = p0;
		}

		/// <summary>
		/// The getter and setter need separate IDs because they are separate Java methods, with the
		/// descriptors ()F and (F)V.
		/// </summary>
		static IntPtr id_getCurrencyMultiplier;
		static IntPtr id_setCurrencyMultiplier_F;
		public virtual unsafe float CurrencyMultiplier {
			[Register ("getCurrencyMultiplier", "()F", "GetGetCurrencyMultiplierHandler")]
			get {
				if (id_getCurrencyMultiplier == IntPtr.Zero)
					id_getCurrencyMultiplier = JNIEnv.GetMethodID (class_ref, "getCurrencyMultiplier", "()F");
				// On a plain BelsaVexCore, GetType() is BelsaVexCore and CallFloatMethod
				// dispatches normally. Suppose a managed subclass override calls
				// base.CurrencyMultiplier. The nonvirtual call runs the Java getter directly. A
				// virtual call would reach the subclass's Java peer, route back through
				// n_GetCurrencyMultiplier to the override, and recurse.
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod  (Handle, id_getCurrencyMultiplier);
				else
					return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, id_getCurrencyMultiplier);
			}
			[Register ("setCurrencyMultiplier", "(F)V", "GetSetCurrencyMultiplier_FHandler")]
			set {
				if (id_setCurrencyMultiplier_F == IntPtr.Zero)
					id_setCurrencyMultiplier_F = JNIEnv.GetMethodID (class_ref, "setCurrencyMultiplier", "(F)V");
				// The setter follows the same dispatch rule as the getter; value is wrapped as a
				// JNI float.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setCurrencyMultiplier_F, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setCurrencyMultiplier_F, new JValue (value));
			}
		}

		static IntPtr id_getDeviceID;
		public static unsafe string DeviceID {
			[Register ("getDeviceID", "()Ljava/lang/String;", "GetGetDeviceIDHandler")]
			get {
				if (id_getDeviceID == IntPtr.Zero)
					id_getDeviceID = JNIEnv.GetStaticMethodID (class_ref, "getDeviceID", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDeviceID), JniHandleOwnership.TransferLocalRef);
			}
		}


		static IntPtr id_getGenericURLParams;
		public static unsafe string GenericURLParams {
			[Register ("getGenericURLParams", "()Ljava/lang/String;", "GetGetGenericURLParamsHandler")]
			get {
				if (id_getGenericURLParams == IntPtr.Zero)
					id_getGenericURLParams = JNIEnv.GetStaticMethodID (class_ref, "getGenericURLParams", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getGenericURLParams), JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// The object comes from the static Java getInstance method, and the managed wrapper comes
		/// from GetObject rather than from a constructor.
		/// </summary>
		static IntPtr id_getInstance;
		public static unsafe global::Beldarex.BelsaVexCore Instance {
			[Register ("getInstance", "()Lcom/beldarex/BelsaVexCore;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/beldarex/BelsaVexCore;");
				// Returns the Java-side instance as a managed BelsaVexCore. The result is
				// null if Java returns null.
				return global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}


		static IntPtr id_getLocalTapPointsTotal;
		public static unsafe int LocalTapPointsTotal {
			[Register ("getLocalTapPointsTotal", "()I", "GetGetLocalTapPointsTotalHandler")]
			get {
				if (id_getLocalTapPointsTotal == IntPtr.Zero)
					id_getLocalTapPointsTotal = JNIEnv.GetStaticMethodID (class_ref, "getLocalTapPointsTotal", "()I");
				// The Java int is returned directly. No reference is created, so nothing needs to
				// be released.
				return JNIEnv.CallStaticIntMethod  (class_ref, id_getLocalTapPointsTotal);
			}
		}


		static IntPtr id_getURLParams;
		public static unsafe string URLParams {
			[Register ("getURLParams", "()Ljava/lang/String;", "GetGetURLParamsHandler")]
			get {
				if (id_getURLParams == IntPtr.Zero)
					id_getURLParams = JNIEnv.GetStaticMethodID (class_ref, "getURLParams", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getURLParams), JniHandleOwnership.TransferLocalRef);
			}
		}


		static IntPtr id_getUserID;
		static IntPtr id_setUserID_Ljava_lang_String_;
		public static unsafe string UserID {
			[Register ("getUserID", "()Ljava/lang/String;", "GetGetUserIDHandler")]
			get {
				if (id_getUserID == IntPtr.Zero)
					id_getUserID = JNIEnv.GetStaticMethodID (class_ref, "getUserID", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getUserID), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setUserID", "(Ljava/lang/String;)V", "GetSetUserID_Ljava_lang_String_Handler")]
			set {
				// The setter resolves its own static ID, separate from the getter's, because
				// setUserID is a different Java method.
				if (id_setUserID_Ljava_lang_String_ == IntPtr.Zero)
					id_setUserID_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setUserID", "(Ljava/lang/String;)V");
				// The managed string is copied into a new Java string held as a local reference.
				// That reference must stay alive through the call and is deleted right after,
				// because this setter created it.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setUserID_Ljava_lang_String_, new JValue (native_value));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}


		static IntPtr id_getVideoParams;
		public static unsafe string VideoParams {
			[Register ("getVideoParams", "()Ljava/lang/String;", "GetGetVideoParamsHandler")]
			get {
				if (id_getVideoParams == IntPtr.Zero)
					id_getVideoParams = JNIEnv.GetStaticMethodID (class_ref, "getVideoParams", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getVideoParams), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the reverse-call path for ActionComplete and follows the same caching rule as
		/// cb_getCurrencyMultiplier.
		/// </summary>
		static Delegate cb_actionComplete_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetActionComplete_Ljava_lang_String_Handler ()
		{
			if (cb_actionComplete_Ljava_lang_String_ == null)
				cb_actionComplete_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ActionComplete_Ljava_lang_String_);
			return cb_actionComplete_Ljava_lang_String_;
		}

		static void n_ActionComplete_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.BelsaVexCore __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java string is read with DoNotTransfer because the reference belongs to
			// the JNI caller and must not be deleted here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ActionComplete (p0);
		}
#pragma warning restore 0169

		static IntPtr id_actionComplete_Ljava_lang_String_;
		[Register ("actionComplete", "(Ljava/lang/String;)V", "GetActionComplete_Ljava_lang_String_Handler")]
		public virtual unsafe void ActionComplete (string p0)
		{
			if (id_actionComplete_Ljava_lang_String_ == IntPtr.Zero)
				id_actionComplete_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "actionComplete", "(Ljava/lang/String;)V");
			// native_p0 is created before the dispatch branch and released after it, so the
			// virtual and nonvirtual paths share one cleanup.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_actionComplete_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_actionComplete_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// CallConnect passes no arguments and returns no result, so nothing is marshalled.
		/// Otherwise it is connected the same way as ActionComplete.
		/// </summary>
		static Delegate cb_callConnect;
#pragma warning disable 0169
		static Delegate GetCallConnectHandler ()
		{
			if (cb_callConnect == null)
				cb_callConnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CallConnect);
			return cb_callConnect;
		}

		static void n_CallConnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BelsaVexCore __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.CallConnect ();
		}
#pragma warning restore 0169

		static IntPtr id_callConnect;
		[Register ("callConnect", "()V", "GetCallConnectHandler")]
		public virtual unsafe void CallConnect ()
		{
			if (id_callConnect == IntPtr.Zero)
				id_callConnect = JNIEnv.GetMethodID (class_ref, "callConnect", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_callConnect);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_callConnect);
		}

		static Delegate cb_enablePaidAppWithActionID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetEnablePaidAppWithActionID_Ljava_lang_String_Handler ()
		{
			if (cb_enablePaidAppWithActionID_Ljava_lang_String_ == null)
				cb_enablePaidAppWithActionID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EnablePaidAppWithActionID_Ljava_lang_String_);
			return cb_enablePaidAppWithActionID_Ljava_lang_String_;
		}

		static void n_EnablePaidAppWithActionID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.BelsaVexCore __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.EnablePaidAppWithActionID (p0);
		}
#pragma warning restore 0169

		static IntPtr id_enablePaidAppWithActionID_Ljava_lang_String_;
		[Register ("enablePaidAppWithActionID", "(Ljava/lang/String;)V", "GetEnablePaidAppWithActionID_Ljava_lang_String_Handler")]
		public virtual unsafe void EnablePaidAppWithActionID (string p0)
		{
			if (id_enablePaidAppWithActionID_Ljava_lang_String_ == IntPtr.Zero)
				id_enablePaidAppWithActionID_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "enablePaidAppWithActionID", "(Ljava/lang/String;)V");
			// The string handling matches ActionComplete: create the local reference, dispatch
			// through either branch, then delete the reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enablePaidAppWithActionID_Ljava_lang_String_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_enablePaidAppWithActionID_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_getAwardPointsVerifier_JILjava_lang_String_;
		/// <summary>
		/// An empty connector string in Register means no handler is named for this static method.
		/// Calls therefore only go from managed code to Java.
		/// </summary>
		[Register ("getAwardPointsVerifier", "(JILjava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetAwardPointsVerifier (long p0, int p1, string p2)
		{
			if (id_getAwardPointsVerifier_JILjava_lang_String_ == IntPtr.Zero)
				id_getAwardPointsVerifier_JILjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getAwardPointsVerifier", "(JILjava/lang/String;)Ljava/lang/String;");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// The JValues follow the descriptor order J, I, String. For GetAwardPointsVerifier(5L,
			// 10, "x"), JValue(5L) fills the long slot, JValue(10) fills the int slot and the new
			// string reference fills the String slot. The result is copied out before the argument
			// reference is deleted.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getAwardPointsVerifier_JILjava_lang_String_, new JValue (p0), new JValue (p1), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static IntPtr id_getEventVerifier_Ljava_lang_String_;
		[Register ("getEventVerifier", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetEventVerifier (string p0)
		{
			if (id_getEventVerifier_Ljava_lang_String_ == IntPtr.Zero)
				id_getEventVerifier_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getEventVerifier", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The returned string is copied into __ret first, so the argument reference can be
			// released before the method returns.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getEventVerifier_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getFlagValue_Ljava_lang_String_;
		[Register ("getFlagValue", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetFlagValue (string p0)
		{
			if (id_getFlagValue_Ljava_lang_String_ == IntPtr.Zero)
				id_getFlagValue_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getFlagValue", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getFlagValue_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getPackageNamesVerifier_JLjava_lang_String_;
		[Register ("getPackageNamesVerifier", "(JLjava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetPackageNamesVerifier (long p0, string p1)
		{
			if (id_getPackageNamesVerifier_JLjava_lang_String_ == IntPtr.Zero)
				id_getPackageNamesVerifier_JLjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getPackageNamesVerifier", "(JLjava/lang/String;)Ljava/lang/String;");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The descriptor (JLjava/lang/String;) pairs the long with p0 and the string with p1.
			// Swapping the JValue order would hand Java the wrong JNI types.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getPackageNamesVerifier_JLjava_lang_String_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static IntPtr id_getVerifier_J;
		[Register ("getVerifier", "(J)Ljava/lang/String;", "")]
		public static unsafe string GetVerifier (long p0)
		{
			if (id_getVerifier_J == IntPtr.Zero)
				id_getVerifier_J = JNIEnv.GetStaticMethodID (class_ref, "getVerifier", "(J)Ljava/lang/String;");
			// Only a primitive long is passed, so there is no argument reference to release.
			// GetString releases the result reference.
			return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getVerifier_J, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// This is the reverse-call path for Release, built and cached like the other cb_ fields.
		/// </summary>
		static Delegate cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
			return cb_release;
		}

		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BelsaVexCore __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Release ();
		}
#pragma warning restore 0169

		static IntPtr id_release;
		[Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			// Release follows the same subclass dispatch rule as the other instance methods.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_release);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_release);
		}

		/// <summary>
		/// There are three requestBelsaVex overloads. Each needs its own ID field because a JNI
		/// method ID identifies one exact signature.
		/// </summary>
		static IntPtr id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		[Register ("requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void RequestBelsaVex (global::Android.Content.Context p0, string p1, string p2)
		{
			if (id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// The Context is passed as a Java object through JValue, so only the two strings need
			// local references to be created and deleted.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		static IntPtr id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_;
		[Register ("requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;)V", "")]
		public static unsafe void RequestBelsaVex (global::Android.Content.Context p0, string p1, string p2, global::Java.Util.Hashtable p3)
		{
			if (id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_ == IntPtr.Zero)
				id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_ = JNIEnv.GetStaticMethodID (class_ref, "requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// The Hashtable is already a Java object and is passed as is. This method creates no
			// reference for it and deletes none.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		static IntPtr id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_;
		[Register ("requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;Lcom/beldarex/BelsaVexNotifier;)V", "")]
		public static unsafe void RequestBelsaVex (global::Android.Content.Context p0, string p1, string p2, global::Java.Util.Hashtable p3, global::Beldarex.IBelsaVexNotifier p4)
		{
			if (id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_ == IntPtr.Zero)
				id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_ = JNIEnv.GetStaticMethodID (class_ref, "requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;Lcom/beldarex/BelsaVexNotifier;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// The five JValues follow the descriptor order: Context, String, String, Hashtable,
			// BelsaVexNotifier. Only the two string references are released afterward.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		static IntPtr id_saveTapPointsTotal_I;
		[Register ("saveTapPointsTotal", "(I)V", "")]
		public static unsafe void SaveTapPointsTotal (int p0)
		{
			if (id_saveTapPointsTotal_I == IntPtr.Zero)
				id_saveTapPointsTotal_I = JNIEnv.GetStaticMethodID (class_ref, "saveTapPointsTotal", "(I)V");
			// The int is passed by value, so there is nothing to release.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_saveTapPointsTotal_I, new JValue (p0));
		}

		static IntPtr id_setDebugDeviceID_Ljava_lang_String_;
		[Register ("setDebugDeviceID", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetDebugDeviceID (string p0)
		{
			if (id_setDebugDeviceID_Ljava_lang_String_ == IntPtr.Zero)
				id_setDebugDeviceID_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setDebugDeviceID", "(Ljava/lang/String;)V");
			// This string setter uses the same create, call and delete sequence as the UserID
			// setter. SetPlugin, SetSDKType and SetVideoIDs below do the same.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setDebugDeviceID_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_setPlugin_Ljava_lang_String_;
		[Register ("setPlugin", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetPlugin (string p0)
		{
			if (id_setPlugin_Ljava_lang_String_ == IntPtr.Zero)
				id_setPlugin_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setPlugin", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setPlugin_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static IntPtr id_setSDKType_Ljava_lang_String_;
		[Register ("setSDKType", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetSDKType (string p0)
		{
			if (id_setSDKType_Ljava_lang_String_ == IntPtr.Zero)
				id_setSDKType_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setSDKType", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setSDKType_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Callback plumbing for SetBeldarexViewNotifier overrides, with the same caching rule as the
		/// other cb_ fields.
		/// </summary>
		static Delegate cb_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_;
#pragma warning disable 0169
		static Delegate GetSetBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_Handler ()
		{
			if (cb_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_ == null)
				cb_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_);
			return cb_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_;
		}

		static void n_SetBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.BelsaVexCore __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore> (native__this, JniHandleOwnership.DoNotTransfer);
			// The notifier arrives as a Java reference and is wrapped as the managed interface,
			// again without taking ownership.
			global::Beldarex.IBeldarexViewNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexViewNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetBeldarexViewNotifier (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_;
		[Register ("setBeldarexViewNotifier", "(Lcom/beldarex/BeldarexViewNotifier;)V", "GetSetBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_Handler")]
		public virtual unsafe void SetBeldarexViewNotifier (global::Beldarex.IBeldarexViewNotifier p0)
		{
			if (id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_ == IntPtr.Zero)
				id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_ = JNIEnv.GetMethodID (class_ref, "setBeldarexViewNotifier", "(Lcom/beldarex/BeldarexViewNotifier;)V");
			// p0 is passed as a Java object reference, and the same subclass dispatch rule
			// applies.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_, new JValue (p0));
		}

		static IntPtr id_setVideoEnabled_Z;
		[Register ("setVideoEnabled", "(Z)V", "")]
		public static unsafe void SetVideoEnabled (bool p0)
		{
			if (id_setVideoEnabled_Z == IntPtr.Zero)
				id_setVideoEnabled_Z = JNIEnv.GetStaticMethodID (class_ref, "setVideoEnabled", "(Z)V");
			// JValue(bool) matches the JNI boolean Z in the descriptor.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setVideoEnabled_Z, new JValue (p0));
		}

		static IntPtr id_setVideoIDs_Ljava_lang_String_;
		[Register ("setVideoIDs", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetVideoIDs (string p0)
		{
			if (id_setVideoIDs_Ljava_lang_String_ == IntPtr.Zero)
				id_setVideoIDs_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setVideoIDs", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setVideoIDs_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// The four view methods that follow share one shape: a static call with a single int
		/// argument and no return value.
		/// </summary>
		static IntPtr id_viewDidClose_I;
		[Register ("viewDidClose", "(I)V", "")]
		public static unsafe void ViewDidClose (int p0)
		{
			if (id_viewDidClose_I == IntPtr.Zero)
				id_viewDidClose_I = JNIEnv.GetStaticMethodID (class_ref, "viewDidClose", "(I)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_viewDidClose_I, new JValue (p0));
		}

		static IntPtr id_viewDidOpen_I;
		[Register ("viewDidOpen", "(I)V", "")]
		public static unsafe void ViewDidOpen (int p0)
		{
			if (id_viewDidOpen_I == IntPtr.Zero)
				id_viewDidOpen_I = JNIEnv.GetStaticMethodID (class_ref, "viewDidOpen", "(I)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_viewDidOpen_I, new JValue (p0));
		}

		static IntPtr id_viewWillClose_I;
		[Register ("viewWillClose", "(I)V", "")]
		public static unsafe void ViewWillClose (int p0)
		{
			if (id_viewWillClose_I == IntPtr.Zero)
				id_viewWillClose_I = JNIEnv.GetStaticMethodID (class_ref, "viewWillClose", "(I)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_viewWillClose_I, new JValue (p0));
		}

		static IntPtr id_viewWillOpen_I;
		[Register ("viewWillOpen", "(I)V", "")]
		public static unsafe void ViewWillOpen (int p0)
		{
			if (id_viewWillOpen_I == IntPtr.Zero)
				id_viewWillOpen_I = JNIEnv.GetStaticMethodID (class_ref, "viewWillOpen", "(I)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_viewWillOpen_I, new JValue (p0));
		}

		/// <summary>
		/// Binds the inner Java class ConnectThread. As a non-static inner class, its Java
		/// constructor takes the outer BelsaVexCore as its first argument.
		/// </summary>
		[global::Android.Runtime.Register ("com/beldarex/BelsaVexCore$ConnectThread", DoNotGenerateAcw=true)]
		public class ConnectThread : global::Java.Lang.Object, global::Java.Lang.IRunnable {

			/// <summary>
			/// The nested class keeps its own class reference and method IDs. The outer class's IDs
			/// cannot be reused because they belong to a different Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/beldarex/BelsaVexCore$ConnectThread", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ConnectThread); }
			}

			protected ConnectThread (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			[Register (".ctor", "(Lcom/beldarex/BelsaVexCore;)V", "")]
			public unsafe ConnectThread (global::Beldarex.BelsaVexCore __self)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// For a subclass, the signature is built from the JNI name of the declaring
				// managed type. For example, a declaring type mapped to
				// com/beldarex/BelsaVexCore yields "(Lcom/beldarex/BelsaVexCore;)V".
				if (GetType () != typeof (ConnectThread)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "(L" + JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) GetType ()).DeclaringType) + ";)V", new JValue (__self)),
							JniHandleOwnership.TransferLocalRef);
					return;
				}

				// For a plain ConnectThread, the object is built with NewObject on the nested
				// class, with the outer instance as the only argument.
				if (id_ctor_Lcom_beldarex_BelsaVexCore_ == IntPtr.Zero)
					id_ctor_Lcom_beldarex_BelsaVexCore_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/beldarex/BelsaVexCore;)V");
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor_Lcom_beldarex_BelsaVexCore_, new JValue (__self)),
						JniHandleOwnership.TransferLocalRef);
			}

			static IntPtr id_ctor_Lcom_beldarex_BelsaVexCore_;

			static Delegate cb_run;
#pragma warning disable 0169
			/// <summary>
			/// Run is connectable, so Java calls to run on a managed subclass reach its Run
			/// override through this handler.
			/// </summary>
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				global::Beldarex.BelsaVexCore.ConnectThread __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore.ConnectThread> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			[Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				// A managed override that calls base.Run takes the nonvirtual branch, which runs
				// the Java run method.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_run);
			}

		}

		/// <summary>
		/// Binds the inner Java class PPAThread, a Runnable whose constructor takes the outer
		/// BelsaVexCore and a string.
		/// </summary>
		[global::Android.Runtime.Register ("com/beldarex/BelsaVexCore$PPAThread", DoNotGenerateAcw=true)]
		public class PPAThread : global::Java.Lang.Object, global::Java.Lang.IRunnable {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/beldarex/BelsaVexCore$PPAThread", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PPAThread); }
			}

			protected PPAThread (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			[Register (".ctor", "(Lcom/beldarex/BelsaVexCore;Ljava/lang/String;)V", "")]
			public unsafe PPAThread (global::Beldarex.BelsaVexCore __self, string p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// The string reference is created before the branch, so each return path below
				// deletes it. The early return above comes first, so nothing is allocated when a
				// handle already exists.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				if (GetType () != typeof (PPAThread)) {
					// The subclass signature is built the same way as in ConnectThread, with
					// ";Ljava/lang/String;)V" appended for the extra argument.
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "(L" + JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) GetType ()).DeclaringType) + ";Ljava/lang/String;)V", new JValue (__self), new JValue (native_p1)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.DeleteLocalRef (native_p1);
					return;
				}

				if (id_ctor_Lcom_beldarex_BelsaVexCore_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Lcom_beldarex_BelsaVexCore_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/beldarex/BelsaVexCore;Ljava/lang/String;)V");
				// NewObject receives the outer instance and the string. The new handle then
				// belongs to this wrapper, and the string reference is released afterward.
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor_Lcom_beldarex_BelsaVexCore_Ljava_lang_String_, new JValue (__self), new JValue (native_p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			static IntPtr id_ctor_Lcom_beldarex_BelsaVexCore_Ljava_lang_String_;

			static Delegate cb_run;
#pragma warning disable 0169
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				global::Beldarex.BelsaVexCore.PPAThread __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore.PPAThread> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			[Register ("run", "()V", "GetRunHandler")]
			public virtual unsafe void Run ()
			{
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_run);
			}

		}

		/// <summary>
		/// Binds the inner Java class PaidAppTimerTask, a TimerTask. Only the handle constructor
		/// exists, so managed code gets instances by wrapping Java objects, not by creating them.
		/// </summary>
		[global::Android.Runtime.Register ("com/beldarex/BelsaVexCore$PaidAppTimerTask", DoNotGenerateAcw=true)]
		public class PaidAppTimerTask : global::Java.Util.TimerTask {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/beldarex/BelsaVexCore$PaidAppTimerTask", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PaidAppTimerTask); }
			}

			protected PaidAppTimerTask (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			static Delegate cb_run;
#pragma warning disable 0169
			static Delegate GetRunHandler ()
			{
				if (cb_run == null)
					cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
				return cb_run;
			}

			static void n_Run (IntPtr jnienv, IntPtr native__this)
			{
				global::Beldarex.BelsaVexCore.PaidAppTimerTask __this = global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVexCore.PaidAppTimerTask> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.Run ();
			}
#pragma warning restore 0169

			static IntPtr id_run;
			[Register ("run", "()V", "GetRunHandler")]
			public override unsafe void Run ()
			{
				if (id_run == IntPtr.Zero)
					id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_run);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_run);
			}

		}
	}
}
