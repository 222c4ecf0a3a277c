/*
 * Caches the stock market list received from the server. AddStockInfo appends only data[0],
 * creating the list if needed. SalleALLStock empties that same list object in place, so callers
 * holding it see it empty.
 */
using SprotoType;
using System.Collections.Generic;

public class StockModel : AModelBase
{
    public override void OnInit()
    {

    }

    public override void OnClear()
    {
        stock_market_info = null;
    }


    private List<stock_market_info> stock_market_info;

    public void SetStockinfo(List<stock_market_info> data)
    {
        this.stock_market_info = data;
    }

    public List<stock_market_info> GetStockinfo()
    {
        return this.stock_market_info;
    }

    public void AddStockInfo(List<stock_market_info> data)
    {
        (this.stock_market_info ??= new List<stock_market_info>()).Add(data[0]);
    }

    public void SalleALLStock()
    {
        this.stock_market_info.Clear();
    }
}
