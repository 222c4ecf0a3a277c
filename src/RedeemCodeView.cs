/*
 * Lets the player type a redeem code and sends it to the server through RedeemCodeHandler. An
 * empty field is refused with a popup. The window listens for "S2CRedeemCode" only between OnBind
 * and OnUnbind, and each time that event fires it opens CongratulationsOnWinningView.
 */
using UIFramework;
using UnityEngine;

public class RedeemCodeView : UIWindow
{
    public TMPro.TMP_InputField RedeemCode;
    public GameObject CloseBtn;
    public GameObject CancelBtn;
    public GameObject SureBtn;
    public RehanDlingModel _RehanDlingModel;

    protected override void OnCreate()
    {
        base.OnCreate();
        UIUtility.BindButtonClick(CloseBtn, OnCloseBtn);
        UIUtility.BindButtonClick(CancelBtn, OnCloseBtn);
        UIUtility.BindButtonClick(SureBtn, OnSureBtn);
        _RehanDlingModel = ModelRegister.GetModel<RehanDlingModel>();
        _RehanDlingModel.Setdata(48, 25, 1);
    }

    public void OnCloseBtn()
    {
        ClosePanel();
    }

    public void OnSureBtn()
    {
        // Only an exactly empty string is refused; a code made only of spaces is sent as typed.
        if (RedeemCode.text == "")
        {
            CommonHelper.ShowPop("验证码不可为空");
            return;
        }

        NetMgr.GetHandler<RedeemCodeHandler>().Req_RedemptionCode(RedeemCode.text);
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("S2CRedeemCode", ShowReward);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2CRedeemCode", ShowReward);
    }

    public void ShowReward()
    {
        UIManager.Instance.Show<CongratulationsOnWinningView>();
    }
}
