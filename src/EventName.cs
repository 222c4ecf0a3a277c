/// <summary>
/// Event names used by the hall; each value is the same text the dispatchers and other listeners
/// use.
/// </summary>
public static class EventName
{
    public const string ChangeClothing = "ChangeClothing";
    public const string ChangeGf = "ChangeGf";
    public const string ChatRedChange = "ChatRedChange";
    public const string EarnMoneyUp = "EarnMoneyUp";
    public const string EnterMakeMoney = "EnterMakeMoney";
    public const string GetFrdCloFragmentData = "GetFrdCloFragmentData";
    public const string GetLoveGodGift = "GetLoveGodGift";
    public const string GFUpgrade = "GFUpgrade";
    public const string GuideComplete = "GuideComplete";
    public const string OnLineRewardRedChange = "OnLineRewardRedChange";
    public const string PanelClosed = "PanelClosed";
    public const string PanelCreated = "PanelCreated";
    public const string S2CSecretayinfo = "S2CSecretayinfo";
    public const string S2CSetAutoExpLvl = "S2CSetAutoExpLvl";
    public const string UpdateAutoExpLvl = "UpdateAutoExpLvl";
}
