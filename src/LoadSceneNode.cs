/*
 * Loads the owning stage's scene asynchronously, then sets IsComplete and calls the stage's
 * OnLoadSceneSucceed so the stage picks the next node.
 */
using IState;

/// <summary>
/// 加载场景资源结点
/// </summary>
public class LoadSceneNode : AStateNode
{
    protected GameStage stage;
    public override void OnCreate(StateMachine machine)
    {
        base.OnCreate(machine);
        stage = machine.Owner as GameStage;
    }

    protected override void Begin()
    {
        LoadSceneTask();
    }

    public async void LoadSceneTask()
    {
        string mapName = stage.GetSceneName();
        // An empty name or a map that is already current skips loading.
        if (!string.IsNullOrEmpty(mapName) && !MapManager.CheckCurMap(mapName))
        {
            await MapManager.ChangeMapAsync(mapName);
        }

        IsComplete = true;
        stage.OnLoadSceneSucceed();
    }
}
