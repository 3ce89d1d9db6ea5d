/*
 * Exposes the Java class com/beldarex/BelsaVex to C# by forwarding each property and method over
 * JNI. Each forwarding member follows one pattern. It looks up its JNI method ID on first use and
 * keeps it in a static field. It turns managed strings into Java local references, makes the call
 * on either the wrapped object's Handle or the class reference, and then releases those local
 * references. All lookups go through class_ref, the shared state, which is resolved lazily on the
 * first member call. Static members act on the class itself, so they need no wrapper object; the
 * instance members need one, which the shown code obtains through BelsaVexInstance.
 */
using System;
using System.Text;
using Android.Views;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Net;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Java.Lang;
using Java.Util;
using Java.IO;

namespace Beldarex
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']"
	[global::Android.Runtime.Register ("com/beldarex/BelsaVex", DoNotGenerateAcw=true)]
	public sealed class BelsaVex : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/field[@name='BELSAVEX']"
		[Register ("BELSAVEX")]
		public const string BELSAVEX = (string) "BelsaVex";

		/// <summary>
		/// Starts as zero. FindClass fills it with a reference to the Java class on the first call
		/// and hands back the stored value on later calls, so the lookup by name is not repeated
		/// for each member access.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The slash-separated name is the JNI form of com.beldarex.BelsaVex. If it does
				// not match the Java class, the lookup fails, and so does every member below,
				// because each one resolves its method ID against this reference.
				return JNIEnv.FindClass ("com/beldarex/BelsaVex", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports to the Java.Lang.Object base which Java class this wrapper stands for, using the
		/// same cached class reference as the method lookups.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the managed type that corresponds to that Java
		/// class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BelsaVex); }
		}

		/// <summary>
		/// Wraps a Java object that already exists rather than creating one. The transfer argument
		/// says whether the wrapper takes over the incoming reference, as GetObject does with
		/// TransferLocalRef in BelsaVexInstance.
		/// </summary>
		internal BelsaVex (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Zero until the first AppID read, then holds the method ID. Every id_ field below follows
		/// the same lazy rule, so each Java method is looked up by name and signature at most once
		/// in the normal case.
		/// </summary>
		static IntPtr id_getAppID;

		public string AppID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getAppID' and count(parameter)=0]"
			[Register ("getAppID", "()Ljava/lang/String;", "GetGetAppIDHandler")]
			get {
				if (id_getAppID == IntPtr.Zero)
					id_getAppID = JNIEnv.GetMethodID (class_ref, "getAppID", "()Ljava/lang/String;");
				// The signature ()Ljava/lang/String; means no arguments and a String result.
				// GetString converts the returned reference to a managed string and, with
				// TransferLocalRef, releases that local reference so it does not linger after the
				// property read.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAppID), JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// The getter and the setter need separate ID fields because they are two distinct Java
		/// methods, with signatures ()F and (F)V.
		/// </summary>
		static IntPtr id_getCurrencyMultiplier;
		static IntPtr id_setCurrencyMultiplier_F;

		public float CurrencyMultiplier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getCurrencyMultiplier' and count(parameter)=0]"
			[Register ("getCurrencyMultiplier", "()F", "GetGetCurrencyMultiplierHandler")]
			get {
				if (id_getCurrencyMultiplier == IntPtr.Zero)
					id_getCurrencyMultiplier = JNIEnv.GetMethodID (class_ref, "getCurrencyMultiplier", "()F");
				// CallFloatMethod returns the Java float as a plain value, so no reference has to
				// be released, unlike the string getters.
				return JNIEnv.CallFloatMethod  (Handle, id_getCurrencyMultiplier);
			}
			[Register ("setCurrencyMultiplier", "(F)V", "GetSetCurrencyMultiplier_FHandler")]
			set {
				if (id_setCurrencyMultiplier_F == IntPtr.Zero)
					id_setCurrencyMultiplier_F = JNIEnv.GetMethodID (class_ref, "setCurrencyMultiplier", "(F)V");
				// The float goes over as the only JValue. The array's length and order must match
				// the (F)V signature, and the void return means nothing comes back.
				JNIEnv.CallVoidMethod (Handle, id_setCurrencyMultiplier_F, new JValue[] { new JValue (value) });
			}
		}

		/// <summary>
		/// Holds the ID of a static Java method, so it is filled through GetStaticMethodID rather
		/// than GetMethodID.
		/// </summary>
		static IntPtr id_getBelsaVexInstance;

		public static global::Beldarex.BelsaVex BelsaVexInstance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getBelsaVexInstance' and count(parameter)=0]"
			[Register ("getBelsaVexInstance", "()Lcom/beldarex/BelsaVex;", "GetGetBelsaVexInstanceHandler")]
			get {
				if (id_getBelsaVexInstance == IntPtr.Zero)
					id_getBelsaVexInstance = JNIEnv.GetStaticMethodID (class_ref, "getBelsaVexInstance", "()Lcom/beldarex/BelsaVex;");
				// The call targets class_ref, not Handle, so no instance is needed to reach it.
				// GetObject takes over the returned local reference and returns a managed BelsaVex
				// wrapper around the Java object, or null when the Java side returns null.
				return global::Java.Lang.Object.GetObject<global::Beldarex.BelsaVex> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getBelsaVexInstance), JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <summary>
		/// The getter and the setter keep separate IDs, since getUserID and setUserID are separate
		/// Java methods with different signatures.
		/// </summary>
		static IntPtr id_getUserID;
		static IntPtr id_setUserID_Ljava_lang_String_;

		public string UserID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getUserID' and count(parameter)=0]"
			[Register ("getUserID", "()Ljava/lang/String;", "GetGetUserIDHandler")]
			get {
				if (id_getUserID == IntPtr.Zero)
					id_getUserID = JNIEnv.GetMethodID (class_ref, "getUserID", "()Ljava/lang/String;");
				// Same conversion as AppID: the returned Java string becomes a managed string and
				// its local reference is released by the TransferLocalRef ownership flag.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getUserID), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setUserID", "(Ljava/lang/String;)V", "GetSetUserID_Ljava_lang_String_Handler")]
			set {
				if (id_setUserID_Ljava_lang_String_ == IntPtr.Zero)
					id_setUserID_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setUserID", "(Ljava/lang/String;)V");
				// NewString creates a Java copy of the managed string as a local reference. It has
				// to exist before the call because JNI accepts only Java references as object
				// arguments.
				IntPtr native_value = JNIEnv.NewString (value);
				JNIEnv.CallVoidMethod (Handle, id_setUserID_Ljava_lang_String_, new JValue[] { new JValue (native_value) });
				// Local references occupy a limited per-thread table. Deleting this one right
				// after the call keeps repeated sets from a long-running managed loop from filling
				// it. A reference the Java object may have stored is a separate reference and is
				// not affected.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Filled on the first ActionComplete call and reused afterwards.
		/// </summary>
		static IntPtr id_actionComplete_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='actionComplete' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("actionComplete", "(Ljava/lang/String;)V", "")]
		public void ActionComplete (string actionID)
		{
			if (id_actionComplete_Ljava_lang_String_ == IntPtr.Zero)
				id_actionComplete_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "actionComplete", "(Ljava/lang/String;)V");
			// Example: ActionComplete("level-5") creates one Java string reference, passes it as
			// the single JValue the (Ljava/lang/String;)V signature expects, and deletes it once
			// the call returns.
			IntPtr native_actionID = JNIEnv.NewString (actionID);
			JNIEnv.CallVoidMethod (Handle, id_actionComplete_Ljava_lang_String_, new JValue[] { new JValue (native_actionID) });
			JNIEnv.DeleteLocalRef (native_actionID);
		}

		/// <summary>
		/// The ID covers the exact (int, notifier) overload of awardTapPoints. A Java method with
		/// the same name but other parameters would need its own field.
		/// </summary>
		static IntPtr id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='awardTapPoints' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.beldarex.BeldarexAwardPointsNotifier']]"
		[Register ("awardTapPoints", "(ILcom/beldarex/BeldarexAwardPointsNotifier;)V", "")]
		public void AwardTapPoints (int amount, global::Beldarex.IBeldarexAwardPointsNotifier notifier)
		{
			if (id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_ == IntPtr.Zero)
				id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_ = JNIEnv.GetMethodID (class_ref, "awardTapPoints", "(ILcom/beldarex/BeldarexAwardPointsNotifier;)V");
			// The signature (ILcom/beldarex/BeldarexAwardPointsNotifier;)V fixes the argument
			// order as int then notifier, which is the order of the JValue array. The notifier
			// goes by its existing Java handle, so no local reference is created or deleted here.
			JNIEnv.CallVoidMethod (Handle, id_awardTapPoints_ILcom_beldarex_BeldarexAwardPointsNotifier_, new JValue[] { new JValue (amount), new JValue (notifier) });
		}

		/// <summary>
		/// Cached ID for a no-argument, void Java method.
		/// </summary>
		static IntPtr id_cacheVideos;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='cacheVideos' and count(parameter)=0]"
		[Register ("cacheVideos", "()V", "")]
		public void CacheVideos ()
		{
			if (id_cacheVideos == IntPtr.Zero)
				id_cacheVideos = JNIEnv.GetMethodID (class_ref, "cacheVideos", "()V");
			// With no arguments, the CallVoidMethod overload without a JValue array is used.
			JNIEnv.CallVoidMethod (Handle, id_cacheVideos);
		}

		/// <summary>
		/// The Z in (Z)V denotes a Java boolean, so the managed bool maps onto it directly.
		/// </summary>
		static IntPtr id_enableBannerAdAutoRefresh_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='enableBannerAdAutoRefresh' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableBannerAdAutoRefresh", "(Z)V", "")]
		public void EnableBannerAdAutoRefresh (bool shouldAutoRefresh)
		{
			if (id_enableBannerAdAutoRefresh_Z == IntPtr.Zero)
				id_enableBannerAdAutoRefresh_Z = JNIEnv.GetMethodID (class_ref, "enableBannerAdAutoRefresh", "(Z)V");
			// No reference is involved, so there is nothing to release after the call.
			JNIEnv.CallVoidMethod (Handle, id_enableBannerAdAutoRefresh_Z, new JValue[] { new JValue (shouldAutoRefresh) });
		}

		/// <summary>
		/// Kept apart from the banner auto-refresh field because each Java method has its own ID
		/// even when the two signatures are identical.
		/// </summary>
		static IntPtr id_enableDisplayAdAutoRefresh_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='enableDisplayAdAutoRefresh' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableDisplayAdAutoRefresh", "(Z)V", "")]
		public void EnableDisplayAdAutoRefresh (bool p0)
		{
			if (id_enableDisplayAdAutoRefresh_Z == IntPtr.Zero)
				id_enableDisplayAdAutoRefresh_Z = JNIEnv.GetMethodID (class_ref, "enableDisplayAdAutoRefresh", "(Z)V");
			// p0 is forwarded unchanged as the single boolean argument.
			JNIEnv.CallVoidMethod (Handle, id_enableDisplayAdAutoRefresh_Z, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// This is a static method, so it uses GetStaticMethodID and CallStaticVoidMethod on the
		/// class handle. It can therefore be called before RequestBelsaVex has created the
		/// instance.
		/// </summary>
		static IntPtr id_enableLogging_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='enableLogging' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableLogging", "(Z)V", "")]
		public static void EnableLogging (bool enable)
		{
			// GetMethodID resolves only instance methods, so the static lookup is required for
			// enableLogging.
			if (id_enableLogging_Z == IntPtr.Zero)
				id_enableLogging_Z = JNIEnv.GetStaticMethodID (class_ref, "enableLogging", "(Z)V");
			// The class reference takes the place of Handle as the call target, and the boolean is
			// the only argument.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_enableLogging_Z, new JValue[] { new JValue (enable) });
		}

		/// <summary>
		/// Filled on the first EnablePaidAppWithActionID call.
		/// </summary>
		static IntPtr id_enablePaidAppWithActionID_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='enablePaidAppWithActionID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("enablePaidAppWithActionID", "(Ljava/lang/String;)V", "")]
		public void EnablePaidAppWithActionID (string paidAppPayPerActionID)
		{
			if (id_enablePaidAppWithActionID_Ljava_lang_String_ == IntPtr.Zero)
				id_enablePaidAppWithActionID_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "enablePaidAppWithActionID", "(Ljava/lang/String;)V");
			// The action ID is copied into a Java string just for this call.
			IntPtr native_paidAppPayPerActionID = JNIEnv.NewString (paidAppPayPerActionID);
			JNIEnv.CallVoidMethod (Handle, id_enablePaidAppWithActionID_Ljava_lang_String_, new JValue[] { new JValue (native_paidAppPayPerActionID) });
			// Released as soon as the Java method returns, matching the pattern used by every
			// string argument in this class.
			JNIEnv.DeleteLocalRef (native_paidAppPayPerActionID);
		}

		/// <summary>
		/// Cached ID for the instance method enableVideoCache with one boolean parameter.
		/// </summary>
		static IntPtr id_enableVideoCache_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='enableVideoCache' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("enableVideoCache", "(Z)V", "")]
		public void EnableVideoCache (bool enable)
		{
			if (id_enableVideoCache_Z == IntPtr.Zero)
				id_enableVideoCache_Z = JNIEnv.GetMethodID (class_ref, "enableVideoCache", "(Z)V");
			// The flag is passed as a JNI boolean. Any ordering with SetVideoCacheCount or
			// CacheVideos is left to the Java side, since this wrapper does not enforce one.
			JNIEnv.CallVoidMethod (Handle, id_enableVideoCache_Z, new JValue[] { new JValue (enable) });
		}

		/// <summary>
		/// Method ID for the single-notifier form. The currency-ID form below is a different Java
		/// method with its own ID.
		/// </summary>
		static IntPtr id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getDailyRewardAd' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexDailyRewardAdNotifier']]"
		[Register ("getDailyRewardAd", "(Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V", "")]
		public void GetDailyRewardAd (global::Beldarex.IBeldarexDailyRewardAdNotifier notifier)
		{
			if (id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ == IntPtr.Zero)
				id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getDailyRewardAd", "(Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V");
			// The notifier goes by its Java handle, so the Java side receives the very object the
			// caller supplied. Nothing is returned here; any outcome can only come back through
			// that notifier.
			JNIEnv.CallVoidMethod (Handle, id_getDailyRewardAd_Lcom_beldarex_BeldarexDailyRewardAdNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// ID for the two-argument form, which takes the currency ID string before the notifier.
		/// </summary>
		static IntPtr id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getDailyRewardAdWithCurrencyID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.beldarex.BeldarexDailyRewardAdNotifier']]"
		[Register ("getDailyRewardAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V", "")]
		public void GetDailyRewardAdWithCurrencyID (string currencyID, global::Beldarex.IBeldarexDailyRewardAdNotifier notifier)
		{
			if (id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ == IntPtr.Zero)
				id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getDailyRewardAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V");
			// Only the currency ID needs conversion; the notifier is already a Java object.
			IntPtr native_currencyID = JNIEnv.NewString (currencyID);
			// JValue order is currencyID then notifier, matching
			// (Ljava/lang/String;Lcom/beldarex/BeldarexDailyRewardAdNotifier;)V.
			JNIEnv.CallVoidMethod (Handle, id_getDailyRewardAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDailyRewardAdNotifier_, new JValue[] { new JValue (native_currencyID), new JValue (notifier) });
			// Only the string reference created above is deleted. The notifier reference belongs
			// to its wrapper.
			JNIEnv.DeleteLocalRef (native_currencyID);
		}

		/// <summary>
		/// Cached ID for getDisplayAd taking one display-ad notifier.
		/// </summary>
		static IntPtr id_getDisplayAd_Lcom_beldarex_BeldarexDisplayAdNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getDisplayAd' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexDisplayAdNotifier']]"
		[Register ("getDisplayAd", "(Lcom/beldarex/BeldarexDisplayAdNotifier;)V", "")]
		public void GetDisplayAd (global::Beldarex.IBeldarexDisplayAdNotifier notifier)
		{
			if (id_getDisplayAd_Lcom_beldarex_BeldarexDisplayAdNotifier_ == IntPtr.Zero)
				id_getDisplayAd_Lcom_beldarex_BeldarexDisplayAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getDisplayAd", "(Lcom/beldarex/BeldarexDisplayAdNotifier;)V");
			// The call returns void, so results reach the caller only through the notifier object
			// passed here.
			JNIEnv.CallVoidMethod (Handle, id_getDisplayAd_Lcom_beldarex_BeldarexDisplayAdNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// ID for the currency-ID form of getDisplayAd.
		/// </summary>
		static IntPtr id_getDisplayAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDisplayAdNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getDisplayAdWithCurrencyID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.beldarex.BeldarexDisplayAdNotifier']]"
		[Register ("getDisplayAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexDisplayAdNotifier;)V", "")]
		public void GetDisplayAdWithCurrencyID (string currencyID, global::Beldarex.IBeldarexDisplayAdNotifier notifier)
		{
			if (id_getDisplayAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDisplayAdNotifier_ == IntPtr.Zero)
				id_getDisplayAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDisplayAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getDisplayAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexDisplayAdNotifier;)V");
			// Converts the currency ID to a Java string for the first argument slot.
			IntPtr native_currencyID = JNIEnv.NewString (currencyID);
			JNIEnv.CallVoidMethod (Handle, id_getDisplayAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexDisplayAdNotifier_, new JValue[] { new JValue (native_currencyID), new JValue (notifier) });
			// Released after the call, like every other string local reference in this class.
			JNIEnv.DeleteLocalRef (native_currencyID);
		}

		/// <summary>
		/// Cached ID for getFeaturedApp with a featured-app notifier.
		/// </summary>
		static IntPtr id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getFeaturedApp' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexFeaturedAppNotifier']]"
		[Register ("getFeaturedApp", "(Lcom/beldarex/BeldarexFeaturedAppNotifier;)V", "")]
		public void GetFeaturedApp (global::Beldarex.IBeldarexFeaturedAppNotifier p0)
		{
			if (id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_ == IntPtr.Zero)
				id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_ = JNIEnv.GetMethodID (class_ref, "getFeaturedApp", "(Lcom/beldarex/BeldarexFeaturedAppNotifier;)V");
			// p0 is the notifier, the only object parameter of this Java method.
			JNIEnv.CallVoidMethod (Handle, id_getFeaturedApp_Lcom_beldarex_BeldarexFeaturedAppNotifier_, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// ID for getFeaturedAppWithCurrencyID, whose parameters are a string and then a notifier.
		/// </summary>
		static IntPtr id_getFeaturedAppWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getFeaturedAppWithCurrencyID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.beldarex.BeldarexFeaturedAppNotifier']]"
		[Register ("getFeaturedAppWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexFeaturedAppNotifier;)V", "")]
		public void GetFeaturedAppWithCurrencyID (string p0, global::Beldarex.IBeldarexFeaturedAppNotifier p1)
		{
			if (id_getFeaturedAppWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_ == IntPtr.Zero)
				id_getFeaturedAppWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_ = JNIEnv.GetMethodID (class_ref, "getFeaturedAppWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexFeaturedAppNotifier;)V");
			// p0 is the currency ID string, so it is the one argument that needs a Java string.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Argument order p0 then p1 follows the signature: the String first, then the
			// notifier.
			JNIEnv.CallVoidMethod (Handle, id_getFeaturedAppWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFeaturedAppNotifier_, new JValue[] { new JValue (native_p0), new JValue (p1) });
			// Frees the string reference made for p0. p1 is not touched.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Cached ID for getFullScreenAd with a full-screen-ad notifier.
		/// </summary>
		static IntPtr id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getFullScreenAd' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexFullScreenAdNotifier']]"
		[Register ("getFullScreenAd", "(Lcom/beldarex/BeldarexFullScreenAdNotifier;)V", "")]
		public void GetFullScreenAd (global::Beldarex.IBeldarexFullScreenAdNotifier notifier)
		{
			if (id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_ == IntPtr.Zero)
				id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getFullScreenAd", "(Lcom/beldarex/BeldarexFullScreenAdNotifier;)V");
			// Void return: the notifier is the only channel back to the caller.
			JNIEnv.CallVoidMethod (Handle, id_getFullScreenAd_Lcom_beldarex_BeldarexFullScreenAdNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// ID for the currency-ID form of getFullScreenAd.
		/// </summary>
		static IntPtr id_getFullScreenAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getFullScreenAdWithCurrencyID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.beldarex.BeldarexFullScreenAdNotifier']]"
		[Register ("getFullScreenAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexFullScreenAdNotifier;)V", "")]
		public void GetFullScreenAdWithCurrencyID (string currencyID, global::Beldarex.IBeldarexFullScreenAdNotifier notifier)
		{
			if (id_getFullScreenAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_ == IntPtr.Zero)
				id_getFullScreenAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_ = JNIEnv.GetMethodID (class_ref, "getFullScreenAdWithCurrencyID", "(Ljava/lang/String;Lcom/beldarex/BeldarexFullScreenAdNotifier;)V");
			// The currency ID becomes a Java string held only for the duration of the call.
			IntPtr native_currencyID = JNIEnv.NewString (currencyID);
			JNIEnv.CallVoidMethod (Handle, id_getFullScreenAdWithCurrencyID_Ljava_lang_String_Lcom_beldarex_BeldarexFullScreenAdNotifier_, new JValue[] { new JValue (native_currencyID), new JValue (notifier) });
			// Deleted right after the call to keep the local reference table from growing across
			// repeated requests.
			JNIEnv.DeleteLocalRef (native_currencyID);
		}

		/// <summary>
		/// Cached ID for getTapPoints taking a BeldarexNotifier.
		/// </summary>
		static IntPtr id_getTapPoints_Lcom_beldarex_BeldarexNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='getTapPoints' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexNotifier']]"
		[Register ("getTapPoints", "(Lcom/beldarex/BeldarexNotifier;)V", "")]
		public void GetTapPoints (global::Beldarex.IBeldarexNotifier notifier)
		{
			if (id_getTapPoints_Lcom_beldarex_BeldarexNotifier_ == IntPtr.Zero)
				id_getTapPoints_Lcom_beldarex_BeldarexNotifier_ = JNIEnv.GetMethodID (class_ref, "getTapPoints", "(Lcom/beldarex/BeldarexNotifier;)V");
			// Although the name reads like a getter, the Java method returns void, the V at the
			// end of its signature, so no value is read here and any balance can only arrive
			// through the notifier.
			JNIEnv.CallVoidMethod (Handle, id_getTapPoints_Lcom_beldarex_BeldarexNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// Cached ID for initVideoAd with a video notifier.
		/// </summary>
		static IntPtr id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='initVideoAd' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexVideoNotifier']]"
		[Register ("initVideoAd", "(Lcom/beldarex/BeldarexVideoNotifier;)V", "")]
		public void InitVideoAd (global::Beldarex.IBeldarexVideoNotifier notifier)
		{
			if (id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ == IntPtr.Zero)
				id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_ = JNIEnv.GetMethodID (class_ref, "initVideoAd", "(Lcom/beldarex/BeldarexVideoNotifier;)V");
			// Passes the notifier handle as the single argument. SetVideoNotifier below calls a
			// separate Java method with the same parameter type.
			JNIEnv.CallVoidMethod (Handle, id_initVideoAd_Lcom_beldarex_BeldarexVideoNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// Each requestBelsaVex overload has its own field, because the three Java overloads differ
		/// in signature and so have different method IDs.
		/// </summary>
		static IntPtr id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='requestBelsaVex' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static void RequestBelsaVex (global::Android.Content.Context context, string appID, string secretKey)
		{
			// Looked up as static: requestBelsaVex is invoked on the class, so no existing wrapper
			// instance is required.
			if (id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V");
			// Both strings are converted before the call so that the JValue array can hold Java
			// references.
			IntPtr native_appID = JNIEnv.NewString (appID);
			IntPtr native_secretKey = JNIEnv.NewString (secretKey);
			// Argument order context, appID, secretKey matches
			// (Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V. The context goes
			// by its handle.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_, new JValue[] { new JValue (context), new JValue (native_appID), new JValue (native_secretKey) });
			// Both string references are deleted after the call. The context is not deleted, since
			// this method did not create it.
			JNIEnv.DeleteLocalRef (native_appID);
			JNIEnv.DeleteLocalRef (native_secretKey);
		}

		/// <summary>
		/// ID for the four-argument overload, which adds a java.util.Hashtable of flags.
		/// </summary>
		static IntPtr id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='requestBelsaVex' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.Hashtable']]"
		[Register ("requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;)V", "")]
		public static void RequestBelsaVex (global::Android.Content.Context context, string appID, string secretKey, global::Java.Util.Hashtable flags)
		{
			// Resolved against the full signature, so the three-argument overload's ID cannot be
			// reused here.
			if (id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_ == IntPtr.Zero)
				id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_ = JNIEnv.GetStaticMethodID (class_ref, "requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;)V");
			IntPtr native_appID = JNIEnv.NewString (appID);
			IntPtr native_secretKey = JNIEnv.NewString (secretKey);
			// flags is the fourth argument and goes by its handle. This code passes it through
			// without reading it.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_, new JValue[] { new JValue (context), new JValue (native_appID), new JValue (native_secretKey), new JValue (flags) });
			JNIEnv.DeleteLocalRef (native_appID);
			// Only the two strings created above are released. The Hashtable and the context
			// remain owned by their wrappers.
			JNIEnv.DeleteLocalRef (native_secretKey);
		}

		/// <summary>
		/// ID for the five-argument overload ending in a BelsaVexNotifier.
		/// </summary>
		static IntPtr id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='requestBelsaVex' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.Hashtable'] and parameter[5][@type='com.beldarex.BelsaVexNotifier']]"
		[Register ("requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;Lcom/beldarex/BelsaVexNotifier;)V", "")]
		public static void RequestBelsaVex (global::Android.Content.Context context, string appID, string secretKey, global::Java.Util.Hashtable flags, global::Beldarex.IBelsaVexNotifier notifier)
		{
			// Static lookup against the five-parameter signature.
			if (id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_ == IntPtr.Zero)
				id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_ = JNIEnv.GetStaticMethodID (class_ref, "requestBelsaVex", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/util/Hashtable;Lcom/beldarex/BelsaVexNotifier;)V");
			IntPtr native_appID = JNIEnv.NewString (appID);
			IntPtr native_secretKey = JNIEnv.NewString (secretKey);
			// Same arguments as the four-argument overload, plus the notifier in the fifth slot,
			// in signature order.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_requestBelsaVex_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_util_Hashtable_Lcom_beldarex_BelsaVexNotifier_, new JValue[] { new JValue (context), new JValue (native_appID), new JValue (native_secretKey), new JValue (flags), new JValue (notifier) });
			JNIEnv.DeleteLocalRef (native_appID);
			// Releases the second string reference, mirroring the order in which the two were
			// created.
			JNIEnv.DeleteLocalRef (native_secretKey);
		}

		/// <summary>
		/// Cached ID for sendIAPEvent, whose signature takes String, float, int, String.
		/// </summary>
		static IntPtr id_sendIAPEvent_Ljava_lang_String_FILjava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='sendIAPEvent' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='float'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("sendIAPEvent", "(Ljava/lang/String;FILjava/lang/String;)V", "")]
		public void SendIAPEvent (string name, float price, int quantity, string currencyCode)
		{
			if (id_sendIAPEvent_Ljava_lang_String_FILjava_lang_String_ == IntPtr.Zero)
				id_sendIAPEvent_Ljava_lang_String_FILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "sendIAPEvent", "(Ljava/lang/String;FILjava/lang/String;)V");
			// Example: SendIAPEvent("coins", 1.99f, 3, "USD") creates two Java strings and builds
			// the array [name ref, 1.99f, 3, currency ref], which matches the S, F, I, S order of
			// the signature.
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_currencyCode = JNIEnv.NewString (currencyCode);
			// The float and the int travel as plain values in JValue. Only the two string slots
			// carry references.
			JNIEnv.CallVoidMethod (Handle, id_sendIAPEvent_Ljava_lang_String_FILjava_lang_String_, new JValue[] { new JValue (native_name), new JValue (price), new JValue (quantity), new JValue (native_currencyCode) });
			JNIEnv.DeleteLocalRef (native_name);
			// Both string references are deleted, so a call leaves no local references behind when
			// it returns normally.
			JNIEnv.DeleteLocalRef (native_currencyCode);
		}

		/// <summary>
		/// Cached ID for the no-argument sendShutDownEvent.
		/// </summary>
		static IntPtr id_sendShutDownEvent;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='sendShutDownEvent' and count(parameter)=0]"
		[Register ("sendShutDownEvent", "()V", "")]
		public void SendShutDownEvent ()
		{
			if (id_sendShutDownEvent == IntPtr.Zero)
				id_sendShutDownEvent = JNIEnv.GetMethodID (class_ref, "sendShutDownEvent", "()V");
			// No arguments are passed and nothing is returned.
			JNIEnv.CallVoidMethod (Handle, id_sendShutDownEvent);
		}

		/// <summary>
		/// Cached ID for setBannerAdSize with a single string.
		/// </summary>
		static IntPtr id_setBannerAdSize_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setBannerAdSize' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setBannerAdSize", "(Ljava/lang/String;)V", "")]
		public void SetBannerAdSize (string p0)
		{
			if (id_setBannerAdSize_Ljava_lang_String_ == IntPtr.Zero)
				id_setBannerAdSize_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setBannerAdSize", "(Ljava/lang/String;)V");
			// p0 is converted to a Java string as it stands. Its format is not checked on the
			// managed side.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JNIEnv.CallVoidMethod (Handle, id_setBannerAdSize_Ljava_lang_String_, new JValue[] { new JValue (native_p0) });
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Cached ID for setDisplayAdSize with one string.
		/// </summary>
		static IntPtr id_setDisplayAdSize_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setDisplayAdSize' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDisplayAdSize", "(Ljava/lang/String;)V", "")]
		public void SetDisplayAdSize (string dimensions)
		{
			if (id_setDisplayAdSize_Ljava_lang_String_ == IntPtr.Zero)
				id_setDisplayAdSize_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDisplayAdSize", "(Ljava/lang/String;)V");
			// The dimensions string is passed through unparsed, so any validation happens only in
			// the Java method.
			IntPtr native_dimensions = JNIEnv.NewString (dimensions);
			JNIEnv.CallVoidMethod (Handle, id_setDisplayAdSize_Ljava_lang_String_, new JValue[] { new JValue (native_dimensions) });
			JNIEnv.DeleteLocalRef (native_dimensions);
		}

		/// <summary>
		/// Cached ID for setEarnedPointsNotifier.
		/// </summary>
		static IntPtr id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setEarnedPointsNotifier' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexEarnedPointsNotifier']]"
		[Register ("setEarnedPointsNotifier", "(Lcom/beldarex/BeldarexEarnedPointsNotifier;)V", "")]
		public void SetEarnedPointsNotifier (global::Beldarex.IBeldarexEarnedPointsNotifier notifier)
		{
			if (id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_ == IntPtr.Zero)
				id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_ = JNIEnv.GetMethodID (class_ref, "setEarnedPointsNotifier", "(Lcom/beldarex/BeldarexEarnedPointsNotifier;)V");
			// Hands the notifier's Java handle to the Java method, which can then call back into
			// it outside this call.
			JNIEnv.CallVoidMethod (Handle, id_setEarnedPointsNotifier_Lcom_beldarex_BeldarexEarnedPointsNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// Cached ID for setFeaturedAppDisplayCount, whose signature is (I)V.
		/// </summary>
		static IntPtr id_setFeaturedAppDisplayCount_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setFeaturedAppDisplayCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setFeaturedAppDisplayCount", "(I)V", "")]
		public void SetFeaturedAppDisplayCount (int p0)
		{
			if (id_setFeaturedAppDisplayCount_I == IntPtr.Zero)
				id_setFeaturedAppDisplayCount_I = JNIEnv.GetMethodID (class_ref, "setFeaturedAppDisplayCount", "(I)V");
			// Any int value, including zero or negative, reaches Java unchanged, because no range
			// check is done here.
			JNIEnv.CallVoidMethod (Handle, id_setFeaturedAppDisplayCount_I, new JValue[] { new JValue (p0) });
		}

		/// <summary>
		/// ID of a static method, so it is fetched with GetStaticMethodID.
		/// </summary>
		static IntPtr id_setFlagKeyValue_Ljava_lang_String_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setFlagKeyValue' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setFlagKeyValue", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static void SetFlagKeyValue (string key, string value)
		{
			if (id_setFlagKeyValue_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setFlagKeyValue_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setFlagKeyValue", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Key and value each become a Java string reference.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			// The call targets the class, with key before value as in
			// (Ljava/lang/String;Ljava/lang/String;)V.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setFlagKeyValue_Ljava_lang_String_Ljava_lang_String_, new JValue[] { new JValue (native_key), new JValue (native_value) });
			JNIEnv.DeleteLocalRef (native_key);
			// Both references are freed after the call.
			JNIEnv.DeleteLocalRef (native_value);
		}

		/// <summary>
		/// Cached ID for setBeldarexViewNotifier.
		/// </summary>
		static IntPtr id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setBeldarexViewNotifier' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexViewNotifier']]"
		[Register ("setBeldarexViewNotifier", "(Lcom/beldarex/BeldarexViewNotifier;)V", "")]
		public void SetBeldarexViewNotifier (global::Beldarex.IBeldarexViewNotifier notifier)
		{
			if (id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_ == IntPtr.Zero)
				id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_ = JNIEnv.GetMethodID (class_ref, "setBeldarexViewNotifier", "(Lcom/beldarex/BeldarexViewNotifier;)V");
			// Passes the view notifier by its handle as the only argument.
			JNIEnv.CallVoidMethod (Handle, id_setBeldarexViewNotifier_Lcom_beldarex_BeldarexViewNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// Cached ID for setVideoCacheCount taking an int.
		/// </summary>
		static IntPtr id_setVideoCacheCount_I;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setVideoCacheCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setVideoCacheCount", "(I)V", "")]
		public void SetVideoCacheCount (int count)
		{
			if (id_setVideoCacheCount_I == IntPtr.Zero)
				id_setVideoCacheCount_I = JNIEnv.GetMethodID (class_ref, "setVideoCacheCount", "(I)V");
			// count is sent as a Java int with no range check on the managed side.
			JNIEnv.CallVoidMethod (Handle, id_setVideoCacheCount_I, new JValue[] { new JValue (count) });
		}

		/// <summary>
		/// Cached ID for setVideoNotifier. It is separate from initVideoAd's ID even though both
		/// take the same notifier type.
		/// </summary>
		static IntPtr id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='setVideoNotifier' and count(parameter)=1 and parameter[1][@type='com.beldarex.BeldarexVideoNotifier']]"
		[Register ("setVideoNotifier", "(Lcom/beldarex/BeldarexVideoNotifier;)V", "")]
		public void SetVideoNotifier (global::Beldarex.IBeldarexVideoNotifier notifier)
		{
			if (id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_ == IntPtr.Zero)
				id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_ = JNIEnv.GetMethodID (class_ref, "setVideoNotifier", "(Lcom/beldarex/BeldarexVideoNotifier;)V");
			// Forwards the notifier handle to the Java method as the only argument.
			JNIEnv.CallVoidMethod (Handle, id_setVideoNotifier_Lcom_beldarex_BeldarexVideoNotifier_, new JValue[] { new JValue (notifier) });
		}

		/// <summary>
		/// Cached ID for the no-argument showDailyRewardAd.
		/// </summary>
		static IntPtr id_showDailyRewardAd;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='showDailyRewardAd' and count(parameter)=0]"
		[Register ("showDailyRewardAd", "()V", "")]
		public void ShowDailyRewardAd ()
		{
			if (id_showDailyRewardAd == IntPtr.Zero)
				id_showDailyRewardAd = JNIEnv.GetMethodID (class_ref, "showDailyRewardAd", "()V");
			// The call has no arguments and a void return.
			JNIEnv.CallVoidMethod (Handle, id_showDailyRewardAd);
		}

		/// <summary>
		/// Cached ID for showFeaturedAppFullScreenAd.
		/// </summary>
		static IntPtr id_showFeaturedAppFullScreenAd;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='showFeaturedAppFullScreenAd' and count(parameter)=0]"
		[Register ("showFeaturedAppFullScreenAd", "()V", "")]
		public void ShowFeaturedAppFullScreenAd ()
		{
			if (id_showFeaturedAppFullScreenAd == IntPtr.Zero)
				id_showFeaturedAppFullScreenAd = JNIEnv.GetMethodID (class_ref, "showFeaturedAppFullScreenAd", "()V");
			// No arguments are passed and nothing is returned.
			JNIEnv.CallVoidMethod (Handle, id_showFeaturedAppFullScreenAd);
		}

		/// <summary>
		/// Cached ID for showFullScreenAd.
		/// </summary>
		static IntPtr id_showFullScreenAd;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='showFullScreenAd' and count(parameter)=0]"
		[Register ("showFullScreenAd", "()V", "")]
		public void ShowFullScreenAd ()
		{
			if (id_showFullScreenAd == IntPtr.Zero)
				id_showFullScreenAd = JNIEnv.GetMethodID (class_ref, "showFullScreenAd", "()V");
			// A plain void call on the wrapped instance.
			JNIEnv.CallVoidMethod (Handle, id_showFullScreenAd);
		}

		/// <summary>
		/// Cached ID for the no-argument showOffers.
		/// </summary>
		static IntPtr id_showOffers;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='showOffers' and count(parameter)=0]"
		[Register ("showOffers", "()V", "")]
		public void ShowOffers ()
		{
			if (id_showOffers == IntPtr.Zero)
				id_showOffers = JNIEnv.GetMethodID (class_ref, "showOffers", "()V");
			// Calls the instance method through Handle with no arguments.
			JNIEnv.CallVoidMethod (Handle, id_showOffers);
		}

		/// <summary>
		/// ID for showOffersWithCurrencyID, whose signature (Ljava/lang/String;Z)V takes a string
		/// and then a boolean.
		/// </summary>
		static IntPtr id_showOffersWithCurrencyID_Ljava_lang_String_Z;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='showOffersWithCurrencyID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("showOffersWithCurrencyID", "(Ljava/lang/String;Z)V", "")]
		public void ShowOffersWithCurrencyID (string currencyID, bool enableCurrencySelector)
		{
			if (id_showOffersWithCurrencyID_Ljava_lang_String_Z == IntPtr.Zero)
				id_showOffersWithCurrencyID_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "showOffersWithCurrencyID", "(Ljava/lang/String;Z)V");
			// Only the currency ID needs a Java reference; the boolean is a plain value.
			IntPtr native_currencyID = JNIEnv.NewString (currencyID);
			// JValue order currencyID, enableCurrencySelector matches the String-then-Z signature.
			JNIEnv.CallVoidMethod (Handle, id_showOffersWithCurrencyID_Ljava_lang_String_Z, new JValue[] { new JValue (native_currencyID), new JValue (enableCurrencySelector) });
			// Frees the one string reference created for this call.
			JNIEnv.DeleteLocalRef (native_currencyID);
		}

		/// <summary>
		/// Cached ID for spendTapPoints with an int and a spend-points notifier.
		/// </summary>
		static IntPtr id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.beldarex']/class[@name='BelsaVex']/method[@name='spendTapPoints' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.beldarex.BeldarexSpendPointsNotifier']]"
		[Register ("spendTapPoints", "(ILcom/beldarex/BeldarexSpendPointsNotifier;)V", "")]
		public void SpendTapPoints (int p0, global::Beldarex.IBeldarexSpendPointsNotifier p1)
		{
			if (id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_ == IntPtr.Zero)
				id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_ = JNIEnv.GetMethodID (class_ref, "spendTapPoints", "(ILcom/beldarex/BeldarexSpendPointsNotifier;)V");
			// p0 is the int amount and p1 the notifier, in the order set by
			// (ILcom/beldarex/BeldarexSpendPointsNotifier;)V. No local reference is created, so
			// none is deleted.
			JNIEnv.CallVoidMethod (Handle, id_spendTapPoints_ILcom_beldarex_BeldarexSpendPointsNotifier_, new JValue[] { new JValue (p0), new JValue (p1) });
		}

	}
}
