/// <summary>
/// Event names used by the hall; other names of the GameEvent, ServerEvent and UIEvent constants
/// that the dispatchers and other listeners use.
/// </summary>
public static class EventName
{
    public const string ChangeClothing = ServerEvent.ChangeClothing;
    public const string ChangeGf = GameEvent.ChangeGf;
    public const string ChatRedChange = GameEvent.ChatRedChange;
    public const string EarnMoneyUp = ServerEvent.EarnMoneyUp;
    public const string EnterMakeMoney = GameEvent.EnterMakeMoney;
    public const string GetFrdCloFragmentData = ServerEvent.GetFrdCloFragmentData;
    public const string GetLoveGodGift = GameEvent.GetLoveGodGift;
    public const string GFUpgrade = GameEvent.GFUpgrade;
    public const string GuideComplete = GameEvent.GuideComplete;
    public const string OnLineRewardRedChange = GameEvent.OnLineRewardRedChange;
    public const string PanelClosed = UIEvent.Panel_Closed;
    public const string PanelCreated = UIEvent.Panel_Created;
    public const string S2CSecretayinfo = ServerEvent.S2CSecretayinfo;
    public const string S2CSetAutoExpLvl = ServerEvent.S2CSetAutoExpLvl;
    public const string UpdateAutoExpLvl = GameEvent.UpdateAutoExpLvl;
}
