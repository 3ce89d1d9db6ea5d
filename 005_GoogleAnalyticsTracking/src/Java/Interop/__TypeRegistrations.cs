/*
 * Tells the Android runtime's TypeManager which managed type stands for a given Java class in two
 * Java packages. RegisterPackages hands over the package names and one lookup delegate per
 * package, paired by position, so the two arrays must stay in the same order. Each delegate builds
 * its mapping table on first use and resolves a Java class name through the shared Lookup helper.
 */
namespace Java.Interop {
	using System;
	using Android.Runtime;

	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new[] {
					"com/google/analytics/tracking/android",
					"com/google/android/gms/analytics/internal",
				},
				new Converter<string, Type> [] {
					lookup_com_google_analytics_tracking_android_package,
					lookup_com_google_android_gms_analytics_internal_package,
				});
		}

		/// <summary>
		/// LookupTypeMapping finds the managed type name for javaType in mappings, and Type.GetType
		/// loads that type; a Java class with no entry yields null without any type load being
		/// tried.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return Type.GetType (type);
		}

		static string[] package_com_google_analytics_tracking_android_mappings;
		static Type lookup_com_google_analytics_tracking_android_package (string klass)
		{
			// The table is built on the first lookup and then kept in the static field. Each entry
			// reads javaName:managedName, so
			// com/google/analytics/tracking/android/Transaction$Item maps to
			// GoogleAnalyticsTracking.Transaction/Item, with '$' and '/' marking nested types on
			// each side.
			if (package_com_google_analytics_tracking_android_mappings == null) {
				package_com_google_analytics_tracking_android_mappings = new string[] {
					"com/google/analytics/tracking/android/CampaignTrackingReceiver:GoogleAnalyticsTracking.CampaignTrackingReceiver",
					"com/google/analytics/tracking/android/EasyTracker:GoogleAnalyticsTracking.EasyTracker",
					"com/google/analytics/tracking/android/EasyTracker$NoopTracker:GoogleAnalyticsTracking.EasyTracker/NoopTracker",
					"com/google/analytics/tracking/android/EasyTracker$NotInForegroundTimerTask:GoogleAnalyticsTracking.EasyTracker/NotInForegroundTimerTask",
					"com/google/analytics/tracking/android/ExceptionReporter:GoogleAnalyticsTracking.ExceptionReporter",
					"com/google/analytics/tracking/android/GAServiceManager:GoogleAnalyticsTracking.GAServiceManager",
					"com/google/analytics/tracking/android/GoogleAnalytics:GoogleAnalyticsTracking.GoogleAnalytics",
					"com/google/analytics/tracking/android/Log:GoogleAnalyticsTracking.Log",
					"com/google/analytics/tracking/android/ModelFields:GoogleAnalyticsTracking.ModelFields",
					"com/google/analytics/tracking/android/StandardExceptionParser:GoogleAnalyticsTracking.StandardExceptionParser",
					"com/google/analytics/tracking/android/Tracker:GoogleAnalyticsTracking.Tracker",
					"com/google/analytics/tracking/android/Tracker$SimpleModel:GoogleAnalyticsTracking.Tracker/SimpleModel",
					"com/google/analytics/tracking/android/Transaction:GoogleAnalyticsTracking.Transaction",
					"com/google/analytics/tracking/android/Transaction$Builder:GoogleAnalyticsTracking.Transaction/Builder",
					"com/google/analytics/tracking/android/Transaction$Item:GoogleAnalyticsTracking.Transaction/Item",
					"com/google/analytics/tracking/android/Transaction$Item$Builder:GoogleAnalyticsTracking.Transaction/Item/Builder",
				};
			}
			return Lookup (package_com_google_analytics_tracking_android_mappings, klass);
		}

		static string[] package_com_google_android_gms_analytics_internal_mappings;
		static Type lookup_com_google_android_gms_analytics_internal_package (string klass)
		{
			// Same lazy table for the second package; its two entries map IAnalyticsService$Stub
			// to AnalyticsServiceStub and that class's nested Proxy to AnalyticsServiceStub/Proxy.
			if (package_com_google_android_gms_analytics_internal_mappings == null) {
				package_com_google_android_gms_analytics_internal_mappings = new string[] {
					"com/google/android/gms/analytics/internal/IAnalyticsService$Stub:Com.Google.Android.Gms.Analytics.Internal.AnalyticsServiceStub",
					"com/google/android/gms/analytics/internal/IAnalyticsService$Stub$Proxy:Com.Google.Android.Gms.Analytics.Internal.AnalyticsServiceStub/Proxy",
				};
			}
			return Lookup (package_com_google_android_gms_analytics_internal_mappings, klass);
		}
	}
}
