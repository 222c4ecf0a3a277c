/*
 * Discount offer window: each refresh starts a countdown that requests the welfare discount when
 * it ends, the get button requests it at once, and close requests it after setting isClose. When
 * the discount event arrives, the model's discount ad request runs and its callback opens
 * AdvertisingWelfareView, passing this window's GameObject. The event listener exists only between
 * bind and unbind.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityTimer;

public class AdvertisingWelfareDiscountView : UIWindow
{
    public GameObject getBtn;
    public GameObject closeBtn;
    public TextMeshProUGUI countDownText;

    private Timer countTimer;
    private bool isClose;

    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(getBtn, OnGetBtnClick, Music.bgm_tongyongdianji);
        UIUtility.BindButtonClick(closeBtn, OnCloseBtnClick, Music.bgm_tongyongdianji);
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener(EventDefine.AdvertisingWelfareDisCount, OnAdvertisingWelfareDisCount);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener(EventDefine.AdvertisingWelfareDisCount, OnAdvertisingWelfareDisCount);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        // 完成后通知执行回调函数
        countTimer = this.AttachTimer(3, CountDownCom, CountDownUpdate, false, false);
    }

    private void CountDownCom()
    {
        ShowRewardAd();
    }

    private void CountDownUpdate(float value)
    {
        // Rounding up shows 3s just after start and 1s during the final second.
        int countdown = Mathf.CeilToInt(countTimer.GetTimeRemaining());
        countDownText.text = $"{countdown}s后自动进入广告>>>";
    }

    private void OnAdvertisingWelfareDisCount()
    {
        var model = ModelRegister.GetModel<AdvertisingWelfareModel>();
        // The flag passed is false only after the close button was pressed.
        model.ReqDiscountAd(() =>
        {
            ShowAdvertisingWelfareView();
        }, !isClose);
    }

    private void ShowRewardAd()
    {
        var model = ModelRegister.GetModel<AdvertisingWelfareModel>();
        model.ReqWelfareDiscount();
    }

    private void ShowAdvertisingWelfareView()
    {
        UIFramework.UIManager.Instance.Show<AdvertisingWelfareView>(new AdvertisingWelfareViewData()
        {
            discount = this.gameObject
        });
    }

    private void OnCloseBtnClick()
    {
        // isClose is set before the request, so a discount event that follows sees the close.
        isClose = true;
        var model = ModelRegister.GetModel<AdvertisingWelfareModel>();
        model.ReqWelfareDiscount();
    }

    private void OnGetBtnClick()
    {
        ShowRewardAd();
    }
}
