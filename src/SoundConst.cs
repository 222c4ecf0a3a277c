/// <summary>
/// Holds sound asset names as string constants, except None, which is null rather than a name.
/// SoundType, stored as a byte, numbers BGM, Sence and UI from zero.
/// </summary>
public static class SoundConst
{
    public const string BGM_Default = "FrontBgm";
    public const string BGM_SportMusic = "SportMusic";
    public const string BGM_WarmUpBgm = "WarmUpBgm";
    public const string BGM_FormalBgm = "FormalBgm";
    public const string BGM_RelaxBgm  = "RelaxBgm";
    public const string None = null;
 
    public const string SE_Click = "bgm_tongyongdianji";
    public const string SE_Count1 = "Count1";
    public const string SE_Count2 = "Count2";
    public const string Whistle = "Whistle";
}

public enum SoundType : byte
{
    BGM = 0,
    Sence = 1,
    UI = 2,
}
