/*
 * Wraps a Java class, built from an Android Context, that reports two integer screen values,
 * density and layout size, as read-only C# properties. Each getter caches its Java method ID on
 * first use and calls the Java getter, virtually for the exact type and non-virtually on
 * ThresholdClass for a subclass, so the Java code answers instead of looping back into a C#
 * override. The n_ callbacks, reached through the handlers named in the Register attributes, let
 * Java callers get a C# subclass's override of either property.
 */
using System;
using Android.Runtime;
using Android.Content;

namespace Beldarex
{
	[global::Android.Runtime.Register ("com/beldarex/BeldarexDisplayMetricsUtil", DoNotGenerateAcw=true)]
	public partial class BeldarexDisplayMetricsUtil : global::Java.Lang.Object
	{
		/// <summary>
		/// Class handle cached through the ref argument, so FindClass searches only once.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/beldarex/BeldarexDisplayMetricsUtil", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexDisplayMetricsUtil); }
		}

		protected BeldarexDisplayMetricsUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayMetricsUtil']/constructor[@name='BeldarexDisplayMetricsUtil' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public BeldarexDisplayMetricsUtil (Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing handle means the Java object was made first and this call only builds
			// its C# wrapper.
			if (Handle != IntPtr.Zero)
				return;

                        // A C# subclass gets a Java object of its own Java type via
                        // CreateInstance, which lets Java reach its overrides.
                        if (GetType () != typeof (BeldarexDisplayMetricsUtil)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (
					global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for the density callback; created once and returned on each handler
		/// call.
		/// </summary>
		static Delegate cb_getScreenDensity;
#pragma warning disable 0169
		static Delegate GetGetScreenDensityHandler ()
		{
			if (cb_getScreenDensity == null)
				cb_getScreenDensity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetScreenDensity);
			return cb_getScreenDensity;
		}

		/// <summary>
		/// Java callback: wraps the Java this without taking ownership and returns the virtual
		/// ScreenDensity value, so a C# override answers the Java caller.
		/// </summary>
		static int n_GetScreenDensity (IntPtr jnienv, IntPtr native__this)
		{
			BeldarexDisplayMetricsUtil __this = global::Java.Lang.Object.GetObject<BeldarexDisplayMetricsUtil> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ScreenDensity;
		}
#pragma warning restore 0169

		static IntPtr id_getScreenDensity;
		public virtual unsafe int ScreenDensity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayMetricsUtil']/method[@name='getScreenDensity' and count(parameter)=0]"
			[Register ("getScreenDensity", "()I", "GetGetScreenDensityHandler")]
			get {
				// The method ID is cached on the first read; each read still calls into Java, so
				// the value is not cached.
				if (id_getScreenDensity == IntPtr.Zero)
					id_getScreenDensity = JNIEnv.GetMethodID (class_ref, "getScreenDensity", "()I");
				// Exact type uses a normal virtual call; a subclass calls non-virtually so the
				// Java getter runs rather than the override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getScreenDensity);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_getScreenDensity);
			}
		}

		static Delegate cb_getScreenLayoutSize;
#pragma warning disable 0169
		static Delegate GetGetScreenLayoutSizeHandler ()
		{
			if (cb_getScreenLayoutSize == null)
				cb_getScreenLayoutSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetScreenLayoutSize);
			return cb_getScreenLayoutSize;
		}

		/// <summary>
		/// Same callback path as density: finds the C# peer and returns its virtual
		/// ScreenLayoutSize.
		/// </summary>
		static int n_GetScreenLayoutSize (IntPtr jnienv, IntPtr native__this)
		{
			BeldarexDisplayMetricsUtil __this = global::Java.Lang.Object.GetObject<BeldarexDisplayMetricsUtil> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ScreenLayoutSize;
		}
#pragma warning restore 0169

		static IntPtr id_getScreenLayoutSize;
		public virtual unsafe int ScreenLayoutSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexDisplayMetricsUtil']/method[@name='getScreenLayoutSize' and count(parameter)=0]"
			[Register ("getScreenLayoutSize", "()I", "GetGetScreenLayoutSizeHandler")]
			get {
				// Cached ID and virtual or non-virtual choice work as in ScreenDensity; the int
				// comes straight from the Java getter without conversion.
				if (id_getScreenLayoutSize == IntPtr.Zero)
					id_getScreenLayoutSize = JNIEnv.GetMethodID (class_ref, "getScreenLayoutSize", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getScreenLayoutSize);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_getScreenLayoutSize);
			}
		}
	}
}
