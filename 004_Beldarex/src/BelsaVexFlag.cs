using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// The Register attribute ties this type to the Java class com/beldarex/BelsaVexFlag.
	/// DoNotGenerateAcw means no Java wrapper class is built for it, so that Java class must
	/// already exist in the app at run time.
	/// </summary>
	[global::Android.Runtime.Register ("com/beldarex/BelsaVexFlag", DoNotGenerateAcw=true)]
	public class BelsaVexFlag : global::Java.Lang.Object {
		/// <summary>
		/// This holds the cached reference to the Java class. It stays zero until class_ref is
		/// first read, and every later read reuses it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle by ref on the first call and returns the
				// cached value after that, so the class lookup happens once per process.
				return JNIEnv.FindClass ("com/beldarex/BelsaVexFlag", ref java_class_handle);
			}
		}

		/// <summary>
		/// Java.Lang.Object compares ThresholdClass and ThresholdType with the runtime type. If
		/// they match, calls go straight to this Java class. If they differ, calls are dispatched
		/// through the subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// This must stay typeof(BelsaVexFlag). Any other value would change how the base
		/// class tells this type apart from managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BelsaVexFlag); }
		}

		/// <summary>
		/// The runtime calls this constructor to wrap an existing Java object. The transfer
		/// argument decides whether this wrapper takes over the given reference or leaves it to the
		/// caller.
		/// </summary>
		protected BelsaVexFlag (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='FLAG_ARRAY']"
		[Register ("FLAG_ARRAY")]
		public static global::System.Collections.Generic.IList<string> FlagArray {
			// Each read fetches the Java static array again, so a change made on the Java side is
			// visible on the next read.
			get {
				// The field ID is looked up once and then cached. Zero means it has not been
				// looked up yet. The signature "[Ljava/lang/String;" must match the Java field's
				// type exactly, or the lookup fails.
				if (FLAG_ARRAY_jfieldId == IntPtr.Zero)
					FLAG_ARRAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLAG_ARRAY", "[Ljava/lang/String;");
				var __ret = JNIEnv.GetStaticObjectField (class_ref, FLAG_ARRAY_jfieldId);
				// GetStaticObjectField returns a local reference. TransferLocalRef hands it to the
				// conversion, which releases it, so nothing is left in the local reference table.
				return JavaArray<string>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Setting replaces the whole Java array. There is no way to change a single element
			// through this property.
			set {
				if (FLAG_ARRAY_jfieldId == IntPtr.Zero)
					FLAG_ARRAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLAG_ARRAY", "[Ljava/lang/String;");
				// This builds a new Java string array from value and returns a local reference to
				// it, which this setter then owns.
				IntPtr native_value = JavaArray<string>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, FLAG_ARRAY_jfieldId, native_value);
				// The static field now holds its own reference to the array, so the local one can
				// be deleted. Without this step, repeated sets inside one native frame could fill
				// the local reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// This is the cached field ID for FLAG_ARRAY, shared by the getter and the setter.
		/// </summary>
		static IntPtr FLAG_ARRAY_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='STORE_ARRAY']"
		[Register ("STORE_ARRAY")]
		public static global::System.Collections.Generic.IList<string> StoreArray {
			// This getter works like FlagArray but reads the STORE_ARRAY field. Its field ID is
			// cached separately.
			get {
				if (STORE_ARRAY_jfieldId == IntPtr.Zero)
					STORE_ARRAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STORE_ARRAY", "[Ljava/lang/String;");
				var __ret = JNIEnv.GetStaticObjectField (class_ref, STORE_ARRAY_jfieldId);
				return JavaArray<string>.FromJniHandle (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Like the FlagArray setter, this replaces the whole Java array, and the temporary
			// local reference is deleted once the field holds the array.
			set {
				if (STORE_ARRAY_jfieldId == IntPtr.Zero)
					STORE_ARRAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "STORE_ARRAY", "[Ljava/lang/String;");
				IntPtr native_value = JavaArray<string>.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, STORE_ARRAY_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// This is the cached field ID for STORE_ARRAY, resolved on first get or set.
		/// </summary>
		static IntPtr STORE_ARRAY_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='DEBUG_DEVICE_ID']"
		[Register ("DEBUG_DEVICE_ID")]
		public const string DebugDeviceId = (string) "debug_device_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='DISABLE_VIDEOS']"
		[Register ("DISABLE_VIDEOS")]
		public const string DisableVideos = (string) "disable_videos";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='ENABLE_LOGGING']"
		[Register ("ENABLE_LOGGING")]
		public const string EnableLogging = (string) "enable_logging";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='SHA_2_UDID']"
		[Register ("SHA_2_UDID")]
		public const string Sha2Udid = (string) "sha_2_udid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='STORE_GFAN']"
		[Register ("STORE_GFAN")]
		public const string StoreGfan = (string) "gfan";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='STORE_NAME']"
		[Register ("STORE_NAME")]
		public const string StoreName = (string) "store_name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='STORE_SKT']"
		[Register ("STORE_SKT")]
		public const string StoreSkt = (string) "skt";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='USER_ID']"
		[Register ("USER_ID")]
		public const string UserId = (string) "user_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/field[@name='VIDEO_CACHE_COUNT']"
		[Register ("VIDEO_CACHE_COUNT")]
		public const string VideoCacheCount = (string) "video_cache_count";

		/// <summary>
		/// This caches the method ID of the no-argument Java constructor. It stays zero until a
		/// plain BelsaVexFlag is first created from C#.
		/// </summary>
		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVexFlag']/constructor[@name='BelsaVexFlag' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BelsaVexFlag ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means the Java object already exists, because this managed peer is
			// being built for it. Returning here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java type registered for that subclass is created
				// instead, so its overrides are reached from Java. The constructor signature "()V"
				// must exist on that type.
				if (GetType () != typeof (BelsaVexFlag)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "()V"), 
							JniHandleOwnership.TransferLocalRef);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// NewObject returns a local reference. SetHandle with TransferLocalRef takes it
				// over, so this object owns the Java instance from here on.
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor), 
						JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
