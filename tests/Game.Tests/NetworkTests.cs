// Login through GameMain, NetMgr and the server stand-in; error codes.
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

    [Fact]
    public void AnErrorCodeShowsItsMessageThroughPopView()
    {
        _game.Hall();
        Assert.Equal(Singleton<HotUpdateScripts.TErrorCodeMsgDataManager>.Instance.GetItem(100006).Msg,
            _game.Pop(() => CommonHelper.CheckErrorCode(100006)));
        Assert.Equal("未知错误：100005", _game.Pop(() => CommonHelper.CheckErrorCode(100005)));
    }
}
