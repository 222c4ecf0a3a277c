/*
 * Reward-ad gift window. After the ad succeeds, it picks a random count from 2 to 4 and the first
 * suit-piece item whose GFId matches the player's current GF id. It records that item in
 * RehanDlingModel, asks the server to add it, dispatches "GetLoveGodGift" and shows the
 * congratulations view. The confirm and close buttons and the "CloseGXHD" event all close the
 * panel.
 */
using System;
using HotUpdateScripts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LoveGodGiftView : UIWindow
{

    public GameObject GetBtn;
    public TextMeshProUGUI num;
    PlayerModel _playerModel;
    public GameObject ConsureBtn;
    public GameObject GetPanle;
    public GameObject CloseBtn;

    public RehanDlingModel _RehanDlingModel;
    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(GetBtn, OnGetBtn);
        UIUtility.BindButtonClick(ConsureBtn, OnConsureBtn);
        UIUtility.BindButtonClick(CloseBtn, OnCloseBtn);
        _playerModel = ModelRegister.GetModel<PlayerModel>();

        _RehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
    }

    public void OnGetBtn()
    {
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail, "爱神送礼", 1011);
    }
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");

        System.Random random = new System.Random();
        // Next(2, 5) returns 2, 3 or 4.
        long randomNumber = random.Next(2, 5); // 包含下界 2，不包含上界 5

        var item = TItemDataManager.Instance.GetAllItem();
        // If no item matches, the gift falls back to item id 1.
        long id = 1;
        for (int i = 0; i < item.Length; i++)
        {
            // Items are scanned in table order, and the first suit piece for this GF wins.
            if (item[i].Type == (int)ItemType.SuitPiece && _playerModel.GetGfId() == item[i].GFId)
            {
                id = item[i].Id;
                break;
            }
        }


        // The item is stored before the congratulations view opens, so that view can read it.
        _RehanDlingModel.Setdata(id, randomNumber, 1);

        NetMgr.GetHandler<BagHandler>().ReqAddCoin(id, randomNumber, ItemMfr.debris);

        EventMgr.Dispatch("GetLoveGodGift");

        UIFramework.UIManager.Instance.Show<CongratulationsOnWinningView>();
        
    }
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }

    public void OnConsureBtn()
    {
        ClosePanel();
    }

    public void OnCloseBtn()
    {
        ClosePanel();
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("CloseGXHD", OnCloseBtn);

    }
    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("CloseGXHD", OnCloseBtn);
    }


}
