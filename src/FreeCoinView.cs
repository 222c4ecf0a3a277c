/*
 * Shows the free-coin reward for the player's earn level and grants it after a rewarded ad.
 * ChangeFreeCoin reads the free-coin table into the label and the gold field. A successful ad
 * stores the reward in RehanDlingModel, asks the server to add the gold, opens
 * CongratulationsOnWinningView and recalculates. That popup's "CloseGXHD" event closes this panel
 * too.
 */
using HotUpdateScripts;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using UnityTimer;

public class   FreeCoinView:UIWindow
{
    #region 脚本工具生成的代码
    public TextMeshProUGUI coinnum;
    public bool IfGet;
    /// <summary>
    /// Amount found by ChangeFreeCoin and granted on ad success. If no row matches, it keeps its
    /// previous value.
    /// </summary>
    public long gold;
    private PlayerModel _playerModel;
    public GameObject getpanel;
    public TextMeshProUGUI CoinNumGet;
    public  GameObject sureBtn;
    public GameObject getCoinBtn;
    public GameObject closeBtn;
    private RehanDlingModel _RehanDlingModel;
    #endregion
    
    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        _RehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        UIUtility.BindButtonClick(getCoinBtn,OngetCoinbtn);
        UIUtility.BindButtonClick(closeBtn,OnClosebtn);
        UIUtility.BindButtonClick(sureBtn,OnConsureBtn);
    }

    public void OnClosebtn()
    {
        ClosePanel();
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();
        ChangeFreeCoin();
    }

   
    public void ChangeFreeCoin()
    {
        long Freelvl = _playerModel.Getearnlvl();
        TFreeCoinsData[] tFreeCoinsDatas = TFreeCoinsDataManager.Instance.GetAllItem();
        for (int i = 0; i < tFreeCoinsDatas.Length; i++)
        {
            // At or above the last row's Maxlevel, the last row's amount is always used. For
            // example, rows 1–10:100 and 11–20:500 give 500 at level 25, and 100 at level 5.
            if (Freelvl >= tFreeCoinsDatas[tFreeCoinsDatas.Length-1].Maxlevel)
            {
                coinnum.text = long.Parse(tFreeCoinsDatas[tFreeCoinsDatas.Length - 1].Amount).ToMoney();
                gold = long.Parse(tFreeCoinsDatas[tFreeCoinsDatas.Length - 1].Amount);
                return;
            }
            
            // Otherwise the first row whose Minlevel–Maxlevel range contains the level is used.
            if(Freelvl>=tFreeCoinsDatas[i].Minlevel&&Freelvl<=tFreeCoinsDatas[i].Maxlevel)
            {
                coinnum.text =long.Parse(tFreeCoinsDatas[i].Amount).ToMoney();
                gold = long.Parse(tFreeCoinsDatas[i].Amount);
                return;
            }
        }
    }
    public void OngetCoinbtn()
    {
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc,ShowAdFail,"免费金币",1009);
    }
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        // Stored before the popup opens, because the popup reads this reward from the model when
        // it gets no data of its own.
        _RehanDlingModel.Setdata(1,gold,1);
        NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, gold, ItemMfr.MakeMoney);
        UIFramework.UIManager.Instance.Show<CongratulationsOnWinningView>();
        ChangeFreeCoin();
    }
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }

    public void OnConsureBtn()
    {
        getpanel.SetActive(false);
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("CloseGXHD",OnClosebtn);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("CloseGXHD",OnClosebtn);
    }
}
