/*
 * Fetches, buys and sells stocks through the server and keeps StockModel in step with the replies.
 * Each Req_ method gives SendTo a fill callback and the S2C_ method that handles the reply. Reply
 * handlers stop with an error popup when the error code check fails. Otherwise they change
 * StockModel, and then dispatch an event.
 */
using SprotoType;
using Sproto;
using GameNetwork;
using UnityEngine;
using System.Collections.Generic;
[TcpMsgHandle]
public class StockHandler : ATcpHandler
{

    public override void OnRegister()
    {
    }
    public void Req_GetStockMarketInfoData()
    {
        // The market request has no fields, so this empty local function only fills SendTo's
        // callback parameter.
        void C2S_ReqData(req_get_stock_market_info_data.request req) { }
        NetMgr.Instance.SendTo<req_get_stock_market_info_data.request, req_get_stock_market_info_data>(
            C2S_ReqData,
            S2C_GetStockMarketInfoData
        );
    }
    public void S2C_GetStockMarketInfoData(SprotoTypeBase data)
    {
        var MarketStockinfo = data as req_get_stock_market_info_data.response;
        if (!CommonHelper.CheckErrorCode(MarketStockinfo.error_code))
        {
            CommonHelper.ShowPop("请求获取股票数据失败");
            return;
        }
        // The model's whole stock list is set from the reply's info.
        ModelRegister.GetModel<StockModel>().SetStockinfo(MarketStockinfo.info);
        EventMgr.Dispatch("S2CGetStockinfo");
    }
    public void Req_BuyStockMarketData(long buy_id,long gold)
    {
        NetMgr.Instance.SendTo<req_buy_stock_market_data.request, req_buy_stock_market_data>(
            (req) =>
            {
                req.buy_id = buy_id;
                req.gold = gold;
            },
            S2C_BuyStockMarketData
        );
    }
    public void S2C_BuyStockMarketData(SprotoTypeBase data)
    {
        var BuyStockinfo = data as req_buy_stock_market_data.response;
        if (!CommonHelper.CheckErrorCode(BuyStockinfo.error_code))
        {
            CommonHelper.ShowPop("请求购买股票数据失败");
            return;
        }
        // A purchase adds the reply's info to the model instead of replacing the list.
        ModelRegister.GetModel<StockModel>().AddStockInfo(BuyStockinfo.info);
        EventMgr.Dispatch("S2CBuyStock");
    }
    public void Req_sellStockMarketData(List<stock_market_info> data)
    {
        NetMgr.Instance.SendTo<req_sell_stock_market_data.request, req_sell_stock_market_data>(
            (req) =>
            {
                // The caller's list is put on the request as it is.
                req.info = data;
            },
            S2C_sellStockMarketData
        );
    }
    public void S2C_sellStockMarketData(Sproto.SprotoTypeBase data)
    {
        var SellAllStockinfo = data as req_sell_stock_market_data.response;
        if (!CommonHelper.CheckErrorCode(SellAllStockinfo.error_code))
        {
            CommonHelper.ShowPop("请求售卖股票数据失败");
            return;
        }
        // On success SalleALLStock runs without reading any data from the reply.
        ModelRegister.GetModel<StockModel>().SalleALLStock();
        EventMgr.Dispatch("S2CSellAllStock");
    }
    public void Req_SellSingleStockMarketData(long id, long gold)
    {
        NetMgr.Instance.SendTo<req_sell_single_stock_market_data.request, req_sell_single_stock_market_data>(
            (req) =>
            {
                // The stock id goes into the request's buy_id field.
                req.buy_id = id;
                req.gold = gold;
            },
            S2C_SellSingleStockMarketData
        );
    }
    public void S2C_SellSingleStockMarketData(Sproto.SprotoTypeBase data)
    {
        var SellSingleStockinfo = data as req_sell_single_stock_market_data.response;
        if (!CommonHelper.CheckErrorCode(SellSingleStockinfo.error_code))
        {
            CommonHelper.ShowPop("请求售卖股票数据失败");
            return;
        }
        // The reply's info replaces the model's stock list.
        ModelRegister.GetModel<StockModel>().SetStockinfo(SellSingleStockinfo.info);
        EventMgr.Dispatch("S2CSellSingleStock");
    }
}
