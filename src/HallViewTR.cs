/*
 * Drives the hall's task strip and its time-limited task entry. OnCreate collects the HallTaskItem
 * children once and starts a looping three-second timer that re-runs ChangeFinger. OnRefresh and
 * the TaskProgressUpdate event rebuild the items from TaskModel, cloning extra items when there
 * are more tasks than children, and then re-run ChangeFinger. ChangeFinger and Dieprotection find
 * the items by their TaskItem{i} names under taskGuideObj and give a finger effect to at most one
 * unfinished item. CheckShowLimitTask shows or hides the limited task button and runs a countdown
 * that writes into taskTime.
 */
using System;
using DG.Tweening;
using Nino.Serialization;
using SprotoType;
using System.Collections.Generic;
using DuloGames.UI;
using SuperScrollView;
using UIFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityTimer;
using Object = UnityEngine.Object;

public class HallViewTR : UIWidget
{
    /// <summary>
    /// Parent of the task item objects; InitTaskItems reads their HallTaskItem components in child
    /// order, and RefreshTaskItems parents its clones here.
    /// </summary>
    [HideInInspector]
    public Transform taskTrans;
    public GameObject taskGuideObj;
    public GameObject limitTask;
    public GameObject onLineReward;
    public TMPro.TextMeshProUGUI taskTime;
    /// <summary>
    /// Whether the chosen item's Finger is visible. Dieprotection sets it from the EnterMakeMoney
    /// event, and later timed ChangeFinger calls reuse it, so a tick does not show a finger that
    /// event hid.
    /// </summary>
    private Boolean IfAtMakeMoneyView = true;

    protected override void OnCreate()
    {
        base.OnCreate();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        _makemoneyModel = ModelRegister.GetModel<MakemoneyModel>();
        UIUtility.BindButtonClick(limitTask, OnLimitTaskClick, "bgm_tongyongdianji", true);
        // UnityTimer with a three-second duration, no update callback and looping on, so
        // ChangeFinger re-runs every three seconds and the finger follows task completion without
        // waiting for an event.
        this.AttachTimer(3, ChangeFinger, null, true);
        // Must run before OnRefresh, because RefreshTaskItems and ChangeFinger both index
        // _hallTaskItems.
        InitTaskItems();
    }

    protected override void OnBind()
    {
        base.OnBind();
        // Each listener added here is removed with the same delegate in OnUnbind.
        EventMgr.AddEventListener("TaskProgressUpdate", RefreshTaskItems);
        EventMgr.AddEventListener("GFUpgradeClose", OnGFUpgrade);
        EventMgr.AddEventListener<bool>("EnterMakeMoney", Dieprotection);
        EventMgr.AddEventListener("S2CGetLimitTaskData", CheckShowLimitTask);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("TaskProgressUpdate", RefreshTaskItems);
        EventMgr.RemoveEventListener("GFUpgradeClose", OnGFUpgrade);
        EventMgr.RemoveEventListener<bool>("EnterMakeMoney", Dieprotection);
        EventMgr.RemoveEventListener("S2CGetLimitTaskData", CheckShowLimitTask);
    }

    protected override void OnRefresh()
    {
        base.OnRefresh();
        RefreshTaskItems();
        // Once the time tasks have come (CityStartNode); until then their answer shows the entry.
        if (MsgRegister.GetHandle<LimitTaskHandle>().timeTasks != null)
        {
            CheckShowLimitTask();
        }
    }

    private List<HallTaskItem> _hallTaskItems;

    private void InitTaskItems()
    {
        // The null check makes this a one-time collection; clones made later by RefreshTaskItems
        // are appended to the list directly.
        if (_hallTaskItems != null) return;
        _hallTaskItems = new List<HallTaskItem>(10);
        for (int i = 0; i < taskTrans.childCount; i++)
        {
            _hallTaskItems.Add(taskTrans.GetChild(i).GetComponent<HallTaskItem>());
        }
    }

    private void RefreshTaskItems()
    {
        // A null task list is treated as empty, which hides every item.
        List<TaskData> data = ModelRegister.GetModel<TaskModel>().GetTaskDatas();
        if (data == null) {
            data = new List<TaskData>();
        }

        // 需显示的任务数量（可能小于或大于现有Item数）
        int totalCount = data.Count > _hallTaskItems.Count ? data.Count : _hallTaskItems.Count;

        // The loop covers the larger of the two counts. With 3 items and 5 tasks, slots 3 and 4
        // are cloned and shown; with 5 items and 3 tasks, items 3 and 4 are hidden.
        for (int i = 0; i < totalCount; i++)
        {
            HallTaskItem item = null;

            // 已有Item，直接复用
            if (i < _hallTaskItems.Count)
            {
                item = _hallTaskItems[i];
            }
            else
            {
                // 动态克隆新Item
                item = Object.Instantiate(_hallTaskItems[_hallTaskItems.Count - 1]);
                // The clone copies the last item, so taskTrans needs at least one child whenever
                // there are tasks. The TaskItem{i} name is the form ChangeFinger looks up.
                item.gameObject.name = $"TaskItem{i}";
                item.transform.SetParent(taskTrans);
                // SetParent keeps the world transform by default, which can leave a scale other
                // than one under the new parent, so the scale is reset.
                item.transform.localScale = Vector3.one;
                _hallTaskItems.Add(item);
            }

            // 更新显示或激活
            if (i < data.Count)
            {
                item.gameObject.SetActive(true);
                item.SetItemData(data[i]);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }

        // Re-places the finger at once instead of waiting for the next three-second tick.
        ChangeFinger();

    }

    private void OnGFUpgrade()
    {
        // Handles GFUpgradeClose. A null player record does nothing; level 3 or above offers the
        // task guide, while level 2 does not.
        var data = ModelRegister.GetModel<PlayerModel>().GetFrdData();
        if (data == null)
        {
            return;
        }
        if (data.lvl >= 3)
        {
            StartTaskGuide();
        }
    }

    private void StartTaskGuide()
    {
        GuideHandler guideHandler = MsgRegister.GetHandle<GuideHandler>();
        // A completed task guide is never shown again.
        if (guideHandler.CheckGuideComplete((int)GuideType.task_guide))
        {
            return;
        }
        UIManager.Instance.Show<GuideView>(new GuideViewData()
        {
            guideId = (int)GuideType.task_guide,
            targetBtn = taskGuideObj,
            createBtn = true,
            fullBtn = false,
        });
    }
    
    /// <summary>
    /// Countdown for the limited task. CheckShowLimitTask stops the old timer before starting a new
    /// one, so there is at most one, and OnDestroy cancels it.
    /// </summary>
    private Timer limitTaskTimer;

    private PlayerModel _playerModel;
    private MakemoneyModel _makemoneyModel;
    /// <summary>
    /// Index of the item that last received the finger effect; ShowTextAniEnd scales that item's
    /// Finger.
    /// </summary>
    private int Markt;

    private void CheckShowLimitTask()
    {
        LimitTaskModel limitTaskModel = ModelRegister.GetModel<LimitTaskModel>();
        var isShowLimitTask = limitTaskModel.IsShowLimitTask();
        time_task_data data = MsgRegister.GetHandle<LimitTaskHandle>().GetTaskData(limitTaskModel.curTaskId);
        // The entry shows only when the model allows it, the handle has data for curTaskId, and
        // that task's status is not claim.
        var isShow = isShowLimitTask && data != null && data.status != (Int64)time_task_status.claim;
        limitTask.SetActive(isShow);
        // The old countdown is stopped even when the entry is hidden, so a stale timer cannot keep
        // writing to taskTime.
        StopLimitTaskTimer();
        if (!isShow) return;
        // A finished task gets a fixed text and no countdown.
        if (data.status == (Int64)time_task_status.finish)
        {
            taskTime.text = "已完成";
            return;
        }
        // Seconds left until end_time; zero or less shows the timeout text and starts no timer.
        Int64 remaining = TimeUtility.ConvertRemainTime(data.end_time);
        if (remaining <= 0)
        {
            taskTime.text = $"已超时";
            return;
        }
        taskTime.text = TimeUtility.FormatTime((int)remaining);
        // With 125 seconds left, the label starts at FormatTime(125), RefreshLimitTaskTime
        // rewrites it on each update, and limitCom sets the timeout text when the 125 seconds run
        // out.
        limitTaskTimer = this.AttachTimer(remaining, limitCom, RefreshLimitTaskTime);
    }

    /// <summary>
    /// Runs only after the task guide is complete. Item 0 never gets the finger. Another item
    /// qualifies when it is active, item 0's Complete marker is active, GetshowFinger is false and
    /// its own Complete marker is inactive. The first qualifying item gets the effect, and its
    /// Finger follows IfAtMakeMoneyView. Every other item has its Finger children destroyed, except
    /// later qualifying items, which the continue skips.
    /// </summary>
    void ChangeFinger()
    {
        var ifShow = false;
        if (MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete((int)GuideType.task_guide))
        {
            for (int i = 0; i < _hallTaskItems.Count; i++)
            {
                // Items are looked up by path under taskGuideObj, so clones must keep the
                // TaskItem{i} naming.
                if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString()).gameObject.activeSelf)
                {
                    if (i != 0 )
                    {
                        if (taskGuideObj.transform.Find("Tasks/TaskItem" + 0.ToString() + "/TaskDesc/Complete").gameObject.activeSelf && !_makemoneyModel.GetshowFinger())
                        {
                            if (!taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/TaskDesc/Complete").gameObject.activeSelf)
                            {
                                // With items 0 and 1 complete and items 2 and 3 unfinished, the
                                // finger goes to item 2 and item 3 is skipped here, so its Finger
                                // children are left as they are.
                                if (ifShow)
                                {
                                    continue;
                                }
                                RectTransform guideImage =taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.GetComponent<RectTransform>();
                                this.AttachEffect(EffectType.effect, "E2D_love_shouzhi", guideImage);
                                Markt = i;
                                // Only the Finger's active state follows IfAtMakeMoneyView here;
                                // its children are not destroyed.
                                taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.SetActive(IfAtMakeMoneyView);
                                ifShow = true;
                            }
                            else
                            {
                                if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                                {
                                    // Object.Destroy is deferred to the end of the frame, so
                                    // childCount stays fixed during this loop and every child of
                                    // Finger is removed.
                                    for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                                    {
                                        UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                            {
                                for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                                {
                                    UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                        {
                            for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                            {
                                UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                            }
                        }
                    }
                }else
                {
                    if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                    {
                        for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                        {
                            UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                        }
                    }
                }
            }
        }
    }

    public void ShowTextAniEnd()
    {
        // Uses DOTween to scale item Markt's Finger to 1 over 1.5 seconds. Markt starts at 0, so
        // before any finger is placed this targets item 0's Finger.
        taskGuideObj.transform.Find("Tasks/TaskItem" + Markt.ToString() + "/Finger").gameObject.transform.DOScale(1f, 1.5f);
    }



    /// <summary>
    /// Unity calls this when the object is destroyed; cancelling the countdown stops its callbacks
    /// from writing to taskTime.
    /// </summary>
    private void OnDestroy()
    {
        StopLimitTaskTimer();
    }

    private void StopLimitTaskTimer()
    {
        // Does nothing when no countdown is running. Clearing the field makes a repeat call do
        // nothing too.
        if (limitTaskTimer != null)
        {
            limitTaskTimer.Cancel();
            limitTaskTimer = null;
        }
    }

    void limitCom()
    {
        // Completion callback of the countdown; shows the same text as the case where no time is
        // left at the start.
        taskTime.text = "已超时";
    }

    void RefreshLimitTaskTime(float value)
    {
        // The passed value is ignored. The time left is read from the timer and rounded up, so 0.3
        // seconds left shows as 1.
        int timer = Mathf.CeilToInt(limitTaskTimer.GetTimeRemaining());
        taskTime.text = TimeUtility.FormatTime(timer);
    }

    private void OnLimitTaskClick()
    {
        UIManager.Instance.Show<LimitTaskView>();
    }
    
    /// <summary>
    /// Handler of EnterMakeMoney. It stores the flag for later ChangeFinger ticks, then runs the
    /// same walk as ChangeFinger, with the chosen item's Finger shown or hidden according to the
    /// passed value.
    /// </summary>
    public void Dieprotection(bool active)
    {
        IfAtMakeMoneyView=active;
        var ifShow = false;
        if (MsgRegister.GetHandle<GuideHandler>().CheckGuideComplete((int)GuideType.task_guide))
        {
            for (int i = 0; i < _hallTaskItems.Count; i++)
            {
                if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString()).gameObject.activeSelf)
                {
                    if (i != 0 )
                    {
                        if (taskGuideObj.transform.Find("Tasks/TaskItem" + 0.ToString() + "/TaskDesc/Complete").gameObject.activeSelf && !_makemoneyModel.GetshowFinger())
                        {
                            if (!taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/TaskDesc/Complete").gameObject.activeSelf)
                            {
                                if (ifShow)
                                {
                                    continue;
                                }
                                RectTransform guideImage =taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.GetComponent<RectTransform>();
                                this.AttachEffect(EffectType.effect, "E2D_love_shouzhi", guideImage);
                                Markt = i;
                                taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.SetActive(active);
                                ifShow = true;
                            }
                            else
                            {
                                if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                                {
                                    for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                                    {
                                        UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                            {
                                for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                                {
                                    UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                        {
                            for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                            {
                                UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                            }
                        }
                    }
                }else
                {
                    if (taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount>0)
                    {
                        for (int j = 0; j < taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.childCount; j++)
                        {
                            UnityEngine.Object.Destroy(taskGuideObj.transform.Find("Tasks/TaskItem" + i.ToString() + "/Finger").gameObject.transform.GetChild(j).gameObject);
                        }
                    }
                }
            }
        }
    }
}
