/*
 * Tags of the server pushes, the same numbers S2CProtocol (RPC.cs) registers. Handlers cast them
 * to ushort for ATcpHandler.Register.
 */
public enum Protocol_i
{
    heartbeat = 1,
    s2c_test = 2,
    send_rank_data_start = 3,
    send_rank_data = 4,
    send_rank_data_end = 5,
    sync_game_currency = 6,
    backpack_change = 7,
    kick_user = 8,
}
