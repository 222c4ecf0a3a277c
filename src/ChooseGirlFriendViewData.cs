/// <summary>
/// Window data holding a single flag, showExit.
/// </summary>
public class ChooseGirlFriendViewData
{
    public bool showExit;
}
