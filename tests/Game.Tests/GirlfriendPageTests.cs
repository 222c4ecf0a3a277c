// Girlfriend pages: the profile with its volumes, GM and redeem entry, gifts and the bag, the
// wardrobe and its prize wheel, and exercise, reached from the hall against the server stand-in.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GameServerStandIn;
using UIFramework;
using UnityEngine;
using Xunit;

[Collection("game")]
public class GirlfriendPageTests
{
    private readonly GameSession _game;

    public GirlfriendPageTests(GameSession game)
    {
        _game = game;
    }

    private Girl Girl => _game.Account().GetGirl(200);

    #region Set-up
    /// <summary> The hall with gifts, exercise and the wardrobe open (level 7, TSystemOpenData); they stay open. </summary>
    private HallView Hall()
    {
        var hall = _game.Hall();
        if (!ModelRegister.GetModel<SystemOpenModel>().IsOpen(4))
        {
            _game.SetLevel(_game.SetLevel(7));
        }
        return hall;
    }

    /// <summary> Item counts on the server, and the bag fetched again as CityStartNode does. </summary>
    private void SetItems(params (int id, long num)[] items)
    {
        Hall();
        lock (_game.Server.Logic)
        {
            foreach ((int id, long num) in items)
            {
                _game.Account().Items[id] = num;
            }
        }
        MsgRegister.GetHandle<BagHandler>().ReqBagData();
        var bag = ModelRegister.GetModel<BagModel>();
        Assert.True(_game.RunUntil(() => items.All(i => i.num == 0 || bag.GetItemNum(i.id) == i.num)));
        // The bag's answer lists no empty item: the client's count of one is set as a push would.
        foreach ((int id, long num) in items.Where(i => i.num == 0))
        {
            bag.RefreshItemNum(id, 0);
        }
    }

    /// <summary> Guides taken already (GuideView.OnBtnClick's request), so that none covers the page. </summary>
    private void GuidesDone(params int[] ids)
    {
        var guides = MsgRegister.GetHandle<GuideHandler>();
        foreach (int id in ids.Where(id => !guides.CheckGuideComplete(id)))
        {
            guides.ReqSetGuideData(id);
            Assert.True(_game.RunUntil(() => guides.CheckGuideComplete(id)));
        }
    }

    /// <summary> The wardrobe on a new wheel with only her first outfit (worn), guide 601 done. </summary>
    private RehanDlingView OpenWardrobe(params (long slot, long status)[] drawn)
    {
        var hall = Hall();
        GuidesDone(601);
        lock (_game.Server.Logic)
        {
            Girl.Clothes = new SortedDictionary<int, Clo> { [1] = new Clo { Status = 2 } };
            Girl.PrizeDraw = new SortedDictionary<long, long>(drawn.ToDictionary(d => d.slot, d => d.status));
        }
        var view = _game.Open<RehanDlingView>(hall.replacementBtn, 0.5f);
        // Her outfits (136) and her wheel (138) have come.
        Assert.True(_game.RunUntil(() => view.mLoopGridView.GetShownItemByIndex(4) != null && view.Probability.Count == 6));
        return view;
    }
    #endregion

    [Fact]
    public void TheProfileUnlocksItsHiddenFieldsKeepsTheVolumesAndOpensTheRedeemPage()
    {
        var hall = Hall();
        lock (_game.Server.Logic) Girl.Profile = new long[5];
        var view = _game.Open<PlayerInfoView>(hall.hallViewTL.Playerinfo, 0.5f);
        // Her birthday and measurements are hidden ("a" in TGFInfoData): the page unlocks them (143).
        Assert.True(_game.RunUntil(() => Girl.Profile.SequenceEqual(new long[] { 0, 1, 0, 1, 0 })));
        Assert.True(_game.RunUntil(() => view.Birthdaytext.text == "3月8日" && view.BWHtext.text == "B罩杯"));
        Assert.Equal("瑜伽、烘焙", view.Hobbytext.text);

        view.BackGroundSound.value = 0.25f;
        view.GameSound.value = 0.75f;
        Assert.Equal((0.25f, 0.75f), (SoundMgr.Instance.GetVolumeVal("BgmVal"), SoundMgr.Instance.GetVolumeVal("UI")));
        // What the next start reads (SoundMgr.Awake).
        var saved = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "LocalData.json")));
        Assert.Equal(("0.25", "0.75"), (saved["BgmVal"], saved["SoundVal"]));

        _game.Open<RedeemCodeView>(view.DHMbtn, 0.5f);
        _game.Click(_game.View<RedeemCodeView>().CloseBtn);
        _game.Click(view.CloseBtn);
    }

    [Fact]
    public void GmRebornGivesTheAccountItsStartState()
    {
        var hall = Hall();
        Account before = _game.Account();
        lock (_game.Server.Logic) before.Gold = 123456;
        SetItems((101, 7));
        var view = _game.Open<PlayerInfoView>(hall.hallViewTL.Playerinfo, 0.5f);
        var player = ModelRegister.GetModel<PlayerModel>();
        var bag = ModelRegister.GetModel<BagModel>();
        try
        {
            _game.Click(view.gMBTN);
            StartState start = _game.Server.Config.Start;
            Assert.True(_game.RunUntil(() => player.GetGold() == start.Gold && bag.GetItemNum(101) == start.Items.Find(i => i.Id == 101).Num));
            Account after = _game.Account();
            Assert.NotSame(before, after);
            Assert.Equal(start.Girlfriends.Count, after.Girls.Count);
            Assert.Equal(before.AccountId, after.AccountId);
        }
        finally
        {
            // The other tests go on with this player: the account as it was.
            lock (_game.Server.Logic)
            {
                Account now = _game.Account();
                foreach (var f in typeof(Account).GetFields())
                {
                    f.SetValue(now, f.GetValue(before));
                }
            }
            player.SetGold(before.Gold);
            SetItems((101, 7));
            _game.Click(view.CloseBtn);
        }
    }

    [Fact]
    public void AGiftInStockIsSentAndOneWithoutIsAddedThroughTheAd()
    {
        var hall = Hall();
        SetItems((101, 1), (102, 0));
        long times = Girl.GiftTimes;
        GuidesDone(701, 702);
        var view = _game.Open<SendGiftView>(hall.giftBtn, 0.5f);
        Assert.Equal(new[] { "玫瑰花", "巧克力", "珍珠项链" }, Enumerable.Range(0, 3).Select(i => _game.Row<SendGiftItem>(view.loopListView, i).name.text));
        Assert.Equal("1", _game.Row<SendGiftItem>(view.loopListView, 0).num.text);

        Assert.Equal("好感度增加3000", _game.Pop(() => _game.Click(_game.Row<SendGiftItem>(view.loopListView, 0).clickBtn)));
        Assert.True(_game.RunUntil(() => _game.Item(101) == 0 && _game.Row<SendGiftItem>(view.loopListView, 0).noOne.activeSelf));
        Assert.Equal(times + 1, Girl.GiftTimes);
        Assert.Equal(times + 1, ModelRegister.GetModel<PlayerModel>().GetFrdData().gift_times);

        // None in stock: the ad ("礼物", 1015) adds one (104), and the list shows it.
        _game.Click(_game.Row<SendGiftItem>(view.loopListView, 1).clickBtn);
        Assert.True(_game.RunUntil(() => _game.Item(102) == 1 && _game.Row<SendGiftItem>(view.loopListView, 1).num.text == "1"));
        _game.Click(view.closeBtn);
        Assert.True(_game.RunUntil(() => _game.View<SendGiftView>() == null));
    }

    [Fact]
    public void TheWardrobeUnlocksAndDressesAnOutfitAndTheWheelSpinsTwiceAndRefreshes()
    {
        SetItems((39, 10), (48, 0));
        var view = OpenWardrobe();
        try
        {
            // 制服 needs 10 of her fragments (137), all of hers when she has them; worn (140), the hall plays her videos in it.
            Assert.Equal("碎片数量:10", view.NumOfClothingDebris.text);
            _game.Click(_game.Row<RehanDlingContentItem>(view.mLoopGridView, 1).UnlockBtn);
            Assert.True(_game.RunUntil(() => _game.Row<RehanDlingContentItem>(view.mLoopGridView, 1).GetDressedBtn.activeSelf));
            Assert.Equal("碎片数量:0", view.NumOfClothingDebris.text);    // as the answer comes
            Assert.Equal(1, Girl.Clothes[2].Status);
            _game.Click(_game.Row<RehanDlingContentItem>(view.mLoopGridView, 1).GetDressedBtn);
            Assert.True(_game.RunUntil(() => Girl.Clothes[2].Status == 2 && _game.Row<RehanDlingContentItem>(view.mLoopGridView, 1).Markt.activeSelf));
            Assert.Equal(1, Girl.Clothes[1].Status);
            Assert.True(_game.RunUntil(() => _game.View<VideoView>().videoPlayer.clip.name.Contains("dj_200_2_")));

            // 泳装 needs 20: none left.
            Assert.Equal("请先获取服装碎片", _game.Pop(() => _game.Click(_game.Row<RehanDlingContentItem>(view.mLoopGridView, 2).UnlockBtn)));

            // The first spin is free, the second goes through the ad (1019); each draws a slot (139 type 0).
            _game.Click(view.LotteryBtn);
            Assert.Equal("正在抽奖中", _game.Pop(() => _game.Click(view.LotteryBtn)));
            Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null));
            Assert.Single(Girl.PrizeDraw);
            _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);
            _game.Click(view.LotteryBtn);
            Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null));
            Assert.Equal(2, Girl.PrizeDraw.Count);
            _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);

            // Refresh (ad 1018, 139 type 1): a new wheel.
            _game.Click(view.RefreshBtn);
            Assert.True(_game.RunUntil(() => Girl.PrizeDraw.Count == 0 && view.FirstTime.activeSelf));
        }
        finally
        {
            _game.Click(view.CloseBtn);
        }
    }

    [Fact]
    public void TheWheelDrawsByWeightOnlyAmongSlotsNotDrawnAndRenewsWhenAllAre()
    {
        // Slots 1-3 of her wheel drawn: weights 0, 0, 0, 10, 15, 5 (TClothingTurntableData.UnlockingCondition).
        var view = OpenWardrobe((1, 0), (2, 0), (3, 0));
        Assert.True(_game.RunUntil(() => view.Probability.SequenceEqual(new[] { 0, 0, 0, 10, 15, 5 })));
        Assert.True(view.Bg.transform.Find("item2/mask").gameObject.activeSelf);
        var counts = new int[6];
        for (int i = 0; i < 3000; i++)
        {
            counts[view.SpinTheSpinnerResult()]++;
        }
        Assert.Equal(new[] { 0, 0, 0 }, counts.Take(3));
        Assert.True(counts[4] > counts[3] && counts[3] > counts[5] && counts[5] > 300);
        _game.Click(view.CloseBtn);

        // Every slot drawn: the wheel asks for a new one (139 type 1).
        view = OpenWardrobe((1, 0), (2, 0), (3, 0), (4, 0), (5, 0), (6, 0));
        Assert.True(_game.RunUntil(() => Girl.PrizeDraw.Count == 0 && view.Probability.SequenceEqual(new[] { 30, 25, 15, 10, 15, 5 })));
        _game.Click(view.CloseBtn);

        // The wheel opened before its slots have come (138) shows its first spin as the free one.
        _game.Click(Hall().replacementBtn);
        Assert.True(_game.RunUntil(() => _game.View<RehanDlingView>() != null));
        view = _game.View<RehanDlingView>();
        Assert.Empty(_game.Exceptions(() => _game.Click(view.GetDebrisBtn)));
        Assert.True(view.TurntablePanel.activeSelf && view.FirstTime.activeSelf);
        _game.Click(view.CloseBtn);
    }

    [Theory]
    [InlineData(8, 3, 0, 1)]    // not enough: all of hers, the rest universal (48)
    public void AnOutfitTakesHerOwnFragmentsFirstThenUniversalOnes(long own, long universal, long ownLeft, long universalLeft)
    {
        SetItems((39, own), (48, universal));
        var view = OpenWardrobe();
        _game.Click(_game.Row<RehanDlingContentItem>(view.mLoopGridView, 1).UnlockBtn);
        Assert.True(_game.RunUntil(() => _game.Row<RehanDlingContentItem>(view.mLoopGridView, 1).GetDressedBtn.activeSelf));
        Assert.Equal(("碎片数量:" + ownLeft, "万能碎片:" + universalLeft), (view.NumOfClothingDebris.text, view.AllPowerfulDebrisNum.text));
        _game.Click(view.CloseBtn);
    }

    [Fact]
    public void AnExerciseStartsFinishesWhenItsTimeIsUpAndRaisesTheStat()
    {
        var hall = Hall();
        long lvl = _game.SetLevel(4);
        lock (_game.Server.Logic)
        {
            _game.Account().Gold = 10000;
            Girl.Caps[1] = new Cap { Num = 5 };
            Girl.Caps[2] = new Cap { Num = 0 };
        }
        ModelRegister.GetModel<PlayerModel>().SetGold(10000);
        MsgRegister.GetHandle<PhysicalExerciseHandler>().req_frd_cap_data(200);
        Assert.True(_game.RunUntil(() => ModelRegister.GetModel<PlayerModel>().GetFrdCapInfoByFrdId(1)?.num == 5));
        var view = _game.Open<PhysicalExerciseView>(hall.tiShenBtn, 0.5f);
        PhysicalExerciseContentItem Ex(int i) => _game.Row<PhysicalExerciseContentItem>(view.mLoopListView2, i);
        try
        {
            // 爱心 opens at level 6.
            Assert.True(Ex(4).LockBg.activeSelf && !Ex(4).StartBtn.activeSelf);
            _game.Click(Ex(0).StartBtn);
            Assert.True(_game.RunUntil(() => Girl.Caps[1].BeginTime != 0 && Ex(0).LjwcBtn.activeSelf));

            // Its minute (TExerciseData.FinishTime) has passed: OK takes the gold and adds the points (124).
            lock (_game.Server.Logic) Girl.Caps[1].BeginTime -= 60;
            MsgRegister.GetHandle<PhysicalExerciseHandler>().req_frd_cap_data(200);
            Assert.True(_game.RunUntil(() => Ex(0).OkBtn.activeSelf, 3));
            _game.Click(Ex(0).OkBtn);
            Assert.True(_game.RunUntil(() => view.xingxiangText.text == "15" && Ex(0).StartBtn.activeSelf));
            Assert.Equal(9900, _game.Account().Gold);

            // Finished at once through the ad (1013), free.
            _game.Click(Ex(1).StartBtn);
            Assert.True(_game.RunUntil(() => Ex(1).LjwcBtn.activeSelf));
            _game.Click(Ex(1).LjwcBtn);
            Assert.True(_game.RunUntil(() => view.qingshangText.text == "10" && Girl.Caps[2].BeginTime == 0));
            Assert.Equal(9900, _game.Account().Gold);
        }
        finally
        {
            _game.Click(view.Closebtn);
            _game.SetLevel(lvl);
        }
    }

    [Fact]
    public void APushSetsTheBagCountToTheServersTotal()
    {
        Hall();
        SetItems((101, 1));
        var changed = new List<int>();
        void OnChanged(int id) => changed.Add(id);
        EventMgr.AddEventListener<int>("BagItemChanged", OnChanged);
        try
        {
            // The server has more than the client was told; the gift's answer carries no count, its push the total.
            lock (_game.Server.Logic) _game.Account().Items[101] = 5;
            MsgRegister.GetHandle<BagHandler>().ReqSendGift(200, 101);
            Assert.True(_game.RunUntil(() => ModelRegister.GetModel<BagModel>().GetItemNum(101) == 4));
            Assert.Contains(101, changed);
        }
        finally
        {
            EventMgr.RemoveEventListener<int>("BagItemChanged", OnChanged);
        }
    }
}
