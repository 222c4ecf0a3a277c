/*
 * Keeps the hall's feature buttons in step with SystemOpenModel, and reveals newly opened
 * features. On each refresh every button's visibility is reset from the model. When a "SystemOpen"
 * event arrives, some ids show their button at once. Other ids are parked in nextOpenId until a
 * later "PanelClosed" event. On that close, StartShowBtn reveals the button, either directly or by
 * flying a clone from showRoot onto it, and then StartGuide may open a GuideView. nextOpenId,
 * flyTween and createItem are single slots, so only one pending reveal and one fly animation exist
 * at a time.
 */
using System;
using DG.Tweening;
using HotUpdateScripts;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;

public class HallViewSysOpen : UIWidget
{
    /// <summary>
    /// Set from OwnerWindow in OnCreate; every button toggled here lives on it or on its
    /// hallViewTL.
    /// </summary>
    private HallView hallView;
    public GameObject showRoot;
    public RectTransform btnFlyRoot;
    private SystemOpenModel _systemOpenModel;

    /// <summary>
    /// Clone of the button being revealed, parented under btnFlyRoot; destroyed before a new fly
    /// starts and when a fly finishes.
    /// </summary>
    private GameObject createItem;
    /// <summary>
    /// Running fly sequence; an interrupted one is killed without completing, so its completion
    /// callback never runs.
    /// </summary>
    private Sequence flyTween;
    /// <summary>
    /// Pending feature id; zero or less means nothing is pending. It is cleared to 0 only after a
    /// button has been revealed.
    /// </summary>
    private int nextOpenId;

    protected override void OnCreate()
    {
        base.OnCreate();
        _systemOpenModel = ModelRegister.GetModel<SystemOpenModel>();
        hallView = (HallView) OwnerWindow;
    }

    protected override void OnBind()
    {
        base.OnBind();
        // OnUnbind removes these same three handlers, so each bind/unbind pair leaves no listener
        // behind.
        EventMgr.AddEventListener<int>("SystemOpen", OnSystemOpen);
        EventMgr.AddEventListener<Type>("PanelClosed", OnClosePanel);
        EventMgr.AddEventListener("S2CGetFriendData", RefreshBtns);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener<int>("SystemOpen", OnSystemOpen);
        EventMgr.RemoveEventListener<Type>("PanelClosed", OnClosePanel);
        EventMgr.RemoveEventListener("S2CGetFriendData", RefreshBtns);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        RefreshBtns();
    }

    /// <summary>
    /// Runs on every refresh and on "S2CGetFriendData". It re-derives each button's visibility from
    /// the model, then attempts guides for the six animated features, then applies the sidebar
    /// rule.
    /// </summary>
    private void RefreshBtns()
    {
        hallView.haoGanBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.HeartAdd));
        hallView.loveBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.Love));
        hallView.chatMsgBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.Chat));
        hallView.replacementBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.ChangeSuit));
        hallView.giftBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.Gift));
        hallView.makeMoneyBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.MakeMoney));
        hallView.hallViewTL.SwitchFriend.SetActive(_systemOpenModel.IsOpen(SystOpenConst.SwitchGf));
        hallView.hallViewTL.shareBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.Share));
        hallView.hallViewTL.Commounity.SetActive(_systemOpenModel.IsOpen(SystOpenConst.Community));
        hallView.hallViewTL.AddGiftBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.AddGift));
        hallView.hallViewTL.Introduction.SetActive(_systemOpenModel.IsOpen(SystOpenConst.Introduction));
        hallView.hallViewTL.feedBack.SetActive(_systemOpenModel.IsOpen(SystOpenConst.FeedBack));
        hallView.tiShenBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.TiShen));
        hallView.freeCoinBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.FreeCoin));
        hallView.autoBtn.SetActive(_systemOpenModel.IsOpen(SystOpenConst.AutoHeart));
        // Guides come after the SetActive calls because StartGuide returns early for a button that
        // is not active.
        StartGuide(SystOpenConst.HeartAdd);
        StartGuide(SystOpenConst.Love);
        StartGuide(SystOpenConst.Chat);
        StartGuide(SystOpenConst.ChangeSuit);
        StartGuide(SystOpenConst.Gift);
        StartGuide(SystOpenConst.MakeMoney);
        IsLaunchOptionsSync();
        IfShowCommuit();
    }

    /// <summary>
    /// Only ever hides AddGiftBtn, never shows it. It hides the button when the local
    /// "AddSidebarEntryAward" value is nonzero or when the SDK's IsLaunchOptionsSync returns false.
    /// </summary>
    public void IsLaunchOptionsSync()
    {
        if (LocalDataMgr.GetInt("AddSidebarEntryAward", 0) != 0)
        {
            hallView.hallViewTL.AddGiftBtn.SetActive(false);
            return;
        }
        if (!SDKMgr.Instance.IsLaunchOptionsSync())
        {
            hallView.hallViewTL.AddGiftBtn.SetActive(false);
        }
    }

    public void IfShowCommuit()
    {
    }

    /// <summary>
    /// Listed ids are shown immediately, and LoveGodGift is handed to hallView. Any other id,
    /// including HeartAdd, Love, Chat, ChangeSuit, Gift and MakeMoney, overwrites nextOpenId. For
    /// example, Love then Gift arriving before any panel closes leaves only Gift pending.
    /// </summary>
    private void OnSystemOpen(int openId)
    {
        if (openId == SystOpenConst.SwitchGf)
        {
            hallView.hallViewTL.SwitchFriend.SetActive(true);
        }
        else if (openId == SystOpenConst.Share)
        {
            hallView.hallViewTL.shareBtn.SetActive(true);
        }
        else if (openId == SystOpenConst.Community)
        {
            hallView.hallViewTL.Commounity.SetActive(true);
        }
        else if (openId == SystOpenConst.AddGift)
        {
            hallView.hallViewTL.AddGiftBtn.SetActive(true);
        }
        else if (openId == SystOpenConst.Introduction)
        {
            hallView.hallViewTL.Introduction.SetActive(true);
        }
        else if (openId == SystOpenConst.FeedBack)
        {
            hallView.hallViewTL.feedBack.SetActive(true);
        }
        else if (openId == SystOpenConst.TiShen)
        {
            hallView.tiShenBtn.SetActive(true);
        }
        else if (openId == SystOpenConst.FreeCoin)
        {
            hallView.freeCoinBtn.SetActive(true);
        }
        else if (openId == SystOpenConst.AutoHeart)
        {
            hallView.autoBtn.SetActive(true);
        }
        else if (openId == SystOpenConst.LoveGodGift)
        {
            hallView.AchieveLevelOpenGoldLoveGift();
        }
        else
        {
            nextOpenId = openId;
        }

        // Re-applied because the AddGift branch above may have just shown a button this rule wants
        // hidden.
        IsLaunchOptionsSync();
        IfShowCommuit();
    }

    /// <summary>
    /// Tries to reveal the pending button each time a panel closes. An id matching none of the six
    /// branches below stays pending until a later SystemOpen replaces it.
    /// </summary>
    private void OnClosePanel(Type type)
    {
        if (nextOpenId <= 0)
        {
            return;
        }

        // While a panel above the ChatTask layer is current, the reveal waits and is retried on
        // the next "PanelClosed".
        if (UIManager.Instance.CurrentPanel != null && UIManager.Instance.CurrentPanel.uiLayer > UILayer.ChatTask)
        {
            return;
        }

        if (nextOpenId == SystOpenConst.HeartAdd)
        {
            StartShowBtn(nextOpenId, hallView.haoGanBtn);
        }
        else if (nextOpenId == SystOpenConst.Love)
        {
            StartShowBtn(nextOpenId, hallView.loveBtn);
        }
        else if (nextOpenId == SystOpenConst.Chat)
        {
            // Chat is revealed only when the panel just closed is PlayVideoView; other closes
            // leave it pending.
            if (type == typeof(PlayVideoView))
            {
                StartShowBtn(nextOpenId, hallView.chatMsgBtn);
            }
        }
        else if (nextOpenId == SystOpenConst.ChangeSuit)
        {
            StartShowBtn(nextOpenId, hallView.replacementBtn);
        }
        else if (nextOpenId == SystOpenConst.Gift)
        {
            StartShowBtn(nextOpenId, hallView.giftBtn);
        }
        else if (nextOpenId == SystOpenConst.MakeMoney)
        {
            StartShowBtn(nextOpenId, hallView.makeMoneyBtn);
        }
    }

    /// <summary>
    /// If the button is already active, it returns without clearing nextOpenId. With a config
    /// ShowAni of 0, it shows the button at once. Otherwise it flies a clone: 0.4 s scale-up from
    /// zero with OutBack, then 1.6 s move, so the button appears about 2 s after the panel closes.
    /// </summary>
    private void StartShowBtn(int openId, GameObject target)
    {
        if (target.activeSelf)
        {
            return;
        }

        var sysOpenConfig = TSystemOpenDataManager.Instance.GetItem(openId);
        if (sysOpenConfig.ShowAni == 0) //无动画
        {
            target.SetActive(true);
            StartGuide(openId);
            nextOpenId = 0;
            return;
        }

        // Only one fly may run; the old sequence is killed so its callback cannot fire after this
        // one starts.
        if (flyTween != null)
        {
            flyTween.Kill(false);
            flyTween = null;
        }

        if (createItem != null)
        {
            ObjectUtility.Destroy(createItem);
        }

        showRoot.SetActive(true);
        // Reset each time because a previous fly leaves the root scaled up at the previous
        // button's position.
        btnFlyRoot.localScale = Vector3.zero;
        btnFlyRoot.anchoredPosition = Vector2.zero;
        createItem = UIUtility.CreateChild(target, btnFlyRoot, Vector3.zero);
        createItem.SetActive(true);

        flyTween = DOTween.Sequence();
        flyTween.Append(btnFlyRoot.DOScale(1f, 0.4f).SetEase(Ease.OutBack));
        // DOMove targets the button's world position, so the clone lands on it whatever the two
        // hierarchies are.
        flyTween.Append(btnFlyRoot.DOMove(target.transform.position, 1.6f));
        // The real button is activated before StartGuide, since StartGuide checks activeSelf.
        flyTween.AppendCallback(() =>
        {
            target.SetActive(true);
            showRoot.SetActive(false);
            ObjectUtility.Destroy(createItem);
            StartGuide(openId);
            nextOpenId = 0;
        });
    }

    /// <summary>
    /// For each of the six animated features it applies the same three gates. The button must be
    /// active, the guide's UnlockingCondition guide must be complete, and the guide itself must not
    /// be complete. When all three pass it shows GuideView on that button with createBtn set. Other
    /// ids do nothing. Because RefreshBtns calls this on every refresh, a guide is offered again
    /// until it is marked complete.
    /// </summary>
    private void StartGuide(int openId)
    {
        var guideHandler = MsgRegister.GetHandle<GuideHandler>();
        if (openId == SystOpenConst.HeartAdd)
        {
            if (!hallView.haoGanBtn.activeSelf)
            {
                return;
            }

            var cfg = TGuideDataManager.Instance.GetItem(GuideConst.HeartMul1);
            // UnlockingCondition is passed to CheckGuideComplete as a guide id, i.e. a
            // prerequisite guide.
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(GuideConst.HeartMul1))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = GuideConst.HeartMul1;
            viewData.targetBtn = hallView.haoGanBtn;
            viewData.createBtn = true;

            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == SystOpenConst.Love)
        {
            if (!hallView.loveBtn.activeSelf)
            {
                return;
            }

            var cfg = TGuideDataManager.Instance.GetItem(GuideConst.Love1);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(GuideConst.Love1))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = GuideConst.Love1;
            viewData.targetBtn = hallView.loveBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == SystOpenConst.Chat)
        {
            if (!hallView.chatMsgBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(GuideConst.Chat1);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(GuideConst.Chat1))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = GuideConst.Chat1;
            viewData.targetBtn = hallView.chatMsgBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == SystOpenConst.ChangeSuit)
        {
            if (!hallView.replacementBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(GuideConst.Suite1);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(GuideConst.Suite1))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = GuideConst.Suite1;
            viewData.targetBtn = hallView.replacementBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == SystOpenConst.Gift)
        {
            if (!hallView.giftBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(GuideConst.Gift1);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(GuideConst.Gift1))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = GuideConst.Gift1;
            viewData.targetBtn = hallView.giftBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == SystOpenConst.MakeMoney)
        {
            if (!hallView.makeMoneyBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(GuideConst.MakeMoney1);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(GuideConst.MakeMoney1))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = GuideConst.MakeMoney1;
            viewData.targetBtn = hallView.makeMoneyBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
    }
}
