/*
 * Wraps a Java exception-parser class over JNI, so C# code can create instances and call their
 * methods, and Java can call back into C# overrides. The Java class handle is looked up once
 * through class_ref and cached in java_class_handle. Every method-ID lookup and nonvirtual call
 * relies on that cached handle. Each bound method caches its JNI method ID in a static field on
 * first use, then calls Java either virtually or nonvirtually, depending on whether the runtime
 * type is exactly this class. Each n_ callback, reached through a cached delegate named in a
 * Register attribute, turns JNI handles into managed objects and calls the matching virtual
 * method, so a C# subclass's override runs when Java invokes that method.
 */
using System;
using Android.Runtime;

namespace GoogleAnalyticsTracking {
	/// <summary>Binding for the com.google.analytics.tracking.android.StandardExceptionParser Java class.</summary>
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/StandardExceptionParser", DoNotGenerateAcw=true)]
	public class StandardExceptionParser : global::Java.Lang.Object, global::GoogleAnalyticsTracking.IExceptionParser {
		/// <summary>
		/// Static cache for the Java class reference, shared by all instances; it stays zero until
		/// class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// java_class_handle is passed by ref so the lookup result is kept there and reused
				// on later reads.
				return JNIEnv.FindClass ("com/google/analytics/tracking/android/StandardExceptionParser", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let each bound method below compare the runtime type
		/// with this class to pick virtual or nonvirtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (StandardExceptionParser); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer tells the
		/// wrapper whether it now owns the given reference.
		/// </summary>
		protected StandardExceptionParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Ljava_util_Collection_;
		[Register (".ctor", "(Landroid/content/Context;Ljava/util/Collection;)V", "")]
		public StandardExceptionParser (global::Android.Content.Context p0, global::System.Collections.Generic.ICollection<string> p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// A nonzero Handle means the Java peer already exists, for example when Java itself
			// created the object, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// This local reference is released in the finally block, on every path out of the try.
			IntPtr local_p1 = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (p1);
			try {

				// For a managed subclass, the Java object must be of the subclass's own Java type
				// so its overrides can be reached. CreateInstance therefore builds it from
				// GetType() instead of from class_ref.
				if (GetType () != typeof (StandardExceptionParser)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;Ljava/util/Collection;)V", new JValue (p0), new JValue ((IJavaObject) global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection<string> (p1))),
							JniHandleOwnership.TransferLocalRef);
					// Returning here still runs the finally block that frees local_p1.
					return;
				}

				// The constructor's method ID is fetched only while the static field is zero, so
				// later constructions skip GetMethodID.
				if (id_ctor_Landroid_content_Context_Ljava_util_Collection_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Ljava/util/Collection;)V");
				// TransferLocalRef hands the local reference returned by NewObject to this
				// wrapper, so it is not deleted here.
				SetHandle (
						global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_Ljava_util_Collection_, new JValue (p0), new JValue ((IJavaObject) global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection<string> (p1))),
						JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether the try block returns early, finishes, or throws.
				JNIEnv.DeleteLocalRef (local_p1);
			}
		}

		/// <summary>
		/// Holds the callback delegate once it is built, so later handler requests reuse the same
		/// delegate.
		/// </summary>
		static Delegate cb_getBestStackTraceElement_Ljava_lang_Throwable_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of GetBestStackTraceElement; the runtime uses the
		/// returned delegate when Java calls that method on a managed subclass instance.
		/// </summary>
		static Delegate GetGetBestStackTraceElement_Ljava_lang_Throwable_Handler ()
		{
			if (cb_getBestStackTraceElement_Ljava_lang_Throwable_ == null)
				cb_getBestStackTraceElement_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBestStackTraceElement_Ljava_lang_Throwable_);
			return cb_getBestStackTraceElement_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Looks up the managed wrappers for the Java this and the Throwable without taking
		/// ownership (DoNotTransfer). It then calls the virtual method, so an override runs, and
		/// returns the result to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetBestStackTraceElement_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::GoogleAnalyticsTracking.StandardExceptionParser __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.StandardExceptionParser> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetBestStackTraceElement (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getBestStackTraceElement_Ljava_lang_Throwable_;
		/// <summary>
		/// Binds this method to the Java name and signature, and names the handler that routes Java
		/// calls back to it.
		/// </summary>
		[Register ("getBestStackTraceElement", "(Ljava/lang/Throwable;)Ljava/lang/StackTraceElement;", "GetGetBestStackTraceElement_Ljava_lang_Throwable_Handler")]
		protected virtual global::Java.Lang.StackTraceElement GetBestStackTraceElement (global::Java.Lang.Throwable p0)
		{
			if (id_getBestStackTraceElement_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_getBestStackTraceElement_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "getBestStackTraceElement", "(Ljava/lang/Throwable;)Ljava/lang/StackTraceElement;");
			// Example: a subclass overrides this method and calls base. Its GetType() differs from
			// ThresholdType, so the nonvirtual call on ThresholdClass runs the Java class's own
			// code. A virtual call would instead reach the subclass's Java override, which comes
			// back into the managed override and recurses.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Java.Lang.StackTraceElement> (JNIEnv.CallObjectMethod  (Handle, id_getBestStackTraceElement_Ljava_lang_Throwable_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Java.Lang.StackTraceElement> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getBestStackTraceElement_Ljava_lang_Throwable_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for the getCause callback, built once by the handler below.
		/// </summary>
		static Delegate cb_getCause_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetGetCause_Ljava_lang_Throwable_Handler ()
		{
			if (cb_getCause_Ljava_lang_Throwable_ == null)
				cb_getCause_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetCause_Ljava_lang_Throwable_);
			return cb_getCause_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Same bridging as the stack-trace callback: wrap both handles without ownership, call the
		/// virtual GetCause, and return the result as a local reference.
		/// </summary>
		static IntPtr n_GetCause_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::GoogleAnalyticsTracking.StandardExceptionParser __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.StandardExceptionParser> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetCause (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getCause_Ljava_lang_Throwable_;
		[Register ("getCause", "(Ljava/lang/Throwable;)Ljava/lang/Throwable;", "GetGetCause_Ljava_lang_Throwable_Handler")]
		protected virtual global::Java.Lang.Throwable GetCause (global::Java.Lang.Throwable p0)
		{
			if (id_getCause_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_getCause_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "getCause", "(Ljava/lang/Throwable;)Ljava/lang/Throwable;");
			// Same dispatch choice as GetBestStackTraceElement: virtual for the exact type,
			// nonvirtual on ThresholdClass for subclasses.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (JNIEnv.CallObjectMethod  (Handle, id_getCause_Ljava_lang_Throwable_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getCause_Ljava_lang_Throwable_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
#pragma warning disable 0169
		static Delegate GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler ()
		{
			if (cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == null)
				cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_);
			return cb_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		}

		/// <summary>
		/// Converts the Java thread-name string into a managed string, then turns the managed
		/// result back into a new Java string for the caller.
		/// </summary>
		static IntPtr n_GetDescription_Ljava_lang_String_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_threadName, IntPtr native_throwable)
		{
			global::GoogleAnalyticsTracking.StandardExceptionParser __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.StandardExceptionParser> (native__this, JniHandleOwnership.DoNotTransfer);
			string threadName = JNIEnv.GetString (native_threadName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable throwable = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_throwable, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDescription (threadName, throwable));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_;
		[Register ("getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;", "GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler")]
		public virtual string GetDescription (string threadName, global::Java.Lang.Throwable throwable)
		{
			if (id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;");
			// The managed thread name becomes a Java string local reference that must live until
			// the Java call returns. It is deleted after the call.
			IntPtr native_threadName = JNIEnv.NewString (threadName);
			string __ret;
			// GetString with TransferLocalRef converts the returned Java string to a managed
			// string and takes over the returned reference.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_, new JValue (native_threadName), new JValue (throwable)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getDescription_Ljava_lang_String_Ljava_lang_Throwable_, new JValue (native_threadName), new JValue (throwable)), JniHandleOwnership.TransferLocalRef);
			// Frees the thread-name reference created above, once the result has already been
			// read.
			JNIEnv.DeleteLocalRef (native_threadName);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the three-argument getDescription overload, built on the first
		/// handler request.
		/// </summary>
		static Delegate cb_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_Handler ()
		{
			if (cb_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_ == null)
				cb_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_);
			return cb_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_;
		}

		/// <summary>
		/// Handles are read in the Java signature order: native_threadName as the Throwable,
		/// native_throwable as the StackTraceElement, and native_p2 as the String. These match the
		/// parameters of the protected overload.
		/// </summary>
		static IntPtr n_GetDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_threadName, IntPtr native_throwable, IntPtr native_p2)
		{
			global::GoogleAnalyticsTracking.StandardExceptionParser __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.StandardExceptionParser> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_threadName, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.StackTraceElement p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.StackTraceElement> (native_throwable, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDescription (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_;
		/// <summary>
		/// The Java overload takes (Throwable, StackTraceElement, String). The C# parameter named
		/// threadName holds the Throwable, and throwable holds the StackTraceElement.
		/// </summary>
		[Register ("getDescription", "(Ljava/lang/Throwable;Ljava/lang/StackTraceElement;Ljava/lang/String;)Ljava/lang/String;", "GetGetDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_Handler")]
		protected virtual string GetDescription (global::Java.Lang.Throwable threadName, global::Java.Lang.StackTraceElement throwable, string p2)
		{
			if (id_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_ == IntPtr.Zero)
				id_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getDescription", "(Ljava/lang/Throwable;Ljava/lang/StackTraceElement;Ljava/lang/String;)Ljava/lang/String;");
			// Only the string argument needs a new Java reference; the two Java objects are passed
			// through their existing handles.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			string __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_, new JValue (threadName), new JValue (throwable), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getDescription_Ljava_lang_Throwable_Ljava_lang_StackTraceElement_Ljava_lang_String_, new JValue (threadName), new JValue (throwable), new JValue (native_p2)), JniHandleOwnership.TransferLocalRef);
			// Released after the result string has been converted.
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the setIncludedPackages callback. It uses Action because the Java
		/// method returns void.
		/// </summary>
		static Delegate cb_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetSetIncludedPackages_Landroid_content_Context_Ljava_util_Collection_Handler ()
		{
			if (cb_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_ == null)
				cb_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetIncludedPackages_Landroid_content_Context_Ljava_util_Collection_);
			return cb_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_;
		}

		/// <summary>
		/// Wraps the Java collection handle as a managed ICollection&lt;string&gt; without taking
		/// ownership, then calls the virtual SetIncludedPackages.
		/// </summary>
		static void n_SetIncludedPackages_Landroid_content_Context_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_additionalPackages)
		{
			global::GoogleAnalyticsTracking.StandardExceptionParser __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.StandardExceptionParser> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.ICollection<string> p1 = global::Android.Runtime.JavaCollection<string>.FromJniHandle (native_additionalPackages, JniHandleOwnership.DoNotTransfer);
			__this.SetIncludedPackages (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_;
		/// <summary>
		/// Binds to the Java void setIncludedPackages(Context, Collection) and names the handler
		/// used for callbacks from Java.
		/// </summary>
		[Register ("setIncludedPackages", "(Landroid/content/Context;Ljava/util/Collection;)V", "GetSetIncludedPackages_Landroid_content_Context_Ljava_util_Collection_Handler")]
		public virtual void SetIncludedPackages (global::Android.Content.Context context, global::System.Collections.Generic.ICollection<string> additionalPackages)
		{
			if (id_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_ == IntPtr.Zero)
				id_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "setIncludedPackages", "(Landroid/content/Context;Ljava/util/Collection;)V");
			// A local JNI reference to the package collection, released after the call below.
			IntPtr native_additionalPackages = global::Android.Runtime.JavaCollection<string>.ToLocalJniHandle (additionalPackages);
			// Same dispatch rule as the other methods: virtual for the exact type, nonvirtual
			// through ThresholdClass when called from a subclass.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_, new JValue (context), new JValue ((IJavaObject) global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection<string> (additionalPackages)));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setIncludedPackages_Landroid_content_Context_Ljava_util_Collection_, new JValue (context), new JValue ((IJavaObject) global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection<string> (additionalPackages)));
			// Deletes the collection reference on the normal return path.
			JNIEnv.DeleteLocalRef (native_additionalPackages);
		}

	}
}
