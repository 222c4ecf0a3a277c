/*
 * Reads and writes the five profile fields (career, birthday, hw, measurements, hobby) for a given
 * frd id through two NetMgr request/callback pairs, both of which feed PlayerInfoModel. The read
 * reply goes to SetPlayerinfo and raises InitGFData; the write reply goes to ChangePlayerInfo and
 * raises ReflashData, so listeners can tell a first load from a change. A reply that fails
 * CommonHelper.CheckErrorCode shows a popup and skips the model.
 */
using GameNetwork;
using Sproto;
using SprotoType;
using UnityEngine;

[TcpMsgHandle]
public class PlayerInfoHandler : ATcpHandler
{
    public override void OnRegister()
    {
    }

    public void Req_ReqGetFrdPersonalPofileData(long frd)
    {
        NetMgr.Instance.SendTo<req_get_frd_personal_pofile_data.request, C2SProtocol.req_get_frd_personal_pofile_data>
        ((req) =>
        {
            req.frd_id = frd;
        },S2C_ReqGetFrdPersonalPofileData);
    }

    public void S2C_ReqGetFrdPersonalPofileData(SprotoTypeBase data)
    {
        req_get_frd_personal_pofile_data.response resp = data as req_get_frd_personal_pofile_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求获取简介经验信息等级失败");
            return;
        }
        PlayerInfoModel playerInfoModel = ModelRegister.GetModel<PlayerInfoModel>();
        // Only the five fields are passed on; the frd id sent in the request is not forwarded to
        // the model.
        playerInfoModel.SetPlayerinfo(resp.career, resp.birthday, resp.hw, resp.measurements, resp.hobby);
        EventMgr.Dispatch("InitGFData");

    }

    public void Req_ReqSetFrdPersonalPofileData(long frd,long career, long birthday, long hw, long measurements, long hobby)
    {
        NetMgr.Instance.SendTo<req_set_frd_personal_pofile_data.request, C2SProtocol.req_set_frd_personal_pofile_data>
            ((req) =>
            {
                req.frd_id = frd;
                req.career = career;
                req.birthday  = birthday;
                req.hw  = hw;
                req.measurements = measurements;
                req.hobby = hobby;
            },S2C_ReqSetFrdPersonalPofileData);
    }
    
    public void S2C_ReqSetFrdPersonalPofileData(SprotoTypeBase data)
    {
        req_set_frd_personal_pofile_data.response resp = data as req_set_frd_personal_pofile_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求设置简介经验信息等级失败");
            return;
        }

        PlayerInfoModel playerInfoModel = ModelRegister.GetModel<PlayerInfoModel>();
        // The values come from the reply, so the model holds what the server saved rather than the
        // arguments of the request.
        playerInfoModel.ChangePlayerInfo(resp.career, resp.birthday, resp.hw, resp.measurements, resp.hobby);
        EventMgr.Dispatch("ReflashData");

    }
    
    
}
