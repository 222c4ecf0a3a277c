/*
 * One row of the stock list. It shows a market entry's name, buy price and image, and computes a
 * live sale value for a position the player holds. A position counts as held when StockModel's
 * list has a record with this id and status 1. Its value is then the buy price plus Income times
 * the seconds since buy_time. A buy is requested only when the gold in PlayerModel covers the buy
 * price; a sell sends the id and the last computed value.
 */
using SuperScrollView;
using UnityEngine;
using System;
using HotUpdateScripts;
using SprotoType;
using UnityEngine.UI;
using UnityTimer;
using UnityEngine;
using System;

public class StockContentItem : AItemBase
{
   public TMPro.TextMeshProUGUI Typename;
   public TMPro.TextMeshProUGUI BuyOnPrice;
   public TMPro.TextMeshProUGUI SalePrice;
    public Image TypeImage;
    
    public GameObject BuyStock;
    public GameObject SaleStock;
    public long id;
    public long gold;
    private StockModel _stockModel;
    public Image StockImage;

    private PlayerModel _playerModel;

    /// <summary>
    /// 购入花费
    /// </summary>
    public long Costgold;
    public override void Init()
    {
        
        base.Init();
        _playerModel = ModelRegister.GetModel<PlayerModel>();
        UIUtility.BindButtonClick(BuyStock,OnBuyStock, "bgm_tongyongdianji");
        
        UIUtility.BindButtonClick(SaleStock,OnSaleStock, "bgm_tongyongdianji");
    }

    public void SetItemData(TStockMarketData stockMarketData,int index)
    {
        // Fetched here because Init does not set it, and ChangeGoldNum and ShowBuyOrSell both need
        // it.
        _stockModel = ModelRegister.GetModel<StockModel>();
        Typename.text = stockMarketData.Name;
         BuyOnPrice.text = StringUtility.ToMoney(long.Parse(stockMarketData.BuyingRate));
        Costgold = long.Parse(stockMarketData.BuyingRate);
         id = stockMarketData.Id;
         gold = long.Parse(stockMarketData.BuyingRate);

         // The image comes from scanning the whole table for this id rather than from the row
         // passed in.
         var markets = Singleton<TStockMarketDataManager>.Instance.GetAllItem();
         for (int i = 0; i < markets.Length; i++)
         {
             if (markets[i].Id==id)
             {
                 SpriteMgr.SetSprite(StockImage, "makemoney", markets[i].PhotoName);
                 break;
             }
         }
         
         ChangeGoldNum(gold,long.Parse(stockMarketData.Income));
         
        ShowBuyOrSell();

    }


    /// <summary>
    /// StartPrice is the table's BuyingRate, not the gold stored on the record. For example, a
    /// price of 1000 with a change of 5, bought 60 seconds ago, gives 1000 + 5 × 60 = 1300.
    /// </summary>
    public void ChangeGoldNum(long StartPrice,long ChangePrice)
    {

        var stock_market_info = _stockModel.GetStockinfo();
        if (stock_market_info==null||stock_market_info.Count==0)
        {
            SalePrice.text=("0");
            return;
        }
        for (int i = 0; i < stock_market_info.Count; i++)
        {
            if (stock_market_info[i].id==id&&stock_market_info[i].status==1)
            {
                // Seconds since the Unix epoch in UTC, the same unit as buy_time.
                var time = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
                long regtime =Convert.ToInt64(time.TotalSeconds)-stock_market_info[i].buy_time;
                gold = StartPrice + ChangePrice * regtime;
               
                SalePrice.text=(StringUtility.ToMoney(gold));
                return;
            }
            else
            {
                // A record that doesn't match writes "0" but the loop goes on; a later match
                // overwrites it and returns.
                SalePrice.text=("0");
            }
           
        }
       
    }


    /// <summary>
    /// 买入股市
    /// </summary>
    public void OnBuyStock()
    {
        long Gold = _playerModel.GetGold();
        // Checks against BuyingRate; for a position not held, gold equals BuyingRate, so the
        // request sends the same amount.
        if (Costgold > Gold)
        {
            CommonHelper.ShowPop("金币不足");
            return;
        }
        NetMgr.GetHandler<StockHandler>().Req_BuyStockMarketData(id, gold);
    }
    
    
    /// <summary>
    /// 卖出股市
    /// </summary>
    public void OnSaleStock()
    {
        // Sends the value computed at the last SetItemData; StockView redraws rows every second,
        // so it is at most about a second old.
        NetMgr.GetHandler<StockHandler>().Req_SellSingleStockMarketData(id, gold);
    }

    public void ShowBuyOrSell()
    {
        var stock_market_info = _stockModel.GetStockinfo();
        if (stock_market_info==null||stock_market_info.Count==0)
        {
            BuyStock.SetActive(true);
            SaleStock.SetActive(false);
            return;
        }
        // Same scan as ChangeGoldNum: buy is shown unless a held record matches, and a match ends
        // the loop.
        for (int i = 0; i < stock_market_info.Count; i++)
        {
            if (stock_market_info[i].id==id&&stock_market_info[i].status==1)
            {
                BuyStock.SetActive(false);
                SaleStock.SetActive(true);
                return;
            }
            else
            {
                BuyStock.SetActive(true);
                SaleStock.SetActive(false);
            }
        }
    }

    
}
