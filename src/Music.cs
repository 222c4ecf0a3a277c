/// <summary>
/// Sound names passed to button bindings.
/// </summary>
public static class Music
{
    // 通用点击音效
    public const string bgm_tongyongdianji = "bgm_tongyongdianji";
}
