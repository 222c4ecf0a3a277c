/*
 * Sends the three video-welfare requests to the server and copies each reply into
 * AdvertisingWelfareModel. Each public Req_ method gives NetMgr.SendTo an optional delegate that
 * fills the outgoing request, plus a private callback. That callback receives the reply as a base
 * Sproto type and casts it to the matching response. The two update replies are checked with
 * CommonHelper.CheckErrorCode first; on failure a popup is shown and the model is left unchanged.
 */
using GameNetwork;
using SprotoType;

[TcpMsgHandle]
public class AdvertisingWelfareHandler : ATcpHandler
{
    public override void OnRegister()
    {
    }

    /// <summary>
    /// 请求广告视频相关数据
    /// </summary>
    public void Req_get_fl_video_data()
    {
        // No request fields are set here, so null is passed instead of a filler delegate; the
        // reply goes to the model's InitData without an error-code check.
        NetMgr.Instance.SendTo<req_get_fl_video_data.request, C2SProtocol.req_get_fl_video_data>(null, S2C_get_fl_video_data);
    }
    private void S2C_get_fl_video_data(Sproto.SprotoTypeBase resp)
    {
        var rsp = resp as req_get_fl_video_data.response;
        ModelRegister.GetModel<AdvertisingWelfareModel>().InitData(rsp);
    }
    
    /// <summary>
    /// 请求设置福利广告折扣
    /// </summary>
    public void Req_update_fl_video_disc()
    {
        
        void C2S_ReqData(req_update_fl_video_disc.request req)
        {
            req.discount_flag = 1;
        }
        
        NetMgr.Instance.SendTo<req_update_fl_video_disc.request, C2SProtocol.req_update_fl_video_disc>(C2S_ReqData, S2C_update_fl_video_disc);
    }
    private void S2C_update_fl_video_disc(Sproto.SprotoTypeBase resp)
    {
        var rsp = resp as req_update_fl_video_disc.response;
        if (!CommonHelper.CheckErrorCode(rsp.error_code, true))
        {
            CommonHelper.ShowPop("请求设置福利广告折扣失败");
            return;
        }
        // The discount becomes true only when the reply's discount_flag is exactly 1, whatever
        // value was sent.
        ModelRegister.GetModel<AdvertisingWelfareModel>().SetDiscount(rsp.discount_flag == 1);
    }
    
    /// <summary>
    /// 请求设置观看视频次数
    /// </summary>
    public void Req_update_fl_video_watch_count(long watchCount )
    {
        
        void C2S_ReqData(req_update_fl_video_watch_count.request req)
        {
            req.watch_count = watchCount;
        }
        
        NetMgr.Instance.SendTo<req_update_fl_video_watch_count.request, C2SProtocol.req_update_fl_video_watch_count>(C2S_ReqData, S2C_update_fl_video_watch_count);
    }
    private void S2C_update_fl_video_watch_count(Sproto.SprotoTypeBase resp)
    {
        var rsp = resp as req_update_fl_video_watch_count.response;
        if (!CommonHelper.CheckErrorCode(rsp.error_code, true))
        {
            CommonHelper.ShowPop("请求设置观看视频次数失败");
            return;
        }
        // The model takes the count from the reply, not from the watchCount argument.
        ModelRegister.GetModel<AdvertisingWelfareModel>().SetVideoCount(rsp.watch_count);
    }
}
