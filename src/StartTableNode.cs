/*
 * Starts preloading all data tables without awaiting, posts a status text on the version-message
 * event, and advances on the first SysUpdate where IsLoadingAll reads true.
 */
using UnityEngine;
using HotUpdateScripts;
///<summary>
///初始化配置文件
///</summary>
public class StartTableNode : AStateNode
{
    protected override void Begin()
    {
        TableRegister.PreLoadAll().Forget();
        EventMgr.Dispatch("VersionNewMessage", "准备解析文件");
    }

    public override void SysUpdate()
    {
        IsComplete = TableRegister.IsLoadingAll;
        if (IsComplete)
        {
            _machine.RunNextNode<StartTableNode>(this);
        }
    }
}
