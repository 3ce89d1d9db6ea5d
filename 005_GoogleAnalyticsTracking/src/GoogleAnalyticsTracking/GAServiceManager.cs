/*
 * Binds the Java GAServiceManager, reached through the static Instance property. That property
 * calls Java's static getInstance and wraps the reference it returns. SetDispatchPeriod,
 * UpdateConnectivityStatus and Dispatch forward their arguments over JNI. They cache method IDs
 * the same way and choose virtual or non-virtual dispatch depending on whether the object is
 * exactly GAServiceManager. For each of these three methods, a handler factory caches a delegate
 * to an n_ callback. The callback turns the Java this reference back into the managed object and
 * calls the virtual method, so calls made on the Java side reach managed overrides.
 */
using System;
using Android.Runtime;

namespace GoogleAnalyticsTracking {
	[Register ("com/google/analytics/tracking/android/GAServiceManager", DoNotGenerateAcw = true)]
	public class GAServiceManager : global::Java.Lang.Object, global::GoogleAnalyticsTracking.IServiceManager {

		    /// <summary>
		    /// Filled by FindClass on first access through class_ref and reused afterwards.
		    /// </summary>
		    internal static IntPtr java_class_handle;
		    internal static IntPtr class_ref {
		        get {
		            return JNIEnv.FindClass ("com/google/analytics/tracking/android/GAServiceManager", ref java_class_handle);
		        }
		    }

		    protected override IntPtr ThresholdClass {
		        get { return class_ref; }
		    }

		    protected override global::System.Type ThresholdType {
		        get { return typeof (GAServiceManager); }
		    }

		    /// <summary>
		    /// The runtime wraps existing Java references through this constructor, which is how
		    /// Instance obtains its object.
		    /// </summary>
		    protected GAServiceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		    {
		    }
    
		    /// <summary>
		    /// The seconds value is passed unchanged as a Java int; no range check is done here.
		    /// </summary>
		    [Register ("setDispatchPeriod", "(I)V", "GetSetDispatchPeriod_IHandler")]
		    public virtual void SetDispatchPeriod (int dispatchPeriodInSeconds)
		    {
		        if (id_setDispatchPeriod_I == IntPtr.Zero)
		            id_setDispatchPeriod_I = JNIEnv.GetMethodID (class_ref, "setDispatchPeriod", "(I)V");
		        if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_setDispatchPeriod_I, new JValue (dispatchPeriodInSeconds));
            else 
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setDispatchPeriod_I, new JValue (dispatchPeriodInSeconds));
        }
      
      /// <summary>
      /// Passes the flag as a JNI boolean, matching the "(Z)V" signature.
      /// </summary>
      [Register ("updateConnectivityStatus", "(Z)V", "GetUpdateConnectivityStatus_ZHandler")]
      public virtual void UpdateConnectivityStatus (bool connected)
      {
          if (id_updateConnectivityStatus_Z == IntPtr.Zero)
              id_updateConnectivityStatus_Z = JNIEnv.GetMethodID (class_ref, "updateConnectivityStatus", "(Z)V");
          if (GetType () == ThresholdType)
              JNIEnv.CallVoidMethod (Handle,  id_updateConnectivityStatus_Z, new JValue (connected));
          else
              JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_updateConnectivityStatus_Z, new JValue (connected));
      }


		    /// <summary>
		    /// Takes no arguments, so only the cached method ID and the dispatch choice are
		    /// involved.
		    /// </summary>
		    [Register ("dispatch", "()V", "GetDispatchHandler")]
		    public virtual void Dispatch ()
		    {
		        if (id_dispatch == IntPtr.Zero)
		        id_dispatch = JNIEnv.GetMethodID (class_ref, "dispatch", "()V");
		        if (GetType () == ThresholdType)
		        JNIEnv.CallVoidMethod (Handle, id_dispatch);
		        else 
		        JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_dispatch);
		    }
    
    	/// <summary>
    	/// Looked up with GetStaticMethodID because getInstance is static; unlike the other three
    	/// methods it has no cached callback delegate.
    	/// </summary>
    	private static IntPtr id_getInstance;
    	private static Delegate cb_dispatch;
    	private static IntPtr id_dispatch;
    	private static Delegate cb_setDispatchPeriod_I;
    	private static IntPtr id_setDispatchPeriod_I;
    	private static Delegate cb_updateConnectivityStatus_Z;
	private static IntPtr id_updateConnectivityStatus_Z;

		    public static global::GoogleAnalyticsTracking.GAServiceManager Instance {
        [Register ("getInstance", "()Lcom/google/analytics/tracking/android/GAServiceManager;", "GetGetInstanceHandler")]
        		get {
            			if (id_getInstance == IntPtr.Zero)
                				id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/google/analytics/tracking/android/GAServiceManager;");
            				// The call goes to class_ref rather than to a Handle, and it is
            				// repeated on every read of Instance. TransferLocalRef hands the
            				// returned reference to the wrapper.
            				return global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GAServiceManager> (JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
      	  }
    	}
    	
    	static Delegate GetDispatchHandler ()
    	{
    		if (cb_dispatch == null)
    			cb_dispatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Dispatch);
    		return cb_dispatch;
    	}
    	
    	/// <summary>
    	/// Java owns the this reference, hence DoNotTransfer; the call then goes through the
    	/// virtual Dispatch.
    	/// </summary>
    	static void n_Dispatch (IntPtr jnienv, IntPtr native__this)
    	{
    		global::GoogleAnalyticsTracking.GAServiceManager __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GAServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
    		__this.Dispatch ();
    	}
    	
    	static Delegate GetSetDispatchPeriod_IHandler ()
    	{
    		if (cb_setDispatchPeriod_I == null)
    			cb_setDispatchPeriod_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDispatchPeriod_I);
    		return cb_setDispatchPeriod_I;
    	}
    	
    	/// <summary>
    	/// Receives the period as a plain int, with no marshalling, and forwards it to the possibly
    	/// overridden SetDispatchPeriod.
    	/// </summary>
    	static void n_SetDispatchPeriod_I (IntPtr jnienv, IntPtr native__this, int dispatchPeriodInSeconds)
    	{
    		global::GoogleAnalyticsTracking.GAServiceManager __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GAServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
    		__this.SetDispatchPeriod (dispatchPeriodInSeconds);
    	}
    	
    	
        static Delegate GetUpdateConnectivityStatus_ZHandler ()
        {
          	if (cb_updateConnectivityStatus_Z == null)
	          cb_updateConnectivityStatus_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_UpdateConnectivityStatus_Z);
          	return cb_updateConnectivityStatus_Z;
        }
        
        /// <summary>
        /// Receives the JNI boolean already converted to bool by the delegate signature, then
        /// dispatches to UpdateConnectivityStatus.
        /// </summary>
        static void n_UpdateConnectivityStatus_Z (IntPtr jnienv, IntPtr native__this, bool connected)
        {
        	  global::GoogleAnalyticsTracking.GAServiceManager __this = global::Java.Lang.Object.GetObject<global::GoogleAnalyticsTracking.GAServiceManager> (native__this, JniHandleOwnership.DoNotTransfer);
        	  __this.UpdateConnectivityStatus (connected);
        }
	}
}
