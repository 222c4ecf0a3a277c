/// <summary>
/// Holds the two stage event names: stage entry finished and scene load finished.
/// </summary>
public class StageEvent
{
    public const string Stage_Enter_Finished = "StageEnterFinished"; // 阶段进入结束
    public const string Stage_LoadScene_Completed = "StageLoadSceneCompleted"; // 阶段加载场景结束
}
