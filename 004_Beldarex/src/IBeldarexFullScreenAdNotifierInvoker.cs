/*
 * Forwards full-screen ad success and failure notifications between a Java listener and C#. Calls
 * from Java enter through the static n_ methods, which resolve the managed peer and invoke it.
 * Calls from C# go out through the instance methods, which look up method IDs on the class
 * reference taken in the constructor. Neither callback carries an object or string argument, so no
 * local references are created per call.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// Wraps a Java object that implements com.beldarex.BeldarexFullScreenAdNotifier, in both
	/// directions between Java and C#.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/beldarex/BeldarexFullScreenAdNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexFullScreenAdNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexFullScreenAdNotifier, global::Android.Runtime.IJavaObject {
	
		/// <summary>
		/// Used only by Validate to reject handles that do not implement the interface.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexFullScreenAdNotifier");
	
		IntPtr class_ref;
	
		public static global::Beldarex.IBeldarexFullScreenAdNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFullScreenAdNotifier> (handle, transfer);
		}
		
		static IntPtr Validate (IntPtr handle)
		{
			// Evaluated in the base-constructor argument, so a wrong-typed handle throws before
			// the wrapper owns anything.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexFullScreenAdNotifier"));
			return handle;
		}
	
		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference at most once; the reset keeps a repeated Dispose
			// from freeing it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
	
		public IBeldarexFullScreenAdNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one that lives until Dispose, and
			// the local one is freed immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexFullScreenAdNotifierInvoker); }
		}
	
		/// <summary>
		/// Builds the Java-callable delegate for n_GetFullScreenAdResponse once and returns the
		/// cached static delegate on later requests.
		/// </summary>
		static Delegate cb_getFullScreenAdResponse;		static Delegate GetGetFullScreenAdResponseHandler ()
		{
			if (cb_getFullScreenAdResponse == null)
				cb_getFullScreenAdResponse = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_GetFullScreenAdResponse));
			return cb_getFullScreenAdResponse;
		}
	
		static void n_GetFullScreenAdResponse (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the incoming handle with the Java caller.
			global::Beldarex.IBeldarexFullScreenAdNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFullScreenAdNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.GetFullScreenAdResponse ();
		}
	
		IntPtr id_getFullScreenAdResponse;
		public void GetFullScreenAdResponse ()
		{
			// "()V" means no arguments and a void return; the ID is fetched on first use and
			// cached in this instance.
			if (id_getFullScreenAdResponse == IntPtr.Zero)
				id_getFullScreenAdResponse = JNIEnv.GetMethodID (class_ref, "getFullScreenAdResponse", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_getFullScreenAdResponse);
		}
	
		static Delegate cb_getFullScreenAdResponseFailed_I;
		static Delegate GetGetFullScreenAdResponseFailed_IHandler ()
		{
			if (cb_getFullScreenAdResponseFailed_I == null)
				cb_getFullScreenAdResponseFailed_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_GetFullScreenAdResponseFailed_I));
			return cb_getFullScreenAdResponseFailed_I;
		}
	
		static void n_GetFullScreenAdResponseFailed_I (IntPtr jnienv, IntPtr native__this, int error)
		{
			global::Beldarex.IBeldarexFullScreenAdNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexFullScreenAdNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.GetFullScreenAdResponseFailed (error);
		}
	
		IntPtr id_getFullScreenAdResponseFailed_I;
		public void GetFullScreenAdResponseFailed (int error)
		{
			if (id_getFullScreenAdResponseFailed_I == IntPtr.Zero)
				id_getFullScreenAdResponseFailed_I = JNIEnv.GetMethodID (class_ref, "getFullScreenAdResponseFailed", "(I)V");
			// The int error code passes to Java unchanged as a JNI int.
			JNIEnv.CallVoidMethod (Handle, id_getFullScreenAdResponseFailed_I, new JValue (error));
		}
	
	}
}
