/*
 * Connects a Java currency-balance listener with its C# implementation in both directions. Each
 * callback has a pair of methods. Java calls the static n_ method, which turns the string handle
 * into a managed string and forwards to the peer. C# calls the instance method, which creates a
 * Java string, invokes the Java method by cached ID and then frees that string. The constructor
 * validates the handle and holds the object's class for those ID lookups, and Dispose releases it.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// Wraps a Java object that implements com.beldarex.BeldarexNotifier, which reports currency
	/// balance updates and failures.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/beldarex/BeldarexNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexNotifier, global::Android.Runtime.IJavaObject {
	
		/// <summary>
		/// Class of the interface itself, checked by Validate; distinct from class_ref, which holds
		/// the object's concrete class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexNotifier");
	
		IntPtr class_ref;
	
		public static global::Beldarex.IBeldarexNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexNotifier> (handle, transfer);
		}
		
		/// <summary>
		/// Runs before the base constructor, so an incompatible handle throws InvalidCastException
		/// naming its real class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexNotifier"));
			return handle;
		}
	
		protected override void Dispose (bool disposing)
		{
			// Guarded delete plus reset: calling Dispose twice deletes the global reference only
			// once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}
	
		public IBeldarexNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class handle from GetObjectClass is local to this JNI frame, so a global copy is
			// kept for later method lookups.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexNotifierInvoker); }
		}
	
		static Delegate cb_getUpdatePoints_Ljava_lang_String_I;
		/// <summary>
		/// Lazily wraps n_GetUpdatePoints_Ljava_lang_String_I once; later requests get the same
		/// static delegate.
		/// </summary>
		static Delegate GetGetUpdatePoints_Ljava_lang_String_IHandler ()
		{
			if (cb_getUpdatePoints_Ljava_lang_String_I == null)
				cb_getUpdatePoints_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, int> (n_GetUpdatePoints_Ljava_lang_String_I));
			return cb_getUpdatePoints_Ljava_lang_String_I;
		}
	
		static void n_GetUpdatePoints_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_currencyName, int pointTotal)
		{
			global::Beldarex.IBeldarexNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			// currencyName arrives as a Java string handle owned by the caller, hence
			// DoNotTransfer; pointTotal arrives as a plain int.
			string currencyName = JNIEnv.GetString (native_currencyName, JniHandleOwnership.DoNotTransfer);
			__this.GetUpdatePoints (currencyName, pointTotal);
		}
	
		IntPtr id_getUpdatePoints_Ljava_lang_String_I;
		public void GetUpdatePoints (string currencyName, int pointTotal)
		{
			// Signature "(Ljava/lang/String;I)V" means a String and an int, returning void; the ID
			// is looked up once per instance, with zero meaning not yet resolved.
			if (id_getUpdatePoints_Ljava_lang_String_I == IntPtr.Zero)
				id_getUpdatePoints_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "getUpdatePoints", "(Ljava/lang/String;I)V");
			IntPtr native_currencyName = JNIEnv.NewString (currencyName);
			JNIEnv.CallVoidMethod (Handle, id_getUpdatePoints_Ljava_lang_String_I, new JValue (native_currencyName), new JValue (pointTotal));
			// Frees the temporary Java string right after the call so local references do not pile
			// up across repeated calls.
			JNIEnv.DeleteLocalRef (native_currencyName);
		}
	
		static Delegate cb_getUpdatePointsFailed_Ljava_lang_String_;
		static Delegate GetGetUpdatePointsFailed_Ljava_lang_String_Handler ()
		{
			if (cb_getUpdatePointsFailed_Ljava_lang_String_ == null)
				cb_getUpdatePointsFailed_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_GetUpdatePointsFailed_Ljava_lang_String_));
			return cb_getUpdatePointsFailed_Ljava_lang_String_;
		}
	
		static void n_GetUpdatePointsFailed_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			global::Beldarex.IBeldarexNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			string error = JNIEnv.GetString (native_error, JniHandleOwnership.DoNotTransfer);
			__this.GetUpdatePointsFailed (error);
		}
	
		IntPtr id_getUpdatePointsFailed_Ljava_lang_String_;
		public void GetUpdatePointsFailed (string error)
		{
			if (id_getUpdatePointsFailed_Ljava_lang_String_ == IntPtr.Zero)
				id_getUpdatePointsFailed_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getUpdatePointsFailed", "(Ljava/lang/String;)V");
			IntPtr native_error = JNIEnv.NewString (error);
			JNIEnv.CallVoidMethod (Handle, id_getUpdatePointsFailed_Ljava_lang_String_, new JValue (native_error));
			JNIEnv.DeleteLocalRef (native_error);
		}
	
	}
}
