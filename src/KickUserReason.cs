using UnityEngine;

public enum KickUserReason
{
	load_data_failed = 1, //获取角色数据失败!
	login_other_place = 2, //用户在其他地方登陆
	inactive = 3, //角色在线太久
	server_being_close = 4, //服务器正在关闭, 访问的角色太多
	banned_account = 5, //账户被封禁
	unknown_error = 6, //发现未知错误, 请及时反馈给管理员
	gm_maintain = 7, //服务器停机维护中
	request_too_fast = 8, //客户端Send请求频率过快
	kick_silent = 9, //静默时间段内不允许玩耍
	not_health_time = 10, //不在该玩家允许登权限时间
	servers_optimize = 11, //服务器优化
	reg_nums_limit = 12, //玩家注册过多
}
