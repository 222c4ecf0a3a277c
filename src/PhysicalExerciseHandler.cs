/*
 * Loads, updates and starts ability data keyed by a frd id and a cap id, each through a NetMgr
 * request/callback pair whose successful reply is written into PlayerModel. A rewarded ad can
 * stand in for finishing an exercise: ReqShowAd keeps the chosen TExerciseData in exerciseDataCur,
 * and the ad-success callback later sends an update built from it with gold 0. The update reply
 * and the start reply both go through UpdFrdCapInfo and dispatch S2CUpdateFrdCapData, so listeners
 * see one event for either path.
 */
using System;
using Cysharp.Threading.Tasks;
using DataScetions;
using EventKit;
using GameNetwork;
using HotUpdateScripts;
using Sproto;
using SprotoType;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Debug = UnityEngine.Debug;

[TcpMsgHandle]
public class PhysicalExerciseHandler : ATcpHandler
{
    /// <summary>
    /// Set by ReqShowAd and read by ShowAdSucc, so ReqShowAd must run before the success callback
    /// fires. A second ReqShowAd before then overwrites it.
    /// </summary>
    private TExerciseData exerciseDataCur;
    public override void OnRegister()
    {
    }

    public void ReqShowAd(TExerciseData exerciseData)
    {
        exerciseDataCur = exerciseData;
        SDKMgr.Instance.ShowRewardAd(ShowAdSucc, ShowAdFail,"锻炼立即完成",1013);
    }

    public void ShowAdSucc()
    {
        Debug.Log("成功看完视频");
        int girlId = ModelRegister.GetModel<PlayerModel>().GetGfId();
        // Sends the stored exercise's Type as cap_id and its LiftingValue as num, with gold 0, for
        // the id that PlayerModel.GetGfId returns.
        MsgRegister.GetHandle<PhysicalExerciseHandler>().req_update_frd_cap_data(girlId, exerciseDataCur.Type,
            exerciseDataCur.LiftingValue, 0);
    }

    public void ShowAdFail()
    {
        Debug.Log("未看完视频");
        //无需处理
    }

    public void req_frd_cap_data(long frd_id)
    {
        NetMgr.Instance.SendTo<req_frd_cap_data.request, C2SProtocol.req_frd_cap_data>((req) =>
        {
            req.frd_id = frd_id;
            
        }, S2C_frd_cap_data);
    }

    private void S2C_frd_cap_data(SprotoTypeBase data)
    {
        req_frd_cap_data.response resp = data as req_frd_cap_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求好友能力数据失败");
            return;
        }
        // The long ids in the reply are cast to int for PlayerModel.
        ModelRegister.GetModel<PlayerModel>().SetFrdCapInfo((int)resp.frd_id,resp.info);
    }
    public void req_update_frd_cap_data(long frd_id,long cap_id,long num,long gold)
    {
        NetMgr.Instance.SendTo<req_update_frd_cap_data.request, C2SProtocol.req_update_frd_cap_data>((req) =>
        {
            req.frd_id = frd_id;
            req.cap_id = cap_id;
            req.num = num;
            req.gold = gold;
        }, S2C_update_frd_cap_data);
    }
    
    private void S2C_update_frd_cap_data(SprotoTypeBase data)
    {
        req_update_frd_cap_data.response resp = data as req_update_frd_cap_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("修改好友能力数据失败");
            return;
        }
        ModelRegister.GetModel<PlayerModel>().UpdFrdCapInfo((int)resp.frd_id,(int)resp.cap_id,resp.info);
        EventMgr.Dispatch("S2CUpdateFrdCapData");
    }

    public void req_start_frd_cap_data(long frd_id,long cap_id,long begin_time)
    {
        NetMgr.Instance.SendTo<req_start_frd_cap_data.request, C2SProtocol.req_start_frd_cap_data>((req) =>
        {
            req.frd_id = frd_id;
            req.cap_id = cap_id;
            req.begin_time = begin_time;
        }, S2C_start_frd_cap_data);
    }

    private void S2C_start_frd_cap_data(SprotoTypeBase data)
    {
        req_start_frd_cap_data.response resp = data as req_start_frd_cap_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("修改好友能力数据失败");
            return;
        }
        ModelRegister.GetModel<PlayerModel>().UpdFrdCapInfo((int)resp.frd_id,(int)resp.cap_id,resp.info);
        EventMgr.Dispatch("S2CUpdateFrdCapData");
    }
}
