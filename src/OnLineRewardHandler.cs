/*
 * Wraps three server calls for online-time rewards. Each is a request sent through
 * NetMgr.Instance.SendTo with a callback that casts the reply, checks it with
 * CommonHelper.CheckErrorCode and then writes into the shared OnLineRewardModel. A failed check
 * shows a popup and returns before the model is touched. Fetching the task data hands the whole
 * response to InitData, while the time and task updates pass on the values the server echoes back,
 * so the model holds what the server accepted rather than what was sent.
 */
using GameNetwork;
using Sproto;
using SprotoType;
using UnityEngine;

public class OnLineRewardHandler : ATcpHandler
{
    

    public override void OnRegister()
    {
    }

    public void Req_get_online_task_data()
    {
        // No fill callback is passed, so no request fields are set here.
        NetMgr.Instance.SendTo<req_get_online_task_data.request, C2SProtocol.req_get_online_task_data>(null,
            S2C_get_online_task_data);
    }

    private void S2C_get_online_task_data(SprotoTypeBase resp)
    {
        req_get_online_task_data.response response = resp as req_get_online_task_data.response;
        if (!CommonHelper.CheckErrorCode(response.error_code))
        {
            CommonHelper.ShowPop("请求在线数据失败");
            return;
        }
        OnLineRewardModel onLineRewardModel = ModelRegister.GetModel<OnLineRewardModel>();
        onLineRewardModel.InitData(response);


    }

    public void Req_update_online_time(long onLineTime)
    {
        NetMgr.Instance.SendTo<req_update_online_time.request, C2SProtocol.req_update_online_time>((req) =>
            {
                req.online_time = onLineTime;
            },
            S2C_update_online_time);
    }

    private void S2C_update_online_time(SprotoTypeBase resp)
    {
        req_update_online_time.response response = resp as req_update_online_time.response;
        if (!CommonHelper.CheckErrorCode(response.error_code))
        {
            CommonHelper.ShowPop("请求更新在线时间失败");
            return;
        }
        
        OnLineRewardModel onLineRewardModel = ModelRegister.GetModel<OnLineRewardModel>();
            onLineRewardModel.SetOnLineTime(response.online_time);
    }

    public void Req_update_online_task(int taskId, int taskStatus)
    {
        NetMgr.Instance.SendTo<req_update_online_task.request, C2SProtocol.req_update_online_task>((request) =>
            {
                request.task_id = taskId;
                request.task_status = taskStatus;
            },
            S2C_update_online_task);
    }

    private void S2C_update_online_task(SprotoTypeBase resp)
    {
        req_update_online_task.response response = resp as req_update_online_task.response;
        if (!CommonHelper.CheckErrorCode(response.error_code))
        {
            CommonHelper.ShowPop("请求更新在线任务失败");
            return;
        }
        OnLineRewardModel onLineRewardModel = ModelRegister.GetModel<OnLineRewardModel>();
        // The whole response goes to SetTaskData, so the model reads the task fields itself.
        onLineRewardModel.SetTaskData(response);
    }
}
