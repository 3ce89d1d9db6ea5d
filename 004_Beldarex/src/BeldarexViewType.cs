/*
 * Managed peer for the Java class com/beldarex/BeldarexViewType, which exposes its four integer
 * view-type codes as C# constants and lets C# either wrap an existing Java instance or create a
 * new one. The JNI class reference is looked up once and cached, and the threshold properties and
 * the constructor rely on it.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexViewType']"
	[global::Android.Runtime.Register ("com/beldarex/BeldarexViewType", DoNotGenerateAcw=true)]
	public class BeldarexViewType : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexViewType']/field[@name='DAILY_REWARD_AD']"
		[Register ("DAILY_REWARD_AD")]
		public const int DailyRewardAd = 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexViewType']/field[@name='FULLSCREEN_AD']"
		[Register ("FULLSCREEN_AD")]
		public const int FullscreenAd = 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexViewType']/field[@name='OFFER_WALL_AD']"
		[Register ("OFFER_WALL_AD")]
		public const int OfferWallAd = 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexViewType']/field[@name='VIDEO_AD']"
		[Register ("VIDEO_AD")]
		public const int VideoAd = 3;
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/BeldarexViewType", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base class which Java class
		/// and which C# type this wrapper binds, so it can tell an exact instance apart from a C#
		/// subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexViewType); }
		}

		static IntPtr id_ctor;
		protected BeldarexViewType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexViewType']/constructor[@name='BeldarexViewType' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BeldarexViewType () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, so no new one is built.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass needs an instance of its own Java peer class, so CreateInstance
				// builds that instead of a plain BeldarexViewType.
				if (GetType () != typeof (BeldarexViewType)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					return;
				}

				// The constructor's method ID is resolved on first use and cached in id_ctor for
				// every later construction.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
