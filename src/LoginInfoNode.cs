/*
 * A login-info node whose Begin calls an async method with an empty body; nothing here sets
 * IsComplete, and SysUpdate advances the machine only once it is true.
 */
using UnityEngine;
using DG.Tweening;
using Framework;
using UIFramework;
using Cysharp.Threading.Tasks;

/// <summary>
/// 便捷登录
/// </summary>
public class LoginInfoNode : AStateNode
{
    protected override void Begin()
    {
        GeLoginInfo();
    }

    private async void GeLoginInfo()
    {
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            _machine.RunNextNode<LoginInfoNode>(this);
        }
    }
}
