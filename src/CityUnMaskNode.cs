/*
 * Finishes entering the city after the scene loads: it may first fix up the friend data, then
 * opens the video and hall views in order, hides every other view, turns background music on and
 * marks itself complete so SysUpdate advances the machine.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Framework;
using UIFramework;
using TableTool;
using System;

/// <summary>
/// 加载资源卸载结点
/// </summary>
public class CityUnMaskNode : AStateNode
{
    protected override void Begin()
    {
        ShowHallView();
    }

    private async void ShowHallView()
    {
        // When GetGfId returns zero or less, an unlock with 200 is requested and friend data is
        // fetched again before any view opens.
        if (ModelRegister.GetModel<PlayerModel>().GetGfId() <= 0)
        {
            MsgRegister.GetHandle<PlayerHandler>().ReqUnLockFrd(200);
            MsgRegister.GetHandle<PlayerHandler>().ReqFrdData(0);
        }
        // Both Show calls are awaited, so HideAll runs only once both excluded views exist.
        await UIManager.Instance.Show<VideoView>();
        await UIManager.Instance.Show<HallView>();
        UIManager.Instance.HideAll(new List<Type>() { typeof(HallView), typeof(VideoView) });

        SoundMgr.Instance.SetBgmShow(true);
        IsComplete = true;
    }
    private async void StartVideoEnd()
    {
        ChooseGirlFriendViewData data = new ChooseGirlFriendViewData();
        data.showExit = false;
        await UIManager.Instance.Show<ChooseGirlFriendView>(data);
        IsComplete = true;
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            _machine.RunNextNode<CityUnMaskNode>(this);
        }
    }

    private void JumpVideo()
    {
    }
}
