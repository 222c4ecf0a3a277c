/*
 * A banner that previews an incoming chat. It slides down, stays for five seconds and then closes
 * itself. Tapping it opens ChatView on that chat's target role; a swipe right or up dismisses it.
 * Showing is gated by the counter isWaitShow. Each refresh sets it to 1 and adds one more if a
 * love video is pending. Each close of a PlayVideoView or RoleUpgradeView lowers it by one. The
 * banner animates only once the counter reaches zero and none of the windows in uiTypes is
 * showing. Completing the Chat1 guide closes the window.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using HotUpdateScripts;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChatPromptData
{
    public int chatId;
}

public class ChatPromptView : UIWindow
{
    public RectTransform msgRoot;
    public TextMeshProUGUI msgContent;
    public Image headIcon;
    
    private Sequence seq;
    /// <summary>
    /// Number of qualifying panel closes still needed before the banner may animate. Zero or below
    /// allows it.
    /// </summary>
    private int isWaitShow = 1;

    private Vector2 dragStartPos;
    private bool isDraging = false;
    private bool isShow = false;
    /// <summary>
    /// Windows that, while shown, stop the banner from animating.
    /// </summary>
    private List<Type> uiTypes = new List<Type> {
        typeof(MakeMoneyView),
        typeof(PlayerInfoView),
        typeof(RankView),
        typeof(InLoveView),
        typeof(SendGiftView),
        typeof(GoodOpinionView),
        typeof(PhysicalExerciseView),
        typeof(RehanDlingView),
        typeof(FreeCoinView),
        typeof(AutoExpView),
        typeof(ShareView),
        typeof(CommunityView),
        typeof(AddCourtesyView),
        typeof(StrategyView),
        typeof(FeedbackComplaintView),
    };
    private ChatPromptData _viewData;
    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(msgRoot.gameObject, OnRootClick,"bgm_tongyongdianji", true);
        UIUtility.BindUIEvent(msgRoot.gameObject, EventTriggerType.BeginDrag, OnMsgBeginDrag);
        UIUtility.BindUIEvent(msgRoot.gameObject,EventTriggerType.Drag, OnMsgDrag);
        UIUtility.BindUIEvent(msgRoot.gameObject,EventTriggerType.EndDrag, OnMsgEndDrag);
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener<Type>("PanelClosed",OnClosePanel);
        EventMgr.AddEventListener<int>("GuideComplete", OnGuideComplete);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener<Type>("PanelClosed",OnClosePanel);
        EventMgr.RemoveEventListener<int>("GuideComplete", OnGuideComplete);
    }

    /// <summary>
    /// Returns false if any listed window exists and is showing. Windows the manager does not
    /// return are skipped.
    /// </summary>
    private bool IsCanShowAnim()
    {
        var isCanShow = true;
        for (int i = 0; i < uiTypes.Count; i++)
        {
            var view = UIFramework.UIManager.Instance.Get(uiTypes[i]);
            if (view == null || !view.IsShow) continue;
            isCanShow = false;
        }
        return isCanShow;
    }

    private void OnGuideComplete(int guideId)
    {
        if(guideId != GuideConst.Chat1) return;
        ClosePanel();
    }

    /// <summary>
    /// Only video and role-upgrade closes count. If the counter reaches zero while a uiTypes window
    /// is open, nothing in this class calls CheckShow again until the next such close.
    /// </summary>
    private void OnClosePanel(Type type)
    {
        if (type == typeof(PlayVideoView) || type == typeof(RoleUpgradeView))
        {
            isWaitShow--;
            CheckShow();
        }
    }

    private void CheckShow()
    {
        if (isWaitShow > 0) return;
        if (!IsCanShowAnim()) return;
        PlayShowAni();
    }
    
    protected override void OnRefresh()
    {
        // Resetting isShow lets PlayShowAni run again when the window is reused.
        isShow = false;
        isWaitShow = 1;
        base.OnRefresh();
        _viewData = (ChatPromptData)UserData;
        var chatId = _viewData.chatId;
        var chatData = TChatDataManager.Instance.GetItem(chatId);
        // With no chat data, the text and icon are left as they were and CheckShow is skipped
        // here. A later qualifying close can still animate the banner.
        if (chatData == null) return;

        var roleData = TRoleInfoDataManager.Instance.GetItem(chatData.TargetRoleID);
        SpriteMgr.SetSprite(headIcon, "IconHead", roleData.HeadIcon);
        if (chatData.Type == (int)TChatType.Msg)
        {
            msgContent.text = chatData.Content;
        }
        else if (chatData.Type == (int)TChatType.Red)
        {
            msgContent.text = "[红包]";
        }
        else if (chatData.Type == (int)TChatType.Photo)
        {
            msgContent.text = "[照片]";
        }
        else if (chatData.Type == (int)TChatType.Voice)
        {
            msgContent.text = "[语音]";
        }
        
        isWaitShow = 1;
        InLoveModel inLove = ModelRegister.GetModel<InLoveModel>();
        
        var videoData = inLove.GetCurLoveVideo();
        
        if (inLove.CheckLoveVideo(videoData))
        {
            // A pending love video adds one more required close before the banner can show.
            isWaitShow++;
        }

        CheckShow();
    }

    private void PlayShowAni()
    {
        // The guard stops repeated CheckShow calls from restarting the slide.
        if (isShow) return;
        isShow = true;
        // The banner starts at y 260, slides to -954 over 1 s, waits 5 s and then calls
        // HideMsgRoot.
        msgRoot.anchoredPosition = new Vector2(0, 260);
        msgRoot.gameObject.SetActive(true);
        ClearSeq();
        seq = DOTween.Sequence();
        seq.Append(msgRoot.DOAnchorPosY(-954, 1));
        seq.AppendInterval(5);
        seq.AppendCallback(HideMsgRoot);
    }

    protected override void OnDied()
    {
        base.OnDied();
        ClearSeq();
    }

    private void ClearSeq()
    {
        if (seq != null)
        {
            seq.Kill();
            seq = null;
        }
    }
    
    private void OnRootClick()
    {
        // Taps are ignored while a drag is in progress.
        if (isDraging) return;
        ClosePanel();
        // 打开聊天页面
        var chatData = TChatDataManager.Instance.GetItem(_viewData.chatId);
        UIFramework.UIManager.Instance.Show<ChatView>(new ChatViewData()
        {
            frId = chatData!=null?chatData.TargetRoleID:-1
        });
    }

    private void HideMsgRoot()
    {
        ClearSeq();
        ClosePanel();
    }

    private void OnMsgBeginDrag(BaseEventData eventData)
    {
        isDraging = true;
        var pointerEventData = eventData as PointerEventData;
        if (pointerEventData != null)
        {
            dragStartPos = pointerEventData.position;
        }
    }

    private void OnMsgDrag(BaseEventData eventData)
    {
        var pointerEventData = eventData as PointerEventData;
        if (pointerEventData != null)
        {
            // Each drag event moves the banner up by the absolute vertical delta, so dragging in
            // either vertical direction pushes it upward.
            msgRoot.anchoredPosition = new Vector2(msgRoot.anchoredPosition.x,
                msgRoot.anchoredPosition.y + Math.Abs(pointerEventData.delta.y));
            // Moving more than 50 pixels right of the drag start dismisses the banner mid-drag.
            if (pointerEventData.position.x - dragStartPos.x > 50)
            {
                HideMsgRoot();
            }
        }
    }

    private void OnMsgEndDrag(BaseEventData eventData)
    {
        isDraging = false;
        var pointerEventData = eventData as PointerEventData;
        if (pointerEventData != null)
        {
            // Releasing more than 50 pixels above the start dismisses the banner. Otherwise it
            // stays where it was dragged until the timed hide.
            if (pointerEventData.position.y - dragStartPos.y > 50)
            {
                HideMsgRoot();
            }
        }
    }
}
