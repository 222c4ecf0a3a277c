/// <summary>
/// Declares NetSender with no members, so it carries no state or behavior.
/// </summary>
public class NetSender
{
    
}
