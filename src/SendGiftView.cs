/*
 * Bottom sheet listing the gift items for the current GfId, with slide-in and slide-out tweens and
 * a two-step guide. OnCreate sizes the list from BagModel. Each OnRefresh resets the closing flag
 * and slides giftRoot up; when that tween ends, StartGuide may point the first guide step at the
 * first row. Finishing that step raises GuideComplete, which starts the second step on the close
 * button. Closing plays the hide tween, and the panel closes only when the tween ends.
 */
using System.Collections.Generic;
using DG.Tweening;
using HotUpdateScripts;
using SuperScrollView;
using UIFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SendGiftView : UIWindow
{
    //关闭按钮
    public GameObject closeBtn;
    //礼物框
    public RectTransform giftRoot;
    //滚动列表
    public LoopListView2 loopListView;
    private bool inClose;
    
    
    //动画Tween
    private Tween showTween;
    private Tween hideTween;
    private BagModel _bagModel;
    private PlayerModel _playerModel;
    protected override void OnCreate()
    {
        base.OnCreate();
        _bagModel = ModelRegister.GetModel<BagModel>();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(closeBtn, OnCloseClick, "bgm_tongyongdianji");
        List<TItemData> itemDatas = _bagModel.GetItemDatas(ItemType.Gift, _playerModel.GetGfId());
        // The item count is fixed here; BagItemChanged only redraws shown rows and does not change
        // how many there are.
        loopListView.InitListView(itemDatas.Count, OnGetItemByIndex);
        
    }
    

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener<int>("BagItemChanged", BagItemChanged);
        EventMgr.AddEventListener<int>("GuideComplete", OnGuideComplete);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener<int>("BagItemChanged", BagItemChanged);
        EventMgr.RemoveEventListener<int>("GuideComplete", OnGuideComplete);
    }
    
    protected override void OnRefresh()
    {
        base.OnRefresh();
        inClose = false;
        PlayShowAni();
    }

    private void BagItemChanged(int itemId)
    {
        loopListView.RefreshAllShownItem();
    }

    private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        // The list is fetched again for each row so the row reflects the current bag; positions
        // outside that list return null.
        List<TItemData> itemDatas = _bagModel.GetItemDatas(ItemType.Gift, _playerModel.GetGfId());

        if (index < 0 || index >= itemDatas.Count)
        {
            return null;
        }

        LoopListViewItem2 dataItem = listView.NewListViewItem("GiftItem");
        SendGiftItem dataItemScript = dataItem.GetComponent<SendGiftItem>();
        if (dataItem.IsInitHandlerCalled == false)
        {
            dataItem.IsInitHandlerCalled = true;
            dataItemScript.Init();
        }
        dataItemScript.SetItemData(itemDatas[index], index);
        return dataItem;
    }

    protected override void OnDied()
    {
        base.OnDied();
        // Killing both tweens keeps their completion callbacks, StartGuide and ClosePanel, from
        // running on a destroyed window.
        ClearTween();
    }
    
    /// <summary>
    /// 清空当前tween
    /// </summary>
    private void ClearTween()
    {
        if (showTween != null)
        {
            showTween.Kill();
            showTween = null;
        }
        if (hideTween != null)
        {
            hideTween.Kill();
            hideTween = null;
        }
    }
    
    
    /// <summary>
    /// 播放进入动画
    /// </summary>
    private void PlayShowAni()
    {
        // Starts 600 units below its resting place and rises to 0 in 0.2 seconds, then starts the
        // guide.
        giftRoot.anchoredPosition = new Vector2(0, -600);
        showTween = giftRoot.DOAnchorPosY(0, 0.2f).OnComplete(StartGuide);
    }
    
    
    /// <summary>
    /// 播放退出动画
    /// </summary>
    private void PlayHideAni()
    {
        // Slides back to -600 over 0.4 seconds, and ClosePanel runs only when that finishes.
        hideTween = giftRoot.DOAnchorPosY(-600, 0.4f).SetEase(Ease.InOutBack).OnComplete(ClosePanel);
    }
    

    private void OnCloseClick()
    {
        // inClose stops repeated taps from starting more hide tweens during the slide; OnRefresh
        // clears it when the window is shown again.
        if (inClose)
        {
            return;
        }
        inClose = true;
        PlayHideAni();
    }
    


    //任务4-新手引导1（第一件物品点击）
    private void StartGuide()
    {
        if (MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete(GuideConst.Gift2))
        {
            return;
        }

        // Relies on the show tween having finished, so the first row is already laid out.
        SendGiftItem itemBtn = loopListView.GetShownItemByIndex(0).GetComponent<SendGiftItem>();
        UIManager.Instance.Show<GuideView>(new GuideViewData()
        {
            guideId = GuideConst.Gift2,
            targetBtn = itemBtn.clickBtn,
            createBtn = true
        });
    }
    //新手引导1完成后，开始新手引导2
    private void OnGuideComplete(int guideId)
    {
        if (guideId == GuideConst.Gift2)
        {
            StartCloseGuide();
        }
    }

    //任务4-新手引导2（关闭窗口）
    private void StartCloseGuide()
    {
        GuideHandler guideHandler = MsgRegister.GetHandle<GuideHandler>();
        // Runs only after Gift2 is done and while Gift3 is not, so the close-button step is shown
        // once and only after the first step.
        if (!guideHandler.CheckGuideComplete(GuideConst.Gift2) || guideHandler.CheckGuideComplete(GuideConst.Gift3))
        {
            return;
        }
        UIManager.Instance.Show<GuideView>(new GuideViewData()
        {
            guideId = GuideConst.Gift3,
            targetBtn = closeBtn,
            fullBtn = true,
            btnPos = closeBtn.transform.position
        });
    }
    
    
}
