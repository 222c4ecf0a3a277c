/// <summary>
/// 进入遮罩结点
/// </summary>
public class CityMaskNode : MaskNodeBase
{
    /// <summary>
    /// Concrete mask node: the base shows the loading view, then this advances the machine past
    /// itself.
    /// </summary>
    protected override void Begin()
    {
        base.Begin();
    }

    protected override void RunNextNode()
    {
        _machine.RunNextNode<CityMaskNode>(this);
    }
}
