/// <summary>
/// Lists two choices, OK and Ok_Cancel, numbered zero and one.
/// </summary>
public enum AlterType
{
    OK,
    Ok_Cancel,
}
