// Rank and worship, online-time rewards, the limited task, redeem codes, the community, feedback and
// strategy pages and the shared pop-up views, reached from the hall against the server stand-in.
using System;
using GameServerStandIn;
using Xunit;

/// <summary>
/// This class shares the session with the other "game" collection classes, so it restores any level
/// it changes.
/// </summary>
[Collection("game")]
public class RewardsRankMiscTests
{
    private readonly GameSession _game;

    public RewardsRankMiscTests(GameSession game)
    {
        _game = game;
    }

    #region Set-up
    /// <summary> The hall, once the new account's girlfriend is unlocked (CityUnMaskNode). </summary>
    private HallView Hall()
    {
        var hall = _game.Hall();
        // The wait reads the server account under the lock and passes once it holds at least one
        // girl.
        Assert.True(_game.RunUntil(() => Read(a => a.Girls.Count > 0)));
        return hall;
    }

    /// <summary> The logged-in account's state on the server, read while no request changes it. </summary>
    private T Read<T>(Func<Account, T> get)
    {
        // Rival, Online and the test bodies lock the same Logic object, so this read never
        // overlaps their writes to the server's accounts.
        lock (_game.Server.Logic)
        {
            return get(_game.Account());
        }
    }

    /// <summary> An account of another player with girlfriend 200, her exp in all and this week. </summary>
    private Account Rival(string id, long exp, long weekExp)
    {
        lock (_game.Server.Logic)
        {
            // An existing account with this id is reused, so a repeated call only resets exp and
            // never adds a second account or girl. Only the first call adds girlfriend 200.
            if (!_game.Server.Logic.Accounts.TryGetValue(id, out Account a))
            {
                // OpenId, AccountId and Nickname are all the id, which is why rank rows can be
                // matched by Name.text == "rank-all".
                _game.Server.Logic.Accounts[id] = a = new Account { OpenId = id, AccountId = id, Nickname = id };
                a.Girls.Add(new Girl { Id = 200 });
            }
            DateTime today = DateTime.Today;
            a.Girls[0].Exp = exp;
            a.Girls[0].WeekExp = weekExp;
            // WeekKey is the Monday of the current week: on a Wednesday (DayOfWeek 3) it goes back
            // (3+6)%7 = 2 days, and on a Sunday (0) it goes back 6.
            a.Girls[0].WeekKey = today.AddDays(-(((int)today.DayOfWeek + 6) % 7)).ToString("yyyyMMdd");
            return a;
        }
    }

    /// <summary> Sets the girlfriend's level on the server; the client fetches it and the time tasks as CityStartNode does. </summary>
    private void SetLevel(long lvl, Action<Account> more = null)
    {
        // With no extra action the server callback is null. Otherwise the callback ignores its
        // argument and calls the action with the logged-in account.
        _game.SetLevel(lvl, server: more == null ? null : _ => more(_game.Account()));
        // The task data request is sent by hand after the level change; the 0.2 s run lets its
        // answer arrive before the caller checks anything.
        MsgRegister.GetHandle<LimitTaskHandle>().ReqTaskData();
        _game.Run(0.2f);
    }

    private void AtLevel(long lvl, Action act)
    {
        // The old level is read from the server first. The finally block restores it even when the
        // action's asserts throw, so later tests start from the same level.
        long old = Read(a => a.Girls[0].Lvl);
        SetLevel(lvl);
        try
        {
            act();
        }
        finally
        {
            SetLevel(old);
        }
    }

    /// <summary> Online seconds on the server, fetched again as HallView.OnCreate does after a login (which clears the models). </summary>
    private OnLineRewardModel Online(long seconds)
    {
        lock (_game.Server.Logic)
        {
            // Writing the seconds and clearing OnlineClaimed together under the lock means every
            // reward up to the set time can be claimed again.
            _game.Account().OnlineSeconds = seconds;
            _game.Account().OnlineClaimed.Clear();
        }
        var model = ModelRegister.GetModel<OnLineRewardModel>();
        // The wait compares list references, not contents: it passes once rewardList is a
        // different object from the one held before OnClear and the request.
        var before = model.onLineData.rewardList;
        model.OnClear();
        model.Req_get_online_task_data();
        Assert.True(_game.RunUntil(() => model.onLineData.rewardList != before));
        return model;
    }

    private OnLineRewardItem OnlineItem(int index)
    {
        return _game.Row<OnLineRewardItem>(_game.View<OnLineRewardView>().mLoopListView2, index);
    }
    #endregion

    [Fact]
    public void RankListsTheLeadersBoardAndWorshipPaysTheFirst()
    {
        var hall = Hall();
        var me = _game.Account();
        // The rival has 1,000,000 exp in all and none this week, so on the all-time tab her
        // girlfriend 200 is expected at the top.
        Rival("rank-rival", 1_000_000, 0);    // her girlfriend 200 leads the podium
        // Clearing Worshipped lets the first row's worship pay again on every run.
        lock (_game.Server.Logic) me.Worshipped.Clear();
        var view = _game.Open<RankView>(hall.RankBtn, 0);
        // The wait needs at least two rank entries and the second row shown before anything reads
        // the rows.
        Assert.True(_game.RunUntil(() => view.PlayerRankInfo?.Count >= 2 && view.mLoopListView2.GetShownItemByIndex(1) != null));
        // PlayerType 11 is the value the all-exp tab sets (see AllRankUnChoseBtn below), so the
        // view opens on that tab.
        Assert.Equal(11, view.PlayerType);
        // The rows come before the answer that carries my rank.
        Assert.True(_game.RunUntil(() => view.MyRank.text == (view.PlayerRankInfo.FindIndex(r => r.account_id == me.AccountId) + 1).ToString()));

        long gold = Read(a => a.Gold);
        // The button on row 0, the leader, is clicked; the server gold must then rise by exactly
        // 8888 and the pop-up show the same amount.
        _game.Click(_game.Row<RankContentItem>(view.mLoopListView2, 0).MobaiBtn);
        Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null && Read(a => a.Gold) == gold + 8888));
        Assert.Equal("金币：8888", _game.View<CongratulationsOnWinningView>().CoinNum.text);
        var model = ModelRegister.GetModel<RankModel>();
        // The rank model's entry for girlfriend 200 must show rank_first 1 once the worship answer
        // has been handled.
        Assert.True(_game.RunUntil(() => model.GetGirlFrdData().Find(g => g.frd_id == 200).rank_first == 1));
        _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);
        _game.Click(view.CloseBtn);
    }

    [Fact]
    public void RankTabsOrderTheAccountsByAllOrThisWeeksExp()
    {
        var hall = Hall();
        // Both rivals are set on every run. rank-all has 2,000,000,000 exp in all and none this
        // week; rank-week has 1,000,000,000 in both.
        Rival("rank-all", 2_000_000_000, 0);
        Rival("rank-week", 1_000_000_000, 1_000_000_000);
        var view = _game.Open<RankView>(hall.RankBtn, 0);
        // On the all tab 2,000,000,000 beats 1,000,000,000, so rank-all must be row 0 and
        // rank-week row 1.
        Assert.True(_game.RunUntil(() => view.PlayerRankInfo?.Count >= 2 && _game.Row<RankContentItem>(view.mLoopListView2, 0).Name.text == "rank-all"));
        Assert.Equal("rank-week", _game.Row<RankContentItem>(view.mLoopListView2, 1).Name.text);

        _game.Click(view.MonthRankUnChoseBtn);
        // On the week tab (PlayerType 1) rank-week's 1,000,000,000 beats rank-all's 0, so the
        // order flips.
        Assert.True(_game.RunUntil(() => view.PlayerType == 1 && view.PlayerRankInfo?.Count >= 2 && _game.Row<RankContentItem>(view.mLoopListView2, 0).Name.text == "rank-week"));
        // FindIndex > 0 needs rank-all to be listed but not first; a missing entry (-1) fails as
        // well.
        Assert.True(view.PlayerRankInfo.FindIndex(r => r.account_id == "rank-all") > 0);
        Assert.True(view.MonthRankChoseBtn.activeSelf && !view.AllRankChoseBtn.activeSelf);

        _game.Click(view.AllRankUnChoseBtn);
        Assert.True(_game.RunUntil(() => view.PlayerType == 11 && _game.Row<RankContentItem>(view.mLoopListView2, 0).Name.text == "rank-all"));
        _game.Click(view.CloseBtn);
    }

    [Fact]
    public void AReachedOnlineRewardIsClaimedFromTheHall()
    {
        var hall = Hall();
        // Sixty online seconds reach the first reward, so the hall's red dot has to light before
        // the view is opened.
        Online(60);
        Assert.True(_game.RunUntil(() => hall.OnLineRedDot.activeSelf));
        long gold = Read(a => a.Gold);
        _game.Open<OnLineRewardView>(hall.OnLineReward, 0);
        var first = OnlineItem(0);
        Assert.Equal("在线1分钟", first.titleText.text);
        _game.Click(first.getBtn);
        // The claim must raise the server gold by exactly 5000 and show the same amount in the
        // congratulations view.
        Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null && Read(a => a.Gold) == gold + 5000));
        Assert.Equal("金币x5000", _game.View<CongratulationsOnWinningView>().CoinNum.text);
        // Within two units of RunUntil's limit, row 0 must swap its get button for the claimed
        // marker.
        Assert.True(_game.RunUntil(() => OnlineItem(0).hasGet.activeSelf && !OnlineItem(0).getBtn.activeSelf, 2));
        _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);
        _game.Click(_game.View<OnLineRewardView>().closeBtn);
    }

    [Fact]
    public void AnOnlineRewardOpensWhenTheOnlineTimeReachesItsMinutes()
    {
        var hall = Hall();
        // Thirty seconds are below the first reward's minute, so row 0 starts locked and the model
        // reports no red dot.
        var model = Online(30);
        _game.Open<OnLineRewardView>(hall.OnLineReward, 0);
        Assert.True(OnlineItem(0).lockBtn.activeSelf);
        Assert.False(OnlineItem(0).getBtn.activeSelf);
        Assert.False(model.CheckIsRed());
        // The client counts the seconds and reports the minute (158); at 60 s the first reward opens.
        Assert.True(_game.RunUntil(() => OnlineItem(0).getBtn.activeSelf, 40));
        Assert.True(model.onLineData.onLineTime >= 60 && model.CheckIsRed());
        // The server's own count also has to reach 60, which shows the client's report arrived.
        Assert.True(_game.RunUntil(() => Read(a => a.OnlineSeconds) >= 60));
        // Only the first reward opens at 60 s; row 1 stays locked.
        Assert.True(OnlineItem(1).lockBtn.activeSelf);
        _game.Click(_game.View<OnLineRewardView>().closeBtn);
    }

    [Fact]
    public void TheFinishedLimitedTaskIsClaimedFromTheHallEntry()
    {
        var hall = Hall();
        // The count of item 39 and the level are read first: the first for the +10 check, the
        // second to restore in finally.
        long pieces = _game.Item(39), lvl = Read(a => a.Girls[0].Lvl);
        try
        {
            // Task 1 is already finished, with 600 s left before its end, so the hall entry shows
            // the finished text instead of a countdown.
            SetLevel(5, a => a.TimeTasks[1] = new TimeTask { Status = (long)time_task_status.finish, EndTime = ServerLogic.Now + 600 });
            Assert.True(_game.RunUntil(() => hall.hallViewTR.limitTask.activeSelf && hall.hallViewTR.taskTime.text == "已完成"));
            var view = _game.Open<LimitTaskView>(hall.hallViewTR.limitTask, 0);
            // A finished task offers the claim button and hides the add-time button.
            Assert.True(view.getBtn.activeSelf && !view.addTimeBtn.activeSelf);
            _game.Click(view.getBtn);
            // The reward's video plays first; its closing brings the congratulations (LimitTaskView.OnClosePanel).
            Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null, 60));
            Assert.Equal("服装碎片：10", _game.View<CongratulationsOnWinningView>().CoinNum.text);
            Assert.Null(_game.View<LimitTaskView>());
            // After the claim the server task is in the claim status, item 39 has risen by 10 and
            // the hall entry is hidden.
            Assert.Equal((long)time_task_status.claim, Read(a => a.TimeTasks[1].Status));
            Assert.Equal(pieces + 10, _game.Item(39));
            Assert.False(hall.hallViewTR.limitTask.activeSelf);
            _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);
        }
        finally
        {
            SetLevel(lvl);
        }
    }

    [Fact]
    public void TheLimitedTaskStartsAtItsFirstLevelAndFinishesAtItsLastBeforeTheEnd()
    {
        var hall = Hall();
        long lvl = Read(a => a.Girls[0].Lvl);
        // Status returns -1 while task 1 does not exist, so waiting for Status() >= 0 means the
        // server has created it.
        long Status() => Read(a => a.TimeTasks.TryGetValue(1, out TimeTask t) ? t.Status : -1);
        try
        {
            // Clearing the tasks at level 3 has the server create task 1 there as doing.
            SetLevel(3, a => a.TimeTasks.Clear());
            Assert.True(_game.RunUntil(() => Status() >= 0 && hall.hallViewTR.limitTask.activeSelf));
            Assert.Equal((long)time_task_status.doing, Status());
            // The end time must be 30 minutes ahead: 1800 s minus at most 5 s that passed between
            // creation and this read, so 1795 to 1800.
            Assert.InRange(Read(a => a.TimeTasks[1].EndTime) - ServerLogic.Now, 30 * 60 - 5, 30 * 60);
            // Once a second has gone, the hall countdown reads 00:29:xx.
            Assert.True(_game.RunUntil(() => hall.hallViewTR.taskTime.text.StartsWith("00:29:")));

            SetLevel(4);
            // Level 4 leaves the task doing; only level 5 finishes it.
            Assert.Equal((long)time_task_status.doing, Status());
            SetLevel(5);
            Assert.True(_game.RunUntil(() => Status() == (long)time_task_status.finish && hall.hallViewTR.taskTime.text == "已完成"));

            // At the last level with no task yet, the task is made and finished.
            Assert.Empty(_game.Exceptions(() => SetLevel(5, a => a.TimeTasks.Clear())));
            Assert.True(_game.RunUntil(() => Status() == (long)time_task_status.finish && hall.hallViewTR.taskTime.text == "已完成"));

            // Past the end time the last level no longer finishes it.
            SetLevel(4, a => a.TimeTasks[1] = new TimeTask { Status = (long)time_task_status.doing, EndTime = ServerLogic.Now - 1 });
            Assert.True(_game.RunUntil(() => hall.hallViewTR.taskTime.text == "已超时"));
            SetLevel(5);
            // The expired task stays doing at level 5.
            Assert.Equal((long)time_task_status.doing, Status());
        }
        finally
        {
            SetLevel(lvl);
        }
    }

    [Fact]
    public void RedeemCodeAnswersEmptyValidRepeatedAndWrongCodes()
    {
        var hall = Hall();
        // Clearing the used codes lets WELCOME pay out once on every run.
        lock (_game.Server.Logic) _game.Account().UsedCodes.Clear();
        var info = _game.Open<PlayerInfoView>(hall.hallViewTL.Playerinfo, 0);
        var view = _game.Open<RedeemCodeView>(info.DHMbtn, 0);
        // An empty code is refused with a pop-up; the item check below starts only after that.
        Assert.Equal("验证码不可为空", _game.Pop(() => _game.Click(view.SureBtn)));

        long pieces = _game.Item(48);
        view.RedeemCode.text = "WELCOME";
        _game.Click(view.SureBtn);
        // WELCOME must add exactly 25 of item 48.
        Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null && _game.Item(48) == pieces + 25));
        Assert.Equal("万能碎片：25", _game.View<CongratulationsOnWinningView>().CoinNum.text);
        _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);
        // The field still holds WELCOME, so this click redeems the same code again and gets the
        // already-redeemed message.
        _game.Click(view.SureBtn);
        Assert.True(_game.RunUntil(() => _game.View<PopView>()?.lb_content.text == "已经兑换过奖励"));

        view.RedeemCode.text = "NO-SUCH-CODE";
        _game.Click(view.SureBtn);
        Assert.True(_game.RunUntil(() => _game.View<PopView>()?.lb_content.text == "验证码错误"));
        // The wrong code leaves item 48 at its count after the one valid redeem.
        Assert.Equal(pieces + 25, _game.Item(48));
        _game.Click(view.CloseBtn);
        _game.Click(info.CloseBtn);
    }

    [Fact]
    public void CommunityShowsTheQrCodeFromTheWebApi()
    {
        var hall = Hall();
        // AtLevel sets level 5 for the body and restores the earlier level afterwards, even if an
        // assert fails.
        AtLevel(5, () =>
        {
            var view = _game.Open<CommunityView>(hall.hallViewTL.Commounity, 0);
            // The wait passes once the QR sprite has been set from the web answer.
            Assert.True(_game.RunUntil(() => view.WxMa.sprite != null));
            _game.Click(view.CloseBtn);
        });
    }

    [Fact]
    public void FeedbackNeedsATypeAndATextAndPostsBoth()
    {
        var hall = Hall();
        AtLevel(5, () =>
        {
            var view = _game.Open<FeedbackComplaintView>(hall.hallViewTL.feedBack, 0);
            // Submit checks the type before the text, so these two pop-ups come in this order.
            Assert.Equal("请选择反馈类型", _game.Pop(() => _game.Click(view.SubmitBtn)));
            _game.Click(view.toggle2);
            Assert.Equal("请输入反馈内容", _game.Pop(() => _game.Click(view.SubmitBtn)));
            view.TextField.text = "看完广告没有奖励";
            _game.Click(view.SubmitBtn);
            Assert.True(_game.RunUntil(() => _game.View<FeedbackComplaintView>() == null));
            Assert.True(_game.RunUntil(() => _game.View<PopView>()?.lb_content.text == "感谢您的反馈", 2));
            string body;
            // The newest posted body is read under a lock on the same Feedback list; [^1] is its
            // last element.
            lock (_game.Server.Web.Feedback) body = _game.Server.Web.Feedback[^1];
            using var posted = System.Text.Json.JsonDocument.Parse(body);
            // toggle2 is posted as the type "数据丢失".
            Assert.Equal("数据丢失", posted.RootElement.GetProperty("types").GetString());
            Assert.Equal("看完广告没有奖励", posted.RootElement.GetProperty("content").GetString());
        });
    }

    [Fact]
    public void StrategyShowsTheTablesTitlesAndTexts()
    {
        var hall = Hall();
        AtLevel(2, () =>
        {
            var view = _game.Open<StrategyView>(hall.hallViewTL.Introduction, 0);
            // The texts are found by child names under BG; "name4/content" is a child of name4.
            Assert.Equal("心动值", view.BG.transform.Find("name1").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.StartsWith("在转盘中抽取服装碎片", view.BG.transform.Find("name4/content").GetComponent<TMPro.TextMeshProUGUI>().text);
            _game.Click(view.CloseBtn);
        });
    }

    [Fact]
    public void ThePhotoRewardMagnifiesThenCongratulatesAndTheWaitCircleHidesItself()
    {
        var hall = Hall();
        // Twenty minutes (1200 s) are set, so reward row 7, the photo reward, can be claimed.
        Online(20 * 60);
        _game.Open<OnLineRewardView>(hall.OnLineReward, 0);
        _game.Click(OnlineItem(7).getBtn);
        Assert.True(_game.RunUntil(() => _game.View<MagnifyPictureView>() != null));
        var photo = _game.View<MagnifyPictureView>();
        Assert.True(_game.RunUntil(() => photo.CloseBtn.activeSelf && photo.Photo.sprite != null));
        // No congratulations view appears until the magnified photo is closed.
        Assert.Null(_game.View<CongratulationsOnWinningView>());
        _game.Click(photo.CloseBtn);
        Assert.True(_game.RunUntil(() => _game.View<CongratulationsOnWinningView>() != null));
        Assert.Equal("私房写真", _game.View<CongratulationsOnWinningView>().CoinNum.text);
        bool closed = false;
        Action onClose = () => closed = true;
        // The listener is added before the click and removed right after it, so closed can only be
        // set by a CloseGXHD raised during Click.
        EventMgr.AddEventListener("CloseGXHD", onClose);
        _game.Click(_game.View<CongratulationsOnWinningView>().ConsureBtn);
        EventMgr.RemoveEventListener("CloseGXHD", onClose);
        Assert.True(closed && _game.View<CongratulationsOnWinningView>() == null);
        _game.Click(_game.View<OnLineRewardView>().closeBtn);

        CommonHelper.ShowWaitCircle(true);
        // The wait circle must appear within one unit of the limit and then close itself within
        // eleven, with no click.
        Assert.True(_game.RunUntil(() => _game.View<WaitCircleView>() != null, 1));
        Assert.True(_game.RunUntil(() => _game.View<WaitCircleView>() == null, 11));
    }
}
