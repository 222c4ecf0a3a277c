/*
 * Holds the server's list of time-limited tasks and drives the task reward flow. ReqTaskData's
 * response replaces timeTasks. Each reward or set response is merged into it by task id through
 * AddNewTask. The lookup methods scan it linearly and treat null as empty. Claiming a reward reads
 * the item id and count from the TTimelimitedTaskData table row for the task and sends them to the
 * server. A successful claim adds one count in InLoveModel for the row's LoveId, then fires the
 * task events.
 */
using System.Collections.Generic;
using GameNetwork;
using SprotoType;
using Sproto;

using HotUpdateScripts;

public class LimitTaskHandle : ATcpHandler
{
    /// <summary>
    /// Null until the first successful list response or AddNewTask call; entries are matched by
    /// task_id.
    /// </summary>
    public List<time_task_data> timeTasks;
    
    public override void OnRegister()
    {
    }

    public time_task_data GetTaskData(int taskId)
    {
        if (timeTasks == null)
        {
            return null;
        }
        for (int i = 0; i < timeTasks.Count; i++)
        {
            if (timeTasks[i].task_id == taskId)
            {
                // Returns the first entry with the id, or null when none matches or the list is
                // absent.
                return timeTasks[i];
            }
        }
        return null;
    }
    
    public bool IsHaveServerData(int taskId)
    {
        if (timeTasks == null)
        {
            return false;
        }
        for (int i = 0; i < timeTasks.Count; i++)
        {
            if (timeTasks[i].task_id == taskId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary> 完成未领取的任务 </summary>
    public void CompletePreviousTasks()
    {
        if (timeTasks == null)
        {
            return;
        }
        for (int i = 0; i < timeTasks.Count; i++)
        {
            // Every task in the finish state gets its own reward request, in list order. The list
            // is not changed here, so calling again before the responses arrive sends the same
            // requests again.
            if (timeTasks[i].status == (long)time_task_status.finish)
            {
                int taskId = (int)timeTasks[i].task_id;
                ActiveGetTaskReward(taskId);
            }
        }
    }
    
    /// <summary> 获得正在进行的任务Id </summary>
    public int GetNoGetTaskId()
    {
        if (timeTasks == null)
        {
            return 0;
        }
        for (int i = 0; i < timeTasks.Count; i++)
        {
            // Only the first finished task is returned; with none finished, or no list, the result
            // is 0.
            if (timeTasks[i].status == (long)time_task_status.finish) //任务已完成，未领取
            {
                return (int)timeTasks[i].task_id;
            }
        }
        return 0;
    }

    public void AddNewTask(time_task_data data)
    {
        if (timeTasks == null)
        {
            timeTasks = new List<time_task_data>();
        }
        for (int i = 0; i < timeTasks.Count; i++)
        {
            if (timeTasks[i].task_id == data.task_id)
            {
                // An entry with the same task_id is replaced in place, so this method never adds a
                // duplicate id.
                timeTasks[i] = data;
                return;
            }
        }
        timeTasks.Add(data);
    }

    /// <summary> 领取奖励 </summary>
    public void ActiveGetTaskReward(int taskId)
    {
        // The task id must have a row in the table, since ItemId and ItemNum are read from it
        // without a check.
        TTimelimitedTaskData timeTask = TTimelimitedTaskDataManager.Instance.GetItem(taskId);
        ReqGetTaskReward(taskId, timeTask.ItemId, timeTask.ItemNum);
    }
    
    #region 请求任务列表
    public void ReqTaskData()
    {
        void C2S_ReqData(req_get_time_task_data.request req) 
        {
            
        }
        NetMgr.Instance.SendTo<req_get_time_task_data.request, req_get_time_task_data>(C2S_ReqData, S2C_RetTaskData);
    }
    
    private void S2C_RetTaskData(SprotoTypeBase data)
    {
        req_get_time_task_data.response ret = data as req_get_time_task_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        
        timeTasks = ret.task_data;
        EventMgr.Dispatch("S2CGetLimitTaskData");
    }
    #endregion

    #region 请求领取任务奖励
    public void ReqGetTaskReward(int taskId, int itemId, int itemNum)
    {
        void C2S_ReqGetTaskReward(req_recive_time_task_reward.request req)
        {
            req.task_id = taskId;
            req.item_id = itemId;
            req.num = itemNum;
        }
        NetMgr.Instance.SendTo<req_recive_time_task_reward.request, req_recive_time_task_reward>(C2S_ReqGetTaskReward, S2C_RetTaskReward);
    }
    
    private void S2C_RetTaskReward(SprotoTypeBase data)
    {
        req_recive_time_task_reward.response ret = data as req_recive_time_task_reward.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        // The response gives the task state after the claim. Merging by id replaces the claimed
        // task when the server returns the same id, or appends a new task otherwise.
        time_task_data newTask = new time_task_data()
        {
            task_id = ret.task_id,
            status = ret.status,
            end_time = ret.end_time
        };
        // 添加新任务
        AddNewTask(newTask);

        // 任务领取奖励成功,获得对应角色经验,增加角色心动值
        TTimelimitedTaskData timeTask = TTimelimitedTaskDataManager.Instance.GetItem((int)ret.task_id);
        // The love id comes from the table row of the id the server returned, not the one
        // requested.
        ModelRegister.GetModel<InLoveModel>().ReqAddTimes(InLoveTabType.Office, timeTask.LoveId, 1, false);
        
        // The list event fires before the reward event, which carries the task id.
        EventMgr.Dispatch("S2CGetLimitTaskData");
        EventMgr.Dispatch("S2CGetLimitTaskReward", (int)ret.task_id);
    }
    #endregion

    #region 请求创建或者修改任务
    public void ReqSetTaskData(int taskId, int status, long end_time)
    {
        void C2S_ReqSetTaskData(req_set_time_task_data.request req)
        {
            req.task_id = taskId;
            // The status is sent as given, but the stored state comes from the response.
            req.status = status;
            req.end_time = end_time;
        }
        NetMgr.Instance.SendTo<req_set_time_task_data.request, req_set_time_task_data>(C2S_ReqSetTaskData, S2C_RetSetTaskData);
    }
    
    private void S2C_RetSetTaskData(SprotoTypeBase data)
    {
        req_set_time_task_data.response ret = data as req_set_time_task_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        time_task_data newTask = new time_task_data()
        {
            task_id = ret.task_id,
            status = ret.status,
            end_time = ret.end_time
        };
        // 添加新任务
        AddNewTask(newTask);
        
        EventMgr.Dispatch("S2CGetLimitTaskData");
    }
    #endregion
}
