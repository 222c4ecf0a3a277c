// Login through GameMain, NetMgr and the server stand-in; the sproto runtime; pushes; error codes.
using System.Collections.Generic;
using Sproto;
using SprotoType;
using Xunit;

[Collection("game")]
public class NetworkTests
{
    private readonly GameSession _game;

    public NetworkTests(GameSession game)
    {
        _game = game;
    }

    [Fact]
    public void LoginReachesTheHallWithTheServersGirlfriendAndGold()
    {
        var hall = _game.Hall();
        Assert.IsType<CityStage>(GameStageMachine.CurrentStage);
        Assert.Equal("r_city", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        var player = ModelRegister.GetModel<PlayerModel>();
        Assert.Equal(_game.Account().GirlFriend, player.GetGfId());
        Assert.NotNull(_game.View<VideoView>());
        Assert.True(_game.RunUntil(() => _game.Account().Gold == player.GetGold()));
        Assert.Equal(StringUtility.ToMoney(player.GetGold()), hall.hallViewTL.goldNumText.text);
    }

    private static T RoundTrip<T>(SprotoTypeBase msg) where T : SprotoTypeBase
    {
        var encoded = msg.encode();
        var packed = SprotoPack.pack(encoded, 0, encoded.Length);
        return (T)System.Activator.CreateInstance(typeof(T), SprotoPack.unpack(packed, 0, packed.Length));
    }

    [Fact]
    public void SprotoRoundTripsEveryFieldKind()
    {
        var chat = RoundTrip<req_frd_chat_data.response>(new req_frd_chat_data.response
        {
            error_code = 100000, frd_id = -3,
            show_ids = new List<long> { 1, 0x7fff, 70000000000, -5 }, not_read_ids = new List<long>(),
        });
        Assert.Equal(100000, chat.error_code);
        Assert.Equal(-3, chat.frd_id);
        Assert.Equal(new List<long> { 1, 0x7fff, 70000000000, -5 }, chat.show_ids);
        Assert.Empty(chat.not_read_ids);

        var cap = RoundTrip<req_start_frd_cap_data.response>(new req_start_frd_cap_data.response
        {
            frd_id = 200, info = new frd_cap_info { id = 2, begin_time = 1797593088 },
        });
        Assert.False(cap.HasError_code);
        Assert.Equal(200, cap.frd_id);
        Assert.Equal(1797593088, cap.info.begin_time);
        Assert.False(cap.info.HasNum);

        var sync = RoundTrip<sync_game_currency.request>(new sync_game_currency.request
        {
            uid = "林小雨10002",
            infos = new List<currency_info> { new currency_info { id = 1, change = "-5", quantity = "95" }, new currency_info { id = 2 } },
        });
        Assert.Equal("林小雨10002", sync.uid);
        Assert.Equal(2, sync.infos.Count);
        Assert.Equal("95", sync.infos[0].quantity);
        Assert.False(sync.infos[1].HasChange);
    }

    [Fact]
    public void AServerPushReachesItsRegisteredHandler()
    {
        _game.Hall();
        var player = ModelRegister.GetModel<PlayerModel>();
        long gold = player.GetGold();
        // The reply only fills the bag; the gold arrives by the sync_game_currency push.
        NetMgr.GetHandler<BagHandler>().ReqAddCoin(1, 100, ItemMfr.MakeMoney);
        Assert.True(_game.RunUntil(() => player.GetGold() == gold + 100));
    }

    [Fact]
    public void AnErrorCodeShowsItsMessageThroughPopView()
    {
        _game.Hall();
        Assert.Equal(Singleton<HotUpdateScripts.TErrorCodeMsgDataManager>.Instance.GetItem(100006).Msg,
            _game.Pop(() => CommonHelper.CheckErrorCode(100006)));
        Assert.Equal("未知错误：100005", _game.Pop(() => CommonHelper.CheckErrorCode(100005)));
    }
}
