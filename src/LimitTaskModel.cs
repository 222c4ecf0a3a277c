/*
 * Keeps one time-limited task for the current girlfriend. IsShowLimitTask picks from configuration
 * the task whose level range covers her level, creates it on the server if it is missing, and
 * stores its id in curTaskId. CheckTaskCom reruns that lookup whenever a girlfriend upgrade or
 * limit-task data event fires. It then asks the server to mark the task finished once her level
 * reaches the range end before the deadline. OnInit subscribes and OnClear unsubscribes the same
 * handler, so they must stay paired.
 */
using HotUpdateScripts;
using UIFramework;
using UnityEngine;
using UnityTimer;

public class LimitTaskModel : AModelBase
{
    /// <summary>
    /// 0 means no task to show; IsShowLimitTask rewrites this field, and CheckTaskCom reads it.
    /// </summary>
    public int curTaskId = 0;
    public override void OnInit()
    {
        curTaskId = 0;
        EventMgr.AddEventListener("GFUpgrade", CheckTaskCom);
        EventMgr.AddEventListener("S2CGetLimitTaskData", CheckTaskCom);
    }

    public override void OnClear()
    {
        EventMgr.RemoveEventListener("GFUpgrade", CheckTaskCom);
        EventMgr.RemoveEventListener("S2CGetLimitTaskData", CheckTaskCom);
    }

    public bool IsShowLimitTask()
    {
        // Resetting first leaves 0 behind on every early false return.
        curTaskId = 0;
        var playerModel = ModelRegister.GetModel<PlayerModel>();
        var handle = MsgRegister.GetHandle<LimitTaskHandle>();
        // GetGfIndex is the 1-based position in create_time order, so only the earliest-created
        // girlfriend, or one not in the list, gets these tasks.
        if (playerModel.GetGfIndex() > 1)
        {
            return false;
        }
        var frdData = playerModel.GetFrdData();
        if (frdData == null)
        {
            return false;
        }
        var taskData = Singleton<TTimelimitedTaskDataManager>.Instance.GetAllItem();
        var length = taskData.Length;
        for (int i = 0; i < length; i++)
        {
            // Both bounds are inclusive, and the first matching row wins.
            if (frdData.lvl >= taskData[i].RoleLvStart && frdData.lvl <= taskData[i].RoleLvEnd)
            {
                if (!handle.IsHaveServerData(taskData[i].Id))
                {
                    handle.CompletePreviousTasks();
                    // Duration is in minutes; a Duration of 30 puts the deadline 1800 seconds
                    // after now.
                    var end_time = TimeUtility.GetUnixTimeSeconds() + taskData[i].Duration * 60;
                    handle.ReqSetTaskData(taskData[i].Id, (int)time_task_status.doing, end_time);
                }

                curTaskId = taskData[i].Id;
                return true;
            }
        }

        // When no range matches, a task the handle reports as not yet collected is shown instead,
        // if any.
        curTaskId = handle.GetNoGetTaskId();
        return curTaskId > 0;
    }

    public void CheckTaskCom()
    {
        // Refreshes curTaskId and may create a new task before checking completion.
        IsShowLimitTask();
        if (curTaskId <= 0)
        {
            return;
        }
        var taskData = Singleton<TTimelimitedTaskDataManager>.Instance.GetItem(curTaskId, true);
        var playerModel = ModelRegister.GetModel<PlayerModel>();
        var handle = MsgRegister.GetHandle<LimitTaskHandle>();
        var frdData = playerModel.GetFrdData();
        if (frdData == null)
        {
            return;
        }
        // Completion requires reaching the range end; for a 10–20 task, level 19 returns here and
        // level 20 continues.
        if (frdData.lvl < taskData.RoleLvEnd)
        {
            return;
        }
        var serverTaskData = MsgRegister.GetHandle<LimitTaskHandle>().GetTaskData(curTaskId);
        // A missing server record or a deadline already passed stops completion.
        if (serverTaskData == null || TimeUtility.ConvertRemainTime(serverTaskData.end_time) <= 0)
        {
            return;
        }

        if (serverTaskData.status != (long)time_task_status.doing)
        {
            return;
        }
        // Only a task still in the doing state is moved to finish, sent with an end time of 0.
        handle.ReqSetTaskData(curTaskId, (int)time_task_status.finish, 0);
    }
}
