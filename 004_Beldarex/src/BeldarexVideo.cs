/*
 * Exposes a Java class to C# through JNI. Each instance member looks up its Java method ID once,
 * caches it in a static field, and then calls the Java method on this object's Handle. It converts
 * C# values to JValue arguments and wraps Java results back into C# objects. Static members call
 * static Java methods on class_ref instead. For each overridable method, a handler getter hands
 * out a cached delegate to an n_ method. Java calls that n_ method to reach a C# subclass
 * override, and it finds the C# wrapper for the Java object and calls the virtual member.
 */
using System;
using Android.Runtime;

namespace Beldarex
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']"
	[global::Android.Runtime.Register ("com/beldarex/BeldarexVideo", DoNotGenerateAcw=true)]
	public class BeldarexVideo : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/field[@name='BELDAREX_VIDEO']"
		[global::Android.Runtime.Register ("BELDAREX_VIDEO")]
		public const string BELDAREX_VIDEO = (string) "BeldarexVideo";
		/// <summary>
		/// Starts as IntPtr.Zero. JNIEnv.FindClass fills it through the ref parameter on the first
		/// read of class_ref, and later reads reuse the stored reference instead of looking the
		/// class up again.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup, every static call and every nonvirtual call takes its class from
		/// here, so all of them share the one cached class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/beldarex/BeldarexVideo", ref java_class_handle);
			}
		}

		/// <summary>
		/// The class passed to the CallNonvirtual* calls. Naming it makes Java run this class's own
		/// implementation even when the object is a C# subclass. Otherwise an override that calls
		/// the base member would be dispatched back to itself through the n_ handler and recurse
		/// without end.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every virtual member. They are equal only when the object is
		/// exactly BeldarexVideo, so only then is the normal virtual Java call made.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexVideo); }
		}

		/// <summary>
		/// Wraps an existing Java object handle. transfer says whether this wrapper takes over the
		/// JNI reference it is given; the n_ handlers and GetObject rely on this path.
		/// </summary>
		protected BeldarexVideo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/constructor[@name='BeldarexVideo' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public BeldarexVideo (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this wrapper. Going on
			// would create and attach a second one.
			if (Handle != IntPtr.Zero)
				return;
			// A C# subclass needs a Java object of its own generated Java type so that Java calls
			// reach its overrides. CreateInstance builds that type with the same Context
			// constructor instead of the plain com/beldarex/BeldarexVideo.
			if (GetType () != typeof (BeldarexVideo)) {
				// The new local reference is handed to SetHandle with TransferLocalRef, so the
				// wrapper owns it from here on.
				SetHandle (
					JNIEnv.CreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
				return;
			}
			// Reached only when the object is exactly BeldarexVideo. It resolves the <init> ID
			// with the Context signature once and constructs the Java object directly on
			// class_ref.
			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
		}
		/// <summary>
		/// Holds the delegate once it is made. The static field keeps it reachable, and every
		/// request returns the same instance.
		/// </summary>
		static Delegate cb_getCurrentVideoData;
		/// <summary>
		/// Named as the third argument of the Register attribute on the CurrentVideoData getter.
		/// Through that name, Java calls to getCurrentVideoData on a C# subclass are routed to
		/// n_GetCurrentVideoData.
		/// </summary>
		static Delegate GetGetCurrentVideoDataHandler ()
		{
			if (cb_getCurrentVideoData == null)
				cb_getCurrentVideoData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentVideoData);
			return cb_getCurrentVideoData;
		}

		/// <summary>
		/// jnienv is not used. native__this is borrowed (DoNotTransfer), so this method never
		/// releases it.
		/// </summary>
		static IntPtr n_GetCurrentVideoData (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			// The getter's result goes back to Java as a new local JNI reference.
			return JNIEnv.ToLocalJniHandle (__this.CurrentVideoData);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='getCurrentVideoData' and count(parameter)=0]"
		public unsafe virtual global::Beldarex.BeldarexVideoObject CurrentVideoData
		{
			[Register ("getCurrentVideoData", "()Lcom/beldarex/BeldarexVideoObject;", "GetGetCurrentVideoDataHandler")]
			get {
				// A zero value means the ID has not been looked up yet; after the first call, the
				// cached ID is reused.
				if (id_getCurrentVideoData == IntPtr.Zero)
					id_getCurrentVideoData = JNIEnv.GetMethodID (class_ref, "getCurrentVideoData", "()Lcom/beldarex/BeldarexVideoObject;");

				// For a plain instance, GetType() equals ThresholdType and the call is virtual.
				// For a class MyVideo : BeldarexVideo the types differ, so the Java class's own
				// getter runs. In both cases GetObject takes ownership of the returned local
				// reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideoObject> (JNIEnv.CallObjectMethod  (Handle, id_getCurrentVideoData), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideoObject> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getCurrentVideoData), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='getInstance' and count(parameter)=0]"
		public static global::Beldarex.BeldarexVideo Instance {
			// A static property, so there is no subclass dispatch and no nonvirtual branch.
			[Register ("getInstance", "()Lcom/beldarex/BeldarexVideo;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/beldarex/BeldarexVideo;");
				// Calls the static getInstance on class_ref and wraps the returned local
				// reference, taking ownership of it.
				return global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='getWatermarkImage' and count(parameter)=0]"
		public static global::Android.Graphics.Bitmap WatermarkImage {
			// Static as well; it follows the same cache-then-call pattern as Instance.
			[Register ("getWatermarkImage", "()Landroid/graphics/Bitmap;", "GetGetWatermarkImageHandler")]
			get {
				if (id_getWatermarkImage == IntPtr.Zero)
					id_getWatermarkImage = JNIEnv.GetStaticMethodID (class_ref, "getWatermarkImage", "()Landroid/graphics/Bitmap;");
				// The returned Java Bitmap reference is wrapped as an Android.Graphics.Bitmap,
				// taking ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getWatermarkImage), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for cacheVideos, built on the first request and reused after that.
		/// </summary>
		static Delegate cb_cacheVideos;
		static Delegate GetCacheVideosHandler ()
		{
			if (cb_cacheVideos == null)
				cb_cacheVideos = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CacheVideos);
			return cb_cacheVideos;
		}

		/// <summary>
		/// Called by Java for a C# subclass. It looks up the wrapper for the borrowed native__this
		/// and calls the virtual CacheVideos, which runs the override.
		/// </summary>
		static void n_CacheVideos (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.CacheVideos ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='cacheVideos' and count(parameter)=0]"
		[Register ("cacheVideos", "()V", "GetCacheVideosHandler")]
		public unsafe virtual void CacheVideos ()
		{
			// ID for the no-argument, void cacheVideos; it is resolved on first use.
			if (id_cacheVideos == IntPtr.Zero)
				id_cacheVideos = JNIEnv.GetMethodID (class_ref, "cacheVideos", "()V");

			// Same virtual-or-nonvirtual choice as CurrentVideoData, with no arguments and no
			// result.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_cacheVideos);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_cacheVideos);
		}

		/// <summary>
		/// Cached delegate for enableVideoCache; its delegate type carries the bool argument
		/// through unchanged.
		/// </summary>
		static Delegate cb_enableVideoCache_Z;
		static Delegate GetEnableVideoCache_ZHandler ()
		{
			if (cb_enableVideoCache_Z == null)
				cb_enableVideoCache_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_EnableVideoCache_Z);
			return cb_enableVideoCache_Z;
		}

		/// <summary>
		/// p0 arrives as a bool and is passed to EnableVideoCache as it is.
		/// </summary>
		static void n_EnableVideoCache_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnableVideoCache (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='enableVideoCache' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableVideoCache", "(Z)V", "GetEnableVideoCache_ZHandler")]
		public unsafe virtual void EnableVideoCache (bool p0)
		{
			// The ID is looked up with the (Z)V signature, which matches a single boolean
			// argument.
			if (id_enableVideoCache_Z == IntPtr.Zero)
				id_enableVideoCache_Z = JNIEnv.GetMethodID (class_ref, "enableVideoCache", "(Z)V");

			// new JValue(p0) carries the bool as the JNI boolean the (Z)V signature expects.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_enableVideoCache_Z, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_enableVideoCache_Z, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate for init.
		/// </summary>
		static Delegate cb_init;
		static Delegate GetInitHandler ()
		{
			if (cb_init == null)
				cb_init = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Init);
			return cb_init;
		}

		/// <summary>
		/// Forwards a Java init call to the C# Init override of the borrowed object.
		/// </summary>
		static void n_Init (IntPtr jnienv, IntPtr native__this)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.Init ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='init' and count(parameter)=0]"
		[Register ("init", "()V", "GetInitHandler")]
		public unsafe virtual void Init ()
		{
			// ID for init with signature ()V, cached after the first call.
			if (id_init == IntPtr.Zero)
				id_init = JNIEnv.GetMethodID (class_ref, "init", "()V");

			// Chooses between the virtual call and the nonvirtual call on ThresholdClass, as in
			// the other instance members.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_init);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_init);
		}

		/// <summary>
		/// Cached delegate for the one-argument initVideoAd overload.
		/// </summary>
		static Delegate cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_;
		static Delegate GetInitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Handler ()
		{
			if (cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ == null)
				cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_);
			return cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_;
		}

		/// <summary>
		/// The object and the notifier are both wrapped from borrowed references, so neither is
		/// released here.
		/// </summary>
		static void n_InitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexVideoNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexVideoNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitVideoAd (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='initVideoAd' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexVideoNotifier']]"
		[Register ("initVideoAd", "(Lcom/beldarex/BeldarexVideoNotifier;)V", "GetInitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Handler")]
		public unsafe virtual void InitVideoAd (global::Beldarex.IBeldarexVideoNotifier p0)
		{
			// The two InitVideoAd overloads differ only by JNI signature, so each keeps its own
			// cached ID.
			if (id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ == IntPtr.Zero)
				id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ = JNIEnv.GetMethodID (class_ref, "initVideoAd", "(Lcom/beldarex/BeldarexVideoNotifier;)V");

			// new JValue(p0) passes the notifier as a Java object argument matching the
			// BeldarexVideoNotifier parameter.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate for the two-argument initVideoAd overload, which takes a notifier and a
		/// bool.
		/// </summary>
		static Delegate cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z;
		static Delegate GetInitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ZHandler ()
		{
			if (cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z == null)
				cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_InitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z);
			return cb_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z;
		}

		/// <summary>
		/// Converts the notifier reference to its C# interface wrapper and passes the bool p1 as it
		/// is.
		/// </summary>
		static void n_InitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexVideoNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexVideoNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitVideoAd (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='initVideoAd' and count(parameter)=2 and parameter[1][@type='com.beldarex.BeldarexVideoNotifier'] and parameter[2][@type='boolean']]"
		[Register ("initVideoAd", "(Lcom/beldarex/BeldarexVideoNotifier;Z)V", "GetInitVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ZHandler")]
		public unsafe virtual void InitVideoAd (global::Beldarex.IBeldarexVideoNotifier p0, bool p1)
		{
			// Looked up with the (Lcom/beldarex/BeldarexVideoNotifier;Z)V signature, so it
			// resolves to the two-argument overload only.
			if (id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z == IntPtr.Zero)
				id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z = JNIEnv.GetMethodID (class_ref, "initVideoAd", "(Lcom/beldarex/BeldarexVideoNotifier;Z)V");

			// Both arguments are wrapped in JValue in parameter order, first the notifier and then
			// the bool.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Cached delegate for setVideoCacheCount.
		/// </summary>
		static Delegate cb_setVideoCacheCount_I;
		static Delegate GetSetVideoCacheCount_IHandler ()
		{
			if (cb_setVideoCacheCount_I == null)
				cb_setVideoCacheCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetVideoCacheCount_I);
			return cb_setVideoCacheCount_I;
		}

		/// <summary>
		/// The int p0 is passed to SetVideoCacheCount as it is; nothing here checks or clamps it.
		/// </summary>
		static void n_SetVideoCacheCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVideoCacheCount (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='setVideoCacheCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setVideoCacheCount", "(I)V", "GetSetVideoCacheCount_IHandler")]
		public unsafe virtual void SetVideoCacheCount (int p0)
		{
			// ID for the (I)V signature, which matches a single int argument.
			if (id_setVideoCacheCount_I == IntPtr.Zero)
				id_setVideoCacheCount_I = JNIEnv.GetMethodID (class_ref, "setVideoCacheCount", "(I)V");

			// new JValue(p0) carries the int as a JNI int.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setVideoCacheCount_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setVideoCacheCount_I, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate for setVideoNotifier.
		/// </summary>
		static Delegate cb_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_;
		static Delegate GetSetVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_Handler ()
		{
			if (cb_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_ == null)
				cb_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_);
			return cb_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_;
		}

		/// <summary>
		/// Wraps the borrowed notifier reference and hands it to the C# SetVideoNotifier override.
		/// </summary>
		static void n_SetVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			global::Beldarex.IBeldarexVideoNotifier p0 = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexVideoNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetVideoNotifier (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='setVideoNotifier' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexVideoNotifier']]"
		[Register ("setVideoNotifier", "(Lcom/beldarex/BeldarexVideoNotifier;)V", "GetSetVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_Handler")]
		public unsafe virtual void SetVideoNotifier (global::Beldarex.IBeldarexVideoNotifier p0)
		{
			// ID for setVideoNotifier, resolved once with the notifier parameter signature.
			if (id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_ == IntPtr.Zero)
				id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_ = JNIEnv.GetMethodID (class_ref, "setVideoNotifier", "(Lcom/beldarex/BeldarexVideoNotifier;)V");

			// The notifier is passed as a Java object argument through the same
			// virtual-or-nonvirtual branch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_, new JValue (p0));
		}

		/// <summary>
		/// Cached delegate for startVideo. Its Func type lists jnienv, this and six string
		/// references, and returns bool.
		/// </summary>
		static Delegate cb_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetStartVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_StartVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this entry point when a C# subclass overrides StartVideo; the bool result
		/// goes back to Java as the return value.
		/// </summary>
		static bool n_StartVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
		{
			global::Beldarex.BeldarexVideo __this = global::Java.Lang.Object.GetObject<global::Beldarex.BeldarexVideo> (native__this, JniHandleOwnership.DoNotTransfer);
			// Each Java string reference is read into a C# string without taking ownership, since
			// Java still owns these arguments.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			string p5 = JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer);
			// The override's result is returned as it is, so Java sees exactly the bool that the
			// C# method produced.
			bool __ret = __this.StartVideo (p0, p1, p2, p3, p4, p5);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='startVideo' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String']]"
		[Register ("startVideo", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z", "GetStartVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual bool StartVideo (string p0, string p1, string p2, string p3, string p4, string p5)
		{
			// ID for startVideo: six String parameters and a boolean (Z) result.
			if (id_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "startVideo", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z");
			// Each C# string becomes a new local Java string reference. This method owns these six
			// references and must release them itself.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			IntPtr native_p5 = JNIEnv.NewString (p5);
			bool __ret;
			// Chooses the virtual or nonvirtual call as in the other members; the result is stored
			// so the strings can be released before returning.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3), new JValue (native_p4), new JValue (native_p5));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, new JValue (native_p0), new JValue (native_p1), new JValue (native_p2), new JValue (native_p3), new JValue (native_p4), new JValue (native_p5));
			// The six local string references are deleted after the call has returned its result,
			// rather than being left until the JNI frame ends.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
			JNIEnv.DeleteLocalRef (native_p4);
			JNIEnv.DeleteLocalRef (native_p5);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='videoNotifierComplete' and count(parameter)=0]"
		[Register ("videoNotifierComplete", "()V", "")]
		public static void VideoNotifierComplete ()
		{
			// The static notifier methods have an empty handler name in Register. They only call
			// from C# into Java, using the static method on class_ref.
			if (id_videoNotifierComplete == IntPtr.Zero)
				id_videoNotifierComplete = JNIEnv.GetStaticMethodID (class_ref, "videoNotifierComplete", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_videoNotifierComplete);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='videoNotifierError' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("videoNotifierError", "(I)V", "")]
		public static void VideoNotifierError (int p0)
		{
			// The int argument is passed as a JNI int through the (I)V signature.
			if (id_videoNotifierError_I == IntPtr.Zero)
				id_videoNotifierError_I = JNIEnv.GetStaticMethodID (class_ref, "videoNotifierError", "(I)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_videoNotifierError_I, new JValue (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexVideo']/method[@name='videoNotifierStart' and count(parameter)=0]"
		[Register ("videoNotifierStart", "()V", "")]
		public static void VideoNotifierStart ()
		{
			// Same cache-then-call pattern as VideoNotifierComplete, with no arguments.
			if (id_videoNotifierStart == IntPtr.Zero)
				id_videoNotifierStart = JNIEnv.GetStaticMethodID (class_ref, "videoNotifierStart", "()V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_videoNotifierStart);
		}

		/// <summary>
		/// Method ID caches for every member above. Each starts as IntPtr.Zero and is filled by the
		/// first use of its member; after that, that member's calls reuse it.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		static IntPtr id_getCurrentVideoData;
		static IntPtr id_getInstance;
		static IntPtr id_getWatermarkImage;
		static IntPtr id_cacheVideos;
		static IntPtr id_enableVideoCache_Z;
		static IntPtr id_init;
		static IntPtr id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_;
		static IntPtr id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_Z;
		static IntPtr id_setVideoCacheCount_I;
		static IntPtr id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_;
		/// <summary>
		/// Cache for the six-string startVideo ID. It is read only by StartVideo, which fills it on
		/// first use.
		/// </summary>
		static IntPtr id_startVideo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_videoNotifierComplete;
		static IntPtr id_videoNotifierError_I;
		static IntPtr id_videoNotifierStart;
	}
}
