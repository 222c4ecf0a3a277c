/*
 * Holds the current game stage. Each stage type is created once and reused, so a stage that is
 * entered again keeps its state machine and restarts it from its own Begin.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 游戏阶段状态机
/// </summary>
public static class GameStageMachine
{
    private static readonly Dictionary<Type, GameStage> _stages = new Dictionary<Type, GameStage>();

    public static GameStage CurrentStage { get; private set; }

    /// <summary>
    /// 切换阶段
    /// </summary>
    /// <param name="restart">目标阶段已是当前阶段时是否重新进入</param>
    public static void ChangeState<T>(bool restart = true) where T : GameStage, new()
    {
        if (CurrentStage is T && !restart)
        {
            return;
        }

        if (!_stages.TryGetValue(typeof(T), out GameStage stage))
        {
            stage = new T();
            _stages.Add(typeof(T), stage);
        }

        CurrentStage?.End();
        CurrentStage = stage;
        UnityEngine.Debug.Log("进入阶段：" + typeof(T).Name);
        stage.Begin();
    }

    public static void SysUpdate()
    {
        CurrentStage?.SysUpdate();
    }
}
