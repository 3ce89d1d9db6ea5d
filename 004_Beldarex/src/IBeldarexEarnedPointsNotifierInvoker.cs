/*
 * Lets managed code use a Java object that implements com/beldarex/BeldarexEarnedPointsNotifier as
 * an IBeldarexEarnedPointsNotifier. The type has a single int-taking method. Managed calls go to
 * Java through a method ID cached against the runtime class, and Java calls come back through the
 * static n_EarnedTapPoints_I callback to the managed implementation.
 */
using System;
using Android.Runtime;

namespace Beldarex {
	[global::Android.Runtime.Register ("com/beldarex/BeldarexEarnedPointsNotifier", DoNotGenerateAcw=true)]
	internal class IBeldarexEarnedPointsNotifierInvoker : global::Java.Lang.Object, global::Beldarex.IBeldarexEarnedPointsNotifier {
		IntPtr class_ref;

		static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/beldarex/BeldarexEarnedPointsNotifier");

		public static IBeldarexEarnedPointsNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBeldarexEarnedPointsNotifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects, with InvalidCastException, any handle that is not an instance of the
			// notifier interface, before ownership is taken.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.beldarex.BeldarexEarnedPointsNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBeldarexEarnedPointsNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference is made global so it outlives the constructor's JNI frame;
			// Dispose later deletes it.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeldarexEarnedPointsNotifierInvoker); }
		}

		static Delegate cb_earnedTapPoints_I;
#pragma warning disable 0169
		static Delegate GetEarnedTapPoints_IHandler ()
		{
			// Created once on the first request and returned on every later one.
			if (cb_earnedTapPoints_I == null)
				cb_earnedTapPoints_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_EarnedTapPoints_I);
			return cb_earnedTapPoints_I;
		}

		/// <summary>
		/// The int arrives as a JNI primitive and is forwarded unchanged to the managed
		/// implementation.
		/// </summary>
		static void n_EarnedTapPoints_I (IntPtr jnienv, IntPtr native__this, int enableCurrencySelector)
		{
			global::Beldarex.IBeldarexEarnedPointsNotifier __this = global::Java.Lang.Object.GetObject<global::Beldarex.IBeldarexEarnedPointsNotifier> (native__this, JniHandleOwnership.DoNotTransfer);
			__this.EarnedTapPoints (enableCurrencySelector);
		}
#pragma warning restore 0169

		IntPtr id_earnedTapPoints_I;
		public void EarnedTapPoints (int enableCurrencySelector)
		{
			// "(I)V" is one int and a void return. The ID is cached in this instance and looked up
			// again only while the field is zero.
			if (id_earnedTapPoints_I == IntPtr.Zero)
				id_earnedTapPoints_I = JNIEnv.GetMethodID (class_ref, "earnedTapPoints", "(I)V");
			JNIEnv.CallVoidMethod  (Handle, id_earnedTapPoints_I, new JValue (enableCurrencySelector));
		}

	}
}
