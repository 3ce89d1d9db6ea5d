/*
 * Links a Java video-event listener with C#, carrying start, completion and error-code events
 * either way. Java calls land in the static n_ methods, which look up the managed peer without
 * taking ownership of the handle and invoke the matching method. C# calls go out through JNI,
 * using method IDs resolved against the class reference held since construction. No callback here
 * passes an object or string, so no per-call references are created or freed.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// Wraps a Java object that implements com.beldarex.BeldarexVideoNotifier, which reports video
	/// start, completion and error.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/beldarex/BeldarexVideoNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexVideoNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexVideoNotifier, global::Android.Runtime.IJavaObject {
	
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexVideoNotifier");
	
		/// <summary>
		/// Global reference to the object's concrete class, created in the constructor and deleted
		/// in Dispose.
		/// </summary>
		IntPtr class_ref;
	
		public static global::Beldarex.IBeldarexVideoNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexVideoNotifier> (handle, transfer);
		}
		
		static IntPtr Validate (IntPtr handle)
		{
			// Fails fast with InvalidCastException if the handle is not a BeldarexVideoNotifier.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexVideoNotifier"));
			return handle;
		}
	
		protected override void Dispose (bool disposing)
		{
			// The guard and the reset below mean a second Dispose does not delete the global
			// reference again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
	
		public IBeldarexVideoNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference valid only in this JNI frame; it is copied
			// to a global reference and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexVideoNotifierInvoker); }
		}
	
		/// <summary>
		/// Wraps n_VideoComplete for Java on first request and returns the cached static delegate
		/// afterwards.
		/// </summary>
		static Delegate cb_videoComplete;		static Delegate GetVideoCompleteHandler ()
		{
			if (cb_videoComplete == null)
				cb_videoComplete = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_VideoComplete));
			return cb_videoComplete;
		}
	
		static void n_VideoComplete (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the this handle stays owned by the Java caller.
			global::Beldarex.IBeldarexVideoNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexVideoNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.VideoComplete ();
		}
	
		IntPtr id_videoComplete;
		public void VideoComplete ()
		{
			// The first call resolves "videoComplete" with signature "()V", no arguments and a
			// void return, and caches the ID on this instance.
			if (id_videoComplete == IntPtr.Zero)
				id_videoComplete = JNIEnv.GetMethodID (class_ref, "videoComplete", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_videoComplete);
		}
	
		static Delegate cb_videoError_I;
		static Delegate GetVideoError_IHandler ()
		{
			if (cb_videoError_I == null)
				cb_videoError_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, int> (n_VideoError_I));
			return cb_videoError_I;
		}
	
		/// <summary>
		/// statusCode arrives as a plain JNI int and is forwarded unchanged.
		/// </summary>
		static void n_VideoError_I (IntPtr jnienv, IntPtr native__this, int statusCode)
		{
			global::Beldarex.IBeldarexVideoNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexVideoNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.VideoError (statusCode);
		}
	
		IntPtr id_videoError_I;
		public void VideoError (int statusCode)
		{
			// The same lazy per-instance lookup, here for "(I)V", one int argument and a void
			// return.
			if (id_videoError_I == IntPtr.Zero)
				id_videoError_I = JNIEnv.GetMethodID (class_ref, "videoError", "(I)V");
			JNIEnv.CallVoidMethod (Handle, id_videoError_I, new JValue (statusCode));
		}
	
		static Delegate cb_videoStart;		static Delegate GetVideoStartHandler ()
		{
			if (cb_videoStart == null)
				cb_videoStart = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_VideoStart));
			return cb_videoStart;
		}
	
		static void n_VideoStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.IBeldarexVideoNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexVideoNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.VideoStart ();
		}
	
		IntPtr id_videoStart;
		public void VideoStart ()
		{
			if (id_videoStart == IntPtr.Zero)
				id_videoStart = JNIEnv.GetMethodID (class_ref, "videoStart", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_videoStart);
		}
	
	}
}
