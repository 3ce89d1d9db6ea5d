/*
 * Creates the Java peer of an ExceptionReporter from a tracker, a service manager, the previous
 * uncaught-exception handler and an Android context. If the managed type is exactly
 * ExceptionReporter, it calls NewObject on the bound Java class with a constructor ID that it
 * looks up once and caches. If a managed subclass is being built, JNIEnv.CreateInstance creates an
 * instance of that subclass's own Java type with the same constructor signature. In both cases
 * SetHandle takes over the new local reference.
 */
using System;
using Android.Runtime;

namespace GoogleAnalyticsTracking {
	public partial class ExceptionReporter {

		/// <summary>
		/// Cached JNI ID of the four-argument Java constructor; it stays zero until the first
		/// construction that is not a subclass.
		/// </summary>
		private static IntPtr id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_;
    
   		[Register (".ctor", "(Lcom/google/analytics/tracking/android/Tracker;Lcom/google/analytics/tracking/android/ServiceManager;Ljava/lang/Thread$UncaughtExceptionHandler;Landroid/content/Context;)V", "")]
    	public unsafe ExceptionReporter (global::GoogleAnalyticsTracking.Tracker tracker, global::GoogleAnalyticsTracking.IServiceManager serviceManager, global::Java.Lang.Thread.IUncaughtExceptionHandler originalHandler, global::Android.Content.Context context) : 
            base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    	{
        	// A non-zero Handle means a Java peer is already attached, so creating a second Java
        	// object here would orphan one of them.
        	if (Handle != IntPtr.Zero)
	    		return;
	
        	// Subclass path: NewObject on class_ref would build a plain ExceptionReporter, not the
        	// subclass's Java type.
        	if (GetType () != typeof (ExceptionReporter)) {
	    		SetHandle (
                JNIEnv.CreateInstance (GetType (), "(Lcom/google/analytics/tracking/android/Tracker;Lcom/google/analytics/tracking/android/ServiceManager;Ljava/lang/Thread$UncaughtExceptionHandler;Landroid/content/Context;)V", 
                new JValue (tracker),
                new JValue (serviceManager),
                new JValue (originalHandler),
                new JValue (context)),
                    JniHandleOwnership.TransferLocalRef);
        	} else {
        		// The ID is looked up only once; later constructions reuse it.
        		if (id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_ == IntPtr.Zero)
		        	id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/google/analytics/tracking/android/Tracker;Lcom/google/analytics/tracking/android/ServiceManager;Ljava/lang/Thread$UncaughtExceptionHandler;Landroid/content/Context;)V");
		    	SetHandle (
                 JNIEnv.NewObject (class_ref, id_ctor_Lcom_google_analytics_tracking_android_Tracker_Lcom_google_analytics_tracking_android_ServiceManager_Ljava_lang_Thread_UncaughtExceptionHandler_Landroid_content_Context_, new JValue (tracker), new JValue (serviceManager), new JValue (originalHandler), new JValue (context)), JniHandleOwnership.TransferLocalRef);
        	}
    	}
	}
}
