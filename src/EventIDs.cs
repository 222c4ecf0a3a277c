/// <summary>
/// Event names used by the video, rank and upgrade views; other names of the GameEvent,
/// ServerEvent and UIEvent constants that the dispatchers use (SocketReConnect is NetMgr's own).
/// </summary>
public static class EventIDs
{
    public const string EnterMakeMoney = GameEvent.EnterMakeMoney;
    public const string GFUpgradeClose = GameEvent.GFUpgradeClose;
    public const string S2CGetGirlFrdData = ServerEvent.S2CGetGirlFrdData;
    public const string S2CGetWorshipFrd = ServerEvent.S2CGetWorshipFrd;
    public const string S2CReqRankInfo = ServerEvent.S2CReqRankInfo;
    public const string S2CReqRankInfoEnd = ServerEvent.S2CReqRankInfoEnd;
    public const string SocketReConnect = "SocketReConnect";
    public const string VideoPause = GameEvent.Video_Pause;
    public const string VideoPlayEnd = GameEvent.Video_Play_End;
    public const string VideoPlayError = GameEvent.Video_Play_Error;
    public const string VideoPlayStart = GameEvent.Video_Play_Start;
}
