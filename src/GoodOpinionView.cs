/*
 * Levels up the likability value by a chosen step of 1, 10 or 100 levels, paying gold or watching
 * an ad instead. The server supplies the saved step on refresh. CheckNextBet lowers the step until
 * the target level exists in the table, then redraws the current and next level data and the total
 * cost. The confirm button sends the step and cost to the server, and "UpdateLikabilityLvl" runs
 * the check again after a level change.
 */
using HotUpdateScripts;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GoodOpinionView : UIWindow
{
    #region 脚本工具生成的代码
    public GameObject closeBtn;
    public GameObject upBetBtn;
    public GameObject sureBtn;
    public GameObject freeBtn;
    public TextMeshProUGUI lvl;
    public TextMeshProUGUI heartCurNum;
    public GameObject heartNext;
    public TextMeshProUGUI heartNextNum;
    public TextMeshProUGUI costCurNum;
    public GameObject costNext;
    public TextMeshProUGUI costNextNum;
    public TextMeshProUGUI betNumText;
    public TextMeshProUGUI costNumText;
    public GameObject upArrow;
    public GameObject TxPosition;
    /// <summary>
    /// Number of levels to raise at once. It is kept at 1 or more, and no higher than the table
    /// allows from the current level.
    /// </summary>
    private int betNum;
    /// <summary>
    /// Sum of UpgradeCost for the levels the step covers, computed by CalUpgradeCost and sent with
    /// the upgrade request.
    /// </summary>
    private long costNum;
    #endregion

    private PlayerModel _playerModel;
    /// <summary>
    /// Real-time stamp of the last confirm, used to drop repeat presses.
    /// </summary>
    private float lastSureTime = 0;

    public  long  UpDataLvBefore;
    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(closeBtn,OncloseBtn,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(upBetBtn,OnUpBetBtn);
        UIUtility.BindButtonClick(sureBtn, OnSureBtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(freeBtn, OnFreeBtn, "bgm_tongyongdianji");
        UpDataLvBefore = _playerModel.GetLikabilityLvl();
    }
    
    protected override void OnRefresh()
    {
        base.OnRefresh();
        MsgRegister.GetHandle<PlayerHandler>().ReqGoodOpinionBet();
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener<int>("S2CGetGoodOpinionBet",GetBetNum);
        EventMgr.AddEventListener("UpdateLikabilityLvl",UpdateLikeLvl);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener<int>("S2CGetGoodOpinionBet",GetBetNum);
        EventMgr.RemoveEventListener("UpdateLikabilityLvl",UpdateLikeLvl);
    }
    
    private void GetBetNum(int newBetNum)
    {
        betNum = newBetNum;
        CheckNextBet();
    }

    private void UpdateLikeLvl()
    {
        CheckNextBet();
    }

    private void RefreshGoodOpinion()
    {
        int curLvl = _playerModel.GetLikabilityLvl();
        TGoodOpinionData curData = TGoodOpinionDataManager.Instance.GetItem(curLvl);
        if (curData == null) return;
        lvl.text = $"Lv.{curLvl}";
        // AddExp is shown divided by ten, so 25 shows "+2.5".
        heartCurNum.text = $"+{(curData.AddExp / 10f)}";
        costCurNum.text = $"-{curData.CostGold}";
        // The next column shows the level the step reaches, not simply the next level.
        TGoodOpinionData  nextData = TGoodOpinionDataManager.Instance.GetItem(curLvl + betNum, false);
        if (nextData == null)
        {
            heartNext.SetActive(false);
            costNext.SetActive(false);
        }
        else
        {
            heartNext.SetActive(true);
            costNext.SetActive(true);
            heartNextNum.text = $"+{(nextData.AddExp / 10f)}";
            costNextNum.text = $"-{nextData.CostGold}";
          
        }
      
    }

    private void OnUpBetBtn()
    {
        // Cycles the step: 1 or less becomes 10, 2 to 99 becomes 100, and 100 or more becomes 1.
        if (betNum <= 1)
        {
            betNum = 10;
        }
        else if (betNum > 1 && betNum < 100)
        {
            betNum = 100;
        }
        else
        {
            betNum = 1;
        }
        // The arrow shows while the step is 10 or less, since another press raises it.
        upArrow.SetActive(betNum <= 10);
        CheckNextBet();
        MsgRegister.GetHandle<PlayerHandler>().ReqSetGoodOpinionBet(betNum);
    }

    private void CheckNextBet()
    {
        int curLvl = _playerModel.GetLikabilityLvl();
        // The step is lowered one level at a time until curLvl plus the step exists. With the
        // table ending at level 100, level 95 and step 10 settle on 5.
        if (TGoodOpinionDataManager.Instance.GetItem(curLvl + betNum, false) == null)
        {
            betNum--;
            CheckNextBet();
        }
        else
        {
            // A step that reached zero is raised back to 1 before display.
            if (betNum <= 0) betNum = 1;
            betNumText.text = $"X{betNum}";
            RefreshGoodOpinion();
            CalUpgradeCost();
        }
    }

    private void CalUpgradeCost()
    {
        int curLvl = _playerModel.GetLikabilityLvl();
        costNum = 0;
        // Covers levels curLvl+1 through curLvl+betNum. For example, level 3 with step 10 sums
        // levels 4 to 13.
        for (int i = curLvl + 1; i <= (curLvl + betNum); i++)
        {
            TGoodOpinionData  nextData = TGoodOpinionDataManager.Instance.GetItem(i, false);
            if (nextData != null)
            {
                costNum += long.Parse(nextData.UpgradeCost);
            }
        }
        long curMoney = _playerModel.GetGold();
        // Confirm shows only when gold covers a cost above zero. The ad button shows only when
        // gold is short.
        sureBtn.SetActive(curMoney >= costNum && costNum > 0);
        freeBtn.SetActive(curMoney < costNum);
        costNumText.text = costNum.ToMoney();
    }
    private void OnSureBtn()
    {
        // Presses within 0.2 seconds of real time after the last accepted one are ignored.
        if(Time.realtimeSinceStartup-lastSureTime<0.2f) return;
        lastSureTime = Time.realtimeSinceStartup;
       MsgRegister.GetHandle<PlayerHandler>().ReqUpGoodOpinion(betNum,costNum);
        var  position = TxPosition.GetComponent<RectTransform>();
        this.AttachEffect(EffectType.effect, "E2D_biankuang01_lq",parent:position,duration:2);
        UpDataLvBefore = _playerModel.GetLikabilityLvl();
    }

    private void OnFreeBtn()
    {
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc,ShowAdFail,"心动加倍",1010);
    }
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        // Setting 1 and then cycling makes the ad-rewarded step 10 before the upgrade request is
        // sent.
        betNum = 1;
        OnUpBetBtn();
        OnSureBtn();
    }
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
    public void OncloseBtn()
    {
        ClosePanel();
    }

}
