/// <summary>
/// UI事件
/// </summary>
public class UIEvent
{
    /// <summary>
    /// String keys for UI events; the values drop the underscores of the constant names, for
    /// example UI_Panel_Open holds UIPanelOpen.
    /// </summary>
    public const string UI_Panel_Open = "UIPanelOpen";
    public const string UI_Panel_Close = "UIPanelClose";
    public const string UI_Panel_Refresh = "UIPanelRefresh";
    public const string UI_Panel_Anchor = "UIPanelAnchor";
    public const string Panel_Created = "PanelCreated";
   
    public const string Panel_Closed = "PanelClosed";
}
