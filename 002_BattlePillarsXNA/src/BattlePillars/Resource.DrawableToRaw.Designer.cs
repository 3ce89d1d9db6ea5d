#pragma warning disable 1591

namespace BattlePillars {
	public partial class Resource {
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int abc_ab_share_pack_holo_dark = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int abc_ab_share_pack_holo_light = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int abc_btn_check_material = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int abc_btn_check_to_on_mtrl_000 = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int abc_btn_check_to_on_mtrl_015 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int abc_btn_radio_material = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_cab_background_internal_bg = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_cab_background_top_material = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_cab_background_top_mtrl_alpha = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_edit_text_material = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_ic_ab_back_mtrl_am_alpha = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_ic_clear_mtrl_alpha = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_ic_go_search_api_mtrl_alpha = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_ic_menu_moreoverflow_mtrl_alpha = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_ic_menu_share_mtrl_alpha = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_ic_search_api_mtrl_alpha = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_voice_search_api_mtrl_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_item_background_holo_dark = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_item_background_holo_light = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_list_divider_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_list_focused_holo = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_list_longpressed_holo = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_list_pressed_holo_dark = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_list_pressed_holo_light = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_list_selector_background_transition_holo_dark = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_list_selector_background_transition_holo_light = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_list_selector_disabled_holo_dark = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_list_selector_disabled_holo_light = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_list_selector_holo_dark = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_list_selector_holo_light = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_popup_background_mtrl_mult = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_spinner_mtrl_am_alpha = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_switch_thumb_material = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_switch_track_mtrl_alpha = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_tab_indicator_material = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_tab_indicator_mtrl_alpha = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_textfield_activated_mtrl_alpha = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_textfield_default_mtrl_alpha = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_textfield_search_default_mtrl_alpha = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_textfield_search_material = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int com_facebook_button_blue = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int com_facebook_button_blue_focused = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int com_facebook_button_blue_normal = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int com_facebook_button_blue_pressed = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int com_facebook_button_check = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int com_facebook_button_check_off = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int com_facebook_button_check_on = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int com_facebook_button_grey_focused = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int com_facebook_button_grey_normal = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int com_facebook_button_grey_pressed = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int com_facebook_button_like = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int com_facebook_button_like_background = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int com_facebook_button_like_background_selected = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int com_facebook_button_like_icon = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int com_facebook_button_like_icon_selected = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int com_facebook_button_like_pressed = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int com_facebook_button_like_selected = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int com_facebook_close = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int com_facebook_inverse_icon = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int com_facebook_list_divider = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int com_facebook_list_section_header_background = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int com_facebook_loginbutton_silver = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int com_facebook_logo = 2130837577;
			
			// aapt resource value: 0x7f020099
			public const int com_facebook_picker_default_separator_color = 2130837657;
			
			// aapt resource value: 0x7f02004a
			public const int com_facebook_picker_item_background = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int com_facebook_picker_list_focused = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int com_facebook_picker_list_longpressed = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int com_facebook_picker_list_pressed = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int com_facebook_picker_list_selector = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int com_facebook_picker_list_selector_background_transition = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int com_facebook_picker_list_selector_disabled = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int com_facebook_picker_magnifier = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int com_facebook_picker_top_button = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int com_facebook_place_default_icon = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int com_facebook_profile_default_icon = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int com_facebook_profile_picture_blank_portrait = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int com_facebook_profile_picture_blank_square = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int com_facebook_tooltip_black_background = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int com_facebook_tooltip_black_bottomnub = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int com_facebook_tooltip_black_topnub = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int com_facebook_tooltip_black_xout = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int com_facebook_tooltip_blue_background = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int com_facebook_tooltip_blue_bottomnub = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int com_facebook_tooltip_blue_topnub = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int com_facebook_tooltip_blue_xout = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int com_facebook_top_background = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int com_facebook_top_button = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int com_facebook_usersettingsfragment_background_gradient = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int common_full_open_on_phone = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int common_ic_googleplayservices = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int common_signin_btn_icon_dark = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int common_signin_btn_icon_disabled_dark = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int common_signin_btn_icon_disabled_focus_light = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int common_signin_btn_icon_disabled_light = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int common_signin_btn_icon_focus_dark = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int common_signin_btn_icon_focus_light = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int common_signin_btn_icon_light = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int common_signin_btn_icon_normal_dark = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int common_signin_btn_icon_normal_light = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int common_signin_btn_icon_pressed_dark = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int common_signin_btn_icon_pressed_light = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int common_signin_btn_text_dark = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int common_signin_btn_text_disabled_dark = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int common_signin_btn_text_disabled_focus_dark = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int common_signin_btn_text_disabled_focus_light = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int common_signin_btn_text_disabled_light = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int common_signin_btn_text_focus_dark = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int common_signin_btn_text_focus_light = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int common_signin_btn_text_light = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int common_signin_btn_text_normal_dark = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int common_signin_btn_text_normal_light = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int common_signin_btn_text_pressed_dark = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int common_signin_btn_text_pressed_light = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int ic_plusone_medium_off_client = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int ic_plusone_small_off_client = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int ic_plusone_standard_off_client = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int ic_plusone_tall_off_client = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int Icon = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int mr_ic_audio_vol = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int mr_ic_media_route_connecting_holo_dark = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int mr_ic_media_route_connecting_holo_light = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int mr_ic_media_route_disabled_holo_dark = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int mr_ic_media_route_disabled_holo_light = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int mr_ic_media_route_holo_dark = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int mr_ic_media_route_holo_light = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int mr_ic_media_route_off_holo_dark = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int mr_ic_media_route_off_holo_light = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int mr_ic_media_route_on_0_holo_dark = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int mr_ic_media_route_on_0_holo_light = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int mr_ic_media_route_on_1_holo_dark = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int mr_ic_media_route_on_1_holo_light = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int mr_ic_media_route_on_2_holo_dark = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int mr_ic_media_route_on_2_holo_light = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int mr_ic_media_route_on_holo_dark = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int mr_ic_media_route_on_holo_light = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int powered_by_google_dark = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int powered_by_google_light = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int splash = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int splash_background = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int tiled_bluegradient = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int victory = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int victory_button = 2130837656;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0079
			public const int acceptButton = 2131427449;
			
			// aapt resource value: 0x7f0a0050
			public const int action_bar = 2131427408;
			
			// aapt resource value: 0x7f0a0000
			public const int action_bar_activity_content = 2131427328;
			
			// aapt resource value: 0x7f0a004f
			public const int action_bar_container = 2131427407;
			
			// aapt resource value: 0x7f0a004b
			public const int action_bar_root = 2131427403;
			
			// aapt resource value: 0x7f0a0001
			public const int action_bar_spinner = 2131427329;
			
			// aapt resource value: 0x7f0a003e
			public const int action_bar_subtitle = 2131427390;
			
			// aapt resource value: 0x7f0a003d
			public const int action_bar_title = 2131427389;
			
			// aapt resource value: 0x7f0a0051
			public const int action_context_bar = 2131427409;
			
			// aapt resource value: 0x7f0a0002
			public const int action_menu_divider = 2131427330;
			
			// aapt resource value: 0x7f0a0003
			public const int action_menu_presenter = 2131427331;
			
			// aapt resource value: 0x7f0a004d
			public const int action_mode_bar = 2131427405;
			
			// aapt resource value: 0x7f0a004c
			public const int action_mode_bar_stub = 2131427404;
			
			// aapt resource value: 0x7f0a003f
			public const int action_mode_close_button = 2131427391;
			
			// aapt resource value: 0x7f0a0040
			public const int activity_chooser_view_content = 2131427392;
			
			// aapt resource value: 0x7f0a001e
			public const int adjust_height = 2131427358;
			
			// aapt resource value: 0x7f0a001f
			public const int adjust_width = 2131427359;
			
			// aapt resource value: 0x7f0a0016
			public const int always = 2131427350;
			
			// aapt resource value: 0x7f0a0013
			public const int beginning = 2131427347;
			
			// aapt resource value: 0x7f0a002b
			public const int book_now = 2131427371;
			
			// aapt resource value: 0x7f0a0037
			public const int bottom = 2131427383;
			
			// aapt resource value: 0x7f0a0034
			public const int box_count = 2131427380;
			
			// aapt resource value: 0x7f0a0035
			public const int button = 2131427381;
			
			// aapt resource value: 0x7f0a0028
			public const int buyButton = 2131427368;
			
			// aapt resource value: 0x7f0a002c
			public const int buy_now = 2131427372;
			
			// aapt resource value: 0x7f0a002d
			public const int buy_with_google = 2131427373;
			
			// aapt resource value: 0x7f0a003a
			public const int center = 2131427386;
			
			// aapt resource value: 0x7f0a0048
			public const int checkbox = 2131427400;
			
			// aapt resource value: 0x7f0a002f
			public const int classic = 2131427375;
			
			// aapt resource value: 0x7f0a0017
			public const int collapseActionView = 2131427351;
			
			// aapt resource value: 0x7f0a0070
			public const int com_facebook_body_frame = 2131427440;
			
			// aapt resource value: 0x7f0a0072
			public const int com_facebook_button_xout = 2131427442;
			
			// aapt resource value: 0x7f0a0060
			public const int com_facebook_login_activity_progress_bar = 2131427424;
			
			// aapt resource value: 0x7f0a005f
			public const int com_facebook_picker_activity_circle = 2131427423;
			
			// aapt resource value: 0x7f0a0062
			public const int com_facebook_picker_checkbox = 2131427426;
			
			// aapt resource value: 0x7f0a0066
			public const int com_facebook_picker_checkbox_stub = 2131427430;
			
			// aapt resource value: 0x7f0a006a
			public const int com_facebook_picker_divider = 2131427434;
			
			// aapt resource value: 0x7f0a0069
			public const int com_facebook_picker_done_button = 2131427433;
			
			// aapt resource value: 0x7f0a0063
			public const int com_facebook_picker_image = 2131427427;
			
			// aapt resource value: 0x7f0a0067
			public const int com_facebook_picker_list_section_header = 2131427431;
			
			// aapt resource value: 0x7f0a005e
			public const int com_facebook_picker_list_view = 2131427422;
			
			// aapt resource value: 0x7f0a0064
			public const int com_facebook_picker_profile_pic_stub = 2131427428;
			
			// aapt resource value: 0x7f0a0061
			public const int com_facebook_picker_row_activity_circle = 2131427425;
			
			// aapt resource value: 0x7f0a006f
			public const int com_facebook_picker_search_text = 2131427439;
			
			// aapt resource value: 0x7f0a0065
			public const int com_facebook_picker_title = 2131427429;
			
			// aapt resource value: 0x7f0a006c
			public const int com_facebook_picker_title_bar = 2131427436;
			
			// aapt resource value: 0x7f0a006b
			public const int com_facebook_picker_title_bar_stub = 2131427435;
			
			// aapt resource value: 0x7f0a0068
			public const int com_facebook_picker_top_bar = 2131427432;
			
			// aapt resource value: 0x7f0a006e
			public const int com_facebook_search_bar_view = 2131427438;
			
			// aapt resource value: 0x7f0a0074
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131427444;
			
			// aapt resource value: 0x7f0a0073
			public const int com_facebook_tooltip_bubble_view_text_body = 2131427443;
			
			// aapt resource value: 0x7f0a0071
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131427441;
			
			// aapt resource value: 0x7f0a0077
			public const int com_facebook_usersettingsfragment_login_button = 2131427447;
			
			// aapt resource value: 0x7f0a0075
			public const int com_facebook_usersettingsfragment_logo_image = 2131427445;
			
			// aapt resource value: 0x7f0a0076
			public const int com_facebook_usersettingsfragment_profile_name = 2131427446;
			
			// aapt resource value: 0x7f0a007a
			public const int declineButton = 2131427450;
			
			// aapt resource value: 0x7f0a004e
			public const int decor_content_parent = 2131427406;
			
			// aapt resource value: 0x7f0a0043
			public const int default_activity_button = 2131427395;
			
			// aapt resource value: 0x7f0a001b
			public const int dialog = 2131427355;
			
			// aapt resource value: 0x7f0a000c
			public const int disableHome = 2131427340;
			
			// aapt resource value: 0x7f0a002e
			public const int donate_with_google = 2131427374;
			
			// aapt resource value: 0x7f0a001c
			public const int dropdown = 2131427356;
			
			// aapt resource value: 0x7f0a0052
			public const int edit_query = 2131427410;
			
			// aapt resource value: 0x7f0a0014
			public const int end = 2131427348;
			
			// aapt resource value: 0x7f0a0041
			public const int expand_activities_button = 2131427393;
			
			// aapt resource value: 0x7f0a0047
			public const int expanded_menu = 2131427399;
			
			// aapt resource value: 0x7f0a0030
			public const int grayscale = 2131427376;
			
			// aapt resource value: 0x7f0a0023
			public const int holo_dark = 2131427363;
			
			// aapt resource value: 0x7f0a0024
			public const int holo_light = 2131427364;
			
			// aapt resource value: 0x7f0a0004
			public const int home = 2131427332;
			
			// aapt resource value: 0x7f0a000d
			public const int homeAsUp = 2131427341;
			
			// aapt resource value: 0x7f0a0020
			public const int hybrid = 2131427360;
			
			// aapt resource value: 0x7f0a0045
			public const int icon = 2131427397;
			
			// aapt resource value: 0x7f0a0018
			public const int ifRoom = 2131427352;
			
			// aapt resource value: 0x7f0a0042
			public const int image = 2131427394;
			
			// aapt resource value: 0x7f0a0038
			public const int inline = 2131427384;
			
			// aapt resource value: 0x7f0a0078
			public const int invitesTitle = 2131427448;
			
			// aapt resource value: 0x7f0a0032
			public const int large = 2131427378;
			
			// aapt resource value: 0x7f0a003b
			public const int left = 2131427387;
			
			// aapt resource value: 0x7f0a0009
			public const int listMode = 2131427337;
			
			// aapt resource value: 0x7f0a0044
			public const int list_item = 2131427396;
			
			// aapt resource value: 0x7f0a002a
			public const int match_parent = 2131427370;
			
			// aapt resource value: 0x7f0a007e
			public const int media_route_control_frame = 2131427454;
			
			// aapt resource value: 0x7f0a007f
			public const int media_route_disconnect_button = 2131427455;
			
			// aapt resource value: 0x7f0a007b
			public const int media_route_list = 2131427451;
			
			// aapt resource value: 0x7f0a007c
			public const int media_route_volume_layout = 2131427452;
			
			// aapt resource value: 0x7f0a007d
			public const int media_route_volume_slider = 2131427453;
			
			// aapt resource value: 0x7f0a0015
			public const int middle = 2131427349;
			
			// aapt resource value: 0x7f0a0031
			public const int monochrome = 2131427377;
			
			// aapt resource value: 0x7f0a0019
			public const int never = 2131427353;
			
			// aapt resource value: 0x7f0a000e
			public const int none = 2131427342;
			
			// aapt resource value: 0x7f0a000a
			public const int normal = 2131427338;
			
			// aapt resource value: 0x7f0a006d
			public const int picker_subtitle = 2131427437;
			
			// aapt resource value: 0x7f0a0025
			public const int production = 2131427365;
			
			// aapt resource value: 0x7f0a0005
			public const int progress_circular = 2131427333;
			
			// aapt resource value: 0x7f0a0006
			public const int progress_horizontal = 2131427334;
			
			// aapt resource value: 0x7f0a004a
			public const int radio = 2131427402;
			
			// aapt resource value: 0x7f0a003c
			public const int right = 2131427388;
			
			// aapt resource value: 0x7f0a0026
			public const int sandbox = 2131427366;
			
			// aapt resource value: 0x7f0a0021
			public const int satellite = 2131427361;
			
			// aapt resource value: 0x7f0a0054
			public const int search_badge = 2131427412;
			
			// aapt resource value: 0x7f0a0053
			public const int search_bar = 2131427411;
			
			// aapt resource value: 0x7f0a0055
			public const int search_button = 2131427413;
			
			// aapt resource value: 0x7f0a005a
			public const int search_close_btn = 2131427418;
			
			// aapt resource value: 0x7f0a0056
			public const int search_edit_frame = 2131427414;
			
			// aapt resource value: 0x7f0a005c
			public const int search_go_btn = 2131427420;
			
			// aapt resource value: 0x7f0a0057
			public const int search_mag_icon = 2131427415;
			
			// aapt resource value: 0x7f0a0058
			public const int search_plate = 2131427416;
			
			// aapt resource value: 0x7f0a0059
			public const int search_src_text = 2131427417;
			
			// aapt resource value: 0x7f0a005d
			public const int search_voice_btn = 2131427421;
			
			// aapt resource value: 0x7f0a0029
			public const int selectionDetails = 2131427369;
			
			// aapt resource value: 0x7f0a0049
			public const int shortcut = 2131427401;
			
			// aapt resource value: 0x7f0a000f
			public const int showCustom = 2131427343;
			
			// aapt resource value: 0x7f0a0010
			public const int showHome = 2131427344;
			
			// aapt resource value: 0x7f0a0011
			public const int showTitle = 2131427345;
			
			// aapt resource value: 0x7f0a0033
			public const int small = 2131427379;
			
			// aapt resource value: 0x7f0a0007
			public const int split_action_bar = 2131427335;
			
			// aapt resource value: 0x7f0a0036
			public const int standard = 2131427382;
			
			// aapt resource value: 0x7f0a0027
			public const int strict_sandbox = 2131427367;
			
			// aapt resource value: 0x7f0a005b
			public const int submit_area = 2131427419;
			
			// aapt resource value: 0x7f0a000b
			public const int tabMode = 2131427339;
			
			// aapt resource value: 0x7f0a0022
			public const int terrain = 2131427362;
			
			// aapt resource value: 0x7f0a0046
			public const int title = 2131427398;
			
			// aapt resource value: 0x7f0a0039
			public const int top = 2131427385;
			
			// aapt resource value: 0x7f0a0008
			public const int up = 2131427336;
			
			// aapt resource value: 0x7f0a0012
			public const int useLogo = 2131427346;
			
			// aapt resource value: 0x7f0a001a
			public const int withText = 2131427354;
			
			// aapt resource value: 0x7f0a001d
			public const int wrap_content = 2131427357;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_max_action_buttons = 2131492864;
			
			// aapt resource value: 0x7f0b0001
			public const int google_play_services_version = 2131492865;
			
			static Integer() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_include = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_activity_chooser_view_list_item = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_expanded_menu_layout = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_list_menu_item_checkbox = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_list_menu_item_icon = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_layout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_radio = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_popup_menu_item_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_screen_content_include = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_screen_simple = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_screen_simple_overlay_action_mode = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_toolbar = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_search_dropdown_item_icons_2line = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_search_view = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_simple_dropdown_hint = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int com_facebook_friendpickerfragment = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int com_facebook_login_activity_layout = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int com_facebook_picker_activity_circle_row = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int com_facebook_picker_checkbox = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int com_facebook_picker_image = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int com_facebook_picker_list_row = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int com_facebook_picker_list_section_header = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int com_facebook_picker_search_box = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int com_facebook_picker_title_bar = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int com_facebook_picker_title_bar_stub = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int com_facebook_placepickerfragment = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int com_facebook_placepickerfragment_list_row = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int com_facebook_search_bar_layout = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int com_facebook_tooltip_bubble = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int com_facebook_usersettingsfragment = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int InvitesDialog = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int mr_media_route_chooser_dialog = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int mr_media_route_controller_dialog = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int mr_media_route_list_item = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int support_simple_spinner_dropdown_item = 2130903082;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f040000
			public const int gtm_analytics = 2131034112;
			
			// aapt resource value: 0x7f040001
			public const int notification = 2131034113;
			
			static Raw() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
	}
}
#pragma warning restore 1591
