// One game for the whole test run, as a player has it: the server stand-in in-process on free ports,
// GameMain booted through the engine loop, and the same path/click helpers the host uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServerStandIn;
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
    public readonly List<string> Errors = new List<string>();
    public readonly List<string> Logs = new List<string>();

    // What the start showed before anyone logged in.
    public readonly Type StageAtLogin;
    public readonly bool TablesLoadedAtLogin;
    public readonly string SceneAtLogin;

    public GameSession()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
        Server = new GameServer();
        Server.Start(0, 0);
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", Server.Port.ToString());
        Environment.SetEnvironmentVariable("GAME_WEB_PATH", "http://127.0.0.1:" + Server.WebPort);
        Debug.Logged += (type, msg) =>
        {
            lock (Logs) Logs.Add(msg);
            if (type == LogType.Error || type == LogType.Exception) lock (Errors) Errors.Add(msg);
        };

        EngineLoop.Init();
        new GameObject("GameMain").AddComponent<Main.GameMain>();
        Assert.True(RunUntil(() => View<LoginView>() != null), "LoginView never showed");
        StageAtLogin = GameStageMachine.CurrentStage?.GetType();
        TablesLoadedAtLogin = TableRegister.IsLoadingAll;
        SceneAtLogin = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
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
        EngineLoop.Init();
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
