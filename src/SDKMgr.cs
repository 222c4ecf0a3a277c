/*
 * Exposes platform SDK calls through a MonoBehaviour singleton that persists across scenes. Video
 * callbacks that take a string argument are turned into EventMgr events, and the account, share
 * and ad calls return fixed values or do nothing. ShowRewardAd grants the reward immediately when
 * the player's video flag is 0.
 */
using System;
using UnityEngine;

public class SDKMgr : MonoBehaviour
{
    private static SDKMgr _instance;
    public static SDKMgr Instance => _instance;

    #region Unity基础API

    private void Awake()
    {
        // A later SDKMgr's Awake overwrites this field, so Instance points at the most recently
        // awakened instance.
        _instance = this;
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        EventMgr.AddEventListener("LoginInSuc", LoginInSuc);
    }

    #endregion
    private void LoginInSuc()
    {
    }
    #region 视频
    
    /// <summary>
    /// 当视频实例创建成功时
    /// </summary>
    public void OnVideoCreated(string videoId)
    {
        // Logs the id at error level; no event is dispatched for creation.
        Debug.LogError("视频实例创建成功: " + videoId);
    }

    /// <summary>
    /// 当视频开始播放时
    /// </summary>
    public void OnVideoPlay(string empty)
    {
        // The string argument is ignored here and in the other playback callbacks; only the event
        // name is dispatched.
        EventMgr.Dispatch("VideoPlayStart");
    }

    /// <summary>
    /// 当视频播放结束时
    /// </summary>
    public void OnVideoEnd(string empty)
    {
        EventMgr.Dispatch("VideoPlayEnd");
    }

    /// <summary>
    /// 当视频播放错误时
    /// </summary>
    public void OnVideoError(string empty)
    {
        EventMgr.Dispatch("VideoPlayError");
    }

    /// <summary>
    /// 当视频播放由于缺少数据而暂停时
    /// </summary>
    public void OnVideoWaiting(string empty)
    {
        EventMgr.Dispatch("VideoPlayWaitting");
    }
    #endregion
    public string GetTestMsg()
    {
        return "null";
    }
    public void GetSetting()
    {
    }
    public string GetCode()
    {
        return "";
    }
    public string GetOpenId()
    {
        return "";
    }
    public string GetNickName()
    {
        return "";
    }
    public string GetAvatarUrl()
    {
        return "";
    }
    public string GetUnionId()
    {
        return "";
    }
    public void SetOpenId(string openId)
    {
    }
    public void SetUnionId(string unionId)
    {
    }
    public string GetRequestId()
    {
        return "";
    }
    public string GetClickId()
    {
        return "";
    }
    public void OnShareAppMessage()
    {
    }
    public bool IsLaunchOptionsSync()
    {
        return true;
    }
    public bool getLaunchOptionsSync()
    {
        return false;
    }
    public void EnterSiderBar()
    {
    }
    public void ShowBannerAd()
    {
    }
    public void HideBannerAd()
    {
    }
    public void ShowInterstitialAd()
    {
    }
    public void ShowRewardAd(Action actSucc, Action actFail, string tagName, int id)
    {
        int video = ModelRegister.GetModel<PlayerModel>().GetIfVideo();
        Debuger.LogError("调用广告接口"+ video);
        // Only a flag of 0 calls actSucc. Any other value returns without invoking either actSucc
        // or actFail.
        if (video == 0)
        {
            actSucc?.Invoke();
            return;
        }
    }
}
