#pragma warning disable 1591

// The library designer of Jalreza.GooglePlay: non-constant ids that the app's Resource.UpdateIdValues() assigns.
namespace Jalreza.GooglePlay
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Animation
		{
			public static int abc_fade_in;
			public static int abc_fade_out;
			public static int abc_slide_in_bottom;
			public static int abc_slide_in_top;
			public static int abc_slide_out_bottom;
			public static int abc_slide_out_top;

			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Animation()
			{
			}
		}

		public partial class Attribute
		{
			public static int actionBarDivider;
			public static int actionBarItemBackground;
			public static int actionBarPopupTheme;
			public static int actionBarSize;
			public static int actionBarSplitStyle;
			public static int actionBarStyle;
			public static int actionBarTabBarStyle;
			public static int actionBarTabStyle;
			public static int actionBarTabTextStyle;
			public static int actionBarTheme;
			public static int actionBarWidgetTheme;
			public static int actionButtonStyle;
			public static int actionDropDownStyle;
			public static int actionLayout;
			public static int actionMenuTextAppearance;
			public static int actionMenuTextColor;
			public static int actionModeBackground;
			public static int actionModeCloseButtonStyle;
			public static int actionModeCloseDrawable;
			public static int actionModeCopyDrawable;
			public static int actionModeCutDrawable;
			public static int actionModeFindDrawable;
			public static int actionModePasteDrawable;
			public static int actionModePopupWindowStyle;
			public static int actionModeSelectAllDrawable;
			public static int actionModeShareDrawable;
			public static int actionModeSplitBackground;
			public static int actionModeStyle;
			public static int actionModeWebSearchDrawable;
			public static int actionOverflowButtonStyle;
			public static int actionOverflowMenuStyle;
			public static int actionProviderClass;
			public static int actionViewClass;
			public static int activityChooserViewStyle;
			public static int adSize;
			public static int adSizes;
			public static int adUnitId;
			public static int appTheme;
			public static int background;
			public static int backgroundSplit;
			public static int backgroundStacked;
			public static int barSize;
			public static int buttonBarButtonStyle;
			public static int buttonBarStyle;
			public static int buyButtonAppearance;
			public static int buyButtonHeight;
			public static int buyButtonText;
			public static int buyButtonWidth;
			public static int cameraBearing;
			public static int cameraTargetLat;
			public static int cameraTargetLng;
			public static int cameraTilt;
			public static int cameraZoom;
			public static int circleCrop;
			public static int closeIcon;
			public static int closeItemLayout;
			public static int collapseContentDescription;
			public static int collapseIcon;
			public static int color;
			public static int colorAccent;
			public static int colorButtonNormal;
			public static int colorControlActivated;
			public static int colorControlHighlight;
			public static int colorControlNormal;
			public static int colorPrimary;
			public static int colorPrimaryDark;
			public static int colorSwitchThumbNormal;
			public static int commitIcon;
			public static int contentInsetEnd;
			public static int contentInsetLeft;
			public static int contentInsetRight;
			public static int contentInsetStart;
			public static int customNavigationLayout;
			public static int disableChildrenWhenDisabled;
			public static int displayOptions;
			public static int divider;
			public static int dividerHorizontal;
			public static int dividerPadding;
			public static int dividerVertical;
			public static int drawableSize;
			public static int drawerArrowStyle;
			public static int dropDownListViewStyle;
			public static int dropdownListPreferredItemHeight;
			public static int editTextBackground;
			public static int editTextColor;
			public static int elevation;
			public static int environment;
			public static int expandActivityOverflowButtonDrawable;
			public static int externalRouteEnabledDrawable;
			public static int fragmentMode;
			public static int fragmentStyle;
			public static int gapBetweenBars;
			public static int goIcon;
			public static int height;
			public static int hideOnContentScroll;
			public static int homeAsUpIndicator;
			public static int homeLayout;
			public static int icon;
			public static int iconifiedByDefault;
			public static int imageAspectRatio;
			public static int imageAspectRatioAdjust;
			public static int indeterminateProgressStyle;
			public static int initialActivityCount;
			public static int isLightTheme;
			public static int itemPadding;
			public static int layout;
			public static int listChoiceBackgroundIndicator;
			public static int listPopupWindowStyle;
			public static int listPreferredItemHeight;
			public static int listPreferredItemHeightLarge;
			public static int listPreferredItemHeightSmall;
			public static int listPreferredItemPaddingLeft;
			public static int listPreferredItemPaddingRight;
			public static int liteMode;
			public static int logo;
			public static int mapType;
			public static int maskedWalletDetailsBackground;
			public static int maskedWalletDetailsButtonBackground;
			public static int maskedWalletDetailsButtonTextAppearance;
			public static int maskedWalletDetailsHeaderTextAppearance;
			public static int maskedWalletDetailsLogoImageType;
			public static int maskedWalletDetailsLogoTextColor;
			public static int maskedWalletDetailsTextAppearance;
			public static int maxButtonHeight;
			public static int measureWithLargestChild;
			public static int mediaRouteButtonStyle;
			public static int mediaRouteConnectingDrawable;
			public static int mediaRouteOffDrawable;
			public static int mediaRouteOnDrawable;
			public static int middleBarArrowSize;
			public static int navigationContentDescription;
			public static int navigationIcon;
			public static int navigationMode;
			public static int overlapAnchor;
			public static int paddingEnd;
			public static int paddingStart;
			public static int panelBackground;
			public static int panelMenuListTheme;
			public static int panelMenuListWidth;
			public static int popupMenuStyle;
			public static int popupPromptView;
			public static int popupTheme;
			public static int popupWindowStyle;
			public static int preserveIconSpacing;
			public static int progressBarPadding;
			public static int progressBarStyle;
			public static int prompt;
			public static int queryBackground;
			public static int queryHint;
			public static int searchIcon;
			public static int searchViewStyle;
			public static int selectableItemBackground;
			public static int selectableItemBackgroundBorderless;
			public static int showAsAction;
			public static int showDividers;
			public static int showText;
			public static int spinBars;
			public static int spinnerDropDownItemStyle;
			public static int spinnerMode;
			public static int spinnerStyle;
			public static int splitTrack;
			public static int state_above_anchor;
			public static int submitBackground;
			public static int subtitle;
			public static int subtitleTextAppearance;
			public static int subtitleTextStyle;
			public static int suggestionRowLayout;
			public static int switchMinWidth;
			public static int switchPadding;
			public static int switchStyle;
			public static int switchTextAppearance;
			public static int textAllCaps;
			public static int textAppearanceLargePopupMenu;
			public static int textAppearanceListItem;
			public static int textAppearanceListItemSmall;
			public static int textAppearanceSearchResultSubtitle;
			public static int textAppearanceSearchResultTitle;
			public static int textAppearanceSmallPopupMenu;
			public static int textColorSearchUrl;
			public static int theme;
			public static int thickness;
			public static int thumbTextPadding;
			public static int title;
			public static int titleMarginBottom;
			public static int titleMarginEnd;
			public static int titleMarginStart;
			public static int titleMarginTop;
			public static int titleMargins;
			public static int titleTextAppearance;
			public static int titleTextStyle;
			public static int toolbarNavigationButtonStyle;
			public static int toolbarStyle;
			public static int topBottomBarArrowSize;
			public static int track;
			public static int uiCompass;
			public static int uiMapToolbar;
			public static int uiRotateGestures;
			public static int uiScrollGestures;
			public static int uiTiltGestures;
			public static int uiZoomControls;
			public static int uiZoomGestures;
			public static int useViewLifecycle;
			public static int voiceIcon;
			public static int windowActionBar;
			public static int windowActionBarOverlay;
			public static int windowActionModeOverlay;
			public static int windowFixedHeightMajor;
			public static int windowFixedHeightMinor;
			public static int windowFixedWidthMajor;
			public static int windowFixedWidthMinor;
			public static int zOrderOnTop;

			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}
		}

		public partial class Boolean
		{
			public static int abc_action_bar_embed_tabs;
			public static int abc_action_bar_embed_tabs_pre_jb;
			public static int abc_action_bar_expanded_action_views_exclusive;
			public static int abc_config_actionMenuItemAllCaps;
			public static int abc_config_allowActionMenuItemTextWithIcon;
			public static int abc_config_showMenuShortcutsWhenKeyboardPresent;

			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Boolean()
			{
			}
		}

		public partial class Color
		{
			public static int abc_background_cache_hint_selector_material_dark;
			public static int abc_background_cache_hint_selector_material_light;
			public static int abc_input_method_navigation_guard;
			public static int abc_primary_text_disable_only_material_dark;
			public static int abc_primary_text_disable_only_material_light;
			public static int abc_primary_text_material_dark;
			public static int abc_primary_text_material_light;
			public static int abc_search_url_text;
			public static int abc_search_url_text_normal;
			public static int abc_search_url_text_pressed;
			public static int abc_search_url_text_selected;
			public static int abc_secondary_text_material_dark;
			public static int abc_secondary_text_material_light;
			public static int accent_material_dark;
			public static int accent_material_light;
			public static int background_floating_material_dark;
			public static int background_floating_material_light;
			public static int background_material_dark;
			public static int background_material_light;
			public static int bright_foreground_disabled_material_dark;
			public static int bright_foreground_disabled_material_light;
			public static int bright_foreground_inverse_material_dark;
			public static int bright_foreground_inverse_material_light;
			public static int bright_foreground_material_dark;
			public static int bright_foreground_material_light;
			public static int button_material_dark;
			public static int button_material_light;
			public static int common_action_bar_splitter;
			public static int common_signin_btn_dark_text_default;
			public static int common_signin_btn_dark_text_disabled;
			public static int common_signin_btn_dark_text_focused;
			public static int common_signin_btn_dark_text_pressed;
			public static int common_signin_btn_default_background;
			public static int common_signin_btn_light_text_default;
			public static int common_signin_btn_light_text_disabled;
			public static int common_signin_btn_light_text_focused;
			public static int common_signin_btn_light_text_pressed;
			public static int common_signin_btn_text_dark;
			public static int common_signin_btn_text_light;
			public static int dim_foreground_disabled_material_dark;
			public static int dim_foreground_disabled_material_light;
			public static int dim_foreground_material_dark;
			public static int dim_foreground_material_light;
			public static int highlighted_text_material_dark;
			public static int highlighted_text_material_light;
			public static int hint_foreground_material_dark;
			public static int hint_foreground_material_light;
			public static int link_text_material_dark;
			public static int link_text_material_light;
			public static int material_blue_grey_800;
			public static int material_blue_grey_900;
			public static int material_blue_grey_950;
			public static int material_deep_teal_200;
			public static int material_deep_teal_500;
			public static int primary_dark_material_dark;
			public static int primary_dark_material_light;
			public static int primary_material_dark;
			public static int primary_material_light;
			public static int primary_text_default_material_dark;
			public static int primary_text_default_material_light;
			public static int primary_text_disabled_material_dark;
			public static int primary_text_disabled_material_light;
			public static int ripple_material_dark;
			public static int ripple_material_light;
			public static int secondary_text_default_material_dark;
			public static int secondary_text_default_material_light;
			public static int secondary_text_disabled_material_dark;
			public static int secondary_text_disabled_material_light;
			public static int switch_thumb_normal_material_dark;
			public static int switch_thumb_normal_material_light;
			public static int wallet_bright_foreground_disabled_holo_light;
			public static int wallet_bright_foreground_holo_dark;
			public static int wallet_bright_foreground_holo_light;
			public static int wallet_dim_foreground_disabled_holo_dark;
			public static int wallet_dim_foreground_holo_dark;
			public static int wallet_dim_foreground_inverse_disabled_holo_dark;
			public static int wallet_dim_foreground_inverse_holo_dark;
			public static int wallet_highlighted_text_holo_dark;
			public static int wallet_highlighted_text_holo_light;
			public static int wallet_hint_foreground_holo_dark;
			public static int wallet_hint_foreground_holo_light;
			public static int wallet_holo_blue_light;
			public static int wallet_link_text_light;
			public static int wallet_primary_text_holo_light;
			public static int wallet_secondary_text_holo_dark;

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color()
			{
			}
		}

		public partial class Dimension
		{
			public static int abc_action_bar_default_height_material;
			public static int abc_action_bar_default_padding_material;
			public static int abc_action_bar_icon_vertical_padding_material;
			public static int abc_action_bar_progress_bar_size;
			public static int abc_action_bar_stacked_max_height;
			public static int abc_action_bar_stacked_tab_max_width;
			public static int abc_action_bar_subtitle_bottom_margin_material;
			public static int abc_action_bar_subtitle_top_margin_material;
			public static int abc_action_button_min_height_material;
			public static int abc_action_button_min_width_material;
			public static int abc_action_button_min_width_overflow_material;
			public static int abc_config_prefDialogWidth;
			public static int abc_control_inset_material;
			public static int abc_control_padding_material;
			public static int abc_dropdownitem_icon_width;
			public static int abc_dropdownitem_text_padding_left;
			public static int abc_dropdownitem_text_padding_right;
			public static int abc_panel_menu_list_width;
			public static int abc_search_view_preferred_width;
			public static int abc_search_view_text_min_width;
			public static int abc_text_size_body_1_material;
			public static int abc_text_size_body_2_material;
			public static int abc_text_size_button_material;
			public static int abc_text_size_caption_material;
			public static int abc_text_size_display_1_material;
			public static int abc_text_size_display_2_material;
			public static int abc_text_size_display_3_material;
			public static int abc_text_size_display_4_material;
			public static int abc_text_size_headline_material;
			public static int abc_text_size_large_material;
			public static int abc_text_size_medium_material;
			public static int abc_text_size_menu_material;
			public static int abc_text_size_small_material;
			public static int abc_text_size_subhead_material;
			public static int abc_text_size_subtitle_material_toolbar;
			public static int abc_text_size_title_material;
			public static int abc_text_size_title_material_toolbar;
			public static int dialog_fixed_height_major;
			public static int dialog_fixed_height_minor;
			public static int dialog_fixed_width_major;
			public static int dialog_fixed_width_minor;
			public static int disabled_alpha_material_dark;
			public static int disabled_alpha_material_light;

			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Dimension()
			{
			}
		}

		public partial class Drawable
		{
			public static int abc_ab_share_pack_holo_dark;
			public static int abc_ab_share_pack_holo_light;
			public static int abc_btn_check_material;
			public static int abc_btn_check_to_on_mtrl_000;
			public static int abc_btn_check_to_on_mtrl_015;
			public static int abc_btn_radio_material;
			public static int abc_btn_radio_to_on_mtrl_000;
			public static int abc_btn_radio_to_on_mtrl_015;
			public static int abc_btn_switch_to_on_mtrl_00001;
			public static int abc_btn_switch_to_on_mtrl_00012;
			public static int abc_cab_background_internal_bg;
			public static int abc_cab_background_top_material;
			public static int abc_cab_background_top_mtrl_alpha;
			public static int abc_edit_text_material;
			public static int abc_ic_ab_back_mtrl_am_alpha;
			public static int abc_ic_clear_mtrl_alpha;
			public static int abc_ic_commit_search_api_mtrl_alpha;
			public static int abc_ic_go_search_api_mtrl_alpha;
			public static int abc_ic_menu_copy_mtrl_am_alpha;
			public static int abc_ic_menu_cut_mtrl_alpha;
			public static int abc_ic_menu_moreoverflow_mtrl_alpha;
			public static int abc_ic_menu_paste_mtrl_am_alpha;
			public static int abc_ic_menu_selectall_mtrl_alpha;
			public static int abc_ic_menu_share_mtrl_alpha;
			public static int abc_ic_search_api_mtrl_alpha;
			public static int abc_ic_voice_search_api_mtrl_alpha;
			public static int abc_item_background_holo_dark;
			public static int abc_item_background_holo_light;
			public static int abc_list_divider_mtrl_alpha;
			public static int abc_list_focused_holo;
			public static int abc_list_longpressed_holo;
			public static int abc_list_pressed_holo_dark;
			public static int abc_list_pressed_holo_light;
			public static int abc_list_selector_background_transition_holo_dark;
			public static int abc_list_selector_background_transition_holo_light;
			public static int abc_list_selector_disabled_holo_dark;
			public static int abc_list_selector_disabled_holo_light;
			public static int abc_list_selector_holo_dark;
			public static int abc_list_selector_holo_light;
			public static int abc_menu_hardkey_panel_mtrl_mult;
			public static int abc_popup_background_mtrl_mult;
			public static int abc_spinner_mtrl_am_alpha;
			public static int abc_switch_thumb_material;
			public static int abc_switch_track_mtrl_alpha;
			public static int abc_tab_indicator_material;
			public static int abc_tab_indicator_mtrl_alpha;
			public static int abc_textfield_activated_mtrl_alpha;
			public static int abc_textfield_default_mtrl_alpha;
			public static int abc_textfield_search_activated_mtrl_alpha;
			public static int abc_textfield_search_default_mtrl_alpha;
			public static int abc_textfield_search_material;
			public static int common_full_open_on_phone;
			public static int common_ic_googleplayservices;
			public static int common_signin_btn_icon_dark;
			public static int common_signin_btn_icon_disabled_dark;
			public static int common_signin_btn_icon_disabled_focus_dark;
			public static int common_signin_btn_icon_disabled_focus_light;
			public static int common_signin_btn_icon_disabled_light;
			public static int common_signin_btn_icon_focus_dark;
			public static int common_signin_btn_icon_focus_light;
			public static int common_signin_btn_icon_light;
			public static int common_signin_btn_icon_normal_dark;
			public static int common_signin_btn_icon_normal_light;
			public static int common_signin_btn_icon_pressed_dark;
			public static int common_signin_btn_icon_pressed_light;
			public static int common_signin_btn_text_dark;
			public static int common_signin_btn_text_disabled_dark;
			public static int common_signin_btn_text_disabled_focus_dark;
			public static int common_signin_btn_text_disabled_focus_light;
			public static int common_signin_btn_text_disabled_light;
			public static int common_signin_btn_text_focus_dark;
			public static int common_signin_btn_text_focus_light;
			public static int common_signin_btn_text_light;
			public static int common_signin_btn_text_normal_dark;
			public static int common_signin_btn_text_normal_light;
			public static int common_signin_btn_text_pressed_dark;
			public static int common_signin_btn_text_pressed_light;
			public static int ic_plusone_medium_off_client;
			public static int ic_plusone_small_off_client;
			public static int ic_plusone_standard_off_client;
			public static int ic_plusone_tall_off_client;
			public static int Icon;
			public static int mr_ic_audio_vol;
			public static int mr_ic_media_route_connecting_holo_dark;
			public static int mr_ic_media_route_connecting_holo_light;
			public static int mr_ic_media_route_disabled_holo_dark;
			public static int mr_ic_media_route_disabled_holo_light;
			public static int mr_ic_media_route_holo_dark;
			public static int mr_ic_media_route_holo_light;
			public static int mr_ic_media_route_off_holo_dark;
			public static int mr_ic_media_route_off_holo_light;
			public static int mr_ic_media_route_on_0_holo_dark;
			public static int mr_ic_media_route_on_0_holo_light;
			public static int mr_ic_media_route_on_1_holo_dark;
			public static int mr_ic_media_route_on_1_holo_light;
			public static int mr_ic_media_route_on_2_holo_dark;
			public static int mr_ic_media_route_on_2_holo_light;
			public static int mr_ic_media_route_on_holo_dark;
			public static int mr_ic_media_route_on_holo_light;
			public static int powered_by_google_dark;
			public static int powered_by_google_light;
			public static int victory;
			public static int victory_button;

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}

		public partial class Id
		{
			public static int acceptButton;
			public static int action_bar;
			public static int action_bar_activity_content;
			public static int action_bar_container;
			public static int action_bar_root;
			public static int action_bar_spinner;
			public static int action_bar_subtitle;
			public static int action_bar_title;
			public static int action_context_bar;
			public static int action_menu_divider;
			public static int action_menu_presenter;
			public static int action_mode_bar;
			public static int action_mode_bar_stub;
			public static int action_mode_close_button;
			public static int activity_chooser_view_content;
			public static int adjust_height;
			public static int adjust_width;
			public static int always;
			public static int beginning;
			public static int book_now;
			public static int buyButton;
			public static int buy_now;
			public static int buy_with_google;
			public static int checkbox;
			public static int classic;
			public static int collapseActionView;
			public static int declineButton;
			public static int decor_content_parent;
			public static int default_activity_button;
			public static int dialog;
			public static int disableHome;
			public static int donate_with_google;
			public static int dropdown;
			public static int edit_query;
			public static int end;
			public static int expand_activities_button;
			public static int expanded_menu;
			public static int grayscale;
			public static int holo_dark;
			public static int holo_light;
			public static int home;
			public static int homeAsUp;
			public static int hybrid;
			public static int icon;
			public static int ifRoom;
			public static int image;
			public static int invitesTitle;
			public static int listMode;
			public static int list_item;
			public static int match_parent;
			public static int media_route_control_frame;
			public static int media_route_disconnect_button;
			public static int media_route_list;
			public static int media_route_volume_layout;
			public static int media_route_volume_slider;
			public static int middle;
			public static int monochrome;
			public static int never;
			public static int none;
			public static int normal;
			public static int production;
			public static int progress_circular;
			public static int progress_horizontal;
			public static int radio;
			public static int sandbox;
			public static int satellite;
			public static int search_badge;
			public static int search_bar;
			public static int search_button;
			public static int search_close_btn;
			public static int search_edit_frame;
			public static int search_go_btn;
			public static int search_mag_icon;
			public static int search_plate;
			public static int search_src_text;
			public static int search_voice_btn;
			public static int selectionDetails;
			public static int shortcut;
			public static int showCustom;
			public static int showHome;
			public static int showTitle;
			public static int split_action_bar;
			public static int strict_sandbox;
			public static int submit_area;
			public static int tabMode;
			public static int terrain;
			public static int title;
			public static int up;
			public static int useLogo;
			public static int withText;
			public static int wrap_content;

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}

		public partial class Integer
		{
			public static int abc_max_action_buttons;
			public static int google_play_services_version;

			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Integer()
			{
			}
		}

		public partial class Layout
		{
			public static int abc_action_bar_title_item;
			public static int abc_action_bar_up_container;
			public static int abc_action_bar_view_list_nav_layout;
			public static int abc_action_menu_item_layout;
			public static int abc_action_menu_layout;
			public static int abc_action_mode_bar;
			public static int abc_action_mode_close_item_material;
			public static int abc_activity_chooser_view;
			public static int abc_activity_chooser_view_include;
			public static int abc_activity_chooser_view_list_item;
			public static int abc_expanded_menu_layout;
			public static int abc_list_menu_item_checkbox;
			public static int abc_list_menu_item_icon;
			public static int abc_list_menu_item_layout;
			public static int abc_list_menu_item_radio;
			public static int abc_popup_menu_item_layout;
			public static int abc_screen_content_include;
			public static int abc_screen_simple;
			public static int abc_screen_simple_overlay_action_mode;
			public static int abc_screen_toolbar;
			public static int abc_search_dropdown_item_icons_2line;
			public static int abc_search_view;
			public static int abc_simple_dropdown_hint;
			public static int InvitesDialog;
			public static int mr_media_route_chooser_dialog;
			public static int mr_media_route_controller_dialog;
			public static int mr_media_route_list_item;
			public static int support_simple_spinner_dropdown_item;

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}
		}

		public partial class Raw
		{
			public static int gtm_analytics;

			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Raw()
			{
			}
		}

		public partial class String
		{
			public static int AcceptInvite;
			public static int AutoMatch;
			public static int DeclineInvite;
			public static int InviteFriends;
			public static int InvitesInbox;
			public static int SelectMatchMode;
			public static int abc_action_bar_home_description;
			public static int abc_action_bar_home_description_format;
			public static int abc_action_bar_home_subtitle_description_format;
			public static int abc_action_bar_up_description;
			public static int abc_action_menu_overflow_description;
			public static int abc_action_mode_done;
			public static int abc_activity_chooser_view_see_all;
			public static int abc_activitychooserview_choose_application;
			public static int abc_searchview_description_clear;
			public static int abc_searchview_description_query;
			public static int abc_searchview_description_search;
			public static int abc_searchview_description_submit;
			public static int abc_searchview_description_voice;
			public static int abc_shareactionprovider_share_with;
			public static int abc_shareactionprovider_share_with_application;
			public static int abc_toolbar_collapse_description;
			public static int accept;
			public static int common_android_wear_notification_needs_update_text;
			public static int common_android_wear_update_text;
			public static int common_android_wear_update_title;
			public static int common_google_play_services_enable_button;
			public static int common_google_play_services_enable_text;
			public static int common_google_play_services_enable_title;
			public static int common_google_play_services_error_notification_requested_by_msg;
			public static int common_google_play_services_install_button;
			public static int common_google_play_services_install_text_phone;
			public static int common_google_play_services_install_text_tablet;
			public static int common_google_play_services_install_title;
			public static int common_google_play_services_invalid_account_text;
			public static int common_google_play_services_invalid_account_title;
			public static int common_google_play_services_needs_enabling_title;
			public static int common_google_play_services_network_error_text;
			public static int common_google_play_services_network_error_title;
			public static int common_google_play_services_notification_needs_installation_title;
			public static int common_google_play_services_notification_needs_update_title;
			public static int common_google_play_services_notification_ticker;
			public static int common_google_play_services_unknown_issue;
			public static int common_google_play_services_unsupported_text;
			public static int common_google_play_services_unsupported_title;
			public static int common_google_play_services_update_button;
			public static int common_google_play_services_update_text;
			public static int common_google_play_services_update_title;
			public static int common_open_on_phone;
			public static int common_signin_button_text;
			public static int common_signin_button_text_long;
			public static int create_calendar_message;
			public static int create_calendar_title;
			public static int decline;
			public static int library_name;
			public static int mr_media_route_button_content_description;
			public static int mr_media_route_chooser_searching;
			public static int mr_media_route_chooser_title;
			public static int mr_media_route_controller_disconnect;
			public static int mr_system_route_name;
			public static int mr_user_route_category_name;
			public static int store_picture_message;
			public static int store_picture_title;
			public static int wallet_buy_button_place_holder;

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}

		public partial class Style
		{
			public static int Base_TextAppearance_AppCompat;
			public static int Base_TextAppearance_AppCompat_Body1;
			public static int Base_TextAppearance_AppCompat_Body2;
			public static int Base_TextAppearance_AppCompat_Button;
			public static int Base_TextAppearance_AppCompat_Caption;
			public static int Base_TextAppearance_AppCompat_Display1;
			public static int Base_TextAppearance_AppCompat_Display2;
			public static int Base_TextAppearance_AppCompat_Display3;
			public static int Base_TextAppearance_AppCompat_Display4;
			public static int Base_TextAppearance_AppCompat_Headline;
			public static int Base_TextAppearance_AppCompat_Inverse;
			public static int Base_TextAppearance_AppCompat_Large;
			public static int Base_TextAppearance_AppCompat_Large_Inverse;
			public static int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Large;
			public static int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Small;
			public static int Base_TextAppearance_AppCompat_Medium;
			public static int Base_TextAppearance_AppCompat_Medium_Inverse;
			public static int Base_TextAppearance_AppCompat_Menu;
			public static int Base_TextAppearance_AppCompat_SearchResult;
			public static int Base_TextAppearance_AppCompat_SearchResult_Subtitle;
			public static int Base_TextAppearance_AppCompat_SearchResult_Title;
			public static int Base_TextAppearance_AppCompat_Small;
			public static int Base_TextAppearance_AppCompat_Small_Inverse;
			public static int Base_TextAppearance_AppCompat_Subhead;
			public static int Base_TextAppearance_AppCompat_Subhead_Inverse;
			public static int Base_TextAppearance_AppCompat_Title;
			public static int Base_TextAppearance_AppCompat_Title_Inverse;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Menu;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Title;
			public static int Base_TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse;
			public static int Base_TextAppearance_AppCompat_Widget_ActionMode_Subtitle;
			public static int Base_TextAppearance_AppCompat_Widget_ActionMode_Title;
			public static int Base_TextAppearance_AppCompat_Widget_DropDownItem;
			public static int Base_TextAppearance_AppCompat_Widget_PopupMenu_Large;
			public static int Base_TextAppearance_AppCompat_Widget_PopupMenu_Small;
			public static int Base_TextAppearance_AppCompat_Widget_Switch;
			public static int Base_TextAppearance_Widget_AppCompat_ExpandedMenu_Item;
			public static int Base_TextAppearance_Widget_AppCompat_Toolbar_Subtitle;
			public static int Base_TextAppearance_Widget_AppCompat_Toolbar_Title;
			public static int Base_Theme_AppCompat;
			public static int Base_Theme_AppCompat_CompactMenu;
			public static int Base_Theme_AppCompat_Dialog;
			public static int Base_Theme_AppCompat_Dialog_FixedSize;
			public static int Base_Theme_AppCompat_DialogWhenLarge;
			public static int Base_Theme_AppCompat_Light;
			public static int Base_Theme_AppCompat_Light_DarkActionBar;
			public static int Base_Theme_AppCompat_Light_Dialog;
			public static int Base_Theme_AppCompat_Light_Dialog_FixedSize;
			public static int Base_Theme_AppCompat_Light_DialogWhenLarge;
			public static int Base_ThemeOverlay_AppCompat;
			public static int Base_ThemeOverlay_AppCompat_ActionBar;
			public static int Base_ThemeOverlay_AppCompat_Dark;
			public static int Base_ThemeOverlay_AppCompat_Dark_ActionBar;
			public static int Base_ThemeOverlay_AppCompat_Light;
			public static int Base_V11_Theme_AppCompat;
			public static int Base_V11_Theme_AppCompat_Dialog;
			public static int Base_V11_Theme_AppCompat_Light;
			public static int Base_V11_Theme_AppCompat_Light_Dialog;
			public static int Base_V14_Theme_AppCompat;
			public static int Base_V14_Theme_AppCompat_Dialog;
			public static int Base_V14_Theme_AppCompat_Light;
			public static int Base_V14_Theme_AppCompat_Light_Dialog;
			public static int Base_V21_Theme_AppCompat;
			public static int Base_V21_Theme_AppCompat_Dialog;
			public static int Base_V21_Theme_AppCompat_Light;
			public static int Base_V21_Theme_AppCompat_Light_Dialog;
			public static int Base_V7_Theme_AppCompat;
			public static int Base_V7_Theme_AppCompat_Dialog;
			public static int Base_V7_Theme_AppCompat_Light;
			public static int Base_Widget_AppCompat_ActionBar;
			public static int Base_Widget_AppCompat_ActionBar_Solid;
			public static int Base_Widget_AppCompat_ActionBar_TabBar;
			public static int Base_Widget_AppCompat_ActionBar_TabText;
			public static int Base_Widget_AppCompat_ActionBar_TabView;
			public static int Base_Widget_AppCompat_ActionButton;
			public static int Base_Widget_AppCompat_ActionButton_CloseMode;
			public static int Base_Widget_AppCompat_ActionButton_Overflow;
			public static int Base_Widget_AppCompat_ActionMode;
			public static int Base_Widget_AppCompat_ActivityChooserView;
			public static int Base_Widget_AppCompat_AutoCompleteTextView;
			public static int Base_Widget_AppCompat_CompoundButton_Switch;
			public static int Base_Widget_AppCompat_DrawerArrowToggle;
			public static int Base_Widget_AppCompat_DropDownItem_Spinner;
			public static int Base_Widget_AppCompat_EditText;
			public static int Base_Widget_AppCompat_Light_ActionBar;
			public static int Base_Widget_AppCompat_Light_ActionBar_Solid;
			public static int Base_Widget_AppCompat_Light_ActionBar_TabBar;
			public static int Base_Widget_AppCompat_Light_ActionBar_TabText;
			public static int Base_Widget_AppCompat_Light_ActionBar_TabText_Inverse;
			public static int Base_Widget_AppCompat_Light_ActionBar_TabView;
			public static int Base_Widget_AppCompat_Light_ActivityChooserView;
			public static int Base_Widget_AppCompat_Light_AutoCompleteTextView;
			public static int Base_Widget_AppCompat_Light_PopupMenu;
			public static int Base_Widget_AppCompat_Light_PopupMenu_Overflow;
			public static int Base_Widget_AppCompat_ListPopupWindow;
			public static int Base_Widget_AppCompat_ListView_DropDown;
			public static int Base_Widget_AppCompat_ListView_Menu;
			public static int Base_Widget_AppCompat_PopupMenu;
			public static int Base_Widget_AppCompat_PopupMenu_Overflow;
			public static int Base_Widget_AppCompat_PopupWindow;
			public static int Base_Widget_AppCompat_ProgressBar;
			public static int Base_Widget_AppCompat_ProgressBar_Horizontal;
			public static int Base_Widget_AppCompat_SearchView;
			public static int Base_Widget_AppCompat_Spinner;
			public static int Base_Widget_AppCompat_Spinner_DropDown_ActionBar;
			public static int Base_Widget_AppCompat_Toolbar;
			public static int Base_Widget_AppCompat_Toolbar_Button_Navigation;
			public static int NoBorderTitleBar;
			public static int Platform_AppCompat;
			public static int Platform_AppCompat_Dialog;
			public static int Platform_AppCompat_Light;
			public static int Platform_AppCompat_Light_Dialog;
			public static int RtlOverlay_Widget_AppCompat_ActionBar_TitleItem;
			public static int RtlOverlay_Widget_AppCompat_ActionButton_CloseMode;
			public static int RtlOverlay_Widget_AppCompat_ActionButton_Overflow;
			public static int RtlOverlay_Widget_AppCompat_PopupMenuItem;
			public static int RtlOverlay_Widget_AppCompat_PopupMenuItem_InternalGroup;
			public static int RtlOverlay_Widget_AppCompat_PopupMenuItem_Text;
			public static int RtlOverlay_Widget_AppCompat_Search_DropDown;
			public static int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon1;
			public static int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon2;
			public static int RtlOverlay_Widget_AppCompat_Search_DropDown_Query;
			public static int RtlOverlay_Widget_AppCompat_Search_DropDown_Text;
			public static int RtlOverlay_Widget_AppCompat_SearchView_MagIcon;
			public static int TextAppearance_AppCompat;
			public static int TextAppearance_AppCompat_Body1;
			public static int TextAppearance_AppCompat_Body2;
			public static int TextAppearance_AppCompat_Button;
			public static int TextAppearance_AppCompat_Caption;
			public static int TextAppearance_AppCompat_Display1;
			public static int TextAppearance_AppCompat_Display2;
			public static int TextAppearance_AppCompat_Display3;
			public static int TextAppearance_AppCompat_Display4;
			public static int TextAppearance_AppCompat_Headline;
			public static int TextAppearance_AppCompat_Inverse;
			public static int TextAppearance_AppCompat_Large;
			public static int TextAppearance_AppCompat_Large_Inverse;
			public static int TextAppearance_AppCompat_Light_SearchResult_Subtitle;
			public static int TextAppearance_AppCompat_Light_SearchResult_Title;
			public static int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large;
			public static int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small;
			public static int TextAppearance_AppCompat_Medium;
			public static int TextAppearance_AppCompat_Medium_Inverse;
			public static int TextAppearance_AppCompat_Menu;
			public static int TextAppearance_AppCompat_SearchResult_Subtitle;
			public static int TextAppearance_AppCompat_SearchResult_Title;
			public static int TextAppearance_AppCompat_Small;
			public static int TextAppearance_AppCompat_Small_Inverse;
			public static int TextAppearance_AppCompat_Subhead;
			public static int TextAppearance_AppCompat_Subhead_Inverse;
			public static int TextAppearance_AppCompat_Title;
			public static int TextAppearance_AppCompat_Title_Inverse;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Menu;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Subtitle;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Title;
			public static int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse;
			public static int TextAppearance_AppCompat_Widget_ActionMode_Subtitle;
			public static int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse;
			public static int TextAppearance_AppCompat_Widget_ActionMode_Title;
			public static int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse;
			public static int TextAppearance_AppCompat_Widget_DropDownItem;
			public static int TextAppearance_AppCompat_Widget_PopupMenu_Large;
			public static int TextAppearance_AppCompat_Widget_PopupMenu_Small;
			public static int TextAppearance_AppCompat_Widget_Switch;
			public static int TextAppearance_Widget_AppCompat_ExpandedMenu_Item;
			public static int TextAppearance_Widget_AppCompat_Toolbar_Subtitle;
			public static int TextAppearance_Widget_AppCompat_Toolbar_Title;
			public static int Theme_AppCompat;
			public static int Theme_AppCompat_CompactMenu;
			public static int Theme_AppCompat_Dialog;
			public static int Theme_AppCompat_DialogWhenLarge;
			public static int Theme_AppCompat_Light;
			public static int Theme_AppCompat_Light_DarkActionBar;
			public static int Theme_AppCompat_Light_Dialog;
			public static int Theme_AppCompat_Light_DialogWhenLarge;
			public static int Theme_AppCompat_Light_NoActionBar;
			public static int Theme_AppCompat_NoActionBar;
			public static int Theme_IAPTheme;
			public static int Theme_MediaRouter;
			public static int Theme_MediaRouter_Light;
			public static int ThemeOverlay_AppCompat;
			public static int ThemeOverlay_AppCompat_ActionBar;
			public static int ThemeOverlay_AppCompat_Dark;
			public static int ThemeOverlay_AppCompat_Dark_ActionBar;
			public static int ThemeOverlay_AppCompat_Light;
			public static int WalletFragmentDefaultButtonTextAppearance;
			public static int WalletFragmentDefaultDetailsHeaderTextAppearance;
			public static int WalletFragmentDefaultDetailsTextAppearance;
			public static int WalletFragmentDefaultStyle;
			public static int Widget_AppCompat_ActionBar;
			public static int Widget_AppCompat_ActionBar_Solid;
			public static int Widget_AppCompat_ActionBar_TabBar;
			public static int Widget_AppCompat_ActionBar_TabText;
			public static int Widget_AppCompat_ActionBar_TabView;
			public static int Widget_AppCompat_ActionButton;
			public static int Widget_AppCompat_ActionButton_CloseMode;
			public static int Widget_AppCompat_ActionButton_Overflow;
			public static int Widget_AppCompat_ActionMode;
			public static int Widget_AppCompat_ActivityChooserView;
			public static int Widget_AppCompat_AutoCompleteTextView;
			public static int Widget_AppCompat_CompoundButton_Switch;
			public static int Widget_AppCompat_DrawerArrowToggle;
			public static int Widget_AppCompat_DropDownItem_Spinner;
			public static int Widget_AppCompat_EditText;
			public static int Widget_AppCompat_Light_ActionBar;
			public static int Widget_AppCompat_Light_ActionBar_Solid;
			public static int Widget_AppCompat_Light_ActionBar_Solid_Inverse;
			public static int Widget_AppCompat_Light_ActionBar_TabBar;
			public static int Widget_AppCompat_Light_ActionBar_TabBar_Inverse;
			public static int Widget_AppCompat_Light_ActionBar_TabText;
			public static int Widget_AppCompat_Light_ActionBar_TabText_Inverse;
			public static int Widget_AppCompat_Light_ActionBar_TabView;
			public static int Widget_AppCompat_Light_ActionBar_TabView_Inverse;
			public static int Widget_AppCompat_Light_ActionButton;
			public static int Widget_AppCompat_Light_ActionButton_CloseMode;
			public static int Widget_AppCompat_Light_ActionButton_Overflow;
			public static int Widget_AppCompat_Light_ActionMode_Inverse;
			public static int Widget_AppCompat_Light_ActivityChooserView;
			public static int Widget_AppCompat_Light_AutoCompleteTextView;
			public static int Widget_AppCompat_Light_DropDownItem_Spinner;
			public static int Widget_AppCompat_Light_ListPopupWindow;
			public static int Widget_AppCompat_Light_ListView_DropDown;
			public static int Widget_AppCompat_Light_PopupMenu;
			public static int Widget_AppCompat_Light_PopupMenu_Overflow;
			public static int Widget_AppCompat_Light_SearchView;
			public static int Widget_AppCompat_Light_Spinner_DropDown_ActionBar;
			public static int Widget_AppCompat_ListPopupWindow;
			public static int Widget_AppCompat_ListView_DropDown;
			public static int Widget_AppCompat_ListView_Menu;
			public static int Widget_AppCompat_PopupMenu;
			public static int Widget_AppCompat_PopupMenu_Overflow;
			public static int Widget_AppCompat_PopupWindow;
			public static int Widget_AppCompat_ProgressBar;
			public static int Widget_AppCompat_ProgressBar_Horizontal;
			public static int Widget_AppCompat_SearchView;
			public static int Widget_AppCompat_Spinner;
			public static int Widget_AppCompat_Spinner_DropDown;
			public static int Widget_AppCompat_Spinner_DropDown_ActionBar;
			public static int Widget_AppCompat_Toolbar;
			public static int Widget_AppCompat_Toolbar_Button_Navigation;
			public static int Widget_MediaRouter_Light_MediaRouteButton;
			public static int Widget_MediaRouter_MediaRouteButton;

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}

		public partial class Styleable
		{
			public static int[] ActionBar;
			public static int ActionBar_background;
			public static int ActionBar_backgroundSplit;
			public static int ActionBar_backgroundStacked;
			public static int ActionBar_contentInsetEnd;
			public static int ActionBar_contentInsetLeft;
			public static int ActionBar_contentInsetRight;
			public static int ActionBar_contentInsetStart;
			public static int ActionBar_customNavigationLayout;
			public static int ActionBar_displayOptions;
			public static int ActionBar_divider;
			public static int ActionBar_elevation;
			public static int ActionBar_height;
			public static int ActionBar_hideOnContentScroll;
			public static int ActionBar_homeAsUpIndicator;
			public static int ActionBar_homeLayout;
			public static int ActionBar_icon;
			public static int ActionBar_indeterminateProgressStyle;
			public static int ActionBar_itemPadding;
			public static int ActionBar_logo;
			public static int ActionBar_navigationMode;
			public static int ActionBar_popupTheme;
			public static int ActionBar_progressBarPadding;
			public static int ActionBar_progressBarStyle;
			public static int ActionBar_subtitle;
			public static int ActionBar_subtitleTextStyle;
			public static int ActionBar_title;
			public static int ActionBar_titleTextStyle;
			public static int[] ActionBarLayout;
			public static int ActionBarLayout_android_layout_gravity;
			public static int[] ActionMenuItemView;
			public static int ActionMenuItemView_android_minWidth;
			public static int[] ActionMenuView;
			public static int[] ActionMode;
			public static int ActionMode_background;
			public static int ActionMode_backgroundSplit;
			public static int ActionMode_closeItemLayout;
			public static int ActionMode_height;
			public static int ActionMode_subtitleTextStyle;
			public static int ActionMode_titleTextStyle;
			public static int[] ActivityChooserView;
			public static int ActivityChooserView_expandActivityOverflowButtonDrawable;
			public static int ActivityChooserView_initialActivityCount;
			public static int[] AdsAttrs;
			public static int AdsAttrs_adSize;
			public static int AdsAttrs_adSizes;
			public static int AdsAttrs_adUnitId;
			public static int[] CompatTextView;
			public static int CompatTextView_textAllCaps;
			public static int[] DrawerArrowToggle;
			public static int DrawerArrowToggle_barSize;
			public static int DrawerArrowToggle_color;
			public static int DrawerArrowToggle_drawableSize;
			public static int DrawerArrowToggle_gapBetweenBars;
			public static int DrawerArrowToggle_middleBarArrowSize;
			public static int DrawerArrowToggle_spinBars;
			public static int DrawerArrowToggle_thickness;
			public static int DrawerArrowToggle_topBottomBarArrowSize;
			public static int[] LinearLayoutCompat;
			public static int LinearLayoutCompat_android_baselineAligned;
			public static int LinearLayoutCompat_android_baselineAlignedChildIndex;
			public static int LinearLayoutCompat_android_gravity;
			public static int LinearLayoutCompat_android_orientation;
			public static int LinearLayoutCompat_android_weightSum;
			public static int LinearLayoutCompat_divider;
			public static int LinearLayoutCompat_dividerPadding;
			public static int LinearLayoutCompat_measureWithLargestChild;
			public static int LinearLayoutCompat_showDividers;
			public static int[] LinearLayoutCompat_Layout;
			public static int LinearLayoutCompat_Layout_android_layout_gravity;
			public static int LinearLayoutCompat_Layout_android_layout_height;
			public static int LinearLayoutCompat_Layout_android_layout_weight;
			public static int LinearLayoutCompat_Layout_android_layout_width;
			public static int[] ListPopupWindow;
			public static int ListPopupWindow_android_dropDownHorizontalOffset;
			public static int ListPopupWindow_android_dropDownVerticalOffset;
			public static int[] LoadingImageView;
			public static int LoadingImageView_circleCrop;
			public static int LoadingImageView_imageAspectRatio;
			public static int LoadingImageView_imageAspectRatioAdjust;
			public static int[] MapAttrs;
			public static int MapAttrs_cameraBearing;
			public static int MapAttrs_cameraTargetLat;
			public static int MapAttrs_cameraTargetLng;
			public static int MapAttrs_cameraTilt;
			public static int MapAttrs_cameraZoom;
			public static int MapAttrs_liteMode;
			public static int MapAttrs_mapType;
			public static int MapAttrs_uiCompass;
			public static int MapAttrs_uiMapToolbar;
			public static int MapAttrs_uiRotateGestures;
			public static int MapAttrs_uiScrollGestures;
			public static int MapAttrs_uiTiltGestures;
			public static int MapAttrs_uiZoomControls;
			public static int MapAttrs_uiZoomGestures;
			public static int MapAttrs_useViewLifecycle;
			public static int MapAttrs_zOrderOnTop;
			public static int[] MediaRouteButton;
			public static int MediaRouteButton_android_minHeight;
			public static int MediaRouteButton_android_minWidth;
			public static int MediaRouteButton_externalRouteEnabledDrawable;
			public static int[] MenuGroup;
			public static int MenuGroup_android_checkableBehavior;
			public static int MenuGroup_android_enabled;
			public static int MenuGroup_android_id;
			public static int MenuGroup_android_menuCategory;
			public static int MenuGroup_android_orderInCategory;
			public static int MenuGroup_android_visible;
			public static int[] MenuItem;
			public static int MenuItem_actionLayout;
			public static int MenuItem_actionProviderClass;
			public static int MenuItem_actionViewClass;
			public static int MenuItem_android_alphabeticShortcut;
			public static int MenuItem_android_checkable;
			public static int MenuItem_android_checked;
			public static int MenuItem_android_enabled;
			public static int MenuItem_android_icon;
			public static int MenuItem_android_id;
			public static int MenuItem_android_menuCategory;
			public static int MenuItem_android_numericShortcut;
			public static int MenuItem_android_onClick;
			public static int MenuItem_android_orderInCategory;
			public static int MenuItem_android_title;
			public static int MenuItem_android_titleCondensed;
			public static int MenuItem_android_visible;
			public static int MenuItem_showAsAction;
			public static int[] MenuView;
			public static int MenuView_android_headerBackground;
			public static int MenuView_android_horizontalDivider;
			public static int MenuView_android_itemBackground;
			public static int MenuView_android_itemIconDisabledAlpha;
			public static int MenuView_android_itemTextAppearance;
			public static int MenuView_android_verticalDivider;
			public static int MenuView_android_windowAnimationStyle;
			public static int MenuView_preserveIconSpacing;
			public static int[] PopupWindow;
			public static int PopupWindow_android_popupBackground;
			public static int PopupWindow_overlapAnchor;
			public static int[] PopupWindowBackgroundState;
			public static int PopupWindowBackgroundState_state_above_anchor;
			public static int[] SearchView;
			public static int SearchView_android_focusable;
			public static int SearchView_android_imeOptions;
			public static int SearchView_android_inputType;
			public static int SearchView_android_maxWidth;
			public static int SearchView_closeIcon;
			public static int SearchView_commitIcon;
			public static int SearchView_goIcon;
			public static int SearchView_iconifiedByDefault;
			public static int SearchView_layout;
			public static int SearchView_queryBackground;
			public static int SearchView_queryHint;
			public static int SearchView_searchIcon;
			public static int SearchView_submitBackground;
			public static int SearchView_suggestionRowLayout;
			public static int SearchView_voiceIcon;
			public static int[] Spinner;
			public static int Spinner_android_background;
			public static int Spinner_android_dropDownHorizontalOffset;
			public static int Spinner_android_dropDownSelector;
			public static int Spinner_android_dropDownVerticalOffset;
			public static int Spinner_android_dropDownWidth;
			public static int Spinner_android_gravity;
			public static int Spinner_android_popupBackground;
			public static int Spinner_disableChildrenWhenDisabled;
			public static int Spinner_popupPromptView;
			public static int Spinner_prompt;
			public static int Spinner_spinnerMode;
			public static int[] SwitchCompat;
			public static int SwitchCompat_android_textOff;
			public static int SwitchCompat_android_textOn;
			public static int SwitchCompat_android_thumb;
			public static int SwitchCompat_showText;
			public static int SwitchCompat_splitTrack;
			public static int SwitchCompat_switchMinWidth;
			public static int SwitchCompat_switchPadding;
			public static int SwitchCompat_switchTextAppearance;
			public static int SwitchCompat_thumbTextPadding;
			public static int SwitchCompat_track;
			public static int[] Theme;
			public static int Theme_actionBarDivider;
			public static int Theme_actionBarItemBackground;
			public static int Theme_actionBarPopupTheme;
			public static int Theme_actionBarSize;
			public static int Theme_actionBarSplitStyle;
			public static int Theme_actionBarStyle;
			public static int Theme_actionBarTabBarStyle;
			public static int Theme_actionBarTabStyle;
			public static int Theme_actionBarTabTextStyle;
			public static int Theme_actionBarTheme;
			public static int Theme_actionBarWidgetTheme;
			public static int Theme_actionButtonStyle;
			public static int Theme_actionDropDownStyle;
			public static int Theme_actionMenuTextAppearance;
			public static int Theme_actionMenuTextColor;
			public static int Theme_actionModeBackground;
			public static int Theme_actionModeCloseButtonStyle;
			public static int Theme_actionModeCloseDrawable;
			public static int Theme_actionModeCopyDrawable;
			public static int Theme_actionModeCutDrawable;
			public static int Theme_actionModeFindDrawable;
			public static int Theme_actionModePasteDrawable;
			public static int Theme_actionModePopupWindowStyle;
			public static int Theme_actionModeSelectAllDrawable;
			public static int Theme_actionModeShareDrawable;
			public static int Theme_actionModeSplitBackground;
			public static int Theme_actionModeStyle;
			public static int Theme_actionModeWebSearchDrawable;
			public static int Theme_actionOverflowButtonStyle;
			public static int Theme_actionOverflowMenuStyle;
			public static int Theme_activityChooserViewStyle;
			public static int Theme_android_windowIsFloating;
			public static int Theme_buttonBarButtonStyle;
			public static int Theme_buttonBarStyle;
			public static int Theme_colorAccent;
			public static int Theme_colorButtonNormal;
			public static int Theme_colorControlActivated;
			public static int Theme_colorControlHighlight;
			public static int Theme_colorControlNormal;
			public static int Theme_colorPrimary;
			public static int Theme_colorPrimaryDark;
			public static int Theme_colorSwitchThumbNormal;
			public static int Theme_dividerHorizontal;
			public static int Theme_dividerVertical;
			public static int Theme_dropDownListViewStyle;
			public static int Theme_dropdownListPreferredItemHeight;
			public static int Theme_editTextBackground;
			public static int Theme_editTextColor;
			public static int Theme_homeAsUpIndicator;
			public static int Theme_listChoiceBackgroundIndicator;
			public static int Theme_listPopupWindowStyle;
			public static int Theme_listPreferredItemHeight;
			public static int Theme_listPreferredItemHeightLarge;
			public static int Theme_listPreferredItemHeightSmall;
			public static int Theme_listPreferredItemPaddingLeft;
			public static int Theme_listPreferredItemPaddingRight;
			public static int Theme_panelBackground;
			public static int Theme_panelMenuListTheme;
			public static int Theme_panelMenuListWidth;
			public static int Theme_popupMenuStyle;
			public static int Theme_popupWindowStyle;
			public static int Theme_searchViewStyle;
			public static int Theme_selectableItemBackground;
			public static int Theme_selectableItemBackgroundBorderless;
			public static int Theme_spinnerDropDownItemStyle;
			public static int Theme_spinnerStyle;
			public static int Theme_switchStyle;
			public static int Theme_textAppearanceLargePopupMenu;
			public static int Theme_textAppearanceListItem;
			public static int Theme_textAppearanceListItemSmall;
			public static int Theme_textAppearanceSearchResultSubtitle;
			public static int Theme_textAppearanceSearchResultTitle;
			public static int Theme_textAppearanceSmallPopupMenu;
			public static int Theme_textColorSearchUrl;
			public static int Theme_toolbarNavigationButtonStyle;
			public static int Theme_toolbarStyle;
			public static int Theme_windowActionBar;
			public static int Theme_windowActionBarOverlay;
			public static int Theme_windowActionModeOverlay;
			public static int Theme_windowFixedHeightMajor;
			public static int Theme_windowFixedHeightMinor;
			public static int Theme_windowFixedWidthMajor;
			public static int Theme_windowFixedWidthMinor;
			public static int[] Toolbar;
			public static int Toolbar_android_gravity;
			public static int Toolbar_android_minHeight;
			public static int Toolbar_collapseContentDescription;
			public static int Toolbar_collapseIcon;
			public static int Toolbar_contentInsetEnd;
			public static int Toolbar_contentInsetLeft;
			public static int Toolbar_contentInsetRight;
			public static int Toolbar_contentInsetStart;
			public static int Toolbar_maxButtonHeight;
			public static int Toolbar_navigationContentDescription;
			public static int Toolbar_navigationIcon;
			public static int Toolbar_popupTheme;
			public static int Toolbar_subtitle;
			public static int Toolbar_subtitleTextAppearance;
			public static int Toolbar_theme;
			public static int Toolbar_title;
			public static int Toolbar_titleMarginBottom;
			public static int Toolbar_titleMarginEnd;
			public static int Toolbar_titleMarginStart;
			public static int Toolbar_titleMarginTop;
			public static int Toolbar_titleMargins;
			public static int Toolbar_titleTextAppearance;
			public static int[] View;
			public static int View_android_focusable;
			public static int View_paddingEnd;
			public static int View_paddingStart;
			public static int[] ViewStubCompat;
			public static int ViewStubCompat_android_id;
			public static int ViewStubCompat_android_inflatedId;
			public static int ViewStubCompat_android_layout;
			public static int[] WalletFragmentOptions;
			public static int WalletFragmentOptions_appTheme;
			public static int WalletFragmentOptions_environment;
			public static int WalletFragmentOptions_fragmentMode;
			public static int WalletFragmentOptions_fragmentStyle;
			public static int[] WalletFragmentStyle;
			public static int WalletFragmentStyle_buyButtonAppearance;
			public static int WalletFragmentStyle_buyButtonHeight;
			public static int WalletFragmentStyle_buyButtonText;
			public static int WalletFragmentStyle_buyButtonWidth;
			public static int WalletFragmentStyle_maskedWalletDetailsBackground;
			public static int WalletFragmentStyle_maskedWalletDetailsButtonBackground;
			public static int WalletFragmentStyle_maskedWalletDetailsButtonTextAppearance;
			public static int WalletFragmentStyle_maskedWalletDetailsHeaderTextAppearance;
			public static int WalletFragmentStyle_maskedWalletDetailsLogoImageType;
			public static int WalletFragmentStyle_maskedWalletDetailsLogoTextColor;
			public static int WalletFragmentStyle_maskedWalletDetailsTextAppearance;

			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Styleable()
			{
			}
		}
	}
}
