/*
 * Bridges a Java listener for featured-app results and its C# implementation in both directions.
 * The constructor checks the handle against the interface class, then keeps a global reference to
 * the object's runtime class. The outgoing instance methods use that reference to look up and
 * cache their method IDs before calling into Java. Calls arriving from Java enter the static n_
 * methods, which find the managed peer for the Java this pointer, convert each argument handle and
 * forward to the C# implementation.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// Wraps a Java object that implements com.beldarex.BeldarexFeaturedAppNotifier so C# code can call
	/// it, and routes Java calls on that interface into the managed implementation.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/beldarex/BeldarexFeaturedAppNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexFeaturedAppNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexFeaturedAppNotifier, global::Android.Runtime.IJavaObject {
	
		/// <summary>
		/// Looked up once for the type and used only by Validate to check incoming handles against
		/// the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexFeaturedAppNotifier");
	
		/// <summary>
		/// Global reference to the wrapped object's concrete class; both outgoing methods look up
		/// their method IDs against it, and Dispose resets it to zero.
		/// </summary>
		IntPtr class_ref;
	
		public static global::Beldarex.IBeldarexFeaturedAppNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFeaturedAppNotifier> (handle, transfer);
		}
		
		/// <summary>
		/// Runs inside the base-constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException before any wrapper state is built; the message names the handle's
		/// actual class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexFeaturedAppNotifier"));
			return handle;
		}
	
		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset below make a repeated Dispose harmless: the global
			// reference is deleted at most once before the base class releases the object handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
	
		public IBeldarexFeaturedAppNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference valid only in the current JNI frame, so it
			// is promoted to a global reference kept for the wrapper's lifetime and the local one
			// is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexFeaturedAppNotifierInvoker); }
		}
	
		static Delegate cb_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_;
		/// <summary>
		/// Creates the Java-callable wrapper around n_GetFeaturedAppResponse on first request and
		/// returns the same static delegate afterwards, so one delegate serves all instances.
		/// </summary>
		static Delegate GetGetFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_Handler ()
		{
			if (cb_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_ == null)
				cb_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_GetFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_));
			return cb_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_;
		}
	
		static void n_GetFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_featuredAppObject)
		{
			// DoNotTransfer because both handles belong to the calling Java frame, so the peer
			// lookups must not take or free them; the Java argument becomes its managed
			// BeldarexFeaturedAppObject peer before dispatch.
			global::Beldarex.IBeldarexFeaturedAppNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFeaturedAppNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.BeldarexFeaturedAppObject featuredAppObject = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexFeaturedAppObject> (native_featuredAppObject, JniHandleOwnership.DoNotTransfer);
			__this.GetFeaturedAppResponse (featuredAppObject);
		}
	
		IntPtr id_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_;
		public void GetFeaturedAppResponse (global::Beldarex.BeldarexFeaturedAppObject featuredAppObject)
		{
			// The method ID is looked up on first call and cached on this instance; the signature
			// "(Lcom/beldarex/BeldarexFeaturedAppObject;)V" selects the method taking that object
			// and returning void.
			if (id_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_ == IntPtr.Zero)
				id_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_ = JNIEnv.GetMethodID (class_ref, "getFeaturedAppResponse", "(Lcom/beldarex/BeldarexFeaturedAppObject;)V");
			JNIEnv.CallVoidMethod (Handle, id_getFeaturedAppResponse_Lcom_beldarex_BeldarexFeaturedAppObject_, new JValue (featuredAppObject));
		}
	
		static Delegate cb_getFeaturedAppResponseFailed_Ljava_lang_String_;
		static Delegate GetGetFeaturedAppResponseFailed_Ljava_lang_String_Handler ()
		{
			if (cb_getFeaturedAppResponseFailed_Ljava_lang_String_ == null)
				cb_getFeaturedAppResponseFailed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_GetFeaturedAppResponseFailed_Ljava_lang_String_));
			return cb_getFeaturedAppResponseFailed_Ljava_lang_String_;
		}
	
		static void n_GetFeaturedAppResponseFailed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.IBeldarexFeaturedAppNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFeaturedAppNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetFeaturedAppResponseFailed (p0);
		}
	
		IntPtr id_getFeaturedAppResponseFailed_Ljava_lang_String_;
		public void GetFeaturedAppResponseFailed (string p0)
		{
			if (id_getFeaturedAppResponseFailed_Ljava_lang_String_ == IntPtr.Zero)
				id_getFeaturedAppResponseFailed_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFeaturedAppResponseFailed", "(Ljava/lang/String;)V");
			// NewString makes a local Java string for the call; it is deleted right after so
			// repeated calls do not accumulate local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (Handle, id_getFeaturedAppResponseFailed_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}
	
	}
}
