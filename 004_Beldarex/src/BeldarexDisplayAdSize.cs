/*
 * Exposes six string constants for ad sizes from a Java class, along with the usual class-handle
 * lookup and a no-argument constructor. The constants come in pairs with equal values under two
 * name families: the banner-size name and the display-size name for each size hold the same text,
 * so "320x50", "640x100" and "768x90" each appear twice. Code comparing a size string gets the
 * same result whichever name of a pair it uses, and reading the constants never touches Java.
 */
using System;
using Android.Runtime;

namespace Beldarex
{
	[global::Android.Runtime.Register ("com/beldarex/BeldarexDisplayAdSize", DoNotGenerateAcw=true)]
	public partial class BeldarexDisplayAdSize : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayAdSize']/field[@name='PELLEVEL_AD_BANNERSIZE_320X50']"
		[Register ("PELLEVEL_AD_BANNERSIZE_320X50")]
		public const string PellevelAdBannersize320x50 = (string) "320x50";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayAdSize']/field[@name='PELLEVEL_AD_BANNERSIZE_640X100']"
		[Register ("PELLEVEL_AD_BANNERSIZE_640X100")]
		public const string PellevelAdBannersize640x100 = (string) "640x100";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayAdSize']/field[@name='PELLEVEL_AD_BANNERSIZE_768X90']"
		[Register ("PELLEVEL_AD_BANNERSIZE_768X90")]
		public const string PellevelAdBannersize768x90 = (string) "768x90";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayAdSize']/field[@name='PELLEVEL_DISPLAY_AD_SIZE_320X50']"
		[Register ("PELLEVEL_DISPLAY_AD_SIZE_320X50")]
		public const string PellevelDisplayAdSize320x50 = (string) "320x50";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayAdSize']/field[@name='PELLEVEL_DISPLAY_AD_SIZE_640X100']"
		[Register ("PELLEVEL_DISPLAY_AD_SIZE_640X100")]
		public const string PellevelDisplayAdSize640x100 = (string) "640x100";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayAdSize']/field[@name='PELLEVEL_DISPLAY_AD_SIZE_768X90']"
		[Register ("PELLEVEL_DISPLAY_AD_SIZE_768X90")]
		public const string PellevelDisplayAdSize768x90 = (string) "768x90";

		/// <summary>
		/// Class handle filled in by FindClass on first use of class_ref and reused after that.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/beldarex/BeldarexDisplayAdSize", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexDisplayAdSize); }
		}

		protected BeldarexDisplayAdSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayAdSize']/constructor[@name='BeldarexDisplayAdSize' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BeldarexDisplayAdSize () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the handle is already set, the Java object exists and this constructor only wraps
			// it.
			if (Handle != IntPtr.Zero)
				return;

                        // Subclasses are built through CreateInstance from their own runtime type;
                        // the exact type uses NewObject with the cached constructor ID.
                        if (GetType () != typeof (BeldarexDisplayAdSize)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// TransferLocalRef gives the new local reference to SetHandle, which then owns it.
			SetHandle (
					global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}
	}
}
