/*
 * Client side of the player and frd messages. One server push keeps currencies in PlayerModel up
 * to date, and a set of request/callback pairs sent through NetMgr.Instance.SendTo changes unlock
 * state, the current frd id, level, experience, likability and related counters. Each callback
 * casts the reply to its concrete response type and returns silently, with no popup, when
 * CommonHelper.CheckErrorCode fails, so a failure leaves PlayerModel untouched. Unlocking or
 * changing a frd chains into PhysicalExerciseHandler.req_frd_cap_data, so ability data for the new
 * id is fetched right after PlayerModel records it.
 */
using Sproto;
using SprotoType;
using GameNetwork;
using EventKit;
using UnityEngine;

[TcpMsgHandle]
public class PlayerHandler : ATcpHandler
{
    public override void OnRegister()
    {
        // Unlike the replies below, which are bound per request in SendTo, this handler is
        // registered once and runs for every sync_game_currency message.
        Register<sync_game_currency.request>((ushort)Protocol_i.sync_game_currency,OnCurrencyChange);
    }
    
    #region 推送
    private void OnCurrencyChange(sync_game_currency.request msg)
    {
        PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
        // Drops pushes whose uid differs from the local player's.
        if (msg.uid != playerModel.GetUid()) return;
        for (int i = 0; i < msg.infos.Count; i++)
        {
            currency_info tmpData = msg.infos[i];
            // Each entry carries an id, a quantity and a change. With two infos the loop makes two
            // SetCurrencyById calls in list order; an empty list changes nothing.
            playerModel.SetCurrencyById( tmpData.id,tmpData.quantity,tmpData.change);
        }
    }
    #endregion
    public void ReqUnLockFrd(long frdId)
    {
        NetMgr.Instance.SendTo<req_unlock_frd.request, C2SProtocol.req_unlock_frd>((req) =>
        {
            req.frdid = frdId;
        }, S2C_UnLockFrd);
    }

    private void S2C_UnLockFrd(SprotoTypeBase data)
    {
        req_unlock_frd.response resp = data as req_unlock_frd.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }

        ModelRegister.GetModel<PlayerModel>().SetGfId((int)resp.frd_id);
        // Fetches ability data for the newly unlocked id; PhysicalExerciseHandler stores that
        // reply through PlayerModel.SetFrdCapInfo.
        MsgRegister.GetHandle<PhysicalExerciseHandler>().req_frd_cap_data(resp.frd_id);
    }

    public void ReqChangeFrd(long frdId)
    {
        NetMgr.Instance.SendTo<req_change_frd.request, C2SProtocol.req_change_frd>((req) =>
        {
            req.frdid = frdId;
        }, S2C_ChangeFrd);
    }

    private void S2C_ChangeFrd(SprotoTypeBase data)
    {
        req_change_frd.response resp = data as req_change_frd.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }
        UnityEngine.Debug.LogError("改变好友"+resp.frd_id);
        // Same sequence as the unlock reply: record the id, then fetch its ability data.
        ModelRegister.GetModel<PlayerModel>().SetGfId((int)resp.frd_id);
        MsgRegister.GetHandle<PhysicalExerciseHandler>().req_frd_cap_data(resp.frd_id);

    }

    public void ReqFrdData(long frdId)
    {
        NetMgr.Instance.SendTo<req_frd_data.request, C2SProtocol.req_frd_data>((req) =>
        {
            req.frd_id = frdId;
        }, S2C_GetFrdData);
    }
    
    private void S2C_GetFrdData(SprotoTypeBase data)
    {
        req_frd_data.response resp = data as req_frd_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }
        ModelRegister.GetModel<PlayerModel>().SetFrdData(resp.info);
        EventMgr.Dispatch("S2CGetFriendData");
    }
    
    public void ReqUpdateFrdLv(long frdId,long newLv)
    {
        NetMgr.Instance.SendTo<req_update_frd_level.request, C2SProtocol.req_update_frd_level>((req) =>
        {
            req.frd_id = frdId;
            req.lvl = newLv;
        }, S2C_UpdateFrdLv);
    }
    
    private void S2C_UpdateFrdLv(SprotoTypeBase data)
    {
        req_update_frd_level.response resp = data as req_update_frd_level.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }
        // Uses the frd_id and lvl from the reply, not the values that were sent.
        ModelRegister.GetModel<PlayerModel>().UpdateFrdDataLv(resp.frd_id,resp.lvl);
    }
    
    public void ReqAddFrdExp(long frdId,long addNum,long gold)
    {
        NetMgr.Instance.SendTo<req_update_frd_exp.request, C2SProtocol.req_update_frd_exp>((req) =>
        {
            req.frd_id = frdId;
            req.count = addNum;
            req.gold = gold;
        }, S2C_UpdateFrdExp);
    }
    
    private void S2C_UpdateFrdExp(SprotoTypeBase data)
    {
        req_update_frd_exp.response resp = data as req_update_frd_exp.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }
        ModelRegister.GetModel<PlayerModel>().UpdateFrdDataExp(resp.frd_id, resp.exp);
    }
    
    public void ReqUpGoodOpinion(int level,long costGold)
    {
        // level goes out as lv_count and costGold as del_gold. The lv_count in the reply becomes
        // the likability level.
        NetMgr.Instance.SendTo<req_up_frd_exp_data.request, C2SProtocol.req_up_frd_exp_data>((req) =>
        {
            req.lv_count = level;
            req.del_gold = costGold;
        }, S2C_UpdateGoodOpinion);
    }
    
    private void S2C_UpdateGoodOpinion(SprotoTypeBase data)
    {
        req_up_frd_exp_data.response resp = data as req_up_frd_exp_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }
        ModelRegister.GetModel<PlayerModel>().SetLikabilityLvl((int)resp.lv_count);
    }
    
    //获取每日好感度投注次数
    public void ReqGoodOpinionBet()
    {
        // The fill function is empty, so the request goes out with no fields set and the count
        // comes back in the reply.
        void C2S_ReqData(req_get_frd_curent_times_data.request req)
        {
        }

        NetMgr.Instance.SendTo<req_get_frd_curent_times_data.request, C2SProtocol.req_get_frd_curent_times_data>(
            C2S_ReqData, S2C_GoodOpinionBet);
    }

    private void S2C_GoodOpinionBet(SprotoTypeBase data)
    {
        req_get_frd_curent_times_data.response resp = data as req_get_frd_curent_times_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }
        // The count is not stored in any model. It travels only as the event's int argument, so
        // listeners must read it from the event.
        EventMgr.Dispatch("S2CGetGoodOpinionBet", (int)resp.current_times);
    }

    public void ReqSetGoodOpinionBet(int betNum)
    {
        NetMgr.Instance.SendTo<req_set_frd_curent_times_data.request, C2SProtocol.req_set_frd_curent_times_data>((req) =>
        {
            req.current_times = betNum;
        }, S2C_SetGoodOpinionBet);
    }

    private void S2C_SetGoodOpinionBet(SprotoTypeBase data)
    {
        req_set_frd_curent_times_data.response resp = data as req_set_frd_curent_times_data.response;
        // Only the error check runs. Nothing is stored or dispatched on success or failure, so
        // callers get no signal that the count was set.
        CommonHelper.CheckErrorCode(resp.error_code);
    }
    
    public void ReqSetAutoExpLv(int lvl)
    {
        NetMgr.Instance.SendTo<req_set_auto_exp_lvl_data.request, C2SProtocol.req_set_auto_exp_lvl_data>((req) =>
        {
            req.lvl = lvl;
        }, S2C_SetAutoExpLv);
    }
    
    private void S2C_SetAutoExpLv(SprotoTypeBase data)
    {
        req_set_auto_exp_lvl_data.response resp = data as req_set_auto_exp_lvl_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            return;
        }
        // Stores the lvl echoed by the server before telling listeners through S2CSetAutoExpLvl.
        ModelRegister.GetModel<PlayerModel>().SetAutoExpLvl((int)resp.lvl);
        EventMgr.Dispatch("S2CSetAutoExpLvl");
    }

    //GM
    public void Reqgm()
    {
        void C2S_ReqData(gm.request req)
        {
            // The command is fixed: Reqgm takes no arguments and always sends this same cmd.
            req.cmd = "reborn";
        }

        NetMgr.Instance.SendTo<gm.request, C2SProtocol.gm>(
            C2S_ReqData, S2C_Setgm);
    }

    private void S2C_Setgm(SprotoTypeBase data)
    {
        gm.response resp = data as gm.response;
        // As with S2C_SetGoodOpinionBet, only the error check runs on this reply.
        CommonHelper.CheckErrorCode(resp.error_code);
    }

}
