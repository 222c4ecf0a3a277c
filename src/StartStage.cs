/*
 * Runs the startup sequence on its own machine: pooling init, table preload, settings preload, a
 * register node, then StartOverNode, which switches to LoginStage. The machine is built on the
 * first Begin, and every Begin restarts it at StartInitNode.
 */
using UnityEngine;
///<summary>
///游戏封面显示和进入
///</summary>
public class StartStage : GameStage
{
    private StateMachine _machine;

    /// <summary>
    /// 获取场景信息
    /// </summary>
    public override string GetSceneName()
    {
        return string.Empty;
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
            _machine.AddNode<StartInitNode>();       //初始化单例
            _machine.AddNode<StartTableNode>();      //预加载配置
            _machine.AddNode<StartSettingNode>();    //预加载设置
            _machine.AddNode<StartRegisterNode>();
            _machine.AddNode<StartOverNode>();       //游戏初始化流程结束
        }

        _machine.Run<StartInitNode>();
    }
}
