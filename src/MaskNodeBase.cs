/*
 * Base for nodes that open the loading view, wait for it, hide every other view, and then let the
 * subclass's RunNextNode choose the next node on the following SysUpdate.
 */
using UIFramework;

/// <summary>
/// 遮罩结点基类
/// </summary>
public abstract class MaskNodeBase : AStateNode
{
    protected override void Begin()
    {
        ShowLoading();
    }

    private async void ShowLoading()
    {
        await UIManager.Instance.Show<LoadingView>();
        IsComplete = true;
        UIManager.Instance.HideAll(typeof(LoadingView));
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            RunNextNode();
        }
    }

    protected abstract void RunNextNode();
}
