/*
 * Raises DOTween's capacity to 2000 tweeners and 3000 sequences, starts preloading all settings
 * without awaiting, and advances once IsLoadingAll reads true.
 */
using DG.Tweening;
using UnityEngine;
///<summary>
///初始化配置文件
///</summary>
public class StartSettingNode : AStateNode
{
    protected override void Begin()
    {
        DOTween.SetTweensCapacity(2000, 3000);
        SettingRegister.PreLoadAll().Forget();
    }

    public override void SysUpdate()
    {
        IsComplete = SettingRegister.IsLoadingAll;
        if(IsComplete)
        {
            _machine.RunNextNode<StartSettingNode>(this);
        }
    }
}
