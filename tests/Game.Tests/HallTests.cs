// The hall: heart taps, automatic heart, likability, level-up tasks, the top-left panel, the hall videos,
// feature unlocks, guides and choosing a girlfriend, through the hall's buttons, the handlers and the server stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServerStandIn;
using HotUpdateScripts;
using UIFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor's snapshot and Dispose bracket
/// every test. The "game" collection shares one GameSession, so the tests run one after another
/// against the same client and server.
/// </summary>
[Collection("game")]
public class HallTests : IDisposable
{
    /// <summary>
    /// The id of the girlfriend every test starts on. Dispose switches back to her if a test chose
    /// another.
    /// </summary>
    private const int Gf = 200;
    /// <summary>
    /// The guide list Set writes when it is given none. The guide tests pass shorter lists so that
    /// their guides can show.
    /// </summary>
    private static readonly long[] AllGuides = { 100, 101, 102, 200, 300, 400, 401, 402, 403, 404, 500, 600, 601, 700, 701, 702, 800, 801, 802, 900 };
    private readonly GameSession _game;
    private readonly HallView _hall;
    private readonly PlayerModel _player;
    private readonly Account _account;
    private readonly Girl _girl;
    /// <summary>
    /// The girlfriend's level, exp and gift count and the account's gold, as the constructor found
    /// them. Dispose writes them back through Set.
    /// </summary>
    private readonly long _lvl, _exp, _gold, _giftTimes;
    private readonly int _likability;
    /// <summary>
    /// ToList copies the server's guide list, so the list Set assigns later leaves this snapshot
    /// unchanged.
    /// </summary>
    private readonly List<long> _guides;

    public HallTests(GameSession game)
    {
        _game = game;
        _hall = _game.Hall();
        _player = ModelRegister.GetModel<PlayerModel>();
        _account = _game.Account();
        _girl = _account.GetGirl(Gf);
        (_lvl, _exp, _gold, _giftTimes, _likability) = (_girl.Lvl, _girl.Exp, _account.Gold, _girl.GiftTimes, _account.LikabilityLvl);
        _guides = _account.Guides.ToList();
    }

    /// <summary>
    /// Undoes a test in this order: it hides views, lets pending taps reach the server, returns to
    /// girlfriend 200, turns automatic heart off on both sides and restores the recorded values.
    /// </summary>
    public void Dispose()
    {
        UIManager.Instance.HideAll(typeof(HallView), typeof(VideoView));
        // 0.6 s is longer than the 0.5 s tap send delay noted in the first heart test.
        _game.Run(0.6f);    // the taps still to be sent
        // This runs only when a test switched girlfriend. It waits until the client shows her
        // again, so the next test's _girl matches the client's girlfriend.
        if (_player.GetGfId() != Gf)
        {
            MsgRegister.GetHandle<PlayerHandler>().ReqChangeFrd(Gf);
            _game.RunUntil(() => _player.GetGfId() == Gf);
        }
        // Server fields are written under the server logic's lock throughout these tests. The
        // client model is then set to match on its own.
        lock (_game.Server.Logic)
        {
            _account.AutoExpLvl = 0;
        }
        _player.SetAutoExpLvl(0);
        // The gift count goes through the server callback, so it is written inside the same lock
        // as the other server fields.
        Set(_lvl, _exp, _gold, _likability, _guides.ToArray(), g => g.GiftTimes = _giftTimes);
    }

    /// <summary> The girlfriend, gold, likability and guides on the server, then taken again by the client (105, 144).
    /// The exp comes last, so that no state in between completes the level's tasks. </summary>
    private void Set(long lvl, long exp, long gold, int likability = 0, long[] guides = null, Action<Girl> server = null)
    {
        // Exp 0 here. The real exp is set by the second SetLevel call at the end.
        _game.SetLevel(lvl, 0);
        lock (_game.Server.Logic)
        {
            _account.Gold = gold;
            _account.LikabilityLvl = likability;
            // CurrentTimes 1 returns the likability multiplier to X1, which the likability tests
            // expect to start from.
            _account.CurrentTimes = 1;
            // Null marks every guide in AllGuides as done. An empty array leaves all guides still
            // to show.
            _account.Guides = (guides ?? AllGuides).ToList();
            server?.Invoke(_girl);
        }
        // The client's gold and likability are set directly, as well as on the server.
        _player.SetGold(gold);
        _player.SetLikabilityLvl(likability);
        // Asks the server for the guide list, so the client takes the list written above.
        MsgRegister.GetHandle<GuideHandler>().ReqGetGuideData();
        _game.SetLevel(lvl, exp);
        // 0.3 s of game time lets the replies arrive before the test goes on.
        _game.Run(0.3f);
    }

    /// <summary>
    /// Each click is one heart tap. The sends are delayed, so callers wait for server values with
    /// RunUntil.
    /// </summary>
    private void Tap(int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            _game.Click(_hall.addHeartBtn);
        }
    }

    private static string Clip(VideoView view)
    {
        // Returns the playing clip's name without its extension, the same form as the VideoPath
        // names in the video test, or null when no clip is set.
        return view.videoPlayer.clip == null ? null : Path.GetFileNameWithoutExtension(view.videoPlayer.clip.name);
    }

    #region heart taps
    [Fact]
    public void TapsBuyHeartWithGoldAndTheFifthAndTenthOpenTheUpgrades()
    {
        // Level 2, exp 100 and gold 100 leave room for exactly ten taps at 10 gold each.
        Set(2, 100, 100);
        // Resets the hall's tap counter, so the fifth and tenth taps below are counted from zero.
        _hall.ClickAddLoveTimes = 0;
        Tap();
        // The label drops from 100 to 90 at once, before the delayed send.
        Assert.Equal("90", _hall.hallViewTL.goldNumText.text);
        // The floating item the tap spawned shows the heart gained and the gold spent.
        var item = _hall.addHearts.GetChild(0).GetComponent<AddHeartItem>();
        Assert.True(item.isShow);
        Assert.Equal(("+1", "-10"), (item.addHeartText.text, item.delGoldText.text));
        // Taps two to five; the fifth opens AutoExpView.
        Tap(4);
        Assert.True(_game.RunUntil(() => _game.View<AutoExpView>() != null));
        // Taps six to ten; the tenth opens GoodOpinionView.
        Tap(5);
        Assert.True(_game.RunUntil(() => _game.View<GoodOpinionView>() != null));
        // Likability 0: 10 heart for 10 gold a tap, sent 0.5 s later (107) and taken by the server.
        Assert.True(_game.RunUntil(() => _girl.Exp == 200 && _account.Gold == 0 && _player.GetFrdData().exp == 200 && _player.GetGold() == 0));
        Assert.Equal("Popularity: 20/30", _hall.hallViewTR.taskTrans.GetChild(0).GetComponent<HallTaskItem>().taskDesc.text);
        // Pop returns the text of the message the action popped. With gold 0, the tap only pops
        // this message.
        Assert.Equal("金币不足", _game.Pop(() => Tap()));
        // Exp 300 is what level 3 needs, as the level-up test shows. Gold is enough here, yet the
        // tap pops a different message, and the gold check below shows nothing was spent.
        Set(2, 300, 100);
        Assert.Equal("完成心动任务后继续提升", _game.Pop(() => Tap()));
        Assert.Equal(100, _player.GetGold());
    }

    [Fact]
    public void AtTheLastLevelATapStillBuysHeartForItsGold()
    {
        Set(150, 5000, 100);
        Tap();
        // No level above to stop at: the tap's 10 heart for 10 gold all count.
        Assert.True(_game.RunUntil(() => _girl.Exp == 5010 && _account.Gold == 90));
    }
    #endregion

    #region automatic heart
    [Fact]
    public void TheFreeAutoHeartAddsHeartAtItsLevelsInterval()
    {
        Set(2, 100, 1000);
        _hall.startLoveMask.SetActive(false);    // a romance waiting to start pauses it
        var view = _game.Open<AutoExpView>(_hall.autoBtn);
        // The free button buys auto heart level 1, and the hall shows its 2 s interval.
        _game.Click(view.freeBtn);
        Assert.True(_game.RunUntil(() => _account.AutoExpLvl == 1 && _hall.IntervalTime.text == "间隔2秒"));
        // The client exp once auto heart runs, taken as the base for two ticks.
        long exp = _player.GetFrdData().exp;
        _game.Run(4.5f);    // two intervals of 2 s
        // Each tick adds 10 heart, so two ticks give +20 on the client.
        Assert.Equal(exp + 20, _player.GetFrdData().exp);
        // The server takes the same 20 heart and charges 20 gold, 1000 → 980, that is 10 gold a
        // tick, like a tap.
        Assert.True(_game.RunUntil(() => _girl.Exp == exp + 20 && _account.Gold == 980));
        _game.Click(view.freeBtn);
        // Level 2 takes 0.02 s off the interval, 2 → 1.98 s. The view also shows the next level's
        // 1.96 s.
        Assert.True(_game.RunUntil(() => _account.AutoExpLvl == 2 && _hall.IntervalTime.text == "间隔1.98秒"));
        Assert.Equal(("1.98秒", "1.96秒"), (view.curSec.text, view.nextSec.text));
    }
    #endregion

    #region likability
    [Fact]
    public void LikabilityRisesByOneForGoldAndByTenThroughTheFreeButton()
    {
        // Gold 300 pays the 100 for likability 1 and leaves 200, too little for the x10 total
        // below.
        Set(2, 100, 300);
        var view = _game.Open<GoodOpinionView>(_hall.haoGanBtn);
        Assert.Equal(("X1", "100"), (view.betNumText.text, view.costNumText.text));
        _game.Click(view.sureBtn);
        Assert.True(_game.RunUntil(() => _account.LikabilityLvl == 1 && view.lvl.text == "Lv.1"));
        Assert.Equal(200, _account.Gold);
        // Lets the purchase settle before the multiplier changes.
        _game.Run(0.3f);
        // x10 costs 200 + ... + 1100: more than the gold, so the free button (ad 1010) takes its place.
        _game.Click(view.upBetBtn);
        // 6500 = 200 + 300 + … + 1100, ten levels costing 100 more each.
        Assert.Equal(("X10", "6500"), (view.betNumText.text, view.costNumText.text));
        // The buy button hides because 6500 exceeds the 200 gold.
        Assert.False(view.sureBtn.activeSelf);
        _game.Click(view.freeBtn);
        // The free button adds all ten levels, 1 → 11, and charges nothing, so gold stays 200.
        Assert.True(_game.RunUntil(() => _account.LikabilityLvl == 11 && view.lvl.text == "Lv.11"));
        Assert.Equal(200, _account.Gold);
    }

    [Fact]
    public void TheMultiplierCyclesOneTenHundredAndStopsAtTheTablesEnd()
    {
        // Gold 0, so nothing is bought while the multiplier cycles.
        Set(2, 100, 0);
        var view = _game.Open<GoodOpinionView>(_hall.haoGanBtn);
        var seen = new List<(string, long)>();
        for (int i = 0; i < 3; i++)
        {
            _game.Click(view.upBetBtn);
            // 0.3 s for the server's CurrentTimes to follow each click.
            _game.Run(0.3f);
            seen.Add((view.betNumText.text, _account.CurrentTimes));
        }
        Assert.Equal(new List<(string, long)> { ("X10", 10), ("X100", 100), ("X1", 1) }, seen);
        // At 115 of 120 levels a multiplier of 10 comes down to the 5 left.
        _player.SetLikabilityLvl(115);
        // The loop left the multiplier at X1, so the next step is X10. Only 5 levels remain, so it
        // shows X5.
        _game.Click(view.upBetBtn);
        Assert.Equal("X5", view.betNumText.text);
    }
    #endregion

    #region level-up by tasks
    [Fact]
    public void TheLastTaskDoneLevelsTheGirlfriendUpThroughRoleUpgradeView()
    {
        // Exp 290 and likability 1: one tap reaches 300, and likability 2 is the other task left.
        Set(2, 290, 1000, 1);
        var tasks = _hall.hallViewTR.taskTrans;
        Assert.Equal("心动加倍等级达到2", tasks.GetChild(1).GetComponent<HallTaskItem>().taskDesc.text);
        // Clicking the task item itself opens GoodOpinionView.
        var view = _game.Open<GoodOpinionView>(tasks.GetChild(1).gameObject);
        _game.Click(view.sureBtn);
        Assert.True(_game.RunUntil(() => _account.LikabilityLvl == 2 && view.lvl.text == "Lv.2"));
        _game.Click(view.closeBtn);
        // The likability task alone does not level up, because exp is still 290.
        Assert.Equal(2, _girl.Lvl);
        // 290 + 10 = 300 completes the last task.
        Tap();
        Assert.True(_game.RunUntil(() => _game.View<RoleUpgradeView>() != null));
        Assert.Equal("3", _game.View<RoleUpgradeView>().level.text);
        // The view closes without a click once the server's level is 3.
        Assert.True(_game.RunUntil(() => _girl.Lvl == 3 && _game.View<RoleUpgradeView>() == null));
        Assert.Equal("3级", _hall.hallViewTL.lvNum.text);
    }

    [Fact]
    public void TasksAreDoneWhenEachCountReachesItsNeedAndOnlyAllOfThemLevelUp()
    {
        // Level 5 needs 1000 heart, likability 3 (TRoleUpgradeData) and one gift (TTaskData 2 by TRoleLevelData).
        Set(4, 1000, 0, 3, server: g => g.GiftTimes = 0);
        var taskModel = ModelRegister.GetModel<TaskModel>();
        // Each task's description and done flag, in the model's order.
        var tasks = taskModel.GetTaskDatas().Select(t => (t.desc, t.isComplete)).ToList();
        Assert.Equal(new List<(string, bool)> { ("Popularity: 100/100", true), ("心动加倍等级达到3", true), ("赠送专属礼物0/1", false) }, tasks);
        // Two of three tasks done is not enough, so the level stays 4.
        Assert.False(taskModel.IsUpgradeTaskComplete());
        Assert.Equal(4, _girl.Lvl);
        lock (_game.Server.Logic)
        {
            // Only the server's gift count changes here.
            _girl.GiftTimes = 1;
        }
        // Fetching the girlfriend data brings the change to the client; afterwards both sides show
        // level 5.
        MsgRegister.GetHandle<PlayerHandler>().ReqFrdData(Gf);
        Assert.True(_game.RunUntil(() => _girl.Lvl == 5 && _player.GetFrdData().lvl == 5));
        // Level 5 lies in the romance tier from 4 to 6 (TLoveVideoData): the bar starts below its half and fills to it.
        Assert.True(_game.RunUntil(() => _game.View<RoleUpgradeView>() != null));
        var up = _game.View<RoleUpgradeView>();
        // The bar's ends are the tier's bounds, 4 and 6.
        Assert.Equal(("4", "6"), (up.lv1.text, up.lv2.text));
        Assert.True(up.Slider.GetComponent<UnityEngine.UI.Slider>().value < up.Schedule);
    }
    #endregion

    #region top-left panel
    [Fact]
    public void TopLeftShowsTheGirlfriendAndEachButtonOpensItsView()
    {
        // Level 5, exp 1250, gold 1234.
        Set(5, 1250, 1234);
        var tl = _hall.hallViewTL;
        Assert.Equal(("林小雨", "5级", "初识", "1234"), (tl.friendName.text, tl.lvNum.text, tl.DesignationText.text, tl.goldNumText.text));
        // The slider is compared to three decimal places.
        Assert.Equal(0.5f, tl.goodOpinionSlider.value, 3);
        // Opens each window from its button, hides it, and waits 0.2 s so the next click starts
        // from the hall.
        void Opens<T>(GameObject button) where T : UIWindow
        {
            _game.Open<T>(button);
            UIManager.Instance.Hide<T>();
            _game.Run(0.2f);
        }
        Opens<ChooseGirlFriendView>(tl.SwitchFriend);
        Opens<ShareView>(tl.shareBtn);
        Opens<PlayerInfoView>(tl.Playerinfo);
        Opens<StrategyView>(tl.Introduction);
        Opens<CommunityView>(tl.Commounity);
        Opens<FeedbackComplaintView>(tl.feedBack);
        Opens<AdvertisingWelfareView>(tl.girlFriendReward);
        if (tl.AddGiftBtn.activeSelf)    // hidden once its reward is taken (AddSidebarEntryAward)
        {
            Opens<AddCourtesyView>(tl.AddGiftBtn);
        }
    }
    #endregion

    #region hall videos
    [Fact]
    public void TheHallLoopsItsIdleVideosAndFiveTapsOnHerFacePlayAnInteraction()
    {
        Set(2, 100, 1000);
        // Dress 0 is looked up as dress 1 below.
        long dress = ModelRegister.GetModel<RehanDlingModel>().GetDressID();
        // Maps video ids to their VideoPath names, which is the form Clip returns.
        string[] Names(int[] ids) => ids.Select(id => TVideoPathDataManager.Instance.GetItem(id).VideoPath).ToArray();
        string[] idle = Names(VideoPathCost.GetZjmVideoIdS(Gf, dress == 0 ? 1 : (int)dress));
        // Only the first two interaction clips are checked.
        string[] face = Names(VideoPathCost.GetIntercationIds(Gf, dress == 0 ? 1 : (int)dress)).Take(2).ToArray();
        var video = _game.View<VideoView>();
        Assert.True(_game.RunUntil(() => idle.Contains(Clip(video))));
        string first = Clip(video);
        // The idle clip changes within 3 s.
        Assert.True(_game.RunUntil(() => Clip(video) != first, 3f));
        // Idle clips play in order and wrap: index i is followed by (i + 1) % 3, so after the
        // third clip the first plays again.
        Assert.Equal(idle[(Array.IndexOf(idle, first) + 1) % 3], Clip(video));
        // Five taps on her face start an interaction clip.
        for (int i = 0; i < 5; i++)
        {
            _game.Click(_hall.faceObj);
        }
        Assert.True(_game.RunUntil(() => face.Contains(Clip(video))));
        // An idle clip follows within 3 s.
        Assert.True(_game.RunUntil(() => idle.Contains(Clip(video)), 3f));
    }
    #endregion

    #region feature unlocks
    [Fact]
    public void LevelTwoOpensItsButtonsAndTheHaoGanButtonFliesIn()
    {
        // Level 1 at 90 exp: one tap gives the 100 that reaches level 2.
        Set(1, 90, 1000);
        _hall.haoGanBtn.SetActive(false);    // as before level 2 (an earlier test may have reached it)
        Tap();
        Assert.True(_game.RunUntil(() => _girl.Lvl == 2));
        var sysOpen = _hall.hallSystemOpen;
        Transform fly = sysOpen.btnFlyRoot;
        // While showRoot is up, the fly root holds a copy of haoGanBtn.
        Assert.True(_game.RunUntil(() => sysOpen.showRoot.activeSelf && Enumerable.Range(0, fly.childCount).Any(i => fly.GetChild(i).name == "haoGanBtn(Clone)")));
        // Then the real button shows and the fly-in panel hides.
        Assert.True(_game.RunUntil(() => _hall.haoGanBtn.activeSelf && !sysOpen.showRoot.activeSelf));
        var open = ModelRegister.GetModel<SystemOpenModel>();
        // Every TSystemOpenData row with RoleLv at most 2 must be open.
        var atTwo = TSystemOpenDataManager.Instance.GetAllItem().Where(r => r.RoleLv <= 2).Select(r => r.Id).ToList();
        Assert.All(atTwo, id => Assert.True(open.IsOpen(id)));
        Assert.True(_hall.hallViewTL.SwitchFriend.activeSelf && _hall.hallViewTL.Introduction.activeSelf && _hall.autoBtn.activeSelf);
    }
    #endregion

    #region guides
    [Fact]
    public void TheFirstGuidesShowOverTheirTargetsAndClickThem()
    {
        // An empty guide list means no guide is done.
        Set(2, 100, 1000, guides: new long[0]);
        // The hall starts guide 100 when it is shown again, e.g. after the girlfriend choice closes.
        var choose = _game.Open<ChooseGirlFriendView>(_hall.hallViewTL.SwitchFriend);
        // Closing the choice view shows the hall again.
        _game.Click(choose.closeBtn);
        string Tips() => _game.View<GuideView>()?.guideTips.text;
        Assert.True(_game.RunUntil(() => Tips() == "点击爱心，增加女友的心动值"));
        // Clicking the mask outside the target only pops a message.
        Assert.Equal("请跟随引导进行下一步", _game.Pop(() => _game.Click(_game.View<GuideView>().mask)));
        // fullBtn clicks the guide's target.
        _game.Click(_game.View<GuideView>().fullBtn);
        Assert.True(_game.RunUntil(() => _account.Guides.Contains(100) && Tips() == "点一点女友，和她互动吧"));
        // 1000 − 10 = 990.
        Assert.Equal(990, _player.GetGold());    // the guide tapped the heart
        _game.Click(_game.View<GuideView>().fullBtn);
        // Guides 100, 101 and 102 are saved in that order, and the guide view is gone.
        Assert.True(_game.RunUntil(() => _account.Guides.SequenceEqual(new long[] { 100, 101, 102 }) && _game.View<GuideView>() == null));
    }

    [Fact]
    public void TheLikabilityGuideWaitsForItsButtonToFlyIn()
    {
        const string Tips = "心动加倍：每次点击获得更多心动值";
        // Only the first three guides are done; level 1 at 90 exp.
        Set(1, 90, 1000, guides: new long[] { 100, 101, 102 });
        // Logging in again at level 1: haoGanBtn is closed, and so is its guide (200).
        CommonHelper.BackToLogin();
        Assert.True(_game.RunUntil(() => _game.View<LoginView>() != null));
        // The hall is taken again after login, and its buttons are used from here on.
        var hall = _game.Hall();
        Assert.False(hall.haoGanBtn.activeSelf);
        Assert.NotEqual(Tips, _game.View<GuideView>()?.guideTips.text);
        // Level 2 opens it: the button flies in, then its guide shows.
        _game.Click(hall.addHeartBtn);
        Assert.True(_game.RunUntil(() => _girl.Lvl == 2));
        Assert.True(_game.RunUntil(() => hall.haoGanBtn.activeSelf && _game.View<GuideView>()?.guideTips.text == Tips));
    }
    #endregion

    #region choosing a girlfriend
    [Fact]
    public void AtHerLevelTheSecondGirlfriendUnlocksAndTheHallTurnsToHer()
    {
        // Level 3, which the locks test shows the second girlfriend needs.
        Set(3, 300, 1000, 2);
        var view = _game.Open<ChooseGirlFriendView>(_hall.hallViewTL.SwitchFriend);
        _game.Click(view.rightBtn);
        Assert.Equal("苏晴", view.girlname.text);
        // No lock tip, so she can be chosen.
        Assert.False(view.unLockTips.activeSelf);
        _game.Click(view.sureBtn);
        Assert.True(_game.RunUntil(() => _account.GirlFriend == 201 && _hall.hallViewTL.friendName.text == "苏晴" && _game.View<ChooseGirlFriendView>() == null));
        // A newly chosen girlfriend starts at level 1.
        Assert.Equal("1级", _hall.hallViewTL.lvNum.text);
        Assert.Equal(2, _player.GetFrdInfos().Count);
        // Waits for the client to hold girlfriend 201's data.
        Assert.True(_game.RunUntil(() => _player.GetFrdCapInfo(201) != null));
        // Back to the first: she is owned, so 109.
        view = _game.Open<ChooseGirlFriendView>(_hall.hallViewTL.SwitchFriend);
        _game.Click(view.leftBtn);
        _game.Click(view.sureBtn);
        Assert.True(_game.RunUntil(() => _account.GirlFriend == Gf && _hall.hallViewTL.friendName.text == "林小雨"));
    }

    [Fact]
    public void AGirlfriendIsLockedUntilTheOnesBeforeHerReachHerLevel()
    {
        // At level 2 both later girlfriends are still locked.
        Set(2, 100, 1000);
        var view = _game.Open<ChooseGirlFriendView>(_hall.hallViewTL.SwitchFriend);
        var locks = new List<(string, string, bool)>();
        for (int i = 0; i < 2; i++)
        {
            _game.Click(view.rightBtn);
            locks.Add((view.girlname.text, view.unLockText.text, view.sureBtn.activeSelf));
        }
        // The locks name the first girlfriend's levels 3 and 5, and the buy button stays hidden
        // for both.
        Assert.Equal(new List<(string, string, bool)> { ("苏晴", "林小雨3级解锁", false), ("冷月", "林小雨5级解锁", false) }, locks);
        _game.Click(view.closeBtn);
    }
    #endregion
}
