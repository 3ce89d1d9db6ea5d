using System;
using Android.Runtime;

namespace Beldarex {
	/// <summary>
	/// The Register attribute maps this type to com/beldarex/BeldarexConstants. DoNotGenerateAcw means
	/// no Java wrapper is built, so the existing Java class is used as is.
	/// </summary>
	[global::Android.Runtime.Register ("com/beldarex/BeldarexConstants", DoNotGenerateAcw=true)]
	public class BeldarexConstants : global::Java.Lang.Object {
		/// <summary>
		/// This is the cached Java class reference. It is zero until class_ref is first read, and
		/// later reads reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass stores the looked-up class in java_class_handle by ref, so the lookup
				// runs only once.
				return JNIEnv.FindClass ("com/beldarex/BeldarexConstants", ref java_class_handle);
			}
		}

		/// <summary>
		/// This is compared with the runtime type to choose between calling the Java class directly
		/// and dispatching through a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// This must name this exact type. If it named another type, every instance would be
		/// treated as a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BeldarexConstants); }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. The
		/// transfer argument says who owns the reference it is given.
		/// </summary>
		protected BeldarexConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='BANNER_AD_REFERSH_TIME']"
		[Register ("BANNER_AD_REFERSH_TIME")]
		public const long BannerAdRefershTime = (long) 60000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='DATABASE_NAME']"
		[Register ("DATABASE_NAME")]
		public const string DatabaseName = (string) "BeldarexLocalDB.sql";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='DATABASE_VERSION']"
		[Register ("DATABASE_VERSION")]
		public const int DatabaseVersion = (int) 720;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_DISPLAY_AD_URL']"
		[Register ("EXTRA_DISPLAY_AD_URL")]
		public const string ExtraDisplayAdUrl = (string) "DISPLAY_AD_URL";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_FEATURED_APP_FULLSCREEN_AD_URL']"
		[Register ("EXTRA_FEATURED_APP_FULLSCREEN_AD_URL")]
		public const string ExtraFeaturedAppFullscreenAdUrl = (string) "FULLSCREEN_AD_URL";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_FULLSCREEN_HTML_DATA']"
		[Register ("EXTRA_FULLSCREEN_HTML_DATA")]
		public const string ExtraFullscreenHtmlData = (string) "FULLSCREEN_HTML_DATA";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_RE_ENGAGEMENT_HTML_DATA']"
		[Register ("EXTRA_RE_ENGAGEMENT_HTML_DATA")]
		public const string ExtraReEngagementHtmlData = (string) "RE_ENGAGEMENT_HTML_DATA";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_URL_BASE']"
		[Register ("EXTRA_URL_BASE")]
		public const string ExtraUrlBase = (string) "URL_BASE";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_URL_PARAMS']"
		[Register ("EXTRA_URL_PARAMS")]
		public const string ExtraUrlParams = (string) "URL_PARAMS";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_USER_ID']"
		[Register ("EXTRA_USER_ID")]
		public const string ExtraUserId = (string) "USER_ID";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='EXTRA_VIDEO_PATH']"
		[Register ("EXTRA_VIDEO_PATH")]
		public const string ExtraVideoPath = (string) "VIDEO_PATH";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PAID_APP_TIME']"
		[Register ("PAID_APP_TIME")]
		public const long PaidAppTime = (long) 900000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PREF_CONTAINS_EXTERNAL_DATA']"
		[Register ("PREF_CONTAINS_EXTERNAL_DATA")]
		public const string PrefContainsExternalData = (string) "containsExternalData";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PREF_ELAPSED_TIME']"
		[Register ("PREF_ELAPSED_TIME")]
		public const string PrefElapsedTime = (string) "beldarex_elapsed_time";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PREF_EMULATOR_DEVICE_ID']"
		[Register ("PREF_EMULATOR_DEVICE_ID")]
		public const string PrefEmulatorDeviceId = (string) "emulatorDeviceId";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PREF_LAST_TAP_POINTS']"
		[Register ("PREF_LAST_TAP_POINTS")]
		public const string PrefLastTapPoints = (string) "last_tap_points";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PREF_PRIMARY_COLOR']"
		[Register ("PREF_PRIMARY_COLOR")]
		public const string PrefPrimaryColor = (string) "beldarexPrimaryColor";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PREF_REFERRAL_URL']"
		[Register ("PREF_REFERRAL_URL")]
		public const string PrefReferralUrl = (string) "InstallReferral";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PREF_REFERRER_DEBUG']"
		[Register ("PREF_REFERRER_DEBUG")]
		public const string PrefReferrerDebug = (string) "referrer_debug";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='RESUME_TIMER_INCREMENT']"
		[Register ("RESUME_TIMER_INCREMENT")]
		public const long ResumeTimerIncrement = (long) 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='RESUME_TOTAL_TIME']"
		[Register ("RESUME_TOTAL_TIME")]
		public const long ResumeTotalTime = (long) 1200000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='THROTTLE_GET_TAP_POINTS_INTERVAL']"
		[Register ("THROTTLE_GET_TAP_POINTS_INTERVAL")]
		public const long ThrottleGetTapPointsInterval = (long) 60000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='TIMER_INCREMENT']"
		[Register ("TIMER_INCREMENT")]
		public const long TimerIncrement = (long) 10000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_ALL_VIDEO_OFFERS']"
		[Register ("PELLEVEL_ALL_VIDEO_OFFERS")]
		public const string PellevelAllVideoOffers = (string) "all_videos";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_ANDROID_ID']"
		[Register ("PELLEVEL_ANDROID_ID")]
		public const string PellevelAndroidId = (string) "android_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_APP_ID_NAME']"
		[Register ("PELLEVEL_APP_ID_NAME")]
		public const string PellevelAppIdName = (string) "app_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_APP_VERSION_NAME']"
		[Register ("PELLEVEL_APP_VERSION_NAME")]
		public const string PellevelAppVersionName = (string) "app_version";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_AWARD_POINTS_URL_PATH']"
		[Register ("PELLEVEL_AWARD_POINTS_URL_PATH")]
		public const string PellevelAwardPointsUrlPath = (string) "points/award?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_BASE_REDIRECT_DOMAIN']"
		[Register ("PELLEVEL_BASE_REDIRECT_DOMAIN")]
		public const string PellevelBaseRedirectDomain = (string) "ws.tapjoyads.com";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CARRIER_COUNTRY_CODE']"
		[Register ("PELLEVEL_CARRIER_COUNTRY_CODE")]
		public const string PellevelCarrierCountryCode = (string) "carrier_country_code";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CARRIER_NAME']"
		[Register ("PELLEVEL_CARRIER_NAME")]
		public const string PellevelCarrierName = (string) "carrier_name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CONNECTION_TYPE']"
		[Register ("PELLEVEL_CONNECTION_TYPE")]
		public const string PellevelConnectionType = (string) "connection_type";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CONNECTION_TYPE_MOBILE']"
		[Register ("PELLEVEL_CONNECTION_TYPE_MOBILE")]
		public const string PellevelConnectionTypeMobile = (string) "mobile";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CONNECTION_TYPE_WIFI']"
		[Register ("PELLEVEL_CONNECTION_TYPE_WIFI")]
		public const string PellevelConnectionTypeWifi = (string) "wifi";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CONNECT_LIBRARY_VERSION_NAME']"
		[Register ("PELLEVEL_CONNECT_LIBRARY_VERSION_NAME")]
		public const string PellevelConnectLibraryVersionName = (string) "library_version";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CONNECT_URL_PATH']"
		[Register ("PELLEVEL_CONNECT_URL_PATH")]
		public const string PellevelConnectUrlPath = (string) "connect?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CURRENCY_ID']"
		[Register ("PELLEVEL_CURRENCY_ID")]
		public const string PellevelCurrencyId = (string) "currency_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_CURRENCY_MULTIPLIER']"
		[Register ("PELLEVEL_CURRENCY_MULTIPLIER")]
		public const string PellevelCurrencyMultiplier = (string) "display_multiplier";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DAILY_REWARD_URL_PATH']"
		[Register ("PELLEVEL_DAILY_REWARD_URL_PATH")]
		public const string PellevelDailyRewardUrlPath = (string) "reengagement_rewards?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_COUNTRY_CODE']"
		[Register ("PELLEVEL_DEVICE_COUNTRY_CODE")]
		public const string PellevelDeviceCountryCode = (string) "country_code";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_ID_NAME']"
		[Register ("PELLEVEL_DEVICE_ID_NAME")]
		public const string PellevelDeviceIdName = (string) "udid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_LANGUAGE']"
		[Register ("PELLEVEL_DEVICE_LANGUAGE")]
		public const string PellevelDeviceLanguage = (string) "language_code";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_MAC_ADDRESS']"
		[Register ("PELLEVEL_DEVICE_MAC_ADDRESS")]
		public const string PellevelDeviceMacAddress = (string) "mac_address";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_MANUFACTURER']"
		[Register ("PELLEVEL_DEVICE_MANUFACTURER")]
		public const string PellevelDeviceManufacturer = (string) "device_manufacturer";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_NAME']"
		[Register ("PELLEVEL_DEVICE_NAME")]
		public const string PellevelDeviceName = (string) "device_name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_OS_VERSION_NAME']"
		[Register ("PELLEVEL_DEVICE_OS_VERSION_NAME")]
		public const string PellevelDeviceOsVersionName = (string) "os_version";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_PLATFORM_TYPE']"
		[Register ("PELLEVEL_DEVICE_PLATFORM_TYPE")]
		public const string PellevelDevicePlatformType = (string) "android";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_SCREEN_DENSITY']"
		[Register ("PELLEVEL_DEVICE_SCREEN_DENSITY")]
		public const string PellevelDeviceScreenDensity = (string) "screen_density";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_SCREEN_LAYOUT_SIZE']"
		[Register ("PELLEVEL_DEVICE_SCREEN_LAYOUT_SIZE")]
		public const string PellevelDeviceScreenLayoutSize = (string) "screen_layout_size";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_SERIAL_ID']"
		[Register ("PELLEVEL_DEVICE_SERIAL_ID")]
		public const string PellevelDeviceSerialId = (string) "serial_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_SHA1_MAC_ADDRESS']"
		[Register ("PELLEVEL_DEVICE_SHA1_MAC_ADDRESS")]
		public const string PellevelDeviceSha1MacAddress = (string) "sha1_mac_address";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DEVICE_TYPE_NAME']"
		[Register ("PELLEVEL_DEVICE_TYPE_NAME")]
		public const string PellevelDeviceTypeName = (string) "device_type";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DISPLAY_AD_SIZE']"
		[Register ("PELLEVEL_DISPLAY_AD_SIZE")]
		public const string PellevelDisplayAdSize = (string) "size";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_DISPLAY_AD_URL_PATH']"
		[Register ("PELLEVEL_DISPLAY_AD_URL_PATH")]
		public const string PellevelDisplayAdUrlPath = (string) "display_ad.html?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_EVENT_IAP_CURRENCY_ID']"
		[Register ("PELLEVEL_EVENT_IAP_CURRENCY_ID")]
		public const string PellevelEventIapCurrencyId = (string) "currency_code";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_EVENT_IAP_NAME']"
		[Register ("PELLEVEL_EVENT_IAP_NAME")]
		public const string PellevelEventIapName = (string) "name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_EVENT_IAP_PRICE']"
		[Register ("PELLEVEL_EVENT_IAP_PRICE")]
		public const string PellevelEventIapPrice = (string) "price";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_EVENT_IAP_QUANTITY']"
		[Register ("PELLEVEL_EVENT_IAP_QUANTITY")]
		public const string PellevelEventIapQuantity = (string) "quantity";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_EVENT_TYPE_ID']"
		[Register ("PELLEVEL_EVENT_TYPE_ID")]
		public const string PellevelEventTypeId = (string) "event_type_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_EVENT_URL_PATH']"
		[Register ("PELLEVEL_EVENT_URL_PATH")]
		public const string PellevelEventUrlPath = (string) "user_events?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_FEATURED_APP_PREFERENCE']"
		[Register ("PELLEVEL_FEATURED_APP_PREFERENCE")]
		public const string PellevelFeaturedAppPreference = (string) "BeldarexFeaturedAppPrefs";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_FEATURED_APP_URL_PATH']"
		[Register ("PELLEVEL_FEATURED_APP_URL_PATH")]
		public const string PellevelFeaturedAppUrlPath = (string) "get_offers/featured.html?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_FULLSCREEN_AD_DISMISS_URL']"
		[Register ("PELLEVEL_FULLSCREEN_AD_DISMISS_URL")]
		public const string PellevelFullscreenAdDismissUrl = (string) "dismiss";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_FULLSCREEN_AD_SHOW_OFFERS_URL']"
		[Register ("PELLEVEL_FULLSCREEN_AD_SHOW_OFFERS_URL")]
		public const string PellevelFullscreenAdShowOffersUrl = (string) "showOffers";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_GAMESTATE_LOAD_URL_PATH']"
		[Register ("PELLEVEL_GAMESTATE_LOAD_URL_PATH")]
		public const string PellevelGamestateLoadUrlPath = (string) "game_state/load?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_GAMESTATE_SAVE_URL_PATH']"
		[Register ("PELLEVEL_GAMESTATE_SAVE_URL_PATH")]
		public const string PellevelGamestateSaveUrlPath = (string) "game_state/save?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_GET_VIDEOS_URL_PATH']"
		[Register ("PELLEVEL_GET_VIDEOS_URL_PATH")]
		public const string PellevelGetVideosUrlPath = (string) "videos?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_GUID']"
		[Register ("PELLEVEL_GUID")]
		public const string PellevelGuid = (string) "guid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_HIDE_VIDEOS']"
		[Register ("PELLEVEL_HIDE_VIDEOS")]
		public const string PellevelHideVideos = (string) "hide_videos";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_LIBRARY_VERSION_NUMBER']"
		[Register ("PELLEVEL_LIBRARY_VERSION_NUMBER")]
		public const string PellevelLibraryVersionNumber = (string) "9.0.1";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_MOBILE_COUNTRY_CODE']"
		[Register ("PELLEVEL_MOBILE_COUNTRY_CODE")]
		public const string PellevelMobileCountryCode = (string) "mobile_country_code";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_MOBILE_NETWORK_CODE']"
		[Register ("PELLEVEL_MOBILE_NETWORK_CODE")]
		public const string PellevelMobileNetworkCode = (string) "mobile_network_code";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_MULTIPLE_CURRENCY_SELECTOR_FLAG']"
		[Register ("PELLEVEL_MULTIPLE_CURRENCY_SELECTOR_FLAG")]
		public const string PellevelMultipleCurrencySelectorFlag = (string) "currency_selector";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PACKAGE_NAMES']"
		[Register ("PELLEVEL_PACKAGE_NAMES")]
		public const string PellevelPackageNames = (string) "package_names";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PLATFORM']"
		[Register ("PELLEVEL_PLATFORM")]
		public const string PellevelPlatform = (string) "platform";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PLUGIN']"
		[Register ("PELLEVEL_PLUGIN")]
		public const string PellevelPlugin = (string) "plugin";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PLUGIN_ADOBE_AIR']"
		[Register ("PELLEVEL_PLUGIN_ADOBE_AIR")]
		public const string PellevelPluginAdobeAir = (string) "adobeair";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PLUGIN_MARMALADE']"
		[Register ("PELLEVEL_PLUGIN_MARMALADE")]
		public const string PellevelPluginMarmalade = (string) "marmalade";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PLUGIN_NATIVE']"
		[Register ("PELLEVEL_PLUGIN_NATIVE")]
		public const string PellevelPluginNative = (string) "native";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PLUGIN_PHONEGAP']"
		[Register ("PELLEVEL_PLUGIN_PHONEGAP")]
		public const string PellevelPluginPhonegap = (string) "phonegap";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PLUGIN_UNITY']"
		[Register ("PELLEVEL_PLUGIN_UNITY")]
		public const string PellevelPluginUnity = (string) "unity";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_PREFERENCE']"
		[Register ("PELLEVEL_PREFERENCE")]
		public const string PellevelPreference = (string) "pellevelPrefrences";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_REENGAGEMENT_DISMISS_URL']"
		[Register ("PELLEVEL_REENGAGEMENT_DISMISS_URL")]
		public const string PellevelReengagementDismissUrl = (string) "http://ok";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SDK_LESS_CONNECT']"
		[Register ("PELLEVEL_SDK_LESS_CONNECT")]
		public const string PellevelSdkLessConnect = (string) "apps_installed?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SDK_TYPE']"
		[Register ("PELLEVEL_SDK_TYPE")]
		public const string PellevelSdkType = (string) "sdk_type";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SDK_TYPE_CONNECT']"
		[Register ("PELLEVEL_SDK_TYPE_CONNECT")]
		public const string PellevelSdkTypeConnect = (string) "connect";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SDK_TYPE_GAME_STATE']"
		[Register ("PELLEVEL_SDK_TYPE_GAME_STATE")]
		public const string PellevelSdkTypeGameState = (string) "game_state";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SDK_TYPE_OFFERS']"
		[Register ("PELLEVEL_SDK_TYPE_OFFERS")]
		public const string PellevelSdkTypeOffers = (string) "offers";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SDK_TYPE_VIRTUAL_GOODS']"
		[Register ("PELLEVEL_SDK_TYPE_VIRTUAL_GOODS")]
		public const string PellevelSdkTypeVirtualGoods = (string) "virtual_goods";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SERVICE_URL']"
		[Register ("PELLEVEL_SERVICE_URL")]
		public const string PellevelServiceUrl = (string) "https://ws.tapjoyads.com/";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SHA2_DEVICE_ID_NAME']"
		[Register ("PELLEVEL_SHA2_DEVICE_ID_NAME")]
		public const string PellevelSha2DeviceIdName = (string) "sha2_udid";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SHOW_OFFERS_URL_PATH']"
		[Register ("PELLEVEL_SHOW_OFFERS_URL_PATH")]
		public const string PellevelShowOffersUrlPath = (string) "get_offers/webpage?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_SPEND_POINTS_URL_PATH']"
		[Register ("PELLEVEL_SPEND_POINTS_URL_PATH")]
		public const string PellevelSpendPointsUrlPath = (string) "points/spend?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_STORE_NAME']"
		[Register ("PELLEVEL_STORE_NAME")]
		public const string PellevelStoreName = (string) "store_name";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_TAP_POINTS']"
		[Register ("PELLEVEL_TAP_POINTS")]
		public const string PellevelTapPoints = (string) "tap_points";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_TIMESTAMP']"
		[Register ("PELLEVEL_TIMESTAMP")]
		public const string PellevelTimestamp = (string) "timestamp";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_USERDATA_URL_PATH']"
		[Register ("PELLEVEL_USERDATA_URL_PATH")]
		public const string PellevelUserdataUrlPath = (string) "get_vg_store_items/user_account?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_USER_ID']"
		[Register ("PELLEVEL_USER_ID")]
		public const string PellevelUserId = (string) "publisher_user_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_USER_ID_URL_PATH']"
		[Register ("PELLEVEL_USER_ID_URL_PATH")]
		public const string PellevelUserIdUrlPath = (string) "set_publisher_user_id?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_VERIFIER']"
		[Register ("PELLEVEL_VERIFIER")]
		public const string PellevelVerifier = (string) "verifier";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_VG_GET_ALL_URL_PATH']"
		[Register ("PELLEVEL_VG_GET_ALL_URL_PATH")]
		public const string PellevelVgGetAllUrlPath = (string) "get_vg_store_items/all?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_VG_GET_PURCHASED_URL_PATH']"
		[Register ("PELLEVEL_VG_GET_PURCHASED_URL_PATH")]
		public const string PellevelVgGetPurchasedUrlPath = (string) "get_vg_store_items/purchased?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_VG_PURCHASE_WITH_CURRENCY_URL_PATH']"
		[Register ("PELLEVEL_VG_PURCHASE_WITH_CURRENCY_URL_PATH")]
		public const string PellevelVgPurchaseWithCurrencyUrlPath = (string) "points/purchase_vg?";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_VIDEO_AD_URL']"
		[Register ("PELLEVEL_VIDEO_AD_URL")]
		public const string PellevelVideoAdUrl = (string) "tjvideo://";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_VIDEO_OFFER_IDS']"
		[Register ("PELLEVEL_VIDEO_OFFER_IDS")]
		public const string PellevelVideoOfferIds = (string) "video_offer_ids";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='PELLEVEL_YOUTUBE_AD_PARAM']"
		[Register ("PELLEVEL_YOUTUBE_AD_PARAM")]
		public const string PellevelYoutubeAdParam = (string) "tjyoutubevideo=true";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='VIDEO_ATTRIBUTE_CACHE_AUTO']"
		[Register ("VIDEO_ATTRIBUTE_CACHE_AUTO")]
		public const string VideoAttributeCacheAuto = (string) "cache_auto";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='VIDEO_ATTRIBUTE_CACHE_MOBILE']"
		[Register ("VIDEO_ATTRIBUTE_CACHE_MOBILE")]
		public const string VideoAttributeCacheMobile = (string) "cache_mobile";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/field[@name='VIDEO_ATTRIBUTE_CACHE_WIFI']"
		[Register ("VIDEO_ATTRIBUTE_CACHE_WIFI")]
		public const string VideoAttributeCacheWifi = (string) "cache_wifi";

		static IntPtr id_ctor;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.beldarex']/class[@name='BeldarexConstants']/constructor[@name='BeldarexConstants' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public BeldarexConstants ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object already exists and this is its managed peer
			// being built. Returning here stops a second Java instance from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass gets an instance of its own registered Java type, so that
				// Java calls reach its overrides. The "()V" constructor must exist on that type.
				if (GetType () != typeof (BeldarexConstants)) {
					SetHandle (
							JNIEnv.CreateInstance (GetType (), "()V"), 
							JniHandleOwnership.TransferLocalRef);
					return;
				}

				// The constructor method ID is looked up once and reused on later creations.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// NewObject returns a local reference. TransferLocalRef lets SetHandle take it
				// over, so this wrapper owns the new Java object.
				SetHandle (
						JNIEnv.NewObject (class_ref, id_ctor), 
						JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
