/// <summary>
/// 战斗场景显示前置
/// </summary>
public class BattleMaskNode : MaskNodeBase
{
    protected override void RunNextNode()
    {
        // Hands _machine this node, typed as BattleMaskNode, when advancing.
        _machine.RunNextNode<BattleMaskNode>(this);
    }
}
