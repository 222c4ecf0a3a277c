/*
 * Shows the player's income multiplier and lets them raise it by watching a rewarded ad. The
 * multiplier is shown as the income level plus one, with the next step beside it. A successful ad
 * asks the server for the next level. The "S2Cupdateuserincomelvl" event redraws the labels, and a
 * second button counts watched videos through DoubleEarningModel.
 */
using HotUpdateScripts;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class  DoubleEarningsView:UIWindow
{
    #region 脚本工具生成的代码
    public TextMeshProUGUI leveltext;
    /// <summary>
    /// Cached copy of the player's income level, refreshed by ChangeDoubleEarnLvl and used to build
    /// the upgrade request.
    /// </summary>
    public long LEVEL;
    private PlayerModel _playerModel;
    private DoubleEarningModel _doubleEarningModel;
    public GameObject CloseBtn;
    public GameObject UpBtn;
    public GameObject tenUpBtn;
    public TextMeshProUGUI tenUpText;
    public TextMeshProUGUI nextLevelText;
    public long BeforeLevel;
    #endregion

    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        _doubleEarningModel = ModelRegister.GetModel<DoubleEarningModel>();
        UIUtility.BindButtonClick(CloseBtn,OnquitBtn,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(UpBtn,OnUpBtn,"bgm_tongyongdianji");
        UIUtility.BindButtonClick(tenUpBtn,OnTenUpBtn,"bgm_tongyongdianji");
        // The level when the window is created is kept here before any upgrade.
        BeforeLevel = _playerModel.Getincome_lvl();
        ChangeDoubleEarnLvl();
        OnRefreshTenBtn();
        // The video-count data is requested from the server. Its reply is expected to update the
        // "videoNum/target" label through "DoubleEarningsWatchRefresh".
        MsgRegister.GetHandle<DoubleEarningHandler>().Req_get_zq_video_data();
    }
    
    /// <summary>
    /// 连续点击看视频
    /// </summary>
    void OnTenUpBtn()
    {
        _doubleEarningModel.WatchVideo();
    }

    public void OnquitBtn()
    {
       ClosePanel();
    }

    public void OnUpBtn()
    {
       SDKMgr.Instance.ShowRewardAd(ShowAdSucc,ShowAdFail,"赚钱翻倍",1008);
    }

    #region 发送协议赚钱

    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        // Requests the level one above the cached LEVEL. The labels change only when the server
        // reply event arrives.
        NetMgr.GetHandler<DoubleEarningHandler>().Req_updateuserincomelvl(LEVEL + 1);
    }
    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
    }

    public void ChangeDoubleEarnLvl()
    {
        // Income level 0 shows "1倍" now and "2倍" next. Level 2 shows 3 and 4.
        LEVEL = _playerModel.Getincome_lvl();
        leveltext.text = (LEVEL + 1).ToString()+ "倍";
        nextLevelText.text = (LEVEL + 2).ToString() + "倍";
    }

    private void OnRefreshTenBtn()
    {
        // Shown as watched over target, for example "3/10".
        tenUpText.text = string.Format("{0}/{1}",_doubleEarningModel.doubleEarningsData.videoNum
            ,_doubleEarningModel.targetVideoNum);
    }
    #endregion

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("S2Cupdateuserincomelvl", ChangeDoubleEarnLvl);
        EventMgr.AddEventListener("DoubleEarningsWatchRefresh", OnRefreshTenBtn);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2Cupdateuserincomelvl", ChangeDoubleEarnLvl);
        EventMgr.RemoveEventListener("DoubleEarningsWatchRefresh", OnRefreshTenBtn);
    }
}
