/*
 * The client's connection to the game server (address from Boot.Config). SendTo frames a request
 * with its C2S tag and, when the message has a response, a new session whose callback gets the
 * decoded response. Server pushes go to the handlers registered through ATcpHandler.Register.
 * The socket's reader thread only queues payloads; Update (GameMain, every frame) dispatches them
 * on the main thread, sends the heartbeat, and reconnects when the link fails or breaks. A login
 * that succeeds sets LoginHandler's count of tries back to 0.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using GameNetwork;
using Sproto;
using SprotoType;
using UnityEngine;

public class NetMgr
{
    private const float HeartbeatInterval = 10f; // 心跳间隔(秒)
    private const float ReconnectInterval = 3f;  // 连接失败后重试间隔(秒)

    public static NetMgr Instance { get; } = new NetMgr();

    /// <summary>
    /// Read by the socket's callbacks on its reader thread to tell whether they come from the
    /// current socket.
    /// </summary>
    private volatile ISocketClient _socket;
    private readonly ConcurrentQueue<byte[]> _received = new ConcurrentQueue<byte[]>();
    /// <summary>
    /// Raised on the reader thread and acted on in Update, so reconnect logic runs on the main
    /// thread.
    /// </summary>
    private volatile bool _socketBroken;
    /// <summary>
    /// Pending requests by session: the request tag is needed to decode the response, which carries
    /// only the session. Cleared on Close and on a lost link, so callbacks of lost requests never
    /// run.
    /// </summary>
    private readonly Dictionary<long, (int tag, MsgResponseHandler callback)> _sessions = new Dictionary<long, (int, MsgResponseHandler)>();
    private readonly Dictionary<int, Action<SprotoTypeBase>> _pushHandlers = new Dictionary<int, Action<SprotoTypeBase>>();
    private long _session;
    private bool _autoConnect;  // ConnectServer 之后、Close 之前保持连接
    private bool _connected;    // 上一帧的连接状态
    private bool _reconnect;    // 断线后的连接
    /// <summary>
    /// -1 means no retry is scheduled; otherwise it holds the realtime at which Update calls
    /// Connect again.
    /// </summary>
    private float _retryTime = -1;
    private float _heartbeatTime;

    public static T GetHandler<T>() where T : ATcpHandler
    {
        return MsgRegister.GetHandle<T>();
    }

    public bool IsConnected => _socket != null && _socket.IsConnected();

    public void ConnectServer()
    {
        _autoConnect = true;
        _reconnect = false;
        Connect();
    }

    private void Connect()
    {
        _retryTime = -1;
        _socket?.OnRemove();

        ISocketClient socket = null;
        // socket is declared before it is assigned so both callbacks can compare themselves with
        // _socket; anything from a socket that has since been replaced is ignored.
        socket = new TcpSocketClient(payload =>
        {
            if (socket == _socket)
                _received.Enqueue(payload);
        });
        socket.OnInit(null, null, () =>
        {
            if (socket == _socket)
                _socketBroken = true;
        });
        _socket = socket;

        Debug.Log($"连接服务器 {Boot.Config.ServerIp}:{Boot.Config.ServerPort}");
        socket.SendConnect(Boot.Config.ServerIp, Boot.Config.ServerPort.ToString());
    }

    public void Close()
    {
        _autoConnect = false;
        _reconnect = false;
        _connected = false;
        _retryTime = -1;
        // _socket is cleared before OnRemove so any callback still running on the old reader
        // thread fails the socket == _socket check.
        ISocketClient socket = _socket;
        _socket = null;
        socket?.OnRemove();
        _socketBroken = false;
        _received.Clear();
        _sessions.Clear();
    }

    public void Update()
    {
        // Payloads that arrived before a drop are dispatched before the break is handled, since
        // OnSocketBroken clears the sessions their responses need.
        while (_received.TryDequeue(out byte[] payload))
        {
            Dispatch(payload);
        }

        if (_socketBroken)
        {
            _socketBroken = false;
            OnSocketBroken();
        }

        bool connected = IsConnected;
        // OnConnected runs once per change from disconnected to connected, not every frame.
        if (connected && !_connected)
        {
            _connected = true;
            OnConnected();
        }

        float now = Time.realtimeSinceStartup;
        // A retry happens only while the connection is wanted; Connect sets _retryTime back to -1
        // so it fires once.
        if (_retryTime >= 0 && now >= _retryTime && _autoConnect)
        {
            Connect();
        }
        // Measured in realtime from the connect: a link made at 100 s sends heartbeats at about
        // 110 s, 120 s and so on.
        if (_connected && now - _heartbeatTime >= HeartbeatInterval)
        {
            _heartbeatTime = now;
            SendTo<heartbeat.request, C2SProtocol.heartbeat>(null, null);
        }
    }

    /// <summary>
    /// 发送请求
    /// </summary>
    /// <param name="fill">填充请求数据，可为 null</param>
    /// <param name="callback">收到返回时在主线程调用，可为 null</param>
    public void SendTo<TReq, TProto>(MsgRequestHandler<TReq> fill, MsgResponseHandler callback) where TReq : SprotoTypeBase, new()
    {
        ProtocolFunctionDictionary protocol = C2SProtocol.Instance.Protocol;
        int tag = protocol.GetTag(typeof(TReq));
        if (tag < 0)
        {
            Debug.LogError("未注册的协议：" + typeof(TReq).FullName);
            return;
        }
        // A message sent while disconnected is dropped and its callback never runs.
        if (!IsConnected)
        {
            Debug.LogWarning("未连接服务器，消息未发送：" + typeof(TProto).Name);
            return;
        }

        TReq req = new TReq();
        fill?.Invoke(req);

        package header = new package();
        header.type = tag;
        if (protocol.HasResponse(tag))
        {
            // Sessions count up from 1 over the manager's life; only messages that expect a
            // response take one, so the server's reply can be matched.
            header.session = ++_session;
            _sessions.Add(header.session, (tag, callback));
        }
        _socket.SendMessageSync(NetPackage.Pack(header, req));
    }

    /// <summary>ATcpHandler.Register 注册的服务器推送</summary>
    public void AddPushHandler(int tag, Action<SprotoTypeBase> handler)
    {
        _pushHandlers.TryGetValue(tag, out Action<SprotoTypeBase> handlers);
        // Delegates combine, so several handlers can share a tag, and one added twice runs twice.
        _pushHandlers[tag] = handlers + handler;
    }

    private void Dispatch(byte[] payload)
    {
        package header = NetPackage.Unpack(payload, out byte[] data, out int offset);
        // A type present means the server started the message, so it is decoded with the S2C
        // protocol.
        if (header.HasType)
        {
            // 服务器推送
            int tag = (int)header.type;
            SprotoTypeBase msg = S2CProtocol.Instance.Protocol.GenRequest(tag, data, offset);
            // kick_user is always handled here and goes to no registered push handler.
            if (tag == S2CProtocol.kick_user.Tag)
            {
                OnKickUser((kick_user.request)msg);
            }
            else if (_pushHandlers.TryGetValue(tag, out Action<SprotoTypeBase> handlers))
            {
                handlers(msg);
            }
            return;
        }

        // 请求的返回
        if (header.HasSession && _sessions.Remove(header.session, out var pending))
        {
            // Decoded with the request's tag kept in the session entry; a session that is not
            // found is ignored.
            SprotoTypeBase resp = C2SProtocol.Instance.Protocol.GenResponse(pending.tag, data, offset);
            if (resp is login.response loginResp && loginResp.error_code == (long)ERROR_CODE.SUCCESS)
            {
                GetHandler<LoginHandler>().loginNum = 0; // 登录成功：重连次数重新计
            }
            pending.callback?.Invoke(resp);
        }
    }

    private void OnConnected()
    {
        Debug.Log("服务器连接成功");
        _heartbeatTime = Time.realtimeSinceStartup;
        // The handshake is the first message on every new link, sent before any relogin below.
        SendTo<handshake.request, C2SProtocol.handshake>(null, null);

        if (_reconnect)
        {
            _reconnect = false;
            // 断线重连：登录过则重新登录(带 reconnect 参数)
            if (!GameConst.IsFristLogin)
            {
                LoginHandler loginHandler = GetHandler<LoginHandler>();
                loginHandler.LoginOut();
                loginHandler.ReqLogin();
            }
            EventMgr.Dispatch(EventIDs.SocketReConnect);
        }
    }

    private void OnSocketBroken()
    {
        if (!_autoConnect)
            return;

        // _connected tells a working link that dropped, which reconnects at once, from an attempt
        // that never connected, which waits ReconnectInterval: a failed connect at 50 s retries at
        // 53 s.
        if (_connected)
        {
            Debug.LogWarning("与服务器的连接已断开，正在重连");
            _connected = false;
            _sessions.Clear();
            _reconnect = true;
            Connect();
        }
        else
        {
            Debug.LogWarning($"连接服务器失败，{ReconnectInterval}秒后重试");
            _retryTime = Time.realtimeSinceStartup + ReconnectInterval;
        }
    }

    private void OnKickUser(kick_user.request msg)
    {
        KickUserReason reason = (KickUserReason)msg.reason;
        Debug.LogWarning("被服务器踢下线：" + reason);
        // Close clears _autoConnect, so the kicked client does not reconnect on its own.
        Close();
        CommonHelper.ShowAlter(GetKickText(reason), AlterType.OK, CommonHelper.BackToLogin);
    }

    private static string GetKickText(KickUserReason reason)
    {
        // Any reason without its own text, including a new server value, shows the default
        // message.
        switch (reason)
        {
            case KickUserReason.load_data_failed: return "获取角色数据失败!";
            case KickUserReason.login_other_place: return "用户在其他地方登陆";
            case KickUserReason.inactive: return "角色在线太久";
            case KickUserReason.server_being_close: return "服务器正在关闭, 访问的角色太多";
            case KickUserReason.banned_account: return "账户被封禁";
            case KickUserReason.gm_maintain: return "服务器停机维护中";
            case KickUserReason.request_too_fast: return "客户端Send请求频率过快";
            case KickUserReason.kick_silent: return "静默时间段内不允许玩耍";
            case KickUserReason.not_health_time: return "不在该玩家允许登权限时间";
            case KickUserReason.servers_optimize: return "服务器优化";
            case KickUserReason.reg_nums_limit: return "玩家注册过多";
            default: return "发现未知错误, 请及时反馈给管理员";
        }
    }
}
