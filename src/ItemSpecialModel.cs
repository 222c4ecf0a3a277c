/*
 * Grants one reward according to a numeric special-item kind. The kinds are a currency credit,
 * extra auto-click time, a raise to the earn or income level, a gift for the current girlfriend,
 * love-entry unlocks followed by a video or picture, and an exercise capacity update. Most
 * branches only send a request through a network handler; local state changes when the server
 * answers elsewhere. After the switch the congratulations view opens, except on the picture path,
 * which opens it from the picture view's callback. OnLineRewardModel.SetTaskData calls GetReward
 * with configuration fields.
 */
using System;
using System.Collections.Generic;
using HotUpdateScripts;
using UIFramework;
using UnityEngine;
using Random = UnityEngine.Random;

public class ItemSpecialModel : AModelBase
{
    public override void OnInit()
    {
    }

    public override void OnClear()
    {
    }

    /// <summary>
    /// specialItem picks the branch; a code with no case grants nothing but still shows the
    /// congratulations view, and coinNum is read only by the earn-level fallback in case 2.
    /// </summary>
    public void GetReward(int specialItem, int itemId, int itemNum, string desc, string icon, long coinNum = 0)
    {
        // Only case 7 clears this, because it opens the congratulations view itself after the
        // picture closes, so it would otherwise appear twice.
        bool isShowReward = true;
        switch (specialItem)
        {
            case 0:
                // Gold is credited with the MakeMoney source and every other currency id with
                // SendGift.
                if (itemId == (int)CurrencyId.Gold)
                {
                    NetMgr.GetHandler<BagHandler>().ReqAddCoin(itemId, itemNum, ItemMfr.MakeMoney);
                }
                else
                {
                    NetMgr.GetHandler<BagHandler>().ReqAddCoin(itemId, itemNum, ItemMfr.SendGift);
                }

                break;
            case 1:
                // itemNum counts minutes, so 5 adds 300 seconds; an itemNum of 0 reaches
                // SetDelaytime as 0, which adds its fixed 600 instead.
                ModelRegister.GetModel<MakemoneyModel>().SetDelaytime(itemNum * 60);
                break;
            case 2:
                long gfearnLvl = ModelRegister.GetModel<PlayerModel>().Getearnlvl();
                // The Id of the last row in the main gameplay table acts as the level cap; with
                // cap 100, level 98 and itemNum 3 the gap of 2 is below 3, so coinNum gold is
                // credited instead of levels.
                if ((Singleton<TMainGameplayDataManager>.Instance.GetAllItem()[Singleton<TMainGameplayDataManager>.Instance.GetItemCount() - 1].Id -
                    gfearnLvl) < itemNum)
                {
                    CommonHelper.ShowPop(string.Format("离等级上限不足{0}级，转化为金币奖励", itemNum));
                    NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, coinNum, ItemMfr.MakeMoney);
                    break;
                }

                // The absolute new level is sent, not the increment; the local earn level is not
                // changed here.
                gfearnLvl += itemNum;
                NetMgr.GetHandler<MakeMoneyHandler>().Req_SetMakeCoinLevel(gfearnLvl, 0);
                break;
            case 3:
                long userincomelvl = ModelRegister.GetModel<PlayerModel>().Getincome_lvl();
                userincomelvl += itemNum;
                // As with the earn level, the summed absolute level is what the server receives.
                NetMgr.GetHandler<DoubleEarningHandler>().Req_updateuserincomelvl(userincomelvl);
                break;
            case 4:
                // Only the first gift item matching the current girlfriend id is credited.
                List<TItemData> itemDataList = ModelRegister.GetModel<BagModel>().GetItemDatas(ItemType.Gift,ModelRegister.GetModel<PlayerModel>().GetGfId());
                NetMgr.GetHandler<BagHandler>().ReqAddCoin(itemDataList[0].Id, itemNum, ItemMfr.SendGift);
                break;
            case 5:
            case 7:
                // Cases 5 and 7 share the unlock step: find itemId's position in the love table,
                // then add one time to itemNum consecutive entries starting there.
                TLoveData[] dataList = Singleton<TLoveDataManager>.Instance.GetAllItem();
                int dataLength = dataList.Length;
                int count = 0;
                for (int i = 0; i < dataLength; i++)
                {
                    if (dataList[i].Id == itemId)
                    {
                        Debug.Log("找到视频数据: " + itemId);
                        count = i;
                        break;
                    }
                }

                // dataLength is reused as the exclusive end; itemId at index 4 with itemNum 3
                // unlocks indexes 4, 5 and 6, and an unmatched itemId leaves count at 0, so the
                // range starts at the first row.
                dataLength = count + itemNum;
                for (int i = count; i < dataLength; i++)
                {
                    var loveData = dataList[i];
                    ModelRegister.GetModel<InLoveModel>().ReqAddTimes(InLoveTabType.Office, loveData.Id, 1, false);
                }

                // The row shown afterwards is fetched by itemId itself, not taken from the
                // unlocked range.
                var data = Singleton<TLoveDataManager>.Instance.GetItem(itemId, true);
                if (specialItem == 5)
                {
                    Debug.Log("找到视频数据111: " + data.Id);
                    UIManager.Instance.Show<PlayVideoView>(new VideoData()
                    {
                        id = data.Id, love_name = data.Title, videotype = data.TabName, videoName = data.VideoName
                    });
                }
                else
                {
                    isShowReward = false;
                    // The picture's folder, cover name and id are stored in MagnifyPictureModel
                    // before the view opens.
                    ModelRegister.GetModel<MagnifyPictureModel>().SetStringName("InLoveXZ201",data.CoverName,2);
                    UIManager.Instance.Show<MagnifyPictureView>(new MagnifyPictureViewData(){callback = () =>
                    {
                        UIManager.Instance.Show<CongratulationsOnWinningView>(new CongratulationsOnWinningViewData()
                        {
                            desc = desc, icon = icon
                        });
                    }});
                }
                
                break;
            case 6:
                int gfId = ModelRegister.GetModel<PlayerModel>().GetGfId();
                var exerciseData = Singleton<TExerciseDataManager>.Instance.GetItem(itemId);
                // The exercise row's Type is sent as the capacity type, with itemNum as the
                // amount, for the current girlfriend.
                MsgRegister.GetHandle<PhysicalExerciseHandler>().req_update_frd_cap_data(gfId, exerciseData.Type, itemNum, 0);
                break;
        }

        if (isShowReward)
        {
            UIManager.Instance.Show<CongratulationsOnWinningView>(new CongratulationsOnWinningViewData()
            {
                desc = desc, icon = icon
            });
        }
    }
}
