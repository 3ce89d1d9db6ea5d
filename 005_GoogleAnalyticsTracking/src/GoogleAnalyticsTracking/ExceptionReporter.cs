/*
 * Binds the Java ExceptionReporter class, an uncaught-exception handler, to managed code in both
 * directions. Outgoing calls from the ExceptionParser property and UncaughtException look up a JNI
 * method ID once and cache it. They then call virtually when the object is exactly
 * ExceptionReporter, or non-virtually against the bound class when it is a managed subclass, so a
 * subclass calling the base member does not loop back into its own override. Incoming calls go the
 * other way: each Get...Handler named in a Register attribute builds one delegate to an n_ method
 * and caches it. That method wraps the raw JNI handles as managed objects and invokes the virtual
 * member, so Java callers reach managed overrides.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace GoogleAnalyticsTracking {
    [Register ("com/google/analytics/tracking/android/ExceptionReporter", DoNotGenerateAcw = true)]
    public partial class ExceptionReporter : global::Java.Lang.Object, global::Java.Lang.Thread.IUncaughtExceptionHandler {
     /// <summary>
     /// Cache filled by JNIEnv.FindClass the first time class_ref is read, then reused through the
     /// ref argument.
     /// </summary>
     internal static IntPtr java_class_handle;
     /// <summary>
     /// Every method-ID lookup and every non-virtual call in this class resolves the Java class
     /// through this property.
     /// </summary>
     internal static IntPtr class_ref {
       get {
         return JNIEnv.FindClass ("com/google/analytics/tracking/android/ExceptionReporter", ref java_class_handle);
       }
     }

     /// <summary>
     /// Together with ThresholdType, this marks the binding level. When GetType() differs from
     /// ThresholdType, calls go non-virtually to this class.
     /// </summary>
     protected override IntPtr ThresholdClass {
       get { return class_ref; }
     }

     protected override global::System.Type ThresholdType {
       get { return typeof (ExceptionReporter); }
     }

     /// <summary>
     /// The runtime uses this to wrap an existing Java reference; transfer decides whether the
     /// wrapper takes ownership of that reference.
     /// </summary>
     protected ExceptionReporter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
     {
     }

     public virtual global::GoogleAnalyticsTracking.IExceptionParser ExceptionParser {
       [Register ("getExceptionParser", "()Lcom/google/analytics/tracking/android/ExceptionParser;", "GetGetExceptionParserHandler")]
       get {
         if (id_getExceptionParser == IntPtr.Zero)
           id_getExceptionParser = JNIEnv.GetMethodID (class_ref, "getExceptionParser", "()Lcom/google/analytics/tracking/android/ExceptionParser;");
         // The returned object is a local reference, and TransferLocalRef hands it to the managed
         // wrapper that GetObject returns.
         if (GetType () == ThresholdType)
           return global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.IExceptionParser> (JNIEnv.CallObjectMethod (Handle,  id_getExceptionParser), JniHandleOwnership.TransferLocalRef);
         else
           return global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.IExceptionParser> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, id_getExceptionParser), JniHandleOwnership.TransferLocalRef);
       }
       
       [Register ("setExceptionParser", "(Lcom/google/analytics/tracking/android/ExceptionParser;)V", "GetSetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_Handler")]
       set {
         if (id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ == IntPtr.Zero)
           id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ = JNIEnv.GetMethodID (class_ref, "setExceptionParser", "(Lcom/google/analytics/tracking/android/ExceptionParser;)V");
         if (GetType () == ThresholdType)
           JNIEnv.CallVoidMethod (Handle,  id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_, new JValue (value));
         else
           JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_, new JValue (value));
       }
     }
   
    	/// <summary>
    	/// Delegates are cached so each callback is built only once; the ID fields stay zero until
    	/// their member is first called.
    	/// </summary>
    	private static Delegate cb_getExceptionParser;
	private static IntPtr id_getExceptionParser;
	private static Delegate cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;
	private static IntPtr id_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;
	private static Delegate cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_;
	private static IntPtr id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_;
	
     static Delegate GetGetExceptionParserHandler ()
     {
     	if (cb_getExceptionParser == null)
	    cb_getExceptionParser = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExceptionParser);
     	return cb_getExceptionParser;
     }
     
     /// <summary>
     /// Java owns the incoming this reference, hence DoNotTransfer. ToLocalJniHandle hands back a
     /// local reference that Java can use as the return value.
     /// </summary>
     static IntPtr n_GetExceptionParser (IntPtr jnienv, IntPtr native__this)
     {
     	GoogleAnalyticsTracking.ExceptionReporter __this = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.ExceptionReporter> (native__this, JniHandleOwnership.DoNotTransfer);
     	return JNIEnv.ToLocalJniHandle (__this.ExceptionParser);
     }
     
     static Delegate GetSetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_Handler ()
     {
       	if (cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ == null)
	    cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_);
       	return cb_setExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_;
     }
     
     /// <summary>
     /// Wraps both handles without taking ownership, then goes through the managed setter, so an
     /// overridden setter runs.
     /// </summary>
     static void n_SetExceptionParser_Lcom_google_analytics_tracking_android_ExceptionParser_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exceptionParser)
     {
     	GoogleAnalyticsTracking.ExceptionReporter __this = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.ExceptionReporter> (native__this, JniHandleOwnership.DoNotTransfer);
     	GoogleAnalyticsTracking.IExceptionParser exceptionParser = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.IExceptionParser> (native_exceptionParser, JniHandleOwnership.DoNotTransfer);
     	__this.ExceptionParser = exceptionParser;
     }

     static Delegate GetUncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_Handler ()
     {
     	if (cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ == null)
	    cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_);
     	return cb_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_;
     }

     /// <summary>
     /// Converts the thread and the throwable to managed objects before dispatching, so an override
     /// receives typed arguments rather than raw handles.
     /// </summary>
     static void n_UncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_t, IntPtr native_e)
     {
     	GoogleAnalyticsTracking.ExceptionReporter __this = global::Java.Lang.Object.GetObject<GoogleAnalyticsTracking.ExceptionReporter> (native__this, JniHandleOwnership.DoNotTransfer);
     	global::Java.Lang.Thread t = global::Java.Lang.Object.GetObject<global::Java.Lang.Thread> (native_t, JniHandleOwnership.DoNotTransfer);
     	global::Java.Lang.Throwable e = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_e, JniHandleOwnership.DoNotTransfer);
     	__this.UncaughtException (t, e);
     }

     [Register ("uncaughtException", "(Ljava/lang/Thread;Ljava/lang/Throwable;)V", "GetUncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_Handler")]
     public virtual void UncaughtException (global::Java.Lang.Thread t, global::Java.Lang.Throwable e)
     {
       if (id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ == IntPtr.Zero)
         id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "uncaughtException", "(Ljava/lang/Thread;Ljava/lang/Throwable;)V");
       // With a virtual call here, a subclass override that calls the base would re-enter itself
       // through Java, so subclasses use the non-virtual branch.
       if (GetType () == ThresholdType)
         JNIEnv.CallVoidMethod (Handle, id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_, new JValue (t), new JValue (e));
       else
         JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_uncaughtException_Ljava_lang_Thread_Ljava_lang_Throwable_, new JValue (t), new JValue (e));
     }
     
    }
}
