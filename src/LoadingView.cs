/*
 * The loading mask shown between stages; while it is open it shows each "VersionNewMessage" text.
 */
using TMPro;

public class LoadingView : UIWindow
{
    public TextMeshProUGUI lb_message;

    protected override void OnBind()
    {
        base.OnBind();
        EventMgr.AddEventListener<string>(GameEvent.Version_NewMessage, OnNewMessage);
    }

    protected override void OnUnbind()
    {
        base.OnUnbind();
        EventMgr.RemoveEventListener<string>(GameEvent.Version_NewMessage, OnNewMessage);
    }

    private void OnNewMessage(string message)
    {
        lb_message.text = message;
    }
}
