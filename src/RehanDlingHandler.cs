/*
 * Client side of clothing fragments and the prize draw for a given girlid. It fetches and updates
 * clothing, spends fragments to unlock an outfit, and reads, sets or resets prize draw data. Each
 * request goes through NetMgr.Instance.SendTo. Its callback casts the reply and, if
 * CommonHelper.CheckErrorCode fails, shows a popup and returns; otherwise it writes reply fields
 * into the shared RehanDlingModel and then dispatches an event for the UI. Every model write uses
 * values from the reply, so the model reflects what the server returned.
 */
using System.Collections.Generic;
using GameNetwork;
using Sproto;
using SprotoType;
using UnityEngine;

[TcpMsgHandle]
public class RehanDlingHandler : ATcpHandler
{
    public override void OnRegister()
    {
    }

    public void Req_GetFrdCloFragmentData(long girlid, long id)
    {
        NetMgr.Instance.SendTo<req_get_frd_clo_fragment_data.request, C2SProtocol.req_get_frd_clo_fragment_data>(
            (req) =>
            {
                req.frd_id = girlid;
                req.clo_id = id;
            }, S2C_GetFrdCloFragmentData);
    }

    public void S2C_GetFrdCloFragmentData(SprotoTypeBase data)
    {
        req_get_frd_clo_fragment_data.response resp = data as req_get_frd_clo_fragment_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求获取好友换装信息失败");
            return;
        }
        // Keyed by the frd_id from the reply rather than the girlid that was sent.
        ModelRegister.GetModel<RehanDlingModel>().SetGirlFriendClothingInfo(resp.frd_id, resp.info);
        EventMgr.Dispatch("GetFrdCloFragmentData");
    }

    public void Req_FrdCloFragmentData(long girlid, long Cloid, long fragment_id, long num, long status,
        long un_fragment_id, long un_num)
    {
        // One request carries the fragment pair (fragment_id, num), a second pair (un_fragment_id,
        // un_num) and the outfit status.
        NetMgr.Instance.SendTo<req_frd_clo_fragment_data.request, C2SProtocol.req_frd_clo_fragment_data>((req) =>
        {
            req.frd_id = girlid;
            req.clo_id = Cloid;
            req.fragment_id = fragment_id;
            req.num = num;
            req.status = status;
            req.un_fragment_id = un_fragment_id;
            req.un_num = un_num;
        }, S2C_FrdCloFragmentData);
    }

    public void S2C_FrdCloFragmentData(SprotoTypeBase data)
    {
        req_frd_clo_fragment_data.response resp = data as req_frd_clo_fragment_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求使用碎片解锁服装失败");
            return;
        }
        ModelRegister.GetModel<RehanDlingModel>().Addcloinfo(resp.frd_id, resp.clo_id, resp.num, resp.status,
            resp.remain_num);
        // remain_num goes to both Addcloinfo above and Setsuipiannum, so the outfit entry and the
        // fragment count are set from the same server value before UseShuiPian fires.
        ModelRegister.GetModel<RehanDlingModel>().Setsuipiannum(resp.remain_num);
        EventMgr.Dispatch("UseShuiPian");
    }

    public void Req_GetPrizeDrawData(long girlid)
    {
        NetMgr.Instance.SendTo<req_get_prize_draw_data.request, C2SProtocol.req_get_prize_draw_data>((req) =>
        {
            req.frd_id = girlid;
        }, S2C_GetPrizeDrawData);
    }

    public void S2C_GetPrizeDrawData(SprotoTypeBase data)
    {
        req_get_prize_draw_data.response resp = data as req_get_prize_draw_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求获取抽奖信息失败");
            return;
        }
        ModelRegister.GetModel<RehanDlingModel>().SetPrizeinfo(resp.info);
        EventMgr.Dispatch("InitPrizeDrawData");
    }

    public void Req_ReqSetPrizeDrawData(long girlid, List<prize_draw_info> data, long type)
    {
        NetMgr.Instance.SendTo<req_set_prize_draw_data.request, C2SProtocol.req_set_prize_draw_data>
            ((req) =>
            {
                req.frd_id = girlid;
                // Assigns the caller's list itself, not a copy.
                req.info = data;
                req.type = type;
            }, S2C_ReqSetPrizeDrawData);
    }

    public void S2C_ReqSetPrizeDrawData(SprotoTypeBase data)
    {
        req_set_prize_draw_data.response resp = data as req_set_prize_draw_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求设置或者重置抽奖信息失败");
            return;
        }

        ModelRegister.GetModel<RehanDlingModel>().SetPrizeinfo(resp.info);
        // type 1 raises ReBornTurntable; any other value, for example 0 or 2, raises
        // ReflashTurntable. Both paths first store the new prize info.
        if (resp.type!=1)
        {
            EventMgr.Dispatch("ReflashTurntable");
        }
        else
        {
            EventMgr.Dispatch("ReBornTurntable");
        }
    }

    public void Req_UpdateFrdCloData(long girlid, long clo_id)
    {
        NetMgr.Instance.SendTo<req_update_frd_clo_data.request, C2SProtocol.req_update_frd_clo_data>((req) =>
        {
            req.frd_id = girlid;
            req.clo_id = clo_id;
        }, S2C_UpdateFrdCloData);
    }

    public void S2C_UpdateFrdCloData(SprotoTypeBase data)
    {
        req_update_frd_clo_data.response resp = data as req_update_frd_clo_data.response;
        if (!CommonHelper.CheckErrorCode(resp.error_code))
        {
            CommonHelper.ShowPop("请求设置或者重置抽奖信息失败");
            return;
        }

        // Passes the frd_id and clo_id echoed by the reply, not the arguments that were sent.
        ModelRegister.GetModel<RehanDlingModel>().UpdataCloInfo(resp.frd_id, resp.clo_id);
        EventMgr.Dispatch("ChangeClothing");
    }
}
