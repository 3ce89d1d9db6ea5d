/*
 * Exposes a Java analytics-service interface to .NET code so that it can call clearHits and
 * sendHit, with each call routed through the invoker type named in the Register attributes.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Gms.Analytics.Internal {

	[Register("com/google/android/gms/analytics/internal/IAnalyticsService", "", "Com.Google.Android.Gms.Analytics.Internal.IAnalyticsServiceInvoker")]
	public interface IAnalyticsService : global::Android.OS.IInterface {

		
		[Register ("clearHits", "()V", "GetClearHitsHandler:Com.Google.Android.Gms.Analytics.Internal.IAnalyticsServiceInvoker, GoogleAnalytics")]
		void ClearHits ();

		
		/// <summary>
		/// The JNI signature takes a java.util.Map, a long, a String and a java.util.List and
		/// returns void, matching the four parameters in order.
		/// </summary>
		[Register ("sendHit", "(Ljava/util/Map;JLjava/lang/String;Ljava/util/List;)V", "GetSendHit_Ljava_util_Map_JLjava_lang_String_Ljava_util_List_Handler:Com.Google.Android.Gms.Analytics.Internal.IAnalyticsServiceInvoker, GoogleAnalytics")]
		void SendHit (System.Collections.IDictionary p0, long p1, string p2, System.Collections.Generic.IList<Command> p3);

	}
}
