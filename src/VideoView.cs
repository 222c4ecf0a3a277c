/*
 * Plays a clip, loaded through YooAsset, into a RawImage. Three paths drive it: the VideoPlayer's
 * own callbacks, the same handlers fired through EventMgr, and OnRefresh, which reads VideoData
 * and loads videoName. Ending and skipping both set isPlayEnd and call the payload's onEnd, and a
 * skip also calls onJump. An error sets videoError and schedules a reload, and a socket reconnect
 * reloads at once if an error is pending.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using YooAsset;
using UnityTimer;
using UnityWebSocket;

public class VideoView : UIWindow
{
    //视频原始宽高比
    const int videoDesignW = 720;
    const int videoDesignH = 1280;

    public VideoPlayer videoPlayer;
    bool videoError;
    Timer errorTimer;

    //视频显示宽高
    private int videoW;
    private int videoH;
    private int xOffest;

    public RawImage m_videoImg;
    private Texture2D m_targetTex2D;
    public GameObject m_jumpObj;
    private int lastState;
    private bool isSkip;

    private AssetHandle videoHandle;

    VideoData _viewData;

    protected override void OnCreate()
    {
        base.OnCreate();
        // The image stays black until prepareCompleted turns it white, so nothing shows before the
        // first frame is ready.
        m_videoImg.color = Color.black;
        UIUtility.BindButtonClick(m_jumpObj, OnJumpVideo, "bgm_tongyongdianji");
        videoPlayer.gameObject.SetActive(true);
        videoPlayer.prepareCompleted += (VideoPlayer vp) => { OnVideoStart(); };
        // With isLooping set, loopPointReached also fires at the end of each loop, so onEnd can
        // run more than once for a looping clip.
        videoPlayer.loopPointReached += (VideoPlayer vp) => { OnVideoEnd(); };
        videoPlayer.errorReceived += (VideoPlayer vp, string msg) => { OnVideoError(); };
    }
    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener(EventIDs.VideoPlayStart, OnVideoStart);
        EventMgr.AddEventListener(EventIDs.VideoPlayEnd, OnVideoEnd);
        EventMgr.AddEventListener(EventIDs.VideoPlayError, OnVideoError);
        EventMgr.AddEventListener<bool>(EventIDs.VideoPause, PauseVideo);
        EventMgr.AddEventListener(EventIDs.SocketReConnect, OnSocketReConnect);
    }
    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener(EventIDs.VideoPlayStart, OnVideoStart);
        EventMgr.RemoveEventListener(EventIDs.VideoPlayEnd, OnVideoEnd);
        EventMgr.RemoveEventListener(EventIDs.VideoPlayError, OnVideoError);
        EventMgr.RemoveEventListener<bool>(EventIDs.VideoPause, PauseVideo);
        EventMgr.RemoveEventListener(EventIDs.SocketReConnect, OnSocketReConnect);
    }
    protected override void OnHide()
    {
        base.OnHide();
        StopErrorTimer();
    }

    private void OnSocketReConnect()
    {
        //断线重连后如果视频报错，则播放之前的视频
        if (videoError)
        {
            StopErrorTimer();
            OnRefresh();
        }
    }

    private void OnVideoStart()
    {
        if (m_videoImg.gameObject.activeSelf)
        {
            m_videoImg.color = Color.white;
        }
    }
    private void OnVideoEnd()
    {
        _viewData.isPlayEnd = true;
        _viewData.onEnd?.Invoke();
    }
    /// <summary>
    /// Retries by running OnRefresh again ten seconds later. Any earlier retry timer is cancelled
    /// first, so only one retry is ever pending.
    /// </summary>
    private void OnVideoError()
    {
        videoError = true;
        StopErrorTimer();
        errorTimer = this.AttachTimer(10f, OnRefresh);
    }

    private void OnJumpVideo()
    {
        isSkip = true;
        OnVideoEnd();
        _viewData.onJump?.Invoke();
    }

    private void StopErrorTimer() {
        if(errorTimer != null) {
            errorTimer.Cancel();
            errorTimer = null;
        }
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();

        _viewData = (VideoData)UserData;
        // Returns before any state changes when no VideoData was passed.
        if (_viewData == null) return;

        videoError = false;
        isSkip = false;
        m_jumpObj.SetActive(_viewData.onJump != null);
        LoadAndPlayVideo();
    }

    async void LoadAndPlayVideo()
    {
        var path = PathConst.GetVideoPath(_viewData.videoName);
        // The previous handle is released before the next load, so refreshing with a new or
        // repeated video drops the last clip's handle.
        if (videoHandle != null)
        {
            videoHandle.Release();
        }
        videoHandle = YooAsset.YooAssets.LoadAssetAsync<VideoClip>(path);
        await videoHandle.Task;

        var clip = videoHandle.AssetObject as VideoClip;

        videoPlayer.clip = clip;
        videoPlayer.isLooping = _viewData.isLoop;
        videoPlayer.Play();
    }

    private void PauseVideo(bool isPause)
    {
        if (isPause)
            videoPlayer.Pause();
        else
            videoPlayer.Play();
    }
}
