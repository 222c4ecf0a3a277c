/*
 * Sends assistant requests to the server and applies the replies. Each Req_ method gives SendTo a
 * callback that fills the request, plus the matching S2C_ method as the reply handler. Every reply
 * handler checks the error code first. On failure it shows a popup and returns, leaving the models
 * untouched. Otherwise it writes the reply into SecretaryModel or PlayerModel and then dispatches
 * an event, so listeners read the already-updated model.
 */
using SprotoType;
using Sproto;
using GameNetwork;
using UnityEngine;
[TcpMsgHandle]
public class SecretaryHandler : ATcpHandler
{
    /// <summary>
    /// Nothing to set up here; MsgRegister calls this once, right after creating the instance.
    /// </summary>
    public override void OnRegister()
    {
    }

    //解锁秘书
    public void Req_UnlockSecretay(long MSid)
    {
        NetMgr.Instance.SendTo<req_unlock_secretary.request, req_unlock_secretary>(
            (req) =>
            {
                req.id = MSid;
            },
            S2C_UnlockSecretay
        );
    }
    public void S2C_UnlockSecretay(SprotoTypeBase data)
    {
        var unlockdata = data as req_unlock_secretary.response;
        if (!CommonHelper.CheckErrorCode(unlockdata.error_code))
        {
            CommonHelper.ShowPop("请求解锁秘书失败");
            return;
        }
        // The id added to the model comes from the reply, not from the request argument.
        ModelRegister.GetModel<SecretaryModel>().AddScretaryinfo(unlockdata.id);
        EventMgr.Dispatch("S2CAddSecretary");
    }
    public void Req_SecretayLevel(long MSid)
    {
        NetMgr.Instance.SendTo<req_secretary_data.request, req_secretary_data>(
            (req) =>
            {
                req.id = MSid;
            },
            S2C_Secretayinfo
        );
    }
    public void S2C_Secretayinfo(SprotoTypeBase data)
    {
        var Secretayinfo = data as req_secretary_data.response;
        if (!CommonHelper.CheckErrorCode(Secretayinfo.error_code))
        {
            CommonHelper.ShowPop("请求秘书信息失败");
            return;
        }
        ModelRegister.GetModel<SecretaryModel>().SetScretaryinfo(Secretayinfo.info);
        EventMgr.Dispatch("S2CSecretayinfo");
    }
    /// <summary>
    /// For example, Req_SetSecretarylevel(3, 5, 1200) sends id 3, lvl 5 and gold 1200 in one
    /// request.
    /// </summary>
    public void Req_SetSecretarylevel(long MSid, long level, long gold)
    {
        NetMgr.Instance.SendTo<req_update_secretary_level.request, req_update_secretary_level>(
            (req) =>
            {
                req.id = MSid;
                req.lvl = level;
                req.gold = gold;
            },
            S2C_SetSecretarylevel
        );
    }
    public void S2C_SetSecretarylevel(SprotoTypeBase data)
    {
        var Secretaylevel = data as req_update_secretary_level.response;
        if (!CommonHelper.CheckErrorCode(Secretaylevel.error_code))
        {
            CommonHelper.ShowPop("设置秘书等级失败");
            return;
        }
        // The model is updated from the reply's id and lvl before either event fires.
        ModelRegister.GetModel<SecretaryModel>().ReFreshSecretaryInfo(Secretaylevel.id, Secretaylevel.lvl);
        // The long id is cast to int for the per-assistant event, and a general refresh event
        // follows.
        EventMgr.Dispatch<int>("FreshSecretaryInfoById", (int)Secretaylevel.id);
        EventMgr.Dispatch("FreshSecretaryInfo");
    }
    public void Req_SetSecretaryMQlevel(long level)
    {
        NetMgr.Instance.SendTo<req_update_user_secretary_mq_lvl.request, req_update_user_secretary_mq_lvl>(
            (req) =>
            {
                req.lvl = level;
            },
            S2C_SetSecretaryMQlevel
        );
    }
    public void S2C_SetSecretaryMQlevel(SprotoTypeBase data)
    {
        var SecretaryMqlevel = data as req_update_user_secretary_mq_lvl.response;
        if (!CommonHelper.CheckErrorCode(SecretaryMqlevel.error_code))
        {
            CommonHelper.ShowPop("设置秘书默契度等级失败");
            return;
        }
        // The rapport level is stored on PlayerModel, not on SecretaryModel.
        ModelRegister.GetModel<PlayerModel>().Setsecretary_mq_lvl(SecretaryMqlevel.lvl);
        EventMgr.Dispatch("FreshSecretaryMqlvl");
    }
}
