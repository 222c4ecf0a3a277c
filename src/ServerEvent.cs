/// <summary>
/// Holds string names for events tied to server replies and data refreshes, covering chat, friend,
/// secretary, money-level, stock, prize-draw, clothing, redeem-code, ranking and limited-task data.
/// Most names use an S2C prefix, but the refresh and change names in the middle do not. All are
/// compile-time consts that are copied into the code that uses them.
/// </summary>
public class ServerEvent
{
    public const string S2CGetChatListData = "S2CGetChatListData";

    public const string S2CGetFrdChatData = "S2CGetFrdChatData";

    public const string S2CShowFrdChatData = "S2CShowFrdChatData";

    public const string S2CReadFrdChatData = "S2CReadFrdChatData";

    public const string S2CGetFriendData = "S2CGetFriendData";

    /// <summary>
    /// The value is spelled "Secretay", so it must be matched exactly as written.
    /// </summary>
    public const string S2CSecretayinfo = "S2CSecretayinfo";

    /// <summary>
    /// The value is all lower case after the prefix, so code that matches the raw text must use it
    /// exactly.
    /// </summary>
    public const string S2Crequpdateuserautoearnlvl = "S2Crequpdateuserautoearnlvl";

    public const string S2Cupdateuserincomelvl = "S2Cupdateuserincomelvl";

    public const string S2CAddSecretary = "S2CAddSecretary";

    public const string MakeMoneyLevelChange = "MakeMoneyLevelChange";

    public const string FreshSecretaryInfo = "FreshSecretaryInfo";

    public const string FreshSecretaryInfoById = "FreshSecretaryInfoById";

    public const string FreshSecretaryMqlvl = "FreshSecretaryMqlvl";

    public const string S2CUpdateFrdCapData = "S2CUpdateFrdCapData";
    /// <summary>
    /// The ById variant has its own value, distinct from S2CUpdateFrdCapData.
    /// </summary>
    public const string S2CUpdateFrdCapDataById = "S2CUpdateFrdCapDataById";

    public const string S2CGetGoodOpinionBet = "S2CGetGoodOpinionBet";

    public const string S2CGetStockinfo = "S2CGetStockinfo";

    public const string S2CBuyStock = "S2CBuyStock";

    public const string S2CSellAllStock = "S2CSellAllStock";

    public const string S2CSellSingleStock = "S2CSellSingleStock";

    /// <summary>
    /// From here down to InitGFData, each short note below a constant describes that constant, not
    /// the one that follows.
    /// </summary>
    public const string InitPrizeDrawData = "InitPrizeDrawData"; 
    //初始化抽奖数据
    public const string GetFrdCloFragmentData = "GetFrdCloFragmentData";
    //抽到碎片
    public const string FragmentChange = "FragmentChange";
    //碎片变更
    public const string ReflashTurntable = "ReflashTurntable";
    //抽完碎片假数据刷新
    public const string ReBornTurntable = "ReBornTurntable";
    //假数据刷新
    public const string EarnMoneyUp = "EarnMoneyUp";
    //赚钱能力提升
    public const string UseShuiPian = "UseShuiPian";
    //使用水片
    public const string ChangeClothing = "ChangeClothing";
    //换衣服
    public const string ReflashData = "ReflashData";
    //信息刷新
    public const string InitGFData = "InitGFData";
    //初始化女朋友数据
    public const string S2CRedeemCode = "S2CRedeemCode";
    
    public const string S2CSetAutoExpLvl = "S2CSetAutoExpLvl";
    
    public const string S2CReqRankInfo = "S2CReqRankInfo";

    public const string S2CGetGirlFrdData = "S2CGetGirlFrdData";
    
    public const string S2CReqRankInfoEnd = "S2CReqRankInfoEnd";
    
    public const string S2CGetWorshipFrd = "S2CGetWorshipFrd";
    
    public const string S2CGetLimitTaskData = "S2CGetLimitTaskData";
    
    public const string S2CGetLimitTaskReward = "S2CGetLimitTaskReward";
}
