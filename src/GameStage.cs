/*
 * Base of the game's stages (StartStage, LoginStage, CityStage). GameStageMachine calls Begin when
 * a stage is entered, End when it is left and SysUpdate every frame while it is current.
 */

/// <summary>
/// 游戏阶段基类
/// </summary>
public abstract class GameStage
{
    /// <summary>
    /// 阶段对应的场景名，空字符串表示不加载场景
    /// </summary>
    public abstract string GetSceneName();

    public virtual void Begin()
    {
    }

    public virtual void End()
    {
    }

    public virtual void SysUpdate()
    {
    }

    /// <summary>
    /// 加载场景成功后会调用
    /// </summary>
    public virtual void OnLoadSceneSucceed()
    {
    }
}
