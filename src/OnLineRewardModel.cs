/*
 * Counts online seconds with a repeating one-second timer, reports the total to the server each
 * full minute, and tracks which online reward tasks the player has claimed. InitData loads the
 * server state and starts the timer only while some configured rewards remain unclaimed.
 * SetTaskData records a claim response and passes the configured reward to ItemSpecialModel. Each
 * tick dispatches the red-dot state from CheckIsRed. OnClear cancels the timer.
 */
using HotUpdateScripts;
using System.Collections.Generic;
using UIFramework;
using UnityTimer;

public class OnLineRewardModel : AModelBase
{
    public OnLineData onLineData;

    /// <summary>
    /// Created only by InitData and released in OnClear.
    /// </summary>
    Timer countTimer;

    public override void OnInit()
    {
        if (onLineData == null)
        {
            onLineData = new OnLineData();
        }
    }

    public override void OnClear()
    {
        if (countTimer != null)
        {
            countTimer.Cancel();
            countTimer = null;
        }
    }

    private void OnLineTimer()
    {
        onLineData.onLineTime++;
        // Only whole minutes are reported, for example at 60, 120 and 180 seconds.
        if (onLineData.onLineTime % 60 == 0)
        {
            MsgRegister.GetHandle<OnLineRewardHandler>().Req_update_online_time(onLineData.onLineTime);
        }
        EventMgr.Dispatch("OnLineRewardRedChange", CheckIsRed());
    }

    public void Req_get_online_task_data()
    {
        MsgRegister.GetHandle<OnLineRewardHandler>().Req_get_online_task_data();
    }

    public void GetReward(TOnlineRewardsData data)
    {
        var rewardData = onLineData.rewardList.Find(item => item.id == data.Id);
        // Status 1 marks a claimed reward, so no second claim request is sent.
        if (rewardData != null && rewardData.status == 1)
        {
            return;
        }
        MsgRegister.GetHandle<OnLineRewardHandler>().Req_update_online_task(data.Id, 1);
    }

    #region S2C协议
    public void InitData(SprotoType.req_get_online_task_data.response resp)
    {
        onLineData.onLineTime = resp.online_time;
        onLineData.rewardList = resp.task_data;
        // When the server lists as many tasks as the configuration has rows, nothing is left to
        // earn and no timer starts.
        if (onLineData.rewardList.Count >= Singleton<TOnlineRewardsDataManager>.Instance.GetItemCount())
        {
            return;
        }
        countTimer = Timer.Register(1, OnLineTimer, null, true);
    }

    public void SetOnLineTime(long msgOnlineTime)
    {
        onLineData.onLineTime = msgOnlineTime;
    }

    public void SetTaskData(SprotoType.req_update_online_task.response msg)
    {
        // An existing entry only has its status updated; an unknown id is appended.
        var rewardData = onLineData.rewardList.Find(item => item.id == msg.task_data.id);
        if (rewardData != null)
        {
            rewardData.status = msg.task_data.status;
        }
        else
        {
            onLineData.rewardList.Add(msg.task_data);
        }

        var data = Singleton<TOnlineRewardsDataManager>.Instance.GetItem((int)msg.task_data.id);
        if (data != null)
        {
            ModelRegister.GetModel<ItemSpecialModel>().GetReward(data.SpecialItem, data.ItemId, data.ItemNum,data.Describe,data.Icon);
        }
       
        EventMgr.Dispatch<long>("OnLineRewardGetRefresh", msg.task_data.id);
    }
    #endregion

    public bool CheckIsRed()
    {
        var count = Singleton<TOnlineRewardsDataManager>.Instance.GetItemCount();
        for (int i = 0; i < count; i++)
        {
            // Configuration ids are read as 1 to count. A row is pending once Time minutes have
            // passed and it has no server entry; Time 5 qualifies at 300 seconds.
            var data = Singleton<TOnlineRewardsDataManager>.Instance.GetItem(i+1, true);
            if (data.Time*60 - onLineData.onLineTime <= 0)
            {
                if (onLineData.rewardList.Find(task => task.id == data.Id) == null)
                {
                    return true;
                }
            }
        }
        return false;
    }
}

public class OnLineData
{
    /// <summary>
    /// Starts empty so Find works before InitData, which replaces it with the server's list.
    /// </summary>
    public List<SprotoType.online_task> rewardList = new List<SprotoType.online_task>();
    public long onLineTime;
    public string lastTime = "";
}
