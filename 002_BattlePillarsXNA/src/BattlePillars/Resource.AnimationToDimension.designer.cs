namespace BattlePillars
{
	public partial class Resource
	{
		public Resource()
		{
		}

		public class Animation
		{
			public const int abc_fade_in = 2130968576;
			public const int abc_fade_out = 2130968577;
			public const int abc_slide_in_bottom = 2130968578;
			public const int abc_slide_in_top = 2130968579;
			public const int abc_slide_out_bottom = 2130968580;
			public const int abc_slide_out_top = 2130968581;

			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Animation()
			{
			}
		}

		public class Attribute
		{
			public const int actionBarDivider = 2130772063;
			public const int actionBarItemBackground = 2130772064;
			public const int actionBarPopupTheme = 2130772057;
			public const int actionBarSize = 2130772062;
			public const int actionBarSplitStyle = 2130772059;
			public const int actionBarStyle = 2130772058;
			public const int actionBarTabBarStyle = 2130772053;
			public const int actionBarTabStyle = 2130772052;
			public const int actionBarTabTextStyle = 2130772054;
			public const int actionBarTheme = 2130772060;
			public const int actionBarWidgetTheme = 2130772061;
			public const int actionButtonStyle = 2130772087;
			public const int actionDropDownStyle = 2130772082;
			public const int actionLayout = 2130772017;
			public const int actionMenuTextAppearance = 2130772065;
			public const int actionMenuTextColor = 2130772066;
			public const int actionModeBackground = 2130772069;
			public const int actionModeCloseButtonStyle = 2130772068;
			public const int actionModeCloseDrawable = 2130772071;
			public const int actionModeCopyDrawable = 2130772073;
			public const int actionModeCutDrawable = 2130772072;
			public const int actionModeFindDrawable = 2130772077;
			public const int actionModePasteDrawable = 2130772074;
			public const int actionModePopupWindowStyle = 2130772079;
			public const int actionModeSelectAllDrawable = 2130772075;
			public const int actionModeShareDrawable = 2130772076;
			public const int actionModeSplitBackground = 2130772070;
			public const int actionModeStyle = 2130772067;
			public const int actionModeWebSearchDrawable = 2130772078;
			public const int actionOverflowButtonStyle = 2130772055;
			public const int actionOverflowMenuStyle = 2130772056;
			public const int actionProviderClass = 2130772019;
			public const int actionViewClass = 2130772018;
			public const int activityChooserViewStyle = 2130772094;
			public const int adSize = 2130772142;
			public const int adSizes = 2130772143;
			public const int adUnitId = 2130772144;
			public const int appTheme = 2130772164;
			public const int auxiliary_view_position = 2130772200;
			public const int background = 2130771985;
			public const int backgroundSplit = 2130771987;
			public const int backgroundStacked = 2130771986;
			public const int barSize = 2130772011;
			public const int buttonBarButtonStyle = 2130772089;
			public const int buttonBarStyle = 2130772088;
			public const int buyButtonAppearance = 2130772171;
			public const int buyButtonHeight = 2130772168;
			public const int buyButtonText = 2130772170;
			public const int buyButtonWidth = 2130772169;
			public const int cameraBearing = 2130772149;
			public const int cameraTargetLat = 2130772150;
			public const int cameraTargetLng = 2130772151;
			public const int cameraTilt = 2130772152;
			public const int cameraZoom = 2130772153;
			public const int circleCrop = 2130772147;
			public const int closeIcon = 2130772026;
			public const int closeItemLayout = 2130772001;
			public const int collapseContentDescription = 2130772137;
			public const int collapseIcon = 2130772136;
			public const int color = 2130772005;
			public const int colorAccent = 2130772121;
			public const int colorButtonNormal = 2130772125;
			public const int colorControlActivated = 2130772123;
			public const int colorControlHighlight = 2130772124;
			public const int colorControlNormal = 2130772122;
			public const int colorPrimary = 2130772119;
			public const int colorPrimaryDark = 2130772120;
			public const int colorSwitchThumbNormal = 2130772126;
			public const int commitIcon = 2130772030;
			public const int confirm_logout = 2130772191;
			public const int contentInsetEnd = 2130771996;
			public const int contentInsetLeft = 2130771997;
			public const int contentInsetRight = 2130771998;
			public const int contentInsetStart = 2130771995;
			public const int customNavigationLayout = 2130771988;
			public const int disableChildrenWhenDisabled = 2130772037;
			public const int displayOptions = 2130771978;
			public const int divider = 2130771984;
			public const int dividerHorizontal = 2130772093;
			public const int dividerPadding = 2130772015;
			public const int dividerVertical = 2130772092;
			public const int done_button_background = 2130772185;
			public const int done_button_text = 2130772183;
			public const int drawableSize = 2130772007;
			public const int drawerArrowStyle = 2130771973;
			public const int dropDownListViewStyle = 2130772111;
			public const int dropdownListPreferredItemHeight = 2130772083;
			public const int editTextBackground = 2130772100;
			public const int editTextColor = 2130772099;
			public const int elevation = 2130771999;
			public const int environment = 2130772165;
			public const int expandActivityOverflowButtonDrawable = 2130772003;
			public const int externalRouteEnabledDrawable = 2130771972;
			public const int extra_fields = 2130772180;
			public const int fetch_user_info = 2130772192;
			public const int foreground_color = 2130772197;
			public const int fragmentMode = 2130772167;
			public const int fragmentStyle = 2130772166;
			public const int gapBetweenBars = 2130772008;
			public const int goIcon = 2130772027;
			public const int height = 2130771974;
			public const int hideOnContentScroll = 2130771994;
			public const int homeAsUpIndicator = 2130772086;
			public const int homeLayout = 2130771989;
			public const int horizontal_alignment = 2130772201;
			public const int icon = 2130771982;
			public const int iconifiedByDefault = 2130772024;
			public const int imageAspectRatio = 2130772146;
			public const int imageAspectRatioAdjust = 2130772145;
			public const int indeterminateProgressStyle = 2130771991;
			public const int initialActivityCount = 2130772002;
			public const int isLightTheme = 2130771975;
			public const int is_cropped = 2130772196;
			public const int itemPadding = 2130771993;
			public const int layout = 2130772023;
			public const int listChoiceBackgroundIndicator = 2130772118;
			public const int listPopupWindowStyle = 2130772112;
			public const int listPreferredItemHeight = 2130772106;
			public const int listPreferredItemHeightLarge = 2130772108;
			public const int listPreferredItemHeightSmall = 2130772107;
			public const int listPreferredItemPaddingLeft = 2130772109;
			public const int listPreferredItemPaddingRight = 2130772110;
			public const int liteMode = 2130772154;
			public const int login_text = 2130772193;
			public const int logo = 2130771983;
			public const int logout_text = 2130772194;
			public const int mapType = 2130772148;
			public const int maskedWalletDetailsBackground = 2130772174;
			public const int maskedWalletDetailsButtonBackground = 2130772176;
			public const int maskedWalletDetailsButtonTextAppearance = 2130772175;
			public const int maskedWalletDetailsHeaderTextAppearance = 2130772173;
			public const int maskedWalletDetailsLogoImageType = 2130772178;
			public const int maskedWalletDetailsLogoTextColor = 2130772177;
			public const int maskedWalletDetailsTextAppearance = 2130772172;
			public const int maxButtonHeight = 2130772134;
			public const int measureWithLargestChild = 2130772013;
			public const int mediaRouteButtonStyle = 2130771968;
			public const int mediaRouteConnectingDrawable = 2130771969;
			public const int mediaRouteOffDrawable = 2130771970;
			public const int mediaRouteOnDrawable = 2130771971;
			public const int middleBarArrowSize = 2130772010;
			public const int multi_select = 2130772186;
			public const int navigationContentDescription = 2130772139;
			public const int navigationIcon = 2130772138;
			public const int navigationMode = 2130771977;
			public const int object_id = 2130772198;
			public const int overlapAnchor = 2130772021;
			public const int paddingEnd = 2130772141;
			public const int paddingStart = 2130772140;
			public const int panelBackground = 2130772115;
			public const int panelMenuListTheme = 2130772117;
			public const int panelMenuListWidth = 2130772116;
			public const int popupMenuStyle = 2130772097;
			public const int popupPromptView = 2130772036;
			public const int popupTheme = 2130772000;
			public const int popupWindowStyle = 2130772098;
			public const int preserveIconSpacing = 2130772020;
			public const int preset_size = 2130772195;
			public const int progressBarPadding = 2130771992;
			public const int progressBarStyle = 2130771990;
			public const int prompt = 2130772034;
			public const int queryBackground = 2130772032;
			public const int queryHint = 2130772025;
			public const int radius_in_meters = 2130772187;
			public const int results_limit = 2130772188;
			public const int searchIcon = 2130772028;
			public const int searchViewStyle = 2130772105;
			public const int search_text = 2130772189;
			public const int selectableItemBackground = 2130772090;
			public const int selectableItemBackgroundBorderless = 2130772091;
			public const int showAsAction = 2130772016;
			public const int showDividers = 2130772014;
			public const int showText = 2130772044;
			public const int show_pictures = 2130772179;
			public const int show_search_box = 2130772190;
			public const int show_title_bar = 2130772181;
			public const int spinBars = 2130772006;
			public const int spinnerDropDownItemStyle = 2130772085;
			public const int spinnerMode = 2130772035;
			public const int spinnerStyle = 2130772084;
			public const int splitTrack = 2130772043;
			public const int state_above_anchor = 2130772022;
			public const int style = 2130772199;
			public const int submitBackground = 2130772033;
			public const int subtitle = 2130771979;
			public const int subtitleTextAppearance = 2130772128;
			public const int subtitleTextStyle = 2130771981;
			public const int suggestionRowLayout = 2130772031;
			public const int switchMinWidth = 2130772041;
			public const int switchPadding = 2130772042;
			public const int switchStyle = 2130772101;
			public const int switchTextAppearance = 2130772040;
			public const int textAllCaps = 2130772004;
			public const int textAppearanceLargePopupMenu = 2130772080;
			public const int textAppearanceListItem = 2130772113;
			public const int textAppearanceListItemSmall = 2130772114;
			public const int textAppearanceSearchResultSubtitle = 2130772103;
			public const int textAppearanceSearchResultTitle = 2130772102;
			public const int textAppearanceSmallPopupMenu = 2130772081;
			public const int textColorSearchUrl = 2130772104;
			public const int theme = 2130772135;
			public const int thickness = 2130772012;
			public const int thumbTextPadding = 2130772039;
			public const int title = 2130771976;
			public const int titleMarginBottom = 2130772133;
			public const int titleMarginEnd = 2130772131;
			public const int titleMarginStart = 2130772130;
			public const int titleMarginTop = 2130772132;
			public const int titleMargins = 2130772129;
			public const int titleTextAppearance = 2130772127;
			public const int titleTextStyle = 2130771980;
			public const int title_bar_background = 2130772184;
			public const int title_text = 2130772182;
			public const int toolbarNavigationButtonStyle = 2130772096;
			public const int toolbarStyle = 2130772095;
			public const int topBottomBarArrowSize = 2130772009;
			public const int track = 2130772038;
			public const int uiCompass = 2130772155;
			public const int uiMapToolbar = 2130772163;
			public const int uiRotateGestures = 2130772156;
			public const int uiScrollGestures = 2130772157;
			public const int uiTiltGestures = 2130772158;
			public const int uiZoomControls = 2130772159;
			public const int uiZoomGestures = 2130772160;
			public const int useViewLifecycle = 2130772161;
			public const int voiceIcon = 2130772029;
			public const int windowActionBar = 2130772045;
			public const int windowActionBarOverlay = 2130772046;
			public const int windowActionModeOverlay = 2130772047;
			public const int windowFixedHeightMajor = 2130772051;
			public const int windowFixedHeightMinor = 2130772049;
			public const int windowFixedWidthMajor = 2130772048;
			public const int windowFixedWidthMinor = 2130772050;
			public const int zOrderOnTop = 2130772162;

			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}
		}

		public class Boolean
		{
			public const int abc_action_bar_embed_tabs = 2131230720;
			public const int abc_action_bar_embed_tabs_pre_jb = 2131230721;
			public const int abc_action_bar_expanded_action_views_exclusive = 2131230722;
			public const int abc_config_actionMenuItemAllCaps = 2131230723;
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131230724;
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131230725;

			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Boolean()
			{
			}
		}

		public class Color
		{
			public const int abc_background_cache_hint_selector_material_dark = 2131296339;
			public const int abc_background_cache_hint_selector_material_light = 2131296340;
			public const int abc_input_method_navigation_guard = 2131296256;
			public const int abc_primary_text_disable_only_material_dark = 2131296341;
			public const int abc_primary_text_disable_only_material_light = 2131296342;
			public const int abc_primary_text_material_dark = 2131296343;
			public const int abc_primary_text_material_light = 2131296344;
			public const int abc_search_url_text = 2131296345;
			public const int abc_search_url_text_normal = 2131296257;
			public const int abc_search_url_text_pressed = 2131296258;
			public const int abc_search_url_text_selected = 2131296259;
			public const int abc_secondary_text_material_dark = 2131296346;
			public const int abc_secondary_text_material_light = 2131296347;
			public const int accent_material_dark = 2131296260;
			public const int accent_material_light = 2131296261;
			public const int background_floating_material_dark = 2131296262;
			public const int background_floating_material_light = 2131296263;
			public const int background_material_dark = 2131296264;
			public const int background_material_light = 2131296265;
			public const int bright_foreground_disabled_material_dark = 2131296266;
			public const int bright_foreground_disabled_material_light = 2131296267;
			public const int bright_foreground_inverse_material_dark = 2131296268;
			public const int bright_foreground_inverse_material_light = 2131296269;
			public const int bright_foreground_material_dark = 2131296270;
			public const int bright_foreground_material_light = 2131296271;
			public const int button_material_dark = 2131296272;
			public const int button_material_light = 2131296273;
			public const int com_facebook_blue = 2131296330;
			public const int com_facebook_likeboxcountview_border_color = 2131296337;
			public const int com_facebook_likeboxcountview_text_color = 2131296338;
			public const int com_facebook_likebutton_text_color = 2131296336;
			public const int com_facebook_likeview_text_color = 2131296335;
			public const int com_facebook_loginview_text_color = 2131296334;
			public const int com_facebook_picker_search_bar_background = 2131296328;
			public const int com_facebook_picker_search_bar_text = 2131296329;
			public const int com_facebook_usersettingsfragment_connected_shadow_color = 2131296332;
			public const int com_facebook_usersettingsfragment_connected_text_color = 2131296331;
			public const int com_facebook_usersettingsfragment_not_connected_text_color = 2131296333;
			public const int common_action_bar_splitter = 2131296314;
			public const int common_signin_btn_dark_text_default = 2131296305;
			public const int common_signin_btn_dark_text_disabled = 2131296307;
			public const int common_signin_btn_dark_text_focused = 2131296308;
			public const int common_signin_btn_dark_text_pressed = 2131296306;
			public const int common_signin_btn_default_background = 2131296313;
			public const int common_signin_btn_light_text_default = 2131296309;
			public const int common_signin_btn_light_text_disabled = 2131296311;
			public const int common_signin_btn_light_text_focused = 2131296312;
			public const int common_signin_btn_light_text_pressed = 2131296310;
			public const int common_signin_btn_text_dark = 2131296348;
			public const int common_signin_btn_text_light = 2131296349;
			public const int dim_foreground_disabled_material_dark = 2131296274;
			public const int dim_foreground_disabled_material_light = 2131296275;
			public const int dim_foreground_material_dark = 2131296276;
			public const int dim_foreground_material_light = 2131296277;
			public const int highlighted_text_material_dark = 2131296278;
			public const int highlighted_text_material_light = 2131296279;
			public const int hint_foreground_material_dark = 2131296280;
			public const int hint_foreground_material_light = 2131296281;
			public const int link_text_material_dark = 2131296282;
			public const int link_text_material_light = 2131296283;
			public const int material_blue_grey_800 = 2131296284;
			public const int material_blue_grey_900 = 2131296285;
			public const int material_blue_grey_950 = 2131296286;
			public const int material_deep_teal_200 = 2131296287;
			public const int material_deep_teal_500 = 2131296288;
			public const int primary_dark_material_dark = 2131296289;
			public const int primary_dark_material_light = 2131296290;
			public const int primary_material_dark = 2131296291;
			public const int primary_material_light = 2131296292;
			public const int primary_text_default_material_dark = 2131296293;
			public const int primary_text_default_material_light = 2131296294;
			public const int primary_text_disabled_material_dark = 2131296295;
			public const int primary_text_disabled_material_light = 2131296296;
			public const int ripple_material_dark = 2131296297;
			public const int ripple_material_light = 2131296298;
			public const int secondary_text_default_material_dark = 2131296299;
			public const int secondary_text_default_material_light = 2131296300;
			public const int secondary_text_disabled_material_dark = 2131296301;
			public const int secondary_text_disabled_material_light = 2131296302;
			public const int switch_thumb_normal_material_dark = 2131296303;
			public const int switch_thumb_normal_material_light = 2131296304;
			public const int wallet_bright_foreground_disabled_holo_light = 2131296320;
			public const int wallet_bright_foreground_holo_dark = 2131296315;
			public const int wallet_bright_foreground_holo_light = 2131296321;
			public const int wallet_dim_foreground_disabled_holo_dark = 2131296317;
			public const int wallet_dim_foreground_holo_dark = 2131296316;
			public const int wallet_dim_foreground_inverse_disabled_holo_dark = 2131296319;
			public const int wallet_dim_foreground_inverse_holo_dark = 2131296318;
			public const int wallet_highlighted_text_holo_dark = 2131296325;
			public const int wallet_highlighted_text_holo_light = 2131296324;
			public const int wallet_hint_foreground_holo_dark = 2131296323;
			public const int wallet_hint_foreground_holo_light = 2131296322;
			public const int wallet_holo_blue_light = 2131296326;
			public const int wallet_link_text_light = 2131296327;
			public const int wallet_primary_text_holo_light = 2131296350;
			public const int wallet_secondary_text_holo_dark = 2131296351;

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color()
			{
			}
		}

		public class Dimension
		{
			public const int abc_action_bar_default_height_material = 2131361792;
			public const int abc_action_bar_default_padding_material = 2131361793;
			public const int abc_action_bar_icon_vertical_padding_material = 2131361794;
			public const int abc_action_bar_progress_bar_size = 2131361795;
			public const int abc_action_bar_stacked_max_height = 2131361796;
			public const int abc_action_bar_stacked_tab_max_width = 2131361797;
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131361798;
			public const int abc_action_bar_subtitle_top_margin_material = 2131361799;
			public const int abc_action_button_min_height_material = 2131361800;
			public const int abc_action_button_min_width_material = 2131361801;
			public const int abc_action_button_min_width_overflow_material = 2131361802;
			public const int abc_config_prefDialogWidth = 2131361803;
			public const int abc_control_inset_material = 2131361804;
			public const int abc_control_padding_material = 2131361805;
			public const int abc_dropdownitem_icon_width = 2131361806;
			public const int abc_dropdownitem_text_padding_left = 2131361807;
			public const int abc_dropdownitem_text_padding_right = 2131361808;
			public const int abc_panel_menu_list_width = 2131361809;
			public const int abc_search_view_preferred_width = 2131361810;
			public const int abc_search_view_text_min_width = 2131361811;
			public const int abc_text_size_body_1_material = 2131361812;
			public const int abc_text_size_body_2_material = 2131361813;
			public const int abc_text_size_button_material = 2131361814;
			public const int abc_text_size_caption_material = 2131361815;
			public const int abc_text_size_display_1_material = 2131361816;
			public const int abc_text_size_display_2_material = 2131361817;
			public const int abc_text_size_display_3_material = 2131361818;
			public const int abc_text_size_display_4_material = 2131361819;
			public const int abc_text_size_headline_material = 2131361820;
			public const int abc_text_size_large_material = 2131361821;
			public const int abc_text_size_medium_material = 2131361822;
			public const int abc_text_size_menu_material = 2131361823;
			public const int abc_text_size_small_material = 2131361824;
			public const int abc_text_size_subhead_material = 2131361825;
			public const int abc_text_size_subtitle_material_toolbar = 2131361826;
			public const int abc_text_size_title_material = 2131361827;
			public const int abc_text_size_title_material_toolbar = 2131361828;
			public const int com_facebook_likeboxcountview_border_radius = 2131361856;
			public const int com_facebook_likeboxcountview_border_width = 2131361857;
			public const int com_facebook_likeboxcountview_caret_height = 2131361855;
			public const int com_facebook_likeboxcountview_caret_width = 2131361854;
			public const int com_facebook_likeboxcountview_text_padding = 2131361859;
			public const int com_facebook_likeboxcountview_text_size = 2131361858;
			public const int com_facebook_likebutton_compound_drawable_padding = 2131361852;
			public const int com_facebook_likebutton_padding_bottom = 2131361851;
			public const int com_facebook_likebutton_padding_left = 2131361848;
			public const int com_facebook_likebutton_padding_right = 2131361849;
			public const int com_facebook_likebutton_padding_top = 2131361850;
			public const int com_facebook_likebutton_text_size = 2131361853;
			public const int com_facebook_likeview_edge_padding = 2131361846;
			public const int com_facebook_likeview_internal_padding = 2131361847;
			public const int com_facebook_likeview_text_size = 2131361845;
			public const int com_facebook_loginview_compound_drawable_padding = 2131361843;
			public const int com_facebook_loginview_padding_bottom = 2131361842;
			public const int com_facebook_loginview_padding_left = 2131361839;
			public const int com_facebook_loginview_padding_right = 2131361840;
			public const int com_facebook_loginview_padding_top = 2131361841;
			public const int com_facebook_loginview_text_size = 2131361844;
			public const int com_facebook_picker_divider_width = 2131361836;
			public const int com_facebook_picker_place_image_size = 2131361835;
			public const int com_facebook_profilepictureview_preset_size_large = 2131361862;
			public const int com_facebook_profilepictureview_preset_size_normal = 2131361861;
			public const int com_facebook_profilepictureview_preset_size_small = 2131361860;
			public const int com_facebook_tooltip_horizontal_padding = 2131361863;
			public const int com_facebook_usersettingsfragment_profile_picture_height = 2131361838;
			public const int com_facebook_usersettingsfragment_profile_picture_width = 2131361837;
			public const int dialog_fixed_height_major = 2131361829;
			public const int dialog_fixed_height_minor = 2131361830;
			public const int dialog_fixed_width_major = 2131361831;
			public const int dialog_fixed_width_minor = 2131361832;
			public const int disabled_alpha_material_dark = 2131361833;
			public const int disabled_alpha_material_light = 2131361834;

			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Dimension()
			{
			}
		}
	}
}
