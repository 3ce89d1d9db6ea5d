/*
 * Wraps the Java class com/beldarex/BeldarexFullScreenAdStatus, exposing a no-argument constructor
 * and three integer status codes as C# constants. Construction reuses an existing handle, builds a
 * subclass's own Java type, or calls this class's constructor through a cached method ID. Because
 * the codes are C# constants, their values are compiled into calling code and stay fixed even if
 * the Java fields change.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;

namespace Beldarex {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAdStatus']"
	[global::Android.Runtime.Register ("com/beldarex/BeldarexFullScreenAdStatus", DoNotGenerateAcw=true)]
	public class BeldarexFullScreenAdStatus : global::Java.Lang.Object {
		/// <summary>
		/// Caches the class reference found by name through class_ref for the constructor lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/BeldarexFullScreenAdStatus", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexFullScreenAdStatus); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer controls whether this peer takes over the
		/// reference.
		/// </summary>
		protected BeldarexFullScreenAdStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// ID of the no-argument Java constructor, fetched only on direct construction of this
		/// exact type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAdStatus']/constructor[@name='BeldarexFullScreenAdStatus' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BeldarexFullScreenAdStatus ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Already bound to a Java object, so nothing more is created.
			if (Handle != IntPtr.Zero)
				return;


			// A subclass needs an instance of its own Java type so overridden members reach
			// managed code; the empty signature matches the parameterless constructor.
			if (GetType () != typeof (BeldarexFullScreenAdStatus)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// Exact type: look up the constructor once and take ownership of the new object's
			// local reference.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor), 
					JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAdStatus']/field[@name='STATUS_NETWORK_ERROR']"
		[Register ("STATUS_NETWORK_ERROR")]
		public const int StatusNetworkError = (int) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAdStatus']/field[@name='STATUS_NO_ADS_AVAILABLE']"
		[Register ("STATUS_NO_ADS_AVAILABLE")]
		public const int StatusNoAdsAvailable = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexFullScreenAdStatus']/field[@name='STATUS_SERVER_ERROR']"
		[Register ("STATUS_SERVER_ERROR")]
		public const int StatusServerError = (int) 3;
	}
}
