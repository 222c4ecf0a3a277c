/*
 * One row of the gift list. It shows a gift item's icon, its name and the count BagModel holds. On
 * click it either sends the gift to the player's current GfId when at least one is held, or offers
 * a rewarded ad that, on success, requests one unit of that item.
 */
using HotUpdateScripts;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;



public class SendGiftItem : AItemBase
{
    public Image icon;
    public TMPro.TextMeshProUGUI name;
    public TMPro.TextMeshProUGUI num;
    public GameObject noOne;
    public GameObject clickBtn;
    private bool haveGift;
    private TItemData itemData;
    
    public override void Init()
    {
        base.Init();
        UIUtility.BindButtonClick(clickBtn, OnItemClick, "bgm_tongyongdianji");
    }

    public void SetItemData(TItemData itemData, int index)
    {
        this.index = index;
        this.itemData = itemData;
        
        SpriteMgr.SetSprite(icon, "IconItem", itemData.Icon, false);

        name.text = itemData.Name;
        var itemNum = ModelRegister.GetModel<BagModel>().GetItemNum(itemData.Id);
        // haveGift is fixed here and decides what a click does; it only changes when the list
        // redraws the row.
        haveGift = itemNum > 0;
        if (haveGift)
        {
            num.text = itemNum.ToString();
            noOne.gameObject.SetActive(false);
        }
        else
        {
            num.text = "";
            noOne.gameObject.SetActive(true);
        }
    }

    private void OnItemClick()
    {
        if (haveGift)
        {
            //展示行为和去送出
            PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
            MsgRegister.GetHandle<BagHandler>().ReqSendGift(playerModel.GetGfId(), itemData.Id);
        }
        else
        {
            SDKMgr.Instance.ShowRewardAd(ShowAdSucc,ShowAdFail, "礼物",1015);
        }
            
    }
    
    /// <summary>
    /// 成功看完广告有回调
    /// </summary>
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
            // Requests one unit of this item with the SendGift source; the shown count updates
            // when SendGiftView redraws rows on BagItemChanged.
            NetMgr.GetHandler<BagHandler>().ReqAddCoin(itemData.Id, 1, ItemMfr.SendGift);
    }
    
    /// <summary>
    /// 没看完广告回调
    /// </summary>
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
   
}
