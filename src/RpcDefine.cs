/// <summary>
/// Request handler
/// </summary>
/// <param name="rpcReq">Rpc req.</param>
public delegate Sproto.SprotoTypeBase RpcReqHandler(Sproto.SprotoTypeBase rpcReq);

/// <summary>
/// Rpc rsp handler
/// </summary>
/// <param name="rpcRsp">Rpc rsp.</param>
public delegate void RpcRspHandler(Sproto.SprotoTypeBase rpcRsp);
