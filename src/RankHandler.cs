/*
 * Receives ranking lists as server pushes and sends requests for the player's own rank, for
 * Req_get_girl_frd_data and for a worship action. Ranking rows arrive in three registered
 * messages. A start notice only logs, any number of data messages are each passed to RankModel
 * with their rank_type, and an end notice dispatches S2CReqRankInfoEnd, which tells listeners the
 * rows are in. The other calls are NetMgr request/callback pairs that write into RankModel or open
 * a view.
 */
using DataScetions;
using GameNetwork;
using Sproto;
using SprotoType;
using UnityEngine;

[TcpMsgHandle]
public class RankHandler : ATcpHandler
{
    public override void OnRegister()
    {
        Register<send_rank_data_start.request>((ushort)Protocol_i.send_rank_data_start, StartSendRankData);
        Register<send_rank_data.request>((ushort)Protocol_i.send_rank_data, RecvRankData);
        Register<send_rank_data_end.request>((ushort)Protocol_i.send_rank_data_end, EndSendRankData);
    }



    public void StartSendRankData(send_rank_data_start.request msg)
    {
        Debug.LogError("开始发送排行榜");
    }

    public void RecvRankData(send_rank_data.request msg)
    {
        Debug.LogError("发送排行榜");
        // Each data push is passed with its own rank_type, so rows of several types can arrive
        // within one start/end sequence.
        ModelRegister.GetModel<RankModel>().SetAddRank(msg.rank_data,msg.rank_type);
    }

    public void EndSendRankData(send_rank_data_end.request msg)
    {
        Debug.LogError("结束发送排行榜");
        EventMgr.Dispatch("S2CReqRankInfoEnd");
    }
    
    public void Req_rank_info(long type)
    {
        NetMgr.Instance.SendTo<req_rank_info.request, C2SProtocol.req_rank_info>((req) =>
            {
                req.rank_type =  type;
            },S2C_Reqrankinfo);
    }

    public void S2C_Reqrankinfo(SprotoTypeBase data)
    {
        req_rank_info.response resp = data as req_rank_info.response;
        // Stores the reply's score and user_rank as the player's own entry, then dispatches
        // S2CReqRankInfo. This event is separate from S2CReqRankInfoEnd, which marks the end of
        // the pushed rows.
        ModelRegister.GetModel<RankModel>().SetMyRankInfo(resp.score,resp.user_rank);
        EventMgr.Dispatch("S2CReqRankInfo");
    }

    public void Req_get_girl_frd_data(long type)
    {
        NetMgr.Instance.SendTo<req_get_girl_frd_data.request, C2SProtocol.req_get_girl_frd_data>((req) =>
        {
            req.type =  type;
        },S2C_GetGirlFrdData);

    }

    public void S2C_GetGirlFrdData(SprotoTypeBase data)
    {
        req_get_girl_frd_data.response resp = data as req_get_girl_frd_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求三个女友心动值的信息");
            return;
        }
        ModelRegister.GetModel<RankModel>().SetGirlFrdData(resp.frd_data);
        EventMgr.Dispatch("S2CGetGirlFrdData");
    }

    public void Req_WorshipFrdData(long rank_type, long index)
    {
        Debug.LogError("==============膜拜中");
        NetMgr.Instance.SendTo<req_worship_frd_data.request, C2SProtocol.req_worship_frd_data>((req) =>
        {
            req.rank_type =  rank_type;
            req.index = index;
        },S2C_GetWorshipFrdData);
    }
    
    public void S2C_GetWorshipFrdData(SprotoTypeBase data)
    {
        req_worship_frd_data.response resp = data as req_worship_frd_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求查看是否膜拜过");
            return;
        }
        // On success the view opens before S2CGetWorshipFrd is dispatched.
        UIFramework.UIManager.Instance.Show<CongratulationsOnWinningView>();
        EventMgr.Dispatch("S2CGetWorshipFrd");
        
    }
}
