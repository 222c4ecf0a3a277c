/*
 * Holds clothing-turntable state: the clothing list for a friend id, a remaining fragment count,
 * prize draw records, and the last gift's type, amount and view value. SetGirlFriendClothingInfo
 * loads the list and, through UpdataCloInfo, finds the worn item and resolves its dress ID from
 * TChangeClothesData. Addcloinfo and AddPrizeinfo patch the cached lists afterwards, and Setnum
 * spends fragments from the count set by the load or by Setsuipiannum.
 */
using HotUpdateScripts;
using SprotoType;
using System.Collections.Generic;

public class RehanDlingModel : AModelBase
{
    public long fragment39;
    public long fragment40;
    public long fragment41;
    public long WNSpide;
    private List<prize_draw_info> PrizeAwardInfo;
    private List<clo_info> CloInfo;
    private long NumOfClothingDebris;

    public TClothingTurntableData Data;

    public long ChangCloID;


    public long GiftType;
    public long GiftNum;
    public long View;

    public override void OnInit()
    {

    }

    public override void OnClear()
    {
        PrizeAwardInfo = null;
        CloInfo = null;
    }

    /// <summary>
    /// The fragment count comes from the first entry's remain_num. Only the first entry with status
    /// 2 is passed to UpdataCloInfo, and the loop stops there; if none has status 2, ChangCloID
    /// keeps its earlier value.
    /// </summary>
    public void SetGirlFriendClothingInfo(long frd_id, List<clo_info> data)
    {
        if (data.Count != 0)
        {

            CloInfo = data;
            NumOfClothingDebris = data[0].remain_num;
            foreach (var item in data)
            {
                if (item.status == 2)
                {
                    UpdataCloInfo(frd_id, item.clo_id);
                    return;
                }
            }
        }
        else
        {
            CloInfo = data;
            NumOfClothingDebris = 0;
        }
    }
    public void Setdata(long type, long num, long view)
    {
        GiftType = type;
        GiftNum = num;
        View = view;
    }

   public (long,long,long) Getdata()
    {
        return (GiftType, GiftNum, View);
    }


    public List<clo_info> GetGirlFriendClothingInfo()
    {
        return CloInfo;
    }

    /// <summary>
    /// Every entry with a matching clo_id is overwritten. count1 counts the non-matching entries,
    /// so it equals CloInfo.Count only when nothing matched, and only then is a new entry appended.
    /// Nothing happens while CloInfo is null.
    /// </summary>
    public void Addcloinfo(long id, long clo_id, long num, long status, long remain_num)
    {
        long count1 = 0;
        if (CloInfo == null)
        {
            return;
        }
        for (int i = 0; i < CloInfo.Count; i++)
        {
            if (CloInfo[i].clo_id == clo_id)
            {
                CloInfo[i].num = num;
                CloInfo[i].status = status;
                CloInfo[i].remain_num = remain_num;
            }
            else
            {
                count1++;
                continue;
            }
        }



        if (count1 == CloInfo.Count)
        {
            var info1 = new clo_info();
            info1.num = num;
            info1.clo_id = clo_id;
            info1.status = status;
            info1.remain_num = remain_num;
            CloInfo.Add(info1);
        }
    }

    /// <summary>
    /// Needs CloInfo already loaded. Marks entries with clo_id as status 2 and demotes every other
    /// status-2 entry to 1, so afterwards only that clo_id holds status 2.
    /// </summary>
    public void UpdataCloInfo(long frd_id, long clo_id)
    {
        for (int i = 0; i < CloInfo.Count; i++)
        {
            if (CloInfo[i].clo_id == clo_id)
            {
                CloInfo[i].status = 2;
                ChangCloID = CloInfo[i].clo_id;
            }
            if (CloInfo[i].status == 2 && CloInfo[i].clo_id != clo_id)
            {
                CloInfo[i].status = 1;
            }
        }
        // ChangCloID is mapped from a TChangeClothesData Id to that row's DressID; if no row
        // matches, it stays as it was.
        TChangeClothesData[] chandata = Singleton<TChangeClothesDataManager>.Instance.GetAllItem();
        for (int j = 0; j < chandata.Length; j++)
        {
            if (chandata[j].Id == ChangCloID)
            {

                ChangCloID = chandata[j].DressID;
            }
        }
    }

    public long GetDressID()
    {
        return ChangCloID;
    }


    public void Setsuipiannum(long num)
    {
        this.NumOfClothingDebris = num;
    }

    public long Returnnum()
    {
        return this.NumOfClothingDebris;
    }

    /// <summary>
    /// Subtracts rather than sets: with 10 fragments, Setnum(3) leaves 7, and no lower bound is
    /// applied.
    /// </summary>
    public void Setnum(long num)
    {
        this.NumOfClothingDebris -= num;
    }

    public void SetPrizeinfo(List<prize_draw_info> data)
    {
        PrizeAwardInfo = data;
    }

    public List<prize_draw_info> GetPrizeinfo()
    {
        return PrizeAwardInfo;
    }

    /// <summary>
    /// Creates the list on first use, so a prize can be recorded before SetPrizeinfo has run.
    /// </summary>
    public void AddPrizeinfo(long id, long status)
    {
        var info = new prize_draw_info();
        info.pd_id = id;
        info.status = status;
        (this.PrizeAwardInfo ??= new List<prize_draw_info>()).Add(info);
    }
}
