/*
 * Builds the two Sproto tag tables the client uses to match numbered messages to typed bodies.
 * C2SProtocol covers messages the client sends and S2CProtocol covers messages the server pushes.
 * Each class is a singleton: its private constructor runs once, when the static Instance is
 * initialized, and calls SetProtocol, SetRequest and SetResponse on the inherited Protocol for
 * every message. Each nested class is an empty marker type whose Tag constant repeats the number
 * it is registered under. The two directions number their messages independently, so tag 1 is
 * handshake when sent and heartbeat when received.
 */
using Sproto;


/// <summary>
/// Client-to-server table. The tags in use are 1 to 3 and every number from 100 to 159, and each of
/// them belongs to exactly one message.
/// </summary>
public class C2SProtocol : ProtocolBase
{
	/// <summary>
	/// Created by a static field initializer, so the constructor and all of its registrations run
	/// once, before Instance is first read; the shown code never reassigns it.
	/// </summary>
	public static C2SProtocol Instance = new C2SProtocol();

	/// <summary>
	/// Private, so Instance is the only table this class builds. Every message gets up to three
	/// calls with the same tag: SetProtocol registers the nested marker type, SetRequest the
	/// request body in SprotoType, and SetResponse the reply body. The calls are ordered by message
	/// name rather than by tag. What must stay consistent is that all calls for a message and its
	/// nested Tag constant use one number.
	/// </summary>
	private C2SProtocol()
	{
		Protocol.SetProtocol<get> (2);
		Protocol.SetRequest<SprotoType.get.request> (2);
		Protocol.SetResponse<SprotoType.get.response> (2);
		Protocol.SetProtocol<gm> (101);
		Protocol.SetRequest<SprotoType.gm.request> (101);
		Protocol.SetResponse<SprotoType.gm.response> (101);
		// handshake is the only client message registered with a request but no response, so no
		// reply body type is tied to tag 1.
		Protocol.SetProtocol<handshake> (1);
		Protocol.SetRequest<SprotoType.handshake.request> (1);
		// This is C2SProtocol.heartbeat with tag 3; S2CProtocol declares a separate heartbeat type
		// with tag 1, and the two never share registrations.
		Protocol.SetProtocol<heartbeat> (3);
		Protocol.SetRequest<SprotoType.heartbeat.request> (3);
		Protocol.SetResponse<SprotoType.heartbeat.response> (3);
		// login takes 100, the first tag of the contiguous 100 to 159 block, so the next unused
		// client tag is 160.
		Protocol.SetProtocol<login> (100);
		Protocol.SetRequest<SprotoType.login.request> (100);
		Protocol.SetResponse<SprotoType.login.response> (100);
		// Example of the rule: req_add_item uses 104 in all three calls, and the nested
		// req_add_item.Tag is also 104; changing only one of these four numbers would leave the
		// constant and the table disagreeing about the message.
		Protocol.SetProtocol<req_add_item> (104);
		Protocol.SetRequest<SprotoType.req_add_item.request> (104);
		Protocol.SetResponse<SprotoType.req_add_item.response> (104);
		// The four chat messages use the consecutive tags 110 to 113 (req_all_frd_chat_data,
		// req_frd_chat_data, req_show_frd_chat, req_read_frd_chat), although alphabetical order
		// spreads their registrations through the constructor.
		Protocol.SetProtocol<req_all_frd_chat_data> (110);
		Protocol.SetRequest<SprotoType.req_all_frd_chat_data.request> (110);
		Protocol.SetResponse<SprotoType.req_all_frd_chat_data.response> (110);
		Protocol.SetProtocol<req_backpack_data> (103);
		Protocol.SetRequest<SprotoType.req_backpack_data.request> (103);
		Protocol.SetResponse<SprotoType.req_backpack_data.response> (103);
		// The stock market messages take 130 to 133: req_get_stock_market_info_data 130, buy 131,
		// sell 132 and sell_single 133. Only the buy message is registered at this point in the
		// list.
		Protocol.SetProtocol<req_buy_stock_market_data> (131);
		Protocol.SetRequest<SprotoType.req_buy_stock_market_data.request> (131);
		Protocol.SetResponse<SprotoType.req_buy_stock_market_data.response> (131);
		Protocol.SetProtocol<req_change_frd> (109);
		Protocol.SetRequest<SprotoType.req_change_frd.request> (109);
		Protocol.SetResponse<SprotoType.req_change_frd.response> (109);
		// req_frd_cap_data 123, req_update_frd_cap_data 124 and req_start_frd_cap_data 125 are
		// adjacent in tag order but far apart here because the list is sorted by name.
		Protocol.SetProtocol<req_frd_cap_data> (123);
		Protocol.SetRequest<SprotoType.req_frd_cap_data.request> (123);
		Protocol.SetResponse<SprotoType.req_frd_cap_data.response> (123);
		Protocol.SetProtocol<req_frd_chat_data> (111);
		Protocol.SetRequest<SprotoType.req_frd_chat_data.request> (111);
		Protocol.SetResponse<SprotoType.req_frd_chat_data.response> (111);
		Protocol.SetProtocol<req_frd_clo_fragment_data> (137);
		Protocol.SetRequest<SprotoType.req_frd_clo_fragment_data.request> (137);
		Protocol.SetResponse<SprotoType.req_frd_clo_fragment_data.response> (137);
		Protocol.SetProtocol<req_frd_data> (105);
		Protocol.SetRequest<SprotoType.req_frd_data.request> (105);
		Protocol.SetResponse<SprotoType.req_frd_data.response> (105);
		Protocol.SetProtocol<req_get_clip_times_info_data> (134);
		Protocol.SetRequest<SprotoType.req_get_clip_times_info_data.request> (134);
		Protocol.SetResponse<SprotoType.req_get_clip_times_info_data.response> (134);
		// req_get_fl_video_data 152 starts a run with req_update_fl_video_disc 153 and
		// req_update_fl_video_watch_count 154; the zq video messages follow at 155 and 156.
		Protocol.SetProtocol<req_get_fl_video_data> (152);
		Protocol.SetRequest<SprotoType.req_get_fl_video_data.request> (152);
		Protocol.SetResponse<SprotoType.req_get_fl_video_data.response> (152);
		Protocol.SetProtocol<req_get_frd_clo_fragment_data> (136);
		Protocol.SetRequest<SprotoType.req_get_frd_clo_fragment_data.request> (136);
		Protocol.SetResponse<SprotoType.req_get_frd_clo_fragment_data.response> (136);
		Protocol.SetProtocol<req_get_frd_curent_times_data> (129);
		Protocol.SetRequest<SprotoType.req_get_frd_curent_times_data.request> (129);
		Protocol.SetResponse<SprotoType.req_get_frd_curent_times_data.response> (129);
		Protocol.SetProtocol<req_get_frd_personal_pofile_data> (142);
		Protocol.SetRequest<SprotoType.req_get_frd_personal_pofile_data.request> (142);
		Protocol.SetResponse<SprotoType.req_get_frd_personal_pofile_data.response> (142);
		Protocol.SetProtocol<req_get_girl_frd_data> (147);
		Protocol.SetRequest<SprotoType.req_get_girl_frd_data.request> (147);
		Protocol.SetResponse<SprotoType.req_get_girl_frd_data.response> (147);
		Protocol.SetProtocol<req_get_guide_data> (144);
		Protocol.SetRequest<SprotoType.req_get_guide_data.request> (144);
		Protocol.SetResponse<SprotoType.req_get_guide_data.response> (144);
		Protocol.SetProtocol<req_get_online_task_data> (157);
		Protocol.SetRequest<SprotoType.req_get_online_task_data.request> (157);
		Protocol.SetResponse<SprotoType.req_get_online_task_data.response> (157);
		Protocol.SetProtocol<req_get_prize_draw_data> (138);
		Protocol.SetRequest<SprotoType.req_get_prize_draw_data.request> (138);
		Protocol.SetResponse<SprotoType.req_get_prize_draw_data.response> (138);
		Protocol.SetProtocol<req_get_stock_market_info_data> (130);
		Protocol.SetRequest<SprotoType.req_get_stock_market_info_data.request> (130);
		Protocol.SetResponse<SprotoType.req_get_stock_market_info_data.response> (130);
		// The time task messages occupy 149 to 151 (get, set, req_recive_time_task_reward), and
		// the online task and online time messages fill the last three tags, 157 to 159.
		Protocol.SetProtocol<req_get_time_task_data> (149);
		Protocol.SetRequest<SprotoType.req_get_time_task_data.request> (149);
		Protocol.SetResponse<SprotoType.req_get_time_task_data.response> (149);
		Protocol.SetProtocol<req_get_zq_video_data> (155);
		Protocol.SetRequest<SprotoType.req_get_zq_video_data.request> (155);
		Protocol.SetResponse<SprotoType.req_get_zq_video_data.response> (155);
		Protocol.SetProtocol<req_give_gift_frd_data> (126);
		Protocol.SetRequest<SprotoType.req_give_gift_frd_data.request> (126);
		Protocol.SetResponse<SprotoType.req_give_gift_frd_data.response> (126);
		// req_rank_info uses 102. The rank data that the server pushes is registered separately,
		// under S2CProtocol tags 3 to 5.
		Protocol.SetProtocol<req_rank_info> (102);
		Protocol.SetRequest<SprotoType.req_rank_info.request> (102);
		Protocol.SetResponse<SprotoType.req_rank_info.response> (102);
		Protocol.SetProtocol<req_read_frd_chat> (113);
		Protocol.SetRequest<SprotoType.req_read_frd_chat.request> (113);
		Protocol.SetResponse<SprotoType.req_read_frd_chat.response> (113);
		Protocol.SetProtocol<req_recive_time_task_reward> (151);
		Protocol.SetRequest<SprotoType.req_recive_time_task_reward.request> (151);
		Protocol.SetResponse<SprotoType.req_recive_time_task_reward.response> (151);
		Protocol.SetProtocol<req_redemption_code> (146);
		Protocol.SetRequest<SprotoType.req_redemption_code.request> (146);
		Protocol.SetResponse<SprotoType.req_redemption_code.response> (146);
		Protocol.SetProtocol<req_secretary_data> (115);
		Protocol.SetRequest<SprotoType.req_secretary_data.request> (115);
		Protocol.SetResponse<SprotoType.req_secretary_data.response> (115);
		Protocol.SetProtocol<req_sell_single_stock_market_data> (133);
		Protocol.SetRequest<SprotoType.req_sell_single_stock_market_data.request> (133);
		Protocol.SetResponse<SprotoType.req_sell_single_stock_market_data.response> (133);
		Protocol.SetProtocol<req_sell_stock_market_data> (132);
		Protocol.SetRequest<SprotoType.req_sell_stock_market_data.request> (132);
		Protocol.SetResponse<SprotoType.req_sell_stock_market_data.response> (132);
		Protocol.SetProtocol<req_set_auto_exp_lvl_data> (141);
		Protocol.SetRequest<SprotoType.req_set_auto_exp_lvl_data.request> (141);
		Protocol.SetResponse<SprotoType.req_set_auto_exp_lvl_data.response> (141);
		Protocol.SetProtocol<req_set_frd_curent_times_data> (128);
		Protocol.SetRequest<SprotoType.req_set_frd_curent_times_data.request> (128);
		Protocol.SetResponse<SprotoType.req_set_frd_curent_times_data.response> (128);
		Protocol.SetProtocol<req_set_frd_personal_pofile_data> (143);
		Protocol.SetRequest<SprotoType.req_set_frd_personal_pofile_data.request> (143);
		Protocol.SetResponse<SprotoType.req_set_frd_personal_pofile_data.response> (143);
		Protocol.SetProtocol<req_set_guide_data> (145);
		Protocol.SetRequest<SprotoType.req_set_guide_data.request> (145);
		Protocol.SetResponse<SprotoType.req_set_guide_data.response> (145);
		Protocol.SetProtocol<req_set_prize_draw_data> (139);
		Protocol.SetRequest<SprotoType.req_set_prize_draw_data.request> (139);
		Protocol.SetResponse<SprotoType.req_set_prize_draw_data.response> (139);
		Protocol.SetProtocol<req_set_time_task_data> (150);
		Protocol.SetRequest<SprotoType.req_set_time_task_data.request> (150);
		Protocol.SetResponse<SprotoType.req_set_time_task_data.response> (150);
		Protocol.SetProtocol<req_show_frd_chat> (112);
		Protocol.SetRequest<SprotoType.req_show_frd_chat.request> (112);
		Protocol.SetResponse<SprotoType.req_show_frd_chat.response> (112);
		Protocol.SetProtocol<req_start_frd_cap_data> (125);
		Protocol.SetRequest<SprotoType.req_start_frd_cap_data.request> (125);
		Protocol.SetResponse<SprotoType.req_start_frd_cap_data.response> (125);
		// req_task_data 121 and req_update_task_data 122 form a pair that is separate from the
		// time and online task tags further up the range.
		Protocol.SetProtocol<req_task_data> (121);
		Protocol.SetRequest<SprotoType.req_task_data.request> (121);
		Protocol.SetResponse<SprotoType.req_task_data.response> (121);
		Protocol.SetProtocol<req_unlock_frd> (108);
		Protocol.SetRequest<SprotoType.req_unlock_frd.request> (108);
		Protocol.SetResponse<SprotoType.req_unlock_frd.response> (108);
		Protocol.SetProtocol<req_unlock_secretary> (114);
		Protocol.SetRequest<SprotoType.req_unlock_secretary.request> (114);
		Protocol.SetResponse<SprotoType.req_unlock_secretary.response> (114);
		Protocol.SetProtocol<req_up_frd_exp_data> (127);
		Protocol.SetRequest<SprotoType.req_up_frd_exp_data.request> (127);
		Protocol.SetResponse<SprotoType.req_up_frd_exp_data.response> (127);
		Protocol.SetProtocol<req_update_clip_times_data> (135);
		Protocol.SetRequest<SprotoType.req_update_clip_times_data.request> (135);
		Protocol.SetResponse<SprotoType.req_update_clip_times_data.response> (135);
		Protocol.SetProtocol<req_update_fl_video_disc> (153);
		Protocol.SetRequest<SprotoType.req_update_fl_video_disc.request> (153);
		Protocol.SetResponse<SprotoType.req_update_fl_video_disc.response> (153);
		Protocol.SetProtocol<req_update_fl_video_watch_count> (154);
		Protocol.SetRequest<SprotoType.req_update_fl_video_watch_count.request> (154);
		Protocol.SetResponse<SprotoType.req_update_fl_video_watch_count.response> (154);
		Protocol.SetProtocol<req_update_frd_cap_data> (124);
		Protocol.SetRequest<SprotoType.req_update_frd_cap_data.request> (124);
		Protocol.SetResponse<SprotoType.req_update_frd_cap_data.response> (124);
		Protocol.SetProtocol<req_update_frd_clo_data> (140);
		Protocol.SetRequest<SprotoType.req_update_frd_clo_data.request> (140);
		Protocol.SetResponse<SprotoType.req_update_frd_clo_data.response> (140);
		Protocol.SetProtocol<req_update_frd_exp> (107);
		Protocol.SetRequest<SprotoType.req_update_frd_exp.request> (107);
		Protocol.SetResponse<SprotoType.req_update_frd_exp.response> (107);
		Protocol.SetProtocol<req_update_frd_level> (106);
		Protocol.SetRequest<SprotoType.req_update_frd_level.request> (106);
		Protocol.SetResponse<SprotoType.req_update_frd_level.response> (106);
		Protocol.SetProtocol<req_update_online_task> (159);
		Protocol.SetRequest<SprotoType.req_update_online_task.request> (159);
		Protocol.SetResponse<SprotoType.req_update_online_task.response> (159);
		Protocol.SetProtocol<req_update_online_time> (158);
		Protocol.SetRequest<SprotoType.req_update_online_time.request> (158);
		Protocol.SetResponse<SprotoType.req_update_online_time.response> (158);
		// The secretary messages use 114 to 116 and the per-user level updates use 117 to 120;
		// each one is registered with both a request and a response.
		Protocol.SetProtocol<req_update_secretary_level> (116);
		Protocol.SetRequest<SprotoType.req_update_secretary_level.request> (116);
		Protocol.SetResponse<SprotoType.req_update_secretary_level.response> (116);
		Protocol.SetProtocol<req_update_task_data> (122);
		Protocol.SetRequest<SprotoType.req_update_task_data.request> (122);
		Protocol.SetResponse<SprotoType.req_update_task_data.response> (122);
		Protocol.SetProtocol<req_update_user_auto_earn_lvl> (118);
		Protocol.SetRequest<SprotoType.req_update_user_auto_earn_lvl.request> (118);
		Protocol.SetResponse<SprotoType.req_update_user_auto_earn_lvl.response> (118);
		Protocol.SetProtocol<req_update_user_earn_lvl> (117);
		Protocol.SetRequest<SprotoType.req_update_user_earn_lvl.request> (117);
		Protocol.SetResponse<SprotoType.req_update_user_earn_lvl.response> (117);
		Protocol.SetProtocol<req_update_user_income_lvl> (119);
		Protocol.SetRequest<SprotoType.req_update_user_income_lvl.request> (119);
		Protocol.SetResponse<SprotoType.req_update_user_income_lvl.response> (119);
		Protocol.SetProtocol<req_update_user_secretary_mq_lvl> (120);
		Protocol.SetRequest<SprotoType.req_update_user_secretary_mq_lvl.request> (120);
		Protocol.SetResponse<SprotoType.req_update_user_secretary_mq_lvl.response> (120);
		Protocol.SetProtocol<req_update_zq_video_watch_count> (156);
		Protocol.SetRequest<SprotoType.req_update_zq_video_watch_count.request> (156);
		Protocol.SetResponse<SprotoType.req_update_zq_video_watch_count.response> (156);
		Protocol.SetProtocol<req_worship_frd_data> (148);
		Protocol.SetRequest<SprotoType.req_worship_frd_data.request> (148);
		Protocol.SetResponse<SprotoType.req_worship_frd_data.response> (148);
	}

	/// <summary>
	/// Marker type for tag 2. The @ is C#'s verbatim-identifier prefix, so the class is simply
	/// named get, which is the name SetProtocol&lt;get&gt; refers to. Like every nested class here
	/// it has no instance state, and its type and Tag constant are all it provides.
	/// </summary>
	public class @get
	{
		public const int Tag = 2;

		public @get() { }
	}

	public class gm
	{
		public const int Tag = 101;

		public gm() { }
	}

	public class handshake
	{
		/// <summary>
		/// Tag 1 is also S2CProtocol.heartbeat.Tag, so a Tag value only identifies a message
		/// together with the class it sits in.
		/// </summary>
		public const int Tag = 1;

		public handshake() { }
	}

	public class heartbeat
	{
		/// <summary>
		/// This is 3 here but 1 in S2CProtocol.heartbeat. Code outside these classes must name the
		/// enclosing class to get the intended heartbeat.
		/// </summary>
		public const int Tag = 3;

		public heartbeat() { }
	}

	public class login
	{
		public const int Tag = 100;

		public login() { }
	}

	public class req_add_item
	{
		public const int Tag = 104;

		public req_add_item() { }
	}

	public class req_all_frd_chat_data
	{
		public const int Tag = 110;

		public req_all_frd_chat_data() { }
	}

	public class req_backpack_data
	{
		public const int Tag = 103;

		public req_backpack_data() { }
	}

	public class req_buy_stock_market_data
	{
		public const int Tag = 131;

		public req_buy_stock_market_data() { }
	}

	public class req_change_frd
	{
		public const int Tag = 109;

		public req_change_frd() { }
	}

	public class req_frd_cap_data
	{
		public const int Tag = 123;

		public req_frd_cap_data() { }
	}

	public class req_frd_chat_data
	{
		public const int Tag = 111;

		public req_frd_chat_data() { }
	}

	public class req_frd_clo_fragment_data
	{
		public const int Tag = 137;

		public req_frd_clo_fragment_data() { }
	}

	public class req_frd_data
	{
		public const int Tag = 105;

		public req_frd_data() { }
	}

	public class req_get_clip_times_info_data
	{
		public const int Tag = 134;

		public req_get_clip_times_info_data() { }
	}

	public class req_get_fl_video_data
	{
		public const int Tag = 152;

		public req_get_fl_video_data() { }
	}

	public class req_get_frd_clo_fragment_data
	{
		public const int Tag = 136;

		public req_get_frd_clo_fragment_data() { }
	}

	public class req_get_frd_curent_times_data
	{
		public const int Tag = 129;

		public req_get_frd_curent_times_data() { }
	}

	public class req_get_frd_personal_pofile_data
	{
		public const int Tag = 142;

		public req_get_frd_personal_pofile_data() { }
	}

	public class req_get_girl_frd_data
	{
		public const int Tag = 147;

		public req_get_girl_frd_data() { }
	}

	public class req_get_guide_data
	{
		public const int Tag = 144;

		public req_get_guide_data() { }
	}

	public class req_get_online_task_data
	{
		public const int Tag = 157;

		public req_get_online_task_data() { }
	}

	public class req_get_prize_draw_data
	{
		public const int Tag = 138;

		public req_get_prize_draw_data() { }
	}

	public class req_get_stock_market_info_data
	{
		public const int Tag = 130;

		public req_get_stock_market_info_data() { }
	}

	public class req_get_time_task_data
	{
		public const int Tag = 149;

		public req_get_time_task_data() { }
	}

	public class req_get_zq_video_data
	{
		public const int Tag = 155;

		public req_get_zq_video_data() { }
	}

	public class req_give_gift_frd_data
	{
		public const int Tag = 126;

		public req_give_gift_frd_data() { }
	}

	public class req_rank_info
	{
		public const int Tag = 102;

		public req_rank_info() { }
	}

	public class req_read_frd_chat
	{
		public const int Tag = 113;

		public req_read_frd_chat() { }
	}

	public class req_recive_time_task_reward
	{
		public const int Tag = 151;

		public req_recive_time_task_reward() { }
	}

	public class req_redemption_code
	{
		public const int Tag = 146;

		public req_redemption_code() { }
	}

	public class req_secretary_data
	{
		public const int Tag = 115;

		public req_secretary_data() { }
	}

	public class req_sell_single_stock_market_data
	{
		public const int Tag = 133;

		public req_sell_single_stock_market_data() { }
	}

	public class req_sell_stock_market_data
	{
		public const int Tag = 132;

		public req_sell_stock_market_data() { }
	}

	public class req_set_auto_exp_lvl_data
	{
		public const int Tag = 141;

		public req_set_auto_exp_lvl_data() { }
	}

	public class req_set_frd_curent_times_data
	{
		public const int Tag = 128;

		public req_set_frd_curent_times_data() { }
	}

	public class req_set_frd_personal_pofile_data
	{
		public const int Tag = 143;

		public req_set_frd_personal_pofile_data() { }
	}

	public class req_set_guide_data
	{
		public const int Tag = 145;

		public req_set_guide_data() { }
	}

	public class req_set_prize_draw_data
	{
		public const int Tag = 139;

		public req_set_prize_draw_data() { }
	}

	public class req_set_time_task_data
	{
		public const int Tag = 150;

		public req_set_time_task_data() { }
	}

	public class req_show_frd_chat
	{
		public const int Tag = 112;

		public req_show_frd_chat() { }
	}

	public class req_start_frd_cap_data
	{
		public const int Tag = 125;

		public req_start_frd_cap_data() { }
	}

	public class req_task_data
	{
		public const int Tag = 121;

		public req_task_data() { }
	}

	public class req_unlock_frd
	{
		public const int Tag = 108;

		public req_unlock_frd() { }
	}

	public class req_unlock_secretary
	{
		public const int Tag = 114;

		public req_unlock_secretary() { }
	}

	public class req_up_frd_exp_data
	{
		public const int Tag = 127;

		public req_up_frd_exp_data() { }
	}

	public class req_update_clip_times_data
	{
		public const int Tag = 135;

		public req_update_clip_times_data() { }
	}

	public class req_update_fl_video_disc
	{
		public const int Tag = 153;

		public req_update_fl_video_disc() { }
	}

	public class req_update_fl_video_watch_count
	{
		public const int Tag = 154;

		public req_update_fl_video_watch_count() { }
	}

	public class req_update_frd_cap_data
	{
		public const int Tag = 124;

		public req_update_frd_cap_data() { }
	}

	public class req_update_frd_clo_data
	{
		public const int Tag = 140;

		public req_update_frd_clo_data() { }
	}

	public class req_update_frd_exp
	{
		public const int Tag = 107;

		public req_update_frd_exp() { }
	}

	public class req_update_frd_level
	{
		public const int Tag = 106;

		public req_update_frd_level() { }
	}

	public class req_update_online_task
	{
		public const int Tag = 159;

		public req_update_online_task() { }
	}

	public class req_update_online_time
	{
		public const int Tag = 158;

		public req_update_online_time() { }
	}

	public class req_update_secretary_level
	{
		public const int Tag = 116;

		public req_update_secretary_level() { }
	}

	public class req_update_task_data
	{
		public const int Tag = 122;

		public req_update_task_data() { }
	}

	public class req_update_user_auto_earn_lvl
	{
		public const int Tag = 118;

		public req_update_user_auto_earn_lvl() { }
	}

	public class req_update_user_earn_lvl
	{
		public const int Tag = 117;

		public req_update_user_earn_lvl() { }
	}

	public class req_update_user_income_lvl
	{
		public const int Tag = 119;

		public req_update_user_income_lvl() { }
	}

	public class req_update_user_secretary_mq_lvl
	{
		public const int Tag = 120;

		public req_update_user_secretary_mq_lvl() { }
	}

	public class req_update_zq_video_watch_count
	{
		public const int Tag = 156;

		public req_update_zq_video_watch_count() { }
	}

	public class req_worship_frd_data
	{
		public const int Tag = 148;

		public req_worship_frd_data() { }
	}
}

/// <summary>
/// Server-to-client table covering tags 1 to 8, with no gaps. No message here gets a response type,
/// and heartbeat also has no request type.
/// </summary>
public class S2CProtocol : ProtocolBase
{
	/// <summary>
	/// Built the same way as C2SProtocol.Instance but independently of it; initializing one table
	/// does not build the other.
	/// </summary>
	public static S2CProtocol Instance = new S2CProtocol();

	/// <summary>
	/// Uses the same registration pattern as the client table minus SetResponse, and is again
	/// ordered by name, so backpack_change (tag 7) is registered before heartbeat (tag 1).
	/// </summary>
	private S2CProtocol()
	{
		Protocol.SetProtocol<backpack_change> (7);
		Protocol.SetRequest<SprotoType.backpack_change.request> (7);
		// heartbeat only gets SetProtocol: tag 1 is known, but unlike every other server message
		// no request body type is tied to it.
		Protocol.SetProtocol<heartbeat> (1);
		// kick_user holds 8, the highest server tag, so a new server message would take 9.
		Protocol.SetProtocol<kick_user> (8);
		Protocol.SetRequest<SprotoType.kick_user.request> (8);
		Protocol.SetProtocol<s2c_test> (2);
		Protocol.SetRequest<SprotoType.s2c_test.request> (2);
		// The rank messages are numbered send_rank_data_start 3, send_rank_data 4 and
		// send_rank_data_end 5, while the registration order here is 4, 5, 3.
		Protocol.SetProtocol<send_rank_data> (4);
		Protocol.SetRequest<SprotoType.send_rank_data.request> (4);
		Protocol.SetProtocol<send_rank_data_end> (5);
		Protocol.SetRequest<SprotoType.send_rank_data_end.request> (5);
		Protocol.SetProtocol<send_rank_data_start> (3);
		Protocol.SetRequest<SprotoType.send_rank_data_start.request> (3);
		Protocol.SetProtocol<sync_game_currency> (6);
		Protocol.SetRequest<SprotoType.sync_game_currency.request> (6);
	}

	public class backpack_change
	{
		public const int Tag = 7;

		public backpack_change() { }
	}

	/// <summary>
	/// Has the same name as C2SProtocol.heartbeat but is a separate type, with Tag 1 to match the
	/// SetProtocol call above.
	/// </summary>
	public class heartbeat
	{
		public const int Tag = 1;

		public heartbeat() { }
	}

	public class kick_user
	{
		public const int Tag = 8;

		public kick_user() { }
	}

	public class s2c_test
	{
		public const int Tag = 2;

		public s2c_test() { }
	}

	public class send_rank_data
	{
		public const int Tag = 4;

		public send_rank_data() { }
	}

	public class send_rank_data_end
	{
		public const int Tag = 5;

		public send_rank_data_end() { }
	}

	public class send_rank_data_start
	{
		public const int Tag = 3;

		public send_rank_data_start() { }
	}

	public class sync_game_currency
	{
		public const int Tag = 6;

		public sync_game_currency() { }
	}
}
