/*
 * Keeps the client-side BagModel item counts in step with the server. A message registered under
 * number 7, the full bag response and the add-item response each end in RefreshItemNum calls, with
 * ids cast to int and quantities parsed from strings. Each request goes through NetMgr.SendTo with
 * a local function that fills the request and a response callback. Every callback first passes
 * error_code to CommonHelper.CheckErrorCode and stops if it fails. A gift response also updates
 * PlayerModel and InLoveModel and may chain a PlayerHandler experience request.
 */
using GameNetwork;
using SprotoType;
using Sproto;
using UnityEngine;

public class BagHandler : ATcpHandler
{
    public override void OnRegister()
    {
        // Routes incoming backpack_change messages with protocol number 7 to OnBagItemChange, so
        // these changes reach the bag without a client request.
        Register<backpack_change.request>(7, OnBagItemChange);
    }
    
    private void OnBagItemChange(backpack_change.request msg)
    {
        for (int i = 0; i < msg.props.Count; i++)
        {
            int itemId = (int)msg.props[i].id;
            // Quantities arrive as strings; long.Parse throws on an empty or non-numeric value,
            // which would end the loop before later items are applied.
            long num = long.Parse(msg.props[i].quantity);
            ModelRegister.GetModel<BagModel>().RefreshItemNum(itemId, num);
        }
    }
    
    /// <summary>
    /// 背包数据
    /// </summary>
    public void ReqBagData()
    {
        // The request carries no fields, so the filler leaves it untouched.
        void C2S_ReqData(req_backpack_data.request req)
        {
          
        }
        NetMgr.Instance.SendTo<req_backpack_data.request, req_backpack_data>(C2S_ReqData, S2C_BagData);
    }
    private void S2C_BagData(SprotoTypeBase data)
    {
        req_backpack_data.response ret = data as req_backpack_data.response;
        // On a failed code the bag keeps its current counts.
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        for (var i = 0; i < ret.props.Count; i++)
        {
            var itemId = (int)ret.props[i].id;
            var num = long.Parse(ret.props[i].quantity);
            ModelRegister.GetModel<BagModel>().RefreshItemNum(itemId, num);
        }
    }
    
    public void ReqAddCoin(long item_id,long item_count,ItemMfr mfr)
    {
        // Gold amounts are recorded in the coin fields; any other item id goes to the clothing
        // fields.
        if (item_id != (long)CurrencyId.Gold)
        {
            Clothingtype = item_id;
            Clothingnum = item_count;
        }
        else
        {
            Cointype = item_id;
            Coinnum = item_count;
        }
        
        void InitReqAdd(req_add_item.request req)
        {
            req.item_id = item_id;
            req.item_count = item_count;
            req.mfr =(int) mfr;
        }
        NetMgr.Instance.SendTo<req_add_item.request, req_add_item>(InitReqAdd, S2C_AddCoin);
    }
    private long Coinnum = 0;
    private long Cointype = 0;
    private long Clothingnum = 0;
    private long Clothingtype = 0;
    float lastReqAddCoinTime = 0;

    public void S2C_AddCoin(SprotoTypeBase data)
    {
        // The timestamp is taken before the error check, so it updates even when the server
        // rejects the request.
        lastReqAddCoinTime = Time.realtimeSinceStartup;
        req_add_item.response ret = data as req_add_item.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        
        ModelRegister.GetModel<BagModel>().RefreshItemNum((int)ret.item_id, long.Parse(ret.item_count));
        // FragmentChange is dispatched only for non-gold items.
        if (ret.item_id != (long)CurrencyId.Gold)
        {
            EventMgr.Dispatch("FragmentChange");
        }
    }
    #region 赠送  
    public void ReqSendGift(int frdId, int itemId)
    {
        void C2S_ReqData(req_give_gift_frd_data.request req)
        {
            req.frd_id = frdId;
            req.item_id = itemId;
        }
        NetMgr.Instance.SendTo<req_give_gift_frd_data.request, req_give_gift_frd_data>(C2S_ReqData, S2C_SendGift);
    }
    public void S2C_SendGift(SprotoTypeBase data)
    {
        req_give_gift_frd_data.response ret = data as req_give_gift_frd_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        
        PlayerModel playerModel = ModelRegister.GetModel<PlayerModel>();
        playerModel.UpFrdDataGiftTimes((int)ret.frd_id, (int)ret.gift_times);
        ModelRegister.GetModel<InLoveModel>().CheckPlayedGiftVideo((int)ret.item_id);
        // The gained experience is capped: a need of 45000 gives 30000, a need of 1200 gives 1200,
        // and a need of zero or less sends no request.
        int addExp = Mathf.Min(playerModel.GetNeedExp(), 30000);
        CommonHelper.ShowPop("好感度增加3000");
        if (addExp <= 0)
        {
            return;
        }

        MsgRegister.GetHandle<PlayerHandler>().ReqAddFrdExp(playerModel.GetGfId(), addExp, 0);
    }
    #endregion
}
