/// <summary>
/// Error codes the server returns in error_code; 100000 is the only success. Every code has a row
/// in TErrorCodeMsgData with the text CommonHelper.CheckErrorCode shows.
/// </summary>
public enum ERROR_CODE
{
    SUCCESS = 100000,                           //成功
    PARAM_ERROR = 100001,                       //参数错误
    NOT_LOGIN = 100002,                         //未登录
    LOGIN_FAILED = 100003,                      //登录失败
    CONFIG_NOT_FOUND = 100004,                  //配置不存在
    // 100005 stays unused: CommonHelper's comment shows it as a code without a table row.
    GOLD_NOT_ENOUGH = 100006,                   //金币不足
    ITEM_NOT_ENOUGH = 100007,                   //道具不足
    LEVEL_MAX = 100008,                         //已达最高等级
    LEVEL_NOT_ENOUGH = 100009,                  //等级不足
    GIRL_FRIEND_LOCKED = 100010,                //女友未解锁
    GIRL_FRIEND_UNLOCKED = 100011,              //女友已解锁
    TIMES_NOT_ENOUGH = 100012,                  //次数不足
    REWARD_HAVE_RECEIVED = 100013,              //奖励已领取
    TASK_NOT_FINISHED = 100014,                 //任务未完成
    STOCK_NOT_ENOUGH = 100015,                  //股票不足
    REDEMPTION_CODE_NOT_EXIST = 100016,         //兑换码不存在
    RANK_NO_DATA = 100017,                      //暂无排行数据
    REDEMPTION_CODE_HAVE_EXCHANGED = 100018,    //兑换码已兑换
}
