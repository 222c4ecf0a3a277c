/*
 * Logs out through the login handler, starts a server connection only if none is open, then polls
 * each SysUpdate and completes and advances on the first frame it reports connected.
 */
using UnityEngine;
using DG.Tweening;
using Framework;
using UIFramework;
using Cysharp.Threading.Tasks;

/// <summary>
/// 连接网络
/// </summary>
public class LoginNetNode : AStateNode
{
    protected override void Begin()
    {
        NetMgr.GetHandler<LoginHandler>().LoginOut();
        if(!NetMgr.Instance.IsConnected)
            NetMgr.Instance.ConnectServer();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        if (NetMgr.Instance.IsConnected)
        {
            IsComplete = true;
            _machine.RunNextNode<LoginNetNode>(this);
        }
    }
}
