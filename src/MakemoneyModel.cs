/// <summary>
/// Accumulates auto-click time across calls, counts money-making clicks and holds a finger-hint
/// flag, through plain setters and getters. Adding a nonzero time raises the "IfOpenAuoClick"
/// event.
/// </summary>
public class MakemoneyModel : AModelBase
{
    private long AutoClickTime;
    public bool ShowFinger;
    public long ClickMakeMoneyTimes;

    public override void OnInit()
    {
    }

    public override void OnClear()
    {
    }

    public void SetDelaytime(long Autotime)
    {
        // A zero argument adds a fixed 600 instead and skips the event.
        if (Autotime == 0)
        {
            AutoClickTime += 600;
            return;
        }

        AutoClickTime += Autotime;
        EventMgr.Dispatch("IfOpenAuoClick");
    }

    public void SetClickMakeMoneyTimes()
    {
        ClickMakeMoneyTimes++;
    }

    public long getClickMakeMoneyTimes()
    {
        return ClickMakeMoneyTimes;
    }

    public long GetDelaytime()
    {
        return AutoClickTime;
    }

    public void SetIfShowFInger(bool show)
    {
        ShowFinger = show;
    }

    public bool GetshowFinger()
    {
        return ShowFinger;
    }
}
