// Make money: taps, earning level, auto earning, double earnings, offline revenue, free coins,
// love-god gift, share and sidebar gift, each through the views' buttons against the server stand-in.
using System;
using System.Collections.Generic;
using GameServerStandIn;
using UIFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Shares the same game fixture as the hall tests. Tests put gold and levels back with SetMoney(0,
/// 0, 0), and the offline tests restart the server.
/// </summary>
[Collection("game")]
public class MakeMoneyTests
{
    private readonly GameSession _game;

    public MakeMoneyTests(GameSession game)
    {
        _game = game;
    }

    /// <summary>
    /// The server's account, read fresh each time. Its fields are written under _game.Server.Logic.
    /// </summary>
    private Account Server => _game.Account();

    /// <summary> The hall with its make-money entries open: they open at girlfriend level 5 (TSystemOpenData) and stay open. </summary>
    private HallView Hall()
    {
        var hall = _game.Hall();
        var open = ModelRegister.GetModel<SystemOpenModel>();
        // If id 10 is closed, the level is raised to 5 until it opens. SetLevel returns the level
        // it replaced, and that level is put back.
        if (!open.IsOpen(10))
        {
            long lvl = _game.SetLevel(5);
            Assert.True(_game.RunUntil(() => open.IsOpen(10)));
            _game.SetLevel(lvl);
        }
        return hall;
    }

    /// <summary> Gold, earn level and income level on the server and in the client, and no auto earning left. </summary>
    private void SetMoney(long gold, long earnLvl, long incomeLvl)
    {
        Hall();
        lock (_game.Server.Logic)
        {
            Server.Gold = gold;
            Server.EarnLvl = earnLvl;
            Server.IncomeLvl = incomeLvl;
        }
        var player = ModelRegister.GetModel<PlayerModel>();
        // The client model gets the same values, without waiting for the server.
        player.Setearnlvl(earnLvl);
        player.Setincome_lvl(incomeLvl);
        player.SetGold(gold);
        var makeMoney = ModelRegister.GetModel<MakemoneyModel>();
        // A positive delay time is negated, so no auto earning runs on into the next test.
        if (makeMoney.GetDelaytime() > 0)
        {
            makeMoney.SetDelaytime(-makeMoney.GetDelaytime());
        }
    }

    /// <summary>
    /// Opens the view from the hall button and waits 0.5 s.
    /// </summary>
    private MakeMoneyView OpenMakeMoney() => _game.Open<MakeMoneyView>(Hall().makeMoneyBtn, 0.5f);

    /// <summary>
    /// Waits for the reward pop-up and closes it with its confirm button.
    /// </summary>
    private void CloseWin()
    {
        Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null));
        _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);
    }

    [Fact]
    public void UpgradeByPressAndLongPressUntilGoldRunsShortThenTheAdGivesUpToTenLevels()
    {
        // With 350 gold, level 1 costs 100 and leaves 250.
        SetMoney(350, 0, 0);
        var view = OpenMakeMoney();
        _game.Click(view.upgradeBtn);
        Assert.True(_game.RunUntil(() => Server.EarnLvl == 1));
        Assert.Equal(250, Server.Gold);
        // Held: level 2 for 100, then 200 is short: the "MakeMoney" ad raises it to 12.
        PointerEventData press = SimulatedPointer.Press(view.upgradeBtn);
        _game.Run(2f);
        SimulatedPointer.Release(press);
        // 250 − 100 = 150 for level 2. The ad then adds ten levels, 2 → 12, for no gold.
        Assert.True(_game.RunUntil(() => Server.EarnLvl == 12));
        Assert.Equal(150, Server.Gold);
        // At earn level 1000 the button only pops a message.
        SetMoney(0, 1000, 0);
        Assert.Equal("该玩法已满级", _game.Pop(() => _game.Click(view.upgradeBtn)));
        _game.Click(view.quitBtn);
        SetMoney(0, 0, 0);
    }

    [Fact]
    public void AutoEarningBoughtByAdTapsEverySecondWhileMakeMoneyIsOpen()
    {
        SetMoney(0, 0, 0);
        var view = OpenMakeMoney();
        var auto = _game.Open<AutomaticEarningView>(view.voluntarilyBtn, 0.5f);
        // Not active yet.
        Assert.Equal("待激活", auto.DelayTime.text);
        _game.Click(auto.overtimeBtn);
        _game.Click(auto.defoultBtn);
        // At earn level 0 a tap pays 10, as the tap test shows, so 30 means three automatic taps.
        Assert.True(_game.RunUntil(() => Server.Gold >= 30));
        // The timer counts down from about ten minutes.
        Assert.Matches("^09:5[5-9]$", view.earnTimeText.text);
        _game.Click(view.quitBtn);
        SetMoney(0, 0, 0);
    }

    [Fact]
    public void DoubleEarningsAdRaisesTheIncomeLevelAndTheTenthVideoRaisesItByTen()
    {
        SetMoney(0, 0, 0);
        // Nine videos are already watched, so the ten-video button below completes the tenth.
        lock (_game.Server.Logic) Server.ZqWatchCount = 9;
        var view = OpenMakeMoney();
        var doubling = _game.Open<DoubleEarningsView>(view.earningsBtn, 0.5f);
        Assert.Equal("9/10", doubling.tenUpText.text);
        _game.Click(doubling.UpBtn);
        // Income level 1 shows as 2x; the multiple is income level + 1.
        Assert.True(_game.RunUntil(() => view.FanbeiMakeMoney.text == "当前2倍"));
        Assert.Equal(1, Server.IncomeLvl);
        _game.Click(doubling.tenUpBtn);
        // 1 + 10 = 11, shown as 12x. The count goes back to 0/10.
        Assert.True(_game.RunUntil(() => doubling.leveltext.text == "12倍" && doubling.tenUpText.text == "0/10"));
        Assert.Equal(11, Server.IncomeLvl);
        Assert.Equal(0, Server.ZqWatchCount);
        _game.Click(doubling.CloseBtn);
        _game.Click(view.quitBtn);
        SetMoney(0, 0, 0);
    }

    /// <summary> Logs in again (after a server restart) `away` seconds after the last logout, with or without
    /// secretaries (two, making 30 a second). </summary>
    private void ComeBack(long away, bool secretaries)
    {
        Hall();
        // The callback writes the server's state under its lock during the restart, so the login
        // that follows sees it.
        _game.RestartServer(() =>
        {
            lock (_game.Server.Logic)
            {
                Server.Secretaries.Clear();
                if (secretaries)
                {
                    // Two secretaries at level 1, which together earn 30 a second.
                    Server.Secretaries[1] = 1;
                    Server.Secretaries[2] = 1;
                }
                // Sets the last logout `away` seconds before now.
                Server.LastLogout = ServerLogic.Now - away;
            }
        });
    }

    /// <summary> Comes back `away` seconds after the last logout with the secretaries; returns the offer and what the button paid. </summary>
    private (long coin, long paid) ComeBack(long away, Func<OffLineRevenueView, GameObject> button)
    {
        try
        {
            ComeBack(away, true);
            Assert.True(_game.RunUntil(() => _game.View<OffLineRevenueView>() != null));
            var view = _game.View<OffLineRevenueView>();
            // The gold before the click, used to measure what the button paid.
            long gold = Server.Gold;
            _game.Click(button(view));
            // Waits for at least the offered coin, since other income may arrive meanwhile.
            Assert.True(_game.RunUntil(() => Server.Gold >= gold + view.coin));
            long paid = Server.Gold - gold;
            CloseWin();
            Assert.Null(_game.View<OffLineRevenueView>());
            return (view.coin, paid);
        }
        finally
        {
            // Logs in again with no secretaries and no time away, even when an assertion failed.
            ComeBack(0, false);
        }
    }

    [Fact]
    public void ComingBackWithNoIncomeClosesTheOfflineViewAsItOpens()
    {
        var seen = new List<string>();
        // These listeners record the offline view's creation and closing, in order.
        Action<Type> created = t => { if (t == typeof(OffLineRevenueView)) seen.Add("created"); };
        Action<Type> closed = t => { if (t == typeof(OffLineRevenueView)) seen.Add("closed"); };
        EventMgr.AddEventListener("PanelCreated", created);
        EventMgr.AddEventListener("PanelClosed", closed);
        try
        {
            // Two hours away with no secretaries earns nothing.
            ComeBack(2 * 3600, false);
            Assert.True(_game.RunUntil(() => seen.Count == 2));
            Assert.Equal(new[] { "created", "closed" }, seen);
            Assert.Null(_game.View<OffLineRevenueView>());
        }
        finally
        {
            EventMgr.RemoveEventListener("PanelCreated", created);
            EventMgr.RemoveEventListener("PanelClosed", closed);
            ComeBack(0, false);
        }
    }

    [Fact]
    public void ComingBackAfterAnHourOffersTheSecretariesIncomeForTheTimeAway()
    {
        (long coin, long paid) = ComeBack(2 * 3600, v => v.takeBtn);
        // 30 a second for 7200 s less the first 600 s gives 30 × 6600 = 198000. The upper end
        // allows 3 s more while the test runs.
        Assert.InRange(coin, 30 * (7200 - 600), 30 * (7203 - 600));
        // A margin of 60 gold allows for income arriving during the wait.
        Assert.InRange(paid, coin, coin + 60);
    }

    [Fact]
    public void OfflineRevenueIsCappedAtFourHours()
    {
        (long coin, long paid) = ComeBack(5 * 3600, v => v.guangGaoBtn);
        // Five hours away pays only four: 30 × 14400 = 432000.
        Assert.Equal(30 * 4 * 3600, coin);
        // The ad button pays double the offer.
        Assert.InRange(paid, 2 * coin, 2 * coin + 60);
    }

    [Fact]
    public void FreeCoinsByAdPayTheirRow()
    {
        SetMoney(0, 0, 0);
        var view = _game.Open<FreeCoinView>(Hall().freeCoinBtn, 0.5f);
        // The row for earn level 0 shows 1000.
        Assert.Equal("1000", view.coinnum.text);
        _game.Click(view.getCoinBtn);
        Assert.True(_game.RunUntil(() => Server.Gold == 1000));
        CloseWin();
        Assert.Null(_game.View<FreeCoinView>());
    }

    [Theory]
    [InlineData(49, 1000)]
    [InlineData(50, 10000)]
    [InlineData(100000, 1000000)]
    public void FreeCoinsAreTheRowOfTheEarnLevelOrTheLastRowAboveThem(long earnLvl, long gold)
    {
        // Earn level 49 still reads the 1000 row and 50 reads the 10000 row. 100000 lies above
        // every row, so it takes the last row's 1000000.
        SetMoney(0, earnLvl, 0);
        var view = _game.Open<FreeCoinView>(Hall().freeCoinBtn, 0.5f);
        Assert.Equal(gold, view.gold);
        _game.Click(view.closeBtn);
        SetMoney(0, 0, 0);
    }

    [Fact]
    public void ATapEarnsTheRowsCoinsTimesIncomeLevelPlusOne()
    {
        SetMoney(0, 5, 0);
        var view = OpenMakeMoney();
        // Earn level 5 with income 0: 50 × (0 + 1) = 50.
        Assert.Equal(50, view.AddCoinnum);
        SetMoney(0, 5, 2);
        // Income 2: 50 × 3 = 150. The open view picks up the change.
        Assert.Equal(150, view.AddCoinnum);
        _game.Click(view.quitBtn);
        SetMoney(0, 0, 0);
    }

    [Fact]
    public void TapsWithinAThirdOfASecondOfTheLastSendGoOutOnceTheTapsStopOrTheViewCloses()
    {
        SetMoney(0, 0, 0);
        var view = OpenMakeMoney();
        // The first tap goes out at once (gold 10). The next two wait and go out together (gold
        // 30).
        _game.Click(view.MakeMoneyBtn);
        _game.Click(view.MakeMoneyBtn);
        _game.Click(view.MakeMoneyBtn);
        Assert.True(_game.RunUntil(() => Server.Gold == 10));
        Assert.True(_game.RunUntil(() => Server.Gold == 30));
        // The gold arrives by the sync_game_currency push, and the label follows it.
        Assert.True(_game.RunUntil(() => view.ICONnum.text == "30"));
        // Two more taps, then quitting sends them: 30 + 20 = 50.
        _game.Click(view.MakeMoneyBtn);
        _game.Click(view.MakeMoneyBtn);
        _game.Click(view.quitBtn);
        Assert.True(_game.RunUntil(() => Server.Gold == 50));
    }

    [Fact]
    public void LoveGodGiftGivesTwoToFourOfTheGirlfriendsFragment()
    {
        var hall = Hall();
        const int fragment = 39;    // TItemData: 林小雨's outfit fragment (Type 5)
        long before = _game.Item(fragment);
        var view = _game.Open<LoveGodGiftView>(hall.loveGodGift, 0.5f);
        _game.Click(view.GetBtn);
        Assert.True(_game.RunUntil(() => _game.Item(fragment) > before));
        Assert.InRange(_game.Item(fragment) - before, 2, 4);
        // The hall's button hides once the gift is taken.
        Assert.False(hall.loveGodGift.activeSelf);
        CloseWin();
        Assert.Null(_game.View<LoveGodGiftView>());
    }

    [Fact]
    public void ShareOnceADayPaysAndTheSecondShareIsRefused()
    {
        SetMoney(0, 0, 0);
        // Clears the stored share time, so today's share is open.
        LocalDataMgr.SetStr("ShareTime", "");
        var hall = Hall();
        var view = _game.Open<ShareView>(hall.hallViewTL.shareBtn, 0.5f);
        _game.Click(view.ShareBtn);
        // A share pays 1000.
        Assert.True(_game.RunUntil(() => Server.Gold == 1000));
        CloseWin();
        _game.Click(view.ConsureBtn);
        view = _game.Open<ShareView>(hall.hallViewTL.shareBtn, 0.5f);
        // On a second share the same day, the share button is hidden.
        Assert.False(view.ShareBtn.activeSelf);
        _game.Click(view.NoShareBtn);
        Assert.Null(_game.View<ShareView>());
    }

    [Fact]
    public void SidebarGiftShowsButPaysNothingWhenNotLaunchedFromTheSidebar()
    {
        // Reward flag 0: the sidebar reward is not yet taken.
        LocalDataMgr.SetInt("AddSidebarEntryAward", 0);
        long gold = Server.Gold;
        var view = _game.Open<AddCourtesyView>(Hall().hallViewTL.AddGiftBtn, 0.5f);
        // The reward panel stays hidden.
        Assert.False(view.GetPanle.activeSelf);
        _game.Click(view.ConsureBtn);
        Assert.Null(_game.View<AddCourtesyView>());
        // The gold is unchanged.
        Assert.Equal(gold, Server.Gold);
    }
}
