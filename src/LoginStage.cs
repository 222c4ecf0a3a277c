/*
 * Runs the login flow: Begin turns background music off, releases the UI, clears and rebuilds all
 * models, then runs the machine from LoadSceneNode, which loads the login scene and calls
 * OnLoadSceneSucceed to jump to LoginNetNode, followed by LoginMaskNode.
 */
using UnityEngine;
using UIFramework;
using Framework;

public class LoginStage : GameStage
{
    private StateMachine _machine;

    /// <summary>
    /// 获取场景信息
    /// </summary>
    public override string GetSceneName()
    {
        return "f_login";
    }

    public override void SysUpdate()
    {
        _machine?.SysUpdate();
    }

    public override void Begin()
    {
        SoundMgr.Instance.SetBgmShow(false);
        UIManager.Instance.Release();

        //用于切换角色
        ModelRegister.OnClear();
        ModelRegister.OnInit();

        // The machine is built on the first Begin only; later Begins reuse it and restart at
        // LoadSceneNode.
        if (_machine == null)
        {
            _machine = new StateMachine(this);
            _machine.AddNode<LoadSceneNode>();
            _machine.AddNode<LoginNetNode>();           //连接网络
            _machine.AddNode<LoginMaskNode>();          //显示登录界面
        }

        _machine.Run<LoadSceneNode>();
    }

    /// <summary>
    /// 加载场景成功后会调用
    /// </summary>
    public override void OnLoadSceneSucceed()
    {
        _machine.ChangeState<LoginNetNode>();
    }

    public override void End()
    {

    }
}
