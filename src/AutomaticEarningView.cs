/*
 * Shows the remaining time of the auto-earning period from MakemoneyModel and offers a reward ad
 * that sets it. A looping one-second timer attached to the window redraws the countdown, so the
 * label follows the model without events.
 */
using UIFramework;
using UnityEngine;
using UnityEngine.UI;
using UnityTimer;
public class AutomaticEarningView : UIWindow
{

    private AutomaticEarningModel _AutomaticEarningModel;
    public long AUTOlevel = 0;
    public TMPro.TextMeshProUGUI GetCoinsudu;
    public TMPro.TextMeshProUGUI DelayTime;
    public GameObject defoultBtn;
    public GameObject overtimeBtn;


    private MakemoneyModel _makemoneyModel;
    protected override void OnCreate()
    {
        base.OnCreate();
        _makemoneyModel = ModelRegister.GetModel<MakemoneyModel>();
        UIUtility.BindButtonClick(defoultBtn,OnquitBtn,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(overtimeBtn, Onovertimebtn,"bgm_tongyongdianji",true);
        // Looped timer bound to this component; it calls AutoMakeMoneyAddCoin every second, and
        // the line after draws the first value at once.
        this.AttachTimer(1,AutoMakeMoneyAddCoin,null,true);
        SetMakeMoneyAddCoininfo();
    }
    
    public void OnquitBtn()
    {
        ClosePanel();
    }
    
    public void Onovertimebtn()
    {
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail,"自动赚钱",1003);
    }
    
    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        // Sets the model delay to 0; the next tick then shows the inactive label.
        _makemoneyModel.SetDelaytime(0);
    }

    public  void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
    public void AutoMakeMoneyAddCoin()
    {
        SetMakeMoneyAddCoininfo(); //每一秒
    }
    
    /// <summary>
    /// Zero seconds shows the inactive label. Otherwise the seconds are split into hours, minutes
    /// and seconds: e.g. 3725 gives 01:02:05, and 125 gives 02:05, since the hour field is dropped
    /// when it is zero.
    /// </summary>
    public void SetMakeMoneyAddCoininfo()
    {
        long Delaytime = _makemoneyModel.GetDelaytime();
        if (Delaytime == 0)
        {
            DelayTime.text ="待激活";
        }
        else
        {
            float hour = Mathf.FloorToInt(Delaytime / 3600f);
            float minute = Mathf.FloorToInt((Delaytime / 60f) - hour * 60);  //分钟
            float second = Mathf.FloorToInt(Delaytime - minute * 60 - hour * 3600); //秒  
            if (hour != 0)
            {
                DelayTime.text = hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");
            }
            else
            {
                DelayTime.text = minute.ToString("00") + ":" + second.ToString("00");
            }
            
        }
    }
    
    protected override void OnDied()
    {
        base.OnDied();
    }

    protected override void OnBind()
    {
        base.OnBind();
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
    }
}
