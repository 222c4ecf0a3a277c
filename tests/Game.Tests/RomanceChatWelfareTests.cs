// Romance videos and the gallery, the chat and its banner, the welfare videos: the hall's
// buttons, the views, InLoveModel / ChatModel / AdvertisingWelfareModel, their handlers and the server stand-in.
using System;
using System.Collections.Generic;
using GameServerStandIn;
using HotUpdateScripts;
using UIFramework;
using Xunit;

[Collection("game")]
public class RomanceChatWelfareTests : IDisposable
{
    /// <summary>
    /// The girlfriend id every test here expects the account to have.
    /// </summary>
    private const int Gf = 200;
    private readonly GameSession _game;
    private readonly HallView _hall;
    private readonly PlayerModel _player;
    private readonly Account _account;
    private readonly Girl _girl;
    private readonly long _lvl, _exp;
    private readonly int _likability;

    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so each test captures
    /// and then restores level, exp and likability.
    /// </summary>
    public RomanceChatWelfareTests(GameSession game)
    {
        _game = game;
        _hall = _game.Hall();
        _player = ModelRegister.GetModel<PlayerModel>();
        _account = _game.Account();
        // The wait confirms the client's player model has girlfriend 200 before the server's girl
        // object is fetched.
        Assert.True(_game.RunUntil(() => _player.GetGfId() == Gf));
        // _account and _girl are the server's own objects, so the tests read server state such as
        // ClipTimes and ChatShown directly from them.
        _girl = _account.GetGirl(Gf);
        (_lvl, _exp, _likability) = (_girl.Lvl, _girl.Exp, _account.LikabilityLvl);
    }

    public void Dispose()
    {
        // The views the test opened are hidden through HideAll, which is given the hall and video
        // view types, before the server values are put back.
        UIManager.Instance.HideAll(typeof(HallView), typeof(VideoView));
        _account.LikabilityLvl = _likability;
        SetGirl(_lvl, _exp);
    }

    /// <summary> The girlfriend at that level on the server, then taken again by the client (105, and 134 after it). </summary>
    private void SetGirl(long lvl, long exp = 0, Action<Girl> server = null)
    {
        // The optional callback changes the server's girl along with the level; the 0.3 s run lets
        // the client take the new values.
        _game.SetLevel(lvl, exp, server);
        _game.Run(0.3f);
    }

    #region Romance videos and the gallery
    [Fact]
    public void ARomanceVideoStartsOnceTheLevelAllowsAndIsCounted()
    {
        // Level 1 with 100 exp and no clip counts, so video 1 has not been seen.
        SetGirl(1, 100, g => g.ClipTimes.Clear());
        // PlayerModel.CheckUpgrade's request; the level-up window closes itself and the hall looks again.
        MsgRegister.GetHandle<PlayerHandler>().ReqUpdateFrdLv(Gf, 2);
        Assert.True(_game.RunUntil(() => _game.View<RoleUpgradeView>() != null));
        Assert.True(_game.RunUntil(() => _game.View<RoleUpgradeView>() == null && _hall.startLoveMask.activeSelf));
        Assert.Contains(">2<", _hall.loveTips.text);    // the next video is at level 4
        _game.Click(_hall.startLoveBtn);
        Assert.True(_game.RunUntil(() => _game.View<PlayVideoView>() != null));
        Assert.True(_game.RunUntil(() => ModelRegister.GetModel<InLoveModel>().IsVideoUnlock(InLoveTabType.MainLine, 1)));
        // The video start must be counted exactly once on the server.
        Assert.Equal(1, _girl.ClipTimes[1]);
        Assert.False(_hall.startLoveMask.activeSelf);
    }

    private InLoveView OpenGallery(int tab)
    {
        // The gallery opens from the hall's love button, and the given tab row is clicked straight
        // away.
        var view = _game.Open<InLoveView>(_hall.loveBtn);
        _game.Click(_game.Row<TabSelectItem>(view.tabListView, tab).clickObj);
        return view;
    }

    [Fact]
    public void TheGalleryCountsTheOpenVideosAndUnlocksABlurredPhotoThroughTheAd()
    {
        // Level 6 opens videos 1 to 3; clearing ClipTimes leaves every cover needing its ads
        // again.
        SetGirl(6, 0, g => g.ClipTimes.Clear());
        var view = OpenGallery(2);    // "恋爱历程", then one tab per TLoveData group: 2 is 私房写真
        Assert.Equal("恋爱历程", _game.Row<TabSelectItem>(view.tabListView, 0).tabNames[0].text);
        // Exactly four tabs exist: rows 0 to 3 are shown and row 4 is not.
        Assert.NotNull(view.tabListView.GetShownItemByIndex(3));
        Assert.Null(view.tabListView.GetShownItemByIndex(4));
        // The 恋爱历程 tab counted the videos the level opens (1-3 at level 6).
        Assert.True(_game.RunUntil(() => _girl.ClipTimes.ContainsKey(3)));
        // Video 4 is beyond level 6, so opening the tab must not count it.
        Assert.False(_girl.ClipTimes.ContainsKey(4));
        Assert.True(_game.Row<InLoveCoverItem>(view.coverGridView, 0).blurObj.activeSelf);
        _game.Click(_game.Row<InLoveCoverItem>(view.coverGridView, 0).clickBtn);
        Assert.True(_game.RunUntil(() => !_game.Row<InLoveCoverItem>(view.coverGridView, 0).blurObj.activeSelf));
        // Watching the ad records one view under id 200004, which the cover then shows as "1/1".
        Assert.Equal(1, _girl.ClipTimes[200004]);
        Assert.Equal("1/1", _game.Row<InLoveCoverItem>(view.coverGridView, 0).adNum.text);
        // With the cover unblurred, a second click opens the photo instead of an ad.
        _game.Click(_game.Row<InLoveCoverItem>(view.coverGridView, 0).clickBtn);
        Assert.True(_game.RunUntil(() => _game.View<MagnifyPictureView>() != null));
    }

    [Fact]
    public void ACoverIsBlurredBelowItsAdTimesAndGiftOrUnsetOfficeCoversAreRefused()
    {
        SetGirl(6, 0, g =>
        {
            g.ClipTimes.Clear();
            g.ClipTimes[300008] = 1;    // 茶水间, ADTimes 2
            g.ClipTimes[300009] = 3;    // 会议室, ADTimes 3
        });
        var view = OpenGallery(3);    // 办公室
        // Cover 1 has 1 of its 2 ad views and stays blurred; cover 2 has 3 of 3 and is clear.
        Assert.True(_game.Row<InLoveCoverItem>(view.coverGridView, 1).blurObj.activeSelf);
        Assert.False(_game.Row<InLoveCoverItem>(view.coverGridView, 2).blurObj.activeSelf);
        Assert.Equal("未达到解锁条件", _game.Pop(() => _game.Click(_game.Row<InLoveCoverItem>(view.coverGridView, 0).clickBtn)));    // ADTimes 0
        // Tab 1's first cover can only be unlocked by a gift, which its pop-up says.
        _game.Click(_game.Row<TabSelectItem>(view.tabListView, 1).clickObj);
        Assert.Equal("第一次送出礼物后自动解锁", _game.Pop(() => _game.Click(_game.Row<InLoveCoverItem>(view.coverGridView, 0).clickBtn)));
        _game.Run(0.5f);
        // After the refusals no clip count may be recorded for either cover.
        Assert.False(_girl.ClipTimes.ContainsKey(300007) || _girl.ClipTimes.ContainsKey(100001));
    }
    #endregion

    #region Chat and the banner
    private ChatView OpenChat()
    {
        // The wait for the first chat row is needed before its click can find a row.
        var view = _game.Open<ChatView>(_hall.chatMsgBtn);
        Assert.True(_game.RunUntil(() => view.mChatListView.GetShownItemByIndex(0) != null));
        _game.Click(_game.Row<ChatItem>(view.mChatListView, 0).clickBtn);
        return view;
    }

    [Fact]
    public void TheRedPacketOfAChatAddsItsCoinsAndClearsTheRedDot()
    {
        SetGirl(6, 0, g =>
        {
            // Four chats are shown and 20005 is unread, so the fourth content row (index 3) is
            // that red packet.
            g.ChatShown = new List<long> { 20001, 20002, 20004, 20005 };
            g.ChatNotRead = new List<long> { 20005 };
        });
        var view = _game.Open<ChatView>(_hall.chatMsgBtn);
        Assert.True(_game.RunUntil(() => view.mChatListView.GetShownItemByIndex(0) != null));
        Assert.True(_game.Row<ChatItem>(view.mChatListView, 0).redObj.activeSelf);
        Assert.True(_hall.chatMsgBtnRed.activeSelf);
        _game.Click(_game.Row<ChatItem>(view.mChatListView, 0).clickBtn);
        Assert.True(_game.RunUntil(() => view.mContentListView.GetShownItemByIndex(3) != null));
        // The gold is read from the server account before the click; the player model must then
        // show it plus 500.
        long gold = _account.Gold;
        _game.Click(_game.Row<ChatContentItem>(view.mContentListView, 3).getBagBtn);
        Assert.True(_game.RunUntil(() => _player.GetGold() == gold + 500));
        // Opening the red packet clears the server's unread list, and after going back the chat
        // row's red dot goes out too.
        Assert.Empty(_girl.ChatNotRead);
        _game.Click(view.backBtn);
        Assert.True(_game.RunUntil(() => !_game.Row<ChatItem>(view.mChatListView, 0).redObj.activeSelf));
    }

    [Fact]
    public void AVoiceLineThatGivesHeartKeepsItsRowsHeightWhenTheChatIsShownAgain()
    {
        SetGirl(6, 0, g =>
        {
            // Seven lines are shown, so index 6 is 20008, the voice line.
            g.ChatShown = new List<long> { 20001, 20002, 20004, 20005, 20006, 20007, 20008 };
            g.ChatNotRead.Clear();
        });
        var voice = TChatDataManager.Instance.GetItem(20008);
        // The shared table row is changed for this test only; finally puts GetHeartRate back to 0
        // so later tests see the table as loaded.
        voice.GetHeartRate = 3;
        try
        {
            var view = OpenChat();
            float Height() => _game.Row<ChatContentItem>(view.mContentListView, 6).GetComponent<UnityEngine.RectTransform>().sizeDelta.y;
            Assert.True(_game.RunUntil(() => view.mContentListView.GetShownItemByIndex(6) != null));
            Assert.Equal("获得心动值+3", _game.Row<ChatContentItem>(view.mContentListView, 6).addHRNum.text);
            // The height is taken before the chat is left and shown again, then compared.
            float height = Height();
            _game.Click(view.backBtn);
            _game.Click(_game.Row<ChatItem>(view.mChatListView, 0).clickBtn);
            Assert.True(_game.RunUntil(() => view.mContentListView.GetShownItemByIndex(6) != null));
            Assert.Equal(height, Height());
        }
        finally
        {
            voice.GetHeartRate = 0;
        }
    }

    [Fact]
    public void AChatFollowsNextIdThroughTheChosenLine()
    {
        SetGirl(6, 0, g =>
        {
            // An empty history makes the chat start again from 20001.
            g.ChatShown.Clear();
            g.ChatNotRead.Clear();
        });
        var view = OpenChat();
        // 20001's NextId holds two of the player's lines.
        Assert.True(_game.RunUntil(() => view.choseItem1.showContent.text == "早点休息，别太累了"));
        Assert.Equal("怎么了？谁欺负你了？", view.choseItem.showContent.text);
        Assert.True(view.chatChose.activeSelf);
        // choseItem1 holds the "早点休息" line, which leads on to 20003.
        _game.Click(view.choseItem1.clickObg);
        // 20003, then her lines 20004 and the red packet 20005 one second apart, up to the player's single line 20006.
        Assert.True(_game.RunUntil(() => _girl.ChatShown.Count == 4 && view.chatChose.activeSelf, 30));
        Assert.Equal(new long[] { 20001, 20003, 20004, 20005 }, _girl.ChatShown);
        Assert.Equal(new long[] { 20005 }, _girl.ChatNotRead);
        Assert.Equal("谢谢宝贝！", view.choseItem.showContent.text);
        // With a single player line left, only choseItem is shown.
        Assert.False(view.choseItem1.gameObject.activeSelf);
    }

    [Fact]
    public void TheChatBannerShowsAtItsTriggerLevelAndOpensTheChat()
    {
        // Level 5 of girlfriend 200 has TriggerId 1 (TTriggerEventData: ChatId 20001); its videos are seen, so
        // the banner waits only for the level-up window.
        SetGirl(4, 1000, g =>
        {
            // Math.Max only raises the gift count and likability, so higher values from earlier
            // tests are kept; clips 1 and 2 are marked seen.
            g.GiftTimes = Math.Max(g.GiftTimes, 1);
            g.ClipTimes[1] = g.ClipTimes[2] = 1;
            _account.LikabilityLvl = Math.Max(_account.LikabilityLvl, 3);
        });
        // Asking for level 5 by hand reaches the trigger level.
        MsgRegister.GetHandle<PlayerHandler>().ReqUpdateFrdLv(Gf, 5);
        Assert.True(_game.RunUntil(() => _game.View<ChatPromptView>() != null));
        var banner = _game.View<ChatPromptView>();
        Assert.Equal("在吗？今天好累呀～", banner.msgContent.text);
        // The banner is already up while the level-up window is still shown.
        Assert.NotNull(_game.View<RoleUpgradeView>());
        // The test waits for the level-up window to close and the banner root's y to drop below
        // -900 before clicking the banner.
        Assert.True(_game.RunUntil(() => _game.View<RoleUpgradeView>() == null && banner.msgRoot.anchoredPosition.y < -900));
        _game.Click(banner.msgRoot);
        // Clicking the banner must open the chat titled "林小雨" and close the banner.
        Assert.True(_game.RunUntil(() => _game.View<ChatView>() != null && _game.View<ChatView>().title.text == "林小雨"));
        Assert.Null(_game.View<ChatPromptView>());
    }
    #endregion

    #region Welfare videos
    /// <summary> The welfare count and discount on the server, then taken again by the client (152). </summary>
    private void Welfare(long discount, long count)
    {
        var model = ModelRegister.GetModel<AdvertisingWelfareModel>();
        lock (_game.Server.Logic)
        {
            // Both values are written under the Logic lock, like the other server writes.
            _account.FlDiscount = discount;
            _account.FlWatchCount = count;
        }
        model.req_get_fl_video_data();
        // The wait needs both the count and the discount flag from the server answer; discount 1
        // maps to isDiscount true.
        Assert.True(_game.RunUntil(() => model.advertisingWelfareData.videoCount == count && model.advertisingWelfareData.isDiscount == (discount == 1)));
    }

    private bool Blurred(AdvertisingWelfareView view, int index) =>
        _game.Row<AdvertisingWelfareCoverItem>(view.loopGridView, index).blur.activeSelf;

    [Fact]
    public void WatchingWelfareVideosAtTheDiscountUnlocksTheFirstStage()
    {
        // No discount and no videos, so cover 1 starts blurred.
        Welfare(0, 0);
        var view = _game.Open<AdvertisingWelfareView>(_hall.hallViewTL.girlFriendReward);
        Assert.True(Blurred(view, 1));
        // No discount yet: the discount view counts 3 s down, sets it (153) and plays the first ad (154).
        _game.Click(view.videoBtn);
        Assert.True(_game.RunUntil(() => _game.View<AdvertisingWelfareDiscountView>() != null));
        Assert.True(_game.RunUntil(() => _account.FlWatchCount == 1 && _game.View<AdvertisingWelfareDiscountView>() == null));
        Assert.Equal(1, _account.FlDiscount);
        // At the discount the first stage needs 2, so one video shows "1/2".
        Assert.Equal("1/2", view.videoProgress.text);
        _game.Click(view.videoBtn);
        // The second video fills the first stage and clears cover 1; the server count is then 2.
        Assert.True(_game.RunUntil(() => !Blurred(view, 1)));
        Assert.Equal(2, _account.FlWatchCount);
        Assert.False(Blurred(view, 2));
        Assert.True(Blurred(view, 3));
    }

    [Fact]
    public void WelfareStagesFillOneAfterAnotherAtTheirThresholds()
    {
        Welfare(0, 2);
        var view = _game.Open<AdvertisingWelfareView>(_hall.hallViewTL.girlFriendReward);
        Assert.True(Blurred(view, 1));
        // Without the discount the first stage needs 3, so 2 videos show "2/3".
        Assert.Equal("2/3", view.videoProgress.text);
        Welfare(0, 3);
        // Three videos fill the first stage, and the progress starts again at 0/5 for the next.
        Assert.True(_game.RunUntil(() => !Blurred(view, 1) && view.videoProgress.text == "0/5"));
        Assert.True(Blurred(view, 3));
        // At the discount the stages need 2, 3 and 5: 5 videos fill the first two.
        Welfare(1, 5);
        Assert.True(_game.RunUntil(() => !Blurred(view, 3) && !Blurred(view, 4) && view.videoProgress.text == "0/5"));
        Assert.True(Blurred(view, 5));
        // At the discount 2 + 3 + 5 = 10 videos fill every stage, so cover 6 is clear and the
        // video button hides.
        Welfare(1, 10);
        Assert.True(_game.RunUntil(() => !Blurred(view, 6) && !view.videoBtn.gameObject.activeSelf));
    }

    [Fact]
    public void WithTheAdRefusedTheDiscountWindowsCloseStillLeadsToTheWelfareVideos()
    {
        Welfare(0, 0);
        // IfVideo is set inside the restart, so the next login sends if_video 1.
        _game.RestartServer(() => { lock (_game.Server.Logic) _account.IfVideo = 1; });    // the login brings if_video
        try
        {
            var view = _game.Open<AdvertisingWelfareView>(_game.Hall().hallViewTL.girlFriendReward);
            _game.Click(view.videoBtn);
            // The countdown ends: the discount is set (153) and the ad is asked for, which never comes.
            Assert.True(_game.RunUntil(() => _account.FlDiscount == 1));
            // One more second passes so the ad request is made and left unanswered before the
            // window is closed.
            _game.Run(1f);
            _game.Click(_game.View<AdvertisingWelfareDiscountView>().closeBtn);
            Assert.True(_game.RunUntil(() => _game.View<AdvertisingWelfareDiscountView>() == null && view.discount.activeSelf));
            // The closed discount window leaves the discount shown on the view and no video
            // counted.
            Assert.Equal(0, _account.FlWatchCount);
        }
        finally
        {
            // The finally block restores IfVideo 0 through another restart, so later tests log in
            // without it.
            _game.RestartServer(() => { lock (_game.Server.Logic) _account.IfVideo = 0; });
        }
    }
    #endregion
}
