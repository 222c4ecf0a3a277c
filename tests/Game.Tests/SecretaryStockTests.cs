// Secretaries and the stock market: MakeMoneyView's buttons, the views, the handlers and the server stand-in.
using System;
using GameServerStandIn;
using UIFramework;
using Xunit;

[Collection("game")]
public class SecretaryStockTests : IDisposable
{
    private readonly GameSession _game;
    private readonly PlayerModel _player;
    private readonly SecretaryModel _secretaries;
    private readonly Account _account;
    private readonly long _earnLvl;

    public SecretaryStockTests(GameSession game)
    {
        _game = game;
        _game.Hall();
        _player = ModelRegister.GetModel<PlayerModel>();
        _secretaries = ModelRegister.GetModel<SecretaryModel>();
        _account = _game.Account();
        _earnLvl = _account.EarnLvl;
    }

    /// <summary> The account at that earn level, rapport and gold, holding those secretaries (id, lvl) and no stocks. </summary>
    private void Start(long earnLvl, long gold, long mqLvl = 0, params (int id, long lvl)[] secretaries)
    {
        _account.EarnLvl = earnLvl;
        _player.Setearnlvl(earnLvl);
        _account.SecretaryMqLvl = mqLvl;
        _player.Setsecretary_mq_lvl(mqLvl);
        _account.Stocks.Clear();
        // No auto-earning time left (MakeMoneyView would tap for gold every second while open).
        var makeMoney = ModelRegister.GetModel<MakemoneyModel>();
        if (makeMoney.GetDelaytime() != 0) makeMoney.SetDelaytime(-makeMoney.GetDelaytime());
        _account.Secretaries.Clear();
        foreach (var (id, lvl) in secretaries) _account.Secretaries[id] = lvl;
        // The hall takes the list again (115) and works out the income from it.
        NetMgr.GetHandler<SecretaryHandler>().Req_SecretayLevel(0);
        Assert.True(_game.RunUntil(() => _secretaries.Getsecretaryinfo().Count == secretaries.Length));
        _game.Run(0.2f);
        _account.Gold = gold;
        _player.SetGold(gold);
    }

    /// <summary> Opens the view by MakeMoneyView's button and waits for its list, which comes with the server's answer. </summary>
    private T OpenFromMakeMoney<T>(Func<MakeMoneyView, UnityEngine.GameObject> button, Func<T, bool> listed) where T : UIWindow
    {
        UIManager.Instance.Show<MakeMoneyView>();
        Assert.True(_game.RunUntil(() => _game.View<MakeMoneyView>() != null));
        _game.Click(button(_game.View<MakeMoneyView>()));
        Assert.True(_game.RunUntil(() => _game.View<T>() != null && listed(_game.View<T>())));
        return _game.View<T>();
    }

    private SecretaryView OpenSecretaries() =>
        OpenFromMakeMoney<SecretaryView>(v => v.secretaryBtn, v => v.mLoopGridView.GetShownItemByItemIndex(0) != null);

    private StockView OpenStocks() =>
        OpenFromMakeMoney<StockView>(v => v.stockBtn, v => v.mLoopListView2.GetShownItemByIndex(0) != null);

    [Fact]
    public void SecretariesAreUnlockedLevelledAndGivenRapportFromMakeMoney()
    {
        Start(50, 5000);
        var view = OpenSecretaries();
        // Each row turns to Lv.1 with its up button once the client has the new list; none before.
        Assert.False(_game.Row<SecretaryContentItem>(view.mLoopGridView, 0).UpBtn.activeSelf);
        _game.Click(_game.Row<SecretaryContentItem>(view.mLoopGridView, 0).UnLockBtn);
        Assert.True(_game.RunUntil(() => _game.Row<SecretaryContentItem>(view.mLoopGridView, 0).level.text == "Lv.1" && _account.Secretaries.ContainsKey(1)));
        _game.Click(_game.Row<SecretaryContentItem>(view.mLoopGridView, 1).UnLockBtn);
        Assert.True(_game.RunUntil(() => _game.Row<SecretaryContentItem>(view.mLoopGridView, 1).level.text == "Lv.1" && _account.Secretaries.ContainsKey(2)));
        _game.Click(_game.Row<SecretaryContentItem>(view.mLoopGridView, 0).UpBtn);
        Assert.True(_game.RunUntil(() => _game.Row<SecretaryContentItem>(view.mLoopGridView, 0).level.text == "Lv.2"));
        Assert.Equal(2, _account.Secretaries[1]);
        _game.Click(view.mqBtn);
        _game.Click(view.mqUpBtn);
        Assert.True(_game.RunUntil(() => view.mqLEVEL.text == "1%->2%"));
        Assert.Equal(1, _account.SecretaryMqLvl);
        // 小美 lvl 2 and 小雅 lvl 1 make 20 + 20 a second (1% of 40 is under one coin).
        Assert.Equal("40", view.Mqcoin.text);
        long gold = _player.GetGold();
        Assert.True(_game.RunUntil(() => _player.GetGold() > gold, 3f));
        Assert.Equal(0, (_player.GetGold() - gold) % 40);
    }

    [Fact]
    public void TheHallPaysTheSecretariesProducePlusTheRapportBonusEverySecond()
    {
        // 小美 lvl 10 (100/s) + 小雅 lvl 9 (180/s), rapport lvl 5 (+5%): 294 a second.
        Start(50, 0, 5, (1, 10), (2, 9));
        Assert.Equal(294, _secretaries.GetSecretaryMoneyAddition());
        Assert.True(_game.RunUntil(() => _account.Gold > 0, 3f));
        Assert.Equal(0, _account.Gold % 294);
    }

    [Fact]
    public void LevelUpChargesTheRankCostUntilTheLastLevelOrUntilGoldRunsShort()
    {
        Start(50, 9500, 0, (1, 9), (2, 1));
        var view = OpenSecretaries();
        Assert.Equal("9000", _game.Row<SecretaryContentItem>(view.mLoopGridView, 0).UpLevelCost.text);
        float t = UnityEngine.Time.time;
        _game.Click(_game.Row<SecretaryContentItem>(view.mLoopGridView, 0).UpBtn);
        Assert.True(_game.RunUntil(() => _game.Row<SecretaryContentItem>(view.mLoopGridView, 0).level.text == "Lv.10" && _player.GetGold() < 9000));
        // 9500 - 9000, plus what the hall paid meanwhile (at most 120/s).
        Assert.InRange(_account.Gold, 500, 500 + 120 * (long)(UnityEngine.Time.time - t + 1));
        // 小美's last level: the row's "已满级" and no up button.
        Assert.Equal("已满级", _game.Row<SecretaryContentItem>(view.mLoopGridView, 0).UpLevelCost.text);
        Assert.False(_game.Row<SecretaryContentItem>(view.mLoopGridView, 0).UpBtn.activeSelf);
        Assert.Equal("金币不足", _game.Pop(() => _game.Click(_game.Row<SecretaryContentItem>(view.mLoopGridView, 1).UpBtn)));
        _game.Run(0.5f);
        Assert.Equal(1, _account.Secretaries[2]);
    }

    [Fact]
    public void StocksAreBoughtSoldOneAndSoldAllFromMakeMoney()
    {
        Start(1000, 70000);
        var view = OpenStocks();
        _game.Click(_game.Row<StockContentItem>(view.mLoopListView2, 0).BuyStock);
        Assert.True(_game.RunUntil(() => _account.Stocks.ContainsKey(1)));
        _game.Click(_game.Row<StockContentItem>(view.mLoopListView2, 1).BuyStock);
        Assert.True(_game.RunUntil(() => _account.Stocks.ContainsKey(2) && _player.GetGold() == 10000));
        Assert.Equal("金币不足", _game.Pop(() => _game.Click(_game.Row<StockContentItem>(view.mLoopListView2, 2).BuyStock)));
        _game.Click(_game.Row<StockContentItem>(view.mLoopListView2, 0).SaleStock);
        // The sell-one reply refreshes the view itself (S2CSellSingleStock), not only its 1 s timer.
        var stocks = ModelRegister.GetModel<StockModel>();
        Assert.True(_game.RunUntil(() => stocks.GetStockinfo().Count == 1));
        Assert.True(_game.Row<StockContentItem>(view.mLoopListView2, 0).BuyStock.activeSelf);
        Assert.InRange(_account.Gold, 20000, 20100);
        _game.Click(view.AllSalebtn);
        Assert.True(_game.RunUntil(() => _account.Stocks.Count == 0 && _player.GetGold() == _account.Gold && view.BuyOnnum.text == "0"));
        Assert.InRange(_account.Gold, 70000, 70700);
    }

    [Fact]
    public void AStockIsWorthItsPricePlusItsIncomeForEverySecondHeld()
    {
        Start(1000, 0);
        // 新能源 (10000, +10/s) bought 100 s ago.
        _account.Stocks[1] = new Stock { Gold = 10000, BuyTime = ServerLogic.Now - 100 };
        var view = OpenStocks();
        long held = ServerLogic.Now - _account.Stocks[1].BuyTime;
        Assert.InRange(_game.Row<StockContentItem>(view.mLoopListView2, 0).gold, 10000 + 10 * (held - 1), 10000 + 10 * (held + 1));
        Assert.Equal((_game.Row<StockContentItem>(view.mLoopListView2, 0).gold - 10000).ToString(), view.Allpricenum.text);
        // A sell-all that the server refuses (it holds none) leaves the bought price as it was.
        Stock stock = _account.Stocks[1];
        lock (_game.Server.Logic) _account.Stocks.Clear();
        Assert.Equal("请求售卖股票数据失败", _game.Pop(() => _game.Click(view.AllSalebtn)));
        _game.Run(1.1f);
        Assert.Equal(StringUtility.ToMoney(10000), view.BuyOnnum.text);
        lock (_game.Server.Logic) _account.Stocks[1] = stock;
        _game.Click(_game.Row<StockContentItem>(view.mLoopListView2, 0).SaleStock);
        Assert.True(_game.RunUntil(() => _account.Stocks.Count == 0 && _player.GetGold() >= 10000));
        Assert.InRange(_account.Gold, 10000 + 10 * held, 10000 + 10 * (held + 2));
    }

    public void Dispose()
    {
        if (_game.View<SecretaryView>() != null) _game.Click(_game.View<SecretaryView>().quitBtn);
        if (_game.View<StockView>() != null) _game.Click(_game.View<StockView>().Closebtn);
        if (_game.View<MakeMoneyView>() != null) _game.Click(_game.View<MakeMoneyView>().quitBtn);
        Start(_earnLvl, _account.Gold);
    }
}
