/// <summary>
/// 战斗场景显示后置
/// </summary>
public class BattleUnMaskNode : UnMaskNodeBase
{
    protected override void RunNextNode()
    {
        // Advances the same way as BattleMaskNode, but typed as BattleUnMaskNode.
        _machine.RunNextNode<BattleUnMaskNode>(this);
    }
}
