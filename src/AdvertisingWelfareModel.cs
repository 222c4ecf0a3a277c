/*
 * Tracks girlfriend-welfare ad watches and the discount flag, and splits the watch count over
 * three stages whose needs come from the TLoveWelfareData rows of stages 2 to 4. A finished ad
 * only asks the server for the new total. InitData, SetDiscount and SetVideoCount store the
 * server's values, rebuild the stage arrays through RefreshStage and dispatch GetWelfareReward.
 */
using System;
using System.Collections.Generic;
using HotUpdateScripts;
using UnityEngine;

/// <summary>
/// 女友福利：看广告的次数按阶段（TLoveWelfareData 的 BelongingStage 2~4）解锁视频，可打折
/// </summary>
public class AdvertisingWelfareModel : AModelBase
{
    public AdvertisingWelfareData advertisingWelfareData = new AdvertisingWelfareData();

    public override void OnInit()
    {
    }

    public override void OnClear()
    {
        advertisingWelfareData = new AdvertisingWelfareData();
    }

    public void req_get_fl_video_data()
    {
        MsgRegister.GetHandle<AdvertisingWelfareHandler>().Req_get_fl_video_data();
    }

    /// <summary>
    /// 某一阶段的福利视频
    /// </summary>
    public List<TLoveWelfareData> GetLoveWelfareList(int stage)
    {
        // A new list on each call, in table order; it is empty when no row has that stage.
        List<TLoveWelfareData> list = new List<TLoveWelfareData>();
        TLoveWelfareData[] datas = Singleton<TLoveWelfareDataManager>.Instance.GetAllItem();
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].BelongingStage == stage)
            {
                list.Add(datas[i]);
            }
        }
        return list;
    }

    #region 看广告

    /// <summary>
    /// 看福利视频：还没打折时先弹打折界面（它倒计时后自动进入广告）
    /// </summary>
    public void ReqWatchAd()
    {
        // Once the third stage is filled, no further ad is shown.
        if (advertisingWelfareData.rewardGet[2] > 0)
        {
            return;
        }
        if (!advertisingWelfareData.isDiscount)
        {
            UIFramework.UIManager.Instance.Show<AdvertisingWelfareDiscountView>();
            return;
        }
        SDKMgr.Instance.ShowRewardAd(AddVideoCount, ShowAdFail, "女友福利", 1016);
    }

    /// <summary>
    /// 打折生效后：showAd 时看完广告再回调，否则直接回调
    /// </summary>
    public void ReqDiscountAd(Action callback, bool showAd)
    {
        if (!showAd)
        {
            callback?.Invoke();
            return;
        }
        SDKMgr.Instance.ShowRewardAd(() =>
        {
            // The watch is counted before the callback runs, so the count request goes out first.
            AddVideoCount();
            callback?.Invoke();
        }, ShowAdFail, "女友福利", 1016);
    }

    public void ReqWelfareDiscount()
    {
        // 已经打折（比如倒计时结束后又点了关闭）就不再请求，直接往下走
        if (advertisingWelfareData.isDiscount)
        {
            // SetDiscount sends this same event after the server answers, so listeners move on
            // either way.
            EventMgr.Dispatch(EventDefine.AdvertisingWelfareDisCount);
            return;
        }
        MsgRegister.GetHandle<AdvertisingWelfareHandler>().Req_update_fl_video_disc();
    }

    private void AddVideoCount()
    {
        // Sends the new total, not an increment: with 4 watched it requests 5.
        MsgRegister.GetHandle<AdvertisingWelfareHandler>().Req_update_fl_video_watch_count(advertisingWelfareData.videoCount + 1);
    }

    private void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }

    #endregion

    #region S2C协议

    public void InitData(SprotoType.req_get_fl_video_data.response resp)
    {
        // Any flag other than 1 means no discount.
        advertisingWelfareData.isDiscount = resp.discount_flag == 1;
        advertisingWelfareData.videoCount = resp.watch_count;
        RefreshStage();
        EventMgr.Dispatch("GetWelfareReward");
    }

    public void SetDiscount(bool isDiscount)
    {
        advertisingWelfareData.isDiscount = isDiscount;
        RefreshStage();
        EventMgr.Dispatch("GetWelfareReward");
        EventMgr.Dispatch(EventDefine.AdvertisingWelfareDisCount);
    }

    public void SetVideoCount(long videoCount)
    {
        advertisingWelfareData.videoCount = videoCount;
        RefreshStage();
        EventMgr.Dispatch("GetWelfareReward");
    }

    #endregion

    // 已看次数依次填满三个阶段（每段需要 UnlockingCondition 次，打折时 DiscountUnlocking 次）
    private void RefreshStage()
    {
        AdvertisingWelfareData data = advertisingWelfareData;
        long rest = data.videoCount;
        data.stage = -1;
        for (int i = 0; i < 3; i++)
        {
            // Only each stage's first row sets its need.
            TLoveWelfareData welfareData = GetLoveWelfareList(i + 2)[0];
            int need = data.isDiscount ? welfareData.DiscountUnlocking : welfareData.UnlockingCondition;
            // With 7 watched and 3 needed per stage, the stages take 3, 3 and 1, so rewardVideos
            // is 3,3,1, rewardGet is 1,1,0 and stage is 2.
            int num = (int)Math.Min(rest, need);
            rest -= num;
            data.rewardVideos[i] = num;
            // A need of 0 counts as filled with no videos.
            data.rewardGet[i] = num >= need ? 1 : 0;
            if (data.stage < 0 && data.rewardGet[i] == 0)
            {
                data.stage = i;
            }
        }
        // Stage is the first unfilled one; with all three filled it stays -1 and is set to the
        // last, 2.
        if (data.stage < 0)
        {
            data.stage = 2;
        }
    }
}
