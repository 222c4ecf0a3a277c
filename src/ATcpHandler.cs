/*
 * Base of the message handlers. MsgRegister creates one of each and calls OnRegister, where a
 * handler registers its server pushes; the requests it sends go through NetMgr.SendTo.
 */
using System;
using Sproto;

public abstract class ATcpHandler
{
    public abstract void OnRegister();

    /// <summary>
    /// 注册服务器推送
    /// </summary>
    /// <param name="tag">S2C协议号</param>
    /// <param name="handler">收到推送时在主线程调用</param>
    protected void Register<T>(ushort tag, Action<T> handler) where T : SprotoTypeBase
    {
        NetMgr.Instance.AddPushHandler(tag, msg => handler((T)msg));
    }
}
