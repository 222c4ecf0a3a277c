/// <summary>
/// 游戏常量
/// </summary>
public class GameConst
{

    #region Variable
    /// <summary>
    /// Clear any unused asset periodically.
    /// <para>This operation is recommended to be performed when switching between scenes.</para>
    /// <para>注意：该方法会遍历所有缓存对象，成功卸载的对象会被释放。</para>
    /// </summary>
    public const float ClearMemoryTime = 300;

    /// <summary>
    /// 可以传给插件开启引导页的游戏首次登录标识缓存的key
    /// </summary>
    public static bool IsFristLogin;
    #endregion

    /// <summary>
    /// 保存截图图片
    /// </summary>
    public const string ScreenShots = "ScreenShots";
    /// <summary>
    /// 加载的图片
    /// </summary>
    public const string LoadTextures = "LoadTextures";
}
