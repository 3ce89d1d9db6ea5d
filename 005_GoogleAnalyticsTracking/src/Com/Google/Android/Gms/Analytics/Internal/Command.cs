/*
 * Binds the Java class com/google/android/gms/analytics/internal/Command to .NET. Besides the
 * class lookup and type information that Java.Lang.Object relies on to wrap Java instances, it
 * exposes nothing.
 */
using System;
using Android.Runtime;

namespace Com.Google.Android.Gms.Analytics.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.analytics.internal']/class[@name='Command']"
	[global::Android.Runtime.Register ("com/google/android/gms/analytics/internal/Command", DoNotGenerateAcw=true)]
	public class Command : global::Java.Lang.Object {

		/// <summary>
		/// Holds the JNI class reference that class_ref's FindClass call fills in and then reuses.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/android/gms/analytics/internal/Command", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base which Java class this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Command); }
		}

		/// <summary>
		/// Wraps an existing Java reference, taking ownership as transfer directs.
		/// </summary>
		protected Command (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
