[assembly: global::Android.Runtime.ResourceDesignerAttribute("RALRIVEL.Droid.Resource", IsApplication=true)]

namespace RALRIVEL.Droid
{
	
	
	public partial class Resource
	{
		
		public partial class Drawable
		{
			
			public const int abc_ab_share_pack_mtrl_alpha = 2131165190;
			
			public const int abc_action_bar_item_background_material = 2131165191;
			
			public const int abc_btn_borderless_material = 2131165192;
			
			public const int abc_btn_check_material = 2131165193;
			
			public const int abc_btn_check_material_anim = 2131165194;
			
			public const int abc_btn_check_to_on_mtrl_000 = 2131165195;
			
			public const int abc_btn_check_to_on_mtrl_015 = 2131165196;
			
			public const int abc_btn_colored_material = 2131165197;
			
			public const int abc_btn_default_mtrl_shape = 2131165198;
			
			public const int abc_btn_radio_material = 2131165199;
			
			public const int abc_btn_radio_material_anim = 2131165200;
			
			public const int abc_btn_radio_to_on_mtrl_000 = 2131165201;
			
			public const int abc_btn_radio_to_on_mtrl_015 = 2131165202;
			
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131165203;
			
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131165204;
			
			public const int abc_cab_background_internal_bg = 2131165205;
			
			public const int abc_cab_background_top_material = 2131165206;
			
			public const int abc_cab_background_top_mtrl_alpha = 2131165207;
			
			public const int abc_control_background_material = 2131165208;
			
			public const int abc_dialog_material_background = 2131165209;
			
			public const int abc_edit_text_material = 2131165210;
			
			public const int abc_ic_ab_back_material = 2131165211;
			
			public const int abc_ic_arrow_drop_right_black_24dp = 2131165212;
			
			public const int abc_ic_clear_material = 2131165213;
			
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131165214;
			
			public const int abc_ic_go_search_api_material = 2131165215;
			
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131165216;
			
			public const int abc_ic_menu_cut_mtrl_alpha = 2131165217;
			
			public const int abc_ic_menu_overflow_material = 2131165218;
			
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131165219;
			
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131165220;
			
			public const int abc_ic_menu_share_mtrl_alpha = 2131165221;
			
			public const int abc_ic_search_api_material = 2131165222;
			
			public const int abc_ic_voice_search_api_material = 2131165223;
			
			public const int abc_item_background_holo_dark = 2131165224;
			
			public const int abc_item_background_holo_light = 2131165225;
			
			public const int abc_list_divider_material = 2131165226;
			
			public const int abc_list_divider_mtrl_alpha = 2131165227;
			
			public const int abc_list_focused_holo = 2131165228;
			
			public const int abc_list_longpressed_holo = 2131165229;
			
			public const int abc_list_pressed_holo_dark = 2131165230;
			
			public const int abc_list_pressed_holo_light = 2131165231;
			
			public const int abc_list_selector_background_transition_holo_dark = 2131165232;
			
			public const int abc_list_selector_background_transition_holo_light = 2131165233;
			
			public const int abc_list_selector_disabled_holo_dark = 2131165234;
			
			public const int abc_list_selector_disabled_holo_light = 2131165235;
			
			public const int abc_list_selector_holo_dark = 2131165236;
			
			public const int abc_list_selector_holo_light = 2131165237;
			
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131165238;
			
			public const int abc_popup_background_mtrl_mult = 2131165239;
			
			public const int abc_ratingbar_indicator_material = 2131165240;
			
			public const int abc_ratingbar_material = 2131165241;
			
			public const int abc_ratingbar_small_material = 2131165242;
			
			public const int abc_scrubber_control_off_mtrl_alpha = 2131165243;
			
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131165244;
			
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131165245;
			
			public const int abc_scrubber_primary_mtrl_alpha = 2131165246;
			
			public const int abc_scrubber_track_mtrl_alpha = 2131165247;
			
			public const int abc_seekbar_thumb_material = 2131165248;
			
			public const int abc_seekbar_tick_mark_material = 2131165249;
			
			public const int abc_seekbar_track_material = 2131165250;
			
			public const int abc_spinner_mtrl_am_alpha = 2131165251;
			
			public const int abc_spinner_textfield_background_material = 2131165252;
			
			public const int abc_star_black_48dp = 2131165253;
			
			public const int abc_star_half_black_48dp = 2131165254;
			
			public const int abc_switch_thumb_material = 2131165255;
			
			public const int abc_switch_track_mtrl_alpha = 2131165256;
			
			public const int abc_tab_indicator_material = 2131165257;
			
			public const int abc_tab_indicator_mtrl_alpha = 2131165258;
			
			public const int abc_textfield_activated_mtrl_alpha = 2131165263;
			
			public const int abc_textfield_default_mtrl_alpha = 2131165264;
			
			public const int abc_textfield_search_activated_mtrl_alpha = 2131165265;
			
			public const int abc_textfield_search_default_mtrl_alpha = 2131165266;
			
			public const int abc_textfield_search_material = 2131165267;
			
			public const int abc_text_cursor_material = 2131165259;
			
			public const int abc_text_select_handle_left_mtrl = 2131165260;
			
			public const int abc_text_select_handle_middle_mtrl = 2131165261;
			
			public const int abc_text_select_handle_right_mtrl = 2131165262;
			
			public const int abc_vector_test = 2131165268;
			
			public const int account_select_active = 2131165269;
			
			public const int account_select_inactive = 2131165270;
			
			public const int ad16 = 2131165271;
			
			public const int addScreenShot = 2131165272;
			
			public const int alert = 2131165273;
			
			public const int Appointments = 2131165275;
			
			public const int app_background = 2131165274;
			
			public const int arrowBack = 2131165277;
			
			public const int arrowBackImage = 2131165278;
			
			public const int arrow_down_white = 2131165276;
			
			public const int avd_hide_password = 2131165279;
			
			public const int avd_show_password = 2131165280;
			
			public const int backArrow = 2131165281;
			
			public const int BackImage1 = 2131165282;
			
			public const int BackImage2 = 2131165283;
			
			public const int BackImage3 = 2131165284;
			
			public const int barcode = 2131165285;
			
			public const int baseline_lock_black_48pt = 2131165286;
			
			public const int baseline_lock_info_48pt = 2131165287;
			
			public const int baseline_touch_app_black_48 = 2131165288;
			
			public const int baseline_unlock_open_info_48pt = 2131165289;
			
			public const int Benefits = 2131165620;
			
			public const int benefit_00 = 2131165290;
			
			public const int benefit_02 = 2131165291;
			
			public const int benefit_02_004 = 2131165292;
			
			public const int benefit_03 = 2131165293;
			
			public const int benefit_05 = 2131165294;
			
			public const int benefit_05_001 = 2131165295;
			
			public const int benefit_05_002 = 2131165296;
			
			public const int benefit_06 = 2131165297;
			
			public const int benefit_06_001 = 2131165298;
			
			public const int benefit_06_101 = 2131165299;
			
			public const int benefit_08 = 2131165300;
			
			public const int benefit_09 = 2131165301;
			
			public const int benefit_12 = 2131165302;
			
			public const int benefit_13 = 2131165303;
			
			public const int benefit_16 = 2131165304;
			
			public const int benefit_16_001 = 2131165305;
			
			public const int benefit_16_003 = 2131165306;
			
			public const int benefit_16_007 = 2131165307;
			
			public const int benefit_16_009 = 2131165308;
			
			public const int benefit_19 = 2131165309;
			
			public const int benefit_21_001 = 2131165310;
			
			public const int benefit_21_002 = 2131165311;
			
			public const int benefit_21_003 = 2131165312;
			
			public const int benefit_21_010 = 2131165313;
			
			public const int benefit_21_011 = 2131165314;
			
			public const int benefit_21_012 = 2131165315;
			
			public const int benefit_21_013 = 2131165316;
			
			public const int benefit_21_014 = 2131165317;
			
			public const int benefit_21_018 = 2131165318;
			
			public const int benefit_21_019 = 2131165319;
			
			public const int benefit_21_031 = 2131165320;
			
			public const int benefit_21_033 = 2131165321;
			
			public const int benefit_21_034 = 2131165322;
			
			public const int benefit_21_036 = 2131165323;
			
			public const int benefit_21_057 = 2131165324;
			
			public const int benefit_21_058 = 2131165325;
			
			public const int benefit_21_059 = 2131165326;
			
			public const int benefit_21_060 = 2131165327;
			
			public const int benefit_21_061 = 2131165328;
			
			public const int benefit_21_062 = 2131165329;
			
			public const int benefit_21_071 = 2131165330;
			
			public const int benefit_21_073 = 2131165331;
			
			public const int benefit_21_077 = 2131165332;
			
			public const int benefit_21_081 = 2131165333;
			
			public const int benefit_21_082 = 2131165334;
			
			public const int benefit_21_083 = 2131165335;
			
			public const int benefit_21_084 = 2131165336;
			
			public const int benefit_21_085 = 2131165337;
			
			public const int benefit_21_087 = 2131165338;
			
			public const int benefit_21_088 = 2131165339;
			
			public const int benefit_21_089 = 2131165340;
			
			public const int benefit_21_093 = 2131165341;
			
			public const int benefit_21_094 = 2131165342;
			
			public const int benefit_21_095 = 2131165343;
			
			public const int benefit_21_096 = 2131165344;
			
			public const int benefit_21_097 = 2131165345;
			
			public const int benefit_21_099 = 2131165346;
			
			public const int benefit_21_100 = 2131165347;
			
			public const int benefit_21_101 = 2131165348;
			
			public const int benefit_21_102 = 2131165349;
			
			public const int benefit_21_103 = 2131165350;
			
			public const int benefit_21_501 = 2131165351;
			
			public const int benefit_21_502 = 2131165352;
			
			public const int benefit_21_900 = 2131165353;
			
			public const int benefit_31_002 = 2131165354;
			
			public const int benefit_31_003 = 2131165355;
			
			public const int benefit_31_004 = 2131165356;
			
			public const int benefit_31_007 = 2131165357;
			
			public const int benefit_31_008 = 2131165358;
			
			public const int benefit_31_009 = 2131165359;
			
			public const int benefit_31_010 = 2131165360;
			
			public const int benefit_31_011 = 2131165361;
			
			public const int benefit_31_013 = 2131165362;
			
			public const int benefit_31_015 = 2131165363;
			
			public const int benefit_31_016 = 2131165364;
			
			public const int benefit_31_017 = 2131165365;
			
			public const int benefit_31_018 = 2131165366;
			
			public const int benefit_31_019 = 2131165367;
			
			public const int benefit_31_020 = 2131165368;
			
			public const int benefit_31_021 = 2131165369;
			
			public const int benefit_31_023 = 2131165370;
			
			public const int benefit_31_024 = 2131165371;
			
			public const int benefit_31_025 = 2131165372;
			
			public const int benefit_31_026 = 2131165373;
			
			public const int benefit_31_027 = 2131165374;
			
			public const int benefit_31_028 = 2131165375;
			
			public const int benefit_31_029 = 2131165376;
			
			public const int benefit_31_030 = 2131165377;
			
			public const int benefit_31_031 = 2131165378;
			
			public const int benefit_31_032 = 2131165379;
			
			public const int benefit_31_034 = 2131165380;
			
			public const int benefit_31_036 = 2131165381;
			
			public const int benefit_31_038 = 2131165382;
			
			public const int benefit_31_040 = 2131165383;
			
			public const int benefit_31_041 = 2131165384;
			
			public const int benefit_31_042 = 2131165385;
			
			public const int benefit_31_043 = 2131165386;
			
			public const int benefit_31_044 = 2131165387;
			
			public const int benefit_31_045 = 2131165388;
			
			public const int benefit_31_046 = 2131165389;
			
			public const int benefit_31_047 = 2131165390;
			
			public const int benefit_31_050 = 2131165391;
			
			public const int benefit_31_051 = 2131165392;
			
			public const int benefit_31_053 = 2131165393;
			
			public const int benefit_31_059 = 2131165394;
			
			public const int benefit_31_060 = 2131165395;
			
			public const int benefit_31_061 = 2131165396;
			
			public const int benefit_31_062 = 2131165397;
			
			public const int benefit_31_063 = 2131165398;
			
			public const int benefit_31_064 = 2131165399;
			
			public const int benefit_31_065 = 2131165400;
			
			public const int benefit_31_066 = 2131165401;
			
			public const int benefit_31_067 = 2131165402;
			
			public const int benefit_31_069 = 2131165403;
			
			public const int benefit_31_070 = 2131165404;
			
			public const int benefit_31_072 = 2131165405;
			
			public const int benefit_31_073 = 2131165406;
			
			public const int benefit_31_074 = 2131165407;
			
			public const int benefit_31_075 = 2131165408;
			
			public const int benefit_31_079 = 2131165409;
			
			public const int benefit_31_080 = 2131165410;
			
			public const int benefit_31_081 = 2131165411;
			
			public const int benefit_31_083 = 2131165412;
			
			public const int benefit_31_085 = 2131165413;
			
			public const int benefit_31_086 = 2131165414;
			
			public const int benefit_31_087 = 2131165415;
			
			public const int benefit_31_088 = 2131165416;
			
			public const int benefit_31_089 = 2131165417;
			
			public const int benefit_31_090 = 2131165418;
			
			public const int benefit_31_091 = 2131165419;
			
			public const int benefit_31_092 = 2131165420;
			
			public const int benefit_31_093 = 2131165421;
			
			public const int benefit_31_094 = 2131165422;
			
			public const int benefit_31_095 = 2131165423;
			
			public const int benefit_31_097 = 2131165424;
			
			public const int benefit_31_098 = 2131165425;
			
			public const int benefit_31_099 = 2131165426;
			
			public const int benefit_31_100 = 2131165427;
			
			public const int benefit_31_102 = 2131165428;
			
			public const int benefit_31_103 = 2131165429;
			
			public const int benefit_31_104 = 2131165430;
			
			public const int benefit_31_105 = 2131165431;
			
			public const int benefit_31_500 = 2131165432;
			
			public const int benefit_31_501 = 2131165433;
			
			public const int benefit_31_502 = 2131165434;
			
			public const int benefit_31_503 = 2131165435;
			
			public const int benefit_41_003 = 2131165436;
			
			public const int benefit_41_005 = 2131165437;
			
			public const int benefit_41_011 = 2131165438;
			
			public const int benefit_41_012 = 2131165439;
			
			public const int benefit_41_019 = 2131165440;
			
			public const int benefit_41_020 = 2131165441;
			
			public const int benefit_41_022 = 2131165442;
			
			public const int benefit_41_024 = 2131165443;
			
			public const int benefit_41_026 = 2131165444;
			
			public const int benefit_41_027 = 2131165445;
			
			public const int benefit_41_028 = 2131165446;
			
			public const int benefit_41_033 = 2131165447;
			
			public const int benefit_41_036 = 2131165448;
			
			public const int benefit_41_037 = 2131165449;
			
			public const int benefit_41_038 = 2131165450;
			
			public const int benefit_41_039 = 2131165451;
			
			public const int benefit_41_041 = 2131165452;
			
			public const int benefit_41_047 = 2131165453;
			
			public const int benefit_41_048 = 2131165454;
			
			public const int benefit_41_050 = 2131165455;
			
			public const int benefit_41_052 = 2131165456;
			
			public const int benefit_41_056 = 2131165457;
			
			public const int benefit_41_059 = 2131165458;
			
			public const int benefit_41_061 = 2131165459;
			
			public const int benefit_41_062 = 2131165460;
			
			public const int benefit_41_063 = 2131165461;
			
			public const int benefit_41_064 = 2131165462;
			
			public const int benefit_41_065 = 2131165463;
			
			public const int benefit_41_066 = 2131165464;
			
			public const int benefit_41_069 = 2131165465;
			
			public const int benefit_41_072 = 2131165466;
			
			public const int benefit_41_073 = 2131165467;
			
			public const int benefit_41_074 = 2131165468;
			
			public const int benefit_41_076 = 2131165469;
			
			public const int benefit_41_077 = 2131165470;
			
			public const int benefit_41_078 = 2131165471;
			
			public const int benefit_41_079 = 2131165472;
			
			public const int benefit_41_080 = 2131165473;
			
			public const int benefit_41_081 = 2131165474;
			
			public const int benefit_41_082 = 2131165475;
			
			public const int benefit_41_083 = 2131165476;
			
			public const int benefit_41_084 = 2131165477;
			
			public const int benefit_41_085 = 2131165478;
			
			public const int benefit_41_086 = 2131165479;
			
			public const int benefit_41_087 = 2131165480;
			
			public const int benefit_41_092 = 2131165481;
			
			public const int benefit_41_106 = 2131165482;
			
			public const int benefit_41_109 = 2131165483;
			
			public const int benefit_41_110 = 2131165484;
			
			public const int benefit_41_112 = 2131165485;
			
			public const int benefit_41_113 = 2131165486;
			
			public const int benefit_41_120 = 2131165487;
			
			public const int benefit_41_124 = 2131165488;
			
			public const int benefit_41_125 = 2131165489;
			
			public const int benefit_41_126 = 2131165490;
			
			public const int benefit_41_127 = 2131165491;
			
			public const int benefit_41_128 = 2131165492;
			
			public const int benefit_41_130 = 2131165493;
			
			public const int benefit_41_131 = 2131165494;
			
			public const int benefit_41_142 = 2131165495;
			
			public const int benefit_41_143 = 2131165496;
			
			public const int benefit_41_144 = 2131165497;
			
			public const int benefit_41_145 = 2131165498;
			
			public const int benefit_41_146 = 2131165499;
			
			public const int benefit_41_148 = 2131165500;
			
			public const int benefit_41_153 = 2131165501;
			
			public const int benefit_41_154 = 2131165502;
			
			public const int benefit_41_158 = 2131165503;
			
			public const int benefit_41_159 = 2131165504;
			
			public const int benefit_41_160 = 2131165505;
			
			public const int benefit_41_172 = 2131165506;
			
			public const int benefit_41_173 = 2131165507;
			
			public const int benefit_41_177 = 2131165508;
			
			public const int benefit_41_181 = 2131165509;
			
			public const int benefit_41_194 = 2131165510;
			
			public const int benefit_41_198 = 2131165511;
			
			public const int benefit_41_204 = 2131165512;
			
			public const int benefit_41_215 = 2131165513;
			
			public const int benefit_41_217 = 2131165514;
			
			public const int benefit_41_222 = 2131165515;
			
			public const int benefit_41_223 = 2131165516;
			
			public const int benefit_41_225 = 2131165517;
			
			public const int benefit_41_226 = 2131165518;
			
			public const int benefit_41_228 = 2131165519;
			
			public const int benefit_41_229 = 2131165520;
			
			public const int benefit_41_234 = 2131165521;
			
			public const int benefit_41_235 = 2131165522;
			
			public const int benefit_41_236 = 2131165523;
			
			public const int benefit_41_237 = 2131165524;
			
			public const int benefit_41_239 = 2131165525;
			
			public const int benefit_41_244 = 2131165526;
			
			public const int benefit_41_256 = 2131165527;
			
			public const int benefit_41_257 = 2131165528;
			
			public const int benefit_41_258 = 2131165529;
			
			public const int benefit_41_263 = 2131165530;
			
			public const int benefit_41_264 = 2131165531;
			
			public const int benefit_41_265 = 2131165532;
			
			public const int benefit_41_271 = 2131165533;
			
			public const int benefit_41_272 = 2131165534;
			
			public const int benefit_41_274 = 2131165535;
			
			public const int benefit_41_275 = 2131165536;
			
			public const int benefit_41_276 = 2131165537;
			
			public const int benefit_41_277 = 2131165538;
			
			public const int benefit_41_278 = 2131165539;
			
			public const int benefit_41_279 = 2131165540;
			
			public const int benefit_41_280 = 2131165541;
			
			public const int benefit_41_281 = 2131165542;
			
			public const int benefit_41_287 = 2131165543;
			
			public const int benefit_41_288 = 2131165544;
			
			public const int benefit_41_289 = 2131165545;
			
			public const int benefit_41_290 = 2131165546;
			
			public const int benefit_41_293 = 2131165547;
			
			public const int benefit_41_294 = 2131165548;
			
			public const int benefit_41_311 = 2131165549;
			
			public const int benefit_41_312 = 2131165550;
			
			public const int benefit_41_313 = 2131165551;
			
			public const int benefit_41_314 = 2131165552;
			
			public const int benefit_41_315 = 2131165553;
			
			public const int benefit_41_318 = 2131165554;
			
			public const int benefit_41_324 = 2131165555;
			
			public const int benefit_41_326 = 2131165556;
			
			public const int benefit_41_327 = 2131165557;
			
			public const int benefit_41_329 = 2131165558;
			
			public const int benefit_41_332 = 2131165559;
			
			public const int benefit_41_336 = 2131165560;
			
			public const int benefit_41_337 = 2131165561;
			
			public const int benefit_41_338 = 2131165562;
			
			public const int benefit_41_346 = 2131165563;
			
			public const int benefit_41_500 = 2131165564;
			
			public const int benefit_41_501 = 2131165565;
			
			public const int benefit_41_502 = 2131165566;
			
			public const int benefit_41_503 = 2131165567;
			
			public const int benefit_41_504 = 2131165568;
			
			public const int benefit_41_505 = 2131165569;
			
			public const int benefit_41_506 = 2131165570;
			
			public const int benefit_41_507 = 2131165571;
			
			public const int benefit_41_508 = 2131165572;
			
			public const int benefit_41_509 = 2131165573;
			
			public const int benefit_41_510 = 2131165574;
			
			public const int benefit_41_511 = 2131165575;
			
			public const int benefit_41_512 = 2131165576;
			
			public const int benefit_41_513 = 2131165577;
			
			public const int benefit_41_514 = 2131165578;
			
			public const int benefit_41_515 = 2131165579;
			
			public const int benefit_41_516 = 2131165580;
			
			public const int benefit_41_517 = 2131165581;
			
			public const int benefit_41_523 = 2131165582;
			
			public const int benefit_41_524 = 2131165583;
			
			public const int benefit_41_525 = 2131165584;
			
			public const int benefit_41_526 = 2131165585;
			
			public const int benefit_41_527 = 2131165586;
			
			public const int benefit_41_528 = 2131165587;
			
			public const int benefit_41_932 = 2131165588;
			
			public const int benefit_50 = 2131165589;
			
			public const int benefit_51 = 2131165590;
			
			public const int benefit_51_003 = 2131165591;
			
			public const int benefit_51_006 = 2131165592;
			
			public const int benefit_51_009 = 2131165593;
			
			public const int benefit_51_011 = 2131165594;
			
			public const int benefit_51_013 = 2131165595;
			
			public const int benefit_51_101 = 2131165596;
			
			public const int benefit_51_103 = 2131165597;
			
			public const int benefit_52 = 2131165598;
			
			public const int benefit_52_003 = 2131165599;
			
			public const int benefit_52_004 = 2131165600;
			
			public const int benefit_52_006 = 2131165601;
			
			public const int benefit_52_009 = 2131165602;
			
			public const int benefit_52_011 = 2131165603;
			
			public const int benefit_52_012 = 2131165604;
			
			public const int benefit_52_014 = 2131165605;
			
			public const int benefit_52_016 = 2131165606;
			
			public const int benefit_52_019 = 2131165607;
			
			public const int benefit_52_022 = 2131165608;
			
			public const int benefit_52_025 = 2131165609;
			
			public const int benefit_52_029 = 2131165610;
			
			public const int benefit_52_102 = 2131165611;
			
			public const int benefit_52_104 = 2131165612;
			
			public const int benefit_52_106 = 2131165613;
			
			public const int benefit_52_119 = 2131165614;
			
			public const int benefit_53 = 2131165615;
			
			public const int benefit_53_005 = 2131165616;
			
			public const int benefit_54 = 2131165617;
			
			public const int benefit_formula = 2131165618;
			
			public const int benefit_milk_soy = 2131165619;
			
			public const int blank = 2131165621;
			
			public const int border_black_whitefill = 2131165622;
			
			public const int border_gray = 2131165623;
			
			public const int border_resources = 2131165624;
			
			public const int btn_checkbox_checked_mtrl = 2131165625;
			
			public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131165626;
			
			public const int btn_checkbox_unchecked_mtrl = 2131165627;
			
			public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131165628;
			
			public const int btn_radio_off_mtrl = 2131165629;
			
			public const int btn_radio_off_to_on_mtrl_animation = 2131165630;
			
			public const int btn_radio_on_mtrl = 2131165631;
			
			public const int btn_radio_on_to_off_mtrl_animation = 2131165632;
			
			public const int calendar_bg_selector = 2131165633;
			
			public const int Call = 2131165634;
			
			public const int Call_black = 2131165635;
			
			public const int Camera = 2131165636;
			
			public const int Camera_icon = 2131165637;
			
			public const int caution = 2131165638;
			
			public const int center = 2131165639;
			
			public const int cereal_back = 2131165640;
			
			public const int cereal_front = 2131165641;
			
			public const int cereal_ingredients = 2131165642;
			
			public const int cereal_size = 2131165643;
			
			public const int checked_checkbox = 2131165644;
			
			public const int checkmark = 2131165645;
			
			public const int checkmark_nobenefits = 2131165646;
			
			public const int circle = 2131165647;
			
			public const int circle_white = 2131165648;
			
			public const int Clinics = 2131165649;
			
			public const int common_full_open_on_phone = 2131165650;
			
			public const int common_google_signin_btn_icon_dark = 2131165651;
			
			public const int common_google_signin_btn_icon_dark_focused = 2131165652;
			
			public const int common_google_signin_btn_icon_dark_normal = 2131165653;
			
			public const int common_google_signin_btn_icon_dark_normal_background = 2131165654;
			
			public const int common_google_signin_btn_icon_disabled = 2131165655;
			
			public const int common_google_signin_btn_icon_light = 2131165656;
			
			public const int common_google_signin_btn_icon_light_focused = 2131165657;
			
			public const int common_google_signin_btn_icon_light_normal = 2131165658;
			
			public const int common_google_signin_btn_icon_light_normal_background = 2131165659;
			
			public const int common_google_signin_btn_text_dark = 2131165660;
			
			public const int common_google_signin_btn_text_dark_focused = 2131165661;
			
			public const int common_google_signin_btn_text_dark_normal = 2131165662;
			
			public const int common_google_signin_btn_text_dark_normal_background = 2131165663;
			
			public const int common_google_signin_btn_text_disabled = 2131165664;
			
			public const int common_google_signin_btn_text_light = 2131165665;
			
			public const int common_google_signin_btn_text_light_focused = 2131165666;
			
			public const int common_google_signin_btn_text_light_normal = 2131165667;
			
			public const int common_google_signin_btn_text_light_normal_background = 2131165668;
			
			public const int ConcentricCircles = 2131165669;
			
			public const int CornFlakes = 2131165670;
			
			public const int crossmark = 2131165671;
			
			public const int current_location = 2131165672;
			
			public const int current_location_on = 2131165673;
			
			public const int design_bottom_navigation_item_background = 2131165674;
			
			public const int design_fab_background = 2131165675;
			
			public const int design_ic_visibility = 2131165676;
			
			public const int design_ic_visibility_off = 2131165677;
			
			public const int design_password_eye = 2131165678;
			
			public const int design_snackbar_background = 2131165679;
			
			public const int drop_down = 2131165680;
			
			public const int Edit = 2131165681;
			
			public const int facebook_signin = 2131165682;
			
			public const int filter = 2131165683;
			
			public const int fish_conversion = 2131165684;
			
			public const int flip_camera = 2131165685;
			
			public const int googleg_disabled_color_18 = 2131165687;
			
			public const int googleg_standard_color_18 = 2131165688;
			
			public const int google_signin = 2131165686;
			
			public const int hamburger = 2131165689;
			
			public const int help = 2131165690;
			
			public const int home1 = 2131165691;
			
			public const int home_logo = 2131165692;
			
			public const int home_logo_es = 2131165693;
			
			public const int icn_back = 2131165708;
			
			public const int icon = 2131165709;
			
			public const int ic_arrow_back = 2131165694;
			
			public const int ic_calendar_black_24dp = 2131165695;
			
			public const int ic_clear_black_24dp = 2131165696;
			
			public const int ic_edit_black_24dp = 2131165697;
			
			public const int ic_keyboard_arrow_left_black_24dp = 2131165698;
			
			public const int ic_keyboard_arrow_right_black_24dp = 2131165699;
			
			public const int ic_menu_arrow_down_black_24dp = 2131165700;
			
			public const int ic_menu_arrow_up_black_24dp = 2131165701;
			
			public const int ic_mtrl_checked_circle = 2131165702;
			
			public const int ic_mtrl_chip_checked_black = 2131165703;
			
			public const int ic_mtrl_chip_checked_circle = 2131165704;
			
			public const int ic_mtrl_chip_close_circle = 2131165705;
			
			public const int ic_notification_transparent = 2131165706;
			
			public const int ic_stat_ic_notification = 2131165707;
			
			public const int img_0 = 2131165710;
			
			public const int img_1 = 2131165711;
			
			public const int img_1_es = 2131165712;
			
			public const int img_2 = 2131165713;
			
			public const int img_2_es = 2131165714;
			
			public const int img_3 = 2131165715;
			
			public const int infantfoods_2pack = 2131165716;
			
			public const int infantfoods_2pack_sp = 2131165717;
			
			public const int Info = 2131165718;
			
			public const int inperson_appointment = 2131165719;
			
			public const int LeftArrow_Black = 2131165720;
			
			public const int LeftArrow_White = 2131165721;
			
			public const int loading = 2131165722;
			
			public const int Lock = 2131165723;
			
			public const int lock1 = 2131165724;
			
			public const int login_logo = 2131165725;
			
			public const int login_logo_es = 2131165726;
			
			public const int Logout = 2131165727;
			
			public const int makeDefault = 2131165728;
			
			public const int Map = 2131165729;
			
			public const int MapCall = 2131165730;
			
			public const int menu = 2131165731;
			
			public const int menu_benefits = 2131165732;
			
			public const int menu_calender = 2131165733;
			
			public const int menu_changepassword = 2131165734;
			
			public const int menu_clinics = 2131165735;
			
			public const int menu_home = 2131165736;
			
			public const int menu_logout = 2131165737;
			
			public const int menu_nutritioneducation = 2131165738;
			
			public const int menu_pushnotification = 2131165739;
			
			public const int menu_pushnotification2 = 2131165740;
			
			public const int menu_pushnotification_0 = 2131165741;
			
			public const int menu_pushnotification_1 = 2131165742;
			
			public const int menu_pushnotification_2 = 2131165743;
			
			public const int menu_pushnotification_3 = 2131165744;
			
			public const int menu_pushnotification_4 = 2131165745;
			
			public const int menu_pushnotification_5 = 2131165746;
			
			public const int menu_pushnotification_6 = 2131165747;
			
			public const int menu_pushnotification_7 = 2131165748;
			
			public const int menu_pushnotification_8 = 2131165749;
			
			public const int menu_pushnotification_9 = 2131165750;
			
			public const int menu_pushnotification_X = 2131165751;
			
			public const int menu_stores = 2131165752;
			
			public const int menu_upc = 2131165753;
			
			public const int menu_web = 2131165754;
			
			public const int mtrl_dialog_background = 2131165755;
			
			public const int mtrl_dropdown_arrow = 2131165756;
			
			public const int mtrl_ic_arrow_drop_down = 2131165757;
			
			public const int mtrl_ic_arrow_drop_up = 2131165758;
			
			public const int mtrl_ic_cancel = 2131165759;
			
			public const int mtrl_ic_error = 2131165760;
			
			public const int mtrl_popupmenu_background = 2131165761;
			
			public const int mtrl_popupmenu_background_dark = 2131165762;
			
			public const int mtrl_tabs_default_indicator = 2131165763;
			
			public const int navigation_empty_icon = 2131165764;
			
			public const int noBorderEditText = 2131165765;
			
			public const int NoCall = 2131165766;
			
			public const int notification_action_background = 2131165767;
			
			public const int notification_bg = 2131165768;
			
			public const int notification_bg_low = 2131165769;
			
			public const int notification_bg_low_normal = 2131165770;
			
			public const int notification_bg_low_pressed = 2131165771;
			
			public const int notification_bg_normal = 2131165772;
			
			public const int notification_bg_normal_pressed = 2131165773;
			
			public const int notification_icon_background = 2131165774;
			
			public const int notification_template_icon_bg = 2131165775;
			
			public const int notification_template_icon_low_bg = 2131165776;
			
			public const int notification_tile_bg = 2131165777;
			
			public const int notify_panel_notification_icon_bg = 2131165778;
			
			public const int NutritionEducation = 2131165779;
			
			public const int onboarding_calendar = 2131165780;
			
			public const int onboarding_camera = 2131165781;
			
			public const int onboarding_location = 2131165782;
			
			public const int onboarding_notifications = 2131165783;
			
			public const int onboarding_photo_library = 2131165784;
			
			public const int password_info = 2131165785;
			
			public const int phone_appoinment = 2131165786;
			
			public const int phone_flash_off = 2131165787;
			
			public const int phone_flash_on = 2131165788;
			
			public const int photogallery = 2131165790;
			
			public const int photo_shutter = 2131165789;
			
			public const int pin_blue = 2131165791;
			
			public const int pin_brown = 2131165792;
			
			public const int pin_gray = 2131165793;
			
			public const int pin_green = 2131165794;
			
			public const int pin_pink = 2131165795;
			
			public const int pin_purple = 2131165796;
			
			public const int pin_red = 2131165797;
			
			public const int pin_yellow = 2131165798;
			
			public const int PressScan = 2131165799;
			
			public const int presstoscan = 2131165800;
			
			public const int presstoscan_es = 2131165801;
			
			public const int question = 2131165802;
			
			public const int question_blue = 2131165803;
			
			public const int redcircle_notification = 2131165805;
			
			public const int red_marker = 2131165804;
			
			public const int registerscreen_logo = 2131165806;
			
			public const int remove = 2131165807;
			
			public const int reportIssue = 2131165808;
			
			public const int RightArrow_Black = 2131165809;
			
			public const int scanning = 2131165810;
			
			public const int scanning2 = 2131165811;
			
			public const int scanning3 = 2131165812;
			
			public const int scanning3_es = 2131165813;
			
			public const int scanning_es = 2131165814;
			
			public const int search = 2131165815;
			
			public const int settings = 2131165816;
			
			public const int settings_white = 2131165817;
			
			public const int splash = 2131165818;
			
			public const int splash_screen = 2131165819;
			
			public const int Stores = 2131165820;
			
			public const int test_custom_background = 2131165821;
			
			public const int test_level_drawable = 2131165822;
			
			public const int tooltip_frame_dark = 2131165823;
			
			public const int tooltip_frame_light = 2131165824;
			
			public const int twitter_signin = 2131165825;
			
			public const int unchecked_checkbox = 2131165826;
			
			public const int Unlock = 2131165827;
			
			public const int UPCScan = 2131165831;
			
			public const int upc_submit_01 = 2131165828;
			
			public const int upc_submit_02 = 2131165829;
			
			public const int upc_submit_03 = 2131165830;
			
			public const int upload_file = 2131165832;
			
			public const int verify = 2131165833;
			
			public const int video_appointment = 2131165834;
			
			public const int warning = 2131165835;
			
			public const int web = 2131165836;
		}
	}
}
#pragma warning restore 1591
