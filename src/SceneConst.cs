/// <summary>
/// 场景常量
/// </summary>
public class SceneConst
{
    /// <summary>
    /// 登录场景
    /// </summary>
    public const string Stage_Login = "f_login";
    /// <summary>
    /// 主场景
    /// </summary>
    public const string Stage_City = "r_city";
    /// <summary>
    /// PVE场景
    /// </summary>
   public const string Stage_PVE = "f_pve";

    /// <summary>
    /// 标识 墙壁
    /// </summary>
    public const string Tag_Wall = "Wall";
}
