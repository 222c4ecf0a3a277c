/*
 * A state node for the battle result step: Begin and End do nothing, the listener hooks only call
 * the base, and nothing in this class sets IsComplete.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ResData;
using UIFramework;
using FensaVia;
using Cysharp.Threading.Tasks;

/// <summary>
/// 战斗结算结点
/// </summary>
public class BattleResultNode : AStateNode
{
    protected override void Begin()
    {
    }

    protected override void End()
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void OnRestartGame()
    {

    }
}
