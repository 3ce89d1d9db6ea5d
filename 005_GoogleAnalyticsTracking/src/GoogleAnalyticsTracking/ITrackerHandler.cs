/*
 * Exposes a Java tracker-handler interface to .NET with two calls, CloseTracker for a Tracker and
 * SendHit for a string-to-string map; the Register attributes tie each member to its Java name and
 * JNI signature, and ITrackerHandlerInvoker wraps Java-side implementations.
 */
namespace GoogleAnalyticsTracking {

	using System;
	using System.Collections.Generic;
	
	using Android.Runtime;

	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/TrackerHandler", "", "GoogleAnalyticsTracking.ITrackerHandlerInvoker")]
	public interface ITrackerHandler : IJavaObject, IDisposable {
		
		[global::Android.Runtime.Register ("closeTracker", "(Lcom/google/analytics/tracking/android/Tracker;)V", "GetCloseTracker_Lcom_google_analytics_tracking_android_Tracker_Handler:GoogleAnalyticsTracking.ITrackerHandlerInvoker, GoogleAnalytics")]
		void CloseTracker (GoogleAnalyticsTracking.Tracker p0);

		[global::Android.Runtime.Register ("sendHit", "(Ljava/util/Map;)V", "GetSendHit_Ljava_util_Map_Handler:GoogleAnalyticsTracking.ITrackerHandlerInvoker, GoogleAnalytics")]
		void SendHit (System.Collections.Generic.IDictionary<string, string> p0);
		
	}
}
