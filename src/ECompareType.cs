/// <summary>
/// Six comparison kinds numbered zero to five, from greater through not-equal.
/// </summary>
public enum ECompareType
{
    ECT_GREATER = 0,
    ECT_GREATER_EQUAL = 1,
    ECT_EQUAL = 2,
    ECT_LESS = 3,
    ECT_LESS_EQUAL = 4,
    ECT_NOT_EUQAL = 5,
}
