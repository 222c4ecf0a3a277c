/*
 * Popup that works out how much gold the player earned while offline and lets them claim it once,
 * or doubled after a rewarded ad. OnCreate caches the models, binds three buttons, then runs
 * OffLineTimeGetcoin. That method measures the seconds since PlayerModel's stored offline time,
 * shows the duration, and stores the payout in the coin field. It closes the panel when the payout
 * is zero. Both claim paths read coin, ask BagHandler to add gold, record the amount in
 * RehanDlingModel and open CongratulationsOnWinningView. While bound, the "CloseGXHD" event closes
 * the window through OnConsureBtn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UIFramework;
using TMPro;
using DG.Tweening;
using HotUpdateScripts;
using SprotoType;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class OffLineRevenueView : UIWindow
{
    public TextMeshProUGUI Coinnum;
    public TextMeshProUGUI TimeOFnum;
    SecretaryModel _secretaryModel;
    PlayerModel _playerModel;
    protected override void OnCreate()
    {
        base.OnCreate();
        _secretaryModel = ModelRegister.GetModel<SecretaryModel>();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        // Must be fetched before the buttons can fire, because both claim handlers call Setdata on
        // it.
        _RehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        UIUtility.BindButtonClick(takeBtn,OntakeBtn);
        UIUtility.BindButtonClick(guangGaoBtn, OnguangGaoBtn);
        UIUtility.BindButtonClick(ConsureBtn, OnConsureBtn);
        // Runs after the models are cached because it reads _playerModel and _secretaryModel.
        OffLineTimeGetcoin();
    }
    public int getTimes;
    public GameObject ConsureBtn;
    public GameObject takeBtn;
    public GameObject guangGaoBtn;

    public TextMeshProUGUI CoinNumGet;

    public void OntakeBtn()
    {
        // Claims the base payout computed in OffLineTimeGetcoin; with no prior call, coin is still
        // 0.
        NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, (coin), ItemMfr.MakeMoney);
        _RehanDlingModel.Setdata(1, (coin), 1);
        UIManager.Instance.Show<CongratulationsOnWinningView>();
    }


    public RehanDlingModel _RehanDlingModel;
    public void OnguangGaoBtn()
    {
        // The result arrives through ShowAdSucc or ShowAdFail; only success grants gold.
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail, "离线收益", 1012);

    }
    /// <summary>
    /// Set only by OffLineTimeGetcoin and read by both claim handlers.
    /// </summary>
    public long coin;
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        // Watching the ad doubles the payout; the same doubled value is recorded in
        // RehanDlingModel.
        NetMgr.GetHandler<BagHandler>().ReqAddCoin((long)CurrencyId.Gold, (coin*2), ItemMfr.MakeMoney);
        _RehanDlingModel.Setdata(1, (coin*2), 1);
        UIManager.Instance.Show<CongratulationsOnWinningView>();
    }
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
    public void OffLineTimeGetcoin()
    {

        //计算离线时间
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        //当前时间：
        double nowTime = Convert.ToInt64(ts.TotalSeconds);
        //上次离线时间：
        long TimeOff =( (long)nowTime - _playerModel.GetOffLineTime());

        // Splits the offline seconds into clock parts, e.g. TimeOff 3725 gives hour 1, minute
        // floor(62.08 - 60) = 2 and second 3725 - 120 - 3600 = 5, shown as "01:02:05".
        float hour = Mathf.FloorToInt(TimeOff / 3600f);
        float minute = Mathf.FloorToInt((TimeOff / 60f) - hour * 60);
        float second = Mathf.FloorToInt(TimeOff - (minute * 60) - (hour * 3600));
        if (hour != 0)
        {
            TimeOFnum.text = hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");
        }
        else
        {
            TimeOFnum.text = minute.ToString("00") + ":" + second.ToString("00");
        }
        // Offline time is capped at four hours: the label is forced to "04:00:00" and coin is the
        // per-second addition times 14400.
        if (hour >= 4)
        {
            if (_secretaryModel.GetSecretaryMoneyAddition() == 0)
            {
                ClosePanel();
            }
            TimeOFnum.text = "04:00:00";
            coin = (_secretaryModel.GetSecretaryMoneyAddition() * 4 * 3600);
            Coinnum.text = (coin).ToMoney();
        }
        else if (hour >= 1 || minute >= 10)
        {
            if (_secretaryModel.GetSecretaryMoneyAddition() == 0)
            {
                ClosePanel();
            }
            // Between ten minutes and four hours, only the time past the first ten minutes pays,
            // e.g. TimeOff 900 at an addition of 2 gives 2 * (900 - 600) = 600.
            coin = (_secretaryModel.GetSecretaryMoneyAddition() * (TimeOff - 10 * 60));
            Coinnum.text = (coin).ToMoney();
        }
        else
        {
            // Under ten minutes coin is not assigned here, so it keeps its earlier value, normally
            // 0, and the check below closes the panel.
            Coinnum.text = "0";
        }

        if (coin==0)
        {
            ClosePanel();
        }
    }
    public void OnConsureBtn()
    {
        ClosePanel();
    }
    protected override void OnBind()
    {
        base.OnBind();
        // Paired with the removal in OnUnbind so the listener lives only while the window is
        // bound.
        EventMgr.AddEventListener("CloseGXHD", OnConsureBtn);
    }
    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("CloseGXHD", OnConsureBtn);
    }


}
