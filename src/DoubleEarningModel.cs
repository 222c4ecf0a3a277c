/*
 * Counts ads watched toward an income boost. Each finished ad sends the new count; reaching
 * targetVideoNum also requests income_lvl plus 10 and sends 0 instead. The local count changes
 * only through SetVideoNum, which dispatches DoubleEarningsWatchRefresh, or through OnClear's
 * reset.
 */
using UnityEngine;

/// <summary>
/// 赚钱翻倍：连续看够 targetVideoNum 个广告，收益倍数一次提升 10 级
/// </summary>
public class DoubleEarningModel : AModelBase
{
    public DoubleEarningsData doubleEarningsData;

    // 需要连续观看的视频个数
    public long targetVideoNum = 10;

    public override void OnInit()
    {
    }

    public override void OnClear()
    {
        doubleEarningsData = new DoubleEarningsData();
    }

    /// <summary>
    /// 看一个广告：计数+1，看够后提升收益倍数并清零
    /// </summary>
    public void WatchVideo()
    {
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail, "赚钱翻倍", 1008);
    }

    private void ShowAdSucc()
    {
        // With 9 watched and a target of 10, this ad makes 10, so the level request goes out and
        // the count sent is 0.
        long videoNum = doubleEarningsData.videoNum + 1;
        if (videoNum >= targetVideoNum)
        {
            long incomeLvl = ModelRegister.GetModel<PlayerModel>().Getincome_lvl();
            NetMgr.GetHandler<DoubleEarningHandler>().Req_updateuserincomelvl(incomeLvl + 10);
            videoNum = 0;
        }
        NetMgr.GetHandler<DoubleEarningHandler>().Req_update_zq_video_watch_count(videoNum);
    }

    private void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }

    #region S2C协议
    public void InitVideoData(long videoNum)
    {
        SetVideoNum(videoNum);
    }

    public void SetVideoNum(long videoNum)
    {
        doubleEarningsData.videoNum = videoNum;
        EventMgr.Dispatch("DoubleEarningsWatchRefresh");
    }
    #endregion
}
