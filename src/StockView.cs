/*
 * Stock market window that lists every TStockMarketDataManager entry and shows totals for held
 * positions. OnCreate requests market info and starts an empty list. The S2CGetStockinfo reply
 * runs inititem, which sizes the list, fills the header and starts a repeating one-second timer
 * that calls refreshitem. Buy and sell replies also call refreshitem, which redraws the visible
 * rows and recomputes the header from StockModel. Sell-all sends every record with its gold raised
 * by Income times the seconds held.
 */
using UnityEngine;
using SuperScrollView;
using System;
using System.Collections.Generic;
using HotUpdateScripts;
using SprotoType;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityTimer;
using Timer = UnityTimer.Timer;


public class StockView : UIWindow
{
    public GameObject Closebtn;
    public GameObject AllSalebtn;
    public TextMeshProUGUI  BuyOnnum;
    public TextMeshProUGUI  Nowpricenum;
    public TextMeshProUGUI  Allpricenum;

    public LoopListView2 mLoopListView2;

    private StockModel _stockModel;

    private List<stock_market_info> stock_market_info;
    protected override void OnCreate()
    {
        base.OnCreate();
        _stockModel = ModelRegister.GetModel<StockModel>();
        UIUtility.BindButtonClick(AllSalebtn, OnallSalebtn, "bgm_tongyongdianji");
        UIUtility.BindButtonClick(Closebtn,OnClosebtn, "bgm_tongyongdianji");

        NetMgr.GetHandler<StockHandler>().Req_GetStockMarketInfoData();
// The list has no items until inititem sets the count after the server reply.
mLoopListView2.InitListView(0, OnGetItemByRowColumn);
;

    }

    public void OnRelease()
    {
        this.stock_market_info = null;
    }
    public void OnClosebtn()
    {
        ClosePanel();
    
        
    }
    public void OnallSalebtn()
    {
        // UTC seconds since the epoch, matching buy_time.
        var time = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
        var stockinfonode = Singleton<TStockMarketDataManager>.Instance.GetAllItem();
        this.stock_market_info = _stockModel.GetStockinfo();
        if (this.stock_market_info == null)
        {
            return;
        }
        long levelNum = 0;
        long SaleLocalNum = 0;
        // The request carries copies, so the model's records keep their bought gold until the server
        // answers.
        var saleInfo = new List<stock_market_info>();
        for (int i = 0; i < stock_market_info.Count; i++)
        {
            // levelNum is declared outside the loop, so a record whose id matches no table row
            // uses the Income of the previous match, or 0 if there was none.
            for (int j = 0; j < stockinfonode.Length; j++)
            {
                if (stockinfonode[j].Id == stock_market_info[i].id)
                {
                    levelNum = long.Parse(stockinfonode[j].Income);
                    break;
                }
            }

            long SaleNum = Convert.ToInt64(time.TotalSeconds)-stock_market_info[i].buy_time;
            // Every record is included whatever its status, unlike the header totals, which count
            // only status 1. For example, gold 500 with Income 2 held for 100 seconds is sent as
            // 700.
            saleInfo.Add(new stock_market_info
            {
                id = stock_market_info[i].id,
                gold = stock_market_info[i].gold + SaleNum * levelNum,
                status = stock_market_info[i].status,
                buy_time = stock_market_info[i].buy_time,
            });
            SaleLocalNum += SaleNum * levelNum;
        }


        NetMgr.GetHandler<StockHandler>().Req_sellStockMarketData(saleInfo);


    }

    private LoopListViewItem2 OnGetItemByRowColumn(LoopListView2 listView, int index)
    {
      LoopListViewItem2 item = listView.NewListViewItem("item");
        // Table rows are one-based, so list index 0 shows item 1.
        var itemData = Singleton<TStockMarketDataManager>.Instance.GetItem(index+1);
        StockContentItem  itemScript = item.GetComponent<StockContentItem>();
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
            itemScript.Init();
        }
        itemScript.SetItemData(itemData, index);
        return item;
    }


    public void inititem()
    {
        this.stock_market_info = _stockModel.GetStockinfo();
        int itemTotalCount = Singleton<TStockMarketDataManager>.Instance.GetItemCount();
        mLoopListView2.SetListItemCount(itemTotalCount, false);
        
        ShowTopValueinfo();
        // The last argument makes this timer loop, so values and totals update every second while
        // the view exists.
        this.AttachTimer(1f,refreshitem,null,true);

    }

    public void refreshitem()
    {
        // Each visible StockContentItem reruns SetItemData, which recomputes its sale value and
        // its buy/sell buttons.
        mLoopListView2.RefreshAllShownItem();
        this.stock_market_info = _stockModel.GetStockinfo();
        ShowTopValueinfo();
    }

    /// <summary>
    /// 展示头部持仓金币
    /// </summary>
    public void ShowTopValueinfo()
    {
        //buy_time回。接口单位秒
        this.stock_market_info = _stockModel.GetStockinfo();
        var time = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
        var stockinfonode = Singleton<TStockMarketDataManager>.Instance.GetAllItem();
        if (this.stock_market_info==null||this. stock_market_info.Count==0)
        {
            BuyOnnum.text = "0";
            Nowpricenum.text = "0";
            Allpricenum.text = "0";
            return;
        }
        long levelNum = 0;
        long BuyonNum=0;
        long NowpriceNum=0;
        // Only status 1 records count. The bought total adds up gold, the current total adds gold
        // plus Income times seconds held, and profit is the difference. For example, 1000 at
        // Income 5 held 10 seconds and 500 at Income 2 held 50 seconds give 1500 bought, 1650 now
        // and a profit of 150.
        for (int i = 0; i < stock_market_info.Count; i++)
        {
            if (this.stock_market_info[i].status==1)
            {
                for (int j = 0; j < stockinfonode.Length; j++)
                {
                    if (stockinfonode[j].Id == this.stock_market_info[i].id)
                    {
                        levelNum = long.Parse(stockinfonode[j].Income);
                    
                        break;
                    }
                }

                BuyonNum += this.stock_market_info[i].gold;

                long regtime = Convert.ToInt64(time.TotalSeconds)-stock_market_info[i].buy_time;
                
                NowpriceNum +=this.stock_market_info[i].gold+ levelNum * regtime;
            }
        }

        BuyOnnum.text = StringUtility.ToMoney(BuyonNum);
        Nowpricenum.text = StringUtility.ToMoney(NowpriceNum);
        Allpricenum.text = StringUtility.ToMoney(NowpriceNum-BuyonNum);
        if (this.BuyOnnum.text == "买入价")
        {
            BuyOnnum.text = "0";
             Nowpricenum.text = "0";
             Allpricenum.text = "0";        }
    }

   
    protected override void OnBind()
    {
        base.OnBind();
        // Each listener is removed in OnUnbind with the same handler.
        EventMgr.AddEventListener("S2CGetStockinfo",inititem);
        EventMgr.AddEventListener("S2CBuyStock",refreshitem);
        EventMgr.AddEventListener("S2CSellSingleStock",refreshitem);
        EventMgr.AddEventListener("S2CSellAllStock",refreshitem);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener("S2CGetStockinfo",inititem);
        EventMgr.RemoveEventListener("S2CBuyStock",refreshitem);
        EventMgr.RemoveEventListener("S2CSellSingleStock",refreshitem);
        EventMgr.RemoveEventListener("S2CSellAllStock",refreshitem);
    }

    protected override void OnDied()
    {
        base.OnDied();
    }
}
