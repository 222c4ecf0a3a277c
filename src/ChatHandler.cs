/*
 * Fetches and updates per-friend chat state, stores the results in ChatModel and announces them
 * through EventMgr events. Each public Req method sends one request through NetMgr.SendTo. Its
 * private callback checks error_code with CommonHelper.CheckErrorCode before touching the model.
 * FrdChatData is the record handed to ChatModel for one friend's unlocked and read chat ids.
 * Marking a chat as read is applied locally before sending and again when the server confirms.
 */
using System.Collections.Generic;
using GameNetwork;
using SprotoType;
using Sproto;

public class FrdChatData
{
    public long frdId;                           //好友id
    public List<long> showIds;                   //解锁聊天id
    public List<long> notReadIds;                //已观看解锁视频聊天id
}

[TcpMsgHandle]
public class ChatHandler : ATcpHandler
{
    /// <summary>
    /// No message numbers are bound here, so this handler receives data only through the callbacks
    /// of its own requests.
    /// </summary>
    public override void OnRegister() {}
    
    #region 请求所有好友聊天数据
    public void ReqChatListData()
    {
        void C2S_ReqChatListData(req_all_frd_chat_data.request req) { }
        NetMgr.Instance.SendTo<req_all_frd_chat_data.request, req_all_frd_chat_data>(C2S_ReqChatListData, S2C_RetChatListData);
    }
    
    private void S2C_RetChatListData(SprotoTypeBase data)
    {
        req_all_frd_chat_data.response ret = data as req_all_frd_chat_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        
        // The model is filled before S2CGetChatListData fires, so listeners read the new list.
        ModelRegister.GetModel<ChatModel>().SetChatList(ret.frd_chat_info);
        EventMgr.Dispatch("S2CGetChatListData");
    }
    #endregion
    
    #region 请求好友聊天数据
    public void ReqChatData(long friendId)
    {
        void C2S_ReqChatData(req_frd_chat_data.request req)
        {
            req.frd_id = friendId;
        }
        NetMgr.Instance.SendTo<req_frd_chat_data.request, req_frd_chat_data>(C2S_ReqChatData, S2C_RetChatData);
    }
    
    private void S2C_RetChatData(SprotoTypeBase data)
    {
        req_frd_chat_data.response ret = data as req_frd_chat_data.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        FrdChatData chatData = new FrdChatData();
        chatData.frdId = ret.frd_id;
        // The response lists are assigned by reference, so the record and the response share the
        // same list objects.
        chatData.showIds = ret.show_ids;
        chatData.notReadIds = ret.not_read_ids;
        
        ModelRegister.GetModel<ChatModel>().SetFrdChatData(chatData);
        // The friend id is narrowed from long to int for the event payload, as in the other chat
        // events.
        EventMgr.Dispatch("S2CGetFrdChatData", (int)ret.frd_id);
    }
    #endregion

    #region 好友聊天解锁
    public void ReqShowFriendChat(long friendId, long chatId, int isRead)
    {
        void C2S_ReqShowFrdChat(req_show_frd_chat.request req)
        {
            req.frd_id = friendId;
            req.chat_id = chatId;
            req.read = isRead;
        }
        NetMgr.Instance.SendTo<req_show_frd_chat.request, req_show_frd_chat>(C2S_ReqShowFrdChat, S2C_RetShowFriendChat);
    }
    
    private void S2C_RetShowFriendChat(SprotoTypeBase data)
    {
        req_show_frd_chat.response ret = data as req_show_frd_chat.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        int frdId = (int)ret.frd_id;
        int chatId = (int)ret.chat_id;
        
        ModelRegister.GetModel<ChatModel>().SetFrdChatData(frdId, chatId);
        EventMgr.Dispatch("S2CShowFrdChatData", frdId, chatId);
    }
    #endregion

    #region 好友聊天已读
    public void ReqReadFriendChat(long friendId, long chatId, long gold)
    {
        // The model and listeners see the chat as read before the request is sent, so this holds
        // even if the server later rejects it.
        ModelRegister.GetModel<ChatModel>().ReadFrdChat((int)friendId, (int)chatId);
        EventMgr.Dispatch("S2CReadFrdChatData", (int)friendId, (int)chatId);
        
        void C2S_ReqReadFrdChat(req_read_frd_chat.request req)
        {
            req.frd_id = friendId;
            req.chat_id = chatId;
            req.gold = gold;
        }
        NetMgr.Instance.SendTo<req_read_frd_chat.request, req_read_frd_chat>(C2S_ReqReadFrdChat, S2C_RetReadFriendChat);
    }
    
    private void S2C_RetReadFriendChat(SprotoTypeBase data)
    {
        req_read_frd_chat.response ret = data as req_read_frd_chat.response;
        if (!CommonHelper.CheckErrorCode(ret.error_code))
        {
            return;
        }
        int frdId = (int)ret.frd_id;
        int chatId = (int)ret.chat_id;
        
        // On success the read state is applied a second time, using the ids the server echoes back
        // rather than the ones sent.
        ModelRegister.GetModel<ChatModel>().ReadFrdChat(frdId, chatId);
        EventMgr.Dispatch("S2CReadFrdChatData", frdId, chatId);
    }
    #endregion
}
