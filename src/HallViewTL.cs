/*
 * Drives the hall's top-left panel. It shows the current friend's name, head icon, level, progress
 * to the next level and title, plus the gold count. Its buttons open their own views. On each
 * refresh it restarts an endless wobble on girlFriendReward and may open AddCourtesyView through
 * the sidebar check. Friend, experience and gold events keep the texts current between refreshes.
 */
using System;
using System.CodeDom;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using TMPro;
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class HallViewTL : UIWidget
{
    public TextMeshProUGUI friendName;
    public Image headIcon;
    public Slider goodOpinionSlider;
    public TextMeshProUGUI lvNum;
    public GameObject SwitchFriend;
    public TextMeshProUGUI goldNumText;
    public TextMeshProUGUI DesignationText;
    public GameObject Playerinfo;
    public GameObject shareBtn;
    public GameObject Commounity;
    public GameObject Introduction;
    public GameObject feedBack;
    private PlayerModel _playerModel;
    public GameObject AddGiftBtn;
    public GameObject girlFriendReward;
    /// <summary>
    /// Wobble sequence; killed on unbind and before each restart, so at most one runs.
    /// </summary>
    private Sequence mySequence;
    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(SwitchFriend, onSwitchFriend);
        UIUtility.BindButtonClick(shareBtn, onshareBtn);
        UIUtility.BindButtonClick(Playerinfo, OnPlayerinfo);
        UIUtility.BindButtonClick(Introduction,OnIntroduction);
        UIUtility.BindButtonClick(Commounity, OnCommounity);
        UIUtility.BindButtonClick(feedBack, OnFeedbackBtn);
        UIUtility.BindButtonClick(AddGiftBtn,OnAddGiftBtn);
        UIUtility.BindButtonClick(girlFriendReward,OnGirlFriendRewardClick,"bgm_tongyongdianji");
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("S2CGetFriendData", GetFriendData);
        EventMgr.AddEventListener("GFUpgrade", RefreshExp);
        EventMgr.AddEventListener("UpdateFrdExp", RefreshExp);
        EventMgr.AddEventListener("ChangeGf", GetFriendData);
        EventMgr.AddEventListener<int>("UpdateCurrencyNum", OnCurrencyChanged);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2CGetFriendData", GetFriendData);
        EventMgr.RemoveEventListener("GFUpgrade", RefreshExp);
        EventMgr.RemoveEventListener("UpdateFrdExp", RefreshExp);
        EventMgr.RemoveEventListener("ChangeGf", GetFriendData);
        EventMgr.RemoveEventListener<int>("UpdateCurrencyNum", OnCurrencyChanged);
        mySequence?.Kill();
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();
        // One loop at a time: the refresh that shows the widget again starts it anew.
        mySequence?.Kill();
        // Rotation and scale run one after the other; together they form one 0.65 s pass.
        mySequence = DOTween.Sequence();
        //0到10°反复循环
        Quaternion targetRotation = Quaternion.Euler(0, 0, 10);  // 设定最大旋转角度为10度
        Vector3 targetScale = Vector3.one * 1.02f;  // 缩放到1.02倍
        //0到10°反复循环
        mySequence.Append(girlFriendReward.transform.DOLocalRotateQuaternion(targetRotation, 0.45f));  // 每段动画持续0.45秒
        mySequence.Append(girlFriendReward.transform.DOScale(targetScale, 0.2f).SetEase(Ease.Linear)); // 每次回弹持续0.2秒 
        // With Yoyo, each loop plays forward and then back, so the button rotates to 10° while
        // growing, then returns.
        mySequence.SetLoops(-1, LoopType.Yoyo);  // 设置无限循环
        mySequence.Play();
        GetFriendData();
        RefreshGoldNum();
        IfSidebarEntry();
    }
    
    private void ChangeLv()
    {
        var frdData = ModelRegister.GetModel<PlayerModel>().GetFrdData();
        if (frdData == null)
        {
            return;
        }

        lvNum.text = $"{frdData.lvl}级";
    }
    /// <summary>
    /// Returns early while no friend data exists, leaving the old texts. The role config is looked
    /// up by the friend id cast to int.
    /// </summary>
    private void GetFriendData()
    {
        var frdData = _playerModel.GetFrdData();
        if (frdData == null)
        {
            return;
        }
        
        lvNum.text = $"{frdData.lvl}级";
        var roleInfo = TRoleInfoDataManager.Instance.GetItem((int)frdData.id);
        friendName.text = roleInfo.Name;
        
        SpriteMgr.SetSprite(headIcon, "IconHead", roleInfo.HeadIcon);
        RefreshExp();
        Designationtext();
        
    }

    /// <summary>
    /// Progress is (exp − current level HeartRate) / (next level HeartRate − current), and *1f
    /// forces float division. Example: 100 and 300 with exp 150 gives 50 / 200 = 0.25. When no
    /// config exists for the next level, the slider is full and the title is not refreshed here.
    /// </summary>
    private void RefreshExp()
    {
        var frdData = _playerModel.GetFrdData();
        if (frdData == null)
        {
            return;
        }
        
        lvNum.text = $"{frdData.lvl}级";
        var nextUpgrade = _playerModel.GetUpgradeCfg((int)frdData.lvl + 1);
        if (nextUpgrade == null)
        {
            goodOpinionSlider.value = 1f;
            return;
        }

        var curUpgrade = _playerModel.GetUpgradeCfg((int)frdData.lvl);
        goodOpinionSlider.value = (frdData.exp - curUpgrade.HeartRate) * 1f / (nextUpgrade.HeartRate - curUpgrade.HeartRate);
        Designationtext();
    }

    public void onSwitchFriend()
    {
        var viewData = new ChooseGirlFriendViewData();
        viewData.showExit = true;
        UIManager.Instance.Show<ChooseGirlFriendView>(viewData);
    }

    public void onshareBtn()
    {
        UIManager.Instance.Show<ShareView>();
    }
    
    public void OnPlayerinfo()
    {
        UIManager.Instance.Show<PlayerInfoView>();
    }

    private void OnCurrencyChanged(int itemId)
    {
        // Only gold changes update this panel; other currency ids are ignored.
        if (itemId != (int)CurrencyId.Gold)
        {
            return;
        }
        RefreshGoldNum();
    }
    
    private void RefreshGoldNum()
    {
        var gold = _playerModel.GetGold();
        goldNumText.text = StringUtility.ToMoney(gold);
    }

    public void OnIntroduction()
    {
        UIManager.Instance.Show<StrategyView>();
    }

    public void OnCommounity()
    {
        UIManager.Instance.Show<CommunityView>();
    }

    public void OnFeedbackBtn()
    {
        UIManager.Instance.Show<FeedbackComplaintView>();
    }

    public void OnAddGiftBtn()
    {
        UIManager.Instance.Show<AddCourtesyView>();
    }
    private void OnGirlFriendRewardClick()
    {
        UIManager.Instance.Show<AdvertisingWelfareView>();
    }
    
    /// <summary>
    /// Does nothing once "AddSidebarEntryAward" is stored nonzero. Otherwise, when the SDK's
    /// getLaunchOptionsSync is true, it opens AddCourtesyView and hides AddGiftBtn on every
    /// refresh.
    /// </summary>
    private void IfSidebarEntry()//侧边栏入口
    {
        if (LocalDataMgr.GetInt("AddSidebarEntryAward", 0) != 0)
        {
            return;
        }
        if (SDKMgr.Instance.getLaunchOptionsSync()) 
        {
            UIManager.Instance.Show<AddCourtesyView>();
            AddGiftBtn.SetActive(false);
        }
    }
    //修改称号 规则是查等级落在的区域
    public void Designationtext()
    {
        var frdData = _playerModel.GetFrdData();
        var alltitle = TGirlfriendTitleDataManager.Instance.GetAllItem();
        // Picks the first title whose range satisfies LowestGrade < lvl ≤ HighestGrade; the lower
        // bound is exclusive. For example, with range 10–20, levels 11–20 match but 10 does not.
        // If nothing matches, the text keeps its previous value.
        for (int i = 0; i < alltitle.Length; i++) 
        {
            // Level 150 always takes the last title in the table, whatever the ranges say.
            if (frdData.lvl == 150)
            {
                DesignationText.text = alltitle[alltitle.Length - 1].Title;
                break;
            }
            else
            {
                if (frdData.lvl>alltitle[i].LowestGrade&& frdData.lvl <= alltitle[i].HighestGrade)
                {
                    DesignationText.text = alltitle[i].Title;
                    break;
                }
            }
        }
    }
}
