// One game for the whole test run, as a player has it: the server stand-in in-process on free ports,
// GameMain booted through the engine loop, and clicks through the same SimulatedPointer the host uses.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServerStandIn;
using SuperScrollView;
using UIFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: OnEngineThread]

/// <summary> Every test runs its game code on the engine's context, so that awaits resume in the frame loop. </summary>
public sealed class OnEngineThread : Xunit.Sdk.BeforeAfterTestAttribute
{
    public override void Before(System.Reflection.MethodInfo methodUnderTest) => EngineLoop.Init();
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameSession> { }

public sealed class GameSession : IDisposable
{
    public readonly GameServer Server;

    // What the start showed before anyone logged in.
    public readonly Type StageAtLogin;
    public readonly bool TablesLoadedAtLogin;

    public GameSession()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
        Server = new GameServer();
        Server.Start(0, 0);
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", Server.Port.ToString());
        Environment.SetEnvironmentVariable("GAME_WEB_PATH", "http://127.0.0.1:" + Server.WebPort);

        EngineLoop.Init();
        new GameObject("GameMain").AddComponent<Main.GameMain>();
        Assert.True(RunUntil(() => View<LoginView>() != null), "LoginView never showed");
        StageAtLogin = GameStageMachine.CurrentStage?.GetType();
        TablesLoadedAtLogin = TableRegister.IsLoadingAll;
    }

    /// <summary> Logs in through LoginView once, and waits for the hall. </summary>
    public HallView Hall()
    {
        EngineLoop.Init();
        if (View<HallView>() == null)
        {
            Click(View<LoginView>().btn_login);
            Assert.True(RunUntil(() => View<HallView>() != null), "HallView never showed");
            Run(1f);
        }
        return View<HallView>();
    }

    /// <summary> Stops the server stand-in, so that the client loses its connection; once the server has logged the
    /// account out, runs `whileDown` and starts the server again on the same ports; returns once the client has
    /// reconnected, logged in again and shows the hall. </summary>
    public void RestartServer(Action whileDown = null)
    {
        int logins = 0;
        Action counted = () => logins++;
        EventMgr.AddEventListener("LoginInSuc", counted);
        try
        {
            lock (Server.Logic) Account().LastLogout = 0;
            Server.Stop();
            Assert.True(RunUntil(() => { lock (Server.Logic) return Account().LastLogout != 0; }), "the server kept the session");
            whileDown?.Invoke();
            Server.Start(Server.Port, Server.WebPort);
            Assert.True(RunUntil(() => logins == 1 && View<HallView>() != null), "no login after the restart");
            Run(1f);
        }
        finally
        {
            EventMgr.RemoveEventListener("LoginInSuc", counted);
        }
    }

    /// <summary> The server's state of the logged-in account. </summary>
    public Account Account()
    {
        return Server.Logic.Accounts[LocalDataMgr.GetStr("SaveAccountInfo").Split(';')[0]];
    }

    /// <summary> Ticks frames until the condition holds, letting the server's replies arrive (at least a few
    /// real seconds, however fast the frames go). </summary>
    public bool RunUntil(Func<bool> done, float seconds = 10f)
    {
        EngineLoop.Init();
        var watch = System.Diagnostics.Stopwatch.StartNew();
        for (float t = 0; !done(); t += 1f / 30f)
        {
            if (t >= seconds && watch.Elapsed.TotalSeconds >= Math.Min(seconds, 5f)) return false;
            EngineLoop.Tick(1f / 30f);
            Thread.Sleep(1);
        }
        return true;
    }

    /// <summary> Ticks frames for that much game time. </summary>
    public void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 1f / 30f)
        {
            EngineLoop.Tick(1f / 30f);
            Thread.Sleep(1);
        }
    }

    /// <summary> The open view of that type, or null. </summary>
    public T View<T>() where T : UIWindow
    {
        return UIManager.Instance.TryGet<T>(out var view) && view && view.gameObject.activeInHierarchy ? view : null;
    }

    public void Click(GameObject go)
    {
        EngineLoop.Init();
        Assert.True(go != null && go.activeInHierarchy, "nothing active to click");
        Assert.True(SimulatedPointer.Click(go), "nothing took the click on " + go.name);
        EngineLoop.Tick(1f / 30f);
    }

    public void Click(Component c) => Click(c.gameObject);

    /// <summary> Clicks the button, waits for the view it opens and lets it settle for that much game time. </summary>
    public T Open<T>(GameObject button, float settle = 0.2f) where T : UIWindow
    {
        Click(button);
        Assert.True(RunUntil(() => View<T>() != null), typeof(T).Name + " never showed");
        Run(settle);
        return View<T>();
    }

    /// <summary> The component of a list's shown row. </summary>
    public T Row<T>(LoopListView2 list, int index) where T : Component => list.GetShownItemByIndex(index).GetComponent<T>();

    /// <summary> The component of a grid's shown item. </summary>
    public T Row<T>(LoopGridView grid, int index) where T : Component => grid.GetShownItemByItemIndex(index).GetComponent<T>();

    /// <summary> The count of an item on the server. </summary>
    public long Item(int id)
    {
        lock (Server.Logic)
        {
            return Account().Items.TryGetValue(id, out long n) ? n : 0;
        }
    }

    /// <summary> The girlfriend the client shows at that level (and exp, and whatever `server` sets) on the server,
    /// then taken again by the client (105) as CityStartNode does; waits for a reply that brings her level and exp
    /// (checked as it comes: at some levels the client levels her up at once). Returns the level she had. </summary>
    public long SetLevel(long lvl, long? exp = null, Action<Girl> server = null)
    {
        var player = ModelRegister.GetModel<PlayerModel>();
        long old, e;
        lock (Server.Logic)
        {
            Girl girl = Account().GetGirl(player.GetGfId());
            old = girl.Lvl;
            girl.Lvl = lvl;
            girl.Exp = exp ?? girl.Exp;
            server?.Invoke(girl);
            e = girl.Exp;
        }
        bool came = false;
        Action taken = () => came |= player.GetFrdData()?.lvl == lvl && player.GetFrdData().exp == e;
        EventMgr.AddEventListener("S2CGetFriendData", taken);
        try
        {
            MsgRegister.GetHandle<PlayerHandler>().ReqFrdData(0);
            Assert.True(RunUntil(() => came), "her level never came");
        }
        finally
        {
            EventMgr.RemoveEventListener("S2CGetFriendData", taken);
        }
        return old;
    }

    /// <summary> The exceptions that the game logs while the action runs. </summary>
    public string[] Exceptions(Action act)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(log));
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString().Split('\n').Where(line => line.StartsWith("[Error]") && line.Contains("Exception")).ToArray();
    }

    /// <summary> The text of the pop-up that the action shows, or null. </summary>
    public string Pop(Action act)
    {
        EngineLoop.Init();
        UIManager.Instance.Hide<PopView>();
        act();
        RunUntil(() => View<PopView>() != null, 3f);
        return View<PopView>()?.lb_content.text;
    }

    public void Dispose()
    {
        Server.Stop();
        string data = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
        if (Directory.Exists(data)) Directory.Delete(data, true);
    }
}
