/*
 * Shows a level-up popup for the current companion. OnRefresh plays a sound and prints the new
 * level from the passed RoleUpgradeViewData. OnCreate reads the companion's level and the
 * love-video unlock table, finds the unlock tier that level falls into, labels the bar's two ends
 * and starts a repeating timer that fills the bar. The fill uses two fields: Schedule is the
 * target value and ChajuSchedule is one level's share of the bar, and ValueChange reads both on
 * every tick. Closing dispatches GFUpgradeClose and cancels the fill timer.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityTimer;
using HotUpdateScripts;

public class RoleUpgradeView : UIWindow
{
    public TextMeshProUGUI level;
    public GameObject sureBtn;
    public GameObject Slider;
    public TextMeshProUGUI lv1;
    public TextMeshProUGUI lv2;
    public TextMeshProUGUI LoveTipsVideo;
    public InLoveModel _inLoveModel;
    private Timer IfGetValueTimer;
    public PlayerModel _PlayerModel;
    public float Schedule;
    public float ChajuSchedule;

    RoleUpgradeViewData _viewData;
    protected override void OnCreate()
    {
        base.OnCreate();
        _PlayerModel = ModelRegister.GetModel<PlayerModel>();
        _inLoveModel = ModelRegister.GetModel<InLoveModel>();
        UIUtility.BindButtonClick(sureBtn, ClosePanel, "bgm_tongyongdianji");
        InfoChange();
        // The window closes itself one second after creation, on a timer tied to this component,
        // even if the confirm button is never pressed.
        this.AttachTimer(1f, ClosePanel);
    }
    protected override void OnRefresh()
    {
        base.OnRefresh();
        SoundMgr.Instance.PlayAudioAsync("bgm_dengjitisheng", SoundType.Sence);
        _viewData = (RoleUpgradeViewData)UserData;
        level.text = _viewData.newLv.ToString();
    }
    protected override void OnHide()
    {
        //更新好感度弹窗数据
        EventMgr.Dispatch(EventIDs.GFUpgradeClose);
        base.OnHide();
        // The fill timer repeats, so it is cancelled here as well as in ValueChange.
        if (IfGetValueTimer != null)
        {
            IfGetValueTimer.Cancel();
            IfGetValueTimer = null;
        }
    }
    /// <summary>
    /// Looks for the unlock-table entry whose RoleId is the current companion and returns after the
    /// first tier that fits, so at most one fill timer starts. With no player data, no matching
    /// role or no next entry, nothing is labelled or animated.
    /// </summary>
    public void InfoChange()
    {
        var gfId = _PlayerModel.GetGfId();
        var loveVideoInfo = _inLoveModel.GetNextLoveVideo();
        var data = ModelRegister.GetModel<PlayerModel>().GetFrdData();
        if (data == null)
        {
            return;
        }
        var roleArry = Singleton<TLoveVideoDataManager>.Instance.GetAllItem();
        for (int i = 0; i < roleArry.Length; i++)
        {
            if (gfId == roleArry[i].RoleId)
            {
                // First tier, from 1 up to the first entry's UnlockingCondition. For example, with
                // condition 10 and level 4 the bar starts at 3/10 = 0.3, Schedule is 0.4 and one
                // level is ChajuSchedule 0.1.
                if (data.lvl <= roleArry[i].UnlockingCondition)
                {
                    lv1.text = "1";
                    lv2.text = roleArry[i].UnlockingCondition.ToString();
                    if (data.lvl != 0)
                        Slider.gameObject.GetComponent<Slider>().value = ((float)data.lvl - 1) / roleArry[i].UnlockingCondition;
                    else
                        Slider.gameObject.GetComponent<Slider>().value = (float)1 / roleArry[i].UnlockingCondition;
                    ChajuSchedule = (float)1 / roleArry[i].UnlockingCondition;
                    Schedule = (float)data.lvl / roleArry[i].UnlockingCondition;
                    // Reaching the threshold exactly hides the hint; otherwise the hint shows how
                    // many levels remain until the next love video's RoleLv.
                    if (data.lvl == roleArry[i].UnlockingCondition)
                    {
                        LoveTipsVideo.gameObject.SetActive(false);
                    }
                    else
                    {
                        LoveTipsVideo.text = string.Format("Unlock<color=#FFF200>{0}</color> Level to start a <color=#FFF200>romance</color>", loveVideoInfo.RoleLv - data.lvl);
                    }
                    IfGetValueTimer = this.AttachTimer(0.04f, ValueChange, null, true);
                    return;
                }
                else
                {
                    if (i + 1 >= roleArry.Length || roleArry[i + 1] == null)
                    {
                        return;
                    }
                    // A later tier runs from this entry's condition (exclusive) to the next
                    // entry's (inclusive). For example, conditions 10 and 20 with level 15 give
                    // Schedule (15-10)/10 = 0.5 and ChajuSchedule 0.1.
                    if (data.lvl > roleArry[i].UnlockingCondition && data.lvl <= roleArry[i + 1].UnlockingCondition)
                    {
                        lv1.text = roleArry[i].UnlockingCondition.ToString();
                        lv2.text = roleArry[i + 1].UnlockingCondition.ToString();
                        if (data.lvl != 0)
                            Slider.gameObject.GetComponent<Slider>().value = ((float)data.lvl - 1 - roleArry[i].UnlockingCondition) / (roleArry[i + 1].UnlockingCondition - roleArry[i].UnlockingCondition);
                        else
                            Slider.gameObject.GetComponent<Slider>().value = (float)1 / roleArry[i + 1].UnlockingCondition;
                        ChajuSchedule = (float)1 / (roleArry[i + 1].UnlockingCondition - roleArry[i].UnlockingCondition);
                        Schedule = (float)(data.lvl - roleArry[i].UnlockingCondition) / (roleArry[i + 1].UnlockingCondition - roleArry[i].UnlockingCondition);
                        if (data.lvl == roleArry[i + 1].UnlockingCondition)
                        {
                            LoveTipsVideo.gameObject.SetActive(false);
                        }
                        else
                        {
                            LoveTipsVideo.text = string.Format("Unlock <color=#FFF200>{0}</color> Level to start a<color=#FFF200>romance</color>", loveVideoInfo.RoleLv - data.lvl);
                        }
                        IfGetValueTimer = this.AttachTimer(0.04f, ValueChange, null, true);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each tick, every 0.04 seconds, adds a thirtieth of one level's share, so one level fills in
    /// 30 ticks, about 1.2 seconds. Once the value reaches Schedule, the timer is cancelled and
    /// cleared.
    /// </summary>
    public void ValueChange()
    {
        Slider.gameObject.GetComponent<Slider>().value += (ChajuSchedule / 30);
        if (Slider.gameObject.GetComponent<Slider>().value >= Schedule)
        {
            if (IfGetValueTimer != null)
            {
                IfGetValueTimer.Cancel();
                IfGetValueTimer = null;
            }
        }
    }
}

public class VideoData
{
    /// <summary>
    /// VideoView plays videoName, loops when isLoop is set and sets isPlayEnd when the clip ends or
    /// is skipped, then calls onEnd. The skip button shows only when onJump is set.
    /// </summary>
    public int id;
    public string love_name;
    public string videotype;

    public string videoName;
    public string preVideoName;
    public bool isLoop;

    public bool isPlayEnd;
    //点击消失事件
    public System.Action onEnd;
    //点击跳过事件
    public System.Action onJump;
}

public class PopViewData
{
    public string content;
}
