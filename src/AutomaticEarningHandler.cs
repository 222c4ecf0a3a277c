/*
 * Sends a new automatic-earning level to the server. Once the reply passes CheckErrorCode, it
 * stores the reply's level in PlayerModel and broadcasts "S2Crequpdateuserautoearnlvl" for
 * listeners.
 */
using GameNetwork;
using SprotoType;

[TcpMsgHandle]
public class AutomaticEarningHandler : ATcpHandler
{
    public override void OnRegister()
    {
    }

    /// <summary>
    /// 请求设置自动赚钱等级
    /// </summary>
    public void Req_requpdateuserautoearnlvl(long lvl)
    {
        void C2S_ReqData(req_update_user_auto_earn_lvl.request req)
        {
            req.lvl = lvl;
        }
        
        NetMgr.Instance.SendTo<req_update_user_auto_earn_lvl.request, C2SProtocol.req_update_user_auto_earn_lvl>(C2S_ReqData, S2C_requpdateuserautoearnlvl);
    }
    
    public void S2C_requpdateuserautoearnlvl(Sproto.SprotoTypeBase data)
    {
        var rsp = data as req_update_user_auto_earn_lvl.response;
        if (!CommonHelper.CheckErrorCode(rsp.error_code, true))
        {
            CommonHelper.ShowPop("请求设置自动赚钱等级失败");
            return;
        }

        // The level stored is the one in the reply; on a failed reply the method returns earlier,
        // so neither the model nor the event is touched.
        ModelRegister.GetModel<PlayerModel>().SetAutoEarnLvl(rsp.lvl);
        
        EventMgr.Dispatch("S2Crequpdateuserautoearnlvl");
    }
}
