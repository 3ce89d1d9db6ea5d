/*
 * Passes spend-currency results between a Java listener and C#. A success callback carries a
 * currency name and total, and a failure callback carries an error string. Java-side calls arrive
 * in the static n_ methods and reach the managed peer. C#-side calls go through method IDs looked
 * up on the class reference the constructor stores. Managed strings become temporary Java strings
 * for each outgoing call and are released after it.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// Wraps a Java object that implements com.beldarex.BeldarexSpendPointsNotifier, which reports the
	/// result of spending currency.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/beldarex/BeldarexSpendPointsNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexSpendPointsNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexSpendPointsNotifier, global::Android.Runtime.IJavaObject {
	
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexSpendPointsNotifier");
	
		/// <summary>
		/// Global reference to the wrapped object's class, owned by this instance from construction
		/// until Dispose.
		/// </summary>
		IntPtr class_ref;
	
		/// <summary>
		/// Finds or creates the managed peer for a handle; transfer decides who owns the reference
		/// afterwards.
		/// </summary>
		public static global::Beldarex.IBeldarexSpendPointsNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexSpendPointsNotifier> (handle, transfer);
		}
		
		static IntPtr Validate (IntPtr handle)
		{
			// Checked in the base-constructor argument, so no wrapper is built around a handle of
			// the wrong type.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexSpendPointsNotifier"));
			return handle;
		}
	
		protected override void Dispose (bool disposing)
		{
			// Deleting only a nonzero reference and then zeroing it keeps a second Dispose from
			// freeing the same global reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
	
		public IBeldarexSpendPointsNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local reference is promoted to a global one so it stays valid past this call,
			// then the local copy is released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexSpendPointsNotifierInvoker); }
		}
	
		static Delegate cb_getSpendPointsResponse_Ljava_lang_String_I;
		/// <summary>
		/// Creates the Java-callable delegate for n_GetSpendPointsResponse_Ljava_lang_String_I on
		/// first use; all later requests share it.
		/// </summary>
		static Delegate GetGetSpendPointsResponse_Ljava_lang_String_IHandler ()
		{
			if (cb_getSpendPointsResponse_Ljava_lang_String_I == null)
				cb_getSpendPointsResponse_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, int> (n_GetSpendPointsResponse_Ljava_lang_String_I));
			return cb_getSpendPointsResponse_Ljava_lang_String_I;
		}
	
		static void n_GetSpendPointsResponse_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_currencyName, int pointTotal)
		{
			// Handles stay owned by Java (DoNotTransfer); the currency name is copied into a
			// managed string before the peer is called.
			global::Beldarex.IBeldarexSpendPointsNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexSpendPointsNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			string currencyName = JNIEnv.GetString (native_currencyName, JniHandleOwnership.DoNotTransfer);
			__this.GetSpendPointsResponse (currencyName, pointTotal);
		}
	
		IntPtr id_getSpendPointsResponse_Ljava_lang_String_I;
		public void GetSpendPointsResponse (string currencyName, int pointTotal)
		{
			// The method ID is cached on this instance after the first lookup against the object's
			// own class, using the String-and-int, void-returning signature.
			if (id_getSpendPointsResponse_Ljava_lang_String_I == IntPtr.Zero)
				id_getSpendPointsResponse_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "getSpendPointsResponse", "(Ljava/lang/String;I)V");
			IntPtr native_currencyName = JNIEnv.NewString (currencyName);
			JNIEnv.CallVoidMethod (Handle, id_getSpendPointsResponse_Ljava_lang_String_I, new JValue (native_currencyName), new JValue (pointTotal));
			JNIEnv.DeleteLocalRef (native_currencyName);
		}
	
		static Delegate cb_getSpendPointsResponseFailed_Ljava_lang_String_;
		static Delegate GetGetSpendPointsResponseFailed_Ljava_lang_String_Handler ()
		{
			if (cb_getSpendPointsResponseFailed_Ljava_lang_String_ == null)
				cb_getSpendPointsResponseFailed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_GetSpendPointsResponseFailed_Ljava_lang_String_));
			return cb_getSpendPointsResponseFailed_Ljava_lang_String_;
		}
	
		static void n_GetSpendPointsResponseFailed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			global::Beldarex.IBeldarexSpendPointsNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexSpendPointsNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			string error = JNIEnv.GetString (native_error, JniHandleOwnership.DoNotTransfer);
			__this.GetSpendPointsResponseFailed (error);
		}
	
		IntPtr id_getSpendPointsResponseFailed_Ljava_lang_String_;
		public void GetSpendPointsResponseFailed (string error)
		{
			if (id_getSpendPointsResponseFailed_Ljava_lang_String_ == IntPtr.Zero)
				id_getSpendPointsResponseFailed_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getSpendPointsResponseFailed", "(Ljava/lang/String;)V");
			// The temporary Java string lives only across the call and is deleted afterwards to
			// keep the local reference count flat.
			IntPtr native_error = JNIEnv.NewString (error);
			JNIEnv.CallVoidMethod (Handle, id_getSpendPointsResponseFailed_Ljava_lang_String_, new JValue (native_error));
			JNIEnv.DeleteLocalRef (native_error);
		}
	
	}
}
