/*
 * Holds the logged-in user's record, the girlfriend list, per-role level tables, girlfriend
 * capacity lists and the experience-spending flow. SetUserData and SetFrdData must run before most
 * accessors, which read userData and frdInfos directly. Setters that matter to the UI dispatch
 * events such as UpdateCurrencyNum, GFUpgrade and ChangeGf. AddFrdExp applies experience and gold
 * locally at once and sends their sums to the server 0.5 seconds after the last call. A
 * TaskComplete event may trigger a level-up request.
 */
using HotUpdateScripts;
using SprotoType;
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;
using UnityTimer;

/// <summary>
/// JsonUtility fills public fields by name, so these names must match the JSON keys.
/// </summary>
public class UserData
{
    //对应gf表里的索引
    public int girl_friend;
    //账户id
    public string account_id;
    //角色ID
    public string uid;
    //金币
    public long gold;
    //心动等级
    public long earn_lvl;
    //自动心动等级
    public long auto_earn_lvl;
    //心向往之等级
    public long income_lvl;
    //私约秘卷等级
    public long secretary_mq_lvl;
    //好感度等级
    public int likability_lvl;
    //离线时长
    public long offline_time;
    //涨经验等级
    public int auto_exp_lvl;
    //是否加载大视频
    public int if_video;
    //unionId
    public string unionid;
}

public class PlayerModel : AModelBase
{
    private UserData userData;
    private List<frd_info> frdInfos;
    private Timer sendExpTimer;
    /// <summary>
    /// Keyed by RoleIndex, the girlfriend's position; each list is sorted by Leved so that index
    /// level-1 gives that level's row.
    /// </summary>
    Dictionary<int , List<TRoleUpgradeData>> roleUpgradeDic = new Dictionary<int, List<TRoleUpgradeData>>();
    /// <summary>
    /// Keyed by RoleId and sorted by Rolelv; GetRoleLvCfg looks it up by girlfriend id.
    /// </summary>
    Dictionary<int, List<TRoleLevelData>> roleLevelDic = new Dictionary<int, List<TRoleLevelData>>();
    /// <summary>
    /// SetFrdCapInfo keeps one girlfriend's list here at a time.
    /// </summary>
    Dictionary<int, List<frd_cap_info>> frdCapInfoDic = new Dictionary<int, List<frd_cap_info>>();
    /// <summary>
    /// totalExp and totalGold sum spending since the last server send.
    /// </summary>
    private long totalExp = 0;
    private long totalGold = 0;
    public override void OnInit()
    {
        // Both builders return early once filled, so a repeated OnInit does not duplicate rows.
        SetUpgradeCfg();
        SetRoleLevelCfg();
        EventMgr.AddEventListener("TaskComplete", OnTaskComplete);
    }
    public override void OnClear()
    {
        this.userData = null;
        this.frdInfos = null;
        EventMgr.RemoveEventListener("TaskComplete", OnTaskComplete);
    }
    public void SetCurrencyById(long id, string quality, string change)
    {
        // Only the gold id is handled; quality must parse as a long, or long.Parse throws.
        if (id == (int)CurrencyId.Gold)
        {
            SetGold(long.Parse(quality));
        }
    }

    public void SetFrdCapInfo (int frd_id, List<frd_cap_info> info)
    {
        if (info == null)
        {
            Debug.LogError("=========女友能力信息为null:" + frd_id);
            return;
        }
        // Clearing drops any other girlfriend's list, so only frd_id's remains.
        frdCapInfoDic.Clear();
        frdCapInfoDic.Add(frd_id, info);
    }

    public void UpdFrdCapInfo (int frd_id, int cap_id, frd_cap_info info)
    {
        long emptyNum = 0;
        // A missing key yields an empty list, so the add path below always runs and stores it.
        frdCapInfoDic.TryGetValue(frd_id, out var dataList);
        dataList ??= new List<frd_cap_info>();

        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].id != info.id)
            {
                emptyNum++;
            }
        }
        // The add path runs when no entry shares info.id; ids {1,2} with info.id 3 give emptyNum
        // 2, equal to Count, so info is appended.
        if (emptyNum == dataList.Count)
        {
            dataList.Add(info);
            if (frdCapInfoDic.ContainsKey(frd_id))
            {
                frdCapInfoDic[frd_id] = dataList;
            }
            else
            {
                frdCapInfoDic.Add(frd_id , dataList);
            }

            return;
        }
        
        // This point is reached only when the key already existed, so the indexer cannot throw;
        // the update matches entries by cap_id.
        foreach (var item in frdCapInfoDic[frd_id])
        {
            if (item.id == cap_id)
            {
                item.num = info.num;
                item.begin_time = info.begin_time;
                return;
            }
        }
    }

    public List<frd_cap_info> GetFrdCapInfo (int frd_id)
    {
        if (!frdCapInfoDic.TryGetValue(frd_id, out var info))
        {
            return null;
        }
        return info;
    }

    //根据女友id和type获取女友能力信息
    public frd_cap_info GetFrdCapInfoByFrdId  (int frd_id, int type)
    {
        if (!frdCapInfoDic.TryGetValue(frd_id, out var info))
        {
            return null;
        }

        frd_cap_info result = null;
        // There is no break, so the last entry with a matching id is returned.
        foreach (var item in info)
        {
            if (item.id == type)
            {
                result = item;
            }
        }

        return result;
    }

    //根据当前女友和type获取女友能力信息
    public frd_cap_info GetFrdCapInfoByFrdId(int type)
    {
        var gFid = GetGfId();
        return GetFrdCapInfoByFrdId(gFid, type);
    }

    private void SetUpgradeCfg()
    {
        if (this.roleUpgradeDic.Keys.Count > 0)
        {
            return;
        }
        var cfgs = Singleton<TRoleUpgradeDataManager>.Instance.GetAllItem();
        for (int i = 0; i < cfgs.Length; i++)
        {
            var index = cfgs[i].RoleIndex;
            if (!roleUpgradeDic.TryGetValue(index, out var data))
            {
                data = new List<TRoleUpgradeData>();
                roleUpgradeDic.Add(index, data);
            }
            data.Add(cfgs[i]);
        }

        foreach (var upgradeData in roleUpgradeDic.Values)
        {
            upgradeData.Sort((data1, data2) => data1.Leved.CompareTo(data2.Leved));
        }
    }

    private void SetRoleLevelCfg()
    {
        if (this.roleLevelDic.Keys.Count > 0)
        {
            return;
        }
        var cfgs = Singleton<TRoleLevelDataManager>.Instance.GetAllItem();
        for (int i = 0; i < cfgs.Length; i++)
        {
            var index = cfgs[i].RoleId;
            if (!roleLevelDic.TryGetValue(index, out var data))
            {
                data = new List<TRoleLevelData>();
                roleLevelDic.Add(index, data);
            }
            data.Add(cfgs[i]);
        }

        foreach (var upgradeData in roleLevelDic.Values)
        {
            upgradeData.Sort((data1, data2) => data1.Rolelv.CompareTo(data2.Rolelv));
        }
    }

    /// <summary>
    /// level is 1-based under the girlfriend's position: level 3 returns upgradeDatas[2], and 0 or
    /// a level past the list returns null.
    /// </summary>
    public TRoleUpgradeData GetUpgradeCfg(int level)
    {
        if (!roleUpgradeDic.TryGetValue(GetGfIndex(), out var upgradeDatas))
        {
            return null;
        }
        if (level < 1 || level > upgradeDatas.Count)
        {
            return null;
        }
        return upgradeDatas[level-1];
    }

    public TRoleLevelData GetRoleLvCfg(int level)
    {
        // This table is keyed by girlfriend id, while GetUpgradeCfg uses her position.
        if (!roleLevelDic.TryGetValue(GetGfId(), out var roleLevelDatas))
        {
            return null;
        }
        if (level < 1 || level > roleLevelDatas.Count)
        {
            return null;
        }
        return roleLevelDatas[level - 1];
    }

    private void OnTaskComplete()
    {
        CheckUpgrade();
    }

    private void CheckUpgrade()
    {
        var taskModel = ModelRegister.GetModel<TaskModel>();
        if (!taskModel.IsUpgradeTaskComplete())
        {
            return;
        }
        // Only the next level is requested; the local level changes when UpdateFrdDataLv applies
        // the server's reply.
        int newLv = (int)GetFrdData().lvl + 1;
        MsgRegister.GetHandle<PlayerHandler>().ReqUpdateFrdLv(GetGfId(), newLv);
    }

    public void SetUserData(string dataJson)
    {
        userData = JsonUtility.FromJson<UserData>(dataJson);
        // A present unionid is forwarded to the SDK, and a girl_friend of 0 or more triggers a
        // capacity request.
        if (userData.unionid != null)
        {
            SDKMgr.Instance.SetUnionId(userData.unionid);
        }

        if (userData.girl_friend >= 0)
        {
            MsgRegister.GetHandle<PhysicalExerciseHandler>().req_frd_cap_data(userData.girl_friend);
        }
        var changeClothesData = Singleton<TChangeClothesDataManager>.Instance.GetAllItem();
        for (int i = 0; i < changeClothesData.Length; i++)
        {
            // Fragment data is requested for each clothes row that belongs to the current
            // girlfriend and has UnlockingCondition 0.
            if (ModelRegister.GetModel<PlayerModel>().GetGfId() == changeClothesData[i].CorrespondID && changeClothesData[i].UnlockingCondition==0)
            {
                NetMgr.GetHandler<RehanDlingHandler>().Req_GetFrdCloFragmentData(userData.girl_friend, changeClothesData[i].Id);
            }

        }
    }

    public void SetFrdData(List<frd_info> frdInfos)
    {
        // Sorts the caller's list in place and keeps that same list; GetGfIndex depends on this
        // create_time order.
        frdInfos.Sort((info, frdInfo) => info.create_time.CompareTo(frdInfo.create_time));
        this.frdInfos = frdInfos;
    }

    public List<frd_info> GetFrdInfos()
    {
        return this.frdInfos;
    }

    public int GetNeedExp()
    {
        var info = GetFrdData();
        if (info == null)
        {
            return 0;
        }
        var roleLevelData = GetUpgradeCfg((int)info.lvl + 1);
        if (roleLevelData == null)
        {
            return 0;
        }
        // Remaining experience is the next level's HeartRate minus current exp; HeartRate 500 and
        // exp 320 give 180. It returns 0 with no girlfriend or no next-level row.
        return roleLevelData.HeartRate - (int)info.exp;
    }

    public void UpdateFrdDataLv(long frdId, long newLv)
    {
        for (int i = 0; i < frdInfos.Count; i++)
        {
            if (frdInfos[i].id == frdId)
            {
                frdInfos[i].lvl = newLv;
                // The upgrade view opens and GFUpgrade fires, which LimitTaskModel listens for.
                UIManager.Instance.Show<RoleUpgradeView>(new RoleUpgradeViewData() { newLv = (int)newLv });
                EventMgr.Dispatch("GFUpgrade");
                break;
            }
        }
    }

    public void UpdateFrdDataExp(long frdId, long newExp)
    {
        for (int i = 0; i < frdInfos.Count; i++)
        {
            if (frdInfos[i].id == frdId)
            {
                frdInfos[i].exp = newExp;
                EventMgr.Dispatch("UpdateFrdExp");
                break;
            }
        }
    }

    public void UpFrdDataGiftTimes(int frdId, int giftTimes)
    {
        if (frdInfos == null)
        {
            return;
        }
        for (int i = 0; i < frdInfos.Count; i++)
        {
            if (frdInfos[i].id == frdId)
            {
                frdInfos[i].gift_times = giftTimes;
                EventMgr.Dispatch("UpdateSendGiftTimes");
                break;
            }
        }
    }

    public frd_info GetFrdData()
    {
        int id = GetGfId();
        // An id of 0 or less counts as having no girlfriend.
        if (id <= 0 || frdInfos == null)
        {
            return null;
        }
        for (int i = 0; i < frdInfos.Count; i++)
        {
            if (frdInfos[i].id == id)
            {
                return frdInfos[i];
            }
        }
        return null;
    }

    public string GetUid()
    {
        return userData.uid;
    }

    public void SetGfId(int frdId)
    {
        userData.girl_friend = frdId;
        var changeClothesData = Singleton<TChangeClothesDataManager>.Instance.GetAllItem();
        for (int i = 0; i < changeClothesData.Length; i++)
        {
            if (ModelRegister.GetModel<PlayerModel>().GetGfId() == changeClothesData[i].CorrespondID && changeClothesData[i].UnlockingCondition == 0)
            {
                NetMgr.GetHandler<RehanDlingHandler>().Req_GetFrdCloFragmentData(frdId, changeClothesData[i].Id);
            }
        }

        EventMgr.Dispatch("ChangeGf");
    }

    public int GetGfId()
    {
        return userData.girl_friend;
    }

    public int GetGfIndex()
    {
        for (int i = 0; i < frdInfos.Count; i++)
        {
            if (frdInfos[i].id == this.GetGfId())
            {
                // Positions are 1-based; an id not in the list falls back to 1.
                return i + 1;
            }
        }
        return 1;
    }

    public void SetGold(long gold)
    {
        userData.gold = gold;
        EventMgr.Dispatch("UpdateCurrencyNum",(int)CurrencyId.Gold);

    }

    public long GetGold()
    {
        return userData.gold;
    }

    public int GetIfVideo()
    {
        return userData.if_video;
    }

    public string GetAccountId()
    {
        return userData.account_id;
    }

    public void Setearnlvl(long earn_lvl)
    {
        userData.earn_lvl = earn_lvl;
        EventMgr.Dispatch("UpdateMoneyLvl");
    }
    public long Getearnlvl()
    {
        return userData.earn_lvl;
    }
    public void SetAutoEarnLvl(long auto_earn_lvl)
    {
        userData.auto_earn_lvl = auto_earn_lvl;
    }
    public long GetAutoEarnLvl()
    {
        return userData.auto_earn_lvl;
    }
    public void Setincome_lvl(long income_lvl)
    {
        userData.income_lvl = income_lvl;
    }
    public long Getincome_lvl()
    {
        return userData.income_lvl;
    }
    public void Setsecretary_mq_lvl(long secretary_mq_lvl)
    {
        userData.secretary_mq_lvl = secretary_mq_lvl;
    }
    public long Getsecretary_mq_lvl()
    {
        return userData.secretary_mq_lvl;
    }

    public void SetLikabilityLvl(int newLv)
    {
        userData.likability_lvl = newLv;
        EventMgr.Dispatch("UpdateLikabilityLvl");
    }

    public int GetLikabilityLvl()
    {
        return userData.likability_lvl;
    }

    public void SetOffLineTime(long offline_time)
    {
        userData.offline_time = offline_time;
    }

    public long GetOffLineTime()
    {
        return userData.offline_time;
    }

    public void SetAutoExpLvl(int newLv)
    {
        userData.auto_exp_lvl = newLv;
        EventMgr.Dispatch("UpdateAutoExpLvl");
    }

    public int GetAutoExpLvl()
    {
        return userData.auto_exp_lvl;
    }

    public float GetAutoExpSpeed()
    {
        var level = GetAutoExpLvl();
        if (level <= 0)
        {
            return 0;
        }
        // Speed is 2 at level 1 and falls by 0.02 per level, so level 11 gives 1.8.
        return 2 - 0.02f * (level - 1);
    }

    public bool IsGf(int roleID)
    {
        // Integer division marks ids 200 to 299 as girlfriends.
        return roleID /100 == 2;
    }

    public bool IsMainRole(int roleId)
    {
        return roleId == 100;
    }

    /// <summary>
    /// Returns the experience actually added, or 0 when refused. goldNum receives the cost once the
    /// configuration is read, even if the gold check then refuses.
    /// </summary>
    public int AddFrdExp(ref long goldNum, bool needTaskPop = true, bool auto = false)
    {
        int frdId = GetGfId();
        if (frdId <= 0)
        {
            return 0;
        }
        var frdDataInfo = GetFrdData();
        if (frdDataInfo == null)
        {
            return 0;
        }
        var needExp = GetNeedExp();
        var goodOpinionLv = GetLikabilityLvl();
        // Experience needed of 0 or less means the upgrade task gates further gain; level 150
        // skips both this gate and the clamp below.
        if (needExp <= 0 && GetFrdData().lvl != 150)
        {
            if (needTaskPop && !auto)
            {
                CommonHelper.ShowPop("完成心动任务后继续提升");
            }
            return 0;
        }
        var goodOpinionCfg = Singleton<TGoodOpinionDataManager>.Instance.GetItem(goodOpinionLv, true);
        var addExp = goodOpinionCfg.AddExp;
        var gold = GetGold();
        // CostGold is stored as a string and parsed here.
        goldNum = long.Parse(goodOpinionCfg.CostGold);
        if (gold < goldNum)
        {
            if (!auto)
            {
                CommonHelper.ShowPop("金币不足");
            }
            return 0;
        }
        // Gain is clamped to what the level still needs; need 30 and addExp 50 give 30.
        if (needExp < addExp && GetFrdData().lvl != 150)
        {
            addExp = needExp;
        }
        // Local exp and gold change at once, while the server only receives the sums later.
        UpdateFrdDataExp(frdId, frdDataInfo.exp + addExp);
        SetGold(GetGold() - goldNum);
        totalExp += addExp;
        totalGold += goldNum;
        // Each call cancels the pending send and restarts the 0.5-second delay, so rapid calls
        // send one request with summed exp and gold, then zero the sums.
        sendExpTimer?.Cancel();
        sendExpTimer = Timer.Register(0.5f, () =>
        {
            MsgRegister.GetHandle<PlayerHandler>().ReqAddFrdExp(frdId, totalExp, totalGold);
            totalExp = 0;
            totalGold = 0;
            sendExpTimer = null;
        });

        return addExp;
    }
}
