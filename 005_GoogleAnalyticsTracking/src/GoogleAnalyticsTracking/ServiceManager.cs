/*
 * Declares a .NET view of a Java service manager that can dispatch, set a dispatch period and
 * report connectivity, with calls routed through the named invoker type.
 */
using Android.Runtime;

namespace GoogleAnalyticsTracking {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.analytics.tracking.android']/interface[@name='ServiceManager']"
	[Register("com/google/analytics/tracking/android/ServiceManager", "", "GoogleAnalyticsTracking.IServiceManagerInvoker")]
	public interface IServiceManager : IJavaObject {
		
		[Register ("dispatch", "()V", "GetDispatchHandler:GoogleAnalyticsTracking.IServiceManagerInvoker, GoogleAnalytics")]
		void Dispatch ();
		/// <summary>
		/// The "(I)V" signature means one Java int argument and no return value, and the parameter
		/// name gives the unit as seconds.
		/// </summary>
		[Register ("setDispatchPeriod", "(I)V", "GetSetDispatchPeriod_IHandler:GoogleAnalyticsTracking.IServiceManagerInvoker, GoogleAnalytics")]
		void SetDispatchPeriod (int dispatchPeriodInSeconds);
		/// <summary>
		/// The "(Z)V" signature means one Java boolean argument, mapped to the .NET bool, and a
		/// void return.
		/// </summary>
		[Register ("updateConnectivityStatus", "(Z)V", "GetUpdateConnectivityStatus_ZHandler:GoogleAnalyticsTracking.IServiceManagerInvoker, GoogleAnalytics")]
		void UpdateConnectivityStatus (bool connected);
	}
}
