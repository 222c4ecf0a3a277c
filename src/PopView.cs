/*
 * A bubble tip: shows PopViewData.content and closes itself after a short time. Showing it again
 * while it is open replaces the text and restarts the time.
 */
using TMPro;
using UnityTimer;

public class PopView : UIWindow
{
    private const float ShowTime = 2f;

    public TextMeshProUGUI lb_content;

    private Timer closeTimer;

    protected override void OnRefresh()
    {
        base.OnRefresh();
        lb_content.text = ((PopViewData)UserData).content;
        ClearTick();
        closeTimer = this.AttachTimer(ShowTime, ClosePanel);
    }

    protected override void OnHide()
    {
        base.OnHide();
        ClearTick();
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
