/*
 * Builds the battle scene as a flow step. Begin clears _tasks and starts Initialize without
 * awaiting it; Initialize waits for every task in _tasks and then sets IsComplete; SysUpdate then
 * advances _machine.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;

/// <summary>
/// 战斗场景创建节点
/// </summary>
public class BattleSceneNode : AStateNode
{
    /// <summary>
    /// 任务执行容器
    /// </summary>
    private readonly List<UniTask> _tasks = new List<UniTask>();

    protected override void Begin()
    {
        // Clearing first keeps tasks from an earlier run of this node out of the wait.
        _tasks.Clear();
        // If Initialize throws, IsComplete stays false and SysUpdate never advances.
        Initialize().Forget();
    }

    /// <summary>
    /// 执行任务
    /// </summary>
    public async UniTask Initialize()
    {
        await UniTask.WhenAll(_tasks);
        IsComplete = true;
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            _machine.RunNextNode<BattleSceneNode>(this);
        }
    }
}
