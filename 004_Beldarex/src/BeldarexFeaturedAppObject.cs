/*
 * Managed binding for the Java class com/beldarex/BeldarexFeaturedAppObject. It adds no members of
 * its own, only the class lookup and type information that Java.Lang.Object needs to wrap Java
 * instances.
 */
using System;
using Android.Runtime;

namespace Beldarex {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFeaturedAppObject']"
	[global::Android.Runtime.Register ("com/beldarex/BeldarexFeaturedAppObject", DoNotGenerateAcw=true)]
	public class BeldarexFeaturedAppObject : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI class handle, which FindClass fills on the first read of class_ref and reuses
		/// afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/BeldarexFeaturedAppObject", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports this binding's Java class to the base type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexFeaturedAppObject); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says who owns the handle.
		/// </summary>
		protected BeldarexFeaturedAppObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
