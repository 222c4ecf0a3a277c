/*
 * Window for one timed task. On refresh it loads the current task's server data and config, shows
 * the claim or add-time button by status, fills the texts and the video cover, and starts a
 * countdown. Watching a reward ad asks the server for a new end time, and the
 * "S2CGetLimitTaskData" event re-syncs the buttons and the timer. When the reward arrives, it
 * opens the love video. Once that video panel closes, the window records the reward item, shows
 * the congratulations view and closes itself. Listeners are added in OnBind and removed in
 * OnUnbind, and the countdown stops on hide.
 */
using DG.Tweening;
using HotUpdateScripts;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityTimer;

public class LimitTaskView : UIWindow
{
    public GameObject closeBtn;
    public GameObject addTimeBtn;
    public GameObject getBtn;
    public GameObject shouEff;
    public Image videoImg;
    public TextMeshProUGUI taskTips;
    public TextMeshProUGUI pieceNum;
    public TextMeshProUGUI timerText;

    //倒计时
    private Timer _countdownTimer;


    #region 数据
    LimitTaskModel limitTaskModel;
    LimitTaskHandle taskHandle;
    SprotoType.time_task_data curTaskData;
    TTimelimitedTaskData cfgData;
    #endregion

    protected override void OnCreate()
    {
        base.OnCreate();
        limitTaskModel=ModelRegister.GetModel<LimitTaskModel>();
        taskHandle=MsgRegister.GetHandle<LimitTaskHandle>();


        UIUtility.BindButtonClick(closeBtn, ClosePanel);
        UIUtility.BindButtonClick(addTimeBtn, AddTimeBtnClick);
        UIUtility.BindButtonClick(getBtn, GetBtnClick);

    }

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener("S2CGetLimitTaskData", GetLimitTaskData);
        EventMgr.AddEventListener<int>("S2CGetLimitTaskReward", GetLimitTaskReward);
        EventMgr.AddEventListener<System.Type>("PanelClosed", OnClosePanel);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2CGetLimitTaskData", GetLimitTaskData);
        EventMgr.RemoveEventListener<int>("S2CGetLimitTaskReward", GetLimitTaskReward);
        EventMgr.RemoveEventListener<System.Type>("PanelClosed", OnClosePanel);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        //设置展示
        curTaskData = taskHandle.GetTaskData(limitTaskModel.curTaskId);
        // With no server data for the task, refresh stops here and the buttons, texts and timer
        // are left as they were.
        if (curTaskData == null)
            return;
        StartTaskGuide();
        cfgData = TTimelimitedTaskDataManager.Instance.GetItem(limitTaskModel.curTaskId);

        // Exactly one of the two buttons shows for finish or doing; any other status hides both.
        getBtn.SetActive(curTaskData.status == (long)time_task_status.finish);
        addTimeBtn.SetActive(curTaskData.status == (long)time_task_status.doing);

        taskTips.text = string.Format("{0}分钟内<color=#DA0908>亲密度</color>提升至{1}级可奖励\n<color=#DA0908>日常视频+服装碎片</color>", cfgData.Duration, cfgData.RoleLvEnd);
        pieceNum.text = string.Format("X{0}", cfgData.ItemNum);
        SpriteMgr.SetSprite(videoImg, "LimitTask", cfgData.VideoCover);

        SetTimer();
    }

    protected override void OnHide()
    {
        base.OnHide();
        StopTimer();
    }



    //停止计时器
    private void StopTimer()
    {
        if (_countdownTimer != null)
        {
            _countdownTimer.Cancel();
            _countdownTimer = null;
        }
    }

    //增加时间
    private void AddTimeBtnClick()
    {
        shouEff.SetActive(false);
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail, "限时任务", 1020);
    }

    private void ShowAdSucc()
    {
        // The new end time is now plus Duration minutes. With Duration 30, it is now + 1800 s, and
        // the current status is sent back unchanged.
        long time = TimeUtility.GetUnixTimeSeconds() + cfgData.Duration * 60;
        taskHandle.ReqSetTaskData(limitTaskModel.curTaskId, (int)curTaskData.status, time);
    }
    private void ShowAdFail()
    {
    }

    public void GetLimitTaskData()
    {
        // Runs on the server data event and re-reads the same task, but does not reload the config
        // or texts.
        curTaskData = taskHandle.GetTaskData(limitTaskModel.curTaskId);
        if (curTaskData == null)
            return;

        getBtn.SetActive(curTaskData.status == (long)time_task_status.finish);
        addTimeBtn.SetActive(curTaskData.status == (long)time_task_status.doing);

        SetTimer();
    }

    private void SetTimer()
    {
        // The old timer is cancelled first so only one countdown ever updates timerText.
        StopTimer();

        if (curTaskData.status == (long)time_task_status.finish)
        {
            timerText.text = "已完成";
        }
        else
        {
            // A negative remainder means the end time has passed, so the text shows a timeout and
            // no timer starts. A remainder of 0 still starts a timer.
            int remainingTimeInSeconds = (int)TimeUtility.ConvertRemainTime(curTaskData.end_time);
            if (remainingTimeInSeconds < 0)
            {
                timerText.text = "已超时";
            }
            else
            {
                timerText.text = TimeUtility.FormatTime(remainingTimeInSeconds);
                // Each update calls CountDownUpdate, which rewrites the text from the timer's own
                // remaining time.
                _countdownTimer = this.AttachTimer(remainingTimeInSeconds, null, CountDownUpdate);
            }
        }



    }

    public void CountDownUpdate(float value)
    {
        // Rounding up shows 4.2 s as 5, so the display reads 0 only when the timer has run out.
        int remainingCeilTimeInSeconds = Mathf.CeilToInt(_countdownTimer.GetTimeRemaining());
        timerText.text = TimeUtility.FormatTime(remainingCeilTimeInSeconds);
    }

    //领取任务奖励
    public void GetBtnClick()
    {
        shouEff.SetActive(false);
        taskHandle.ActiveGetTaskReward(limitTaskModel.curTaskId);
    }

    public void GetLimitTaskReward(int taskId)
    {
        // The video and the reward shown after it are those of the task whose reward came.
        cfgData = TTimelimitedTaskDataManager.Instance.GetItem(taskId);
        var lovedata = TLoveDataManager.Instance.GetItem(cfgData.LoveId);
        UIFramework.UIManager.Instance.Show<PlayVideoView>(new VideoData()
        {
            id = lovedata.Id,
            love_name = lovedata.Title,
            videotype = lovedata.TabName,
            videoName = lovedata.VideoName,
        });
    }

    private void OnClosePanel(System.Type type)
    {
        // Only the closing of PlayVideoView counts, which follows the reward video opened in
        // GetLimitTaskReward.
        if (type == typeof(PlayVideoView))
        {
            ModelRegister.GetModel<RehanDlingModel>().Setdata(cfgData.ItemId, cfgData.ItemNum, 2);
            UIFramework.UIManager.Instance.Show<CongratulationsOnWinningView>();
            ClosePanel();
        }
    }

    private void StartTaskGuide()
    {
        PlayerModel model = ModelRegister.GetModel<PlayerModel>();
        var frdData = model.GetFrdData();
        // The guide hint is only touched when friend data exists and the GF index is at most 1;
        // otherwise shouEff keeps its state.
        if (frdData == null || model.GetGfIndex() > 1)
            return;
        // A friend at level 9 shows the hint and any other level hides it.
        if (frdData != null && frdData.lvl == 9)
            shouEff.SetActive(true);
        else
            shouEff.SetActive(false);
    }
}
