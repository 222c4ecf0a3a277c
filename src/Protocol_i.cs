/*
 * Tags of the server pushes that handlers register, as S2CProtocol (RPC.cs) numbers them. Handlers
 * cast them to ushort for ATcpHandler.Register.
 */
public enum Protocol_i
{
    send_rank_data_start = S2CProtocol.send_rank_data_start.Tag,
    send_rank_data = S2CProtocol.send_rank_data.Tag,
    send_rank_data_end = S2CProtocol.send_rank_data_end.Tag,
    sync_game_currency = S2CProtocol.sync_game_currency.Tag,
}
