// Login through GameMain, NetMgr and the server stand-in; error codes; lost connections and a login elsewhere.
using System.Net.Sockets;
using GameNetwork;
using SprotoType;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the "game" collection share one GameSession through the constructor, and xUnit does not
/// run tests of one collection in parallel, so each test starts from the state the previous one
/// left behind.
/// </summary>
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
        var player = ModelRegister.GetModel<PlayerModel>();
        Assert.Equal(_game.Account().GirlFriend, player.GetGfId());
        Assert.NotNull(_game.View<VideoView>());
        // The gold is waited for, not read at once. RunUntil's result is asserted, so the test
        // fails if the player model never reaches the server account's value. The label check
        // after it compares against the model's value formatted with StringUtility.ToMoney.
        Assert.True(_game.RunUntil(() => _game.Account().Gold == player.GetGold()));
        Assert.Equal(StringUtility.ToMoney(player.GetGold()), hall.hallViewTL.goldNumText.text);
    }

    [Fact]
    public void AnErrorCodeShowsItsMessageThroughPopView()
    {
        _game.Hall();
        // A code with a row in the error-message table shows that row's Msg. For 100005 the test
        // expects the fallback text with the code appended, so that code must have no row.
        Assert.Equal(Singleton<HotUpdateScripts.TErrorCodeMsgDataManager>.Instance.GetItem(100006).Msg,
            _game.Pop(() => CommonHelper.CheckErrorCode(100006)));
        Assert.Equal("未知错误：100005", _game.Pop(() => CommonHelper.CheckErrorCode(100005)));
    }

    [Fact]
    public void EveryLostConnectionReconnectsAndLogsInAgainPastTheThirdTime()
    {
        _game.Hall();
        // Four server restarts go one past the third. After each, no WaitCircleView may remain
        // open.
        for (int i = 0; i < 4; i++)
        {
            _game.RestartServer();
            Assert.Null(_game.View<WaitCircleView>());
        }
    }

    [Fact]
    public void ALoginElsewhereWithTheSavedLoginKicksThisOneAndItsOwnLoginTakesTheAccountBack()
    {
        _game.Hall();
        // The saved login is one string split on ';': part 0 is sent as openid and part 1 as
        // token.
        string[] saved = LocalDataMgr.GetStr("SaveAccountInfo").Split(';');
        string accountId = _game.Account().AccountId;
        // Recording the account count lets the end of the test check that neither the second login
        // nor the re-login created a new account.
        int accounts = _game.Server.Logic.Accounts.Count;
        using (var other = new TcpClient("127.0.0.1", _game.Server.Port))
        {
            // Another start of the client with the same saved login, as LoginHandler sends it.
            var stream = other.GetStream();
            var req = new login.request { account_type = "fastlogin", openid = saved[0], token = saved[1] };
            // The second client writes one framed login request with session 1 and reads exactly
            // one frame back.
            NetPackage.WriteFrame(stream, NetPackage.Pack(new package { type = C2SProtocol.login.Tag, session = 1 }, req));
            NetPackage.Unpack(NetPackage.ReadFrame(stream), out byte[] data, out int offset);
            // The frame is decoded as the login response, and its user_info JSON is parsed into
            // UserData to compare account ids.
            var answer = (login.response)C2SProtocol.Instance.Protocol.GenResponse(C2SProtocol.login.Tag, data, offset);
            Assert.Equal(accountId, JsonUtility.FromJson<UserData>(answer.user_info).account_id);

            Assert.True(_game.RunUntil(() => _game.View<AlterView>()?.lb_content.text == "用户在其他地方登陆"));
            _game.Click(_game.View<AlterView>().btn_ok);
            Assert.True(_game.RunUntil(() => _game.View<LoginView>() != null));
        }
        // The using block has closed the second socket by here; Hall logs this client in again
        // with the same account.
        _game.Hall();
        Assert.Equal(accountId, ModelRegister.GetModel<PlayerModel>().GetAccountId());
        Assert.Equal(accounts, _game.Server.Logic.Accounts.Count);
    }
}
