/*
 * Managed wrapper for the Java class com/beldarex/BeldarexVideoObject. It has no members of its
 * own beyond the class lookup and the type data its Java.Lang.Object base uses.
 */
using System;
using Android.Runtime;

namespace Beldarex {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideoObject']"
	[global::Android.Runtime.Register ("com/beldarex/BeldarexVideoObject", DoNotGenerateAcw=true)]
	public class BeldarexVideoObject : global::Java.Lang.Object {

		/// <summary>
		/// Class handle cached by FindClass after the first lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/BeldarexVideoObject", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Gives the base the .NET type of this binding.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexVideoObject); }
		}

		/// <summary>
		/// Used to wrap a Java reference that already exists, under the ownership transfer given.
		/// </summary>
		protected BeldarexVideoObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
