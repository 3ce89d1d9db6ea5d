/*
 * Lets managed code use a Java object that implements com/beldarex/BeldarexAwardPointsNotifier as
 * an IBeldarexAwardPointsNotifier, with calls crossing JNI in both directions. The constructor
 * checks the handle and keeps a global reference to the object's runtime class. Each managed
 * method uses that class to look up its JNI method ID once, then calls into Java. The static n_
 * methods run the other way: they receive calls from native code, find the managed peer for the
 * Java object and forward the call to it. Dispose frees the class reference.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	[global::Android.Runtime.Register ("com/beldarex/BeldarexAwardPointsNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexAwardPointsNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexAwardPointsNotifier {
		/// <summary>
		/// Global reference to this instance's concrete runtime class, not the interface; method
		/// IDs are resolved against it, and it stays valid until Dispose.
		/// </summary>
		IntPtr class_ref;

		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexAwardPointsNotifier");

		public static IBeldarexAwardPointsNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBeldarexAwardPointsNotifier> (handle, transfer);
		}

		/// <summary>
		/// Validate runs as the argument to the base constructor. A handle that fails the check
		/// throws InvalidCastException before the base class wraps it and before any class
		/// reference is taken.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexAwardPointsNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Setting the field to zero after deleting it means a second Dispose call skips the
			// delete instead of freeing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBeldarexAwardPointsNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame. Promoting it to a global reference and then freeing the local one lets later
			// calls on other frames use the class.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexAwardPointsNotifierInvoker); }
		}

		static Delegate cb_getAwardPointsResponse_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetGetAwardPointsResponse_Ljava_lang_String_IHandler ()
		{
			// The wrapped delegate is built on the first request and stored in a static field, so
			// every later request gets the same instance.
			if (cb_getAwardPointsResponse_Ljava_lang_String_I == null)
				cb_getAwardPointsResponse_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_GetAwardPointsResponse_Ljava_lang_String_I);
			return cb_getAwardPointsResponse_Ljava_lang_String_I;
		}

		static void n_GetAwardPointsResponse_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_currencyName, int pointTotal)
		{
			// DoNotTransfer means the Java side keeps ownership of both references. The managed
			// peer and the string are read without taking over or releasing them.
			global::Beldarex.IBeldarexAwardPointsNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexAwardPointsNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			string currencyName = JNIEnv.GetString (native_currencyName, JniHandleOwnership.DoNotTransfer);
			__this.GetAwardPointsResponse (currencyName, pointTotal);
		}
#pragma warning restore 0169

		IntPtr id_getAwardPointsResponse_Ljava_lang_String_I;
		public void GetAwardPointsResponse (string currencyName, int pointTotal)
		{
			// The ID is cached per instance because class_ref is the instance's own runtime class.
			// The signature means one String and one int, returning void.
			if (id_getAwardPointsResponse_Ljava_lang_String_I == IntPtr.Zero)
				id_getAwardPointsResponse_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "getAwardPointsResponse", "(Ljava/lang/String;I)V");
			// NewString creates a local Java string reference that is freed right after the call,
			// so repeated calls do not pile up local references.
			IntPtr native_currencyName = JNIEnv.NewString (currencyName);
			JNIEnv.CallVoidMethod  (Handle, id_getAwardPointsResponse_Ljava_lang_String_I, new JValue (native_currencyName), new JValue (pointTotal));
			JNIEnv.DeleteLocalRef (native_currencyName);
		}

		static Delegate cb_getAwardPointsResponseFailed_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetAwardPointsResponseFailed_Ljava_lang_String_Handler ()
		{
			if (cb_getAwardPointsResponseFailed_Ljava_lang_String_ == null)
				cb_getAwardPointsResponseFailed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetAwardPointsResponseFailed_Ljava_lang_String_);
			return cb_getAwardPointsResponseFailed_Ljava_lang_String_;
		}

		static void n_GetAwardPointsResponseFailed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			global::Beldarex.IBeldarexAwardPointsNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexAwardPointsNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			string error = JNIEnv.GetString (native_error, JniHandleOwnership.DoNotTransfer);
			__this.GetAwardPointsResponseFailed (error);
		}
#pragma warning restore 0169

		IntPtr id_getAwardPointsResponseFailed_Ljava_lang_String_;
		public void GetAwardPointsResponseFailed (string error)
		{
			// Same lookup, cache and call steps as GetAwardPointsResponse, with a signature of a
			// single String returning void.
			if (id_getAwardPointsResponseFailed_Ljava_lang_String_ == IntPtr.Zero)
				id_getAwardPointsResponseFailed_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAwardPointsResponseFailed", "(Ljava/lang/String;)V");
			IntPtr native_error = JNIEnv.NewString (error);
			JNIEnv.CallVoidMethod  (Handle, id_getAwardPointsResponseFailed_Ljava_lang_String_, new JValue (native_error));
			JNIEnv.DeleteLocalRef (native_error);
		}

	}
}
