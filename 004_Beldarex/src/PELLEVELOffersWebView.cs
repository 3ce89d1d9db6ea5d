/*
 * Wraps the Java activity com/beldarex/PELLEVELOffersWebView as a C# Activity subclass with a
 * cached class reference and a no-argument constructor. It also nests a wrapper for the inner Java
 * class BeldarexWebViewClient.
 */
using System;

using Android;
using Android.Runtime;
using Android.Webkit;

namespace Beldarex {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffersWebView']"
	[global::Android.Runtime.Register ("com/beldarex/PELLEVELOffersWebView", DoNotGenerateAcw=true)]
	public class PELLEVELOffersWebView : global::Android.App.Activity {

		/// <summary>
		/// Cached JNI class reference, filled on the first read of class_ref and used for the
		/// constructor lookup.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/PELLEVELOffersWebView", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PELLEVELOffersWebView); }
		}

		static IntPtr id_ctor;
		protected PELLEVELOffersWebView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffersWebView']/constructor[@name='PELLEVELOffersWebView' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public PELLEVELOffersWebView () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, so none is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass gets its own Java peer through CreateInstance; only an exact
				// instance calls the cached <init>()V constructor.
				if (GetType () != typeof (PELLEVELOffersWebView)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='PELLEVELOffersWebView$BeldarexWebViewClient']"
		[global::Android.Runtime.Register ("com/beldarex/PELLEVELOffersWebView$BeldarexWebViewClient", DoNotGenerateAcw=true)]
		public class BeldarexWebViewClient : global::Android.Webkit.WebViewClient {
			/// <summary>
			/// This is the only constructor and it is protected, so instances come from wrapping
			/// existing Java references or from subclasses.
			/// </summary>
			protected BeldarexWebViewClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}
	}
}
