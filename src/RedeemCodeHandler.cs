/*
 * Sends a redemption code to the server and turns the reply into a popup or, on success, into the
 * S2CRedeemCode event.
 */
using System;
using GameNetwork;
using Sproto;
using SprotoType;
using UnityEngine;

[TcpMsgHandle]
public class RedeemCodeHandler : ATcpHandler
{
    public override void OnRegister()
    {
    }

    public void Req_RedemptionCode(String code)
    {
        NetMgr.Instance.SendTo<req_redemption_code.request, C2SProtocol.req_redemption_code>
        ((req) =>
        {
            req.redemption_code = code;
        },S2C_GetRedemptionCode);
    }
    
    public void S2C_GetRedemptionCode(SprotoTypeBase data)
    {
        req_redemption_code.response resp = data as req_redemption_code.response;
        // Checked before CheckErrorCode so an already-used code gets its own popup. Otherwise the
        // general check below would catch it and show the invalid-code message.
        if (resp.error_code == (int)ERROR_CODE.REDEMPTION_CODE_HAVE_EXCHANGED)
        {
            CommonHelper.ShowPop("已经兑换过奖励");
            return;
        }
        else if(!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("验证码错误");
            return;
        }

        EventMgr.Dispatch("S2CRedeemCode");
    }
}
