// The start (GameMain through the stages into LoginStage) and the framework pieces it rests on.
using System.Collections.Generic;
using HotUpdateScripts;
using UIFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks that the game's start sequence ends in LoginStage with its data tables loaded, then tests
/// the framework pieces that start relies on: the state machine, event dispatch and the UI manager.
/// The "game" collection shares one GameSession, so the first test reads what the session recorded
/// at login instead of running the start again.
/// </summary>
[Collection("game")]
public class StartTests
{
    private readonly GameSession _game;

    public StartTests(GameSession game)
    {
        _game = game;
    }

    [Fact]
    public void StartReachesLoginStageWithEveryTableLoaded()
    {
        Assert.Equal(typeof(LoginStage), _game.StageAtLogin);
        Assert.True(_game.TablesLoadedAtLogin);
        Assert.Equal("林小雨", Singleton<TGFInfoDataManager>.Instance.GetItem(200).Name);
        Assert.NotNull(PanelSetting.Instance.GetPanelConfig(typeof(HallView)));
    }

    /// <summary>
    /// All three nodes write to First's static Order list, so it holds one combined sequence; the
    /// test clears it first because it lives on across runs.
    /// </summary>
    private class First : AStateNode { public static List<string> Order = new(); protected override void Begin() { Order.Add("first"); IsComplete = true; } }
    private class Second : AStateNode { protected override void Begin() { First.Order.Add("second"); IsComplete = true; } }
    /// <summary>
    /// Third leaves IsComplete unset, unlike the other two, so it is the last node to run.
    /// </summary>
    private class Third : AStateNode { protected override void Begin() { First.Order.Add("third"); } }

    [Fact]
    public void StateMachineRunsItsNodesInTheOrderAdded()
    {
        First.Order.Clear();
        var machine = new StateMachine(this);
        machine.AddNode<First>();
        machine.AddNode<Second>();
        machine.AddNode<Third>();
        machine.Run<First>();
        // Five updates are more than three nodes need; the exact expected list means extra updates
        // must not call any Begin again.
        for (int i = 0; i < 5; i++) machine.SysUpdate();
        Assert.Equal(new[] { "first", "second", "third" }, First.Order);
    }

    [Fact]
    public void EventMgrDispatchesToListenersUntilRemoved()
    {
        var got = new List<string>();
        System.Action<int, string> two = (a, b) => got.Add(a + b);
        System.Action none = () => got.Add("none");
        EventMgr.AddEventListener("TestTwo", two);
        EventMgr.AddEventListener("TestNone", none);
        EventMgr.Dispatch("TestTwo", 1, "x");
        EventMgr.Dispatch("TestNone");
        EventMgr.RemoveEventListener("TestTwo", two);
        EventMgr.Dispatch("TestTwo", 2, "y");
        // Neither this dispatch nor the removed "TestTwo" listener adds anything, so only "1x" and
        // "none" are recorded.
        EventMgr.Dispatch("TestOther");
        EventMgr.RemoveEventListener("TestNone", none);
        EventMgr.Dispatch("TestNone");
        Assert.Equal(new[] { "1x", "none" }, got);
    }

    [Fact]
    public void UIManagerShowsUnderItsLayerAndHidesInOrder()
    {
        var hooks = new List<string>();
        // The hooks filter on StrategyView, so events from other panels stay out of the list.
        System.Action<System.Type> created = t => { if (t == typeof(StrategyView)) hooks.Add("created"); };
        System.Action<System.Type> closed = t => { if (t == typeof(StrategyView)) hooks.Add("closed"); };
        EventMgr.AddEventListener("PanelCreated", created);
        EventMgr.AddEventListener("PanelClosed", closed);
        try
        {
            var task = UIManager.Instance.Show<StrategyView>();
            Assert.True(_game.RunUntil(() => _game.View<StrategyView>() != null));
            var view = _game.View<StrategyView>();
            var layer = PanelSetting.Instance.GetPanelConfig(typeof(StrategyView)).uiLayer;
            // The panel config's layer decides which UIRoot layer transform becomes the view's
            // parent.
            Assert.Same(UIRoot.Instance.GetLayer(layer), view.transform.parent);
            UIManager.Instance.Hide<StrategyView>();
            _game.Run(0.1f);
            Assert.Null(_game.View<StrategyView>());
            Assert.Equal(new[] { "created", "closed" }, hooks);
        }
        finally
        {
            // Removing the listeners in finally keeps a failed assertion from leaving them on the
            // shared EventMgr.
            EventMgr.RemoveEventListener("PanelCreated", created);
            EventMgr.RemoveEventListener("PanelClosed", closed);
        }
    }
}
