/*
 * Lets C# call a Java object that implements the exception-parser interface, and lets Java call a
 * C# implementation back. The constructor checks the handle against the interface class, then
 * keeps a global reference to the object's runtime class until Dispose. GetDescription resolves
 * its method ID against that class and converts strings across JNI in both directions.
 */
using System;
using Android.Runtime;

namespace GoogleAnalyticsTracking
{
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ExceptionParser", DoNotGenerateAcw=true)]
	internal class IExceptionParserInvoker : global::Java.Lang.Object, IExceptionParser {

		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/analytics/tracking/android/ExceptionParser");

		IntPtr class_ref;
		public static new IExceptionParser GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			   return global::Java.Lang.Object.GetObject<IExceptionParser> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle of the wrong type throws
		/// InvalidCastException and is never wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.google.analytics.tracking.android.ExceptionParser"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference once; zeroing the field stops a repeat Dispose from
		/// deleting it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IExceptionParserInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one held until Dispose, and the
			// local reference is freed immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IExceptionParserInvoker); }
		}


#pragma warning disable 0169
		static Delegate cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		static Delegate GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler ()
		{
			if (cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == null)
				cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_);
			return cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Java-to-C# path: both arguments are borrowed, and the managed description is returned to
		/// Java as a new string reference.
		/// </summary>
		static IntPtr n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_threadName, IntPtr native_throwable)
		{
			global::GoogleAnalyticsTracking.IExceptionParser __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.IExceptionParser> (native__this, JniHandleOwnership.DoNotTransfer);
			string threadName = JNIEnv.GetString (native_threadName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable throwable = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_throwable, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDescription (threadName, throwable));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance because it is resolved on this instance's class_ref.
		/// </summary>
		IntPtr id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		public unsafe string GetDescription (string threadName, global::Java.Lang.Throwable throwable)
		{
			if (id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;");
			// threadName becomes a temporary Java string that is deleted after the call; GetString
			// adopts the returned reference via TransferLocalRef.
			IntPtr native_threadName = JNIEnv.NewString (threadName);
			string __ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_, new JValue (native_threadName), new JValue (throwable)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_threadName);
			return __ret;
		}

	}
}
