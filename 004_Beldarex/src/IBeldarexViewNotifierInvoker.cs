/*
 * Lets managed code hold a Java object that implements com/beldarex/BeldarexViewNotifier and call
 * its four view open/close notifications, and lets Java call back into a managed implementation of
 * them. The constructor checks the handle against a class reference looked up once when the type
 * loads. It then keeps a global reference to the object's runtime class, which is used for method
 * ID lookups and released on Dispose. Each outgoing call caches its method ID on first use and
 * passes viewType as one JValue. The static handler getters each cache one delegate, which
 * forwards native calls to the managed object found from the handle.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Beldarex {
	/// <summary>
	/// Wraps a Java object that implements com/beldarex/BeldarexViewNotifier so managed code can
	/// call it; DoNotGenerateAcw means no Java peer class is generated for this type.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute("com/beldarex/BeldarexViewNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexViewNotifierInvoker : Java.Lang.Object, IBeldarexViewNotifier {
		/// <summary>
		/// Resolved once for the whole type; Validate tests every incoming handle against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexViewNotifier");
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer that the runtime resolves for the handle, which need not be a
		/// new invoker.
		/// </summary>
		public static IBeldarexViewNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IBeldarexViewNotifier> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle of the wrong Java type throws
		/// InvalidCastException before anything is wrapped; the message names the actual Java
		/// class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexViewNotifier"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before base disposal; zeroing it makes a repeated
		/// Dispose skip the delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns the object's runtime class, possibly a subclass; promoting it to
		/// a global reference keeps it valid beyond the current JNI frame, and the local reference
		/// is freed at once.
		/// </summary>
		public IBeldarexViewNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Returns the same global class reference that the method ID lookups use.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexViewNotifierInvoker); }
		}

		static Delegate cb_viewDidClose_I;
		/// <summary>
		/// Builds the JNI-callable delegate on the first request and returns the same one
		/// afterwards.
		/// </summary>
		static Delegate GetViewDidClose_IHandler ()
		{
			if (cb_viewDidClose_I == null)
				cb_viewDidClose_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ViewDidClose_I);
			return cb_viewDidClose_I;
		}

		/// <summary>
		/// Looks up the managed peer without taking ownership of the handle, then dispatches the
		/// int unchanged.
		/// </summary>
		static void n_ViewDidClose_I (IntPtr jnienv, IntPtr native__this, int viewType)
		{
			IBeldarexViewNotifier __this = global::Java.Lang.Object.GetObject<IBeldarexViewNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ViewDidClose (viewType);
		}

		IntPtr id_viewDidClose_I;
		/// <summary>
		/// A zero ID means it has not been looked up yet; "(I)V" selects the overload taking one
		/// int and returning void.
		/// </summary>
		public void ViewDidClose (int viewType)
		{
			if (id_viewDidClose_I == IntPtr.Zero)
				id_viewDidClose_I = JNIEnv.GetMethodID (class_ref, "viewDidClose", "(I)V");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (viewType);
			JNIEnv.CallVoidMethod  (Handle, id_viewDidClose_I, __args);
		}

		static Delegate cb_viewDidOpen_I;
		/// <summary>
		/// Same caching as the other handler getters, wrapping n_ViewDidOpen_I.
		/// </summary>
		static Delegate GetViewDidOpen_IHandler ()
		{
			if (cb_viewDidOpen_I == null)
				cb_viewDidOpen_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ViewDidOpen_I);
			return cb_viewDidOpen_I;
		}

		static void n_ViewDidOpen_I (IntPtr jnienv, IntPtr native__this, int viewType)
		{
			IBeldarexViewNotifier __this = global::Java.Lang.Object.GetObject<IBeldarexViewNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ViewDidOpen (viewType);
		}

		IntPtr id_viewDidOpen_I;
		public void ViewDidOpen (int viewType)
		{
			if (id_viewDidOpen_I == IntPtr.Zero)
				id_viewDidOpen_I = JNIEnv.GetMethodID (class_ref, "viewDidOpen", "(I)V");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (viewType);
			JNIEnv.CallVoidMethod  (Handle, id_viewDidOpen_I, __args);
		}

		static Delegate cb_viewWillClose_I;
		/// <summary>
		/// Cached delegate wrapping n_ViewWillClose_I.
		/// </summary>
		static Delegate GetViewWillClose_IHandler ()
		{
			if (cb_viewWillClose_I == null)
				cb_viewWillClose_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ViewWillClose_I);
			return cb_viewWillClose_I;
		}

		static void n_ViewWillClose_I (IntPtr jnienv, IntPtr native__this, int viewType)
		{
			IBeldarexViewNotifier __this = global::Java.Lang.Object.GetObject<IBeldarexViewNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ViewWillClose (viewType);
		}

		IntPtr id_viewWillClose_I;
		public void ViewWillClose (int viewType)
		{
			if (id_viewWillClose_I == IntPtr.Zero)
				id_viewWillClose_I = JNIEnv.GetMethodID (class_ref, "viewWillClose", "(I)V");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (viewType);
			JNIEnv.CallVoidMethod  (Handle, id_viewWillClose_I, __args);
		}

		static Delegate cb_viewWillOpen_I;
		/// <summary>
		/// Cached delegate wrapping n_ViewWillOpen_I.
		/// </summary>
		static Delegate GetViewWillOpen_IHandler ()
		{
			if (cb_viewWillOpen_I == null)
				cb_viewWillOpen_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_ViewWillOpen_I);
			return cb_viewWillOpen_I;
		}

		static void n_ViewWillOpen_I (IntPtr jnienv, IntPtr native__this, int viewType)
		{
			IBeldarexViewNotifier __this = global::Java.Lang.Object.GetObject<IBeldarexViewNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.ViewWillOpen (viewType);
		}

		IntPtr id_viewWillOpen_I;
		/// <summary>
		/// Like the other three calls, it looks up the method ID against class_ref, so it relies on
		/// the constructor having set that reference.
		/// </summary>
		public void ViewWillOpen (int viewType)
		{
			if (id_viewWillOpen_I == IntPtr.Zero)
				id_viewWillOpen_I = JNIEnv.GetMethodID (class_ref, "viewWillOpen", "(I)V");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (viewType);
			JNIEnv.CallVoidMethod  (Handle, id_viewWillOpen_I, __args);
		}

	}
}
