/*
 * Runs the city flow on its own state machine, built once on the first Begin and restarted from
 * CityStartNode on every Begin. LoadSceneNode loads the map CityGlobal names and calls
 * OnLoadSceneSucceed back here.
 */
using UnityEngine;
using UIFramework;

public class CityStage : GameStage
{
    private StateMachine _machine;

    /// <summary>
    /// 获取场景信息
    /// </summary>
    public override string GetSceneName()
    {
        return Singleton<CityGlobal>.Instance.GetMapName();
    }

    public override void SysUpdate()
    {
        _machine?.SysUpdate();
    }


    public override void Begin()
    {
        if (_machine == null)
        {
            _machine = new StateMachine(this);
            _machine.AddNode<CityStartNode>();              //进入游戏
            _machine.AddNode<LoadSceneNode>();              //加载场景
            _machine.AddNode<CityUnMaskNode>();             //加载完成
            _machine.AddNode<CityGameNode>();               //游戏循环模式
        }

        _machine.Run<CityStartNode>();
    }

    /// <summary>
    /// 加载场景成功后会调用
    /// </summary>
    public override void OnLoadSceneSucceed()
    {
        // Load success jumps straight to CityUnMaskNode instead of waiting for LoadSceneNode's own
        // SysUpdate.
        _machine.ChangeState<CityUnMaskNode>();
    }

    public override void End()
    {

    }
}
