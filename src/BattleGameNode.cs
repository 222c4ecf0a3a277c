/// <summary>
/// 游戏主玩法节点
/// </summary>
public class BattleGameNode : AStateNode
{
    protected override void Begin()
    {
    }

    protected override void End()
    {
    }

    public override void SysUpdate()
    {
        // Polls IsComplete on every system update; once it is true, this asks _machine to run the
        // next node, passing itself typed as BattleGameNode.
        if (IsComplete)
        {
            _machine.RunNextNode<BattleGameNode>(this);
        }
    }
}
