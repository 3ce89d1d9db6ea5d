/*
 * Exposes a Java exception-parser interface to .NET: GetDescription turns a thread name and a Java
 * Throwable into a description string, with IExceptionParserInvoker named to wrap Java-side
 * implementations.
 */
namespace GoogleAnalyticsTracking {
	using System;
	using Android.Runtime;
	
	
	[global::Android.Runtime.Register ("com/google/analytics/tracking/android/ExceptionParser", "", "GoogleAnalyticsTracking.IExceptionParserInvoker")]
	public interface IExceptionParser : IJavaObject, IDisposable {
		
		[global::Android.Runtime.Register ("getDescription", "(Ljava/lang/String;Ljava/lang/Throwable;)Ljava/lang/String;", "GetGetDescription_Ljava_lang_String_Ljava_lang_Throwable_Handler:GoogleAnalyticsTracking.IExceptionParserInvoker, GoogleAnalytics")]
		string GetDescription (string threadName, Java.Lang.Throwable throwable);
		
	}
}
