/// <summary>
/// Four tab values numbered explicitly from zero, MainLine through Office.
/// </summary>
public enum InLoveTabType
{
    MainLine = 0,
    ExclusiveGift = 1,
    PortraitPhotography = 2,
    Office = 3,
}
