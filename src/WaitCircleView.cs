/*
 * Modal wait indicator driven by WaitCircleViewData: isShow true keeps the panel open for at most
 * ten seconds, and false closes it at once.
 */
using UnityTimer;

public class WaitCircleViewData
{
    public bool isShow = false;
}

public class WaitCircleView : UIWindow
{
    private Timer closeTimer;
    private WaitCircleViewData _viewData;

    protected override void OnRefresh()
    {
        base.OnRefresh();
        // UserData must be a WaitCircleViewData, or the cast throws.
        _viewData = (WaitCircleViewData) UserData;
        if (_viewData.isShow)
        {
            ShowUI();
        }
        else
        {
            HideUI();
        }
    }

    public void ShowUI()
    {
        // The old timer is cancelled first, so a repeated show restarts the ten seconds instead of
        // leaving an earlier timer running.
        ClearTick();
        closeTimer = this.AttachTimer(10f, HideUI);
    }

    public void HideUI()
    {
        ClearTick();
        ClosePanel();
    }

    private void ClearTick()
    {
        if (closeTimer != null)
        {
            closeTimer.Cancel();
            closeTimer = null;
        }
    }
}
