/// <summary>
/// Event names of the ad welfare views.
/// </summary>
public static class EventDefine
{
    // 视频广告打折刷新
    public const string AdvertisingWelfareDisCount = "AdvertisingWelfareDisCount";
}
