/*
 * Entering the city fires five data requests (guide, bag, friend, secretary level, limited tasks)
 * and marks the node complete at once, so the next SysUpdate advances the machine.
 */
using UnityEngine;
using DG.Tweening;
using Framework;
using UIFramework;
using TableTool;
using FensaVia;

/// <summary>
/// 游戏进入MapCity
/// </summary>
public class CityStartNode : AStateNode
{
    protected override void Begin()
    {
        MsgRegister.GetHandle<GuideHandler>().ReqGetGuideData();
        MsgRegister.GetHandle<BagHandler>().ReqBagData();
        MsgRegister.GetHandle<PlayerHandler>().ReqFrdData(0);
        MsgRegister.GetHandle<SecretaryHandler>().Req_SecretayLevel(0);
        MsgRegister.GetHandle<LimitTaskHandle>().ReqTaskData();

        // Completion does not wait for any of the requests above to answer.
        IsComplete = true;
    }

    public override void SysUpdate()
    {
        if (IsComplete)
        {
            _machine.RunNextNode<CityStartNode>(this);
        }
    }
}
