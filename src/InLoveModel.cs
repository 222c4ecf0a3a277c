/*
 * Tracks the current girlfriend's clip play counts (入戏次数) under ids that combine tab type and
 * table id, and answers gallery and mainline video queries from the TLoveData and TLoveVideoData
 * tables. ReqClipTimes asks InLoveHandler for the counts whenever friend data arrives or the
 * girlfriend changes, and SetClipTimesData stores them. A clip counts as unlocked once its count
 * is above 0, so ReqAddTimes, optionally behind a reward ad, is what unlocks videos.
 */
using System.Collections.Generic;
using HotUpdateScripts;
using SprotoType;
using UnityEngine;

/// <summary>
/// 恋爱：主线恋爱视频（TLoveVideoData）和恋爱图鉴（TLoveData）的入戏次数
/// </summary>
public class InLoveModel : AModelBase
{
    // 主线视频和图鉴的 id 会重复，入戏次数的 id 带上页签类型
    private const int ClipTypeBase = 100000;

    // 当前女友的入戏次数：带类型的 id -> 次数
    private readonly Dictionary<int, int> _clipTimes = new Dictionary<int, int>();

    public override void OnInit()
    {
        EventMgr.AddEventListener("S2CGetFriendData", ReqClipTimes);
        EventMgr.AddEventListener("ChangeGf", ReqClipTimes);
    }

    public override void OnClear()
    {
        EventMgr.RemoveEventListener("S2CGetFriendData", ReqClipTimes);
        EventMgr.RemoveEventListener("ChangeGf", ReqClipTimes);
        _clipTimes.Clear();
    }

    private void ReqClipTimes()
    {
        // No request is sent while the girlfriend id is 0 or negative.
        int gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        if (gfId <= 0)
        {
            return;
        }
        MsgRegister.GetHandle<InLoveHandler>().ReqClipTimes(gfId);
    }

    #region 入戏次数

    public void ClearClipTimesData()
    {
        // Clears without raising UpdateClipTimes.
        _clipTimes.Clear();
    }

    public void SetClipTimesData(int id, int num)
    {
        // An event goes out per id, so storing counts for five clips raises UpdateClipTimes five
        // times.
        _clipTimes[id] = num;
        EventMgr.Dispatch("UpdateClipTimes");
    }

    public int GetClipTimes(InLoveTabType tabType, int id)
    {
        return _clipTimes.TryGetValue(GetClipId(tabType, id), out int num) ? num : 0;
    }

    public bool IsVideoUnlock(InLoveTabType tabType, int id)
    {
        return GetClipTimes(tabType, id) > 0;
    }

    /// <summary>
    /// 增加入戏次数，showAd 时先看广告
    /// </summary>
    public void ReqAddTimes(InLoveTabType tabType, int id, int num = 1, bool showAd = false)
    {
        int gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        int clipId = GetClipId(tabType, id);
        if (!showAd)
        {
            MsgRegister.GetHandle<InLoveHandler>().ReqUpdateClipTimes(gfId, clipId, num);
            return;
        }
        // gfId and clipId are taken before the ad, so the request made on success targets the clip
        // chosen at the time even if the girlfriend changes during the ad; a skipped ad sends
        // nothing.
        SDKMgr.Instance.ShowRewardAd(() =>
        {
            MsgRegister.GetHandle<InLoveHandler>().ReqUpdateClipTimes(gfId, clipId, num);
        }, () =>
        {
            Debug.Log("未看完视频");
        }, "恋爱解锁", 1001);
    }

    /// <summary>
    /// 第一次送出礼物后自动解锁该礼物的专属视频
    /// </summary>
    public void CheckPlayedGiftVideo(int itemId)
    {
        int gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        List<TLoveData> loves = GetLoves(gfId, (int)InLoveTabType.ExclusiveGift);
        TLoveData loveData = loves.Find(item => item.ItemId == itemId);
        if (loveData == null)
        {
            return;
        }
        int clipTimes = GetClipTimes(InLoveTabType.ExclusiveGift, loveData.Id);
        // Tops the count up to ADTimes with no ad: with ADTimes 3 and a count of 1 it requests 2
        // more; a count already at 3 or above sends nothing.
        if (clipTimes < loveData.ADTimes)
        {
            ReqAddTimes(InLoveTabType.ExclusiveGift, loveData.Id, loveData.ADTimes - clipTimes);
        }
    }

    private int GetClipId(InLoveTabType tabType, int id)
    {
        // Example: a tab value of 2 and id 15 give 200015; ids of 100000 or more would fall into
        // the next tab's range.
        return (int)tabType * ClipTypeBase + id;
    }

    #endregion

    #region 恋爱图鉴

    /// <summary>
    /// 某个女友的图鉴，按页签（TabIndex）分组
    /// </summary>
    public SortedDictionary<int, List<TLoveData>> GetLoveDatas(int gfId)
    {
        // Sorted by TabIndex so tabs come out in ascending order; rows keep table order inside
        // each tab.
        SortedDictionary<int, List<TLoveData>> tabDict = new SortedDictionary<int, List<TLoveData>>();
        TLoveData[] loveDatas = Singleton<TLoveDataManager>.Instance.GetAllItem();
        for (int i = 0; i < loveDatas.Length; i++)
        {
            if (loveDatas[i].RoleId != gfId)
            {
                continue;
            }
            if (!tabDict.TryGetValue(loveDatas[i].TabIndex, out List<TLoveData> list))
            {
                list = new List<TLoveData>();
                tabDict.Add(loveDatas[i].TabIndex, list);
            }
            list.Add(loveDatas[i]);
        }
        return tabDict;
    }

    public List<TLoveData> GetLoves(int gfId, int tabIndex)
    {
        // The whole grouping is rebuilt just to pick one tab; an unknown tab gives a new empty
        // list.
        return GetLoveDatas(gfId).TryGetValue(tabIndex, out List<TLoveData> list) ? list : new List<TLoveData>();
    }

    #endregion

    #region 主线恋爱视频

    /// <summary>
    /// 当前女友的主线视频（表顺序）
    /// </summary>
    public List<TLoveVideoData> GetLoveVideoDatas()
    {
        int gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        List<TLoveVideoData> list = new List<TLoveVideoData>();
        TLoveVideoData[] videoDatas = Singleton<TLoveVideoDataManager>.Instance.GetAllItem();
        for (int i = 0; i < videoDatas.Length; i++)
        {
            if (videoDatas[i].RoleId == gfId)
            {
                list.Add(videoDatas[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// 当前主线视频：第一个还没看过的
    /// </summary>
    public TLoveVideoData GetCurLoveVideo()
    {
        // Null when every mainline video has been played at least once.
        return GetLoveVideoDatas().Find(item => !IsVideoUnlock(InLoveTabType.MainLine, item.Id));
    }

    /// <summary>
    /// 下一个主线视频：第一个等级还没达到的
    /// </summary>
    public TLoveVideoData GetNextLoveVideo()
    {
        frd_info frdData = ModelRegister.GetModel<PlayerModel>().GetFrdData();
        if (frdData == null)
        {
            return null;
        }
        // First video in table order above the current level, or null when there is none.
        return GetLoveVideoDatas().Find(item => item.RoleLv > frdData.lvl);
    }

    /// <summary>
    /// 视频是否可以开始恋爱：等级已到且还没看过
    /// </summary>
    public bool CheckLoveVideo(TLoveVideoData videoData)
    {
        frd_info frdData = ModelRegister.GetModel<PlayerModel>().GetFrdData();
        if (videoData == null || frdData == null)
        {
            return false;
        }
        // Example: at level 5 a video with RoleLv 5 and a count of 0 passes; once its count is 1
        // it no longer does.
        return frdData.lvl >= videoData.RoleLv && !IsVideoUnlock(InLoveTabType.MainLine, videoData.Id);
    }

    #endregion
}
