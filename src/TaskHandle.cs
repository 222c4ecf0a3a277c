/*
 * Requests task data from the server; the reply handler only runs the error code check and stores
 * nothing.
 */
using GameNetwork;
using SprotoType;
using UnityEngine;

public class TaskHandle : ATcpHandler
{
    public override void OnRegister()
    {
    }
    public void ReqTaskData()
    {
        void C2S_ReqData(req_task_data.request req)
        {
            // fun_type is always sent as 0.
            req.fun_type = 0;
        }

        NetMgr.Instance.SendTo<req_task_data.request, req_task_data>(
            C2S_ReqData,
            S2C_RetTaskData
        );
    }
    void S2C_RetTaskData(Sproto.SprotoTypeBase data)
    {
        var rspData = data as req_task_data.response;
        // The check's result is not used, so a successful reply changes no model and raises no
        // event.
        CommonHelper.CheckErrorCode(rspData.error_code);
    }

}
