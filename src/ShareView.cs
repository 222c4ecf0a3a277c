/*
 * Offers one share per day in return for a coin reward sized by the player's earn level. OnCreate
 * reads the amount from TFreeCoinsDataManager. It then picks between the share and no-share
 * buttons by comparing a stored ShareTime string with today's date. A share calls the SDK and
 * stores today's date. One second later it requests the coins, records them in RehanDlingModel and
 * shows the win popup.
 */
using System;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityTimer;


/// <summary>
/// 分享视图
/// </summary>
public class ShareView : UIWindow
{
    public GameObject closeBtn;
    /// <summary>
    /// 金币
    /// </summary>
    public TextMeshProUGUI Cointext;

    /// <summary>
    /// 玩家
    /// </summary>
    public PlayerModel _PlayerModel;
    /// <summary>
    /// 等级分享金币
    /// </summary>
    public long Coinnum;

    /// <summary>
    /// 分享按钮
    /// </summary>
    public GameObject ShareBtn;
    
    /// <summary>
    /// 不分享按钮
    /// </summary>
    public GameObject NoShareBtn;

    /// <summary>
    /// 分享储存
    /// </summary>
    public RehanDlingModel _RehanDlingModel;

    /// <summary>
    /// 领取按钮
    /// </summary>
    public GameObject ConsureBtn;

    /// <summary>
    /// 领取弹窗
    /// </summary>
    public GameObject GetPanle;


    /// <summary>
    /// 领取金额
    /// </summary>
    public TextMeshProUGUI CoinNumGet;
        
    
    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(closeBtn, OncloseBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(ShareBtn, OnshareBtn, "bgm_tongyongdianji");
        
        // The no-share and confirm buttons only close the window.
        UIUtility.BindButtonClick(NoShareBtn, OncloseBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(ConsureBtn, OncloseBtn, "bgm_tongyongdianji");

        _RehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        _PlayerModel = ModelRegister.GetModel<PlayerModel>();

        GetTextShow();
        IsShareBtn();
       
    }

    /// <summary>
    /// 分享判断
    /// </summary>
    public void IsShareBtn()
    {
        DateTime time = DateTime.Now;
        // Year, month and day joined by hyphens without zero padding; this must match the string
        // OnshareBtn builds exactly, or the check never matches.
        string curtime = time.Year.ToString()+"-"+time.Month+"-"+time.Day;
        // DateTime.Now is local time, so the day changes with the device clock.
        if (LocalDataMgr.GetStr("ShareTime") == curtime)
        {
            NoShareBtn.SetActive(true);
            ShareBtn.SetActive(false);
        }
        else
        {
            NoShareBtn.SetActive(false);
            ShareBtn.SetActive(true);
        }
    }
    

    /// <summary>
    /// 关闭分享界面
    /// </summary>
    public void OncloseBtn()
    {
        ClosePanel();
    }

    public void OnshareBtn()
    {
        var time = DateTime.Now;
        string curtime = time.Year.ToString()+"-"+time.Month+"-"+time.Day;
        // A second tap before the timer below hides the button is today's share again.
        if (LocalDataMgr.GetStr("ShareTime") == curtime)
        {
            return;
        }
        SDKMgr.Instance.OnShareAppMessage();
        // The date is stored right after the SDK call; the reward itself only follows after the
        // one-second timer.
        LocalDataMgr.SetStr("ShareTime", curtime);
        
        this.AttachTimer(1f,() =>
        {
            // Coinnum is the amount GetTextShow chose from the free-coins table.
            NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, Coinnum, ItemMfr.MakeMoney);
            
            _RehanDlingModel.Setdata(1,Coinnum,1);
            
            //金币弹框
           

            UIFramework.UIManager.Instance.Show<CongratulationsOnWinningView>();
            
            CoinNumGet.text = StringUtility.ToMoney(Coinnum);

            NoShareBtn.SetActive(true);
            ShareBtn.SetActive(false);
        });
    }
    

    /// <summary>
    /// 展示分享金币
    /// </summary>
    public void GetTextShow()
    {
        var level = _PlayerModel.Getearnlvl();
        var freeCoinsDatas = Singleton<TFreeCoinsDataManager>.Instance.GetAllItem();
        bool findNum = false;
        int MaxIndex = 0;
        int MaxLength = 0;
        // Takes the first row whose Minlevel to Maxlevel range holds the level. Rows checked
        // before a match also track the largest Maxlevel as a fallback. For example, level 50 with
        // rows capped at 10, 30 and 40 matches none, so the row capped at 40 is used. On a tie the
        // first such row is kept.
        for (int i = 0; i < freeCoinsDatas.Length; i++)
        {
            var data = freeCoinsDatas[i];
            if (level >= data.Minlevel && level <= data.Maxlevel)
            {
                Coinnum = long.Parse(data.Amount);
                Cointext.text = "+"+StringUtility.ToMoney(Coinnum);
                findNum = true;
                break;
            }
            if (MaxLength<data.Maxlevel)
            {
                MaxLength = data.Maxlevel;
                MaxIndex = i;
            }

        }
        
        // With no matching row, the amount comes from the fallback row, which is row 0 when no
        // Maxlevel is above 0.
        if (findNum == false)
        {
            var data = freeCoinsDatas[MaxIndex];
            Coinnum = long.Parse(data.Amount);
            Cointext.text = "+"+StringUtility.ToMoney(Coinnum);
        }
        
        
    }

    public void OnDestroy()
    {
        
    }
}
