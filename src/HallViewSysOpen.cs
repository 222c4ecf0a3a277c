using System;
using DG.Tweening;
using HotUpdateScripts;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;

public class HallViewSysOpen : UIWidget
{
    private HallView hallView;
    public GameObject showRoot;
    public RectTransform btnFlyRoot;
    private SystemOpenModel _systemOpenModel;

    private GameObject createItem;
    private Sequence flyTween;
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

    private void RefreshBtns()
    {
        hallView.haoGanBtn.SetActive(_systemOpenModel.IsOpen(1));
        hallView.loveBtn.SetActive(_systemOpenModel.IsOpen(2));
        hallView.chatMsgBtn.SetActive(_systemOpenModel.IsOpen(3));
        hallView.replacementBtn.SetActive(_systemOpenModel.IsOpen(4));
        hallView.giftBtn.SetActive(_systemOpenModel.IsOpen(5));
        hallView.makeMoneyBtn.SetActive(_systemOpenModel.IsOpen(6));
        hallView.hallViewTL.SwitchFriend.SetActive(_systemOpenModel.IsOpen(7));
        hallView.hallViewTL.shareBtn.SetActive(_systemOpenModel.IsOpen(8));
        hallView.hallViewTL.Commounity.SetActive(_systemOpenModel.IsOpen(9));
        hallView.hallViewTL.AddGiftBtn.SetActive(_systemOpenModel.IsOpen(10));
        hallView.hallViewTL.Introduction.SetActive(_systemOpenModel.IsOpen(11));
        hallView.hallViewTL.feedBack.SetActive(_systemOpenModel.IsOpen(12));
        hallView.tiShenBtn.SetActive(_systemOpenModel.IsOpen(13));
        hallView.freeCoinBtn.SetActive(_systemOpenModel.IsOpen(14));
        hallView.autoBtn.SetActive(_systemOpenModel.IsOpen(15));
        StartGuide(1);
        StartGuide(2);
        StartGuide(3);
        StartGuide(4);
        StartGuide(5);
        StartGuide(6);
        IsLaunchOptionsSync();
        IfShowCommuit();
    }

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

    private void OnSystemOpen(int openId)
    {
        if (openId == 7)
        {
            hallView.hallViewTL.SwitchFriend.SetActive(true);
        }
        else if (openId == 8)
        {
            hallView.hallViewTL.shareBtn.SetActive(true);
        }
        else if (openId == 9)
        {
            hallView.hallViewTL.Commounity.SetActive(true);
        }
        else if (openId == 10)
        {
            hallView.hallViewTL.AddGiftBtn.SetActive(true);
        }
        else if (openId == 11)
        {
            hallView.hallViewTL.Introduction.SetActive(true);
        }
        else if (openId == 12)
        {
            hallView.hallViewTL.feedBack.SetActive(true);
        }
        else if (openId == 13)
        {
            hallView.tiShenBtn.SetActive(true);
        }
        else if (openId == 14)
        {
            hallView.freeCoinBtn.SetActive(true);
        }
        else if (openId == 15)
        {
            hallView.autoBtn.SetActive(true);
        }
        else if (openId == 16)
        {
            hallView.AchieveLevelOpenGoldLoveGift();
        }
        else
        {
            nextOpenId = openId;
        }

        IsLaunchOptionsSync();
        IfShowCommuit();
    }

    private void OnClosePanel(Type type)
    {
        if (nextOpenId <= 0)
        {
            return;
        }

        if (UIManager.Instance.CurrentPanel != null && UIManager.Instance.CurrentPanel.uiLayer > UILayer.ChatTask)
        {
            return;
        }

        if (nextOpenId == 1)
        {
            StartShowBtn(nextOpenId, hallView.haoGanBtn);
        }
        else if (nextOpenId == 2)
        {
            StartShowBtn(nextOpenId, hallView.loveBtn);
        }
        else if (nextOpenId == 3)
        {
            if (type == typeof(PlayVideoView))
            {
                StartShowBtn(nextOpenId, hallView.chatMsgBtn);
            }
        }
        else if (nextOpenId == 4)
        {
            StartShowBtn(nextOpenId, hallView.replacementBtn);
        }
        else if (nextOpenId == 5)
        {
            StartShowBtn(nextOpenId, hallView.giftBtn);
        }
        else if (nextOpenId == 6)
        {
            StartShowBtn(nextOpenId, hallView.makeMoneyBtn);
        }
    }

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
        btnFlyRoot.localScale = Vector3.zero;
        btnFlyRoot.anchoredPosition = Vector2.zero;
        createItem = UIUtility.CreateChild(target, btnFlyRoot, Vector3.zero);
        createItem.SetActive(true);

        flyTween = DOTween.Sequence();
        flyTween.Append(btnFlyRoot.DOScale(1f, 0.4f).SetEase(Ease.OutBack));
        flyTween.Append(btnFlyRoot.DOMove(target.transform.position, 1.6f));
        flyTween.AppendCallback(() =>
        {
            target.SetActive(true);
            showRoot.SetActive(false);
            ObjectUtility.Destroy(createItem);
            StartGuide(openId);
            nextOpenId = 0;
        });
    }

    private void StartGuide(int openId)
    {
        var guideHandler = MsgRegister.GetHandle<GuideHandler>();
        if (openId == 1)
        {
            if (!hallView.haoGanBtn.activeSelf)
            {
                return;
            }

            var cfg = TGuideDataManager.Instance.GetItem(200);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(200))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = 200;
            viewData.targetBtn = hallView.haoGanBtn;
            viewData.createBtn = true;

            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == 2)
        {
            if (!hallView.loveBtn.activeSelf)
            {
                return;
            }

            var cfg = TGuideDataManager.Instance.GetItem(400);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(400))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = 400;
            viewData.targetBtn = hallView.loveBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == 3)
        {
            if (!hallView.chatMsgBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(500);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(500))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = 500;
            viewData.targetBtn = hallView.chatMsgBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == 4)
        {
            if (!hallView.replacementBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(600);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(600))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = 600;
            viewData.targetBtn = hallView.replacementBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == 5)
        {
            if (!hallView.giftBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(700);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(700))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = 700;
            viewData.targetBtn = hallView.giftBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
        else if (openId == 6)
        {
            if (!hallView.makeMoneyBtn.activeSelf)
            {
                return;
            }
            var cfg = TGuideDataManager.Instance.GetItem(800);
            if (!guideHandler.CheckGuideComplete(cfg.UnlockingCondition))
            {
                return;
            }

            if (guideHandler.CheckGuideComplete(800))
            {
                return;
            }

            var viewData = new GuideViewData();
            viewData.guideId = 800;
            viewData.targetBtn = hallView.makeMoneyBtn;
            viewData.createBtn = true;
            UIManager.Instance.Show<GuideView>(viewData);
        }
    }
}
