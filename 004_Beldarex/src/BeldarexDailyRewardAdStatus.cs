/*
 * Exposes three integer status codes of a Java status class as C# constants, with the usual
 * class-handle lookup and a no-argument constructor. The constants are compiled into calling code,
 * so checking a status value against them needs no JNI call and no instance; the values are 1 for
 * no ads available, 2 for a network error and 3 for a server error.
 */
using System;
using Android.Runtime;

namespace Beldarex
{
	[global::Android.Runtime.Register ("com/beldarex/BeldarexDailyRewardAdStatus", DoNotGenerateAcw=true)]
	public partial class BeldarexDailyRewardAdStatus : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAdStatus']/field[@name='STATUS_NETWORK_ERROR']"
		[Register ("STATUS_NETWORK_ERROR")]
		public const int StatusNetworkError = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAdStatus']/field[@name='STATUS_NO_ADS_AVAILABLE']"
		[Register ("STATUS_NO_ADS_AVAILABLE")]
		public const int StatusNoAdsAvailable = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAdStatus']/field[@name='STATUS_SERVER_ERROR']"
		[Register ("STATUS_SERVER_ERROR")]
		public const int StatusServerError = (int) 3;

		/// <summary>
		/// Class handle cached by FindClass through the ref argument, so the class is looked up
		/// only once.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/beldarex/BeldarexDailyRewardAdStatus", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexDailyRewardAdStatus); }
		}

		protected BeldarexDailyRewardAdStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDailyRewardAdStatus']/constructor[@name='BeldarexDailyRewardAdStatus' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BeldarexDailyRewardAdStatus () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Nonzero handle means the Java object already exists and is only being wrapped, so
			// nothing more is created.
			if (Handle != IntPtr.Zero)
				return;

                        // A C# subclass gets a Java object of its own Java type through
                        // CreateInstance; only the exact type uses the cached constructor ID
                        // below.
                        if (GetType () != typeof (BeldarexDailyRewardAdStatus)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
		}
	}
}
