/// <summary>
/// Guide ids (TGuideData.Id) of the task button and the love view; 400 is the hall's love
/// button guide, so the love view's steps follow it.
/// </summary>
public enum GuideType
{
    task_guide = 300,           //领取任务奖励引导
    love_game_guide = 401,      //恋爱经历第一个视频
    love_game_guide_1 = 402,    //恋爱经历分页
    love_game_guide_2 = 403,    //关闭恋爱界面
}
