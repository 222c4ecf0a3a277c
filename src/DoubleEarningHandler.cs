/*
 * Sends requests that set the player's income multiplier level and that read or update the watch
 * count of money-making ad videos. It copies the server's answer into PlayerModel or
 * DoubleEarningModel. Each method pairs a NetMgr.SendTo call with a callback that shows a popup
 * and stops when CommonHelper.CheckErrorCode rejects the error code.
 */
using GameNetwork;
using SprotoType;
using Sproto;
using UnityEngine;

[TcpMsgHandle]
public class DoubleEarningHandler : ATcpHandler
{
    public override void OnRegister() { }

    #region S2S_updateuserincomelvl

    /// <summary>
    /// 设置收益翻倍等级
    /// </summary>
    /// <param name="lvl"></param>
    public void Req_updateuserincomelvl(long lvl)
    {
        void C2S_ReqData(req_update_user_income_lvl.request req)
        {
            req.lvl = lvl;
        }

        NetMgr.Instance.SendTo<req_update_user_income_lvl.request, req_update_user_income_lvl>(C2S_ReqData,
            S2C_updateuserincomelvl);
    }

    public void S2C_updateuserincomelvl(SprotoTypeBase data)
    {
        req_update_user_income_lvl.response ret = data as req_update_user_income_lvl.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            CommonHelper.ShowPop($"请求设置收益翻倍等级失败");
            return;
        }

        PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
        // The stored level is the one the server returns, not the requested one, and the event
        // fires only after it is stored.
        playerModel.Setincome_lvl(ret.lvl);       
        EventMgr.Dispatch("S2Cupdateuserincomelvl");
    }

    #endregion
      
    #region 资钱广告
    public void Req_get_zq_video_data()
    {
        // No filler is given because this request sets no fields.
        NetMgr.Instance.SendTo<req_get_zq_video_data.request, req_get_zq_video_data>(null, S2C_get_zq_video_data);
    }
    
    public void S2C_get_zq_video_data(SprotoTypeBase data)
    {
        req_get_zq_video_data.response ret = data as req_get_zq_video_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            CommonHelper.ShowPop($"请求拉取赚钱广告数据失败");
            return;
        }
        
        // The server's watch_count initialises the model's video data.
        ModelRegister.GetModel<DoubleEarningModel>().InitVideoData(ret.watch_count);
    }
    #endregion
    
    #region 修改赚钱广告数据
    public void Req_update_zq_video_watch_count(long videoCount)
    {
        void C2S_ReqData(req_update_zq_video_watch_count.request req)
        {
            req.watch_count = videoCount;
        }
        NetMgr.Instance.SendTo<req_update_zq_video_watch_count.request, req_update_zq_video_watch_count>(C2S_ReqData, S2C_update_zq_video_watch_count);
    }
    
    public void S2C_update_zq_video_watch_count(SprotoTypeBase data)
    {
        req_update_zq_video_watch_count.response ret = data as req_update_zq_video_watch_count.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            CommonHelper.ShowPop($"请求修改赚钱广告数据失败");
            return;
        }
        
        // The model takes the count the server returns rather than videoCount, so the server has
        // the final say.
        ModelRegister.GetModel<DoubleEarningModel>().SetVideoNum(ret.watch_count);
    }
    #endregion
}
