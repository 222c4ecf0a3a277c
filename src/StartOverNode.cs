/*
 * Ends startup: sets the first-login flag, logs out, initializes the object pool manager, then
 * switches the stage machine to LoginStage.
 */
using Nino.Serialization;
using UnityEngine;
///<summary>
///初始化流程结束
///切换到登录阶段
///</summary>
public class StartOverNode : AStateNode
{
    protected override void Begin()
    {
        GameConst.IsFristLogin = true;
        NetMgr.GetHandler<LoginHandler>().LoginOut();
        GameObjectPoolManager.initialize();
        GameStageMachine.ChangeState<LoginStage>(false);
    }
}
