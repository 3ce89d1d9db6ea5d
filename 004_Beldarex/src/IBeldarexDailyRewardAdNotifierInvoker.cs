/*
 * Lets managed code use a Java object that implements com/beldarex/BeldarexDailyRewardAdNotifier
 * as an IBeldarexDailyRewardAdNotifier, with calls crossing JNI in both directions. Construction
 * validates the handle and stores a global reference to the runtime class, and each managed method
 * resolves its method ID against that class. The static n_ callbacks find the managed peer and
 * forward to it. Neither callback carries a string, so no local references are made per call.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	[global::Android.Runtime.Register ("com/beldarex/BeldarexDailyRewardAdNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexDailyRewardAdNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexDailyRewardAdNotifier {
		/// <summary>
		/// Owned by this instance: the constructor creates it, and Dispose deletes it and resets it
		/// to zero.
		/// </summary>
		IntPtr class_ref;

		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexDailyRewardAdNotifier");

		public static IBeldarexDailyRewardAdNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBeldarexDailyRewardAdNotifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object is not an instance of the notifier interface is rejected here,
			// before the base constructor takes it over.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexDailyRewardAdNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBeldarexDailyRewardAdNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// The local class reference is freed right away because only the global copy is kept.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexDailyRewardAdNotifierInvoker); }
		}

		static Delegate cb_getDailyRewardAdResponse;
#pragma warning disable 0169
		static Delegate GetGetDailyRewardAdResponseHandler ()
		{
			// The wrapper delegate is created lazily and then reused for every later request.
			if (cb_getDailyRewardAdResponse == null)
				cb_getDailyRewardAdResponse = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_GetDailyRewardAdResponse);
			return cb_getDailyRewardAdResponse;
		}

		static void n_GetDailyRewardAdResponse (IntPtr jnienv, IntPtr native__this)
		{
			// The managed peer is looked up without taking ownership of the handle, because the
			// reference belongs to the calling native frame.
			global::Beldarex.IBeldarexDailyRewardAdNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexDailyRewardAdNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.GetDailyRewardAdResponse ();
		}
#pragma warning restore 0169

		IntPtr id_getDailyRewardAdResponse;
		public void GetDailyRewardAdResponse ()
		{
			// The signature "()V" means no arguments and no return value, so the call carries only
			// the instance handle and the cached ID.
			if (id_getDailyRewardAdResponse == IntPtr.Zero)
				id_getDailyRewardAdResponse = JNIEnv.GetMethodID (class_ref, "getDailyRewardAdResponse", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_getDailyRewardAdResponse);
		}

		static Delegate cb_getDailyRewardAdResponseFailed_I;
#pragma warning disable 0169
		static Delegate GetGetDailyRewardAdResponseFailed_IHandler ()
		{
			if (cb_getDailyRewardAdResponseFailed_I == null)
				cb_getDailyRewardAdResponseFailed_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_GetDailyRewardAdResponseFailed_I);
			return cb_getDailyRewardAdResponseFailed_I;
		}

		static void n_GetDailyRewardAdResponseFailed_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Beldarex.IBeldarexDailyRewardAdNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexDailyRewardAdNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.GetDailyRewardAdResponseFailed (p0);
		}
#pragma warning restore 0169

		IntPtr id_getDailyRewardAdResponseFailed_I;
		public void GetDailyRewardAdResponseFailed (int p0)
		{
			if (id_getDailyRewardAdResponseFailed_I == IntPtr.Zero)
				id_getDailyRewardAdResponseFailed_I = JNIEnv.GetMethodID (class_ref, "getDailyRewardAdResponseFailed", "(I)V");
			// The int is passed through JValue as a primitive, so there is no local reference to
			// create or free around the call.
			JNIEnv.CallVoidMethod  (Handle, id_getDailyRewardAdResponseFailed_I, new JValue (p0));
		}

	}
}
