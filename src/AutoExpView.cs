/*
 * Window for the automatic experience feature. It shows the current and next interval and lets the
 * player raise the level by watching a reward ad. A successful ad requests level+1 from
 * PlayerHandler. The window redraws when the "UpdateAutoExpLvl" event arrives, since the ad
 * callback itself does not touch the UI.
 */
using UIFramework;
using TMPro;
using UnityEngine;

public class AutoExpView : UIWindow
{
    public GameObject closeBtn;
    public GameObject refuseBtn;
    public GameObject freeBtn;
    public TMPro.TextMeshProUGUI freeText;
    public TMPro.TextMeshProUGUI noUpgrade;
    public GameObject upgrade;
    public TMPro.TextMeshProUGUI curSec;
    public TMPro.TextMeshProUGUI nextSec;
    private PlayerModel _playerModel;
    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(closeBtn, ClosePanel,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(refuseBtn, ClosePanel,"bgm_tongyongdianji",true);
        UIUtility.BindButtonClick(freeBtn, OnClickFreeBtn,"bgm_tongyongdianji",true);
    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("UpdateAutoExpLvl",RefreshLv);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("UpdateAutoExpLvl",RefreshLv);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        RefreshLv();
    }

    /// <summary>
    /// Level 0 or below shows the free-to-use state. Positive levels show the current and next
    /// interval, where the next is 0.02 s shorter; e.g. 1.5 s becomes 1.48 s. At level 50 or above
    /// the window shows a fixed 1 s and hides both action buttons.
    /// </summary>
    private void RefreshLv()
    {
        var lv = _playerModel.GetAutoExpLvl();
        noUpgrade.gameObject.SetActive(lv <= 0);
        upgrade.gameObject.SetActive(lv > 0);
        freeText.text = lv <= 0 ? "免费使用" : "免费升级";
        
        if (lv >= 50)
        {
            noUpgrade.gameObject.SetActive(true);
            upgrade.gameObject.SetActive(false);
            noUpgrade.text = "1秒";
            freeBtn.SetActive(false);
            refuseBtn.SetActive(false);
        }
        else
        {
            if (lv > 0)
            {
                curSec.text = string.Format("{0}秒", _playerModel.GetAutoExpSpeed());
                nextSec.text = string.Format("{0}秒", _playerModel.GetAutoExpSpeed()-0.02f);
            }
            
        }
    }

    private void OnClickFreeBtn()
    {
        // Success and failure handlers are passed as callbacks; only success changes the level.
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail, "恋爱经验值自动获取",1004);
    }
    public  void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        var lv = _playerModel.GetAutoExpLvl();
        // The level is read again when the callback runs, so the request is one above the model's
        // value at that moment.
        MsgRegister.GetHandle<PlayerHandler>().ReqSetAutoExpLv(lv+1);
    }

    public  void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }
}
