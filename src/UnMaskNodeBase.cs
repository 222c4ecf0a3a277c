/// <summary>
/// 取消遮蔽结点
/// </summary>
public abstract class UnMaskNodeBase : AStateNode
{
    /// <summary>
    /// Base for nodes that hide the loading view and complete at once, so the next SysUpdate hands
    /// off to the subclass's RunNextNode.
    /// </summary>
    protected override void Begin()
    {
        UIFramework.UIManager.Instance.Hide<LoadingView>(false);
        IsComplete = true;
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            RunNextNode();
        }
    }

    /// <summary>
    /// 运行下个结点
    /// </summary>
    protected abstract void RunNextNode();
}
