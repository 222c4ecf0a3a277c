/// <summary>
/// Event names used by the video, rank and upgrade views; each value is the same text the
/// dispatchers use.
/// </summary>
public static class EventIDs
{
    public const string EnterMakeMoney = "EnterMakeMoney";
    public const string GFUpgradeClose = "GFUpgradeClose";
    public const string S2CGetGirlFrdData = "S2CGetGirlFrdData";
    public const string S2CGetWorshipFrd = "S2CGetWorshipFrd";
    public const string S2CReqRankInfo = "S2CReqRankInfo";
    public const string S2CReqRankInfoEnd = "S2CReqRankInfoEnd";
    public const string SocketReConnect = "SocketReConnect";
    public const string VideoPause = "VideoPause";
    public const string VideoPlayEnd = "VideoPlayEnd";
    public const string VideoPlayError = "VideoPlayError";
    public const string VideoPlayStart = "VideoPlayStart";
}
