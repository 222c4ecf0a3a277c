/// <summary>
/// Hall guide ids (TGuideData.Id); the numbers follow GuideConst and the comments at the call
/// sites ("100的引导", "101的引导", "300的引导").
/// </summary>
public enum GuideId
{
    AddHeart = 100,             //增加心动值
    TouchLoveGuide = 101,       //点击女友增加心动值
    ShowGirlWelfare = 102,      //女生福利
    OpenGF2 = 200,              //获得女生福利2个以后打开
    ShowLimitSkinTask = 300,    //任务引导完成后显示限时任务
    StartLoveGuide = 404,       //开始恋爱
}
