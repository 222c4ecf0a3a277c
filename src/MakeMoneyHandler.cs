/*
 * Sends a new earn level and a gold value to the server. If the reply passes
 * CommonHelper.CheckErrorCode, the level is stored in PlayerModel and MakeMoneyLevelChange is
 * dispatched; if it fails, a popup is shown and the model is left unchanged.
 */
using GameNetwork;
using Sproto;
using SprotoType;
using UnityEngine;

public class MakeMoneyHandler : ATcpHandler
{

    public  override void OnRegister()
    {
        
    }
    
    public void Req_SetMakeCoinLevel(long lvl,long gold)
    {
        NetMgr.Instance.SendTo<req_update_user_earn_lvl.request,C2SProtocol.req_update_user_earn_lvl>((req) =>
        {
            req.lvl = lvl;
            req.gold = gold;
        }, S2C_SetMakeCoinLevel);
    }
    public void S2C_SetMakeCoinLevel(SprotoTypeBase data)
    {
        req_update_user_earn_lvl.response resp = data as req_update_user_earn_lvl.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求设置等级失败");
            return;
        }
        PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
        // Stores the lvl returned in the reply, not the lvl argument that was sent.
        playerModel.Setearnlvl(resp.lvl);
        EventMgr.Dispatch("MakeMoneyLevelChange");
    }
}
