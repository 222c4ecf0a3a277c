/*
 * Tracks which TSystemOpenData entries are unlocked by the current friend's level. InitData maps
 * every Id to a closed SystemOpenInfo and groups rows with a positive RoleLv by that level. The
 * "S2CGetFriendData" handler opens every group up to the friend's level. The "GFUpgrade" handler
 * opens only the group at the new level and announces each opened Id through "SystemOpen".
 */
using System.Collections.Generic;
using HotUpdateScripts;

public class SystemOpenInfo
{
    public bool lvOk;
}

public class SystemOpenModel : AModelBase
{
    Dictionary<int, SystemOpenInfo> sysOpenInofoDic = new Dictionary<int, SystemOpenInfo>();
    Dictionary<int, List<TSystemOpenData>> lvOpenDataDic = new Dictionary<int, List<TSystemOpenData>>();
    public override void OnInit()
    {
        InitData();
        EventMgr.AddEventListener("S2CGetFriendData",GetGfLvInfo);
        EventMgr.AddEventListener("GFUpgrade", RefreshGfLvInfo);
    }

    public override void OnClear()
    {
        EventMgr.RemoveEventListener("S2CGetFriendData", GetGfLvInfo);
        EventMgr.RemoveEventListener("GFUpgrade", RefreshGfLvInfo);
    }

    /// <summary>
    /// 初始化本地数据
    /// </summary>
    private void InitData()
    {
        sysOpenInofoDic.Clear();
        lvOpenDataDic.Clear();
        TSystemOpenData[] arrData = Singleton<TSystemOpenDataManager>.Instance.GetAllItem();
        for (int i = 0; i < arrData.Length; i++)
        {
            // Dictionary.Add throws on a repeated key, so Ids in the table must be unique. Rows
            // with RoleLv 0 or less stay closed, because no level handler reaches them.
            sysOpenInofoDic.Add(arrData[i].Id, new SystemOpenInfo() {lvOk = false });
            if (arrData[i].RoleLv > 0)
            {
                if (!lvOpenDataDic.TryGetValue(arrData[i].RoleLv,out var list))
                {
                    list = new List<TSystemOpenData>();
                    lvOpenDataDic.Add(arrData[i].RoleLv,list);
                }
                list.Add(arrData[i]);
            }
        }
    }

    public bool IsOpen(int openId)
    {
        // Ids missing from the table count as closed.
        if (!sysOpenInofoDic.TryGetValue(openId,out var info))
        {
            return false;
        }

        return info.lvOk;
    }


    /// <summary>
    /// 获取当前闺友信息
    /// </summary>
    private void GetGfLvInfo()
    {
        var gfList = ModelRegister.GetModel<PlayerModel>().GetFrdInfos();
        if (gfList == null||gfList.Count<=0)
        {
            return;
        }

        // Only the first friend in the list decides the level. Example: rows at RoleLv 3 and 5
        // with a level of 4 open only the RoleLv 3 rows, and no "SystemOpen" event is sent here.
        var gfData = gfList[0];
        var roleLv = (int) gfData.lvl;
        foreach (var item in lvOpenDataDic)
        {
            if (item.Key<=roleLv)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    var id = item.Value[i].Id;
                    sysOpenInofoDic[id].lvOk = true;
                }
            }
        }
    }

    /// <summary>
    /// 刷新当前闺友等级
    /// </summary>
    private void RefreshGfLvInfo()
    {
        var frdInfo = ModelRegister.GetModel<PlayerModel>().GetFrdData();
        if (frdInfo==null)
        {
            return;
        }
        int lv = (int) frdInfo.lvl;
        // Only rows at exactly the new level are opened here. Levels passed between upgrades are
        // opened only by the cumulative pass in GetGfLvInfo.
        if (!lvOpenDataDic.TryGetValue(lv,out var list))
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            var id = list[i].Id;
            sysOpenInofoDic[id].lvOk = true;
            if (IsOpen(id))
            {
                EventMgr.Dispatch("SystemOpen",id);
            }
        }
    }
}
