/*
 * Lets managed code use a Java object that implements com/beldarex/BelsaVexNotifier as an
 * IBelsaVexNotifier. The type has two methods with no arguments. The constructor stores a global
 * reference to the object's runtime class, the managed methods resolve and cache their method IDs
 * against it, and the static n_ callbacks take Java-side calls to the managed peer. Dispose
 * releases the class reference.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	[global::Android.Runtime.Register ("com/beldarex/BelsaVexNotifier", DoNotGenerateAcw=true)]
	internal class IBelsaVexNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBelsaVexNotifier {
		IntPtr class_ref;

		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BelsaVexNotifier");

		public static IBelsaVexNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBelsaVexNotifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles that do not implement BelsaVexNotifier before the wrapper takes
			// ownership.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BelsaVexNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reset to zero keeps a repeated Dispose from deleting the global reference a
			// second time.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBelsaVexNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is valid only in this frame, so it is
			// promoted to a global reference and the local copy is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBelsaVexNotifierInvoker); }
		}

		static Delegate cb_connectFail;
#pragma warning disable 0169
		static Delegate GetConnectFailHandler ()
		{
			// The delegate is built only once, then kept in a static field and reused.
			if (cb_connectFail == null)
				cb_connectFail = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ConnectFail);
			return cb_connectFail;
		}

		static void n_ConnectFail (IntPtr jnienv, IntPtr native__this)
		{
			// The peer is fetched without ownership transfer because the handle belongs to the
			// calling native frame.
			global::Beldarex.IBelsaVexNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBelsaVexNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ConnectFail ();
		}
#pragma warning restore 0169

		IntPtr id_connectFail;
		public void ConnectFail ()
		{
			// Each method caches its own ID, so calling ConnectFail does not resolve the ID for
			// ConnectSuccess.
			if (id_connectFail == IntPtr.Zero)
				id_connectFail = JNIEnv.GetMethodID (class_ref, "connectFail", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_connectFail);
		}

		static Delegate cb_connectSuccess;
#pragma warning disable 0169
		static Delegate GetConnectSuccessHandler ()
		{
			if (cb_connectSuccess == null)
				cb_connectSuccess = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ConnectSuccess);
			return cb_connectSuccess;
		}

		static void n_ConnectSuccess (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.IBelsaVexNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBelsaVexNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ConnectSuccess ();
		}
#pragma warning restore 0169

		IntPtr id_connectSuccess;
		public void ConnectSuccess ()
		{
			// With the "()V" signature, only the instance handle and the cached ID cross into
			// Java.
			if (id_connectSuccess == IntPtr.Zero)
				id_connectSuccess = JNIEnv.GetMethodID (class_ref, "connectSuccess", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_connectSuccess);
		}

	}
}
