/*
 * Wraps the Java class com/beldarex/BeldarexHardwareUtil with a no-argument constructor and a
 * read-only Serial string property backed by the Java method getSerial. Reading Serial calls into
 * Java through a cached method ID and converts the returned Java string to a managed one. The
 * n_GetSerial callback lets Java code reach a managed override of Serial and hands its value back
 * as a new Java string.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;

namespace Beldarex {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexHardwareUtil']"
	[global::Android.Runtime.Register ("com/beldarex/BeldarexHardwareUtil", DoNotGenerateAcw=true)]
	public class BeldarexHardwareUtil : global::Java.Lang.Object {
		/// <summary>
		/// Caches the class reference that class_ref resolves by name for all ID lookups here.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/BeldarexHardwareUtil", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexHardwareUtil); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer controls whether this peer takes over the
		/// reference.
		/// </summary>
		protected BeldarexHardwareUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexHardwareUtil']/constructor[@name='BeldarexHardwareUtil' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public BeldarexHardwareUtil ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer already has its Java object, so none is created.
			if (Handle != IntPtr.Zero)
				return;


			// A managed subclass gets an instance of its own Java type so Java calls to getSerial
			// can reach a managed override.
			if (GetType () != typeof (BeldarexHardwareUtil)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// Exact type: the constructor ID is fetched once, then the new object's local
			// reference is taken over.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor), 
					JniHandleOwnership.TransferLocalRef);
		}

		#pragma warning disable 0169
		/// <summary>
		/// Delegate for the getSerial callback, built once and kept referenced by this static
		/// field.
		/// </summary>
		static Delegate cb_getSerial;
		#pragma warning restore 0169

		static Delegate GetGetSerialHandler ()
		{
			if (cb_getSerial == null)
				cb_getSerial = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSerial);
			return cb_getSerial;
		}

		/// <summary>
		/// Called by Java for a managed subclass: reads the managed Serial property and returns it
		/// to Java as a string handle.
		/// </summary>
		static IntPtr n_GetSerial (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BeldarexHardwareUtil __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexHardwareUtil> (native__this, JniHandleOwnership.DoNotTransfer);
			// Ownership of the new Java string passes to the Java caller as the native method's
			// return value, so it is not released here.
			return JNIEnv.NewString (__this.Serial);
		}

		/// <summary>
		/// Method ID for getSerial(), cached after the first read of Serial.
		/// </summary>
		static IntPtr id_getSerial;
		public virtual string Serial {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexHardwareUtil']/method[@name='getSerial' and count(parameter)=0]"
			[Register ("getSerial", "()Ljava/lang/String;", "GetGetSerialHandler")]
			get {
				if (id_getSerial == IntPtr.Zero)
					id_getSerial = JNIEnv.GetMethodID (class_ref, "getSerial", "()Ljava/lang/String;");

				// An exact type calls virtually, a subclass non-virtually into this Java class; in
				// both cases TransferLocalRef releases the returned string reference after
				// conversion.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSerial), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getSerial), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
