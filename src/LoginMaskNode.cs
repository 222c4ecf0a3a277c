/*
 * Shows the login view and waits for it to open, then has the UI root release its main UI before
 * marking the node complete, so the next SysUpdate moves the machine on.
 */
using UnityEngine;
using DG.Tweening;
using Framework;
using UIFramework;
using Cysharp.Threading.Tasks;
using System;

/// <summary>
/// 显示登录界面
/// </summary>
public class LoginMaskNode : AStateNode
{
    protected override void Begin()
    {
        ShowLogin();
    }

    private async void ShowLogin()
    {
        await UIManager.Instance.Show<LoginView>();

        // 释放登录的多余ui界面
        UIRoot.Instance.ReleaseMainUI();

        IsComplete = true;
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            _machine.RunNextNode<LoginMaskNode>(this);
        }
    }
}
