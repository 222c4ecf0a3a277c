/// <summary>
/// Two values with explicit numbers: Down is zero and Center is one.
/// </summary>
public enum ConveyerBeltMoveType
{
    Down = 0,
    Center = 1,
}
