/// <summary>
/// Holds the names of client-side game events as string constants, covering video playback, level
/// changes, login, bag, girlfriend, task, currency, guide, check-in, online-reward and ad-reward
/// updates. The values are compile-time consts, so they are copied into the code that uses them,
/// and a changed value means that code must be rebuilt. Names and values do not always match:
/// AdvertisingWelfareRefresh carries "GetWelfareReward", so any code that works with the raw text
/// must use the value, not the name.
/// </summary>
public class GameEvent
{
    // 播放
    public const string Video_Play_Start = "VideoPlayStart"; // 视频播放开始
    public const string Video_Play_End = "VideoPlayEnd"; // 视频播放结束
    public const string Video_Play_Error = "VideoPlayError"; // 视频播放错误
    /// <summary>
    /// The value keeps the spelling "Waitting", so any code that matches the raw text must spell it
    /// the same way.
    /// </summary>
    public const string Video_Play_Waitting = "VideoPlayWaitting"; // 视频播放缓冲
    public const string Video_Pause = "VideoPause";

    public const string Version_NewMessage = "VersionNewMessage"; // 新的消息

    // 地图关卡
    // 关卡开始改变
    public const string NodeStartChange = "NodeStartChange";

    /// <summary>
    /// This is the game's own login-success name; SDKEvent holds a separate SDK login constant with
    /// a different value.
    /// </summary>
    public const string LoginInSuc = "LoginInSuc";

    /// <summary>
    /// 关卡改变
    /// </summary>
    public const string NodeChanged = "NodeChanged";

    /// <summary>
    /// 系统开启
    /// </summary>
    public const string SystemOpen = "SystemOpen";

    /// <summary>
    /// 背包道具改变
    /// </summary>
    public const string BagItemChanged = "BagItemChanged";

    /// <summary>
    /// 女友升星
    /// </summary>
    public const string GFUpgrade = "GFUpgrade";

    //女友升星界面关闭
    public const string GFUpgradeClose = "GFUpgradeClose";

    /// <summary>
    /// 女友心率改变
    /// </summary>
    public const string GFHeartRateChange = "GFHeartRateChange";

    /// <summary>
    /// 任务完成
    /// </summary>
    public const string TaskComplete = "TaskComplete";

    /// <summary>
    /// 任务进度更新
    /// </summary>
    public const string TaskProgressUpdate = "TaskProgressUpdate";

    /// <summary>
    /// 更新好友经验
    /// </summary>
    public const string UpdateFrdExp = "UpdateFrdExp";

    /// <summary>
    /// 更新斯卡币等级
    /// </summary>
    public const string UpdateMoneyLvl = "UpdateMoneyLvl";

    /// <summary>
    /// 更新礼物赠送累计次数
    /// </summary>
    public const string UpdateSendGiftTimes = "UpdateSendGiftTimes";

    /// <summary>
    /// 更新货币数量
    /// </summary>
    public const string UpdateCurrencyNum = "UpdateCurrencyNum";

    public const string ChangeGf = "ChangeGf";

    public const string UpdateLikabilityLvl = "UpdateLikabilityLvl";

    /// <summary>
    /// 更新自动提升经验等级
    /// </summary>
    public const string UpdateAutoExpLvl = "UpdateAutoExpLvl";

    public const string UpdateClipTimes = "UpdateClipTimes";

    /// <summary>
    /// The value keeps the spelling "Auo", and exact string matches must use it as written.
    /// </summary>
    public const string IfOpenAuoClick = "IfOpenAuoClick";

    public const string GuideComplete = "GuideComplete";

    /// <summary>
    /// The value has a lower-case "t" in "turntable", which matters wherever event names are
    /// compared as exact strings.
    /// </summary>
    public const string Openturntable = "Openturntable";

    public const string GetLoveGodGift = "GetLoveGodGift";

    public const string EnterMakeMoney = "EnterMakeMoney";

    public const string CloseGXHD = "CloseGXHD";

    public const string ChatRedChange = "ChatRedChange";

    public const string SecretaryMoney = "SecretaryMoney";

    public const string ClickExerciseItem = "ClickExerciseItem";

    public const string SevenDayCheckInRefresh = "SevenDayCheckInRefresh";
    
    //领取在线奖励，时间刷新。
    public const string OnLineRewardGetRefresh = "OnLineRewardGetRefresh";
    //在线奖励红点变化
    public const string OnLineRewardRedChange = "OnLineRewardRedChange";

    //广告视频

    // 视频广告打折打折刷新
    public const string AdvertisingWelfareDisCount = "AdvertisingWelfareDisCount";

    // 领取广告奖励刷新
    public const string AdvertisingWelfareRefresh = "GetWelfareReward";
    // 领取双倍收益次数刷新
    public const string DoubleEarningsWatchRefresh = "DoubleEarningsWatchRefresh";
}
