/// <summary>
/// Holds a single 64-bit count, videoNum, which defaults to zero.
/// </summary>
public struct DoubleEarningsData
{
    public long videoNum;
}
