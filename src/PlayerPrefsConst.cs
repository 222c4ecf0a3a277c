/// <summary>
/// PlayerPrefs 常量
/// </summary>
public class PlayerPrefsConst
{
    ///画质等级
    public const string QualityLevel = "QualityLevel";
}
