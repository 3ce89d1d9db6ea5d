/*
 * Maps Java class names under com/beldarex to managed type names for the runtime's type manager.
 * RegisterPackages must run before any lookup, because it links the package prefix to the
 * resolver. The first resolver call builds the mapping table. Each later call searches the table
 * for the requested Java name and turns a match into a Type.
 */
using System;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>
	/// Class to hold the type registrations for the project JavaArchive items
	/// </summary>
	internal class __TypeRegistrations {
	
		/// <summary>
		/// Null until the first resolver call fills it. Each entry is the Java name before the
		/// colon and the managed type name after it.
		/// </summary>
		static string[] package_com_beldarex_mappings;

		public static void RegisterPackages ()
		{
			// Only Java classes under the com/beldarex prefix are routed to this resolver, so a
			// class outside that package never reaches the table below.
			TypeManager.RegisterPackages (new string[]{ "com/beldarex" }, new Converter<string, Type> [] { lookup_com_beldarex_package });
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			// A null result means the Java class has no entry in the table.
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// Returns null both when no mapping exists and when Type.GetType cannot resolve the
			// managed name.
			return t == null ? null : Type.GetType (t);
		}

		static Type lookup_com_beldarex_package (string klass)
		{
			// Built once on first use, then reused. Nested Java classes use '$' and their managed
			// names use '/'. For example, com/beldarex/BelsaVexCore$ConnectThread maps to
			// Beldarex.BelsaVexCore/ConnectThread.
			if (package_com_beldarex_mappings == null)
				package_com_beldarex_mappings = new string[] {
					"com/beldarex/BelsaVex:Beldarex.BelsaVex",
					"com/beldarex/BelsaVexCore:Beldarex.BelsaVexCore",
					"com/beldarex/BelsaVexCore$ConnectThread:Beldarex.BelsaVexCore/ConnectThread",
					"com/beldarex/BelsaVexCore$PaidAppTimerTask:Beldarex.BelsaVexCore/PaidAppTimerTask",
					"com/beldarex/BelsaVexCore$PPAThread:Beldarex.BelsaVexCore/PPAThread",
					"com/beldarex/BelsaVexFlag:Beldarex.BelsaVexFlag",
					"com/beldarex/BeldarexConstants:Beldarex.BeldarexConstants",
					"com/beldarex/BeldarexDailyRewardAd:Beldarex.BeldarexDailyRewardAd",
					"com/beldarex/BeldarexDailyRewardAdStatus:Beldarex.BeldarexDailyRewardAdStatus",
					"com/beldarex/BeldarexDisplayAdSize:Beldarex.BeldarexDisplayAdSize",
					"com/beldarex/BeldarexDisplayMetricsUtil:Beldarex.BeldarexDisplayMetricsUtil",
					"com/beldarex/BeldarexEvent:Beldarex.BeldarexEvent",
					"com/beldarex/BeldarexEvent$EventThread:Beldarex.BeldarexEvent/EventThread",
					"com/beldarex/BeldarexFeaturedAppObject:Beldarex.BeldarexFeaturedAppObject",
					"com/beldarex/BeldarexFullScreenAd:Beldarex.BeldarexFullScreenAd",
					"com/beldarex/BeldarexFullScreenAdStatus:Beldarex.BeldarexFullScreenAdStatus",
					"com/beldarex/BeldarexHardwareUtil:Beldarex.BeldarexHardwareUtil",
					"com/beldarex/BeldarexHttpURLResponse:Beldarex.BeldarexHttpURLResponse",
					"com/beldarex/BeldarexLog:Beldarex.BeldarexLog",
					"com/beldarex/BeldarexURLConnection:Beldarex.BeldarexURLConnection",
					"com/beldarex/BeldarexUtil:Beldarex.BeldarexUtil",
					"com/beldarex/BeldarexVideo:Beldarex.BeldarexVideo",
					"com/beldarex/BeldarexVideoObject:Beldarex.BeldarexVideoObject",
					"com/beldarex/BeldarexVideoStatus:Beldarex.BeldarexVideoStatus",
					"com/beldarex/BeldarexVideoView:Beldarex.BeldarexVideoView",
					"com/beldarex/BeldarexVideoView$RemainingTime:Beldarex.BeldarexVideoView/RemainingTime",
					"com/beldarex/BeldarexViewType:Beldarex.BeldarexViewType",
					"com/beldarex/PELLEVELOffers:Beldarex.PELLEVELOffers",
					"com/beldarex/PELLEVELOffersWebView:Beldarex.PELLEVELOffersWebView",
					"com/beldarex/PELLEVELOffersWebView$BeldarexWebViewClient:Beldarex.PELLEVELOffersWebView/BeldarexWebViewClient"	};
			// A requested name such as com/beldarex/BeldarexLog matches its entry and yields the
			// name Beldarex.BeldarexLog; a name not listed yields null.
			return Lookup (package_com_beldarex_mappings, klass);
		}
	}
}
