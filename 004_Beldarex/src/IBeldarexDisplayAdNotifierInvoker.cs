/*
 * Lets managed code use a Java object that implements com/beldarex/BeldarexDisplayAdNotifier as an
 * IBeldarexDisplayAdNotifier, with calls crossing JNI in both directions. The constructor
 * validates the handle and caches a global reference to the runtime class, and the managed methods
 * resolve their method IDs against it on first use. The static n_ callbacks turn Java arguments
 * into managed ones, either an Android View peer or a string, before forwarding to the managed
 * implementation.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	[global::Android.Runtime.Register ("com/beldarex/BeldarexDisplayAdNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexDisplayAdNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexDisplayAdNotifier {
		IntPtr class_ref;

		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexDisplayAdNotifier");

		public static IBeldarexDisplayAdNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBeldarexDisplayAdNotifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// The check happens before the base constructor receives the handle, so a mismatched
			// object never becomes a wrapper.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexDisplayAdNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Guarded and reset so the global class reference is deleted at most once before the
			// base dispose runs.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBeldarexDisplayAdNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Only the global copy of the class reference survives the constructor; the local one
			// is freed right after promotion.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexDisplayAdNotifierInvoker); }
		}

		static Delegate cb_getDisplayAdResponse_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetGetDisplayAdResponse_Landroid_view_View_Handler ()
		{
			// Caches the wrapped delegate on first use, so every later request returns the same
			// delegate.
			if (cb_getDisplayAdResponse_Landroid_view_View_ == null)
				cb_getDisplayAdResponse_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetDisplayAdResponse_Landroid_view_View_);
			return cb_getDisplayAdResponse_Landroid_view_View_;
		}

		static void n_GetDisplayAdResponse_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.IBeldarexDisplayAdNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexDisplayAdNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			// The View argument is wrapped as a managed peer without taking ownership of it, in
			// the same way as the notifier itself.
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetDisplayAdResponse (p0);
		}
#pragma warning restore 0169

		IntPtr id_getDisplayAdResponse_Landroid_view_View_;
		public void GetDisplayAdResponse (global::Android.Views.View p0)
		{
			// The signature names android.view.View as the single parameter, so a View is required
			// here; a string or another type would not match.
			if (id_getDisplayAdResponse_Landroid_view_View_ == IntPtr.Zero)
				id_getDisplayAdResponse_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "getDisplayAdResponse", "(Landroid/view/View;)V");
			// JValue wraps the View's existing handle, so unlike the string overload no new local
			// reference is created or deleted.
			JNIEnv.CallVoidMethod  (Handle, id_getDisplayAdResponse_Landroid_view_View_, new JValue (p0));
		}

		static Delegate cb_getDisplayAdResponseFailed_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetDisplayAdResponseFailed_Ljava_lang_String_Handler ()
		{
			if (cb_getDisplayAdResponseFailed_Ljava_lang_String_ == null)
				cb_getDisplayAdResponseFailed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetDisplayAdResponseFailed_Ljava_lang_String_);
			return cb_getDisplayAdResponseFailed_Ljava_lang_String_;
		}

		static void n_GetDisplayAdResponseFailed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.IBeldarexDisplayAdNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexDisplayAdNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetDisplayAdResponseFailed (p0);
		}
#pragma warning restore 0169

		IntPtr id_getDisplayAdResponseFailed_Ljava_lang_String_;
		public void GetDisplayAdResponseFailed (string p0)
		{
			if (id_getDisplayAdResponseFailed_Ljava_lang_String_ == IntPtr.Zero)
				id_getDisplayAdResponseFailed_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getDisplayAdResponseFailed", "(Ljava/lang/String;)V");
			// Here the argument is a string, so it needs a temporary local Java string that is
			// deleted once CallVoidMethod returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod  (Handle, id_getDisplayAdResponseFailed_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
